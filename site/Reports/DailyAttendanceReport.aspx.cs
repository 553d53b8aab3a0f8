/*
 * Builds daily attendance reports for a chosen date range and set of employees and hands them to a
 * separate viewer page. On first load the page fills its filter lists and labels, then preselects
 * the report type and status from the query string. Generating validates the dates, resolves
 * employee, department and shift ids with GetEmployeesIdsDepartmentIds, and can recalculate
 * attendance first. It then builds one DataTable-style filter expression and fills one of three
 * typed tables. The data sources and parameters go into GlobalReportViewerClass before
 * ReportViewer.aspx opens in a popup, while the break report path writes a CSV file and opens
 * ExcelExportReport.aspx instead. A single RadProgressContext receives progress from every long
 * loop.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.IO;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using Microsoft.Reporting.WebForms;
using Telerik.Web.UI.Upload;


public partial class Reports_DailyAttendanceReport : System.Web.UI.Page
{
    /// <summary>
    /// Progress context taken when the page object is created; the calculation loop and all three
    /// table loaders write percent, text and time estimates to it and mark it complete.
    /// </summary>
    private RadProgressContext progress = RadProgressContext.Current;


    /// <summary>
    /// Sets up the filter dialog on the first request only; button clicks are handled by the
    /// separate event handlers.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists and defaults are filled only on the first request, so a postback does not reload
        // the lists and wipe the selections the user made.
        if (!IsPostBack)
        {
            // to get report type from query string
            DailyDialog.Title = Request.QueryString["ReportType"];
            // The same ReportType query value titles the dialog and labels the fieldset legend.
            legend_DailyDialog.InnerText = Request.QueryString["ReportType"];

            // Every list is loaded before any value is preselected below, because a selection
            // needs the items to exist already.
            LoadReportType();
            LoadStatus();
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadShift();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            LoadGroupBy();

            // Only an empty ReportType value is skipped; otherwise the text is copied into the
            // report type drop-down so the requested report is preselected.
            if (Request.QueryString["ReportType"] != "")
            {
                drp_ReportType.Text = Request.QueryString["ReportType"];
            }
            // A Status in the query string turns on the status filter and selects that status.
            if (Request.QueryString["Status"] != null)
            {
                chk_IsSelectStatus.Checked = true;
                lst_Status.SelectedValue = Request.QueryString["Status"];
                // The status is stored with a trailing comma, for example "Absent" becomes
                // "Absent,", because btn_Generate_OnClick strips the last comma before matching
                // the status name.
                hdn_Status.Value = hdn_Status.Value + lst_Status.SelectedValue + ',';
            }

            // set default Date
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            // Both dates default to today, so generating straight away produces a one-day report.
            dtp_ToDate.SelectedDate = DateTime.Now.Date;

            SetLableText();

            // The client script disables the button on click and then triggers the postback
            // itself, because a disabled button would not post back on its own; this stops a
            // second click while the report is built.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");

        }
    }

    /// <summary>
    /// Takes the visible wording from appSettings keys, so terms such as employee, company or
    /// department can be renamed in configuration without code changes.
    /// </summary>
    private void SetLableText()
    {

        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];

        // Two configured words are joined with a space; with EmployeeCustomText "Staff" and
        // CategoryCustomText "Category" the label reads "Staff Category".
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];

        chk_FilterEmployee.Text = "Filter " + ConfigurationManager.AppSettings["EmployeeCustomText"];
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];


    }

    /// <summary>
    /// The grouping options show the configured terms, but each item keeps a fixed English value
    /// such as "Grade Wise", and that value is what goes to the report as RpGroupType.
    /// </summary>
    public void LoadGroupBy()
    {
        // Clearing first keeps the four options from being added twice if this is called again.
        drp_GroupBy.Items.Clear();
        drp_GroupBy.Items.Add(new ListItem(ConfigurationManager.AppSettings["DepartmentCustomText"] + " Wise", "Department Wise"));
        drp_GroupBy.Items.Add(new ListItem("Location Wise", "Location Wise"));
        drp_GroupBy.Items.Add(new ListItem(ConfigurationManager.AppSettings["GradeCustomText"] + " Wise", "Grade Wise"));
        drp_GroupBy.Items.Add(new ListItem(ConfigurationManager.AppSettings["TeamCustomText"] + " Wise", "Team Wise"));

    }

    /// <summary>
    /// Validates the input, resolves the employees, optionally recalculates, builds the filter,
    /// picks the report name, loads the matching table and then stores everything on
    /// GlobalReportViewerClass before opening the viewer. Any failed check writes to lbl_Message
    /// and returns without opening a window.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        // An old message from an earlier click is cleared so it does not appear next to a new
        // result.
        lbl_Message.Text = "";
        DataTable dt_report = new DataTable();
        string strNameSpace = "Attendance";
        // All three typed tables are created up front so the Dispose calls at the end work
        // whichever report path filled them.
        Attendance.DailyAttendanceDataTable objDataTable_DailyAttendance = new Attendance.DailyAttendanceDataTable();
        Attendance.DailyInOutPunchReportDataTable objDataTable_DailyInOutPunchReport = new Attendance.DailyInOutPunchReportDataTable();
        Attendance.EmployeeInOutDurationDataTable objDataTable_EmployeeInOutDuration = new Attendance.EmployeeInOutDurationDataTable();
        // The logged-in user is read from session now and used later for the login name in the
        // report footer.
        SystemUser objSystemuser = Session["objSystemUser"] as SystemUser;
        string strReportName = "";
        DataView dtv_myDataView_DailyAttendance;
        DataView dtv_myDataView_DailyInOutPunch;
        DataView dtv_myDataView_EmployeeInOutDuration;

        // Both date pickers can be left blank, so each one is checked before .Value is read below.
        if (dtp_FromDate.SelectedDate == null)
        {
            this.MessageBox("Please Select FromDate.");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            this.MessageBox("Please select ToDate.");
            return;
        }

        // Only the date parts are compared, so the time of day held by a picker never affects the
        // check.
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            this.MessageBox("From Date should not be greater than To Date.");
            return;
        }
        // A to date in the future is refused; today is the latest allowed day.
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            this.MessageBox("To Date should not be greater than Current Date.");
            return;
        }
        // The span is measured in day units with CommonFunction.DateDiff, and only a result above
        // 31 is refused.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            this.MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        // Index 0 holds the comma-separated employee ids, index 1 the department ids and index 2
        // the shift ids.
        string[] array_EmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();
        string strEmployeeIds = array_EmployeesIdsDepartmentIds[0];
        // An empty id list means the chosen filters matched no employee, so nothing is loaded.
        if (strEmployeeIds == "")
        {
            this.MessageBox("No Employee exists.");
            return;
        }
        // Recalculation runs before any logs are read, so the report reflects the fresh results.
        if (chk_IsRecalculateAttendance.Checked)
        {
            CalculateAttendance(array_EmployeesIdsDepartmentIds);

        }

        // The filter is built from fragments that each end in " and ", so they can be joined in
        // any combination; the fixed " Shifts.ShiftId>0" added later closes the chain.
        string filterExpression_Shift = "";
        if (chk_IsFilterShift.Checked)
        {
            filterExpression_Shift += " Shifts.ShiftId in (";
            // The hidden field is reduced to digits and commas, and its trailing comma is closed
            // by "0)"; for example "3,7," gives " Shifts.ShiftId in (3,7,0) and ", and an empty
            // field gives "in (0)".
            filterExpression_Shift += SanitizeIdList(hdn_Shifts.Value);
            filterExpression_Shift += "0) and ";
        }
        string filterExpression_status = "";
        string strSelectStatus = "";
        if (chk_IsSelectStatus.Checked)
        {

            // A trailing comma is removed, so "Absent," becomes "Absent"; without that comma
            // strSelectStatus stays empty and no status condition is added.
            if (hdn_Status.Value.EndsWith(","))
            {
                strSelectStatus = hdn_Status.Value.Remove(hdn_Status.Value.LastIndexOf(','));
            }

            // The whole string must equal one case label; a value such as "Present,Absent" matches
            // none of them and adds no status condition.
            switch (strSelectStatus)
            {
                case "Present":
                    // The status codes are matched literally against the StatusCode column, so
                    // these strings must match the stored codes character for character.
                    filterExpression_status += " StatusCode in ('P','½P','HP','WOP') and ";
                    break;
                case "Absent":
                    filterExpression_status += " StatusCode in ('A','½A','WOA','HA') and ";
                    break;
                case "Late Coming":
                    filterExpression_status += "  LateBy>0 and ";
                    break;
                case "Early Going":
                    filterExpression_status += "  EarlyBy>0 and ";
                    break;
                case "On Leave":
                    filterExpression_status += "  IsOnLeave=true and ";
                    break;
                case "On Comp Off":
                    filterExpression_status += "  IsOnCompOff=true and ";
                    break;
                case "On Restricted Holiday":
                    filterExpression_status += "  IsOnRestrictedHoliday=true and ";
                    break;
                case "On Out Door Duty":
                    filterExpression_status += "  IsonSpecialOff=true and ";
                    break;
                case "On Weekly Off":
                    // The LIKE pattern matches any status code that contains WO anywhere in it.
                    filterExpression_status += "  StatusCode like '%WO%' and ";
                    break;
                case "Short Worked":
                    // Short worked is matched through the same half-present code that the Present
                    // case includes.
                    filterExpression_status += " StatusCode in ('½P') and ";
                    break;
                case "Over Time":
                    filterExpression_status += " OverTime>0 and ";
                    break;
                case "Missed Outpunch":
                    filterExpression_status += "  MissedOutPunch=true and ";
                    break;
                case "Missed Inpunch":
                    filterExpression_status += "  MissedInPunch=true and ";
                    break;
            }


        }
        // With a shift filter and "Absent" chosen, the result reads " Shifts.ShiftId in (3,0) and
        // StatusCode in (...) and  Shifts.ShiftId>0".
        filterExpression_Shift += filterExpression_status;
        // This final term closes the trailing " and " left by the fragments, and it is also the
        // whole condition when no shift or status filter is on.
        filterExpression_Shift += " Shifts.ShiftId>0";

        // The dates are written as yyyy-MM-dd inside # marks, the usual DataTable date literal
        // form. The order by clause travels inside the same string that the loaders pass to
        // getDataGridRecords.
        string Attendancelogs_filterExpression = @"Employees.EmployeeId in(" + strEmployeeIds + ") and AttendanceDate between #" +
            dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and " + filterExpression_Shift + " order by AttendanceLogs.EmployeeId,AttendanceDate";

        #region to diffrenciate reports


        // Each report type is checked with "Employee Wise" grouping first and then without it; for
        // example "Detailed Report" grouped Employee Wise becomes "Daily Detailed Attendance
        // Report Employee Wise".
        if (drp_ReportType.Text.Trim() == "Basic Report" && drp_GroupBy2.SelectedItem.Text == "Employee Wise")
        {
            strReportName = "Daily Basic Attendance Report Employee Wise";
        }
        else if (drp_ReportType.Text.Trim() == "Basic Report")
        {
            strReportName = "Daily Basic Attendance Report";
        }
        else if (drp_ReportType.Text.Trim() == "Detailed Report" && drp_GroupBy2.SelectedItem.Text == "Employee Wise")
        {
            strReportName = "Daily Detailed Attendance Report Employee Wise";
        }
        else if (drp_ReportType.Text.Trim() == "Detailed Report")
        {
            strReportName = "Daily Detailed Attendance Report";
        }
        else if (drp_ReportType.Text.Trim() == "Summary Report" && drp_GroupBy2.SelectedItem.Text == "Employee Wise")
        {
            strReportName = "Daily Summary Report Employee Wise";
        }
        else if (drp_ReportType.Text.Trim() == "Summary Report")
        {
            strReportName = "Daily Summary Report";
        }
        else if (drp_ReportType.Text.Trim() == "Detailed Summary Report" && drp_GroupBy2.SelectedItem.Text == "Employee Wise")
        {
            strReportName = "Daily Detailed Summary Report Employee Wise";
        }
        else if (drp_ReportType.Text.Trim() == "Detailed Summary Report")
        {
            strReportName = "Daily Detailed Summary Report";
        }
        else if (drp_ReportType.Text.Trim() == "In out Report" && drp_GroupBy2.SelectedItem.Text == "Employee Wise")
        {
            // The drop-down text "In out Report" maps to the name "In Out Punch Report", and that
            // name is what the data loading step tests.
            strReportName = "In Out Punch Report Employee Wise";
        }
        else if (drp_ReportType.Text.Trim() == "In out Report")
        {
            strReportName = "In Out Punch Report";
        }
        else if (drp_ReportType.Text.Trim() == "In Out Duration Report" && drp_GroupBy2.SelectedItem.Text == "Employee Wise")
        {
            strReportName = "In Out Duration Report Employee Wise";
        }
        else if (drp_ReportType.Text.Trim() == "In Out Duration Report")
        {
            strReportName = "In Out Duration Report";
        }
        else if (drp_ReportType.Text.Trim() == "CSV Export")
        {
            strReportName = "CSV Export";
        }
        else if (drp_ReportType.Text.Trim() == "Daily Attendance With Break")
        {
            strReportName = "Daily Attendance With Break";
        }
        // These three ReportType query values replace whatever name the drop-down produced; they
        // then take the default DailyAttendance data path.
        if (Request.QueryString["ReportType"] != null)
        {
            if (Request.QueryString["ReportType"] == "DailyCustomizeReport1Name")
            {
                strReportName = "DailyCustomizeReport1Name";
            }
            else if (Request.QueryString["ReportType"] == "DailyCustomizeReport2Name")
            {
                strReportName = "DailyCustomizeReport2Name";
            }
            else if (Request.QueryString["ReportType"] == "DailyCustomizeReport3Name")
            {
                strReportName = "DailyCustomizeReport3Name";
            }
        }
        // GlobalReportViewerClass is where this handler leaves every report setting before it
        // opens the viewer popup.
        GlobalReportViewerClass.ReportName = strReportName;
        #endregion


        #region Load and Create DataTable..

        // The report name decides both the loader and the ReportDataSource name; that name has to
        // match a dataset name in the report definition.
        if (strReportName.Equals("In Out Punch Report") || strReportName.Equals("In Out Punch Report Employee Wise"))
        {
            objDataTable_DailyInOutPunchReport = LoadDailyInOutPunchDatatable(Attendancelogs_filterExpression);
            // Rows are sorted by StringCode and then NumericCode, which is why each loader forces
            // a NumericCode value even when the source value fails to convert.
            dtv_myDataView_DailyInOutPunch = new DataView(objDataTable_DailyInOutPunchReport, "", "StringCode,NumericCode", DataViewRowState.CurrentRows);
            GlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("DailyInOutPunchReport", dtv_myDataView_DailyInOutPunch);
            // The data source is assigned before the empty check, but an empty table stops here
            // and the viewer window is not opened.
            if (objDataTable_DailyInOutPunchReport.Rows.Count == 0)
            {
                MessageBox("No Attendance Logs exists.");
                return;
            }
        }
        else if (strReportName.Equals("In Out Duration Report") || strReportName.Equals("In Out Duration Report Employee Wise"))
        {
            objDataTable_EmployeeInOutDuration = getEmployeeInOutDurationDatatable(Attendancelogs_filterExpression);
            dtv_myDataView_EmployeeInOutDuration = new DataView(objDataTable_EmployeeInOutDuration, "", "StringCode,NumericCode", DataViewRowState.CurrentRows);
            GlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("EmployeeInOutDuration", dtv_myDataView_EmployeeInOutDuration);
            if (objDataTable_EmployeeInOutDuration.Rows.Count == 0)
            {
                MessageBox("No Attendance Logs exists.");
                return;
            }
        }
        else if (strReportName.Equals("Daily Attendance With Break"))
        {
            // The break report builds its own CSV, repeats the validation and opens its own popup,
            // so the header, footer and parameter setup below is skipped.
            ExportToExcel();
            return;
        }
        else
        {
            // Every other name, including the three customize names, uses the DailyAttendance
            // table.
            objDataTable_DailyAttendance = LoadDailyAttendanceDatatable(Attendancelogs_filterExpression);
            dtv_myDataView_DailyAttendance = new DataView(objDataTable_DailyAttendance, "", "StringCode,NumericCode", DataViewRowState.CurrentRows);
            GlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("DailyAttendance", dtv_myDataView_DailyAttendance);
            if (objDataTable_DailyAttendance.Rows.Count == 0)
            {
                MessageBox("No Attendance Logs exists.");
                return;
            }
        }

        // The progress area is marked finished once the data is ready.
        progress.OperationComplete = true;
        #endregion

        // get the header footer data
        Attendance.ReportHeaderFooterDataTable objDataTable_ReportHeaderFooter = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow objDataRow_ReportHeaderFooter = objDataTable_ReportHeaderFooter.NewReportHeaderFooterRow();
        // A single header/footer row carries the title, dates and user; a status filter is added
        // to the title, for example "Daily Basic Attendance Report (Absent)".
        objDataRow_ReportHeaderFooter.ReportName = strReportName + ((strSelectStatus.Trim() != "") ? " (" + strSelectStatus + ")" : "");
        // The header dates are written as dd-MMM-yyyy, the same format the loaders use for
        // AttendanceDate.
        objDataRow_ReportHeaderFooter.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objDataRow_ReportHeaderFooter.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objDataRow_ReportHeaderFooter.LoginName = objSystemuser.LoginName;

        objDataTable_ReportHeaderFooter.AddReportHeaderFooterRow(objDataRow_ReportHeaderFooter);

        GlobalReportViewerClass.ReportDataSource2 = new Microsoft.Reporting.WebForms.ReportDataSource("ReportHeaderFooter", objDataTable_ReportHeaderFooter);



        // RpGroupType gets the fixed value of the group-by item, such as "Team Wise", and not its
        // configured display text.
        ReportParameter objReportParameter = new ReportParameter("RpGroupType", drp_GroupBy.SelectedValue.ToString());
        GlobalReportViewerClass.objReportParameter = objReportParameter;


        // Each header text parameter passes the same configured term used on the page labels, so
        // the report's column headings match the filter dialog.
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



        // The chosen output format is stored with the rest of the viewer settings.
        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;

        // The list slot is set to null; this handler passes its parameters through the individual
        // properties above.
        GlobalReportViewerClass.objReportParameterList = null;
        RadProgressContext.Current.OperationComplete = true;
        objDataTable_DailyAttendance.Dispose();
        objDataTable_DailyInOutPunchReport.Dispose();
        objDataTable_EmployeeInOutDuration.Dispose();
        // The popup opens only after every GlobalReportViewerClass value above has been set.
        OpenWindow();
    }

    #region Create DataTable

    /// <summary>
    /// Moves to the multi-employee picker. Request.QueryString[0] takes the value at position 0
    /// whatever its key, so this page must have been opened with ReportType as its first query
    /// parameter.
    /// </summary>
    protected void lnk_SelectMultipleEmployee_OnClick(object sender, EventArgs e)
    {
        Server.Transfer("FilterEmployees.aspx?Report=DailyAttendanceReport" + "&ReportType=" + Request.QueryString[0].ToString());

    }

    /// <summary>
    /// Registers a startup script that opens ReportViewer.aspx when the response loads. The fixed
    /// window name "popup_window" makes repeated reports load into the same browser window.
    /// </summary>
    private void OpenWindow()
    {

        string strOpenPage = "ReportViewer.aspx";
        string script = "window.open('" + strOpenPage + "', 'popup_window');";

        // OpenNewWindow uses the same type and key "script"; only one of the two runs per click,
        // so their registrations do not overlap.
        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }

    /// <summary>
    /// Reads the filtered attendance logs and maps each source row into a typed DailyAttendance
    /// row. Minute counts are turned into hh:mm text, and early coming, late going, total duration,
    /// break deduction and shift length are derived from the row.
    /// </summary>
    public Attendance.DailyAttendanceDataTable LoadDailyAttendanceDatatable(string Attendancelogs_filterExpression)
    {
        Attendance.DailyAttendanceDataTable objDataTable_DailyAttendance = new Attendance.DailyAttendanceDataTable();
        DataTable dt_myDataTable;
        DataGridManagement objDataGridManagement = new DataGridManagement();

        #region getData From DataBase
        // The date range is passed again as separate yyyy-MM-dd strings alongside the filter
        // expression.
        dt_myDataTable = objDataGridManagement.getDataGridRecords("AttendanceLogs", Attendancelogs_filterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        #endregion

        double SourceCount = 0;

        // The secondary bar is reset so this loader's percentages start from zero.
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";


        foreach (System.Data.DataRow drow in dt_myDataTable.Rows)
        {
            Attendance.DailyAttendanceRow objDataRow_DailyAttendance = objDataTable_DailyAttendance.NewDailyAttendanceRow();
            objDataRow_DailyAttendance.AttendanceDate = Convert.ToDateTime(drow["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objDataRow_DailyAttendance.EmployeeCode = drow["EmployeeCode"].ToString();
            objDataRow_DailyAttendance.StringCode = drow["StringCode"].ToString();
            // A NumericCode that fails to convert, such as a null or non-numeric value, becomes 0
            // so the NumericCode sort still has a value.
            try
            {
                objDataRow_DailyAttendance.NumericCode = Convert.ToInt64(drow["NumericCode"]);
            }
            catch (Exception)
            {
                objDataRow_DailyAttendance.NumericCode = 0;
            }
            objDataRow_DailyAttendance.EmployeeName = drow["EmployeeName"].ToString();
            objDataRow_DailyAttendance.Designation = drow["Designation"].ToString();
            objDataRow_DailyAttendance.EmployementType = drow["EmployementType"].ToString();
            objDataRow_DailyAttendance.Location = drow["Location"].ToString();

            objDataRow_DailyAttendance.Grade = drow["Grade"].ToString();
            objDataRow_DailyAttendance.Team = drow["Team"].ToString();

            objDataRow_DailyAttendance.CategorySName = drow["CategorySName"].ToString();
            objDataRow_DailyAttendance.CompanyFName = drow["CompanyFName"].ToString();
            objDataRow_DailyAttendance.DepartmentSName = drow["DepartmentSName"].ToString();

            objDataRow_DailyAttendance.InTime = drow["InTime"].ToString();
            objDataRow_DailyAttendance.InDevice = drow["InDeviceName"].ToString();
            objDataRow_DailyAttendance.OutTime = drow["OutTime"].ToString();
            objDataRow_DailyAttendance.OutDevice = drow["OutDeviceName"].ToString();

            // Minute columns become hh:mm text; for example 135 minutes is written as "02:15".
            objDataRow_DailyAttendance.Duration = ConvertMinuteToProperFormat(Convert.ToDouble(drow["Duration"]));
            objDataRow_DailyAttendance.LateBy = ConvertMinuteToProperFormat(Convert.ToDouble(drow["LateBy"]));
            objDataRow_DailyAttendance.EarlyBy = ConvertMinuteToProperFormat(Convert.ToDouble(drow["EarlyBy"]));
            objDataRow_DailyAttendance.PunchRecords = (drow["PunchRecords"].ToString());
            objDataRow_DailyAttendance.ReportPunchRecords = (drow["ReportPunchRecords"].ToString());

            objDataRow_DailyAttendance.ShiftCode = drow["ShiftCode"].ToString();

            // Missing identity numbers become empty strings rather than DBNull text.
            objDataRow_DailyAttendance.VoterIdNo = drow["VoterIdNo"] == DBNull.Value ? "" : drow["VoterIdNo"].ToString();
            objDataRow_DailyAttendance.PANNo = drow["PANNo"] == DBNull.Value ? "" : drow["PANNo"].ToString();
            objDataRow_DailyAttendance.UIDNo = drow["UIDNo"] == DBNull.Value ? "" : drow["UIDNo"].ToString();

            // A null IsPartialDay counts as a normal day. The partial-day times chosen here are
            // used only for the early coming and late going checks, because Begin and End are
            // overwritten with the regular shift times further down.
            bool IsPartialDay = drow["IsPartialDay"] == DBNull.Value ? false : Convert.ToBoolean(drow["IsPartialDay"]);
            if (!IsPartialDay)
            {
                objDataRow_DailyAttendance.BeginTime = drow["BeginTime"].ToString();
                objDataRow_DailyAttendance.EndTime = drow["EndTime"].ToString();
            }
            else
            {

                objDataRow_DailyAttendance.BeginTime = drow["PartialDayBeginTime"].ToString();
                objDataRow_DailyAttendance.EndTime = drow["PartialDayEndTime"].ToString();

            }
            // An employee on special off gets "(OD)" added to the status text.
            objDataRow_DailyAttendance.Status = Convert.ToBoolean(drow["IsonSpecialOff"]) ? drow["Status"].ToString() + "(OD)" : drow["Status"].ToString();

            // The "(OD)" mark is added before GetCustomizeStatusCode runs, so the customized code
            // is looked up for the marked value.
            string strStatusCode = Convert.ToBoolean(drow["IsonSpecialOff"]) ? drow["StatusCode"].ToString() + "(OD)" : drow["StatusCode"].ToString();
            string strCustomizedStatusCode = CommonFunction.GetCustomizeStatusCode(strStatusCode);
            objDataRow_DailyAttendance.StatusCode = strCustomizedStatusCode;
            objDataRow_DailyAttendance.P1Status = drow["P1Status"].ToString();
            objDataRow_DailyAttendance.P2Status = drow["P2Status"].ToString();
            objDataRow_DailyAttendance.P3Status = drow["P3Status"].ToString();
            objDataRow_DailyAttendance.OverTime = ConvertMinuteToProperFormat(Convert.ToInt32(drow["OverTime"]));

            objDataRow_DailyAttendance.OverTimeE = ConvertMinuteToProperFormat(Convert.ToInt32(drow["OverTimeE"]));

            int TotalDuration;
            // A null TotalDuration counts as 0; values are read through Convert.ToInt16, which
            // throws OverflowException above 32767.
            if (drow["TotalDuration"] != DBNull.Value)
            {
                TotalDuration = Convert.ToInt16(drow["TotalDuration"]);

            }
            else
            {
                TotalDuration = 0;
            }
            string strTotalDurationFormula = drow["TotalDurationFormula"].ToString();

            int intDuration = 0;
            // The row's formula decides the total. "WorkDuration+OT" adds the overtime and
            // duration minutes, so 480 plus 30 gives 510 and "08:30". "OutTime- InTime" uses
            // TotalDuration only when an out time exists. Any other formula leaves the total at 0.
            if (strTotalDurationFormula == "WorkDuration+OT")
            {
                intDuration = Convert.ToInt32(drow["OverTime"]) + Convert.ToInt32(drow["Duration"]);
            }

            else if (strTotalDurationFormula == "OutTime- InTime")
            {
                if (objDataRow_DailyAttendance.OutTime != "00:00")
                {
                    intDuration = TotalDuration;
                }
            }
            objDataRow_DailyAttendance.TotalDuration = ConvertMinuteToProperFormat(intDuration);
            objDataRow_DailyAttendance.Remarks = drow["AttRemarks"].ToString();

            int DeductedBreakDuration = 0;
            double intDurationBreak1 = 0;
            double intDurationBreak2 = 0;
            // Break time is counted only when the row has the deduct-break flag, and each break
            // counts only if its own flag is set; the minutes come from CommonFunction.DateDiff
            // between that break's begin and end.
            if (Convert.ToBoolean(drow["IsDeductBreakHourFromD"]))
            {
                if (Convert.ToBoolean(drow["Break1"]))
                {
                    intDurationBreak1 = CommonFunction.DateDiff(DateInterval.Minute, drow["Break1BeginTime"].ToString(), drow["Break1EndTime"].ToString());
                }
                if (Convert.ToBoolean(drow["Break2"]))
                {
                    intDurationBreak2 = CommonFunction.DateDiff(DateInterval.Minute, drow["Break2BeginTime"].ToString(), drow["Break2EndTime"].ToString());
                }
                // The two break spans are added and rounded to a whole number of minutes, for
                // example 30 plus 15 gives 45, shown as "00:45".
                DeductedBreakDuration = Convert.ToInt32(intDurationBreak1 + intDurationBreak2);
            }
            objDataRow_DailyAttendance.DeductedBreakDuration = ConvertMinuteToProperFormat(DeductedBreakDuration);
            objDataRow_DailyAttendance.DeductedBreakDurationNumeric = Convert.ToInt16(DeductedBreakDuration);

            objDataRow_DailyAttendance.Present = Convert.ToDouble(drow["Present"]);
            objDataRow_DailyAttendance.Absent = Convert.ToDouble(drow["Absent"]);
            objDataRow_DailyAttendance.WeeklyOff = Convert.ToString(drow["WeeklyOff"]);
            objDataRow_DailyAttendance.Holiday = Convert.ToString(drow["Holiday"]);
            objDataRow_DailyAttendance.LateByNumeric = Convert.ToInt16(drow["LateBy"]);
            objDataRow_DailyAttendance.EarlyByNumeric = Convert.ToInt16(drow["EarlyBy"]);
            double durationarly;
            double durationLate;
            // "(SE)" is removed from the punch text before the time difference is taken. Only a
            // positive result is shown as early coming or late going; zero or negative results
            // become "00:00".
            durationarly = CommonFunction.DateDiff(DateInterval.Minute, objDataRow_DailyAttendance.InTime.Replace("(SE)", ""), objDataRow_DailyAttendance.BeginTime);

            durationLate = CommonFunction.DateDiff(DateInterval.Minute, objDataRow_DailyAttendance.EndTime, objDataRow_DailyAttendance.OutTime.Replace("(SE)", ""));

            if (durationarly > 0)
            {
                objDataRow_DailyAttendance.EarlyComing = ConvertMinuteToProperFormat(durationarly);
            }
            else
            {
                objDataRow_DailyAttendance.EarlyComing = "00:00";
            }

            if (durationLate > 0)
            {
                objDataRow_DailyAttendance.LateGoing = ConvertMinuteToProperFormat(durationLate);
            }
            else
            {
                objDataRow_DailyAttendance.LateGoing = "00:00";
            }
            objDataRow_DailyAttendance.TotalDiurationnumeric = Convert.ToInt16(intDuration);
            objDataRow_DailyAttendance.DurationNumeric = Convert.ToInt16(drow["Duration"]);
            objDataRow_DailyAttendance.OverTimeNumeric = Convert.ToInt16(drow["OverTime"]);
            // From here on Begin and End always hold the regular shift times, including on partial
            // days; the shift length and the report use these values.
            objDataRow_DailyAttendance.BeginTime = drow["BeginTime"].ToString();
            objDataRow_DailyAttendance.EndTime = drow["EndTime"].ToString();
            // Shift length is worked out only for rows with a Present value above 0; other rows
            // leave ShiftDuration unset.
            if (objDataRow_DailyAttendance.Present > 0)
            {
                double durationShift = 0;
                // When the shift begins later than it ends, for example 22:00 to 06:00, the end is
                // moved to the next day so the span crosses midnight instead of going negative.
                if (Convert.ToDateTime(objDataRow_DailyAttendance.BeginTime) > Convert.ToDateTime(objDataRow_DailyAttendance.EndTime))
                {
                    durationShift = CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objDataRow_DailyAttendance.BeginTime), Convert.ToDateTime(objDataRow_DailyAttendance.EndTime).AddDays(1));
                }
                else
                {

                    durationShift = CommonFunction.DateDiff(DateInterval.Minute, Convert.ToDateTime(objDataRow_DailyAttendance.BeginTime), Convert.ToDateTime(objDataRow_DailyAttendance.EndTime));
                }
                objDataRow_DailyAttendance.ShiftDuration = Convert.ToInt16(durationShift);

            }

            objDataTable_DailyAttendance.AddDailyAttendanceRow(objDataRow_DailyAttendance);
            SourceCount++;
            // The percent comes from rows done over total rows; after 25 of 200 rows it is 12, and
            // the estimate becomes (100 - 12) * 100 = 8800. The division sits inside the loop, so
            // the row count is never zero there.
            int ActualPercent = (int)(SourceCount / dt_myDataTable.Rows.Count * 100);
            progress.SecondaryPercent = ActualPercent;
            progress.CurrentOperationText = "Collecting Report Data.." + ActualPercent.ToString() + " %";
            progress.TimeEstimated = (100 - ActualPercent) * 100;
        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        // The loader marks the shared progress as complete itself, before the caller takes over.
        RadProgressContext.Current.OperationComplete = true;
        return objDataTable_DailyAttendance;
    }

    /// <summary>
    /// Rounds a minute count with Convert.ToInt64 and formats it as hours and minutes, each padded
    /// to at least two digits. For example 125 gives "02:05", 7 gives "00:07" and 45 gives "00:45";
    /// hours are not capped, so 6000 gives "100:00".
    /// </summary>
    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        string strMinutes;
        long minute;
        minute = Convert.ToInt64(minuteInDouble);
        if (minute >= 60)
        {
            long hour;
            hour = minute / 60;
            // minute - minute / 60 * 60 is the remainder after whole hours, because the integer
            // division drops the fraction.
            strMinutes = hour.ToString().PadLeft(2, '0') + ":" + ((minute - minute / 60 * 60).ToString()).PadLeft(2, '0');
        }
        else
        {
            if (minute < 10)
            {
                strMinutes = "00:" + "0" + minute.ToString();
            }
            else
            {
                strMinutes = "00:" + minute.ToString();
            }
        }

        return strMinutes;
    }

    /// <summary>
    /// Reads the same filtered logs and spreads each day's punches into the numbered Log and Device
    /// columns, one in/out pair per two slots, so the report can show them side by side.
    /// </summary>
    public Attendance.DailyInOutPunchReportDataTable LoadDailyInOutPunchDatatable(string Attendancelogs_filterExpression)
    {
        DataTable dt_myDataTable;
        DataGridManagement objDataGridManagement = new DataGridManagement();
        Attendance.DailyInOutPunchReportDataTable objDataTable_DailyInOutPunchReport = new Attendance.DailyInOutPunchReportDataTable(); ;

        #region getData From DataBase
        dt_myDataTable = objDataGridManagement.getDataGridRecords("AttendanceLogs", Attendancelogs_filterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        #endregion

        double SourceCount = 0;

        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        string PunchRecords;
        string PunchDirections;
        string PunchDevicesName;
        foreach (System.Data.DataRow drow in dt_myDataTable.Rows)
        {
            Attendance.DailyInOutPunchReportRow objDataRow_DailyInOutPunch = objDataTable_DailyInOutPunchReport.NewDailyInOutPunchReportRow();

            objDataRow_DailyInOutPunch.AttendanceDate = Convert.ToDateTime(drow["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objDataRow_DailyInOutPunch.EmployeeCode = drow["EmployeeCode"].ToString();
            objDataRow_DailyInOutPunch.StringCode = drow["StringCode"].ToString();
            try
            {
                objDataRow_DailyInOutPunch.NumericCode = Convert.ToInt64(drow["NumericCode"]);
            }
            catch (Exception)
            {
                objDataRow_DailyInOutPunch.NumericCode = 0;
            }

            objDataRow_DailyInOutPunch.EmployeeName = drow["EmployeeName"].ToString();

            objDataRow_DailyInOutPunch.Designation = drow["Designation"].ToString();
            objDataRow_DailyInOutPunch.EmployementType = drow["EmployementType"].ToString();

            objDataRow_DailyInOutPunch.Location = drow["Location"].ToString();

            objDataRow_DailyInOutPunch.Grade = drow["Grade"].ToString();
            objDataRow_DailyInOutPunch.Team = drow["Team"].ToString();

            objDataRow_DailyInOutPunch.CategorySName = drow["CategorySName"].ToString();
            objDataRow_DailyInOutPunch.CompanyFName = drow["CompanyFName"].ToString();
            // The logo path is the application base directory plus "Company Logos\" plus the
            // company's short name and ".jpg", with a File: prefix so the report can load a local
            // image.
            objDataRow_DailyInOutPunch.CompanyLogo = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + @"Company Logos\" + drow["CompanySName"].ToString() + ".jpg";
            objDataRow_DailyInOutPunch.DepartmentSName = drow["DepartmentSName"].ToString();


            PunchRecords = drow["PunchRecords"].ToString();
            PunchDirections = drow["PunchDirections"].ToString();
            PunchDevicesName = drow["PunchDevicesName"].ToString();
            // The three comma lists are expected to line up by position: the punch time, its
            // direction and its device at the same index.
            string[] array_PunchRecords = PunchRecords.Split(',');
            string[] array_PunchDirections = PunchDirections.Split(',');
            string[] array_PunchDevicesName = PunchDevicesName.Split(',');
            // With no punch text the row is added with every Log and Device slot unset.
            if (PunchRecords != "")
            {
                int count = 0;
                for (int j = 0; j < array_PunchRecords.Length; j++)
                {
                    // Only the first 29 punch entries, indexes 0 to 28, are considered.
                    if (j <= 28)
                    {
                        // An "in" punch fills the next odd slot, and the following entry fills the
                        // even slot if it is an "out"; otherwise that slot is left blank. For
                        // "in,out,out" with times t1, t2 and t3 this gives Log1=t1 and Log2=t2,
                        // skips index 1 because it was already placed, and gives Log3 blank and
                        // Log4=t3.
                        if (array_PunchDirections.Length > j && array_PunchDirections[j].Equals("in"))
                        {
                            count++;
                            // Slots run up to Log30 and Device30, and this check stops any pair
                            // beyond that.
                            if (count < 31)
                            {
                                // The slot columns are addressed by name, so the typed table must
                                // define Log1 to Log30 and Device1 to Device30.
                                objDataRow_DailyInOutPunch["Log" + count.ToString()] = array_PunchRecords[j].ToString();
                                objDataRow_DailyInOutPunch["Device" + count.ToString()] = array_PunchDevicesName[j].ToString();
                                count++;
                                if (array_PunchDirections.Length > j + 1 && array_PunchDirections[j + 1].Equals("out"))
                                {
                                    objDataRow_DailyInOutPunch["Log" + count.ToString()] = array_PunchRecords[j + 1].ToString();
                                    objDataRow_DailyInOutPunch["Device" + count.ToString()] = array_PunchDevicesName[j + 1].ToString();
                                }
                                else
                                {
                                    objDataRow_DailyInOutPunch["Log" + count.ToString()] = "";
                                    objDataRow_DailyInOutPunch["Device" + count.ToString()] = "";

                                }
                            }
                        }
                        else if (j > 0 && array_PunchDirections.Length > j && array_PunchDirections[j].Equals("out") && array_PunchDirections[j - 1].Equals("out"))
                        {
                            count++;
                            if (count < 31)
                            {
                                objDataRow_DailyInOutPunch["Log" + count.ToString()] = "";
                                objDataRow_DailyInOutPunch["Device" + count.ToString()] = "";

                                count++;
                                objDataRow_DailyInOutPunch["Log" + count.ToString()] = array_PunchRecords[j].ToString();
                                objDataRow_DailyInOutPunch["Device" + count.ToString()] = array_PunchDevicesName[j].ToString();

                            }

                        }

                    }
                }
            }

            objDataTable_DailyInOutPunchReport.AddDailyInOutPunchReportRow(objDataRow_DailyInOutPunch);
            SourceCount++;
            int ActualPercent = (int)(SourceCount / dt_myDataTable.Rows.Count * 100);
            progress.SecondaryPercent = ActualPercent;
            progress.CurrentOperationText = "Collecting Report Data.." + ActualPercent.ToString() + " %";
            progress.TimeEstimated = (100 - ActualPercent) * 100;
        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;
        return objDataTable_DailyInOutPunchReport;
    }

    /// <summary>
    /// For present days, pairs each "out" punch with the nearest earlier "in" punch and totals the
    /// time inside the pairs and the gaps between them. Each row gets InDuration and OutDuration as
    /// hh:mm text.
    /// </summary>
    public Attendance.EmployeeInOutDurationDataTable getEmployeeInOutDurationDatatable(string Attendancelogs_filterExpression)
    {
        string strEmployeeIds = GetEmployeesIdsDepartmentIds()[0];

        Attendance.EmployeeInOutDurationDataTable objDataTable_EmployeeInOutDuration = new Attendance.EmployeeInOutDurationDataTable();
        DataTable dt_myDataTable;
        DataGridManagement objDataGridManagement = new DataGridManagement();
        #region getData From DataBase
        dt_myDataTable = objDataGridManagement.getDataGridRecords("AttendanceLogs", Attendancelogs_filterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        #endregion

        double SourceCount = 0;

        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";

        foreach (System.Data.DataRow drow in dt_myDataTable.Rows)
        {
            Attendance.EmployeeInOutDurationRow objEmployeeInOutDurationRow = objDataTable_EmployeeInOutDuration.NewEmployeeInOutDurationRow();

            objEmployeeInOutDurationRow.AttendanceDate = Convert.ToDateTime(drow["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objEmployeeInOutDurationRow.EmployeeCode = drow["EmployeeCode"].ToString();
            objEmployeeInOutDurationRow.StringCode = drow["StringCode"].ToString();
            try
            {
                objEmployeeInOutDurationRow.NumericCode = Convert.ToInt64(drow["NumericCode"]);
            }
            catch (Exception)
            {
                objEmployeeInOutDurationRow.NumericCode = 0;
            }
            objEmployeeInOutDurationRow.EmployeeName = drow["EmployeeName"].ToString();
            objEmployeeInOutDurationRow.CategorySName = drow["CategorySName"].ToString();
            objEmployeeInOutDurationRow.DepartmentSName = drow["DepartmentSName"].ToString();
            objEmployeeInOutDurationRow.CompanyFName = drow["CompanyFName"].ToString();
            objEmployeeInOutDurationRow.CompanyLogo = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + @"Company Logos\" + drow["CompanySName"].ToString() + ".jpg";
            objEmployeeInOutDurationRow.PunchRecords = drow["PunchRecords"].ToString();

            var punchRecords = objEmployeeInOutDurationRow.PunchRecords;
            var punchDirections = drow["PunchDirections"].ToString();
            double totalInDuration = 0;
            double totalOutDuration = 0;

            var status = drow["StatusCode"].ToString();
            // Durations are worked out only when the status code contains a p in either case;
            // every other row gets "00:00" for both.
            if (status.Contains("p") || (status.Contains("P")))
            {
                List<DateTime> directionTime = new List<DateTime>();

                // Punch entries have the form time(in) or time(out); every lookup splits the
                // current, shrinking punchRecords string again.
                for (int i = 0; i < punchRecords.Split(',').Length; i++)
                {
                    if (punchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        // The scan back starts at the "out" entry itself and stops at the first
                        // earlier entry containing "in".
                        for (int j = i; j >= 0; j--)
                        {
                            if (punchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                var intime = punchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                var outTime = punchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                // Text up to and including the matched in punch, and then up to
                                // the matched out punch, is cut off, so the next search only sees
                                // punches after this pair; i is then reset so the scan restarts on
                                // the shorter string.
                                punchRecords = punchRecords.Remove(0, punchRecords.IndexOf(intime + "(in)") + (intime + "(in)").Length);
                                punchRecords = punchRecords.Remove(0, punchRecords.IndexOf(outTime + "(out)") + (outTime + "(out)").Length);
                                // Both times are pinned to the attendance date, which is parsed
                                // back from its dd-MMM-yyyy text; the list then holds in, out, in,
                                // out and so on.
                                directionTime.Add(Convert.ToDateTime(Convert.ToDateTime(objEmployeeInOutDurationRow.AttendanceDate).ToString("yyyy-MM-dd") + " " + intime));
                                directionTime.Add(Convert.ToDateTime(Convert.ToDateTime(objEmployeeInOutDurationRow.AttendanceDate).ToString("yyyy-MM-dd") + " " + outTime));
                                i = 0;
                                break;
                            }
                        }
                    }

                }

                // Inside time sums each in to out span, with the out moved a day forward if it is
                // earlier than the in. Taking DateDiff as minutes from the first argument to the
                // second, pairs 09:00-13:00 and 14:00-18:00 give 480 minutes, shown as "08:00".
                for (int i = 1; i < directionTime.Count; i += 2)
                {
                    if (directionTime[i - 1] > directionTime[i])
                    {
                        totalInDuration += CommonFunction.DateDiff(DateInterval.Minute, directionTime[i - 1], directionTime[i].AddDays(1));
                    }
                    else
                    {

                        totalInDuration += CommonFunction.DateDiff(DateInterval.Minute, directionTime[i - 1], directionTime[i]);
                    }

                }
                // Outside time sums each out to the next in; with the same pairs the 13:00 to
                // 14:00 gap gives 60 minutes, shown as "01:00".
                for (int i = 1; i < directionTime.Count - 1; i += 2)
                {
                    if (directionTime[i] > directionTime[i + 1])
                    {
                        totalOutDuration += CommonFunction.DateDiff(DateInterval.Minute, directionTime[i], directionTime[i + 1].AddDays(1));
                    }
                    else
                    {
                        totalOutDuration += CommonFunction.DateDiff(DateInterval.Minute, directionTime[i], directionTime[i + 1]);
                    }
                }
            }
            // Negative totals are clamped to zero before formatting.
            if (totalInDuration < 0)
                totalInDuration = 0;
            if (totalOutDuration < 0)
                totalOutDuration = 0;
            objEmployeeInOutDurationRow.InDuration = ConvertMinuteToProperFormat(totalInDuration);
            objEmployeeInOutDurationRow.OutDuration = ConvertMinuteToProperFormat(totalOutDuration);

            objDataTable_EmployeeInOutDuration.AddEmployeeInOutDurationRow(objEmployeeInOutDurationRow);
            SourceCount++;
            int ActualPercent = (int)(SourceCount / dt_myDataTable.Rows.Count * 100);
            progress.SecondaryPercent = ActualPercent;
            progress.CurrentOperationText = "Collecting Report Data.." + ActualPercent.ToString() + " %";
            progress.TimeEstimated = (100 - ActualPercent) * 100;
        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;
        return objDataTable_EmployeeInOutDuration;


    }

    #endregion


    /// <summary>
    /// Returns employee ids, department ids and shift ids as comma lists. The ids come either from
    /// the EmployeeIds query value set by the picker page or from the dialog's filters, combined
    /// with the user's company limits.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] array_EmployeesIdsDepartmentIds = new string[3];
        string strFilterExpression = "";
        string strEmployeeIds = "";
        string strDepartmentIds = "";
        string StrShiftIds = "";

        // The query string wins only when it has a non-empty EmployeeIds value; otherwise the
        // filter controls decide.
        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            // for employee filter
            #region for employee filter
            if (chk_FilterEmployee.Checked)
            {
                // Employee conditions are grouped in parentheses, each ending in " and ", and
                // closed by " EmployeeId>0)". Exact code "E1" with category 4 gives "(
                // EmployeeCode='E1' and  CategoryId=4 and  EmployeeId>0) and ".
                strFilterExpression = "(";
                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    if (chk_IsExcat.Checked)
                    {
                        // Typed text is wrapped in quotes after EscapeFilterValue doubles any
                        // single quote inside it.
                        strFilterExpression = strFilterExpression + " EmployeeCode='" + EscapeFilterValue(txt_EmployeeCode.Text.Trim()) + "' and ";
                    }
                    else
                    {
                        strFilterExpression = strFilterExpression + " EmployeeCode like '%" + EscapeFilterValue(txt_EmployeeCode.Text.Trim()) + "%' and ";
                    }
                }
                if (txt_EmployeeName.Text.Trim() != "")
                {
                    strFilterExpression = strFilterExpression + " EmployeeName like '%" + EscapeFilterValue(txt_EmployeeName.Text.Trim()) + "%' and ";
                }
                // Category value "0" means no category was chosen; the value is converted with
                // Convert.ToInt32, so it must be numeric, and it is inserted unquoted.
                if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                {
                    strFilterExpression = strFilterExpression + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
                }
                if (drp_Designation.SelectedValue != "0")
                {
                    // Designation, location and employment type compare the selected item's text,
                    // not its value.
                    strFilterExpression = strFilterExpression + " Designation='" + EscapeFilterValue(drp_Designation.Text) + "' and ";
                }
                if (drp_Location.SelectedValue != "0")
                {
                    strFilterExpression = strFilterExpression + " Location='" + EscapeFilterValue(drp_Location.Text) + "' and ";
                }
                if (drp_EmploymentType.SelectedValue != "0")
                {
                    strFilterExpression = strFilterExpression + " EmployementType='" + EscapeFilterValue(drp_EmploymentType.Text) + "' and ";
                }

                strFilterExpression += " EmployeeId>0) and ";
            }
            #endregion

            if (chk_IsFilterDepartment.Checked)
            {
                strFilterExpression += "DepartmentId in (";
                strFilterExpression += SanitizeIdList(hdn_Departments.Value);
                strFilterExpression += "0) and ";
            }

            SystemUser objSystemuser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
            // A chosen company filter takes priority. Otherwise a non-admin user with a company
            // list is limited to those companies; admins and users with an empty list get no
            // company condition.
            if (chk_IsFilterCompany.Checked)
            {
                strFilterExpression += "CompanyId in (";
                strFilterExpression += SanitizeIdList(hdn_Companies.Value);
                strFilterExpression += "0) and ";
            }
            else if (!Convert.ToBoolean(objSystemuser.IsAdmin) && objSystemuser.strCompanyIds != "")
            {
                strFilterExpression = strFilterExpression + " (CompanyId in (" + objSystemuser.strCompanyIds + ")) and ";
            }

            // The trailing "and " is cut at its last "and", so "DepartmentId in (2,0) and "
            // becomes "DepartmentId in (2,0) "; an empty filter stays empty.
            if (strFilterExpression != "" && strFilterExpression.EndsWith("and "))
            {
                strFilterExpression = strFilterExpression.Remove(strFilterExpression.LastIndexOf("and"));
            }



            #region get employee ids
            EmployeeManagement objEmployeeManagement = new EmployeeManagement();
            // The three lists are returned through ref arguments, and each may end in a comma that
            // is removed below.
            objEmployeeManagement.GetEmployeeIdsDepartmentIds(strFilterExpression,
                                                               ref strEmployeeIds,
                                                               ref strDepartmentIds,
                                                               ref StrShiftIds);
            if (strDepartmentIds != "" && strDepartmentIds.EndsWith(","))
            {
                strDepartmentIds = strDepartmentIds.Remove(strDepartmentIds.LastIndexOf(','));
            }
            if (strEmployeeIds != "" && strEmployeeIds.EndsWith(","))
            {
                strEmployeeIds = strEmployeeIds.Remove(strEmployeeIds.LastIndexOf(','));
            }
            if (StrShiftIds != "" && StrShiftIds.EndsWith(","))
            {
                StrShiftIds = StrShiftIds.Remove(StrShiftIds.LastIndexOf(','));
            }
            array_EmployeesIdsDepartmentIds[0] = strEmployeeIds;
            array_EmployeesIdsDepartmentIds[1] = strDepartmentIds;
            array_EmployeesIdsDepartmentIds[2] = StrShiftIds;
            #endregion



        }
        else
        {
            // On the query string path the ids are reduced to digits and commas, and index 2 for
            // shift ids is left null.
            array_EmployeesIdsDepartmentIds[0] = SanitizeIdList(Request.QueryString["EmployeeIds"].ToString());
            array_EmployeesIdsDepartmentIds[1] = "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30";
        }

        return array_EmployeesIdsDepartmentIds;
    }

    /// <summary>
    /// Doubles each single quote so typed text stays inside its quoted filter literal, for example
    /// a'b becomes a''b; null becomes an empty string.
    /// </summary>
    private static string EscapeFilterValue(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits and commas, so "4 ,9," becomes "4,9,"; null becomes an empty string.
    /// </summary>
    private static string SanitizeIdList(string value)
    {
        return value == null ? "" : Regex.Replace(value, "[^0-9,]", "");
    }

    /// <summary>
    /// Returns a value as a CSV field. Text containing a comma, quote, carriage return or line feed
    /// is wrapped in double quotes with inner quotes doubled, so Sales, North becomes "Sales,
    /// North"; other text is returned as it is.
    /// </summary>
    private static string CsvField(string value)
    {
        if (value == null) return "";
        if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        return value;
    }

    /// <summary>
    /// Reruns attendance calculation one employee at a time over the whole chosen range. The range
    /// runs from 00:00 on the from date to 23:59 on the to date.
    /// </summary>
    public void CalculateAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string strEmployeeIds = array_EmployeesIdsDepartmentIds[0];
        string strDepartmentIds = array_EmployeesIdsDepartmentIds[1];

        string fromdate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string todate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        // One calculator is built with the full id lists and shift list, and its
        // CalculateEmployeeAttendance is then called once per employee id.
        CalculateAttendance objCalculateAttendance = new CalculateAttendance(fromdate, todate, strDepartmentIds, strEmployeeIds, array_EmployeesIdsDepartmentIds[2]);

        // The primary bar is set straight to full; per-employee progress is shown on the secondary
        // bar.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;


        progress.PrimaryPercent = 100;
        double SourceCount = 0;

        RadProgressArea1.HeaderText = "Calculating.... Attendance";
        foreach (string strEmp in strEmployeeIds.Split(','))
        {
            DateTime todate1 = Convert.ToDateTime(fromdate);
            DateTime todate2 = Convert.ToDateTime(todate);
            // When the browser has disconnected, the button is re-enabled and the response is
            // ended instead of calculating the remaining employees.
            if (!Response.IsClientConnected)
            {
                btn_Generate.Enabled = true;
                Response.End();
                break;
            }
            objCalculateAttendance.CalculateEmployeeAttendance(fromdate, todate, strEmp, false);
            todate1 = todate1.AddDays(1);

            SourceCount++;
            // The percent is employees done over the number of ids; after 3 of 12 it reads 25.
            int ActualPercent = (int)(SourceCount / strEmployeeIds.Split(',').Length * 100);
            progress.SecondaryPercent = ActualPercent;
            progress.CurrentOperationText = "Calculating Attendance.." + ActualPercent.ToString() + " %";
            progress.TimeEstimated = (100 - ActualPercent) * 100;
        }
        progress.OperationComplete = true;
    }

    /// <summary>
    /// Company choices are limited to the session user's company ids; this and the other loaders
    /// read objSystemUser from session directly, so the page needs a logged-in user stored there.
    /// </summary>
    private void LoadCompany()
    {
        ListManagement objListMgmt = new ListManagement();
        objListMgmt.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadDepartment()
    {
        ListManagement objListMgmt = new ListManagement();
        objListMgmt.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadCategory()
    {
        ListManagement objListMgmt = new ListManagement();
        objListMgmt.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadShift()
    {
        ListManagement objListMgmt = new ListManagement();
        objListMgmt.GetItems_ListBox("Shift", lst_Shift, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);

    }

    private void LoadEmploymentType()
    {
        ListManagement objListMgmt = new ListManagement();
        objListMgmt.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadDesignation()
    {
        ListManagement objListMgmt = new ListManagement();
        objListMgmt.GetItems_ComboBox("EmployeeDesignation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmployeeLocation()
    {
        ListManagement objListMgmt = new ListManagement();
        objListMgmt.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    /// <summary>
    /// for load Report Type
    /// </summary>
    public void LoadReportType()
    {
        // These texts must match the strings compared in btn_Generate_OnClick exactly, including
        // the case of "In out Report".
        string[] reports = { "Basic Report", "Detailed Report", "Summary Report", "In out Report"
                                , "In Out Duration Report", "Daily Attendance With Break" };
        drp_ReportType.DataSource = reports;
        drp_ReportType.DataBind();
    }

    public void LoadStatus()
    {
        // Each status text must equal one case label in btn_Generate_OnClick's status switch, or
        // selecting it adds no condition.
        string[] Statuss = { "Present", "Absent", "Late Coming", "Early Going", "On Leave", "On Comp Off", "On Weekly Off", "On Restricted Holiday"
                                ,"On Out Door Duty","Short Worked","Over Time","Missed Outpunch","Missed Inpunch"};
        lst_Status.DataSource = Statuss;
        lst_Status.DataSource = Statuss;
        lst_Status.DataBind();


    }


    private void ConvertReportAndDownload()
    {



    }

    /// <summary>
    /// Shows the message in the page label rather than in a browser alert.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    /// <summary>
    /// Writes a CSV with one line per employee per day: punches, the first two punches inside break
    /// 1 as break and resume, and a Friday rest-day marker. It saves the file under
    /// FileUpload_PostedFile and opens the export page.
    /// </summary>
    public void ExportToExcel()
    {
        DataGridManagement objDataGridManagement = new DataGridManagement();

        // The employee ids are resolved again here, and the date checks are repeated, because this
        // method does its own loading.
        string strEmployeeIds = GetEmployeesIdsDepartmentIds()[0];

        if (strEmployeeIds == "" || strEmployeeIds == null)
        {
            MessageBox("No Employee exists.");
            return;
        }

        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            this.MessageBox("From Date should not be greater than To Date.");
            return;
        }
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            this.MessageBox("This report can be generated for maximum 31 days.");
            return;
        }

        int TotalDayRange = Convert.ToInt32(CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value));


        // to get Raw Data in DataTalbe
        string attlogs_filterExpression = "AttendanceLogs.EmployeeId in(" + strEmployeeIds + ") and " +
            "AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd")
            + " # order by AttendanceLogs.EmployeeId,AttendanceDate";


        // This filter has only the employee and date conditions, so shift and status filters do
        // not apply to the CSV.
        DataTable dtAtt = objDataGridManagement.getDataGridRecords("AttendanceLogs", attlogs_filterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));


        List<string> rows = new List<string>();
        if (dtAtt.Rows.Count == 0)
        {
            this.MessageBox("No Attendance logs exists.");
            return;
        }
        string strRow = "";
        // The header names 13 columns; each data line below also has 13 fields, the last one
        // empty.
        strRow = "badgeno,badgename,empno,dept,date,weekday,daytype,in,break,resume,out,leavetype,remarks";

        rows.Add(strRow);
        double SourceCount = 0;

        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        string[] employeeArray = strEmployeeIds.Split(',');
        // Lines are grouped by walking the id list and selecting that employee's rows, so the file
        // follows the order of the id list.
        foreach (string strEmp in employeeArray)
        {
            if (strEmp != "")
            {
                DataRow[] objDataRowEmp = dtAtt.Select("EmployeeId=" + strEmp);

                foreach (System.Data.DataRow drow in objDataRowEmp)
                {
                    string str = "";

                    string badgeno = drow["EmployeeCode"].ToString();
                    string empno = drow["EmployeeCodeInDevice"].ToString();
                    string badgename = drow["EmployeeName"].ToString();
                    string dept = drow["DepartmentSName"].ToString();
                    DateTime date = Convert.ToDateTime(drow["AttendanceDate"]);
                    string Intime = drow["InTime"].ToString();
                    string OutTime = drow["OutTime"].ToString();

                    string PunchRecords = drow["PunchRecords"].ToString();

                    string LeaveType = drow["LeaveType"].ToString();


                    string daytype = "WORKDAY";

                    // Friday rows are marked RESTDAY and every other day WORKDAY, based on the
                    // formatted day name.
                    if (date.ToString("dddd").Equals("Friday"))
                    {
                        daytype = "RESTDAY";

                    }

                    var breakbegin = drow["Break1BeginTime"].ToString();
                    var breakend = drow["Break1EndTime"].ToString();

                    var break1 = Convert.ToBoolean(drow["Break1"]);
                    List<DateTime> punchTime = new List<DateTime>();
                    List<DateTime> breaktime = new List<DateTime>();
                    // Punch texts lose their (in) and (out) marks before parsing; a time-only text
                    // parses onto the current date, as do the break times, so the comparisons
                    // below compare times of day only.
                    foreach (var punchtime in PunchRecords.Split(','))
                    {
                        if (!string.IsNullOrWhiteSpace(punchtime))
                        {
                            punchTime.Add(Convert.ToDateTime(punchtime.Replace("(in)", "").Replace("(out)", "")));
                        }
                    }
                    if (break1)
                    {
                        if (!string.IsNullOrWhiteSpace(breakbegin) && (!string.IsNullOrWhiteSpace(breakend)))
                        {
                            // Punches inside the break window, ends included, are collected. With
                            // a 13:00-14:00 window and punches 09:00, 13:05, 13:40 and 18:00, the
                            // break is 13:05 and resume is 13:40.
                            breaktime = punchTime.FindAll(obj => (obj >= Convert.ToDateTime(breakbegin) && obj <= Convert.ToDateTime(breakend)));
                        }
                    }


                    var breakInTimestr = "";
                    var breakOutTimestr = "";
                    if (breaktime.Count > 0)
                    {

                        breakInTimestr = breaktime[0].ToString("HH:mm");

                        if (breaktime.Count > 1)
                        {
                            breakOutTimestr = breaktime[1].ToString("HH:mm");
                        }

                    }




                    // The first field holds EmployeeCodeInDevice and the third EmployeeCode. The
                    // date is written as dd-MM-yy with the full weekday name next to it, and text
                    // fields pass through CsvField.
                    str = CsvField(empno) + "," + CsvField(badgename) + "," + CsvField(badgeno) + "," + CsvField(dept) + "," + Convert.ToDateTime(date).ToString("dd-MM-yy") + "," + date.ToString("dddd") + "," + daytype + "," + CsvField(Intime) + "," + breakInTimestr + "," + breakOutTimestr + "," + CsvField(OutTime) + "," + CsvField(LeaveType) + "," + "";
                    rows.Add(str);
                }
                SourceCount++;
                int ActualPercent = (int)(SourceCount / employeeArray.Length * 100);
                progress.SecondaryPercent = ActualPercent;
                progress.CurrentOperationText = "Collecting Report Data.." + ActualPercent.ToString() + " %";
                progress.TimeEstimated = (100 - ActualPercent) * 100;
            }
        }
        // Every export writes to the same fixed file, deleting any earlier copy first.
        if (File.Exists(Server.MapPath("~/FileUpload_PostedFile/DailyAttendanceReport.csv")))
        {
            File.Delete(Server.MapPath("~/FileUpload_PostedFile/DailyAttendanceReport.csv"));

        }
        File.WriteAllLines(Server.MapPath("~/FileUpload_PostedFile/DailyAttendanceReport.csv"), rows);
        // The button was disabled by its client click script, so it is turned back on here.
        btn_Generate.Enabled = true;
        // The export page reads the file path and download name from GlobalReportViewerClass.
        GlobalReportViewerClass.ExcelFilePath = "~/FileUpload_PostedFile/DailyAttendanceReport.csv";
        GlobalReportViewerClass.ExcelFileName = "DailyAttendanceReport.csv";
        OpenNewWindow();

    }

    /// <summary>
    /// Opens ExcelExportReport.aspx in the same named popup window used for the report viewer.
    /// </summary>
    private void OpenNewWindow()
    {

        string strOpenPage = "ExcelExportReport.aspx";
        string script = "window.open('" + strOpenPage + "', 'popup_window');";

        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }

    /// <summary>
    /// Hides the filter dialog on the server side.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        this.DailyDialog.Visible = false;
    }
}
