/*
 * Works out the attendance status of the fourth shift for one employee record and writes it back
 * into that same object as four fields: a long detailed status, a short status, and a code for
 * each. First it builds a bracketed leave suffix from LeaveStatus and LeaveType. Then it tries a
 * fixed chain of conditions: plain absence, the work-duration thresholds, leave, restricted
 * holiday, comp off, holiday, weekly off, and the late-arrival and early-leaving half-day rules.
 * Every branch sets all four fields and returns at once, so the first matching condition wins and
 * reordering the blocks changes results. Switches and minute thresholds come from the
 * App_Category_ members the class reads; Present is the result when nothing else matches.
 */
using eTimeMate;
using ralroNor.ClassObj;
using System;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Calculate Multi Shift Attendance 
    /// </summary>
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Set Status According Employee Work Hour
        /// </summary>        
        /// <param name="objMultiShiftAttendanceLogs">ralroNor.ClassObj.MultiShiftAttendanceLogs</param>
        /// <seealso cref="ralroNor.ClassObj.MultiShiftAttendanceLogs"/>
        public void SetStatusAccordingEmployeeWorkDurationForShift4(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Stays empty unless a leave, comp-off or restricted-holiday flag is set and
            // LeaveStatus is one of the four exact strings below; any other text such as "0.5"
            // leaves it empty, and the later blocks then append nothing.
            string statusShowOnMonthlyAttendanceList = "";

            // Holiday and WeeklyOff are not tested here, so those days never get a suffix and
            // their blocks below use fixed codes instead. When any of these three flags is true,
            // LeaveStatus must not be null, because Equals is called on it.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // Exact string comparison builds the suffix from the leave fraction: for example
                // ".50" with LeaveType "SL" gives "(½SL)", and "1.00" gives "(SL)".
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                {
                    statusShowOnMonthlyAttendanceList = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                {
                    statusShowOnMonthlyAttendanceList = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                {
                    statusShowOnMonthlyAttendanceList = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                {
                    statusShowOnMonthlyAttendanceList = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
            }


            // Plain absence applies only when none of the five day flags is set and the shift
            // duration is exactly zero.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false
                && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false
                && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false
                && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0
                )
                {
                    // Returning here stops the threshold checks below from replacing a
                    // zero-duration absence with a less-work-duration status.
                    objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Absent";
                    objMultiShiftAttendanceLogs.MultiShift4Status = "Absent";
                    objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "A";
                    objMultiShiftAttendanceLogs.MultiShift4StatusCode = "A";
                    return;
                }

            // The absent threshold is checked before the half-day threshold. With both enabled,
            // absent at 120 and half at 240, a 90-minute shift is "ALD" and a 180-minute shift
            // falls to the next check and becomes "½PLD".
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false
                && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false
                && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false
                && App_Category_IsCalculateAbsentWorkdurationisLessThan == true
                && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins
                )
                {
                    objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Absent for Less Work Duration";
                    objMultiShiftAttendanceLogs.MultiShift4Status = "Absent";
                    objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "ALD";
                    objMultiShiftAttendanceLogs.MultiShift4StatusCode = "A";
                    return;
                }

            // This is the only less-work rule left when the absent switch is off, so any unflagged
            // duration under the half threshold lands here.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == false
                && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == false && Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == false
                && Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == false
                && App_Category_IsCalculateHalfForLessWorkDuration == true
                && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins
                )
                {
                    objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Half Present Less Work Duration";
                    objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present";
                    objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PLD";
                    objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P";
                    return;
                }

            //Start OnLeave
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true
                && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0
                )
                {
                    // The leave block comes before the other flagged blocks, so a record that is
                    // both on leave and on a holiday or weekly off is classed as leave. With zero
                    // duration the detailed code is a bare "A", while the short code is "L" plus
                    // the suffix, for example "L(SL)".
                    objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "on leave" + statusShowOnMonthlyAttendanceList;
                    objMultiShiftAttendanceLogs.MultiShift4Status = "on leave" + statusShowOnMonthlyAttendanceList;
                    objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "A";
                    objMultiShiftAttendanceLogs.MultiShift4StatusCode = "L" + statusShowOnMonthlyAttendanceList;
                    return;
                }

            // Zero duration was handled above, so this branch covers leave days with some work
            // time under the absent threshold. The short code stays "L" plus the suffix, and only
            // the detailed code shows "ALD".
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true
                && App_Category_IsCalculateAbsentWorkdurationisLessThan == true
                && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins
                )
                {
                    objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Absent for Less Work Duration on leave" + statusShowOnMonthlyAttendanceList;
                    objMultiShiftAttendanceLogs.MultiShift4Status = "Absent On Leave" + statusShowOnMonthlyAttendanceList;
                    objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "ALD" + statusShowOnMonthlyAttendanceList;
                    objMultiShiftAttendanceLogs.MultiShift4StatusCode = "L" + statusShowOnMonthlyAttendanceList;
                    return;
                }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true
                && App_Category_IsCalculateHalfForLessWorkDuration == true
                && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached when the absent check is off or the duration is at or above its
                // threshold but still under the half-day threshold.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Half Present Less Work Duration on leave" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present On Leave" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PLD" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P" + statusShowOnMonthlyAttendanceList;
                return;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) == true
                     && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0
                      )
            {
                // Covers leave days with positive work time that no enabled threshold caught. If
                // both switches are off and the duration is negative, no leave branch matches and
                // control goes on to the later blocks.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present On leave" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4Status = "Present On leave" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "P" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "P" + statusShowOnMonthlyAttendanceList;
                return;
            }
            //End OnLeave

            //Start OnRestrictedHoliday
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
            {
                // With zero work on a restricted holiday, both codes are the suffix alone, for
                // example "(½RH)". They become empty strings when LeaveStatus matched none of the
                // four values.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "on Restricted Holiday" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4Status = "on Restricted Holiday" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = statusShowOnMonthlyAttendanceList;
                return;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The short code here carries no letter, only the suffix, while the detailed code
                // adds "ALD" in front of it.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4Status = "Absent On Restricted Holiday" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "ALD" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = statusShowOnMonthlyAttendanceList;
                return;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // The half-day threshold applies only after the absent threshold did not match.
                // The codes follow the same "½PLD" and "½P" pattern as an ordinary day, plus the
                // suffix.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present On Restricted Holiday" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PLD" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P" + statusShowOnMonthlyAttendanceList;
                return;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0)
            {
                // Positive work time on a restricted holiday that no enabled threshold caught is
                // counted as present, with "P" plus the suffix.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present On Restricted Holiday" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4Status = "Present On Restricted Holiday" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "P" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "P" + statusShowOnMonthlyAttendanceList;
                return;
            }
            //End OnRestrictedHoliday

            //Start OnCompOff
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
            {
                // As with restricted holidays, zero work on comp off gives codes that are just the
                // suffix.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "On Comp Off" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4Status = "On Comp Off" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = statusShowOnMonthlyAttendanceList;
                return;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Comp off has no absent-threshold branch, so any duration under the half
                // threshold counts as half present, even one under the absent threshold. With
                // absent at 120 and half at 240, 60 minutes gives "½PLD".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "1/2Present On Comp Off" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present On Comp Off" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PLD" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P" + statusShowOnMonthlyAttendanceList;
                return;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0)
            {
                // Positive duration on comp off that is not under an enabled half threshold is
                // marked present with "P" plus the suffix.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present On Comp Off" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4Status = "Present On Comp Off" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "P" + statusShowOnMonthlyAttendanceList;
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "P" + statusShowOnMonthlyAttendanceList;
                return;
            }
            //End OnCompOff

            //Start OnHoliday
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
            {
                // Holiday codes are fixed strings with no suffix. A holiday that also carries a
                // leave, restricted-holiday or comp-off flag never reaches this point, because
                // those blocks return first.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift4Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "HO";
                return;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The short code is "(HO)" with no letter before it, while the detailed code
                // prefixes "ALD".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift4Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "(HO)";
                return;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Half-day codes on a holiday append "(HO)" to the usual "½PLD" and "½P".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P(HO)";
                return;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0)
            {
                // Work on a holiday that no enabled threshold caught gets the combined code "HOP",
                // not "P".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift4Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "HOP";
                return;
            }
            //End OnHoliday

            //Start WeeklyOff
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration == 0)
            {
                // Weekly off is the last flagged block, so it applies only when no leave,
                // restricted-holiday, comp-off or holiday flag is set.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "WO";
                return;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true && App_Category_IsCalculateAbsentWorkdurationisLessThan == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Mirrors the holiday rule, with "(WO)" as the bare short code.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "(WO)";
                return;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true && App_Category_IsCalculateHalfForLessWorkDuration == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Mirrors the holiday half-day rule, with "(WO)" appended to the codes.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P(WO)";
                return;
            }
            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) == true && objMultiShiftAttendanceLogs.MultiShiftId4Duration > 0)
            {
                // Worked time on a weekly off that no enabled threshold caught gets the combined
                // code "WOP".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "WOP";
                return;
            }
            //End WeeklyOff

            if (App_Category_IsDeduct_Le_Ab_LateByMins == true && App_Category_IsMarkHalfDay_LateBy == true && objMultiShiftAttendanceLogs.MultiShiftId4LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // An unflagged record reaches this point only with a nonzero duration that no
                // enabled threshold caught. The comparison is strictly greater: with a limit of
                // 30, LateBy 30 stays present and 31 becomes a half day. Late arrival is tested
                // first, so a shift that is both late and early gets "½PL".
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½P";
                return;
            }
            else if (App_Category_IsDeduct_Le_Ab_EarlByMins == true && App_Category_IsMarkHalfDay_EarlyGoing == true && objMultiShiftAttendanceLogs.MultiShiftId4EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Needs both early-going switches. The short code here is "½E", not the "½P" used
                // by the other half-day branches.
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift4Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift4StatusCode = "½E";
                return;
            }

            // Fallback when no earlier branch returned: the shift counts as fully present.
            objMultiShiftAttendanceLogs.MultiShift4DetailedStatus = "Present";
            objMultiShiftAttendanceLogs.MultiShift4Status = "Present";
            objMultiShiftAttendanceLogs.MultiShift4DetailedStatusCode = "P";
            objMultiShiftAttendanceLogs.MultiShift4StatusCode = "P";
        }
    }               
}
