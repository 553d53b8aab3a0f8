/*
 * Builds a device-log report for a date range and a filtered set of employees, then opens a
 * separate viewer page to show it. The first request fills the filter controls from configuration
 * and ListManagement. A Generate postback checks the dates and asks GetEmployeesIdsDepartmentIds
 * for matching employee ids. It then fetches DeviceLog rows, copies them into the typed Attendance
 * tables while driving a RadProgressContext, and sets the data sources and parameters on
 * GlobalReportViewerClass before registering a script that opens ReportViewer.aspx. Every loader
 * and the generator read a SystemUser from Session["objSystemUser"], so that entry must be
 * present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;

using ralroNor;
using ralroNor.ClassObj;
using Telerik.Web.UI.Upload;
using Telerik.Web.UI;
using Microsoft.Reporting.WebForms;
using System.Data;
using ralroNor.Data_Access_Layler;
using System.Data.Common;


public partial class Reports_DeviceLogsReport : System.Web.UI.Page
{
    /// <summary>
    /// Captured when the page instance is created, so it is the progress context of the current
    /// request; both long loops below update it.
    /// </summary>
    private RadProgressContext progress = RadProgressContext.Current;

    #region Page Events
    protected void Page_Load(object sender, EventArgs e)
    {
        // Controls are filled only on the first request; on postbacks they keep their view-state
        // contents and the user's selections.
        if (!IsPostBack)
        {
            // The ReportName query value is also reused later as the report header's ReportName
            // and the GlobalReportViewerClass report name.
            LogRecordDialog.Title = Request.QueryString["ReportName"];
            legend_LeaveOutDoor.InnerText = Request.QueryString["ReportName"];

            LoadGroupBy();
            SetLableText();
            LoadCompany();
            LoadDepartment();
            LoadDevice();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();

            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;

            // The button is disabled on click to block double submits; because a disabled button
            // is not posted with the form, the explicit postback reference is what still raises
            // the server click.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }

    }
    /// <summary>
    /// Label captions come from AppSettings; a missing key yields null, which string concatenation
    /// treats as empty.
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];
    }

    /// <summary>
    /// Keys stay fixed while only the display text is customised; the selected key is what reaches
    /// the report as the RpGroupType parameter, so report expressions must match these keys.
    /// </summary>
    public void LoadGroupBy()
    {
        List<KeyValuePair<string, string>> objGroupByList = new List<KeyValuePair<string, string>>();
        objGroupByList.Add(new KeyValuePair<string, string>("Device Wise", "Device Wise"));
        objGroupByList.Add(new KeyValuePair<string, string>("Employee Wise", ConfigurationManager.AppSettings["EmployeeCustomText"] + " Wise"));
        objGroupByList.Add(new KeyValuePair<string, string>("Category Wise", ConfigurationManager.AppSettings["CategoryCustomText"] + " Wise"));
        objGroupByList.Add(new KeyValuePair<string, string>("Date Wise", "Date Wise"));
        objGroupByList.Add(new KeyValuePair<string, string>("DeviceLocation Wise", "DeviceLocation Wise"));
        
        drp_GroupBy.DataSource = objGroupByList;
        drp_GroupBy.DataTextField = "Value";
        drp_GroupBy.DataValueField = "Key";
        drp_GroupBy.DataBind();
    }

    /// <summary>
    /// Each loader passes the signed-in user's strCompanyIds to ListManagement; with no SystemUser
    /// in Session the cast gives null and the member access throws.
    /// </summary>
    private void LoadCompany()
    {
        ListManagement OBJ = new ListManagement();
        OBJ.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    private void LoadDepartment()
    {
        ListManagement OBJ = new ListManagement();
        OBJ.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    private void LoadDevice()
    {
        ListManagement OBJ = new ListManagement();
        OBJ.GetItems_ListBox("Device", lst_Device, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    private void LoadCategory()
    {
        ListManagement OBJ = new ListManagement();
        OBJ.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmploymentType()
    {
        ListManagement OBJ = new ListManagement();
        OBJ.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadDesignation()
    {
        ListManagement OBJ = new ListManagement();
        OBJ.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmployeeLocation()
    {
        ListManagement OBJ = new ListManagement();
        OBJ.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    #endregion
    #region Generate Events
    /// <summary>
    /// Order matters: the date null checks must run before GetEmployeesIdsDepartmentIds, which
    /// reads dtp_ToDate.SelectedDate.Value and would throw on an empty picker.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        string strReportName = Request.QueryString["ReportName"];
        SystemUser objSystemUser = (Session["objSystemUser"] as SystemUser);
        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please Select FromDate."); return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select ToDate."); return;
        }
        // Only element 0 (employee ids) is used here; the department ids in element 1 are ignored
        // by this report.
        string[] ArryFilter = this.GetEmployeesIdsDepartmentIds();
        string strEmployeesID = ArryFilter[0];

        // GetEmployeesIdsDepartmentIds already trims one trailing comma; this repeats the guard so
        // the IN list below never ends in a comma.
        if (strEmployeesID.EndsWith(","))
        {
            strEmployeesID = strEmployeesID.Remove(strEmployeesID.LastIndexOf(','));
        }

        DataGridManagement objGrid = new DataGridManagement();
        string tblData;
        // Each failed check writes a message to lbl_Message and returns before any data is
        // fetched.
        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            MessageBox("From Date should not be greater than To Date."); return;
        }
        if (dtp_ToDate.SelectedDate > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date."); return;
        }
        // An empty id list would produce "in()" in the condition, so it is stopped here.
        if (strEmployeesID == "")
        {
            MessageBox("No employee exists."); return;
        }
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days."); return;
        }
        string FromDate = Convert.ToDateTime(dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd")).ToString();
        string ToDate = Convert.ToDateTime(dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd")).ToString();
        DataTable tbl = new DataTable();

        string strDevices = "";
        // The hidden field's id list is reduced to digits and commas and closed with 0, e.g.
        // "3,5," becomes " and Devices.DeviceId in (3,5,0)".
        if (chk_FillterDevice.Checked && hdn_Devices.Value != "")       //use for chk_FillterDevice.Checked
        {
            strDevices += " and Devices.DeviceId in (";
            strDevices += CleanIdList(hdn_Devices.Value) + "0)";
        }

        // Condition text with #-delimited date literals covering whole days, from 00:00 on the
        // start date to 23:59 on the end date, followed by the device clause and an order by; it
        // is passed to getDataGridRecords with the same range as yyyy-MM-dd strings.
        tblData = "Employees.EmployeeId in(" + strEmployeesID + ") and LogDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# " + strDevices + " order by StringCode,NumericCode,LogDate";

        tbl = objGrid.getDataGridRecords("DeviceLog", tblData, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));

        // Stops before touching progress or report state when nothing matched.
        if (tbl.Rows.Count == 0)
        {
            MessageBox("No Device Logs exists."); return;
        }


        Attendance.LogReportDataTable LogDt = new Attendance.LogReportDataTable();
        Attendance.LogReportRow objLogReportDataRow;
        double maxval = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        // Copies each fetched row into the typed LogReport table and updates secondary progress;
        // maxval is a double so the ratio is not truncated, e.g. 50 of 200 rows gives 25 %, and
        // TimeEstimated (100-25)*100 = 7500.
        foreach (DataRow dr in tbl.Rows)
        {
            objLogReportDataRow = LogDt.NewLogReportRow();
            objLogReportDataRow.EmployeeCode = dr["EmployeeCode"].ToString();
            objLogReportDataRow.EmployeeName = dr["EmployeeName"].ToString();
            objLogReportDataRow.EmployementType = dr["EmployementType"].ToString();
            objLogReportDataRow.CategorySName = dr["CategorySName"].ToString();
            objLogReportDataRow.CompanyFName = dr["CompanyFName"].ToString();
            // Logo path is the application base directory plus "Company Logos\" and the company
            // short name with .jpg; the file's existence is not checked here.
            objLogReportDataRow.CompanyLogo = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + dr["CompanySName"].ToString() + ".jpg";
            objLogReportDataRow.DepartmentSName = dr["DepartmentSName"].ToString();
            // LogDate is split into a dd-MMM-yyyy date string and a 24-hour HH:mm time string.
            objLogReportDataRow.LogDate = Convert.ToDateTime(dr["LogDate"]).ToString("dd-MMM-yyyy");
            objLogReportDataRow.LogTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm");
            objLogReportDataRow.Direction = dr["AttDirection"].ToString();
            objLogReportDataRow.DeviceName = dr["DeviceSName"].ToString();
            objLogReportDataRow.DeviceLocation = dr["DeviceLocation"].ToString();
            objLogReportDataRow.Remarks = dr["Remarks"].ToString();
            LogDt.AddLogReportRow(objLogReportDataRow);
            maxval++;

            int val = (int)(maxval / tbl.Rows.Count * 100);
            progress.SecondaryPercent = val;
            progress.CurrentOperationText = ("Collecting Report Data.." + val.ToString() + " %");
            progress.TimeEstimated = (100 - val) * 100; ;
        }


        // Header/footer table holds a single row carrying the report name, the chosen range and
        // the login name.
        Attendance.ReportHeaderFooterDataTable HeaderDt = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow objReportHeaderRow;
        objReportHeaderRow = HeaderDt.NewReportHeaderFooterRow();
        objReportHeaderRow.ReportName = strReportName;
        objReportHeaderRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderRow.LoginName = objSystemUser.LoginName;
        HeaderDt.AddReportHeaderFooterRow(objReportHeaderRow);

        // Reorders the rows by EmployeeName into a new table, which becomes the LogReport data
        // source instead of LogDt.
        DataTable tbl1 = new DataView(LogDt, "", "EmployeeName", DataViewRowState.CurrentRows).ToTable();


        // All viewer settings are assigned before OpenWindow, because the popup it registers runs
        // on the client only after this response completes.
        GlobalReportViewerClass.ReportName = strReportName;
        GlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("LogReport", tbl1);
        GlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", HeaderDt);
        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        ReportParameter objReportParameter = new ReportParameter("RpGroupType", drp_GroupBy.SelectedValue.ToString());
        GlobalReportViewerClass.objReportParameter = objReportParameter;
        // Only the single RpGroupType parameter is supplied; the parameter list is cleared.
        GlobalReportViewerClass.objReportParameterList = null;

        // Header-text parameters reuse the same AppSettings keys as the page labels, so the report
        // and the filter form show the same custom wording.
        ReportParameter objHeaderText1 = new ReportParameter("RpEmployeeHeaderText", ConfigurationManager.AppSettings["EmployeeCustomText"]);
        GlobalReportViewerClass.RpEmployeeHeaderText = objHeaderText1;

        ReportParameter objHeaderText2 = new ReportParameter("RpEmpCodeHeaderText", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        GlobalReportViewerClass.RpEmpCodeHeaderText = objHeaderText2;

        ReportParameter objHeaderText3 = new ReportParameter("RpEmpNameHeaderText", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        GlobalReportViewerClass.RpEmpNameHeaderText = objHeaderText3;

        ReportParameter objHeaderText4 = new ReportParameter("RpCompanyHeaderText", ConfigurationManager.AppSettings["CompanyCustomText"]);
        GlobalReportViewerClass.RpCompanyHeaderText = objHeaderText4;

        ReportParameter objHeaderText5 = new ReportParameter("RpDepartmentHeaderText", ConfigurationManager.AppSettings["DepartmentCustomText"]);
        GlobalReportViewerClass.RpDepartmentHeaderText = objHeaderText5;

        ReportParameter objHeaderText6 = new ReportParameter("RpCategoryHeaderText", ConfigurationManager.AppSettings["CategoryCustomText"]);
        GlobalReportViewerClass.RpCategoryHeaderText = objHeaderText6;

        ReportParameter objHeaderText7 = new ReportParameter("RpGradeHeaderText", ConfigurationManager.AppSettings["GradeCustomText"]);
        GlobalReportViewerClass.RpGradeHeaderText = objHeaderText7;

        ReportParameter objHeaderText8 = new ReportParameter("RpTeamHeaderText", ConfigurationManager.AppSettings["TeamCustomText"]);
        GlobalReportViewerClass.RpTeamHeaderText = objHeaderText8;

        ReportParameter objHeaderText9 = new ReportParameter("RpEmploymentTypeHeaderText", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        GlobalReportViewerClass.RpEmploymentTypeHeaderText = objHeaderText9;

        ReportParameter objHeaderText10 = new ReportParameter("RpDesignationHeaderText", ConfigurationManager.AppSettings["DesignationCustomText"]);
        GlobalReportViewerClass.RpDesignationHeaderText = objHeaderText10;

        // Only the intermediate tables are disposed; tbl1 and HeaderDt stay referenced by the
        // report data sources.
        tbl.Dispose();
        LogDt.Dispose();
        OpenWindow();

    }
    #endregion
    /// <summary>
    /// The relative URL resolves against this page's folder, and the fixed window name
    /// "popup_window" makes repeated runs reuse one browser window.
    /// </summary>
    private void OpenWindow()
    {
        string pageUrl = "ReportViewer.aspx";
        string script = "window.open('" + pageUrl + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }

    /// <summary>
    /// Recalculates attendance for each filtered employee over the selected dates, with primary
    /// progress fixed at 100 % and secondary progress per employee. An empty id list splits into
    /// one empty string, so the loop still runs once.
    /// </summary>
    public void CalculateAttendance()
    {
        string[] ArryFilter = this.GetEmployeesIdsDepartmentIds();
        string EmpIds = ArryFilter[0];
        string DeptIds = ArryFilter[1];
        string FromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        CalculateAttendance objCalculateAttendance = new CalculateAttendance(FromDate, ToDate, DeptIds, EmpIds, "");

        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        string[] Empkeys = EmpIds.Split(',');
        double maxval = 0;


        foreach (string str in Empkeys)
        {
            // If the browser has disconnected, the request is ended instead of continuing the
            // calculation.
            if (!Response.IsClientConnected)
            {
                Response.End();
                break;
            }

            objCalculateAttendance.CalculateEmployeeAttendance(FromDate, ToDate, str, false);

            maxval++;
            int val = (int)(maxval / Empkeys.Length * 100);
            progress.SecondaryPercent = val;
            progress.CurrentOperationText = ("Calculating Attendance.." + val.ToString() + " %");
            progress.TimeEstimated = (100 - val) * 100; ;
        }
        progress.OperationComplete = true;
    }
    /// <summary>
    /// Builds a filter text from the form and hands it to EmployeeManagement, returning employee
    /// ids in element 0 and department ids in element 1; element 2 is left null.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] GetArry = new string[3];
        string strFilter = "";
        string DeptIDs = "";
        string EmpIDs = "";
        if (chk_FilterEmployee.Checked)
        {
            // The employee conditions sit in one parenthesised group closed by "EmployeeId>0", so
            // every "and " inside it has a right operand, e.g. "( EmployeeCode='A1' and
            // CategoryId=4 and  EmployeeId>0) and ".
            strFilter = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                if (chk_IsExcat.Checked)
                    strFilter += " EmployeeCode='" + EscapeQuotes(txt_EmployeeCode.Text.Trim()) + "' and ";
                else
                    strFilter += " EmployeeCode like '%" + EscapeQuotes(txt_EmployeeCode.Text.Trim()) + "%' and ";

            }
            if (txt_EmployeeName.Text.Trim() != "")
                strFilter += " EmployeeName like '%" + EscapeQuotes(txt_EmployeeName.Text.Trim()) + "%' and ";
            // Category is compared as an integer, while designation, location and employment type
            // filter on the combo's displayed Text whenever the selected value is not "0".
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                strFilter = strFilter + " CategoryId=" + Convert.ToInt32(drp_Category.SelectedValue).ToString() + " and ";
            if (drp_Designation.SelectedValue != "0")
                strFilter = strFilter + " Designation='" + EscapeQuotes(drp_Designation.Text) + "' and ";
            if (drp_Location.SelectedValue != "0")
                strFilter = strFilter + " Location='" + EscapeQuotes(drp_Location.Text) + "' and ";
            if (drp_EmploymentType.SelectedValue != "0")
                strFilter = strFilter + " EmployementType='" + EscapeQuotes(drp_EmploymentType.Text) + "' and ";

            strFilter += " EmployeeId>0) and ";
        }



        // Applied whether or not the employee filter is on: only employees whose DOR is on or
        // after the To date are included.
        strFilter = strFilter + " DOR>=#" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";

        // Department and company lists use the same digits-and-commas cleaning and closing 0 as
        // the device filter.
        if (chk_IsFilterDepartment.Checked)
        {
            strFilter += "DepartmentId in (";
            strFilter += CleanIdList(hdn_Departments.Value);
            strFilter += "0) and ";
        }
        SystemUser objSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
        if (chk_IsFilterCompany.Checked)
        {
            strFilter += "CompanyId in (";
            strFilter += CleanIdList(hdn_Companies.Value);
            strFilter += "0) and ";
        }
        // Non-admin users are always limited to their own strCompanyIds in addition to any company
        // selection.
        if (!(Convert.ToBoolean(objSystemUser.IsAdmin)))
        {
            if (objSystemUser.strCompanyIds != "")
                strFilter = strFilter + " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";
        }
        // The DOR clause guarantees strFilter is non-empty and ends with "and "; removing from the
        // last "and" leaves only a trailing space.
        if (strFilter != "")
            if (strFilter.EndsWith("and "))
            {
                strFilter = strFilter.Remove(strFilter.LastIndexOf("and"));

            }

        EmployeeManagement ObjEmp = new EmployeeManagement();
        // The filter is passed as a text fragment; EmpIDs and DeptIDs are filled by reference as
        // comma-separated lists.
        ObjEmp.GetEmployeeIdsDepartmentIds(strFilter, ref EmpIDs, ref DeptIDs);

        if (DeptIDs != "" && DeptIDs.EndsWith(","))
        {
            DeptIDs = DeptIDs.Remove(DeptIDs.LastIndexOf(","));

        }
        if (EmpIDs != "" && EmpIDs.EndsWith(","))
        {
            EmpIDs = EmpIDs.Remove(EmpIDs.LastIndexOf(","));
        }

        GetArry[0] = EmpIDs;
        GetArry[1] = DeptIDs;

        return GetArry;

    }
    /// <summary>
    /// Doubles single quotes so user text stays inside the quoted literal, e.g. O'Neil becomes
    /// O''Neil; null becomes an empty string.
    /// </summary>
    private string EscapeQuotes(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }
    /// <summary>
    /// Keeps only digits and commas, e.g. "12,a5," becomes "12,5,"; null gives an empty string.
    /// </summary>
    private string CleanIdList(string value)
    {
        if (value == null)
            return "";
        return new string(value.Where(ch => (ch >= '0' && ch <= '9') || ch == ',').ToArray());
    }
    /// <summary>
    /// Messages are shown only in the page label; no client dialog is raised.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    /// <summary>
    /// The registered script runs on the next client load, closes the LogRecordDialog window by its
    /// client id, and then removes its own load handler so it fires once.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        string scriptString = "function f(){$find(\"" +
        LogRecordDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" +
        "Sys.Application.add_load(f);";
        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page,
           this.Page.GetType(), "CloseRadWindow", scriptString, true);
    }
}
