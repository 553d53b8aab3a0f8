/*
 * Works out the second-shift attendance status of one multi-shift log record and writes it into
 * four MultiShift2 fields on that object: a long status text, a short status, and a detailed and a
 * plain code. The inputs are the record's day flags (leave, comp-off, restricted holiday, holiday,
 * weekly off), its shift-2 worked duration, its late and early minutes, and the App_Category
 * settings the class inherits. The rules are tested in a fixed order and the first match assigns
 * all four fields and returns. The order is: plain days, leave, restricted holiday, comp-off,
 * holiday, weekly off, late half-day, early half-day, and finally Present.
 */
namespace ralroNor.Data_Access_Layler
{
    #region NameSpaces
    using eTimeMate;
    #endregion NameSpaces

    public partial class CalculateAttendance_MultiShift : DatabaseGlobal
    {
        /// <summary>
        /// Set Attendance Status for MultiShift2
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDurationForShift2(ralroNor.ClassObj.MultiShiftAttendanceLogs objMultiShiftAttendanceLogs)
        {
            // Stays empty unless a leave, comp-off or restricted-holiday flag is set and
            // LeaveStatus matches one of the four fraction strings below. For example, LeaveStatus
            // ".50" with LeaveType "PL" gives "(½PL)". This suffix is appended to every leave,
            // restricted-holiday and comp-off result.
            string LeaveStatusCode = "";

            #region Status Code For OnLeave
            // Holiday and weekly off are not part of this test, so their branches further down
            // build their own fixed "(HO)" and "(WO)" suffixes instead of using this one.
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) || System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) || System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday))
            {
                // These are exact string comparisons: "1", "0.50" or ".5" match nothing and leave
                // the suffix empty. LeaveStatus must not be null once one of the three flags is
                // set, because calling Equals on a null reference throws.
                if (objMultiShiftAttendanceLogs.LeaveStatus.Equals("1.00"))
                {
                    LeaveStatusCode = "(" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".75"))
                {
                    LeaveStatusCode = "(¾" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".50"))
                {
                    LeaveStatusCode = "(½" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
                else if (objMultiShiftAttendanceLogs.LeaveStatus.Equals(".25"))
                {
                    LeaveStatusCode = "(¼" + objMultiShiftAttendanceLogs.LeaveType + ")";
                }
            }

            #endregion Status Code For OnLeave

            // A plain day (no flag set) with exactly zero minutes worked is a full absence. A
            // negative duration fails this equality test and falls through to the threshold
            // checks.
            if (!(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)) &&
                !(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) &&
                !(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) &&
                !(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) &&
                !(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) &&
                objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "A";
                return;
            }
            // Runs only when the absent-threshold setting is on. The comparison is strict: with a
            // threshold of 240, a duration of 239 is marked ALD, while 240 moves on to the
            // half-day check.
            if (!(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)) &&
                !(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) &&
                !(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) &&
                !(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) &&
                !(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) &&
                App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "A";
                return;
            }
            // Because the absent rule is tested first, a duration below both thresholds is
            // reported as ALD. With an absent threshold of 120 and a half threshold of 240, a
            // duration of 180 gives ½PLD and 100 gives ALD. If the half threshold is not above the
            // absent threshold and both settings are on, this branch can never match.
            if (!(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave)) &&
                !(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff)) &&
                !(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff)) &&
                !(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday)) &&
                !(System.Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday)) &&
                App_Category_IsCalculateHalfForLessWorkDuration &&
                objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P";
                return;
            }

            // The leave rules run before the restricted-holiday, comp-off, holiday and weekly-off
            // rules. A record that has IsOnLeave together with another flag is therefore decided
            // here whenever one of these leave branches matches.
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // With the suffix "(PL)" the status becomes "on leave(PL)" and the plain code
                // "L(PL)", but the detailed code is a bare "A" with no suffix.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "on leave" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2Status = "on leave" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "A";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "L" + LeaveStatusCode;
                return;
            }
            // This is the leave counterpart of the plain ALD rule: same setting, same strict
            // threshold test. The detailed code carries ALD plus the suffix, while the plain code
            // stays the leave code.
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration on leave" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent On Leave" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "L" + LeaveStatusCode;
                return;
            }
            // Reached only when the absent rule above did not apply. The threshold ordering
            // explained for plain days holds here as well.
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                App_Category_IsCalculateHalfForLessWorkDuration &&
                objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration on leave" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On Leave" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P" + LeaveStatusCode;
                return;
            }
            // Given the returns above, both negated threshold clauses already hold at this point,
            // so the deciding test is a positive duration. A negative duration on leave misses
            // every leave rule and continues into the later groups.
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnLeave) &&
                (!App_Category_IsCalculateAbsentWorkdurationisLessThan ||
                !(objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)) &&
                (!App_Category_IsCalculateHalfForLessWorkDuration ||
                !(objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)) &&
                objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // Marks attendance on a leave day as present, keeping the leave fraction visible,
                // for example "P(½PL)".
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On leave" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On leave" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P" + LeaveStatusCode;
                return;

            }

            // RH
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // Both codes are only the suffix, for example "(¼X)". When LeaveStatus matched
                // none of the four strings, both codes end up as empty strings.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "on Restricted Holiday" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2Status = "on Restricted Holiday" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = LeaveStatusCode;
                return;
            }
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                App_Category_IsCalculateAbsentWorkdurationisLessThan && objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Unlike the leave version, the plain code has no "L" prefix here; it is just the
                // suffix.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration on Restricted Holiday" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent On Restricted Holiday" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = LeaveStatusCode;
                return;
            }
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                App_Category_IsCalculateHalfForLessWorkDuration &&
                objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Half-day result for a restricted holiday. It uses the same half-duration setting
                // and strict comparison as the plain and leave rules.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration on Restricted Holiday" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On Restricted Holiday" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P" + LeaveStatusCode;
                return;
            }
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnRestrictedHoliday) &&
                (!App_Category_IsCalculateAbsentWorkdurationisLessThan            ||
                !(objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)) &&
                (!App_Category_IsCalculateHalfForLessWorkDuration                || 
                !(objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)) &&
                objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // Given the earlier returns, only a positive duration is still needed to reach
                // this branch, just as in the leave group.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On Restricted Holiday" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On Restricted Holiday" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P" + LeaveStatusCode;
                return;

            }

            // CO
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // Like the restricted holiday, a comp-off day with no work gets codes made of the
                // suffix alone.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "On Comp Off" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2Status = "On Comp Off" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = LeaveStatusCode;
                return;
            }
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) &&
                App_Category_IsCalculateHalfForLessWorkDuration &&
                objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // The comp-off group has no absent-for-less-duration rule. A short positive
                // duration is only checked against the half-day threshold, and both texts say
                // "1/2Present On Comp Off".
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "1/2Present On Comp Off" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On Comp Off" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P" + LeaveStatusCode;
                return;
            }
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.IsOnCompOff) && objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // Any positive duration not caught by the half-day rule counts as present, even
                // one below the absent threshold. For example, with an absent threshold of 120 and
                // the half-day rule off, a duration of 30 still gives "P" plus the suffix.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On Comp Off" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On Comp Off" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P" + LeaveStatusCode;
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P" + LeaveStatusCode;
                return;
            }

            // HO
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // Holiday and weekly-off results use fixed codes and ignore LeaveStatusCode. They
                // are reached only when none of the leave, restricted-holiday and comp-off rules
                // matched.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2Status = "On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "HO";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "HO";
                return;
            }
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The plain code is "(HO)" alone, with no "A", while the detailed code records the
                // short-duration absence as "ALD(HO)".
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD(HO)";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "(HO)";
                return;
            }
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration &&
                objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Same threshold ordering as the other groups: the absent rule above wins when the
                // duration is below both thresholds.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration on Holiday";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD(HO)";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P(HO)";
                return;
            }
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.Holiday) && objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // Work on a holiday that clears both thresholds gets its own "HOP" code, not "P".
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On Holiday";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "HOP";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "HOP";
                return;
            }

            // WO
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId2Duration == 0)
            {
                // The weekly-off group repeats the holiday pattern with "WO" in place of "HO".
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2Status = "On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "WO";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "WO";
                return;
            }
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan &&
                objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // As with holidays, the plain code "(WO)" carries no absence letter; only the
                // detailed code shows ALD.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Absent for Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Absent On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "ALD(WO)";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "(WO)";
                return;
            }
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration &&
                objMultiShiftAttendanceLogs.MultiShiftId2Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // Half-day result for a weekly off, using the half-duration setting with a strict
                // comparison.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Half Present Less Work Duration on WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PLD(WO)";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P(WO)";
                return;
            }
            if (System.Convert.ToBoolean(objMultiShiftAttendanceLogs.WeeklyOff) && objMultiShiftAttendanceLogs.MultiShiftId2Duration > 0)
            {
                // Work on a weekly off that clears both thresholds gets the distinct "WOP" code.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2Status = "Present On WeeklyOff";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "WOP";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "WOP";
                return;
            }

            // If Employee Not Late but Late By Mins Checked Only for Log for Verification then  
            // Half Day late By Mins is Deducted for Normal Present Half and Full

            if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy &&
                objMultiShiftAttendanceLogs.MultiShiftId2LateBy > App_Category_MarkHalfDay_LateByMins)
            {
                // Both settings must be on, and the late minutes must strictly exceed the limit.
                // With a limit of 60, LateBy 61 gives ½PL and LateBy 60 falls through. Being
                // tested before the early-going rule, it wins when both late and early minutes
                // exceed their limits.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Mark Half Day Late By";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PL";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½P";
                return;
            }

            // If Employee Not EarlyBy but Early By Mins Checked Only for Log for Verification then  
            // Half Day Early By Mins is Deducted for Normal Present Half and Full

            if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing &&
            objMultiShiftAttendanceLogs.MultiShiftId2EarlyBy > App_Category_MarkHalfDay_EarlyGoing)
            {
                // The plain code here is "½E", not the "½P" used by the other half-day results.
                // Like the late rule, it needs both settings on and a strictly greater value.
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Mark Half Day Early By";
                objMultiShiftAttendanceLogs.MultiShift2Status = "1/2Present";
                objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "½PE";
                objMultiShiftAttendanceLogs.MultiShift2StatusCode = "½E";
                return;
            }
            // Default result, reached only when no earlier rule returned. Typically this is a
            // plain day with positive duration that clears every enabled threshold and stays
            // within both late and early limits.
            objMultiShiftAttendanceLogs.MultiShift2DetailedStatus = "Present";
            objMultiShiftAttendanceLogs.MultiShift2Status = "Present";
            objMultiShiftAttendanceLogs.MultiShift2DetailedStatusCode = "P";
            objMultiShiftAttendanceLogs.MultiShift2StatusCode = "P";
        }
    }
}
