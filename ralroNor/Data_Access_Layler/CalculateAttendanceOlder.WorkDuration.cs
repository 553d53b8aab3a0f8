/*
 * Works out one employee's daily attendance figures from that day's punches and from shift and
 * category settings held on the instance, then writes them onto the AttendanceLogs object it is
 * given. These figures are worked minutes, late and early minutes, missed-punch flags, overtime
 * and comp-off. The worked minutes come either from the first and last punch clipped to the shift,
 * or from in/out pairs parsed out of the PunchRecords text. Break deduction, grace times,
 * quarter-day leave and late-coming compensation then adjust those minutes. Overtime is chosen by
 * the category's formula text and bounded by its minimum and maximum, and weekly-off or holiday
 * work can turn into overtime or comp-off. The App_Shift_*, App_Category_*, App_MasterSettings_*
 * values, objAttCalculationPunchDataView and Local_AttendanceLogsDetailsForContinuousLate are all
 * read as already set for this day.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Expects AttCalculationPunch to hold at least one punch, because index 0 and the last
        /// index are read without a count check before the check further down.
        /// </summary>
        public void GetEmployeeWorkDuration(ralroNor.ClassObj.AttendanceLogs objAttendanceLogs)
        {
            double Work_Duration = 0;
            double InTotalDurationTimeInMinutes = 0;
            // These string forms of the shift bounds feed the string overload of DateDiff in the
            // overtime formulas, where they are compared with the LogDate text of punch rows.
            string strShiftStartTime = App_Shift_BeginTime.ToString("yyyy-MM-dd HH:mm");
            string strShiftEndTime = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");
            // Start with the raw span from first to last punch, not clipped to the shift. The
            // pairing branch below replaces it, and it later drives OtDurationCol and weekly-off
            // overtime.
            InTotalDurationTimeInMinutes = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[0], objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);

            DateTime ShiftTime_BeginTime = objAttendanceLogs.AttCalculationPunch[0];
            DateTime ShiftTime_EndTime = objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1];

            // Clip the first and last punches to the shift window so only time inside the shift
            // counts. Example: shift 09:00-18:00 with punches 08:40 and 18:30 gives 09:00-18:00,
            // which is 540 minutes.
            if (objAttendanceLogs.AttCalculationPunch[0] < App_Shift_BeginTime)
            {
                ShiftTime_BeginTime = App_Shift_BeginTime;
            }
            if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_EndTime)
            {
                ShiftTime_EndTime = App_Shift_EndTime;
            }


            Work_Duration = CommonFunction.DateDiff(DateInterval.Minute, ShiftTime_BeginTime, ShiftTime_EndTime);




            // Each break counts only when its flag is on. The sum is taken from work, shift and
            // total minutes later, and from weekly-off overtime when that option is set.
            int Shift_Break_TotalDuration = 0;

            if (App_Shift_Break1)
            {
                Shift_Break_TotalDuration += App_Shift_Break1Duration;
            }
            if (App_Shift_Break2)
            {
                Shift_Break_TotalDuration += App_Shift_Break2Duration;
            }

            int Shift_TotalDuration = 0;

            Shift_TotalDuration = App_Shift_ShiftDuration;

            double Late_By = 0;
            double Early_By = 0;
            double Diff_Punch_Time_For_Late_Com_EarlyGoing_Adjustment = 0;
            // Lateness is counted on a half-day leave (".50"), or on a plain working day with no
            // leave, off, comp-off or holiday flag, and only when the first punch is after shift
            // start. Example: shift 09:00 and first punch 09:25 gives Late_By 25.
            if (((objAttendanceLogs.LeaveStatus == ".50" && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime) ||
                    (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime)))
            {
                Late_By = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
            }

            // Early going uses the same day rules, applied to the last punch. When the last punch
            // is before shift start, the whole shift span counts as early. Example: shift
            // 09:00-18:00 with last punch 17:30 gives 30, and with last punch 08:50 gives 540.
            if (((objAttendanceLogs.LeaveStatus == ".50" && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime) ||
                    (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime)))
            {
                if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_BeginTime)
                {
                    Early_By = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1], App_Shift_EndTime);
                }
                else
                {
                    Early_By = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime);
                }
            }
            // When the category does not use first and last punch only, worked time is rebuilt
            // from in/out pairs in PunchRecords. This text is comma-separated, with entries ending
            // in "(in)" or "(out)".
            if (!App_Category_IsConsiderFirstAndLastPunch)
            {

                Work_Duration = 0;
                List<DateTime> Shift_Start_End_DatetimeList = new List<DateTime>();
                // This copy is consumed from the front as pairs are found, so each pass of the
                // scan sees only the entries not yet paired.
                string Remaining_Punch_Records = objAttendanceLogs.PunchRecords;
                DateTime PrevDateTime = DateTime.MinValue;
                DateTime PrevDateTime_Out = DateTime.MinValue;
                // Find the first "out" entry, then walk back to the nearest earlier "in" entry. An
                // "out" with no earlier "in" is passed over.
                for (int i = 0; i < Remaining_Punch_Records.Split(',').Length; i++)
                {
                    if (Remaining_Punch_Records.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int k = i; k >= 0; k--)
                        {
                            if (Remaining_Punch_Records.Split(',')[k].ToString().Contains("in"))
                            {
                                string Shift_Time_InPunch = Remaining_Punch_Records.Split(',')[k].ToString().Replace("(in)", "").Replace("(out)", "");
                                string Shift_Time_OutPunch = Remaining_Punch_Records.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                // Both punch times are placed on the attendance date, and the
                                // checks below roll them to the next day for overnight work.
                                DateTime ShiftDateTime = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + Shift_Time_InPunch);
                                DateTime ShiftDateTime_Out = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + Shift_Time_OutPunch);
                                // An in or out earlier than the previous pair's is taken as past
                                // midnight. Example: a previous in at 22:00 and this in at 01:00
                                // moves this in to the next day.
                                if (PrevDateTime > ShiftDateTime)
                                {
                                    ShiftDateTime = ShiftDateTime.AddDays(1);
                                }
                                if (PrevDateTime_Out > ShiftDateTime_Out)
                                {
                                    ShiftDateTime_Out = ShiftDateTime_Out.AddDays(1);
                                }
                                if (ShiftDateTime > ShiftDateTime_Out)
                                {
                                    ShiftDateTime_Out = ShiftDateTime_Out.AddDays(1);
                                }
                                // Pull a pair that straddles shift start or shift end back to the
                                // shift bound, so only in-shift minutes count.
                                if (ShiftDateTime < App_Shift_BeginTime && ShiftDateTime_Out > App_Shift_BeginTime)
                                {
                                    ShiftDateTime = App_Shift_BeginTime;
                                }
                                if (ShiftDateTime < App_Shift_EndTime && ShiftDateTime_Out > App_Shift_EndTime)
                                {
                                    ShiftDateTime_Out = App_Shift_EndTime;
                                }
                                if (ShiftDateTime > ShiftDateTime_Out)
                                {
                                    ShiftDateTime_Out = ShiftDateTime_Out.AddDays(1);
                                }
                                if (ShiftDateTime > ShiftDateTime_Out)
                                {
                                    ShiftDateTime_Out = ShiftDateTime_Out.AddDays(1);
                                }

                                // Drop the text up to and including the matched in entry, then up
                                // to the matched out entry. The scan then restarts on what is
                                // left. That text begins with a comma, so skipping its empty first
                                // element when the loop steps i to 1 loses no punch.
                                Remaining_Punch_Records = Remaining_Punch_Records.Remove(0, Remaining_Punch_Records.IndexOf(Shift_Time_InPunch + "(in)") + (Shift_Time_InPunch + "(in)").Length);
                                Remaining_Punch_Records = Remaining_Punch_Records.Remove(0, Remaining_Punch_Records.IndexOf(Shift_Time_OutPunch + "(out)") + (Shift_Time_OutPunch + "(out)").Length);


                                // A pair whose in falls outside the shift is dropped. Its text is
                                // already consumed, so the scan still moves on, but PrevDateTime
                                // is left as it was.
                                if (ShiftDateTime > App_Shift_EndTime || ShiftDateTime < App_Shift_BeginTime)
                                {
                                    i = 0;
                                    break;
                                }
                                if (ShiftDateTime_Out > App_Shift_EndTime)
                                {
                                    ShiftDateTime_Out = App_Shift_EndTime;
                                }
                                PrevDateTime = ShiftDateTime;
                                PrevDateTime_Out = ShiftDateTime_Out;

                                Shift_Start_End_DatetimeList.Add(ShiftDateTime);
                                Shift_Start_End_DatetimeList.Add(ShiftDateTime_Out);

                                i = 0;
                                break;
                            }
                        }

                    }
                }





                // The list holds in/out times in alternating order, so each odd index closes a
                // pair. Example: 09:00-13:00 and 14:00-18:00 give 240 + 240 = 480.
                for (int i = 1; i < Shift_Start_End_DatetimeList.Count; i += 2)
                {
                    Work_Duration += CommonFunction.DateDiff(DateInterval.Minute, Shift_Start_End_DatetimeList[i - 1], Shift_Start_End_DatetimeList[i]);

                }

                // A second pass pairs the same records with no clipping to the shift and no
                // previous-pair day roll. Only an out that is earlier than its own in moves to the
                // next day. The result is the total time in pairs used for overtime.
                InTotalDurationTimeInMinutes = 0;
                Shift_Start_End_DatetimeList = new List<DateTime>();
                Remaining_Punch_Records = objAttendanceLogs.PunchRecords;

                for (int i = 0; i < Remaining_Punch_Records.Split(',').Length; i++)
                {
                    if (Remaining_Punch_Records.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int k = i; k >= 0; k--)
                        {
                            if (Remaining_Punch_Records.Split(',')[k].ToString().Contains("in"))
                            {
                                string Shift_Time_InPunch = Remaining_Punch_Records.Split(',')[k].ToString().Replace("(in)", "").Replace("(out)", "");
                                string Shift_Time_OutPunch = Remaining_Punch_Records.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                Remaining_Punch_Records = Remaining_Punch_Records.Remove(0, Remaining_Punch_Records.IndexOf(Shift_Time_InPunch + "(in)") + (Shift_Time_InPunch + "(in)").Length);
                                Remaining_Punch_Records = Remaining_Punch_Records.Remove(0, Remaining_Punch_Records.IndexOf(Shift_Time_OutPunch + "(out)") + (Shift_Time_OutPunch + "(out)").Length);
                                DateTime ShiftDateTime = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + Shift_Time_InPunch);
                                DateTime ShiftDateTime_Out = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + Shift_Time_OutPunch);
                                if (ShiftDateTime > ShiftDateTime_Out)
                                {
                                    ShiftDateTime_Out = ShiftDateTime_Out.AddDays(1);
                                }

                                Shift_Start_End_DatetimeList.Add(ShiftDateTime);
                                Shift_Start_End_DatetimeList.Add(ShiftDateTime_Out);
                                i = 0;
                                break;
                            }

                        }

                    }
                }
                for (int i = 1; i < Shift_Start_End_DatetimeList.Count; i += 2)
                {
                    InTotalDurationTimeInMinutes += CommonFunction.DateDiff(DateInterval.Minute, Shift_Start_End_DatetimeList[i - 1], Shift_Start_End_DatetimeList[i]);

                }



            }








            // Breaks are deducted only on shifts that are not partial-day and only when the
            // category asks for it. Example: shift 540 minutes less 60 minutes of breaks is 480.
            if ((!App_Shift_IsPartialDay) && (App_Category_IsDeductBreakHourFromWorkDuration == true))
            {
                Work_Duration = Work_Duration - Shift_Break_TotalDuration;
                Shift_TotalDuration = Shift_TotalDuration - Shift_Break_TotalDuration;
                InTotalDurationTimeInMinutes = InTotalDurationTimeInMinutes - Shift_Break_TotalDuration;
            }



            // Convert.ToInt16 of the rounded minutes, with a negative result (for example after
            // the break deduction) floored to 0.
            objAttendanceLogs.Duration = Convert.ToInt16(Math.Round(Work_Duration));
            if (objAttendanceLogs.Duration < 0)
            {
                objAttendanceLogs.Duration = 0;
            }

            // The late and early values are tested against these two variables in the checks
            // below. When the shift has its own grace time, that value replaces both.
            int GraceTimeForLateComingCoulmn = App_Category_GracetimeForEarlyGoing;
            int GraceTimeForEarlyGoingCoulmn = App_Category_GraceTimeForLateComing;

            if (App_Shift_IsGraceTimeApplicable == true)
            {
                GraceTimeForLateComingCoulmn = GraceTimeForEarlyGoingCoulmn = App_Shift_GraceTime;
            }

            // Lateness or early going under its grace limit is ignored completely, not just
            // reduced. Example: grace 10 and Late_By 8 gives 0, while Late_By 12 stays 12.
            if (Late_By < GraceTimeForEarlyGoingCoulmn)
            {
                Late_By = 0;
            }
            if (Early_By < GraceTimeForLateComingCoulmn)
            {
                Early_By = 0;
            }

            // Missed punches are read from the direction column of the punch rows. The first row
            // must be "in". The last row must be "out", and that is checked only when there are at
            // least two rows.
            if (this.objAttCalculationPunchDataView.Count > 0)
            {
                if (this.objAttCalculationPunchDataView[0]["AttDirection"].ToString() != "in")
                {
                    objAttendanceLogs.MissedInPunch = 1;
                }
            }
            if (this.objAttCalculationPunchDataView.Count > 1)
            {
                if (this.objAttCalculationPunchDataView[this.objAttCalculationPunchDataView.Count - 1]["AttDirection"].ToString() != "out")
                {
                    objAttendanceLogs.MissedOutPunch = 1;

                }
            }

            // On a quarter-day leave, the quarter-day minutes are taken from lateness, or from
            // early going only when there is no lateness. The result is floored at 0. Example:
            // Late_By 130 less a 120-minute quarter day gives 10.
            if (Late_By > 0)
            {
                if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave))
                {
                    if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.25)
                    {
                        if (Late_By > 0)
                        {
                            Late_By -= App_MasterSettings_QuarterDayLeaveDuration;
                            if (Late_By < 0)
                            {
                                Late_By = 0;
                            }
                        }
                    }
                }
            }

            else if (Early_By > 0)
            {
                if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave))
                {
                    if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.25)
                    {
                        if (Early_By > 0)
                        {
                            Early_By -= App_MasterSettings_QuarterDayLeaveDuration;
                            if (Early_By < 0)
                            {
                                Early_By = 0;
                            }
                        }
                    }
                }
            }


            // Convert.ToInt16 rounds the double values to whole minutes for the stored fields.
            objAttendanceLogs.LateBy = Convert.ToInt16(Late_By);
            objAttendanceLogs.EarlyBy = Convert.ToInt16(Early_By);






            // Positive when the last punch is after shift end, meaning the employee stayed late by
            // that many minutes. This is the amount available to offset lateness below.
            if (objAttendanceLogs.AttCalculationPunch.Count > 0)
            {
                Diff_Punch_Time_For_Late_Com_EarlyGoing_Adjustment = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);
            }
            int Month = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Month;
            if (App_MasterSettings_AttendanceLockOn > Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Day)
            {
                Month = Month - 1;
            }



            // Late-coming compensation: lateness is reduced by the minutes stayed after shift end.
            // This is allowed only while fewer than the allowed number of days already carry an
            // adjustment, counting from the first of the previous day's month up to the previous
            // day. Example: LateBy 20 with 15 minutes stayed gives LateBy 5 and an adjustment of
            // 15.
            if (Convert.ToBoolean(App_Category_IsAdjustLateComWithEarly) == true)
            {
                if ((App_Category_AdjustLateComWithEarlyDays > 0) && (objAttendanceLogs.LateBy > 0) && (Diff_Punch_Time_For_Late_Com_EarlyGoing_Adjustment > 0))
                {
                    DateTime LastDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1);
                    string fromdate = LastDate.Year + "-" + LastDate.Month + "-01";
                    DataRow[] rows = this.Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + fromdate + "' and AttendanceDate<='" + LastDate.ToString("yyyy-MM-dd") + "' and LateComEarlygoingAdjustment>0", "AttendanceDate desc", DataViewRowState.CurrentRows);

                    if (rows.Length < App_Category_AdjustLateComWithEarlyDays)
                    {
                        if (objAttendanceLogs.LateBy > Diff_Punch_Time_For_Late_Com_EarlyGoing_Adjustment)
                        {
                            objAttendanceLogs.LateBy = Convert.ToInt16(objAttendanceLogs.LateBy - Diff_Punch_Time_For_Late_Com_EarlyGoing_Adjustment);
                        }
                        else
                        {
                            objAttendanceLogs.LateBy = 0;
                        }
                        objAttendanceLogs.LateComEarlygoingAdjustment = Convert.ToInt16(Diff_Punch_Time_For_Late_Com_EarlyGoing_Adjustment);
                    }
                }

            }


            // Total paired or first-to-last minutes less the shift length, which already has
            // breaks deducted when that applies. Example: 600 less 480 gives 120. OverTimeE is
            // stored only when the result is positive.
            int OtDurationCol = Convert.ToInt16(InTotalDurationTimeInMinutes) - Shift_TotalDuration;
            if (OtDurationCol > 0)
            {
                objAttendanceLogs.OverTimeE = OtDurationCol;
            }
            // The formula is matched on exact text, and each branch below computes OverTime its
            // own way. A formula that matches no branch leaves OverTime as it was.
            string OTFormula = App_Category_OTFormula;

            if (OTFormula == " OT Not Applicable")
            {
                objAttendanceLogs.OverTime = 0;
            }
            else if (((this.objAttCalculationPunchDataView.Count > 1) && (OTFormula == "Out Punch - Shift End Time")))
            {
                double OTPunchMinutes = 0;
                // Overtime is the last punch row's time past shift end. A result of zero or less
                // leaves OverTime untouched.
                OTPunchMinutes = CommonFunction.DateDiff(DateInterval.Minute, strShiftEndTime, this.objAttCalculationPunchDataView[this.objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                if (OTPunchMinutes > 0)
                {
                    objAttendanceLogs.OverTime = Convert.ToInt16(OTPunchMinutes);
                }

                // In pairing mode, the last "out" entry in the records is used instead. The
                // reverse scan stops at the first "out" it meets whether or not that entry gives
                // positive minutes.
                if (App_Category_IsConsiderFirstAndLastPunch == false)
                {
                    string[] Reversed_Punch_Records = (objAttendanceLogs.PunchRecords).Split(',').Reverse().ToArray();
                    foreach (var item in Reversed_Punch_Records)
                    {
                        if (item.Contains("out"))
                        {
                            string OutPunch = item.Replace("(out)", "");
                            string OutPunchDateTime = objAttendanceLogs.AttendanceDate + " " + OutPunch;
                            OTPunchMinutes = CommonFunction.DateDiff(DateInterval.Minute, strShiftEndTime, OutPunchDateTime);
                            if (OTPunchMinutes > 0)
                            {
                                objAttendanceLogs.OverTime = Convert.ToInt16(OTPunchMinutes);
                            }
                            else
                            {
                                break;
                            }

                            break;
                        }
                    }


                }
            }
            else if (OTFormula == "Total Duration - Shift Hours")
            {
                objAttendanceLogs.OverTime = OtDurationCol;
            }
            else if (((App_Category_IsConsiderFirstAndLastPunch == false) && (this.objAttCalculationPunchDataView.Count > 1)) && (OTFormula == "Early Coming + Late Going"))
            {


                // Pairing mode adds the paired time before shift start to the paired time after
                // shift end. Unlike the work-duration scan, the records are not consumed here, so
                // each "out" pairs with its nearest earlier "in".
                double InTotalDurationTimeInMinutesForEarlyComing = 0;
                double InTotalDurationTimeInMinutesForLateGoing = 0;
                List<DateTime> Shift_Start_End_DatetimeList_Early = new List<DateTime>();
                List<DateTime> Shift_Start_End_DatetimeList_Late = new List<DateTime>();
                for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int k = i; k >= 0; k--)
                        {
                            if (objAttendanceLogs.PunchRecords.Split(',')[k].ToString().Contains("in"))
                            {
                                string Shift_Time_InPunch = objAttendanceLogs.PunchRecords.Split(',')[k].ToString().Replace("(in)", "").Replace("(out)", "");
                                string Shift_Time_OutPunch = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");
                                DateTime ShiftDateTime = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + Shift_Time_InPunch);
                                DateTime ShiftDateTime_Out = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + Shift_Time_OutPunch);

                                // For early coming, the out is clipped to shift start, and a pair
                                // whose in is after shift start is skipped. Example: 07:30-10:00
                                // with a 09:00 start counts 90.
                                if (ShiftDateTime_Out > App_Shift_BeginTime)
                                {
                                    ShiftDateTime_Out = App_Shift_BeginTime;
                                }
                                if (ShiftDateTime > App_Shift_BeginTime)
                                {
                                    break;
                                }
                                Shift_Start_End_DatetimeList_Early.Add(ShiftDateTime);
                                Shift_Start_End_DatetimeList_Early.Add(ShiftDateTime_Out);

                                break;
                            }
                        }

                    }
                }
                for (int i = 1; i < Shift_Start_End_DatetimeList_Early.Count; i += 2)
                {
                    InTotalDurationTimeInMinutesForEarlyComing += CommonFunction.DateDiff(DateInterval.Minute, Shift_Start_End_DatetimeList_Early[i - 1], Shift_Start_End_DatetimeList_Early[i]);

                }

                for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                {
                    if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int k = i; k >= 0; k--)
                        {
                            if (objAttendanceLogs.PunchRecords.Split(',')[k].ToString().Contains("in"))
                            {
                                string Shift_Time_InPunch = objAttendanceLogs.PunchRecords.Split(',')[k].ToString().Replace("(in)", "").Replace("(out)", "");
                                string Shift_Time_OutPunch = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");
                                DateTime ShiftDateTime = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + Shift_Time_InPunch);
                                DateTime ShiftDateTime_Out = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + Shift_Time_OutPunch);
                                // For late going, a pair straddling shift end starts at shift end.
                                // A pair lying wholly at or after the end is kept whole, and any
                                // other pair is skipped. Example: 17:00-19:30 with an 18:00 end
                                // counts 90.
                                if (ShiftDateTime < App_Shift_EndTime && ShiftDateTime_Out > App_Shift_EndTime)
                                {
                                    ShiftDateTime = App_Shift_EndTime;
                                }
                                else if (ShiftDateTime < App_Shift_EndTime || ShiftDateTime_Out < App_Shift_EndTime)
                                {
                                    break;
                                }

                                Shift_Start_End_DatetimeList_Late.Add(ShiftDateTime);
                                Shift_Start_End_DatetimeList_Late.Add(ShiftDateTime_Out);
                                break;
                            }

                        }

                    }
                }
                for (int i = 1; i < Shift_Start_End_DatetimeList_Late.Count; i += 2)
                {
                    InTotalDurationTimeInMinutesForLateGoing += CommonFunction.DateDiff(DateInterval.Minute, Shift_Start_End_DatetimeList_Late[i - 1], Shift_Start_End_DatetimeList_Late[i]);

                }
                // Negative totals are floored at 0 before adding, and OverTime is set only when
                // the sum is positive.
                if (InTotalDurationTimeInMinutesForEarlyComing < 0)
                {
                    InTotalDurationTimeInMinutesForEarlyComing = 0;
                }
                if (InTotalDurationTimeInMinutesForLateGoing < 0)
                {
                    InTotalDurationTimeInMinutesForLateGoing = 0;
                }
                Int16 EL = Convert.ToInt16(InTotalDurationTimeInMinutesForEarlyComing + InTotalDurationTimeInMinutesForLateGoing);
                if (EL > 0)
                {
                    objAttendanceLogs.OverTime = EL;
                }
            }
            else if ((objAttCalculationPunchDataView.Count > 1) && (OTFormula == "Early Coming + Late Going"))
            {
                double EarlyComing = CommonFunction.DateDiff(DateInterval.Minute, this.objAttCalculationPunchDataView[0]["LogDate"].ToString(), strShiftStartTime);
                double LateGoing = CommonFunction.DateDiff(DateInterval.Minute, strShiftEndTime, this.objAttCalculationPunchDataView[this.objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());

                if (EarlyComing < 0)
                {
                    EarlyComing = 0;
                }
                if (LateGoing < 0)
                {
                    LateGoing = 0;
                }


                Int16 EL = Convert.ToInt16(EarlyComing + LateGoing);
                // When both the first and last rows are before shift start, the span between them
                // replaces the sum. Example: shift 09:00 with rows 05:00 and 08:00 gives 180
                // instead of 240.
                if (Convert.ToDateTime(this.objAttCalculationPunchDataView[0]["LogDate"]) < Convert.ToDateTime(strShiftStartTime) && Convert.ToDateTime(this.objAttCalculationPunchDataView[this.objAttCalculationPunchDataView.Count - 1]["LogDate"]) < Convert.ToDateTime(strShiftStartTime))
                {
                    EL = (short)CommonFunction.DateDiff(DateInterval.Minute, this.objAttCalculationPunchDataView[0]["LogDate"].ToString(), this.objAttCalculationPunchDataView[this.objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                }

                if (EL > 0)
                {
                    objAttendanceLogs.OverTime = EL;
                }

            }

            // Overtime below the category minimum is dropped to 0, and overtime above the maximum
            // is capped only when the maximum is switched on.
            if (objAttendanceLogs.OverTime < App_Category_MinOT)
            {
                objAttendanceLogs.OverTime = 0;
            }


            if (((App_Category_IsMaxOT) && (objAttendanceLogs.OverTime > App_Category_MaxOT)))
            {
                objAttendanceLogs.OverTime = App_Category_MaxOT;
            }

            // Work on a weekly off or holiday can count wholly as overtime. Duration is set to 0
            // and both overtime fields take the unclipped total, less breaks when that option is
            // set. Because Duration becomes 0, the comp-off step below is not reached for such
            // days.
            if (App_Category_ConsiderWP_HPInOT)
            {
                if (objAttendanceLogs.Duration > 0)
                {
                    if ((Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) || Convert.ToBoolean(objAttendanceLogs.Holiday)) || Convert.ToBoolean(objAttendanceLogs.WeeklyOff))
                    {
                        objAttendanceLogs.Duration = 0;
                        objAttendanceLogs.OverTime = Convert.ToInt16(InTotalDurationTimeInMinutes);
                        objAttendanceLogs.OverTimeE = Convert.ToInt16(InTotalDurationTimeInMinutes);
                        if (App_Category_IsDeductBreakDuInOTWOHP)
                        {
                            objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - Shift_Break_TotalDuration;
                            objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE - Shift_Break_TotalDuration;
                        }
                    }
                }
            }


            // Comp-off tiers on a weekly off or holiday with worked minutes. Example: with a
            // 120-minute no-comp-off limit and a 240-minute half limit, 100 minutes gives 0, 200
            // gives 0.50 and 300 gives 1.00. When only the no-comp-off limit is on and is
            // exceeded, CompOff is left as it was.
            if (((objAttendanceLogs.WeeklyOff == 1) || (objAttendanceLogs.Holiday == 1)) || (objAttendanceLogs.IsOnRestrictedHoliday == 1))
            {
                if (objAttendanceLogs.Duration > 0)
                {
                    if (App_Category_IsCalculateNoCompOff || App_Category_IsCalculateHalfCompOff)
                    {
                        if (App_Category_IsCalculateNoCompOff && (objAttendanceLogs.Duration <= App_Category_CalculateNoCompOffMins))
                        {

                            objAttendanceLogs.CompOff = 0;
                            return;
                        }
                        else if (App_Category_IsCalculateHalfCompOff && (objAttendanceLogs.Duration < App_Category_CalculateHalfCompOffMins))
                        {

                            objAttendanceLogs.CompOff = 0.50;
                            return;
                        }
                        else if ((objAttendanceLogs.Duration >= App_Category_CalculateHalfCompOffMins) && (App_Category_IsCalculateHalfCompOff))
                        {
                            objAttendanceLogs.CompOff = 1.00;
                        }
                    }

                }

            }

        }
    }
}
