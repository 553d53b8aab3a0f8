/*
 * Works out an employee's attendance status, shift, late/early history and automatic leave
 * deductions from the in-memory tables and category settings held on this partial class. Lookups
 * use DataTable.Select filter strings built from date text. GetEmployeeLateEarlyCountForMonth
 * returns nothing: it writes counts, minute totals and punishment flags into shared instance
 * fields, and callers read them after the call. DeductLeaveAsPerCategorySettings uses the settings
 * group picked by DeductionDueTo and tries up to three configured leave types in turn. It either
 * books a one-day leave and updates the passed attendance record, or sets
 * App_Global_IsMarkedAsLOP.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Data;
using ralroNor.ClassObj;
namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendanceOlder : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Returns the StatusCode of the first Local_AttendanceLogsDetails row whose AttendanceDate
        /// matches the given text, or an empty string when no row matches. The filter uses only the
        /// date, so EmployeeId plays no part in the lookup.
        /// </summary>
        public string GetEmployeeStatusDateWise(int EmployeeId, string AttendanceDate)
        {
            // The date text is placed between quotes inside the Select expression, so it must be
            // in a form the AttendanceDate comparison accepts.
            DataRow[] foundrows = Local_AttendanceLogsDetails.Select("AttendanceDate='" + AttendanceDate + "'");
            string StatusCode = "";
            if (foundrows.Length > 0)
            {
                StatusCode = foundrows[0]["StatusCode"].ToString();
            }

            return StatusCode;

        }
        /// <summary>
        /// Walks back one day at a time from the given date. It stops at the first date whose shift
        /// is not 1, 3 or 4 and returns that shift, or returns 3 when a date has no row.
        /// </summary>
        public int GetEmployeePreviousDayShift(int EmployeeId, string AttendanceDate)
        {
            DataRow[] foundrows = Local_AttendanceLogsDetails.Select("AttendanceDate='" + AttendanceDate + "'");
            // 3 is the result when no row exists for the date, and this is the only case that ends
            // the walk without a shift other than 1, 3 or 4.
            int ShiftId = 3;
            if (foundrows.Length > 0)
            {
                // Convert.ToInt16 throws if the ShiftId cell is DBNull, so a matched row must
                // carry a shift.
                ShiftId = Convert.ToInt16(foundrows[0]["ShiftId"]);

                // Example: day D has shift 4 and D-1 has shift 1, so the code recurses; D-2 has
                // shift 2, so 2 is returned for D. The previous date is formatted yyyy-MM-dd
                // before the recursive call.
                if (ShiftId == 1 || ShiftId == 3 || ShiftId == 4)
                    ShiftId = GetEmployeePreviousDayShift(EmployeeId, Convert.ToDateTime(AttendanceDate).AddDays(-1).ToString("yyyy-MM-dd"));

            }

            return ShiftId;

        }

        /// <summary>
        /// Fills LateByCount, EarlyByCount, LateByMonthMins, EarlyByMonthMins and the two
        /// IsAlreadyContinuous…Punished flags. The values cover the current lock period from its
        /// start up to the day before AttendanceDate. Each count or sum restarts after the most
        /// recent row whose code marks an earlier punishment or adjustment.
        /// </summary>
        public void GetEmployeeLateEarlyCountForMonth(int EmployeeId, string AttendanceDate)
        {
            // These are shared fields, so they are cleared first to keep the previous call's
            // result from carrying over.
            IsAlreadyContinuousLatePunished = false;
            IsAlreadyContinuousEarlyPunished = false;
            int Month = Convert.ToDateTime(AttendanceDate).Month;
            int Year = Convert.ToDateTime(AttendanceDate).Year;
            int StartDate = 1;
            // The period starts on the lock-on day. If today is before that day, the period began
            // in the previous month. Example: with a lock-on day of 26 and an attendance day of 10
            // in month 3, the start is day 26 of month 2. In month 1 it becomes month 12 of the
            // previous year.
            if (App_MasterSettings_AttendanceLockOn > Convert.ToDateTime(AttendanceDate).Day)
            {
                StartDate = App_MasterSettings_AttendanceLockOn;
                Month--;
                if (Month == 0)
                {
                    Month = 12;
                    Year--;
                }
            }
            else
            {
                // If the lock-on day equals today, say 10, the start is day 10 and the end is day
                // 9. The window is then empty, and all counts and sums come out 0.
                StartDate = App_MasterSettings_AttendanceLockOn;
            }
            // The end is yesterday, so the day being processed is never counted.
            DateTime EndDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            string StartDateSt = Year + "-" + Month + "-" + StartDate;
            // Rows are sorted by date, newest first, so index 0 is the latest row in the window
            // with one of these three codes.
            DataRow[] foundrowscont = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + StartDateSt + "' and AttendanceDate<='" + EndDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PCL','ACL','L_CL')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (foundrowscont.Length > 0)
            {
                IsAlreadyContinuousLatePunished = true;
                // The start only ever moves later. A matching row on the start day itself leaves
                // it unchanged, and because the filter uses >=, the row's own day stays inside the
                // window.
                if (Convert.ToDateTime(foundrowscont[0]["AttendanceDate"]) > Convert.ToDateTime(StartDateSt))
                {
                    StartDateSt = foundrowscont[0]["AttendanceDate"].ToString();
                }
            }
            // Counts days after the last such row that have LateBy above zero, leaving out the
            // listed status codes.
            foundrowscont = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + StartDateSt + "' and AttendanceDate<='" + EndDate.ToString("yyyy-MM-dd") + "' and LateBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            LateByCount = foundrowscont.Length;

            // The early count gets its own window, rebuilt from the period start rather than
            // reusing the one the late count narrowed.
            StartDateSt = Year + "-" + Month + "-" + StartDate;
            // The early window is restarted from the most recent row carrying the same three codes
            // used for the late window.
            DataRow[] foundrowscontEarly = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + StartDateSt + "' and AttendanceDate<='" + EndDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PCL','ACL','L_CL')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (foundrowscontEarly.Length > 0)
            {
                IsAlreadyContinuousEarlyPunished = true;
                if (Convert.ToDateTime(foundrowscontEarly[0]["AttendanceDate"]) > Convert.ToDateTime(StartDateSt))
                {
                    StartDateSt = foundrowscontEarly[0]["AttendanceDate"].ToString();
                }
            }
            // Counts days in the early window with EarlyBy above zero, leaving out the same status
            // codes as the late count.
            foundrowscontEarly = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + StartDateSt + "' and AttendanceDate<='" + EndDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            EarlyByCount = foundrowscontEarly.Length;

            // When the category combines the two, early-leaving days in the early window are added
            // to LateByCount, while EarlyByCount keeps its own value.
            if (App_Category_IsContiLateByWithEarlyBy)
            {
                foundrowscont = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + StartDateSt + "' and AttendanceDate<='" + EndDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
                LateByCount += foundrowscont.Length;
            }
            // The punished flags survive only when the category says the same consecutive
            // punishment may be applied again.
            if (!App_Category_IsPerformSameConsecutiveLate)
            {
                IsAlreadyContinuousLatePunished = false;
            }
            if (!App_Category_IsPerformSameConsecutiveEarly)
            {
                IsAlreadyContinuousEarlyPunished = false;
            }
            LateByMonthMins = 0;
            EarlyByMonthMins = 0;

            // Holds the carry-over minutes read from the newest ½PL or L_MIL row in the period. It
            // stays 0 when there is no such row or the cell is DBNull.
            int LateByAdjustment = 0;
            int EarlyByAdjustment = 0;
            EndDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            StartDateSt = Year + "-" + Month + "-" + StartDate;
            // The minute totals use a window again rebuilt from the period start, this time cut at
            // the newest ½PL or L_MIL row.
            foundrowscont = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + StartDateSt + "' and AttendanceDate<='" + EndDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PL','L_MIL')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (foundrowscont.Length > 0)
            {
                if (foundrowscont[0]["LateByAdjustment"] != DBNull.Value)
                {
                    LateByAdjustment = Convert.ToInt16(foundrowscont[0]["LateByAdjustment"]);
                }
                else
                {
                    LateByAdjustment = 0;
                }

                // A matched row can move the start to its own date. Its ToString text may not be
                // yyyy-MM-dd, which is why the next Select reformats it.
                if (Convert.ToDateTime(foundrowscont[0]["AttendanceDate"]) > Convert.ToDateTime(StartDateSt))
                {
                    StartDateSt = foundrowscont[0]["AttendanceDate"].ToString();
                }
            }
            // Converting and reformatting here evens out the two possible forms of StartDateSt,
            // the unpadded built text and the row's date text.
            foundrowscont = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + Convert.ToDateTime(StartDateSt).ToString("yyyy-MM-dd") + "' and AttendanceDate<='" + EndDate.ToString("yyyy-MM-dd") + "' and LateBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','L_MIL','½PL','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (foundrowscont.Length > 0)
            {
                // The rows are copied into a new table and filtered again on LateBy>0, then
                // summed.
                DataTable DTableLateContinus = foundrowscont.CopyToDataTable();
                DataRow[] foundrowscontLate = DTableLateContinus.Select("LateBy>0");
                foreach (DataRow drw in foundrowscontLate)
                {
                    LateByMonthMins = LateByMonthMins + Convert.ToDouble(drw["LateBy"]);

                }
            }
            // Example: days after the last ½PL row with LateBy 10 and 25, plus an adjustment of 5
            // on that row, give LateByMonthMins 40.
            LateByMonthMins = LateByMonthMins + LateByAdjustment;
            EndDate = Convert.ToDateTime(AttendanceDate).AddDays(-1);
            StartDateSt = Year + "-" + Month + "-" + StartDate;

            // Same scheme for early leaving, cut at the newest ½PE or E_MIL row and carrying its
            // EarlyByAdjustment forward.
            DataRow[] foundrowscontEarlys = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + StartDateSt + "' and AttendanceDate<='" + EndDate.ToString("yyyy-MM-dd") + "' and DetailedStatusCode in ('½PE','E_MIL')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (foundrowscontEarlys.Length > 0)
            {
                if (foundrowscontEarlys[0]["EarlyByAdjustment"] != DBNull.Value)
                {
                    EarlyByAdjustment = Convert.ToInt16(foundrowscontEarlys[0]["EarlyByAdjustment"]);
                }
                else
                {
                    EarlyByAdjustment = 0;
                }
                if (Convert.ToDateTime(foundrowscontEarlys[0]["AttendanceDate"]) > Convert.ToDateTime(StartDateSt))
                {
                    StartDateSt = foundrowscontEarlys[0]["AttendanceDate"].ToString();
                }
            }
            // This exclusion list names E_MIL and ½PE where the late one names L_MIL and ½PL.
            foundrowscontEarlys = Local_AttendanceLogsDetailsForContinuousLate.Select("AttendanceDate>='" + Convert.ToDateTime(StartDateSt).ToString("yyyy-MM-dd") + "' and AttendanceDate<='" + EndDate.ToString("yyyy-MM-dd") + "' and EarlyBy>0 and DetailedStatusCode Not in ('½PLD','ALD','½PPLD','APLD','E_MIL','½PE','½A+½A')", "AttendanceDate desc", DataViewRowState.CurrentRows);
            if (foundrowscontEarlys.Length > 0)
            {
                DataTable DTableEarlyContinus = foundrowscontEarlys.CopyToDataTable();
                foundrowscontEarly = DTableEarlyContinus.Select("EarlyBy>0 ");
                foreach (DataRow drw in foundrowscontEarly)
                {

                    if (drw["DetailedStatusCode"].ToString() != "½PE" && drw["DetailedStatusCode"].ToString() != "ALD" && drw["DetailedStatusCode"].ToString() != "½PPLD" && drw["DetailedStatusCode"].ToString() != "APLD" && drw["DetailedStatusCode"].ToString() != "E_MIL" && drw["DetailedStatusCode"].ToString() != "½PE" && drw["DetailedStatusCode"].ToString() != "½A+½A")
                    {
                        EarlyByMonthMins = EarlyByMonthMins + Convert.ToDouble(drw["EarlyBy"]);
                    }
                }
            }
            // The carried adjustment is added once, on top of the sum of the rows.
            EarlyByMonthMins = EarlyByMonthMins + EarlyByAdjustment;
        }

        /// <summary>
        /// DeductionDueTo picks one settings group: "ContinuousLate", "ContinuousEarly",
        /// "LateByMins" or "EarlyByMins"; any other value returns false with nothing changed.
        /// Returns true when a leave was booked or LOP was flagged, and objAttendanceLogs is
        /// updated through ref only when a leave was booked.
        /// </summary>
        public bool DeductLeaveAsPerCategorySettings(string DeductionDueTo, ref AttendanceLogs objAttendanceLogs, string EmployeeId)
        {
            EmployeeLeaveEntryManagement objManage = new EmployeeLeaveEntryManagement();
            EmployeeLeaveEntry EmployeeLeaveEntry1 = new EmployeeLeaveEntry();
            // LeaveDate and ToDate are the same, so the entry covers only the attendance day.
            EmployeeLeaveEntry1.LeaveDate = objAttendanceLogs.AttendanceDate;
            EmployeeLeaveEntry1.ToDate = objAttendanceLogs.AttendanceDate;
            // The entry is created already approved and marked as auto-deducted, with empty
            // approver and modifier names.
            EmployeeLeaveEntry1.IsApproved = 1;
            EmployeeLeaveEntry1.ApprovedBy = "";
            EmployeeLeaveEntry1.LastModifiedBy = "";
            EmployeeLeaveEntry1.LastModifiedDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            EmployeeLeaveEntry1.LeaveDuration = 0;

            EmployeeLeaveEntry1.EmployeeIds = new ArrayList();
            EmployeeLeaveEntry1.EmployeeCodes = new ArrayList();
            EmployeeLeaveEntry1.IsAutoDeduct = 1;
            // The same EmployeeId value goes into both the id list and the code list, so the entry
            // holds exactly one employee.
            EmployeeLeaveEntry1.EmployeeIds.Add(EmployeeId);
            EmployeeLeaveEntry1.EmployeeCodes.Add(EmployeeId);
            if (DeductionDueTo == "ContinuousLate")
            {
                // "Half Day" gives 0.5 and any other setting value gives 1. The amount decides
                // both the session, Session1 or All, and the balance needed.
                Double FromSession1 = (this.App_Category_DeductContiLateLeaveDay == "Half Day" ? 0.5 : 1);
                EmployeeLeaveEntry1.Remarks = "Auto Deduct Leave due to Continuous Late";
                EmployeeLeaveEntry1.Reason = "Auto Deduct Leave due to Continuous Late";
                EmployeeLeaveEntry1.ApplicableSession = (FromSession1 == 0.5 ? "Session1" : "All");
                EmployeeLeaveEntry1.LeaveStatus = FromSession1.ToString();
                //For Leave
                if (App_Category_DeductContiLateLeaveType1 == 100)
                {
                    // A configured leave type of 100 books no leave. It sets the shared LOP flag
                    // and returns true at once, so later types are not tried.
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                // The balance is read for the calendar year of the attendance date, with the leave
                // type id passed as text.
                Double EmpLeaveBalance = objManage.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, this.App_Category_DeductContiLateLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                // Example: a half-day deduction needs a balance of at least 0.5 and a full day
                // needs at least 1. A balance of 0.5 with a full-day setting falls through to type
                // 2.
                if ((EmpLeaveBalance >= 0.5 && FromSession1 == 0.5) || (EmpLeaveBalance >= 1 && FromSession1 == 1))
                {
                    EmployeeLeaveEntry1.LeaveTypeId = this.App_Category_DeductContiLateLeaveType1;
                    // Success is judged only by finding the text "Leave Assigned Successfully" in
                    // the returned string.
                    string result = objManage.AssignEmployeeLeaveEntry(EmployeeLeaveEntry1, "");
                    // If the balance was enough but this text is missing, types 2 and 3 are not
                    // tried and the method ends with false.
                    if (result.Contains("Leave Assigned Successfully"))
                    {
                        // The attendance record now reflects the leave: its amount as text, the
                        // on-leave flag, and the type used.
                        objAttendanceLogs.LeaveStatus = FromSession1.ToString();
                        objAttendanceLogs.IsOnLeave = 1;
                        objAttendanceLogs.LeaveTypeId = App_Category_DeductContiLateLeaveType1;
                        return true;
                    }
                }
                else
                {
                    // Reached only when type 1 lacked balance. Type 2 follows the same rules, with
                    // 100 meaning LOP.
                    if (App_Category_DeductContiLateLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }
                    Double EmpLeaveBalance1 = objManage.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, this.App_Category_DeductContiLateLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if ((EmpLeaveBalance1 >= 0.5 && FromSession1 == 0.5) || (EmpLeaveBalance1 >= 1 && FromSession1 == 1))
                    {
                        EmployeeLeaveEntry1.LeaveTypeId = this.App_Category_DeductContiLateLeaveType2;
                        string result = objManage.AssignEmployeeLeaveEntry(EmployeeLeaveEntry1, "");
                        if (result.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = FromSession1.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductContiLateLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        // The last fallback; if type 3 also lacks balance, nothing is booked and
                        // the method returns false.
                        if (App_Category_DeductContiLateLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        Double EmpLeaveBalance2 = objManage.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, this.App_Category_DeductContiLateLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if ((EmpLeaveBalance2 >= 0.5 && FromSession1 == 0.5) || (EmpLeaveBalance2 >= 1 && FromSession1 == 1))
                        {
                            EmployeeLeaveEntry1.LeaveTypeId = this.App_Category_DeductContiLateLeaveType3;
                            string result = objManage.AssignEmployeeLeaveEntry(EmployeeLeaveEntry1, "");
                            if (result.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = FromSession1.ToString();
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
                // The ContinuousEarly group repeats the same three-step order using the
                // Conti-Early day and type settings.
                Double FromSession1 = (this.App_Category_DeductContiEarlyLeaveDay == "Half Day" ? 0.5 : 1);
                EmployeeLeaveEntry1.Remarks = "Auto Deduct Leave due to Continuous Early";
                EmployeeLeaveEntry1.Reason = "Auto Deduct Leave due to Continuous Early";
                EmployeeLeaveEntry1.ApplicableSession = (FromSession1 == 0.5 ? "Session1" : "All");
                EmployeeLeaveEntry1.LeaveStatus = FromSession1.ToString();
                //For Leave
                if (App_Category_DeductContiEarlyLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                // As in the first group, the balance comes from the year of the attendance date
                // and must cover the half or full day.
                Double EmpLeaveBalance = objManage.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, this.App_Category_DeductContiEarlyLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if ((EmpLeaveBalance >= 0.5 && FromSession1 == 0.5) || (EmpLeaveBalance >= 1 && FromSession1 == 1))
                {
                    EmployeeLeaveEntry1.LeaveTypeId = this.App_Category_DeductContiEarlyLeaveType1;
                    string result = objManage.AssignEmployeeLeaveEntry(EmployeeLeaveEntry1, "");
                    if (result.Contains("Leave Assigned Successfully"))
                    {
                        objAttendanceLogs.LeaveStatus = FromSession1.ToString();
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
                    Double EmpLeaveBalance1 = objManage.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, this.App_Category_DeductContiEarlyLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if ((EmpLeaveBalance1 >= 0.5 && FromSession1 == 0.5) || (EmpLeaveBalance1 >= 1 && FromSession1 == 1))
                    {
                        EmployeeLeaveEntry1.LeaveTypeId = this.App_Category_DeductContiEarlyLeaveType2;
                        string result = objManage.AssignEmployeeLeaveEntry(EmployeeLeaveEntry1, "");
                        if (result.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = FromSession1.ToString();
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
                        Double EmpLeaveBalance2 = objManage.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, this.App_Category_DeductContiEarlyLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if ((EmpLeaveBalance2 >= 0.5 && FromSession1 == 0.5) || (EmpLeaveBalance2 >= 1 && FromSession1 == 1))
                        {
                            EmployeeLeaveEntry1.LeaveTypeId = this.App_Category_DeductContiEarlyLeaveType3;
                            string result = objManage.AssignEmployeeLeaveEntry(EmployeeLeaveEntry1, "");
                            if (result.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = FromSession1.ToString();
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
                // The LateByMins group uses the Late-By day and type settings, with the same
                // fallbacks, LOP code and success text.
                Double FromSession1 = (this.App_Category_DeductLateByLeaveDay == "Half Day" ? 0.5 : 1);
                EmployeeLeaveEntry1.Remarks = "Auto Deduct Leave due to LateBy Mins";
                EmployeeLeaveEntry1.Reason = "Auto Deduct Leave due to LateBy Mins";
                EmployeeLeaveEntry1.ApplicableSession = (FromSession1 == 0.5 ? "Session1" : "All");
                EmployeeLeaveEntry1.LeaveStatus = FromSession1.ToString();
                //For Leave
                if (App_Category_DeductLateByLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                Double EmpLeaveBalance = objManage.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, this.App_Category_DeductLateByLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if ((EmpLeaveBalance >= 0.5 && FromSession1 == 0.5) || (EmpLeaveBalance >= 1 && FromSession1 == 1))
                {
                    EmployeeLeaveEntry1.LeaveTypeId = this.App_Category_DeductLateByLeaveType1;
                    string result = objManage.AssignEmployeeLeaveEntry(EmployeeLeaveEntry1, "");
                    if (result.Contains("Leave Assigned Successfully"))
                    {
                        objAttendanceLogs.LeaveStatus = FromSession1.ToString();
                        objAttendanceLogs.IsOnLeave = 1;
                        objAttendanceLogs.LeaveTypeId = App_Category_DeductLateByLeaveType1;
                        return true;
                    }
                }
                else
                {
                    // Type 2 here, as in the other groups, is reached only on too little balance
                    // for type 1, not on a failed assignment.
                    if (App_Category_DeductLateByLeaveType2 == 100)
                    {
                        App_Global_IsMarkedAsLOP = true;
                        return true;
                    }
                    Double EmpLeaveBalance1 = objManage.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, this.App_Category_DeductLateByLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if ((EmpLeaveBalance1 >= 0.5 && FromSession1 == 0.5) || (EmpLeaveBalance1 >= 1 && FromSession1 == 1))
                    {
                        EmployeeLeaveEntry1.LeaveTypeId = this.App_Category_DeductLateByLeaveType2;
                        string result = objManage.AssignEmployeeLeaveEntry(EmployeeLeaveEntry1, "");
                        if (result.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = FromSession1.ToString();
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
                        Double EmpLeaveBalance2 = objManage.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, this.App_Category_DeductLateByLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if ((EmpLeaveBalance2 >= 0.5 && FromSession1 == 0.5) || (EmpLeaveBalance2 >= 1 && FromSession1 == 1))
                        {
                            EmployeeLeaveEntry1.LeaveTypeId = this.App_Category_DeductLateByLeaveType3;
                            string result = objManage.AssignEmployeeLeaveEntry(EmployeeLeaveEntry1, "");
                            if (result.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = FromSession1.ToString();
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
                // The EarlyByMins group uses the Early-By day and type settings in the same order.
                Double FromSession1 = (this.App_Category_DeductEarlyByLeaveDay == "Half Day" ? 0.5 : 1);
                EmployeeLeaveEntry1.Remarks = "Auto Deduct Leave due to EarlyBy Mins";
                EmployeeLeaveEntry1.Reason = "Auto Deduct Leave due to EarlyBy Mins";
                EmployeeLeaveEntry1.ApplicableSession = (FromSession1 == 0.5 ? "Session1" : "All");
                EmployeeLeaveEntry1.LeaveStatus = FromSession1.ToString();
                //For Leave
                if (App_Category_DeductEarlyByLeaveType1 == 100)
                {
                    App_Global_IsMarkedAsLOP = true;
                    return true;
                }
                Double EmpLeaveBalance = objManage.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, this.App_Category_DeductEarlyByLeaveType1.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                if ((EmpLeaveBalance >= 0.5 && FromSession1 == 0.5) || (EmpLeaveBalance >= 1 && FromSession1 == 1))
                {
                    EmployeeLeaveEntry1.LeaveTypeId = this.App_Category_DeductEarlyByLeaveType1;
                    string result = objManage.AssignEmployeeLeaveEntry(EmployeeLeaveEntry1, "");
                    // A matched balance books the leave under type 1 and stamps the attendance
                    // record the same way as the other groups.
                    if (result.Contains("Leave Assigned Successfully") && result.Contains("Leave Assigned Successfully"))
                    {
                        objAttendanceLogs.LeaveStatus = FromSession1.ToString();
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
                    Double EmpLeaveBalance1 = objManage.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, this.App_Category_DeductEarlyByLeaveType2.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                    if ((EmpLeaveBalance1 >= 0.5 && FromSession1 == 0.5) || (EmpLeaveBalance1 >= 1 && FromSession1 == 1))
                    {
                        EmployeeLeaveEntry1.LeaveTypeId = this.App_Category_DeductEarlyByLeaveType2;
                        string result = objManage.AssignEmployeeLeaveEntry(EmployeeLeaveEntry1, "");
                        if (result.Contains("Leave Assigned Successfully"))
                        {
                            objAttendanceLogs.LeaveStatus = FromSession1.ToString();
                            objAttendanceLogs.IsOnLeave = 1;
                            objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType2;
                            return true;
                        }
                    }
                    else
                    {
                        // A type 3 of 100 still flags LOP even after types 1 and 2 ran out of
                        // balance.
                        if (App_Category_DeductEarlyByLeaveType3 == 100)
                        {
                            App_Global_IsMarkedAsLOP = true;
                            return true;
                        }
                        Double EmpLeaveBalance2 = objManage.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(EmployeeId, this.App_Category_DeductEarlyByLeaveType3.ToString(), Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year.ToString());
                        if ((EmpLeaveBalance2 >= 0.5 && FromSession1 == 0.5) || (EmpLeaveBalance2 >= 1 && FromSession1 == 1))
                        {
                            EmployeeLeaveEntry1.LeaveTypeId = this.App_Category_DeductEarlyByLeaveType3;
                            string result = objManage.AssignEmployeeLeaveEntry(EmployeeLeaveEntry1, "");
                            if (result.Contains("Leave Assigned Successfully"))
                            {
                                objAttendanceLogs.LeaveStatus = FromSession1.ToString();
                                objAttendanceLogs.IsOnLeave = 1;
                                objAttendanceLogs.LeaveTypeId = App_Category_DeductEarlyByLeaveType3;
                                return true;
                            }
                        }
                    }
                }
            }
            // Reached for an unknown DeductionDueTo, for an assignment whose result lacks the
            // success text, or when all three types lack balance.
            return false;
        }

    }

}
