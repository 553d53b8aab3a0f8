/*
 * Builds monthly attendance output for a filtered set of employees over a chosen date range,
 * either as a report shown in a popup or as a CSV summary file. Page_Load fills the filter
 * controls once. btn_Generate_OnClick gets the employee id list through
 * GetEmployeesIdsDepartmentIds, validates the dates and can rerun CalculateAttendance. It then
 * either hands off to ExportToExcel or totals each employee's AttendanceLogs rows into one
 * WorkDuration row, with ArrangeWorkduration filling the per-day columns. Results reach the popup
 * pages only through static GlobalReportViewerClass members, which are cleared first and then set
 * before a window opens. Both long loops report progress through the shared progress field.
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
using System.IO;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.Text;

using Microsoft.Reporting.WebForms;

using Telerik.Web.UI;


public partial class Reports_MonthlyAttendanceReport : System.Web.UI.Page
{
    /// <summary>
    /// Captured when the page instance is created, so it is the progress context of the request
    /// being served. CalculateAttendance, btn_Generate_OnClick and ExportToExcel all write their
    /// percentages and status text to it.
    /// </summary>
    RadProgressContext progress = RadProgressContext.Current;

    protected void Page_Load(object sender, EventArgs e)
    {



        // Filter lists, captions and default dates are set only on the first request. On postbacks
        // the controls keep the user's choices from view state, and reloading them here would
        // reset those choices.
        if (!IsPostBack)
        {
            // The ReportName query value titles the dialog. A ReportType value below replaces that
            // title with "Monthly " plus the type.
            MonthlyDialog.Title = Request.QueryString["ReportName"];
            legend_MonthlyDialog.InnerText = Request.QueryString["ReportName"];
            // Fills Forms
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            LoadGroupBy();

            if (Request.QueryString["ReportType"] != null)
            {
                MonthlyDialog.Title = "Monthly " + Request.QueryString["ReportType"];
                legend_MonthlyDialog.InnerText = "Monthly " + Request.QueryString["ReportType"];
                // Setting Text on the drop-down selects the item whose value equals the query
                // value, so the generate handler later sees this report type.
                drp_ReportType.Text =  Request.QueryString["ReportType"];
            }

            
            // Parses a year-month-01 string built from today, so the default range runs from the
            // first of the current month to today.
            dtp_FromDate.SelectedDate = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-01");
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            // Field captions are taken from configuration on each first load.
            SetLableText();
            // Disabling the button in the browser would stop its normal form submit, so the
            // onclick also runs the postback script from GetPostBackEventReference itself. This
            // blocks a second click while a long report runs.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }

    /// <summary>
    /// Captions come from appSettings keys, so each installation can rename "Employee", "Category"
    /// and the like. A missing key gives null, which string concatenation treats as empty.
    /// </summary>
    private void SetLableText()
    {
        lbl_EmployeeCode.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCategory.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_EmployeeDesignation.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"] + " " + System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"];

        chk_IsFilterCompany.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"];
        chk_IsFilterDepartment.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"];
        chk_FilterEmployee.Text = "Filter " + System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];

    }


    /// <summary>
    /// Each option shows the configured caption but keeps a fixed English value.
    /// btn_Generate_OnClick passes SelectedValue as the RpGroupType report parameter, so the report
    /// receives the same values whatever captions are configured.
    /// </summary>
    public void LoadGroupBy()
    {
        drp_GroupBy.Items.Clear();
        drp_GroupBy.Items.Add(new ListItem(System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"] + " Wise", "Department Wise"));
        drp_GroupBy.Items.Add(new ListItem("Location Wise", "Location Wise"));
        drp_GroupBy.Items.Add(new ListItem(System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"] +" Wise", "Grade Wise"));
        drp_GroupBy.Items.Add(new ListItem(System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"] + " Wise", "Team Wise"));
    }


    // Generate Report
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        DataGridManagement obj_DataGridManagement = new DataGridManagement();
        Attendance.WorkDurationDataTable objWorkDurationDataTable = new Attendance.WorkDurationDataTable();


        DateTime monthStartDate;
        DataTable objDataTable;
        // The logged-in user from session supplies LoginName for the report header row.
        SystemUser ObjSystemUser = Session["objSystemUser"] as SystemUser;
        // Runs the employee filter query before any validation. Element 0 of the result is the
        // comma-separated id list used by the log query and by the per-employee loop below.
        string[] pEmployeesIdsDepartmentIds = GetEmployeesIdsDepartmentIds();
        ShiftManagement objShiftManagement = new ShiftManagement();
        // Details of the shift fetched with id 5 are copied unchanged into every output row's
        // shift and break time columns.
        Shift ObjShift = objShiftManagement.GetShiftDetails(5);

        string EmployeeIds = pEmployeesIdsDepartmentIds[0];

        // Each failed check writes its message through MessageBox and returns, so nothing is
        // computed or opened. The checks run in this order, and only the first failure is shown.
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

        // An empty or null list means the filters matched no employee.
        if (EmployeeIds == "" || EmployeeIds == null)
        {
            MessageBox("No Employee exists.");
            return;
        }

        // Only the date parts are compared, so time portions held by the pickers do not matter.
        if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }

        // The range may not end after today.
        if (dtp_ToDate.SelectedDate.Value.Date > DateTime.Now.Date)
        {
            MessageBox("To Date should not be greater than Current Date.");
            return;
        }

        // A CommonFunction.DateDiff day count above 30 is refused. With the inclusive count below,
        // this limits totalDays to 31, which bounds the number of Day slots ArrangeWorkduration
        // fills.
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 30)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        // ExportToExcel turns the prefix into one padding character with Convert.ToChar, so longer
        // text is refused here.
        if (drp_ReportType.Text == "CSV Export" && txt_Prefix.Text.Trim().Length > 1)
        {
            MessageBox("Prefix text cannot be more than 1 character long.");
            return;
        }

        // Clears static report state from any earlier run before anything new is set. A parameter
        // or data source this run does not assign therefore cannot be carried over.
        NullifiedGlobalReportParameters();
        // Inclusive day count: a difference of 30 gives 31 days. It is the base for PayDays.
        double totalDays = CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) + 1;

        // Recalculation, when ticked, runs before either output path, so both read freshly
        // computed AttendanceLogs rows.
        if (chk_IsRecalculateAttendance.Checked) CalculateAttendance(pEmployeesIdsDepartmentIds);
        // CSV export reuses the validated inputs but fetches and totals its own data. It returns
        // without building the report.
        if (drp_ReportType.Text.Equals("CSV Export"))
        {
            ExportToExcel();
            return;
        }
        // The id list and dates are pasted into the condition text, with each date between #
        // marks. Rows come back ordered by employee and then date.
        string Condition =
        "Employees.EmployeeId in(" + EmployeeIds + ")" +
        " and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " #" +
        " order by AttendanceLogs.EmployeeId,AttendanceDate";

        // Loads all matching log rows in one call. The loop below then slices them per employee
        // with DataTable.Select.
        objDataTable = obj_DataGridManagement.getDataGridRecords("AttendanceLogs", Condition, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        objDataTable.Select("", "EmployeeName");

        // Having no log rows at all for the range stops the run before the aggregation loop.
        if (objDataTable.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists.");
            return;
        }

        #region procees

        // counter advances for each non-empty id, whether or not it has rows. It is divided by the
        // length of the full split list.
        double counter = 0;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        // One WorkDuration row is produced for each employee id that has at least one log row. Ids
        // with none are skipped but still advance the progress counter.
        foreach (string strEmplood in EmployeeIds.Split(','))
        {
            if (strEmplood != "")
            {

                // The new row is added to the table only at the end of the block, after all its
                // columns are filled. For an id without rows it is never added.
                Attendance.WorkDurationRow WDur = objWorkDurationDataTable.NewWorkDurationRow();
                // EmployeeId is compared numerically, so the id text goes into the filter
                // expression unquoted.
                DataRow[] dr = objDataTable.Select("EmployeeId=" + strEmplood);
                if (dr.Count() > 0)
                {

                    // Copying the matches into their own table lets the day loop query just this
                    // employee's rows by date.
                    DataTable tempDataTable = dr.CopyToDataTable();
                    if (tempDataTable.Rows.Count > 0)
                    {





                        // Per-employee tallies. Each log row adds its Present and Absent values
                        // and goes into at most one of the leave, holiday or weekly off buckets.
                        double Present = 0, Absent = 0, CompOffLeave = 0, LossOfPayDays = 0, PLLeave = 0, RestrictedHoliday = 0, HolidayPresent = 0, WeeklyOffPresent = 0,
                            CLLeave = 0, SLLeave = 0, OtherLeave = 0, Holiday = 0, WeeklyOff = 0, LateComingDays = 0, EarlyGoingDays = 0;
                        // Identity columns come from the first log row, which carries the
                        // employee's master data alongside the log values.
                        WDur.EmployeeCode = tempDataTable.Rows[0]["EmployeeCode"].ToString();
                        WDur.StringCode = tempDataTable.Rows[0]["StringCode"].ToString();
                        WDur.Gender = tempDataTable.Rows[0]["Gender"].ToString();
                        DateTime dtm = Convert.ToDateTime("1900-01-01");
                        try
                        {
                            dtm = Convert.ToDateTime(tempDataTable.Rows[0]["DOB"]);
                        }
                        catch (Exception) { }
                        // Age is the year difference between the stored DOB text and today's date,
                        // as returned by CommonFunction.DateDiff_int.
                        int ages = CommonFunction.DateDiff_int(DateInterval.Year, tempDataTable.Rows[0]["DOB"].ToString(), DateTime.Now.ToString("yyyy-MM-dd"));
                        WDur.Age = ages.ToString();
                        EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
                        // LeaveTaken comes from a separate query over the same range. It does not
                        // depend on the leave buckets totalled from the log rows.
                        double leaveTaken = objEmployeeLeaveEntryManagement.GetEmployeeAvailedLeaveCountByDate(tempDataTable.Rows[0]["EmployeeId"].ToString(), dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
                        WDur.LeaveTaken = leaveTaken.ToString();
                        // A DBNull or non-numeric code makes Convert.ToInt64 throw. The row then
                        // gets 0, which sorts it ahead of positive codes within its StringCode
                        // group in the view below.
                        try
                        {
                            WDur.NumericCode = Convert.ToInt64(tempDataTable.Rows[0]["NumericCode"]);
                        }
                        catch (Exception)
                        {
                            WDur.NumericCode = 0;
                        }
                        WDur.ShiftBeginTime = ObjShift.BeginTime;
                        WDur.ShiftEndTime = ObjShift.EndTime;
                        WDur.BreakBeginTime = ObjShift.Break1BeginTime;
                        WDur.BreakEndTime = ObjShift.Break1EndTime;

                        WDur.EmployeeName = tempDataTable.Rows[0]["EmployeeName"].ToString();

                        WDur.Designation = tempDataTable.Rows[0]["Designation"].ToString();
                        WDur.EmployementType = tempDataTable.Rows[0]["EmployementType"].ToString();
                        WDur.Location = tempDataTable.Rows[0]["Location"].ToString();
                        WDur.Grade = tempDataTable.Rows[0]["Grade"].ToString();
                        WDur.Team = tempDataTable.Rows[0]["Team"].ToString();
                        WDur.CategorySName = tempDataTable.Rows[0]["CategorySName"].ToString();
                        WDur.CompanyFName = tempDataTable.Rows[0]["CompanyFName"].ToString();
                        WDur.CompanySName = tempDataTable.Rows[0]["CompanySName"].ToString();
                        WDur.DepartmentSName = tempDataTable.Rows[0]["DepartmentSName"].ToString();

                        // Nullable identity numbers become empty strings, so the typed row never
                        // receives DBNull for them.
                        WDur.VoterIdNo = (tempDataTable.Rows[0]["VoterIdNo"] == DBNull.Value) ? "" : tempDataTable.Rows[0]["VoterIdNo"].ToString();
                        WDur.PANNo = (tempDataTable.Rows[0]["PANNo"] == DBNull.Value) ? "" : tempDataTable.Rows[0]["PANNo"].ToString();
                        WDur.UIDNo = (tempDataTable.Rows[0]["UIDNo"] == DBNull.Value) ? "" : tempDataTable.Rows[0]["UIDNo"].ToString();

                        // Every row points at the same HeadOffice.jpg under the application
                        // folder, written as a file URI string.
                        WDur.CompanyLogo = "File:\\\\" + AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + "HeadOffice.jpg";
                        // Uses the photo named after EmployeeCode when that file exists and the
                        // shared noPhoto.jpg otherwise, so the photo column always names a file.
                        if (!System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Employee Photos/" + tempDataTable.Rows[0]["EmployeeCode"].ToString() + ".jpg"))
                        {
                            WDur.EmployeePhoto = "file:///" + AppDomain.CurrentDomain.BaseDirectory + "Employee Photos/" + "noPhoto.jpg";

                        }
                        else
                        {
                            WDur.EmployeePhoto = "file:///" + AppDomain.CurrentDomain.BaseDirectory + "Employee Photos/" + tempDataTable.Rows[0]["EmployeeCode"].ToString() + ".jpg";

                        }
                        // Running minute totals for the period. They are formatted as hh:mm only
                        // when written to the row.
                        double totalDuration = 0;
                        double totalOverTime = 0;
                        double totalLateBy = 0;
                        double totalEarlyBy = 0;
                        double totalDurationWithOT = 0;

                        // monthStartDate is reused as the loop cursor, stepping one day at a time
                        // from the from date to the to date inclusive.
                        monthStartDate = dtp_FromDate.SelectedDate.Value.Date;
                        DateTime monthEndDate = dtp_ToDate.SelectedDate.Value.Date;
                        // i is the 1-based day slot. The from date fills the Day1 columns and the
                        // next day fills Day2, so a 31-day range ends at Day31.
                        int i = 1;
                        for (; monthStartDate <= monthEndDate; monthStartDate = monthStartDate.AddDays(1))
                        {
                            // Usually a date has one log row. If it has several, each is added
                            // into the totals, and ArrangeWorkduration overwrites that day's
                            // columns with the last one.
                            foreach (DataRow DrAttendanceLogs in tempDataTable.Select(" AttendanceDate='" + monthStartDate.ToString("yyyy-MM-dd") + "'"))
                            {
                                // Present and Absent are summed for every row, including holidays
                                // and weekly offs. The holiday and weekly-off share is removed
                                // after the loop.
                                Present = Present + Convert.ToDouble(DrAttendanceLogs["Present"]);
                                Absent = Absent + Convert.ToDouble(DrAttendanceLogs["Absent"]);
                                string statusCode = DrAttendanceLogs["StatusCode"].ToString();
                                // The chain is checked top to bottom and the first match wins,
                                // each match adding the row's LeaveStatus value. With IsOnLeave,
                                // type 4 counts as PL, 3 as CL and 5 as SL. Type 2 with the
                                // comp-off flag counts as comp off, and type 1 with the
                                // restricted-holiday flag as restricted holiday.
                                if (Convert.ToBoolean(DrAttendanceLogs["IsOnLeave"]) && DrAttendanceLogs["LeaveTypeId"].ToString() == "4")
                                {
                                    PLLeave += Convert.ToDouble(DrAttendanceLogs["LeaveStatus"]);

                                }
                                else if (Convert.ToBoolean(DrAttendanceLogs["IsOnLeave"]) && DrAttendanceLogs["LeaveTypeId"].ToString() == "3")
                                {
                                    CLLeave += Convert.ToDouble(DrAttendanceLogs["LeaveStatus"]);
                                }
                                else if (Convert.ToBoolean(DrAttendanceLogs["IsOnLeave"]) && DrAttendanceLogs["LeaveTypeId"].ToString() == "5")
                                {
                                    SLLeave += Convert.ToDouble(DrAttendanceLogs["LeaveStatus"]);
                                }
                                else if (Convert.ToBoolean(DrAttendanceLogs["IsOnCompOff"]) && DrAttendanceLogs["LeaveTypeId"].ToString() == "2")
                                {
                                    CompOffLeave += Convert.ToDouble(DrAttendanceLogs["LeaveStatus"]);
                                }
                                else if (Convert.ToBoolean(DrAttendanceLogs["IsOnRestrictedHoliday"]) && DrAttendanceLogs["LeaveTypeId"].ToString() == "1")
                                {
                                    RestrictedHoliday += Convert.ToDouble(DrAttendanceLogs["LeaveStatus"]);
                                }

                                else if (Convert.ToBoolean(DrAttendanceLogs["IsOnLeave"]))
                                {
                                    OtherLeave += Convert.ToDouble(DrAttendanceLogs["LeaveStatus"]);

                                    string strLeaveTypeId = DrAttendanceLogs["LeaveTypeId"].ToString();
                                    LeaveTypeManagement objLeaveTypeManagement = new LeaveTypeManagement();
                                    LeaveType leaveObj = objLeaveTypeManagement.GetLeaveTypeDetails(Convert.ToInt16(strLeaveTypeId));
                                    if (Convert.ToBoolean(leaveObj.IsLossOfPay))
                                    {
                                        LossOfPayDays += Convert.ToDouble(DrAttendanceLogs["LeaveStatus"]);
                                    }
                                }

                                else if (statusCode.Equals("HO"))
                                {
                                    Holiday++;
                                }
                                else if (statusCode.Equals("WO"))
                                {
                                    WeeklyOff++;
                                }
                                else if (Convert.ToBoolean(DrAttendanceLogs["Holiday"]))
                                {
                                    HolidayPresent = HolidayPresent + Convert.ToDouble(DrAttendanceLogs["Present"]);
                                }
                                else if (Convert.ToBoolean(DrAttendanceLogs["WeeklyOff"]))
                                {
                                    WeeklyOffPresent = WeeklyOffPresent + Convert.ToDouble(DrAttendanceLogs["Present"]);
                                }
                                // Duration and OverTime are minute counts. They are totalled for
                                // every row, whichever bucket was chosen above.
                                totalDuration += Convert.ToInt32(DrAttendanceLogs["Duration"]);
                                totalOverTime += Convert.ToInt32(DrAttendanceLogs["OverTime"]);

                                // LateBy EarlyBY
                                int lateByYYY = Convert.ToInt32(DrAttendanceLogs["LateBy"]);
                                int earleByYYY = Convert.ToInt32(DrAttendanceLogs["EarlyBy"]);

                                totalLateBy += lateByYYY;
                                totalEarlyBy += earleByYYY;
                                // A day counts as late coming or early going when its minutes are
                                // above zero. The minutes are summed even when they are zero.
                                if (lateByYYY > 0)
                                {
                                    LateComingDays += 1;
                                }
                                if (earleByYYY > 0)
                                {
                                    EarlyGoingDays += 1;
                                }

                                // Mirrors the per-day total in ArrangeWorkduration.
                                // "WorkDuration+OT" adds overtime and duration, "OutTime- InTime"
                                // adds TotalDuration only when OutTime is not "00:00", and any
                                // other formula adds nothing.
                                String strTotalDurationFormula = DrAttendanceLogs["TotalDurationFormula"].ToString();
                                int iTotalDuration = DrAttendanceLogs["TotalDuration"] != DBNull.Value ? Convert.ToInt16(DrAttendanceLogs["TotalDuration"]) : 0;
                                if (strTotalDurationFormula == "WorkDuration+OT")
                                {
                                    totalDurationWithOT = totalDurationWithOT + Convert.ToInt32(DrAttendanceLogs["OverTime"]) + Convert.ToInt32(DrAttendanceLogs["Duration"]);
                                }
                                else if (strTotalDurationFormula == "OutTime- InTime" && DrAttendanceLogs["OutTime"].ToString() != "00:00")
                                {
                                    totalDurationWithOT +=iTotalDuration;
                                }

                                // Writes this day's status, times and durations into the Day{i}
                                // columns of the same row.
                                ArrangeWorkduration(i.ToString(), monthStartDate, DrAttendanceLogs, WDur);
                            }
                            ((DataRow)WDur)["Day" + i + ""] = monthStartDate.ToString("dd-MMM");
                            ((DataRow)WDur)["Day" + i + "Name"] = monthStartDate.ToString("ddd");
                            // i advances for every calendar day, including days without a log row,
                            // so the slots stay aligned with dates.
                            i++;
                        }

                        // Leaves only working-day presence in PresentCount. For example, 24 summed
                        // present with 1 holiday present and 2 weekly-off present gives 21.
                        Present -= HolidayPresent + WeeklyOffPresent;


                        WDur.PresentCount = Present.ToString();
                        WDur.AbsentCount = Absent.ToString();
                        WDur.HolidayCount = Holiday.ToString();
                        WDur.HolidayPresentCount = HolidayPresent.ToString();
                        WDur.WeeklyOffCount = WeeklyOff.ToString();
                        WDur.WeeklyOffPresentCount = WeeklyOffPresent.ToString();
                        WDur.PLLeaveCount = PLLeave.ToString();
                        WDur.CLLeaveCount = CLLeave.ToString();
                        WDur.SLLeaveCount = SLLeave.ToString();
                        WDur.OtherLeaveCount = OtherLeave.ToString();
                        WDur.CoffCount = CompOffLeave.ToString();
                        WDur.RHOCount = RestrictedHoliday.ToString();

                        WDur.LateComingCount = LateComingDays.ToString();
                        WDur.EarlyGoingCount = EarlyGoingDays.ToString();

                        WDur.TotalOTHours = ConvertMinuteToProperFormat(totalOverTime);
                        WDur.TotalOTMins = totalOverTime.ToString();
                        WDur.TotalLateByMins = totalLateBy.ToString();
                        WDur.TotalEarlyByMins = totalEarlyBy.ToString();
                        WDur.DurationInMins = totalDuration.ToString();
                        WDur.TotalWorkDuration = ConvertMinuteToProperFormat(totalDuration);
                        WDur.TotalDurationWithOTInMins = totalDurationWithOT.ToString();
                        WDur.TotalDurationWithOT = ConvertMinuteToProperFormat(totalDurationWithOT);
                        // PayDays counts every day in the range and removes absences and
                        // loss-of-pay leave. For example, 31 days, 2 absent and 1 loss-of-pay day
                        // give 28.
                        WDur.PayDays = (totalDays - Absent - LossOfPayDays).ToString();
                        // This total includes comp off but not restricted holiday.
                        WDur.TotalLeaveCount = (PLLeave + CLLeave + SLLeave + OtherLeave + CompOffLeave).ToString();

                        // One summary sentence per employee, with late and early totals shown as
                        // hh:mm followed by an (Hrs.) marker.
                        WDur.Descriptions = "Total Present - " + Present.ToString() + " Total Absent - " + Absent.ToString() + " Total Leave Taken - " + WDur.TotalLeaveCount + " Total Weekly Off Present - " + WeeklyOffPresent.ToString() + " Total Duration - " + ConvertMinuteToProperFormat(totalDuration) + " Total Over Time - " + ConvertMinuteToProperFormat(totalOverTime) + " Total LateBy - " + ConvertMinuteToProperFormat(totalLateBy) + " (Hrs.) Total EarlyBy - " + ConvertMinuteToProperFormat(totalEarlyBy) + " (Hrs.) ";

                        objWorkDurationDataTable.AddWorkDurationRow(WDur);
                    }
                }
                #region message

                counter++;
                // The percentage is counter over the number of entries in the split id list. The
                // 3rd of 12 ids gives 25 and a time estimate of (100 - 25) * 100 = 7500.
                int secondaryPercent = (int)(counter / pEmployeesIdsDepartmentIds[0].Split(',').Length * 100);
                progress.SecondaryPercent = secondaryPercent;
                progress.CurrentOperationText = "Collecting Report Data.." + secondaryPercent.ToString() + " %";
                progress.TimeEstimated = (100 - secondaryPercent) * 100;

                #endregion
            }

        }


        #endregion
        #region Generate Report

        string reportName = "";


        // Orders the employee rows by StringCode and then NumericCode for the report.
        DataView objWorkDurationDataView = new DataView((DataTable)objWorkDurationDataTable, "", "StringCode,NumericCode", DataViewRowState.CurrentRows);

        progress.CurrentOperationText = "Generating Report…Please Wait….";
        // Marks the progress operation complete once data collection ends.
        RadProgressContext.Current.OperationComplete = true;
        // Maps the selected report type to a report name. A type not listed leaves reportName
        // empty.
        if (drp_ReportType.Text.Trim() == "Basic Report")
            reportName = "Monthly Basic Attendance Report";
        else if (drp_ReportType.Text.Trim() == "Detailed Report")
            reportName = "Monthly Detailed Attendance Report";
        else if (drp_ReportType.Text.Trim() == "Summary Report")
            reportName = "Monthly Summary Report";
        else if (drp_ReportType.Text.Trim() == "Work Duration Report")
            reportName = "Monthly WorkDuration Report";
        else if (drp_ReportType.Text.Trim() == "Period Wise Report")

            reportName = "Monthly Period Wise Report";

        else if (drp_ReportType.Text.Trim() == "OT Summary Report")

            reportName = "OT Summary Report";
        else if (drp_ReportType.Text.Trim() == "Form J Report")

            reportName = "Form J Report";


        else if (drp_ReportType.Text.Trim() == "Muster Roll Report")

            reportName = "Muster Roll Report";

        // A customize-report ReportType in the query string overrides the name chosen from the
        // drop-down.
        if (Request.QueryString["ReportType"] == "MonthlyCustomizeReport1Name")
        {
            reportName = "MonthlyCustomizeReport1Name";
        }
        else if (Request.QueryString["ReportType"] == "MonthlyCustomizeReport2Name")
        {
            reportName = "MonthlyCustomizeReport2Name";
        }
        else if (Request.QueryString["ReportType"] == "MonthlyCustomizeReport3Name")
        {
            reportName = "MonthlyCustomizeReport3Name";
        }

        // A one-row table holding the report name, the range in dd-MMM-yyyy form and the user's
        // login. It is handed over as the ReportHeaderFooter source.
        Attendance.ReportHeaderFooterDataTable dtReportHeaderFooter = new Attendance.ReportHeaderFooterDataTable();


        Attendance.ReportHeaderFooterRow drReportHeaderFooter = dtReportHeaderFooter.NewReportHeaderFooterRow();
        drReportHeaderFooter.ReportName = reportName;
        drReportHeaderFooter.ReportFromDate = dtp_FromDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        drReportHeaderFooter.ReportToDate = dtp_ToDate.SelectedDate.Value.ToString("dd-MMM-yyyy");
        drReportHeaderFooter.LoginName = ObjSystemUser.LoginName;
        dtReportHeaderFooter.AddReportHeaderFooterRow(drReportHeaderFooter);


        // GlobalReportViewerClass members are reached through the type name, so they are static
        // and shared by every request in the application. They carry the data, name and parameters
        // to the window opened by OpenWindow.
        GlobalReportViewerClass.ReportName = reportName;
        GlobalReportViewerClass.ReportDataSource1 = new ReportDataSource("WorkDuration", objWorkDurationDataView);
        GlobalReportViewerClass.ReportDataSource2 = new ReportDataSource("ReportHeaderFooter", dtReportHeaderFooter);

        // RpGroupType takes the fixed value set in LoadGroupBy, not the displayed caption.
        ReportParameter objReportParameter = new ReportParameter("RpGroupType", drp_GroupBy.SelectedValue.ToString());
        GlobalReportViewerClass.objReportParameter = objReportParameter;
        // The header-text parameters repeat the configured captions, so report headings match the
        // renamed fields on this page.
        ReportParameter RpEmployeeHeaderText = new ReportParameter("RpEmployeeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"]);
        GlobalReportViewerClass.RpEmployeeHeaderText = RpEmployeeHeaderText;
        ReportParameter RpEmpCodeHeaderText = new ReportParameter("RpEmpCodeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        GlobalReportViewerClass.RpEmpCodeHeaderText = RpEmpCodeHeaderText;
        ReportParameter RpEmpNameHeaderText = new ReportParameter("RpEmpNameHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        GlobalReportViewerClass.RpEmpNameHeaderText = RpEmpNameHeaderText;
        ReportParameter RpCompanyHeaderText = new ReportParameter("RpCompanyHeaderText", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
        GlobalReportViewerClass.RpCompanyHeaderText = RpCompanyHeaderText;
        ReportParameter RpDepartmentHeaderText = new ReportParameter("RpDepartmentHeaderText", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
        GlobalReportViewerClass.RpDepartmentHeaderText = RpDepartmentHeaderText;
        ReportParameter RpCategoryHeaderText = new ReportParameter("RpCategoryHeaderText", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
        GlobalReportViewerClass.RpCategoryHeaderText = RpCategoryHeaderText;
        ReportParameter RpGradeHeaderText = new ReportParameter("RpGradeHeaderText", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
        GlobalReportViewerClass.RpGradeHeaderText = RpGradeHeaderText;
        ReportParameter RpTeamHeaderText = new ReportParameter("RpTeamHeaderText", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
        GlobalReportViewerClass.RpTeamHeaderText = RpTeamHeaderText;
        ReportParameter RpEmploymentTypeHeaderText = new ReportParameter("RpEmploymentTypeHeaderText", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        GlobalReportViewerClass.RpEmploymentTypeHeaderText = RpEmploymentTypeHeaderText;
        ReportParameter RpDesignationHeaderText = new ReportParameter("RpDesignationHeaderText", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
        GlobalReportViewerClass.RpDesignationHeaderText = RpDesignationHeaderText;

        // The output format comes from the radio list. The parameter list is left null because
        // this report passes only the single parameters above.
        GlobalReportViewerClass.ReportFormat = rbtn_ReportFormat.SelectedValue;
        GlobalReportViewerClass.objReportParameterList = null;



        objWorkDurationDataTable.Dispose();
        objDataTable.Dispose();
        // Registers script that opens ReportViewer.aspx in a popup once this response loads.
        OpenWindow();
        #endregion
    }






    /// <summary>
    /// Resets every static report member this page sets, plus ReportDataSource3, which this page
    /// never assigns. A value left by another report therefore cannot reach this one.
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

    protected void lnk_SelectMultipleEmployee_OnClick(object sender, EventArgs e)
    {
      
            // Server.Transfer hands this request to FilterEmployees.aspx on the server without a
            // browser redirect. It passes this report's name and the current ReportType.
            Server.Transfer("FilterEmployees.aspx?Report=MonthlyAttendanceReport&ReportType=" + Request.QueryString["ReportType"]);
       
    }


    /// <summary>
    /// Formats a minute count as hh:mm after Convert.ToInt64 rounds it to whole minutes, ties to
    /// even. 125 gives "02:05", 45 gives "00:45" and 7 gives "00:07". Hours are padded to at least
    /// two digits but never cut, so 6000 minutes gives "100:00".
    /// </summary>
    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        Int64 minuteProper = Convert.ToInt64(minuteInDouble);
        string propertStringDuration;
        if (minuteProper >= 60)
        {
            // Integer division, so 125 / 60 is 2, and the expression after it leaves 125 - 120 = 5
            // minutes.
            Int64 hour = (minuteProper / 60);
            propertStringDuration = hour.ToString().PadLeft(2, '0') + (@":") + (minuteProper - ((minuteProper / 60) * 60)).ToString().PadLeft(2, '0');
        }
        else if (minuteProper < 10)
        {
            propertStringDuration = "00:0" + minuteProper.ToString();
        }
        else
        {
            propertStringDuration = "00:" + minuteProper.ToString();
        }
        return propertStringDuration;

    }





    /// <summary>
    /// Both popup helpers register under the key "script", so only one of them takes effect per
    /// response. Both target the window named popup_window, so a later run reuses that window.
    /// </summary>
    private void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        string fullURL = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", fullURL, true);
    }
    /// <summary>
    /// Opens ExcelExportReport.aspx, which gets the CSV location from the static ExcelFilePath and
    /// ExcelFileName set in ExportToExcel.
    /// </summary>
    private void OpenNewWindow()
    {
        string url = "ExcelExportReport.aspx";
        string fullURL = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", fullURL, true);
    }

    /// <summary>
    /// Writes one CSV line of totals per employee for the range, saves it under a fixed file name
    /// and opens the export page. It is called after btn_Generate_OnClick validates the dates, and
    /// it repeats the employee lookup and some checks itself.
    /// </summary>
    public void ExportToExcel()
    {
        DataGridManagement obj_DataGridManagement = new DataGridManagement();
        Attendance.WorkDurationDataTable objWorkDurationDataTable = new Attendance.WorkDurationDataTable();


        DataTable objDataTable;
        // Runs the employee filter query again and uses element 0 as the id list, as
        // btn_Generate_OnClick does.
        string EmployeeIds = GetEmployeesIdsDepartmentIds()[0];

        if (EmployeeIds == "" || EmployeeIds == null)
        {
            MessageBox("No Employee exists.");
            return;
        }


        // Compares full DateTime values. A day difference above 31 is refused here.
        if (dtp_FromDate.SelectedDate.Value > dtp_ToDate.SelectedDate.Value)
        {
            MessageBox("From Date should not be greater than To Date.");
            return;
        }
        if (CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) > 31)
        {
            MessageBox("This report can be generated for maximum 31 days.");
            return;
        }
        // Same inclusive day count as the report path, used for PayDays.
        double totalDays = CommonFunction.DateDiff(DateInterval.Day, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value) + 1;

        // Same condition as the report path, except that the id filter is written against
        // AttendanceLogs.EmployeeId.
        string Condition =
        "AttendanceLogs.EmployeeId in(" + EmployeeIds + ")" +
        " and AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " #" +
        " order by AttendanceLogs.EmployeeId,AttendanceDate";

        objDataTable = obj_DataGridManagement.getDataGridRecords("AttendanceLogs", Condition, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));

        StringBuilder strBuilder = new StringBuilder();
        if (objDataTable.Rows.Count == 0)
        {
            MessageBox("No Attendance logs exists.");
            return;
        }


        #region Generate excel report
        string header = "";
        // Column titles in output order, with every "Employee" replaced by the configured caption.
        // The trailing comma leaves an empty last column, matching the comma after each data
        // field.
        header = "Employee Code,Employee Name,Present Days,Absent Days,PayDays,Normal Working Hours,OT Hours,CL,PL,SL,Other Leave,CompOff,RestrictedHoliday,Total Leave,Late Coming Days,Late Coming Hours,Early Going Days,Early Going Hours,Weekly Off,Weekly Off Present,Holiday,Holiday Present,".Replace("Employee", System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"]);
        strBuilder.AppendLine(header);

        int counter1 = 1;
        double total = 0;


        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";
        // Each id with log rows produces one line. Empty entries from the split are skipped.
        foreach (string strEmplood in EmployeeIds.Split(','))
        {
            if (strEmplood != "")
            {
                counter1 = 1;
                Attendance.WorkDurationRow WDur = objWorkDurationDataTable.NewWorkDurationRow();
                DataRow[] dr = objDataTable.Select("EmployeeId=" + strEmplood);

                if (dr.Length > 0)
                {
                    double Present = 0, Absent = 0, CompOffLeave = 0, PLLeave = 0, RestrictedHoliday = 0, HolidayPresent = 0, WeeklyOffPresent = 0,
                        CLLeave = 0, SLLeave = 0, OtherLeave = 0, Holiday = 0, WeeklyOff = 0, LateComingDays = 0, EarlyGoingDays = 0, LateComingHrs = 0, EarlyGoingHrs = 0;

                    double totalDuration = 0;
                    double totalOverTime = 0;
                    header = "";
                    // With a prefix set, the code is left-padded with that character to the width
                    // chosen in drp_Prefix. Code 123, width 6 and prefix 0 give 000123. A code
                    // already at or over the width is unchanged.
                    if (txt_Prefix.Text.Trim().Length > 0)
                    {
                        header = header + dr[0]["EmployeeCode"].ToString().PadLeft(Convert.ToInt32(drp_Prefix.Text), Convert.ToChar(txt_Prefix.Text)) + ",";
                    }
                    else
                    {
                        header = header + dr[0]["EmployeeCode"].ToString() + ",";
                    }
                    // Commas and apostrophes are removed from the name so it cannot split into
                    // extra CSV columns.
                    header = header + dr[0]["EmployeeName"].ToString().Replace(",", "").Replace("'", "") + ",";


                    double lossOfPayCount = 0;
                    // Only totals are written here, so the rows are walked once in query order,
                    // with no per-day loop.
                    foreach (DataRow r in dr)
                    {
                        string statusCode = r["StatusCode"].ToString();

                        Present = Present + Convert.ToDouble(r["Present"]);
                        Absent = Absent + Convert.ToDouble(r["Absent"]);
                        // The first match wins, but here the generic IsOnLeave branch comes before
                        // the comp-off and restricted-holiday checks. A row of type 2 or 1 with
                        // IsOnLeave set therefore counts as OtherLeave.
                        if (Convert.ToBoolean(r["IsOnLeave"]) && r["LeaveTypeId"].ToString() == "4")
                        {
                            PLLeave += Convert.ToDouble(r["LeaveStatus"]);

                        }
                        else if (Convert.ToBoolean(r["IsOnLeave"]) && r["LeaveTypeId"].ToString() == "3")
                        {
                            CLLeave += Convert.ToDouble(r["LeaveStatus"]);
                        }
                        else if (Convert.ToBoolean(r["IsOnLeave"]) && r["LeaveTypeId"].ToString() == "5")
                        {
                            SLLeave += Convert.ToDouble(r["LeaveStatus"]);
                        }
                        else if (Convert.ToBoolean(r["IsOnLeave"]))
                        {
                            OtherLeave += Convert.ToDouble(r["LeaveStatus"]);
                            string strLeaveTypeId = r["LeaveTypeId"].ToString();
                            LeaveTypeManagement objLeaveTypeManagement = new LeaveTypeManagement();
                            LeaveType leaveObj = objLeaveTypeManagement.GetLeaveTypeDetails(Convert.ToInt16(strLeaveTypeId));
                            if (Convert.ToBoolean(leaveObj.IsLossOfPay))
                            {
                                lossOfPayCount += Convert.ToDouble(r["LeaveStatus"]);
                            }
                        }
                        else if (Convert.ToBoolean(r["IsOnCompOff"]) && r["LeaveTypeId"].ToString() == "2")
                        {
                            CompOffLeave += Convert.ToDouble(r["LeaveStatus"]);

                        }
                        else if (Convert.ToBoolean(r["IsOnRestrictedHoliday"]) && r["LeaveTypeId"].ToString() == "1")
                        {
                            RestrictedHoliday += Convert.ToDouble(r["LeaveStatus"]);

                        }
                        else if (statusCode.Equals("H"))
                        {
                            Holiday++;
                        }
                        else if (statusCode.Equals("HO"))
                        {
                            Holiday++;
                        }
                        else if (statusCode.Equals("WO"))
                        {
                            WeeklyOff++;
                        }
                        else if (Convert.ToBoolean(r["Holiday"]))
                        {
                            HolidayPresent = HolidayPresent + Convert.ToDouble(r["Present"]);
                        }
                        else if (Convert.ToBoolean(r["WeeklyOff"]))
                        {
                            WeeklyOffPresent = WeeklyOffPresent + Convert.ToDouble(r["Present"]);
                        }

                        totalDuration += Convert.ToInt32(r["Duration"]);
                        totalOverTime += Convert.ToInt32(r["OverTime"]);

                        // LateBy EarlyBY
                        int lateByYYY = Convert.ToInt32(r["LateBy"]);
                        int earleByYYY = Convert.ToInt32(r["EarlyBy"]);
                        // Late and early minutes are summed only over days where they are
                        // positive, and those days are counted.
                        if (lateByYYY > 0)
                        {
                            LateComingDays += 1;
                            LateComingHrs += lateByYYY;
                        }
                        if (earleByYYY > 0)
                        {
                            EarlyGoingDays += 1;
                            EarlyGoingHrs += earleByYYY;
                        }
                        counter1++;
                    }

                    // Same adjustment as the report path: presence on holidays and weekly offs is
                    // taken out of Present.
                    Present -= (HolidayPresent + WeeklyOffPresent);
                    // Convert.ToInt16 rounds the day count. 31 days less 2 absent and 1
                    // loss-of-pay day gives 28.
                    double iPayDays = Convert.ToInt16(totalDays) - Absent - lossOfPayCount;
                    // Total Leave here is PL, CL, SL and other leave. Comp off and restricted
                    // holiday have their own columns.
                    string TotalLeave = (PLLeave + CLLeave + SLLeave + OtherLeave).ToString();

                    // Fields are appended in the header's column order, so a change to one must be
                    // made to the other.
                    header = header + Present.ToString() + ",";
                    header = header + Absent.ToString() + ",";
                    header = header + iPayDays.ToString() + ",";
                    header = header + ConvertMinuteToProperFormat(totalDuration) + ",";
                    header = header + ConvertMinuteToProperFormat(totalOverTime) + ",";
                    header = header + CLLeave.ToString() + ",";
                    header = header + PLLeave.ToString() + ",";
                    header = header + SLLeave.ToString() + ",";
                    header = header + OtherLeave.ToString() + ",";
                    header = header + CompOffLeave.ToString() + ",";
                    header = header + RestrictedHoliday.ToString() + ",";
                    header = header + (TotalLeave) + ",";

                    header = header + LateComingDays.ToString() + ",";
                    header = header + ConvertMinuteToProperFormat(LateComingHrs) + ",";
                    header = header + EarlyGoingDays.ToString() + ",";
                    header = header + ConvertMinuteToProperFormat(EarlyGoingHrs) + ",";
                    header = header + WeeklyOff.ToString() + ",";
                    header = header + WeeklyOffPresent.ToString() + ",";
                    header = header + Holiday.ToString() + ",";
                    header = header + HolidayPresent.ToString() + ",";
                    // Every colon becomes a dot, so 02:05 is written as 02.05. Any colon in the
                    // name is changed too.
                    strBuilder.AppendLine(header.Replace(":", "."));
                }
            }

            #region message

            // This counter advances for every entry in the split list, empty ones included, so the
            // count and the divisor grow together.
            total++;
            int secondaryPercent = (int)(total / EmployeeIds.Split(',').Length * 100);
            progress.SecondaryPercent = secondaryPercent;
            progress.CurrentOperationText = "Collecting Report Data.." + secondaryPercent.ToString() + " %";
            progress.TimeEstimated = (100 - secondaryPercent) * 100;

            #endregion
        }
        // The file name under FileUpload_PostedFile is fixed, so each export replaces the previous
        // one. The old file is deleted first and the new text written in full.
        if (System.IO.File.Exists(Server.MapPath("~/FileUpload_PostedFile/" + "MonthlyAttendance.csv")))
        {
            System.IO.File.Delete(Server.MapPath("~/FileUpload_PostedFile/" + "MonthlyAttendance.csv"));
        }
        System.IO.File.WriteAllText(Server.MapPath("~/FileUpload_PostedFile/" + "MonthlyAttendance.csv"), strBuilder.ToString());


        // Re-enables the generate button in the returned page.
        btn_Generate.Enabled = true;

        // The export page finds the file through these static members, which every request shares.
        GlobalReportViewerClass.ExcelFilePath = "~/FileUpload_PostedFile/" + "MonthlyAttendance.csv";
        GlobalReportViewerClass.ExcelFileName = "MonthlyAttendance.csv";
        OpenNewWindow();
        #endregion
    }

    /// <summary>
    /// Fills the Day{i} columns of one WorkDuration row from a single log row, with i the day slot
    /// as text. Times are copied as text and minute values are formatted by
    /// ConvertMinuteToProperFormat. A null log row leaves the slot untouched.
    /// </summary>
    public void ArrangeWorkduration(string i, DateTime AttendanceDate, DataRow objAttendanceLogsDataRow, Attendance.WorkDurationRow objWorkDurationRow)
    {
        if (objAttendanceLogsDataRow != null)
        {
            // Special-off days get "(OD)" appended to the status code. The result then passes
            // through CommonFunction.GetCustomizeStatusCode before display.
            string strStatus = Convert.ToBoolean(objAttendanceLogsDataRow["IsonSpecialOff"])
                                   ? objAttendanceLogsDataRow["StatusCode"].ToString() + "(OD)"
                                   : objAttendanceLogsDataRow["StatusCode"].ToString();
            strStatus = CommonFunction.GetCustomizeStatusCode(strStatus);
            ((DataRow)objWorkDurationRow)["Day" + i + "Status"] = strStatus;
            ((DataRow)objWorkDurationRow)["Day" + i + "InTime"] = objAttendanceLogsDataRow["InTime"].ToString();
            ((DataRow)objWorkDurationRow)["Day" + i + "OutTime"] = objAttendanceLogsDataRow["OutTime"].ToString();

            int iTotalDuration;
            String strTotalDurationFormula = objAttendanceLogsDataRow["TotalDurationFormula"].ToString();
            int total;

            // A null TotalDuration counts as 0. A stored value above 32767 would make
            // Convert.ToInt16 throw.
            iTotalDuration = objAttendanceLogsDataRow["TotalDuration"] != DBNull.Value ? Convert.ToInt16(objAttendanceLogsDataRow["TotalDuration"]) : 0;
            // Same three-way choice as the totals in btn_Generate_OnClick, so the per-day and
            // period figures agree.
            if (strTotalDurationFormula == "WorkDuration+OT")
            {
                total = Convert.ToInt32(objAttendanceLogsDataRow["OverTime"]) + Convert.ToInt32(objAttendanceLogsDataRow["Duration"]);
            }
            else if (strTotalDurationFormula == "OutTime- InTime" && objAttendanceLogsDataRow["OutTime"].ToString() != "00:00")
            {
                total =iTotalDuration;
            }
            else
            {
                total = 0;
            }

            ((DataRow)objWorkDurationRow)["Day" + i + "TotalDuration"] = ConvertMinuteToProperFormat(total);

            ((DataRow)objWorkDurationRow)["Day" + i + "Duration"] = ConvertMinuteToProperFormat(Convert.ToInt32(objAttendanceLogsDataRow["Duration"]));
            ((DataRow)objWorkDurationRow)["Day" + i + "LateBy"] = ConvertMinuteToProperFormat(Convert.ToInt32(objAttendanceLogsDataRow["LateBy"]));
            ((DataRow)objWorkDurationRow)["Day" + i + "EarlyBy"] = ConvertMinuteToProperFormat(Convert.ToInt32(objAttendanceLogsDataRow["EarlyBy"]));
            ((DataRow)objWorkDurationRow)["Day" + i + "OT"] = ConvertMinuteToProperFormat(Convert.ToInt32(objAttendanceLogsDataRow["OverTime"]));
            ((DataRow)objWorkDurationRow)["Day" + i + "OTHrs"] = Math.Round(Convert.ToDouble(Convert.ToInt32(objAttendanceLogsDataRow["OverTime"])) / 60, 2).ToString();
            ((DataRow)objWorkDurationRow)["Day" + i + "Shift"] = objAttendanceLogsDataRow["ShiftCode"].ToString();
            ((DataRow)objWorkDurationRow)["Day" + i + "P1Status"] = objAttendanceLogsDataRow["P1Status"].ToString();
            ((DataRow)objWorkDurationRow)["Day" + i + "P2Status"] = objAttendanceLogsDataRow["P2Status"].ToString();
            ((DataRow)objWorkDurationRow)["Day" + i + "P3Status"] = objAttendanceLogsDataRow["P3Status"].ToString();
            ((DataRow)objWorkDurationRow)["Day" + i + "EarlyComingBy"] = "00:00";
            ((DataRow)objWorkDurationRow)["Day" + i + "LateGoingBy"] = "00:00";

            ((DataRow)objWorkDurationRow)["Day" + i + "Present"] = Convert.ToDouble(objAttendanceLogsDataRow["Present"]);
            ((DataRow)objWorkDurationRow)["Day" + i + "Absent"] = Convert.ToDouble(objAttendanceLogsDataRow["Absent"]);

            // Early coming and late going are computed only for days with worked minutes. Other
            // days keep the "00:00" set above.
            if (Convert.ToInt32(objAttendanceLogsDataRow["Duration"]) > 0)
            {
                int earlyComming = 0;
                int lateGoing = 0;

                // The "(SE)" marker is stripped from punch times before the minute differences
                // against the shift begin and end times.
                earlyComming = CommonFunction.DateDiff_int(DateInterval.Minute, objAttendanceLogsDataRow["InTime"].ToString().Replace("(SE)", ""), objAttendanceLogsDataRow["BeginTime"].ToString());
                lateGoing = CommonFunction.DateDiff_int(DateInterval.Minute, objAttendanceLogsDataRow["EndTime"].ToString(), objAttendanceLogsDataRow["OutTime"].ToString().Replace("(SE)", ""));

                // Negative differences are clamped to 0, so only positive values reach the
                // columns.
                earlyComming = (earlyComming < 0) ? 0 : earlyComming;
                lateGoing = (lateGoing < 0) ? 0 : lateGoing;


                ((DataRow)objWorkDurationRow)["Day" + i + "EarlyComingBy"] = ConvertMinuteToProperFormat(earlyComming);
                ((DataRow)objWorkDurationRow)["Day" + i + "LateGoingBy"] = ConvertMinuteToProperFormat(lateGoing);
            }
        }
    }

    /// <summary>
    /// Doubles each single quote so a typed value stays inside its quoted literal in the where
    /// clause: ab'c becomes ab''c. Null is returned as is.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? value : value.Replace("'", "''");
    }

    /// <summary>
    /// Keeps only digits and commas, so "12, 7;x" becomes "12,7". Null is returned as is, and an
    /// empty string stays empty.
    /// </summary>
    private static string IdList(string value)
    {
        if (value == null) return value;
        StringBuilder ids = new StringBuilder();
        foreach (char ch in value)
        {
            if ((ch >= '0' && ch <= '9') || ch == ',') ids.Append(ch);
        }
        return ids.ToString();
    }

    /// <summary>
    /// Builds a where clause from the filter controls, or from an EmployeeIds query value, and runs
    /// it through EmployeeManagement.GetEmployeeIdsDepartmentIds. It returns the three strings
    /// filled through the ref arguments in the order passed, so element 0 is the first ref
    /// argument.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] Filter = new string[3];
        string whereCondition = "";
        string strCompanyIds = "";
        string strDepartmentIds = "";
        string strEmployeeIds = "";

        SystemUser ObjSystemUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
        // A non-empty EmployeeIds query value takes precedence, and the on-page filters are then
        // ignored.
        if (Request.QueryString["EmployeeIds"] == null || Request.QueryString["EmployeeIds"] == "")
        {
            if (chk_FilterEmployee.Checked)
            {

                // The employee block is wrapped in parentheses and always ends with
                // "EmployeeId>0)". The brackets therefore balance and the clause stays valid even
                // when no field is filled.
                whereCondition = "(";

                if (txt_EmployeeCode.Text.Trim() != "")
                {
                    // Exact match compares the code with =. Otherwise the code becomes a contains
                    // search with % on both sides.
                    if (chk_IsExcat.Checked)
                    {
                        whereCondition = whereCondition + " EmployeeCode='" + SqlText(txt_EmployeeCode.Text.Trim()) + "' and ";
                    }
                    else
                    {
                        whereCondition = whereCondition + " EmployeeCode like '%" + SqlText(txt_EmployeeCode.Text.Trim()) + "%' and ";
                    }
                }

                if (txt_EmployeeName.Text.Trim() != "")
                {
                    whereCondition = whereCondition + " EmployeeName like '%" + SqlText(txt_EmployeeName.Text.Trim()) + "%' and ";
                }
                // Category value 0 adds no category filter. The value must parse as an integer, or
                // Convert.ToInt32 throws.
                if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
                {
                    whereCondition = whereCondition + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
                }
                // Drop-downs showing "All" add nothing. Other choices match on the control's text.
                if (drp_Designation.SelectedItem.Text != "All")
                {
                    whereCondition = whereCondition + " Designation='" + SqlText(drp_Designation.Text) + "' and ";
                }
                if (drp_Location.SelectedItem.Text != "All")
                {
                    whereCondition = whereCondition + " Location='" + SqlText(drp_Location.Text) + "' and ";
                }
                if (drp_EmploymentType.SelectedItem.Text != "All")
                {
                    whereCondition = whereCondition + " EmployementType='" + SqlText(drp_EmploymentType.Text) + "' and ";
                }

                whereCondition = whereCondition + " EmployeeId>0) and ";

            }



            // Ids come from the hidden field after IdList, and the literal 0 closes the list.
            // "3,5," becomes "in (3,5,0)" and an empty field becomes "in (0)".
            if (chk_IsFilterDepartment.Checked)
            {
                whereCondition = whereCondition + "DepartmentId in (";
                whereCondition = whereCondition + IdList(hdn_Departments.Value);
                whereCondition = whereCondition + "0) and ";
            }


            if (chk_IsFilterCompany.Checked)
            {
                whereCondition = whereCondition + "CompanyId in (";
                whereCondition = whereCondition + IdList(hdn_Companies.Value);
                whereCondition = whereCondition + "0) and ";
            }
            // Users who are not admins are also limited to their own companies whenever they have
            // any listed.
            if (!Convert.ToBoolean(ObjSystemUser.IsAdmin) && ObjSystemUser.strCompanyIds != "")
            {
                whereCondition = whereCondition + " (CompanyId in (" + ObjSystemUser.strCompanyIds + ")) and ";
            }

            // Each part ends with "and ", so the last one is cut: "X and " becomes "X ". An empty
            // condition is passed on unchanged.
            if (whereCondition != "")
                if (whereCondition.EndsWith("and "))
                {
                    whereCondition = whereCondition.Remove(whereCondition.LastIndexOf("and"));
                }
        }
        else
        {
            // Ids from the query string pass through IdList before going into the IN list.
            whereCondition = "EmployeeId in(" + IdList(Request.QueryString["EmployeeIds"].ToString()) + ")";
            if (!Convert.ToBoolean(ObjSystemUser.IsAdmin) && ObjSystemUser.strCompanyIds != "")
            {
                whereCondition = whereCondition + " and (CompanyId in (" + ObjSystemUser.strCompanyIds + "))";
            }
        }

        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        objEmployeeManagement.GetEmployeeIdsDepartmentIds(whereCondition, ref strCompanyIds, ref strDepartmentIds, ref strEmployeeIds);
        // Trailing commas are trimmed from the department and company strings. The third string is
        // returned as it came back.
        if (strDepartmentIds != "" && strDepartmentIds.EndsWith(","))
        {
            strDepartmentIds = strDepartmentIds.Remove(strDepartmentIds.LastIndexOf(","));
        }
        if (strCompanyIds != "" && strCompanyIds.EndsWith(","))
        {
            strCompanyIds = strCompanyIds.Remove(strCompanyIds.LastIndexOf(","));
        }

        Filter[0] = strCompanyIds.ToString();
        Filter[1] = strDepartmentIds.ToString();
        Filter[2] = strEmployeeIds.ToString();

        return Filter;
    }

    /// <summary>
    /// Reruns attendance calculation for each id over the whole range, from 00:00 on the from date
    /// to 23:59 on the to date, before any output is built. Primary progress is set to complete at
    /// once, and secondary progress follows the ids.
    /// </summary>
    public void CalculateAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string EmployeeIds = array_EmployeesIdsDepartmentIds[0];
        string DepartmentIds = array_EmployeesIdsDepartmentIds[1];
        string monthFirstTime = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string monthLastTime = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";

        CalculateAttendance objCalculateAttendance = new CalculateAttendance(monthFirstTime, monthLastTime, DepartmentIds, EmployeeIds, array_EmployeesIdsDepartmentIds[2]);

        DateTime currdate;


        #region message

        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;

        double counter = 0;
        #endregion




        // One CalculateEmployeeAttendance call per id covers the full range.
        foreach (string strEmplood in EmployeeIds.Split(','))
        {
            currdate = Convert.ToDateTime(monthFirstTime);
            DateTime EndDate = Convert.ToDateTime(monthLastTime);

            // If the browser has disconnected, the button is re-enabled and Response.End stops the
            // request, leaving the remaining ids unprocessed.
            if (!Response.IsClientConnected)
            {
                btn_Generate.Enabled = true;
                Response.End();
                break;
            }



            objCalculateAttendance.CalculateEmployeeAttendance(monthFirstTime, monthLastTime, strEmplood, false);
            currdate = currdate.AddDays(1);

            #region message

            counter++;
            // Same percentage formula as the report loop: counter over the size of the split id
            // list.
            int secondaryPercent = (int)(counter / EmployeeIds.Split(',').Length * 100);
            progress.SecondaryPercent = secondaryPercent;
            progress.CurrentOperationText = "Calculating Attendance.." + secondaryPercent.ToString() + " %";
            progress.TimeEstimated = (100 - secondaryPercent) * 100;

            #endregion


        }

        // Marks the progress operation done after the last id.
        progress.OperationComplete = true;

    }

    // Get Items From List
    private void LoadCompany()
    {
        // Each list is filled through ListManagement and limited to the company ids of the session
        // user.
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    private void LoadDepartment()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }
    private void LoadCategory()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadEmploymentType()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    private void LoadDesignation()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("EmployeeDesignation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmployeeLocation()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("EmployeeLocation", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }
    /// <summary>
    /// Messages go to the lbl_Message label on the page, not to a dialog, and replace any earlier
    /// text.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {

        // Closes the RadWindow on the client once the page scripts have loaded. f removes itself
        // from the load event, so it runs only once even across partial postbacks.
        string script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";

        // ScriptManager registration means the script is also sent with UpdatePanel partial
        // postbacks.
        ScriptManager.RegisterStartupScript(
            this.Page,
            this.Page.GetType(),
            "ShowRadWindow",
            script,
            true
        );
    }
}
