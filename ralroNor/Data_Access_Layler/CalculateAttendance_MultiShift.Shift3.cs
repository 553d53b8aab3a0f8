/*
 * Works out the attendance status of the third shift of a multi-shift day and writes it onto the
 * MultiShiftAttendanceLogs object passed in, as a detailed status, a status and a short code for
 * each. The one method runs an ordered chain of tests and stops at the first that matches. The
 * chain goes: plain absence, the short-duration rules for ordinary days, then leave, restricted
 * holiday, comp off, holiday and weekly off, then the late-arrival and early-going half-day rules,
 * with Present as the fallback. Thresholds and switches come from the App_Category_ members of the
 * class, not from the argument, so their values at call time decide the outcome.
 */
using System;
using eTimeMate;
using ralroNor.ClassObj;


namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Exactly one branch sets all four MultiShift3 fields and then returns, so the order of
        /// the branches is the precedence and moving one changes results. Flags are read through
        /// Convert.ToBoolean. The shift's worked time is MultiShiftId3Duration, compared against
        /// the App_Category_ ...Mins settings.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift3(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Stays empty unless one of the three leave-like flags is set and LeaveStatus matches
            // one of the four strings below. When empty, every later concatenation adds nothing.
            // Holiday and weekly off never get a bracket from this variable.
            string leaveType_Str = "";

            //code for Bracket
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // LeaveStatus is compared as an exact string, so it must be non-null whenever any
                // of the three flags is true. A value like "0.50" or "1" matches no branch and
                // leaves the bracket empty. Example: LeaveStatus ".50" with LeaveType X gives
                // "(½X)", while "1.00" gives "(X)" with no fraction mark.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                {
                    leaveType_Str = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                {
                    leaveType_Str = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                {
                    leaveType_Str = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                {
                    leaveType_Str = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
            }

            // Handles an ordinary working day with no recorded duration for shift 3. It is tested
            // before the threshold cases, so zero duration gives plain Absent ("A") rather than
            // the less-duration codes, even when those settings are on.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) 
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "A";
                return;
            }

            //Case 1

            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Reached only on an ordinary day with a nonzero duration. It comes before Case 2,
                // so with both settings on the absent limit wins. Example: absent limit 120 and
                // half limit 240 give ALD for 100, ½PLD for 200, and no match in either case for
                // 300.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "A";
                return;
            }
            // Case 2
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) 
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) 
                && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // The test is strict less-than, so a duration equal to the half-day limit skips
                // this branch and can end as Present.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P";
                return;
            }
            // Case 3
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0 )
            {
                // Leave with no worked time. The detailed code is a bare "A", while the status
                // code carries "L" and the bracket, for example "L(½X)".
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "on leave"+leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3Status = "on leave" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "L" + leaveType_Str;
                return;
            }

            //Case 4
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Leave cases come before restricted holiday, comp off, holiday and weekly off, so
                // a day flagged as both leave and holiday is described as leave. For nonzero
                // durations the same absent-then-half order as Cases 1 and 2 applies.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent for Less Work Duration on leave" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3Status = "Absent On Leave" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "L" + leaveType_Str;
                return;
            }

            //Case 5
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Half Present Less Work Duration on leave" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present On Leave" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P" + leaveType_Str;
                return;
            }

            //Case 6
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0)
            {
                // Any positive duration not caught by an enabled threshold lands here. With both
                // threshold settings off, every nonzero leave duration becomes Present On leave.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present On leave" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3Status = "Present On leave" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "P" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "P" + leaveType_Str;
                return;
            }
            //Case 7
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId3Duration ==0)
            {
                // Restricted holiday with no worked time. Both codes are just the bracket, such as
                // "(X)", or an empty string when LeaveStatus matched none of the four values.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "on Restricted Holiday" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3Status = "on Restricted Holiday" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = leaveType_Str;
                return;
            }

            //Case 8
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Unlike leave Case 4, the status code here has no "L" in front of the bracket.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3Status = "Absent On Restricted Holiday" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode =  leaveType_Str;
                return;
            }

            //Case 9
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present On Restricted Holiday" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P" + leaveType_Str;
                return;
            }
            //Case 10
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0)
            {
                // Same shape as Case 6 but reached only when the leave flag is false, since every
                // leave day with positive duration returns earlier.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present On Restricted Holiday" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3Status = "Present On Restricted Holiday" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "P" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "P" + leaveType_Str;
                return;
            }

            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId3Duration ==0)
            {
                // Comp off is checked only after leave and restricted holiday. As in Case 7, its
                // zero-duration codes are only the bracket.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "On Comp Off" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3Status = "On Comp Off" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = leaveType_Str;
                return;
            }

            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Comp off has no absent-for-less-duration step. A short nonzero duration either
                // meets this half-day test or becomes Present On Comp Off below, which happens
                // when the setting is off or the duration reaches the limit.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "1/2Present On Comp Off" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present On Comp Off" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P" + leaveType_Str;
                return;
            }

            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present On Comp Off" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3Status = "Present On Comp Off" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "P" + leaveType_Str;
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "P" + leaveType_Str;
                return;
            }

            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0)
            {
                // The holiday and weekly-off branches ignore leaveType_Str and use the fixed
                // suffixes (HO) and (WO). They are reached only when the leave, restricted holiday
                // and comp off flags are all false.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift3Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "HO";
                return;
            }

            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The status code is only "(HO)", with no absent letter, while the detailed code
                // is "ALD(HO)".
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "(HO)";
                return;
            }

            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P(HO)";
                return;
            }
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0)
            {
                // Worked time on a holiday gets its own code, HOP, rather than P with a suffix.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "HOP";
                return;
            }

            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId3Duration == 0)
            {
                // Weekly off is the last special-day category, so these branches apply only when
                // all four earlier flags are false.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "WO";
                return;
            }

            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "ALD(WO)";
                // As with holiday, the status code keeps only the suffix "(WO)" and drops the
                // absent letter.
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "(WO)";
                return;
            }

            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId3Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P(WO)";
                return;
            }


            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId3Duration > 0)
            {
                // Worked time on a weekly off gets its own code, WOP.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "WOP";
                return;
            }

            //Case Numeric-2-for Mark Half Day Late By
            if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId3LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // Reached only on an ordinary day whose nonzero duration got past the
                // short-duration checks. Both the deduct switch and the mark-half-day switch must
                // be on, and the comparison is strict: with a limit of 30, LateBy 45 gives a half
                // day but LateBy 30 does not. This is checked before early going, so a shift that
                // is both late and early is coded ½PL.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½P";
                return;
            }
            //Case Numeric-3-for Mark Half Day Early By
            if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId3EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Same structure as the late rule, but compared with
                // App_Category_MarkHalfDay_EarlyGoing and gated by the early-going switches. The
                // status code here is ½E, not ½P.
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift3Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift3StatusCode = "½E";
                return;
            }


            // Fallback when no branch matched: an ordinary day with a nonzero duration that is not
            // short under any enabled limit and is within both the late and early limits.
            objMultiShiftAttendanceLogs.MultiShift3DetailedStatus = "Present";
            objMultiShiftAttendanceLogs.MultiShift3Status = "Present";
            objMultiShiftAttendanceLogs.MultiShift3DetailedStatusCode = "P";
            objMultiShiftAttendanceLogs.MultiShift3StatusCode = "P";
        }



    }
}
