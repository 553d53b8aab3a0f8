/*
 * Sets the four fifth-shift status fields of a multi-shift attendance record: a long label, a
 * short label, a detailed code and a summary code. The single method reads the record's leave,
 * comp-off, restricted-holiday, holiday and weekly-off flags, along with its fifth-shift duration,
 * late minutes and early minutes. It compares these against the class's App_Category_ settings.
 * One long if/else-if chain decides the outcome, so the first matching branch wins and the order
 * of the branches is part of the rules.
 */
using System;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Only reads the record's flags, LeaveStatus, LeaveType and fifth-shift duration, late and
        /// early values, so these must be filled before the call. Every path through the chain,
        /// including the final else, writes all four MultiShift5 fields and overwrites whatever
        /// they held before.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift5(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Leave tag that is appended to the leave, restricted-holiday and comp-off labels and
            // codes. It stays empty unless one of those flags is set and LeaveStatus matches one
            // of the four values below.
            string lvStatus = "";
            // Only these three flags build a tag; holiday and weekly off never do.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // LeaveStatus is matched by Equals against these exact literals. A full day gives
                // "(LT)", and a fraction adds ¾, ½ or ¼ before the type, so LeaveStatus ".50" with
                // LeaveType "LT" yields "(½LT)". A value written another way, such as "0.50",
                // matches none of them and leaves the tag empty.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                {
                    lvStatus = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                {
                    lvStatus = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                {
                    lvStatus = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                {
                    lvStatus = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
            }

            //Absent 
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)
                && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // A plain working day has no leave, weekly off, comp off, restricted holiday or
                // holiday; with zero fifth-shift duration it is absent. This test comes before the
                // threshold rules, so a zero duration is never labelled ALD or ½PLD.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "A";
            }//Absent for less work duration
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)
                && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Only reached with a nonzero duration. It is checked before the half-day rule, so
                // with both rules on the lower band wins. With an absent threshold of 120 and a
                // half threshold of 240, a 90-minute shift gives ALD and a 180-minute shift gives
                // ½PLD. A 300-minute shift falls through to the late, early and present checks.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "A";
            }//Half present for less work duration
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)
                && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // The detailed code keeps the reason (½PLD) while the summary code collapses to
                // ½P, the same pattern as ALD versus A above.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present";

                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P";
            }//On Leave
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)
                && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // The leave branches come before restricted holiday, comp off, holiday and weekly
                // off, so a record flagged for leave and one of those takes a leave status. With
                // zero duration the detailed code is A, but the summary code is L plus the tag,
                // for example "L(½LT)".
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "on leave" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5Status = "on leave" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "L" + lvStatus;
            }//Absent for Less Work Duration on leave
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)
                && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Uses the same thresholds as the plain-day rules. With the example settings, a
                // 90-minute shift on leave gets ALD plus the tag, while its summary code stays L
                // plus the tag.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration on leave" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent On Leave" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "L" + lvStatus;
            }//Half Present Less Work Duration on leave 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)
                && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached on leave when the absent rule is off, or when the duration is at or
                // above the absent threshold but below the half-day threshold.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration on leave" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On Leave" + lvStatus;

                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P" + lvStatus;
            }//Present on leave 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                // Any positive duration not caught by the two threshold rules counts as present on
                // leave. The late and early half-day checks further down are therefore never
                // reached for a leave record with a positive duration.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On leave" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On leave" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P" + lvStatus;
            }//On Restricted Holiday
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)
                && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // The restricted-holiday branches mirror the leave ones but use an empty base
                // code. Here both codes are just the tag, for example "(¼LT)", or empty when
                // LeaveStatus matched nothing.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "on Restricted Holiday" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5Status = "on Restricted Holiday" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "" + lvStatus;
            }//Absent for Less Work Duration on Restricted Holiday 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The summary code is only the tag, with no leading letter, unlike the leave case
                // where it starts with L.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent On Restricted Holiday" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "" + lvStatus;
            }//Half Present Less Work Duration on Restricted Holiday 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached when the absent rule is off or the duration is at or above its
                // threshold, and the duration is below the half-day threshold.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On Restricted Holiday" + lvStatus;

                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P" + lvStatus;
            }//Present on Restricted Holiday 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                // A positive duration that matches no threshold rule gives P plus the tag for both
                // codes.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On Restricted Holiday" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On Restricted Holiday" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P" + lvStatus;
            }// On Comp Off 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // With zero duration, both comp-off codes consist of the tag alone, as on a
                // restricted holiday.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "On Comp Off" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5Status = "On Comp Off" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "" + lvStatus;
            }// Half Present Less Work Duration on Comp Off 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Comp off has no absent-for-less-work-duration branch. With only the absent rule
                // enabled, a short positive comp-off shift therefore reaches Present On Comp Off
                // below. Here the long label is the same as the short one.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "1/2Present On Comp Off" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On Comp Off" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P" + lvStatus;
            }// Present on Comp Off 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                // Catches every positive comp-off duration left after the half-day rule.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On Comp Off" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On Comp Off" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P" + lvStatus;
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P" + lvStatus;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // The holiday and weekly-off labels never append lvStatus; their codes carry a
                // fixed HO or WO marker instead.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "HO";
            }//Absent for Less Work Duration on Holiday 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)
                && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The summary code is only the marker "(HO)", with no A before it; the detailed
                // code is "ALD(HO)".
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "(HO)";
            }//Half Present Less Work Duration on Holiday 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)
                && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Uses the same half-day threshold as the other cases, with the marker appended to
                // both codes.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On Holiday";

                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P(HO)";
            }//Present on Holiday 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                // A worked holiday gets HOP for both codes, not P plus a marker.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "HOP";
            }//Weekly Off
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) &&
                objMultiShiftAttendanceLogs.MultiShiftId5Duration == 0)
            {
                // Weekly off is tested after holiday, so a day flagged as both takes a holiday
                // status whenever a holiday branch matches.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "WO";
            }//Absent for Less Work Duration on WeeklyOff 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)
                && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // As on holidays, the summary code is the bare marker "(WO)".
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "(WO)";
            }//Half Present Less Work Duration on WeeklyOff 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)
                && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId5Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached when the absent rule does not apply and the duration is below the
                // half-day threshold on a weekly off.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present On WeeklyOff";

                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P(WO)";
            }//Present on WeeklyOff 
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId5Duration > 0)
            {
                // A worked weekly off gets WOP for both codes.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "WOP";
            }//Absent Conditions End
            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId5LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // Reached only when no branch above matched, such as a plain working day whose
                // duration passed the enabled thresholds. It requires both the deduct setting and
                // the half-day setting for late coming. The test is strictly greater, so with a
                // 30-minute limit, 31 minutes late gives ½PL and exactly 30 does not.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present";

                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½P";
            }
            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId5EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Late is tested first, so a shift that is both late and early beyond their limits
                // is marked ½PL, not ½PE. The limit here is App_Category_MarkHalfDay_EarlyGoing,
                // compared strictly greater. The summary code for this case is ½E rather than ½P.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift5Status = "1/2Present";

                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "½E";
            }
            else
            {
                // The default when nothing above applies, including a late or early shift whose
                // half-day settings are turned off.
                objMultiShiftAttendanceLogs.MultiShift5DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift5Status = "Present";

                objMultiShiftAttendanceLogs.MultiShift5DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift5StatusCode = "P";
            }
        }

    }
}
