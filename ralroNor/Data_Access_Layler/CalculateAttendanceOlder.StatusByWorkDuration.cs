/*
 * Decides one employee's attendance outcome for one day and writes it onto the AttendanceLogs
 * object it is given. It first gathers context: the neighbouring days' status codes, the month's
 * late and early totals, and a normalised leave fraction. It then walks one long if/else-if chain
 * in which the first matching branch fixes four status texts and the Present/Absent fractions. The
 * order of the chain sets the priorities: out of station, single-punch days, working days short on
 * hours, comp off, leave, restricted holiday, holidays and weekly offs, then late and early
 * penalties, with plain Present as the fallback. After the label Mess it may rewrite earlier off
 * days through UpdateAttendanceLogs, clears late and early minutes on a fully absent day, and
 * copies the results onto the log.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using ralroNor.ClassObj;
using eTimeMate;
namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : DatabaseGlobal
    {
        /// <summary>
        /// Reads the day flags (IsOnLeave, Holiday, WeeklyOff, IsOnCompOff, IsOnRestrictedHoliday,
        /// IsPartialDay), the punches, Duration, LateBy and EarlyBy from objAttendanceLogs, along
        /// with the class's App_Category_ and App_Shift_ settings. It overwrites Status,
        /// DetailedStatus, StatusCode, DetailedStatusCode, Present and Absent on the same object.
        /// Every flag goes through Convert.ToBoolean and AttendanceDate through Convert.ToDateTime.
        /// A value that these cannot convert throws before the status fields are written, though
        /// LeaveStatus and the monthly totals may already have been changed by then.
        /// </summary>
        public void SetStatusAccordingEmployeeWorkDuration(AttendanceLogs objAttendanceLogs)
        { 
            // status and statusCode hold the detailed text and code for the day, while status2 and
            // statusCode2 hold the short ones. Every branch below sets all four together, so a
            // later branch never mixes with an earlier one.
            string status = string.Empty;
            string status2 = string.Empty;
            string statusCode = string.Empty;
            string statusCode2 = string.Empty;
            // PreStatus and SufStatus stay empty unless a prefix, suffix or both-sides setting
            // asks for that neighbouring day. With those settings off, every comparison against A,
            // WOA or HOA further down is false.
            string PreStatus = string.Empty;
            string SufStatus = string.Empty;
            // Present and Absent are fractions of a day and only ever take 0, 0.5 or 1 here. A
            // branch that sets neither leaves both at 0. That is how a full day of leave, a
            // holiday without work or a weekly off without work is recorded.
            double Present = 0;
            double Absent = 0;
           
            //for Absent WO
            string preDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd");
            // AddDays handles month and year boundaries. So the first day of a month looks back to
            // the last day of the previous month, and the yyyy-MM-dd text is what
            // GetEmployeeStatusDateWise receives.
            string AfterDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate).AddDays(1).ToString("yyyy-MM-dd");

            // When the both-sides setting is on, both neighbours are fetched whatever the prefix
            // and suffix settings say. Otherwise each neighbour is fetched only under its own
            // setting, so either one alone may be looked up.
            if (App_Category_IsBothMarkWOAndHAbsent)
            {
                PreStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, preDate);
                SufStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, AfterDate);
            }
            else
            {
                if (App_Category_IsPrefixMarkWOAndHAbsent)
                {
                    PreStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, preDate);
                }
                if (App_Category_IsSuffixMarkWOAndHAbsent)
                {
                    SufStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, AfterDate);
                }
            }

            // Since && binds tighter than ||, the condition reads as three alternatives:
            // early-by-days with either early rule, late-by-days with either late rule, or the
            // Monthly Basis recurring type. Any other configuration skips the month lookup and the
            // additions, leaving the monthly figures as they were.
            if (App_Category_IsDeductCon_Le_Ab_EarlyByDays && (App_Category_IsMarkConEarly || App_Category_IsDeductContiEarlyLeave) || App_Category_IsDeductCon_Le_Ab_LateByDays && (App_Category_IsMark || App_Category_IsDeductContiLateLeave) || App_Category_LateEarlyRecurringType == "Monthly Basis")
            {
                // Runs ahead of the additions below and of the rules in the final else. Those
                // rules read LateByCount, EarlyByCount, LateByMonthMins, EarlyByMonthMins and the
                // IsAlreadyContinuousLatePunished and IsAlreadyContinuousEarlyPunished flags.
                GetEmployeeLateEarlyCountForMonth(objAttendanceLogs.EmployeeId, objAttendanceLogs.AttendanceDate);

                // Today's late minutes join the monthly total before any status is chosen. They
                // therefore count even if the day later turns out absent or on leave, and even
                // though LateBy itself is cleared at the end of a fully absent day. Example: 50
                // minutes already in LateByMonthMins plus a LateBy of 20 gives 70. That is the
                // value the Monthly Basis half-day rule later compares with its threshold.
                if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_LateEarlyRecurringType == "Monthly Basis" && objAttendanceLogs.LateBy > 0)
                {
                    LateByMonthMins += objAttendanceLogs.LateBy;
                }

                // Mirrors the late addition for EarlyBy into EarlyByMonthMins, only under the
                // early-minutes setting and Monthly Basis. A zero or negative EarlyBy adds
                // nothing.
                if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_LateEarlyRecurringType == "Monthly Basis" && objAttendanceLogs.EarlyBy > 0)
                {
                    EarlyByMonthMins += objAttendanceLogs.EarlyBy;
                }
 
            }

            if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 1)
                objAttendanceLogs.LeaveStatus = "1.00";
            else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.75)
                objAttendanceLogs.LeaveStatus = ".75";
            else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.50)
                objAttendanceLogs.LeaveStatus = ".50";
            else if (Convert.ToDouble(objAttendanceLogs.LeaveStatus) == 0.25)
                objAttendanceLogs.LeaveStatus = ".25";

            // ContCalPrefix is appended to the leave, comp-off and restricted-holiday texts and
            // codes. It is non-empty only when one of those three flags is set and LeaveStatus
            // holds one of the four normalised values.
            string ContCalPrefix = "";
            if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) || Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) || Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday))
            {
                // Example: leave type X with LeaveStatus .50 gives (½X), and with 1.00 gives (X).
                // LeaveStatus must not be null once one of the three flags is set, because Equals
                // is called on it.
                if (objAttendanceLogs.LeaveStatus.Equals("1.00"))
                {
                    ContCalPrefix = "(" + objAttendanceLogs.LeaveType + ")";
                }
                else if (objAttendanceLogs.LeaveStatus.Equals(".75"))
                {
                    ContCalPrefix = "(¾" + objAttendanceLogs.LeaveType + ")";
                }
                else if (objAttendanceLogs.LeaveStatus.Equals(".50"))
                {
                    ContCalPrefix = "(½" + objAttendanceLogs.LeaveType + ")";
                }
                else if (objAttendanceLogs.LeaveStatus.Equals(".25"))
                {
                    ContCalPrefix = "(¼" + objAttendanceLogs.LeaveType + ")";
                }
            }

            // This is the first branch of the chain, so an out-of-station day is a full Present
            // whatever its leave, holiday, weekly-off or punch data. It overwrites punch times,
            // device ids, Duration, LateBy, EarlyBy and ShiftId on the log object itself, so the
            // caller sees those changes along with the status.
            if (objAttendanceLogs.OutDoorType == "Out of Station")
            {
                objAttendanceLogs.InTime = "";
                objAttendanceLogs.InDeviceId = 2;
                objAttendanceLogs.OutTime = "";
                objAttendanceLogs.OutDeviceId = 2;
                // Zeroing Duration, LateBy and EarlyBy here happens after the monthly additions
                // above. Any late or early minutes this day brought in are therefore already part
                // of LateByMonthMins and EarlyByMonthMins.
                objAttendanceLogs.Duration = 0;
                objAttendanceLogs.LateBy = 0;
                objAttendanceLogs.EarlyBy = 0;
                objAttendanceLogs.ShiftId = 3;

                status = "Present";
                status2 = "Present";
                statusCode = "P";
                statusCode2 = "P";
                Present = 1;

            }
            else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
            {
                // The four single-punch branches apply only when AttCalculationPunch holds exactly
                // one entry and App_Category_ForSinglePunch equals that exact text; a null list
                // skips all four. They are tried in the order leave, holiday, weekly off, any
                // other day, and each gives a full day present. Only IsOnLeave is tested here, so
                // a comp-off or restricted-holiday day with one punch lands in the generic
                // single-punch branch.
                status = "Present On leave" + ContCalPrefix;
                status2 = "Present On leave" + ContCalPrefix;
                statusCode = "P" + ContCalPrefix;
                statusCode2 = "P" + ContCalPrefix;
                Present = 1;

            }
            else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
            {
                // Holiday is checked before weekly off, so a single-punch day flagged as both gets
                // the HOP code rather than WOP.
                status = "Present On Holiday";
                status2 = "Present On Holiday";
                statusCode = "HOP";
                statusCode2 = "HOP";
                Present = 1;

            }
            else if (objAttendanceLogs.AttCalculationPunch != null && Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
            {
                // Weekly off with one punch counts as a full present day with code WOP and no
                // absent fraction.
                status = "Present On WeeklyOff";
                status2 = "Present On WeeklyOff";
                statusCode = "WOP";
                statusCode2 = "WOP";
                Present = 1;

            }
            else if (objAttendanceLogs.AttCalculationPunch != null && objAttendanceLogs.AttCalculationPunch.Count == 1 && App_Category_ForSinglePunch == "No System Entry (S.E) +Present")
            {
                // Reached for a single punch when neither IsOnLeave, Holiday nor WeeklyOff applied
                // in the branches above; comp-off and restricted-holiday days also arrive here.
                status = "Present";
                status2 = "Present";
                statusCode = "P";
                statusCode2 = "P";
                Present = 1;

                // On a day with no flag set, the single punch is read as the arrival time.
                // AttendanceDate and InTime are joined with a space and parsed, and arriving at or
                // after App_Shift_MarkHalfDayTime lowers the day to half present. The flag tests
                // come first and short-circuit, so the parse only runs when they all pass and the
                // setting is on.
                if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Shift_IsMarkHalfDayTime && Convert.ToDateTime(objAttendanceLogs.AttendanceDate+" "+objAttendanceLogs.InTime) >= App_Shift_MarkHalfDayTime)
                {
                    status = "Half Present for come after MarkHalfDayTime";
                    status2 = "1/2Present";
                    statusCode = "½PLD";
                    statusCode2 = "½P";
                    Present = 0.5;
                    Absent = 0.5;
                }
            }           
            else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration == 0)
            {
                // From here the working-day rules need all five day flags false. A day with no
                // recorded work time is absent before any duration threshold is looked at, so a
                // Duration of 0 never reaches the less-work rules below.
                status = "Did not come";
                status2 = "Absent";
                statusCode = "A";
                statusCode2 = "A";
                Absent = 1;
            }
            else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // The partial-day rules test the shift setting App_Shift_IsPartialDay. The
                // full-day rules below instead require the log's own IsPartialDay to be false.
                // These are separate inputs, so a day can qualify for both sets, and then the
                // partial-day rule wins because it comes first.
                status = "Absent for Less Work Duration for partial day";
                status2 = "Absent";
                statusCode = "APLD";
                statusCode2 = "A";
                Absent = 1;
            }
            else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // The absent threshold is tested before the half threshold, so this rule only sees
                // durations at or above the absent one. Example with absent under 120 and half
                // under 240 minutes: Duration 100 gives APLD, 200 gives ½PPLD, and 300 moves on.
                status = "Half Present Less Work Duration for partial day";
                status2 = "1/2Present";
                statusCode = "½PPLD";
                statusCode2 = "½P";
                Present = 0.5;
                Absent = 0.5;
            }
            else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The same two-step ladder for ordinary days, read from the non-partial
                // thresholds. Example with absent under 240 and half under 360 minutes: Duration
                // 200 gives ALD with Absent 1, 300 gives ½PLD with 0.5 each, and 400 moves on to
                // the arrival-time rule and further down.
                status = "Absent for Less Work Duration";
                status2 = "Absent";
                statusCode = "ALD";
                statusCode2 = "A";
                Absent = 1;
            }
            else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // If the half threshold is set at or below the absent threshold, this branch never
                // matches, because every Duration under it was already taken as absent.
                status = "Half Present Less Work Duration";
                status2 = "1/2Present";
                statusCode = "½PLD";
                statusCode2 = "½P";
                Present = 0.5;
                Absent = 0.5;
            }
            else if (!Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && !Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && !Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && !Convert.ToBoolean(objAttendanceLogs.Holiday) && !Convert.ToBoolean(objAttendanceLogs.IsPartialDay) && App_Shift_IsMarkHalfDayTime && Convert.ToDateTime(objAttendanceLogs.AttendanceDate+" "+objAttendanceLogs.InTime) >= App_Shift_MarkHalfDayTime)
            {
                // The same late-arrival rule as in the single-punch branch, applied to days that
                // passed the duration checks. It comes after those checks, so a day that is both
                // short and late is recorded for being short.
                status = "Half Present for come after MarkHalfDayTime";
                status2 = "1/2Present";
                statusCode = "½PLD";
                statusCode2 = "½P";
                Present = 0.5;
                Absent = 0.5;
            }


            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration == 0)
            {
                // First of the comp-off rules that look at LeaveStatus. A full-day comp off
                // without work is shown with the leave wording and code L, with both fractions
                // left at 0. The separate On Comp Off wording further down is only used when none
                // of these comp-off rules match.
                status = "on leave" + ContCalPrefix;
                status2 = "on leave" + ContCalPrefix;
                statusCode = "L" + ContCalPrefix;
                statusCode2 = "L" + ContCalPrefix;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // A full comp off with work below the partial-day absent threshold keeps the leave
                // code in the short form and sets no fraction, because the comp off already covers
                // the day.
                status = "Absent for Less Work Duration for partial day on leave" + ContCalPrefix;
                status2 = "Absent on leave" + ContCalPrefix;
                statusCode = "APLD" + ContCalPrefix;
                statusCode2 = "L" + ContCalPrefix;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // A part-day comp off (LeaveStatus not 1.00) with short partial-day work. Only the
                // texts and codes change here; Present and Absent both stay 0.
                status = "1/2Absent for Less Work Duration for partial day on leave" + ContCalPrefix;
                status2 = "1/2Absent on leave" + ContCalPrefix;
                statusCode = "1/2APLD" + ContCalPrefix;
                statusCode2 = "L" + ContCalPrefix;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // A part-day comp off where work reached the partial-day absent threshold. The
                // worked half counts as Present 0.5 and nothing is marked absent.
                status = "1/2 present for partial day on leave" + ContCalPrefix;
                status2 = "½P on leave" + ContCalPrefix;
                statusCode = "½P" + ContCalPrefix;
                statusCode2 = "½P" + ContCalPrefix;
                Present = 0.5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // A full comp off with work under the partial-day half threshold. It records 0.5
                // present and 0.5 absent even though the comp off covers the day.
                status = "Half Present Less Work Duration for partial day on leave" + ContCalPrefix;
                status2 = "1/2Present on leave" + ContCalPrefix;
                statusCode = "½PPLD" + ContCalPrefix;
                statusCode2 = "½P" + ContCalPrefix;
                Present = 0.5;
                Absent = 0.5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // The ordinary-day versions of the same ladder, using the non-partial thresholds.
                // They are reached when the partial-day rules above did not match: the shift is
                // not partial, a setting is off, or the duration passed those thresholds.
                status = "Absent for Less Work Duration on leave" + ContCalPrefix;
                status2 = "Absent On Leave" + ContCalPrefix;
                statusCode = "ALD" + ContCalPrefix;
                statusCode2 = "L" + ContCalPrefix;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // A part-day comp off with short ordinary work gives half a day absent and nothing
                // present, with short code ½A.
                status = "1/2Absent for Less Work Duration on leave" + ContCalPrefix;
                status2 = "1/2Absent On Leave" + ContCalPrefix;
                statusCode = "1/2ALD" + ContCalPrefix;
                statusCode2 = "½A" + ContCalPrefix;
                Absent = 0.5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // Reached when the half setting is on and Duration is at or above
                // App_Category_CalculateAbsentWorkdurationisLessThanMins. The worked half then
                // counts as Present 0.5.
                status = "½Present on leave" + ContCalPrefix;
                status2 = "½Present On Leave" + ContCalPrefix;
                statusCode = "½P" + ContCalPrefix;
                statusCode2 = "½P" + ContCalPrefix;
                Present = 0.5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                status = "Half Present Less Work Duration on leave" + ContCalPrefix;
                status2 = "1/2Present On Leave" + ContCalPrefix;
                statusCode = "½PLD" + ContCalPrefix;
                statusCode2 = "½P" + ContCalPrefix;
                Present = 0.5;
                Absent = 0.5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration > 0)
            {
                // A full comp off with any work that got past the rules above counts as a full
                // present day, carrying the leave suffix.
                status = "Present On leave" + ContCalPrefix;
                status2 = "Present On leave" + ContCalPrefix;
                statusCode = "P" + ContCalPrefix;
                statusCode2 = "P" + ContCalPrefix;
                Present = 1;
            }

            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration == 0)
            {
                // The leave rules repeat the comp-off ladder for IsOnLeave. They are reached only
                // if IsOnCompOff matched none of the comp-off rules above, so a day with both
                // flags is decided by whichever rule comes first.
                status = "on leave" + ContCalPrefix;
                status2 = "on leave" + ContCalPrefix;
                statusCode = "L" + ContCalPrefix;
                statusCode2 = "L" + ContCalPrefix;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && objAttendanceLogs.Duration == 0)
            {
                // A part-day leave with no work: the leave covers its share and the rest counts as
                // absent, fixed at 0.5 whatever the fraction. Example: leave type X, LeaveStatus
                // .50 and Duration 0 give code L(½X), Present 0 and Absent 0.5. LeaveStatus .75 or
                // .25 also gives Absent 0.5.
                status = "on leave" + ContCalPrefix;
                status2 = "on leave" + ContCalPrefix;
                statusCode = "L" + ContCalPrefix;
                statusCode2 = "L" + ContCalPrefix;
                Absent = 0.5;
                Present = 0;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // A full leave with short partial-day work keeps the L code in the short form and
                // leaves both fractions at 0.
                status = "Absent for Less Work Duration for partial day on leave" + ContCalPrefix;
                status2 = "Absent on leave" + ContCalPrefix;
                statusCode = "APLD" + ContCalPrefix;
                statusCode2 = "L" + ContCalPrefix;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // A part-day leave on a partial shift with work under the absent threshold: the
                // part not covered by leave counts as Absent 0.5.
                status = "1/2Absent for Less Work Duration for partial day on leave" + ContCalPrefix;
                status2 = "1/2Absent on leave" + ContCalPrefix;
                statusCode = "1/2APLD" + ContCalPrefix;
                statusCode2 = "½A" + ContCalPrefix;
                Absent = 0.5;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // A part-day leave where work reached the partial-day absent threshold gives
                // Present 0.5 and no absent fraction.
                status = "1/2 present for partial day on leave" + ContCalPrefix;
                status2 = "½P on leave" + ContCalPrefix;
                statusCode = "½P" + ContCalPrefix;
                statusCode2 = "½P" + ContCalPrefix;
                Present = 0.5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // A full leave with partial-day work under the half threshold gets 0.5 present and
                // 0.5 absent, the same as the comp-off version.
                status = "Half Present Less Work Duration for partial day on leave" + ContCalPrefix;
                status2 = "1/2Present on leave" + ContCalPrefix;
                statusCode = "½PPLD" + ContCalPrefix;
                statusCode2 = "½P" + ContCalPrefix;
                Present = 0.5;
                Absent = 0.5;
            }

            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // As with comp off, short ordinary work on a full leave day does not reduce the
                // leave, and both fractions stay 0.
                status = "Absent for Less Work Duration on leave" + ContCalPrefix;
                status2 = "Absent On Leave" + ContCalPrefix;
                statusCode = "ALD" + ContCalPrefix;
                statusCode2 = "L" + ContCalPrefix;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // A part-day leave with ordinary-day short work gives Absent 0.5, with short code
                // ½A.
                status = "1/2Absent for Less Work Duration on leave" + ContCalPrefix;
                status2 = "1/2Absent On Leave" + ContCalPrefix;
                statusCode = "1/2ALD" + ContCalPrefix;
                statusCode2 = "½A" + ContCalPrefix;
                Absent = 0.5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus != "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration >= App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                // A part-day leave with the half setting on and work at or above the absent
                // threshold gives Present 0.5.
                status = "½Present on leave" + ContCalPrefix;
                status2 = "½Present On Leave" + ContCalPrefix;
                statusCode = "½P" + ContCalPrefix;
                statusCode2 = "½P" + ContCalPrefix;
                Present = 0.5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                // A full leave with work under the ordinary half threshold counts half present and
                // half absent.
                status = "Half Present Less Work Duration on leave" + ContCalPrefix;
                status2 = "1/2Present On Leave" + ContCalPrefix;
                statusCode = "½PLD" + ContCalPrefix;
                statusCode2 = "½P" + ContCalPrefix;
                Present = 0.5;
                Absent = 0.5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnLeave) && objAttendanceLogs.LeaveStatus == "1.00" && objAttendanceLogs.Duration > 0)
            {
                // A full leave with work that passed the rules above is a full Present with the
                // leave suffix. A part-day leave with work that matched nothing above falls
                // through to the restricted-holiday and comp-off rules. Failing those, it reaches
                // the holiday, weekly-off and late/early section below.
                status = "Present On leave" + ContCalPrefix;
                status2 = "Present On leave" + ContCalPrefix;
                statusCode = "P" + ContCalPrefix;
                statusCode2 = "P" + ContCalPrefix;
                Present = 1;
            }


            else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && objAttendanceLogs.Duration == 0)
            {
                // A restricted holiday without work. Both codes are just ContCalPrefix, so they
                // hold the bracketed leave type when LeaveStatus is one of the four normalised
                // values, and an empty string otherwise.
                status = "on Restricted Holiday" + ContCalPrefix;
                status2 = "on Restricted Holiday" + ContCalPrefix;
                statusCode = ContCalPrefix;
                statusCode2 = ContCalPrefix;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Unlike the leave and comp-off ladders, short work on a restricted holiday marks
                // the whole day Absent 1 without looking at LeaveStatus. The short code stays the
                // bracketed prefix.
                status = "Absent for Less Work Duration for partial day on Restricted Holiday" + ContCalPrefix;
                status2 = "Absent on Restricted Holiday" + ContCalPrefix;
                statusCode = "APLD" + ContCalPrefix;
                statusCode2 = ContCalPrefix;
                Absent = 1;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                // The half-threshold version on a restricted holiday sets 0.5 present and 0.5
                // absent.
                status = "Half Present Less Work Duration for partial day on Restricted Holiday" + ContCalPrefix;
                status2 = "1/2Present on Restricted Holiday" + ContCalPrefix;
                statusCode = "½PPLD" + ContCalPrefix;
                statusCode2 = "½P" + ContCalPrefix;
                Present = 0.5;
                Absent = 0.5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                status = "Absent for Less Work Duration on Restricted Holiday" + ContCalPrefix;
                status2 = "Absent On Restricted Holiday" + ContCalPrefix;
                statusCode = "ALD" + ContCalPrefix;
                statusCode2 = ContCalPrefix;
                Absent = 1;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                status = "Half Present Less Work Duration on Restricted Holiday" + ContCalPrefix;
                status2 = "1/2Present On Restricted Holiday" + ContCalPrefix;
                statusCode = "½PLD" + ContCalPrefix;
                statusCode2 = "½P" + ContCalPrefix;
                Present = 0.5;
                Absent = 0.5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnRestrictedHoliday) && objAttendanceLogs.Duration > 0)
            {
                // Any remaining work on a restricted holiday counts as a full present day.
                status = "Present On Restricted Holiday" + ContCalPrefix;
                status2 = "Present On Restricted Holiday" + ContCalPrefix;
                statusCode = "P" + ContCalPrefix;
                statusCode2 = "P" + ContCalPrefix;
                Present = 1;
            }

          
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.Duration == 0)
            {
                // The second comp-off ladder, reached only when IsOnCompOff matched none of the
                // LeaveStatus-based rules earlier. Example: a comp off with LeaveStatus .50, no
                // work and the less-work settings off ends here as On Comp Off with both fractions
                // 0.
                status = "On Comp Off" + ContCalPrefix;
                status2 = "On Comp Off" + ContCalPrefix;
                statusCode = ContCalPrefix;
                statusCode2 = ContCalPrefix;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
            {
                // Short partial-day work on such a comp off counts as a full Absent 1, like the
                // restricted-holiday rules.
                status = "Absent for Less Work Duration for partial day on Comp Off" + ContCalPrefix;
                status2 = "Absent on Comp Off" + ContCalPrefix;
                statusCode = "APLD" + ContCalPrefix;
                statusCode2 = ContCalPrefix;
                Absent = 1;

            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
            {
                status = "Half Present Less Work Duration for partial day on Comp Off" + ContCalPrefix;
                status2 = "1/2Present on Comp Off" + ContCalPrefix;
                statusCode = "½PPLD" + ContCalPrefix;
                statusCode2 = "½P" + ContCalPrefix;
                Present = 0.5;
                Absent = 0.5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
            {
                status = "Absent for Less Work Duration on Comp Off" + ContCalPrefix;
                status2 = "Absent On Comp Off" + ContCalPrefix;
                statusCode = "ALD" + ContCalPrefix;
                statusCode2 = ContCalPrefix;
                Absent = 1;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
            {
                status = "Half Present Less Work Duration on Comp Off" + ContCalPrefix;
                status2 = "1/2Present On Comp Off" + ContCalPrefix;
                statusCode = "½PLD" + ContCalPrefix;
                statusCode2 = "½P" + ContCalPrefix;
                Present = 0.5;
                Absent = 0.5;
            }
            else if (Convert.ToBoolean(objAttendanceLogs.IsOnCompOff) && objAttendanceLogs.Duration > 0)
            {
                // Any work not caught above counts as a full present day on the comp off.
                status = "Present On Comp Off" + ContCalPrefix;
                status2 = "Present On Comp Off" + ContCalPrefix;
                statusCode = "P" + ContCalPrefix;
                statusCode2 = "P" + ContCalPrefix;
                Present = 1;
            }

            else
            {
                // Only days not decided above reach this point: working days that passed the
                // duration checks, holidays and weekly offs with other than one punch, and leave
                // or comp-off days that matched nothing. The four prefix/suffix checks come first
                // and jump to Mess, skipping every later rule. Prefix is tested before suffix and
                // holiday before weekly off.
                if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsPrefixMarkWOAndHAbsent)
                {
                    // A previous day coded A, WOA or HOA makes this holiday absent. Because WOA
                    // and HOA also count, a run of off days after an absence can each turn absent,
                    // as long as each previous day's looked-up status already carries one of those
                    // codes. Duration is not checked, so this wins even when the employee worked.
                    if (PreStatus == "A" || PreStatus == "WOA" || PreStatus == "HOA")
                    {
                        status = "Prefix Holiday Absent";
                        status2 = "Absent";
                        statusCode = "HOA";
                        statusCode2 = "HOA";
                        Absent = 1;
                        goto Mess;
                    }
                }
                // The same prefix rule for a weekly off, coded WOA with Absent 1.
                if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsPrefixMarkWOAndHAbsent)
                {
                    if (PreStatus == "A" || PreStatus == "WOA" || PreStatus == "HOA")
                    {
                        status = "Prefix Weekly Off Absent";
                        status2 = "Absent";
                        statusCode = "WOA";
                        statusCode2 = "WOA";
                        Absent = 1;
                        goto Mess;
                    }
                }
                // The suffix checks look at the following day's code with the same three values.
                // They run only when neither prefix check jumped.
                if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsSuffixMarkWOAndHAbsent)
                {
                    if (SufStatus == "A" || SufStatus == "WOA" || SufStatus == "HOA")
                    {
                        status = "Suffix Holiday Absent";
                        status2 = "Absent";
                        statusCode = "HOA";
                        statusCode2 = "HOA";
                        Absent = 1;
                        goto Mess;
                    }
                }
                // Suffix rule for a weekly off: a following day coded A, WOA or HOA makes it
                // absent and jumps to Mess.
                if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsSuffixMarkWOAndHAbsent)
                {
                    if (SufStatus == "A" || SufStatus == "WOA" || SufStatus == "HOA")
                    {
                        status = "Suffix Weekly Off Absent";
                        status2 = "Absent";
                        statusCode = "WOA";
                        statusCode2 = "WOA";
                        Absent = 1;
                        goto Mess;
                    }
                }

                // The both-sides rule needs both neighbours coded exactly A; WOA or HOA on either
                // side does not count, unlike the single-side rules. It only decides days that the
                // single-side checks left alone.
                if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsBothMarkWOAndHAbsent && PreStatus == "A" && SufStatus == "A")
                {
                    status = "Both Suffix and Prefix Holiday Absent";
                    status2 = "Absent";
                    statusCode = "HOA";
                    statusCode2 = "HOA";
                    Absent = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsBothMarkWOAndHAbsent && PreStatus == "A" && SufStatus == "A")
                {
                    status = "Both Suffix and Prefix Weekly Off Absent";
                    status2 = "Absent";
                    statusCode = "WOA";
                    statusCode2 = "WOA";
                    Absent = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration == 0)
                {
                    // A holiday with no work and no absent marking leaves both fractions at 0.
                    status = "On Holiday";
                    status2 = "On Holiday";
                    statusCode = "HO";
                    statusCode2 = "HO";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    // Short partial-day work on a holiday gives short code HOA, but no fraction is
                    // set, so Present and Absent stay 0.
                    status = "Absent for Less Work Duration for partial day on Holiday";
                    status2 = "Absent on Holiday";
                    statusCode = "APLD(HO)";
                    statusCode2 = "HOA";

                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // Holiday work under the partial half threshold earns Present 0.5 with Absent
                    // left at 0, unlike working days, which also record 0.5 absent.
                    status = "Half Present Less Work Duration for partial day on Holiday";
                    status2 = "1/2Present on Holiday";
                    statusCode = "½PPLD(HO)";
                    statusCode2 = "½P(HO)";
                    Present = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // This uses a strict >, so a Duration exactly equal to the partial half
                    // threshold matches neither this nor the branch above and moves on to the
                    // ordinary-day rules. Example with threshold 240: 239 gives ½P(HO), 241 gives
                    // HOP, and 240 falls through.
                    status = "Present On Holiday";
                    status2 = "Present On Holiday";
                    statusCode = "HOP";
                    statusCode2 = "HOP";
                    Present = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    // Ordinary-day thresholds on a holiday: the short code is HOA again, and both
                    // fractions stay 0.
                    status = "Absent for Less Work Duration on Holiday";
                    status2 = "Absent On Holiday";
                    statusCode = "ALD(HO)";
                    statusCode2 = "HOA";

                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    status = "Half Present Less Work Duration on Holiday";
                    status2 = "1/2Present On Holiday";
                    statusCode = "½PLD(HO)";
                    statusCode2 = "½P(HO)";
                    Present = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.Holiday) && objAttendanceLogs.Duration > 0)
                {
                    // Any other holiday work is a full present day with code HOP.
                    status = "Present On Holiday";
                    status2 = "Present On Holiday";
                    statusCode = "HOP";
                    statusCode2 = "HOP";
                    Present = 1;
                }

                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.Duration == 0)
                {
                    // The weekly-off ladder mirrors the holiday one with WO codes. On a day also
                    // flagged Holiday it is reached only for a negative Duration, since the
                    // holiday branches above cover 0 and every positive value.
                    status = "On WeeklyOff";
                    status2 = "On WeeklyOff";
                    statusCode = "WO";
                    statusCode2 = "WO";
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateAbsentWorkdurationisLessThan_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins_PartialDay)
                {
                    status = "Absent for Less Work Duration for partial day on WeeklyOff";
                    status2 = "Absent on WeeklyOff";
                    statusCode = "APLD(WO)";
                    statusCode2 = "WOA";

                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    status = "Half Present Less Work Duration for partial day on WeeklyOff";
                    status2 = "1/2Present on WeeklyOff";
                    statusCode = "½PPLD(WO)";
                    statusCode2 = "½P(WO)";
                    Present = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Shift_IsPartialDay && App_Category_IsCalculateHalfForLessWorkDuration_PartialDay && objAttendanceLogs.Duration > App_Category_CalculateHalfForLessWorkDurationMins_PartialDay)
                {
                    // A strict > here too: a Duration equal to the partial half threshold falls
                    // through to the ordinary-day weekly-off rules.
                    status = "Present On WeeklyOff";
                    status2 = "Present On WeeklyOff";
                    statusCode = "WOP";
                    statusCode2 = "WOP";
                    Present = 1;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsCalculateAbsentWorkdurationisLessThan && objAttendanceLogs.Duration < App_Category_CalculateAbsentWorkdurationisLessThanMins)
                {
                    status = "Absent for Less Work Duration on WeeklyOff";
                    status2 = "Absent On WeeklyOff";
                    statusCode = "ALD(WO)";
                    statusCode2 = "WOA";

                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && App_Category_IsCalculateHalfForLessWorkDuration && objAttendanceLogs.Duration < App_Category_CalculateHalfForLessWorkDurationMins)
                {
                    status = "Half Present Less Work Duration on WeeklyOff";
                    status2 = "1/2Present On WeeklyOff";
                    statusCode = "½PLD(WO)";
                    statusCode2 = "½P(WO)";
                    Present = 0.5;
                }
                else if (Convert.ToBoolean(objAttendanceLogs.WeeklyOff) && objAttendanceLogs.Duration > 0)
                {
                    // Any other work on a weekly off counts as a full present day with code WOP.
                    status = "Present On WeeklyOff";
                    status2 = "Present On WeeklyOff";
                    statusCode = "WOP";
                    statusCode2 = "WOP";
                    Present = 1;
                }

                else
                {

                    // The late/early penalties for a working day, or for a leave or comp-off day
                    // nothing above caught. This first check catches a day that completes a run of
                    // continuous late days under half-day marking and is itself late or early past
                    // the half-day minutes. It gives two absent halves, sets Absent 1 and jumps to
                    // Mess. It does not look at IsAlreadyContinuousLatePunished.
                    if (App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Half Day")
                    {
                        if ((App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && objAttendanceLogs.LateBy >= App_Category_MarkHalfDay_LateByMins) || (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objAttendanceLogs.EarlyBy >= App_Category_MarkHalfDay_EarlyGoing))
                        {
                            status = "Continuous Late and  Mark Half Day Late By/Early By";
                            status2 = "½Absent+½Absent";
                            statusCode = "½A+½A";
                            statusCode2 = "½A+½A";
                            Absent = 1;
                            goto Mess;
                        }
                    }

                    // The not-yet-punished rules fire once the month's count reaches the
                    // configured number of days. Example: App_Category_LateDay 3 and LateByCount 3
                    // give ½PCL with 0.5 each. With AbsentType Full Day, the same count skips this
                    // branch. Unless the half-day deduction rules above it match, it reaches the
                    // Continuous Late Absent rule.
                    if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Half Day")
                    {
                        status = "Continuous Late Half Day Present";
                        status2 = "1/2Present";
                        statusCode = "½PCL";
                        statusCode2 = "½P";
                        Present = 0.5;
                        Absent = 0.5;

                    }
                    else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && LateByCount >= App_Category_DeductContiLateLeaveLateFor && App_Category_DeductContiLateLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // App_Global_IsMarkedAsLOP is read right after the deduction call returned
                        // true, and it splits the outcome. With it set, the penalised half counts
                        // as absent. Otherwise leave covers that half and Absent is 0.
                        if (App_Global_IsMarkedAsLOP)
                        {
                            status = "Continuous Late Half Day Present for LOP Leave";
                            status2 = "1/2Present";
                            statusCode = "½PCL";
                            statusCode2 = "½P(LOP)";
                            Present = 0.5;
                            Absent = 0.5;
                        }
                        else
                        {
                            status = "Continuous Late Half Day Leave Deduction";
                            status2 = "1/2Present";
                            statusCode = "L_CL";
                            statusCode2 = "½P(L)";
                            Present = 0.5;
                            Absent = 0;
                        }
                    }
                    else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && EarlyByCount >= App_Category_DeductContiEarlyLeaveEarlyFor && App_Category_DeductContiEarlyLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        if (App_Global_IsMarkedAsLOP)
                        {
                            status = "Continuous Early Half Day Present for LOP Leave";
                            status2 = "1/2Present";
                            statusCode = "½PCL";
                            statusCode2 = "½P(LOP)";
                            Present = 0.5;
                            Absent = 0.5;
                        }
                        else
                        {
                            status = "Continuous Early Half Day Leave Deduction";
                            status2 = "1/2Present";
                            statusCode = "L_CL";
                            statusCode2 = "½P(L)";
                            Present = 0.5;
                            Absent = 0;
                        }
                    }
                    else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark && LateByCount >= App_Category_LateDay && App_Category_AbsentType == "Full Day")
                    {
                        status = "Continuous Late Absent";
                        status2 = "Absent";
                        statusCode = "ACL";
                        statusCode2 = "A";
                        Absent = 1;

                    }
                    else if (IsAlreadyContinuousLatePunished == false && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && LateByCount >= App_Category_DeductContiLateLeaveLateFor && App_Category_DeductContiLateLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Full-day late deduction: with the LOP flag the day is Absent 1.
                        // Otherwise status2 is ADLConL, the short code is L, and Present and
                        // Absent both stay 0.
                        if (App_Global_IsMarkedAsLOP)
                        {
                            status = "Continuous Late Absent for LOP Leave";
                            status2 = "Absent";
                            statusCode = "ACL";
                            statusCode2 = "A(LOP)";
                            Absent = 1;
                        }
                        else
                        {
                            status = "Continuous Late Full Day Leave Deduction";
                            status2 = "ADLConL";
                            statusCode = "L_CL";
                            statusCode2 = "L";
                            Absent = 0;
                        }
                    }
                    else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly && EarlyByCount >= App_Category_ConEarlyDay && App_Category_AbsentTypeConEarly == "Full Day")
                    {
                        status = "Continuous Early Absent";
                        status2 = "Absent";
                        statusCode = "ACL";
                        statusCode2 = "A";
                        Absent = 1;
                    }
                    else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly && EarlyByCount >= App_Category_ConEarlyDay && App_Category_AbsentTypeConEarly == "Half Day")
                    {
                        status = "Continuous Early  Half Day Present";
                        status2 = "1/2Present";
                        statusCode = "½PCL";
                        statusCode2 = "½P";
                        Present = 0.5;
                        Absent = 0.5;
                    }
                    else if (IsAlreadyContinuousEarlyPunished == false && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && EarlyByCount >= App_Category_DeductContiEarlyLeaveEarlyFor && App_Category_DeductContiEarlyLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        if (App_Global_IsMarkedAsLOP)
                        {
                            status = "Continuous Early Absent for LOP Leave";
                            status2 = "Absent";
                            statusCode = "ACL";
                            statusCode2 = "A(LOP)";
                            Absent = 1;
                        }
                        else
                        {
                            status = "Continuous Early Full Day Leave Deduction";
                            status2 = "ADLConE";
                            statusCode = "L_CL";
                            statusCode2 = "L";
                            Absent = 0;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.LateBy >= App_Category_MarkHalfDay_LateByMins)
                    {
                        // Daily Basis rules compare today's own LateBy and EarlyBy with the
                        // thresholds. Example: MarkHalfDay_LateByMins 120 and LateBy 130 give ½PL.
                        // If EarlyBy also reaches the early half-day minutes, the nested check
                        // turns this into two absent halves with Absent 1.
                        status = "Mark Half Day Late By";
                        status2 = "1/2Present";
                        statusCode = "½PL";
                        statusCode2 = "½P";
                        Present = 0.5;
                        Absent = 0.5;



                        if ((App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && objAttendanceLogs.EarlyBy >= App_Category_MarkHalfDay_EarlyGoing))
                        {
                            status = "Mark Half Day Late By and  Mark Half Day Early By";
                            status2 = "½Absent+½Absent";
                            statusCode = "½A+½A";
                            statusCode2 = "½A+½A";
                            Present = 0;
                            Absent = 1;

                        }

                    }
                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.LateBy >= App_Category_DeductLateByLeaveLateFor && App_Category_DeductLateByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Daily late deduction, half day. The nested early check can add a second
                        // half. Its own deduction call happens only after the late deduction
                        // succeeded and the early settings match. If that call returns false, the
                        // late-only result stands.
                        if (App_Global_IsMarkedAsLOP)
                        {
                            status = "Mark Half Day Late By for LOP Leave";
                            status2 = "1/2Present";
                            statusCode = "½PL";
                            statusCode2 = "½P(LOP)";
                            Present = 0.5;
                            Absent = 0.5;

                            if ((App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day"))
                            {
                                if (DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                                {
                                    // This second LOP read follows the early deduction call, so it
                                    // judges the early half only. The late half keeps the outcome
                                    // chosen by the outer check.
                                    if (App_Global_IsMarkedAsLOP)
                                    {
                                        status = "Mark Half Day Late By and  Mark Half Day Early By";
                                        status2 = "½Absent+½Absent";
                                        statusCode = "½A+½A";
                                        statusCode2 = "½A+½A";
                                        Present = 0;
                                        Absent = 1;
                                    }
                                    else
                                    {
                                        status = "Mark Half Day Late By and  Deduct Half Day leave Early By";
                                        status2 = "½Absent+½L";
                                        statusCode = "½A+½L";
                                        statusCode2 = "½A+½L";
                                        Present = 0;
                                        Absent = 0.5;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The late half is covered by leave: Present 0.5 and Absent 0, so the
                            // day totals less than one. A nested early half can then make it leave
                            // plus leave with both fractions 0, or leave plus absent with Absent
                            // 0.5.
                            status = "Half Day Leave Dedution for Late By Mins";
                            status2 = "1/2Present";
                            statusCode = "½PL";
                            statusCode2 = "½P(L)";
                            Present = 0.5;
                            Absent = 0;

                            if ((App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day"))
                            {
                                if (DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                                {
                                    if (App_Global_IsMarkedAsLOP)
                                    {
                                        status = "Deduct Half Day leave Late By and  Mark Half Day Early By";
                                        status2 = "½Leave+½Absent";
                                        statusCode = "½L+½A";
                                        statusCode2 = "½L+½A";
                                        Present = 0;
                                        Absent = 0.5;
                                    }
                                    else
                                    {
                                        status = "Deduct Half Day leave Late By and  Deduct Half Day leave Early By";
                                        status2 = "½Leave+½Leave";
                                        statusCode = "½L+½L";
                                        statusCode2 = "½L+½L";
                                        Present = 0;
                                        Absent = 0;
                                    }
                                }
                            }
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && objAttendanceLogs.LateBy >= App_Category_DeductLateByLeaveLateFor && App_Category_LateEarlyRecurringType == "Daily Basis" && App_Category_DeductLateByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Full-day late deduction uses the same DeductLateByLeaveLateFor threshold
                        // as the half-day rule. Which of the two applies depends only on
                        // DeductLateByLeaveDay.
                        if (App_Global_IsMarkedAsLOP)
                        {
                            status = "Full Day Late By for LOP Leave";
                            status2 = "A";
                            statusCode = "AL";
                            statusCode2 = "A(LOP)";
                            Present = 0;
                            Absent = 1;
                        }
                        else
                        {
                            status = "Full Day Leave Dedution for Late By Mins";
                            status2 = "L";
                            statusCode = "L_MIL";
                            statusCode2 = "L";
                            Present = 0;
                            Absent = 0;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_MarkHalfDay_EarlyGoing)
                    {
                        // The daily early rules are tried only after all the daily late rules. So
                        // a day that is past both the late and early thresholds is decided by the
                        // late rule, apart from the combined checks nested inside the half-day
                        // late branches.
                        status = "Mark Half Day Early By";
                        status2 = "1/2Present";
                        statusCode = "½PE";
                        statusCode2 = "½P";
                        Present = 0.5;
                        Absent = 0.5;

                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Half-day early deduction: LOP counts the half as absent, otherwise leave
                        // covers it and Absent is 0.
                        if (App_Global_IsMarkedAsLOP)
                        {
                            status = "Mark Half Day Early By for LOP Leave";
                            status2 = "1/2Present";
                            statusCode = "½PE";
                            statusCode2 = "½P(LOP)";
                            Present = 0.5;
                            Absent = 0.5;
                        }
                        else
                        {
                            status = "Half Day Leave Dedution for Early By Mins";
                            status2 = "1/2Present";
                            statusCode = "½PE";
                            statusCode2 = "½P(L)";
                            Present = 0.5;
                            Absent = 0;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Daily Basis" && objAttendanceLogs.EarlyBy >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Full-day early deduction gives AE and Absent 1 under LOP. Otherwise it
                        // is leave with both fractions 0.
                        if (App_Global_IsMarkedAsLOP)
                        {
                            status = "Mark Full Day Absent Early By for LOP Leave";
                            status2 = "Absent";
                            statusCode = "AE";
                            statusCode2 = "A(LOP)";
                            Present = 0;
                            Absent = 1;
                        }
                        else
                        {
                            status = "Full Day Leave Dedution for Early By Mins";
                            status2 = "L";
                            statusCode = "E_MIL";
                            statusCode2 = "L";
                            Present = 0;
                            Absent = 0;
                        }
                    }

                    //Calculate based on monthly basis start here ---------------
                    else if (IsAlreadyContinuousLatePunished && objAttendanceLogs.LateBy > 0 && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsDeductContiLateLeave && DeductLeaveAsPerCategorySettings("ContinuousLate", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Once the month's late run has been penalised, each further day with
                        // LateBy above 0 is penalised again without waiting for a new count.
                        // DeductContiLateLeaveDay decides half or full. These rules come after the
                        // daily ones, so a matching daily rule takes the day first.
                        if (App_Global_IsMarkedAsLOP)
                        {
                            if (App_Category_DeductContiLateLeaveDay == "Half Day")
                            {
                                status = "Half Day Present for Cotinuous Late Recurring for LOP Leave";
                                status2 = "½P";
                                statusCode = "½PCL";
                                statusCode2 = "½P(LOP)";
                                Present = 0.5;
                                Absent = 0.5;
                            }
                            else
                            {
                                status = "Full Day Absent for Cotinuous Late Recurring";
                                status2 = "A";
                                statusCode = "ACL";
                                statusCode2 = "A(LOP)";
                                Present = 0;
                                Absent = 1;
                            }
                        }
                        else
                        {
                            // Without LOP the deduction counts as leave: Half Day keeps Present
                            // 0.5 and Absent 0, and any other value gives a leave day with both
                            // fractions 0.
                            if (App_Category_DeductContiLateLeaveDay == "Half Day")
                            {
                                status = "Half Day Leave Dedution for Cotinuous Late Recurring";
                                status2 = "1/2Present";
                                statusCode = "½PCL";
                                statusCode2 = "½P(L)";
                                Present = 0.5;
                                Absent = 0;
                            }
                            else
                            {
                                status = "Full Day Leave Dedution for Cotinuous Late Recurring";
                                status2 = "L";
                                statusCode = "ADLConL";
                                statusCode2 = "L";
                                Present = 0;
                                Absent = 0;
                            }
                        }
                    }
                    else if (IsAlreadyContinuousLatePunished && objAttendanceLogs.LateBy > 0 && App_Category_IsDeductCon_Le_Ab_LateByDays && App_Category_IsMark)
                    {
                        // The marking variant for an already-punished late run. Any AbsentType
                        // other than Half Day is treated as a full absent day.
                        if (App_Category_AbsentType == "Half Day")
                        {
                            status = "Half Day Present for Cotinuous Late Recurring";
                            status2 = "½P";
                            statusCode = "½PCL";
                            statusCode2 = "½P";
                            Present = 0.5;
                            Absent = 0.5;
                        }
                        else
                        {
                            status = "Full Day Absent for Cotinuous Late Recurring";
                            status2 = "A";
                            statusCode = "ACL";
                            statusCode2 = "A";
                            Present = 0;
                            Absent = 1;
                        }
                    }
                    else if (IsAlreadyContinuousEarlyPunished && objAttendanceLogs.EarlyBy > 0 && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsDeductContiEarlyLeave && DeductLeaveAsPerCategorySettings("ContinuousEarly", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        if (App_Global_IsMarkedAsLOP)
                        {
                            // Any DeductContiEarlyLeaveDay value other than Half Day gives the
                            // full-day outcome.
                            if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                            {
                                status = "Half Day Present for Cotinuous Early Recurring for LOP Leave";
                                status2 = "½P";
                                statusCode = "½PCL";
                                statusCode2 = "½P(LOP)";
                                Present = 0.5;
                                Absent = 0.5;
                            }
                            else
                            {
                                status = "Full Day Absent for Cotinuous Early Recurring";
                                status2 = "A";
                                statusCode = "ACL";
                                statusCode2 = "A(LOP)";
                                Present = 0;
                                Absent = 1;
                            }
                        }
                        else
                        {
                            if (App_Category_DeductContiEarlyLeaveDay == "Half Day")
                            {
                                status = "Half Day Leave Dedution for Cotinuous Early Recurring";
                                status2 = "½P";
                                statusCode = "½PCL";
                                statusCode2 = "½P(L)";
                                Present = 0.5;
                                Absent = 0;
                            }
                            else
                            {
                                status = "Full Day Leave Dedution for Cotinuous Early Recurring";
                                status2 = "ADLConE";
                                statusCode = "ADLConL";
                                statusCode2 = "L";
                                Present = 0;
                                Absent = 0;
                            }
                        }
                    }
                    else if (IsAlreadyContinuousEarlyPunished && objAttendanceLogs.EarlyBy > 0 && App_Category_IsDeductCon_Le_Ab_EarlyByDays && App_Category_IsMarkConEarly)
                    {
                        // The early marking variant reads AbsentTypeConEarly. Anything other than
                        // Half Day becomes a full absent day.
                        if (App_Category_AbsentTypeConEarly == "Half Day")
                        {
                            status = "Half Day Present for Cotinuous Early Recurring";
                            status2 = "½P";
                            statusCode = "½PCL";
                            statusCode2 = "½P";
                            Present = 0.5;
                            Absent = 0.5;
                        }
                        else
                        {
                            status = "Full Day Absent for Cotinuous Early Recurring";
                            status2 = "A";
                            statusCode = "ACL";
                            statusCode2 = "A";
                            Present = 0;
                            Absent = 1;
                        }
                    }




                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsMarkHalfDay_LateBy && App_Category_LateEarlyRecurringType == "Monthly Basis" && LateByMonthMins >= App_Category_MarkHalfDay_LateByMins)
                    {
                        // The Monthly Basis rules compare LateByMonthMins, which already includes
                        // today's minutes, with the threshold, and store the excess as
                        // LateByAdjustment. Example: a month total of 150 and
                        // MarkHalfDay_LateByMins of 120 give an adjustment of 30. Convert.ToInt16
                        // throws OverflowException if the difference lies outside -32768 to 32767.
                        objAttendanceLogs.LateByAdjustment = Convert.ToInt16(LateByMonthMins - App_Category_MarkHalfDay_LateByMins);
                        status = "Mark Half Day Late By";
                        status2 = "1/2Present";
                        statusCode = "½PL";
                        statusCode2 = "½P";
                        Present = 0.5;
                        Absent = 0.5;
                    }
                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && LateByMonthMins >= App_Category_DeductLateByLeaveLateFor && App_Category_DeductLateByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // The adjustment is stored before the LOP flag is read, so it is kept
                        // whichever outcome follows. The leave-covered code here is L_MIL, where
                        // the daily rule uses ½PL.
                        objAttendanceLogs.LateByAdjustment = Convert.ToInt16(LateByMonthMins - App_Category_DeductLateByLeaveLateFor);
                        if (App_Global_IsMarkedAsLOP)
                        {
                            status = "Mark Half Day Late By for LOP Leave";
                            status2 = "1/2Present";
                            statusCode = "½PL";
                            statusCode2 = "½P(LOP)";
                            Present = 0.5;
                            Absent = 0.5;
                        }
                        else
                        {
                            status = "Half Day Leave Dedution for Late By Mins";
                            status2 = "1/2Present";
                            statusCode = "L_MIL";
                            statusCode2 = "½P(L)";
                            Present = 0.5;
                            Absent = 0;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_LateByMins && App_Category_IsDeductLateByLeave && LateByMonthMins >= App_Category_DeductLateByLeaveLateFor && App_Category_LateEarlyRecurringType == "Monthly Basis" && App_Category_DeductLateByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("LateByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Full-day monthly late deduction computes the adjustment against
                        // DeductLateByLeaveLateFor, the same threshold the half-day variant uses.
                        objAttendanceLogs.LateByAdjustment = Convert.ToInt16(LateByMonthMins - App_Category_DeductLateByLeaveLateFor);
                        if (App_Global_IsMarkedAsLOP)
                        {
                            status = "Full Day absent Late By for LOP Leave";
                            status2 = "Absent";
                            statusCode = "AL";
                            statusCode2 = "A(LOP)";
                            Present = 0;
                            Absent = 1;
                        }
                        else
                        {
                            status = "Full Day Leave Dedution for Late By Mins";
                            status2 = "L";
                            statusCode = "L_MIL";
                            statusCode2 = "L";
                            Present = 0;
                            Absent = 0;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsMarkHalfDay_EarlyGoing && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_MarkHalfDay_EarlyGoing)
                    {
                        // The early counterpart stores EarlyBy excess as EarlyByMonthMins minus
                        // the early half-day minutes, with the same Int16 range limit.
                        objAttendanceLogs.EarlyByAdjustment = Convert.ToInt16(EarlyByMonthMins - App_Category_MarkHalfDay_EarlyGoing);
                        status = "Mark Half Day Early By";
                        status2 = "1/2Present";
                        statusCode = "½PE";
                        statusCode2 = "½P";
                        Present = 0.5;
                        Absent = 0.5;
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Half Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Half-day monthly early deduction: the adjustment is stored first, then
                        // LOP decides between ½P(LOP) with 0.5 absent and ½P(L) with none.
                        objAttendanceLogs.EarlyByAdjustment = Convert.ToInt16(EarlyByMonthMins - App_Category_DeductEarlyByLeaveEarlyFor);
                        if (App_Global_IsMarkedAsLOP)
                        {
                            status = "Mark Half Day Early By for LOP Leave";
                            status2 = "1/2Present";
                            statusCode = "½PE";
                            statusCode2 = "½P(LOP)";
                            Present = 0.5;
                            Absent = 0.5;
                        }
                        else
                        {
                            status = "Half Day Leave Dedution for Early By Mins";
                            status2 = "1/2Present";
                            statusCode = "E_MIL";
                            statusCode2 = "½P(L)";
                            Present = 0.5;
                            Absent = 0;
                        }
                    }
                    else if (App_Category_IsDeduct_Le_Ab_EarlByMins && App_Category_IsDeductEarlyByLeave && App_Category_LateEarlyRecurringType == "Monthly Basis" && EarlyByMonthMins >= App_Category_DeductEarlyByLeaveEarlyFor && App_Category_DeductEarlyByLeaveDay == "Full Day" && DeductLeaveAsPerCategorySettings("EarlyByMins", ref objAttendanceLogs, objAttendanceLogs.EmployeeId.ToString()))
                    {
                        // Full-day monthly early deduction: AE with Absent 1 under LOP, otherwise
                        // leave with both fractions 0.
                        objAttendanceLogs.EarlyByAdjustment = Convert.ToInt16(EarlyByMonthMins - App_Category_DeductEarlyByLeaveEarlyFor);
                        if (App_Global_IsMarkedAsLOP)
                        {
                            status = "Mark Absent Early By for LOP Leave";
                            status2 = "Absent";
                            statusCode = "AE";
                            statusCode2 = "A(LOP)";
                            Present = 0;
                            Absent = 1;
                        }
                        else
                        {
                            status = "Full Day Leave Dedution for Early By Mins";
                            status2 = "L";
                            statusCode = "E_MIL";
                            statusCode2 = "L";
                            Present = 0;
                            Absent = 0;
                        }
                    }

                    //Calculate based on monthly basis end here ---------------

                    else
                    {
                        // The fallback when nothing above matched: a full present day. A part-day
                        // leave or comp-off day with work that no earlier rule caught also ends
                        // here.
                        status = "Present";
                        status2 = "Present";
                        statusCode = "P";
                        statusCode2 = "P";
                        Present = 1;
                    }
                }
            }

        // Reached by the four prefix/suffix jumps, by the combined late-and-early jump, and by
        // falling out of the chain. The backfill below needs statusCode2 to be exactly A. It never
        // runs after a jump, whose codes are WOA, HOA or ½A+½A, nor for A(LOP). ALD, APLD and ACL
        // days have short code A and do trigger it.
        Mess:
            //To Mark supperfix Abcent for continues status
            if (App_Category_IsSuffixMarkWOAndHAbsent && statusCode2 == "A")
            {
                
                 // When today is absent, the off days directly before it become suffix-absent.
                 // Starting from the day before, each WO or HO day is rewritten with the texts and
                 // codes the suffix branches above assign, and the walk stops at the first other
                 // status. Example: an absent Monday after a Saturday and Sunday coded WO and a
                 // present Friday rewrites Sunday and Saturday, then stops at Friday.
                 DateTime attendanceDate = Convert.ToDateTime(objAttendanceLogs.AttendanceDate);
           
                 DateTime sDate = attendanceDate.Date.AddDays(-1);
                  // The bound is inclusive, from one day back to eight days back. So a run of off
                  // days longer than eight is only rewritten for its last eight days.
                  while (sDate >= attendanceDate.Date.AddDays(-8))
                  {
                      // Only plain WO and HO continue the walk. A day already coded WOA or HOA, or
                      // carrying any other code, ends it.
                      string SStatus = GetEmployeeStatusDateWise(objAttendanceLogs.EmployeeId, sDate.ToString("yyyy-MM-dd"));
                      if (SStatus == "WO")
                      {
                          UpdateAttendanceLogs(sDate.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Weekly Off Absent", "Absent", "WOA", "WOA", "1");
                         
                          // sDate steps back only inside the two matching branches. The else break
                          // is what ends the loop on any other status.
                          sDate = sDate.AddDays(-1);

                      }
                      else if (SStatus == "HO")
                      {
                          UpdateAttendanceLogs(sDate.ToString("yyyy-MM-dd"), objAttendanceLogs.EmployeeId.ToString(), "Suffix Holiday Absent", "Absent", "HOA", "HOA", "1");
                          
                          sDate = sDate.AddDays(-1);

                      }
                      else break;
                 }
            }
            // Only a whole absent day clears the late and early minutes; half-day results keep
            // them. The monthly totals added earlier include this day's minutes either way.
            if (Absent == 1)
            {
                objAttendanceLogs.LateBy = 0;
                objAttendanceLogs.EarlyBy = 0;
            }
            // The short text and code go to Status and StatusCode, and the detailed ones to
            // DetailedStatus and DetailedStatusCode. Callers reading StatusCode therefore see
            // codes such as A or ½P, not ALD or ½PLD.
            objAttendanceLogs.Status = status2;
            objAttendanceLogs.DetailedStatus = status;
            objAttendanceLogs.StatusCode = statusCode2;
            objAttendanceLogs.DetailedStatusCode = statusCode;
            objAttendanceLogs.Present = Present;
            objAttendanceLogs.Absent = Absent;
        }
    }
}
