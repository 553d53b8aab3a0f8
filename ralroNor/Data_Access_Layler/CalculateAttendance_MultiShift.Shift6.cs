/*
 * Assigns the sixth shift of one attendance record a status by fixed priority: a plain working day
 * first, then leave, restricted holiday, comp off, holiday and weekly off, then late arrival and
 * early leaving, with Present as the fallback. Reads the record's day flags, shift-6 work duration
 * and late and early minutes plus the class's App_Category_ switches and minute limits, and writes
 * a long and short status text and code back onto the same record. A leave-fraction suffix is
 * built first because the leave, restricted holiday and comp off branches append it.
 */
using System;
using ralroNor.ClassObj;
using System.Data.SqlClient;
using eTimeMate;
using ralroNor;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Exactly one branch of the chain below runs, so the four MultiShift6 fields are
        /// overwritten on every call and earlier values never survive. The record must not be null,
        /// and when leave, comp off or restricted holiday is set its LeaveStatus must be non-null,
        /// since Equals is called on it.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift6(MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Stays empty unless the day is on leave, comp off or restricted holiday and
            // LeaveStatus matches one of the four exact strings below, so a missing or differently
            // formatted fraction yields no suffix at all.
            string cLossOfPayCode = "";

            // The fraction is matched as text, not parsed: "1.00" matches but "1" or "0.75" does
            // not. For example LeaveStatus ".50" with LeaveType CL gives the suffix "(½CL)", and a
            // full day gives "(CL)" with no fraction sign.
            if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                {
                    cLossOfPayCode = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                {
                    cLossOfPayCode = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                {
                    cLossOfPayCode = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                {
                    cLossOfPayCode = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
            }


            // Branch order sets precedence. A day carrying several flags takes the first matching
            // group, so leave beats restricted holiday, which beats comp off, then holiday, then
            // weekly off; the late and early checks are reached only by plain working days that
            // passed every duration test. Inside each group zero duration is tested first, then
            // the absent limit, then the half-day limit, then any positive duration.
            if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                                    !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) &&
                                    !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) &&
                                    !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                                    !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) &&
                                    (objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0))
            {
                // A plain working day with no recorded work at all; this is tested before the
                // limit checks, so zero duration is marked Absent even when both limit switches
                // are off.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "A";

            }



            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                             !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) &&
                              !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) &&
                              !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                              !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) &&
                              App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                              objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The absent limit is tested before the half-day limit, so with both switches on,
                // an absent limit of 120 and a half-day limit of 240 minutes, 90 minutes lands
                // here as ALD, 200 minutes falls through to the half-present branch and 300
                // minutes reaches the late and early checks. Comparisons are strict, so exactly
                // 120 minutes is not absent.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "A";
            }


            else if (!Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                    !Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) &&
                    !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) &&
                    !Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                    !Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) &&
                    App_Category_IsCalculateHalfForLessWorkDuration &&
                     objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Reached only when the duration is at or above the absent limit, or that switch
                // is off, yet below the half-day limit; the short code drops the LD part and keeps
                // ½P.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                      (objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0))
            {
                // Leave with no work: the texts and the short code carry the leave suffix, while
                // the detailed code is a bare A without it. With suffix "(½CL)" the short code
                // becomes "L(½CL)".
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "on leave" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "on leave" + cLossOfPayCode;

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "L" + cLossOfPayCode;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                  App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                  objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The limits here are the same category values used for plain days; the short code
                // stays the leave code L plus suffix, so only the detailed fields show the
                // low-duration absence.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration on leave" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent On Leave" + cLossOfPayCode;

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "ALD" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "L" + cLossOfPayCode;
            }


            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                  App_Category_IsCalculateHalfForLessWorkDuration &&
                  objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Half-present on leave keeps ½P in the short code and adds the leave suffix, for
                // example "½P(½CL)".
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration on leave" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On Leave" + cLossOfPayCode;

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PLD" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P" + cLossOfPayCode;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                // Catches any positive duration left after the two limit checks, so with both
                // switches off every worked minute on a leave day counts as present on leave.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On leave" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On leave" + cLossOfPayCode;

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "P" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "P" + cLossOfPayCode;
            }



            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                    (objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0))
            {
                // Restricted holiday with no work: both codes are only the suffix, so they are
                // empty when LeaveStatus matched none of the four fractions.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "on Restricted Holiday" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "on Restricted Holiday" + cLossOfPayCode;

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = cLossOfPayCode;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                  App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                  objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Unlike the leave group the short code has no letter, only the suffix, while the
                // detailed code carries ALD.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent On Restricted Holiday" + cLossOfPayCode;

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "ALD" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = cLossOfPayCode;
            }


            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                  App_Category_IsCalculateHalfForLessWorkDuration &&
                  objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Same half-day rule as the other groups; the restricted holiday shows only in the
                // text fields, and the codes match the leave case.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On Restricted Holiday" + cLossOfPayCode;

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PLD" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P" + cLossOfPayCode;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                // Any positive duration left over on a restricted holiday is treated as present.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On Restricted Holiday" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On Restricted Holiday" + cLossOfPayCode;

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "P" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "P" + cLossOfPayCode;
            }


            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) &&
                     (objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0))
            {
                // Comp off with no work: as with restricted holiday, both codes are the bare
                // suffix.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "On Comp Off" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "On Comp Off" + cLossOfPayCode;

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = cLossOfPayCode;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) &&
                 App_Category_IsCalculateHalfForLessWorkDuration &&
                  objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // The comp off group has no absent-limit branch, so a short duration on comp off
                // can only become half present here or present below, never absent for low
                // duration.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "1/2Present On Comp Off" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On Comp Off" + cLossOfPayCode;

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PLD" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P" + cLossOfPayCode;
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) &&
            objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                // Reached for positive durations at or above the half-day limit, or for any
                // positive duration when that switch is off.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On Comp Off" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On Comp Off" + cLossOfPayCode;

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "P" + cLossOfPayCode;
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "P" + cLossOfPayCode;
            }


            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) &&
                     (objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0))
            {
                // Holiday branches use fixed HO codes and never append the leave suffix.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift6Status = "On Holiday";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "HO";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) &&
                  App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                  objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The short code is "(HO)" rather than an absence letter; the detailed code
                // "ALD(HO)" records the low duration.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent On Holiday";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "(HO)";
            }


            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) &&
                  App_Category_IsCalculateHalfForLessWorkDuration &&
                  objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Half-present on a holiday marks HO in both codes, as "½PLD(HO)" and "½P(HO)".
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On Holiday";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P(HO)";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) &&
               objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                // Work on a holiday that passed the limit checks becomes HOP in both codes.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On Holiday";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "HOP";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) &&
                     (objMultiShiftAttendanceLogs.MultiShiftId6Duration == 0))
            {
                // Weekly off mirrors the holiday group with WO in place of HO and no leave suffix.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6Status = "On WeeklyOff";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "WO";

            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) &&
                      App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                     objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // As on a holiday, the short code holds only the day marker "(WO)" and the
                // detailed code records the low duration.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Absent On WeeklyOff";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "(WO)";
            }

            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) &&
                  App_Category_IsCalculateHalfForLessWorkDuration &&
                  objMultiShiftAttendanceLogs.MultiShiftId6Duration < App_Category_CalculateHalfForLessWorkDurationMins)

            {
                // Half-present on a weekly off uses "½PLD(WO)" and "½P(WO)".
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present On WeeklyOff";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P(WO)";
            }


            else if (Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) &&
                  objMultiShiftAttendanceLogs.MultiShiftId6Duration > 0)
            {
                // Any positive duration left over on a weekly off becomes WOP.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present On WeeklyOff";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "WOP";
            }

            else if (App_Category_IsDeduct_Le_Ab_LateByMins &&
                App_Category_IsMarkHalfDay_LateBy &&
                objMultiShiftAttendanceLogs.MultiShiftId6LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // Needs both the deduction switch and the half-day switch; lateness must be
                // strictly above the limit, so with a limit of 30, 31 minutes late gives half
                // present and 30 does not. Checked before early leaving, so a shift that meets
                // both conditions is marked ½PL.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½P";
            }


            else if (App_Category_IsDeduct_Le_Ab_EarlByMins &&
               App_Category_IsMarkHalfDay_EarlyGoing &&
                   objMultiShiftAttendanceLogs.MultiShiftId6EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // Same pattern for early leaving with a strict comparison; the short code here is
                // ½E rather than ½P.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift6Status = "1/2Present";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "½E";
            }
            else
            {
                // Fallback for a plain working day whose work passed the duration, late and early
                // tests, or whose switches for those tests are off.
                objMultiShiftAttendanceLogs.MultiShift6DetailedStatus = "Present";
                objMultiShiftAttendanceLogs.MultiShift6Status = "Present";

                objMultiShiftAttendanceLogs.MultiShift6DetailedStatusCode = "P";
                objMultiShiftAttendanceLogs.MultiShift6StatusCode = "P";
            }


        }
    }
}
