/*
 * Fills one AttendanceLogs record for the current employee and day from the punch rows in
 * objAttCalculationPunchDataView and from the shared App_Shift_ and App_Category_ fields. The
 * shift loader picks the configured shift whose begin time is nearest the first punch and copies
 * its settings into those shared fields. isAttPartialDay can then replace the begin time, end time
 * and duration with partial-day values. The in/out method reads the view to set in/out times and
 * devices, and for a lone punch it may add a system "out" row. The later steps read App_Shift_
 * values, so those fields must be filled before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralroNor;
using System.Data;
using System.Data.SqlClient;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Measures the gap in minutes between the first punch and each shift's begin time on the
        /// attendance date, then loads the closest shift. For example, a first punch at 08:50
        /// against shifts beginning 09:00 and 14:00 gives gaps of 10 and 310, so the 09:00 shift is
        /// chosen. Global_ShiftDetails must hold at least one row, because Min has nothing to
        /// return on an empty list.
        /// </summary>
        void GetEmployeeAutoShiftOnWeeklyOff_Holiday(AttendanceLogs objAttendanceLogs)
        {
            if (objAttCalculationPunchDataView.Count > 0)
            {
                List<double> AutoShiftTime = new List<double>();
                double AutoShiftdiffTime = 0.0;
                // The reference punch is row 0 in the view's current order, so the view's sort
                // decides which punch is used.
                String AttInTime = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();

                foreach (DataRow row in Global_ShiftDetails.Rows)
                {
                    String AttendanceDate = objAttendanceLogs.AttendanceDate + " " + row["BeginTime"];
                    double DiffTime = CommonFunction.DateDiff(DateInterval.Minute, AttInTime, AttendanceDate);
                    
                    // Math.Abs gives a shift that starts just after the punch the same weight as
                    // one that started just before it.
                    AutoShiftTime.Add(Math.Abs(DiffTime));
                }

                AutoShiftdiffTime = AutoShiftTime.Min();

                // On a tie, IndexOf returns the first row in Global_ShiftDetails with that gap, so
                // table order breaks ties.
                int Index = AutoShiftTime.IndexOf(AutoShiftdiffTime); // To extract the location of Minimum Time difference..
                {
                    DataRow dr = Global_ShiftDetails.Rows[Index];

                    App_Shift_ShiftId = Convert.ToInt16(dr["ShiftId"]);

                    // Every shift, break, partial-day and half-day time is a time of day placed on
                    // the attendance date, so all of them share that date.
                    App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["BeginTime"].ToString());
                    App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["EndTime"].ToString());
                    App_Shift_Break1 = Convert.ToBoolean(dr["Break1"]);
                    App_Shift_Break2 = Convert.ToBoolean(dr["Break2"]);
                    App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break1BeginTime"].ToString());
                    App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break1EndTime"].ToString());
                    App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break2BeginTime"].ToString());
                    App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["Break2EndTime"].ToString());
                    App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(dr["IsGraceTimeApplicable"]);
                    App_Shift_GraceTime = Convert.ToInt16(dr["GraceTime"]);
                    App_Shift_ShiftDuration = Convert.ToInt16(dr["ShiftDuration"]);
                    App_Shift_Break1Duration = Convert.ToInt16(dr["Break1Duration"]);
                    App_Shift_Break2Duration = Convert.ToInt16(dr["Break2Duration"]);
                    App_Shift_PunchBeginDuration = Convert.ToInt16(dr["PunchBeginDuration"]);
                    App_Shift_PunchEndDuration = Convert.ToInt16(dr["PunchEndDuration"]);
                    App_Shift_IsPunchBeginDuration = Convert.ToBoolean(dr["IsPunchBeginDuration"]);
                    App_Shift_IsPunchEndDuration = Convert.ToBoolean(dr["IsPunchEndDuration"]);
                    App_Shift_IsPartialDayApplicable = Convert.ToBoolean(dr["IsPartialDayApplicable"]);
                    App_Shift_PartialDay = Convert.ToString(dr["PartialDay"]);
                    App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["PartialDayBeginTime"]);
                    App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["PartialDayEndTime"]);

                    // The log keeps the id of the shift that was chosen, not one assigned
                    // beforehand.
                    objAttendanceLogs.ShiftId = App_Shift_ShiftId;

                    App_Shift_HalfDayDays = Convert.ToString(dr["HalfDayDays"]);
                    App_Shift_IsMarkHalfDayTime = Convert.ToBoolean(dr["IsMarkHalfDayTime"]);
                    App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + dr["MarkHalfDayTime"].ToString());
                }
            }
        }

        /// <summary>
        /// Checks two partial-day rules in turn. The first rule that matches returns at once, so
        /// the second rule is checked only when the first does not apply. A rule matches when the
        /// weekday name from DayOfWeek (for example "Saturday") equals the configured name and the
        /// HalfDayDays text contains the value from GetDateForWeekDay.
        /// </summary>
        public void isAttPartialDay( AttendanceLogs objAttendanceLogs)
        {
            if (App_Shift_IsPartialDayApplicable == true)
            {
                DateTime day = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);

                if (day.DayOfWeek.ToString() == App_Shift_PartialDay && App_Shift_HalfDayDays.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
                {
                    App_Shift_IsPartialDay = true;

                    App_Shift_BeginTime = App_Shift_PartialDayBeginTime;
                    App_Shift_EndTime = App_Shift_PartialDayEndTime;
                    // The duration is recomputed in minutes from the new times. For example, 09:00
                    // to 13:00 gives 240.
                    App_Shift_ShiftDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));

                    objAttendanceLogs.IsPartialDay = 1;
                    return;
                }
            }
            if (App_Shift_IsPartialDay2Applicable == true)
            {
                DateTime day = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);

                if (day.DayOfWeek.ToString() == App_Shift_PartialDay2 && App_Shift_HalfDay2Days.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
                {
                    App_Shift_IsPartialDay = true;

                    App_Shift_BeginTime = App_Shift_PartialDayBeginTime;
                    App_Shift_EndTime = App_Shift_PartialDayEndTime;
                    App_Shift_ShiftDuration = Convert.ToInt16(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));

                    objAttendanceLogs.IsPartialDay = 1;
                }
            }
        }

        /// <summary>
        /// Sets InTime from the first punch marked "in" or with a blank direction. If no punch
        /// qualifies, InTime is left unchanged.
        /// </summary>
        public void GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(AttendanceLogs objAttendanceLogs)
        {
            if (objAttCalculationPunchDataView.Count > 0)
            {
                foreach (DataRowView dr in objAttCalculationPunchDataView)
                {
                    if ((dr["AttDirection"].ToString() == "in") || (dr["AttDirection"].ToString().Trim() == ""))
                    {
                        objAttendanceLogs.InTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss");
                        objAttendanceLogs.InDeviceId = Convert.ToInt16(dr["DeviceId"]);

                        break;
                    }
                }

            }

            // With two or more punches, the last row in view order is taken as the out punch by
            // default.
            if (objAttCalculationPunchDataView.Count > 1)
            {
                int count = objAttCalculationPunchDataView.Count;
                objAttendanceLogs.OutTime = Convert.ToDateTime(objAttCalculationPunchDataView[count - 1]["LogDate"]).ToString("HH:mm:ss");
                objAttendanceLogs.OutDeviceId = Convert.ToInt16(objAttCalculationPunchDataView[count - 1]["DeviceId"]);

                // When the category does not treat the first and last punch as in and out, OutTime
                // becomes the last punch marked "out". The loop has no break, so a later match
                // overwrites an earlier one. If there is no "out" punch, OutTime stays "" while
                // OutDeviceId keeps the last row's device.
                if (App_Category_IsConsiderFirstAndLastPunch == false)
                {
                    objAttendanceLogs.OutTime = "";
                    foreach (DataRowView dr in objAttCalculationPunchDataView)
                    {
                        if ((dr["AttDirection"].ToString() == "out"))
                        {
                            objAttendanceLogs.OutTime = Convert.ToDateTime(dr["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.OutDeviceId = Convert.ToInt16(dr["DeviceId"]);
                        }
                    }
                }
            }

            if (objAttCalculationPunchDataView.Count == 1)
            {
                // A lone punch is handled only when its direction is "in" or blank. A lone "out"
                // punch gets none of these treatments.
                if ((objAttCalculationPunchDataView[0]["AttDirection"].ToString() == "in") || (objAttCalculationPunchDataView[0]["AttDirection"].ToString().Trim() == ""))
                {
                DateTime AttPunch;

                if (App_Category_ForSinglePunch == "In punch + 1 mins")
                {
                    // Column 1 holds the punch time, as the new row's layout shows. For example,
                    // an in punch at 09:05 produces a system out punch at 09:06.
                    AttPunch = Convert.ToDateTime(objAttCalculationPunchDataView[0][1]).AddMinutes(1);

                    // The new row is filled by column position, so the assignments must follow the
                    // column order of the view's table. After EndEdit, later readers of the view
                    // see this synthetic out punch.
                    DataRowView NewRow = objAttCalculationPunchDataView.AddNew();

                    NewRow.BeginEdit();
                    NewRow[0] = objAttendanceLogs.EmployeeId;
                    NewRow[1] = AttPunch;
                    NewRow[2] = 4;
                    NewRow[3] = 0;
                    NewRow[4] = "System Entry";
                    NewRow[5] = "out";
                    NewRow[6] = "0";
                    NewRow[7] = "0";
                    NewRow[8] = "SE";
                    NewRow.EndEdit();

                    objAttendanceLogs.AttCalculationPunch.Add(AttPunch);
                    // The "(SE)" suffix marks the out time as system-generated, and PunchRecords
                    // also gets the added punch.
                    objAttendanceLogs.OutTime = AttPunch.ToString("HH:mm:ss") + "(SE)";
                    objAttendanceLogs.OutDeviceId = 4;

                    objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords + AttPunch.ToString("HH:mm") + "(out)";

                    return;
                }

                if (App_Category_ForSinglePunch == "Shift End Time")
                {
                    // Uses App_Shift_EndTime, which already holds the partial-day end if
                    // isAttPartialDay matched earlier.
                    AttPunch = App_Shift_EndTime;

                    DataRowView NewRow = objAttCalculationPunchDataView.AddNew();

                    NewRow.BeginEdit();
                    NewRow[0] = objAttendanceLogs.EmployeeId;
                    NewRow[1] = AttPunch;
                    NewRow[2] = 4;
                    NewRow[3] = 0;
                    NewRow[4] = "System Entry";
                    NewRow[5] = "out";
                    NewRow[6] = "0";
                    NewRow[7] = "0";
                    NewRow[8] = "SE";
                    NewRow.EndEdit();

                    objAttendanceLogs.AttCalculationPunch.Add(AttPunch);
                    objAttendanceLogs.OutTime = AttPunch.ToString("HH:mm:ss") + "(SE)";
                    objAttendanceLogs.OutDeviceId = 4;

                    objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords + AttPunch.ToString("HH:mm") + "(out)";

                    return;
                }

                // No row is added here. OutTime is set to "00:00" and left for later steps.
                if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                {
                    objAttendanceLogs.OutTime = "00:00";
                    return;
                }

                if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // LateBy is computed only on a normal working day, meaning no leave, weekly
                    // off, comp-off, restricted holiday or holiday, and only when the first punch
                    // falls after the shift begin. For example, with a 09:00 begin and a 15-minute
                    // grace, a 09:12 punch gives 12, which is under 15, so LateBy is 0; a 09:20
                    // punch gives 20. AttCalculationPunch must hold at least one entry.
                    if (!(Convert.ToBoolean(objAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objAttendanceLogs.WeeklyOff) || Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) || Convert.ToBoolean(objAttendanceLogs.Holiday)) && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime)
                    {
                        double diffspan = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
                        if (diffspan < App_Category_GraceTimeForLateComing)
                            diffspan = 0;

                        objAttendanceLogs.LateBy = Convert.ToInt16(diffspan);
                    }

                    objAttendanceLogs.OutTime = "00:00";
                    return;
                }


                }
              
              
            }
        }
    }
}
