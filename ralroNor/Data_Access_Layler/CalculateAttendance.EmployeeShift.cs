/*
 * Works out which shift applies to one employee on one attendance date and copies that shift's
 * timings and rules into the App_Shift_* fields of this partial class, where the later attendance
 * calculation reads them. The shift is taken from the first source that matches, in this order:
 * the fixed-shift master setting, an employee shift, a shift-rotation entry, a department shift,
 * automatic matching of the day's punches against static shifts, and the previous day's shift.
 * Each time column is a time of day that is placed on the attendance date, and overnight shift
 * ends and breaks are then moved into the next day. Afterwards the method may narrow the punch
 * view objAttCalculationPunchDataView and writes the chosen id into the attendance record. For a
 * weekly off or holiday it returns early with id 1 or 4 when there are no punches, or passes the
 * record to the weekly off/holiday auto-shift method when there are.
 */
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Fills instance state rather than returning a value. Any App_Shift_* field that the
        /// chosen branch does not assign keeps the value from the previous call, so the result
        /// depends on the order in which records are processed. The auto-shift branch, for example,
        /// never sets HalfDayStartFrom or ShiftScheduleType, and the previous-day branch with an id
        /// of 4 or less sets only ShiftId.
        /// </summary>
        public void GetEmployeeShiftId(ralroNor.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            // Employee shifts are stored as date ranges, so a row matches when the attendance date
            // falls between ShiftDate and ToDate inclusive. "ShiftId>4" in all three lookups
            // excludes the low ids, which this method uses for special meanings: 2 for the fixed
            // shift, 1 for a weekly off and 4 for a holiday.
            System.Data.DataRow[] drOfficeShift = Local_EmployeeShift.Select("ShiftDate<='" + System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "' and ToDate>='" + System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'" + "  and ShiftId>4");
            // Department and rotation shifts are stored one row per day, so these filters need an
            // exact ShiftDate match rather than a range.
            System.Data.DataRow[] drOfficeShift_DepartmentShift = Local_DepartmentShiftDetails.Select("ShiftDate='" + System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'" + "  and ShiftId>4");
            // All three lookups run before the branch choice, even though at most one of the
            // results is used. The rotation filter includes App_Employee_ShiftRotationMasterId as
            // it stands, so when that id is 0 the rotation branch below is skipped by its own ">
            // 0" test.
            System.Data.DataRow[] drOfficeShift_ShiftRotation = Global_ShiftRotationMasterShiftDetails.Select("ShiftDate='" + System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate) + "'" + "  and ShiftId>4  and ShiftRotationMasterId=" + App_Employee_ShiftRotationMasterId + "");

            // The fixed-shift setting overrides every per-employee source. It assigns only the id,
            // the begin and end times and the duration, so breaks, grace time and the other shift
            // rules keep their earlier values.
            if (App_MasterSettings_IsFixedShift)
            {
                this.App_Shift_ShiftId = 2;
                this.App_Shift_BeginTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_MasterSettings_ShiftBeginTime);
                this.App_Shift_EndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_MasterSettings_ShiftEndTime);
                // The duration is the span in minutes between begin and end on the same date. For
                // example, 09:00 to 18:00 gives 540. A begin time later than the end time gives a
                // negative span here; the date roll-over further down is applied only after this
                // value has been computed.
                this.App_Shift_ShiftDuration =
                    System.Convert.ToInt16(
                        CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));
            }
            else if (drOfficeShift.Length > 0)
            {
                // If any column fails to convert, the exception is written to Log.txt and the
                // method continues. Fields assigned before the failing column keep their new
                // values, and the remaining fields keep whatever they held before.
                try
                {
                    // Only the first matching row is used. If employee shift ranges overlap on the
                    // attendance date, the row order of Local_EmployeeShift decides which shift
                    // wins.
                    this.App_Shift_ShiftId = System.Convert.ToInt16(drOfficeShift[0]["ShiftId"]);

                    // AttendanceDate is a string. Appending " " and the stored time and parsing
                    // the result with Convert.ToDateTime gives a full timestamp on the attendance
                    // date. For example, "2024-03-05" plus "22:00" becomes 22:00 on the 5th, even
                    // for a shift that ends the next morning.
                    this.App_Shift_BeginTime =
                        System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift[0]["BeginTime"]);
                    this.App_Shift_EndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift[0]["EndTime"]);
                    this.App_Shift_Break1 = System.Convert.ToBoolean(drOfficeShift[0]["Break1"]);
                    this.App_Shift_Break2 = System.Convert.ToBoolean(drOfficeShift[0]["Break2"]);
                    this.App_Shift_Break1BeginTime =
                        System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift[0]["Break1BeginTime"]);
                    this.App_Shift_Break1EndTime =
                        System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift[0]["Break1EndTime"]);
                    this.App_Shift_Break2BeginTime =
                        System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift[0]["Break2BeginTime"]);
                    this.App_Shift_Break2EndTime =
                        System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift[0]["Break2EndTime"]);

                    this.App_Shift_IsGraceTimeApplicable = System.Convert.ToBoolean(drOfficeShift[0]["IsGraceTimeApplicable"]);
                    // GraceTime is checked through its trimmed text, so DBNull, which prints as an
                    // empty string, and a blank value both give 0 minutes.
                    this.App_Shift_GraceTime = ((drOfficeShift[0]["GraceTime"].ToString().Trim() != "")
                        ? System.Convert.ToInt16(drOfficeShift[0]["GraceTime"])
                        : 0);
                    // In this branch every duration column treats DBNull as 0 minutes, and each
                    // flag that follows treats DBNull as false through the short-circuit "&&".
                    this.App_Shift_ShiftDuration = ((drOfficeShift[0]["ShiftDuration"] != System.DBNull.Value)
                        ? System.Convert.ToInt16(drOfficeShift[0]["ShiftDuration"])
                        : 0);
                    this.App_Shift_Break1Duration = ((drOfficeShift[0]["Break1Duration"] != System.DBNull.Value)
                        ? System.Convert.ToInt16(drOfficeShift[0]["Break1Duration"])
                        : 0);
                    this.App_Shift_Break2Duration = ((drOfficeShift[0]["Break2Duration"] != System.DBNull.Value)
                        ? System.Convert.ToInt16(drOfficeShift[0]["Break2Duration"])
                        : 0);

                    this.App_Shift_PunchBeginDuration = ((drOfficeShift[0]["PunchBeginDuration"] != System.DBNull.Value)
                        ? System.Convert.ToInt16(drOfficeShift[0]["PunchBeginDuration"])
                        : 0);
                    this.App_Shift_PunchEndDuration = ((drOfficeShift[0]["PunchEndDuration"] != System.DBNull.Value)
                        ? System.Convert.ToInt16(drOfficeShift[0]["PunchEndDuration"])
                        : 0);
                    this.App_Shift_IsPunchBeginDuration = drOfficeShift[0]["IsPunchBeginDuration"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift[0]["IsPunchBeginDuration"]);
                    this.App_Shift_IsPunchEndDuration = drOfficeShift[0]["IsPunchEndDuration"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift[0]["IsPunchEndDuration"]);

                    this.App_Shift_IsPartialDayApplicable = drOfficeShift[0]["IsPartialDayApplicable"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift[0]["IsPartialDayApplicable"]);
                    // The partial-day and half-day day lists are copied as text. Convert.ToString
                    // turns DBNull into an empty string, so a missing value becomes "".
                    this.App_Shift_PartialDay = System.Convert.ToString(drOfficeShift[0]["PartialDay"]);
                    this.App_Shift_HalfDayDays = System.Convert.ToString(drOfficeShift[0]["HalfDayDays"]);
                    this.App_Shift_IsPartialDay2Applicable = drOfficeShift[0]["IsPartialDay2Applicable"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift[0]["IsPartialDay2Applicable"]);
                    this.App_Shift_PartialDay2 = System.Convert.ToString(drOfficeShift[0]["PartialDay2"]);
                    this.App_Shift_HalfDay2Days = System.Convert.ToString(drOfficeShift[0]["HalfDay2Days"]);
                    this.App_Shift_PartialDayBeginTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift[0]["PartialDayBeginTime"]);
                    this.App_Shift_PartialDayEndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift[0]["PartialDayEndTime"]);
                    this.App_Shift_IsMarkHalfDayTime = drOfficeShift[0]["IsMarkHalfDayTime"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift[0]["IsMarkHalfDayTime"]);
                    // Without a MarkHalfDayTime value, the time defaults to 23:59 on the
                    // attendance date.
                    this.App_Shift_MarkHalfDayTime = drOfficeShift[0]["MarkHalfDayTime"] == System.DBNull.Value ? System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 23:59") : System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift[0]["MarkHalfDayTime"]);

                    this.App_Shift_HalfDayStartFrom = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift[0]["HalfDayStartFrom"]);
                    this.App_Shift_HalfDayGraceTime = ((drOfficeShift[0]["HalfDayGraceTime"] != System.DBNull.Value)
                        ? System.Convert.ToInt16(drOfficeShift[0]["HalfDayGraceTime"])
                        : 0);

                    // A missing schedule type counts as "Static", which is the same value the
                    // auto-shift search uses to choose its candidate shifts.
                    this.App_Shift_ShiftScheduleType = drOfficeShift[0]["ShiftScheduleType"] == System.DBNull.Value
                        ? "Static"
                        : System.Convert.ToString(drOfficeShift[0]["ShiftScheduleType"]);

                    this.App_Shift_IsFlexiShiftEndNextDay = drOfficeShift[0]["IsFlexiShiftEndNextDay"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift[0]["IsFlexiShiftEndNextDay"]);
                    this.App_Shift_FlexiShiftNextDayEndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift[0]["FlexiShiftNextDayEndTime"]);
                }
                catch (System.Exception ex)
                {
                    // The log line is appended with no separator or timestamp, so consecutive
                    // failures run together in Log.txt.
                    System.IO.File.AppendAllText(System.AppDomain.CurrentDomain.BaseDirectory + "Log.txt", "AttCalculation_EmployeeDetails" + ex.Message);
                }
            }
            else if (App_Employee_ShiftRotationMasterId > 0 && drOfficeShift_ShiftRotation.Length > 0)
            {
                // The rotation branch is reached only when the employee has no employee shift for
                // the date, belongs to a rotation master (id > 0) and that master has a row for
                // the exact date.
                this.App_Shift_ShiftId = System.Convert.ToInt16(drOfficeShift_ShiftRotation[0]["ShiftId"]);
                this.App_Shift_BeginTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_ShiftRotation[0]["BeginTime"]);
                this.App_Shift_EndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_ShiftRotation[0]["EndTime"]);
                this.App_Shift_Break1 = System.Convert.ToBoolean(drOfficeShift_ShiftRotation[0]["Break1"]);
                this.App_Shift_Break2 = System.Convert.ToBoolean(drOfficeShift_ShiftRotation[0]["Break2"]);
                this.App_Shift_Break1BeginTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_ShiftRotation[0]["Break1BeginTime"]);
                this.App_Shift_Break1EndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_ShiftRotation[0]["Break1EndTime"]);
                this.App_Shift_Break2BeginTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_ShiftRotation[0]["Break2BeginTime"]);
                this.App_Shift_Break2EndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_ShiftRotation[0]["Break2EndTime"]);

                this.App_Shift_IsGraceTimeApplicable = System.Convert.ToBoolean(drOfficeShift_ShiftRotation[0]["IsGraceTimeApplicable"]);
                this.App_Shift_GraceTime = (drOfficeShift_ShiftRotation[0]["GraceTime"].ToString().Trim() != "") ? System.Convert.ToInt16(drOfficeShift_ShiftRotation[0]["GraceTime"]) : 0;
                // Unlike the employee-shift branch, these duration columns are converted without a
                // DBNull default. Rows used here therefore need values in them, and there is no
                // try/catch around this branch.
                this.App_Shift_ShiftDuration = System.Convert.ToInt16(drOfficeShift_ShiftRotation[0]["ShiftDuration"]);
                this.App_Shift_Break1Duration = System.Convert.ToInt16(drOfficeShift_ShiftRotation[0]["Break1Duration"]);
                this.App_Shift_Break2Duration = System.Convert.ToInt16(drOfficeShift_ShiftRotation[0]["Break2Duration"]);
                this.App_Shift_PunchBeginDuration = System.Convert.ToInt16(drOfficeShift_ShiftRotation[0]["PunchBeginDuration"]);
                this.App_Shift_PunchEndDuration = System.Convert.ToInt16(drOfficeShift_ShiftRotation[0]["PunchEndDuration"]);
                this.App_Shift_IsPunchBeginDuration = drOfficeShift_ShiftRotation[0]["IsPunchBeginDuration"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift_ShiftRotation[0]["IsPunchBeginDuration"]);
                this.App_Shift_IsPunchEndDuration = drOfficeShift_ShiftRotation[0]["IsPunchEndDuration"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift_ShiftRotation[0]["IsPunchEndDuration"]);
                this.App_Shift_IsPartialDayApplicable = System.Convert.ToBoolean(drOfficeShift_ShiftRotation[0]["IsPartialDayApplicable"]);
                this.App_Shift_PartialDay = System.Convert.ToString(drOfficeShift_ShiftRotation[0]["PartialDay"]);
                this.App_Shift_HalfDayDays = System.Convert.ToString(drOfficeShift_ShiftRotation[0]["HalfDayDays"]);
                this.App_Shift_IsPartialDay2Applicable = drOfficeShift_ShiftRotation[0]["IsPartialDay2Applicable"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift_ShiftRotation[0]["IsPartialDay2Applicable"]);
                this.App_Shift_PartialDay2 = System.Convert.ToString(drOfficeShift_ShiftRotation[0]["PartialDay2"]);
                this.App_Shift_HalfDay2Days = System.Convert.ToString(drOfficeShift_ShiftRotation[0]["HalfDay2Days"]);
                this.App_Shift_PartialDayBeginTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_ShiftRotation[0]["PartialDayBeginTime"]);
                this.App_Shift_PartialDayEndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_ShiftRotation[0]["PartialDayEndTime"]);
                this.App_Shift_IsPartialDay2Applicable = drOfficeShift_ShiftRotation[0]["IsPartialDay2Applicable"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift_ShiftRotation[0]["IsPartialDay2Applicable"]);
                this.App_Shift_PartialDay2 = System.Convert.ToString(drOfficeShift_ShiftRotation[0]["PartialDay2"]);
                this.App_Shift_HalfDay2Days = System.Convert.ToString(drOfficeShift_ShiftRotation[0]["HalfDay2Days"]);
                this.App_Shift_IsMarkHalfDayTime = drOfficeShift_ShiftRotation[0]["IsMarkHalfDayTime"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift_ShiftRotation[0]["IsMarkHalfDayTime"]);
                // In this branch MarkHalfDayTime has no 23:59 default; its stored value is used
                // directly.
                this.App_Shift_MarkHalfDayTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_ShiftRotation[0]["MarkHalfDayTime"]);
                this.App_Shift_HalfDayStartFrom = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_ShiftRotation[0]["HalfDayStartFrom"]);
                this.App_Shift_HalfDayGraceTime = drOfficeShift_ShiftRotation[0]["HalfDayGraceTime"] != System.DBNull.Value
                    ? System.Convert.ToInt16(drOfficeShift_ShiftRotation[0]["HalfDayGraceTime"])
                    : 0;

                this.App_Shift_ShiftScheduleType = drOfficeShift_ShiftRotation[0]["ShiftScheduleType"] == System.DBNull.Value
                    ? "Static"
                    : System.Convert.ToString(drOfficeShift_ShiftRotation[0]["ShiftScheduleType"]);

                this.App_Shift_IsFlexiShiftEndNextDay = drOfficeShift_ShiftRotation[0]["IsFlexiShiftEndNextDay"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift_ShiftRotation[0]["IsFlexiShiftEndNextDay"]);
                this.App_Shift_FlexiShiftNextDayEndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_ShiftRotation[0]["FlexiShiftNextDayEndTime"]);
            }
            else if (drOfficeShift_DepartmentShift.Length > 0)
            {
                // The department shift is the last explicit source. It is consulted only when no
                // employee shift and no rotation entry matched the date.
                this.App_Shift_ShiftId = System.Convert.ToInt16(drOfficeShift_DepartmentShift[0]["ShiftId"]);
                this.App_Shift_BeginTime =
                    System.Convert.ToDateTime(
                        objAttendanceLogs.AttendanceDate + " " + drOfficeShift_DepartmentShift[0]["BeginTime"]);
                this.App_Shift_EndTime =
                    System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_DepartmentShift[0]["EndTime"]);
                this.App_Shift_Break1 = System.Convert.ToBoolean(drOfficeShift_DepartmentShift[0]["Break1"]);
                this.App_Shift_Break2 = System.Convert.ToBoolean(drOfficeShift_DepartmentShift[0]["Break2"]);
                this.App_Shift_Break1BeginTime =
                    System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_DepartmentShift[0]["Break1BeginTime"]);
                this.App_Shift_Break1EndTime =
                    System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_DepartmentShift[0]["Break1EndTime"]);
                this.App_Shift_Break2BeginTime =
                    System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_DepartmentShift[0]["Break2BeginTime"]);
                this.App_Shift_Break2EndTime =
                    System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_DepartmentShift[0]["Break2EndTime"]);

                this.App_Shift_IsGraceTimeApplicable = System.Convert.ToBoolean(drOfficeShift_DepartmentShift[0]["IsGraceTimeApplicable"]);
                this.App_Shift_GraceTime = ((drOfficeShift_DepartmentShift[0]["GraceTime"].ToString().Trim() != "")
                    ? System.Convert.ToInt16(drOfficeShift_DepartmentShift[0]["GraceTime"])
                    : 0);
                // ShiftDuration and the break durations are converted directly here, while the
                // punch window durations below fall back to 0 on DBNull.
                this.App_Shift_ShiftDuration = System.Convert.ToInt16(drOfficeShift_DepartmentShift[0]["ShiftDuration"]);
                this.App_Shift_Break1Duration = System.Convert.ToInt16(drOfficeShift_DepartmentShift[0]["Break1Duration"]);
                this.App_Shift_Break2Duration = System.Convert.ToInt16(drOfficeShift_DepartmentShift[0]["Break2Duration"]);
                this.App_Shift_PunchBeginDuration = ((drOfficeShift_DepartmentShift[0]["PunchBeginDuration"] != System.DBNull.Value)
                    ? System.Convert.ToInt16(drOfficeShift_DepartmentShift[0]["PunchBeginDuration"])
                    : 0);
                this.App_Shift_PunchEndDuration = ((drOfficeShift_DepartmentShift[0]["PunchEndDuration"] != System.DBNull.Value)
                    ? System.Convert.ToInt16(drOfficeShift_DepartmentShift[0]["PunchEndDuration"])
                    : 0);
                this.App_Shift_IsPunchBeginDuration = drOfficeShift_DepartmentShift[0]["IsPunchBeginDuration"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift_DepartmentShift[0]["IsPunchBeginDuration"]);
                this.App_Shift_IsPunchEndDuration = drOfficeShift_DepartmentShift[0]["IsPunchEndDuration"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift_DepartmentShift[0]["IsPunchEndDuration"]);
                this.App_Shift_IsPartialDayApplicable = drOfficeShift_DepartmentShift[0]["IsPartialDayApplicable"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift_DepartmentShift[0]["IsPartialDayApplicable"]);
                this.App_Shift_PartialDay = System.Convert.ToString(drOfficeShift_DepartmentShift[0]["PartialDay"]);
                this.App_Shift_HalfDayDays = System.Convert.ToString(drOfficeShift_DepartmentShift[0]["HalfDayDays"]);
                this.App_Shift_PartialDayBeginTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_DepartmentShift[0]["PartialDayBeginTime"]);
                this.App_Shift_PartialDayEndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_DepartmentShift[0]["PartialDayEndTime"]);
                this.App_Shift_IsPartialDay2Applicable = drOfficeShift_DepartmentShift[0]["IsPartialDay2Applicable"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift_DepartmentShift[0]["IsPartialDay2Applicable"]);
                this.App_Shift_PartialDay2 = System.Convert.ToString(drOfficeShift_DepartmentShift[0]["PartialDay2"]);
                this.App_Shift_HalfDay2Days = System.Convert.ToString(drOfficeShift_DepartmentShift[0]["HalfDay2Days"]);
                this.App_Shift_IsMarkHalfDayTime = drOfficeShift_DepartmentShift[0]["IsMarkHalfDayTime"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift_DepartmentShift[0]["IsMarkHalfDayTime"]);
                this.App_Shift_MarkHalfDayTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_DepartmentShift[0]["MarkHalfDayTime"]);
                this.App_Shift_HalfDayStartFrom = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_DepartmentShift[0]["HalfDayStartFrom"]);
                this.App_Shift_HalfDayGraceTime = drOfficeShift_DepartmentShift[0]["HalfDayGraceTime"] != System.DBNull.Value
                    ? System.Convert.ToInt16(drOfficeShift_DepartmentShift[0]["HalfDayGraceTime"])
                    : 0;

                this.App_Shift_ShiftScheduleType = drOfficeShift_DepartmentShift[0]["ShiftScheduleType"] == System.DBNull.Value
                    ? "Static"
                    : System.Convert.ToString(drOfficeShift_DepartmentShift[0]["ShiftScheduleType"]);

                this.App_Shift_IsFlexiShiftEndNextDay = drOfficeShift_DepartmentShift[0]["IsFlexiShiftEndNextDay"] != System.DBNull.Value && System.Convert.ToBoolean(drOfficeShift_DepartmentShift[0]["IsFlexiShiftEndNextDay"]);
                this.App_Shift_FlexiShiftNextDayEndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drOfficeShift_DepartmentShift[0]["FlexiShiftNextDayEndTime"]);
            }
            else if (App_MasterSettings_IsAutoShift)
            {
                // Marks that the shift came from automatic detection before any punches are
                // examined. The flag is set even if no shift ends up being matched.
                this.App_Shift_IsFoundFromAutoShift = true;

                // Looks up the employee's attendance record for the previous day. The date is
                // built as the attendance date minus one day, formatted "yyyy-MM-dd".
                System.Data.DataRow drYesterdayAttendanceDetails = Local_AttendanceLogsDetails.Select("AttendanceDate='" + System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd") + "' and EmployeeId=" + objAttendanceLogs.EmployeeId + "").FirstOrDefault();
                // If the previous day's shift crossed midnight (its begin time is later than its
                // end time) and it has an out time, today's punches already used by that shift are
                // skipped. The punch view is rebuilt to start one minute after that out time, with
                // any "(SE)" marker removed, and to run to 23:59 of the following day. For
                // example, an OutTime of "06:30(SE)" makes the view start after 06:31:00 today. In
                // any other case the view keeps whatever contents it already had.
                if (drYesterdayAttendanceDetails != null && drYesterdayAttendanceDetails["BeginTime"] != System.DBNull.Value && drYesterdayAttendanceDetails["EndTime"] != System.DBNull.Value && System.Convert.ToDateTime(drYesterdayAttendanceDetails["Begintime"]) > System.Convert.ToDateTime(drYesterdayAttendanceDetails["Endtime"]) && drYesterdayAttendanceDetails["OutTime"] != System.DBNull.Value)
                    objAttCalculationPunchDataView = new System.Data.DataView(Employee_DeviceLogsDetails,
                        "LogDate > '" +
                        System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " +
                                           drYesterdayAttendanceDetails["OutTime"].ToString().Replace("(SE)", "")).AddMinutes(1).ToString(
                                               "yyyy-MM-dd HH:mm:ss") + "' and LogDate <='" +
                        System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " 23:59'",
                        "LogDate asc", System.Data.DataViewRowState.CurrentRows);

                // Checks for at least one punch on the attendance date itself, from just after
                // midnight to 23:59:59.
                var currentdayLog = objAttCalculationPunchDataView.ToTable().Select("LogDate > '" + objAttendanceLogs.AttendanceDate + " 00:00:00' and LogDate<='" + objAttendanceLogs.AttendanceDate + " 23:59:59'").FirstOrDefault();
                if (currentdayLog == null)
                {
                    // If there is none, the window is widened to 01:00 of the next day, so a punch
                    // shortly after midnight still counts. If even that finds nothing, the view is
                    // replaced with an empty one, so no shift is matched and the weekly off and
                    // holiday checks further down see zero punches.
                    currentdayLog = objAttCalculationPunchDataView.ToTable().Select("LogDate > '" + objAttendanceLogs.AttendanceDate + " 00:00:00' and LogDate<='" + System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " 01:00:00'").FirstOrDefault();
                    if (currentdayLog == null)
                        objAttCalculationPunchDataView = new System.Data.DataView();
                }

                // IsShiftCalculatedFromAutoShift, unlike the flag above, is set only when there
                // are punches to match against.
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    this.IsShiftCalculatedFromAutoShift = true;
                    System.Collections.Generic.List<double> listMinBeginShift = new System.Collections.Generic.List<double>();
                    System.Collections.Generic.List<double> listMinOutShift = new System.Collections.Generic.List<double>();
                    double minVariance = 0;
                    // This defaults to the earliest punch in the view in case no row qualifies as
                    // an in-punch. The loop below replaces it with the first punch marked "in" or
                    // left unmarked.
                    string lastInPunchTime = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();

                    foreach (System.Data.DataRowView drv in objAttCalculationPunchDataView)
                    {
                        // Only the blank test trims. A direction of " in" with a leading space
                        // therefore matches neither test and is skipped.
                        if (drv["AttDirection"].ToString() == "in" || drv["AttDirection"].ToString().Trim() == "")
                        {
                            lastInPunchTime = drv["LogDate"].ToString();
                            break;
                        }
                    }

                    string lastOutPunchTime = "";
                    // This loop has no break, so it keeps the latest punch marked "out" or left
                    // unmarked. An unmarked punch can therefore be picked as both the in-punch and
                    // the out-punch.
                    foreach (System.Data.DataRowView drv in objAttCalculationPunchDataView)
                    {
                        if (drv["AttDirection"].ToString() == "out" || drv["AttDirection"].ToString().Trim() == "")
                        {
                            lastOutPunchTime = drv["LogDate"].ToString();
                        }
                    }

                    // When shifts are matched by their end time and there is no out punch, the
                    // first log at or after midnight of the next day is used instead. This lookup
                    // searches the full Employee_DeviceLogsDetails table, not the filtered view.
                    // If nothing is found there either, the out time stays empty.
                    if (App_MasterSettings_CalcAutoShiftAsPer == "ShiftEndTime" && lastOutPunchTime.Trim() == "")
                    {
                        var firstLogofNextDay = Employee_DeviceLogsDetails.Select("LogDate>='" + System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " 00:00:00'", "LogDate").FirstOrDefault();
                        if (firstLogofNextDay != null)
                            lastOutPunchTime = firstLogofNextDay["LogDate"].ToString();
                    }
                    // Only static shifts are candidates. The two variance lists are built in
                    // exactly the same order as drShift, so a list index maps straight back to a
                    // shift row.
                    var drShift = Global_ShiftDetails.Select("ShiftScheduleType='Static'");
                    foreach (System.Data.DataRow dr in drShift)
                    {
                        // When the employee has a shift group, shifts outside that group are
                        // excluded from the match.
                        if (App_Employee_ShiftGroupId > 0 && Global_ShiftGroupDetails.Select("ShiftGroupId=" + App_Employee_ShiftGroupId).Count() > 0)
                        {
                            // A comma is added in front of ShiftIds so that each id can be matched
                            // with commas on both sides. A stored list must also end with a comma
                            // for its last id to match. For example, "5,7," becomes ",5,7," and
                            // contains ",7,", but "5,7" becomes ",5,7", which does not.
                            string shiftIds = "," + Global_ShiftGroupDetails.Select("ShiftGroupId=" + App_Employee_ShiftGroupId)[0]["ShiftIds"].ToString();

                            if (!shiftIds.Contains("," + dr["ShiftId"] + ","))
                            {
                                // An excluded shift still gets an entry of 50000 minutes in both
                                // lists. This keeps the indexes aligned with drShift and makes the
                                // shift lose against any real candidate. If every shift is
                                // excluded, all entries are equal and index 0 is chosen.
                                listMinBeginShift.Add(50000);
                                listMinOutShift.Add(50000);
                                continue;
                            }
                        }
                        // Candidate times are text on the attendance date, passed to
                        // CommonFunction.DateDiff as strings.
                        var shiftBeginTime = objAttendanceLogs.AttendanceDate + " " + dr["BeginTime"];
                        var endTime = objAttendanceLogs.AttendanceDate + " " + dr["EndTime"];
                        // When matching by end time, an overnight shift's end is moved to the next
                        // day so that it can be compared with an out punch taken after midnight.
                        // For example, 22:00–06:00 is compared against 06:00 on the following
                        // date.
                        if (App_MasterSettings_CalcAutoShiftAsPer == "ShiftEndTime" && System.Convert.ToDateTime(shiftBeginTime) > System.Convert.ToDateTime(endTime))
                            endTime = System.Convert.ToDateTime(endTime).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss");
                        double minBeginShift = 0;
                        double minOutShift = 0;
                        {
                            // Both distances are in minutes: from the chosen in-punch to the shift
                            // begin, and from the chosen out-punch to the shift end.
                            minBeginShift = CommonFunction.DateDiff(DateInterval.Minute, lastInPunchTime, shiftBeginTime);
                            minOutShift = CommonFunction.DateDiff(DateInterval.Minute, lastOutPunchTime, endTime);
                        }
                        // The absolute value makes arriving early and arriving late count the
                        // same. For example, with an in-punch at 08:52, a 09:00 shift scores 8 and
                        // a 14:00 shift scores 308, so the 09:00 shift is nearer.
                        listMinBeginShift.Add(System.Math.Abs(minBeginShift));
                        listMinOutShift.Add(System.Math.Abs(minOutShift));
                    }
                    // The list is empty only when Global_ShiftDetails has no static shift, in
                    // which case no shift fields are assigned.
                    if (listMinBeginShift.Count > 0)
                    {
                        int minIndex = 0;
                        // Exactly "ShiftBeginTime" matches by begin-time distance. Any other
                        // setting value, including "ShiftEndTime", matches by end-time distance.
                        if (App_MasterSettings_CalcAutoShiftAsPer == "ShiftBeginTime")
                        {
                            minVariance = listMinBeginShift.Min();
                            // IndexOf returns the first occurrence of the minimum, so a tie goes
                            // to the shift that comes earlier in drShift.
                            minIndex = listMinBeginShift.IndexOf(minVariance);
                        }
                        else
                        {
                            minVariance = listMinOutShift.Min();
                            minIndex = listMinOutShift.IndexOf(minVariance);
                        }
                        // Because the list positions match the drShift positions, this index
                        // selects the winning shift row.
                        System.Data.DataRow dr = drShift[minIndex];
                        {
                            this.App_Shift_ShiftId = System.Convert.ToInt16(dr["ShiftId"]);

                            this.App_Shift_BeginTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["BeginTime"]);
                            this.App_Shift_EndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["EndTime"]);
                            this.App_Shift_Break1 = System.Convert.ToBoolean(dr["Break1"]);
                            this.App_Shift_Break2 = System.Convert.ToBoolean(dr["Break2"]);
                            this.App_Shift_Break1BeginTime =
                                System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break1BeginTime"]);
                            this.App_Shift_Break1EndTime =
                                System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break1EndTime"]);
                            this.App_Shift_Break2BeginTime =
                                System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break2BeginTime"]);
                            this.App_Shift_Break2EndTime =
                                System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break2EndTime"]);

                            this.App_Shift_IsGraceTimeApplicable = System.Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                            // This check does not trim, so unlike the other branches, a GraceTime
                            // made only of spaces is passed to Convert.ToInt16.
                            this.App_Shift_GraceTime = ((dr["GraceTime"].ToString() != "") ? System.Convert.ToInt16(dr["GraceTime"]) : 0);
                            this.App_Shift_ShiftDuration = System.Convert.ToInt16(dr["ShiftDuration"]);
                            this.App_Shift_Break1Duration = System.Convert.ToInt16(dr["Break1Duration"]);
                            this.App_Shift_Break2Duration = System.Convert.ToInt16(dr["Break2Duration"]);

                            this.App_Shift_PunchBeginDuration = System.Convert.ToInt16(dr["PunchBeginDuration"]);
                            this.App_Shift_PunchEndDuration = System.Convert.ToInt16(dr["PunchEndDuration"]);
                            this.App_Shift_IsPunchBeginDuration = dr["IsPunchBeginDuration"] != System.DBNull.Value && System.Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                            this.App_Shift_IsPunchEndDuration = dr["IsPunchEndDuration"] != System.DBNull.Value && System.Convert.ToBoolean(dr["IsPunchEndDuration"]);

                            this.App_Shift_IsPartialDayApplicable = dr["IsPartialDayApplicable"] != System.DBNull.Value && System.Convert.ToBoolean(dr["IsPartialDayApplicable"]);
                            // In this branch the partial-day and half-day text columns become ""
                            // when DBNull.
                            this.App_Shift_PartialDay = dr["PartialDay"] == System.DBNull.Value ? "" : System.Convert.ToString(dr["PartialDay"]);
                            this.App_Shift_HalfDayDays = dr["HalfDayDays"] == System.DBNull.Value ? "" : System.Convert.ToString(dr["HalfDayDays"]);
                            // A missing partial-day time becomes midnight of the current system
                            // date, not of the attendance date, because Convert.ToDateTime of a
                            // time-only string fills in today's date.
                            this.App_Shift_PartialDayBeginTime = dr["PartialDayBeginTime"] == System.DBNull.Value ? System.Convert.ToDateTime("00:00") : System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["PartialDayBeginTime"]);
                            this.App_Shift_PartialDayEndTime = dr["PartialDayEndTime"] == System.DBNull.Value ? System.Convert.ToDateTime("00:00") : System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["PartialDayEndTime"]);
                            this.App_Shift_IsMarkHalfDayTime = dr["IsMarkHalfDayTime"] != System.DBNull.Value && System.Convert.ToBoolean(dr["IsMarkHalfDayTime"]);
                            this.App_Shift_MarkHalfDayTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["MarkHalfDayTime"]);
                            // This assignment replaces the value from the line above. Without a
                            // MarkHalfDayTime value the default is 11:00 on the attendance date,
                            // unlike the 23:59 default in the employee-shift branch.
                            this.App_Shift_MarkHalfDayTime = dr["MarkHalfDayTime"] == System.DBNull.Value ? System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " 11:00") : System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["MarkHalfDayTime"]);
                            this.App_Shift_IsPartialDay2Applicable = dr["IsPartialDay2Applicable"] != System.DBNull.Value && System.Convert.ToBoolean(dr["IsPartialDay2Applicable"]);
                            this.App_Shift_PartialDay2 = dr["PartialDay2"] == System.DBNull.Value ? "" : System.Convert.ToString(dr["PartialDay2"]);
                            this.App_Shift_HalfDay2Days = dr["HalfDay2Days"] == System.DBNull.Value ? "" : System.Convert.ToString(dr["HalfDay2Days"]);
                        }
                    }
                }
            }
            else// emplyoyee has no shift on that day
            {
                // When no other source applies, the shift id is taken from the previous day. The
                // rest of the shift details are loaded only when that id is above 4.
                this.App_Shift_ShiftId = GetEmployeePreviousDayShift(objAttendanceLogs.EmployeeId, objAttendanceLogs.AttendanceDate);

                // if yesterdays shift was office shift/3 shift
                if (App_Shift_ShiftId > 4)
                {
                    // The lookup reads drShift[0] without a length check, so the id returned above
                    // must exist in Global_ShiftDetails.
                    System.Data.DataRow[] drShift = Global_ShiftDetails.Select("ShiftId=" + App_Shift_ShiftId + "");

                    string shiftBeginTime = drShift[0]["BeginTime"].ToString();
                    string endTime = drShift[0]["EndTime"].ToString();
                    this.App_Shift_BeginTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + shiftBeginTime);
                    this.App_Shift_EndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + endTime);
                    this.App_Shift_Break1 = System.Convert.ToBoolean(drShift[0]["Break1"]);
                    this.App_Shift_Break2 = System.Convert.ToBoolean(drShift[0]["Break2"]);
                    this.App_Shift_Break1BeginTime =
                        System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift[0]["Break1BeginTime"]);
                    this.App_Shift_Break1EndTime =
                        System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift[0]["Break1EndTime"]);
                    this.App_Shift_Break2BeginTime =
                        System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift[0]["Break2BeginTime"]);
                    this.App_Shift_Break2EndTime =
                        System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift[0]["Break2EndTime"]);

                    this.App_Shift_IsGraceTimeApplicable = System.Convert.ToBoolean(drShift[0]["IsGraceTimeApplicable"]);
                    // Here GraceTime and every flag are converted without a blank or DBNull
                    // default, so the shift row needs values in these columns.
                    this.App_Shift_GraceTime = System.Convert.ToInt16(drShift[0]["GraceTime"]);
                    this.App_Shift_ShiftDuration = System.Convert.ToInt16(drShift[0]["ShiftDuration"]);
                    this.App_Shift_Break1Duration = System.Convert.ToInt16(drShift[0]["Break1Duration"]);
                    this.App_Shift_Break2Duration = System.Convert.ToInt16(drShift[0]["Break2Duration"]);
                    this.App_Shift_PunchBeginDuration = System.Convert.ToInt16(drShift[0]["PunchBeginDuration"]);
                    this.App_Shift_PunchEndDuration = System.Convert.ToInt16(drShift[0]["PunchEndDuration"]);
                    this.App_Shift_IsPunchBeginDuration = System.Convert.ToBoolean(drShift[0]["IsPunchBeginDuration"]);
                    this.App_Shift_IsPunchEndDuration = System.Convert.ToBoolean(drShift[0]["IsPunchEndDuration"]);
                    this.App_Shift_IsPartialDayApplicable = System.Convert.ToBoolean(drShift[0]["IsPartialDayApplicable"]);
                    this.App_Shift_PartialDay = System.Convert.ToString(drShift[0]["PartialDay"]);
                    this.App_Shift_HalfDayDays = System.Convert.ToString(drShift[0]["HalfDayDays"]);
                    this.App_Shift_IsPartialDay2Applicable = System.Convert.ToBoolean(drShift[0]["IsPartialDay2Applicable"]);
                    this.App_Shift_PartialDay2 = System.Convert.ToString(drShift[0]["PartialDay2"]);
                    this.App_Shift_HalfDay2Days = System.Convert.ToString(drShift[0]["HalfDay2Days"]);
                    this.App_Shift_PartialDayBeginTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift[0]["PartialDayBeginTime"]);
                    this.App_Shift_PartialDayEndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift[0]["PartialDayEndTime"]);
                    this.App_Shift_IsMarkHalfDayTime = System.Convert.ToBoolean(drShift[0]["IsMarkHalfDayTime"]);
                    this.App_Shift_MarkHalfDayTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift[0]["MarkHalfDayTime"]);
                    this.App_Shift_HalfDayStartFrom = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + drShift[0]["HalfDayStartFrom"]);
                    this.App_Shift_HalfDayGraceTime = drShift[0]["HalfDayGraceTime"] != System.DBNull.Value
                        ? System.Convert.ToInt16(drShift[0]["HalfDayGraceTime"])
                        : 0;
                }
            }

            // shift schedule (flexi shift for category) if found
            {
                // A category flexi shift overrides only the two next-day end fields. Every other
                // App_Shift_* value stays as the branches above set it.
                if (App_Category_FlexiShiftId > 0)
                {
                    System.Data.DataRow dr = Global_ShiftDetails.Select("ShiftId=" + App_Category_FlexiShiftId + "").FirstOrDefault();
                    if (dr != null)
                    {
                        this.App_Shift_IsFlexiShiftEndNextDay = dr["IsFlexiShiftEndNextDay"] != System.DBNull.Value && System.Convert.ToBoolean(dr["IsFlexiShiftEndNextDay"]);
                        this.App_Shift_FlexiShiftNextDayEndTime = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["FlexiShiftNextDayEndTime"]);
                    }
                }

                // The attendance record gets the resolved id, or the category flexi shift id when
                // there is one. App_Shift_ShiftId itself is left unchanged.
                objAttendanceLogs.ShiftId = App_Shift_ShiftId;
                if (App_Category_FlexiShiftId > 0)
                    objAttendanceLogs.ShiftId = App_Category_FlexiShiftId;

                //if end time is on next day?
                {
                    // Times were all placed on the attendance date, so an end time before the
                    // begin time means the shift ends the next day. For example, 22:00–06:00 gets
                    // its end moved to 06:00 on the next date. This method only ever sets
                    // App_Shift_IsEndOnNextDay to true, never false.
                    if (App_Shift_BeginTime > App_Shift_EndTime)
                    {
                        this.App_Shift_IsEndOnNextDay = true;
                        this.App_Shift_EndTime = App_Shift_EndTime.AddDays(1);
                    }
                    else
                    {
                        // For a same-day shift, the next-day flag is also set when the punch-out
                        // window after the end time crosses midnight. The end time itself is not
                        // moved.
                        if (App_Shift_IsPunchEndDuration)
                        {
                            System.DateTime begin = App_Shift_BeginTime;
                            // For example, an end of 23:00 with a PunchEndDuration of 90 gives
                            // 00:30 on the next date, which sets the flag.
                            System.DateTime end = App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration);

                            if (end.Date > begin.Date)
                            {
                                this.App_Shift_IsEndOnNextDay = true;
                            }
                        }
                        // Only when a punch-begin window applies (and only for shifts that do not
                        // cross midnight), punches earlier than the shift begin minus
                        // PunchBeginDuration are removed from the view. For example, a 09:00 begin
                        // with 60 minutes keeps punches from 08:00 onward.
                        if (App_Shift_IsPunchBeginDuration)
                        {
                            objAttCalculationPunchDataView = new System.Data.DataView(objAttCalculationPunchDataView.ToTable(),
                                                                                      "LogDate>='" + App_Shift_BeginTime.AddMinutes(-App_Shift_PunchBeginDuration).ToString("yyyy-MM-dd HH:mm:ss")
                                                                                      + "'",
                                                                                        "LogDate asc", System.Data.DataViewRowState.CurrentRows);
                        }
                    }
                    // A break whose begin time is later than its end time spans midnight, so its
                    // end is moved to the next day, the same way as the shift end above.
                    if (App_Shift_Break1BeginTime > App_Shift_Break1EndTime) App_Shift_Break1EndTime = App_Shift_Break1EndTime.AddDays(1);
                    if (App_Shift_Break2BeginTime > App_Shift_Break2EndTime) App_Shift_Break2EndTime = App_Shift_Break2EndTime.AddDays(1);

                    {
                        // Only the time of day of (end + PunchEndDuration) is kept, and it is
                        // placed back on the attendance date. This works even when the end has
                        // already been moved to the next day. For example, a 14:00–23:00 shift
                        // with 120 minutes gives 01:00 on the attendance date, which is earlier
                        // than 14:00, so the shift is flagged as ending on the next day.
                        System.DateTime shiftLastInPunch = System.Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + App_Shift_EndTime.AddMinutes(App_Shift_PunchEndDuration).ToString("HH:mm"));
                        if (App_Shift_BeginTime > shiftLastInPunch)
                        {
                            this.App_Shift_IsEndOnNextDay = true;
                        }

                        // A weekly off with no remaining punches is recorded as shift 1 and ends
                        // the method. This test runs before the holiday test, so a day that is
                        // both a weekly off and a holiday, with no punches, gets 1 rather than 4.
                        if (System.Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttCalculationPunchDataView.Count == 0)
                        {
                            objAttendanceLogs.ShiftId = 1;
                            return;
                        }
                        else if (objAttendanceLogs.ShiftId == 1 && objAttCalculationPunchDataView.Count > 0)
                        {
                            // A resolved id of 1 with punches present is handed to the weekly
                            // off/holiday auto-shift method, and this method returns without
                            // running the holiday checks.
                            GetEmployeeAutoShiftOnWeeklyOff_Holiday(objAttendanceLogs);
                            return;
                        }

                        // A holiday or restricted holiday with no punches is recorded as shift 4
                        // and ends the method. When there are punches, the id found above stays in
                        // place.
                        if ((System.Convert.ToBoolean(objAttendanceLogs.Holiday) || System.Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday)))
                        {
                            if (objAttCalculationPunchDataView.Count == 0)
                            {
                                objAttendanceLogs.ShiftId = 4;
                                return;
                            }
                        }

                        // A resolved id of 4 with punches goes through the same weekly off/holiday
                        // auto-shift method as id 1. This is the last step, so the method ends
                        // after it.
                        if (objAttendanceLogs.ShiftId == 4 && objAttCalculationPunchDataView.Count > 0)
                        {
                            GetEmployeeAutoShiftOnWeeklyOff_Holiday(objAttendanceLogs);
                        }
                    }
                }
            }
        }
    }
}
