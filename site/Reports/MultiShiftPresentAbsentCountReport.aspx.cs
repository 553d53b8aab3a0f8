/*
 * Builds a multi-shift present/absent count report in a daily, weekly or monthly shape, selected
 * by the ReportType query value. Page_Load fills the filter lists and a default date range. The
 * Generate button validates the dates, can recalculate attendance first, builds one data table of
 * per-employee shift counts plus a one-row header table, stores both on GlobalReportViewerClass
 * and opens ReportViewer.aspx in a popup. GetEmployeesIdsDepartmentIdsforMultishift turns the
 * filter controls into comma-separated employee and department ids, and the generate handler, the
 * monthly loader and CalculateAttendance each call it again. Progress for the long steps goes
 * through the shared RadProgressContext.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using ralroNor.Data_Access_Layler;
using ralroNor;
using ralroNor.ClassObj;
using static Attendance;
using Telerik.Web.UI;

public partial class Reports_MultiShiftPresentAbsentCountReport : System.Web.UI.Page
{
    /// <summary>
    /// Taken once when the page object is created. The loaders and CalculateAttendance write
    /// percent, text and completion to it so a RadProgressArea can show progress during the long
    /// postback.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;

    /// <summary>
    /// Runs setup only on the first request. Postbacks leave the filter controls and dates as the
    /// user set them.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The title and legend set from ReportName are replaced a few lines below by the
            // ReportType value, so ReportType is what the dialog finally shows.
            MonthlyDialog.Title = Request.QueryString["ReportName"];
            legend_MonthlyDialog.InnerText = Request.QueryString["ReportName"];
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();

            MonthlyDialog.Title = Request.QueryString["ReportType"];
            legend_MonthlyDialog.InnerText = Request.QueryString["ReportType"];
            // The page requires a ReportType query value, because calling ToString on a missing
            // value throws here.
            string ReportType = Request.QueryString["ReportType"].ToString();
            // The literal contains an escaped backslash and an en dash, so the query value must
            // match exactly, for example "Present\Absent Count – Weekly". The Daily type gets no
            // default dates here, so the user must pick both.
            if (ReportType == "Present\\Absent Count – Weekly")
            {
                dtp_ToDate.SelectedDate = System.DateTime.Now.Date;
                // The weekly default covers seven calendar days ending today. For example, a To
                // date of the 10th gives a From date of the 4th.
                dtp_FromDate.SelectedDate = dtp_ToDate.SelectedDate.Value.Date.AddDays(-6);
            }
            else if (ReportType == "Present\\Absent Count – Monthly")
            {
                // The date is built as a "yyyy-M-1" string and parsed back, giving the first day
                // of the current month. The range then runs through today.
                dtp_FromDate.SelectedDate = System.Convert.ToDateTime(System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-1");
                dtp_ToDate.SelectedDate = System.DateTime.Now.Date;
            }
            // The button disables itself on click and then posts back through script, because a
            // disabled button does not submit itself. This blocks a second submit while the report
            // is built.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }

    /// <summary>
    /// Validates the inputs and can recalculate attendance. It then loads the table for the chosen
    /// report type and sets up the header row and group-by parameter before opening the viewer.
    /// Every failure writes a message to lbl_Message and returns before any report source is
    /// replaced.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        DataGridManagement objDataGridManagement = new DataGridManagement();
        WorkDurationDataTable objWorkDuration = new WorkDurationDataTable();
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // The ids are resolved from the current filter controls before validation. An empty list
        // stops the report at the check below.
        string[] EmployeesAndDepartmentIds = GetEmployeesIdsDepartmentIdsforMultishift();
        string EmployeesIds = EmployeesAndDepartmentIds[0];
        string filterExpression;

        string ReportType = Request.QueryString["ReportType"].ToString();
        MultiShiftDailyAttendance_PresentCountDataTable objMultiShiftAttendanceLogsDataTable;
        MultiShiftWeeklyAttendance_PresentCountDataTable objMultiShiftWeeklyAttendance_PresentCount;
        MultiShiftMonthlyAttendance_PresentCountDataTable objMultiShiftMonthlyAttendance_PresentCountDataTable;

        ReportHeaderFooterDataTable objReportHeaderDataTable;
        ReportHeaderFooterRow objReportHeaderFooterRow;
        Microsoft.Reporting.WebForms.ReportParameter objReportParameter;

        #region Validation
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

        if (EmployeesIds == "" || EmployeesIds == null)
        {
            MessageBox("No Employee exists.");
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

        // Each report type has its own limit on the day difference between the dates: more than 31
        // for Daily, 6 for Weekly and 30 for Monthly is rejected. The loaders walk from 0 to this
        // difference inclusive, so Weekly fills at most seven day columns and Monthly at most
        // thirty-one.
        if (ReportType == "Present\\Absent Count – Daily")
        {
            if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value.Date, dtp_ToDate.SelectedDate.Value.Date) > 31)
            {
                MessageBox("This report can be generated for maximum 31 days.");
                return;
            }
        }

        if (ReportType == "Present\\Absent Count – Weekly")
        {
            if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value.Date, dtp_ToDate.SelectedDate.Value.Date) > 6)
            {
                MessageBox("This report can be generated for maximum 7 days.");
                return;
            }
        }

        if (ReportType == "Present\\Absent Count – Monthly")
        {
            if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value.Date, dtp_ToDate.SelectedDate.Value.Date) > 30)
            {
                MessageBox("This report can be generated for maximum 31 days.");
                return;
            }
        }

        #endregion


        // Recalculation runs synchronously before any report data is read, so the tables loaded
        // below reflect the recalculated attendance. It uses the same filter controls as the
        // report.
        if (chk_IsRecalculateAttendance.Checked == true)
        {
            CalculateAttendance();

        }

        // This filter is used only by the weekly and monthly loaders; the daily loader builds its
        // own per-day filters. Dates go between # delimiters as yyyy-MM-dd, and the filter also
        // orders rows by employee and date.
        filterExpression = "MultiShiftAttendanceLogs.EmployeeId in(" + EmployeesIds + ") and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " # order by MultiShiftAttendanceLogs.EmployeeId,AttendanceDate";

        // Each branch builds its table, stops with a message when no row came back, and registers
        // the table as the first report source under the dataset name that shape's report uses.
        if (ReportType == "Present\\Absent Count – Daily")
        {
            GlobalReportViewerClass.ReportName = "Present\\Absent Count – Daily";
            objMultiShiftAttendanceLogsDataTable = LoadMultiShiftDailyAttendance_PresentCount(EmployeesIds);
            if (objMultiShiftAttendanceLogsDataTable.Rows.Count == 0)
            {

                MessageBox("No Attendance logs exists");
                return;
            }

            GlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("MultiShiftDailyAttendance_PresentCount", objMultiShiftAttendanceLogsDataTable);
            objMultiShiftAttendanceLogsDataTable.Dispose();
        }
        else if (ReportType == "Present\\Absent Count – Weekly")
        {
            GlobalReportViewerClass.ReportName = "Present\\Absent Count – Weekly";
            objMultiShiftWeeklyAttendance_PresentCount = LoadMultiShiftWeeklyAttendance_PresentCount(filterExpression, EmployeesIds);
            if (objMultiShiftWeeklyAttendance_PresentCount.Rows.Count == 0)
            {

                MessageBox("No Attendance logs exists");
                return;
            }

            GlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("MultiShiftWeeklyAttendance_PresentCount", objMultiShiftWeeklyAttendance_PresentCount);
            objMultiShiftWeeklyAttendance_PresentCount.Dispose();
        }
        else if (ReportType == "Present\\Absent Count – Monthly")
        {
            GlobalReportViewerClass.ReportName = "Present\\Absent Count – Monthly";
            objMultiShiftMonthlyAttendance_PresentCountDataTable = LoadMultiShiftMonthlyAttendance_PresentCountDataTable(filterExpression);
            if (objMultiShiftMonthlyAttendance_PresentCountDataTable.Rows.Count == 0)
            {

                MessageBox("No Attendance logs exists");
                return;
            }

            GlobalReportViewerClass.ReportDataSource1 = new Microsoft.Reporting.WebForms.ReportDataSource("MultiShiftMonthlyAttendance_PresentCountDataTable", objMultiShiftMonthlyAttendance_PresentCountDataTable);
            objMultiShiftMonthlyAttendance_PresentCountDataTable.Dispose();
        }


        // The progress area is marked complete here, in case the loader did not already do so,
        // such as on the daily path.
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;

        // The header table holds a single row with the report title, the date range in dd-MMM-yyyy
        // form and the login name.
        objReportHeaderDataTable = new ReportHeaderFooterDataTable();
        objReportHeaderFooterRow = objReportHeaderDataTable.NewReportHeaderFooterRow();

        if (ReportType == "Present\\Absent Count – Daily")
        {
            objReportHeaderFooterRow.ReportName = "Present\\Absent Count – Daily Report";
        }
        else if (ReportType == "Present\\Absent Count – Weekly")
        {
            objReportHeaderFooterRow.ReportName = "Present\\Absent Count – Weekly Report";
        }
        else if (ReportType == "Present\\Absent Count – Monthly")
        {
            objReportHeaderFooterRow.ReportName = "Present\\Absent Count – Monthly Report";
        }


        objReportHeaderFooterRow.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        // The session user must be present here. Without it this line throws after all the data
        // has been loaded.
        objReportHeaderFooterRow.LoginName = objSystemUser.LoginName;

        objReportHeaderDataTable.AddReportHeaderFooterRow(objReportHeaderFooterRow);
        GlobalReportViewerClass.ReportDataSource2 = new Microsoft.Reporting.WebForms.ReportDataSource("ReportHeaderFooter", objReportHeaderDataTable);

        // The report receives the grouping choice as the text of drp_GroupBy, under the parameter
        // name RpGroupType.
        objReportParameter = new Microsoft.Reporting.WebForms.ReportParameter("RpGroupType", drp_GroupBy.Text);
        GlobalReportViewerClass.objReportParameter = objReportParameter;


        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        // The parameter list is cleared so that only the single objReportParameter set above
        // applies to this report.
        GlobalReportViewerClass.objReportParameterList = null;


        // This runs last, after both report sources, the parameter and the format are set on
        // GlobalReportViewerClass.
        OpenWindow();

    }


    /// <summary>
    /// Registers a startup script that opens ReportViewer.aspx when the postback response loads.
    /// Because the window is named popup_window, a later report loads into the same browser window
    /// instead of opening a new one.
    /// </summary>
    private void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        string s = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", s, true);

    }

    # region Attendance

    /// <summary>
    /// For each employee id and each date in the range, this runs nine queries with the same
    /// employee-and-date filter, one per MultiShiftAttendanceLogs1 to 9 source. Each row from the
    /// first source becomes one output row, and shift N adds to that row's present count only when
    /// the employee has at least N shifts. For example, with 3 shifts and statuses P, A, P, the row
    /// gets PresentCount "2" and TotalCount "3".
    /// </summary>
    public MultiShiftDailyAttendance_PresentCountDataTable LoadMultiShiftDailyAttendance_PresentCount(string EmployeesIds)
    {

        MultiShiftDailyAttendance_PresentCountDataTable objMultiShiftAttendanceLogsDataTable = new MultiShiftDailyAttendance_PresentCountDataTable();
        foreach (string _EmployeeId in EmployeesIds.Split(new char[] { ',' }))
        {

            // The loop is inclusive of both the From and To dates, stepping one day at a time.
            for (DateTime AttDate = dtp_FromDate.SelectedDate.Value.Date; AttDate <= dtp_ToDate.SelectedDate.Value.Date; AttDate = AttDate.AddDays(1))
            {
                DataGridManagement objDataGridManagement = new DataGridManagement();

                string filterExpression = "MultiShiftAttendanceLogs.EmployeeId in(" + _EmployeeId + ") and AttendanceDate = #" + AttDate.ToString("yyyy-MM-dd") + "#";

                // The cost grows as employees × days × 9 queries. For example, 10 employees over
                // 31 days run 310 passes, which is 2,790 queries plus 310 shift-count lookups.
                System.Data.DataTable dtAttendanceLogs = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs1", filterExpression, "", "");
                System.Data.DataTable dtAttendanceLogs1 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs2", filterExpression, "", "");
                System.Data.DataTable dtAttendanceLogs2 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs3", filterExpression, "", "");
                System.Data.DataTable dtAttendanceLogs3 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs4", filterExpression, "", "");
                System.Data.DataTable dtAttendanceLogs4 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs5", filterExpression, "", "");
                System.Data.DataTable dtAttendanceLogs5 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs6", filterExpression, "", "");
                System.Data.DataTable dtAttendanceLogs6 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs7", filterExpression, "", "");
                System.Data.DataTable dtAttendanceLogs7 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs8", filterExpression, "", "");
                System.Data.DataTable dtAttendanceLogs8 = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs9", filterExpression, "", "");
                MultiShiftManagement objMultiShiftMgt = new MultiShiftManagement();
                // This per-employee shift count decides which of the nine tables are checked; any
                // shift number above it is ignored.
                int MshiftCount = objMultiShiftMgt.GetMultiShiftCountByEmployeeId(Convert.ToInt32(_EmployeeId));

                // Output rows come only from the first table. If it returns no row for the day,
                // nothing is added, even when the other tables have rows.
                foreach (DataRow dr in dtAttendanceLogs.Rows)
                {
                    int PresentCount = 0;

                    if (MshiftCount >= 1)
                    {
                        if (dr["MultiShift1StatusCode"].ToString() == "P")
                        {
                            PresentCount++;
                        }

                    }

                    if (MshiftCount >= 2)
                    {
                        // Rows are matched by comparing EmployeeId as strings. Every matching row
                        // with status "P" adds one, so two matching rows would add two.
                        foreach (DataRow dr1 in dtAttendanceLogs1.Rows)
                        {
                            if (dr1["MultiShift2StatusCode"].ToString() == "P" && dr1["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                            {
                                PresentCount++;
                            }
                        }

                    }

                    if (MshiftCount >= 3)
                    {
                        foreach (DataRow dr2 in dtAttendanceLogs2.Rows)
                        {
                            if (dr2["MultiShift3StatusCode"].ToString() == "P" && dr2["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                            {
                                PresentCount++;
                            }
                        }
                    }


                    if (MshiftCount >= 4)
                    {
                        foreach (DataRow dr3 in dtAttendanceLogs3.Rows)
                        {
                            if (dr3["MultiShift4StatusCode"].ToString() == "P" && dr3["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                            {
                                PresentCount++;
                            }
                        }
                    }


                    if (MshiftCount >= 5)
                    {
                        foreach (DataRow dr4 in dtAttendanceLogs4.Rows)
                        {
                            if (dr4["MultiShift5StatusCode"].ToString() == "P" && dr4["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                            {
                                PresentCount++;
                            }
                        }
                    }


                    if (MshiftCount >= 6)
                    {
                        foreach (DataRow dr5 in dtAttendanceLogs5.Rows)
                        {
                            if (dr5["MultiShift6StatusCode"].ToString() == "P" && dr5["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                            {
                                PresentCount++;
                            }
                        }
                    }


                    if (MshiftCount >= 7)
                    {
                        foreach (DataRow dr6 in dtAttendanceLogs6.Rows)
                        {
                            if (dr6["MultiShift7StatusCode"].ToString() == "P" && dr6["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                            {
                                PresentCount++;
                            }
                        }
                    }


                    if (MshiftCount >= 8)
                    {
                        foreach (DataRow dr7 in dtAttendanceLogs7.Rows)
                        {
                            if (dr7["MultiShift8StatusCode"].ToString() == "P" && dr7["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                            {
                                PresentCount++;
                            }
                        }
                    }


                    if (MshiftCount >= 9)
                    {
                        foreach (DataRow dr8 in dtAttendanceLogs8.Rows)
                        {
                            if (dr8["MultiShift9StatusCode"].ToString() == "P" && dr8["EmployeeId"].ToString() == dr["EmployeeId"].ToString())
                            {
                                PresentCount++;
                            }
                        }
                    }

                    // The descriptive columns are copied from the first table's row, and the
                    // counts are stored as strings.
                    MultiShiftDailyAttendance_PresentCountRow objAttendanceDataRow = objMultiShiftAttendanceLogsDataTable.NewMultiShiftDailyAttendance_PresentCountRow();

                    objAttendanceDataRow.AttendanceDate = Convert.ToDateTime(dr["AttendanceDate"]).ToString("dd-MMM-yyyy");
                    objAttendanceDataRow.EmployeeCode = dr["EmployeeCode"].ToString();
                    objAttendanceDataRow.EmployeeName = dr["EmployeeName"].ToString();
                    objAttendanceDataRow.Designation = dr["Designation"].ToString();
                    objAttendanceDataRow.EmployementType = dr["EmployementType"].ToString();
                    objAttendanceDataRow.Location = dr["Location"].ToString();
                    objAttendanceDataRow.Grade = dr["Grade"].ToString();
                    objAttendanceDataRow.Team = dr["Team"].ToString();
                    // CategorySName is left blank in all three report shapes.
                    objAttendanceDataRow.CategorySName = "";
                    objAttendanceDataRow.CompanyFName = dr["CompanyFName"].ToString();
                    objAttendanceDataRow.DepartmentSName = dr["DepartmentSName"].ToString();
                    objAttendanceDataRow.TotalCount = MshiftCount.ToString();
                    objAttendanceDataRow.PresentCount = PresentCount.ToString();

                    objMultiShiftAttendanceLogsDataTable.AddMultiShiftDailyAttendance_PresentCountRow(objAttendanceDataRow);
                }
            }
        }

        return objMultiShiftAttendanceLogsDataTable;
    }

    /// <summary>
    /// Reads the attendance logs for the shared filter once and the Employee rows once, then splits
    /// them per employee in memory with DataTable.Select. An employee gets a row only when both an
    /// employee record and at least one log row exist. The DayN columns are filled by position in
    /// that employee's log rows: the day name, then either the present and total shift counts or an
    /// off or leave code.
    /// </summary>
    public MultiShiftWeeklyAttendance_PresentCountDataTable LoadMultiShiftWeeklyAttendance_PresentCount(string MultiShiftAttendancelogs_filterExpression, string EmployeesIds)
    {
        MultiShiftWeeklyAttendance_PresentCountDataTable objMultiShiftAttendanceLogsDataTable = new MultiShiftWeeklyAttendance_PresentCountDataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();
        System.Data.DataTable dtMultiShiftAttendancelogs = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs_AttClaculation", MultiShiftAttendancelogs_filterExpression, "", "");
        System.Data.DataTable dtEmployee = objDataGridManagement.getDataGridRecordsWithMaxRecords("Employee", "EmployeeId in (" + EmployeesIds + ")", 0, "", "");

        MultiShiftManagement objMultiMgnt = new MultiShiftManagement();
        // The value read here is replaced for each employee at the top of the loop.
        int MShiftCount = objMultiMgnt.GetMultiShiftCount();
        double ProgressBarValue = 0.00;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";

        foreach (string EmployeeId in EmployeesIds.Split(new char[] { ',' }))
        {
            // Empty entries from the split are skipped, such as those from a doubled comma, but
            // they still count toward the progress percentage below.
            if (EmployeeId != "")
            {
                MShiftCount = objMultiMgnt.GetMultiShiftCountByEmployeeId(Convert.ToInt32(EmployeeId));
                DataRow drEmployee = dtEmployee.Select("EmployeeId=" + EmployeeId).FirstOrDefault();
                MultiShiftWeeklyAttendance_PresentCountRow dr = objMultiShiftAttendanceLogsDataTable.NewMultiShiftWeeklyAttendance_PresentCountRow();
                // A row's position in this array, not its date, decides which DayN column it
                // fills. If a day has no log row, every later day moves one column to the left.
                DataRow[] MultiShiftAttendanceLogsRows = dtMultiShiftAttendancelogs.Select("EmployeeId=" + EmployeeId);

                if (drEmployee != null && MultiShiftAttendanceLogsRows.Length > 0)
                {

                    dr.EmployeeCode = drEmployee["EmployeeCode"].ToString();
                    dr.EmployeeName = drEmployee["EmployeeName"].ToString();
                    dr.Designation = drEmployee["Designation"].ToString();
                    dr.EmployementType = drEmployee["EmployementType"].ToString();
                    dr.Location = drEmployee["Location"].ToString();
                    dr.Grade = drEmployee["Grade"].ToString();
                    dr.Team = drEmployee["Team"].ToString();
                    dr.CategorySName = "";
                    dr.CompanyFName = drEmployee["CompanyFName"].ToString();
                    dr.DepartmentSName = drEmployee["DepartmentSName"].ToString();
                    double TotalWeekPresentCount = 0;
                    double TotalWeekCount = 0;

                    // By the weekly validation this value is at most 6, giving the columns Day1 to
                    // Day7.
                    int TotalDays = System.Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value.Date, dtp_ToDate.SelectedDate.Value.Date));

                    for (int eachday = 0; eachday <= TotalDays; eachday++)
                    {
                        // The loop stops as soon as the employee has fewer log rows than days in
                        // the range.
                        if (eachday >= MultiShiftAttendanceLogsRows.Length)
                            break;
                        double PresentCount = 0;
                        double TotalCount = 0;
                        bool ExemptFromPresentCalulation = false;
                        string LeaveType = "";
                        string SpecialOff = "";
                        // The day column holds the weekday name, for example "Monday".
                        dr["Day" + (eachday + 1).ToString()] = System.Convert.ToDateTime(MultiShiftAttendanceLogsRows[eachday]["AttendanceDate"]).ToString("dddd");


                        // The checks run in the order weekly off, special off, holiday, leave, and
                        // a later match overwrites SpecialOff. For example, a day that is both a
                        // holiday and a leave day shows the leave type, not "HO".
                        if (MultiShiftAttendanceLogsRows[eachday]["WeeklyOff"].ToString() == "1")
                        {
                            ExemptFromPresentCalulation = true;
                            SpecialOff = "WO";
                        }

                        if (MultiShiftAttendanceLogsRows[eachday]["IsonSpecialOff"].ToString() == "1")
                        {
                            ExemptFromPresentCalulation = true;
                            SpecialOff = "OD";
                        }
                        if (MultiShiftAttendanceLogsRows[eachday]["Holiday"].ToString() == "1")
                        {
                            ExemptFromPresentCalulation = true;
                            SpecialOff = "HO";
                        }
                        if (MultiShiftAttendanceLogsRows[eachday]["IsOnLeave"].ToString() == "1")
                        {
                            ExemptFromPresentCalulation = true;
                            LeaveType = MultiShiftAttendanceLogsRows[eachday]["LeaveType"].ToString();
                            SpecialOff = LeaveType;
                        }



                        if (!ExemptFromPresentCalulation)
                        {

                            // Counts "P" statuses across shifts 1 to MShiftCount. TotalCount is
                            // set inside the loop, so it stays 0 when the employee has no shifts.
                            // For example, 3 shifts with statuses P, P, A gives 2 present out of
                            // 3.
                            for (int j = 1; j <= MShiftCount; j++)

                            {
                                if (MultiShiftAttendanceLogsRows[eachday]["MultiShift" + j + "StatusCode"].ToString() == "P")
                                {
                                    PresentCount += 1;
                                }

                                TotalCount = MShiftCount;

                            }
                        }
                        // An exempt day shows its code in both columns and adds zero to both
                        // weekly totals.
                        if (!ExemptFromPresentCalulation)
                        {
                            dr["Day" + (eachday + 1) + "" + "PresentCount"] = PresentCount.ToString();
                            dr["Day" + (eachday + 1) + "" + "TotalCount"] = TotalCount.ToString();
                        }
                        else
                        {

                            dr["Day" + (eachday + 1) + "" + "PresentCount"] = SpecialOff;
                            dr["Day" + (eachday + 1) + "" + "TotalCount"] = SpecialOff;
                        }


                        // The totals cover only non-exempt days. For example, seven days with two
                        // weekly offs and 3 shifts a day give a TotalWeekCount of 15.
                        TotalWeekPresentCount = TotalWeekPresentCount + PresentCount;
                        TotalWeekCount = TotalWeekCount + TotalCount;

                        // The totals are written on every pass, so after the last pass they hold
                        // the final sums.
                        dr.TotalWeekPresentCount = TotalWeekPresentCount.ToString();
                        dr.TotalWeekCount = TotalWeekCount.ToString();
                    }
                    objMultiShiftAttendanceLogsDataTable.AddMultiShiftWeeklyAttendance_PresentCountRow(dr);

                }
            }

            // The percentage is counted over every entry of the split, empty entries included. For
            // example, with 4 ids, the second one brings it to 50, and TimeEstimated becomes (100
            // - 50) × 100 = 5000.
            ProgressBarValue = ProgressBarValue + 1;
            int percentCompleteProg = (int)(ProgressBarValue / EmployeesIds.Split(new char[] { ',' }).Length * 100);
            progress.SecondaryPercent = percentCompleteProg;

            progress.CurrentOperationText = "Collecting Report Data.." + percentCompleteProg.ToString() + " %";
            progress.TimeEstimated = (100 - percentCompleteProg) * 100;
        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;
        return objMultiShiftAttendanceLogsDataTable;
    }

    /// <summary>
    /// Works like the weekly loader with four differences. It resolves the employee ids again from
    /// the filter controls, and reads only the MultiShiftAttendanceLogs source. It also takes each
    /// employee's details from the first log row, so an employee without logs is left out. Each day
    /// is labelled dd-MMM and fills DayNPresentCount and DayNTotal, and the sums go to the month
    /// totals.
    /// </summary>
    public MultiShiftMonthlyAttendance_PresentCountDataTable LoadMultiShiftMonthlyAttendance_PresentCountDataTable(string MultiShiftAttendancelogs_filterExpression)
    {
        MultiShiftMonthlyAttendance_PresentCountDataTable objMultiShiftAttendanceLogsDataTable = new MultiShiftMonthlyAttendance_PresentCountDataTable();
        // The ids are resolved again from the same controls the caller used to build the filter
        // expression, so both lists match within one request.
        string[] EmployeesAndDepartmentIds = GetEmployeesIdsDepartmentIdsforMultishift();
        string EmployeesIds = EmployeesAndDepartmentIds[0];
        DataGridManagement objDataGridManagement = new DataGridManagement();
        System.Data.DataTable dtMultiShiftAttendancelogs = objDataGridManagement.getDataGridRecords("MultiShiftAttendanceLogs", MultiShiftAttendancelogs_filterExpression, "", "");


        MultiShiftManagement objMultiMgnt = new MultiShiftManagement();
        int MShiftCount = objMultiMgnt.GetMultiShiftCount();
        double ProgressBarValue = 0.00;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";

        foreach (string EmployeeId in EmployeesIds.Split(new char[] { ',' }))
        {
            if (EmployeeId != "")
            {
                MShiftCount = objMultiMgnt.GetMultiShiftCountByEmployeeId(Convert.ToInt32(EmployeeId));
                MultiShiftMonthlyAttendance_PresentCountRow dr = objMultiShiftAttendanceLogsDataTable.NewMultiShiftMonthlyAttendance_PresentCountRow();

                DataRow[] MultiShiftAttendanceLogsRows = dtMultiShiftAttendancelogs.Select("EmployeeId=" + EmployeeId);

                if (MultiShiftAttendanceLogsRows.Length > 0)
                {
                    dr.EmployeeCode = MultiShiftAttendanceLogsRows[0]["EmployeeCode"].ToString();
                    dr.EmployeeName = MultiShiftAttendanceLogsRows[0]["EmployeeName"].ToString();
                    dr.Designation = MultiShiftAttendanceLogsRows[0]["Designation"].ToString();
                    dr.EmployementType = MultiShiftAttendanceLogsRows[0]["EmployementType"].ToString();
                    dr.Location = MultiShiftAttendanceLogsRows[0]["Location"].ToString();
                    dr.Grade = MultiShiftAttendanceLogsRows[0]["Grade"].ToString();
                    dr.Team = MultiShiftAttendanceLogsRows[0]["Team"].ToString();
                    dr.CategorySName = "";
                    dr.CompanyFName = MultiShiftAttendanceLogsRows[0]["CompanyFName"].ToString();
                    dr.DepartmentSName = MultiShiftAttendanceLogsRows[0]["DepartmentSName"].ToString();
                    double TotalWeekPresentCount = 0;
                    double TotalWeekCount = 0;

                    // By the monthly validation this value is at most 30, giving the columns Day1
                    // to Day31.
                    int TotalDays = System.Convert.ToInt32(CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value.Date, dtp_ToDate.SelectedDate.Value.Date));
                    for (int eachday = 0; eachday <= TotalDays; eachday++)
                    {
                        // Days past the employee's last log row are skipped rather than ending the
                        // loop. As in the weekly loader, columns are filled by row position, not
                        // by date.
                        if (eachday < MultiShiftAttendanceLogsRows.Length)
                        {
                            double PresentCount = 0;
                            double TotalCount = 0;
                            bool ExemptFromPresentCalulation = false;
                            string LeaveType = "";
                            string SpecialOff = "";
                            // The day column holds a label such as "05-Mar", taken from the log
                            // row at this position.
                            dr["Day" + (eachday + 1).ToString()] = System.Convert.ToDateTime(MultiShiftAttendanceLogsRows[eachday]["AttendanceDate"]).ToString("dd-MMM");


                            if (MultiShiftAttendanceLogsRows[eachday]["WeeklyOff"].ToString() == "1")
                            { ExemptFromPresentCalulation = true;
                              SpecialOff = "WO";
                            }

                            if (MultiShiftAttendanceLogsRows[eachday]["IsonSpecialOff"].ToString() == "1")
                            { ExemptFromPresentCalulation = true;
                              SpecialOff = "OD";
                            }
                            if (MultiShiftAttendanceLogsRows[eachday]["Holiday"].ToString() == "1")
                            { ExemptFromPresentCalulation = true;
                               SpecialOff = "HO";
                            }
                            if (MultiShiftAttendanceLogsRows[eachday]["IsOnLeave"].ToString() == "1")
                            { ExemptFromPresentCalulation = true; 
                            LeaveType= MultiShiftAttendanceLogsRows[eachday]["LeaveType"].ToString();
                            SpecialOff = LeaveType;
                            }



                            // As in the weekly loader, exempt days are not counted. A normal day
                            // counts its "P" statuses out of the employee's shift count.
                            if (!ExemptFromPresentCalulation)
                            {
                                for (int j = 1; j <= MShiftCount; j++)
                                {
                                    if (MultiShiftAttendanceLogsRows[eachday]["MultiShift" + j + "StatusCode"].ToString() == "P")
                                    {
                                        PresentCount += 1;
                                    }

                                    TotalCount = MShiftCount;

                                }
                            }
                            if (!ExemptFromPresentCalulation)
                            {
                                dr["Day" + (eachday + 1) + "" + "PresentCount"] = PresentCount.ToString();
                                // The monthly per-day total columns end in "Total", while the
                                // weekly ones end in "TotalCount".
                                dr["Day" + (eachday + 1) + "" + "Total"] = TotalCount.ToString();
                            }
                            else
                            {

                                dr["Day" + (eachday + 1) + "" + "PresentCount"] = SpecialOff;
                                dr["Day" + (eachday + 1) + "" + "Total"] = SpecialOff;
                            }


                            TotalWeekPresentCount = TotalWeekPresentCount + PresentCount;
                            TotalWeekCount = TotalWeekCount + TotalCount;

                        }
                        // The month totals are assigned on every pass, including skipped days, so
                        // the values left after the loop are the full sums over the counted days.
                        dr.TotalMonthPresentCount = TotalWeekPresentCount.ToString();
                        dr.TotalMonthCount = TotalWeekCount.ToString();


                    }

                    objMultiShiftAttendanceLogsDataTable.AddMultiShiftMonthlyAttendance_PresentCountRow(dr);

                }
            }

            // Progress is computed the same way as in the weekly loader: the share of split
            // entries done, and a time estimate of (100 - percent) × 100.
            ProgressBarValue = ProgressBarValue + 1;
            int percentCompleteProg = (int)(ProgressBarValue / EmployeesIds.Split(new char[] { ',' }).Length * 100);
            progress.SecondaryPercent = percentCompleteProg;

            progress.CurrentOperationText = "Collecting Report Data.." + percentCompleteProg.ToString() + " %";
            progress.TimeEstimated = (100 - percentCompleteProg) * 100;
        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        RadProgressContext.Current.OperationComplete = true;
        return objMultiShiftAttendanceLogsDataTable;

    }

    

    # endregion

    /// <summary>
    /// Joins one clause per checked filter group, each ending in "and ". The user's company
    /// restriction is added, the trailing "and" is cut off, and EmployeeManagement fills the
    /// employee and department id lists by reference. A single trailing comma is then removed from
    /// each list. Index 0 holds the employee ids and index 1 the department ids.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIdsforMultishift()
    {
        // Table : 0 - EmployeesIds
        // Table : 1 - DepartmentIds

        string[] EmployeesAndDepartmentIds = new string[3];
        string filterExpression = "";
        string EmployeesIds = "";
        string DepartmentIds = "";

        if (chk_FilterEmployee.Checked == true)
        {
            // The employee group is wrapped in parentheses and closed with "EmployeeId>0", so it
            // is never empty. For example, an exact code A12 and no other filters gives "(
            // EmployeeCode='A12' and  EmployeeId>0) and ".
            filterExpression = "(";



            if (txt_EmployeeCode.Text.Trim() != "")
            {
                // When exact matching is ticked, the code must match exactly. Otherwise a like
                // '%…%' pattern matches the text anywhere in the code.
                if (chk_IsExcat.Checked == true)
                {
                    filterExpression = filterExpression + " EmployeeCode='" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    filterExpression = filterExpression + " EmployeeCode like '%" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }

            if (txt_EmployeeName.Text.Trim() != "")
            {
                filterExpression = filterExpression + " EmployeeName like '%" + EscapeSqlText(txt_EmployeeName.Text.Trim()) + "%' and ";
            }

            // A category value of 0 means no filter. The selected value must parse as an integer,
            // or this line throws.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                filterExpression = filterExpression + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }

            // An item text of "All" means no filter. The clause itself uses the control's Text,
            // with quotes doubled.
            if (drp_Designation.SelectedItem.Text != "All")
            {
                filterExpression = filterExpression + " Designation='" + EscapeSqlText(drp_Designation.Text) + "' and ";
            }

            if (drp_Location.SelectedItem.Text != "All")
            {
                filterExpression = filterExpression + " Location='" + EscapeSqlText(drp_Location.Text) + "' and ";
            }

            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                filterExpression = filterExpression + " EmployementType='" + EscapeSqlText(drp_EmploymentType.Text) + "' and ";
            }

            filterExpression += " EmployeeId>0) and ";


        }

        if (chk_IsFilterDepartment.Checked == true)
        {
            filterExpression += "DepartmentId in (";
            // KeepIdList keeps only digits and commas, and the trailing "0)" closes the list even
            // when the value is empty or ends in a comma. For example, "3,7," becomes
            // "DepartmentId in (3,7,0) and ", and an empty value becomes "in (0)".
            filterExpression += KeepIdList(hdn_Departments.Value);
            filterExpression += "0) and ";
        }

        SystemUser objSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
        if (chk_IsFilterCompany.Checked == true)
        {
            filterExpression += "CompanyId in (";
            filterExpression += KeepIdList(hdn_Companies.Value);
            filterExpression += "0) and ";
        }

        // Users who are not admins and have a company list are limited to those companies. This
        // applies even when the company filter box is unticked, and the list from the session is
        // inserted as it is.
        if ((!Convert.ToBoolean(objSystemUser.IsAdmin) && (objSystemUser.strCompanyIds != "")))
        {

            filterExpression = filterExpression + " (CompanyId in (" + objSystemUser.strCompanyIds + ")) and ";

        }

        // The text is cut from its last "and". For example, "... EmployeeId>0) and " becomes "...
        // EmployeeId>0) ". With no filters the expression stays empty and is passed on as it is.
        if ((filterExpression != "") && filterExpression.EndsWith("and "))
        {
            filterExpression = filterExpression.Remove(filterExpression.LastIndexOf("and"));
        }


        EmployeeManagement empManagement = new EmployeeManagement();
        empManagement.GetEmployeeIdsDepartmentIds_MultiShift(filterExpression, ref EmployeesIds, ref DepartmentIds);


        // Only one trailing comma is removed from each list. An empty list stays empty, and the
        // generate handler then reports that no employee exists.
        if ((DepartmentIds != "") && DepartmentIds.EndsWith(","))
        {
            DepartmentIds = DepartmentIds.Remove(DepartmentIds.LastIndexOf(","));
        }

        if ((EmployeesIds != "") && EmployeesIds.EndsWith(","))
        {
            EmployeesIds = EmployeesIds.Remove(EmployeesIds.LastIndexOf(","));
        }

        EmployeesAndDepartmentIds[0] = EmployeesIds;
        EmployeesAndDepartmentIds[1] = DepartmentIds;

        return EmployeesAndDepartmentIds;
    }

    /// <summary>
    /// Doubles each single quote, so O'Neil becomes O''Neil inside a quoted literal. A null value
    /// becomes an empty string.
    /// </summary>
    private static string EscapeSqlText(string value)
    {
        return (value ?? "").Replace("'", "''");
    }

    /// <summary>
    /// Keeps only the characters 0 to 9 and commas, in their order. For example, "12, 5;x" becomes
    /// "12,5" and null becomes "".
    /// </summary>
    private static string KeepIdList(string value)
    {
        return new string((value ?? "").Where(ch => (ch >= '0' && ch <= '9') || ch == ',').ToArray());
    }

    /// <summary>
    /// Builds a start of 00:00 on the From date and an end of 23:59 on the To date. It creates one
    /// CalculateAttendance_MultiShift for the whole range and id lists, then calls
    /// CalculateEmployeeAttendance for each non-empty employee id in turn. The primary progress is
    /// set to 100% at once, and the secondary percent tracks employees.
    /// </summary>
    public void CalculateAttendance()
    {
        string[] EmployeesAndDepartmentIds = GetEmployeesIdsDepartmentIdsforMultishift();
        string EmployeesIds = EmployeesAndDepartmentIds[0];
        string DepartmentIds = EmployeesAndDepartmentIds[1];

        string StartDate;
        string EndDate;

        StartDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        EndDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";

        CalculateAttendance_MultiShift objCalcAtt = new CalculateAttendance_MultiShift(StartDate, EndDate, DepartmentIds, EmployeesIds);
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;
        double ProgressBarValue = 0.00;
        foreach (string _EmployeeIds in EmployeesIds.Split(new char[] { ',' }))
        {
            DateTime Dt = Convert.ToDateTime(StartDate);
            DateTime Dt1 = Convert.ToDateTime(EndDate);
            if (_EmployeeIds != "")
            {
                // If the browser has disconnected, Response.End stops the request, and the
                // remaining employees are not recalculated.
                if (Response.IsClientConnected == false)
                {
                    Response.End();
                    break;
                }
                objCalcAtt.CalculateEmployeeAttendance(StartDate, EndDate, _EmployeeIds);
            }

            Dt = Dt.AddDays(1);
            ProgressBarValue = ProgressBarValue + 1;
            int percentCompleteProg = (int)((ProgressBarValue / EmployeesIds.Split(new char[] { ',' }).Length) * 100);
            progress.SecondaryPercent = percentCompleteProg;

            progress.CurrentOperationText = "Calculating Attendance.." + percentCompleteProg.ToString() + " %";
            progress.TimeEstimated = (100 - percentCompleteProg) * 100;
        }
        // Completion is signalled once, after every employee has been processed.
        progress.OperationComplete = true;

    }

    /// <summary>
    /// Fills the company list from the session user's company ids, as do the loaders for
    /// departments and the combo boxes below. Each one requires a session user and throws without
    /// one.
    /// </summary>
    private void LoadCompany()
    {
        ListManagement objlist = new ListManagement();

        objlist.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadDepartment()
    {
        ListManagement objlist = new ListManagement();
        objlist.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    /// <summary>
    /// The category, employment type, designation and location combos are filled the same way. The
    /// filter builder treats a category value of 0, and an item text of "All" in the other three,
    /// as no filter.
    /// </summary>
    private void LoadCategory()
    {
        ListManagement objlist = new ListManagement();
        objlist.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmploymentType()
    {
        ListManagement objlist = new ListManagement();
        objlist.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);

    }

    private void LoadDesignation()
    {
        ListManagement objlist = new ListManagement();
        objlist.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);

    }

    private void LoadEmployeeLocation()
    {
        ListManagement objlist = new ListManagement();
        objlist.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    /// <summary>
    /// Shows the message in lbl_Message on the returned page; no script alert is raised. The text
    /// stays until another message replaces it.
    /// </summary>
    private void MessageBox(string str)
    {
        Label Lbl_Message_from_viewerPageLoad = (Label)lbl_Message;

        Lbl_Message_from_viewerPageLoad.Text = str;

    }

    /// <summary>
    /// Registers a script through ScriptManager that runs on the client application's load event.
    /// It finds MonthlyDialog by its ClientID and closes it, then removes its own handler so it
    /// runs only once.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {

        string script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";


        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }
}
