/*
 * Sets the four shift-9 status fields of a MultiShiftAttendanceLogs record: detailed text, short
 * text, detailed code and short code. It reads the record's leave, comp-off, restricted-holiday,
 * holiday and weekly-off flags, its shift-9 work duration and its late and early minutes, and
 * compares them with the App_Category_ switches and minute thresholds. First it builds a bracketed
 * leave suffix. Then it walks one ordered if/else chain in which the first matching branch wins.
 * Nothing is returned; the only effect is on the passed object.
 */
using ralroNor.ClassObj;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Branch order sets priority. Plain workdays come first, then leave, restricted holiday,
        /// comp off, holiday, weekly off, and last the late and early checks. A record flagged both
        /// on leave and on holiday therefore always gets a leave status, because the leave branches
        /// cover zero and positive durations before the holiday branches are tested.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift9(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Stays empty unless a leave, comp-off or restricted-holiday flag is set and
            // LeaveStatus equals one of four exact strings. For example, LeaveStatus ".50" with
            // LeaveType "SL" gives "(½SL)". The comparison is an exact string match, so "0.50" or
            // "0.5" leaves the suffix empty.
            string leaveSuffix = "";
            // Holiday and WeeklyOff take no part in the suffix; their branches append fixed "(HO)"
            // or "(WO)" text. Equals is called on LeaveStatus, so it must be non-null whenever one
            // of these three flags is set.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // A full-day status puts the leave type in brackets with no fraction sign.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                {
                    leaveSuffix = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                {
                    leaveSuffix = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                {
                    leaveSuffix = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                {
                    leaveSuffix = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
            }
            // The first three branches apply only when none of the five flags is set. A zero
            // duration is tested first, so a day with no work time is plain Absent whatever the
            // threshold settings are.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Reached with a nonzero duration below the absent threshold, and only when that
                // check is switched on. For example, a threshold of 120 and a duration of 90 give
                // "ALD" with the short code "A".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // The absent threshold is tested before this one, so the half-day result only
                // covers durations at or above it. With absent 120 and half 240, a duration of 200
                // lands here. If the half threshold is not above the absent one, this branch
                // cannot be reached while both checks are on.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
            {
                // The detailed code is a bare "A" without the suffix, while the short code carries
                // "L" plus the suffix, for example "L(½SL)".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "on leave" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9Status = "on leave" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "L" + leaveSuffix;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The short code stays "L" plus the suffix, as in the zero-duration leave case,
                // even though the texts say absent.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration on leave" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent On Leave" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "L" + leaveSuffix;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Same threshold order as on a workday: the absent check runs first, so this
                // covers durations between the two thresholds.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration on leave" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On Leave" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P" + leaveSuffix;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0)
            {
                // Reached when leave is set and the duration is positive but not caught by an
                // enabled threshold, so any work at all on a leave day counts as present.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On leave" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On leave" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P" + leaveSuffix;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
            {
                // Both codes are only the suffix here. If LeaveStatus matched none of the four
                // strings, both codes end up empty.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "on Restricted Holiday" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9Status = "on Restricted Holiday" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = leaveSuffix;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The short code holds only the suffix, with no letter, so it can also be empty.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent On Restricted Holiday" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = leaveSuffix;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Only reached when the restricted-holiday flag is set and the leave flag is not,
                // because the leave branches already cover zero and positive durations.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On Restricted Holiday" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P" + leaveSuffix;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0)
            {
                // A positive duration above any enabled threshold on a restricted holiday counts
                // as present with the suffix.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On Restricted Holiday" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On Restricted Holiday" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P" + leaveSuffix;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
            {
                // As with a restricted holiday, the codes are just the suffix and may be empty.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "On Comp Off" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9Status = "On Comp Off" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = leaveSuffix;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Comp off has no absent-for-short-work branch. A short duration goes to half
                // present when that check is on, and to present otherwise.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "1/2Present On Comp Off" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On Comp Off" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P" + leaveSuffix;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0)
            {
                // Covers all positive durations on comp off that the half-day check did not catch.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On Comp Off" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On Comp Off" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P" + leaveSuffix;
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P" + leaveSuffix;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
            {
                // Holiday statuses ignore leaveSuffix and use fixed "HO" codes. These branches run
                // only when none of leave, restricted holiday or comp off is set.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The short code is "(HO)" with no letter in front, unlike the workday absent code
                // "A".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Same order as the other day kinds: the absent threshold is checked before the
                // half-day threshold.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0)
            {
                // Work on a holiday above the thresholds gets its own code "HOP" rather than "P".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "HOP";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId9Duration == 0)
            {
                // Weekly off is tested after holiday, so a day flagged as both gets a holiday
                // status.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "WO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // As with holidays, the short code is only the bracketed "(WO)".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId9Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached only for a weekly-off duration between the absent threshold and the
                // half-day threshold, when the half-day check is on.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId9Duration > 0)
            {
                // Any positive weekly-off duration that no threshold caught gets "WOP".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "WOP";
            }
            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId9LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // Reached only on a plain workday whose duration cleared any enabled threshold.
                // Both switches must be on, and the comparison is strict: with a threshold of 60,
                // a late of 61 marks half day but 60 does not. Late is checked before early, so a
                // record that is both late and early gets "½PL".
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½P";
            }
            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId9EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Compares the early minutes against App_Category_MarkHalfDay_EarlyGoing as it
                // stands, and needs both early switches to be on. The short code is "½E", not the
                // "½P" used by the late branch.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift9Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "½E";
            }
            else
            {
                // Default for a plain workday with enough work time and no half-day late or early
                // mark. It is also the result for any flagged record that no earlier branch
                // matched.
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift9Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift9DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift9StatusCode = "P";
            }
        }
    }
}
