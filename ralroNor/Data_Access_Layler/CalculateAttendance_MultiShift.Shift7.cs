/*
 * Works out the attendance result for one record's shift 7 and writes four fields onto the passed
 * MultiShiftAttendanceLogs object: a status text, a detailed status text and a short code for
 * each. It first builds a leave suffix from the record's leave fraction and type. It then tests
 * rules in a fixed order: ordinary workday absence and short-duration half day, then the leave,
 * restricted holiday, comp-off, holiday and weekly-off groups, then the late and early half-day
 * rules, and finally falls back to Present. The first rule that matches sets all four fields and
 * returns, so the order of the blocks decides the result whenever several conditions hold at once.
 * The on/off switches and minute thresholds come from App_Category_* members, which this code only
 * reads.
 */
using ralroNor.ClassObj;
using System;
using eTimeMate;
using System.Data.SqlClient;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        #region MultiShift

        #region Calulate For Full Day
        public void SetStatusAccordingEmployeeWorkDurationForShift7(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Stays empty unless the record is on leave, comp-off or restricted holiday and
            // LeaveStatus equals one of the four exact strings below. For example, LeaveStatus
            // ".50" with LeaveType "CL" gives "(½CL)". The match is an exact string comparison, so
            // "0.50" or "0.5" leaves the suffix empty. LeaveStatus must not be null when one of
            // these flags is set, because Equals is called on it.
            string appendString = "";
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) ||
                   Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                {
                    appendString = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                {
                    appendString = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                {
                    appendString = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                {
                    appendString = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }

            }
            #region Absent
            // Plain workday absence means none of the five day flags is set and there is no
            // shift-7 duration at all. A positive duration moves on to the threshold rules below.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift7Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "A";
                return;
            }
            // Tested before the half-day rule. Suppose the absent threshold is 240 and the
            // half-day threshold is 300. A duration of 200 gives ALD, 270 gives ½PLD, and 300 or
            // more goes on to the late and early rules. If the half-day threshold is set at or
            // below the absent threshold, the half-day rule can never match on a workday.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) &&
                                App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift7Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "A";
                return;
            }

            #endregion

            #region HalfDay

            // Uses the same five-flag workday test, so leave and off days never reach this rule.
            // They have their own half-day rules in the groups below.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P";
                return;
            }
            #endregion

            #region Leave
            // The leave group is checked before restricted holiday, comp-off, holiday and weekly
            // off. A record flagged both as leave and as one of those is therefore labelled as
            // leave. In this case only the status code carries "L" and the suffix, while the
            // detailed code is a bare "A".
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "on leave" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7Status = "on leave" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "L" + appendString;
                return;
            }
            // Zero duration was handled just above, so this rule only catches a positive duration
            // that is below the absent threshold while on leave.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan
                && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration on leave" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7Status = "Absent On Leave" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "L" + appendString;
                return;
            }
            // Reached when the absent rule is switched off or the duration is at or above its
            // threshold. With thresholds 240 and 300, a duration of 260 on leave gives "½PLD" plus
            // the suffix.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration on leave" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On Leave" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P" + appendString;
                return;
            }
            // Any leave record with positive duration that the earlier rules did not catch ends
            // here. Only a negative duration would let a leave record fall through to the later
            // groups.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On leave" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7Status = "Present On leave" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P" + appendString;
                return;
            }
            #endregion
            #region RestrictedHoliday
            // For restricted holidays the codes carry no letters of their own. Both codes are just
            // the suffix, which is an empty string when LeaveStatus matched none of the four
            // fractions.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "on Restricted Holiday" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7Status = "on Restricted Holiday" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = appendString;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = appendString;
                return;
            }
            // Unlike the leave group, the status code here is only the suffix, with no "L" prefix.
            // The detailed code gets "ALD" in front of the suffix.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan
                && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7Status = "Absent On Restricted Holiday" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = appendString;
                return;
            }
            // Same half-day threshold and switch as the workday and leave rules. Only the labels
            // differ, and these add "On Restricted Holiday" to the text.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On Restricted Holiday" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P" + appendString;
                return;
            }
            // Catches every remaining restricted-holiday record that has a positive duration.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On Restricted Holiday" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7Status = "Present On Restricted Holiday" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P" + appendString;
                return;
            }

            #endregion
            #region CompOff

            // As with restricted holidays, both codes are only the suffix, so they can be empty
            // strings.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "On Comp Off" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7Status = "On Comp Off" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = appendString;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = appendString;
                return;
            }
            // The comp-off group has no absent-for-less-duration rule. A short positive duration
            // is therefore either a half day, when that switch is on and the duration is under its
            // threshold, or Present On Comp Off.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "1/2Present On Comp Off" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On Comp Off" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P" + appendString;
                return;
            }
            // Catches the remaining comp-off records with a positive duration, including short
            // ones when the half-day switch is off.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On Comp Off" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7Status = "Present On Comp Off" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P" + appendString;
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P" + appendString;
                return;
            }
            #endregion

            #region Holiday

            // Holiday codes use a fixed "HO" marker rather than the leave suffix. The suffix is
            // only built for leave, comp-off and restricted holiday. A record flagged as both
            // holiday and leave was already handled in the leave group.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift7Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "HO";
                return;
            }
            // The status code here is only "(HO)", with no attendance letter. The detailed code is
            // "ALD(HO)".
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan
                && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift7Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "(HO)";
                return;
            }
            // Checked after the absent rule, so with thresholds 240 and 300 a holiday duration of
            // 250 gives "½P(HO)".
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P(HO)";
                return;
            }
            // Any positive holiday duration that passed the enabled thresholds counts as holiday
            // work, coded "HOP".
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift7Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "HOP";
                return;
            }

            #endregion

            #region WeeklyOff
            // The weekly-off group is tested after holiday, so a day flagged as both is labelled
            // as a holiday. Like holidays, it uses a fixed "WO" marker instead of the leave
            // suffix.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId7Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "WO";
                return;
            }
            // The status code is only "(WO)", mirroring the holiday rule.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan
                && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "(WO)";
                return;
            }
            // Same half-day threshold as the other groups, with "(WO)" appended to both codes.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration
                && objMultiShiftAttendanceLogs.MultiShiftId7Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P(WO)";
                return;
            }
            // Any remaining positive weekly-off duration is recorded as weekly-off work, coded
            // "WOP".
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId7Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "WOP";
                return;
            }
            #endregion

            #region Half Day
            // Reached by records that no earlier rule caught, such as ordinary workdays whose
            // duration passed the enabled thresholds. Both switches must be on, and the comparison
            // is strictly greater than. With a threshold of 120, LateBy 121 gives ½PL, while 120
            // goes on to the early rule. When a record is both late and early past their limits,
            // the late rule wins because it is tested first.
            if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId7LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½P";
                return;
            }
            // Uses App_Category_MarkHalfDay_EarlyGoing as the threshold and needs both of its
            // switches on. This rule sets the status code to "½E" rather than "½P", while the
            // status text is the same as in the late rule.
            if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId7EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift7Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift7StatusCode = "½E";
                return;
            }
            #endregion

            #region Present
            // Fallback when no rule matched: a record with duration and no late or early half-day
            // penalty is plain Present.
            objMultiShiftAttendanceLogs.MultiShift7DetailedStatus = "Present";
            objMultiShiftAttendanceLogs.MultiShift7Status = "Present";
            objMultiShiftAttendanceLogs.MultiShift7DetailedStatusCode = "P";
            objMultiShiftAttendanceLogs.MultiShift7StatusCode = "P";
            return;
            #endregion
        }
        #endregion

        #endregion
    }
}
