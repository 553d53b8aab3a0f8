/*
 * Classifies one employee-day attendance record in place and returns nothing. It first sets
 * missed-in and missed-out punch flags from the in/out times and the punch list, then looks up the
 * statuses of neighbouring days and the month-to-date late and early figures through other members
 * of the partial class. A single long if/else-if chain follows, in which the first matching branch
 * fixes four status texts and the present and absent fractions. After the chain it may rewrite
 * earlier weekly offs and holidays as absent, clears late and early minutes on a full absence,
 * reformats times, and writes the results to the record with optional suffixes. All switches come
 * from App_* members, and the month totals it adds to are instance members that keep their values
 * after the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : eTimeMate.DatabaseGlobal        
    {
        /// <summary>
        /// Works only through side effects on objAttendanceLogs and on class members such as
        /// LateByMonthMins, plus any writes done by the helpers it calls. Callers must fill
        /// AttendanceDate, InTime, OutTime, Duration, LateBy, EarlyBy, the leave, holiday and
        /// weekly-off markers, and LeaveStatus before the call, because every branch below reads
        /// them. The status fields, Present, Absent, the missed-punch flags and, in some branches,
        /// times, LateBy, EarlyBy, Duration, OverTime, CompOff and the adjustment fields are
        /// overwritten.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDuration(AttendanceLogs objAttendanceLogs)
        {
                // Both flags start at 0 so that values already on the record cannot leak into this
                // run. The code below only ever sets a flag to 1 or clears it in specific cases.
                objAttendanceLogs.MissedOutPunch = 0;
                objAttendanceLogs.MissedInPunch = 0;
                // "00:00" serves as the marker for "no time recorded". With the
                // first-and-last-punch setting on, a day with an in time but an out time of
                // "00:00" counts as a missed out punch. A day with both times present sets neither
                // flag.
                if (objAttendanceLogs.InTime != "00:00")
                {
                    if (App_Category_IsConsiderFirstAndLastPunch && objAttendanceLogs.OutTime == "00:00")
                    {
                        objAttendanceLogs.MissedOutPunch = 1;
                        objAttendanceLogs.MissedInPunch = 0;
                    }
                }
                else if (objAttendanceLogs.InTime == "00:00")
                {
                    // The mirror case: no in time but an out time present gives a missed in punch.
                    // If both times are "00:00", neither flag is raised here; the punch-list check
                    // below may still raise one.
                    if (App_Category_IsConsiderFirstAndLastPunch)
                    {
                        if (objAttendanceLogs.OutTime != "00:00")
                        {
                            objAttendanceLogs.MissedOutPunch = 0;
                            objAttendanceLogs.MissedInPunch = 1;
                        }
                    }
                }

                // Any exception in the punch-list check is swallowed. The missed-punch flags then
                // keep whatever values they had reached, including those set by the in/out test
                // above.
                try
                {
                        // When this setting is on, the punch sequence is checked on top of the
                        // in/out test. This check can only raise a flag, never clear one.
                        if (App_Category_IsCheckMissPunchForAll)
                        {
                            string primary = objAttendanceLogs.ReportPunchRecords ;
                            int ctr = 0;
                            if (!string.IsNullOrWhiteSpace(primary))
                            {
                                // For a value such as "09:00(in),13:00(out),14:00(in),", Split
                                // gives four entries, the last one empty. The loop checks the
                                // first three in order, and the empty entry is skipped.
                                string[] punchRecords = primary.Split(',');
                                foreach (string punch in punchRecords)
                                {
                                    // Blank entries do not advance ctr. The in/out alternation is
                                    // therefore counted over non-blank punches only, so a stray
                                    // ",," does not shift the expected pattern.
                                    if (!string.IsNullOrWhiteSpace(punch))
                                    {
                                        // Non-blank punches must alternate, starting with one that
                                        // contains "(in)", then one with "(out)", and so on. The
                                        // first punch that breaks the pattern sets the matching
                                        // flag and stops the scan. For example,
                                        // "09:00(in),09:05(in)," fails at the second entry and
                                        // sets MissedOutPunch.
                                        if (ctr % 2 == 0)
                                        {
                                            if (!punch.Contains("(in)"))
                                            {
                                                objAttendanceLogs.MissedInPunch = 1;
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            if (!punch.Contains("(out)"))
                                            {
                                                objAttendanceLogs.MissedOutPunch = 1;
                                                break;
                                            }
                                        }
                                        ctr++;
                                    }
                                }

                                // Drops everything from the last comma onward. This relies on
                                // ReportPunchRecords ending with a comma, so that only the
                                // trailing empty entry is removed and the split count below equals
                                // the number of punches. If the string contains no comma,
                                // LastIndexOf gives -1, Remove throws, and the catch above absorbs
                                // the exception.
                                primary = primary.Remove(primary.LastIndexOf(","));
                                // The count test runs only when the alternation scan found nothing
                                // wrong.
                                if (objAttendanceLogs.MissedInPunch == 0 && objAttendanceLogs.MissedOutPunch == 0)
                                {
                                        // An odd number of punches means the last in has no
                                        // matching out. With the example
                                        // "09:00(in),13:00(out),14:00(in),", the trimmed string
                                        // splits into 3 parts, and 3 is odd, so MissedOutPunch
                                        // becomes 1.
                                        if (primary.Split(',').Length % 2 != 0)
                                        {
                                            objAttendanceLogs.MissedOutPunch = 1;
                                        }
                                }
                            }
                        }
                }
                catch (Exception ex)
                { }

                // The six strings are filled by the branch chain and written out at the end.
                // status goes to Status, detailedstatus to DetailedStatus, prevdaydetailedstatus
                // to StatusCode, and nextdaydetailedstatus to DetailedStatusCode. prevdaystatus
                // and nextdaystatus only hold neighbouring days' statuses for the prefix and
                // suffix rules.
                string detailedstatus = String.Empty;
                string status = String.Empty;
                string nextdaystatus = String.Empty;
                string prevdaystatus = String.Empty;
                string prevdaydetailedstatus = String.Empty;
                string nextdaydetailedstatus = String.Empty;
                // These become Present and Absent on the record. They start at 0, so branches that
                // do not assign them, such as full-day leave with no work, end with both fractions
                // at 0.
                double presentflag = 0;
                double absentflag = 0;
                // AttendanceDate is parsed with Convert.ToDateTime using the current culture. For
                // a record on day D, the two strings hold D-1 and D+1 in yyyy-MM-dd form, which is
                // the format passed to GetEmployeeStatusDateWise.
                DateTime prevday = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1);
                string prevday_yyyyMMdd = prevday.ToString("yyyy-MM-dd");
                DateTime nextday = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1);
                string nextday_yyyyMMdd = nextday.ToString("yyyy-MM-dd");
                // In "both sides" mode, both neighbours are always fetched. If either neighbour is
                // itself an off day, the lookup moves one more day outward.
                if (App_Category_IsBothMarkWOAndHAbsent)
                {
                    prevdaystatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, prevday_yyyyMMdd);
                    nextdaystatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, nextday_yyyyMMdd);
                    // The test uses Contains, so any status text with "WO" or "HO" inside it, such
                    // as "WOA" or "HOP", also causes the skip. Only one extra day is skipped: with
                    // two off days in a row on that side, the value compared later is still an
                    // off-day status.
                    if (prevdaystatus.Contains("WO") || prevdaystatus.Contains("HO"))
                    {
                        prevdaystatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, Convert.ToDateTime(prevday_yyyyMMdd).AddDays(-1).ToString("yyyy-MM-dd"));
                    }
                    if (nextdaystatus.Contains("WO") || nextdaystatus.Contains("HO"))
                    {
                        nextdaystatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, Convert.ToDateTime(nextday_yyyyMMdd).AddDays(1).ToString("yyyy-MM-dd"));
                    }
                }
                else
                {
                    // Prefix and suffix modes are independent, and either or both can be on.
                    // Unlike the "both" mode, they skip only over "WO"-containing statuses, so a
                    // neighbouring holiday is compared as it stands.
                    if (App_Category_IsPrefixMarkWOAndHAbsent)
                    {
                        prevdaystatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, prevday_yyyyMMdd);
                        if (prevdaystatus.Contains("WO"))
                        {
                            prevdaystatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, Convert.ToDateTime(prevday_yyyyMMdd).AddDays(-1).ToString("yyyy-MM-dd"));
                        }
                    }
                    if (App_Category_IsSuffixMarkWOAndHAbsent)
                    {
                        nextdaystatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, nextday_yyyyMMdd);
                        if (nextdaystatus.Contains("WO"))
                        {
                            nextdaystatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, Convert.ToDateTime(nextday_yyyyMMdd).AddDays(1).ToString("yyyy-MM-dd"));
                        }
                    }
                }
                // The month's late and early figures are loaded only when some continuous-days
                // rule or the monthly recurrence type is in use. The counters read later in the
                // chain (LateByCount, EarlyByCount, LateByMonthMins, EarlyByMonthMins,
                // IsAlreadyContinuous*Punished) are class members rather than locals. This call
                // therefore has to run before the chain.
                if ((App_Category_IsDeductCon_Le_Ab_EarlyByDays && (App_Category_IsMarkConEarly || App_Category_IsDeductContiEarlyLeave)) || (App_Category_IsDeductCon_Le_Ab_LateByDays && (App_Category_IsMark || App_Category_IsDeductContiLateLeave)) || App_Category_LateEarlyRecurringType == "Monthly Basis")
                {
                    GetEmployeeLateEarlyCountForMonth(objAttendanceLogs.EmployeeId, objAttendanceLogs.AttendanceDate);
                    // Today's minutes are added onto the month total so the monthly threshold
                    // tests further down include the current day. For example, 20 minutes earlier
                    // in the month plus LateBy 15 today gives 35, and 35 is what is compared with
                    // the thresholds.
                    if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_LateEarlyRecurringType == "Monthly Basis" && objAttendanceLogs.LateBy > 0)
                    {
                        LateByMonthMins += objAttendanceLogs.LateBy;
                    }
                    if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_LateEarlyRecurringType == "Monthly Basis" && objAttendanceLogs.EarlyBy > 0)
                    {
                        EarlyByMonthMins += objAttendanceLogs.EarlyBy;
                    }
                }
                if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1)
                {
                    objAttendanceLogs.LeaveStatus = "1.00";
                }
                else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.75)
                {
                    objAttendanceLogs.LeaveStatus = ".75";
                }
                else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.5)
                {
                    objAttendanceLogs.LeaveStatus = ".50";
                }
                else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.25)
                {
                    objAttendanceLogs.LeaveStatus = ".25";
                }
                // strLeave is appended to many status texts. It stays empty unless the day is a
                // leave, comp-off or restricted-holiday day whose normalised LeaveStatus is one of
                // the four values.
                string strLeave = "";
                // With a LeaveType of "X", the four cases give "(X)", "(¾X)", "(½X)" and "(¼X)". A
                // LeaveStatus outside those four values leaves strLeave empty, even on a leave
                // day.
                if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
                {
                    if (objAttendanceLogs.LeaveStatus.Equals("1.00"))
                    {
                        strLeave = "(" + objAttendanceLogs.LeaveType + ")";
                    }
                    else if (objAttendanceLogs.LeaveStatus.Equals(".75"))
                    {
                        strLeave = "(¾" + objAttendanceLogs.LeaveType + ")";
                    }
                    else if (objAttendanceLogs.LeaveStatus.Equals(".50"))
                    {
                        strLeave = "(½" + objAttendanceLogs.LeaveType + ")";
                    }
                    else if (objAttendanceLogs.LeaveStatus.Equals(".25"))
                    {
                        strLeave = "(¼" + objAttendanceLogs.LeaveType + ")";
                    }
                }
                // An "Out of Station" day is the first test in the chain, so it wins over leave,
                // holiday and every duration rule. The times are blanked and the durations, late
                // and early minutes are zeroed, the device and shift ids are set to the fixed
                // values shown, and the day counts as fully present.
                if (objAttendanceLogs.OutDoorType == "Out of Station")
                {
                    objAttendanceLogs.InTime = "";
                    objAttendanceLogs.InDeviceId = 2;
                    objAttendanceLogs.OutTime = "";
                    objAttendanceLogs.OutDeviceId = 2;
                    objAttendanceLogs.Duration = 0;
                    objAttendanceLogs.LateBy = 0;
                    objAttendanceLogs.EarlyBy = 0;
                    objAttendanceLogs.ShiftId = 3;
                    detailedstatus = "Present";
                    status = "Present";
                    nextdaydetailedstatus = "P";
                    prevdaydetailedstatus = "P";
                    presentflag = 1;
                    // A weekly off spent out of station keeps the full present fraction but uses
                    // the weekly-off present texts and codes.
                    if (objAttendanceLogs.WeeklyOff == 1)
                    {
                        detailedstatus = "Present On WeeklyOff";
                        status = "Present On WeeklyOff";
                        nextdaydetailedstatus = "WOP";
                        prevdaydetailedstatus = "WOP";
                        presentflag = 1;
                    }
                    // CompOff is set to 1 for an out-of-station weekly off, holiday or restricted
                    // holiday only when one of the two comp-off calculation settings is on.
                    // Otherwise it is not touched.
                    if ((objAttendanceLogs.WeeklyOff == 1 || objAttendanceLogs.Holiday == 1 || objAttendanceLogs.IsOnRestrictedHoliday == 1) && (App_Category_IsCalculateNoCompOff || App_Category_IsCalculateHalfCompOff))
                        objAttendanceLogs.CompOff = 1;
                }
                else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // The next four branches cover days with exactly one punch when the
                    // single-punch setting has the quoted text, and each counts the day as fully
                    // present. Their order decides the label when markers overlap: a day that is
                    // both leave and holiday gets the leave text.
                    detailedstatus = "Present On leave" + strLeave;
                    status = "Present On leave" + strLeave;
                    nextdaydetailedstatus = "P" + strLeave;
                    prevdaydetailedstatus = "P" + strLeave;
                    presentflag = 1;
                }
                else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // A single-punch holiday is reached only if the day is not also on leave,
                    // because the leave branch above is tested first.
                    detailedstatus = "Present On Holiday";
                    status = "Present On Holiday";
                    nextdaydetailedstatus = "HOP";
                    prevdaydetailedstatus = "HOP";
                    presentflag = 1;
                }
                else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    detailedstatus = "Present On WeeklyOff";
                    status = "Present On WeeklyOff";
                    nextdaydetailedstatus = "WOP";
                    prevdaydetailedstatus = "WOP";
                    presentflag = 1;
                }
                else if (objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                {
                    // This catches every remaining single-punch day under the setting, including
                    // comp-off and restricted-holiday days. Those days get a plain "Present" here,
                    // because their own branches come later in the chain.
                    detailedstatus = "Present";
                    status = "Present";
                    nextdaydetailedstatus = "P";
                    prevdaydetailedstatus = "P";
                    presentflag = 1;
                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration == 0)
                {
                    // A normal working day, with none of the five leave or off markers set and
                    // zero Duration, is a full absence. This is tested before any duration
                    // threshold, so a zero-duration day is never labelled "less work duration".
                    detailedstatus = "Did not come";
                    status = "Absent";
                    nextdaydetailedstatus = "A";
                    prevdaydetailedstatus = "A";
                    absentflag = 1;
                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // Partial-day rules depend on the shift-level App_Shift_IsPartialDay. The
                    // non-partial rules below instead test the record's own IsPartialDay, so the
                    // two flags can disagree. Duration is compared in the same unit as the *Mins
                    // settings.
                    detailedstatus = "Absent for Less Work Duration for partial day";
                    status = "Absent";
                    nextdaydetailedstatus = "APLD";
                    prevdaydetailedstatus = "A";
                    absentflag = 1;
                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // The absent threshold is tested before the half-present one. With an absent
                    // limit of 120 and a half limit of 240, a Duration of 100 is absent, 200 is
                    // half present, and 300 falls through to the later rules.
                    detailedstatus = "Half Present Less Work Duration for partial day";
                    status = "1/2Present";
                    nextdaydetailedstatus = "½PPLD";
                    prevdaydetailedstatus = "½P";
                    presentflag = 0.5;
                    absentflag = 0.5;
                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // The same two-step test for ordinary days, requiring the record not to be a
                    // partial day. The absent threshold again comes first, so the half-present
                    // branch only sees durations at or above it.
                    detailedstatus = "Absent for Less Work Duration";
                    status = "Absent";
                    nextdaydetailedstatus = "ALD";
                    prevdaydetailedstatus = "A";
                    absentflag = 1;
                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    detailedstatus = "Half Present Less Work Duration";
                    status = "1/2Present";
                    nextdaydetailedstatus = "½PLD";
                    prevdaydetailedstatus = "½P";
                    presentflag = 0.5;
                    absentflag = 0.5;
                }
                else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Shift_IsMarkHalfDayTime && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objAttendanceLogs.InTime) >= App_Shift_MarkHalfDayTime)
                {
                    // The arrival instant is built from AttendanceDate plus InTime and compared
                    // with App_Shift_MarkHalfDayTime, including the date part. The test therefore
                    // holds only when that setting carries the same calendar date. An InTime of
                    // "00:00" gives midnight, which is earlier than any later cut-off on that
                    // date.
                    detailedstatus = "Half Present for come after MarkHalfDayTime";
                    status = "1/2Present";
                    nextdaydetailedstatus = "½PLD";
                    prevdaydetailedstatus = "½P";
                    presentflag = 0.5;
                    absentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration == 0)
                {
                    // The comp-off branches run before the leave branches, so a day marked both
                    // comp-off and leave is labelled by comp-off. A full comp-off ("1.00") with no
                    // work leaves both fractions at 0.
                    detailedstatus = "on leave" + strLeave;
                    status = "on leave" + strLeave;
                    nextdaydetailedstatus = "L" + strLeave;
                    prevdaydetailedstatus = "L" + strLeave;

                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // For a full comp-off, a short partial-day duration yields an "Absent" text,
                    // but presentflag and absentflag are left at 0. The comp-off itself covers the
                    // day.
                    detailedstatus = "Absent for Less Work Duration for partial day on leave" + strLeave;
                    status = "Absent on leave" + strLeave;
                    nextdaydetailedstatus = "APLD" + strLeave;
                    prevdaydetailedstatus = "L" + strLeave;

                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // For a partial comp-off (LeaveStatus not "1.00") below the partial-day absent
                    // threshold, this branch only changes the texts and assigns neither fraction,
                    // so both stay 0.
                    detailedstatus = "1/2Absent for Less Work Duration for partial day on leave" + strLeave;
                    status = "1/2Absent on leave" + strLeave;
                    nextdaydetailedstatus = "1/2APLD" + strLeave;
                    prevdaydetailedstatus = "L" + strLeave;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // The same partial comp-off at or above the absent threshold earns half a day
                    // present. The remaining half is covered by the comp-off and is not counted as
                    // absent.
                    detailedstatus = "1/2 present for partial day on leave" + strLeave;
                    status = "½P on leave" + strLeave;
                    nextdaydetailedstatus = "½P" + strLeave;
                    prevdaydetailedstatus = "½P" + strLeave;
                    presentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    detailedstatus = "Half Present Less Work Duration for partial day on leave" + strLeave;
                    status = "1/2Present on leave" + strLeave;
                    nextdaydetailedstatus = "½PPLD" + strLeave;
                    prevdaydetailedstatus = "½P" + strLeave;
                    presentflag = 0.5;
                    absentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // On ordinary (non-partial-shift) comp-off days, a full comp-off below the
                    // absent threshold is labelled absent but again keeps both fractions at 0.
                    detailedstatus = "Absent for Less Work Duration on leave" + strLeave;
                    status = "Absent On Leave" + strLeave;
                    nextdaydetailedstatus = "ALD" + strLeave;
                    prevdaydetailedstatus = "L" + strLeave;

                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // A partial comp-off below the absent threshold counts its worked half as
                    // absent: absent 0.5, present 0.
                    detailedstatus = "1/2Absent for Less Work Duration on leave" + strLeave;
                    status = "1/2Absent On Leave" + strLeave;
                    nextdaydetailedstatus = "1/2ALD" + strLeave;
                    prevdaydetailedstatus = "½A" + strLeave;
                    absentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // This branch is enabled by the half-duration setting but compares Duration
                    // with the absent-duration threshold. A partial comp-off that reached that
                    // threshold therefore gets half present.
                    detailedstatus = "½Present on leave" + strLeave;
                    status = "½Present On Leave" + strLeave;
                    nextdaydetailedstatus = "½P" + strLeave;
                    prevdaydetailedstatus = "½P" + strLeave;
                    presentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // A full comp-off below the half-present threshold is split into 0.5 present
                    // and 0.5 absent, even though the comp-off covers the whole day.
                    detailedstatus = "Half Present Less Work Duration on leave" + strLeave;
                    status = "1/2Present On Leave" + strLeave;
                    nextdaydetailedstatus = "½PLD" + strLeave;
                    prevdaydetailedstatus = "½P" + strLeave;
                    presentflag = 0.5;
                    absentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration > 0)
                {
                    // Any remaining full comp-off with some worked time counts as fully present.
                    detailedstatus = "Present On leave" + strLeave;
                    status = "Present On leave" + strLeave;
                    nextdaydetailedstatus = "P" + strLeave;
                    prevdaydetailedstatus = "P" + strLeave;
                    presentflag = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration == 0)
                {
                    // The leave branches repeat the comp-off pattern for days with IsOnLeave. A
                    // full-day leave with no work keeps both fractions at 0.
                    detailedstatus = "on leave" + strLeave;
                    status = "on leave" + strLeave;
                    nextdaydetailedstatus = "L" + strLeave;
                    prevdaydetailedstatus = "L" + strLeave;


                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && objAttendanceLogs.Duration == 0)
                {
                    // A partial leave with no work marks the uncovered half as absent. For
                    // example, LeaveStatus ".50" with LeaveType "X" gives "on leave(½X)" with
                    // absent 0.5 and present 0.
                    detailedstatus = "on leave" + strLeave;
                    status = "on leave" + strLeave;
                    nextdaydetailedstatus = "L" + strLeave;
                    prevdaydetailedstatus = "L" + strLeave;
                    absentflag = 0.5;
                    presentflag = 0;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // A full leave on a partial-day shift with too little work is labelled absent,
                    // but both fractions stay 0 because the leave covers the day.
                    detailedstatus = "Absent for Less Work Duration for partial day on leave" + strLeave;
                    status = "Absent on leave" + strLeave;
                    nextdaydetailedstatus = "APLD" + strLeave;
                    prevdaydetailedstatus = "L" + strLeave;

                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // A partial leave with a short partial-day duration counts the worked half as
                    // absent (0.5). Its StatusCode is "½A" plus the leave suffix.
                    detailedstatus = "1/2Absent for Less Work Duration for partial day on leave" + strLeave;
                    status = "1/2Absent on leave" + strLeave;
                    nextdaydetailedstatus = "1/2APLD" + strLeave;
                    prevdaydetailedstatus = "½A" + strLeave;
                    absentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // A partial leave that reached the partial-day absent threshold earns the
                    // worked half as present.
                    detailedstatus = "1/2 present for partial day on leave" + strLeave;
                    status = "½P on leave" + strLeave;
                    nextdaydetailedstatus = "½P" + strLeave;
                    prevdaydetailedstatus = "½P" + strLeave;
                    presentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // Half-present split for a full leave on a partial-day shift below the half
                    // threshold. This is reached only if the absent partial-day branch above did
                    // not match.
                    detailedstatus = "Half Present Less Work Duration for partial day on leave" + strLeave;
                    status = "1/2Present on leave" + strLeave;
                    nextdaydetailedstatus = "½PPLD" + strLeave;
                    prevdaydetailedstatus = "½P" + strLeave;
                    presentflag = 0.5;
                    absentflag = 0.5;
                }

                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // Full leave below the ordinary absent threshold: the text shows absent, the
                    // fractions stay 0.
                    detailedstatus = "Absent for Less Work Duration on leave" + strLeave;
                    status = "Absent On Leave" + strLeave;
                    nextdaydetailedstatus = "ALD" + strLeave;
                    prevdaydetailedstatus = "L" + strLeave;

                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // A partial leave below the ordinary absent threshold marks its worked half
                    // absent (0.5).
                    detailedstatus = "1/2Absent for Less Work Duration on leave" + strLeave;
                    status = "1/2Absent On Leave" + strLeave;
                    nextdaydetailedstatus = "1/2ALD" + strLeave;
                    prevdaydetailedstatus = "½A" + strLeave;
                    absentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // Like the comp-off twin, this is gated by the half-duration setting but
                    // measured against the absent-duration threshold.
                    detailedstatus = "½Present on leave" + strLeave;
                    status = "½Present On Leave" + strLeave;
                    nextdaydetailedstatus = "½P" + strLeave;
                    prevdaydetailedstatus = "½P" + strLeave;
                    presentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // A full leave below the half threshold is split 0.5 present and 0.5 absent.
                    detailedstatus = "Half Present Less Work Duration on leave" + strLeave;
                    status = "1/2Present On Leave" + strLeave;
                    nextdaydetailedstatus = "½PLD" + strLeave;
                    prevdaydetailedstatus = "½P" + strLeave;
                    presentflag = 0.5;
                    absentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration > 0)
                {

                    // A full leave with any worked time that no threshold rule caught counts as
                    // fully present. A partial leave that falls through all of these continues
                    // down the chain.
                    detailedstatus = "Present On leave" + strLeave;
                    status = "Present On leave" + strLeave;
                    nextdaydetailedstatus = "P" + strLeave;
                    prevdaydetailedstatus = "P" + strLeave;
                    presentflag = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && objAttendanceLogs.Duration == 0)
                {
                    // A restricted holiday with no work keeps both fractions at 0. Its two codes
                    // are only strLeave, which is empty unless LeaveStatus matched one of the four
                    // normalised values.
                    detailedstatus = "on Restricted Holiday" + strLeave;
                    status = "on Restricted Holiday" + strLeave;
                    nextdaydetailedstatus = strLeave;
                    prevdaydetailedstatus = strLeave;

                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // Restricted-holiday days use the same partial-day-then-ordinary threshold
                    // order. Unlike full leave, the absent cases here set absentflag to 1.
                    detailedstatus = "Absent for Less Work Duration for partial day on Restricted Holiday" + strLeave;
                    status = "Absent on Restricted Holiday" + strLeave;
                    nextdaydetailedstatus = "APLD" + strLeave;
                    prevdaydetailedstatus = strLeave;
                    absentflag = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // Half-present split for a restricted holiday on a partial-day shift that is
                    // short of the half threshold.
                    detailedstatus = "Half Present Less Work Duration for partial day on Restricted Holiday" + strLeave;
                    status = "1/2Present on Restricted Holiday" + strLeave;
                    nextdaydetailedstatus = "½PPLD" + strLeave;
                    prevdaydetailedstatus = "½P" + strLeave;
                    presentflag = 0.5;
                    absentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // An ordinary-shift restricted holiday below the absent threshold counts as a
                    // full absence, and its StatusCode is only the leave suffix.
                    detailedstatus = "Absent for Less Work Duration on Restricted Holiday" + strLeave;
                    status = "Absent On Restricted Holiday" + strLeave;
                    nextdaydetailedstatus = "ALD" + strLeave;
                    prevdaydetailedstatus = strLeave;
                    absentflag = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // A restricted holiday below the half threshold is split 0.5 and 0.5.
                    detailedstatus = "Half Present Less Work Duration on Restricted Holiday" + strLeave;
                    status = "1/2Present On Restricted Holiday" + strLeave;
                    nextdaydetailedstatus = "½PLD" + strLeave;
                    prevdaydetailedstatus = "½P" + strLeave;
                    presentflag = 0.5;
                    absentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && objAttendanceLogs.Duration > 0)
                {

                    // A restricted holiday with worked time that passed all thresholds counts as
                    // fully present.
                    detailedstatus = "Present On Restricted Holiday" + strLeave;
                    status = "Present On Restricted Holiday" + strLeave;
                    nextdaydetailedstatus = "P" + strLeave;
                    prevdaydetailedstatus = "P" + strLeave;
                    presentflag = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.Duration == 0)
                {
                    // Reached by comp-off days that no earlier comp-off branch took, for example a
                    // LeaveStatus other than "1.00" with zero Duration and neither less-duration
                    // setting on. Both fractions stay 0.
                    detailedstatus = "On Comp Off" + strLeave;
                    status = "On Comp Off" + strLeave;
                    nextdaydetailedstatus = strLeave;
                    prevdaydetailedstatus = strLeave;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // Unlike the LeaveStatus-specific comp-off branches above, these later
                    // comp-off branches set absentflag to 1 for a short day.
                    detailedstatus = "Absent for Less Work Duration for partial day on Comp Off" + strLeave;
                    status = "Absent on Comp Off" + strLeave;
                    nextdaydetailedstatus = "APLD" + strLeave;
                    prevdaydetailedstatus = strLeave;
                    absentflag = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // Half split for a comp-off on a partial-day shift below the half threshold.
                    detailedstatus = "Half Present Less Work Duration for partial day on Comp Off" + strLeave;
                    status = "1/2Present on Comp Off" + strLeave;
                    nextdaydetailedstatus = "½PPLD" + strLeave;
                    prevdaydetailedstatus = "½P" + strLeave;
                    presentflag = 0.5;
                    absentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // An ordinary-shift comp-off below the absent threshold counts as a full
                    // absence.
                    detailedstatus = "Absent for Less Work Duration on Comp Off" + strLeave;
                    status = "Absent On Comp Off" + strLeave;
                    nextdaydetailedstatus = "ALD" + strLeave;
                    prevdaydetailedstatus = strLeave;
                    absentflag = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    // An ordinary-shift comp-off below the half threshold is split 0.5 and 0.5.
                    detailedstatus = "Half Present Less Work Duration on Comp Off" + strLeave;
                    status = "1/2Present On Comp Off" + strLeave;
                    nextdaydetailedstatus = "½PLD" + strLeave;
                    prevdaydetailedstatus = "½P" + strLeave;
                    presentflag = 0.5;
                    absentflag = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.Duration > 0)
                {
                    // A comp-off with worked time past all thresholds counts as fully present.
                    detailedstatus = "Present On Comp Off" + strLeave;
                    status = "Present On Comp Off" + strLeave;
                    nextdaydetailedstatus = "P" + strLeave;
                    prevdaydetailedstatus = "P" + strLeave;
                    presentflag = 1;

                }

                else
                {
                    // The else block handles holidays, weekly offs and plain working days not
                    // caught above. Prefix rule: if the previous day, or the day before it when
                    // that was a weekly off, has StatusCode "A", "WOA" or "HOA", today's holiday
                    // becomes a full absence. For example, Friday "A" followed by Saturday holiday
                    // gives Saturday "HOA". Worked Duration is not checked here.
                    if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsPrefixMarkWOAndHAbsent && (prevdaystatus == "A" || prevdaystatus == "WOA" || prevdaystatus == "HOA"))
                    {
                        detailedstatus = "Prefix Holiday Absent";
                        status = "Absent";
                        nextdaydetailedstatus = "HOA";
                        prevdaydetailedstatus = "HOA";
                        absentflag = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsPrefixMarkWOAndHAbsent && (prevdaystatus == "A" || prevdaystatus == "WOA" || prevdaystatus == "HOA"))
                    {
                        // Same prefix rule for weekly offs. Holidays are tested first, so a day
                        // marked both holiday and weekly off is labelled as a holiday.
                        detailedstatus = "Prefix Weekly Off Absent";
                        status = "Absent";
                        nextdaydetailedstatus = "WOA";
                        prevdaydetailedstatus = "WOA";
                        absentflag = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsSuffixMarkWOAndHAbsent && (nextdaystatus == "A" || nextdaystatus == "WOA" || nextdaystatus == "HOA"))
                    {
                        // The suffix rule uses the following day instead. It is tested only after
                        // both prefix checks have failed.
                        detailedstatus = "Suffix Holiday Absent";
                        status = "Absent";
                        nextdaydetailedstatus = "HOA";
                        prevdaydetailedstatus = "HOA";
                        absentflag = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsSuffixMarkWOAndHAbsent && (nextdaystatus == "A" || nextdaystatus == "WOA" || nextdaystatus == "HOA"))
                    {
                        detailedstatus = "Suffix Weekly Off Absent";
                        status = "Absent";
                        nextdaydetailedstatus = "WOA";
                        prevdaydetailedstatus = "WOA";
                        absentflag = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsBothMarkWOAndHAbsent && prevdaystatus == "A" && nextdaystatus == "A")
                    {
                        // "Both" mode needs exactly "A" on each side after skipping one off day. A
                        // neighbour coded "WOA" or "HOA" does not count here, unlike in the prefix
                        // and suffix rules.
                        detailedstatus = "Both Suffix and Prefix Holiday Absent";
                        status = "Absent";
                        nextdaydetailedstatus = "HOA";
                        prevdaydetailedstatus = "HOA";
                        absentflag = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsBothMarkWOAndHAbsent && prevdaystatus == "A" && nextdaystatus == "A")
                    {
                        detailedstatus = "Both Suffix and Prefix Weekly Off Absent";
                        status = "Absent";
                        nextdaydetailedstatus = "WOA";
                        prevdaydetailedstatus = "WOA";
                        absentflag = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration == 0)
                    {

                        // A holiday with no worked time keeps both fractions at 0.
                        detailedstatus = "On Holiday";
                        status = "On Holiday";
                        nextdaydetailedstatus = "HO";
                        prevdaydetailedstatus = "HO";

                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                    {
                        // A holiday with too little partial-day work changes only the texts and
                        // keeps both fractions at 0. The final block may turn this status back
                        // into a plain holiday.
                        detailedstatus = "Absent for Less Work Duration for partial day on Holiday";
                        status = "Absent on Holiday";
                        nextdaydetailedstatus = "APLD(HO)";
                        prevdaydetailedstatus = "HOA";
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                    {
                        // A half-present holiday sets presentflag to 0.5 and leaves absentflag at
                        // 0.
                        detailedstatus = "Half Present Less Work Duration for partial day on Holiday";
                        status = "1/2Present on Holiday";
                        nextdaydetailedstatus = "½PPLD(HO)";
                        prevdaydetailedstatus = "½P(HO)";
                        presentflag = 0.5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                    {
                        // The comparison is strictly greater. A Duration exactly equal to the half
                        // threshold skips this branch and continues to the ordinary-shift rules,
                        // ending as "Present On Holiday" if none of them match.
                        detailedstatus = "Present On Holiday";
                        status = "Present On Holiday";
                        nextdaydetailedstatus = "HOP";
                        prevdaydetailedstatus = "HOP";
                        presentflag = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                    {
                        // An ordinary-shift holiday below the absent threshold is labelled absent,
                        // with both fractions at 0.
                        detailedstatus = "Absent for Less Work Duration on Holiday";
                        status = "Absent On Holiday";
                        nextdaydetailedstatus = "ALD(HO)";
                        prevdaydetailedstatus = "HOA";
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                        detailedstatus = "Half Present Less Work Duration on Holiday";
                        status = "1/2Present On Holiday";
                        nextdaydetailedstatus = "½PLD(HO)";
                        prevdaydetailedstatus = "½P(HO)";
                        presentflag = 0.5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration > 0)
                    {
                        // A holiday with worked time that no threshold caught is fully present.
                        detailedstatus = "Present On Holiday";
                        status = "Present On Holiday";
                        nextdaydetailedstatus = "HOP";
                        prevdaydetailedstatus = "HOP";
                        presentflag = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.Duration == 0)
                    {

                        // Weekly offs follow the same order as holidays: no work, then partial-day
                        // absent, half, above-half, ordinary absent, half, and finally present.
                        detailedstatus = "On WeeklyOff";
                        status = "On WeeklyOff";
                        nextdaydetailedstatus = "WO";
                        prevdaydetailedstatus = "WO";

                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                    {
                        // A short weekly off changes only the texts and keeps both fractions at 0.
                        // The final block may revert it to "On WeeklyOff".
                        detailedstatus = "Absent for Less Work Duration for partial day on WeeklyOff";
                        status = "Absent on WeeklyOff";
                        nextdaydetailedstatus = "APLD(WO)";
                        prevdaydetailedstatus = "WOA";
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                    {
                        detailedstatus = "Half Present Less Work Duration for partial day on WeeklyOff";
                        status = "1/2Present on WeeklyOff";
                        nextdaydetailedstatus = "½PPLD(WO)";
                        prevdaydetailedstatus = "½P(WO)";
                        presentflag = 0.5;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                    {
                        // The strict greater-than is used here too, so a Duration equal to the
                        // half threshold continues to the ordinary-shift rules.
                        detailedstatus = "Present On WeeklyOff";
                        status = "Present On WeeklyOff";
                        nextdaydetailedstatus = "WOP";
                        prevdaydetailedstatus = "WOP";
                        presentflag = 1;
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                    {
                        // A weekly off below the ordinary absent threshold keeps both fractions at
                        // 0 but carries absent texts.
                        detailedstatus = "Absent for Less Work Duration on WeeklyOff";
                        status = "Absent On WeeklyOff";
                        nextdaydetailedstatus = "ALD(WO)";
                        prevdaydetailedstatus = "WOA";
                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                    {
                        // A half-present weekly off sets only presentflag to 0.5.
                        detailedstatus = "Half Present Less Work Duration on WeeklyOff";
                        status = "1/2Present On WeeklyOff";
                        nextdaydetailedstatus = "½PLD(WO)";
                        prevdaydetailedstatus = "½P(WO)";
                        presentflag = 0.5;


                    }
                    else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.Duration > 0)
                    {
                        // A weekly off with any worked time that passed every threshold counts as
                        // fully present.
                        detailedstatus = "Present On WeeklyOff";
                        status = "Present On WeeklyOff";
                        nextdaydetailedstatus = "WOP";
                        prevdaydetailedstatus = "WOP";

                        presentflag = 1;
                    }
                    else
                        if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.LateBy >= App_Category_MarkHalfDay_LateByMins)
                        {

                            // The late and early rules start here, for working days only. Daily
                            // mode: LateBy at or above the half-day limit makes the day half
                            // present. For example, with a limit of 30, a LateBy of 45 matches.
                            detailedstatus = "Mark Half Day Late By";
                            status = "1/2Present";
                            nextdaydetailedstatus = "½PL";
                            prevdaydetailedstatus = "½P";
                            presentflag = 0.5;
                            absentflag = 0.5;
                            // If the same day is also early by at least the early half-day limit,
                            // both halves become absent: present 0, absent 1.
                            if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objAttendanceLogs.EarlyBy >= App_Category_MarkHalfDay_EarlyGoing)
                            {
                                detailedstatus = "Mark Half Day Late By and  Mark Half Day Early By";
                                status = "½Absent+½Absent";
                                nextdaydetailedstatus = "½A+½A";
                                prevdaydetailedstatus = "½A+½A";
                                presentflag = 0;
                                absentflag = 1;
                            }

                        }
                        else
                            if (!IsAlreadyContinuousLatePunished && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Half Day")
                        {
                            // Continuous-late rule: once the month's late count reaches
                            // App_Category_LateDay and this has not already been applied, the day
                            // is half present. The Full Day version of the same rule sits further
                            // down.
                            detailedstatus = "Continuous Late Half Day Present";
                            status = "1/2Present";
                            nextdaydetailedstatus = "½PCL";
                            prevdaydetailedstatus = "½P";

                            presentflag = 0.5;
                            absentflag = 0.5;
                        }
                        else
                             if (!IsAlreadyContinuousLatePunished && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && LateByCount >= App_Category_DeductContiLateLeaveLateFor && App_Category_DeductContiLateLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                // DeductLeaveAsPerCategorySettings sits last in the condition, so
                                // short-circuit evaluation calls it only when every earlier test
                                // holds. It receives the record by ref. App_Global_IsMarkedAsLOP
                                // is read after the call and decides between the LOP texts and the
                                // leave-deduction texts.
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    detailedstatus = "Continuous Late Half Day Present for LOP Leave";
                                    status = "1/2Present";
                                    nextdaydetailedstatus = "½PCL";
                                    prevdaydetailedstatus = "½P(LOP)";

                                    presentflag = 0.5;
                                    absentflag = 0.5;
                                }
                                else
                                {
                                    // When leave is deducted, the missing half is covered by
                                    // leave, so absentflag is 0 and only 0.5 present is counted.
                                    detailedstatus = "Continuous Late Half Day Leave Deduction";
                                    status = "1/2Present";
                                    nextdaydetailedstatus = "L_CL";
                                    prevdaydetailedstatus = "½P(L)";
                                    presentflag = 0.5;
                                    absentflag = 0;
                                }
                        }
                        else
                            if (!IsAlreadyContinuousEarlyPunished && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && EarlyByCount >= App_Category_DeductContiEarlyLeaveEarlyFor && App_Category_DeductContiEarlyLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    // The continuous-early half-day deduction is tested before the
                                    // Full Day continuous-late rules. A day meeting both a late
                                    // and an early continuous rule takes the first match in this
                                    // order.
                                    detailedstatus = "Continuous Early Half Day Present for LOP Leave";
                                    status = "1/2Present";
                                    nextdaydetailedstatus = "½PCL";
                                    prevdaydetailedstatus = "½P(LOP)";
                                    presentflag = 0.5;
                                    absentflag = 0.5;
                                }
                                else
                                {
                                    detailedstatus = "Continuous Early Half Day Leave Deduction";
                                    status = "1/2Present";
                                    nextdaydetailedstatus = "L_CL";
                                    prevdaydetailedstatus = "½P(L)";
                                    presentflag = 0.5;
                                    absentflag = 0;
                                }
                        }
                        else
                            if (!IsAlreadyContinuousLatePunished && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Full Day")
                        {
                            // Full-day continuous-late marking: the whole day becomes absent.
                            detailedstatus = "Continuous Late Absent";
                            status = "Absent";
                            nextdaydetailedstatus = "ACL";
                            prevdaydetailedstatus = "A";
                            presentflag = 0;
                            absentflag = 1;
                        }
                        else
                            if (!IsAlreadyContinuousLatePunished && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && LateByCount >= App_Category_DeductContiLateLeaveLateFor && App_Category_DeductContiLateLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    detailedstatus = "Continuous Late Absent for LOP Leave";
                                    status = "Absent";
                                    nextdaydetailedstatus = "ACL";
                                    prevdaydetailedstatus = "A(LOP)";
                                    presentflag = 0;
                                    absentflag = 1;
                                }
                                else
                                {
                                    // For a full-day leave deduction, both fractions are 0 and
                                    // status is the code "ADLConL" rather than a readable text.
                                    detailedstatus = "Continuous Late Full Day Leave Deduction";
                                    status = "ADLConL";
                                    nextdaydetailedstatus = "L_CL";
                                    prevdaydetailedstatus = "L";
                                    presentflag = 0;
                                    absentflag = 0;
                                }
                        }
                        else
                            if (!IsAlreadyContinuousEarlyPunished && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly && EarlyByCount >= App_Category_ConEarlyDay && App_Category_AbsentTypeConEarly == "Full Day")
                        {
                            // The continuous-early mark rules are split by
                            // App_Category_AbsentTypeConEarly. Here Full Day comes before Half
                            // Day, the reverse of the late rules.
                            detailedstatus = "Continuous Early Absent";
                            status = "Absent";
                            nextdaydetailedstatus = "ACL";
                            prevdaydetailedstatus = "A";
                            presentflag = 0;
                            absentflag = 1;
                        }
                        else
                            if (!IsAlreadyContinuousEarlyPunished && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly && EarlyByCount >= App_Category_ConEarlyDay && App_Category_AbsentTypeConEarly == "Half Day")
                        {
                            detailedstatus = "Continuous Early  Half Day Present";
                            status = "1/2Present";
                            nextdaydetailedstatus = "½PCL";
                            prevdaydetailedstatus = "½P";
                            presentflag = 0.5;
                            absentflag = 0.5;
                        }
                        else
                            if (!IsAlreadyContinuousEarlyPunished && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && EarlyByCount >= App_Category_DeductContiEarlyLeaveEarlyFor && App_Category_DeductContiEarlyLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    // With loss of pay, the full day is absent. Otherwise it is a
                                    // leave day with both fractions at 0.
                                    detailedstatus = "Continuous Early Absent for LOP Leave";
                                    status = "Absent";
                                    nextdaydetailedstatus = "ACL";
                                    prevdaydetailedstatus = "A(LOP)";
                                    presentflag = 0;
                                    absentflag = 1;
                                }
                                else
                                {
                                    detailedstatus = "Continuous Early Full Day Leave Deduction";
                                    status = "ADLConE";
                                    nextdaydetailedstatus = "L_CL";
                                    prevdaydetailedstatus = "L";
                                    presentflag = 0;
                                    absentflag = 0;
                                }
                        }
                        else
                            if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.LateBy >= App_Category_DeductLateByLeaveLateFor && App_Category_DeductLateByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                // Daily late-by-minutes leave deduction, half-day size. The LOP
                                // and non-LOP paths each check a second, early-by deduction that
                                // can consume the other half.
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    detailedstatus = "Mark Half Day Late By for LOP Leave";
                                    status = "1/2Present";
                                    nextdaydetailedstatus = "½PL";
                                    prevdaydetailedstatus = "½P(LOP)";
                                    presentflag = 0.5;
                                    absentflag = 0.5;
                                    // The nested condition calls DeductLeaveAsPerCategorySettings
                                    // again with "EarlyByMins". App_Global_IsMarkedAsLOP is then
                                    // read again, so the inner choice depends on the value left
                                    // after this second call.
                                    if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                                    {
                                        if (App_Global_IsMarkedAsLOP)
                                        {


                                            detailedstatus = "Mark Half Day Late By and  Mark Half Day Early By";
                                            status = "½Absent+½Absent";
                                            nextdaydetailedstatus = "½A+½A";
                                            prevdaydetailedstatus = "½A+½A";
                                            presentflag = 0;
                                            absentflag = 1;
                                        }
                                        else
                                        {
                                            // A late half marked absent plus an early half covered
                                            // by leave gives present 0 and absent 0.5.
                                            detailedstatus = "Mark Half Day Late By and  Deduct Half Day leave Early By";
                                            status = "½Absent+½L";
                                            nextdaydetailedstatus = "½A+½L";
                                            prevdaydetailedstatus = "½A+½L";
                                            presentflag = 0;
                                            absentflag = 0.5;
                                        }
                                    }



                                }
                                else
                                {
                                    // A late half covered by leave with the rest worked gives
                                    // present 0.5 and absent 0.
                                    detailedstatus = "Half Day Leave Dedution for Late By Mins";
                                    status = "1/2Present";
                                    nextdaydetailedstatus = "½PL";
                                    prevdaydetailedstatus = "½P(L)";

                                    presentflag = 0.5;
                                    absentflag = 0;
                                    if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                                    {
                                        if (App_Global_IsMarkedAsLOP)
                                        {
                                            // A late half covered by leave plus an early half
                                            // absent gives present 0 and absent 0.5.
                                            detailedstatus = "Deduct Half Day leave Late By and  Mark Half Day Early By";
                                            status = "½Leave+½Absent";
                                            nextdaydetailedstatus = "½L+½A";
                                            prevdaydetailedstatus = "½L+½A";
                                            presentflag = 0;
                                            absentflag = 0.5;

                                        }
                                        else
                                        {

                                            // Both halves covered by leave gives both fractions at
                                            // 0.
                                            detailedstatus = "Deduct Half Day leave Late By and  Deduct Half Day leave Early By";
                                            status = "½Leave+½Leave";
                                            nextdaydetailedstatus = "½L+½L";
                                            prevdaydetailedstatus = "½L+½L";
                                            presentflag = 0;
                                            absentflag = 0;
                                        }
                                    }
                                }
                        }
                        else
                            if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && objAttendanceLogs.LateBy >= App_Category_DeductLateByLeaveLateFor && App_Category_LateEarlyRecurringType == "Daily Basis" && App_Category_DeductLateByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                // Full-day late deduction. With LOP the day is absent; otherwise
                                // it is a leave day with status "L" and both fractions at 0.
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    detailedstatus = "Full Day Late By for LOP Leave";
                                    status = "A";
                                    nextdaydetailedstatus = "AL";
                                    prevdaydetailedstatus = "A(LOP)";
                                    presentflag = 0;
                                    absentflag = 1;
                                }
                                else
                                {
                                    detailedstatus = "Full Day Leave Dedution for Late By Mins";
                                    status = "L";
                                    nextdaydetailedstatus = "L_MIL";
                                    prevdaydetailedstatus = "L";
                                    presentflag = 0;
                                    absentflag = 0;
                                }
                        }
                        else
                            if (objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
                        {
                            detailedstatus = "Present";
                            status = "Present";
                            nextdaydetailedstatus = "P";
                            prevdaydetailedstatus = "P";

                            presentflag = 1;
                            if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Shift_IsMarkHalfDayTime && Convert.ToDateTime(objAttendanceLogs.AttendanceDate + " " + objAttendanceLogs.InTime) >= App_Shift_MarkHalfDayTime)
                            {
                                detailedstatus = "Half Present for come after MarkHalfDayTime";
                                status = "1/2Present";
                                nextdaydetailedstatus = "½PLD";
                                prevdaydetailedstatus = "½P";
                                presentflag = 0.5;
                                absentflag = 0.5;
                            }
                        }
                        else
                            if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_MarkHalfDay_EarlyGoing)
                        {
                            // Daily early-going rules come after all the late and continuous
                            // rules. A day that is both late and early is labelled by whichever
                            // rule matches first.
                            detailedstatus = "Mark Half Day Early By";
                            status = "1/2Present";
                            nextdaydetailedstatus = "½PE";
                            prevdaydetailedstatus = "½P";
                            presentflag = 0.5;
                            absentflag = 0.5;

                        }
                        else
                            if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                // Half-day early deduction: LOP gives 0.5 absent, while deducted
                                // leave gives 0 absent. Present is 0.5 in both cases.
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    detailedstatus = "Mark Half Day Early By for LOP Leave";
                                    status = "1/2Present";
                                    nextdaydetailedstatus = "½PE";
                                    prevdaydetailedstatus = "½P(LOP)";
                                    presentflag = 0.5;
                                    absentflag = 0.5;
                                }
                                else
                                {
                                    detailedstatus = "Half Day Leave Dedution for Early By Mins";
                                    status = "1/2Present";
                                    nextdaydetailedstatus = "½PE";
                                    prevdaydetailedstatus = "½P(L)";
                                    presentflag = 0.5;
                                    absentflag = 0.0;

                                }
                        }
                        else
                            if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                // Full-day early deduction mirrors the late version: absent under
                                // LOP, otherwise leave with both fractions at 0.
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    detailedstatus = "Mark Full Day Absent Early By for LOP Leave";
                                    status = "Absent";
                                    nextdaydetailedstatus = "AE";
                                    prevdaydetailedstatus = "A(LOP)";
                                    presentflag = 0;
                                    absentflag = 1;
                                }
                                else
                                {
                                    detailedstatus = "Full Day Leave Dedution for Early By Mins";
                                    status = "L";
                                    nextdaydetailedstatus = "E_MIL";
                                    prevdaydetailedstatus = "L";
                                    presentflag = 0;
                                    absentflag = 0;
                                }
                        }
                        else
                            if (IsAlreadyContinuousLatePunished && objAttendanceLogs.LateBy > 0 && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                // Once the continuous-late penalty has already been applied, each
                                // further day with LateBy above 0 is penalised again. The size
                                // comes from App_Category_DeductContiLateLeaveDay, and anything
                                // other than "Half Day" is treated as a full day.
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    if (App_Category_DeductContiLateLeaveDay == "Half Day")
                                    {
                                        detailedstatus = "Half Day Present for Cotinuous Late Recurring for LOP Leave";
                                        status = "½P";
                                        nextdaydetailedstatus = "½PCL";
                                        prevdaydetailedstatus = "½P(LOP)";
                                        presentflag = 0.5;
                                        absentflag = 0.5;
                                    }
                                    else
                                    {
                                        detailedstatus = "Full Day Absent for Cotinuous Late Recurring";
                                        status = "A";
                                        nextdaydetailedstatus = "ACL";
                                        prevdaydetailedstatus = "A(LOP)";
                                        presentflag = 0;
                                        absentflag = 1;
                                    }
                                }
                                else
                                {
                                    if (App_Category_DeductContiLateLeaveDay == "Half Day")
                                    {
                                        detailedstatus = "Half Day Leave Dedution for Cotinuous Late Recurring";
                                        status = "1/2Present";
                                        nextdaydetailedstatus = "½PCL";
                                        prevdaydetailedstatus = "½P(L)";

                                        presentflag = 0.5;
                                        absentflag = 0;
                                    }
                                    else
                                    {
                                        // A repeated full-day late deduction leaves both fractions
                                        // at 0 and writes "ADLConL" into DetailedStatusCode.
                                        detailedstatus = "Full Day Leave Dedution for Cotinuous Late Recurring";
                                        status = "L";
                                        nextdaydetailedstatus = "ADLConL";
                                        prevdaydetailedstatus = "L";
                                        presentflag = 0;
                                        absentflag = 0;
                                    }

                                }
                        }
                        else
                            if (IsAlreadyContinuousLatePunished && objAttendanceLogs.LateBy > 0 && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark)
                        {
                            // A repeated continuous-late marking without leave deduction uses
                            // App_Category_AbsentType. Any value other than "Half Day" gives a
                            // full absence.
                            if (App_Category_AbsentType == "Half Day")
                            {
                                detailedstatus = "Half Day Present for Cotinuous Late Recurring";
                                status = "½P";
                                nextdaydetailedstatus = "½PCL";
                                prevdaydetailedstatus = "½P";

                                presentflag = 0.5;
                                absentflag = 0.5;
                            }
                            else
                            {
                                detailedstatus = "Full Day Absent for Cotinuous Late Recurring";
                                status = "A";
                                nextdaydetailedstatus = "ACL";
                                prevdaydetailedstatus = "A";
                                presentflag = 0;
                                absentflag = 1;
                            }

                        }
                        else
                            if (IsAlreadyContinuousEarlyPunished && objAttendanceLogs.EarlyBy > 0 && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                // Repeat penalties for continuous early leaving, in the same
                                // pattern as the late ones. The LOP flag is again read after the
                                // deduction call inside the condition.
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                                    {
                                        detailedstatus = "Half Day Present for Cotinuous Early Recurring for LOP Leave";
                                        status = "½P";
                                        nextdaydetailedstatus = "½PCL";
                                        prevdaydetailedstatus = "½P(LOP)";

                                        presentflag = 0.5;
                                        absentflag = 0.5;
                                    }
                                    else
                                    {



                                        detailedstatus = "Full Day Absent for Cotinuous Early Recurring";
                                        status = "A";
                                        nextdaydetailedstatus = "ACL";
                                        prevdaydetailedstatus = "A(LOP)";
                                        presentflag = 0;
                                        absentflag = 1;

                                    }
                                }
                                else
                                {
                                    if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                                    {
                                        detailedstatus = "Half Day Leave Dedution for Cotinuous Early Recurring";
                                        status = "½P";
                                        nextdaydetailedstatus = "½PCL";
                                        prevdaydetailedstatus = "½P(L)";
                                        presentflag = 0.5;
                                        absentflag = 0;
                                    }
                                    else
                                    {
                                        // The full-day, non-LOP case writes "ADLConE" into Status
                                        // and "ADLConL" into DetailedStatusCode.
                                        detailedstatus = "Full Day Leave Dedution for Cotinuous Early Recurring";
                                        status = "ADLConE";
                                        nextdaydetailedstatus = "ADLConL";
                                        prevdaydetailedstatus = "L";
                                        presentflag = 0;
                                        absentflag = 0;
                                    }
                                }
                        }
                        else
                            if (IsAlreadyContinuousEarlyPunished && objAttendanceLogs.EarlyBy > 0 && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly)
                        {
                            // A repeated continuous-early marking chooses half or full from
                            // App_Category_AbsentTypeConEarly, with any value other than "Half
                            // Day" giving a full absence.
                            if (App_Category_AbsentTypeConEarly == "Half Day")
                            {

                                detailedstatus = "Half Day Present for Cotinuous Early Recurring";
                                status = "½P";
                                nextdaydetailedstatus = "½PCL";
                                prevdaydetailedstatus = "½P";

                                presentflag = 0.5;
                                absentflag = 0.5;
                            }
                            else
                            {
                                detailedstatus = "Full Day Absent for Cotinuous Early Recurring";
                                status = "A";
                                nextdaydetailedstatus = "ACL";
                                prevdaydetailedstatus = "A";
                                presentflag = 0;
                                absentflag = 1;
                            }

                        }
                        else
                            if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && App_Category_LateEarlyRecurringType == "Monthly Basis" && LateByMonthMins >= App_Category_MarkHalfDay_LateByMins)
                        {
                            // Monthly mode compares the month total, including today's LateBy
                            // added near the top, with the limit and stores the excess. For
                            // example, a total of 130 against a limit of 120 gives a
                            // LateByAdjustment of 10.
                            objAttendanceLogs.LateByAdjustment = Convert.ToInt32(LateByMonthMins - App_Category_MarkHalfDay_LateByMins);
                            detailedstatus = "Mark Half Day Late By";
                            status = "1/2Present";
                            nextdaydetailedstatus = "½PL";
                            prevdaydetailedstatus = "½P";
                            presentflag = 0.5;
                            absentflag = 0.5;
                        }
                        else
                            if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && LateByMonthMins >= App_Category_DeductLateByLeaveLateFor && App_Category_DeductLateByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                // The adjustment is set before the LOP check, so it is stored in
                                // both branches.
                                objAttendanceLogs.LateByAdjustment = Convert.ToInt32(LateByMonthMins - App_Category_DeductLateByLeaveLateFor);
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    detailedstatus = "Mark Half Day Late By for LOP Leave";
                                    status = "1/2Present";
                                    nextdaydetailedstatus = "½PL";
                                    prevdaydetailedstatus = "½P(LOP)";
                                    presentflag = 0.5;
                                    absentflag = 0.5;
                                }
                                else
                                {
                                    detailedstatus = "Half Day Leave Dedution for Late By Mins";
                                    status = "1/2Present";
                                    nextdaydetailedstatus = "L_MIL";
                                    prevdaydetailedstatus = "½P(L)";

                                    presentflag = 0.5;
                                    absentflag = 0;
                                }

                        }
                        else
                            if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && LateByMonthMins >= App_Category_DeductLateByLeaveLateFor && App_Category_LateEarlyRecurringType == "Monthly Basis" && App_Category_DeductLateByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                // Full-day monthly late deduction. The excess over the leave limit
                                // is stored first, then the LOP flag chooses between absent and
                                // leave.
                                objAttendanceLogs.LateByAdjustment = Convert.ToInt32(LateByMonthMins - App_Category_DeductLateByLeaveLateFor);
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    detailedstatus = "Full Day absent Late By for LOP Leave";
                                    status = "Absent";
                                    nextdaydetailedstatus = "AL";
                                    prevdaydetailedstatus = "A(LOP)";
                                    presentflag = 0;
                                    absentflag = 1;
                                }
                                else
                                {
                                    detailedstatus = "Full Day Leave Dedution for Late By Mins";
                                    status = "L";
                                    nextdaydetailedstatus = "L_MIL";
                                    prevdaydetailedstatus = "L";
                                    presentflag = 0;
                                    absentflag = 0;
                                }
                        }
                        else
                            if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_MarkHalfDay_EarlyGoing)
                        {
                            // Monthly early-going follows the same pattern, using EarlyByMonthMins
                            // and EarlyByAdjustment.
                            objAttendanceLogs.EarlyByAdjustment = Convert.ToInt32(EarlyByMonthMins - App_Category_MarkHalfDay_EarlyGoing);
                            detailedstatus = "Mark Half Day Early By";
                            status = "1/2Present";
                            nextdaydetailedstatus = "½PE";
                            prevdaydetailedstatus = "½P";
                            presentflag = 0.5;
                            absentflag = 0.5;
                        }
                        else
                            if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                objAttendanceLogs.EarlyByAdjustment = Convert.ToInt32(EarlyByMonthMins - App_Category_DeductEarlyByLeaveEarlyFor);
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    detailedstatus = "Mark Half Day Early By for LOP Leave";
                                    status = "1/2Present";
                                    nextdaydetailedstatus = "½PE";
                                    prevdaydetailedstatus = "½P(LOP)";
                                    presentflag = 0.5;
                                    absentflag = 0.5;
                                }
                                else
                                {
                                    detailedstatus = "Half Day Leave Dedution for Early By Mins";
                                    status = "1/2Present";
                                    nextdaydetailedstatus = "E_MIL";
                                    prevdaydetailedstatus = "½P(L)";
                                    presentflag = 0.5;
                                    absentflag = 0.0;

                                }
                        }
                        else
                            if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                        {
                                // Full-day monthly early deduction. The excess is recorded first,
                                // then LOP decides between a full absence and a leave day.
                                objAttendanceLogs.EarlyByAdjustment = Convert.ToInt32(EarlyByMonthMins - App_Category_DeductEarlyByLeaveEarlyFor);
                                if (App_Global_IsMarkedAsLOP)
                                {
                                    detailedstatus = "Mark Absent Early By for LOP Leave";
                                    status = "Absent";
                                    nextdaydetailedstatus = "AE";
                                    prevdaydetailedstatus = "A(LOP)";
                                    presentflag = 0;
                                    absentflag = 1;
                                }
                                else
                                {
                                    detailedstatus = "Full Day Leave Dedution for Early By Mins";
                                    status = "L";
                                    nextdaydetailedstatus = "E_MIL";
                                    prevdaydetailedstatus = "L";
                                    presentflag = 0;
                                    absentflag = 0;
                                }
                        }

                        else
                        {
                            // The fallback for a working day that met no rule: fully present. When
                            // strLeave is non-empty, for example on a partial leave that dropped
                            // through, the leave texts are used instead.
                            detailedstatus = "Present";
                            status = "Present";
                            nextdaydetailedstatus = "P";
                            prevdaydetailedstatus = "P";
                            presentflag = 1;
                            if (strLeave.Trim() != "")
                            {
                                detailedstatus = "Present On leave" + strLeave;
                                status = "Present On leave" + strLeave;
                                nextdaydetailedstatus = "P" + strLeave;
                                prevdaydetailedstatus = "P" + strLeave;
                                presentflag = 1;
                            }
                        }
                }
                // When today's StatusCode is exactly "A" and the suffix rule is on, the code walks
                // back from D-1 to D-8, which is at most 8 days. It rewrites each day whose status
                // is exactly "WO" or "HO" as an absent off day and stops at the first day with any
                // other status. For example, Monday "A" after a Saturday and Sunday both "WO",
                // with Friday "P", rewrites Sunday and Saturday.
                if (App_Category_IsSuffixMarkWOAndHAbsent && prevdaydetailedstatus == "A")
                {
                    DateTime CheckedDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Date;
                    for (DateTime dt = CheckedDate.AddDays(-1); dt >= CheckedDate.AddDays(-8); dt = dt.AddDays(-1))
                    {
                        string dt_status = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, dt.ToString("yyyy-MM-dd"));
                        if (dt_status == "WO")
                            UpdateAttendanceLogs(dt.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Weekly Off Absent", "Absent", "WOA", "WOA", "1");
                        else if (dt_status == "HO")
                            UpdateAttendanceLogs(dt.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Holiday Absent", "Absent", "HOA", "HOA", "1");
                        else break;
                    }
                }
                // Only a full absence clears the late and early minutes. A half-absent day (0.5)
                // keeps them, so the late and early suffixes below can still apply.
                if (absentflag == 1)
                {
                    objAttendanceLogs.LateBy = 0;
                    objAttendanceLogs.EarlyBy = 0;

                }
                // When weekly-off and holiday absence for low duration is switched off, the four
                // "absent on off-day" texts are turned back into plain off-day texts. Duration and
                // OverTime are zeroed. The Present and Absent values set here are replaced a few
                // lines below by presentflag and absentflag, which the matching branches left at
                // 0.
                if (!App_Category_IsMarkWOAHOAforLDur)
                {
                    if (status == "Absent on WeeklyOff" || status == "Absent on Holiday" || status == "Absent On WeeklyOff" || status == "Absent On Holiday")
                    {
                        objAttendanceLogs.LateBy = 0;
                        objAttendanceLogs.EarlyBy = 0;

                        objAttendanceLogs.Absent = 0;
                        objAttendanceLogs.Present = 0;
                        objAttendanceLogs.Duration = 0;
                        objAttendanceLogs.OverTime = 0;
                        // The weekly-off marker is checked before the holiday marker, so a day
                        // marked as both reverts to "On WeeklyOff".
                        if (objAttendanceLogs.WeeklyOff == 1)
                        {
                            detailedstatus = "On WeeklyOff";
                            nextdaydetailedstatus = "WO";
                            status = "On WeeklyOff";
                            prevdaydetailedstatus = "WO";
                        }
                        else if (objAttendanceLogs.Holiday == 1)
                        {
                            detailedstatus = "On Holiday";
                            status = "On Holiday";
                            nextdaydetailedstatus = "HO";
                            prevdaydetailedstatus = "HO";

                        }
                    }
                }
                // Times are cut to HH:mm unless full seconds are required. If parsing fails, for
                // example on the empty strings set for out-of-station days, the exception is
                // swallowed. OutTime is then not reformatted when InTime was the one that failed.
                if (!App_Category_IsUseHHmmss)
                {
                    try
                    {
                        objAttendanceLogs.InTime = Convert.ToDateTime(objAttendanceLogs.InTime).ToString("HH:mm");
                        objAttendanceLogs.OutTime = Convert.ToDateTime(objAttendanceLogs.OutTime).ToString("HH:mm");
                    }
                    catch (Exception ex)
                    { }
                }



                // The locals are written only here, so every branch above can overwrite them
                // freely. Present and Absent take the fractions; the two fractions need not add up
                // to 1, as on leave-deduction days.
                objAttendanceLogs.Status = status ;
                objAttendanceLogs.DetailedStatus = detailedstatus;
                objAttendanceLogs.StatusCode = prevdaydetailedstatus;
                objAttendanceLogs.DetailedStatusCode = nextdaydetailedstatus;
                objAttendanceLogs.Present = presentflag;
                objAttendanceLogs.Absent = absentflag;
                // The missed-punch suffix is added only when some presence is recorded, and a
                // missed in punch takes priority over a missed out punch. The suffix is built from
                // the local status, so a later suffix block replaces it rather than adding to it.
                if (App_Category_SetMissedPunchStatus)
                {
                    if (objAttendanceLogs.MissedInPunch == 1 && objAttendanceLogs.Present > 0)
                    {
                        objAttendanceLogs.Status = status + "(MissedIn)";
                        objAttendanceLogs.StatusCode = prevdaydetailedstatus + "(MissedIn)";
                    }
                    else if (objAttendanceLogs.MissedOutPunch == 1 && objAttendanceLogs.Present > 0)
                    {
                        objAttendanceLogs.Status = status + "(Missedout)";
                        objAttendanceLogs.StatusCode = prevdaydetailedstatus + "(Missedout)";
                    }
                }
                // When missed punches are not to be counted as present or absent, either flag
                // replaces Status and StatusCode with "MissedPunch" and zeroes both fractions.
                // Because Present becomes 0, the ME and late/early suffix blocks below then skip
                // this record. DetailedStatus and DetailedStatusCode keep their values.
                if (!App_Category_IsConMissPunchInPrAb && App_Category_SetMissedPunchStatus)
                {
                    if (objAttendanceLogs.MissedInPunch == 1)
                    {
                        objAttendanceLogs.Status = "MissedPunch";
                        objAttendanceLogs.StatusCode = "MissedPunch";
                        objAttendanceLogs.Present = 0;
                        objAttendanceLogs.Absent = 0;
                    }
                    else if (objAttendanceLogs.MissedOutPunch == 1)
                    {
                        objAttendanceLogs.Status = "MissedPunch";
                        objAttendanceLogs.StatusCode = "MissedPunch";
                        objAttendanceLogs.Present = 0;
                        objAttendanceLogs.Absent = 0;
                    }
                }
                if (App_Category_SetMEStatus)
                {

                    // The substring test needs ReportPunchRecords to be non-null, since Contains
                    // is called on it outside any try. The marker must also be followed by a
                    // comma, which holds for entries that end in a comma.
                    if (objAttendanceLogs.ReportPunchRecords.Contains(")ME,") && objAttendanceLogs.Present > 0)
                    {
                        objAttendanceLogs.Status = status + "(ME)";
                        objAttendanceLogs.StatusCode = prevdaydetailedstatus + "(ME)";
                    }

                }

                // Both checks start from the local status, so when a day is both late and early,
                // only "(Early)" remains. A full absence has already had LateBy and EarlyBy
                // cleared and Present set to 0, so it gets neither suffix.
                if (App_Category_IsLateEarlyInStatus)
                {
                    if (objAttendanceLogs.Present > 0 && objAttendanceLogs.LateBy > 0)
                    {
                        objAttendanceLogs.Status = status + "(Late)";
                        objAttendanceLogs.StatusCode = prevdaydetailedstatus + "(Late)";
                    }
                    if (objAttendanceLogs.Present > 0 && objAttendanceLogs.EarlyBy > 0)
                    {
                        objAttendanceLogs.Status = status + "(Early)";
                        objAttendanceLogs.StatusCode = prevdaydetailedstatus + "(Early)";
                    }

                }
            }

    }
}
