/*
 * Builds one of three multi-shift daily attendance reports from the page's filter controls and
 * opens a viewer popup to show it. On the generate click, the filters become an employee id list
 * and the dates are checked. Attendance can be recalculated first, with progress reporting, and
 * then one of three loaders reads nine per-shift-slot log tables into a typed report table. That
 * table, a one-row header table and a set of caption parameters are placed on
 * GlobalReportViewerClass, and a startup script then opens ReportViewer.aspx. The filter lists are
 * filled once, on the first request, and limited to the session user's companies.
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
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

using System.Collections.Generic;

using Telerik.Web.UI;
public partial class Reports_MultiShiftDailyAttendanceReport : System.Web.UI.Page
{

    /// <summary>
    /// Progress context for the current request, captured when the page object is created.
    /// CalculateAttendance writes its primary and secondary values, status text and time estimate
    /// into it, and sets OperationComplete once its employee loop ends.
    /// </summary>
    private RadProgressContext progress = RadProgressContext.Current;

    /// <summary>
    /// Fills the captions and every filter list only on the first request. On postbacks the
    /// controls keep their own state, and filling them again would reset the user's selections.
    /// Both date pickers start at today, which passes every date check in the generate handler:
    /// from equals to, to is not after today, and the span is zero days.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SetLableText();

            // Each loader reads strCompanyIds from the session user, so a first request without
            // objSystemUser in session fails here with a NullReferenceException.
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;

            // Disables the button in the browser as soon as it is clicked, so a second click
            // cannot start another generation while the first one runs. A disabled button is not
            // sent with the form, so the script then raises the postback itself through
            // GetPostBackEventReference. That is what still lets btn_Generate_OnClick fire for the
            // disabled button.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");

        }

    }

    /// <summary>
    /// Takes the captions for the employee filter fields from appSettings, so on-screen wording
    /// matches the custom terms configured for the site. The category and designation captions join
    /// the configured employee term and their own term with a space. A missing key yields null,
    /// which string concatenation treats as empty, so the caption loses only that part.
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        // The two checkbox captions are "Filter " followed by the configured company or department
        // term.
        chk_IsFilterCompany.Text = "Filter " + ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + ConfigurationManager.AppSettings["DepartmentCustomText"];
    }


    /// <summary>
    /// Validates the inputs, optionally recalculates attendance, loads the chosen report table, and
    /// hands it to GlobalReportViewerClass with the header data and caption parameters before
    /// opening the viewer popup. Each failed check writes to lbl_Message and returns before any
    /// GlobalReportViewerClass member is assigned. No popup is registered for that request.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        DataGridManagement objDataGridManagement = new DataGridManagement();
        Attendance.WorkDurationDataTable objAttendanceWorkDurationDataTable = new Attendance.WorkDurationDataTable();
        // The session user supplies LoginName for the footer row further down. If no user is in
        // session, this stays null and the footer assignment throws once all checks have passed.
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        
        // Element 0 is the comma-separated list of employee ids that match the filters. Element 1,
        // the department ids, is not read by this handler.
        string[] objArr = GetEmployeesIdsDepartmentIdsforMultishift();
        string EmployeeIds = objArr[0];

        // Drops one trailing comma so the list fits inside the in(...) clause of the filter
        // expression, for example "5,9," becomes "5,9".
        if (EmployeeIds.EndsWith(","))
        {
            EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(','));
        }

        // An empty list means the filters matched no employee, and the report stops here with a
        // message.
        if (EmployeeIds == "" || EmployeeIds == null)
        {
            MessageBox("No Employee exists");
            return;
        }



        string Multishift_filterExpression = "";

        // SelectedDate is a nullable DateTime. These two checks guard every later .Value access in
        // this handler and in CalculateAttendance: the range checks, the filter text, the
        // recalculation bounds and the header row.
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

        if ((EmployeeIds == "" || EmployeeIds == null))
        {
            MessageBox("No Employee exists.");
            return;
        }

        // Only the date parts are compared, so any time of day carried by the pickers cannot make
        // two equal days look out of order.
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            this.MessageBox("From Date should not be greater than To Date.");
            return;
        }

        // The range may end today but not later, measured against the date of the server clock.
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            this.MessageBox("To Date should not be greater than Current Date.");
            return;
        }

        // Rejects ranges whose day count from CommonFunction.DateDiff exceeds 31. This also bounds
        // how many dates per employee the nine log queries return and, when recalculation is
        // ticked, the span CalculateAttendance works through.
        if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            this.MessageBox("This report can be generated for maximum 31 days.");
            return;
        }

        // Recalculation runs before the filter expression is built and the logs are read, so the
        // report shows the freshly computed figures. CalculateAttendance rebuilds the employee
        // list from the same filter controls and unticks the box when it finishes.
        if (chk_IsRecalculateAttendance.Checked)
        {
            CalculateAttendance();
        }

        // Filter text for every getDataGridRecords call. It holds the employee ids from the list
        // above, an inclusive date range written as yyyy-MM-dd between # marks, and an ordering by
        // employee and then date. With ids "5,9" it begins "MultiShiftAttendanceLogs.EmployeeId
        // in(5,9) and AttendanceDate between #". The ordering matters because the detailed and
        // basic loaders pair the nine slot tables by row position and need them in the same
        // sequence.
        Multishift_filterExpression = "MultiShiftAttendanceLogs.EmployeeId in(" + EmployeeIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # order by MultiShiftAttendanceLogs.EmployeeId,AttendanceDate";



        Attendance.DailyAttendanceMultiShiftDataTable objDailyAttendance = null;
        Attendance.DailyAttendanceMultiShiftBasicDataTable objDailyAttendanceBasic = null;
        Attendance.DailyAttendanceMultiShift_MainDataTable objDailyAttendanceMain = null;
        // The dropdown text selects one of three loaders and must equal an item's text exactly. If
        // no text matches, no report table is stored and strHeader stays empty. Each branch stops
        // with a message when its table has no rows.
        if (drp_ReportType.Text == "Daily Attendance Detailed Report")
        {
            // One row per employee and date, with all nine shift slots laid side by side in the
            // same row.
            objDailyAttendance = LoadDailyAttendanceDatatable(Multishift_filterExpression);

            // The row count equals the number of slot 1 rows, because this loader creates one
            // output row per slot 1 row.
            if (objDailyAttendance.Rows.Count == 0)
            {
                MessageBox("No Attendance logs exists");
                return;
            }

            // The name given to ReportDataSource must equal the dataset name inside the report
            // definition, or the viewer cannot bind the table. Each branch uses the name of its
            // own table type.
            GlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("DailyAttendanceMultiShift", objDailyAttendance);

            objDailyAttendance.Dispose();

        }
        else if (drp_ReportType.Text == "Daily Attendance Basic Report")
        {
            // Same rows as the detailed report, but each slot is reduced to one multi-line text
            // cell.
            objDailyAttendanceBasic = LoadDailyAttendanceMultiShiftBasicDataTable(Multishift_filterExpression);

            if (objDailyAttendanceBasic.Rows.Count == 0)
            {
                MessageBox("No Attendance logs exists");
                return;
            }

            GlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("DailyAttendanceMultiShiftBasic", objDailyAttendanceBasic);

            objDailyAttendanceBasic.Dispose();

        }
        else if (drp_ReportType.Text == "Daily Attendance Report")
        {
            // One row per employee, date and slot: all slot 1 rows first, then all slot 2 rows,
            // and so on up to slot 9.
            objDailyAttendanceMain = LoadDailyAttendanceMultiShift_MainDatatable(Multishift_filterExpression);

            // The count covers rows from all nine slot tables, so rows in any one slot are enough
            // to go on.
            if (objDailyAttendanceMain.Rows.Count == 0)
            {
                MessageBox("No Attendance logs exists");
                return;
            }

            GlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("DailyAttendanceMultiShift_Main", objDailyAttendanceMain);

            objDailyAttendanceMain.Dispose();

        }
        // Report title, chosen from the same three dropdown texts (trimmed here). It becomes both
        // the header row's ReportName and GlobalReportViewerClass.ReportName.
        string strHeader = "";
        if (drp_ReportType.Text.Trim() == "Daily Attendance Detailed Report")
        {
            strHeader = "Daily Attendance Multi Shift Detailed Report";
        }
        else if (drp_ReportType.Text.Trim() == "Daily Attendance Basic Report")
        {
            strHeader = "Daily Attendance Multi Shift Basic Report";
        }
        else if (drp_ReportType.Text.Trim() == "Daily Attendance Report")
        {
            strHeader = "Daily Attendance Multi Shift Report";
        }



        // A single-row table carries the header and footer values: the title, both dates formatted
        // as dd-MMM-yyyy, and the session user's login name. It is passed as the second data
        // source under the name ReportHeaderFooter.
        Attendance.ReportHeaderFooterDataTable objReportHeaderFooterDataTable = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow objReportHeaderFooterRow = objReportHeaderFooterDataTable.NewReportHeaderFooterRow();
        objReportHeaderFooterRow.ReportName = strHeader;
        objReportHeaderFooterRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.LoginName = objSystemUser.LoginName;

        objReportHeaderFooterDataTable.AddReportHeaderFooterRow(objReportHeaderFooterRow);

        GlobalReportViewerClass.ReportDataSource2 = new Microsoft.Reporting.WebForms.ReportDataSource("ReportHeaderFooter", objReportHeaderFooterDataTable);


        GlobalReportViewerClass.ReportName = strHeader;
        // RpGroupType carries the GroupBy dropdown text to the report, and the selected value of
        // the format radio list is stored beside it. objReportParameterList is set to null for
        // this report.
        Microsoft.Reporting.WebForms.ReportParameter RpGroupType = new Microsoft.Reporting.WebForms.ReportParameter("RpGroupType", drp_GroupBy.Text);
        GlobalReportViewerClass.objReportParameter = RpGroupType;
        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        GlobalReportViewerClass.objReportParameterList = null;

        // Each parameter from here on carries a configured caption from appSettings. This lets the
        // report's headings use the same custom terms as the page captions set in SetLableText. A
        // missing key passes a null value.
        Microsoft.Reporting.WebForms.ReportParameter RpEmployeeHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpEmployeeHeaderText", ConfigurationManager.AppSettings["EmployeeCustomText"]);
        GlobalReportViewerClass.RpEmployeeHeaderText = RpEmployeeHeaderText;

        Microsoft.Reporting.WebForms.ReportParameter RpEmpCodeHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpEmpCodeHeaderText", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        GlobalReportViewerClass.RpEmpCodeHeaderText = RpEmpCodeHeaderText;

        Microsoft.Reporting.WebForms.ReportParameter RpEmpNameHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpEmpNameHeaderText", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        GlobalReportViewerClass.RpEmpNameHeaderText = RpEmpNameHeaderText;

        Microsoft.Reporting.WebForms.ReportParameter RpCompanyHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpCompanyHeaderText", ConfigurationManager.AppSettings["CompanyCustomText"]);
        GlobalReportViewerClass.RpCompanyHeaderText = RpCompanyHeaderText;

        Microsoft.Reporting.WebForms.ReportParameter RpDepartmentHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpDepartmentHeaderText", ConfigurationManager.AppSettings["DepartmentCustomText"]);
        GlobalReportViewerClass.RpDepartmentHeaderText = RpDepartmentHeaderText;

        Microsoft.Reporting.WebForms.ReportParameter RpCategoryHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpCategoryHeaderText", ConfigurationManager.AppSettings["CategoryCustomText"]);
        GlobalReportViewerClass.RpCategoryHeaderText = RpCategoryHeaderText;

        Microsoft.Reporting.WebForms.ReportParameter RpGradeHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpGradeHeaderText", ConfigurationManager.AppSettings["GradeCustomText"]);
        GlobalReportViewerClass.RpGradeHeaderText = RpGradeHeaderText;

        Microsoft.Reporting.WebForms.ReportParameter RpTeamHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpTeamHeaderText", ConfigurationManager.AppSettings["TeamCustomText"]);
        GlobalReportViewerClass.RpTeamHeaderText = RpTeamHeaderText;

        Microsoft.Reporting.WebForms.ReportParameter RpEmploymentTypeHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpEmploymentTypeHeaderText", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        GlobalReportViewerClass.RpEmploymentTypeHeaderText = RpEmploymentTypeHeaderText;

        Microsoft.Reporting.WebForms.ReportParameter RpDesignationHeaderText = new Microsoft.Reporting.WebForms.ReportParameter("RpDesignationHeaderText", ConfigurationManager.AppSettings["DesignationCustomText"]);
        GlobalReportViewerClass.RpDesignationHeaderText = RpDesignationHeaderText;

        // Runs last, after every GlobalReportViewerClass member for this request has been
        // assigned.
        OpenWindow();


    }

    /// <summary>
    /// Registers a startup script that opens ReportViewer.aspx in a browser window named
    /// popup_window once the page reaches the browser. Opening again with the same window name
    /// reuses that window rather than adding another. The fixed key "script" means this page type
    /// registers only one such script per response.
    /// </summary>
    private void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        string script = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }

    /// <summary>
    /// Builds the detailed table by reading nine log tables with the same filter, one table per
    /// shift slot, and walking the slot 1 rows. Employee details and slot 1 values come from the
    /// row itself, and slots 2 to 9 come from the row at the same index in their own tables. This
    /// pairing by position needs all nine tables to return the same employees and dates in the same
    /// order. A shorter slot table makes Rows[icnt] throw IndexOutOfRangeException.
    /// </summary>
    public Attendance.DailyAttendanceMultiShiftDataTable LoadDailyAttendanceDatatable(string MultiShiftAttendancelogs_filterExpression)
    {
        Attendance.DailyAttendanceMultiShiftDataTable objDailyAttendanceDataTable = new Attendance.DailyAttendanceMultiShiftDataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();

        DataTable objDataTable1_1 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs1", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_2 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs2", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_3 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs3", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_4 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs4", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_5 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs5", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_6 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs6", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_7 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs7", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_8 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs8", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_9 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs9", MultiShiftAttendancelogs_filterExpression, "", "");

        // Row position shared by all nine tables. It moves forward once per slot 1 row, after that
        // row has been added.
        int icnt = 0;
        foreach (DataRow dr in objDataTable1_1.Rows)
        {
            Attendance.DailyAttendanceMultiShiftRow objDailyAttendanceRow = objDailyAttendanceDataTable.NewDailyAttendanceMultiShiftRow();

            #region Fill Row
            // The date is stored as text in dd-MMM-yyyy form. A DBNull date throws here, while the
            // other columns turn DBNull into an empty string through ToString.
            objDailyAttendanceRow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objDailyAttendanceRow.EmployeeCode = dr["EmployeeCode"].ToString();
            objDailyAttendanceRow.EmployeeName = dr["EmployeeName"].ToString();
            objDailyAttendanceRow.Designation = dr["Designation"].ToString();
            objDailyAttendanceRow.EmployementType = dr["EmployementType"].ToString();
            objDailyAttendanceRow.Location = dr["Location"].ToString();
            objDailyAttendanceRow.Grade = dr["Grade"].ToString();
            objDailyAttendanceRow.Team = dr["Team"].ToString();
            objDailyAttendanceRow.CompanyFName = dr["CompanyFName"].ToString();
            objDailyAttendanceRow.DepartmentSName = dr["DepartmentSName"].ToString();



            // Slot 1 fields come from the current slot 1 row. Every slot carries the same twenty
            // fields, with the slot number inside each column name.
            objDailyAttendanceRow.MultiShiftId1 = dr["MultiShiftId1"].ToString();
            objDailyAttendanceRow.MultiShiftName1 = dr["MultiShiftName1"].ToString();
            objDailyAttendanceRow.MultiShiftCode1 = dr["MultiShiftCode1"].ToString();
            objDailyAttendanceRow.MultiShift1BeginTime = dr["MultiShift1BeginTime"].ToString();
            objDailyAttendanceRow.MultiShift1EndTime = dr["MultiShift1EndTime"].ToString();
            objDailyAttendanceRow.MultiShift1PunchRecords = dr["MultiShift1PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftId1InTime = dr["MultiShiftId1InTime"].ToString();
            objDailyAttendanceRow.MultiShiftId1InDeviceId = dr["MultiShiftId1InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId1InDeviceName = dr["MultiShiftId1InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId1OutTime = dr["MultiShiftId1OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftId1OutDeviceId = dr["MultiShiftId1OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId1OutDeviceName = dr["MultiShiftId1OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId1Duration = dr["MultiShiftId1Duration"].ToString();
            objDailyAttendanceRow.MultiShiftId1LateBy = dr["MultiShiftId1LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftId1EarlyBy = dr["MultiShiftId1EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShift1Remarks = dr["MultiShift1Remarks"].ToString();
            objDailyAttendanceRow.MultiShift1StatusCode = dr["MultiShift1StatusCode"].ToString();
            objDailyAttendanceRow.MultiShift1DetailedStatusCode = dr["MultiShift1DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShift1Status = dr["MultiShift1Status"].ToString();
            objDailyAttendanceRow.MultiShift1DetailedStatus = dr["MultiShift1DetailedStatus"].ToString();


            // Slot 2 fields are read from row icnt of the slot 2 table rather than from dr. Slots
            // 3 to 9 below follow the same pattern, each with its own table.
            objDailyAttendanceRow.MultiShiftId2 = objDataTable1_2.Rows[icnt]["MultiShiftId2"].ToString();
            objDailyAttendanceRow.MultiShiftName2 = objDataTable1_2.Rows[icnt]["MultiShiftName2"].ToString();
            objDailyAttendanceRow.MultiShiftCode2 = objDataTable1_2.Rows[icnt]["MultiShiftCode2"].ToString();
            objDailyAttendanceRow.MultiShift2BeginTime = objDataTable1_2.Rows[icnt]["MultiShift2BeginTime"].ToString();
            objDailyAttendanceRow.MultiShift2EndTime = objDataTable1_2.Rows[icnt]["MultiShift2EndTime"].ToString();
            objDailyAttendanceRow.MultiShift2PunchRecords = objDataTable1_2.Rows[icnt]["MultiShift2PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftId2InTime = objDataTable1_2.Rows[icnt]["MultiShiftId2InTime"].ToString();
            objDailyAttendanceRow.MultiShiftId2InDeviceId = objDataTable1_2.Rows[icnt]["MultiShiftId2InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId2InDeviceName = objDataTable1_2.Rows[icnt]["MultiShiftId2InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId2OutTime = objDataTable1_2.Rows[icnt]["MultiShiftId2OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftId2OutDeviceId = objDataTable1_2.Rows[icnt]["MultiShiftId2OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId2OutDeviceName = objDataTable1_2.Rows[icnt]["MultiShiftId2OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId2Duration = objDataTable1_2.Rows[icnt]["MultiShiftId2Duration"].ToString();
            objDailyAttendanceRow.MultiShiftId2LateBy = objDataTable1_2.Rows[icnt]["MultiShiftId2LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftId2EarlyBy = objDataTable1_2.Rows[icnt]["MultiShiftId2EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShift2Remarks = objDataTable1_2.Rows[icnt]["MultiShift2Remarks"].ToString();
            objDailyAttendanceRow.MultiShift2StatusCode = objDataTable1_2.Rows[icnt]["MultiShift2StatusCode"].ToString();
            objDailyAttendanceRow.MultiShift2DetailedStatusCode = objDataTable1_2.Rows[icnt]["MultiShift2DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShift2Status = objDataTable1_2.Rows[icnt]["MultiShift2Status"].ToString();
            objDailyAttendanceRow.MultiShift2DetailedStatus = objDataTable1_2.Rows[icnt]["MultiShift2DetailedStatus"].ToString();




            objDailyAttendanceRow.MultiShiftId3 = objDataTable1_3.Rows[icnt]["MultiShiftId3"].ToString();
            objDailyAttendanceRow.MultiShiftName3 = objDataTable1_3.Rows[icnt]["MultiShiftName3"].ToString();
            objDailyAttendanceRow.MultiShiftCode3 = objDataTable1_3.Rows[icnt]["MultiShiftCode3"].ToString();
            objDailyAttendanceRow.MultiShift3BeginTime = objDataTable1_3.Rows[icnt]["MultiShift3BeginTime"].ToString();
            objDailyAttendanceRow.MultiShift3EndTime = objDataTable1_3.Rows[icnt]["MultiShift3EndTime"].ToString();
            objDailyAttendanceRow.MultiShift3PunchRecords = objDataTable1_3.Rows[icnt]["MultiShift3PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftId3InTime = objDataTable1_3.Rows[icnt]["MultiShiftId3InTime"].ToString();
            objDailyAttendanceRow.MultiShiftId3InDeviceId = objDataTable1_3.Rows[icnt]["MultiShiftId3InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId3InDeviceName = objDataTable1_3.Rows[icnt]["MultiShiftId3InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId3OutTime = objDataTable1_3.Rows[icnt]["MultiShiftId3OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftId3OutDeviceId = objDataTable1_3.Rows[icnt]["MultiShiftId3OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId3OutDeviceName = objDataTable1_3.Rows[icnt]["MultiShiftId3OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId3Duration = objDataTable1_3.Rows[icnt]["MultiShiftId3Duration"].ToString();
            objDailyAttendanceRow.MultiShiftId3LateBy = objDataTable1_3.Rows[icnt]["MultiShiftId3LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftId3EarlyBy = objDataTable1_3.Rows[icnt]["MultiShiftId3EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShift3Remarks = objDataTable1_3.Rows[icnt]["MultiShift3Remarks"].ToString();
            objDailyAttendanceRow.MultiShift3StatusCode = objDataTable1_3.Rows[icnt]["MultiShift3StatusCode"].ToString();
            objDailyAttendanceRow.MultiShift3DetailedStatusCode = objDataTable1_3.Rows[icnt]["MultiShift3DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShift3Status = objDataTable1_3.Rows[icnt]["MultiShift3Status"].ToString();
            objDailyAttendanceRow.MultiShift3DetailedStatus = objDataTable1_3.Rows[icnt]["MultiShift3DetailedStatus"].ToString();



            objDailyAttendanceRow.MultiShiftId4 = objDataTable1_4.Rows[icnt]["MultiShiftId4"].ToString();
            objDailyAttendanceRow.MultiShiftName4 = objDataTable1_4.Rows[icnt]["MultiShiftName4"].ToString();
            objDailyAttendanceRow.MultiShiftCode4 = objDataTable1_4.Rows[icnt]["MultiShiftCode4"].ToString();
            objDailyAttendanceRow.MultiShift4BeginTime = objDataTable1_4.Rows[icnt]["MultiShift4BeginTime"].ToString();
            objDailyAttendanceRow.MultiShift4EndTime = objDataTable1_4.Rows[icnt]["MultiShift4EndTime"].ToString();
            objDailyAttendanceRow.MultiShift4PunchRecords = objDataTable1_4.Rows[icnt]["MultiShift4PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftId4InTime = objDataTable1_4.Rows[icnt]["MultiShiftId4InTime"].ToString();
            objDailyAttendanceRow.MultiShiftId4InDeviceId = objDataTable1_4.Rows[icnt]["MultiShiftId4InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId4InDeviceName = objDataTable1_4.Rows[icnt]["MultiShiftId4InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId4OutTime = objDataTable1_4.Rows[icnt]["MultiShiftId4OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftId4OutDeviceId = objDataTable1_4.Rows[icnt]["MultiShiftId4OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId4OutDeviceName = objDataTable1_4.Rows[icnt]["MultiShiftId4OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId4Duration = objDataTable1_4.Rows[icnt]["MultiShiftId4Duration"].ToString();
            objDailyAttendanceRow.MultiShiftId4LateBy = objDataTable1_4.Rows[icnt]["MultiShiftId4LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftId4EarlyBy = objDataTable1_4.Rows[icnt]["MultiShiftId4EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShift4Remarks = objDataTable1_4.Rows[icnt]["MultiShift4Remarks"].ToString();
            objDailyAttendanceRow.MultiShift4StatusCode = objDataTable1_4.Rows[icnt]["MultiShift4StatusCode"].ToString();
            objDailyAttendanceRow.MultiShift4DetailedStatusCode = objDataTable1_4.Rows[icnt]["MultiShift4DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShift4Status = objDataTable1_4.Rows[icnt]["MultiShift4Status"].ToString();
            objDailyAttendanceRow.MultiShift4DetailedStatus = objDataTable1_4.Rows[icnt]["MultiShift4DetailedStatus"].ToString();



            objDailyAttendanceRow.MultiShiftId5 = objDataTable1_5.Rows[icnt]["MultiShiftId5"].ToString();
            objDailyAttendanceRow.MultiShiftName5 = objDataTable1_5.Rows[icnt]["MultiShiftName5"].ToString();
            objDailyAttendanceRow.MultiShiftCode5 = objDataTable1_5.Rows[icnt]["MultiShiftCode5"].ToString();
            objDailyAttendanceRow.MultiShift5BeginTime = objDataTable1_5.Rows[icnt]["MultiShift5BeginTime"].ToString();
            objDailyAttendanceRow.MultiShift5EndTime = objDataTable1_5.Rows[icnt]["MultiShift5EndTime"].ToString();
            objDailyAttendanceRow.MultiShift5PunchRecords = objDataTable1_5.Rows[icnt]["MultiShift5PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftId5InTime = objDataTable1_5.Rows[icnt]["MultiShiftId5InTime"].ToString();
            objDailyAttendanceRow.MultiShiftId5InDeviceId = objDataTable1_5.Rows[icnt]["MultiShiftId5InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId5InDeviceName = objDataTable1_5.Rows[icnt]["MultiShiftId5InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId5OutTime = objDataTable1_5.Rows[icnt]["MultiShiftId5OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftId5OutDeviceId = objDataTable1_5.Rows[icnt]["MultiShiftId5OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId5OutDeviceName = objDataTable1_5.Rows[icnt]["MultiShiftId5OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId5Duration = objDataTable1_5.Rows[icnt]["MultiShiftId5Duration"].ToString();
            objDailyAttendanceRow.MultiShiftId5LateBy = objDataTable1_5.Rows[icnt]["MultiShiftId5LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftId5EarlyBy = objDataTable1_5.Rows[icnt]["MultiShiftId5EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShift5Remarks = objDataTable1_5.Rows[icnt]["MultiShift5Remarks"].ToString();
            objDailyAttendanceRow.MultiShift5StatusCode = objDataTable1_5.Rows[icnt]["MultiShift5StatusCode"].ToString();
            objDailyAttendanceRow.MultiShift5DetailedStatusCode = objDataTable1_5.Rows[icnt]["MultiShift5DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShift5Status = objDataTable1_5.Rows[icnt]["MultiShift5Status"].ToString();
            objDailyAttendanceRow.MultiShift5DetailedStatus = objDataTable1_5.Rows[icnt]["MultiShift5DetailedStatus"].ToString();



            objDailyAttendanceRow.MultiShiftId6 = objDataTable1_6.Rows[icnt]["MultiShiftId6"].ToString();
            objDailyAttendanceRow.MultiShiftName6 = objDataTable1_6.Rows[icnt]["MultiShiftName6"].ToString();
            objDailyAttendanceRow.MultiShiftCode6 = objDataTable1_6.Rows[icnt]["MultiShiftCode6"].ToString();
            objDailyAttendanceRow.MultiShift6BeginTime = objDataTable1_6.Rows[icnt]["MultiShift6BeginTime"].ToString();
            objDailyAttendanceRow.MultiShift6EndTime = objDataTable1_6.Rows[icnt]["MultiShift6EndTime"].ToString();
            objDailyAttendanceRow.MultiShift6PunchRecords = objDataTable1_6.Rows[icnt]["MultiShift6PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftId6InTime = objDataTable1_6.Rows[icnt]["MultiShiftId6InTime"].ToString();
            objDailyAttendanceRow.MultiShiftId6InDeviceId = objDataTable1_6.Rows[icnt]["MultiShiftId6InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId6InDeviceName = objDataTable1_6.Rows[icnt]["MultiShiftId6InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId6OutTime = objDataTable1_6.Rows[icnt]["MultiShiftId6OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftId6OutDeviceId = objDataTable1_6.Rows[icnt]["MultiShiftId6OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId6OutDeviceName = objDataTable1_6.Rows[icnt]["MultiShiftId6OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId6Duration = objDataTable1_6.Rows[icnt]["MultiShiftId6Duration"].ToString();
            objDailyAttendanceRow.MultiShiftId6LateBy = objDataTable1_6.Rows[icnt]["MultiShiftId6LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftId6EarlyBy = objDataTable1_6.Rows[icnt]["MultiShiftId6EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShift6Remarks = objDataTable1_6.Rows[icnt]["MultiShift6Remarks"].ToString();
            objDailyAttendanceRow.MultiShift6StatusCode = objDataTable1_6.Rows[icnt]["MultiShift6StatusCode"].ToString();
            objDailyAttendanceRow.MultiShift6DetailedStatusCode = objDataTable1_6.Rows[icnt]["MultiShift6DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShift6Status = objDataTable1_6.Rows[icnt]["MultiShift6Status"].ToString();
            objDailyAttendanceRow.MultiShift6DetailedStatus = objDataTable1_6.Rows[icnt]["MultiShift6DetailedStatus"].ToString();




            objDailyAttendanceRow.MultiShiftId7 = objDataTable1_7.Rows[icnt]["MultiShiftId7"].ToString();
            objDailyAttendanceRow.MultiShiftName7 = objDataTable1_7.Rows[icnt]["MultiShiftName7"].ToString();
            objDailyAttendanceRow.MultiShiftCode7 = objDataTable1_7.Rows[icnt]["MultiShiftCode7"].ToString();
            objDailyAttendanceRow.MultiShift7BeginTime = objDataTable1_7.Rows[icnt]["MultiShift7BeginTime"].ToString();
            objDailyAttendanceRow.MultiShift7EndTime = objDataTable1_7.Rows[icnt]["MultiShift7EndTime"].ToString();
            objDailyAttendanceRow.MultiShift7PunchRecords = objDataTable1_7.Rows[icnt]["MultiShift7PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftId7InTime = objDataTable1_7.Rows[icnt]["MultiShiftId7InTime"].ToString();
            objDailyAttendanceRow.MultiShiftId7InDeviceId = objDataTable1_7.Rows[icnt]["MultiShiftId7InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId7InDeviceName = objDataTable1_7.Rows[icnt]["MultiShiftId7InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId7OutTime = objDataTable1_7.Rows[icnt]["MultiShiftId7OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftId7OutDeviceId = objDataTable1_7.Rows[icnt]["MultiShiftId7OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId7OutDeviceName = objDataTable1_7.Rows[icnt]["MultiShiftId7OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId7Duration = objDataTable1_7.Rows[icnt]["MultiShiftId7Duration"].ToString();
            objDailyAttendanceRow.MultiShiftId7LateBy = objDataTable1_7.Rows[icnt]["MultiShiftId7LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftId7EarlyBy = objDataTable1_7.Rows[icnt]["MultiShiftId7EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShift7Remarks = objDataTable1_7.Rows[icnt]["MultiShift7Remarks"].ToString();
            objDailyAttendanceRow.MultiShift7StatusCode = objDataTable1_7.Rows[icnt]["MultiShift7StatusCode"].ToString();
            objDailyAttendanceRow.MultiShift7DetailedStatusCode = objDataTable1_7.Rows[icnt]["MultiShift7DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShift7Status = objDataTable1_7.Rows[icnt]["MultiShift7Status"].ToString();
            objDailyAttendanceRow.MultiShift7DetailedStatus = objDataTable1_7.Rows[icnt]["MultiShift7DetailedStatus"].ToString();




            objDailyAttendanceRow.MultiShiftId8 = objDataTable1_8.Rows[icnt]["MultiShiftId8"].ToString();
            objDailyAttendanceRow.MultiShiftName8 = objDataTable1_8.Rows[icnt]["MultiShiftName8"].ToString();
            objDailyAttendanceRow.MultiShiftCode8 = objDataTable1_8.Rows[icnt]["MultiShiftCode8"].ToString();
            objDailyAttendanceRow.MultiShift8BeginTime = objDataTable1_8.Rows[icnt]["MultiShift8BeginTime"].ToString();
            objDailyAttendanceRow.MultiShift8EndTime = objDataTable1_8.Rows[icnt]["MultiShift8EndTime"].ToString();
            objDailyAttendanceRow.MultiShift8PunchRecords = objDataTable1_8.Rows[icnt]["MultiShift8PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftId8InTime = objDataTable1_8.Rows[icnt]["MultiShiftId8InTime"].ToString();
            objDailyAttendanceRow.MultiShiftId8InDeviceId = objDataTable1_8.Rows[icnt]["MultiShiftId8InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId8InDeviceName = objDataTable1_8.Rows[icnt]["MultiShiftId8InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId8OutTime = objDataTable1_8.Rows[icnt]["MultiShiftId8OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftId8OutDeviceId = objDataTable1_8.Rows[icnt]["MultiShiftId8OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId8OutDeviceName = objDataTable1_8.Rows[icnt]["MultiShiftId8OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId8Duration = objDataTable1_8.Rows[icnt]["MultiShiftId8Duration"].ToString();
            objDailyAttendanceRow.MultiShiftId8LateBy = objDataTable1_8.Rows[icnt]["MultiShiftId8LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftId8EarlyBy = objDataTable1_8.Rows[icnt]["MultiShiftId8EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShift8Remarks = objDataTable1_8.Rows[icnt]["MultiShift8Remarks"].ToString();
            objDailyAttendanceRow.MultiShift8StatusCode = objDataTable1_8.Rows[icnt]["MultiShift8StatusCode"].ToString();
            objDailyAttendanceRow.MultiShift8DetailedStatusCode = objDataTable1_8.Rows[icnt]["MultiShift8DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShift8Status = objDataTable1_8.Rows[icnt]["MultiShift8Status"].ToString();
            objDailyAttendanceRow.MultiShift8DetailedStatus = objDataTable1_8.Rows[icnt]["MultiShift8DetailedStatus"].ToString();




            objDailyAttendanceRow.MultiShiftId9 = objDataTable1_9.Rows[icnt]["MultiShiftId9"].ToString();
            objDailyAttendanceRow.MultiShiftName9 = objDataTable1_9.Rows[icnt]["MultiShiftName9"].ToString();
            objDailyAttendanceRow.MultiShiftCode9 = objDataTable1_9.Rows[icnt]["MultiShiftCode9"].ToString();
            objDailyAttendanceRow.MultiShift9BeginTime = objDataTable1_9.Rows[icnt]["MultiShift9BeginTime"].ToString();
            objDailyAttendanceRow.MultiShift9EndTime = objDataTable1_9.Rows[icnt]["MultiShift9EndTime"].ToString();
            objDailyAttendanceRow.MultiShift9PunchRecords = objDataTable1_9.Rows[icnt]["MultiShift9PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftId9InTime = objDataTable1_9.Rows[icnt]["MultiShiftId9InTime"].ToString();
            objDailyAttendanceRow.MultiShiftId9InDeviceId = objDataTable1_9.Rows[icnt]["MultiShiftId9InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId9InDeviceName = objDataTable1_9.Rows[icnt]["MultiShiftId9InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId9OutTime = objDataTable1_9.Rows[icnt]["MultiShiftId9OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftId9OutDeviceId = objDataTable1_9.Rows[icnt]["MultiShiftId9OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftId9OutDeviceName = objDataTable1_9.Rows[icnt]["MultiShiftId9OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftId9Duration = objDataTable1_9.Rows[icnt]["MultiShiftId9Duration"].ToString();
            objDailyAttendanceRow.MultiShiftId9LateBy = objDataTable1_9.Rows[icnt]["MultiShiftId9LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftId9EarlyBy = objDataTable1_9.Rows[icnt]["MultiShiftId9EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShift9Remarks = objDataTable1_9.Rows[icnt]["MultiShift9Remarks"].ToString();
            objDailyAttendanceRow.MultiShift9StatusCode = objDataTable1_9.Rows[icnt]["MultiShift9StatusCode"].ToString();
            objDailyAttendanceRow.MultiShift9DetailedStatusCode = objDataTable1_9.Rows[icnt]["MultiShift9DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShift9Status = objDataTable1_9.Rows[icnt]["MultiShift9Status"].ToString();
            objDailyAttendanceRow.MultiShift9DetailedStatus = objDataTable1_9.Rows[icnt]["MultiShift9DetailedStatus"].ToString();


            #endregion
            // The row joins the table only after all nine slots are filled, and icnt then advances
            // to the next position.
            objDailyAttendanceDataTable.AddDailyAttendanceMultiShiftRow(objDailyAttendanceRow);
            icnt++;
        }



        return objDailyAttendanceDataTable;
    }

    /// <summary>
    /// Same nine-table read and positional pairing as the detailed loader. Here each slot's in
    /// time, out time, duration, late-by, early-by and status are joined into one Description
    /// string. Category and company names are set to empty strings instead of being read from the
    /// row.
    /// </summary>
    public Attendance.DailyAttendanceMultiShiftBasicDataTable LoadDailyAttendanceMultiShiftBasicDataTable(string MultiShiftAttendancelogs_filterExpression)
    {
        Attendance.DailyAttendanceMultiShiftBasicDataTable objDailyAttendanceDataTable = new Attendance.DailyAttendanceMultiShiftBasicDataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();

        DataTable objDataTable1_1 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs1", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_2 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs2", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_3 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs3", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_4 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs4", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_5 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs5", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_6 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs6", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_7 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs7", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_8 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs8", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_9 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs9", MultiShiftAttendancelogs_filterExpression, "", "");

        // Position into the slot 2 to 9 tables, kept equal to dr's own index in the slot 1 table.
        int iCnt = 0;
        foreach (DataRow dr in objDataTable1_1.Rows)
        {
            Attendance.DailyAttendanceMultiShiftBasicRow objDailyAttendanceRow = objDailyAttendanceDataTable.NewDailyAttendanceMultiShiftBasicRow();

            #region Fill Row
            objDailyAttendanceRow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objDailyAttendanceRow.EmployeeCode = dr["EmployeeCode"].ToString();
            objDailyAttendanceRow.EmployeeName = dr["EmployeeName"].ToString();
            objDailyAttendanceRow.Designation = dr["Designation"].ToString();
            objDailyAttendanceRow.EmployementType = dr["EmployementType"].ToString();
            objDailyAttendanceRow.Location = dr["Location"].ToString();
            objDailyAttendanceRow.Grade = dr["Grade"].ToString();
            objDailyAttendanceRow.Team = dr["Team"].ToString();
            objDailyAttendanceRow.CategorySName = "";
            objDailyAttendanceRow.CompanyFName = "";
            objDailyAttendanceRow.DepartmentSName = dr["DepartmentSName"].ToString();

            // Each slot becomes a block of labelled lines separated by dashed rules: "(InTime)"
            // plus the in time, a rule, "(OutTime)" plus the out time, and so on down to
            // "(Status)". An in time of 09:00 gives a block starting "(InTime)09:00". Empty values
            // still get their labels, and lines break with Environment.NewLine. Slot 1 reads
            // objDataTable1_1.Rows[iCnt], which is dr itself because iCnt tracks the loop
            // position.
            objDailyAttendanceRow.MultiShiftId1Description = "(InTime)" + objDataTable1_1.Rows[iCnt]["MultiShiftId1InTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(OutTime)" + objDataTable1_1.Rows[iCnt]["MultiShiftId1OutTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Duration)" + objDataTable1_1.Rows[iCnt]["MultiShiftId1Duration"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(LateBy)" + objDataTable1_1.Rows[iCnt]["MultiShiftId1LateBy"].ToString() + Environment.NewLine + "-------------" + Environment.NewLine + "(EarlyBy)" + objDataTable1_1.Rows[iCnt]["MultiShiftId1EarlyBy"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Status)" + objDataTable1_1.Rows[iCnt]["MultiShift1Status"].ToString();
            // Slots 2 to 9 repeat the same layout, each from its own table at position iCnt.
            objDailyAttendanceRow.MultiShiftId2Description = "(InTime)" + objDataTable1_2.Rows[iCnt]["MultiShiftId2InTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(OutTime)" + objDataTable1_2.Rows[iCnt]["MultiShiftId2OutTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Duration)" + objDataTable1_2.Rows[iCnt]["MultiShiftId2Duration"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(LateBy)" + objDataTable1_2.Rows[iCnt]["MultiShiftId2LateBy"].ToString() + Environment.NewLine + "-------------" + Environment.NewLine + "(EarlyBy)" + objDataTable1_2.Rows[iCnt]["MultiShiftId2EarlyBy"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Status)" + objDataTable1_2.Rows[iCnt]["MultiShift2Status"].ToString();
            objDailyAttendanceRow.MultiShiftId3Description = "(InTime)" + objDataTable1_3.Rows[iCnt]["MultiShiftId3InTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(OutTime)" + objDataTable1_3.Rows[iCnt]["MultiShiftId3OutTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Duration)" + objDataTable1_3.Rows[iCnt]["MultiShiftId3Duration"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(LateBy)" + objDataTable1_3.Rows[iCnt]["MultiShiftId3LateBy"].ToString() + Environment.NewLine + "-------------" + Environment.NewLine + "(EarlyBy)" + objDataTable1_3.Rows[iCnt]["MultiShiftId3EarlyBy"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Status)" + objDataTable1_3.Rows[iCnt]["MultiShift3Status"].ToString();
            objDailyAttendanceRow.MultiShiftId4Description = "(InTime)" + objDataTable1_4.Rows[iCnt]["MultiShiftId4InTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(OutTime)" + objDataTable1_4.Rows[iCnt]["MultiShiftId4OutTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Duration)" + objDataTable1_4.Rows[iCnt]["MultiShiftId4Duration"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(LateBy)" + objDataTable1_4.Rows[iCnt]["MultiShiftId4LateBy"].ToString() + Environment.NewLine + "-------------" + Environment.NewLine + "(EarlyBy)" + objDataTable1_4.Rows[iCnt]["MultiShiftId4EarlyBy"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Status)" + objDataTable1_4.Rows[iCnt]["MultiShift4Status"].ToString();
            objDailyAttendanceRow.MultiShiftId5Description = "(InTime)" + objDataTable1_5.Rows[iCnt]["MultiShiftId5InTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(OutTime)" + objDataTable1_5.Rows[iCnt]["MultiShiftId5OutTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Duration)" + objDataTable1_5.Rows[iCnt]["MultiShiftId5Duration"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(LateBy)" + objDataTable1_5.Rows[iCnt]["MultiShiftId5LateBy"].ToString() + Environment.NewLine + "-------------" + Environment.NewLine + "(EarlyBy)" + objDataTable1_5.Rows[iCnt]["MultiShiftId5EarlyBy"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Status)" + objDataTable1_5.Rows[iCnt]["MultiShift5Status"].ToString();
            objDailyAttendanceRow.MultiShiftId6Description = "(InTime)" + objDataTable1_6.Rows[iCnt]["MultiShiftId6InTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(OutTime)" + objDataTable1_6.Rows[iCnt]["MultiShiftId6OutTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Duration)" + objDataTable1_6.Rows[iCnt]["MultiShiftId6Duration"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(LateBy)" + objDataTable1_6.Rows[iCnt]["MultiShiftId6LateBy"].ToString() + Environment.NewLine + "-------------" + Environment.NewLine + "(EarlyBy)" + objDataTable1_6.Rows[iCnt]["MultiShiftId6EarlyBy"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Status)" + objDataTable1_6.Rows[iCnt]["MultiShift6Status"].ToString();
            objDailyAttendanceRow.MultiShiftId7Description = "(InTime)" + objDataTable1_7.Rows[iCnt]["MultiShiftId7InTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(OutTime)" + objDataTable1_7.Rows[iCnt]["MultiShiftId7OutTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Duration)" + objDataTable1_7.Rows[iCnt]["MultiShiftId7Duration"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(LateBy)" + objDataTable1_7.Rows[iCnt]["MultiShiftId7LateBy"].ToString() + Environment.NewLine + "-------------" + Environment.NewLine + "(EarlyBy)" + objDataTable1_7.Rows[iCnt]["MultiShiftId7EarlyBy"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Status)" + objDataTable1_7.Rows[iCnt]["MultiShift7Status"].ToString();
            objDailyAttendanceRow.MultiShiftId8Description = "(InTime)" + objDataTable1_8.Rows[iCnt]["MultiShiftId8InTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(OutTime)" + objDataTable1_8.Rows[iCnt]["MultiShiftId8OutTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Duration)" + objDataTable1_8.Rows[iCnt]["MultiShiftId8Duration"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(LateBy)" + objDataTable1_8.Rows[iCnt]["MultiShiftId8LateBy"].ToString() + Environment.NewLine + "-------------" + Environment.NewLine + "(EarlyBy)" + objDataTable1_8.Rows[iCnt]["MultiShiftId8EarlyBy"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Status)" + objDataTable1_8.Rows[iCnt]["MultiShift8Status"].ToString();
            objDailyAttendanceRow.MultiShiftId9Description = "(InTime)" + objDataTable1_9.Rows[iCnt]["MultiShiftId9InTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(OutTime)" + objDataTable1_9.Rows[iCnt]["MultiShiftId9OutTime"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Duration)" + objDataTable1_9.Rows[iCnt]["MultiShiftId9Duration"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(LateBy)" + objDataTable1_9.Rows[iCnt]["MultiShiftId9LateBy"].ToString() + Environment.NewLine + "-------------" + Environment.NewLine + "(EarlyBy)" + objDataTable1_9.Rows[iCnt]["MultiShiftId9EarlyBy"].ToString() + Environment.NewLine + "--------------------" + Environment.NewLine + "(Status)" + objDataTable1_9.Rows[iCnt]["MultiShift9Status"].ToString();

            #endregion
            // Adds the row before iCnt moves on, so the next slot 1 row pairs with the next rows
            // of the other eight tables.
            objDailyAttendanceDataTable.AddDailyAttendanceMultiShiftBasicRow(objDailyAttendanceRow);
            iCnt++;
        }

        return objDailyAttendanceDataTable;
    }

    /// <summary>
    /// Unpivots the nine slot tables into one row per employee, date and slot. Each table is walked
    /// on its own, and iCnt supplies the slot number used to build column names, so the slot k
    /// table must carry columns whose names include k. No row is matched across tables, so the
    /// tables may differ in length. The result holds the sum of their row counts, grouped by slot
    /// in table order.
    /// </summary>
    public Attendance.DailyAttendanceMultiShift_MainDataTable LoadDailyAttendanceMultiShift_MainDatatable(string MultiShiftAttendancelogs_filterExpression)
    {
        Attendance.DailyAttendanceMultiShift_MainDataTable objDailyAttendanceDataTable = new Attendance.DailyAttendanceMultiShift_MainDataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();
        DataTable objDataTable1_1 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs1", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_2 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs2", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_3 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs3", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_4 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs4", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_5 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs5", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_6 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs6", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_7 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs7", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_8 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs8", MultiShiftAttendancelogs_filterExpression, "", "");
        DataTable objDataTable1_9 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs9", MultiShiftAttendancelogs_filterExpression, "", "");


        // Slot number. It starts at 1 to match the slot 1 column names and is raised by one
        // between tables. The increment must stay outside the loops, because every row of one
        // table reads the columns of the same slot.
        int iCnt = 1;

        foreach (DataRow dr in objDataTable1_1.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow objDailyAttendanceRow = objDailyAttendanceDataTable.NewDailyAttendanceMultiShift_MainRow();

            #region Fill Row
            objDailyAttendanceRow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objDailyAttendanceRow.EmployeeCode = dr["EmployeeCode"].ToString();
            objDailyAttendanceRow.EmployeeName = dr["EmployeeName"].ToString();
            objDailyAttendanceRow.Designation = dr["Designation"].ToString();
            objDailyAttendanceRow.EmployementType = dr["EmployementType"].ToString();
            objDailyAttendanceRow.Location = dr["Location"].ToString();
            objDailyAttendanceRow.Grade = dr["Grade"].ToString();
            objDailyAttendanceRow.Team = dr["Team"].ToString();
            objDailyAttendanceRow.CategorySName = "";
            objDailyAttendanceRow.CompanyFName = "";
            objDailyAttendanceRow.DepartmentSName = dr["DepartmentSName"].ToString();

            // Column names are built from the slot number. With iCnt at 3, this reads
            // MultiShiftId3, MultiShiftName3 and MultiShiftCode3, then MultiShift3BeginTime.
            // Fields such as InTime, Duration and LateBy use the "MultiShiftId" + n prefix, and
            // the others use "MultiShift" + n, matching the names read by the detailed loader.
            objDailyAttendanceRow.MultiShiftId = dr["MultiShiftId" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftName = dr["MultiShiftName" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftCode = dr["MultiShiftCode" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftBeginTime = dr["MultiShift" + (iCnt) + "BeginTime"].ToString();
            objDailyAttendanceRow.MultiShiftEndTime = dr["MultiShift" + (iCnt) + "EndTime"].ToString();
            objDailyAttendanceRow.MultiShiftPunchRecords = dr["MultiShift" + (iCnt) + "PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftIdInTime = dr["MultiShiftId" + (iCnt) + "InTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceId = dr["MultiShiftId" + (iCnt) + "InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceName = dr["MultiShiftId" + (iCnt) + "InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutTime = dr["MultiShiftId" + (iCnt) + "OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceId = dr["MultiShiftId" + (iCnt) + "OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceName = dr["MultiShiftId" + (iCnt) + "OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdDuration = dr["MultiShiftId" + (iCnt) + "Duration"].ToString();
            objDailyAttendanceRow.MultiShiftIdLateBy = dr["MultiShiftId" + (iCnt) + "LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftIdEarlyBy = dr["MultiShiftId" + (iCnt) + "EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShiftRemarks = dr["MultiShift" + (iCnt) + "Remarks"].ToString();
            objDailyAttendanceRow.MultiShiftStatusCode = dr["MultiShift" + (iCnt) + "StatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatusCode = dr["MultiShift" + (iCnt) + "DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftStatus = dr["MultiShift" + (iCnt) + "Status"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatus = dr["MultiShift" + (iCnt) + "DetailedStatus"].ToString();
            #endregion
            // Each slot 1 row becomes one output row. Nothing is read from any other table for it.
            objDailyAttendanceDataTable.AddDailyAttendanceMultiShift_MainRow(objDailyAttendanceRow);
        }

        // Moves to slot 2 before the slot 2 table is walked, so its rows read the columns carrying
        // 2.
        iCnt++;

        foreach (DataRow dr in objDataTable1_2.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow objDailyAttendanceRow = objDailyAttendanceDataTable.NewDailyAttendanceMultiShift_MainRow();
            #region Fill Row
            // Employee and date details come from the slot's own row, so each output row stands
            // alone even when an employee appears in only some slot tables.
            objDailyAttendanceRow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objDailyAttendanceRow.EmployeeCode = dr["EmployeeCode"].ToString();
            objDailyAttendanceRow.EmployeeName = dr["EmployeeName"].ToString();
            objDailyAttendanceRow.Designation = dr["Designation"].ToString();
            objDailyAttendanceRow.EmployementType = dr["EmployementType"].ToString();
            objDailyAttendanceRow.Location = dr["Location"].ToString();
            objDailyAttendanceRow.Grade = dr["Grade"].ToString();
            objDailyAttendanceRow.Team = dr["Team"].ToString();
            objDailyAttendanceRow.CategorySName = "";
            objDailyAttendanceRow.CompanyFName = "";
            objDailyAttendanceRow.DepartmentSName = dr["DepartmentSName"].ToString();

            objDailyAttendanceRow.MultiShiftId = dr["MultiShiftId" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftName = dr["MultiShiftName" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftCode = dr["MultiShiftCode" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftBeginTime = dr["MultiShift" + (iCnt) + "BeginTime"].ToString();
            objDailyAttendanceRow.MultiShiftEndTime = dr["MultiShift" + (iCnt) + "EndTime"].ToString();
            objDailyAttendanceRow.MultiShiftPunchRecords = dr["MultiShift" + (iCnt) + "PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftIdInTime = dr["MultiShiftId" + (iCnt) + "InTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceId = dr["MultiShiftId" + (iCnt) + "InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceName = dr["MultiShiftId" + (iCnt) + "InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutTime = dr["MultiShiftId" + (iCnt) + "OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceId = dr["MultiShiftId" + (iCnt) + "OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceName = dr["MultiShiftId" + (iCnt) + "OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdDuration = dr["MultiShiftId" + (iCnt) + "Duration"].ToString();
            objDailyAttendanceRow.MultiShiftIdLateBy = dr["MultiShiftId" + (iCnt) + "LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftIdEarlyBy = dr["MultiShiftId" + (iCnt) + "EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShiftRemarks = dr["MultiShift" + (iCnt) + "Remarks"].ToString();
            objDailyAttendanceRow.MultiShiftStatusCode = dr["MultiShift" + (iCnt) + "StatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatusCode = dr["MultiShift" + (iCnt) + "DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftStatus = dr["MultiShift" + (iCnt) + "Status"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatus = dr["MultiShift" + (iCnt) + "DetailedStatus"].ToString();
            #endregion
            objDailyAttendanceDataTable.AddDailyAttendanceMultiShift_MainRow(objDailyAttendanceRow);
        }
        iCnt++;

        foreach (DataRow dr in objDataTable1_3.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow objDailyAttendanceRow = objDailyAttendanceDataTable.NewDailyAttendanceMultiShift_MainRow();
            #region Fill Row
            objDailyAttendanceRow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objDailyAttendanceRow.EmployeeCode = dr["EmployeeCode"].ToString();
            objDailyAttendanceRow.EmployeeName = dr["EmployeeName"].ToString();
            objDailyAttendanceRow.Designation = dr["Designation"].ToString();
            objDailyAttendanceRow.EmployementType = dr["EmployementType"].ToString();
            objDailyAttendanceRow.Location = dr["Location"].ToString();
            objDailyAttendanceRow.Grade = dr["Grade"].ToString();
            objDailyAttendanceRow.Team = dr["Team"].ToString();
            objDailyAttendanceRow.CategorySName = "";
            objDailyAttendanceRow.CompanyFName = "";
            objDailyAttendanceRow.DepartmentSName = dr["DepartmentSName"].ToString();

            objDailyAttendanceRow.MultiShiftId = dr["MultiShiftId" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftName = dr["MultiShiftName" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftCode = dr["MultiShiftCode" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftBeginTime = dr["MultiShift" + (iCnt) + "BeginTime"].ToString();
            objDailyAttendanceRow.MultiShiftEndTime = dr["MultiShift" + (iCnt) + "EndTime"].ToString();
            objDailyAttendanceRow.MultiShiftPunchRecords = dr["MultiShift" + (iCnt) + "PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftIdInTime = dr["MultiShiftId" + (iCnt) + "InTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceId = dr["MultiShiftId" + (iCnt) + "InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceName = dr["MultiShiftId" + (iCnt) + "InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutTime = dr["MultiShiftId" + (iCnt) + "OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceId = dr["MultiShiftId" + (iCnt) + "OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceName = dr["MultiShiftId" + (iCnt) + "OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdDuration = dr["MultiShiftId" + (iCnt) + "Duration"].ToString();
            objDailyAttendanceRow.MultiShiftIdLateBy = dr["MultiShiftId" + (iCnt) + "LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftIdEarlyBy = dr["MultiShiftId" + (iCnt) + "EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShiftRemarks = dr["MultiShift" + (iCnt) + "Remarks"].ToString();
            objDailyAttendanceRow.MultiShiftStatusCode = dr["MultiShift" + (iCnt) + "StatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatusCode = dr["MultiShift" + (iCnt) + "DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftStatus = dr["MultiShift" + (iCnt) + "Status"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatus = dr["MultiShift" + (iCnt) + "DetailedStatus"].ToString();
            #endregion
            objDailyAttendanceDataTable.AddDailyAttendanceMultiShift_MainRow(objDailyAttendanceRow);
        }

        iCnt++;
        foreach (DataRow dr in objDataTable1_4.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow objDailyAttendanceRow = objDailyAttendanceDataTable.NewDailyAttendanceMultiShift_MainRow();
            #region Fill Row
            objDailyAttendanceRow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objDailyAttendanceRow.EmployeeCode = dr["EmployeeCode"].ToString();
            objDailyAttendanceRow.EmployeeName = dr["EmployeeName"].ToString();
            objDailyAttendanceRow.Designation = dr["Designation"].ToString();
            objDailyAttendanceRow.EmployementType = dr["EmployementType"].ToString();
            objDailyAttendanceRow.Location = dr["Location"].ToString();
            objDailyAttendanceRow.Grade = dr["Grade"].ToString();
            objDailyAttendanceRow.Team = dr["Team"].ToString();
            objDailyAttendanceRow.CategorySName = "";
            objDailyAttendanceRow.CompanyFName = "";
            objDailyAttendanceRow.DepartmentSName = dr["DepartmentSName"].ToString();

            objDailyAttendanceRow.MultiShiftId = dr["MultiShiftId" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftName = dr["MultiShiftName" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftCode = dr["MultiShiftCode" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftBeginTime = dr["MultiShift" + (iCnt) + "BeginTime"].ToString();
            objDailyAttendanceRow.MultiShiftEndTime = dr["MultiShift" + (iCnt) + "EndTime"].ToString();
            objDailyAttendanceRow.MultiShiftPunchRecords = dr["MultiShift" + (iCnt) + "PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftIdInTime = dr["MultiShiftId" + (iCnt) + "InTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceId = dr["MultiShiftId" + (iCnt) + "InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceName = dr["MultiShiftId" + (iCnt) + "InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutTime = dr["MultiShiftId" + (iCnt) + "OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceId = dr["MultiShiftId" + (iCnt) + "OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceName = dr["MultiShiftId" + (iCnt) + "OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdDuration = dr["MultiShiftId" + (iCnt) + "Duration"].ToString();
            objDailyAttendanceRow.MultiShiftIdLateBy = dr["MultiShiftId" + (iCnt) + "LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftIdEarlyBy = dr["MultiShiftId" + (iCnt) + "EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShiftRemarks = dr["MultiShift" + (iCnt) + "Remarks"].ToString();
            objDailyAttendanceRow.MultiShiftStatusCode = dr["MultiShift" + (iCnt) + "StatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatusCode = dr["MultiShift" + (iCnt) + "DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftStatus = dr["MultiShift" + (iCnt) + "Status"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatus = dr["MultiShift" + (iCnt) + "DetailedStatus"].ToString();
            #endregion
            objDailyAttendanceDataTable.AddDailyAttendanceMultiShift_MainRow(objDailyAttendanceRow);
        }
        iCnt++;
        foreach (DataRow dr in objDataTable1_5.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow objDailyAttendanceRow = objDailyAttendanceDataTable.NewDailyAttendanceMultiShift_MainRow();
            #region Fill Row
            objDailyAttendanceRow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objDailyAttendanceRow.EmployeeCode = dr["EmployeeCode"].ToString();
            objDailyAttendanceRow.EmployeeName = dr["EmployeeName"].ToString();
            objDailyAttendanceRow.Designation = dr["Designation"].ToString();
            objDailyAttendanceRow.EmployementType = dr["EmployementType"].ToString();
            objDailyAttendanceRow.Location = dr["Location"].ToString();
            objDailyAttendanceRow.Grade = dr["Grade"].ToString();
            objDailyAttendanceRow.Team = dr["Team"].ToString();
            objDailyAttendanceRow.CategorySName = "";
            objDailyAttendanceRow.CompanyFName = "";
            objDailyAttendanceRow.DepartmentSName = dr["DepartmentSName"].ToString();

            objDailyAttendanceRow.MultiShiftId = dr["MultiShiftId" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftName = dr["MultiShiftName" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftCode = dr["MultiShiftCode" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftBeginTime = dr["MultiShift" + (iCnt) + "BeginTime"].ToString();
            objDailyAttendanceRow.MultiShiftEndTime = dr["MultiShift" + (iCnt) + "EndTime"].ToString();
            objDailyAttendanceRow.MultiShiftPunchRecords = dr["MultiShift" + (iCnt) + "PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftIdInTime = dr["MultiShiftId" + (iCnt) + "InTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceId = dr["MultiShiftId" + (iCnt) + "InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceName = dr["MultiShiftId" + (iCnt) + "InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutTime = dr["MultiShiftId" + (iCnt) + "OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceId = dr["MultiShiftId" + (iCnt) + "OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceName = dr["MultiShiftId" + (iCnt) + "OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdDuration = dr["MultiShiftId" + (iCnt) + "Duration"].ToString();
            objDailyAttendanceRow.MultiShiftIdLateBy = dr["MultiShiftId" + (iCnt) + "LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftIdEarlyBy = dr["MultiShiftId" + (iCnt) + "EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShiftRemarks = dr["MultiShift" + (iCnt) + "Remarks"].ToString();
            objDailyAttendanceRow.MultiShiftStatusCode = dr["MultiShift" + (iCnt) + "StatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatusCode = dr["MultiShift" + (iCnt) + "DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftStatus = dr["MultiShift" + (iCnt) + "Status"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatus = dr["MultiShift" + (iCnt) + "DetailedStatus"].ToString();
            #endregion
            objDailyAttendanceDataTable.AddDailyAttendanceMultiShift_MainRow(objDailyAttendanceRow);
        }
        iCnt++;
        foreach (DataRow dr in objDataTable1_6.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow objDailyAttendanceRow = objDailyAttendanceDataTable.NewDailyAttendanceMultiShift_MainRow();
            #region Fill Row
            objDailyAttendanceRow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objDailyAttendanceRow.EmployeeCode = dr["EmployeeCode"].ToString();
            objDailyAttendanceRow.EmployeeName = dr["EmployeeName"].ToString();
            objDailyAttendanceRow.Designation = dr["Designation"].ToString();
            objDailyAttendanceRow.EmployementType = dr["EmployementType"].ToString();
            objDailyAttendanceRow.Location = dr["Location"].ToString();
            objDailyAttendanceRow.Grade = dr["Grade"].ToString();
            objDailyAttendanceRow.Team = dr["Team"].ToString();
            objDailyAttendanceRow.CategorySName = "";
            objDailyAttendanceRow.CompanyFName = "";
            objDailyAttendanceRow.DepartmentSName = dr["DepartmentSName"].ToString();

            objDailyAttendanceRow.MultiShiftId = dr["MultiShiftId" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftName = dr["MultiShiftName" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftCode = dr["MultiShiftCode" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftBeginTime = dr["MultiShift" + (iCnt) + "BeginTime"].ToString();
            objDailyAttendanceRow.MultiShiftEndTime = dr["MultiShift" + (iCnt) + "EndTime"].ToString();
            objDailyAttendanceRow.MultiShiftPunchRecords = dr["MultiShift" + (iCnt) + "PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftIdInTime = dr["MultiShiftId" + (iCnt) + "InTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceId = dr["MultiShiftId" + (iCnt) + "InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceName = dr["MultiShiftId" + (iCnt) + "InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutTime = dr["MultiShiftId" + (iCnt) + "OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceId = dr["MultiShiftId" + (iCnt) + "OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceName = dr["MultiShiftId" + (iCnt) + "OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdDuration = dr["MultiShiftId" + (iCnt) + "Duration"].ToString();
            objDailyAttendanceRow.MultiShiftIdLateBy = dr["MultiShiftId" + (iCnt) + "LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftIdEarlyBy = dr["MultiShiftId" + (iCnt) + "EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShiftRemarks = dr["MultiShift" + (iCnt) + "Remarks"].ToString();
            objDailyAttendanceRow.MultiShiftStatusCode = dr["MultiShift" + (iCnt) + "StatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatusCode = dr["MultiShift" + (iCnt) + "DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftStatus = dr["MultiShift" + (iCnt) + "Status"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatus = dr["MultiShift" + (iCnt) + "DetailedStatus"].ToString();
            #endregion
            objDailyAttendanceDataTable.AddDailyAttendanceMultiShift_MainRow(objDailyAttendanceRow);
        }
        iCnt++;
        foreach (DataRow dr in objDataTable1_7.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow objDailyAttendanceRow = objDailyAttendanceDataTable.NewDailyAttendanceMultiShift_MainRow();
            #region Fill Row
            objDailyAttendanceRow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objDailyAttendanceRow.EmployeeCode = dr["EmployeeCode"].ToString();
            objDailyAttendanceRow.EmployeeName = dr["EmployeeName"].ToString();
            objDailyAttendanceRow.Designation = dr["Designation"].ToString();
            objDailyAttendanceRow.EmployementType = dr["EmployementType"].ToString();
            objDailyAttendanceRow.Location = dr["Location"].ToString();
            objDailyAttendanceRow.Grade = dr["Grade"].ToString();
            objDailyAttendanceRow.Team = dr["Team"].ToString();
            objDailyAttendanceRow.CategorySName = "";
            objDailyAttendanceRow.CompanyFName = "";
            objDailyAttendanceRow.DepartmentSName = dr["DepartmentSName"].ToString();

            objDailyAttendanceRow.MultiShiftId = dr["MultiShiftId" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftName = dr["MultiShiftName" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftCode = dr["MultiShiftCode" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftBeginTime = dr["MultiShift" + (iCnt) + "BeginTime"].ToString();
            objDailyAttendanceRow.MultiShiftEndTime = dr["MultiShift" + (iCnt) + "EndTime"].ToString();
            objDailyAttendanceRow.MultiShiftPunchRecords = dr["MultiShift" + (iCnt) + "PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftIdInTime = dr["MultiShiftId" + (iCnt) + "InTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceId = dr["MultiShiftId" + (iCnt) + "InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceName = dr["MultiShiftId" + (iCnt) + "InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutTime = dr["MultiShiftId" + (iCnt) + "OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceId = dr["MultiShiftId" + (iCnt) + "OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceName = dr["MultiShiftId" + (iCnt) + "OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdDuration = dr["MultiShiftId" + (iCnt) + "Duration"].ToString();
            objDailyAttendanceRow.MultiShiftIdLateBy = dr["MultiShiftId" + (iCnt) + "LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftIdEarlyBy = dr["MultiShiftId" + (iCnt) + "EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShiftRemarks = dr["MultiShift" + (iCnt) + "Remarks"].ToString();
            objDailyAttendanceRow.MultiShiftStatusCode = dr["MultiShift" + (iCnt) + "StatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatusCode = dr["MultiShift" + (iCnt) + "DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftStatus = dr["MultiShift" + (iCnt) + "Status"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatus = dr["MultiShift" + (iCnt) + "DetailedStatus"].ToString();
            #endregion
            objDailyAttendanceDataTable.AddDailyAttendanceMultiShift_MainRow(objDailyAttendanceRow);
        }
        iCnt++;
        foreach (DataRow dr in objDataTable1_8.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow objDailyAttendanceRow = objDailyAttendanceDataTable.NewDailyAttendanceMultiShift_MainRow();
            #region Fill Row
            objDailyAttendanceRow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objDailyAttendanceRow.EmployeeCode = dr["EmployeeCode"].ToString();
            objDailyAttendanceRow.EmployeeName = dr["EmployeeName"].ToString();
            objDailyAttendanceRow.Designation = dr["Designation"].ToString();
            objDailyAttendanceRow.EmployementType = dr["EmployementType"].ToString();
            objDailyAttendanceRow.Location = dr["Location"].ToString();
            objDailyAttendanceRow.Grade = dr["Grade"].ToString();
            objDailyAttendanceRow.Team = dr["Team"].ToString();
            objDailyAttendanceRow.CategorySName = "";
            objDailyAttendanceRow.CompanyFName = "";
            objDailyAttendanceRow.DepartmentSName = dr["DepartmentSName"].ToString();

            objDailyAttendanceRow.MultiShiftId = dr["MultiShiftId" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftName = dr["MultiShiftName" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftCode = dr["MultiShiftCode" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftBeginTime = dr["MultiShift" + (iCnt) + "BeginTime"].ToString();
            objDailyAttendanceRow.MultiShiftEndTime = dr["MultiShift" + (iCnt) + "EndTime"].ToString();
            objDailyAttendanceRow.MultiShiftPunchRecords = dr["MultiShift" + (iCnt) + "PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftIdInTime = dr["MultiShiftId" + (iCnt) + "InTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceId = dr["MultiShiftId" + (iCnt) + "InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceName = dr["MultiShiftId" + (iCnt) + "InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutTime = dr["MultiShiftId" + (iCnt) + "OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceId = dr["MultiShiftId" + (iCnt) + "OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceName = dr["MultiShiftId" + (iCnt) + "OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdDuration = dr["MultiShiftId" + (iCnt) + "Duration"].ToString();
            objDailyAttendanceRow.MultiShiftIdLateBy = dr["MultiShiftId" + (iCnt) + "LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftIdEarlyBy = dr["MultiShiftId" + (iCnt) + "EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShiftRemarks = dr["MultiShift" + (iCnt) + "Remarks"].ToString();
            objDailyAttendanceRow.MultiShiftStatusCode = dr["MultiShift" + (iCnt) + "StatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatusCode = dr["MultiShift" + (iCnt) + "DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftStatus = dr["MultiShift" + (iCnt) + "Status"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatus = dr["MultiShift" + (iCnt) + "DetailedStatus"].ToString();
            #endregion
            objDailyAttendanceDataTable.AddDailyAttendanceMultiShift_MainRow(objDailyAttendanceRow);
        }
        iCnt++;
        // Slot 9, the last table. iCnt has reached 9 and is not raised again.
        foreach (DataRow dr in objDataTable1_9.Rows)
        {
            Attendance.DailyAttendanceMultiShift_MainRow objDailyAttendanceRow = objDailyAttendanceDataTable.NewDailyAttendanceMultiShift_MainRow();
            #region Fill Row
            objDailyAttendanceRow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
            objDailyAttendanceRow.EmployeeCode = dr["EmployeeCode"].ToString();
            objDailyAttendanceRow.EmployeeName = dr["EmployeeName"].ToString();
            objDailyAttendanceRow.Designation = dr["Designation"].ToString();
            objDailyAttendanceRow.EmployementType = dr["EmployementType"].ToString();
            objDailyAttendanceRow.Location = dr["Location"].ToString();
            objDailyAttendanceRow.Grade = dr["Grade"].ToString();
            objDailyAttendanceRow.Team = dr["Team"].ToString();
            objDailyAttendanceRow.CategorySName = "";
            objDailyAttendanceRow.CompanyFName = "";
            objDailyAttendanceRow.DepartmentSName = dr["DepartmentSName"].ToString();

            objDailyAttendanceRow.MultiShiftId = dr["MultiShiftId" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftName = dr["MultiShiftName" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftCode = dr["MultiShiftCode" + (iCnt)].ToString();
            objDailyAttendanceRow.MultiShiftBeginTime = dr["MultiShift" + (iCnt) + "BeginTime"].ToString();
            objDailyAttendanceRow.MultiShiftEndTime = dr["MultiShift" + (iCnt) + "EndTime"].ToString();
            objDailyAttendanceRow.MultiShiftPunchRecords = dr["MultiShift" + (iCnt) + "PunchRecords"].ToString();
            objDailyAttendanceRow.MultiShiftIdInTime = dr["MultiShiftId" + (iCnt) + "InTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceId = dr["MultiShiftId" + (iCnt) + "InDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdInDeviceName = dr["MultiShiftId" + (iCnt) + "InDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutTime = dr["MultiShiftId" + (iCnt) + "OutTime"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceId = dr["MultiShiftId" + (iCnt) + "OutDeviceId"].ToString();
            objDailyAttendanceRow.MultiShiftIdOutDeviceName = dr["MultiShiftId" + (iCnt) + "OutDeviceName"].ToString();
            objDailyAttendanceRow.MultiShiftIdDuration = dr["MultiShiftId" + (iCnt) + "Duration"].ToString();
            objDailyAttendanceRow.MultiShiftIdLateBy = dr["MultiShiftId" + (iCnt) + "LateBy"].ToString();
            objDailyAttendanceRow.MultiShiftIdEarlyBy = dr["MultiShiftId" + (iCnt) + "EarlyBy"].ToString();
            objDailyAttendanceRow.MultiShiftRemarks = dr["MultiShift" + (iCnt) + "Remarks"].ToString();
            objDailyAttendanceRow.MultiShiftStatusCode = dr["MultiShift" + (iCnt) + "StatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatusCode = dr["MultiShift" + (iCnt) + "DetailedStatusCode"].ToString();
            objDailyAttendanceRow.MultiShiftStatus = dr["MultiShift" + (iCnt) + "Status"].ToString();
            objDailyAttendanceRow.MultiShiftDetailedStatus = dr["MultiShift" + (iCnt) + "DetailedStatus"].ToString();
            #endregion
            objDailyAttendanceDataTable.AddDailyAttendanceMultiShift_MainRow(objDailyAttendanceRow);
        }


        return objDailyAttendanceDataTable;
    }

    /// <summary>
    /// Turns the filter controls into one filter string and asks EmployeeManagement for the
    /// matching employee and department ids. Both lists are returned with trailing commas removed:
    /// element 0 holds employee ids, element 1 department ids, and element 2 stays null. Every
    /// condition is written with a trailing " and ", and only the last one is cut off before the
    /// call.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIdsforMultishift()
    {
        string[] strArr = new string[3];
        string filterEmployees = "";
        string strText = "";
        string strDepr = "";

        // The employee field conditions are grouped in parentheses only while the employee filter
        // is ticked. An empty text box, a category of 0 or an "All" item adds nothing to the
        // group.
        if (chk_FilterEmployee.Checked)
        {
            filterEmployees = "(";

            if (txt_EmployeeCode.Text.Trim() != "")
            {
                // Exact mode compares the whole code. Otherwise the code may appear anywhere, so
                // "12" also matches "A120".
                if (this.chk_IsExcat.Checked == true)
                {
                    // Typed text goes through EscapeFilterValue, which doubles single quotes so
                    // that a value such as ab'c stays inside its quoted literal.
                    filterEmployees += " EmployeeCode='" + EscapeFilterValue(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    filterEmployees += " EmployeeCode like '%" + EscapeFilterValue(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                filterEmployees += " EmployeeName like '%" + EscapeFilterValue(txt_EmployeeName.Text.Trim()) + "%' and ";
            }
            // A category value of 0 adds no condition. The value must parse as an integer, since
            // Convert.ToInt32 throws FormatException otherwise, and it is then appended unquoted.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                filterEmployees += " CategoryId=" + drp_Category.SelectedValue + " and ";
            }

            // The "All" item is recognised by its text. For any other item, the control's escaped
            // Text is compared as a quoted string. Location and employment type below follow the
            // same rule.
            if (drp_Designation.SelectedItem.Text != "All")
            {
                filterEmployees += " Designation='" + EscapeFilterValue(drp_Designation.Text) + "' and ";
            }
            if (drp_Location.SelectedItem.Text != "All")
            {
                filterEmployees += " Location='" + EscapeFilterValue(drp_Location.Text) + "' and ";
            }
            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                filterEmployees += " EmployementType='" + EscapeFilterValue(drp_EmploymentType.Text) + "' and ";
            }

            // Closes the group with a condition that is always written, so the parentheses never
            // hold an empty expression. With no fields filled, the group reads "( EmployeeId>0)".
            filterEmployees += " EmployeeId>0) and ";
        }

        // Department ids come from the hidden field, stripped by KeepIdList to digits and commas,
        // and the list is closed with 0. A hidden value of "3,7," gives "DepartmentId in (3,7,0)",
        // and an empty value gives "DepartmentId in (0)". Each id must be followed by a comma for
        // the 0 to remain a separate item.
        if (chk_IsFilterDepartment.Checked)
        {
            filterEmployees += "DepartmentId in (";

            filterEmployees += KeepIdList(hdn_Departments.Value);

            filterEmployees += "0) and ";
        }


        SystemUser s_user = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
        // The company condition is built the same way as the department condition, from
        // hdn_Companies.
        if (chk_IsFilterCompany.Checked)
        {
            filterEmployees += "CompanyId in (";

            filterEmployees += KeepIdList(hdn_Companies.Value);

            filterEmployees += "0) and ";
        }
        // Users who are not admins and have a company list are held to those companies, whatever
        // the company checkbox says. Admins, and users whose list is empty, get no such condition.
        // strCompanyIds is inserted as it stands.
        if (Convert.ToBoolean(s_user.IsAdmin) == false && (s_user.strCompanyIds != ""))
        {
            filterEmployees += " (CompanyId in (" + s_user.strCompanyIds + ")) and ";
        }

        // Cuts the filter at its last "and", which is always the trailing one written after the
        // final condition. For example, "( EmployeeId>0) and " becomes "( EmployeeId>0) ". An
        // empty filter stays empty and is passed on as such.
        if (filterEmployees != "" && filterEmployees.LastIndexOf("and") > 0)
        {

            filterEmployees = filterEmployees.Remove(filterEmployees.LastIndexOf("and"));
        }

        EmployeeManagement objEmpMgt = new EmployeeManagement();
        // Fills strText and strDepr by ref from the filter. The code below treats both as
        // comma-separated lists that may end with a comma.
        objEmpMgt.GetEmployeeIdsDepartmentIds_MultiShift(filterEmployees, ref strText, ref strDepr);
        // Drops one trailing comma from each list, for example "4,8," becomes "4,8". An empty
        // result stays empty, and the generate handler checks for that.
        if (strDepr != "" && strDepr.EndsWith(","))
        {
            strDepr = strDepr.Remove(strDepr.LastIndexOf(","));
        }
        if (strText != "" && strText.EndsWith(","))
        {
            strText = strText.Remove(strText.LastIndexOf(","));
        }
        strArr[0] = strText;
        strArr[1] = strDepr;
        return strArr;
    }

    /// <summary>
    /// Doubles each single quote so user text can sit inside a quoted literal in the filter string,
    /// for example ab'c becomes ab''c. Null becomes an empty string.
    /// </summary>
    private string EscapeFilterValue(string value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits and commas from a hidden-field value and drops spaces and every other
    /// character, so the result can go straight into an in (...) list. For example, "3, 7;x,"
    /// becomes "3,7,". Null gives an empty string.
    /// </summary>
    private string KeepIdList(string value)
    {
        if (value == null)
        {
            return "";
        }
        System.Text.StringBuilder sbIds = new System.Text.StringBuilder();
        foreach (char ch in value)
        {
            if ((ch >= '0' && ch <= '9') || ch == ',')
            {
                sbIds.Append(ch);
            }
        }
        return sbIds.ToString();
    }

    /// <summary>
    /// Recalculates attendance for every employee matching the current filters over the chosen
    /// range, one employee at a time, and reports progress through the RadProgressContext. The
    /// calculator is created once with the full range and both id lists, then called once per
    /// employee id with the same bounds. SelectedDate.Value is read without checks, so callers must
    /// have validated both dates first.
    /// </summary>
    public void CalculateAttendance()
    {
        // The id lists are rebuilt from the filter controls rather than passed in, so both methods
        // see the same filters during one postback. Element 1 supplies the calculator's department
        // list.
        string[] strArr = GetEmployeesIdsDepartmentIdsforMultishift();
        string EmpIds = strArr[0];
        string DepIds = strArr[1];
        // The range covers whole days: the start gets 00:00 and the end 23:59 appended to its
        // yyyy-MM-dd date.
        string fromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string toDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";

        ralroNor.Data_Access_Layler.CalculateAttendance_MultiShift objCalculateAttendance = new ralroNor.Data_Access_Layler.CalculateAttendance_MultiShift(fromDate, toDate, DepIds, EmpIds);

        // The primary bar is set to complete at once. Only the secondary percentage follows the
        // employee loop.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        double dbCounter = 0;
        // Splitting gives one entry per id. An empty entry, such as the single one an empty list
        // produces, skips the calculation but still counts toward progress.
        foreach (string i in EmpIds.Split(','))
        {
            DateTime dtFromDate = Convert.ToDateTime(fromDate);
            DateTime dtToDate = Convert.ToDateTime(toDate);
            if (i != "")
            {


                // Stops once the browser has disconnected, ending the response rather than working
                // through the remaining employees.
                if (!Response.IsClientConnected)
                {
                    Response.End();
                    break;
                }
                else
                {
                    objCalculateAttendance.CalculateEmployeeAttendance(fromDate, toDate, i);
                }

            }

            dtFromDate = dtFromDate.AddDays(1);
            dbCounter += 1;
            // Share of entries handled so far, truncated to a whole percent. With three ids, after
            // the first one 1 / 3 * 100 = 33.3 gives 33, and TimeEstimated becomes (100 - 33) *
            // 100 = 6700. dbCounter is a double, so the division is not truncated early, and the
            // last entry gives exactly 100.
            int iPerc = (int)(dbCounter / EmpIds.Split(',').Length * 100);
            progress.SecondaryPercent = iPerc;
            // The status text repeats the percentage, for example "Calculating Attendance..33 %".
            progress.CurrentOperationText = "Calculating Attendance.." + iPerc + " %";
            progress.TimeEstimated = (100 - iPerc) * 100;
        }
        // Marks the progress operation finished and unticks recalculation. The next generate then
        // reads the stored figures unless the box is ticked again.
        progress.OperationComplete = true;
        chk_IsRecalculateAttendance.Checked = false;
    }

    /// <summary>
    /// Fills the company list box, limited to the session user's company ids. The department list
    /// below is filled the same way.
    /// </summary>
    private void LoadCompany()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ListBox("Company", this.lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadDepartment()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ListBox("Department", this.lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);

    }
    /// <summary>
    /// Fills the category combo box for the user's companies. The filter builder treats a selected
    /// value of 0 as no category condition.
    /// </summary>
    private void LoadCategory()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }


    /// <summary>
    /// The employment type, designation and location combo boxes are matched in the filter builder
    /// against an item with the text "All", which adds no condition.
    /// </summary>
    private void LoadEmploymentType()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadDesignation()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmployeeLocation()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    /// <summary>
    /// Shows validation and empty-result messages in the lbl_Message label on the page rather than
    /// in a dialog. Each call replaces the previous text.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }


    /// <summary>
    /// Closes the MonthlyDialog component in the browser after the postback. The script finds it by
    /// ClientID with $find, then removes its own load handler so the close runs once and not on
    /// later loads. Registering through ScriptManager lets the script run after partial postbacks
    /// as well as full ones.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        string script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }

   
}
