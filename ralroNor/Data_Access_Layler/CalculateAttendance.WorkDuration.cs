/*
 * Computes one employee's attendance figures for a single day from their punch times and writes
 * them back onto the AttendanceLogs object it receives: worked minutes, total minutes, late and
 * early minutes, missed-punch flags, overtime and comp-off. GetEmployeeWorkDuration reads the
 * shift and category settings from the App_Shift_*, App_Category_* and App_MasterSettings_*
 * members of the class, together with objAttCalculationPunchDataView and
 * Local_AttendanceLogsDetailsForContinuousLate, as they stand, so these need to describe the same
 * employee and day. Work time comes from one of two sources. One is the first and last punch,
 * clipped to the shift window. The other, used when IsConsiderFirstAndLastPunch is off, pairs each
 * out entry in the PunchRecords text with the in entry before it. Grace times, break deduction,
 * quarter-day leave, late-coming adjustment, the chosen overtime formula with its limits, and
 * comp-off are then applied in turn.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using eTimeMate;
using ralroNor.ClassObj;

#endregion

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        #region Get Methods

        /// <summary>
        /// Fills Duration, TotalDuration, LateBy, EarlyBy, the missed-punch flags,
        /// LateComEarlygoingAdjustment, OverTime, OverTimeE, OverTime1, OverTime2 and CompOff on
        /// objAttendanceLogs, and returns nothing. AttCalculationPunch must hold at least one time,
        /// because its first element is read straight away and an empty list throws. OverTime and
        /// CompOff are assigned only in some branches, so any values the object already carries can
        /// survive the call.
        /// </summary>
        public void GetEmployeeWorkDuration(AttendanceLogs objAttendanceLogs)
        {
            Double WorkDuration = 0;
            Double TotalDuration = 0;
            // Shift start and end as minute-precision text, used later by the string overload of
            // DateDiff when comparing against LogDate values from the data view.
            string ShiftTime = App_Shift_BeginTime.ToString("yyyy-MM-dd HH:mm");
            string ShiftEndTime = App_Shift_EndTime.ToString("yyyy-MM-dd HH:mm");
            // Minutes from the first to the last punch, unclipped. This stays the total duration
            // when first-and-last punch mode is on, and is replaced by the sum of paired spans
            // otherwise.
            TotalDuration = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[0], objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);
            DateTime FirstInPunch = objAttendanceLogs.AttCalculationPunch[0];
            DateTime LastOutInPunch = objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1];
            // Clip the span to the shift window for work duration. Example: shift 09:00–18:00 with
            // punches at 08:45 and 18:20 gives 540 minutes of work but 575 minutes of total.
            if (objAttendanceLogs.AttCalculationPunch[0] < App_Shift_BeginTime)
            {
                FirstInPunch = App_Shift_BeginTime;
            }
            if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_EndTime)
            {
                LastOutInPunch = App_Shift_EndTime;
            }
            WorkDuration = CommonFunction.DateDiff(DateInterval.Minute, FirstInPunch, LastOutInPunch);
            // Sum of the enabled break lengths, e.g. 30 and 15 give 45. It is subtracted later
            // only for non-partial-day shifts, and only when the category asks for it.
            Int32 BreakDuration = 0;
            if (App_Shift_Break1 == true) { BreakDuration += Convert.ToInt32(App_Shift_Break1Duration); }
            if (App_Shift_Break2 == true) { BreakDuration += Convert.ToInt32(App_Shift_Break2Duration); }
            int ShiftDuration = 0;
            ShiftDuration = App_Shift_ShiftDuration;
            Double FirstHalf = 0; //LateBy
            Double SecondHalf = 0; //EarlyGoingBy
            Double LeaveAdjustmentDuration = 0;
            // Since && binds tighter than ||, lateness is counted when the first punch is after
            // shift start and one of two things holds: the day is a half-day leave (LeaveStatus
            // ".50"), or the day is none of leave, weekly off, comp off, restricted holiday or
            // holiday.
            if (objAttendanceLogs.LeaveStatus == ".50" && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime || Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && objAttendanceLogs.AttCalculationPunch[0] > App_Shift_BeginTime)
            {
                FirstHalf = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, objAttendanceLogs.AttCalculationPunch[0]);
            }
            // Early going uses the same condition on the last punch. If that punch is not even
            // after shift start, the whole shift span counts as early going; e.g. shift
            // 09:00–18:00 with a last punch at 08:50 gives 540.
            if (objAttendanceLogs.LeaveStatus == ".50" && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime || Convert.ToBoolean(objAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objAttendanceLogs.Holiday) == false && objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] < App_Shift_EndTime)
            {
                if (objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1] > App_Shift_BeginTime)
                {
                    SecondHalf = CommonFunction.DateDiff(DateInterval.Minute, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1], App_Shift_EndTime); 
                }
                else
                {
                    SecondHalf = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime);
                }
            }
            // Pairing mode reads PunchRecords as comma-separated time entries tagged (in) or
            // (out). Each out entry is paired with the nearest in entry at or before it. The pair
            // is dated on AttendanceDate, clipped to the shift, and its minutes are summed into
            // WorkDuration.
            if (!App_Category_IsConsiderFirstAndLastPunch)
            {
                WorkDuration = 0;
                List<DateTime> InOut = new List<DateTime>();
                string TempPunchRecords = objAttendanceLogs.PunchRecords;
                // Start and end of the previously accepted pair. A later pair whose time falls
                // before them is taken to lie on the next day; e.g. a previous in of 22:00 turns a
                // following 02:00 into 02:00 the next morning.
                DateTime tempSTime = DateTime.MinValue;
                DateTime tempETime = DateTime.MinValue;
                for (int i = 0; i < TempPunchRecords.Split(',').Length; i++)
                {
                    if (TempPunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (TempPunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string InTime = TempPunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string OutTime = TempPunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                // Each time is joined to the attendance date, so a punch after
                                // midnight first lands on the same date and is moved forward by
                                // the checks below.
                                DateTime CorrrectPunch_IN = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + InTime);
                                DateTime CorrrectPunch_OUT = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + OutTime);
                                if (tempSTime > CorrrectPunch_IN)
                                {
                                    CorrrectPunch_IN = CorrrectPunch_IN.AddDays(1);
                                }
                                if (tempETime > CorrrectPunch_OUT)
                                {
                                    CorrrectPunch_OUT = CorrrectPunch_OUT.AddDays(1);
                                }

                                // An out time earlier than its in time means the pair crosses
                                // midnight, so the out is moved to the next day.
                                if (CorrrectPunch_IN > CorrrectPunch_OUT)
                                {
                                    CorrrectPunch_OUT = CorrrectPunch_OUT.AddDays(1);
                                }

                                // A pair that straddles shift start or shift end is cut at that
                                // edge, so only time inside the shift counts.
                                if (CorrrectPunch_IN < App_Shift_BeginTime && CorrrectPunch_OUT > App_Shift_BeginTime)
                                {
                                    CorrrectPunch_IN = App_Shift_BeginTime;
                                }
                                if (CorrrectPunch_IN < App_Shift_EndTime && CorrrectPunch_OUT > App_Shift_EndTime)
                                {
                                    CorrrectPunch_OUT = App_Shift_EndTime;
                                }

                                if (CorrrectPunch_IN > CorrrectPunch_OUT)
                                {
                                    CorrrectPunch_OUT = CorrrectPunch_OUT.AddDays(1);
                                }

                                if (CorrrectPunch_IN > CorrrectPunch_OUT)
                                {
                                    CorrrectPunch_OUT = CorrrectPunch_OUT.AddDays(1);
                                }

                                // Drop the consumed text up to the in token, and then up to the
                                // out token, so the next pass sees only later entries. When more
                                // entries follow, the remaining text starts with the comma after
                                // the out token. Split then gives an empty entry at index 0, and
                                // setting i to 0 lets the loop's i++ resume at the first real
                                // entry.
                                TempPunchRecords = TempPunchRecords.Remove(0, TempPunchRecords.IndexOf(InTime + "(in)") + (InTime + "(in)").Length);
                                TempPunchRecords = TempPunchRecords.Remove(0, TempPunchRecords.IndexOf(OutTime + "(out)") + (OutTime + "(out)").Length);

                                // A pair whose in time lies wholly before shift start or after
                                // shift end is dropped. Its text has already been removed, so
                                // scanning still moves on.
                                if (CorrrectPunch_IN > App_Shift_EndTime || CorrrectPunch_IN < App_Shift_BeginTime)
                                {
                                    i = 0;
                                    break;
                                }

                                // The out time is capped at shift end once more. The stored pair
                                // then becomes the reference for the next-day check on the
                                // following pair.
                                if (CorrrectPunch_OUT > App_Shift_EndTime)
                                {
                                    CorrrectPunch_OUT = App_Shift_EndTime;
                                }
                                tempSTime = CorrrectPunch_IN;
                                tempETime = CorrrectPunch_OUT;
                                InOut.Add(CorrrectPunch_IN);
                                InOut.Add(CorrrectPunch_OUT);
                                i = 0;
                                break;
                            }
                        }
                    }
                }
                // Entries are stored in in/out order, so each odd index closes the span opened by
                // the entry before it. Example: shift 09:00–18:00 with
                // 08:50(in),13:00(out),14:00(in),18:30(out) gives 09:00–13:00 and 14:00–18:00,
                // which is 480 minutes.
                for (int i = 1; i < InOut.Count; i += 2)
                {
                    WorkDuration = WorkDuration + CommonFunction.DateDiff(DateInterval.Minute, InOut[i - 1], InOut[i]);
                }

                // A second pass over the same text builds unclipped pairs for the total duration,
                // applying only the midnight rollover. The example above gives 250 + 270 = 520
                // minutes.
                TotalDuration = 0;
                InOut = new List<DateTime>();
                TempPunchRecords = objAttendanceLogs.PunchRecords;
                for (int i = 0; i < TempPunchRecords.Split(',').Length; i++)
                {
                    if (TempPunchRecords.Split(',')[i].ToString().Contains("out"))
                    {
                        for (int j = i; j >= 0; j--)
                        {
                            if (TempPunchRecords.Split(',')[j].ToString().Contains("in"))
                            {
                                string InTime = TempPunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                string OutTime = TempPunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                TempPunchRecords = TempPunchRecords.Remove(0, TempPunchRecords.IndexOf(InTime + "(in)") + (InTime + "(in)").Length);
                                TempPunchRecords = TempPunchRecords.Remove(0, TempPunchRecords.IndexOf(OutTime + "(out)") + (OutTime + "(out)").Length);

                                DateTime CorrrectPunch_IN = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + InTime);
                                DateTime CorrrectPunch_OUT = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + OutTime);
                                if (CorrrectPunch_IN > CorrrectPunch_OUT)
                                {
                                    CorrrectPunch_OUT = CorrrectPunch_OUT.AddDays(1);
                                }
                                InOut.Add(CorrrectPunch_IN);
                                InOut.Add(CorrrectPunch_OUT);

                                i = 0;
                                break;
                            }
                        }
                    }
                }
                for (int i = 1; i < InOut.Count; i += 2)
                {
                    TotalDuration = TotalDuration + CommonFunction.DateDiff(DateInterval.Minute, InOut[i - 1], InOut[i]);
                }
            }


            // With the Shift Duration formula, work duration is the total capped at the shift
            // length. A total of 520 against a 480 shift gives 480; a total of 400 gives 400.
            if (App_Category_WorkDurationFormula == "Shift Duration")
            {
                if (TotalDuration > ShiftDuration)
                {
                    WorkDuration = ShiftDuration;
                }
                else
                {
                    WorkDuration = TotalDuration;
                }
            }

            // Breaks come off work, shift and total minutes together, so the overtime computed
            // below compares like with like. Example: 480 work, 480 shift and 45 of breaks leave
            // 435 and 435.
            if (App_Shift_IsPartialDay == false && App_Category_IsDeductBreakHourFromWorkDuration == true)
            {
                WorkDuration = WorkDuration - BreakDuration;
                ShiftDuration = ShiftDuration - BreakDuration;
                TotalDuration = TotalDuration - BreakDuration;
            }

            // Each value is rounded before conversion. Duration is floored at zero, but
            // TotalDuration is left as is, so it can go negative after break deduction.
            objAttendanceLogs.Duration = Convert.ToInt32(Math.Round(WorkDuration));
            objAttendanceLogs.TotalDuration = Convert.ToInt32(Math.Round(TotalDuration));

            if (objAttendanceLogs.Duration < 0)
            {
                objAttendanceLogs.Duration = 0;
            }

            int GraceTimeForLateComing = App_Category_GracetimeForEarlyGoing;
            int GracetimeForEarlyGoing = App_Category_GraceTimeForLateComing;

            // When the shift defines its own grace time, that value replaces both category grace
            // values.
            if (App_Shift_IsGraceTimeApplicable == true)
            {
                GraceTimeForLateComing = GracetimeForEarlyGoing = App_Shift_GraceTime;
            }

            // Late or early minutes below the grace threshold are dropped outright, not reduced.
            // With a grace of 10, being 8 minutes late becomes 0, while 12 minutes late stays 12.
            if (FirstHalf < GracetimeForEarlyGoing)
            {
                FirstHalf = 0;
            }
            if (SecondHalf < GraceTimeForLateComing)
            {
                SecondHalf = 0;
            }

            // In pairing mode, the flags depend on the direction of the first and last rows of the
            // punch data view. The out check needs at least two rows, so a single punch can raise
            // only MissedInPunch. In the other mode, a flag is raised when PunchDirections has no
            // in, or no out, at all.
            if (!App_Category_IsConsiderFirstAndLastPunch)
            {
                if (objAttCalculationPunchDataView.Count > 0)
                {
                    if (objAttCalculationPunchDataView[0]["AttDirection"].ToString() != "in")
                    {
                        objAttendanceLogs.MissedInPunch = 1;
                    }
                }
                if (objAttCalculationPunchDataView.Count > 1)
                {
                    if (objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["AttDirection"].ToString() != "out")
                    {
                        objAttendanceLogs.MissedOutPunch = 1;
                    }
                }
            }
            else
            {
                if (!objAttendanceLogs.PunchDirections.Contains("in")) { objAttendanceLogs.MissedInPunch = 1; }
                if (!objAttendanceLogs.PunchDirections.Contains("out")) { objAttendanceLogs.MissedOutPunch = 1; }
            }

            // A quarter-day leave offsets lateness first, and offsets early going only when there
            // is no lateness. Example: 150 minutes late with a 120-minute quarter day leaves 30.
            // Short-circuit evaluation means LeaveStatus is parsed as a number only once the
            // earlier conditions hold.
            if (FirstHalf > 0 && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.25)
            {
                FirstHalf = FirstHalf - App_MasterSettings_QuarterDayLeaveDuration;
                if (FirstHalf < 0) { FirstHalf = 0; }
            }
            else if (SecondHalf > 0 && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.25)
            {
                SecondHalf = SecondHalf - App_MasterSettings_QuarterDayLeaveDuration;
                if (SecondHalf < 0) { SecondHalf = 0; }
            }
            // Convert.ToInt32 of a double rounds to the nearest integer, with halves going to the
            // even value.
            objAttendanceLogs.LateBy = Convert.ToInt32(FirstHalf);
            objAttendanceLogs.EarlyBy = Convert.ToInt32(SecondHalf);
            // Minutes from shift end to the last punch. The value is positive when the employee
            // stayed past shift end and negative when they left before it.
            if (objAttendanceLogs.AttCalculationPunch.Count > 0)
            {
                LeaveAdjustmentDuration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_EndTime, objAttendanceLogs.AttCalculationPunch[objAttendanceLogs.AttCalculationPunch.Count - 1]);
            }
            int Month = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Month;
            if (App_MasterSettings_AttendanceLockOn > Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Day)
            {
                Month = Month - 1;
            }
            // Lateness is offset by the minutes stayed after shift end, but only while fewer than
            // AdjustLateComWithEarlyDays earlier days in the window already carry an adjustment.
            // The window runs from the first of the month of the previous day up to the previous
            // day. On the first of a month it therefore covers the whole previous month.
            if (Convert.ToBoolean(App_Category_IsAdjustLateComWithEarly) && App_Category_AdjustLateComWithEarlyDays > 0)
            {
                if (objAttendanceLogs.LateBy > 0)
                {
                    if (LeaveAdjustmentDuration > 0)
                    {
                        DateTime FirstDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1);
                        string FromDate = FirstDate.Year + "-" + FirstDate.Month + "-01";
                        DataRow[] dr = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDate + "' and AttendanceDate<='" + FirstDate.ToString("yyyy-MM-dd") + "' and LateComEarlygoingAdjustment>0", "AttendanceDate desc", DataViewRowState.CurrentRows);
                        if (dr.Length < App_Category_AdjustLateComWithEarlyDays)
                        {
                            // Example: 45 minutes late and 30 stayed past shift end leave LateBy
                            // at 15; 20 late and 30 stayed leave 0. The full stay is recorded as
                            // the adjustment, not just the part that was used.
                            if (objAttendanceLogs.LateBy > LeaveAdjustmentDuration)
                            {
                                objAttendanceLogs.LateBy = Convert.ToInt32(objAttendanceLogs.LateBy - LeaveAdjustmentDuration);
                            }
                            else
                            {
                                objAttendanceLogs.LateBy = 0;
                            }
                            objAttendanceLogs.LateComEarlygoingAdjustment = Convert.ToInt32(LeaveAdjustmentDuration);
                        }
                    }
                }
            }

            // Extra minutes beyond the shift length, with both values taken after any break
            // deduction. OverTimeE is set only when the result is positive. Example: total 520
            // against shift 480 gives 40.
            int OverTime = Convert.ToInt32(TotalDuration) - ShiftDuration;
            if (OverTime > 0)
            {
                objAttendanceLogs.OverTimeE = OverTime;
            }

            // App_Category_OTFormula chooses how OverTime is derived. A value that matches no case
            // leaves OverTime as it was.
            switch (App_Category_OTFormula)
            {
                #region OT Not Applicable

                case " OT Not Applicable":
                    objAttendanceLogs.OverTime = 0;
                    break;

                #endregion

                #region Out Punch - Shift End Time

                // Overtime is the minutes from shift end to the last logged punch and needs at
                // least two rows. Only positive results are stored.
                case "Out Punch - Shift End Time":
                    {
                        if (objAttCalculationPunchDataView.Count > 1)
                        {
                            Double OTByShiftEnd = CommonFunction.DateDiff(DateInterval.Minute, ShiftEndTime, objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                            if (OTByShiftEnd > 0)
                            {
                                objAttendanceLogs.OverTime = Convert.ToInt32(OTByShiftEnd);
                            }
                            // In pairing mode, the last out entry in PunchRecords, found by
                            // scanning from the end, replaces the data-view value. Its time is
                            // joined to AttendanceDate exactly as the text stands, without
                            // reformatting the date.
                            if (App_Category_IsConsiderFirstAndLastPunch == false)
                            {
                                string[] PunchRecords = objAttendanceLogs.PunchRecords.Split(',').Reverse().ToArray();
                                foreach (string Punch in PunchRecords)
                                {
                                    if (Punch.Contains("out"))
                                    {
                                        string LastOutPunch = Punch.Replace("(out)", "");
                                        string LastOutPunchDatetime = objAttendanceLogs.AttendanceDate + " " + LastOutPunch;
                                        OTByShiftEnd = CommonFunction.DateDiff(DateInterval.Minute, ShiftEndTime, LastOutPunchDatetime);
                                        if (OTByShiftEnd > 0)
                                        {
                                            objAttendanceLogs.OverTime = Convert.ToInt32(OTByShiftEnd);
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    break;

                #endregion

                #region Total Duration - Shift Hours

                // Stores the raw difference even when it is negative. A negative value is then
                // zeroed by the minimum-OT check below whenever App_Category_MinOT is zero or
                // more.
                case "Total Duration - Shift Hours":
                    {
                        objAttendanceLogs.OverTime = OverTime;
                    }
                    break;

                #endregion

                #region Early Coming + Late Going

                // Pairing mode, early part: overtime is summed from pairs whose in time is at or
                // before shift start, each cut off at shift start. Late part: it is summed from
                // pairs reaching past shift end, each starting no earlier than shift end. Entries
                // are not removed here, so each out entry is matched with the nearest in entry at
                // or before it.
                case "Early Coming + Late Going":
                    {
                        if (App_Category_IsConsiderFirstAndLastPunch == false && objAttCalculationPunchDataView.Count > 1)
                        {
                            Double EarlinessOT = 0, latessOT = 0;
                            List<DateTime> InTime = new List<DateTime>();
                            List<DateTime> OutTime = new List<DateTime>();
                            string PunchRecords;
                            for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                            {
                                if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                                {
                                    for (int j = i; j >= 0; j--)
                                    {
                                        if (objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Contains("in"))
                                        {
                                            PunchRecords = objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                            string TempOutTime = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                            DateTime CorrrectPunch = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + PunchRecords);
                                            DateTime CorrectOutPunch = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + TempOutTime);
                                            // Example: 08:30(in),12:00(out) with a 09:00 start
                                            // gives 08:30–09:00, which is 30 minutes. A pair
                                            // starting at 13:00 is skipped.
                                            if (CorrectOutPunch > App_Shift_BeginTime)
                                            {
                                                CorrectOutPunch = App_Shift_BeginTime;
                                            }
                                            if (CorrrectPunch > App_Shift_BeginTime)
                                            {
                                                break;
                                            }
                                            else
                                            {
                                                InTime.Add(CorrrectPunch);
                                                InTime.Add(CorrectOutPunch);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            for (int i = 1; i < InTime.Count; i += 2)
                            {
                                EarlinessOT = EarlinessOT + CommonFunction.DateDiff(DateInterval.Minute, InTime[i - 1], InTime[i]);
                            }

                            for (int i = 0; i < objAttendanceLogs.PunchRecords.Split(',').Length; i++)
                            {
                                if (objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Contains("out"))
                                {
                                    for (int j = i; j >= 0; j--)
                                    {
                                        if (objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Contains("in"))
                                        {
                                            PunchRecords = objAttendanceLogs.PunchRecords.Split(',')[j].ToString().Replace("(in)", "").Replace("(out)", "");
                                            string TempOutTime = objAttendanceLogs.PunchRecords.Split(',')[i].ToString().Replace("(in)", "").Replace("(out)", "");

                                            DateTime CorrrectPunch = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + PunchRecords);
                                            DateTime CorrectOutPunch = Convert.ToDateTime(Convert.ToDateTime(objAttendanceLogs.AttendanceDate).ToString("yyyy-MM-dd") + " " + TempOutTime);

                                            // A pair spanning shift end counts from shift end. Any
                                            // other pair with either time before shift end is
                                            // skipped, and a pair wholly at or after shift end
                                            // counts in full. Example: 13:00(in),19:00(out) with
                                            // an 18:00 end gives 60, so together with the earlier
                                            // 30 the overtime is 90.
                                            if (CorrrectPunch < App_Shift_EndTime && CorrectOutPunch > App_Shift_EndTime)
                                            {
                                                CorrrectPunch = App_Shift_EndTime;
                                            }
                                            else if (CorrrectPunch < App_Shift_EndTime || CorrectOutPunch < App_Shift_EndTime)
                                            {
                                                break;
                                            }

                                            OutTime.Add(CorrrectPunch);
                                            OutTime.Add(CorrectOutPunch);
                                            break;
                                        }
                                    }
                                }
                            }
                            for (int i = 1; i < OutTime.Count; i += 2)
                            {
                                latessOT = latessOT + CommonFunction.DateDiff(DateInterval.Minute, OutTime[i - 1], OutTime[i]);
                            }
                            // Negative sums can arise when an out time is earlier than its in
                            // time, because no midnight rollover is applied in these passes. They
                            // are floored at zero.
                            if (EarlinessOT < 0) { EarlinessOT = 0; }
                            if (latessOT < 0) { latessOT = 0; }
                            int OTByEarlyCominLateGoing = Convert.ToInt32(EarlinessOT + latessOT);
                            if (OTByEarlyCominLateGoing > 0)
                            {
                                objAttendanceLogs.OverTime = OTByEarlyCominLateGoing;
                            }
                        }
                        else if (objAttCalculationPunchDataView.Count > 1)
                        {
                            // First-and-last mode: earliness runs from the first punch to shift
                            // start, and lateness from shift end to the last punch, each floored
                            // at zero. Example: punches at 08:40 and 18:25 against 09:00–18:00
                            // give 20 + 25 = 45.
                            Double EarlinessOT = CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[0]["LogDate"].ToString(), ShiftTime);
                            Double latessOT = CommonFunction.DateDiff(DateInterval.Minute, ShiftEndTime, objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                            if (EarlinessOT < 0) { EarlinessOT = 0; }
                            if (latessOT < 0) { latessOT = 0; }
                            int OTByEarlyCominLateGoing = Convert.ToInt32(EarlinessOT + latessOT);
                            // When both punches fall before shift start, overtime is instead the
                            // span between them, cast through Int16.
                            if (Convert.ToDateTime(objAttCalculationPunchDataView[0]["LogDate"]) < Convert.ToDateTime(ShiftTime) && Convert.ToDateTime(objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"]) < Convert.ToDateTime(ShiftTime))
                            {
                                OTByEarlyCominLateGoing = (Int16)CommonFunction.DateDiff(DateInterval.Minute, objAttCalculationPunchDataView[0]["LogDate"].ToString(), objAttCalculationPunchDataView[objAttCalculationPunchDataView.Count - 1]["LogDate"].ToString());
                            }
                            if (OTByEarlyCominLateGoing > 0)
                            {
                                objAttendanceLogs.OverTime = OTByEarlyCominLateGoing;
                            }
                        }
                    }
                    break;
                #endregion
            }
            // Limits apply in order: a value below the minimum becomes zero, a value above the
            // maximum is capped when that cap is enabled, and then rounding to the hour is
            // applied.
            if (objAttendanceLogs.OverTime < App_Category_MinOT)
            {
                objAttendanceLogs.OverTime = 0;
            }
            if (App_Category_IsMaxOT & objAttendanceLogs.OverTime > App_Category_MaxOT)
            {
                objAttendanceLogs.OverTime = App_Category_MaxOT;
            }
            // Leftover minutes under 30 round down and 30 or more round up, so 75 becomes 60 and
            // 90 becomes 120.
            if (App_Category_IsRoundOTtoNearestHour & objAttendanceLogs.OverTime > 0)
            {
                int OTHour = objAttendanceLogs.OverTime / 60;
                int OTMin = objAttendanceLogs.OverTime % 60;
                if (OTMin > 0)
                {
                    if (OTMin < 30)
                    {
                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - OTMin;
                    }
                    else
                    {
                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime + (60 - OTMin);
                    }
                }
            }
            // With this formula, the total is rebuilt from the final work duration plus the
            // adjusted overtime, e.g. 435 + 60 = 495.
            if (App_Category_TotalDurationFormula == "WorkDuration+OT")
            {
                TotalDuration = Convert.ToInt32(objAttendanceLogs.OverTime) + Convert.ToInt32(objAttendanceLogs.Duration);
                objAttendanceLogs.TotalDuration = Convert.ToInt32(Math.Round(TotalDuration));
            }


            // On a worked weekly off, holiday or restricted holiday, the whole total duration
            // becomes overtime and work duration is set to zero. Breaks are subtracted from the
            // overtime when the category says so. Because Duration is now zero, the comp-off block
            // below assigns nothing for such a day.
            if (App_Category_ConsiderWP_HPInOT && objAttendanceLogs.Duration > 0)
            {
                if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) || Convert.ToBoolean(objAttendanceLogs.Holiday) || Convert.ToBoolean(objAttendanceLogs.WeeklyOff))
                {
                    objAttendanceLogs.Duration = 0;
                    objAttendanceLogs.OverTime = Convert.ToInt32(TotalDuration);
                    objAttendanceLogs.OverTimeE = Convert.ToInt32(TotalDuration);
                    if (App_Category_IsDeductBreakDuInOTWOHP == true)
                    {
                        objAttendanceLogs.OverTime = objAttendanceLogs.OverTime - BreakDuration;
                        objAttendanceLogs.OverTimeE = objAttendanceLogs.OverTimeE - BreakDuration;
                    }
                }
            }

            // Comp-off for a worked off day depends on Duration and the category thresholds. With
            // 120 no-comp-off minutes and 240 half-day minutes, 100 gives 0, 200 gives 0.5 and 300
            // gives 1. If only the no-comp-off rule is enabled and Duration exceeds its limit,
            // CompOff is not assigned.
            if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1)
            {
                if (objAttendanceLogs.Duration > 0)
                {
                    if (App_Category_IsCalculateNoCompOff == true || App_Category_IsCalculateHalfCompOff == true)
                    {
                        if (App_Category_IsCalculateNoCompOff == true && objAttendanceLogs.Duration <= App_Category_CalculateNoCompOffMins)
                        {
                            objAttendanceLogs.CompOff = 0;
                        }
                        else if (App_Category_IsCalculateHalfCompOff == true && objAttendanceLogs.Duration < App_Category_CalculateHalfCompOffMins)
                        {
                            objAttendanceLogs.CompOff = 0.5;
                        }
                        else if (App_Category_IsCalculateHalfCompOff == true && objAttendanceLogs.Duration >= App_Category_CalculateHalfCompOffMins)
                        {
                            objAttendanceLogs.CompOff = 1;
                        }
                    }
                }
            }

            // Positive overtime is split by day type. A weekly off or holiday goes to OverTime1,
            // and every other day, including a restricted holiday, goes to OverTime2. With no
            // overtime, neither field is assigned.
            if (objAttendanceLogs.OverTime > 0)
            {
                if (objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1)
                {
                    objAttendanceLogs.OverTime1 = objAttendanceLogs.OverTime;
                    objAttendanceLogs.OverTime2 = 0;
                }
                else
                {
                    objAttendanceLogs.OverTime1 = 0;
                    objAttendanceLogs.OverTime2 = objAttendanceLogs.OverTime;
                }
            }
        }

        #endregion
    }
}
