/*
 * Works out the shift and the in/out summary for one employee's attendance day. It reads punches
 * already loaded into objAttCalculationPunchDataView and writes results into the shared
 * App_Shift_* fields of this partial class and into the AttendanceLogs object passed in.
 * GetEmployeeAutoShiftOnWeeklyOff_Holiday picks the shift whose begin time lies nearest the first
 * punch and loads its settings, and isAttPartialDay can then replace the loaded begin and end
 * times with partial-day times. GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId fills in and out
 * times and device ids, and for a lone in punch may add a generated out punch. Both later methods
 * read App_Shift_* values, so the shift must be loaded before they run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        private void GetEmployeeAutoShiftOnWeeklyOff_Holiday(AttendanceLogs objAttendanceLogs)
        {
            // With no punches nothing is chosen, and the App_Shift_* fields keep whatever values
            // they already held.
            if (objAttCalculationPunchDataView.Count > 0 )
            {
                List<double> val = new List<double>();
                double min = 0;
                // Only the first row of the view is used, so the view's sort order decides which
                // punch anchors the choice.
                string PunchTime = objAttCalculationPunchDataView.ToTable().Rows[0]["LogDate"].ToString();
                string ShiftTime;
                double intervalTime;
                // Each shift's begin time is placed on the attendance date and its distance in
                // minutes from the punch is stored at the same index as its shift row, so a list
                // index maps straight back to Global_ShiftDetails.Rows.
                foreach (DataRow row in Global_ShiftDetails.Rows)
                {
                    ShiftTime = objAttendanceLogs.AttendanceDate + " " + row["BeginTime"];
                    intervalTime = CommonFunction.DateDiff(DateInterval.Minute, PunchTime, ShiftTime);
                    val.Add(Math.Abs(intervalTime));
                }
               
                    // Example: a punch at 09:10 against shifts beginning 08:00 and 09:30 gives
                    // distances 70 and 20, so the second shift is picked; on a tie IndexOf returns
                    // the earlier row. The shift table needs at least one row, since Min throws on
                    // an empty list.
                    min = val.Min();

                    // Returns index of minimum element
                    int minindex = val.IndexOf(min);
                    DataRow objShift = Global_ShiftDetails.Rows[minindex];

                    App_Shift_ShiftId = Convert.ToInt32( objShift["ShiftId"]);
                    // Every time column is joined to the attendance date as text and then parsed,
                    // so all of these DateTimes fall on the attendance date, even an end time that
                    // is earlier than the begin time.
                    App_Shift_BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShift["BeginTime"].ToString());
                    App_Shift_EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShift["EndTime"].ToString());
                    App_Shift_Break1 = Convert.ToBoolean(objShift["Break1"]);
                    App_Shift_Break2 = Convert.ToBoolean(objShift["Break2"]);
                    App_Shift_Break1BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShift["Break1BeginTime"].ToString());
                    App_Shift_Break1EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShift["Break1EndTime"].ToString());
                    App_Shift_Break2BeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShift["Break2BeginTime"].ToString());
                    App_Shift_Break2EndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShift["Break2EndTime"].ToString());
                    App_Shift_IsGraceTimeApplicable = Convert.ToBoolean(objShift["IsGraceTimeApplicable"]);
                    App_Shift_GraceTime = Convert.ToInt32(objShift["GraceTime"]);
                    App_Shift_ShiftDuration = Convert.ToInt32(objShift["ShiftDuration"]);
                    App_Shift_Break1Duration = Convert.ToInt32(objShift["Break1Duration"]);
                    App_Shift_Break2Duration = Convert.ToInt32(objShift["Break2Duration"]);
                    App_Shift_PunchBeginDuration = Convert.ToInt32(objShift["PunchBeginDuration"]);
                    App_Shift_PunchEndDuration = Convert.ToInt32(objShift["PunchEndDuration"]);
                    App_Shift_IsPunchBeginDuration = Convert.ToBoolean(objShift["IsPunchBeginDuration"]);
                    App_Shift_IsPunchEndDuration = Convert.ToBoolean(objShift["IsPunchEndDuration"]);
                    App_Shift_IsPartialDayApplicable = Convert.ToBoolean(objShift["IsPartialDayApplicable"]);
                    App_Shift_PartialDay = Convert.ToString(objShift["PartialDay"]);
                    App_Shift_PartialDayBeginTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShift["PartialDayBeginTime"]);
                    App_Shift_PartialDayEndTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShift["PartialDayEndTime"]);
                    // The chosen shift is written back to the log as well as to the shared fields.
                    objAttendanceLogs.ShiftId = App_Shift_ShiftId;

                    App_Shift_HalfDayDays = Convert.ToString(objShift["HalfDayDays"]);

                    App_Shift_IsMarkHalfDayTime = Convert.ToBoolean(objShift["IsMarkHalfDayTime"]);
                    App_Shift_MarkHalfDayTime = Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objShift["MarkHalfDayTime"].ToString());
                    
            }
        }
      
        public void isAttPartialDay(AttendanceLogs objAttendanceLogs)
        {
            if (App_Shift_IsPartialDayApplicable)
            {
                DateTime dt = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);
                // DayOfWeek.ToString() yields the English day name, so App_Shift_PartialDay must
                // hold that exact spelling, and HalfDayDays must also contain whatever
                // GetDateForWeekDay returns for this date.
                if (dt.DayOfWeek.ToString() == App_Shift_PartialDay && App_Shift_HalfDayDays.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
                {
                    App_Shift_IsPartialDay = true;
                    // The shift's begin and end are replaced by the partial-day times and the
                    // duration is recomputed from them, so later calculations work on the shorter
                    // day.
                    App_Shift_BeginTime = App_Shift_PartialDayBeginTime;
                    App_Shift_EndTime = App_Shift_PartialDayEndTime;
                    App_Shift_ShiftDuration = Convert.ToInt32(CommonFunction.DateDiff(DateInterval.Minute,App_Shift_BeginTime, App_Shift_EndTime));
                    objAttendanceLogs.IsPartialDay = 1;
                    // Returning here stops the second partial-day rule from being checked once the
                    // first one has matched.
                    return;
                }
            }
            if (App_Shift_IsPartialDay2Applicable)
            {
                DateTime dt = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);
                //Second Partial Day
                if (dt.DayOfWeek.ToString() == App_Shift_PartialDay2 && App_Shift_HalfDay2Days.Contains(GetDateForWeekDay(Convert.ToDateTime(objAttendanceLogs.AttendanceDate))))
                {
                    // A match on the second rule sets the same flag, times, duration and log
                    // marker as the first rule.
                    App_Shift_IsPartialDay = true;
                    App_Shift_BeginTime = App_Shift_PartialDayBeginTime;
                    App_Shift_EndTime = App_Shift_PartialDayEndTime;
                    App_Shift_ShiftDuration = Convert.ToInt32(CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime));
                    objAttendanceLogs.IsPartialDay = 1;
                }
            }
        }
        public void GetEmployeeIntime_OutTime_InDeviceId_OutDeviceId(AttendanceLogs objAttendanceLogs)
        {
            if (objAttCalculationPunchDataView.Count > 0)
            {
                // Punches are walked in view order, and the loop stops at the first usable one. An
                // in or blank-direction punch sets the in time; when SetMissedPunchStatus is on,
                // an out punch met before any in punch sets the out time instead and leaves the in
                // time unset.
                foreach (DataRowView row in objAttCalculationPunchDataView)
                {
                    // The "in" test does not trim but the blank test does, so the direction text
                    // must equal "in" exactly.
                    if (row["AttDirection"].ToString() == "in"  || row["AttDirection"].ToString().Trim() == "")
                    {
                        objAttendanceLogs.InTime = Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss");
                        objAttendanceLogs.InDeviceId = Convert.ToInt32(row["DeviceId"]);
                        break;
                    }
                    else if (App_Category_SetMissedPunchStatus && row["AttDirection"].ToString() == "out")
                    {
                        objAttendanceLogs.OutTime = Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss");
                        objAttendanceLogs.OutDeviceId = Convert.ToInt32(row["DeviceId"]);
                        break;
                    }
                }
            }

            // With two or more punches, the last punch in the view becomes the out time whatever
            // its direction.
            if (objAttCalculationPunchDataView.Count > 1)
            {
                int count = objAttCalculationPunchDataView.Count;
                objAttendanceLogs.OutTime = Convert.ToDateTime(objAttCalculationPunchDataView[count -1]["LogDate"]).ToString("HH:mm:ss");
                objAttendanceLogs.OutDeviceId = Convert.ToInt32(objAttCalculationPunchDataView[count - 1]["DeviceId"]);
                // When first and last punch are not to be used, the out time comes from the last
                // punch marked "out"; the loop does not break, so a later out punch replaces an
                // earlier one. If no out punch exists, OutTime stays empty while OutDeviceId keeps
                // the last punch's device.
                if (App_Category_IsConsiderFirstAndLastPunch == false)
                {
                    objAttendanceLogs.OutTime = "";
                    foreach (DataRowView row in objAttCalculationPunchDataView)
                    {
                        if (row["AttDirection"].ToString() == "out")
                        {
                            objAttendanceLogs.OutTime = Convert.ToDateTime(row["LogDate"]).ToString("HH:mm:ss");
                            objAttendanceLogs.OutDeviceId = Convert.ToInt32(row["DeviceId"]);
                        }
                    }
                }
            }
            // The single-punch rules run only for an in or blank punch, and the action is picked
            // by exact comparison with the App_Category_ForSinglePunch text.
            if (objAttCalculationPunchDataView.Count == 1)
            {
                if (objAttCalculationPunchDataView[0]["AttDirection"].ToString() == "in" || objAttCalculationPunchDataView[0]["AttDirection"].ToString().Trim() == "")
                {
                    
                        DateTime dtOuttime = default(DateTime);
                        if (App_Category_ForSinglePunch == "In punch + 1 mins")
                        {
                            // Example: an in punch at 09:00:00 gives a generated out punch at
                            // 09:01:00.
                            dtOuttime = Convert.ToDateTime(objAttCalculationPunchDataView[0]["LogDate"]).AddMinutes(1);

                            // The generated punch is filled by column position, so the order of
                            // values must match the column order of the underlying table. It is
                            // also appended to AttCalculationPunch so the view and the punch list
                            // stay in step.
                            DataRowView row = (DataRowView)objAttCalculationPunchDataView.AddNew();
                            row.BeginEdit();
                            row[0] = 1;
                            row[1] = DateTime.Now;
                            row[2] = objEmployeeDataRow["EmployeeCodeInDevice"].ToString();
                            row[3] = dtOuttime;
                            row[4] = "out";
                            row[5] = "out";
                            row[6] = "out";
                            row[7] = "0";
                            row[8] = "0";
                            row[9] = "System Entry";
                            row[10] = 4;
                            row[11] = "";
                            row.EndEdit();
                            objAttendanceLogs.AttCalculationPunch.Add(dtOuttime);

                            // The out time is tagged "(SE)", matching the "System Entry" value
                            // written into the row, and the punch record text gets the same time
                            // tagged as out.
                            objAttendanceLogs.OutTime = dtOuttime.ToString("HH:mm:ss") + "(SE)";
                            objAttendanceLogs.OutDeviceId = 4;
                            objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords + dtOuttime.ToString("HH:mm:ss") + "(out)";
                        }
                        else if (App_Category_ForSinglePunch == "Shift End Time")
                        {
                            // The shift end time loaded earlier is used here, so the shift and any
                            // partial-day override must already be applied.
                            dtOuttime = App_Shift_EndTime;


                            DataRowView row = (DataRowView)objAttCalculationPunchDataView.AddNew();
                            row.BeginEdit();
                            row[0] = 1;
                            row[1] = DateTime.Now;
                            row[2] = objEmployeeDataRow["EmployeeCodeInDevice"].ToString();
                            row[3] = dtOuttime;
                            row[4] = "out";
                            row[5] = "out";
                            row[6] = "out";
                            row[7] = "0";
                            row[8] = "0";
                            row[9] = "System Entry";
                            row[10] = 4;
                            row[11] = "";
                            row.EndEdit();
                            objAttendanceLogs.AttCalculationPunch.Add(dtOuttime);

                            objAttendanceLogs.OutTime = dtOuttime.ToString("HH:mm:ss") + "(SE)";
                            objAttendanceLogs.OutDeviceId = 4;
                            objAttendanceLogs.PunchRecords = objAttendanceLogs.PunchRecords + dtOuttime.ToString("HH:mm:ss") + "(out)";
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Absent")
                        {
                            // Only the out time is set to "00:00"; the in time and the punches are
                            // left as they are.
                            objAttendanceLogs.OutTime = "00:00";
                        }
                        else if (App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            // Lateness is computed only on an ordinary working day, with no leave,
                            // weekly off, comp off, restricted holiday or holiday flag set.
                            if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday))
                            {
                                if (objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime)
                                {
                                    double timediff = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
                                    // A difference under the grace time counts as zero, while one
                                    // equal to it is kept. Example: with a 09:00 begin and a grace
                                    // of 10, a punch at 09:07 gives LateBy 0 and a punch at 09:15
                                    // gives 15.
                                    if (timediff < App_Category_GraceTimeForLateComing)
                                    {
                                        timediff = 0;
                                    }
                                    objAttendanceLogs.LateBy = Convert.ToInt32(timediff);
                                }
                            }
                            objAttendanceLogs.OutTime = "00:00";
                        }
                        else if (App_Category_ForSinglePunch == "No Shift +Absent")
                        {
                            // On an ordinary working day the single punch is discarded: in and out
                            // times become "00:00", the shift and device ids are set to 3, and the
                            // punch list is replaced with an empty one. On other days nothing
                            // changes.
                            if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday))
                            {
                                objAttendanceLogs.OutTime = "00:00";
                                objAttendanceLogs.InTime = "00:00";
                                objAttendanceLogs.ShiftId = 3;
                                objAttendanceLogs.InDeviceId = 3;
                                objAttendanceLogs.OutDeviceId = 3;
                                objAttendanceLogs.AttCalculationPunch = new List<DateTime>();
                            }
                        }
                    
              
                }
            }
        }
    }
}
