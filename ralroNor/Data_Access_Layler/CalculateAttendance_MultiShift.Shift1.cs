/*
 * Classifies one employee's first shift of a day into status texts and codes, and writes the
 * result into four MultiShift1 fields of the attendance log object passed in. A leave-fraction
 * suffix is built first from the leave-type flags. A single if/else-if chain then picks one
 * outcome in fixed priority: working-day absence and short-duration cases first, then leave,
 * restricted holiday, comp off, holiday and weekly off, then late-arrival and early-going half
 * days, and otherwise present. The thresholds and switches come from App_Category_ members of this
 * object, so their values at call time decide the result.
 */
using System;
using eTimeMate;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Mutates only the passed object and returns nothing. Every branch of the chain assigns
        /// all four of MultiShift1DetailedStatus, MultiShift1Status and their two code fields, so
        /// none keeps a value from earlier processing. The flags IsOnLeave, IsOnCompOff,
        /// IsOnRestrictedHoliday, Holiday and WeeklyOff are read through Convert.ToBoolean.
        /// MultiShiftId1Duration, MultiShiftId1LateBy and MultiShiftId1EarlyBy are compared against
        /// the configured limits.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift1(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Suffix appended to leave, restricted holiday and comp off outcomes. It stays empty
            // when none of those three flags is set, or when LeaveStatus matches none of the four
            // recognised strings.
            string LeaveStatus_temp="";
            // Only these three kinds of absence carry a fraction; the holiday and weekly off
            // outcomes below use fixed "(HO)" and "(WO)" tags instead.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true)
            {

                // LeaveStatus is matched as exact text, so "1.00" matches but "1" or "0.50" would
                // not, leaving the suffix empty. LeaveStatus must be non-null whenever one of the
                // three flags is set, because Equals is called on it.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                {
                    // A full-day entry wraps the leave type in parentheses with no fraction mark;
                    // for example, a LeaveType of "X" gives "(X)".
                    LeaveStatus_temp = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";

                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                {
                    // Fractional days prefix the type with a fraction sign, so ".75" with
                    // LeaveType "X" gives "(¾X)", ".50" gives "(½X)" and ".25" gives "(¼X)".
                    LeaveStatus_temp = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";

                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                {
                    LeaveStatus_temp = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";

                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                {
                    LeaveStatus_temp = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";

                }
            }

            // The branch order below is the priority: the first true condition wins and the rest
            // are skipped. The first three branches cover an ordinary working day with none of the
            // five flags set. This one catches a zero duration regardless of any configured limit.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
            {
                // Detailed and summary fields get the same plain values here; only the
                // short-duration branches below give the detailed code a different value from the
                // summary code.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "A";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Reached only on a working day with a non-zero duration when the
                // absent-for-short-duration switch is on. It is tested before the half-day rule.
                // With an absent limit of 120 and a half limit of 240, a duration of 90 lands
                // here, while 180 falls to the next branch.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "A";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Applies when the half-day switch is on and the duration is under its limit but
                // escaped the absent rule above, either because that switch is off or because the
                // duration reached the absent limit.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
            {
                // Leave is checked before restricted holiday, comp off, holiday and weekly off, so
                // a day with IsOnLeave and another flag set is reported as leave. With no recorded
                // duration, the detailed code is the bare "A", while the status code is "L" plus
                // the suffix, e.g. "L(½X)".
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "on leave" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1Status = "on leave" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "L" + LeaveStatus_temp;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Applies the same absent-then-half-day short-duration tests as a working day, now
                // with the leave suffix on both texts and codes. The status code stays
                // "L"-prefixed even in this absent case.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration on leave" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent On Leave" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "L" + LeaveStatus_temp;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration on leave" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On Leave" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P" + LeaveStatus_temp;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)
            {
                // Any positive duration not caught above ends here, so for a non-negative duration
                // a leave day is always settled within the leave branches and never reaches the
                // later groups.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On leave" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On leave" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P" + LeaveStatus_temp;
            }



            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
            {
                // Restricted holiday is the second priority. For a zero duration, both codes are
                // the suffix alone, which is the empty string when LeaveStatus matched none of the
                // recognised values.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "on Restricted Holiday" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1Status = "on Restricted Holiday" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "" + LeaveStatus_temp;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent On Restricted Holiday" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD" + LeaveStatus_temp;
                // As in the zero-duration case, the status code is only the suffix, while the
                // detailed code is "ALD" plus the suffix.
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "" + LeaveStatus_temp;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On Restricted Holiday" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P" + LeaveStatus_temp;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)
            {
                // As with leave, any positive duration resolves here, so for a non-negative
                // duration a restricted holiday never reaches the comp off group.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On Restricted Holiday" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On Restricted Holiday" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P" + LeaveStatus_temp;
            }



            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
            {
                // Comp off follows the same pattern: for a zero duration, both codes are the
                // suffix alone.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "On Comp Off" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1Status = "On Comp Off" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "" + LeaveStatus_temp;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // This group has no absent-for-short-duration branch. With the half-day switch on,
                // a short comp-off day yields half present rather than absent; with the switch
                // off, it goes to present below.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "1/2Present On Comp Off" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On Comp Off" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P" + LeaveStatus_temp;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On Comp Off" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On Comp Off" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P" + LeaveStatus_temp;
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P" + LeaveStatus_temp;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
            {
                // For a non-negative duration, the holiday and weekly off groups are reached only
                // when leave, restricted holiday and comp off are all false, so the suffix would
                // be empty and fixed tags are written instead. Holiday precedes weekly off, so a
                // day flagged as both gets the holiday outcomes.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD(HO)";
                // The status code is just the tag "(HO)" with no letter, while the detailed code
                // carries "ALD(HO)".
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)
            {
                // A worked holiday gets its own "HOP" code rather than "P" with a tag.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "HOP";
            }


            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration == 0)
            {
                // Weekly off mirrors the holiday branches, with "WO" in place of "HO".
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "WO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "ALD(WO)";
                // As on a holiday, the absent status code is only the "(WO)" tag.
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true && objMultiShiftAttendanceLogs.MultiShiftId1Duration > 0)
            {
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "WOP";
            }


            else if (App_Category_IsDeduct_Le_Ab_LateByMins == true && App_Category_IsMarkHalfDay_LateBy == true && objMultiShiftAttendanceLogs.MultiShiftId1LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // For a non-negative duration, the late and early rules are reached only on a
                // working day whose positive duration escaped the short-duration limits, so a
                // leave, holiday or weekly-off day is never halved for lateness. Each rule needs
                // both of its switches on, and the comparison is strict: with a limit of 60, a
                // LateBy of 61 marks a half day but 60 does not.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½P";
            }
            else if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsMarkHalfDay_EarlyGoing == true && objMultiShiftAttendanceLogs.MultiShiftId1EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Late arrival is checked first, so a shift that is both late and early beyond the
                // limits is coded "½PL", never "½PE". The status code here is "½E", whereas the
                // late case uses "½P".
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift1Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "½E";
            }



            else
            {
                // The fallback, reached by a working day with a positive duration that passed
                // every threshold and lateness check, or by any combination the branches above do
                // not match.
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift1Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift1DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift1StatusCode = "P";
            }
        }
    }
}
