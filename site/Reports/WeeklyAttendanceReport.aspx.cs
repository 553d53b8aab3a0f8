/*
 * Builds a weekly attendance report. On first load it fills the filter controls and captions. On
 * Generate it resolves the filtered employee ids, may recalculate the month's attendance, loads
 * the logs for one slice of the chosen month and folds them into one WorkDuration row per
 * employee, with per-day cells and totals. Department and report-wide duration totals are then
 * written onto every row, and the sorted rows, a header row and caption parameters are placed on
 * GlobalReportViewerClass before a popup to ReportViewer.aspx is opened. Minute totals stay as
 * whole-number strings until the department and report sums have read them, and only then become
 * hh:mm text.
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
using Microsoft.Reporting.WebForms;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.IO;


public partial class Reports_WeeklyAttendanceReport : System.Web.UI.Page
{
    /// <summary>
    /// Taken once when the page object is built. The generate loop and CalculateAttendance both
    /// write their percentages, texts and completion flag into this one instance.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;

    #region Page Load Event
    /// <summary>
    /// Only the first request fills the lists and captions. Postbacks skip this, so the loaders do
    /// not reset what the user has picked.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            LoadGroupBy();
            SetLableText();
            // Defaults the picker to day 1 of the current month. A run on the 17th selects the
            // 1st, which also passes the not-in-future check in Generate.
            RadMonthYearPicker1.SelectedDate = Convert.ToDateTime(System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month.ToString() + "-01");
            // Disabling the button in the browser stops double clicks, but a disabled button is
            // not posted. The script therefore fires the button's own postback reference so that
            // btn_Generate_OnClick still runs.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + this.ClientScript.GetPostBackEventReference(this.btn_Generate, null) + ";");
        }
    }
    #endregion
    #region SetLableText Funtion
    /// <summary>
    /// Captions come from appSettings keys so that site wording for employee, category, company and
    /// so on replaces fixed text. A missing key leaves that part of the caption empty, e.g. just
    /// "Filter ".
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
        chk_FilterEmployee.Text = "Filter " + ConfigurationManager.AppSettings["EmployeeCustomText"];
    }
    #endregion

    #region btn_Generate_OnClick Event
    /// <summary>
    /// Validates the choices, may recalculate, fetches the week's logs, builds one WorkDuration row
    /// per employee, adds department and report totals, then hands everything to the viewer popup.
    /// Each failed check writes to lbl_Message and returns.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        DataGridManagement objDataGridManagement = new DataGridManagement();
        Attendance.WorkDurationDataTable obDurationDataTable = new Attendance.WorkDurationDataTable();
        DataTable dtAttendanceRecors;
        ralroNor.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;
        // Element 0 is the comma-separated employee id list. Elements 1 and 2 hold department ids
        // and a message, which only CalculateAttendance passes on.
        string[] arrGetEmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();

        string EmployeeIds = arrGetEmployeesIdsDepartmentIds[0];

        if (this.RadMonthYearPicker1.SelectedDate == null)
        {
            MessageBox("Please Select Month.");
            return;
        }
        // An empty list means the filters matched no employee, so no query is made.
        if (EmployeeIds == "" || EmployeeIds == null)
        {
            MessageBox("No Employee exists.");
            return;
        }
        // Whole dates are compared. Because the picker holds the first of a month, the current
        // month always passes.
        if (RadMonthYearPicker1.SelectedDate.Value.Date > System.DateTime.Now.Date)
        {
            MessageBox("Month should not be greater than Current Date.");
            return;
        }
        // Recalculation covers the whole selected month, not just the chosen week. It runs before
        // the week choice is checked, so a rejected fifth week still recalculates.
        if (this.chk_IsRecalculateAttendance.Checked == true)
            CalculateAttendance();

        // The defaults equal week 1, so a drp_week value outside 1 to 5 yields days 1 to 7.
        string beginDay = "1";
        string endDay = "7";

        if (drp_week.SelectedValue == "1")
        {
            beginDay = "1";
            endDay = "7";
        }
        else if (drp_week.SelectedValue == "2")
        {
            beginDay = "8";
            endDay = "14";
        }
        else if (drp_week.SelectedValue == "3")
        {
            beginDay = "15";
            endDay = "21";
        }
        else if (drp_week.SelectedValue == "4")
        {
            beginDay = "22";
            endDay = "28";
        }
        else if (drp_week.SelectedValue == "5")
        {
            // Week 5 is whatever follows day 28: a 31-day month gives days 29 to 31 and a 30-day
            // month 29 to 30. A 28-day February has no fifth week and is rejected here.
            if (System.DateTime.DaysInMonth(RadMonthYearPicker1.SelectedDate.Value.Year, RadMonthYearPicker1.SelectedDate.Value.Month) < 29)
            {
                MessageBox("Selected week does not exist in this month.");
                return;
            }
            beginDay = "29";
            endDay = System.DateTime.DaysInMonth(RadMonthYearPicker1.SelectedDate.Value.Year, RadMonthYearPicker1.SelectedDate.Value.Month).ToString();
        }

        // Builds "yyyy-MM-d" text and parses it back into dates. Week 3, for example, runs from
        // the 15th to the 21st of the picked month.
        DateTime StartDate = Convert.ToDateTime(RadMonthYearPicker1.SelectedDate.Value.ToString("yyyy-MM") + "-" + beginDay);
        DateTime EndDate = Convert.ToDateTime(RadMonthYearPicker1.SelectedDate.Value.ToString("yyyy-MM") + "-" + endDay);

        // Clears every shared report field before new values are set. Nothing from an earlier run,
        // including ReportDataSource3, which this page never assigns, reaches the viewer.
        NullifiedGlobalReportParameters();
        // Limits the logs to the resolved employee ids and the inclusive date range, written as
        // hash-delimited date literals. Rows are ordered by employee, then by date.
        string strWhere = "Employees.EmployeeId in(" + EmployeeIds + ") and AttendanceDate between #" + StartDate.ToString("yyyy-MM-dd") + "# and #" + EndDate.ToString("yyyy-MM-dd") + " # order by AttendanceLogs.EmployeeId,AttendanceDate";
        dtAttendanceRecors = objDataGridManagement.getDataGridRecords("AttendanceLogs", strWhere, StartDate.ToString("yyyy-MM-dd"), EndDate.ToString("yyyy-MM-dd"));
        dtAttendanceRecors.Select("", "EmployeeName");
        // Stops when none of the selected employees has a log in the week.
        if (dtAttendanceRecors.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists.");
            return;
        }

        // j is the day slot handed to ArrangeWorkduration and restarts at 1 for each employee. The
        // first log row fills Day1, the next Day2, and so on.
        int j = 1;

        double progressItem = 0;

        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";

        // Walks the id list in its own order. An id with no logs in the range gets no report row,
        // because the row below is only added inside the length check.
        foreach (string strEmpid in EmployeeIds.Split(','))
        {
            if (strEmpid != "")
            {
                j = 1;
                Attendance.WorkDurationRow objWorkDurationRow = obDurationDataTable.NewWorkDurationRow();
                DataRow[] objAttendanceLogsDataRow1 = dtAttendanceRecors.Select("EmployeeId=" + strEmpid);
                if (objAttendanceLogsDataRow1.Length > 0)
                {
                    // Per-employee counters. Day counts are doubles because Present, Absent and
                    // LeaveStatus are read as doubles, and leave codes include quarter, half and
                    // three-quarter forms.
                    double TotalPresent = 0;
                    double TotalAbsent = 0;
                    double TotalHoliday = 0;
                    double TotalHolidayPresent = 0;
                    double TotalWeeklyOff = 0;
                    double TotalWeeklyOffPresent = 0;
                    double TotalLeavePL = 0;
                    double TotalLeaveCL = 0;
                    double TotalLeaveSL = 0;
                    double TotalLeaveOther = 0;

                    double TotalWork = 0;
                    double TotalMortWork = 0;

                    // Identity and grouping fields are taken from the employee's first log row
                    // only.
                    objWorkDurationRow.EmployeeCode = objAttendanceLogsDataRow1[0]["EmployeeCode"].ToString();
                    objWorkDurationRow.EmployeeCode = objAttendanceLogsDataRow1[0]["EmployeeCode"].ToString();
                    objWorkDurationRow.StringCode = objAttendanceLogsDataRow1[0]["StringCode"].ToString();
                    // A NumericCode that cannot be converted becomes 0. It then sorts ahead of
                    // positive codes within its StringCode when the view is ordered.
                    try
                    {
                        objWorkDurationRow.NumericCode = Convert.ToInt64(objAttendanceLogsDataRow1[0]["NumericCode"]);
                    }
                    catch (Exception)
                    {
                        objWorkDurationRow.NumericCode = 0;
                    }

                    objWorkDurationRow.EmployeeName = objAttendanceLogsDataRow1[0]["EmployeeName"].ToString();
                    objWorkDurationRow.Designation = objAttendanceLogsDataRow1[0]["Designation"].ToString();
                    objWorkDurationRow.EmployementType = objAttendanceLogsDataRow1[0]["EmployementType"].ToString();
                    objWorkDurationRow.Location = objAttendanceLogsDataRow1[0]["Location"].ToString();
                    objWorkDurationRow.Grade = objAttendanceLogsDataRow1[0]["Grade"].ToString();
                    objWorkDurationRow.Team = objAttendanceLogsDataRow1[0]["Team"].ToString();
                    objWorkDurationRow.CategorySName = objAttendanceLogsDataRow1[0]["CategorySName"].ToString();
                    objWorkDurationRow.CompanyFName = objAttendanceLogsDataRow1[0]["CompanyFName"].ToString();
                    objWorkDurationRow.CompanySName = objAttendanceLogsDataRow1[0]["CompanySName"].ToString();
                    objWorkDurationRow.DepartmentSName = objAttendanceLogsDataRow1[0]["DepartmentSName"].ToString();
                    // The logo path is a file URI under the application folder, named after the
                    // company short name with a .jpg extension.
                    objWorkDurationRow.CompanyLogo = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + objAttendanceLogsDataRow1[0]["CompanySName"].ToString() + ".jpg";

                    // Falls back to noPhoto.jpg when Employee Photos holds no file named after the
                    // employee code.
                    if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Employee Photos/" + objAttendanceLogsDataRow1[0]["EmployeeCode"].ToString() + ".jpg"))
                    {
                        objWorkDurationRow.EmployeePhoto = "file:///" + AppDomain.CurrentDomain.BaseDirectory + "Employee Photos/" + "noPhoto" + ".jpg";
                    }
                    else
                    {
                        objWorkDurationRow.EmployeePhoto = "file:///" + AppDomain.CurrentDomain.BaseDirectory + "Employee Photos/" + objAttendanceLogsDataRow1[0]["EmployeeCode"].ToString() + ".jpg";
                    }

                    // The first three values below are filled by ArrangeWorkduration through ref.
                    // They become the sum of absolute durations, the net minutes over or under the
                    // flexi shift, and the running balance behind each DayNAdjustment cell.
                    double TotalDayAdj = 0;
                    double TotalDayAdjMort = 0;
                    double TotalDayAdjShort = 0;
                    double TotalDayAdjMore = 0;
                    int TotallateDays = 0;
                    int TotalEarlyDays = 0;
                    int differenceHours = 0;

                    foreach (DataRow objAttendanceLogsDataRow in objAttendanceLogsDataRow1)
                    {
                        TotalPresent += Convert.ToDouble(objAttendanceLogsDataRow["Present"]);
                        TotalAbsent += Convert.ToDouble(objAttendanceLogsDataRow["Absent"]);

                        string strStatusCode = objAttendanceLogsDataRow["StatusCode"].ToString();
                        // Leave is tested first, so a day flagged IsOnLeave never counts as H, WO
                        // or HP. PL, CL and SL match the full code such as L(PL) or a fractional
                        // one containing (½PL), and these add LeaveStatus rather than 1.
                        if (Convert.ToBoolean(objAttendanceLogsDataRow["IsOnLeave"]) == true && (strStatusCode == "L(PL)" || strStatusCode.Contains("(¾PL)") || strStatusCode.Contains("(½PL)") || strStatusCode.Contains("(¼PL)")) == true)
                        {
                            TotalLeavePL += Convert.ToDouble(objAttendanceLogsDataRow["LeaveStatus"]);
                        }
                        else if (Convert.ToBoolean(objAttendanceLogsDataRow["IsOnLeave"]) == true && (strStatusCode == "L(CL)" || strStatusCode.Contains("(¾CL)") || strStatusCode.Contains("(½CL)") || strStatusCode.Contains("(¼CL)")) == true)
                        {
                            TotalLeaveCL += Convert.ToDouble(objAttendanceLogsDataRow["LeaveStatus"]);
                        }
                        else if (Convert.ToBoolean(objAttendanceLogsDataRow["IsOnLeave"]) == true && (strStatusCode == "L(SL)" || strStatusCode.Contains("(¾SL)") || strStatusCode.Contains("(½SL)") || strStatusCode.Contains("(¼SL)")) == true)
                        {
                            TotalLeaveSL += Convert.ToDouble(objAttendanceLogsDataRow["LeaveStatus"]);
                        }
                        else if (Convert.ToBoolean(objAttendanceLogsDataRow["IsOnLeave"]) == true)
                        {
                            // Leave whose status code matches none of PL, CL or SL falls into the
                            // other-leave bucket.
                            TotalLeaveOther += Convert.ToDouble(objAttendanceLogsDataRow["LeaveStatus"]);
                        }
                        else if (strStatusCode == "H")
                        {
                            TotalHoliday += 1;
                        }
                        else if (strStatusCode == "WO")
                        {
                            TotalWeeklyOff += 1;
                        }
                        else if (strStatusCode == "HP")
                        {
                            TotalHolidayPresent += 1;
                        }
                        else if (Convert.ToBoolean(objAttendanceLogsDataRow["WeeklyOff"]) == true)
                        {
                            // Only a day flagged WeeklyOff whose status is not leave, H, WO or HP
                            // reaches here. It adds the day's Present value as presence on a
                            // weekly off.
                            TotalWeeklyOffPresent += Convert.ToDouble(objAttendanceLogsDataRow["Present"]);
                        }

                        // These sums run over every row whatever its status. Duration and OverTime
                        // feed the summary text, and LateBy and EarlyBy supply both their minutes
                        // and a count of days where they exceed zero.
                        TotalWork += Convert.ToInt32(objAttendanceLogsDataRow["Duration"]);
                        TotalMortWork += Convert.ToInt32(objAttendanceLogsDataRow["OverTime"]);
                        TotalDayAdj += Convert.ToInt32(objAttendanceLogsDataRow["LateBy"]);
                        TotalDayAdjMort += Convert.ToInt32(objAttendanceLogsDataRow["EarlyBy"]);
                        if (Convert.ToInt32(objAttendanceLogsDataRow["LateBy"]) > 0)
                            TotallateDays += 1;
                        if (Convert.ToInt32(objAttendanceLogsDataRow["EarlyBy"]) > 0)
                            TotalEarlyDays += 1;
                        // Fills this slot's DayN cells and updates the three ref totals.
                        ArrangeWorkduration(j.ToString(), objAttendanceLogsDataRow, objWorkDurationRow, ref TotalDayAdjShort, ref TotalDayAdjMore, ref differenceHours);
                        j += 1;
                    }
                    // Stored as minute strings with no decimal part, since only integers were
                    // summed. The department and report loops below parse them back with
                    // Convert.ToInt32 before they are formatted.
                    objWorkDurationRow.EmployeeTotalWeekDuration = TotalDayAdjShort.ToString();
                    objWorkDurationRow.EmployeeTotalMoreWeekDuration = TotalDayAdjMore.ToString();



                    objWorkDurationRow.PresentCount = TotalPresent.ToString();
                    objWorkDurationRow.AbsentCount = TotalAbsent.ToString();
                    objWorkDurationRow.HolidayCount = TotalHoliday.ToString();
                    objWorkDurationRow.HolidayPresentCount = TotalHolidayPresent.ToString();
                    objWorkDurationRow.WeeklyOffCount = TotalWeeklyOff.ToString();
                    objWorkDurationRow.WeeklyOffPresentCount = TotalWeeklyOffPresent.ToString();
                    objWorkDurationRow.PLLeaveCount = TotalLeavePL.ToString();
                    objWorkDurationRow.CLLeaveCount = TotalLeaveCL.ToString();
                    objWorkDurationRow.SLLeaveCount = TotalLeaveSL.ToString();
                    objWorkDurationRow.OtherLeaveCount = TotalLeaveOther.ToString();
                    // Total leave is the sum of the four buckets, so 0.5 PL plus 1 SL gives 1.5.
                    objWorkDurationRow.TotalLeaveCount = (TotalLeavePL + TotalLeaveCL + TotalLeaveSL + TotalLeaveOther).ToString();
                    // One-line summary for the row. Minute figures pass through
                    // ConvertMinuteToProperFormat, so 75 minutes of overtime reads "1:15".
                    objWorkDurationRow.Descriptions = "Total Duration: " + ConvertMinuteToProperFormat(TotalWork) + " Hrs Total OT: " + ConvertMinuteToProperFormat(TotalMortWork) + " Hrs.  Present: " + TotalPresent.ToString() + " Absent: " + TotalAbsent.ToString() + " WeeklyOff: " + TotalWeeklyOff.ToString() + " Holidays: " + TotalHoliday.ToString() + " Leaves Taken: " + objWorkDurationRow.TotalLeaveCount + " Late By Hrs: " + ConvertMinuteToProperFormat(TotalDayAdj) + " Late By Days: " + TotallateDays.ToString() + " Early By Hrs:" + ConvertMinuteToProperFormat(TotalDayAdjMort) + " Early Going By Days: " + TotalEarlyDays.ToString();

                    obDurationDataTable.AddWorkDurationRow(objWorkDurationRow);

                    progressItem = progressItem + 1;
                    // The percent is built rows over the number of ids in the list, so 3 of 12
                    // gives 25. The time estimate allows 100 for each remaining percent.
                    int percent = (int)((progressItem / (EmployeeIds.Split(',')).Length) * 100);
                    progress.SecondaryPercent = (int)percent;
                    progress.CurrentOperationText = "Collecting Report Data.." + percent.ToString() + " %";
                    progress.TimeEstimated = (100 - percent) * 100;
                }
            }
        }

        DataView objAttendanceLogsDataView = obDurationDataTable.DefaultView;
        // Distinct department short names among the built rows; the loop below makes one pass for
        // each.
        DataTable dtEmployeeList = objAttendanceLogsDataView.ToTable(true, "DepartmentSName");

        foreach (DataRow drEmployees in dtEmployeeList.Rows)
        {
            // Picks this department's rows by placing its name in quotes inside the filter
            // expression.
            DataRow[] drWorkDurationDuration = obDurationDataTable.Select("DepartmentSName='" + drEmployees["DepartmentSName"] + "'");

            // Department totals are summed from the raw minute strings, then written formatted
            // into every row of that department. Rows of 600 and 725 minutes both get "22:05".
            int TotalDuration = 0;
            int TotalMoreDuration = 0;

            foreach (DataRow drWorkDuration in drWorkDurationDuration)
            {
                Attendance.WorkDurationRow objWorkDurationRow1 = (Attendance.WorkDurationRow)drWorkDuration;

                TotalDuration += Convert.ToInt32(objWorkDurationRow1.EmployeeTotalWeekDuration);
                TotalMoreDuration += Convert.ToInt32(objWorkDurationRow1.EmployeeTotalMoreWeekDuration);
            }
            foreach (DataRow drWorkDuration in drWorkDurationDuration)
            {
                Attendance.WorkDurationRow objWorkDurationRow1 = (Attendance.WorkDurationRow)drWorkDuration;

                objWorkDurationRow1.DepartmentTotalWeekDuration = FormatTotalMinutes(TotalDuration);
                objWorkDurationRow1.DepartmentTotalMoreWeekDuration = FormatTotalMinutes(TotalMoreDuration);
            }
            // These totals sum every row in the table, not only this department's. Each pass of
            // the outer loop therefore writes the same report-wide values to all rows.
            int ReportTotalDuration = 0;
            int ReportTotalMoreDuration = 0;

            foreach (Attendance.WorkDurationRow objWorkDurationRow1 in obDurationDataTable.Rows)
            {
                ReportTotalDuration += Convert.ToInt32(objWorkDurationRow1.EmployeeTotalWeekDuration);
                ReportTotalMoreDuration += Convert.ToInt32(objWorkDurationRow1.EmployeeTotalMoreWeekDuration);
            }
            foreach (Attendance.WorkDurationRow objWorkDurationRow1 in obDurationDataTable.Rows)
            {
                objWorkDurationRow1.ReportTotalWeekDuration = FormatTotalMinutes(ReportTotalDuration);
                objWorkDurationRow1.ReportTotalMoreWeekDuration = FormatTotalMinutes(ReportTotalMoreDuration);
            }
        }

        // Only now do employee totals become hh:mm. Doing this earlier would make the
        // Convert.ToInt32 calls above fail on text such as "10:00".
        foreach (Attendance.WorkDurationRow objWorkDurationRow1 in obDurationDataTable.Rows)
        {
            objWorkDurationRow1.EmployeeTotalWeekDuration = FormatTotalMinutes(Convert.ToInt32(objWorkDurationRow1.EmployeeTotalWeekDuration));
            objWorkDurationRow1.EmployeeTotalMoreWeekDuration = FormatTotalMinutes(Convert.ToInt32(objWorkDurationRow1.EmployeeTotalMoreWeekDuration));
        }

        // The report receives the rows sorted by StringCode, then NumericCode.
        DataView dvWorkDuration = new DataView(obDurationDataTable, "", "StringCode,NumericCode", DataViewRowState.CurrentRows);
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        // Marks the progress operation as finished before the report data is handed over.
        RadProgressContext.Current.OperationComplete = true;

        Attendance.ReportHeaderFooterDataTable objReportHeaderFooter = new Attendance.ReportHeaderFooterDataTable();
        Attendance.ReportHeaderFooterRow objReportHeaderFooterRow = objReportHeaderFooter.NewReportHeaderFooterRow();
        objReportHeaderFooterRow.ReportName = "Weekly Status Report (Detailed Work Duration)";
        // The header reads month abbreviation, the week dropdown's text, "Week" and the year.
        // ReportToDate is the last day of the week range.
        objReportHeaderFooterRow.ReportFromDate = this.RadMonthYearPicker1.SelectedDate.Value.ToString("MMM") + " " + drp_week.SelectedItem.Text + " Week " + this.RadMonthYearPicker1.SelectedDate.Value.ToString("yyyy");
        objReportHeaderFooterRow.ReportToDate = EndDate.ToString("dd-MMM-yyyy");
        objReportHeaderFooterRow.LoginName = objSystemUser.LoginName;
        objReportHeaderFooter.AddReportHeaderFooterRow(objReportHeaderFooterRow);

        // The data sources, header row and parameters are set on GlobalReportViewerClass, and the
        // ReportViewer.aspx popup is opened at the end.
        GlobalReportViewerClass.ReportName = "Weekly Status Report (Detailed Work Duration)";
        GlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("WorkDuration", dvWorkDuration);
        GlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", (DataTable)objReportHeaderFooter);

        // drp_GroupBy.Text returns the selected item's value. The report therefore gets fixed
        // values such as "Department Wise", not the configurable caption.
        ReportParameter gRparam = new ReportParameter("RpGroupType", drp_GroupBy.Text);
        GlobalReportViewerClass.objReportParameter = gRparam;
        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        GlobalReportViewerClass.objReportParameterList = null;

        // Column header parameters use the same appSettings keys as the page captions.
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

        this.OpenWindow();
    }
    #endregion

    #region FormatTotalMinutes
    /// <summary>
    /// Formats a signed minute count as hours and minutes, with hours allowed past 24. The sign is
    /// removed, then restored as a prefix: -1505 gives "-25:05" and 45 gives "00:45". Any fraction
    /// of a minute is dropped.
    /// </summary>
    private static string FormatTotalMinutes(double minutes)
    {
        TimeSpan span = TimeSpan.FromMinutes(Math.Abs(minutes));
        return (minutes < 0 ? "-" : "") + ((int)span.TotalHours).ToString("00") + ":" + span.Minutes.ToString("00");
    }
    #endregion

    #region NullifiedGlobalReportParameters
    /// <summary>
    /// Sets every shared report field to null, including ones this page never assigns.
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
    #endregion

    #region Load_GroupBy
    /// <summary>
    /// Each item shows the configured caption plus " Wise" but keeps a fixed English value. That
    /// value is what reaches the report as RpGroupType.
    /// </summary>
    public void LoadGroupBy()
    {
        drp_GroupBy.Items.Clear();
        drp_GroupBy.Items.Add(new ListItem(ConfigurationManager.AppSettings["DepartmentCustomText"] + " Wise", "Department Wise"));
        drp_GroupBy.Items.Add(new ListItem(ConfigurationManager.AppSettings["CategoryCustomText"] + " Wise", "Category Wise"));
        drp_GroupBy.Items.Add(new ListItem(ConfigurationManager.AppSettings["DesignationCustomText"] + " Wise", "Designation Wise"));
        drp_GroupBy.Items.Add(new ListItem(ConfigurationManager.AppSettings["EmploymentTypeCustomText"] + " Wise", "Employment Wise"));
        drp_GroupBy.Items.Add(new ListItem(ConfigurationManager.AppSettings["GradeCustomText"] + " Wise", "Grade Wise"));
        drp_GroupBy.Items.Add(new ListItem(ConfigurationManager.AppSettings["TeamCustomText"] + " Wise", "Team Wise"));
    }
    #endregion

    #region ConvertMinuteToProperFormat
    /// <summary>
    /// Rounds to whole minutes, halves to even. 60 or more gives unpadded hours and two-digit
    /// minutes (135 gives "2:15"). Under 10 gives "00:0" plus the digit (7 gives "00:07"), and 10
    /// to 59 gives "00:" plus the number (42 gives "00:42").
    /// </summary>
    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        string returnValue = "";
        int minute = Convert.ToInt32(minuteInDouble);
        if (minute >= 60)
        {
            int hour = minute / 60;
            returnValue = hour.ToString() + ":" + (minute - (minute / 60) * 60).ToString("00");
        }
        else if (minute < 10)
        {
            returnValue = "00:0" + minute.ToString();
        }
        else
        {
            returnValue = "00:" + minute.ToString();
        }
        return returnValue;
    }
    #endregion

    #region OpenWindow
    /// <summary>
    /// Registers a startup script that opens ReportViewer.aspx in a window named popup_window when
    /// the page comes back. A later run loads into that same named window.
    /// </summary>
    private void OpenWindow()
    {
        string PageToOpen = "ReportViewer.aspx";
        string PopUpScript = "window.open('" + PageToOpen + "', 'popup_window');";
        ClientScript.RegisterStartupScript(GetType(), "script", PopUpScript, true);
    }
    #endregion

    #region ArrangeWorkduration
    /// <summary>
    /// Fills the DayN cells for slot i from one log row. TotalWork adds the absolute Duration, and
    /// TotalMortWork adds the signed difference from FlexiShiftDuration. TotalDayAjustment
    /// subtracts that difference, so it runs as shift minutes minus worked minutes. 540 worked on a
    /// 480 shift shows "+01:00" for the day and lowers the balance by 60.
    /// </summary>
    public void ArrangeWorkduration(string i, DataRow objAttendanceLogsDataRow, Attendance.WorkDurationRow objWorkDurationRow, ref double TotalWork, ref double TotalMortWork, ref int TotalDayAjustment)
    {
        // Column names are built from i, such as Day3 or Day3Status, so the row must define those
        // columns for every slot used. The date text is the two-digit day plus the first three
        // letters of the weekday, e.g. "05-Mon".
        objWorkDurationRow["Day" + i] = Convert.ToDateTime(objAttendanceLogsDataRow["AttendanceDate"]).ToString("dd") + "-" + Convert.ToDateTime(objAttendanceLogsDataRow["AttendanceDate"]).DayOfWeek.ToString().Substring(0, 3);
        objWorkDurationRow["Day" + i + "Name"] = Convert.ToDateTime(objAttendanceLogsDataRow["AttendanceDate"]).ToString("ddd");
        if (Convert.ToInt32(objAttendanceLogsDataRow["Duration"]) < 0)
            TotalWork = TotalWork - Convert.ToInt32(objAttendanceLogsDataRow["Duration"]);
        else
            TotalWork = TotalWork + Convert.ToInt32(objAttendanceLogsDataRow["Duration"]);

        int DayAjustment = Convert.ToInt32(objAttendanceLogsDataRow["Duration"]) - Convert.ToInt32(objAttendanceLogsDataRow["FlexiShiftDuration"]);
        TotalDayAjustment = TotalDayAjustment - DayAjustment;
        // The hh\:mm format prints no sign, so the sign is added by hand. A zero difference shows
        // as "-00:00", and hh covers only the hours part below one day.
        if (DayAjustment > 0)
            objWorkDurationRow["Day" + i + "MoreWork"] = "+" + TimeSpan.FromMinutes(DayAjustment).ToString(@"hh\:mm");
        else
            objWorkDurationRow["Day" + i + "MoreWork"] = "-" + TimeSpan.FromMinutes(DayAjustment).ToString(@"hh\:mm");

        // The running balance shows "-" when worked time so far exceeds shift time so far. After
        // one 540-minute day on a 480 shift it is -60, shown as "-01:00".
        if (TotalDayAjustment < 0)
            objWorkDurationRow["Day" + i + "Adjustment"] = "-" + TimeSpan.FromMinutes(TotalDayAjustment).ToString(@"hh\:mm");
        else
            objWorkDurationRow["Day" + i + "Adjustment"] = "+" + TimeSpan.FromMinutes(TotalDayAjustment).ToString(@"hh\:mm");

        TotalMortWork = TotalMortWork + DayAjustment;

        // The stored code passes through GetCustomizeStatusCode, and "(OD)" is appended when
        // IsonSpecialOff is set.
        string strStatus = ralroNor.CommonFunction.GetCustomizeStatusCode(objAttendanceLogsDataRow["StatusCode"].ToString());
        objWorkDurationRow["Day" + i + "Status"] = Convert.ToBoolean(objAttendanceLogsDataRow["IsonSpecialOff"]) ? strStatus + "(OD)" : strStatus;
        
        objWorkDurationRow["Day" + i + "InTime"] = objAttendanceLogsDataRow["InTime"].ToString();
        objWorkDurationRow["Day" + i + "OutTime"] = objAttendanceLogsDataRow["OutTime"].ToString();
        objWorkDurationRow["Day" + i + "Duration"] = TimeSpan.FromMinutes(Convert.ToInt32(objAttendanceLogsDataRow["Duration"])).ToString(@"hh\:mm");
        objWorkDurationRow["Day" + i + "LateBy"] = TimeSpan.FromMinutes(Convert.ToInt32(objAttendanceLogsDataRow["LateBy"])).ToString(@"hh\:mm");
        objWorkDurationRow["Day" + i + "EarlyBy"] = TimeSpan.FromMinutes(Convert.ToInt32(objAttendanceLogsDataRow["EarlyBy"])).ToString(@"hh\:mm");
        objWorkDurationRow["Day" + i + "OT"] = TimeSpan.FromMinutes(Convert.ToInt32(objAttendanceLogsDataRow["OverTime"])).ToString(@"hh\:mm");
        objWorkDurationRow["Day" + i + "Shift"] = objAttendanceLogsDataRow["ShiftCode"].ToString();
        objWorkDurationRow["Day" + i + "P1Status"] = objAttendanceLogsDataRow["P1Status"].ToString();
        objWorkDurationRow["Day" + i + "P2Status"] = objAttendanceLogsDataRow["P2Status"].ToString();
        objWorkDurationRow["Day" + i + "P3Status"] = objAttendanceLogsDataRow["P3Status"].ToString();

        // Early-coming and late-going default to zero and are computed only for days with worked
        // time.
        objWorkDurationRow["Day" + i + "EarlyComingBy"] = "00:00";
        objWorkDurationRow["Day" + i + "LateGoingBy"] = "00:00";
        if (Convert.ToInt32(objAttendanceLogsDataRow["Duration"]) > 0)
        {
            int val1 = 0; int val2 = 0;
            // "(SE)" is stripped from the punch times before the minute differences against the
            // shift's BeginTime and EndTime are taken. Negative results are clamped to zero, so
            // only early arrival and late leaving show.
            val1 = ralroNor.CommonFunction.DateDiff_int(ralroNor.DateInterval.Minute, objAttendanceLogsDataRow["InTime"].ToString().Replace("(SE)", ""), objAttendanceLogsDataRow["BeginTime"].ToString());
            val2 = ralroNor.CommonFunction.DateDiff_int(ralroNor.DateInterval.Minute, objAttendanceLogsDataRow["EndTime"].ToString(), objAttendanceLogsDataRow["OutTime"].ToString().Replace("(SE)", ""));

            if (val1 < 0)
                val1 = 0;

            if (val2 < 0)
                val2 = 0;

            objWorkDurationRow["Day" + i + "EarlyComingBy"] = TimeSpan.FromMinutes(val1).ToString(@"hh\:mm");
            objWorkDurationRow["Day" + i + "LateGoingBy"] = TimeSpan.FromMinutes(val2).ToString(@"hh\:mm");
        }
    }
    #endregion

    #region GetEmployeesIdsDepartmentIds
    /// <summary>
    /// Turns the filter controls into a where clause and asks EmployeeManagement for matching ids.
    /// Returns employee ids, department ids and a message, in that order, with trailing commas
    /// removed.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] strReturn = new string[3];
        string WHERE_CONDITION = "";
        string EMPLOYEEIDS = "";
        string DEPARTMENTIDS = "";
        // The employee clauses each end with "and " and sit inside parentheses. "EmployeeId>0)"
        // closes the chain. Single quotes in typed text are doubled.
        if (chk_FilterEmployee.Checked)
        {
            WHERE_CONDITION = "(";
            // With the exact checkbox the code must match in full; otherwise any code containing
            // the text matches.
            if (txt_EmployeeCode.Text.Trim() != "")
                if (chk_IsExcat.Checked)
                    WHERE_CONDITION += " EmployeeCode='" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "' and ";
                else
                    WHERE_CONDITION += " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
            if (txt_EmployeeName.Text.Trim() != "")
                WHERE_CONDITION += " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
            // A category value of 0 means no category filter.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                WHERE_CONDITION += " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            // An item whose text is "All" means no filter for that field.
            if (drp_Designation.SelectedItem.Text != "All")
                WHERE_CONDITION += " Designation='" + drp_Designation.Text.Replace("'", "''") + "' and ";
            if (drp_Location.SelectedItem.Text != "All")
                WHERE_CONDITION += " Location='" + drp_Location.Text.Replace("'", "''") + "' and ";
            if (drp_EmploymentType.SelectedItem.Text != "All")
                WHERE_CONDITION += " EmployementType='" + drp_EmploymentType.Text.Replace("'", "''") + "' and ";
            WHERE_CONDITION += " EmployeeId>0) and ";
        }

        ralroNor.ClassObj.SystemUser objCurrentSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

        if (this.chk_IsFilterDepartment.Checked)
        {
            // ToIdList keeps only digits and commas, and the appended 0 ends the list. An empty
            // selection gives "DepartmentId in (0)".
            WHERE_CONDITION += "DepartmentId in (";
            WHERE_CONDITION += ToIdList(hdn_Departments.Value);
            WHERE_CONDITION += "0) and ";
        }
        if (this.chk_IsFilterCompany.Checked)
        {
            WHERE_CONDITION += "CompanyId in (";
            WHERE_CONDITION += ToIdList(hdn_Companies.Value);
            WHERE_CONDITION += "0) and ";
        }
        // A non-admin user with company ids is limited to those companies, whatever the checkboxes
        // say.
        if (Convert.ToBoolean(objCurrentSystemUser.IsAdmin) == false && objCurrentSystemUser.strCompanyIds != "")
        {
            WHERE_CONDITION += " (CompanyId in (" + objCurrentSystemUser.strCompanyIds + ")) and ";
        }

        // Drops the final "and" but keeps its trailing space. If no filter applied, the condition
        // stays empty.
        if (WHERE_CONDITION != "" && WHERE_CONDITION.EndsWith("and "))
            WHERE_CONDITION = WHERE_CONDITION.Remove(WHERE_CONDITION.LastIndexOf("and"));

        string strMsgToShow = "";

        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        // Fills the employee ids, department ids and message through ref.
        objEmployeeManagement.GetEmployeeIdsDepartmentIds(WHERE_CONDITION, ref EMPLOYEEIDS, ref DEPARTMENTIDS, ref strMsgToShow);

        // Trailing commas are removed so the lists fit inside "in (...)" and split without an
        // empty last entry.
        if (DEPARTMENTIDS != "" && DEPARTMENTIDS.EndsWith(","))
            DEPARTMENTIDS = DEPARTMENTIDS.Remove(DEPARTMENTIDS.LastIndexOf(","));

        if (EMPLOYEEIDS != "" && EMPLOYEEIDS.EndsWith(","))
            EMPLOYEEIDS = EMPLOYEEIDS.Remove(EMPLOYEEIDS.LastIndexOf(","));

        strReturn[0] = EMPLOYEEIDS;
        strReturn[1] = DEPARTMENTIDS;
        strReturn[2] = strMsgToShow;

        return strReturn;
    }
    #endregion

    #region ToIdList
    /// <summary>
    /// Keeps only digits and commas, treating null as empty. "12, 7;x" becomes "12,7".
    /// </summary>
    private static string ToIdList(string value)
    {
        System.Text.StringBuilder ids = new System.Text.StringBuilder();
        foreach (char ch in value ?? "")
            if ((ch >= '0' && ch <= '9') || ch == ',')
                ids.Append(ch);
        return ids.ToString();
    }
    #endregion

    #region CalculateAttendance
    /// <summary>
    /// Resolves the ids again, recalculates each employee from day 1 at 00:00 to the last day of
    /// the selected month at 23:59, and reports progress per employee.
    /// </summary>
    public void CalculateAttendance()
    {
        string[] arrGetEmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();

        string EmployeeIds = arrGetEmployeesIdsDepartmentIds[0];
        string DepartmentIds = arrGetEmployeesIdsDepartmentIds[1];

        string txtFromDate = RadMonthYearPicker1.SelectedDate.Value.ToString("yyyy-MM") + "-1" + " 00:00";
        string rtxtToDate = RadMonthYearPicker1.SelectedDate.Value.ToString("yyyy-MM") + "-" + System.DateTime.DaysInMonth(RadMonthYearPicker1.SelectedDate.Value.Year, RadMonthYearPicker1.SelectedDate.Value.Month) + " 23:59";
        ralroNor.Data_Access_Layler.CalculateAttendance objCalculateAttendance = new ralroNor.Data_Access_Layler.CalculateAttendance(txtFromDate, rtxtToDate, DepartmentIds, EmployeeIds, arrGetEmployeesIdsDepartmentIds[2]);

        // The primary bar is set full at once, and the secondary percent tracks employees done.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;
        double progressItem = 0;

        // loop for each employee
        foreach (string strEmp in EmployeeIds.Split(','))
        {
            // Ends the response when the browser is no longer connected, so the remaining
            // employees are not recalculated.
            if (this.Response.IsClientConnected == false)
            {
                Response.End();

                btn_Generate.Enabled = true;
                break;
            }
            objCalculateAttendance.CalculateEmployeeAttendance(txtFromDate, rtxtToDate, strEmp, false);

            #region Progress bar
            progressItem = progressItem + 1;
            // The percent is employees processed over ids in the list, so 5 of 20 gives 25.
            int percent = (int)((progressItem / EmployeeIds.Split(',').Length) * 100);

            progress.SecondaryPercent = (int)percent;
            progress.CurrentOperationText = "Calculating Attendance.." + percent.ToString() + " %";
            progress.TimeEstimated = (100 - percent) * 100;
            #endregion Progress bar
        }
        progress.OperationComplete = true;
    }
    #endregion

    #region LoadCompany
    /// <summary>
    /// Needs objSystemUser in session. Its strCompanyIds limits which companies are listed.
    /// </summary>
    private void LoadCompany()
    {
        ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();

        objListManagement.GetItems_ListBox("Company", this.lst_company, false, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds);
    }
    #endregion
    #region LoadDepartment
    /// <summary>
    /// Department list, limited by the user's company ids in the same way as companies.
    /// </summary>
    private void LoadDepartment()
    {
        ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();

        objListManagement.GetItems_ListBox("Department", this.lst_Department, false, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds);

    }
    #endregion
    #region LoadCategory
    /// <summary>
    /// GetEmployeesIdsDepartmentIds treats a selected value of 0 here as no category filter.
    /// </summary>
    private void LoadCategory()
    {
        ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();

        objListManagement.GetItems_ComboBox("Category", this.drp_Category, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }
    #endregion
    #region LoadEmploymentType
    /// <summary>
    /// An item whose text is "All" here means no employment type filter.
    /// </summary>
    private void LoadEmploymentType()
    {
        ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();

        objListManagement.GetItems_ComboBox("EmploymentType", this.drp_EmploymentType, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }
    #endregion
    #region LoadDesignation
    /// <summary>
    /// An item whose text is "All" here means no designation filter.
    /// </summary>
    private void LoadDesignation()
    {
        ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();

        objListManagement.GetItems_ComboBox("EmployeeDesignation", this.drp_Designation, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }
    #endregion
    #region LoadEmployeeLocation
    /// <summary>
    /// An item whose text is "All" here means no location filter.
    /// </summary>
    private void LoadEmployeeLocation()
    {
        ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();
        objListManagement.GetItems_ComboBox("EmployeeLocation", this.drp_Location, "", true, (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).strCompanyIds, false, false);
    }
    #endregion


    #region MessageBox
    /// <summary>
    /// Messages appear in lbl_Message on the page rather than in a dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        this.lbl_Message.Text = str;
    }
    #endregion


    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Closes MonthlyDialog once the client application has loaded. The handler removes itself,
        // so it runs only once.
        string script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script, true);
    }



}
