/*
 * Builds a graphical attendance report for a date range of up to 31 days and opens it in a popup
 * viewer. On first load the page fills its filter lists, sets captions from app settings and
 * defaults the range to the last 30 days. On Generate, GetEmployeesIdsDepartmentIds turns the
 * filters or a query-string id list into comma-separated employee, department and company ids. The
 * click handler can then recalculate attendance, reads the attendance logs and expands each log
 * row into status rows (Absent, Leave, Late Coming, Early Going, Present). The report data and
 * header parameters are stored on static members of GlobalReportViewerClass before
 * ReportViewer.aspx is opened, and both long loops report progress through the shared
 * RadProgressContext.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using static Attendance;
using Microsoft.Reporting.WebForms;

public partial class Reports_GraphicalReport : System.Web.UI.Page
{
    /// <summary>
    /// Captured once per page instance; CalculateAttendance and the report-building loop in
    /// btn_Generate_OnClick both write their secondary percent, text and time estimate to it, so
    /// the two phases share one progress display.
    /// </summary>
    private RadProgressContext progress = RadProgressContext.Current;

    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {

            // The title and legend take the report name from the query string here, before
            // SetLableText runs, because SetLableText rewrites words inside these same strings.
            EmployeeGraphDialog.Title = Request.QueryString["ReportName"];
            legend_EmployeeGraph.InnerText = Request.QueryString["ReportName"];
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            SetLableText();
            // The default range of 30 days back to today stays inside the 31-day limit that
            // btn_Generate_OnClick enforces.
            dtp_FromDate.SelectedDate = System.DateTime.Now.Date.AddDays(-30);
            dtp_ToDate.SelectedDate = System.DateTime.Now.Date;


            // The browser does not submit a button that is disabled in its onclick handler, so the
            // explicit postback reference is appended to still raise the server click while
            // blocking a second click.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");

        }
    }
    private void SetLableText()
    {
        this.lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        this.lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        this.lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        this.lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        this.lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        this.chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        this.chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];
        this.chk_FilterEmployee.Text = "Filter " + ConfigurationManager.AppSettings["EmployeeCustomText"];
        // Replacements run in order Employee, Company, Department. For example, a title "Employee
        // Graph" with EmployeeCustomText "Staff" becomes "Staff Graph", and any "Company" that the
        // first replacement brings in is replaced again by the second.
        this.EmployeeGraphDialog.Title = this.EmployeeGraphDialog.Title.Replace("Employee", ConfigurationManager.AppSettings["EmployeeCustomText"]).Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]).Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
        this.legend_EmployeeGraph.InnerText = this.legend_EmployeeGraph.InnerText.Replace("Employee", ConfigurationManager.AppSettings["EmployeeCustomText"]).Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]).Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);

    }
    /// <summary>
    /// Resolves the employee set first, then validates the dates, optionally recalculates
    /// attendance, and builds the report rows. Each failed check writes a message to lbl_Message
    /// and returns without opening the viewer.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {

        DataGridManagement objDataGridManagement = new DataGridManagement();
        EmployeeGraphicalReportDataTable dtEmployeeGraphicalReport = new EmployeeGraphicalReportDataTable();
        DataTable dtblreport;
        string strReportName = Request.QueryString["ReportName"];
        SystemUser objectSystemUser = (Session["objSystemUser"]) as SystemUser;
        // Index 0 holds employee ids, index 1 department ids and index 2 company ids, each
        // comma-separated with no trailing comma.
        string[] array_EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();

        string strEmployeeIds = array_EmployeesIdsDepartmentIds[0];

        if (strEmployeeIds == "" || strEmployeeIds == null)
        {
            MessageBox("No Employee exists");
            return;
        }

        string strCriteria_AttendanceLogs;
        double department_Progress;
        DataRow[] drAttendanceLogsUser;
        int i;
        int StatusValue;
        string strStatusCode;
        int intLateBy, intEarlyBy;
        bool blnIsOnLeave;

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
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;

        }

        if (dtp_ToDate.SelectedDate.Value.Date > System.DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }

        // The day difference returned by CommonFunction.DateDiff must not exceed 31, which bounds
        // both the recalculation and the log query.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value.Date, dtp_ToDate.SelectedDate.Value.Date) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }


        // Recalculation runs before the logs are read, so the report uses the freshly computed
        // attendance for the selected employees and dates.
        if (chk_IsRecalculateAttendance.Checked)
        {
            CalculateAttendance(array_EmployeesIdsDepartmentIds);
        }

        // Clears every shared viewer member, including ReportDataSource3, which this page never
        // sets, so nothing left over from a previous report reaches the viewer.
        NullifiedGlobalReportParameters();

        // The filter limits logs to the resolved employee ids and the inclusive date range, with
        // dates in yyyy-MM-dd between # delimiters. The date range is also passed separately as
        // the last two arguments.
        strCriteria_AttendanceLogs = "Employees.EmployeeId in(" + strEmployeeIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # order by StringCode,NumericCode,AttendanceDate";
        dtblreport = objDataGridManagement.getDataGridRecords("AttendanceLogs", strCriteria_AttendanceLogs, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));

        if (dtblreport.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists");
            return;
        }

        department_Progress = 0;
        progress.SecondaryPercent = 0;

        RadProgressArea1.HeaderText = "Collecting.... Report Data";

        // The loop variable holds employee ids even though it is named strDepartmentId. Empty
        // entries are skipped, but each entry, empty or not, still advances the progress count.
        foreach (string strDepartmentId in strEmployeeIds.Split(','))
        {

            if (strDepartmentId != "")
            {

                // Filters the already-loaded table in memory. An employee with no logs in the
                // range adds no report rows.
                drAttendanceLogsUser = dtblreport.Select("EmployeeId=" + strDepartmentId);

                foreach (DataRow drAttendanceLogsRow in drAttendanceLogsUser)
                {
                    // Each pass tests one status category and builds a fresh row that is added
                    // only when that category matches. One log can therefore yield several rows: a
                    // "P" status with LateBy 5 and EarlyBy 10 gives Late Coming, Early Going and
                    // Present. Absent and Present exclude each other because they test different
                    // status codes.
                    for (i = 1; i <= 5; i++)
                    {
                        EmployeeGraphicalReportRow drEmployeeGraphicalReport = dtEmployeeGraphicalReport.NewEmployeeGraphicalReportRow();

                        drEmployeeGraphicalReport.EmployeeCode = drAttendanceLogsRow["EmployeeCode"].ToString();
                        drEmployeeGraphicalReport.StringCode = drAttendanceLogsRow["StringCode"].ToString();
                        // A NumericCode that Convert.ToInt64 cannot convert, such as non-numeric
                        // text or a database null, falls back to 0 so the row still sorts.
                        try
                        {
                            drEmployeeGraphicalReport.NumericCode = Convert.ToInt64(drAttendanceLogsRow["NumericCode"]);
                        }
                        catch (Exception)
                        {
                            drEmployeeGraphicalReport.NumericCode = 0;
                        }
                        drEmployeeGraphicalReport.EmployeeName = drAttendanceLogsRow["EmployeeName"].ToString();
                        drEmployeeGraphicalReport.CompanyFName = drAttendanceLogsRow["CompanyFName"].ToString();
                        drEmployeeGraphicalReport.CompanySName = drAttendanceLogsRow["CompanySName"].ToString();
                        drEmployeeGraphicalReport.DepartmentSName = drAttendanceLogsRow["DepartmentSName"].ToString();
                        // The logo is a file path under the application's base directory, built
                        // from the company short name plus ".jpg".
                        drEmployeeGraphicalReport.CompanyLogo = @"File:\\" + AppDomain.CurrentDomain.BaseDirectory + @"Company Logos\" + drAttendanceLogsRow["CompanySName"].ToString() + ".jpg";

                        strStatusCode = drAttendanceLogsRow["StatusCode"].ToString();
                        intLateBy = Convert.ToInt32(drAttendanceLogsRow["LateBy"]);
                        intEarlyBy = Convert.ToInt32(drAttendanceLogsRow["EarlyBy"]);
                        blnIsOnLeave = Convert.ToBoolean(drAttendanceLogsRow["IsOnLeave"]);

                        switch (i)
                        {
                            case 1:
                                if (strStatusCode.Equals("A") || strStatusCode.Equals("WOA") || strStatusCode.Equals("HOA") || strStatusCode.Equals("ALD") || strStatusCode.Equals("APLD") || strStatusCode.Equals("ACL"))
                                {
                                    drEmployeeGraphicalReport.Status = "Absent";
                                    dtEmployeeGraphicalReport.AddEmployeeGraphicalReportRow(drEmployeeGraphicalReport);
                                }
                                break;
                            case 2:
                                if (blnIsOnLeave == true)
                                {
                                    drEmployeeGraphicalReport.Status = "Leave";
                                    dtEmployeeGraphicalReport.AddEmployeeGraphicalReportRow(drEmployeeGraphicalReport);
                                }
                                break;
                            case 3:
                                if (intLateBy > 0)
                                {
                                    drEmployeeGraphicalReport.Status = "Late Coming";
                                    dtEmployeeGraphicalReport.AddEmployeeGraphicalReportRow(drEmployeeGraphicalReport);
                                }
                                break;
                            case 4:
                                if (intEarlyBy > 0)
                                {
                                    drEmployeeGraphicalReport.Status = "Early Going";
                                    dtEmployeeGraphicalReport.AddEmployeeGraphicalReportRow(drEmployeeGraphicalReport);
                                }
                                break;
                            case 5:
                                if (strStatusCode.Equals("P") || strStatusCode.Equals("WP"))
                                {
                                    drEmployeeGraphicalReport.Status = "Present";
                                    dtEmployeeGraphicalReport.AddEmployeeGraphicalReportRow(drEmployeeGraphicalReport);
                                }
                                break;
                        }

                    }
                }

            }

            department_Progress = department_Progress + 1;
            // Percent equals processed entries over total entries. For example, with 4 ids the
            // first pass gives 1/4*100 = 25, and the estimate becomes (100-25)*100 = 7500. The
            // last pass reaches 100 and an estimate of 0.
            StatusValue = (int)(department_Progress / strEmployeeIds.Split(',').Length * 100);
            progress.SecondaryPercent = StatusValue;
            progress.CurrentOperationText = "Collecting Report Data.." + StatusValue + " %";
            progress.TimeEstimated = (100 - StatusValue) * 100;

        }

        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;

        // A single header row carries the report name, the dates formatted as dd-MMM-yyyy and the
        // login name for the report's header and footer.
        ReportHeaderFooterDataTable objdsreport = new ReportHeaderFooterDataTable();
        ReportHeaderFooterRow drReportHeader = objdsreport.NewReportHeaderFooterRow();

        drReportHeader.ReportName = strReportName;
        drReportHeader.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        drReportHeader.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        drReportHeader.LoginName = objectSystemUser.LoginName;
        objdsreport.AddReportHeaderFooterRow(drReportHeader);

        GlobalReportViewerClass.ReportName = strReportName;

        // Sorts the status rows by StringCode and then by the numeric NumericCode. Because
        // NumericCode is a long, 9 sorts before 10.
        DataView dv = new DataView(dtEmployeeGraphicalReport, "", "StringCode,NumericCode", DataViewRowState.CurrentRows);
        // The names "EmployeeGraphicalReport" and "ReportHeaderFooter" are the dataset names under
        // which the report receives these sources.
        GlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("EmployeeGraphicalReport", dv);
        GlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", objdsreport);
        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        GlobalReportViewerClass.objReportParameter = null;
        GlobalReportViewerClass.objReportParameterList = null;
        // Each header-text parameter passes a configured custom caption, so column headings follow
        // the same wording as the page labels.
        ReportParameter RpEmployeeHeaderText = new ReportParameter("RpEmployeeHeaderText", ConfigurationManager.AppSettings["EmployeeCustomText"]);
        GlobalReportViewerClass.RpEmployeeHeaderText = RpEmployeeHeaderText;
        ReportParameter RpEmpCodeHeaderText = new ReportParameter("RpEmpCodeHeaderText", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        GlobalReportViewerClass.RpEmpCodeHeaderText = RpEmpCodeHeaderText;
        ReportParameter RpEmpNameHeaderText = new ReportParameter("RpEmpNameHeaderText", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        GlobalReportViewerClass.RpEmpNameHeaderText = RpEmpNameHeaderText;
        ReportParameter RpCompanyHeaderText = new ReportParameter("RpCompanyHeaderText", ConfigurationManager.AppSettings["CompanyCustomText"]);
        GlobalReportViewerClass.RpCompanyHeaderText = RpCompanyHeaderText;
        ReportParameter RpDepartmentHeaderText = new ReportParameter("RpDepartmentHeaderText", ConfigurationManager.AppSettings["DepartmentCustomText"]);
        GlobalReportViewerClass.RpDepartmentHeaderText = RpDepartmentHeaderText;
        ReportParameter RpCategoryHeaderText = new ReportParameter("RpCategoryHeaderText", ConfigurationManager.AppSettings["CategoryCustomText"]);
        GlobalReportViewerClass.RpCategoryHeaderText = RpCategoryHeaderText;
        ReportParameter RpGradeHeaderText = new ReportParameter("RpGradeHeaderText", ConfigurationManager.AppSettings["GradeCustomText"]);
        GlobalReportViewerClass.RpGradeHeaderText = RpGradeHeaderText;
        ReportParameter RpTeamHeaderText = new ReportParameter("RpTeamHeaderText", ConfigurationManager.AppSettings["TeamCustomText"]);
        GlobalReportViewerClass.RpTeamHeaderText = RpTeamHeaderText;
        ReportParameter RpEmploymentTypeHeaderText = new ReportParameter("RpEmploymentTypeHeaderText", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        GlobalReportViewerClass.RpEmploymentTypeHeaderText = RpEmploymentTypeHeaderText;
        ReportParameter RpDesignationHeaderText = new ReportParameter("RpDesignationHeaderText", ConfigurationManager.AppSettings["DesignationCustomText"]);
        GlobalReportViewerClass.RpDesignationHeaderText = RpDesignationHeaderText;

        dtblreport.Dispose();
        dtEmployeeGraphicalReport.Dispose();
        // The popup opens only after every shared viewer member has been set in this request.
        OpenWindow();

    }

    /// <summary>
    /// Resets every report input held on GlobalReportViewerClass to null. btn_Generate_OnClick then
    /// sets only the members this report uses.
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
    }


    /// <summary>
    /// Server.Transfer hands control to the employee filter page, passing this report's identity
    /// and name in the query string.
    /// </summary>
    protected void lnk_SelectMultipleEmployee_OnClick(object sender, EventArgs e)
    {
        Server.Transfer("FilterEmployees.aspx?Report=GraphicalReport&ReportName=" + Request.QueryString["ReportName"].ToString());
    }

    /// <summary>
    /// Registers a startup script that opens ReportViewer.aspx in a window named popup_window, so
    /// repeated generations reuse the same named window.
    /// </summary>
    private void OpenWindow()
    {
        string path = "ReportViewer.aspx";
        string s = "window.open('" + path + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);
    }

    /// <summary>
    /// Recalculates attendance one employee at a time over whole days, from 00:00 on the from date
    /// to 23:59 on the to date. The calculator object is built once with all employee, department
    /// and company ids and is then called once per employee.
    /// </summary>
    public void CalculateAttendance(string[] array_EmployeesIdsDepartmentIds)
    {

        string strEmployeeIds = array_EmployeesIdsDepartmentIds[0];
        string strDepartmentIds = array_EmployeesIdsDepartmentIds[1];
        string strFromDateTime, strToDateTime;
        CalculateAttendance objCalculateAttendance;

        strFromDateTime = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        strToDateTime = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";

        objCalculateAttendance = new CalculateAttendance(strFromDateTime, strToDateTime, strDepartmentIds, strEmployeeIds, array_EmployeesIdsDepartmentIds[2]);


        // The primary bar is set to complete straight away; only the secondary bar tracks
        // per-employee progress.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        double department_Progress = 0;

        foreach (string strEmployeeId in strEmployeeIds.Split(','))
        {

            DateTime strCursorDate = Convert.ToDateTime(strFromDateTime);
            DateTime strToDatetime = Convert.ToDateTime(strToDateTime);

            // If the browser has disconnected, the request is ended and the remaining employees
            // are not recalculated.
            if (Response.IsClientConnected == false)
            {
                btn_Generate.Enabled = true;
                System.Web.HttpContext.Current.Response.End();
                break;
            }

            objCalculateAttendance.CalculateEmployeeAttendance(strFromDateTime, strToDateTime, strEmployeeId, false);

            strCursorDate = strCursorDate.AddDays(1);

            department_Progress++;
            // Uses the same percent formula as the report loop: employees done over the total
            // number of entries, times 100.
            int StatusValue = (int)(department_Progress / strEmployeeIds.Split(',').Length * 100);

            progress.SecondaryPercent = StatusValue;
            progress.CurrentOperationText = "Calculating Attendance.." + StatusValue + " %";
            progress.TimeEstimated = (100 - StatusValue) * 100;

        }

        progress.OperationComplete = true;


    }

    /// <summary>
    /// Builds a row filter for the employee lookup from either the page filters or an EmployeeIds
    /// query-string value. EmployeeManagement.GetEmployeeIdsDepartmentIds then returns comma lists
    /// of matching employee, department and company ids, and this method strips one trailing comma
    /// from each.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] array_EmployeesIdsDepartmentIds = new string[3];
        string strEmployeeCriteria = "";
        string strEmployeeId = "";
        string strDepartmentId = "";
        string strCompanyId = "";

        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            if (chk_FilterEmployee.Checked)
            {
                // The opening parenthesis is closed by the fixed " EmployeeId>0)" clause, so each
                // optional clause can safely end with "and ".
                strEmployeeCriteria = "(";

                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    if (chk_IsExcat.Checked)
                    {
                        // Exact mode matches the code as typed; otherwise the code is wrapped in %
                        // for a contains match. Single quotes are doubled by EscapeText before
                        // insertion.
                        strEmployeeCriteria = strEmployeeCriteria + " EmployeeCode='" + EscapeText(txt_EmployeeCode.Text.Trim()) + "' and ";
                    }
                    else
                    {
                        strEmployeeCriteria = strEmployeeCriteria + " EmployeeCode like '%" + EscapeText(txt_EmployeeCode.Text.Trim()) + "%' and ";
                    }
                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    strEmployeeCriteria = strEmployeeCriteria + " EmployeeName like '%" + EscapeText(txt_EmployeeName.Text.Trim()) + "%' and ";
                }
                // A selected value of 0 means no category filter; the other drop-downs treat the
                // string "0" the same way.
                if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                {
                    strEmployeeCriteria = strEmployeeCriteria + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
                }
                if (drp_Designation.SelectedValue != "0")
                {
                    strEmployeeCriteria = strEmployeeCriteria + " Designation='" + EscapeText(drp_Designation.Text) + "' and ";

                }
                if (drp_Location.SelectedValue != "0")
                {
                    strEmployeeCriteria = strEmployeeCriteria + " Location='" + EscapeText(drp_Location.Text) + "' and ";
                }
                if (drp_EmploymentType.SelectedValue != "0")
                {
                    strEmployeeCriteria = strEmployeeCriteria + " EmployementType='" + EscapeText(drp_EmploymentType.Text) + "' and ";
                }
                strEmployeeCriteria += " EmployeeId>0) and ";
            }

            if (dtp_ToDate.SelectedDate != null)
            {
                // DOR is compared against the to date, so only employees whose DOR is on or after
                // the end of the range are kept.
                strEmployeeCriteria = strEmployeeCriteria + " DOR>=#" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and ";
            }
            if (chk_IsFilterDepartment.Checked)
            {
                // KeepIdList strips the hidden field to digits and commas, and the appended "0)"
                // closes the list, so an empty selection still yields the valid clause "in (0)".
                strEmployeeCriteria += "DepartmentId in (";
                strEmployeeCriteria += KeepIdList(hdn_Departments.Value);
                strEmployeeCriteria += "0) and ";
            }
            SystemUser objectSystemUser = (HttpContext.Current.Session["objSystemUser"]) as SystemUser;

            // An explicit company filter wins. Without it, a non-admin user with a company list is
            // restricted to the companies stored on their session user.
            if (chk_IsFilterCompany.Checked)
            {
                strEmployeeCriteria += "CompanyId in (";
                strEmployeeCriteria += KeepIdList(hdn_Companies.Value);
                strEmployeeCriteria += "0) and ";
            }
            else if (Convert.ToBoolean(objectSystemUser.IsAdmin) == false && objectSystemUser.strCompanyIds != "")
            {
                strEmployeeCriteria = strEmployeeCriteria + " (CompanyId in (" + objectSystemUser.strCompanyIds + ")) and ";
            }
            // Removes the text from the last "and" onward, so "X and Y and " becomes "X and Y "
            // and the criteria always ends on a complete clause.
            if (strEmployeeCriteria != "" & strEmployeeCriteria.EndsWith("and "))
            {
                strEmployeeCriteria = strEmployeeCriteria.Remove(strEmployeeCriteria.LastIndexOf("and"));
            }
        }
        else
        {
            // The query-string id list is reduced to digits and commas. For example, "12,3a;4"
            // becomes "12,34", because the dropped characters join the neighbouring digits.
            strEmployeeCriteria = "EmployeeId in(" + KeepIdList(Request.QueryString["EmployeeIds"].ToString()) + ")";
            SystemUser objectSystemUser = (HttpContext.Current.Session["objSystemUser"]) as SystemUser;
            if (Convert.ToBoolean(objectSystemUser.IsAdmin) == false && objectSystemUser.strCompanyIds != "")
            {
                strEmployeeCriteria = strEmployeeCriteria + " and (CompanyId in (" + objectSystemUser.strCompanyIds + "))";
            }
        }
        EmployeeManagement objEmployeemanagement = new EmployeeManagement();

        objEmployeemanagement.GetEmployeeIdsDepartmentIds(strEmployeeCriteria, ref strEmployeeId, ref strDepartmentId, ref strCompanyId);

        if (strDepartmentId != "" & strDepartmentId.EndsWith(","))
        {
            strDepartmentId = strDepartmentId.Remove(strDepartmentId.LastIndexOf(","));
        }
        if (strEmployeeId != "" & strEmployeeId.EndsWith(","))
        {
            strEmployeeId = strEmployeeId.Remove(strEmployeeId.LastIndexOf(","));
        }
        if (strCompanyId != "" & strCompanyId.EndsWith(","))
        {
            strCompanyId = strCompanyId.Remove(strCompanyId.LastIndexOf(","));
        }
        array_EmployeesIdsDepartmentIds[0] = strEmployeeId;
        array_EmployeesIdsDepartmentIds[1] = strDepartmentId;
        array_EmployeesIdsDepartmentIds[2] = strCompanyId;
        return array_EmployeesIdsDepartmentIds;
    }

    /// <summary>
    /// Doubles single quotes so that a value such as O'Neil becomes O''Neil inside a quoted
    /// criteria literal. A null value becomes an empty string.
    /// </summary>
    private static string EscapeText(string value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits and commas, so the result can be placed directly inside an "in (...)"
    /// list. A null value becomes an empty string.
    /// </summary>
    private static string KeepIdList(string value)
    {
        if (value == null)
        {
            return "";
        }
        return new string(value.Where(ch => char.IsDigit(ch) || ch == ',').ToArray());
    }

    private void LoadCompany()
    {
        ListManagement LM = new ListManagement();
        // Each list loader passes the session user's company ids, so the available choices follow
        // that user's company list.
        LM.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    private void LoadDepartment()
    {
        ListManagement LM = new ListManagement();
        LM.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    private void LoadCategory()
    {
        ListManagement LM = new ListManagement();
        LM.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmploymentType()
    {
        ListManagement LM = new ListManagement();
        LM.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadDesignation()
    {
        ListManagement LM = new ListManagement();
        LM.GetItems_ComboBox("EmployeeDesignation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmployeeLocation()
    {
        ListManagement LM = new ListManagement();
        LM.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    /// <summary>
    /// Writes to the page's message label rather than showing a dialog, so validation errors appear
    /// inline after the postback.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script waits for the client application to load, finds the dialog by its client id
        // and closes it, then removes its own handler so it runs only once.
        string script = "function f(){$find(\"" + EmployeeGraphDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }

}
