/*
 * Loads and prepares the data for one attendance calculation run over a date range and an optional
 * set of departments and employees. The constructor turns those inputs into filter expressions and
 * reads related tables through one DataGridManagement instance into the public Global_ DataTable
 * fields, putting primary keys on several of them for keyed lookup. It then deletes auto-deduction
 * leave entries in the range and copies the first master settings row into private fields. Last,
 * it builds DeviceIds from the devices whose direction is alternate in/out. In the code shown,
 * only the master settings fields, IsCheckAttRecalculation and DeviceIds are assigned after their
 * initializers. The static DatewiseFilterExpressionwithFromDateAndTodate builds the date-overlap
 * clause that several of the filters start with.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// DataClass Calculate eTimeMateance
    /// </summary>
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal
    {
        // from where i fetch data for EmployeeOverrideAttendance and MasterSettings.

        public DataTable Global_EmployeeOverrideAttendance;
        /// <summary>
        /// The constructor fills each Global_ table once. A table loaded inside a try block stays
        /// null if its load throws, and any later code that reads it, such as the device Select at
        /// the end of the constructor, then throws NullReferenceException.
        /// </summary>
        public DataTable Global_CompanyDetails;
        public DataTable Global_CompanyDepartmentDetails;
        public DataTable Global_CategoryDetails;
        public DataTable Global_DepartmentShiftDetails;
        public DataTable Global_ShiftRosterDetails;
        public DataTable Global_DeviceDetails;
        public DataTable Global_HolidayDetails;
        public DataTable Global_LeaveTypeDetails;
        public DataTable Global_MasterSettingsDetails;
        public DataTable Global_ShiftDetails;
        public DataTable Global_FlexibleShiftDetails;
        public DataTable Global_ShiftGroupDetails;
        public DataTable Global_EmployeeShift;
        public DataTable Global_ShiftRotationMasterShiftDetails;
        public DataTable Global_EmployeeLeaveDetails;
        public DataTable Global_EmployeeSpecialDetails;
        public DataTable Global_DailyLOPSettings;
        public DataTable Global_EmployeeAttendanceEntry;

        //Local effect variables.
        public DataTable Local_DailyLOPSettings;
        public DataTable Local_EmployeeSpecialDetails;
        public DataTable Local_EmployeeOverrideAttendance;
        public DataTable Employee_DeviceLogsDetails;
        public DataTable Local_DepartmentShiftDetails;
        public DataTable Local_DeviceLogsDetails;
        public DataTable Local_EmployeeShift;
        public DataTable Local_EmployeeLeaveDetails;
        public DataTable Local_AttendanceLogsDetails;
        public DataTable Local_AttendanceLogsDetailsForContinuousLate;
        /// <summary>
        /// These three fields are not assigned in the constructor, so they hold their default null
        /// until other members set them.
        /// </summary>
        private DataRow objEmployeeDataRow;
        private DataView objAttCalculationPunchDataView;
        private DataTable objAttCalculationPunchForFlexishift;

        //Applicable shift veriables.
        private bool IsShiftCalculatedFromAutoShift;

        /// <summary>
        /// The array size is fixed at 17, and C# rejects an initializer whose element count differs
        /// from the declared size, so adding or removing a status code means changing the 17 as
        /// well.
        /// </summary>
        public string[] AttendanceCalculationStatus = new string[17] 
                                                       {"P","A","½P","HP","WOP","WOA","HOA","H","WO","½PLD","½PPLD","ALD","APLD","½PCL","½PL","½PE","ACL"
                                                       };
        /// <summary>
        /// The App_Shift_ fields keep these initial values until something assigns them, because
        /// the constructor never writes any of them.
        /// </summary>
        private int App_Shift_ShiftId = 3;
        private string App_Shift_ShiftScheduleType = "Static";
        private DateTime App_Shift_BeginTime;
        private DateTime App_Shift_EndTime;
        private bool App_Shift_Break1 = false;
        private DateTime App_Shift_Break1BeginTime;
        private DateTime App_Shift_Break1EndTime;
        private bool App_Shift_Break2 = false;
        private DateTime App_Shift_Break2BeginTime;
        private DateTime App_Shift_Break2EndTime;

        /// <summary>
        /// The durations are plain ints that start at 0. A computation that divides by or compares
        /// against them before they are assigned works with 0.
        /// </summary>
        private int App_Shift_ShiftDuration = 0;
        private int App_Shift_Break1Duration = 0;
        private int App_Shift_FlexiShiftBreakDuration = 0;
        private bool App_Shift_IsFlexiShiftEndNextDay = false;
        private DateTime App_Shift_FlexiShiftNextDayEndTime;
        private int App_Shift_Break2Duration = 0;
        private int App_Shift_PunchBeginDuration = 0;
        private int App_Shift_PunchEndDuration = 0;
        private bool App_Shift_IsPunchBeginDuration = false;
        private bool App_Shift_IsPunchEndDuration = false;
        private bool App_Shift_IsGraceTimeApplicable = false;
        private int App_Shift_GraceTime = 0;
        private bool App_Shift_IsPartialDay = false;
        private string App_Shift_PartialDay = "";
        private string App_Shift_HalfDayDays = "";
        private string App_Shift_PartialDay2 = "";
        private string App_Shift_HalfDay2Days = "";
        private bool App_Shift_IsPartialDayApplicable = false;
        private bool App_Shift_IsPartialDay2Applicable = false;
        private bool App_Shift_IsMarkHalfDayTime = false;
        private bool App_Shift_IsFoundFromAutoShift = false;
        private DateTime App_Shift_MarkHalfDayTime;
        private DateTime App_Shift_HalfDayStartFrom;
        private int App_Shift_HalfDayGraceTime = 0;
        private DateTime App_Shift_PartialDayBeginTime;
        private DateTime App_Shift_PartialDayEndTime;
        private bool App_Shift_IsEndOnNextDay = false;

        // Global settings/ intializations
        private bool App_Global_IsMarkedAsLOP = false;

        // Employee Category Settings
        private int App_Category_MaxOT = 0;
        /// <summary>
        /// This is the only nullable category setting, so it can hold null where every other
        /// App_Category_ int holds a number.
        /// </summary>
        private int? App_Category_MinOT = 0;
        private int App_Category_GraceTimeForLateComing = 0;
        private int App_Category_GracetimeForEarlyGoing = 0;
        private int App_Category_CalculateHalfForLessWorkDurationMins = 0;
        private int App_Category_CalculateAbsentWorkdurationisLessThanMins = 0;
        private int App_Category_CalculateHalfForLessWorkDurationMins_PartialDay = 0;
        private int App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay = 0;
        private int App_Category_LateDay = 0;
        private int App_Category_MarkHalfDay_LateByMins = 0;
        private int App_Category_MarkHalfDay_EarlyGoing = 0;
        private int App_Category_CalculateHalfCompOffMins = 0;
        private int App_Category_CalculateNoCompOffMins = 0;
        private int App_Category_DeductContiLateLeaveType1 = 0;
        private int App_Category_DeductContiLateLeaveType2 = 0;
        private int App_Category_DeductContiLateLeaveType3 = 0;
        private int App_Category_DeductContiLateLeaveLateFor = 0;
        private int App_Category_DeductLateByLeaveType1 = 0;
        private int App_Category_DeductLateByLeaveType2 = 0;
        private int App_Category_DeductLateByLeaveType3 = 0;
        private int App_Category_DeductLateByLeaveLateFor = 0;
        private int App_Category_DeductEarlyByLeaveType1 = 0;
        private int App_Category_FlexiShiftId = 0;

        private int App_Category_DeductEarlyByLeaveType2 = 0;
        private int App_Category_DeductEarlyByLeaveType3 = 0;
        private int App_Category_DeductEarlyByLeaveEarlyFor = 0;
        private int App_Category_AdjustLateComWithEarlyDays = 0;
        private bool App_Category_IsMaxOT = false;
        private bool App_Category_IsMarkWOAHOAforLDur = true;
        private bool App_Category_IsUseHHmmss = true;
        private bool App_Category_SetMissedPunchStatus = false;
        private bool App_Category_SetMEStatus = false;
        private string App_Category_OTFormula = "";
        private string App_Category_WorkDurationFormula = "";
        private string App_Category_TotalDurationFormula = "";
        private string App_Category_WeeklyOff1Day = "";
        private string App_Category_WeeklyOff2Day = "";
        private string App_Category_WeeklyOff2days = "";
        private string App_Category_AbsentType = "";
        private bool App_Category_IsConMissPunchInPrAb = false;
        private string App_Category_ForSinglePunch = "";
        private bool App_Category_IsCheckTillLastOut = false;
        private bool App_Category_IsConsiderFirstAndLastPunch = false;
        private bool App_Category_IsCheckMissPunchForAll = false;
        private bool App_Category_IsNeglectLastInPunch = false;
        private bool App_Category_IsWeeklyOff1 = false;
        private bool App_Category_IsWeeklyOff2 = false;
        private bool App_Category_IsConsiderEarlyComingPunch = false;
        private bool App_Category_IsConsiderLateGoingPunch = false;
        private bool App_Category_IsDeductBreakHourFromWorkDuration = false;
        private bool App_Category_IsCalculateHalfForLessWorkDuration = false;
        private bool App_Category_IsCalculateAbsentWorkdurationisLessThan = false;
        private bool App_Category_IsCalculateHalfForLessWorkDuration_PartialDay = false;
        private bool App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay = false;
        private bool App_Category_IsPrefixMarkWOAndHAbsent = false;
        private bool App_Category_IsSuffixMarkWOAndHAbsent = false;
        private bool App_Category_IsBothMarkWOAndHAbsent = false;
        private bool App_Category_IsMark = false;
        private bool App_Category_IsMarkHalfDay_LateBy = false;
        private bool App_Category_IsMarkHalfDay_EarlyGoing = false;
        private bool App_Category_ConsiderWP_HPInOT = false;
        private bool App_Category_IsDeductBreakDuInOTWOHP = false;
        private bool App_Category_IsCalLateEarlyForAbsent = false;
        private bool App_Category_IsMarkWOPHOP = false;
        private bool App_Category_IsCalculateHalfCompOff = false;
        private bool App_Category_IsCalculateNoCompOff = false;
        private bool App_Category_IsRoundOTtoNearestHour = false;
        private bool App_Category_IsDeductCon_Le_Ab_LateByDays = false;
        private bool App_Category_IsDeduct_Le_Ab_LateByMins = false;
        private bool App_Category_IsDeduct_Le_Ab_EarlByMins = false;
        private bool App_Category_IsPerformSameConsecutiveLate = false;
        private bool App_Category_IsPerformSameConsecutiveEarly = false;
        private bool App_Category_IsDeductContiLateLeave = false;
        private bool App_Category_IsDeductLateByLeave = false;
        private bool App_Category_IsDeductEarlyByLeave = false;
        private bool App_Category_IsAdjustLateComWithEarly = false;
        private string App_Category_DeductContiLateLeaveDay = "";
        private bool App_Category_IsContiLateByWithEarlyBy = false;
        private bool App_Category_IsLateEarlyInStatus = false;
        private string App_Category_LateEarlyRecurringType = "";
        private string App_Category_DeductLateByLeaveDay = "";
        private string App_Category_DeductEarlyByLeaveDay = "";
        private int App_Category_ConEarlyDay = 0;
        private int App_Category_DeductContiEarlyLeaveType1 = 0;
        private int App_Category_DeductContiEarlyLeaveType2 = 0;
        private int App_Category_DeductContiEarlyLeaveType3 = 0;
        private int App_Category_DeductContiEarlyLeaveEarlyFor = 0;
        private bool App_Category_IsDeductCon_Le_Ab_EarlyByDays = false;
        private bool App_Category_IsMarkConEarly = false;
        private bool App_Category_IsDeductContiEarlyLeave = false;
        private string App_Category_DeductContiEarlyLeaveDay = "";
        private string App_Category_AbsentTypeConEarly = "";
        /// <summary>
        /// These two flags and the counters below start cleared for each new instance. Their values
        /// carry across every employee and date this instance handles until something resets them.
        /// </summary>
        private bool IsAlreadyContinuousLatePunished = false;
        private bool IsAlreadyContinuousEarlyPunished = false;
        private bool IsCheckAttRecalculation;

        /// <summary>
        /// Month-level late and early minute totals are held as double, while the two counts are
        /// int.
        /// </summary>
        private double LateByMonthMins = 0;
        private double EarlyByMonthMins = 0;
        private int LateByCount = 0;
        private int EarlyByCount = 0;


        // Attendance Master settings
        private int App_MasterSettings_PunchBeginDuration = 1;
        private int App_MasterSettings_MinDiffBetweenTwoPunch = 1;
        private string App_MasterSettings_ShiftBeginTime = "";
        private string App_MasterSettings_ShiftEndTime = "";
        private string App_MasterSettings_AttendanceYearStartMonth = "";
        private string App_MasterSettings_AttendanceYearStartDate = "";
        private bool App_MasterSettings_IsFixedShift = true;
        private bool App_MasterSettings_IsDeviceCodeSame = false;
        private bool App_MasterSettings_IsAutoShift = false;
        private bool App_MasterSettings_IsSingleAttTable = false;
        private int App_MasterSettings_AttendanceLockOn = 31;
        private int App_MasterSettings_QuarterDayLeaveDuration = 120;
        private string App_MasterSettings_OptionalHolidayType = "RestrictedHoliday";   //[ mantis :12500 ] Adding New Optional Holiday Types in Master settings
        private string App_MasterSettings_CalcAutoShiftAsPer = "ShiftBeginTime";       // [ Ticket #221316 ]

        //Employee Setup
        private int App_Employee_CategoryId = 1;
        private int App_Employee_CompanyId = 1;
        private int App_Employee_DepartmentId = 1;
        private int App_Employee_ShiftRotationMasterId = 0;
        private int App_Employee_HolidayGroup = 0;
        private int App_Employee_ShiftGroupId = 0;
        private DateTime App_Employee_ShiftPatternAssignedOn;

        /// <summary>
        /// The constructor builds a comma-separated list of device ids in this field. It always
        /// ends with the literal element appended after the loop.
        /// </summary>
        private string DeviceIds = "";

        // Constructor
        public CalculateAttendance(string FromDate, string ToDate, string DepartmentsIds, string EmployeesIds, string EmployeeCodeInDevices = "")
        {
            // This single instance serves every table load below and the raw SQL read of
            // EmployeeAttendanceEntry.
            DataGridManagement dm = new DataGridManagement();

            string Companies = string.Empty;
            string Dates_DeviceReferenceTableFilterExp = string.Empty;
            string DepartmentsShift = string.Empty;
            string EmployeeShift = string.Empty;
            string Holiday = string.Empty;
            string LeaveTypes = string.Empty;
            string Shifts = string.Empty;
            string LeaveType = string.Empty;
            string OverrideFilterExp = string.Empty;
            string GlobalCalculationFilterExp = "";
            string TempString = string.Empty;

            // to remove last comma.
            if (EmployeesIds.EndsWith(","))
                EmployeesIds = EmployeesIds.Remove(EmployeesIds.LastIndexOf(','));
            // When DepartmentsIds ends with a comma, it is trimmed the same way before being
            // placed inside "in (...)".
            if (DepartmentsIds.EndsWith(","))
                DepartmentsIds = DepartmentsIds.Remove(DepartmentsIds.LastIndexOf(','));
            // The device code list is trimmed of one trailing comma but is not put through the
            // digit filter applied to the two id lists.
            if (EmployeeCodeInDevices.EndsWith(","))
                EmployeeCodeInDevices = EmployeeCodeInDevices.Remove(EmployeeCodeInDevices.LastIndexOf(','));

            // id lists are numeric; keep only digits and separators
            EmployeesIds = Regex.Replace(EmployeesIds, "[^0-9,]", "");
            DepartmentsIds = Regex.Replace(DepartmentsIds, "[^0-9,]", "");

            // The leave filter starts with the date-overlap clause on LeaveDate. The employee
            // limit and the approval condition are then ANDed onto its outer parentheses.
            LeaveType = DatewiseFilterExpressionwithFromDateAndTodate("", "LeaveDate", FromDate, ToDate);

            if (EmployeesIds != "")
                LeaveType = LeaveType + " and EmployeeId in (" + EmployeesIds + ")";

            // EmployeeLeaveEntryId>0 is always appended, so the expression never ends on a
            // dangling "and" and is never empty.
            LeaveType = LeaveType + " and IsApproved=true and EmployeeLeaveEntryId>0";

            // The special entry filter qualifies EmployeeId with Employees, so the source it runs
            // against has to expose that name.
            OverrideFilterExp = DatewiseFilterExpressionwithFromDateAndTodate("", "SpecialEntryDate", FromDate, ToDate);

            if (EmployeesIds != "")
                OverrideFilterExp = OverrideFilterExp + " and Employees.EmployeeId in (" + EmployeesIds + ")";

            OverrideFilterExp = OverrideFilterExp + " and IsApproved=true and EmployeeSpecialEntryId>0";

            // Each optional part here ends in "and", and the closing DepartmentShiftId>0 completes
            // the expression. With no departments the result is " ShiftDate between #F# and #T#
            // and  DepartmentShiftId>0".
            DepartmentsShift = " ShiftDate between #" + FromDate + "# and #" + ToDate + "# and ";

            if (DepartmentsIds != "")
                DepartmentsShift = DepartmentsShift + " DepartmentId in (" + DepartmentsIds + ") and ";

            DepartmentsShift = DepartmentsShift + " DepartmentShiftId>0";

            // The shift rotation filter is limited to the date range only, with no employee or
            // department condition.
            TempString = " ShiftDate between #" + FromDate + "# and #" + ToDate + "# ";

            // Device logs are read from FromDate through 23:59 of the day after ToDate, so punches
            // taken after midnight that close the last day's shift are loaded. For example, a
            // ToDate of the 10th reaches to 23:59 on the 11th. Only unapproved-flag-null or
            // IsApproved=1 logs pass.
            Dates_DeviceReferenceTableFilterExp = " LogDate between #" + FromDate + "# and #" + Convert.ToDateTime(ToDate).AddDays(1).ToString("yyyy-MM-dd") + " 23:59# and (DeviceLogs.IsApproved is null or DeviceLogs.IsApproved=1) and ";

            // The branch is chosen by whether EmployeesIds is empty, but the values placed in the
            // list come from EmployeeCodeInDevices.
            if (EmployeesIds != "")
                Dates_DeviceReferenceTableFilterExp = Dates_DeviceReferenceTableFilterExp + " UserId in (" + EmployeeCodeInDevices + ") and ";

            // DeviceLogId>0 closes the trailing "and" left by the earlier parts, as in the
            // department shift filter.
            Dates_DeviceReferenceTableFilterExp = Dates_DeviceReferenceTableFilterExp + " DeviceLogId>0";

            // Employee shifts go through the same overlap clause, here with Shiftdate as the start
            // column and ToDate as the end column.
            EmployeeShift = DatewiseFilterExpressionwithFromDateAndTodate("", "Shiftdate", FromDate, ToDate);

            if (EmployeesIds != "")
                EmployeeShift = EmployeeShift + " and EmployeeId in (" + EmployeesIds + ")";

            EmployeeShift = EmployeeShift + " and EmployeeShiftId>0";

            GlobalCalculationFilterExp = " AttendanceDate between #" + Convert.ToDateTime(FromDate).AddDays(-5).ToString("yyyy-MM-dd") + "# and #" + Convert.ToDateTime(ToDate).AddDays(5).ToString("yyyy-MM-dd") + "# ";

            if (EmployeesIds != "")
                GlobalCalculationFilterExp = GlobalCalculationFilterExp + " and Employees.EmployeeId in (" + EmployeesIds + ")";

            DateTime fromDate = Convert.ToDateTime(FromDate);
            DateTime toDate = Convert.ToDateTime(ToDate);
            // The range is widened to whole months. fDate is the first of FromDate's month, and
            // tDate is that month's last day from DateTime.DaysInMonth, giving 29 for February in
            // a leap year. The month is not zero-padded, so March is written as "-3-".
            string fDate = fromDate.Year.ToString() + "-" + fromDate.Month.ToString() + "-01";
            string tDate = toDate.Year.ToString() + "-" + toDate.Month.ToString() + "-" + DateTime.DaysInMonth(toDate.Year, toDate.Month).ToString();
            // This assignment replaces the whole expression with the month-aligned span, and the
            // employee limit below is then appended to the new text.
            GlobalCalculationFilterExp = " AttendanceDate between #" + fDate + "# and #" + tDate + "# ";

            if (EmployeesIds != "")
                GlobalCalculationFilterExp = GlobalCalculationFilterExp + " and Employees.EmployeeId in (" + EmployeesIds + ")";


            #region Code to read data from database..

            try
            { 
                // The composite key lets rows be found by department and date. If two rows share
                // the same DepartmentId and ShiftDate, setting the key throws, and this catch
                // leaves the table loaded but unkeyed with nothing logged.
                Global_DepartmentShiftDetails = dm.getDataGridRecords("AttCalculation_DepartmentShiftDetails", DepartmentsShift, "", "");
                Global_DepartmentShiftDetails.PrimaryKey = new DataColumn[] { Global_DepartmentShiftDetails.Columns["DepartmentId"], Global_DepartmentShiftDetails.Columns["ShiftDate"] };
            }
            catch(Exception ex ) { }

            // This load is outside any try block, so an exception here propagates out of the
            // constructor and no later table is loaded. The same holds for every other unwrapped
            // load below.
            Global_ShiftRosterDetails = dm.getDataGridRecords("ShiftRoster", "", "", "");
            
            try
            { 
                // Keyed by rotation master and date, so one rotation pattern row can be looked up
                // per date.
                Global_ShiftRotationMasterShiftDetails = dm.getDataGridRecords("AttCalculation_ShiftRotationMasterShiftDetails", TempString, "", "");
                Global_ShiftRotationMasterShiftDetails.PrimaryKey = new DataColumn[] { Global_ShiftRotationMasterShiftDetails.Columns["ShiftRotationMasterId"], Global_ShiftRotationMasterShiftDetails.Columns["ShiftDate"] };
            }
            catch (Exception ex ) { }
            
            Global_EmployeeOverrideAttendance = dm.getDataGridRecords("PreserveEmployeeAttendance", "", "", "");

            try
            { 
                // On failure, the table name and the message go to WriteLog and loading continues.
                // The field is null if the read threw, or the loaded table without a key if only
                // the key assignment threw.
                Global_DeviceDetails = dm.getDataGridRecords("AttCalculation_DeviceDetails", Companies, "", "");
                Global_DeviceDetails.PrimaryKey = new DataColumn[] { Global_DeviceDetails.Columns["DeviceId"] };
            }
            catch (Exception ex) {
                WriteLog("Global_DeviceDetails");
                WriteLog(ex.Message);
            }

            try
            { 
                Global_HolidayDetails = dm.getDataGridRecords("AttCalculation_HolidayDetails", Holiday, "", "");
                // Holidays are keyed per company and date, so each company can have at most one
                // holiday row on a given date for the key to be set.
                Global_HolidayDetails.PrimaryKey = new DataColumn[] { Global_HolidayDetails.Columns["CompanyId"], Global_HolidayDetails.Columns["HolidayDate"] };
            }
            catch (Exception ex) {
                WriteLog("Global_HolidayDetails");
                WriteLog(ex.Message);
            }
            
            try
            { 
                Global_LeaveTypeDetails = dm.getDataGridRecords("AttCalculation_LeaveTypeDetails", LeaveTypes, "", "");
                // Leave types are keyed by id alone, for lookup by LeaveTypeId.
                Global_LeaveTypeDetails.PrimaryKey = new DataColumn[] { Global_LeaveTypeDetails.Columns["LeaveTypeId"] };
            }
            catch(Exception ex) {
                WriteLog("Global_LeaveTypeDetails");
                WriteLog(ex.Message);
            }
            
            // The master settings are read unfiltered, and only the first row is used further
            // down.
            Global_MasterSettingsDetails = dm.getDataGridRecords("AttCalculation_MasterSettingsDetails", "", "", "");
            
            try
            { 
                Global_ShiftDetails = dm.getDataGridRecords("AttCalculation_ShiftDetails", Shifts, "", "");
                // Shifts are keyed by ShiftId, and flexible shift details below use the same key
                // column.
                Global_ShiftDetails.PrimaryKey = new DataColumn[] { Global_ShiftDetails.Columns["ShiftId"] };
            }
            catch(Exception ex) {
                WriteLog("Global_ShiftDetails");
                WriteLog(ex.Message);
            }
            
            Global_ShiftGroupDetails = dm.getDataGridRecords("AttCalculation_ShiftGroup", "", "", "");

            try
            { 
                Global_FlexibleShiftDetails = dm.getDataGridRecords("AttCalculation_FlexibleShiftDetails", "", "", "");
                Global_FlexibleShiftDetails.PrimaryKey = new DataColumn[] { Global_FlexibleShiftDetails.Columns["ShiftId"] };
            }
            catch(Exception ex) {
                WriteLog("Global_FlexibleShiftDetails");
                WriteLog(ex.Message);
            }

            Global_CompanyDetails = dm.getDataGridRecords("AttCalculation_Companies", "", "", "");

            Global_CompanyDepartmentDetails = dm.getDataGridRecords("AttCalculation_Departments", "", "", "");

            Global_CategoryDetails = dm.getDataGridRecords("AttCalculation_Categories", "", "", "");

            try
            { 
                Global_EmployeeShift = dm.getDataGridRecords("AttCalculation_EmployeeShift", EmployeeShift, "", "");
                // The four-column key allows the same employee and shift to appear with different
                // Shiftdate or ToDate values. Only exact duplicates of all four columns make the
                // assignment throw.
                Global_EmployeeShift.PrimaryKey = new DataColumn[] { Global_EmployeeShift.Columns["ShiftId"], Global_EmployeeShift.Columns["EmployeeId"], Global_EmployeeShift.Columns["Shiftdate"], Global_EmployeeShift.Columns["ToDate"] };
            }
            catch(Exception ex) {
                WriteLog("Global_EmployeeShift");
                WriteLog(ex.Message);
            }
            
            try
            {
                Global_EmployeeLeaveDetails = dm.getDataGridRecords("AttCalculation_EmployeeLeaveEntry", LeaveType, "", "");
                // At most one approved leave row can exist per employee per date for this key to
                // be set. A second row for the same pair makes the assignment throw, and the table
                // stays unkeyed.
                Global_EmployeeLeaveDetails.PrimaryKey = new DataColumn[] { Global_EmployeeLeaveDetails.Columns["LeaveDate"], Global_EmployeeLeaveDetails.Columns["EmployeeId"] };
            }
            catch(Exception ex) {
                WriteLog("Global_EmployeeLeaveDetails");
                WriteLog(ex.Message);
            }

            try
            {
                // The table is created before the call because it is passed by ref to be filled.
                // If the query throws, the field still holds this empty table rather than null.
                Global_EmployeeAttendanceEntry = new DataTable();
                // The dates are formatted with the invariant culture so the query text does not
                // depend on the machine's culture. The employee limit is added only when the id
                // list is non-empty, and by this point it contains only digits and commas.
                string sqlCmd = "select * from EmployeeAttendanceEntry where AttendanceDate between #" + Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture) + "# and #" + Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture) + "#" + (EmployeesIds != "" ? " and EmployeeId in(" + EmployeesIds + ")" : "");
                dm.getDataGridRecordsWithSQL(sqlCmd, ref Global_EmployeeAttendanceEntry);
            }
            catch (Exception ex ) {
                WriteLog("Global_EmployeeAttendanceEntry");
                WriteLog(ex.Message);
            }

            // Special entries are read through the override filter built earlier. This load and
            // the daily LOP settings below are not guarded.
            Global_EmployeeSpecialDetails = dm.getDataGridRecords("EmployeeSpecialEntry", OverrideFilterExp, "", "");

            Global_DailyLOPSettings = dm.getDataGridRecords("DailyLOPSettings", "", "", "");


            //Delete EmployeeLeaveEntries of Auto deduction for between period 
            try
            { 
                // The deletion runs inside the constructor, so creating an instance changes the
                // database even if no calculation follows. The leave table above was read before
                // this delete ran.
                EmployeeLeaveEntryManagement objEmployeeLeaveEntry = new EmployeeLeaveEntryManagement();
                objEmployeeLeaveEntry.DeleteEmployeeLeaveEntryofAutoDeductionBetweenDates(EmployeesIds, FromDate, ToDate);
            }
            catch(Exception ex) { 
                WriteLog("EmployeeLeaveEntryManagement");
                WriteLog(ex.Message);
            }
            #endregion

            #region Assigning global variables

            try
            {
                // If the master settings table has no rows, Rows[0] throws. The catch then logs
                // the message, and every master settings field keeps its initializer.
                DataRow MasterSettingsDataRow = Global_MasterSettingsDetails.Rows[0];

                // Fields guarded with a DBNull check get the stated fallback. Fields without a
                // guard, such as IsFixedShift, throw InvalidCastException on DBNull, which ends
                // the block and leaves the remaining fields at their initializers.
                App_MasterSettings_PunchBeginDuration = MasterSettingsDataRow["PunchBeginDuration"] == DBNull.Value ? 0 : Convert.ToInt32(MasterSettingsDataRow["PunchBeginDuration"]);
                IsCheckAttRecalculation = MasterSettingsDataRow["IsCheckAttRecalculation"] == DBNull.Value ? false : Convert.ToBoolean(MasterSettingsDataRow["IsCheckAttRecalculation"]);
                App_MasterSettings_MinDiffBetweenTwoPunch = MasterSettingsDataRow["MinDiffBetweenTwoPunch"] == DBNull.Value ? 0 : Convert.ToInt32(MasterSettingsDataRow["MinDiffBetweenTwoPunch"]);
                App_MasterSettings_ShiftBeginTime = Convert.ToString(MasterSettingsDataRow["ShiftBeginTime"]);
                App_MasterSettings_ShiftEndTime = Convert.ToString(MasterSettingsDataRow["ShiftEndTime"]);
                // AttendanceYearStartOn is split on '-', with the first part taken as the date and
                // the second as the month, so "01-04" gives date "01" and month "04". A value
                // without '-' throws on index 1, and the later assignments are skipped.
                App_MasterSettings_AttendanceYearStartDate = Convert.ToString(MasterSettingsDataRow["AttendanceYearStartOn"]).Split('-')[0];
                App_MasterSettings_AttendanceYearStartMonth = Convert.ToString(MasterSettingsDataRow["AttendanceYearStartOn"]).Split('-')[1];
                App_MasterSettings_IsFixedShift = Convert.ToBoolean(MasterSettingsDataRow["IsFixedShift"]);
                App_MasterSettings_IsSingleAttTable = MasterSettingsDataRow["IsSingleAttTable"] == DBNull.Value ? false : Convert.ToBoolean(MasterSettingsDataRow["IsSingleAttTable"]);
                App_MasterSettings_IsDeviceCodeSame = Convert.ToBoolean(MasterSettingsDataRow["IsDeviceCodeSame"]);
                App_MasterSettings_IsAutoShift = Convert.ToBoolean(MasterSettingsDataRow["IsAutoShift"]);
                // A null lock-on value becomes 1 here, not the initializer's 31.
                App_MasterSettings_AttendanceLockOn = MasterSettingsDataRow["AttendanceLockOn"] == DBNull.Value ? 1 : Convert.ToInt32(MasterSettingsDataRow["AttendanceLockOn"]);
                App_MasterSettings_QuarterDayLeaveDuration = MasterSettingsDataRow["QuarterDayLeaveDuration"] == DBNull.Value ? 0 : Convert.ToInt32(MasterSettingsDataRow["QuarterDayLeaveDuration"]);
                // Null values fall back to the same strings that the field initializers use.
                App_MasterSettings_OptionalHolidayType = MasterSettingsDataRow["OptionalHolidayType"] == DBNull.Value ? "RestrictedHoliday" : Convert.ToString(MasterSettingsDataRow["OptionalHolidayType"]); ;    //[ mantis :12500 ] Adding New Optional Holiday Types in Master settings
                App_MasterSettings_CalcAutoShiftAsPer = MasterSettingsDataRow["CalcAutoShiftAsPer"] == DBNull.Value ? "ShiftBeginTime" : Convert.ToString(MasterSettingsDataRow["CalcAutoShiftAsPer"]); ;   // [ Ticket #221316 ]

            }
            catch (Exception ex)
            {
                WriteLog(ex.Message);
            }

            // The doubled backslash in the C# literal is a single backslash in the filter, so rows
            // must match Alternate In\Out Device exactly. This line is outside any try, so a null
            // device table throws out of the constructor.
            DataRow[] DeviceRows = Global_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");

                // Each matching device id is followed by a comma. The final append closes the
                // list, so ids 2 and 7 give "2,7,5", and no matching devices gives "5".
                foreach (DataRow drDevice in DeviceRows)
                {
                    DeviceIds = DeviceIds + drDevice["DeviceId"].ToString() + ",";
                }
                DeviceIds = DeviceIds + "5";
        }

        #endregion
        /// <summary>
        /// Builds a clause that matches any record whose span overlaps FromDate..ToDate, in one of
        /// three cases. The first is a start inside the range. The second is a ToDate inside the
        /// range. The third is a record starting on or before FromDate and ending on or after
        /// ToDate. The start column is the FromDateName argument, but the end column is always
        /// literally ToDate. A record lying entirely outside the range matches none of the three.
        /// </summary>
        public static string DatewiseFilterExpressionwithFromDateAndTodate(string FilterExpression, string FromDateName, string FromDate, string ToDate)
        {
            //------FilterExpression-----------------------------------------------------------------

            if (FilterExpression != "")
                FilterExpression = FilterExpression + " and ((" + FromDateName + " >= #" + FromDate + "# and ";
            else
                FilterExpression = "  ((" + FromDateName + " >= #" + FromDate + "# and ";

            // With FromDateName "LeaveDate" and an empty input, the finished text is "
            // ((LeaveDate >= #F# and LeaveDate <= #T#) or  (ToDate >= #F# and  ToDate <= #T# ) or
            // (LeaveDate <= #F# and  ToDate >= #T# ))". It is wrapped in an outer pair of
            // parentheses so that a caller's appended " and ..." applies to the whole OR.
            FilterExpression = FilterExpression + FromDateName + " <= #" + ToDate + "#) or ";

            FilterExpression = FilterExpression + " (ToDate >= #" + FromDate + "# and ";
            FilterExpression = FilterExpression + " ToDate <= #" + ToDate + "# ) or ";

            FilterExpression = FilterExpression + " (" + FromDateName + " <= #" + FromDate + "# and ";
            FilterExpression = FilterExpression + " ToDate >= #" + ToDate + "# ))";

            //--------------------------------------------------------------------------------------
            return FilterExpression;
        }
    }
}
