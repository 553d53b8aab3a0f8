/*
 * Builds filter strings from a date range and comma-separated employee and department ID lists,
 * then uses them to load attendance tables through DataGridManagement into public DataTable
 * fields. Several tables get a primary key, so rows can be looked up by key values. The
 * constructor then copies the first master-settings row into the App_MasterSettings_ fields. Most
 * loads sit in try blocks that append the exception message to Log.txt in the application base
 * directory and carry on, leaving that table null or without a key. The static helper builds the
 * date-overlap clause used by the leave, special-entry and employee-shift filters.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using eTimeMate;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : DatabaseGlobal
    {
        /// <summary>
        /// The constructor reassigns only the App_MasterSettings_ fields of this block; every other
        /// field here keeps its initializer value unless it is set elsewhere in the class.
        /// </summary>
        int App_Shift_ShiftId = 3;
        string App_Shift_ShiftScheduleType = "Static";
        string App_Shift_PartialDay = "";
        string App_Shift_HalfDayDays = "";
        string App_Shift_PartialDay2 = "";
        string App_Shift_HalfDay2Days = "";
        /// <summary>
        /// Declared int?, so unlike the other minute counts it can hold null as well as a number.
        /// </summary>
        int? App_Category_MinOT = 0;
        string App_Category_OTFormula = "";
        string App_Category_WeeklyOff1Day = "";
        string App_Category_WeeklyOff2Day = "";
        string App_Category_WeeklyOff2days = "";
        string App_Category_AbsentType = "";
        string App_Category_ForSinglePunch = "";
        string App_Category_DeductContiLateLeaveDay = "";
        string App_Category_LateEarlyRecurringType = "";
        string App_Category_DeductLateByLeaveDay = "";
        string App_Category_DeductEarlyByLeaveDay = "";
        int App_MasterSettings_PunchBeginDuration = 1;
        int App_MasterSettings_MinDiffBetweenTwoPunch = 1;
        string App_MasterSettings_ShiftBeginTime = "";
        string App_MasterSettings_ShiftEndTime = "";
        string App_MasterSettings_AttendanceYearStartMonth = "";
        string App_MasterSettings_AttendanceYearStartDate = "";
        /// <summary>
        /// Overwritten by AttendanceLockOn from the first master-settings row, so 31 holds only
        /// until the constructor finishes.
        /// </summary>
        int App_MasterSettings_AttendanceLockOn = 31;
        int App_MasterSettings_QuarterDayLeaveDuration = 120;
        /// <summary>
        /// The same text is the fallback the constructor applies when the OptionalHolidayType
        /// column is DBNull, so the default and the fallback agree.
        /// </summary>
        string App_MasterSettings_OptionalHolidayType = "RestrictedHoliday";
        int App_Employee_CategoryId = 1;
        int App_Employee_CompanyId = 1;
        int App_Employee_DepartmentId = 1;
        string App_Category_DeductContiEarlyLeaveDay = "";
        string App_Category_AbsentTypeConEarly = "";


        #region Global
        /// <summary>
        /// The constructor fills these from DataGridManagement. Global_DeviceLogsDetails,
        /// Global_AttendanceLogsDetails and Global_AttendanceLogsDetailsForContinuousLate start as
        /// new tables with no columns. The constructor does not assign Global_EmployeeAuditDetails.
        /// </summary>
        public DataTable Global_EmployeeDetails, Global_EmployeeAuditDetails, Global_CompanyDetails, Global_CompanyDepartmentDetails, Global_CategoryDetails, Global_DepartmentShiftDetails, Global_ShiftRosterDetails, Global_DeviceLogsDetails, Global_DeviceDetails, Global_HolidayDetails, Global_LeaveTypeDetails, Global_MasterSettingsDetails, Global_ShiftDetails, Global_FlexibleShiftDetails, Global_ShiftGroupDetails, Global_EmployeeShift, Global_ShiftRotationMasterShiftDetails, Global_EmployeeLeaveDetails, Global_EmployeeSpecialDetails, Global_AttendanceLogsDetails, Global_AttendanceLogsDetailsForContinuousLate;
        /// <summary>
        /// Not assigned by the constructor, so it is null after construction, as are the Local_
        /// tables below.
        /// </summary>
        public DataTable Employee_DeviceLogsDetails;
        #endregion

        #region Local
        //Local
        public DataTable Local_DepartmentShiftDetails, Local_DeviceLogsDetails, Local_EmployeeShift, Local_EmployeeLeaveDetails, Local_AttendanceLogsDetails, Local_AttendanceLogsDetailsForContinuousLate;
        #endregion

        DataView objAttCalculationPunchDataView;
        DataTable objAttCalculationPunchForFlexishift;

        #region Shift
        bool IsShiftCalculatedFromAutoShift = false;
        /// <summary>
        /// None of the shift fields is set by the constructor, so each DateTime here starts as
        /// default(DateTime) and each flag as false.
        /// </summary>
        System.DateTime App_Shift_BeginTime;
        System.DateTime App_Shift_EndTime;
        bool App_Shift_Break1 = false;
        System.DateTime App_Shift_Break1BeginTime;
        System.DateTime App_Shift_Break1EndTime;
        bool App_Shift_Break2 = false;
        System.DateTime App_Shift_Break2BeginTime;
        System.DateTime App_Shift_Break2EndTime;
        int App_Shift_ShiftDuration = 0;
        int App_Shift_Break1Duration = 0;
        int App_Shift_FlexiShiftBreakDuration = 0;
        bool App_Shift_IsFlexiShiftEndNextDay = false;
        System.DateTime App_Shift_FlexiShiftNextDayEndTime;
        int App_Shift_Break2Duration = 0;
        int App_Shift_PunchBeginDuration = 0;
        int App_Shift_PunchEndDuration = 0;
        bool App_Shift_IsPunchBeginDuration = false;
        bool App_Shift_IsPunchEndDuration = false;
        bool App_Shift_IsGraceTimeApplicable = false;
        int App_Shift_GraceTime = 0;
        bool App_Shift_IsPartialDay = false;
        bool App_Shift_IsPartialDayApplicable = false;
        bool App_Shift_IsPartialDay2Applicable = false;
        bool App_Shift_IsMarkHalfDayTime = false;
        DateTime App_Shift_MarkHalfDayTime;
        DateTime App_Shift_HalfDayStartFrom;
        int App_Shift_HalfDayGraceTime = 0;
        DateTime App_Shift_PartialDayBeginTime;
        DateTime App_Shift_PartialDayEndTime;
        bool App_Shift_IsEndOnNextDay = false;
        #endregion

        #region Paycode
        bool App_Global_IsMarkedAsLOP = false;
        #endregion

        #region Category
        /// <summary>
        /// All category settings start at zero or false. The constructor loads
        /// Global_CategoryDetails but copies none of its values into these fields.
        /// </summary>
        int App_Category_MaxOT = 0;
        int App_Category_GraceTimeForLateComing = 0;
        int App_Category_GracetimeForEarlyGoing = 0;
        int App_Category_CalculateHalfForLessWorkDurationMins = 0;
        int App_Category_CalculateAbsentWorkdurationisLessThanMins = 0;
        int App_Category_CalculateHalfForLessWorkDurationMins_PartialDay = 0;
        int App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay = 0;
        int App_Category_LateDay = 0;
        int App_Category_MarkHalfDay_LateByMins = 0;
        int App_Category_MarkHalfDay_EarlyGoing = 0;
        int App_Category_CalculateHalfCompOffMins = 0;
        int App_Category_CalculateNoCompOffMins = 0;
        int App_Category_DeductContiLateLeaveType1 = 0;
        int App_Category_DeductContiLateLeaveType2 = 0;
        int App_Category_DeductContiLateLeaveType3 = 0;
        int App_Category_DeductContiLateLeaveLateFor = 0;
        int App_Category_DeductLateByLeaveType1 = 0;
        int App_Category_DeductLateByLeaveType2 = 0;
        int App_Category_DeductLateByLeaveType3 = 0;
        int App_Category_DeductLateByLeaveLateFor = 0;
        int App_Category_DeductEarlyByLeaveType1 = 0;
        int App_Category_FlexiShiftId = 0;
        int App_Category_DeductEarlyByLeaveType2 = 0;
        int App_Category_DeductEarlyByLeaveType3 = 0;
        int App_Category_DeductEarlyByLeaveEarlyFor = 0;
        int App_Category_AdjustLateComWithEarlyDays = 0;
        bool App_Category_IsMaxOT = false;
        bool App_Category_IsConsiderFirstAndLastPunch = false;
        bool App_Category_IsNeglectLastInPunch = false;
        bool App_Category_IsWeeklyOff1 = false;
        bool App_Category_IsWeeklyOff2 = false;
        bool App_Category_IsConsiderEarlyComingPunch = false;
        bool App_Category_IsConsiderLateGoingPunch = false;
        bool App_Category_IsDeductBreakHourFromWorkDuration = false;
        bool App_Category_IsCalculateHalfForLessWorkDuration = false;
        bool App_Category_IsCalculateAbsentWorkdurationisLessThan = false;
        bool App_Category_IsCalculateHalfForLessWorkDuration_PartialDay = false;
        bool App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay = false;
        bool App_Category_IsPrefixMarkWOAndHAbsent = false;
        bool App_Category_IsSuffixMarkWOAndHAbsent = false;
        bool App_Category_IsBothMarkWOAndHAbsent = false;
        bool App_Category_IsMark = false;
        bool App_Category_IsMarkHalfDay_LateBy = false;
        bool App_Category_IsMarkHalfDay_EarlyGoing = false;
        bool App_Category_ConsiderWP_HPInOT = false;
        bool App_Category_IsDeductBreakDuInOTWOHP = false;
        bool App_Category_IsCalculateHalfCompOff = false;
        bool App_Category_IsCalculateNoCompOff = false;
        bool App_Category_IsDeductCon_Le_Ab_LateByDays = false;
        bool App_Category_IsDeduct_Le_Ab_LateByMins = false;
        bool App_Category_IsDeduct_Le_Ab_EarlByMins = false;
        bool App_Category_IsPerformSameConsecutiveLate = false;
        bool App_Category_IsPerformSameConsecutiveEarly = false;
        bool App_Category_IsDeductContiLateLeave = false;
        bool App_Category_IsDeductLateByLeave = false;
        bool App_Category_IsDeductEarlyByLeave = false;
        bool App_Category_IsAdjustLateComWithEarly = false;
        bool App_Category_IsContiLateByWithEarlyBy = false;
        /// <summary>
        /// These flags, running minute totals and counts start at zero or false, and the
        /// constructor does not touch them.
        /// </summary>
        bool IsAlreadyContinuousLatePunished = false;
        bool IsAlreadyContinuousEarlyPunished = false;
        double LateByMonthMins = 0;
        double EarlyByMonthMins = 0;
        int LateByCount = 0;
        int EarlyByCount = 0;
        #endregion

        #region Payment

        /// <summary>
        /// Holds 17 status codes in a fixed order. Anything that reads them by position depends on
        /// that order, and adding codes at the end leaves existing positions unchanged.
        /// </summary>
        public string[] AttendanceCalculationStatus = { "P", "A", "½P", "HP", "WOP", "WOA", "HOA", "H", "WO", "½PLD", "½PPLD", "ALD", "APLD", "½PCL", "½PL", "½PE", "ACL" };

        #endregion

        #region MasterSettings
        /// <summary>
        /// Set from the IsFixedShift, IsDeviceCodeSame and IsAutoShift columns of the first
        /// master-settings row.
        /// </summary>
        bool App_MasterSettings_IsFixedShift = false;
        bool App_MasterSettings_IsDeviceCodeSame = false;
        bool App_MasterSettings_IsAutoShift = false;
        #endregion

        #region Employee
        int App_Employee_ShiftRotationMasterId = 0;
        int App_Employee_HolidayGroup = 0;
        int App_Employee_ShiftGroupId = 0;
        DateTime App_Employee_ShiftPatternAssignedOn;
        #endregion

        #region ContiEarly
        int App_Category_ConEarlyDay = 0;
        int App_Category_DeductContiEarlyLeaveType1 = 0;
        int App_Category_DeductContiEarlyLeaveType2 = 0;
        int App_Category_DeductContiEarlyLeaveType3 = 0;
        int App_Category_DeductContiEarlyLeaveEarlyFor = 0;
        bool App_Category_IsDeductCon_Le_Ab_EarlyByDays = false;
        bool App_Category_IsMarkConEarly = false;
        bool App_Category_IsDeductContiEarlyLeave = false;
        #endregion

        //Constructor definintion
        public CalculateAttendanceOlder(string FromDate, string ToDate, string DepartmentsIds, string EmployeesIds)
        {
            // FromDate and ToDate must be strings that Convert.ToDateTime can parse. The ID lists
            // are comma-separated numbers pasted straight into IN clauses. An empty list adds no
            // ID clause, so every employee or department in the range is matched.
            DataGridManagement objDataGridManagement = new DataGridManagement();
            string strEmployeeFilter = string.Empty; string strDepartmentwiseFilter = string.Empty; string strEmployeeLeaveFilter = string.Empty; string strEmployeeSpecialEntryFilter = string.Empty; string strShiftDate_filter = string.Empty; string strDepartmentwiseFilter_StartFrom30Days_EndTo30Days = string.Empty; string EmployeeDeviceLogFilter = string.Empty; string EmployeeLogDateFromAnd1Date_Filter = string.Empty; string LogDateWithOutEmployeeFilter = string.Empty; string AttendanceDateWithFilter_StartFrom30Days_EndTo30Days = string.Empty; string ShiftDate_filter = string.Empty;
            //Create filter sting  
            if (EmployeesIds.EndsWith(","))
            {
                // Remove(LastIndexOf(',')) cuts from the final comma to the end, so "5,7," becomes
                // "5,7" before it goes into the IN lists below.
                EmployeesIds = EmployeesIds.Remove(EmployeesIds.LastIndexOf(',')); //Remove last CComma
            }
            if (DepartmentsIds.EndsWith(","))
            {
                DepartmentsIds = DepartmentsIds.Remove(DepartmentsIds.LastIndexOf(',')); //Remove last CComma
            }
            // When no employee IDs are given, strEmployeeFilter stays empty and the
            // employee-details load receives an empty filter.
            if (EmployeesIds != "")
            {
                strEmployeeFilter = " EmployeeId in (" + EmployeesIds + ")";
            }

            // Leave rows are selected by overlap with the range, checking LeaveDate and the ToDate
            // column, then narrowed by employee.
            strEmployeeLeaveFilter = DatewiseFilterExpressionwithFromDateAndTodate("", "LeaveDate", FromDate, ToDate);
            if (EmployeesIds != "")
            {
                strEmployeeLeaveFilter = strEmployeeLeaveFilter + " and EmployeeId in (" + EmployeesIds + ")";
            }
            // Leave rows must also be approved and have a positive EmployeeLeaveEntryId.
            strEmployeeLeaveFilter+= " and IsApproved=true and EmployeeLeaveEntryId>0";


            

            // Same overlap test on SpecialEntryDate. The employee clause here uses the qualified
            // Employees.EmployeeId, where the leave filter uses bare EmployeeId.
            strEmployeeSpecialEntryFilter = DatewiseFilterExpressionwithFromDateAndTodate("", "SpecialEntryDate", FromDate, ToDate);
            if (EmployeesIds != "")
            {
                strEmployeeSpecialEntryFilter = strEmployeeSpecialEntryFilter + " and Employees.EmployeeId in (" + EmployeesIds + ")";
            }
            strEmployeeSpecialEntryFilter+= " and IsApproved=true and EmployeeSpecialEntryId>0";

            // Dates go between # delimiters. Each optional clause ends in " and ", so the fixed
            // DepartmentShiftId>0 test closes the expression whether or not the department clause
            // was added.
            strDepartmentwiseFilter = " ShiftDate between #" + FromDate + "# and #" + ToDate + "# and ";
            if (DepartmentsIds != "")
            {
                strDepartmentwiseFilter = strDepartmentwiseFilter + " DepartmentId in (" + DepartmentsIds + ") and ";
            }
            strDepartmentwiseFilter+= " DepartmentShiftId>0";

            // Range-only filter with no ID clause, used for the shift-rotation load.
            ShiftDate_filter = " ShiftDate between #" + FromDate + "# and #" + ToDate + "# ";

            // The upper bound is 23:59 on the day after ToDate, so punches made after midnight
            // following the last day are included. A log counts when IsApproved is null or 1.
            EmployeeLogDateFromAnd1Date_Filter = " LogDate between #" + FromDate + "# and #" + System.Convert.ToDateTime(ToDate).AddDays(1).ToString("yyyy-MM-dd")+ " 23:59# and (DeviceLogs.IsApproved is null or DeviceLogs.IsApproved=1) and ";
            if (EmployeesIds != "")
            {
                EmployeeLogDateFromAnd1Date_Filter = EmployeeLogDateFromAnd1Date_Filter + " EmployeeId in (" + EmployeesIds + ") and ";
            }
            EmployeeLogDateFromAnd1Date_Filter+= " DeviceLogId>0";

            // Overlap test on the Shiftdate and ToDate columns. Both branches leave a trailing "
            // and " for the EmployeeShiftId>0 test that follows.
            strShiftDate_filter = DatewiseFilterExpressionwithFromDateAndTodate("", "Shiftdate", FromDate, ToDate);
            if (EmployeesIds != "")
            {
                strShiftDate_filter = strShiftDate_filter + " and EmployeeId in (" + EmployeesIds + ") and ";
            }
            else
            {
                strShiftDate_filter = strShiftDate_filter + " and ";
            }
            strShiftDate_filter+= " EmployeeShiftId>0";

            // Widens the range by five days on each side: a range from day 10 to day 20 of a month
            // becomes day 5 to day 25.
            LogDateWithOutEmployeeFilter = " AttendanceDate between #" + System.Convert.ToDateTime(FromDate).AddDays(-5).ToString("yyyy-MM-dd") + "# and #" + System.Convert.ToDateTime(ToDate).AddDays(5).ToString("yyyy-MM-dd") + "# ";
            if (EmployeesIds != "")
            {
                LogDateWithOutEmployeeFilter = LogDateWithOutEmployeeFilter + " and Employees.EmployeeId in (" + EmployeesIds + ")";
            }

            DateTime pStartDate = System.Convert.ToDateTime(FromDate);
            DateTime pEndDate = System.Convert.ToDateTime(ToDate);

            // Widens the range to whole months: the first day of FromDate's month through the last
            // day of ToDate's month. DaysInMonth returns 28 to 31. Month and day are not
            // zero-padded, so February of a leap year ends as "-2-29".
            string pFilterStartDate = pStartDate.Year.ToString() + "-" + pStartDate.Month.ToString() + "-01";
            string pFilterEndDate = pEndDate.Year.ToString() + "-" + pEndDate.Month.ToString() + "-" + System.DateTime.DaysInMonth(pEndDate.Year, pEndDate.Month).ToString();

            AttendanceDateWithFilter_StartFrom30Days_EndTo30Days = " AttendanceDate between #" + pFilterStartDate + "# and #" + pFilterEndDate + "# ";
            if (EmployeesIds != "")
            {
                AttendanceDateWithFilter_StartFrom30Days_EndTo30Days = AttendanceDateWithFilter_StartFrom30Days_EndTo30Days + " and Employees.EmployeeId in (" + EmployeesIds + ")";
            }
            //Create filter sting

            //Read data into memory with filter            
            try { Global_EmployeeDetails = objDataGridManagement.getDataGridRecords("AttCalculation_EmployeeDetails", strEmployeeFilter); Global_EmployeeDetails.PrimaryKey = new DataColumn[] { Global_EmployeeDetails.Columns["EmployeeId"] }; }
            catch (Exception ex) { File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "AttCalculation_EmployeeDetails" + ex.Message); }
            // The key is DepartmentId plus ShiftDate, so Rows.Find needs both values. Two rows
            // with the same pair make the key assignment throw; the error is logged and the table
            // is left without a key.
            try { Global_DepartmentShiftDetails = objDataGridManagement.getDataGridRecords("AttCalculation_DepartmentShiftDetails", strDepartmentwiseFilter); Global_DepartmentShiftDetails.PrimaryKey = new DataColumn[] { Global_DepartmentShiftDetails.Columns["DepartmentId"], Global_DepartmentShiftDetails.Columns["ShiftDate"] }; }
            catch (Exception ex) { File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "AttCalculation_DepartmentShiftDetails" + ex.Message); }            
            // Loaded with no filter and outside any try block, so a failure here ends the
            // constructor with an exception.
            Global_ShiftRosterDetails = objDataGridManagement.getDataGridRecords("ShiftRoster");
            try { Global_ShiftRotationMasterShiftDetails = objDataGridManagement.getDataGridRecords("AttCalculation_ShiftRotationMasterShiftDetails", ShiftDate_filter); Global_ShiftRotationMasterShiftDetails.PrimaryKey = new DataColumn[] { Global_ShiftRotationMasterShiftDetails.Columns["ShiftRotationMasterId"], Global_ShiftRotationMasterShiftDetails.Columns["ShiftDate"] }; }
            catch (Exception ex) { File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "AttCalculation_ShiftRotationMasterShiftDetails" + ex.Message); }
            // An empty table with no columns, filled neither here nor by the
            // EmployeeLogDateFromAnd1Date_Filter built above.
            Global_DeviceLogsDetails = new DataTable();
            try { Global_DeviceDetails = objDataGridManagement.getDataGridRecords("AttCalculation_DeviceDetails"); Global_DeviceDetails.PrimaryKey = new DataColumn[] { Global_DeviceDetails.Columns["DeviceId"] }; }
            catch (Exception ex) { File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "AttCalculation_DeviceDetails" + ex.Message); }

            // The composite key lets holidays be found per company and date, and it requires one
            // row per CompanyId and HolidayDate pair.
            try { Global_HolidayDetails = objDataGridManagement.getDataGridRecords("AttCalculation_HolidayDetails"); Global_HolidayDetails.PrimaryKey = new DataColumn[] { Global_HolidayDetails.Columns["CompanyId"], Global_HolidayDetails.Columns["HolidayDate"] }; }
            catch (Exception ex) { File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "AttCalculation_HolidayDetails" + ex.Message); }

            try { Global_LeaveTypeDetails = objDataGridManagement.getDataGridRecords("AttCalculation_LeaveTypeDetails"); Global_LeaveTypeDetails.PrimaryKey = new DataColumn[] { Global_LeaveTypeDetails.Columns["LeaveTypeId"] }; }
            catch (Exception ex) { File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "AttCalculation_LeaveTypeDetails-" + ex.Message); }
            // Unguarded. An exception here leaves the constructor before the settings fields below
            // are read.
            Global_MasterSettingsDetails = objDataGridManagement.getDataGridRecords("AttCalculation_MasterSettingsDetails");
            try { Global_ShiftDetails = objDataGridManagement.getDataGridRecords("AttCalculation_ShiftDetails"); Global_ShiftDetails.PrimaryKey = new DataColumn[] { Global_ShiftDetails.Columns["ShiftId"] }; }
            catch (Exception ex) { File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "AttCalculation_ShiftDetails" + ex.Message); }
            Global_ShiftGroupDetails = objDataGridManagement.getDataGridRecords("AttCalculation_ShiftGroup");
            try { Global_FlexibleShiftDetails = objDataGridManagement.getDataGridRecords("AttCalculation_FlexibleShiftDetails"); Global_FlexibleShiftDetails.PrimaryKey = new DataColumn[] { Global_FlexibleShiftDetails.Columns["ShiftId"] }; }
            catch (Exception ex) { File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "AttCalculation_FlexibleShiftDetails" + ex.Message); }

            Global_CompanyDetails = objDataGridManagement.getDataGridRecords("AttCalculation_Companies");
            Global_CompanyDepartmentDetails = objDataGridManagement.getDataGridRecords("AttCalculation_Departments");
            Global_CategoryDetails = objDataGridManagement.getDataGridRecords("AttCalculation_Categories");
            // The four-column key makes each ShiftId, EmployeeId, Shiftdate and ToDate combination
            // unique. The column name "Shiftdate" still resolves because DataColumnCollection name
            // lookup ignores case when only one column matches.
            try { Global_EmployeeShift = objDataGridManagement.getDataGridRecords("AttCalculation_EmployeeShift", strShiftDate_filter); Global_EmployeeShift.PrimaryKey = new DataColumn[] { Global_EmployeeShift.Columns["ShiftId"], Global_EmployeeShift.Columns["EmployeeId"], Global_EmployeeShift.Columns["Shiftdate"], Global_EmployeeShift.Columns["ToDate"] }; }
            catch (Exception ex) { File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "AttCalculation_EmployeeShift" + ex.Message); }
            // The key allows one approved leave row per employee per date. A second row for the
            // same pair makes the key assignment throw, which is logged, and the table keeps no
            // key.
            try { Global_EmployeeLeaveDetails = objDataGridManagement.getDataGridRecords("AttCalculation_EmployeeLeaveEntry", strEmployeeLeaveFilter); Global_EmployeeLeaveDetails.PrimaryKey = new DataColumn[] { Global_EmployeeLeaveDetails.Columns["LeaveDate"], Global_EmployeeLeaveDetails.Columns["EmployeeId"] }; }
            catch (Exception ex) { File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "AttCalculation_EmployeeLeaveEntry" + ex.Message); }
            // Unguarded and given no primary key, so rows can only be reached by scanning or
            // filtering.
            Global_EmployeeSpecialDetails = objDataGridManagement.getDataGridRecords("EmployeeSpecialEntry", strEmployeeSpecialEntryFilter);
            Global_AttendanceLogsDetails = new DataTable();
            try { Global_AttendanceLogsDetailsForContinuousLate = new DataTable(); }
            catch (Exception ex) { File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "AttendanceLogs" + ex.Message); }
            //Read data into memory with filter                

            //MastersettingsValue
            DataRow App_Details;
            // Only the first row is used, and the table must have at least one row or Rows[0]
            // throws.
            App_Details = Global_MasterSettingsDetails.Rows[0];
            // Convert.ToInt16 throws OverflowException for values outside -32768 to 32767 and
            // throws on DBNull, even though the target fields are int.
            App_MasterSettings_PunchBeginDuration = Convert.ToInt16(App_Details["PunchBeginDuration"]);
            App_MasterSettings_MinDiffBetweenTwoPunch = Convert.ToInt16(App_Details["MinDiffBetweenTwoPunch"]);
            App_MasterSettings_ShiftBeginTime = Convert.ToString(App_Details["ShiftBeginTime"]);
            App_MasterSettings_ShiftEndTime = Convert.ToString(App_Details["ShiftEndTime"]);
            // AttendanceYearStartOn is split on '-'. Part 0 becomes the start date and part 1 the
            // start month, so "01-04" gives date "01" and month "04". A value with no '-' makes
            // index 1 throw.
            App_MasterSettings_AttendanceYearStartDate = Convert.ToString(App_Details["AttendanceYearStartOn"]).Split('-')[0];
            App_MasterSettings_AttendanceYearStartMonth = Convert.ToString(App_Details["AttendanceYearStartOn"]).Split('-')[1];
            // Convert.ToBoolean throws on DBNull, so these three columns need values; only
            // OptionalHolidayType below gets a fallback.
            App_MasterSettings_IsFixedShift = Convert.ToBoolean(App_Details["IsFixedShift"]);
            App_MasterSettings_IsDeviceCodeSame = Convert.ToBoolean(App_Details["IsDeviceCodeSame"]);
            App_MasterSettings_IsAutoShift = Convert.ToBoolean(App_Details["IsAutoShift"]);
            App_MasterSettings_AttendanceLockOn = Convert.ToInt16(App_Details["AttendanceLockOn"]);
            App_MasterSettings_QuarterDayLeaveDuration = Convert.ToInt16(App_Details["QuarterDayLeaveDuration"]);
            // A DBNull column falls back to "RestrictedHoliday"; any other value is taken as text.
            App_MasterSettings_OptionalHolidayType = App_Details["OptionalHolidayType"] == System.DBNull.Value ? "RestrictedHoliday" : Convert.ToString(App_Details["OptionalHolidayType"]);
        }

        /// <summary>
        /// Returns a clause that keeps a record whose span from FromDateName to the fixed ToDate
        /// column meets the range from FromDate to ToDate. The second column is always named
        /// ToDate, whatever FromDateName is.
        /// </summary>
        public static string DatewiseFilterExpressionwithFromDateAndTodate(string FilterExpression, string FromDateName, string FromDate, string ToDate)
        {
            //Date wise - from date and todate (2014-05-01  and 2014-06-01)
            if (FilterExpression != "")
            {
                // A non-empty FilterExpression is extended with " and (...)". Every call in this
                // constructor passes "", so the else branch builds the clause alone.
                FilterExpression = FilterExpression + " and ((" + FromDateName + " >= #" + FromDate + "# and ";
            }
            else
            {
                FilterExpression = "  ((" + FromDateName + " >= #" + FromDate + "# and ";
            }
            // First test: the record starts inside the range. With a range of days 10 to 20, a
            // record from day 12 to 15 passes here.
            FilterExpression = FilterExpression + FromDateName + " <= #" + ToDate + "#) or ";
            // Second test: the record ends inside the range. A record from day 5 to 12 fails the
            // first test and passes this one.
            FilterExpression = FilterExpression + " (ToDate >= #" + FromDate + "# and ";
            FilterExpression = FilterExpression + " ToDate <= #" + ToDate + "# ) or ";
            // Third test: the record covers the whole range. A record from day 5 to 25 passes only
            // here, and one from day 1 to 8 fails all three.
            FilterExpression = FilterExpression + " (" + FromDateName + " <= #" + FromDate + "# and ";
            FilterExpression = FilterExpression + " ToDate >= #" + ToDate + "# ))";
            //Date wise - from date and todate
            return FilterExpression;
        }

        
    }
}
