/*
 * Works out the attendance status of the eighth shift for one attendance record, from its leave,
 * comp-off, restricted-holiday, holiday and weekly-off flags, its eighth-shift duration, and late
 * and early minutes. First a fraction suffix is built from LeaveStatus and LeaveType. Then one
 * ordered if/else chain picks the first matching case and writes four fields on the same object:
 * detailed status, status, detailed status code and status code. The thresholds and switches come
 * from the class's App_Category_ members, so those must be loaded before the call.
 */
using System;
using System.Windows.Forms;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Returns nothing and changes only the four MultiShift8 status fields of the passed
        /// object. Every path through the chain ends in exactly one branch, so all four fields are
        /// overwritten on each call, and earlier values never survive.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift8(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Suffix added to the leave, restricted-holiday and comp-off texts and codes; it stays
            // empty when none of the three flags is set or LeaveStatus matches none of the four
            // fractions.
            string LTFRAM = "";
            // The suffix is only built when one of these three flags is set; holiday and
            // weekly-off cases never use it. LeaveStatus must be non-null here, since Equals is
            // called on it.
            if ((Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)
                || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)
                || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)))
            {
                // Matching is by exact string, so "1.00" matches but "1", "0.50" or "1.0" do not
                // and leave the suffix empty. For example, LeaveStatus ".50" with LeaveType "CL"
                // gives "(½CL)", and "1.00" gives "(CL)".
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                {
                    LTFRAM = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                {
                    LTFRAM = "(\u00BE" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                {
                    LTFRAM = "(\u00BD" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                {
                    LTFRAM = "(\u00BC" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
            }
            // The first three branches need all five flags false, so they cover ordinary working
            // days. A zero duration is tested before any threshold, so it is marked plain Absent
            // even when the threshold switches are off.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Checked before the half-day rule, so a duration below both limits counts as
                // absent. With an absent limit of 120 and a half limit of 240, a duration of 90
                // lands here and 180 falls to the next branch. Durations and limits are compared
                // directly, so they must be in the same unit.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "A";
            }
            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached when the absent rule is off or not met. With the absent switch off, a
                // duration of 90 and a half limit of 240 lands here.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "\u00BDPLD";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "\u00BDP";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // Leave is tested before restricted holiday, comp off, holiday and weekly off. A
                // record flagged for leave and a holiday therefore takes the leave texts. Here the
                // detailed code is a plain "A" while the summary code is "L" plus the fraction
                // suffix.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "on leave" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8Status = "on leave" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "L" + LTFRAM;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Same absent-before-half order as on working days, with the suffix added to the
                // texts and codes and "L" kept as the summary code.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration on leave" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent On Leave" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "L" + LTFRAM;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // The summary code keeps the half-present mark rather than "L", unlike the two
                // branches above.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration on leave" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On Leave" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "\u00BDPLD" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "\u00BDP" + LTFRAM;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // Any positive duration not caught by the two threshold rules counts as present on
                // leave.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On leave" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On leave" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "P" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "P" + LTFRAM;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // Both codes are the suffix alone, so they come out empty when LeaveStatus matched
                // no known fraction.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "on Restricted Holiday" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8Status = "on Restricted Holiday" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = LTFRAM;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The summary code is again only the suffix, while the detailed code gets the ALD
                // prefix.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent On Restricted Holiday" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = LTFRAM;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On Restricted Holiday" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "\u00BDPLD" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "\u00BDP" + LTFRAM;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // Only reached when the leave flag is false, since every leave record stops in one
                // of the leave branches when its duration is zero or positive.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On Restricted Holiday" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On Restricted Holiday" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "P" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "P" + LTFRAM;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // Both codes are only the suffix, as for restricted holidays.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "On Comp Off" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8Status = "On Comp Off" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = LTFRAM;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Comp off has no absent-for-short-duration step, so a short nonzero duration
                // lands here when the half-day rule is on. With that rule off, it goes on to
                // present on comp off.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "1/2Present On Comp Off" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On Comp Off" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "\u00BDPLD" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "\u00BDP" + LTFRAM;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // With the half-day rule off, any positive duration on comp off lands here.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On Comp Off" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On Comp Off" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "P" + LTFRAM;
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "P" + LTFRAM;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // Holiday and weekly-off branches use fixed "HO" and "WO" codes and ignore the
                // leave suffix.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "HO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The summary code is the bracketed tag "(HO)" with no status letter, while the
                // detailed code carries ALD before it.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "\u00BDPLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "\u00BDP(HO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // A positive duration above any enabled limit on a holiday gives the "HOP" code in
                // both fields.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "HOP";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId8Duration == 0)
            {
                // Weekly off is the last flag tested, so it only decides the status when leave,
                // restricted holiday, comp off and holiday are all false.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "WO";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Mirrors the holiday rule, with a "(WO)" summary code and "ALD(WO)" as the
                // detailed code.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objMultiShiftAttendanceLogs.MultiShiftId8Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "\u00BDPLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "\u00BDP(WO)";
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId8Duration > 0)
            {
                // A positive duration above any enabled limit on a weekly off gives the "WOP" code
                // in both fields.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "WOP";
            }
            else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objMultiShiftAttendanceLogs.MultiShiftId8LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // Reached only on an ordinary working day with positive duration above any enabled
                // limits. Both switches must be on, and the test is strictly greater. With a limit
                // of 30, a LateBy of 31 lands here and 30 does not. Late arrival is checked before
                // early leaving, so when both exceed their limits the late code wins.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "\u00BDPL";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "\u00BDP";
            }
            else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objMultiShiftAttendanceLogs.MultiShiftId8EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Both early-going switches must be on and EarlyBy must be strictly above
                // App_Category_MarkHalfDay_EarlyGoing. The summary code here is "½E", not "½P" as
                // in the late branch.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift8Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "\u00BDPE";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "\u00BDE";
            }
            else
            {
                // Default for a working day with positive duration that no threshold, late or
                // early rule caught.
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift8Status = "Present";
                objMultiShiftAttendanceLogs.MultiShift8DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift8StatusCode = "P";
            }
        }
    }
}
