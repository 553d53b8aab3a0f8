/*
 * Recalculates attendance for one employee over an inclusive range of days. It reads the
 * employee's row and copies that employee's category settings from the cached
 * Global_CategoryDetails table into App_ fields. It then filters cached global tables down to this
 * employee, department or category as Local_ copies. It gathers the employee's punches from the
 * DeviceLogs table and from month-named log tables, and loads existing attendance rows from either
 * month-named tables or one AttendanceLogs table. Last, it walks the range one day at a time and
 * calls CalculateAttendanceByEmployeeId for every day that has no override row, passing only the
 * id and the day.
 */
using eTimeMate;
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        /// <summary>
        /// FromDate and ToDate are parsed with Convert.ToDateTime, so they follow the current
        /// culture, and both ends of the range are included. EmployeeId must be numeric text. No
        /// result is returned: the work is left in the shared Local_, Employee_ and App_ fields and
        /// in whatever the per-day calculation does.
        /// </summary>
        public void CalculateEmployeeAttendance(string FromDate, string ToDate, string EmployeeId, bool IsFullAttRecalculation = false)
        {
            // The numbered WriteLog markers show how far the method got before it stopped.
            WriteLog("Enter 111110");
            // Turns the id into canonical integer text, so " 0042" becomes "42". Non-numeric text
            // throws here before any query runs, and the numeric form is what gets spliced into
            // every later query and DataView filter.
            EmployeeId = Convert.ToInt32(EmployeeId).ToString();
            DataGridManagement objDataGridManagement = new DataGridManagement();
            DataTable EmployeeDataTableTemp = new DataTable();
            // Fetches only the employee columns that are read below: category, company,
            // department, shift and holiday links, and the device code used to match punches.
            string Qry = "select EmployeeCodeInDevice,CategoryId,CompanyId,DepartmentId,ShiftRotationMasterId,HolidayGroup,ShiftGroupId,ShiftPatternAssignedOn,DOR,DOJ,RecordStatus from employees where EmployeeId=" + EmployeeId;
            objDataGridManagement.getDataGridRecordsWithSQL(Qry, ref EmployeeDataTableTemp);
            objEmployeeDataRow = null;
            // Takes the first returned row and stores it in the shared objEmployeeDataRow field.
            // EmployeeCodeInDevice is read from this field again further down.
            objEmployeeDataRow = EmployeeDataTableTemp.Rows[0];
            WriteLog("Enter 11111");

            if (objEmployeeDataRow != null)
            {
                // The category id is kept in a local variable because it also serves as the lookup
                // key into Global_CategoryDetails below.
                int CategoryId = Convert.ToInt32(objEmployeeDataRow["CategoryId"]);
                App_Employee_CategoryId = CategoryId;
                App_Employee_CompanyId = Convert.ToInt32(objEmployeeDataRow["CompanyId"]);
                App_Employee_DepartmentId = Convert.ToInt32(objEmployeeDataRow["DepartmentId"]);
                // These nullable links default to 0 when the column is DBNull. The shift-pattern
                // date defaults to 1900-01-01, which acts as a "never assigned" value.
                App_Employee_ShiftRotationMasterId = (objEmployeeDataRow["ShiftRotationMasterId"] == System.DBNull.Value) ? 0 : Convert.ToInt32(objEmployeeDataRow["ShiftRotationMasterId"]);
                App_Employee_HolidayGroup = (objEmployeeDataRow["HolidayGroup"] == System.DBNull.Value) ? 0 : Convert.ToInt32(objEmployeeDataRow["HolidayGroup"]);
                App_Employee_ShiftGroupId = (objEmployeeDataRow["ShiftGroupId"] == System.DBNull.Value) ? 0 : Convert.ToInt32(objEmployeeDataRow["ShiftGroupId"]);
                App_Employee_ShiftPatternAssignedOn = (objEmployeeDataRow["ShiftPatternAssignedOn"] == System.DBNull.Value) ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objEmployeeDataRow["ShiftPatternAssignedOn"]);

                // Looks up the cached category row in memory with DataTable.Select; no database
                // query runs here. When no row matches, the whole block is skipped and every
                // App_Category_ field keeps the value it held before this call.
                DataRow AttendanceCategoryDetailsDataRow = Global_CategoryDetails.Select("CategoryId=" + CategoryId).FirstOrDefault();

                if (AttendanceCategoryDetailsDataRow != null)
                {
                    App_Employee_CategoryId = CategoryId;
                    // Numeric settings use 0 when the column is DBNull. Flags use the pattern "not
                    // DBNull and true", so a DBNull flag reads as false.
                    App_Category_MinOT = AttendanceCategoryDetailsDataRow["MinOT"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["MinOT"]);
                    App_Category_IsMaxOT = AttendanceCategoryDetailsDataRow["IsMaxOT"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsMaxOT"]);
                    App_Category_SetMissedPunchStatus = AttendanceCategoryDetailsDataRow["IsSetMissedPunchStatus"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsSetMissedPunchStatus"]);
                    App_Category_SetMEStatus = AttendanceCategoryDetailsDataRow["IsSetMEStatus"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsSetMEStatus"]);
                    // Unlike most flags, this one and IsCheckMissPunchForAll default to true when
                    // the column is DBNull.
                    App_Category_IsConMissPunchInPrAb = AttendanceCategoryDetailsDataRow["IsConMissPunchInPrAb"] == System.DBNull.Value ? true : Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsConMissPunchInPrAb"]);
                    App_Category_IsCheckTillLastOut = AttendanceCategoryDetailsDataRow["IsCheckTillLastOut"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsCheckTillLastOut"]);
                    App_Category_MaxOT = AttendanceCategoryDetailsDataRow["MaxOT"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["MaxOT"]);
                    App_Category_GraceTimeForLateComing = AttendanceCategoryDetailsDataRow["GraceTimeForLateComing"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["GraceTimeForLateComing"]);
                    App_Category_GracetimeForEarlyGoing = AttendanceCategoryDetailsDataRow["GracetimeForEarlyGoing"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["GracetimeForEarlyGoing"]);
                    App_Category_IsCalculateHalfForLessWorkDuration = AttendanceCategoryDetailsDataRow["IsCHalfForLessD"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsCHalfForLessD"]);
                    App_Category_CalculateHalfForLessWorkDurationMins = AttendanceCategoryDetailsDataRow["CHalfForLessDMins"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["CHalfForLessDMins"]);
                    App_Category_IsCalculateAbsentWorkdurationisLessThan = AttendanceCategoryDetailsDataRow["IsCAbsentDisLessThan"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsCAbsentDisLessThan"]);
                    App_Category_CalculateAbsentWorkdurationisLessThanMins = AttendanceCategoryDetailsDataRow["CAbsentDisLessThanMins"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["CAbsentDisLessThanMins"]);
                    App_Category_IsCalculateHalfForLessWorkDuration_PartialDay = AttendanceCategoryDetailsDataRow["IsCHalfForLessD_P"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsCHalfForLessD_P"]);
                    App_Category_CalculateHalfForLessWorkDurationMins_PartialDay = AttendanceCategoryDetailsDataRow["CHalfForLessDMins_P"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["CHalfForLessDMins_P"]);
                    App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay = AttendanceCategoryDetailsDataRow["IsCAbsentDisLessThan_P"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsCAbsentDisLessThan_P"]);
                    App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay = AttendanceCategoryDetailsDataRow["CAbsentDisLessThanMins_P"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["CAbsentDisLessThanMins_P"]);
                    App_Category_LateDay = AttendanceCategoryDetailsDataRow["LateDay"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["LateDay"]);
                    App_Category_MarkHalfDay_LateByMins = AttendanceCategoryDetailsDataRow["MarkHalfDay_LateByMins"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["MarkHalfDay_LateByMins"]);
                    App_Category_MarkHalfDay_EarlyGoing = AttendanceCategoryDetailsDataRow["MarkHalfDay_EarlyGoing"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["MarkHalfDay_EarlyGoing"]);
                    App_Category_IsConsiderFirstAndLastPunch = AttendanceCategoryDetailsDataRow["IsConsiderFirstAndLastPunch"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsConsiderFirstAndLastPunch"]);
                    App_Category_IsCheckMissPunchForAll = AttendanceCategoryDetailsDataRow["IsCheckMissPunchForAll"] == System.DBNull.Value ? true : Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsCheckMissPunchForAll"]);
                    App_Category_IsNeglectLastInPunch = AttendanceCategoryDetailsDataRow["IsNeglectLastInPunch"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsNeglectLastInPunch"]);
                    App_Category_IsConsiderEarlyComingPunch = AttendanceCategoryDetailsDataRow["IsConsiderEarlyComingPunch"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsConsiderEarlyComingPunch"]);
                    App_Category_IsConsiderLateGoingPunch = AttendanceCategoryDetailsDataRow["IsConsiderLateGoingPunch"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsConsiderLateGoingPunch"]);
                    App_Category_IsDeductBreakHourFromWorkDuration = AttendanceCategoryDetailsDataRow["IsDeductBreakHourFromD"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsDeductBreakHourFromD"]);
                    App_Category_IsPrefixMarkWOAndHAbsent = AttendanceCategoryDetailsDataRow["IsPrefixMarkWOAndHAbsent"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsPrefixMarkWOAndHAbsent"]);
                    App_Category_IsSuffixMarkWOAndHAbsent = AttendanceCategoryDetailsDataRow["IsSuffixMarkWOAndHAbsent"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsSuffixMarkWOAndHAbsent"]);
                    App_Category_IsBothMarkWOAndHAbsent = AttendanceCategoryDetailsDataRow["IsBothMarkWOAndHAbsent"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsBothMarkWOAndHAbsent"]);
                    App_Category_IsMark = AttendanceCategoryDetailsDataRow["IsMark"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsMark"]);
                    App_Category_IsMarkHalfDay_LateBy = AttendanceCategoryDetailsDataRow["IsMarkHalfDay_LateBy"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsMarkHalfDay_LateBy"]);
                    App_Category_IsMarkHalfDay_EarlyGoing = AttendanceCategoryDetailsDataRow["IsMarkHalfDay_EarlyGoing"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsMarkHalfDay_EarlyGoing"]);
                    App_Category_ConsiderWP_HPInOT = AttendanceCategoryDetailsDataRow["ConsiderWP_HPInOT"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["ConsiderWP_HPInOT"]);
                    App_Category_IsDeductBreakDuInOTWOHP = AttendanceCategoryDetailsDataRow["IsDeductBreakDuInOTWOHP"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsDeductBreakDuInOTWOHP"]);
                    App_Category_IsCalLateEarlyForAbsent = AttendanceCategoryDetailsDataRow["IsCalLateEarlyForAbsent"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsCalLateEarlyForAbsent"]);
                    App_Category_IsMarkWOPHOP = AttendanceCategoryDetailsDataRow["IsMarkWOPHOP"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsMarkWOPHOP"]);
                    // OTFormula, the weekly-off day columns, AbsentType and ForSinglePunch use
                    // ToString with no fallback, so a DBNull column becomes an empty string here.
                    App_Category_OTFormula = AttendanceCategoryDetailsDataRow["OTFormula"].ToString();
                    // When these formula columns are DBNull they fall back to named default
                    // formulas, so downstream code always receives a formula name.
                    App_Category_WorkDurationFormula = AttendanceCategoryDetailsDataRow["WorkDurationFormula"] == System.DBNull.Value ? "Within Shift Worked Duration" : AttendanceCategoryDetailsDataRow["WorkDurationFormula"].ToString();
                    App_Category_TotalDurationFormula = AttendanceCategoryDetailsDataRow["TotalDurationFormula"] == System.DBNull.Value ? "WorkDuration+OT" : AttendanceCategoryDetailsDataRow["TotalDurationFormula"].ToString();
                    App_Category_IsWeeklyOff1 = AttendanceCategoryDetailsDataRow["IsWeeklyOff1"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsWeeklyOff1"]);
                    App_Category_IsWeeklyOff2 = AttendanceCategoryDetailsDataRow["IsWeeklyOff2"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsWeeklyOff2"]);
                    App_Category_WeeklyOff1Day = AttendanceCategoryDetailsDataRow["WeeklyOff1Day"].ToString();
                    App_Category_WeeklyOff2Day = AttendanceCategoryDetailsDataRow["WeeklyOff2Day"].ToString();
                    App_Category_WeeklyOff2days = AttendanceCategoryDetailsDataRow["WeeklyOff2days"].ToString();
                    App_Category_AbsentType = AttendanceCategoryDetailsDataRow["AbsentType"].ToString();
                    App_Category_ForSinglePunch = AttendanceCategoryDetailsDataRow["ForSinglePunch"].ToString();
                    // The day-deduction settings default to "Half Day", and the recurring type
                    // defaults to "Daily Basis", when the column is DBNull.
                    App_Category_DeductContiLateLeaveDay = AttendanceCategoryDetailsDataRow["DeductContiLateLeaveDay"] == System.DBNull.Value ? "Half Day" : Convert.ToString(AttendanceCategoryDetailsDataRow["DeductContiLateLeaveDay"]);

                    App_Category_LateEarlyRecurringType = AttendanceCategoryDetailsDataRow["LateEarlyRecurringType"] == System.DBNull.Value ? "Daily Basis" : Convert.ToString(AttendanceCategoryDetailsDataRow["LateEarlyRecurringType"]);

                    App_Category_DeductLateByLeaveDay = AttendanceCategoryDetailsDataRow["DeductLateByLeaveDay"] == System.DBNull.Value ? "Half Day" : Convert.ToString(AttendanceCategoryDetailsDataRow["DeductLateByLeaveDay"]);
                    App_Category_DeductEarlyByLeaveDay = AttendanceCategoryDetailsDataRow["DeductEarlyByLeaveDay"] == System.DBNull.Value ? "Half Day" : Convert.ToString(AttendanceCategoryDetailsDataRow["DeductEarlyByLeaveDay"]);

                    App_Category_IsCalculateHalfCompOff = AttendanceCategoryDetailsDataRow["IsCalculateHalfCompOff"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsCalculateHalfCompOff"]);
                    App_Category_IsCalculateNoCompOff = AttendanceCategoryDetailsDataRow["IsCalculateNoCompOff"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsCalculateNoCompOff"]);

                    App_Category_CalculateHalfCompOffMins = AttendanceCategoryDetailsDataRow["CalculateHalfCompOffMins"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["CalculateHalfCompOffMins"]);
                    App_Category_CalculateNoCompOffMins = AttendanceCategoryDetailsDataRow["CalculateNoCompOffMins"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["CalculateNoCompOffMins"]);
                    App_Category_IsRoundOTtoNearestHour = AttendanceCategoryDetailsDataRow["IsRoundOTtoNearestHour"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsRoundOTtoNearestHour"]);
                    App_Category_IsDeductCon_Le_Ab_LateByDays = AttendanceCategoryDetailsDataRow["IsDeductCon_Le_Ab_LateByDays"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsDeductCon_Le_Ab_LateByDays"]);
                    App_Category_IsDeduct_Le_Ab_LateByMins = AttendanceCategoryDetailsDataRow["IsDeduct_Le_Ab_LateByMins"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsDeduct_Le_Ab_LateByMins"]);
                    App_Category_IsDeduct_Le_Ab_EarlByMins = AttendanceCategoryDetailsDataRow["IsDeduct_Le_Ab_EarlByMins"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsDeduct_Le_Ab_EarlByMins"]);
                    App_Category_IsPerformSameConsecutiveLate = AttendanceCategoryDetailsDataRow["IsPerformSameConsecutiveLate"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsPerformSameConsecutiveLate"]);
                    App_Category_IsPerformSameConsecutiveEarly = AttendanceCategoryDetailsDataRow["IsPerformSameConsecutiveEarly"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsPerformSameConsecutiveEarly"]);
                    // Looking up a column the row does not have, or converting a value that cannot
                    // convert, throws. The empty catch absorbs it, so fields assigned before the
                    // failing line take new values and later ones in this block keep their earlier
                    // values.
                    try
                    {
                        App_Category_IsDeductContiLateLeave = AttendanceCategoryDetailsDataRow["IsDeductContiLateLeave"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsDeductContiLateLeave"]);
                        App_Category_IsDeductLateByLeave = AttendanceCategoryDetailsDataRow["IsDeductLateByLeave"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsDeductLateByLeave"]);
                        App_Category_IsDeductEarlyByLeave = AttendanceCategoryDetailsDataRow["IsDeductEarlyByLeave"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsDeductEarlyByLeave"]);
                        App_Category_IsAdjustLateComWithEarly = AttendanceCategoryDetailsDataRow["IsAdjustLateComWithEarly"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsAdjustLateComWithEarly"]);
                        App_Category_IsContiLateByWithEarlyBy = AttendanceCategoryDetailsDataRow["IsContiLateByWithEarlyBy"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsContiLateByWithEarlyBy"]);
                        // IsMarkWOAHOAforLDur and IsUseHHmmss default to true when DBNull. The
                        // other flags in this group default to false.
                        App_Category_IsMarkWOAHOAforLDur = AttendanceCategoryDetailsDataRow["IsMarkWOAHOAforLDur"] == System.DBNull.Value ? true : Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsMarkWOAHOAforLDur"]);
                        App_Category_IsUseHHmmss = AttendanceCategoryDetailsDataRow["IsUseHHmmss"] == System.DBNull.Value ? true : Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsUseHHmmss"]);
                        App_Category_IsLateEarlyInStatus = AttendanceCategoryDetailsDataRow["IsLateEarlyInStatus"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsLateEarlyInStatus"]);
                    }
                    catch (Exception) { }
                    // These lookups sit outside the try, so a missing column here throws out of
                    // the whole method.
                    App_Category_DeductContiLateLeaveType1 = AttendanceCategoryDetailsDataRow["DeductContiLateLeaveType1"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductContiLateLeaveType1"]);
                    App_Category_DeductContiLateLeaveType2 = AttendanceCategoryDetailsDataRow["DeductContiLateLeaveType2"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductContiLateLeaveType2"]);
                    App_Category_DeductContiLateLeaveType3 = AttendanceCategoryDetailsDataRow["DeductContiLateLeaveType3"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductContiLateLeaveType3"]);
                    App_Category_DeductContiLateLeaveLateFor = AttendanceCategoryDetailsDataRow["DeductContiLateLeaveLateFor"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductContiLateLeaveLateFor"]);
                    App_Category_DeductLateByLeaveType1 = AttendanceCategoryDetailsDataRow["DeductLateByLeaveType1"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductLateByLeaveType1"]);
                    App_Category_DeductLateByLeaveType2 = AttendanceCategoryDetailsDataRow["DeductLateByLeaveType2"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductLateByLeaveType2"]);
                    App_Category_CalculateNoCompOffMins = AttendanceCategoryDetailsDataRow["CalculateNoCompOffMins"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["CalculateNoCompOffMins"]);
                    App_Category_DeductLateByLeaveType3 = AttendanceCategoryDetailsDataRow["DeductLateByLeaveType3"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductLateByLeaveType3"]);
                    App_Category_DeductLateByLeaveLateFor = AttendanceCategoryDetailsDataRow["DeductLateByLeaveLateFor"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductLateByLeaveLateFor"]);
                    App_Category_DeductEarlyByLeaveType1 = AttendanceCategoryDetailsDataRow["DeductEarlyByLeaveType1"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductEarlyByLeaveType1"]);
                    App_Category_FlexiShiftId = AttendanceCategoryDetailsDataRow["FlexiShiftId"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["FlexiShiftId"]);
                    App_Category_DeductEarlyByLeaveType2 = AttendanceCategoryDetailsDataRow["DeductEarlyByLeaveType2"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductEarlyByLeaveType2"]);
                    App_Category_DeductEarlyByLeaveType3 = AttendanceCategoryDetailsDataRow["DeductEarlyByLeaveType3"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductEarlyByLeaveType3"]);
                    App_Category_DeductEarlyByLeaveEarlyFor = AttendanceCategoryDetailsDataRow["DeductEarlyByLeaveEarlyFor"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductEarlyByLeaveEarlyFor"]);
                    App_Category_AdjustLateComWithEarlyDays = AttendanceCategoryDetailsDataRow["AdjustLateComWithEarlyDays"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["AdjustLateComWithEarlyDays"]);
                    App_Category_IsDeductCon_Le_Ab_EarlyByDays = AttendanceCategoryDetailsDataRow["IsDeductCon_Le_Ab_EarlyByDays"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsDeductCon_Le_Ab_EarlyByDays"]);
                    App_Category_IsMarkConEarly = AttendanceCategoryDetailsDataRow["IsMarkConEarly"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsMarkConEarly"]);
                    App_Category_IsDeductContiEarlyLeave = AttendanceCategoryDetailsDataRow["IsDeductContiEarlyLeave"] != System.DBNull.Value && Convert.ToBoolean(AttendanceCategoryDetailsDataRow["IsDeductContiEarlyLeave"]);
                    App_Category_AbsentTypeConEarly = AttendanceCategoryDetailsDataRow["AbsentTypeConEarly"] == System.DBNull.Value ? "Half Day" : Convert.ToString(AttendanceCategoryDetailsDataRow["AbsentTypeConEarly"]);


                    // ConEarlyDay is the one count in this block that defaults to 1 rather than 0
                    // when the column is DBNull.
                    App_Category_ConEarlyDay = AttendanceCategoryDetailsDataRow["ConEarlyDay"] == System.DBNull.Value ? 1 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["ConEarlyDay"]);

                    App_Category_DeductContiEarlyLeaveDay = AttendanceCategoryDetailsDataRow["DeductContiEarlyLeaveDay"] == System.DBNull.Value ? "Half Day" : Convert.ToString(AttendanceCategoryDetailsDataRow["DeductContiEarlyLeaveDay"]);
                    App_Category_DeductContiEarlyLeaveType1 = AttendanceCategoryDetailsDataRow["DeductContiEarlyLeaveType1"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductContiEarlyLeaveType1"]);

                    App_Category_DeductContiEarlyLeaveType2 = AttendanceCategoryDetailsDataRow["DeductContiEarlyLeaveType2"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductContiEarlyLeaveType2"]);

                    App_Category_DeductContiEarlyLeaveType3 = AttendanceCategoryDetailsDataRow["DeductContiEarlyLeaveType3"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductContiEarlyLeaveType3"]);

                    App_Category_DeductContiEarlyLeaveEarlyFor = AttendanceCategoryDetailsDataRow["DeductContiEarlyLeaveEarlyFor"] == System.DBNull.Value ? 0 : Convert.ToInt32(AttendanceCategoryDetailsDataRow["DeductContiEarlyLeaveEarlyFor"]);
                }

                // Filters the cached department shift table to this department, sorts it by
                // ShiftDate ascending, and copies it with ToTable into
                // Local_DepartmentShiftDetails. The global cache is left unchanged.
                DataView DepartmentSChiftListDV = new DataView(Global_DepartmentShiftDetails, "DepartmentId=" + App_Employee_DepartmentId, "ShiftDate asc ", DataViewRowState.CurrentRows);
                Local_DepartmentShiftDetails = DepartmentSChiftListDV.ToTable();
                WriteLog("Enter 111112");
                // Punches are fetched one day beyond each end of the range. For the 1st to the
                // 31st of a month, the window runs from 00:00 on the last day of the previous
                // month to 23:59:59 on the 1st of the next month.
                DateTime sDate = Convert.ToDateTime(FromDate).Date;
                DateTime sDateMinusOne = Convert.ToDateTime(FromDate).Date.AddDays(-1);
                DateTime eDate = Convert.ToDateTime(ToDate).Date;
                DateTime eDatePlusOne = Convert.ToDateTime(eDate).Date.AddDays(+1);
                // Rewrites both bounds as invariant "yyyy-MM-dd HH:mm:ss" text. This keeps the
                // literals spliced into the SQL the same whatever the machine's culture. A
                // date-only input becomes "... 00:00:00".
                FromDate = Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                int sMonth = sDate.Month;
                int sYear = sDate.Year;
                int Ends_Month = eDate.Month;
                int Ends_Year = eDate.Year;
                Employee_DeviceLogsDetails = new DataTable();
                // Monthly punch tables are named by month and year with no zero padding. A range
                // that starts in month 3 and ends in month 4 of one year names DeviceLogs_3_ and
                // DeviceLogs_4_ followed by that year.
                string tablenameT_Punch = "DeviceLogs_" + sMonth + "_" + sYear;
                string tablenameT_Punch2 = "DeviceLogs_" + Ends_Month + "_" + Ends_Year;
                // Doubles any single quote so the device code stays inside the quoted SQL string
                // literal.
                string EmployeeCodeInDevice = objEmployeeDataRow["EmployeeCodeInDevice"].ToString().Replace("'", "''");


                // Under SQL Server the monthly table names get the dbo schema prefix. The base
                // DeviceLogs query below does not get it.
                if (DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    tablenameT_Punch = "dbo." + tablenameT_Punch;
                    tablenameT_Punch2 = "dbo." + tablenameT_Punch2;
                }
                // Reads this employee's punches from the base DeviceLogs table over the widened
                // window. The constant columns give the result a fixed twelve-column shape, and
                // the monthly rows appended below depend on that shape. Dates are wrapped in #
                // delimiters in the query text.
                Qry = "Select 0 as DeviceLogId,'1900-01-01' as DownloadDate,UserId,LogDate,'' as Direction,'' as AlternateAttDirection,AttDirection,'' as StatusCode,'' as WorkCode,'' as DeviceSName,DeviceId,'' as SerialNumber from DeviceLogs  where UserId='" + EmployeeCodeInDevice + "' and LogDate between #" + sDateMinusOne.ToString("yyyy-MM-dd") + " 00:00# and #" + eDatePlusOne.ToString("yyyy-MM-dd") + " 23:59:59#";
                objDataGridManagement.getDataGridRecordsWithSQL(Qry, ref Employee_DeviceLogsDetails);
                try
                {
                    DataTable DeviceLogsTable = new DataTable();
                    // Reads the same widened window from the start month's table into a separate
                    // DataTable, whose rows are then copied across.
                    Qry = "Select 0 as DeviceLogId,'1900-01-01' as DownloadDate,UserId,LogDate,'' as Direction,'' as AlternateAttDirection,AttDirection,'' as StatusCode,'' as WorkCode,'' as DeviceSName,DeviceId,'' as SerialNumber from " + tablenameT_Punch + " where UserId='" + EmployeeCodeInDevice + "' and LogDate between #" + sDateMinusOne.ToString("yyyy-MM-dd") + " 00:00# and #" + eDatePlusOne.ToString("yyyy-MM-dd") + " 23:59:59#";
                    objDataGridManagement.getDataGridRecordsWithSQL(Qry, ref DeviceLogsTable);

                    foreach (DataRow dr in DeviceLogsTable.Rows)
                    {
                        // Appends each monthly punch in the column order of the base query above,
                        // converting LogDate to DateTime and DeviceId to Int16. The placeholder
                        // values repeat the constants used in that query.
                        Employee_DeviceLogsDetails.Rows.Add(0, "1900-01-01", dr["UserId"].ToString(), Convert.ToDateTime(dr["LogDate"]), "", "", dr["AttDirection"], "", "", "", Convert.ToInt16(dr["DeviceId"]), "");
                    }
                }
                catch (Exception err) { CheckExistenceofDeviceLogsTable(err, tablenameT_Punch); }
                {
                    try
                    {
                        // When the range starts and ends in the same month, both names are equal,
                        // so the table already read is not read again and its punches are not
                        // duplicated.
                        if (tablenameT_Punch != tablenameT_Punch2)
                        {
                            DataTable DeviceLogsTable = new DataTable();
                            Qry = "Select 0 as DeviceLogId,'1900-01-01' as DownloadDate,UserId,LogDate,'' as Direction,'' as AlternateAttDirection,AttDirection,'' as StatusCode,'' as WorkCode,'' as DeviceSName,DeviceId,'' as SerialNumber from " + tablenameT_Punch2 + " where UserId='" + EmployeeCodeInDevice + "' and LogDate between #" + FromDate + "# and #" + ToDate + "#";
                            objDataGridManagement.getDataGridRecordsWithSQL(Qry, ref DeviceLogsTable);
                            foreach (DataRow dr in DeviceLogsTable.Rows)
                            {
                                Employee_DeviceLogsDetails.Rows.Add(0, "1900-01-01", dr["UserId"].ToString(), Convert.ToDateTime(dr["LogDate"]), "", "", dr["AttDirection"], "", "", "", Convert.ToInt16(dr["DeviceId"]), "");
                            }
                        }
                    }
                    catch (Exception err) { CheckExistenceofDeviceLogsTable(err, tablenameT_Punch2); }
                    // The employee's shift assignments are filtered from the cached table, sorted
                    // by Shiftdate, and copied so the later steps see only this employee's rows in
                    // date order.
                    DepartmentSChiftListDV = new DataView(Global_EmployeeShift, "EmployeeId=" + EmployeeId, "Shiftdate asc ", DataViewRowState.CurrentRows);
                    Local_EmployeeShift = DepartmentSChiftListDV.ToTable();
                    WriteLog("Enter 111114");
                    // Leave rows get the same treatment and are sorted by LeaveDate ascending.
                    DepartmentSChiftListDV = new DataView(Global_EmployeeLeaveDetails, "EmployeeId=" + EmployeeId, "LeaveDate asc ", DataViewRowState.CurrentRows);
                    Local_EmployeeLeaveDetails = DepartmentSChiftListDV.ToTable();
                    WriteLog("Enter 111115");

                    // Starts a fresh table so that rows from an earlier employee or range do not
                    // carry into this pass.
                    Local_AttendanceLogsDetails = new DataTable();
                    {
                        // The shared column list for every attendance query below. The last three
                        // entries are constant empty columns, so the loaded table carries
                        // PunchRecords, PunchDirections and PunchDevicesName columns even though
                        // these are not read from the stored row.
                        string FieldName = @"AttendanceLogId, AttendanceDate, EmployeeId, InTime, InDeviceId, OutTime, OutDeviceId, Duration, LateBy, EarlyBy, IsOnLeave, LeaveTypeId, 
                        LeaveType, LeaveDuration,LeaveStatus, ShiftId, Present, Absent, DailyLateLOP, DailyEarlyLOP, DetailedStatus, Status, DetailedStatusCode, StatusCode, P1Status, P2Status, P3Status, 
                        OverTime, OverTimeE, MissedOutPunch, MissedInPunch, IsOnRestrictedHoliday, IsOnCompOff, IsPartialDay, SMSFlag, CompOff, EarlyByAdjustment, LateByAdjustment, ApplicableSession, LateComEarlygoingAdjustment, 
                        IsOverTimeOverride, IsPreverseOverTimeOverride, TotalDuration,OverTime1, OverTime2, BeginTime, EndTime, TotalDurationInHHMM, DeductedBreakDuration, LateGoingInHHMM, EarlyComingInHHMM, ShiftDuration,
                        IsonSpecialOff, SpecialOffType, WeeklyOff, Holiday, SpecialOffDuration,ReportPunchRecords,LeaveRemarks , SpecialOffRemark,Remarks ,'' as PunchRecords, '' as  PunchDirections, '' as  PunchDevicesName ";

                        // Attendance is stored either in month-named tables or in one
                        // AttendanceLogs table, and App_MasterSettings_IsSingleAttTable picks
                        // which. The month names follow the same unpadded month_year pattern as
                        // the punch tables.
                        if (!App_MasterSettings_IsSingleAttTable)
                        {
                            tablenameT_Punch = "AttendanceLogs_" + sMonth + "_" + sYear;
                            tablenameT_Punch2 = "AttendanceLogs_" + Ends_Month + "_" + Ends_Year;

                            // Unlike the punch queries, attendance rows are limited to the exact
                            // FromDate to ToDate range, with no extra day on either side.
                            Qry = "Select " + FieldName + " from " + tablenameT_Punch + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                            try
                            {
                                objDataGridManagement.getDataGridRecordsWithSQL(Qry, ref Local_AttendanceLogsDetails);
                                if (tablenameT_Punch != tablenameT_Punch2)
                                {
                                    DataTable table2 = new DataTable();
                                    Qry = "Select " + FieldName + " from " + tablenameT_Punch2 + " where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";

                                    objDataGridManagement.getDataGridRecordsWithSQL(Qry, ref table2);
                                    // For a range that crosses a month boundary, Merge folds the
                                    // end-month rows into the start-month result, giving one table
                                    // for the whole range.
                                    Local_AttendanceLogsDetails.Merge(table2);
                                }
                            }
                            catch (Exception err)
                            {
                                // On failure, CheckExistenceOfTable is given the start-month table
                                // name and the error. The start-month table is then queried again
                                // with no WHERE clause.
                                CheckExistenceOfTable(tablenameT_Punch, "", err);
                                Qry = "Select * from " + tablenameT_Punch;
                                objDataGridManagement.getDataGridRecordsWithSQL(Qry, ref Local_AttendanceLogsDetails);
                            }
                        }
                        else
                        {
                            try
                            {
                                Local_AttendanceLogsDetails = new DataTable();
                                Qry = "Select " + FieldName + " from AttendanceLogs where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                                objDataGridManagement.getDataGridRecordsWithSQL(Qry, ref Local_AttendanceLogsDetails);
                            }
                            catch (Exception) { Qry = "Select * from AttendanceLogs where AttendanceLogId=0"; objDataGridManagement.getDataGridRecordsWithSQL(Qry, ref Local_AttendanceLogsDetails); }
                        }
                        // Only when one of the continuous late, early or half-day rules is on does
                        // the continuous-late field get set. Otherwise it keeps whatever it held
                        // before.
                        if (App_Category_IsDeductContiLateLeave || App_Category_IsMark || App_Category_IsDeductContiEarlyLeave || App_Category_IsMarkHalfDay_EarlyGoing)
                        {
                            Local_AttendanceLogsDetailsForContinuousLate = new DataTable();
                            // The field now refers to the same DataTable object as
                            // Local_AttendanceLogsDetails, so a change made through either name
                            // shows in both.
                            Local_AttendanceLogsDetailsForContinuousLate = Local_AttendanceLogsDetails;
                        }

                        // Override rows are filtered to this employee without sorting. The day
                        // loop below uses them only to test whether a day has an override.
                        DepartmentSChiftListDV = new DataView(Global_EmployeeOverrideAttendance, "EmployeeId=" + EmployeeId, "", DataViewRowState.CurrentRows);
                        Local_EmployeeOverrideAttendance = DepartmentSChiftListDV.ToTable();

                        DepartmentSChiftListDV = new DataView(Global_EmployeeSpecialDetails, "EmployeeId=" + EmployeeId, "SpecialEntryDate asc ", DataViewRowState.CurrentRows);
                        Local_EmployeeSpecialDetails = DepartmentSChiftListDV.ToTable();
                        // The daily loss-of-pay rules are keyed by category rather than by
                        // employee, using the category id read from the employee row.
                        DepartmentSChiftListDV = new DataView(Global_DailyLOPSettings, "CategoryId=" + App_Employee_CategoryId, "", DataViewRowState.CurrentRows);
                        Local_DailyLOPSettings = DepartmentSChiftListDV.ToTable();
                        WriteLog("Enter 111119");
                        // When the category checks until the last out punch, punches that follow
                        // the previous kept punch too closely are dropped. The comparison is >=,
                        // so a gap exactly equal to the minimum is dropped too.
                        if (App_Category_IsCheckTillLastOut)
                        {
                            try
                            {
                                for (int i = 1; i < Employee_DeviceLogsDetails.Rows.Count; i++)
                                {
                                    // The gap in minutes between the previous and the current
                                    // LogDate, as given by CommonFunction.DateDiff with
                                    // DateInterval.Minute.
                                    double dif = CommonFunction.DateDiff(DateInterval.Minute, Employee_DeviceLogsDetails.Rows[i - 1]["LogDate"].ToString(), Employee_DeviceLogsDetails.Rows[i]["LogDate"].ToString());
                                    if (App_MasterSettings_MinDiffBetweenTwoPunch >= dif)
                                    {
                                        Employee_DeviceLogsDetails.Rows[i].Delete();
                                        // Stepping i back makes the next row be compared against
                                        // the same earlier punch. With a minimum of 5: for 09:00,
                                        // 09:03 and 09:07, the 09:03 punch (3 minutes) is dropped,
                                        // then 09:07 is measured from 09:00 (7 minutes) and kept.
                                        // Any exception ends the pass and keeps what has been done
                                        // so far.
                                        i--;
                                    }
                                }
                            }
                            catch (Exception) { }
                        }
                        // Walks every day from the start date to the end date inclusive. sDate
                        // still holds the date-only start value from above, and it advances by one
                        // whole day on each turn.
                        while (sDate <= eDate)
                        {
                            // The day is matched as "yyyy-MM-dd" text against AttendanceDate in
                            // the override rows. Any match means the day is skipped and its
                            // attendance is not recalculated.
                            DataRow OverrideAttLogDetailsDR_temp = Local_EmployeeOverrideAttendance.Select("AttendanceDate='" + sDate.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                            if (OverrideAttLogDetailsDR_temp == null)
                            {
                                // Only the id and the day are passed. The Local_, Employee_ and
                                // App_ fields set above stay assigned for the whole loop and are
                                // not reset between days.
                                CalculateAttendanceByEmployeeId(EmployeeId, sDate.ToString("yyyy-MM-dd"));
                            }
                            sDate = sDate.AddDays(+1.0);
                        }
                    }
                }
            }
        }
    }
}
