/*
 * Answers per-day attendance questions for one employee from cached DataTables and applies
 * penalties driven by category settings. The status and shift lookups read
 * Local_AttendanceLogsDetails by date. The monthly routine filters
 * Local_AttendanceLogsDetailsForContinuousLate into counts and minute totals, which it writes to
 * shared fields (LateByCount, EarlyByCount, LateByMonthMins, EarlyByMonthMins and the two punished
 * flags) for the caller to read after the call returns. The deduction routine turns a named reason
 * into a one-day approved leave entry, trying up to three configured leave types in order, and
 * reports success by updating the log passed by ref. The two daily LOP helpers map the day's late
 * or early minutes to a fractional deduction through four configured bands.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using eTimeMate;
using System.Data.SqlClient;
using System.Collections;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        /// <summary>
        /// Returns the StatusCode of the first row whose AttendanceDate matches the given string,
        /// or an empty string when no row matches.
        /// </summary>
        public string GetEmployeeStatusDateWise(int EmployeeId, String AttendanceDate)
        {
            // The date is placed in the filter expression as a quoted literal. If several rows
            // share the date, only the first one returned is used.
            DataRow[] objDR = Local_AttendanceLogsDetails.Select("AttendanceDate='" + AttendanceDate + "'");
            string status = "";
            if (objDR.Length > 0)
            {
                status = objDR[0]["StatusCode"].ToString();
            }
            return status;
        }
        /// <summary>
        /// Walks back one day at a time while the stored ShiftId is 1, 3 or 4, and returns the
        /// first other id it finds. Example: the date has shift 1, the day before has shift 4 and
        /// the day before that has shift 2, so the result is 2. If the day before has no row at
        /// all, the result is 3.
        /// </summary>
        public int GetEmployeePreviousDayShift(int EmployeeId, String AttendanceDate)
        {
            DataRow[] objDR = Local_AttendanceLogsDetails.Select("AttendanceDate='" + AttendanceDate + "'");
            // 3 is returned when the date has no row. Reaching a date with no row is also what
            // ends the recursion.
            int ShiftId = 3;
            if (objDR.Length > 0)
            {
                ShiftId = Convert.ToInt32(objDR[0]["ShiftId"]);
                // Ids 1, 3 and 4 recurse into the previous day, and any other id is returned
                // unchanged. The recursion depth equals the length of the unbroken run of days
                // holding those ids.
                switch (ShiftId)
                {
                    case 1:
                    case 3:
                    case 4:
                        // The previous day is passed on as yyyy-MM-dd, so every deeper call uses
                        // that format whatever format the first caller used.
                        ShiftId = GetEmployeePreviousDayShift(EmployeeId, Convert.ToDateTime(AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd"));
                        break;
                }
            }
            return ShiftId;
        }
        /// <summary>
        /// Recomputes late and early day counts and minute totals for the lock period that contains
        /// the date, covering only days before it, and stores them in the shared fields. If the
        /// continuous-late table is null, it returns at once and leaves the values from the
        /// previous call in place.
        /// </summary>
        public void GetEmployeeLateEarlyCountForMonth(int EmployeeId, String AttendanceDate)
        {
            if (Local_AttendanceLogsDetailsForContinuousLate == null)
            {
                return;
            }
            // Both flags are cleared first, so a true left by an earlier call cannot survive into
            // this result.
            IsAlreadyContinuousLatePunished = false;
            IsAlreadyContinuousEarlyPunished = false;

            // The period starts on lock day App_MasterSettings_AttendanceLockOn. If the attendance
            // day falls before the lock day, the period began in the previous month. Example: with
            // lock day 26, day 10 of month 3 gives a start of day 26 of month 2, and day 28 of
            // month 3 gives day 26 of month 3.
            int AttendanceMonth = Convert.ToDateTime(AttendanceDate).Month;
            int EffectiveDate = 1;
            if (App_MasterSettings_AttendanceLockOn > Convert.ToDateTime(AttendanceDate).Day)
            {
                EffectiveDate = App_MasterSettings_AttendanceLockOn;
                // January wraps back to month 12. The matching year change is handled further
                // down.
                if (AttendanceMonth == 1)
                {
                    AttendanceMonth = 12;
                }
                else
                {
                    AttendanceMonth -= 1;
                }
            }
            else
            {
                // Both branches use the lock day as the start day; only the month differs between
                // them.
                EffectiveDate = App_MasterSettings_AttendanceLockOn;
            }
            // The window ends the day before the attendance date, so the attendance day itself is
            // never counted.
            DateTime ToDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            // The start date is assembled without zero padding, for example year-2-26, and is used
            // directly as a filter literal.
            string FromDate = Convert.ToDateTime(AttendanceDate).Year.ToString() + "-" + AttendanceMonth + "-" + EffectiveDate;
            //Year Changed
            if (Convert.ToDateTime(AttendanceDate).Month == 1 && Convert.ToDateTime(AttendanceDate).Day < App_MasterSettings_AttendanceLockOn)
            {
                FromDate = (Convert.ToDateTime(AttendanceDate).Year - 1) + "-" + AttendanceMonth + "-" + EffectiveDate;
            }
            // MonthFromDate keeps the full period start, because FromDate is moved forward by the
            // steps below.
            string MonthFromDate = FromDate;

            // Finds rows in the period carrying any of the codes '½PCL', 'ACL' or 'L_CL', newest
            // first, so objDR[0] is the latest one. If any exist, the late flag is set and late
            // counting restarts from that row's date.
            DataRow[] objDR = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDate + "' and AttendanceDate<='" + ToDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PCL','ACL','L_CL')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (objDR.Length > 0)
            {
                IsAlreadyContinuousLatePunished = true;
                // FromDate moves only when that latest row is after the period start. The bound is
                // inclusive, so the marked day itself is counted below if its LateBy is above
                // zero, since its code is not in the excluded list.
                if ((DateTime)objDR[0]["AttendanceDate"] > Convert.ToDateTime(FromDate))
                {
                    // FromDate now holds the DateTime's default string form rather than a
                    // yyyy-MM-dd string.
                    FromDate = objDR[0]["AttendanceDate"].ToString();
                }
            }

            // LateByCount is the number of days from the restart point through the previous day
            // with LateBy above zero, leaving out the listed codes.
            objDR = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDate + "' and AttendanceDate<='" + ToDate.ToString("yyyy-MM-dd") + "' and LateBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            LateByCount = objDR.Length;

            // The window is reset to the full period, so early counting finds its own restart
            // point regardless of what the late step found.
            ToDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            FromDate = MonthFromDate;
            // Uses the same three codes as the late query, so the same rows set both flags.
            objDR = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDate + "' and AttendanceDate<='" + ToDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PCL','ACL','L_CL')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (objDR.Length > 0)
            {
                IsAlreadyContinuousEarlyPunished = true;
                if ((DateTime)objDR[0]["AttendanceDate"] > Convert.ToDateTime(FromDate))
                {
                    FromDate = objDR[0]["AttendanceDate"].ToString();
                }
            }
            // EarlyByCount counts days with EarlyBy above zero from the early restart point,
            // leaving out the same codes as the late count.
            objDR = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDate + "' and AttendanceDate<='" + ToDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            EarlyByCount = objDR.Length;

            // With this category setting on, the early-day query is run again with the FromDate
            // left by the early step. Its row count, equal to EarlyByCount, is added to
            // LateByCount.
            if (App_Category_IsContiLateByWithEarlyBy)
            {
                objDR = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDate + "' and AttendanceDate<='" + ToDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
                LateByCount += objDR.Length;
            }
            // When the category setting is off, the flag is forced back to false whatever the
            // query found.
            if (!App_Category_IsPerformSameConsecutiveLate)
            {
                IsAlreadyContinuousLatePunished = false;
            }
            if (!App_Category_IsPerformSameConsecutiveEarly)
            {
                IsAlreadyContinuousEarlyPunished = false;
            }
            // The minute totals are reset on every call, and each adjustment starts at zero unless
            // a matching row supplies one.
            LateByMonthMins = 0;
            EarlyByMonthMins = 0;
            int LateByAdjusment = 0;
            int EarlyByAdjusment = 0;

            ToDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            FromDate = MonthFromDate;
            // The latest row in the period with code '½PL' or 'L_MIL' supplies a carried
            // LateByAdjustment, and minute summing restarts from its date. A null adjustment
            // counts as 0. Convert.ToInt16 throws if the value is outside the short range.
            objDR = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDate + "' and AttendanceDate<='" + ToDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PL','L_MIL')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (objDR.Length > 0)
            {
                LateByAdjusment = objDR[0]["LateByAdjustment"] != DBNull.Value ? Convert.ToInt16(objDR[0]["LateByAdjustment"]) : 0;
                if ((DateTime)objDR[0]["AttendanceDate"] > Convert.ToDateTime(FromDate))
                {
                    FromDate = objDR[0]["AttendanceDate"].ToString();
                }
            }
            // FromDate is normalised through Convert.ToDateTime because it may now hold a DateTime
            // string. The query excludes '½PL' and 'L_MIL', so the adjustment row contributes only
            // its adjustment and not its own LateBy.
            DataRow[] objDR1 = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "' and AttendanceDate<='" + ToDate.ToString("yyyy-MM-dd") + "' and LateBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (objDR1.Length > 0)
            {
                // The copy is filtered on LateBy>0 again, which selects the same rows, and their
                // LateBy values are summed.
                DataTable objLateEarlyTable = objDR1.CopyToDataTable();
                DataRow[] objLateMinsDay1 = objLateEarlyTable.Select("LateBy>0 ");
                foreach (DataRow item in objLateMinsDay1)
                {
                    LateByMonthMins += Convert.ToDouble(item["LateBy"]);
                }
            }
            // The adjustment is added even when no late rows were found. Example: late rows of 10
            // and 25 minutes with an adjustment of 5 give 40.
            LateByMonthMins += LateByAdjusment;

            ToDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            FromDate = MonthFromDate;
            // Early counterpart of the adjustment step: the latest row with code '½PE' or 'E_MIL'
            // gives EarlyByAdjustment and becomes the new start date.
            objDR = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + FromDate + "' and AttendanceDate<='" + ToDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PE','E_MIL')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (objDR.Length > 0)
            {
                EarlyByAdjusment = objDR[0]["EarlyByAdjustment"] != DBNull.Value ? Convert.ToInt16(objDR[0]["EarlyByAdjustment"]) : 0;
                if ((DateTime)objDR[0]["AttendanceDate"] > Convert.ToDateTime(FromDate))
                {
                    FromDate = objDR[0]["AttendanceDate"].ToString();
                }
            }
            // The exclusion list swaps 'E_MIL' and '½PE' in for 'L_MIL' and '½PL', so rows with
            // those late adjustment codes can add early minutes here.
            objDR1 = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + Convert.ToDateTime(FromDate).ToString("yyyy-MM-dd") + "' and AttendanceDate<='" + ToDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','E_MIL','½PE','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (objDR1.Length > 0)
            {
                DataTable objLateEarlyTable = objDR1.CopyToDataTable();
                DataRow[] objEarlyminsDay1 = objLateEarlyTable.Select("EarlyBy>0 ");
                foreach (DataRow item in objEarlyminsDay1)
                {
                    // Every code tested here is already excluded by the query, so each selected
                    // row adds its EarlyBy.
                    if (item["DetailedStatusCode"].ToString() != "½PE" && item["DetailedStatusCode"].ToString() != "ALD" && item["DetailedStatusCode"].ToString() != "½PPLD" && item["DetailedStatusCode"].ToString() != "APLD" && item["DetailedStatusCode"].ToString() != "E_MIL" && item["DetailedStatusCode"].ToString() != "½PE" && item["DetailedStatusCode"].ToString() != "½A+½A")
                    {
                        EarlyByMonthMins += Convert.ToDouble(item["EarlyBy"]);
                    }
                }
            }
            // Example: early rows of 15 and 20 minutes with an adjustment of 0 give 35.
            EarlyByMonthMins += EarlyByAdjusment;
        }
        /// <summary>
        /// Builds a one-day, approved, auto-deduct leave entry for the log's date, then picks the
        /// duration and three leave types configured for the reason. It returns true when a leave
        /// is assigned or when a leave type equal to 100 is reached, which sets
        /// App_Global_IsMarkedAsLOP instead. It returns false for an unrecognised reason, when no
        /// type has enough balance, or when an assignment attempt does not report success.
        /// </summary>
        public bool DeductLeaveAsPerCategorySettings(string DeductionDueTo, ref AttendanceLogs objAttendanceLogs, string EmployeeId)
        {
            EmployeeLeaveEntryManagement objELE = new EmployeeLeaveEntryManagement();
            EmployeeLeaveEntry objAssignELE = new EmployeeLeaveEntry();
            objAssignELE.LeaveDate = objAttendanceLogs.AttendanceDate;
            objAssignELE.ToDate = objAttendanceLogs.AttendanceDate;
            objAssignELE.IsApproved = 1;
            objAssignELE.ApprovedBy = "";
            objAssignELE.LastModifiedBy = "";
            // The modification timestamp uses local time in the yyyy-MM-dd HH:mm format.
            objAssignELE.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");

            // LeaveDuration stays 0 on the entry. The amount travels as the LeaveStatus string,
            // which is set per reason below.
            objAssignELE.LeaveDuration = 0;
            objAssignELE.EmployeeIds = new ArrayList();
            objAssignELE.EmployeeCodes = new ArrayList();
            objAssignELE.IsAutoDeduct = 1;
            // The single EmployeeId string is placed in both the id list and the code list.
            objAssignELE.EmployeeIds.Add(EmployeeId);
            objAssignELE.EmployeeCodes.Add(EmployeeId);

            if (DeductionDueTo == "ContinuousLate")
            {
                // Any setting other than the exact text "Half Day" gives a full day of 1.
                double LeaveDuration = App_Category_DeductContiLateLeaveDay == "Half Day" ? 0.5 : 1;

                objAssignELE.Remarks = "Auto Deduct Leave due to Continuous Late";
                objAssignELE.Reason = "Auto Deduct Leave due to Continuous Late";
                // A half day applies only to Session1; a full day applies to "All".
                objAssignELE.ApplicableSession = LeaveDuration == 0.5 ? "Session1" : "All";
                // LeaveStatus comes from double.ToString, so its decimal separator follows the
                // current culture.
                objAssignELE.LeaveStatus = LeaveDuration.ToString();

                // A leave type of 100 skips the balance check and the entry and returns true with
                // only the global flag set, leaving the log unchanged.
                if (App_Category_DeductContiLateLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }

                // The balance is fetched for the calendar year of the attendance date.
                double Balance = objELE.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiLateLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                // The balance must cover the duration. Example: a balance of 0.5 fails a full-day
                // deduction and moves on to the next type, while 0.75 passes a half-day one.
                if ((Balance >= 0.5 && LeaveDuration == 0.5) || (Balance >= 1 && LeaveDuration == 1))
                {
                    objAssignELE.LeaveTypeId = App_Category_DeductContiLateLeaveType1;
                    // Success is judged by the substring in the returned message. Any other text
                    // skips the log update and ends in false without trying the later types.
                    string success1 = objELE.AssignEmployeeLeaveEntry(objAssignELE, "");
                    if (success1.Contains("Leave Assigned Successfully"))
                    {
                        // The log is passed by ref, so the caller sees the leave status, the
                        // on-leave flag and the leave type on return.
                        objAttendanceLogs.LeaveStatus = LeaveDuration.ToString();
                        objAttendanceLogs.IsOnLeave = 1;
                        objAttendanceLogs.LeaveTypeId = App_Category_DeductContiLateLeaveType1;
                        return true;
                    }
                }
                else
                {
                    // The second type is reached only when the first type's balance fell short; an
                    // assignment failure on the first type never gets here.
                    if (App_Category_DeductContiLateLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }

                    Balance = objELE.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiLateLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if ((Balance >= 0.5 && LeaveDuration == 0.5) || (Balance >= 1 && LeaveDuration == 1))
                    {
                        objAssignELE.LeaveTypeId = App_Category_DeductContiLateLeaveType2;
                        string success1 = objELE.AssignEmployeeLeaveEntry(objAssignELE, "");
                        if (success1.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = LeaveDuration.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductContiLateLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        // The third type is the last one; if its balance is also short, control
                        // falls through to return false.
                        if (App_Category_DeductContiLateLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }

                        Balance = objELE.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiLateLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if ((Balance >= 0.5 && LeaveDuration == 0.5) || (Balance >= 1 && LeaveDuration == 1))
                        {
                            objAssignELE.LeaveTypeId = App_Category_DeductContiLateLeaveType3;
                            string success1 = objELE.AssignEmployeeLeaveEntry(objAssignELE, "");
                            if (success1.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = LeaveDuration.ToString();
                                objAttendanceLogs.IsOnLeave = 1;
                                objAttendanceLogs.LeaveTypeId = App_Category_DeductContiLateLeaveType3;
                                return true;
                            }
                        }
                    }
                }
            }
            else if (DeductionDueTo == "ContinuousEarly")
            {
                // Same three-step chain as above, driven by the continuous-early duration and
                // leave types.
                double LeaveDuration = App_Category_DeductContiEarlyLeaveDay == "Half Day" ? 0.5 : 1;

                objAssignELE.Remarks = "Auto Deduct Leave due to Continuous Early";
                objAssignELE.Reason = "Auto Deduct Leave due to Continuous Early";
                objAssignELE.ApplicableSession = LeaveDuration == 0.5 ? "Session1" : "All";
                objAssignELE.LeaveStatus = LeaveDuration.ToString();

                if (App_Category_DeductContiEarlyLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }

                double Balance = objELE.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiEarlyLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if ((Balance >= 0.5 && LeaveDuration == 0.5) || (Balance >= 1 && LeaveDuration == 1))
                {
                    objAssignELE.LeaveTypeId = App_Category_DeductContiEarlyLeaveType1;
                    string success1 = objELE.AssignEmployeeLeaveEntry(objAssignELE, "");
                    if (success1.Contains("Leave Assigned Successfully"))
                    {
                        objAttendanceLogs.LeaveStatus = LeaveDuration.ToString();
                        objAttendanceLogs.IsOnLeave = 1;
                        objAttendanceLogs.LeaveTypeId = App_Category_DeductContiEarlyLeaveType1;
                        return true;
                    }
                }
                else
                {
                    if (App_Category_DeductContiEarlyLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }

                    Balance = objELE.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiEarlyLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if ((Balance >= 0.5 && LeaveDuration == 0.5) || (Balance >= 1 && LeaveDuration == 1))
                    {
                        objAssignELE.LeaveTypeId = App_Category_DeductContiEarlyLeaveType2;
                        string success1 = objELE.AssignEmployeeLeaveEntry(objAssignELE, "");
                        if (success1.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = LeaveDuration.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductContiEarlyLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        if (App_Category_DeductContiEarlyLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }

                        Balance = objELE.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductContiEarlyLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if ((Balance >= 0.5 && LeaveDuration == 0.5) || (Balance >= 1 && LeaveDuration == 1))
                        {
                            objAssignELE.LeaveTypeId = App_Category_DeductContiEarlyLeaveType3;
                            string success1 = objELE.AssignEmployeeLeaveEntry(objAssignELE, "");
                            if (success1.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = LeaveDuration.ToString();
                                objAttendanceLogs.IsOnLeave = 1;
                                objAttendanceLogs.LeaveTypeId = App_Category_DeductContiEarlyLeaveType3;
                                return true;
                            }
                        }
                    }
                }
            }
            else if (DeductionDueTo == "LateByMins")
            {
                // Same chain, driven by the late-minutes settings; the remarks carry that reason.
                double LeaveDuration = App_Category_DeductLateByLeaveDay == "Half Day" ? 0.5 : 1;

                objAssignELE.Remarks = "Auto Deduct Leave due to LateBy Mins";
                objAssignELE.Reason = "Auto Deduct Leave due to LateBy Mins";
                objAssignELE.ApplicableSession = LeaveDuration == 0.5 ? "Session1" : "All";
                objAssignELE.LeaveStatus = LeaveDuration.ToString();

                if (App_Category_DeductLateByLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }

                double Balance = objELE.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductLateByLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if ((Balance >= 0.5 && LeaveDuration == 0.5) || (Balance >= 1 && LeaveDuration == 1))
                {
                    objAssignELE.LeaveTypeId = App_Category_DeductLateByLeaveType1;
                    string success1 = objELE.AssignEmployeeLeaveEntry(objAssignELE, "");
                    if (success1.Contains("Leave Assigned Successfully"))
                    {
                        objAttendanceLogs.LeaveStatus = LeaveDuration.ToString();
                        objAttendanceLogs.IsOnLeave = 1;
                        objAttendanceLogs.LeaveTypeId = App_Category_DeductLateByLeaveType1;
                        return true;
                    }
                }
                else
                {
                    if (App_Category_DeductLateByLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }

                    Balance = objELE.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductLateByLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if ((Balance >= 0.5 && LeaveDuration == 0.5) || (Balance >= 1 && LeaveDuration == 1))
                    {
                        objAssignELE.LeaveTypeId = App_Category_DeductLateByLeaveType2;
                        string success1 = objELE.AssignEmployeeLeaveEntry(objAssignELE, "");
                        if (success1.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = LeaveDuration.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductLateByLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        if (App_Category_DeductLateByLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }

                        Balance = objELE.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductLateByLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if ((Balance >= 0.5 && LeaveDuration == 0.5) || (Balance >= 1 && LeaveDuration == 1))
                        {
                            objAssignELE.LeaveTypeId = App_Category_DeductLateByLeaveType3;
                            string success1 = objELE.AssignEmployeeLeaveEntry(objAssignELE, "");
                            if (success1.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = LeaveDuration.ToString();
                                objAttendanceLogs.IsOnLeave = 1;
                                objAttendanceLogs.LeaveTypeId = App_Category_DeductLateByLeaveType3;
                                return true;
                            }
                        }
                    }
                }
            }
            else if (DeductionDueTo == "EarlyByMins")
            {
                // Same chain, driven by the early-minutes settings.
                double LeaveDuration = App_Category_DeductEarlyByLeaveDay == "Half Day" ? 0.5 : 1;

                objAssignELE.Remarks = "Auto Deduct Leave due to EarlyBy Mins";
                objAssignELE.Reason = "Auto Deduct Leave due to EarlyBy Mins";
                objAssignELE.ApplicableSession = LeaveDuration == 0.5 ? "Session1" : "All";
                objAssignELE.LeaveStatus = LeaveDuration.ToString();

                if (App_Category_DeductEarlyByLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }

                double Balance = objELE.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductEarlyByLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if ((Balance >= 0.5 && LeaveDuration == 0.5) || (Balance >= 1 && LeaveDuration == 1))
                {
                    objAssignELE.LeaveTypeId = App_Category_DeductEarlyByLeaveType1;
                    string success1 = objELE.AssignEmployeeLeaveEntry(objAssignELE, "");
                    if (success1.Contains("Leave Assigned Successfully") && success1.Contains("Leave Assigned Successfully"))
                    {
                        objAttendanceLogs.LeaveStatus = LeaveDuration.ToString();
                        objAttendanceLogs.IsOnLeave = 1;
                        objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType1;
                        return true;
                    }
                }
                else
                {
                    if (App_Category_DeductEarlyByLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }

                    Balance = objELE.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductEarlyByLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if ((Balance >= 0.5 && LeaveDuration == 0.5) || (Balance >= 1 && LeaveDuration == 1))
                    {
                        objAssignELE.LeaveTypeId = App_Category_DeductEarlyByLeaveType2;
                        string success1 = objELE.AssignEmployeeLeaveEntry(objAssignELE, "");
                        if (success1.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = LeaveDuration.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        if (App_Category_DeductEarlyByLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }

                        Balance = objELE.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, App_Category_DeductEarlyByLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if ((Balance >= 0.5 && LeaveDuration == 0.5) || (Balance >= 1 && LeaveDuration == 1))
                        {
                            objAssignELE.LeaveTypeId = App_Category_DeductEarlyByLeaveType3;
                            string success1 = objELE.AssignEmployeeLeaveEntry(objAssignELE, "");
                            if (success1.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = LeaveDuration.ToString();
                                objAttendanceLogs.IsOnLeave = 1;
                                objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType3;
                                return true;
                            }
                        }
                    }
                }
            }

            // Reached for an unrecognised reason, when every configured type lacked balance, or
            // after a failed assignment.
            return false;
        }
        /// <summary>
        /// Reads only the first row of Local_DailyLOPSettings. It returns 0 when the table is
        /// empty, when the switch is off or when LateBy is 0. Otherwise it returns the percentage
        /// of the first of four bands whose inclusive min to max range holds LateBy, divided by
        /// 100. Example: bands 1 to 15 at 25 and 16 to 30 at 50 give 0.5 for LateBy 20.
        /// </summary>
        double GetDailyLOPSettings_LateBy(AttendanceLogs objAttendanceLogs)
        {
            if (Local_DailyLOPSettings.Rows.Count == 0)
            {
                return 0;
            }
            DataRow dr = Local_DailyLOPSettings.Rows[0];

            double DeductionValue = 0;
            // Any nonzero value turns the daily settings on. Convert.ToInt16 throws if the column
            // is null.
            int IsDailyLateEarlySettings = Convert.ToInt16(dr["IsDailyLateEarlySettings"]);
            if (Convert.ToBoolean(IsDailyLateEarlySettings) && objAttendanceLogs.LateBy > 0)
            {
                int LateDuration1Min = Convert.ToInt32(dr["LateDuration1Min"]);
                int LateDuration1Max = Convert.ToInt32(dr["LateDuration1Max"]);
                double LateDuration1DeductionPer = Convert.ToDouble(dr["LateDuration1DeductionPer"]);

                int LateDuration2Min = Convert.ToInt32(dr["LateDuration2Min"]);
                int LateDuration2Max = Convert.ToInt32(dr["LateDuration2Max"]);
                double LateDuration2DeductionPer = Convert.ToDouble(dr["LateDuration2DeductionPer"]);

                int LateDuration3Min = Convert.ToInt32(dr["LateDuration3Min"]);
                int LateDuration3Max = Convert.ToInt32(dr["LateDuration3Max"]);
                double LateDuration3DeductionPer = Convert.ToDouble(dr["LateDuration3DeductionPer"]);

                int LateDuration4Min = Convert.ToInt32(dr["LateDuration4Min"]);
                int LateDuration4Max = Convert.ToInt32(dr["LateDuration4Max"]);
                double LateDuration4DeductionPer = Convert.ToDouble(dr["LateDuration4DeductionPer"]);

                if (objAttendanceLogs.LateBy > 0)
                {
                    // Bands are tested in order and the first match wins, so overlapping ranges
                    // resolve to the lower-numbered band. A value outside all bands leaves 0.
                    if (objAttendanceLogs.LateBy >= LateDuration1Min && objAttendanceLogs.LateBy <= LateDuration1Max)
                    {
                        DeductionValue = LateDuration1DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.LateBy >= LateDuration2Min && objAttendanceLogs.LateBy <= LateDuration2Max)
                    {
                        DeductionValue = LateDuration2DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.LateBy >= LateDuration3Min && objAttendanceLogs.LateBy <= LateDuration3Max)
                    {
                        DeductionValue = LateDuration3DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.LateBy >= LateDuration4Min && objAttendanceLogs.LateBy <= LateDuration4Max)
                    {
                        DeductionValue = LateDuration4DeductionPer / 100;
                    }
                }
            }
            return DeductionValue;
        }
        /// <summary>
        /// Early-leaving counterpart: the same first-row, four-band lookup applied to EarlyBy with
        /// the Early band columns, returning 0 when nothing applies.
        /// </summary>
        double GetDailyLOPSettings_EarlyBy(AttendanceLogs objAttendanceLogs)
        {
            if (Local_DailyLOPSettings.Rows.Count == 0)
            {
                return 0;
            }
            DataRow dr = Local_DailyLOPSettings.Rows[0];

            double DeductionValue = 0;
            // Shares the IsDailyLateEarlySettings switch with the late helper, so one setting
            // enables or disables both.
            int IsDailyLateEarlySettings = Convert.ToInt16(dr["IsDailyLateEarlySettings"]);
            if (Convert.ToBoolean(IsDailyLateEarlySettings) && objAttendanceLogs.EarlyBy > 0)
            {
                int EarlyDuration1Min = Convert.ToInt32(dr["EarlyDuration1Min"]);
                int EarlyDuration1Max = Convert.ToInt32(dr["EarlyDuration1Max"]);
                double EarlyDuration1DeductionPer = Convert.ToDouble(dr["EarlyDuration1DeductionPer"]);

                int EarlyDuration2Min = Convert.ToInt32(dr["EarlyDuration2Min"]);
                int EarlyDuration2Max = Convert.ToInt32(dr["EarlyDuration2Max"]);
                double EarlyDuration2DeductionPer = Convert.ToDouble(dr["EarlyDuration2DeductionPer"]);

                int EarlyDuration3Min = Convert.ToInt32(dr["EarlyDuration3Min"]);
                int EarlyDuration3Max = Convert.ToInt32(dr["EarlyDuration3Max"]);
                double EarlyDuration3DeductionPer = Convert.ToDouble(dr["EarlyDuration3DeductionPer"]);

                int EarlyDuration4Min = Convert.ToInt32(dr["EarlyDuration4Min"]);
                int EarlyDuration4Max = Convert.ToInt32(dr["EarlyDuration4Max"]);
                double EarlyDuration4DeductionPer = Convert.ToDouble(dr["EarlyDuration4DeductionPer"]);

                if (objAttendanceLogs.EarlyBy > 0)
                {
                    // Example: bands 1 to 10 at 20 and 11 to 60 at 100 give 1.0 for EarlyBy 45,
                    // while EarlyBy 90 matches no band and gives 0.
                    if (objAttendanceLogs.EarlyBy >= EarlyDuration1Min && objAttendanceLogs.EarlyBy <= EarlyDuration1Max)
                    {
                        DeductionValue = EarlyDuration1DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.EarlyBy >= EarlyDuration2Min && objAttendanceLogs.EarlyBy <= EarlyDuration2Max)
                    {
                        DeductionValue = EarlyDuration2DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.EarlyBy >= EarlyDuration3Min && objAttendanceLogs.EarlyBy <= EarlyDuration3Max)
                    {
                        DeductionValue = EarlyDuration3DeductionPer / 100;
                    }
                    else if (objAttendanceLogs.EarlyBy >= EarlyDuration4Min && objAttendanceLogs.EarlyBy <= EarlyDuration4Max)
                    {
                        DeductionValue = EarlyDuration4DeductionPer / 100;
                    }
                }
            }
            return DeductionValue;
        }
    }
}
