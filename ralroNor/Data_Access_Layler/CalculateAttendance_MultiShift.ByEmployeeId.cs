/*
 * Calculates multi-shift attendance for one employee over a range of dates, one day at a time.
 * CalculateEmployeeAttendance loads the employee's row and category rules into shared fields of
 * the class. It then copies that employee's punches, shifts, leave and attendance logs out of the
 * global tables and calls CalculateAttendanceByEmployeeId once per day, in ascending order. For
 * each day, that method resets the per-shift fields and checks whether the employee is active. It
 * picks the day's punch window and runs the holiday, weekly off, leave and special off checks. It
 * looks up the shifts, narrows the window for an overnight shift, assigns directions, drops
 * punches that are too close together, sets a status per shift and saves the record. The
 * per-employee punch table is shared across days: punches taken by an overnight shift are removed
 * from it, so a later day no longer sees them.
 */
using System;
using System.Data;
using System.Web;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Loads the employee row and its category row once, stores their values in the shared App_
        /// fields that the per-day steps read, builds per-employee copies of the global tables, and
        /// then calculates each date from FromDate to ToDate inclusive. If the employee or category
        /// id matches no row, indexing [0] throws before any day is calculated.
        /// </summary>
        public void CalculateEmployeeAttendance(string FromDate, string ToDate, string EmployeeId)
        {
            // EmployeeId is concatenated into the DataTable filter expression, so it must be a
            // value the expression can compare against the EmployeeId column.
            int RCategoryId = Convert.ToInt32(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["CategoryId"]);
            App_Employee_CategoryId = RCategoryId;
            App_Employee_CompanyId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0].Field<int>("CompanyId");
            App_Employee_DepartmentId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0].Field<int>("DepartmentId");

            // A null MultiShiftGroupId or ShiftRotationMasterId is stored as 0 rather than left
            // null.
            App_Employee_ShiftGroupId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["MultiShiftGroupId"] == DBNull.Value ? 0 : Convert.ToInt32(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["MultiShiftGroupId"]);
            App_Employee_ShiftRotationMasterId = Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftRotationMasterId"] == DBNull.Value ? 0 : Convert.ToInt32(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["ShiftRotationMasterId"]);

            // Category settings come from the category row found through the employee's
            // CategoryId. For every column read below, a null flag becomes false and a null number
            // becomes 0.
            DataRow Drow = Global_CategoryDetails.Select("CategoryId=" + RCategoryId.ToString())[0];
            App_Employee_CategoryId = RCategoryId;
            // MinOT is wrapped in a nullable int, but a null column still yields 0 here, so the
            // field is never null after this line.
            App_Category_MinOT = new int?(Drow["MinOT"] == DBNull.Value ? 0 : Convert.ToInt32(Drow["MinOT"]));
            App_Category_IsMaxOT = Drow["IsMaxOT"] != DBNull.Value && Convert.ToBoolean(Drow["IsMaxOT"]);
            App_Category_MaxOT = Drow["MaxOT"] == DBNull.Value ? 0 : Convert.ToInt32(Drow["MaxOT"]);
            App_Category_GraceTimeForLateComing = Drow["GraceTimeForLateComing"] == DBNull.Value ? 0 : Convert.ToInt32(Drow["GraceTimeForLateComing"]);
            App_Category_GracetimeForEarlyGoing = Drow["GracetimeForEarlyGoing"] == DBNull.Value ? 0 : Convert.ToInt32(Drow["GracetimeForEarlyGoing"]);
            App_Category_IsCalculateHalfForLessWorkDuration = Drow["IsCHalfForLessD"] != DBNull.Value && Convert.ToBoolean(Drow["IsCHalfForLessD"]);
            App_Category_CalculateHalfForLessWorkDurationMins = Drow["CHalfForLessDMins"] == DBNull.Value ? 0 : Convert.ToInt32(Drow["CHalfForLessDMins"]);
            App_Category_IsCalculateAbsentWorkdurationisLessThan = Drow["IsCAbsentDisLessThan"] != DBNull.Value && Convert.ToBoolean(Drow["IsCAbsentDisLessThan"]);
            App_Category_CalculateAbsentWorkdurationisLessThanMins = Drow["CAbsentDisLessThanMins"] == DBNull.Value ? 0 : Convert.ToInt32(Drow["CAbsentDisLessThanMins"]);
            App_Category_IsCalculateHalfForLessWorkDuration_PartialDay = Drow["IsCHalfForLessD_P"] != DBNull.Value && Convert.ToBoolean(Drow["IsCHalfForLessD_P"]);
            App_Category_CalculateHalfForLessWorkDurationMins_PartialDay = Drow["CHalfForLessDMins_P"] == DBNull.Value ? 0 : Convert.ToInt32(Drow["CHalfForLessDMins_P"]);
            App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay = Drow["IsCAbsentDisLessThan_P"] != DBNull.Value && Convert.ToBoolean(Drow["IsCAbsentDisLessThan_P"]);
            App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay = Drow["CAbsentDisLessThanMins_P"] == DBNull.Value ? 0 : Convert.ToInt32(Drow["CAbsentDisLessThanMins_P"]);
            App_Category_LateDay = Drow["LateDay"] == DBNull.Value ? 0 : Convert.ToInt32(Drow["LateDay"]);
            App_Category_MarkHalfDay_LateByMins = Drow["MarkHalfDay_LateByMins"] == DBNull.Value ? 0 : Convert.ToInt32(Drow["MarkHalfDay_LateByMins"]);
            App_Category_MarkHalfDay_EarlyGoing = Drow["MarkHalfDay_EarlyGoing"] == DBNull.Value ? 0 : Convert.ToInt32(Drow["MarkHalfDay_EarlyGoing"]);
            App_Category_IsConsiderFirstAndLastPunch = Drow["IsConsiderFirstAndLastPunch"] != DBNull.Value && Convert.ToBoolean(Drow["IsConsiderFirstAndLastPunch"]);
            App_Category_IsNeglectLastInPunch = Drow["IsNeglectLastInPunch"] != DBNull.Value && Convert.ToBoolean(Drow["IsNeglectLastInPunch"]);
            App_Category_IsConsiderEarlyComingPunch = Drow["IsConsiderEarlyComingPunch"] != DBNull.Value && Convert.ToBoolean(Drow["IsConsiderEarlyComingPunch"]);
            App_Category_IsConsiderLateGoingPunch = Drow["IsConsiderLateGoingPunch"] != DBNull.Value && Convert.ToBoolean(Drow["IsConsiderLateGoingPunch"]);
            App_Category_IsDeductBreakHourFromWorkDuration = Drow["IsDeductBreakHourFromD"] != DBNull.Value && Convert.ToBoolean(Drow["IsDeductBreakHourFromD"]);
            App_Category_IsPrefixMarkWOAndHAbsent = Drow["IsPrefixMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(Drow["IsPrefixMarkWOAndHAbsent"]);
            App_Category_IsSuffixMarkWOAndHAbsent = Drow["IsSuffixMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(Drow["IsSuffixMarkWOAndHAbsent"]);
            App_Category_IsBothMarkWOAndHAbsent = Drow["IsBothMarkWOAndHAbsent"] != DBNull.Value && Convert.ToBoolean(Drow["IsBothMarkWOAndHAbsent"]);
            App_Category_IsMark = Drow["IsMark"] != DBNull.Value && Convert.ToBoolean(Drow["IsMark"]);
            App_Category_IsMarkHalfDay_LateBy = Drow["IsMarkHalfDay_LateBy"] != DBNull.Value && Convert.ToBoolean(Drow["IsMarkHalfDay_LateBy"]);
            App_Category_IsMarkHalfDay_EarlyGoing = Drow["IsMarkHalfDay_EarlyGoing"] != DBNull.Value && Convert.ToBoolean(Drow["IsMarkHalfDay_EarlyGoing"]);
            App_Category_IsDeduct_Le_Ab_LateByMins = Drow["IsDeduct_Le_Ab_LateByMins"] != DBNull.Value && Convert.ToBoolean(Drow["IsDeduct_Le_Ab_LateByMins"]);
            App_Category_IsDeduct_Le_Ab_EarlByMins = Drow["IsDeduct_Le_Ab_EarlByMins"] != DBNull.Value && Convert.ToBoolean(Drow["IsDeduct_Le_Ab_EarlByMins"]);
            // For the text settings below, a null column becomes an empty string because
            // DBNull.ToString() returns String.Empty.
            App_Category_OTFormula = Drow["OTFormula"].ToString();
            App_Category_IsWeeklyOff1 = Drow["IsWeeklyOff1"] != DBNull.Value && Convert.ToBoolean(Drow["IsWeeklyOff1"]);
            App_Category_IsWeeklyOff2 = Drow["IsWeeklyOff2"] != DBNull.Value && Convert.ToBoolean(Drow["IsWeeklyOff2"]);
            App_Category_WeeklyOff1Day = Drow["WeeklyOff1Day"].ToString();
            App_Category_WeeklyOff2Day = Drow["WeeklyOff2Day"].ToString();
            App_Category_WeeklyOff2days = Drow["WeeklyOff2days"].ToString();
            App_Category_AbsentType = Drow["AbsentType"].ToString();
            App_Category_ForSinglePunch = Drow["ForSinglePunch"].ToString();


            DataGridManagement objUtility = new DataGridManagement();
            // Each view filters a global table to this employee and sorts it by date, and ToTable
            // turns it into a separate copy. Rows removed later from Employee_DeviceLogsDetails
            // therefore leave Global_DeviceLogsDetails untouched.
            DataView dv = new DataView(Global_DeviceLogsDetails, "EmployeeId=" + EmployeeId,
                     "LogDate asc ", DataViewRowState.CurrentRows);
            Employee_DeviceLogsDetails = dv.ToTable();

            dv = new DataView(Global_EmployeeMultiShiftDetails, "EmployeeId=" + EmployeeId,
                    "Shiftdate asc ", DataViewRowState.CurrentRows);
            Local_EmployeeMultiShiftDetails = dv.ToTable();

            dv = new DataView(Global_EmployeeLeaveDetails, "EmployeeId=" + EmployeeId,
                     "LeaveDate asc ", DataViewRowState.CurrentRows);
            Local_EmployeeLeaveDetails = dv.ToTable();


            dv = new DataView(Global_AttendanceLogsDetails, "EmployeeId=" + EmployeeId,
                     "AttendanceDate asc ", DataViewRowState.CurrentRows);
            Local_AttendanceLogsDetails = dv.ToTable();


            // Both ends are truncated to midnight and the loop is inclusive, so a range covering
            // the same day on both ends runs once. If FromDate is later than ToDate, no day runs.
            // Each date is passed as yyyy-MM-dd, the format the per-day filters concatenate "
            // 00:00" onto.
            for (DateTime aa = Convert.ToDateTime(FromDate).Date; aa <= Convert.ToDateTime(ToDate).Date; aa = aa.AddDays(1))
            {
                CalculateAttendanceByEmployeeId(EmployeeId, aa.ToString("yyyy-MM-dd"));
            }
        }





        /// <summary>
        /// Calculates and saves the multi-shift attendance record for one employee on one date. It
        /// relies on the shared App_ fields and per-employee tables set by
        /// CalculateEmployeeAttendance.
        /// </summary>
        public void CalculateAttendanceByEmployeeId(string EmployeeId, string AttendanceDate)
        {
            // These shared fields persist between calls. They are reset at the start of each day
            // so that one day's shift ids and overnight flags cannot leak into the next day.
            App_Shift_MultiShiftId1 = 1;
            App_Shift_MultiShiftId2 = 1;
            App_Shift_MultiShiftId3 = 1;
            App_Shift_MultiShiftId4 = 1;
            App_Shift_MultiShiftId5 = 1;
            App_Shift_MultiShiftId6 = 1;
            App_Shift_MultiShiftId7 = 1;
            App_Shift_MultiShiftId8 = 1;
            App_Shift_MultiShiftId9 = 1;

            APP_MultiShift_IsEndOnNextDay1 = false;
            APP_MultiShift_IsEndOnNextDay2 = false;
            APP_MultiShift_IsEndOnNextDay3 = false;
            APP_MultiShift_IsEndOnNextDay4 = false;
            APP_MultiShift_IsEndOnNextDay5 = false;
            APP_MultiShift_IsEndOnNextDay6 = false;
            APP_MultiShift_IsEndOnNextDay7 = false;
            APP_MultiShift_IsEndOnNextDay8 = false;
            APP_MultiShift_IsEndOnNextDay9 = false;



            MultiShiftAttendanceLogs objAttBel = new MultiShiftAttendanceLogs();
            objAttBel.AttendanceDate = AttendanceDate;
            objAttBel.EmployeeId = Convert.ToInt32(EmployeeId);


            // The record is initialised before the active check. An inactive employee, or a date
            // later than DOR, returns at the next step without the record being saved.
            IntializeAttendancelogs(objAttBel);

            if (Convert.ToInt32(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["RecordStatus"]) == 0 || Convert.ToDateTime(Global_EmployeeDetails.Select("EmployeeId=" + EmployeeId)[0]["DOR"]) < Convert.ToDateTime(AttendanceDate))
            {
                return;
            }



            // The first window spans the whole attendance date and the whole following day. For
            // example, day D covers D 00:00 through D+1 23:59.
            objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + AttendanceDate + " 00:00' and LogDate <='" + Convert.ToDateTime(AttendanceDate).AddDays(1).ToString("yyyy-MM-dd") + " 23:59'",
            "LogDate asc", DataViewRowState.CurrentRows);
            objAttCalculationPunchDataView.AllowDelete = true;
            // The holiday, weekly off, leave and special off checks run while the window still
            // includes every device.
            IsHoliday(objAttBel);
            IsWeeklyOff(objAttBel);
            IsOnLeave(objAttBel);
            IsOnSpecialOff(objAttBel);
            // After those checks, the window is rebuilt over a copy that excludes DeviceId 1 and
            // 3. Later deletions on the new view therefore do not touch
            // Employee_DeviceLogsDetails.
            objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)",
            "LogDate asc", DataViewRowState.CurrentRows);

           
            // Fills the shift fields read below, including the next-day flags, shift end times and
            // punch end durations.
            GetEmployeeShiftId(objAttBel);


            // This is an else-if chain, so only the lowest-numbered shift flagged as ending next
            // day narrows the window. For example, if shifts 2 and 5 both end next day, only shift
            // 2's block runs.
            if (APP_MultiShift_IsEndOnNextDay1)
            {
                // The shift end moves one day later. The window then runs from the attendance
                // date's midnight to that end plus the shift's punch end duration in minutes. For
                // example, a 06:00 end with a duration of 60 gives an upper bound of 07:00 on the
                // following day.
                App_Shift_MultiShiftEndTime1 = Convert.ToDateTime(App_Shift_MultiShiftEndTime1).AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime1.AddMinutes(App_MultiShift_PunchEndDuration1) + "'",
                            "LogDate asc", DataViewRowState.CurrentRows);
                // The window is copied to a separate table before the removal below, so this day
                // keeps its punches even though they are deleted from the source.
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(1,3)",
                  "LogDate asc", DataViewRowState.CurrentRows);
               // The same range is removed from the per-employee punch table, which persists
               // across the day loop. The next date's window therefore no longer contains punches
               // already used by this overnight shift. The removal covers every device in the
               // range, including devices left out of the copy above.
               DataRow[] Drw1 = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime1.AddMinutes(App_MultiShift_PunchEndDuration1) + "'",
                  "LogDate asc", DataViewRowState.CurrentRows);
                foreach(DataRow Drw in Drw1)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(Drw);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay2)
            {
                // Same steps as shift 1, using shift 2's end time and punch end duration. This
                // copy excludes DeviceId 2 and 3.
                App_Shift_MultiShiftEndTime2 = Convert.ToDateTime(App_Shift_MultiShiftEndTime2).AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime2.AddMinutes(App_MultiShift_PunchEndDuration2) + "'",
                     "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(2,3)",
                  "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] Drw2 = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime2.AddMinutes(App_MultiShift_PunchEndDuration2) + "'",
                  "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow Drw in Drw2)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(Drw);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay3)
            {
                // Same steps for shift 3. The list (3,3) excludes only DeviceId 3.
                App_Shift_MultiShiftEndTime3 = Convert.ToDateTime(App_Shift_MultiShiftEndTime3).AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime3.AddMinutes(App_MultiShift_PunchEndDuration3) + "'",
                     "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(3,3)",
                  "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] Drw3 = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime3.AddMinutes(App_MultiShift_PunchEndDuration3) + "'",
                  "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow Drw in Drw3)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(Drw);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay4)
            {
                // Same steps for shift 4, excluding DeviceId 4 and 3.
                App_Shift_MultiShiftEndTime4 = Convert.ToDateTime(App_Shift_MultiShiftEndTime4).AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime4.AddMinutes(App_MultiShift_PunchEndDuration4) + "'",
                     "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(4,3)",
                  "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] Drw4 = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime4.AddMinutes(App_MultiShift_PunchEndDuration4) + "'",
                  "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow Drw in Drw4)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(Drw);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay5)
            {
                // Same steps for shift 5, excluding DeviceId 5 and 3.
                App_Shift_MultiShiftEndTime5 = Convert.ToDateTime(App_Shift_MultiShiftEndTime5).AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime5.AddMinutes(App_MultiShift_PunchEndDuration5) + "'",
                     "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(5,3)",
                  "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] Drw5 = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime5.AddMinutes(App_MultiShift_PunchEndDuration5) + "'",
                  "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow Drw in Drw5)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(Drw);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay6)
            {
                // Same steps for shift 6, excluding DeviceId 6 and 3.
                App_Shift_MultiShiftEndTime6 = Convert.ToDateTime(App_Shift_MultiShiftEndTime6).AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime6.AddMinutes(App_MultiShift_PunchEndDuration6) + "'",
                     "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(6,3)",
                  "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] Drw6 = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime6.AddMinutes(App_MultiShift_PunchEndDuration6) + "'",
                  "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow Drw in Drw6)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(Drw);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay7)
            {
                // Same steps for shift 7, excluding DeviceId 7 and 3.
                App_Shift_MultiShiftEndTime7 = Convert.ToDateTime(App_Shift_MultiShiftEndTime7).AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime7.AddMinutes(App_MultiShift_PunchEndDuration7) + "'",
                     "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(7,3)",
                  "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] Drw7 = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime7.AddMinutes(App_MultiShift_PunchEndDuration7) + "'",
                  "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow Drw in Drw7)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(Drw);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay8)
            {
                // Same steps for shift 8, excluding DeviceId 8 and 3.
                App_Shift_MultiShiftEndTime8 = Convert.ToDateTime(App_Shift_MultiShiftEndTime8).AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime8.AddMinutes(App_MultiShift_PunchEndDuration8) + "'",
                     "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(8,3)",
                  "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] Drw8 = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime8.AddMinutes(App_MultiShift_PunchEndDuration8) + "'",
                  "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow Drw in Drw8)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(Drw);
                }
            }
            else if (APP_MultiShift_IsEndOnNextDay9)
            {
                // Same steps for shift 9, excluding DeviceId 9 and 3.
                App_Shift_MultiShiftEndTime9 = Convert.ToDateTime(App_Shift_MultiShiftEndTime9).AddDays(1);
                objAttCalculationPunchDataView = new DataView(Employee_DeviceLogsDetails, "LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime9.AddMinutes(App_MultiShift_PunchEndDuration9) + "'",
                     "LogDate asc", DataViewRowState.CurrentRows);
                objAttCalculationPunchDataView = new DataView(objAttCalculationPunchDataView.ToTable(), "DeviceId not in(9,3)",
                  "LogDate asc", DataViewRowState.CurrentRows);
                DataRow[] Drw9 = Employee_DeviceLogsDetails.Select("LogDate >= '" + Convert.ToDateTime(AttendanceDate + " 00:00") + "' and LogDate <='" + App_Shift_MultiShiftEndTime9.AddMinutes(App_MultiShift_PunchEndDuration9) + "'",
                  "LogDate asc", DataViewRowState.CurrentRows);
                foreach (DataRow Drw in Drw9)
                {
                    Employee_DeviceLogsDetails.Rows.Remove(Drw);
                }
            }

            // Takes a copy of the chosen window. The direction changes and deletions below act on
            // this copy only.
            Local_DeviceLogsDetails = objAttCalculationPunchDataView.ToTable();
            // The backslash is escaped in C#, so the filter matches the direction text Alternate
            // In\Out Device.
            DataRow[] DrowDevice = Global_DeviceDetails.Select("DeviceDirection='Alternate In\\Out Device'");
            foreach (DataRow DrowDe in DrowDevice)
            {
                // Only the copied window's punches from this device count. They are ordered by
                // time, so the alternation follows the order in which the punches happened.
                DataRow[] Drow = Local_DeviceLogsDetails.Select("DeviceId=" + DrowDe["DeviceId"].ToString(), "LogDate asc", DataViewRowState.CurrentRows);
                for (int i = 0; i < Drow.Length; i++)
                {
                    DataRow Row1 = Drow[i];
                    Row1.BeginEdit();
                    // Even positions become in and odd positions become out. For example, punches
                    // at 08:00, 12:00, 13:00 and 17:00 become in, out, in, out, while three
                    // punches end with an unpaired in.
                    if (i % 2 == 0)
                    {
                        Row1["AttDirection"] = "in";
                    }
                    else
                    {
                        Row1["AttDirection"] = "out";
                    }
                    Row1.EndEdit();
                }
            }

            objAttCalculationPunchDataView = new DataView(Local_DeviceLogsDetails);
            string strPunchRecords = "";
            string strPunchDirections = "";
            string strPunchDeviceName = "";
            string strReportPunchRecords = "";
            // With no punches in the window, the punch strings and the in and out times stay as
            // IntializeAttendancelogs left them. The status and save steps below still run.
            if (objAttCalculationPunchDataView.ToTable().Rows.Count > 0)
            {
                foreach (DataRow Drw in objAttCalculationPunchDataView.ToTable().Rows)
                {
                    // Each string keeps a trailing comma. For example, two punches give
                    // "08:00(in),17:00(out),".
                    strPunchDirections = strPunchDirections + Drw["AttDirection"].ToString() + ",";
                    strPunchRecords = strPunchRecords + Convert.ToDateTime(Drw["LogDate"]).ToString("HH:mm") + "(" + Drw["AttDirection"].ToString() + "),";
                    strPunchDeviceName = strPunchDeviceName + Drw["DeviceSName"].ToString() + ",";
                    // The report string tags punches from DeviceId 5 with ME and from DeviceId 2
                    // with OD. For example, a 09:15 in punch from device 5 is written as
                    // "09:15(in)ME,".
                    strReportPunchRecords = strReportPunchRecords + Convert.ToDateTime(Drw["LogDate"]).ToString("HH:mm") + "(" + Drw["AttDirection"].ToString() + ")" + ((Drw["DeviceId"].ToString() == "5") ? "ME" : ((Drw["DeviceId"].ToString() == "2")) ? "OD" : "") + ",";
                }
                // These strings are built before close punches are dropped below, so they still
                // list punches that the in and out times will ignore.
                objAttBel.PunchRecords = strPunchRecords;
                objAttBel.PunchDirections = strPunchDirections;
                objAttBel.PunchDevicesName = strPunchDeviceName;
                objAttBel.ReportPunchRecords = strReportPunchRecords;

                // ToTable is called again on every pass, so indexes always refer to the rows still
                // current after earlier deletions. The view has no sort, so it keeps the time
                // order of Local_DeviceLogsDetails.
                for (int i = 1; i < objAttCalculationPunchDataView.ToTable().Rows.Count; i++)
                {
                    // The difference is measured in minutes because DateInterval.Minute is passed,
                    // whatever the variable name suggests.
                    double totalSeconds = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView.ToTable().Rows[i - 1]["LogDate"].ToString(), objAttCalculationPunchDataView.ToTable().Rows[i]["LogDate"].ToString());
                    // A punch is dropped when the gap to the punch before it is no more than the
                    // master setting. For example, with a setting of 2, punches at 08:00, 08:01
                    // and 08:05 lose the 08:01 punch; 08:05 is then compared with 08:00, gives 5,
                    // and is kept.
                    if (App_MasterSettings_MinDiffBetweenTwoPunch >= totalSeconds)
                    {
                        objAttCalculationPunchDataView.Delete(i);
                        // Stepping back keeps the same index, so the surviving earlier punch is
                        // compared with the punch that has moved into this position.
                        i--;
                    }
                }
                // Runs only when punches exist, and only after close duplicates have been removed
                // from the view.
                GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(objAttBel);
            }



            // A shift already marked "P" keeps its status. Every other shift gets a status from
            // its work duration.
            if (objAttBel.MultiShift1StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift1(objAttBel); }
            if (objAttBel.MultiShift2StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift2(objAttBel); }
            if (objAttBel.MultiShift3StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift3(objAttBel); }
            if (objAttBel.MultiShift4StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift4(objAttBel); }
            if (objAttBel.MultiShift5StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift5(objAttBel); }
            if (objAttBel.MultiShift6StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift6(objAttBel); }
            if (objAttBel.MultiShift7StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift7(objAttBel); }
            if (objAttBel.MultiShift8StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift8(objAttBel); }
            if (objAttBel.MultiShift9StatusCode != "P") { SetStatusAccordingEmployeeWorkDurationForShift9(objAttBel); }


            // Saves the record for every active employee-day, including days with no punches.
            AddEditEmployeeMultiAttendanceLogs(objAttBel);
         
        }


 
    }
}
