/*
 * Builds a leave-entry or out-door-entry report for a date range and a chosen set of employees. On
 * first load the page fills its filter lists and labels from the query string, the session user
 * and app settings. On Generate, GetEmployeesIdsDepartmentIds turns the filters into an employee
 * id list. The page can optionally recalculate attendance, then queries entries day by day into a
 * typed table. Sorted rows, a header row and caption parameters are put on the static
 * GlobalReportViewerClass members, and a popup to ReportViewer.aspx is opened to render them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using Microsoft.Reporting.WebForms;
using System.Text;
using System.Data;
using Telerik.Web.UI;
using Telerik.Web.UI.Upload;
using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;

public partial class Reports_LeaveEntryReport : System.Web.UI.Page
{
    /// <summary>
    /// Runs only on the first GET, so user selections survive postbacks. Every list loader reads
    /// the SystemUser from Session["objSystemUser"], so that session value must exist before this
    /// page is requested.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LeaveOutDoorDialog.Title = Request.QueryString["WindowAndLabelTitle"];
            legend_LeaveOutDoor.InnerText = Request.QueryString["WindowAndLabelTitle"];

            // Compares against the raw query-string title, so it must run before SetLableText
            // rewrites the word "Employee" in the title.
            if (LeaveOutDoorDialog.Title == "Employee Out Door Entries")
            {
                lbl_LeaveType.Visible = false;
                drp_LeaveType.Visible = false;
            }
            LoadCompany();
            LoadDepartment();            

            LoadCategory(); 
            LoadEmploymentType();
            LoadDesignation();

            LoadEmployeeLocation();
            // Both dates default to today, which passes every date check in btn_Generate_OnClick.
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            LoadLeaveType();
            // Runs after the title and legend are set from the query string, because it rewrites
            // them in place.
            SetLableText();
            // Greys out the button in the browser, then posts back through the standard postback
            // reference, so one click can't start a second long report run.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }

    private void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];
        chk_FilterEmployee.Text = "Filter " + ConfigurationManager.AppSettings["EmployeeCustomText"];
        // Swaps the literal word "Employee" for the configured term. For example, "Employee Leave
        // Entries" with the setting "Staff" becomes "Staff Leave Entries".
        legend_LeaveOutDoor.InnerText = legend_LeaveOutDoor.InnerText.Replace("Employee", ConfigurationManager.AppSettings["EmployeeCustomText"]);
        LeaveOutDoorDialog.Title = LeaveOutDoorDialog.Title.Replace("Employee", ConfigurationManager.AppSettings["EmployeeCustomText"]);
    }

    private void LoadLeaveType()
    {
        ListManagement oListManagement = new ListManagement();
        // The list source name includes RH and COFF types. The selected values "1" and "2" later
        // switch the report name to Restricted Holiday or Comp Off.
        oListManagement.GetItems_ComboBox("LeaveTypeWithRHAndCOFF", drp_LeaveType, "", true, "", false, false);
        // "0" is the all-types choice: btn_Generate_OnClick turns it into LeaveTypeId>0 instead of
        // an equality test.
        String iLeaveTypeId = "0";
        if (Request.QueryString["LeaveTypeId"] != null)
        {
            iLeaveTypeId = Request.QueryString["LeaveTypeId"].ToString();
        }
        drp_LeaveType.SelectedValue = iLeaveTypeId;
    }//end function
    private void LoadCompany()
    {
        ListManagement oListManagement = new ListManagement();
        // Only companies in the session user's strCompanyIds are listed; department and lookup
        // lists below are scoped the same way.
        oListManagement.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }//end function
    private void LoadDepartment()
    {
        ListManagement oListManagement = new ListManagement();
        oListManagement.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }//end function 

    private void LoadCategory()
    {
        ListManagement oListManagement = new ListManagement();
        oListManagement.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }//end function
    private void LoadEmploymentType()
    {
        ListManagement oListManagement = new ListManagement();
        oListManagement.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }//end function 
    private void LoadDesignation()
    {
        ListManagement oListManagement = new ListManagement();
        oListManagement.GetItems_ComboBox("EmployeeDesignation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);    
    }//end function
    private void LoadEmployeeLocation()
    {
        ListManagement oListManagement = new ListManagement();
        oListManagement.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }//end function


    /// <summary>
    /// Flow: resolve employees, clear the shared report state, build the status and type
    /// conditions, validate dates, optionally recalculate attendance, and collect rows one day at a
    /// time. It then fills the header row and report parameters and opens the viewer.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        String strReportName = Request.QueryString["ReportName"];
        String strQueryFilter;
        String strQueryChildFilter;

        DataTable dtResult;
        SystemUser objSysUser = Session["objSystemUser"] as SystemUser;
        Attendance.EmployeeLeaveorOutDoorEntriesDataTable objEmployeeLeaveordOutDoorEntriesDataTable;
        // Index 0 of the returned array is the comma-separated employee id string; departments and
        // companies are not used here.
        string strEmployeeIds = GetEmployeesIdsDepartmentIds()[0];
        if (strEmployeeIds == "")
        {
            lbl_Message.Text = "No Employee exists for the selected dates.";
            return;
        }
        // Clears the shared report values before the date checks. Any early return below therefore
        // leaves GlobalReportViewerClass empty rather than holding the last report.
        NullifiedGlobalReportParameters();
        DataGridManagement oDataGridManagement = new DataGridManagement();        
                
        strQueryFilter = "";
        String strLeaveStatus = "";
        // The status text becomes an IsApproved condition; "All" matches both true and false.
        if (drp_LeaveStatus.Text.Equals("All"))
        {
            strLeaveStatus = " IsApproved in(true,false)";
        }
        else if (drp_LeaveStatus.Text.Equals("Approved"))
        {
            strLeaveStatus = " IsApproved in(true)";
        }
        else if (drp_LeaveStatus.Text.Equals("Not Approved"))
        {
            strLeaveStatus = " IsApproved in(false)";
        }

        String strLeaveType = "";
        // "0" from the leave-type list means any type, written as LeaveTypeId>0. Otherwise the
        // selected id is compared directly, e.g. "5" gives EmployeeLeaveEntries.LeaveTypeId=5.
        if (drp_LeaveType.SelectedValue.Equals("0"))
        {
            strLeaveType = "EmployeeLeaveEntries.LeaveTypeId>0";
        }
        else
        {
            strLeaveType = "EmployeeLeaveEntries.LeaveTypeId=" + drp_LeaveType.SelectedValue.ToString();
        }
        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please Select FromDate.");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select ToDate.");
            return;
        }
        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }
        // The range may end today at the latest, since DateTime.Now.Date has no time part.
        if (dtp_ToDate.SelectedDate > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }
        DateTime dtFromDate = Convert.ToDateTime(dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        DateTime dtToDate = Convert.ToDateTime(dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));

        // Attendance is recalculated over the same range and employees before the entries are
        // read, so the progress area first shows that phase.
        if (chk_IsRecalculateAttendance.Checked)
        {
            CalculateAttendance();
        }
        objEmployeeLeaveordOutDoorEntriesDataTable = new Attendance.EmployeeLeaveorOutDoorEntriesDataTable();
        double PerTemp = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";

        // One query per calendar day. An entry whose range covers the day is returned for that
        // day, so a leave from the 2nd to the 4th, reported from the 1st to the 5th, yields three
        // rows dated 2nd, 3rd and 4th.
        DateTime dtCounter = dtp_FromDate.SelectedDate.Value.Date;
        DateTime dtLastDate = dtp_ToDate.SelectedDate.Value.Date;
        while (dtCounter <= dtLastDate)
        {
            // Three leave-report names read EmployeeLeaveEntry with a leave-type filter. Any other
            // name reads EmployeeSpecialEntry, whose date column is SpecialEntryDate and has no
            // leave type.
            if (strReportName.Equals("Employee Leave Entries") || strReportName.Equals("Employees Restricted Holiday Entries") || strReportName.Equals("Employees Comp Off Entries"))
            {
                // The trailing "0" closes the id list, which relies on strEmployeeIds ending in a
                // comma: "5,7," gives in(5,7,0). Dates are wrapped in # as date literals.
                strQueryChildFilter = "Employees.EmployeeId in(" + strEmployeeIds + "0) and (LeaveDate <= #" + dtCounter.ToString("yyyy-MM-dd") + "# and ToDate>=#" + dtCounter.ToString("yyyy-MM-dd") + "#) and " + strLeaveStatus + " and " + strLeaveType + " order by Employees.EmployeeId,LeaveDate";
                strQueryFilter = strQueryChildFilter;
                dtResult = oDataGridManagement.getDataGridRecords("EmployeeLeaveEntry", strQueryFilter, "", "");
            }
            else
            {
                strQueryChildFilter = "Employees.EmployeeId in(" + strEmployeeIds + "0) and (SpecialEntryDate <= #" + dtCounter.ToString("yyyy-MM-dd") + "# and ToDate>=#" + dtCounter.ToString("yyyy-MM-dd") + "#) and " + strLeaveStatus + " order by Employees.EmployeeId,SpecialEntryDate";
                strQueryFilter = strQueryChildFilter;
                dtResult = oDataGridManagement.getDataGridRecords("EmployeeSpecialEntry", strQueryFilter, "", "");
            }
            foreach (DataRow dr in dtResult.Rows)
            {
                Attendance.EmployeeLeaveorOutDoorEntriesRow objEmployeeLeaveorOutDoorEntriesRow;
                objEmployeeLeaveorOutDoorEntriesRow = objEmployeeLeaveordOutDoorEntriesDataTable.NewEmployeeLeaveorOutDoorEntriesRow();
                if (strReportName.Equals("Employee Leave Entries") || strReportName.Equals("Employees Restricted Holiday Entries") || strReportName.Equals("Employees Comp Off Entries"))
                {
                    // Each row is stamped with the day being iterated, not the entry's own start
                    // date, which gives the per-day expansion described above.
                    objEmployeeLeaveorOutDoorEntriesRow.AttendanceDate = dtCounter.ToString("dd-MMM-yyyy");
                    objEmployeeLeaveorOutDoorEntriesRow.Duration = dr["LeaveDuration"].ToString();
                    objEmployeeLeaveorOutDoorEntriesRow.LeaveTypeName = dr["LeaveTypeName"].ToString();
                }
                else
                {
                    objEmployeeLeaveorOutDoorEntriesRow.AttendanceDate = dtCounter.ToString("dd-MMM-yyyy");
                    objEmployeeLeaveorOutDoorEntriesRow.Duration = dr["Duration"].ToString();
                    objEmployeeLeaveorOutDoorEntriesRow.LeaveTypeName = "";
                }

                objEmployeeLeaveorOutDoorEntriesRow.EmployeeCode = dr["EmployeeCode"].ToString();
                objEmployeeLeaveorOutDoorEntriesRow.StringCode = dr["StringCode"].ToString();
                // Non-numeric or missing NumericCode values fall back to 0, so the later numeric
                // sort still has a value for every row.
                try
                {
                    objEmployeeLeaveorOutDoorEntriesRow.NumericCode = Convert.ToInt64(dr["NumericCode"]);
                }
                catch (Exception)
                {
                    objEmployeeLeaveorOutDoorEntriesRow.NumericCode = 0;
                }

                objEmployeeLeaveorOutDoorEntriesRow.EmployeeName = dr["EmployeeName"].ToString();
                objEmployeeLeaveorOutDoorEntriesRow.Designation = dr["Designation"].ToString();
                objEmployeeLeaveorOutDoorEntriesRow.EmployementType = dr["EmployementType"].ToString();
                objEmployeeLeaveorOutDoorEntriesRow.Location = dr["Location"].ToString();
                objEmployeeLeaveorOutDoorEntriesRow.CategorySName = dr["CategorySName"].ToString();
                objEmployeeLeaveorOutDoorEntriesRow.CompanyFName = dr["CompanyFName"].ToString();
                // The logo is a file path under the app's base folder, named after the company
                // short name, e.g. "Company Logos\ABC.jpg" for CompanySName "ABC".
                objEmployeeLeaveorOutDoorEntriesRow.CompanyLogo = @"File:\\" + AppDomain.CurrentDomain.BaseDirectory + @"Company Logos\" + dr["CompanySName"].ToString() + ".jpg";
                objEmployeeLeaveorOutDoorEntriesRow.DepartmentSName = dr["DepartmentSName"].ToString();
                objEmployeeLeaveorOutDoorEntriesRow.IsApproved = Convert.ToBoolean(dr["IsApproved"]) == true ? "Yes" : "No";
                objEmployeeLeaveorOutDoorEntriesRow.ApprovedBy = dr["ApprovedBy"].ToString();
                if (strReportName.Equals("Employee Leave Entries") || strReportName.Equals("Employees Restricted Holiday Entries") || strReportName.Equals("Employees Comp Off Entries"))
                {
                    objEmployeeLeaveorOutDoorEntriesRow.Remarks = dr["Remarks"].ToString();
                }
                else
                {
                    // Out-door remarks carry the time window, e.g. "Client visit(10:00,12:30)".
                    objEmployeeLeaveorOutDoorEntriesRow.Remarks = dr["Remarks"].ToString() + "(" + dr["BeginTime"] + "," + dr["EndTime"] + ")";
                }
                objEmployeeLeaveordOutDoorEntriesDataTable.AddEmployeeLeaveorOutDoorEntriesRow(objEmployeeLeaveorOutDoorEntriesRow);
            }
            dtCounter = dtCounter.AddDays(1);
            // Progress is the number of days done divided by the day count CommonFunction.DateDiff
            // gives from the next day to the last day, capped at 100.
            double numTotalLoopCount = CommonFunction.DateDiff(DateInterval.Day, dtCounter, dtLastDate);
            PerTemp++;
            int Per = (int)((PerTemp / numTotalLoopCount) * 100);
            if (Per > 100)
            {
                Per = 100;
            }
            progress.SecondaryPercent = Per;
            progress.CurrentOperationText = "Collecting Report Data.." + Per.ToString() + " %";
            // The time estimate is simply 100 units per remaining percent.
            progress.TimeEstimated = (100 - Per) * 100;
        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;
        Attendance.ReportHeaderFooterDataTable objReportHeaderFooterDataTable;
        objReportHeaderFooterDataTable = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow objReportHeaderFooterRow;
        objReportHeaderFooterRow = objReportHeaderFooterDataTable.NewReportHeaderFooterRow();


        // The name override happens after collection, so the table choice above still followed the
        // query-string name; only the header and viewer name change.
        if (drp_LeaveType.SelectedValue == "1")
        {
            strReportName = "Employees Restricted Holiday Entries";
        }
        else if (drp_LeaveType.SelectedValue == "2")
        {
            strReportName = "Employees Comp Off Entries";
        }
        objReportHeaderFooterRow.ReportName = strReportName;
        objReportHeaderFooterRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.LoginName = objSysUser.LoginName;
        objReportHeaderFooterDataTable.AddReportHeaderFooterRow(objReportHeaderFooterRow);
        // Sorting by StringCode then NumericCode orders codes by prefix and then by number, so 9
        // comes before 10.
        DataView myDataView = new DataView(objEmployeeLeaveordOutDoorEntriesDataTable,"","StringCode,NumericCode",DataViewRowState.CurrentRows);

        // The report name, data sources, format and parameters are set on
        // GlobalReportViewerClass's static members rather than on the page. This lets the separate
        // ReportViewer.aspx request read them.
        GlobalReportViewerClass.ReportName = strReportName;
        GlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("EmployeeLeaveorOutDoorEntries", myDataView);
        GlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", objReportHeaderFooterDataTable);
        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        // No single generic parameter is used; the captions are passed through the dedicated
        // header-text members below.
        GlobalReportViewerClass.objReportParameter = null;

        // Each caption parameter carries the configured label text, so report column headers match
        // the terms shown on this page.
        ReportParameter rpEmployeeHeaderText = new ReportParameter("RpEmployeeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"]);
        GlobalReportViewerClass.RpEmployeeHeaderText = rpEmployeeHeaderText;

        ReportParameter rpEmpCodeHeaderText = new ReportParameter("RpEmpCodeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        GlobalReportViewerClass.RpEmpCodeHeaderText = rpEmpCodeHeaderText;

        ReportParameter rpEmpNameHeaderText = new ReportParameter("RpEmpNameHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        GlobalReportViewerClass.RpEmpNameHeaderText = rpEmpNameHeaderText;

        ReportParameter rpCompanyHeaderText = new ReportParameter("RpCompanyHeaderText", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
        GlobalReportViewerClass.RpCompanyHeaderText = rpCompanyHeaderText;

        ReportParameter rpDepartmentHeaderText = new ReportParameter("RpDepartmentHeaderText", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
        GlobalReportViewerClass.RpDepartmentHeaderText = rpDepartmentHeaderText;

        ReportParameter rpCategoryHeaderText = new ReportParameter("RpCategoryHeaderText", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
        GlobalReportViewerClass.RpCategoryHeaderText = rpCategoryHeaderText;

        ReportParameter rpGradeHeaderText = new ReportParameter("RpGradeHeaderText", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
        GlobalReportViewerClass.RpGradeHeaderText = rpGradeHeaderText;

        ReportParameter rpTeamHeaderText = new ReportParameter("RpTeamHeaderText", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
        GlobalReportViewerClass.RpTeamHeaderText = rpTeamHeaderText;

        ReportParameter rpEmploymentTypeHeaderText = new ReportParameter("RpEmploymentTypeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        GlobalReportViewerClass.RpEmploymentTypeHeaderText = rpEmploymentTypeHeaderText;

        ReportParameter rpDesignationHeaderText = new ReportParameter("RpDesignationHeaderText", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
        GlobalReportViewerClass.RpDesignationHeaderText = rpDesignationHeaderText;
        objEmployeeLeaveordOutDoorEntriesDataTable.Dispose();
        // The popup is opened only after every shared value is set.
        OpenWindow();
    }

    /// <summary>
    /// Resets every value btn_Generate_OnClick may set, plus objReportParameterList and
    /// ReportDataSource3, which this page never assigns. Those two stay null for this report.
    /// </summary>
    private void NullifiedGlobalReportParameters()
    {
        GlobalReportViewerClass.objReportParameter = null;
        GlobalReportViewerClass.objReportParameterList = null;
        GlobalReportViewerClass.RpCategoryHeaderText = null;
        GlobalReportViewerClass.RpCompanyHeaderText = null;
        GlobalReportViewerClass.RpDepartmentHeaderText = null;
        GlobalReportViewerClass.RpDesignationHeaderText = null;
        GlobalReportViewerClass.RpEmpCodeHeaderText = null;
        GlobalReportViewerClass.RpEmployeeHeaderText = null;
        GlobalReportViewerClass.RpEmploymentTypeHeaderText = null;
        GlobalReportViewerClass.RpEmpNameHeaderText = null;
        GlobalReportViewerClass.RpGradeHeaderText = null;
        GlobalReportViewerClass.RpTeamHeaderText = null;
        GlobalReportViewerClass.ReportDataSource1 = null;
        GlobalReportViewerClass.ReportDataSource2 = null;
        GlobalReportViewerClass.ReportDataSource3 = null;
    }//end function
    protected void lnk_SelectMultipleEmployee_OnClick(object sender, EventArgs e)
    {
        // Server.Transfer runs FilterEmployees.aspx in the same request and hands over the report
        // name and title from the current query string.
        Server.Transfer("FilterEmployees.aspx?Report=LeaveEntryReport&ReportName=" + Request.QueryString["ReportName"].ToString() + "&WindowAndLabelTitle=" + Request.QueryString["WindowAndLabelTitle"].ToString());
    }
    /// <summary>
    /// Emits script that runs on page load after the postback. Reusing the window name
    /// 'popup_window' sends later reports to the same browser window.
    /// </summary>
    private void OpenWindow()
    {
        string strReportViewerURL = "ReportViewer.aspx";
        string strScript = "window.open('" + strReportViewerURL + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", strScript, true);
    }
    /// <summary>
    /// Recalculates attendance employee by employee over whole days, from 00:00 on the from-date to
    /// 23:59 on the to-date. It uses the same employee, department and company ids as the report.
    /// </summary>
    public void CalculateAttendance()
    {
        string[] strEmployeIdsDepartmentIds = GetEmployeesIdsDepartmentIds();
        string strEmployeesIds = strEmployeIdsDepartmentIds[0];
        string strDepartmentIds = strEmployeIdsDepartmentIds[1];
        if (strEmployeesIds == "")
        { 
            return;
        }
        string strFromDate;
        string strToDate;
        strFromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        strToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        // The object is built once with the full id lists. Each loop pass then calls it for one
        // employee over the full range.
        CalculateAttendance objCalculateAttendance = new CalculateAttendance(strFromDate, strToDate, strDepartmentIds, strEmployeesIds, strEmployeIdsDepartmentIds[2]);
        // The primary bar is shown as complete; only the secondary bar tracks employees.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;
        double PerTemp = 0;
        foreach (string strEmpID in strEmployeesIds.Split(','))
        {
            DateTime dtDateInterval = Convert.ToDateTime(strFromDate);
            
            Convert.ToDateTime(strToDate);
            // If the browser has gone away, the button is re-enabled and the response is ended,
            // which stops the request.
            if (!Response.IsClientConnected)
            {
                btn_Generate.Enabled = true;
                Response.End();
                break;
            }

            // Split yields an empty last item when the list ends with a comma; it is skipped but
            // still counts toward progress.
            if (strEmpID != "")
            {
                objCalculateAttendance.CalculateEmployeeAttendance(strFromDate, strToDate, strEmpID, false);
            }
            dtDateInterval = dtDateInterval.AddDays(1);
            PerTemp++;
            // Progress is passes done over split items. For "5,7," there are three items, giving
            // 33, 66 and then 100 percent.
            int Per = (int)((PerTemp / (double)strEmployeesIds.Split(',').Length) * 100);
            progress.SecondaryPercent = Per;
            progress.CurrentOperationText = "Calculating Attendance.." + Per.ToString() + " %";
            progress.TimeEstimated = (100 - Per) * 100;
        }
        progress.OperationComplete = true;
    }

    /// <summary>
    /// Returns {employee ids, department ids, company ids} as strings filled by EmployeeManagement
    /// from a filter it builds here. A non-empty EmployeeIds query value replaces every on-page
    /// filter.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] EmployeIdsDepartmentIds = new string[3];
        string strQueryFilter = "";
        string strEmployeeIds = "";
        string strDepartmentIds = "";
        string strCompanyIds = "";
        if ((Request.QueryString["EmployeeIds"] == null) || (Request.QueryString["EmployeeIds"] == ""))
        {
            if (chk_FilterEmployee.Checked)
            {
                // The employee conditions go inside one parenthesis, each ending in "and". The
                // closing "EmployeeId>0)" gives the last "and" a right-hand side.
                strQueryFilter = "(";
                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    if (chk_IsExcat.Checked)
                    {
                        // Exact mode matches the whole code; otherwise the code may appear
                        // anywhere, e.g. "12" matches "A123".
                        strQueryFilter += " EmployeeCode='" + EscapeQuotes(txt_EmployeeCode.Text.Trim()) + "' and ";
                    }
                    else
                    {
                        strQueryFilter += " EmployeeCode like '%" + EscapeQuotes(txt_EmployeeCode.Text.Trim()) + "%' and ";
                    }
                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    strQueryFilter += " EmployeeName like '%" + EscapeQuotes(txt_EmployeeName.Text.Trim()) + "%' and ";
                }
                // Lookup lists use "0" for no selection, so only chosen values add a condition.
                if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                {
                    strQueryFilter += " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
                }
                if (drp_Designation.SelectedValue != "0")
                {
                    strQueryFilter += " Designation='" + EscapeQuotes(drp_Designation.Text) + "' and ";
                }
                if (drp_Location.SelectedValue != "0")
                {
                    strQueryFilter += " Location='" + EscapeQuotes(drp_Location.Text) + "' and ";
                }
                if (drp_EmploymentType.SelectedValue != "0")
                {
                    strQueryFilter += " EmployementType='" + EscapeQuotes(drp_EmploymentType.Text) + "' and ";
                }
                strQueryFilter += " EmployeeId>0) and ";
            }
            // Keeps employees whose DOR is on or after the report end date.
            if (dtp_ToDate.SelectedDate != null)
                strQueryFilter += " DOR>=#" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
            if (chk_IsFilterDepartment.Checked)
            {
                strQueryFilter += "DepartmentId in (";
                // The hidden field is reduced to digits and commas before joining the query, and
                // "0)" closes the list as with employee ids.
                strQueryFilter += KeepIdListCharacters(hdn_Departments.Value);
                strQueryFilter += "0) and ";
            }
            SystemUser objSysUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
            if (chk_IsFilterCompany.Checked)
            {
                strQueryFilter += "CompanyId in (";
                strQueryFilter += KeepIdListCharacters(hdn_Companies.Value);
                strQueryFilter += "0) and ";
            }
            else if (!Convert.ToBoolean(objSysUser.IsAdmin) && objSysUser.strCompanyIds != "") 
            {
                strQueryFilter += " (CompanyId in (" + objSysUser.strCompanyIds + ")) and ";
            }
            // Removes the final dangling "and" but keeps the space before it. "CompanyId in (3,0)
            // and " becomes "CompanyId in (3,0) ". With no conditions the filter stays "".
            if (strQueryFilter != "" && strQueryFilter.EndsWith("and "))
            {
                strQueryFilter = strQueryFilter.Remove(strQueryFilter.LastIndexOf("and"));
            }
        }
        else
        {
            // Ids passed in the query string are stripped to digits and commas, e.g. "4,9;x"
            // becomes "4,9".
            strQueryFilter = "EmployeeId in(" + KeepIdListCharacters(Request.QueryString["EmployeeIds"].ToString()) + ")";
        }
        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        objEmployeeManagement.GetEmployeeIdsDepartmentIds(strQueryFilter, ref strEmployeeIds, ref strDepartmentIds, ref strCompanyIds);
        EmployeIdsDepartmentIds[0] = strEmployeeIds;
        EmployeIdsDepartmentIds[1] = strDepartmentIds;
        EmployeIdsDepartmentIds[2] = strCompanyIds;
        return EmployeIdsDepartmentIds;
    }

    /// <summary>
    /// Doubles single quotes so text can sit inside a quoted literal, e.g. O'Neil becomes O''Neil.
    /// A null input gives "".
    /// </summary>
    private static string EscapeQuotes(string strValue)
    {
        return strValue == null ? "" : strValue.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits and commas in their original order. Spaces are dropped too, so "3, 5"
    /// becomes "3,5", and null gives "".
    /// </summary>
    private static string KeepIdListCharacters(string strIds)
    {
        StringBuilder sbIds = new StringBuilder();
        foreach (char chValue in strIds ?? "")
        {
            if ((chValue >= '0' && chValue <= '9') || chValue == ',')
            {
                sbIds.Append(chValue);
            }
        }
        return sbIds.ToString();
    }

    /// <summary>
    /// Shows the text in the page label; no dialog is opened.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Waits for the client application to load, closes the dialog by its client id, then
        // removes its own handler so it runs once. ScriptManager registration also covers partial
        // postbacks.
        string script = "function f(){$find(\"" + LeaveOutDoorDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
    /// <summary>
    /// Taken from the current request when the page object is created, so both progress phases in
    /// one postback update the same context.
    /// </summary>
    private RadProgressContext progress = RadProgressContext.Current;
}
