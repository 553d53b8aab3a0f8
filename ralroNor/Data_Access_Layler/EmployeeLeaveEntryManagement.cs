#region "Namespaces"


using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using eTimeMate;
using ralroNor.ClassObj;
using System.Data.OleDb;
using System.Collections;


#endregion

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Declares no fields of its own, so an instance carries nothing between calls. Every method
    /// builds SQL text and runs it through the scalar, non-query, reader and fill-table helpers and
    /// the view-name members that DatabaseGlobal provides.
    /// </summary>
    public class EmployeeLeaveEntryManagement : DatabaseGlobal
    {
        /// <summary>
        /// Assigns one leave entry to every employee in EmployeeIds, judging the balance against
        /// the attendance year rather than the calendar year, and returns the joined per-employee
        /// messages. For each employee it refreshes attendance, stops at a locked range, requires a
        /// balance row in year1 or year2, clears overlaps and then inserts. Approved entries are
        /// charged first to the row for the year before the leave-start year and then to the
        /// leave-start year for any remainder.
        /// </summary>
        public string AssignEmployeeLeaveEntryForFinalcialYear(EmployeeLeaveEntry objEmployeeLeaveEntry, string FilterExpression)
        {
            // retvv collects one line per employee, each ending in Environment.NewLine, and is the
            // only result; a refused employee does not raise an exception, so the caller learns of
            // refusals only from this text.
            string sqlQuery = ""; string retvv = "";
            bool IsAllowNegativeBalance = false;
            double EmployeeLeaveBalance = 0;

            // year is the calendar year in which the leave starts; it is used only in the
            // approved-deduction step, while the availability check below works from year1 and
            // year2, which come from today's date.
            string year = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).Year.ToString();
            // Only the conversion matters here: a LeaveStatus that is not numeric text throws
            // FormatException before any employee is touched, and a null LeaveStatus converts to
            // 0.
            double leavestatus = Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus);
            // Both range ends are parsed up front, so an unparsable LeaveDate or ToDate fails the
            // whole call before the first employee's attendance is refreshed.
            DateTime claimfrom = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate);
            DateTime claimto = Convert.ToDateTime(objEmployeeLeaveEntry.ToDate);

            SettingsManagement objsetting = new SettingsManagement();
            // Reads the attendance-year start setting; only the month of the parsed date is used,
            // to decide which LeaveYear rows make up the current attendance year, and text that
            // Convert.ToDateTime cannot parse throws here.
            string s = objsetting.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn");
            DateTime AttendanceYearStartOn = Convert.ToDateTime(s);

            // Whether this leave type may go below zero is read once for the whole call; a null
            // scalar converts to false through Convert.ToBoolean, so then the balance must cover
            // the leave.
            sqlQuery = "select IsAllowNegativeBalance from LeaveTypes where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString();
            IsAllowNegativeBalance = Convert.ToBoolean(eTime_ExecuteScalar(sqlQuery));


            // inde is the position in EmployeeCodes used for the message text; it is advanced once
            // for each employee that gets past the lock check.
            int inde = 0;

            int year1;
            int year2;
            // Picks the LeaveYear rows for the current attendance year from today's month. With
            // the year starting in month 4: in month 2, year1 is last year and year2 is this year,
            // and the balances of both rows are added; in month 7, both are this year and the
            // second lookups are skipped. An equal month also takes the two-year path.
            if (AttendanceYearStartOn.Month >= DateTime.Now.Month)
            {
                year1 = DateTime.Now.Year - 1;
                year2 = DateTime.Now.Year;
            }
            else
            {
                year1 = DateTime.Now.Year;
                year2 = DateTime.Now.Year;
            }

            foreach (string id in objEmployeeLeaveEntry.EmployeeIds)
            {
                // Attendance entries for the range are refreshed for each employee before the lock
                // check, so this also runs for employees who are then refused.
                AttendanceLogManagement objattmgt = new AttendanceLogManagement();
                objattmgt.UpdateAttendanceEntryDateRange(id, objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);

                AttMonthManagement objAttMonthManagement = new AttMonthManagement();
                // The lock test depends only on the date range, not on the employee, so every pass
                // gets the same answer, and a locked range yields one identical message per
                // employee.
                bool IsAttendanceLocked = objAttMonthManagement.IsAttendanceLocked(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);

                if (IsAttendanceLocked == true)
                {
                    retvv += "Attendance has been locked for the given date range." + Environment.NewLine;
                }
                else
                {
                    // The shared entry object's EmployeeId is overwritten on each pass;
                    // CheckEmployeeLeaveEntry and the inserts read it, so it has to be set before
                    // either runs.
                    objEmployeeLeaveEntry.EmployeeId = Convert.ToInt32(id);
                    sqlQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() + " and LeaveTypeId = "
                    + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and LeaveYear=" + year1;
                    int count;

                    // count is the number of balance rows for this employee and leave type in
                    // year1; the scalar row count is converted with Convert.ToInt16.
                    count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));

                    // The year2 row is counted only when year2 differs from year1; otherwise the
                    // same row would be counted twice.
                    if (year1 != year2)
                    {
                        sqlQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() + " and LeaveTypeId = "
                        + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and LeaveYear=" + year2;

                        count = count + Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));
                    }

                    // With no balance row in either year, the employee is refused before any
                    // overlap cleanup or insert, and inde moves on to the next code.
                    if (count == 0)
                    {
                        retvv += "No Leave Balance for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;
                        inde = inde + 1;
                    }
                    else
                    {
                        // Overlapping entries are deleted, trimmed or split and their days
                        // refunded before the balance is read, so the check below sees the
                        // refunded figure and the new entry does not overlap the old ones.
                        CheckEmployeeLeaveEntry(objEmployeeLeaveEntry);

                        //Check EmployeeLeaveBalance

                        sqlQuery = "select LeaveBalance from EmployeesLeavesBalance where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId
                            + " and EmployeeId=" + id + " and LeaveYear=" + year1;
                        EmployeeLeaveBalance = Convert.ToDouble(eTime_ExecuteScalar(sqlQuery));

                        if (year1 != year2)
                        {
                            sqlQuery = "select LeaveBalance from EmployeesLeavesBalance where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId
                                + " and EmployeeId=" + id + " and LeaveYear=" + year2;
                            EmployeeLeaveBalance =EmployeeLeaveBalance+ Convert.ToDouble(eTime_ExecuteScalar(sqlQuery));
                        }

                        double leaveDays;

                        // leaveDays comes from CommonFunction.GetLeaveDays with the range and
                        // LeaveStatus; it is the figure compared with the balance and the amount
                        // deducted when the entry is approved.
                        leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus);

                        

                        // An unapproved entry is inserted without the balance comparison, and no
                        // balance row is changed for it in this method.
                        if (Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) == false)
                        {
                            // Free-text fields pass through EscapeSql, which doubles single quotes
                            // so that text such as it's stays a single quoted literal. This insert
                            // has no LeaveSubCategory column, unlike the approved-path insert
                            // below.
                            sqlQuery = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,Reason,ContactNumber,ApplicableSession,LastModifiedDate,LeaveApplicationStatus,AppliedDate,ApprovedDeclinedDate,ManagerRemarks,IsAutoDeduct)" +
                                "values('" + objEmployeeLeaveEntry.LeaveTypeId + "','" + objEmployeeLeaveEntry.LeaveStatus + "','" + objEmployeeLeaveEntry.LeaveDuration + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" +
                                objEmployeeLeaveEntry.LeaveDate + "','" + objEmployeeLeaveEntry.ToDate + "','" + objEmployeeLeaveEntry.IsApproved + "','" + EscapeSql(objEmployeeLeaveEntry.ApprovedBy) + "','" + EscapeSql(objEmployeeLeaveEntry.Remarks) + "','" + objEmployeeLeaveEntry.LastModifiedBy + "','" + EscapeSql(objEmployeeLeaveEntry.Reason) + "','" + EscapeSql(objEmployeeLeaveEntry.ContactNumber) + "','" + objEmployeeLeaveEntry.ApplicableSession + "','" +
                                 objEmployeeLeaveEntry.LastModifiedDate + "','" + objEmployeeLeaveEntry.LeaveApplicationStatus + "',#" + objEmployeeLeaveEntry.AppliedDate + "#,#" + objEmployeeLeaveEntry.ApprovedDeclinedDate + "#,'" + objEmployeeLeaveEntry.ManagerRemarks + "'," + objEmployeeLeaveEntry.IsAutoDeduct + ")";

                            eTime_ExecuteNonQuery(sqlQuery);
                            retvv += "Leave Assigned Successfully for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;

                        }
                        else
                        {
                                double available;
                                double remain;
                                // Accepts when the combined balance is above 0 and at least
                                // leaveDays, or when the type allows a negative balance. Example:
                                // a balance of 2 against 3 days is refused unless negatives are
                                // allowed, and a balance of 0 is refused even for a zero-day
                                // leave, because the first test needs a balance above 0.
                                if ((EmployeeLeaveBalance > 0 && EmployeeLeaveBalance >= leaveDays) || IsAllowNegativeBalance)
                                {
                                    sqlQuery = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,Reason,ContactNumber,ApplicableSession,LastModifiedDate,LeaveApplicationStatus,AppliedDate,ApprovedDeclinedDate,ManagerRemarks,IsAutoDeduct,LeaveSubCategory)" +
                                 "values('" + objEmployeeLeaveEntry.LeaveTypeId + "','" + objEmployeeLeaveEntry.LeaveStatus + "','" + objEmployeeLeaveEntry.LeaveDuration + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" +
                                 objEmployeeLeaveEntry.LeaveDate + "','" + objEmployeeLeaveEntry.ToDate + "','" + objEmployeeLeaveEntry.IsApproved + "','" + EscapeSql(objEmployeeLeaveEntry.ApprovedBy) + "','" + EscapeSql(objEmployeeLeaveEntry.Remarks) + "','" + objEmployeeLeaveEntry.LastModifiedBy + "','" + EscapeSql(objEmployeeLeaveEntry.Reason) + "','" + EscapeSql(objEmployeeLeaveEntry.ContactNumber) + "','" + objEmployeeLeaveEntry.ApplicableSession + "','" +
                                 objEmployeeLeaveEntry.LastModifiedDate + "','" + objEmployeeLeaveEntry.LeaveApplicationStatus + "',#" + objEmployeeLeaveEntry.AppliedDate + "#,#" + objEmployeeLeaveEntry.ApprovedDeclinedDate + "#,'" + objEmployeeLeaveEntry.ManagerRemarks + "'," + objEmployeeLeaveEntry.IsAutoDeduct + ",'" + objEmployeeLeaveEntry.LeaveSubCategory + "')";

                                    eTime_ExecuteNonQuery(sqlQuery);

                                    // This branch is reached only when IsApproved converts to
                                    // true, so the deduction below runs for every entry accepted
                                    // here.
                                    if (Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) == true)
                                    {
                                            // Deduction starts from the row for the year before
                                            // the leave-start year. Example with 3 leave days: if
                                            // that row holds 5, it drops to 2. If it holds 2, it
                                            // drops to 0 and the remaining 1 comes off the
                                            // leave-start year row. If it holds 0 or less, all 3
                                            // come off the leave-start year row.
                                            sqlQuery = "select   LeaveBalance from EmployeesLeavesBalance  where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString()
                                            + " and EmployeeId=" + id + " and LeaveYear=" + (Convert.ToInt16(year) - 1);
                                            // A missing earlier-year row gives a null scalar and
                                            // so 0, which sends the whole deduction to the
                                            // leave-start year row.
                                            double LeaveBalance = Convert.ToDouble(eTime_ExecuteScalar(sqlQuery));
                                            if (LeaveBalance >= leaveDays)
                                            {
                                                sqlQuery = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + leaveDays + " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString()
                                                + " and EmployeeId=" + id + " and LeaveYear=" + (Convert.ToInt16(year) - 1);

                                                eTime_ExecuteNonQuery(sqlQuery);
                                            }
                                            else if (LeaveBalance > 0)
                                            {
                                                // available is the whole positive balance of the
                                                // earlier year, which this update brings to exactly
                                                // 0.
                                                available = LeaveBalance;

                                                sqlQuery = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + available + " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString()
                                                + " and EmployeeId=" + id + " and LeaveYear=" + (Convert.ToInt16(year) - 1);

                                                eTime_ExecuteNonQuery(sqlQuery);

                                                // remain is the part not covered by the earlier
                                                // year. Example: 3 days with 2 available leaves 1 to
                                                // charge to the leave-start year row, and nothing
                                                // here stops that row from going below zero.
                                                remain = leaveDays - available;

                                                sqlQuery = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + remain + " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString()
                                               + " and EmployeeId=" + id + " and LeaveYear=" + year;

                                                eTime_ExecuteNonQuery(sqlQuery);

                                            }
                                            else
                                            {
                                                // With no positive balance in the earlier year, the
                                                // full amount comes off the leave-start year row;
                                                // with negative balances allowed, that row can drop
                                                // below zero.
                                                sqlQuery = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + leaveDays + " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString()
                                                + " and EmployeeId=" + id + " and LeaveYear=" + year;

                                                eTime_ExecuteNonQuery(sqlQuery);
                                            }
                                    }
                                    retvv += "Leave Assigned Successfully for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;
                                }
                                else
                                {
                                    // A refusal leaves the database as CheckEmployeeLeaveEntry
                                    // left it: overlapping entries it removed or trimmed stay that
                                    // way, and their refunds stay applied, even though the new
                                    // entry is not inserted.
                                    retvv += "No more leaves are available for this leave type for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;
                                }
                        }

                        // inde advances for every employee that reached the balance check, whether
                        // accepted or refused.
                        inde = inde + 1;
                    }
                }

            }

            // An empty EmployeeIds list gives back an empty string.
            return retvv;
        }

        /// <summary>
        /// For a leave entry already stored with the same type and dates, keeps one
        /// EmployeeLeaveEntryApprovals row per role group of the employee's leave-approval
        /// workflow, and marks approved the rows of the groups the employee belongs to when the
        /// entry is approved. Employees whose location yields workflow "0", and employees with no
        /// matching stored entry, are skipped without any message.
        /// </summary>
        public void AssignEmployeeLeaveEntryForMultiApproval(EmployeeLeaveEntry objEmployeeLeaveEntry)
        {
            EmployeeManagement objEmployeeManagement = new EmployeeManagement();
            DefineWorkFlowManagement objDefineWorkFlowManagement = new DefineWorkFlowManagement();
            RoleGroupManagement objRoleGroupManagement = new RoleGroupManagement();

            foreach (string id in objEmployeeLeaveEntry.EmployeeIds)
            {
                objEmployeeLeaveEntry.EmployeeId = Convert.ToInt32(id);
                Employee objEmployee = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(id));
                // The workflow is chosen from the employee's Location through EmployeeManagement,
                // and the text "0" is taken to mean that no workflow applies.
                string WorkFlowId = objEmployeeManagement.GetLeaveApprovalWorkFlowId(objEmployee.Location);

                if (WorkFlowId != "0")
                {
                    ApprovalWorkFlow objApprovalWorkFlow = objDefineWorkFlowManagement.GetApprovalWorkFlowDetails(Convert.ToInt16(WorkFlowId));
                    // A workflow supplies up to three role groups; a group id of 0 leaves that
                    // slot out of both the membership test and the approval rows.
                    int RoleGroup1Id = objApprovalWorkFlow.RoleGroup1Id;
                    int RoleGroup2Id = objApprovalWorkFlow.RoleGroup2Id;
                    int RoleGroup3Id = objApprovalWorkFlow.RoleGroup3Id;
                    bool IsRoleGroup1Member = false;
                    bool IsRoleGroup2Member = false;
                    bool IsRoleGroup3Member = false;

                    // The entry itself must already be in EmployeeLeaveEntries with exactly these
                    // dates and this type; the Assign methods are what insert it, so this method
                    // does nothing useful unless it runs after them.
                    string sqlQuery = "select count(*) from EmployeeLeaveEntries where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() + " and LeaveTypeId = "
                        + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and LeaveDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "#";
                    int count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));

                    if (count != 0)
                    {
                        if (RoleGroup1Id > 0)
                        {
                            EmployeesRoleGroup objRoleGroup1 = objRoleGroupManagement.GetRoleGroupDetails(RoleGroup1Id);
                            // Membership is a substring test on the group's EmployeeIds text, with
                            // a comma on each side of the id. In ",12,34," id 12 matches and id 1
                            // does not, and a list without a leading comma never matches its first
                            // id.
                            if (objRoleGroup1.EmployeeIds.Contains("," + objEmployeeLeaveEntry.EmployeeId + ","))
                            {
                                IsRoleGroup1Member = true;
                            }
                        }
                        if (RoleGroup2Id > 0)
                        {
                            EmployeesRoleGroup objRoleGroup2 = objRoleGroupManagement.GetRoleGroupDetails(RoleGroup2Id);
                            if (objRoleGroup2.EmployeeIds.Contains("," + objEmployeeLeaveEntry.EmployeeId + ","))
                            {
                                IsRoleGroup2Member = true;
                            }
                        }
                        if (RoleGroup3Id > 0)
                        {
                            EmployeesRoleGroup objRoleGroup3 = objRoleGroupManagement.GetRoleGroupDetails(RoleGroup3Id);
                            if (objRoleGroup3.EmployeeIds.Contains("," + objEmployeeLeaveEntry.EmployeeId + ","))
                            {
                                IsRoleGroup3Member = true;
                            }
                        }

                        // Existing approval rows for this type, employee and range are read first,
                        // so that the per-group rows are created only once however often this
                        // runs.
                        sqlQuery = "select * from EmployeeLeaveEntryApprovals where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + id
                            + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "#";
                        DataTable dtApprovals = new DataTable();
                        eTime_FillDataTable(sqlQuery, "", dtApprovals);

                        // Only when no rows exist are they inserted, each with IsApproved 0; the
                        // inserts go through the fill-table helper, and the table is then read
                        // again into a fresh DataTable so the loop below sees the new rows.
                        if (dtApprovals.Rows.Count == 0)
                        {
                            if (RoleGroup1Id != 0)
                            {
                                sqlQuery = "Insert into EmployeeLeaveEntryApprovals(LeaveTypeId,EmployeeId,LeaveFromDate,ToDate,RoleGroupId,IsApproved) values(" + objEmployeeLeaveEntry.LeaveTypeId + "," + id
                                    + ",#" + objEmployeeLeaveEntry.LeaveDate + "#,#" + objEmployeeLeaveEntry.ToDate + "#," + RoleGroup1Id + ",0)";
                                eTime_FillDataTable(sqlQuery, "", dtApprovals);
                            }
                            if (RoleGroup2Id != 0)
                            {
                                sqlQuery = "Insert into EmployeeLeaveEntryApprovals(LeaveTypeId,EmployeeId,LeaveFromDate,ToDate,RoleGroupId,IsApproved) values(" + objEmployeeLeaveEntry.LeaveTypeId + "," + id
                                    + ",#" + objEmployeeLeaveEntry.LeaveDate + "#,#" + objEmployeeLeaveEntry.ToDate + "#," + RoleGroup2Id + ",0)";
                                eTime_FillDataTable(sqlQuery, "", dtApprovals);
                            }
                            if (RoleGroup3Id != 0)
                            {
                                sqlQuery = "Insert into EmployeeLeaveEntryApprovals(LeaveTypeId,EmployeeId,LeaveFromDate,ToDate,RoleGroupId,IsApproved) values(" + objEmployeeLeaveEntry.LeaveTypeId + "," + id
                                    + ",#" + objEmployeeLeaveEntry.LeaveDate + "#,#" + objEmployeeLeaveEntry.ToDate + "#," + RoleGroup3Id + ",0)";
                                eTime_FillDataTable(sqlQuery, "", dtApprovals);
                            }

                            sqlQuery = "select * from EmployeeLeaveEntryApprovals where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + id
                                + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "#";
                            dtApprovals = new DataTable();
                            eTime_FillDataTable(sqlQuery, "", dtApprovals);
                        }

                        // The updates inside do not use dr, so each row repeats the same
                        // statements. Setting IsApproved to 1 again changes nothing, so the
                        // outcome equals a single pass; with no rows, nothing is updated.
                        foreach (DataRow dr in dtApprovals.Rows)
                        {
                            // A group's row is approved only when the employee is in that group
                            // and the entry is approved; for an unapproved entry no row changes,
                            // and earlier approvals are not set back to 0.
                            if (IsRoleGroup1Member && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                            {
                                sqlQuery = "Update EmployeeLeaveEntryApprovals set IsApproved=1 where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + id
                                    + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "# and RoleGroupId=" + RoleGroup1Id;
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            if (IsRoleGroup2Member && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                            {
                                sqlQuery = "Update EmployeeLeaveEntryApprovals set IsApproved=1 where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + id
                                    + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "# and RoleGroupId=" + RoleGroup2Id;
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                            if (IsRoleGroup3Member && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                            {
                                sqlQuery = "Update EmployeeLeaveEntryApprovals set IsApproved=1 where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + id
                                    + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "# and RoleGroupId=" + RoleGroup3Id;
                                eTime_ExecuteNonQuery(sqlQuery);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves and re-approves the approval rows after an entry has been edited. If either date
        /// text differs from OlderFromDate or OlderToDate, every approval row of the employee on
        /// the old range, of any leave type, is moved to the new range. The role-group approvals
        /// are then set as in the insert path, but rows are never created here.
        /// </summary>
        public void AssignEmployeeLeaveEntryForMultiApprovalUpdate(EmployeeLeaveEntry objEmployeeLeaveEntry)
        {
            EmployeeManagement objEmployeeManagement = new EmployeeManagement();
            DefineWorkFlowManagement objDefineWorkFlowManagement = new DefineWorkFlowManagement();
            RoleGroupManagement objRoleGroupManagement = new RoleGroupManagement();

            foreach (string id in objEmployeeLeaveEntry.EmployeeIds)
            {
                string sqlQuery = "";
                objEmployeeLeaveEntry.EmployeeId = Convert.ToInt32(id);
                Employee objEmployee = objEmployeeManagement.GetEmployeeDetails(Convert.ToInt32(id));
                string WorkFlowId = objEmployeeManagement.GetLeaveApprovalWorkFlowId(objEmployee.Location);

                // The dates are compared as text, so the same date written in a different format
                // counts as a change and triggers the move.
                if (objEmployeeLeaveEntry.LeaveDate != objEmployeeLeaveEntry.OlderFromDate || objEmployeeLeaveEntry.ToDate != objEmployeeLeaveEntry.OlderToDate)
                {
                    // The old rows are matched by employee and old range only, with no LeaveTypeId
                    // filter.
                    sqlQuery = "select * from EmployeeLeaveEntryApprovals where  EmployeeId=" + id + " and LeaveFromDate=#" + objEmployeeLeaveEntry.OlderFromDate + "# and ToDate=#" + objEmployeeLeaveEntry.OlderToDate + "#";
                    DataTable dtOldApprovals = new DataTable();
                    eTime_FillDataTable(sqlQuery, "", dtOldApprovals);

                    // The update inside does not use dr and moves all matching rows at once, so
                    // the first pass does the work and later passes match nothing; with no old
                    // rows nothing runs.
                    foreach (DataRow dr in dtOldApprovals.Rows)
                    {
                        sqlQuery = "Update EmployeeLeaveEntryApprovals set LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "#,ToDate=#" + objEmployeeLeaveEntry.ToDate + "#  where  EmployeeId=" + id
                            + " and LeaveFromDate=#" + objEmployeeLeaveEntry.OlderFromDate + "# and ToDate=#" + objEmployeeLeaveEntry.OlderToDate + "#";
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                }

                // Convert.ToInt16 requires WorkFlowId to be numeric text within Int16 range, and
                // throws otherwise.
                ApprovalWorkFlow objApprovalWorkFlow = objDefineWorkFlowManagement.GetApprovalWorkFlowDetails(Convert.ToInt16(WorkFlowId));
                int RoleGroup1Id = objApprovalWorkFlow.RoleGroup1Id;
                int RoleGroup2Id = objApprovalWorkFlow.RoleGroup2Id;
                int RoleGroup3Id = objApprovalWorkFlow.RoleGroup3Id;
                bool IsRoleGroup1Member = false;
                bool IsRoleGroup2Member = false;
                bool IsRoleGroup3Member = false;

                if (RoleGroup1Id > 0)
                {
                    EmployeesRoleGroup objRoleGroup1 = objRoleGroupManagement.GetRoleGroupDetails(RoleGroup1Id);
                    if (objRoleGroup1.EmployeeIds.Contains("," + objEmployeeLeaveEntry.EmployeeId + ","))
                    {
                        IsRoleGroup1Member = true;
                    }
                }
                if (RoleGroup2Id > 0)
                {
                    EmployeesRoleGroup objRoleGroup2 = objRoleGroupManagement.GetRoleGroupDetails(RoleGroup2Id);
                    if (objRoleGroup2.EmployeeIds.Contains("," + objEmployeeLeaveEntry.EmployeeId + ","))
                    {
                        IsRoleGroup2Member = true;
                    }
                }
                if (RoleGroup3Id > 0)
                {
                    EmployeesRoleGroup objRoleGroup3 = objRoleGroupManagement.GetRoleGroupDetails(RoleGroup3Id);
                    if (objRoleGroup3.EmployeeIds.Contains("," + objEmployeeLeaveEntry.EmployeeId + ","))
                    {
                        IsRoleGroup3Member = true;
                    }
                }

                // Only approval rows that already exist for the new range are updated; if there
                // are none, the loop does not run and no row is created.
                sqlQuery = "select * from EmployeeLeaveEntryApprovals where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + id
                    + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "#";
                DataTable dtApprovals = new DataTable();
                eTime_FillDataTable(sqlQuery, "", dtApprovals);

                foreach (DataRow dr in dtApprovals.Rows)
                {
                    if (IsRoleGroup1Member && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        sqlQuery = "Update EmployeeLeaveEntryApprovals set IsApproved=1 where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + id
                            + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "# and RoleGroupId=" + RoleGroup1Id;
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    if (IsRoleGroup2Member && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        sqlQuery = "Update EmployeeLeaveEntryApprovals set IsApproved=1 where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + id
                            + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "# and RoleGroupId=" + RoleGroup2Id;
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    if (IsRoleGroup3Member && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved))
                    {
                        sqlQuery = "Update EmployeeLeaveEntryApprovals set IsApproved=1 where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId + " and EmployeeId=" + id
                            + " and LeaveFromDate=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate=#" + objEmployeeLeaveEntry.ToDate + "# and RoleGroupId=" + RoleGroup3Id;
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                }
            }
        }
  
        /// <summary>
        /// Calendar-year form of the assignment: the balance row used is the one for the year the
        /// leave starts in. For each employee it refreshes attendance, stops at a locked range,
        /// requires a balance row, refuses a range holding auto-deducted entries and clears
        /// overlaps. It then checks the balance for approved and unapproved entries alike, inserts,
        /// and deducts only for approved entries, returning one message line per employee.
        /// </summary>
        public string AssignEmployeeLeaveEntry(EmployeeLeaveEntry objEmployeeLeaveEntry, string FilterExpression)
        {
            string sqlQuery = "", retvv = "";
            bool IsAllowNegativeBalance = false;
            double EmployeeLeaveBalance = 0;
            // Only the leave-start year's row is read and charged, even when ToDate falls in the
            // following year.
            string year = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).Year.ToString();

            double leavestatus = Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus);

            sqlQuery = "select IsAllowNegativeBalance from LeaveTypes where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString();
            // A null scalar for the type's negative-balance flag converts to false.
            IsAllowNegativeBalance = Convert.ToBoolean(eTime_ExecuteScalar(sqlQuery));

            int inde = 0;

            foreach (string id in objEmployeeLeaveEntry.EmployeeIds)
            {
                AttendanceLogManagement objattmgt = new AttendanceLogManagement();
                objattmgt.UpdateAttendanceEntryDateRange(id, objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);


                AttMonthManagement objAttMonthManagement = new AttMonthManagement();
                bool IsAttendanceLocked = objAttMonthManagement.IsAttendanceLocked(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);

                if (IsAttendanceLocked == true)
                {
                    retvv += "Attendance has been locked for the given date range." + Environment.NewLine;
                }
                else
                {
                    // Convert.ToInt16 limits employee ids to 32767, and a larger id throws
                    // OverflowException here, while the financial-year form parses the id with
                    // Convert.ToInt32.
                    objEmployeeLeaveEntry.EmployeeId = Convert.ToInt16(id);
                    sqlQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() + " and LeaveTypeId = "
                    + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and LeaveYear=" + year;
                    int count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));
                    if (count == 0)
                    {
                        retvv += "No Leave Balance for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;
                        inde = inde + 1;
                    }
                    else
                    {
                        // Refuses the employee if an auto-deducted entry starts inside the range.
                        // The test looks only at LeaveDate, so an auto-deducted entry that starts
                        // before the range and runs into it is not found. This check runs before
                        // CheckEmployeeLeaveEntry, so auto-deducted entries that start in the
                        // range never reach its cleanup.
                        sqlQuery = "select count(*) from EmployeeLeaveEntries where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString()
                                  + " and LeaveDate Between #" + objEmployeeLeaveEntry.LeaveDate + "# and #" + objEmployeeLeaveEntry.ToDate + "# and IsAutoDeduct=1";

                        count= Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));
                        if (count > 0)
                        {
                            retvv += "Auto Deduct Leaves are present between these dates for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;
                            inde = inde + 1;
                        }
                        else
                        {
                        // Overlaps are resolved and their refunds applied before the balance is
                        // read, so refunded days count toward the check.
                        CheckEmployeeLeaveEntry(objEmployeeLeaveEntry);
                        //Check EmployeeLeaveBalance
                        sqlQuery = "select LeaveBalance from EmployeesLeavesBalance where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId
                            + " and EmployeeId=" + id + " and LeaveYear=" + year;
                        EmployeeLeaveBalance = Convert.ToDouble(eTime_ExecuteScalar(sqlQuery));

                        double leaveDays;

                        leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus);

                        // The balance test applies to unapproved entries as well. Example: with
                        // negatives not allowed, a row holding 4 accepts a 2-day leave, and a row
                        // holding 1 refuses it.
                        if ((EmployeeLeaveBalance > 0 && EmployeeLeaveBalance >= leaveDays) || IsAllowNegativeBalance)
                        {
                            sqlQuery = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,Reason,ContactNumber,ApplicableSession,LastModifiedDate,LeaveApplicationStatus,AppliedDate,ApprovedDeclinedDate,ManagerRemarks,IsAutoDeduct,LeaveSubCategory)" +
                                "values('" + objEmployeeLeaveEntry.LeaveTypeId + "','" + objEmployeeLeaveEntry.LeaveStatus + "','" + objEmployeeLeaveEntry.LeaveDuration + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" +
                                objEmployeeLeaveEntry.LeaveDate + "','" + objEmployeeLeaveEntry.ToDate + "','" + objEmployeeLeaveEntry.IsApproved + "','" + EscapeSql(objEmployeeLeaveEntry.ApprovedBy) + "','" + EscapeSql(objEmployeeLeaveEntry.Remarks) + "','" + objEmployeeLeaveEntry.LastModifiedBy + "','" + EscapeSql(objEmployeeLeaveEntry.Reason) + "','" + EscapeSql(objEmployeeLeaveEntry.ContactNumber) + "','" + objEmployeeLeaveEntry.ApplicableSession + "','" +
                                 objEmployeeLeaveEntry.LastModifiedDate + "','" + objEmployeeLeaveEntry.LeaveApplicationStatus + "',#" + objEmployeeLeaveEntry.AppliedDate + "#,#" + objEmployeeLeaveEntry.ApprovedDeclinedDate + "#,'" + objEmployeeLeaveEntry.ManagerRemarks + "'," + objEmployeeLeaveEntry.IsAutoDeduct + ",'" + objEmployeeLeaveEntry.LeaveSubCategory + "')";

                            eTime_ExecuteNonQuery(sqlQuery);

                            // Only approved entries reduce the balance, by the full leaveDays,
                            // from the leave-start year row; an unapproved entry is stored with no
                            // charge.
                            if (Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) == true)
                            {
                                sqlQuery = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + leaveDays + " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString()
                                + " and EmployeeId=" + id + " and LeaveYear=" + year;

                                eTime_ExecuteNonQuery(sqlQuery);
                            }

                            retvv += "Leave Assigned Successfully for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;
                        }
                        else
                        {
                            retvv += "No more leaves are available for this leave type for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;
                        }

                        inde = inde + 1;
                      }
                    }
                }
            }

            return retvv;
        }

        /// <summary>
        /// Same flow and checks as AssignEmployeeLeaveEntry, including the balance test and the
        /// auto-deduct refusal, but the entry is only inserted: no balance row is reduced, even for
        /// an approved entry.
        /// </summary>
        public string AssignEmployeeLeaveEntryUploadOnly(EmployeeLeaveEntry objEmployeeLeaveEntry, string FilterExpression)
        {
            string sqlQuery = "", retvv = "";
            bool IsAllowNegativeBalance = false;
            double EmployeeLeaveBalance = 0;
            string year = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).Year.ToString();

            double leavestatus = Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus);

            sqlQuery = "select IsAllowNegativeBalance from LeaveTypes where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString();
            IsAllowNegativeBalance = Convert.ToBoolean(eTime_ExecuteScalar(sqlQuery));

            int inde = 0;

            foreach (string id in objEmployeeLeaveEntry.EmployeeIds)
            {
                AttendanceLogManagement objattmgt = new AttendanceLogManagement();
                objattmgt.UpdateAttendanceEntryDateRange(id, objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);

                AttMonthManagement objAttMonthManagement = new AttMonthManagement();
                bool IsAttendanceLocked = objAttMonthManagement.IsAttendanceLocked(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);

                if (IsAttendanceLocked == true)
                {
                    retvv += "Attendance has been locked for the given date range." + Environment.NewLine;
                }
                else
                {
                    // As in AssignEmployeeLeaveEntry, the id is parsed with Convert.ToInt16, so it
                    // must be at most 32767.
                    objEmployeeLeaveEntry.EmployeeId = Convert.ToInt16(id);
                    sqlQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() + " and LeaveTypeId = "
                    + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and LeaveYear=" + year;
                    int count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));
                    if (count == 0)
                    {
                        retvv += "No Leave Balance for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;
                        inde = inde + 1;
                    }
                    else
                    {
                        sqlQuery = "select count(*) from EmployeeLeaveEntries where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString()
                                 + " and LeaveDate Between #" + objEmployeeLeaveEntry.LeaveDate + "# and #" + objEmployeeLeaveEntry.ToDate + "# and IsAutoDeduct=1";

                        count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));
                        if (count > 0)
                        {
                            retvv += "Auto Deduct Leaves are present between these dates for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;
                            inde = inde + 1;
                        }
                        else
                        {
                        CheckEmployeeLeaveEntry(objEmployeeLeaveEntry);
                        //Check EmployeeLeaveBalance
                        sqlQuery = "select LeaveBalance from EmployeesLeavesBalance where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId
                            + " and EmployeeId=" + id + " and LeaveYear=" + year;
                        EmployeeLeaveBalance = Convert.ToDouble(eTime_ExecuteScalar(sqlQuery));

                        double leaveDays;

                        leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus);

                        if ((EmployeeLeaveBalance > 0 && EmployeeLeaveBalance >= leaveDays) || IsAllowNegativeBalance)
                        {
                            sqlQuery = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,Reason,ContactNumber,ApplicableSession,LastModifiedDate,LeaveApplicationStatus,AppliedDate,ApprovedDeclinedDate,ManagerRemarks,IsAutoDeduct,LeaveSubCategory)" +
                                "values('" + objEmployeeLeaveEntry.LeaveTypeId + "','" + objEmployeeLeaveEntry.LeaveStatus + "','" + objEmployeeLeaveEntry.LeaveDuration + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" +
                                objEmployeeLeaveEntry.LeaveDate + "','" + objEmployeeLeaveEntry.ToDate + "','" + objEmployeeLeaveEntry.IsApproved + "','" + EscapeSql(objEmployeeLeaveEntry.ApprovedBy) + "','" + EscapeSql(objEmployeeLeaveEntry.Remarks) + "','" + objEmployeeLeaveEntry.LastModifiedBy + "','" + EscapeSql(objEmployeeLeaveEntry.Reason) + "','" + EscapeSql(objEmployeeLeaveEntry.ContactNumber) + "','" + objEmployeeLeaveEntry.ApplicableSession + "','" +
                                 objEmployeeLeaveEntry.LastModifiedDate + "','" + objEmployeeLeaveEntry.LeaveApplicationStatus + "',#" + objEmployeeLeaveEntry.AppliedDate + "#,#" + objEmployeeLeaveEntry.ApprovedDeclinedDate + "#,'" + objEmployeeLeaveEntry.ManagerRemarks + "'," + objEmployeeLeaveEntry.IsAutoDeduct + ",'" + objEmployeeLeaveEntry.LeaveSubCategory + "')";

                            // Nothing follows the insert, yet approved overlaps removed by
                            // CheckEmployeeLeaveEntry were still refunded, so the balance can rise
                            // while the new entry is not charged.
                            eTime_ExecuteNonQuery(sqlQuery);

                           
                            retvv += "Leave Assigned Successfully for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;
                        }
                        else
                        {
                            retvv += "No more leaves are available for this leave type for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;
                        }

                        inde = inde + 1;
                      }
                    }
                }
            }

            return retvv;
        }

        /// <summary>
        /// Migration form of the assignment: there is no attendance-lock check, and a missing
        /// balance row is created from the leave type's YearlyLimit instead of refusing the
        /// employee, so every employee reaches the balance test. The insert stores Remarks in both
        /// the Remarks and Reason columns and leaves ContactNumber empty, and approved entries are
        /// charged to the leave-start year row.
        /// </summary>
        public string AssignEmployeeLeaveEntryForMigration(EmployeeLeaveEntry objEmployeeLeaveEntry, string FilterExpression)
        {
            string sqlQuery = "", retvv = "";
            bool IsAllowNegativeBalance = false;
            double EmployeeLeaveBalance = 0;
            string year = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).Year.ToString();
            double leavestatus = Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus);

            sqlQuery = "select IsAllowNegativeBalance from LeaveTypes where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString();
            IsAllowNegativeBalance = Convert.ToBoolean(eTime_ExecuteScalar(sqlQuery));
            int inde = 0;
            foreach (string id in objEmployeeLeaveEntry.EmployeeIds)
            {
                AttendanceLogManagement objattmgt = new AttendanceLogManagement();
                objattmgt.UpdateAttendanceEntryDateRange(id, objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate);
                // Each employee's id is written to the shared entry object before the balance
                // lookups and the overlap cleanup read it.
                objEmployeeLeaveEntry.EmployeeId = Convert.ToInt16(id);
                sqlQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objEmployeeLeaveEntry.EmployeeId.ToString() + " and LeaveTypeId = "
                + objEmployeeLeaveEntry.LeaveTypeId.ToString() + " and LeaveYear=" + year;
                int count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));
                if (count == 0)
                {
                    // YearlyLimit is read as text and written quoted as the new row's balance; a
                    // null scalar becomes an empty string through Convert.ToString.
                    string YearlyLimit = "";
                    sqlQuery = "select YearlyLimit from LeaveTypes where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString();
                    YearlyLimit = Convert.ToString(eTime_ExecuteScalar(sqlQuery));

                    sqlQuery = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear)" +
                        "values('" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" + objEmployeeLeaveEntry.LeaveTypeId.ToString() + "','" + YearlyLimit + "'," + year + ")";
                    eTime_ExecuteNonQuery(sqlQuery);
                }
                {
                    // This block is not an else: it runs for every employee, whether the balance
                    // row already existed or was just created.
                    CheckEmployeeLeaveEntry(objEmployeeLeaveEntry);
                    //Check EmployeeLeaveBalance
                    sqlQuery = "select LeaveBalance from EmployeesLeavesBalance where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId
                        + " and EmployeeId=" + id + " and LeaveYear=" + year;
                    EmployeeLeaveBalance = Convert.ToDouble(eTime_ExecuteScalar(sqlQuery));
                    double leaveDays;
                    leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, objEmployeeLeaveEntry.LeaveStatus);
                    // For a freshly created row the balance equals YearlyLimit, so a leave longer
                    // than that limit is refused unless the type allows negative balances.
                    if ((EmployeeLeaveBalance > 0 && EmployeeLeaveBalance >= leaveDays) || IsAllowNegativeBalance)
                    {
                        // Fewer columns than in the other insert paths: AppliedDate,
                        // LeaveApplicationStatus, IsAutoDeduct, LeaveSubCategory and the other
                        // tracking columns are not set here.
                        sqlQuery = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,Reason,ContactNumber,ApplicableSession)" +
                            "values('" + objEmployeeLeaveEntry.LeaveTypeId + "','" + objEmployeeLeaveEntry.LeaveStatus + "','" + objEmployeeLeaveEntry.LeaveDuration + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "','" +
                            objEmployeeLeaveEntry.LeaveDate + "','" + objEmployeeLeaveEntry.ToDate + "','" + objEmployeeLeaveEntry.IsApproved + "','" + EscapeSql(objEmployeeLeaveEntry.ApprovedBy) + "','" + EscapeSql(objEmployeeLeaveEntry.Remarks) + "','" + objEmployeeLeaveEntry.LastModifiedBy + "','" + EscapeSql(objEmployeeLeaveEntry.Remarks) + "','','" + objEmployeeLeaveEntry.ApplicableSession + "')";

                        eTime_ExecuteNonQuery(sqlQuery);

                        if (Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) == true)
                        {
                            sqlQuery = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + leaveDays + " where LeaveTypeId=" + objEmployeeLeaveEntry.LeaveTypeId.ToString()
                            + " and EmployeeId=" + id + " and LeaveYear=" + year;

                            eTime_ExecuteNonQuery(sqlQuery);
                        }
                        retvv += "Leave Assigned Successfully for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;
                    }
                    else
                    {
                        retvv += "No more leaves are available for this leave type for Employee-" + objEmployeeLeaveEntry.EmployeeCodes[inde].ToString() + Environment.NewLine;
                    }
                    inde = inde + 1;
                }

            }



            return retvv;
        }

        /// <summary>
        /// Makes room for an entry covering LeaveDate to ToDate for its EmployeeId by handling the
        /// employee's other entries in four passes, moving their days into and out of
        /// EmployeesLeavesBalance. Rows whose id equals the entry's EmployeeLeaveEntryId are left
        /// out of every query, so an entry being edited is not treated as an overlap with itself.
        /// The passes run in this order and each query sees the earlier passes' changes: entries
        /// inside the range, then entries overlapping its start, then entries overlapping its end,
        /// then entries enclosing it. Balance changes always go to the row for the old entry's own
        /// type and start year.
        /// </summary>
        public void CheckEmployeeLeaveEntry(EmployeeLeaveEntry objEmployeeLeaveEntry)
        {
            string sqlQuery = "";
            OleDbDataReader dr;

            // Pass 1 takes entries lying wholly inside the range. Approved ones have their full
            // days refunded, and every one is then deleted. Example: for a new range from day 5 to
            // day 10, an approved entry from day 6 to day 8 gets its days back and its row is
            // removed.
            sqlQuery = "select * from EmployeeLeaveEntries where LeaveDate>=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate<=#" + objEmployeeLeaveEntry.ToDate + "# and EmployeeId=" + objEmployeeLeaveEntry.EmployeeId + " and EmployeeLeaveEntryId<>" + objEmployeeLeaveEntry.EmployeeLeaveEntryId;
            dr = eTime_ExecuteReader(sqlQuery);
            while (dr.Read())
            {
                bool IsApproved = Convert.ToBoolean(dr["IsApproved"]);

                if (IsApproved == true)
                {
                    double leaveDays = CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());


                    string sqlQuery2 = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays + " where LeaveTypeId=" + dr["LeaveTypeId"].ToString()
                          + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;
                    eTime_ExecuteNonQuery(sqlQuery2);

                }

                sqlQuery = "Delete From EmployeeLeaveEntries Where EmployeeLeaveEntryId=" + dr["EmployeeLeaveEntryId"];
                eTime_ExecuteNonQuery(sqlQuery);
            }
            dr.Close();


            // Pass 2 takes entries that start on or before LeaveDate and end inside the range.
            // Those starting exactly on LeaveDate were deleted in pass 1, so every row here starts
            // earlier and is cut to end the day before LeaveDate.
            sqlQuery = "select * from EmployeeLeaveEntries where ToDate>=#" + objEmployeeLeaveEntry.LeaveDate + "# and LeaveDate<=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate<=#" + objEmployeeLeaveEntry.ToDate + "# and EmployeeId=" + objEmployeeLeaveEntry.EmployeeId + " and EmployeeLeaveEntryId<>" + objEmployeeLeaveEntry.EmployeeLeaveEntryId;
            dr = eTime_ExecuteReader(sqlQuery);

            while (dr.Read())
            {
                // The trimmed entry also takes the new entry's IsApproved value, so the balance is
                // adjusted for the change of status: unapproved to approved charges days, approved
                // to unapproved refunds them, and an unchanged status moves nothing.
                sqlQuery = "Update EmployeeLeaveEntries set ToDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd") + "' , IsApproved=" + objEmployeeLeaveEntry.IsApproved + " Where EmployeeLeaveEntryId=" + dr["EmployeeLeaveEntryId"];
                eTime_ExecuteNonQuery(sqlQuery);

                if (Convert.ToBoolean(dr["IsApproved"]) == false && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) == true)
                {
                    // The amount charged is GetLeaveDays from the old entry's start up to
                    // LeaveDate, using the old entry's LeaveStatus.
                    double leaveDays = CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), objEmployeeLeaveEntry.LeaveDate, dr["LeaveStatus"].ToString());


                    string sqlQuery2 = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + leaveDays + " where LeaveTypeId=" + dr["LeaveTypeId"].ToString()
                          + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;

                    eTime_ExecuteNonQuery(sqlQuery2);

                }
                else if (Convert.ToBoolean(dr["IsApproved"]) == true && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) == false)
                {
                    double leaveDays = CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), objEmployeeLeaveEntry.LeaveDate, dr["LeaveStatus"].ToString());


                    string sqlQuery2 = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays + " where LeaveTypeId=" + dr["LeaveTypeId"].ToString()
                          + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;

                    eTime_ExecuteNonQuery(sqlQuery2);
                }
            }
            dr.Close();



            // Pass 3 takes entries starting inside the range. Pass 1 removed those that also end
            // inside it, so every row left runs past ToDate, and each is moved to start the day
            // after ToDate. Example: for a new range from day 5 to day 10, an entry from day 8 to
            // day 14 becomes day 11 to day 14.
            sqlQuery = "select * from EmployeeLeaveEntries where LeaveDate>=#" + objEmployeeLeaveEntry.LeaveDate + "# and LeaveDate<=#" + objEmployeeLeaveEntry.ToDate + "# and EmployeeId=" + objEmployeeLeaveEntry.EmployeeId + " and EmployeeLeaveEntryId<>" + objEmployeeLeaveEntry.EmployeeLeaveEntryId;
            dr = eTime_ExecuteReader(sqlQuery);
            while (dr.Read())
            {

                sqlQuery = "Update EmployeeLeaveEntries set LeaveDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "' Where EmployeeLeaveEntryId=" + dr["EmployeeLeaveEntryId"];
                eTime_ExecuteNonQuery(sqlQuery);

                // Only approved entries get a refund, equal to GetLeaveDays from the old start to
                // ToDate, which is the part now covered by the new range; their approval status is
                // left as it was.
                if (Convert.ToBoolean(dr["IsApproved"]) == true)
                {
                    double leaveDays = CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), objEmployeeLeaveEntry.ToDate, dr["LeaveStatus"].ToString());


                    string sqlQuery2 = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays + " where LeaveTypeId=" + dr["LeaveTypeId"].ToString()
                          + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;

                    eTime_ExecuteNonQuery(sqlQuery2);
                }
            }
            dr.Close();


            // Pass 4 takes entries that start on or before LeaveDate and end on or after ToDate,
            // so they enclose the range. Passes 2 and 3 have already reshaped entries ending or
            // starting inside it, so each row here is split: a copy from the day after ToDate to
            // the old end is inserted, and the original is cut to end the day before LeaveDate.
            // Example: an entry from day 1 to day 10 with a new range from day 4 to day 6 becomes
            // day 1 to day 3 plus day 7 to day 10.
            sqlQuery = "select * from EmployeeLeaveEntries where LeaveDate<=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate>=#"
                + objEmployeeLeaveEntry.ToDate + "# and EmployeeId=" + objEmployeeLeaveEntry.EmployeeId + " and EmployeeLeaveEntryId<>" + objEmployeeLeaveEntry.EmployeeLeaveEntryId;

            dr = eTime_ExecuteReader(sqlQuery);
            while (dr.Read())
            {

                // The tail copy keeps the old entry's type, status, duration, approval flag,
                // ApprovedBy, application status and sub-category, and takes Remarks,
                // LastModifiedBy and ApplicableSession from the new entry; a null LeaveSubCategory
                // is written as an empty string.
                string ToDate = Convert.ToDateTime(dr["ToDate"]).ToString("yyyy-MM-dd");
                string IsApproved = (Convert.ToBoolean(dr["IsApproved"]) ? "1" : "0");
                string LeaveSubCategory = (dr["LeaveSubCategory"] == DBNull.Value ? "" : Convert.ToString(dr["LeaveSubCategory"]));
                sqlQuery = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,ApplicableSession,LeaveApplicationStatus,LeaveSubCategory)" +
                                "values('" + dr["LeaveTypeId"] + "','" + dr["LeaveStatus"] + "','" + dr["LeaveDuration"] + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "',#" +
                                Convert.ToDateTime(objEmployeeLeaveEntry.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "#,#" + ToDate + "#,'" + IsApproved + "','" + dr["ApprovedBy"] + "','" + EscapeSql(objEmployeeLeaveEntry.Remarks) + "','" + objEmployeeLeaveEntry.LastModifiedBy + "','" + objEmployeeLeaveEntry.ApplicableSession + "','" + dr["LeaveApplicationStatus"].ToString() + "','" + LeaveSubCategory + "')";

                eTime_ExecuteNonQuery(sqlQuery);

                // The trim statement is only built here; it runs at the end of the loop body,
                // after the balance update.
                sqlQuery = "Update EmployeeLeaveEntries set ToDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd")
                    + "' where EmployeeLeaveEntryId=" + dr["EmployeeLeaveEntryId"];

                // If the old entry was approved, the days of the new range, from GetLeaveDays over
                // LeaveDate to ToDate with the old LeaveStatus, are refunded. Both branches do the
                // same thing, so the new entry's approval does not change the refund, and an
                // unapproved old entry moves nothing.
                if (Convert.ToBoolean(dr["IsApproved"]) == true && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) == true)
                {
                    double leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, dr["LeaveStatus"].ToString());


                    string sqlQuery2 = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays + " where LeaveTypeId=" + dr["LeaveTypeId"].ToString()
                          + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;

                    eTime_ExecuteNonQuery(sqlQuery2);
                }
                else if (Convert.ToBoolean(dr["IsApproved"]) == true && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) == false)
                {
                    double leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, dr["LeaveStatus"].ToString());


                    string sqlQuery2 = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays + " where LeaveTypeId=" + dr["LeaveTypeId"].ToString()
                          + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;

                    eTime_ExecuteNonQuery(sqlQuery2);
                }

                // Runs the trim built above, after the tail row has been inserted.
                eTime_ExecuteNonQuery(sqlQuery);
            }
            dr.Close();
        }
        
        /// <summary>
        /// Same four passes as CheckEmployeeLeaveEntry, except that the first pass does not exclude
        /// EmployeeLeaveEntryId: the entry's own stored row is refunded and deleted when it lies
        /// inside the range, while the other three passes still skip it.
        /// </summary>
        public void CheckEmployeeLeaveEntryMultiAproval(EmployeeLeaveEntry objEmployeeLeaveEntry)
        {
            string sqlQuery = "";
            OleDbDataReader dr;

            // Unlike the other three passes, this query has no EmployeeLeaveEntryId filter.
            sqlQuery = "select * from EmployeeLeaveEntries where LeaveDate>=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate<=#" + objEmployeeLeaveEntry.ToDate + "# and EmployeeId=" + objEmployeeLeaveEntry.EmployeeId;
            dr = eTime_ExecuteReader(sqlQuery);
            while (dr.Read())
            {
                bool IsApproved = Convert.ToBoolean(dr["IsApproved"]);

                if (IsApproved == true)
                {
                    double leaveDays = CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());


                    string sqlQuery2 = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays + " where LeaveTypeId=" + dr["LeaveTypeId"].ToString()
                          + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;
                    eTime_ExecuteNonQuery(sqlQuery2);

                }

                sqlQuery = "Delete From EmployeeLeaveEntries Where EmployeeLeaveEntryId=" + dr["EmployeeLeaveEntryId"];
                eTime_ExecuteNonQuery(sqlQuery);
            }
            dr.Close();


            sqlQuery = "select * from EmployeeLeaveEntries where ToDate>=#" + objEmployeeLeaveEntry.LeaveDate + "# and LeaveDate<=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate<=#" + objEmployeeLeaveEntry.ToDate + "# and EmployeeId=" + objEmployeeLeaveEntry.EmployeeId + " and EmployeeLeaveEntryId<>" + objEmployeeLeaveEntry.EmployeeLeaveEntryId;
            dr = eTime_ExecuteReader(sqlQuery);

            while (dr.Read())
            {
                sqlQuery = "Update EmployeeLeaveEntries set ToDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd") + "' , IsApproved=" + objEmployeeLeaveEntry.IsApproved + " Where EmployeeLeaveEntryId=" + dr["EmployeeLeaveEntryId"];
                eTime_ExecuteNonQuery(sqlQuery);

                if (Convert.ToBoolean(dr["IsApproved"]) == false && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) == true)
                {
                    double leaveDays = CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), objEmployeeLeaveEntry.LeaveDate, dr["LeaveStatus"].ToString());


                    string sqlQuery2 = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + leaveDays + " where LeaveTypeId=" + dr["LeaveTypeId"].ToString()
                          + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;

                    eTime_ExecuteNonQuery(sqlQuery2);

                }
                else if (Convert.ToBoolean(dr["IsApproved"]) == true && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) == false)
                {
                    double leaveDays = CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), objEmployeeLeaveEntry.LeaveDate, dr["LeaveStatus"].ToString());


                    string sqlQuery2 = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays + " where LeaveTypeId=" + dr["LeaveTypeId"].ToString()
                          + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;

                    eTime_ExecuteNonQuery(sqlQuery2);
                }
            }
            dr.Close();



            sqlQuery = "select * from EmployeeLeaveEntries where LeaveDate>=#" + objEmployeeLeaveEntry.LeaveDate + "# and LeaveDate<=#" + objEmployeeLeaveEntry.ToDate + "# and EmployeeId=" + objEmployeeLeaveEntry.EmployeeId + " and EmployeeLeaveEntryId<>" + objEmployeeLeaveEntry.EmployeeLeaveEntryId;
            dr = eTime_ExecuteReader(sqlQuery);
            while (dr.Read())
            {

                sqlQuery = "Update EmployeeLeaveEntries set LeaveDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "' Where EmployeeLeaveEntryId=" + dr["EmployeeLeaveEntryId"];
                eTime_ExecuteNonQuery(sqlQuery);

                if (Convert.ToBoolean(dr["IsApproved"]) == true)
                {
                    double leaveDays = CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), objEmployeeLeaveEntry.ToDate, dr["LeaveStatus"].ToString());


                    string sqlQuery2 = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays + " where LeaveTypeId=" + dr["LeaveTypeId"].ToString()
                          + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;

                    eTime_ExecuteNonQuery(sqlQuery2);
                }
            }
            dr.Close();


            sqlQuery = "select * from EmployeeLeaveEntries where LeaveDate<=#" + objEmployeeLeaveEntry.LeaveDate + "# and ToDate>=#"
                + objEmployeeLeaveEntry.ToDate + "# and EmployeeId=" + objEmployeeLeaveEntry.EmployeeId + " and EmployeeLeaveEntryId<>" + objEmployeeLeaveEntry.EmployeeLeaveEntryId;

            dr = eTime_ExecuteReader(sqlQuery);
            while (dr.Read())
            {

                string ToDate = Convert.ToDateTime(dr["ToDate"]).ToString("yyyy-MM-dd");
                string IsApproved = (Convert.ToBoolean(dr["IsApproved"]) ? "1" : "0");
                string LeaveSubCategory = (dr["LeaveSubCategory"] == DBNull.Value ? "" : Convert.ToString(dr["LeaveSubCategory"]));
                sqlQuery = "Insert into EmployeeLeaveEntries(LeaveTypeId,LeaveStatus,LeaveDuration,EmployeeId,LeaveDate,ToDate,IsApproved,ApprovedBy,Remarks,LastModifiedBy,ApplicableSession,LeaveApplicationStatus,LeaveSubCategory)" +
                                "values('" + dr["LeaveTypeId"] + "','" + dr["LeaveStatus"] + "','" + dr["LeaveDuration"] + "','" + objEmployeeLeaveEntry.EmployeeId.ToString() + "',#" +
                                Convert.ToDateTime(objEmployeeLeaveEntry.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "#,#" + ToDate + "#,'" + IsApproved + "','" + dr["ApprovedBy"] + "','" + EscapeSql(objEmployeeLeaveEntry.Remarks) + "','" + objEmployeeLeaveEntry.LastModifiedBy + "','" + objEmployeeLeaveEntry.ApplicableSession + "','" + dr["LeaveApplicationStatus"].ToString() + "','" + LeaveSubCategory + "')";

                eTime_ExecuteNonQuery(sqlQuery);

                sqlQuery = "Update EmployeeLeaveEntries set ToDate='" + Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).AddDays(-1).ToString("yyyy-MM-dd")
                    + "' where EmployeeLeaveEntryId=" + dr["EmployeeLeaveEntryId"];

                if (Convert.ToBoolean(dr["IsApproved"]) == true && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) == true)
                {
                    double leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, dr["LeaveStatus"].ToString());


                    string sqlQuery2 = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays + " where LeaveTypeId=" + dr["LeaveTypeId"].ToString()
                          + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;

                    eTime_ExecuteNonQuery(sqlQuery2);
                }
                else if (Convert.ToBoolean(dr["IsApproved"]) == true && Convert.ToBoolean(objEmployeeLeaveEntry.IsApproved) == false)
                {
                    double leaveDays = CommonFunction.GetLeaveDays(objEmployeeLeaveEntry.LeaveDate, objEmployeeLeaveEntry.ToDate, dr["LeaveStatus"].ToString());


                    string sqlQuery2 = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays + " where LeaveTypeId=" + dr["LeaveTypeId"].ToString()
                          + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;

                    eTime_ExecuteNonQuery(sqlQuery2);
                }

                eTime_ExecuteNonQuery(sqlQuery);
            }
            dr.Close();
        }
        
        /// <summary>
        /// Stores a CompOff request passed as a Hashtable and keeps the balance in line with its
        /// approval. For the year of WOP_HPDate it first makes sure a balance row exists, seeded
        /// from YearlyLimit. It then takes back the LeaveStatus amount if the stored request for
        /// that day was approved, adds it if the new request is approved, and replaces the stored
        /// request with a row built from the Hashtable's remaining keys. Always returns an empty
        /// string.
        /// </summary>
        public string AssignEmployeeCompOffRequest(Hashtable objHashtable, string FilterExpression)
        {
            string sqlQuery = "";

            string year = Convert.ToDateTime(objHashtable["WOP_HPDate"]).Year.ToString();
            double leaveday = 0;

            // LeaveStatus is used directly as the number of days credited or taken back, without a
            // GetLeaveDays call.
            leaveday =Convert.ToDouble(objHashtable["LeaveStatus"]);


            AttendanceLogManagement objattmgt = new AttendanceLogManagement();
            // Attendance for the single WOP_HPDate day is refreshed before the balance work.
            objattmgt.UpdateAttendanceEntryByDate(objHashtable["EmployeeId"].ToString(), objHashtable["WOP_HPDate"].ToString());

            sqlQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + objHashtable["EmployeeId"].ToString() + " and LeaveTypeId = "
                + objHashtable["LeaveTypeId"].ToString() + " and LeaveYear=" + year;
            // A missing balance row is created from the type's YearlyLimit, so the updates below
            // have a row to change.
            int count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));
            if (count == 0)
            {

                string YearlyLimit = "";
                sqlQuery = "select YearlyLimit from LeaveTypes where LeaveTypeId=" + objHashtable["LeaveTypeId"].ToString();
                YearlyLimit = Convert.ToString(eTime_ExecuteScalar(sqlQuery));


                sqlQuery = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear)" +
                "values('" + objHashtable["EmployeeId"].ToString() + "','" + objHashtable["LeaveTypeId"].ToString() + "','" + YearlyLimit + "'," + year + ")";
                eTime_ExecuteNonQuery(sqlQuery);
            }

            sqlQuery = "Select IsApproved from EmployeeCompOffRequest where WOP_HPDate=#" + objHashtable["WOP_HPDate"].ToString() + "# and EmployeeId=" + objHashtable["EmployeeId"].ToString();
            // The stored request's approval decides the reversal; with no stored row the scalar is
            // null, Convert.ToBoolean gives false, and nothing is taken back.
            bool IsApproved = Convert.ToBoolean(eTime_ExecuteScalar(sqlQuery));

            // Reversing the old credit before applying the new one keeps a resubmitted request
            // from counting twice. Example with LeaveStatus 1: old approved and new approved gives
            // −1 then +1, net 0; old approved and new unapproved gives net −1; old unapproved and
            // new approved gives net +1.
            if (IsApproved)
            {
                sqlQuery = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + leaveday + " where LeaveTypeId=" + objHashtable["LeaveTypeId"].ToString()
                      + " and EmployeeId=" + objHashtable["EmployeeId"].ToString() + " and LeaveYear=" + year;

                eTime_ExecuteNonQuery(sqlQuery);
            }
            if (Convert.ToBoolean(objHashtable["IsApproved"]) == true)
            {
                sqlQuery = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveday + " where LeaveTypeId=" + objHashtable["LeaveTypeId"].ToString()
                      + " and EmployeeId=" + objHashtable["EmployeeId"].ToString() + " and LeaveYear=" + year;

                eTime_ExecuteNonQuery(sqlQuery);
            }

            // Deleting the old request and inserting the new one leaves one row per employee and
            // date.
            sqlQuery = "Delete from EmployeeCompOffRequest where WOP_HPDate=#" + objHashtable["WOP_HPDate"].ToString() + "# and EmployeeId=" + objHashtable["EmployeeId"].ToString();
            eTime_ExecuteNonQuery(sqlQuery);
            // These keys are removed from the caller's own Hashtable before generateInsertCommand
            // builds the insert, so the caller finds them gone after the call.
            objHashtable.Remove("LeaveStatus");
            objHashtable.Remove("LeaveDuration");
            objHashtable.Remove("LeaveTypeId");
            sqlQuery = generateInsertCommand("EmployeeCompOffRequest", objHashtable);
            eTime_ExecuteNonQuery(sqlQuery);
            return "";
        }

        /// <summary>
        /// Records a CompOff date for an employee in EmployeeCompOffBroker, deleting any row for
        /// the same employee and date first so that at most one row remains; attendance for that
        /// date is refreshed before either statement runs.
        /// </summary>
        public void InsertEmployeeCompOffBroker(string EmployeeId, string CompOffDate)
        {
            AttendanceLogManagement objattmgt = new AttendanceLogManagement();
            objattmgt.UpdateAttendanceEntryByDate(EmployeeId, CompOffDate);

            string sqlQuery = "";
            sqlQuery = "Delete * from EmployeeCompOffBroker where EmployeeId=" + EmployeeId + " and CompOffDate=#" + CompOffDate + "#";
            eTime_ExecuteNonQuery(sqlQuery);

            sqlQuery = "Insert Into EmployeeCompOffBroker(EmployeeId,CompOffDate) values(" + EmployeeId + ",#" + CompOffDate + "#)";
            eTime_ExecuteNonQuery(sqlQuery);
        }
        #region getEmployeeRemarksByEmployeeLeaveEntryId
        /// <summary>
        /// Returns the Remarks text of one entry, or an empty string when anything throws; if the
        /// scalar is null, calling ToString throws and the catch also returns an empty string.
        /// </summary>
        public string getEmployeeRemarksByEmployeeLeaveEntryId(string EmployeeLeaveEntryId)
        {
            string result = "";
            try
            {
                string sqlQuery = "SELECT Remarks FROM EmployeeLeaveEntries where EmployeeLeaveEntryId=" + EmployeeLeaveEntryId;
                result = eTime_ExecuteScalar(sqlQuery).ToString();
            }
            catch (Exception)
            {

            }
            return result;
        }
        #endregion
        /// <summary>
        /// Deletes one leave entry and, if it was approved, gives its days back to the balance row
        /// of its start year, creating that row with just the refund when none exists. Attendance
        /// for the entry's range is refreshed first. If no row has this id, nothing is refunded and
        /// the delete affects no rows. Always returns an empty string.
        /// </summary>
        public string DeleteEmployeeLeaveEntry(Int64 LeaveEntryId)
        {
            OleDbDataReader dr;

            string sqlQuery = "";
            sqlQuery = "select * from EmployeeLeaveEntries where EmployeeLeaveEntryId=" + LeaveEntryId;
            dr = eTime_ExecuteReader(sqlQuery);

            if (dr.Read())
            {
                bool IsApproved = Convert.ToBoolean(dr["IsApproved"]);
                double leavestatus = Convert.ToDouble(dr["LeaveStatus"]);
                string LeaveTypeId = dr["LeaveTypeId"].ToString();

                string LeaveDate = dr["LeaveDate"].ToString();
                string ToDate = dr["ToDate"].ToString();

                // The days are recomputed with GetLeaveDays from the stored dates and LeaveStatus,
                // the same helper the assignment paths use when charging.
                double leaveDays = CommonFunction.GetLeaveDays(LeaveDate, ToDate, leavestatus.ToString());

                AttendanceLogManagement objattmgt = new AttendanceLogManagement();
                objattmgt.UpdateAttendanceEntryDateRange(dr["EmployeeId"].ToString(), LeaveDate, ToDate);

                if (IsApproved)
                {
                    sqlQuery = "select count(*) from  EmployeesLeavesBalance  where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + dr["EmployeeId"].ToString()
                    + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;
                    object retval = eTime_ExecuteScalar(sqlQuery);
                    // A null count is treated as 0, which leads to inserting a new row.
                    if (retval == null)
                    {
                        retval = 0;
                    }

                    int count = Convert.ToInt16(retval);

                    if (count == 0)
                    {
                        // The new row's balance is the refund alone. Example: a 2-day approved
                        // entry with no row for its year creates a row holding 2.
                        sqlQuery = "Insert into EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear) values('" + dr["EmployeeId"].ToString() + "','" + LeaveTypeId + "','" + leaveDays + "','" + Convert.ToDateTime(dr["LeaveDate"]).Year + "')";
                    }
                    else
                    {
                        sqlQuery = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays + " where LeaveTypeId=" + LeaveTypeId
                     + " and EmployeeId=" + dr["EmployeeId"].ToString() + " and LeaveYear=" + Convert.ToDateTime(dr["LeaveDate"]).Year;
                    }
                    eTime_ExecuteNonQuery(sqlQuery);
                }

            }

            // The delete runs whether or not the entry was found or approved, and the reader is
            // closed only afterwards.
            sqlQuery = "Delete from EmployeeLeaveEntries where EmployeeLeaveEntryId=" + LeaveEntryId;
            eTime_ExecuteNonQuery(sqlQuery);
            dr.Close();

            return "";
        }


        /// <summary>
        /// Removes the auto-deducted entry that starts on LeaveDate for an employee and refunds its
        /// days to the row for that start year. Only the first matching row is read, and only an
        /// approved one is deleted and refunded, so an unapproved auto-deducted entry stays in
        /// place. The try/finally closes the reader even if a step throws.
        /// </summary>
        public void DeleteEmployeeLeaveEntryofAutoDeduction(string EmployeeId, string LeaveDate)
        {
            OleDbDataReader dr;

            string sqlQuery = "";
            sqlQuery = "select * from EmployeeLeaveEntries where EmployeeId=" + EmployeeId + " and LeaveDate=#" + LeaveDate + "# and IsAutoDeduct=1";
            dr = eTime_ExecuteReader(sqlQuery);

            try
            {
                if (dr.Read())
                {
                    bool IsApproved = Convert.ToBoolean(dr["IsApproved"]);
                    double leavestatus = Convert.ToDouble(dr["LeaveStatus"]);
                    string ToDate = dr["ToDate"].ToString();

                    string LeaveTypeId = dr["LeaveTypeId"].ToString();
                    // The day count uses the LeaveDate argument as given and the row's ToDate as
                    // the reader's text.
                    double leaveDays = CommonFunction.GetLeaveDays(LeaveDate, ToDate, leavestatus.ToString());

                    AttendanceLogManagement objattmgt = new AttendanceLogManagement();
                    objattmgt.UpdateAttendanceEntryDateRange(EmployeeId, LeaveDate, ToDate);

                    if (IsApproved)
                    {

                        // The delete matches on employee and start date only, without
                        // IsAutoDeduct, so any other entry of the employee starting that day is
                        // deleted as well.
                        sqlQuery = "Delete from EmployeeLeaveEntries where EmployeeId=" + EmployeeId + " and LeaveDate=#" + LeaveDate + "#";

                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays + " where LeaveTypeId=" + LeaveTypeId
                     + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Convert.ToDateTime(LeaveDate).Year;

                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                }
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// Does the same as DeleteEmployeeLeaveEntryofAutoDeduction for every auto-deducted entry
        /// of the employee that overlaps LeaveDate2 to ToDate2, found with the filter from
        /// DatewiseFilterExpressionwithFromDateAndTodate; each approved one is deleted and
        /// refunded, and unapproved ones stay.
        /// </summary>
        public void DeleteEmployeeLeaveEntryofAutoDeductionBetweenDates(string EmployeeId, string LeaveDate2, string ToDate2)
        {
            OleDbDataReader dr;

            string sqlQuery = "";
            string strDateFilter = DatewiseFilterExpressionwithFromDateAndTodate("LeaveDate", LeaveDate2, ToDate2);
            sqlQuery = "select * from EmployeeLeaveEntries where EmployeeId=" + EmployeeId + " and " + strDateFilter + " and IsAutoDeduct=1";
            dr = eTime_ExecuteReader(sqlQuery);

            try
            {
                while (dr.Read())
                {
                    bool IsApproved = Convert.ToBoolean(dr["IsApproved"]);
                    double leavestatus = Convert.ToDouble(dr["LeaveStatus"]);
                    // Dates are rewritten as yyyy-MM-dd so that the day count, the delete and the
                    // year lookup all get a fixed text form.
                    string LeaveDate = Convert.ToDateTime(dr["LeaveDate"]).ToString("yyyy-MM-dd");
                    string ToDate = Convert.ToDateTime(dr["ToDate"]).ToString("yyyy-MM-dd");

                    string LeaveTypeId = dr["LeaveTypeId"].ToString();
                    double leaveDays = CommonFunction.GetLeaveDays(LeaveDate, ToDate, leavestatus.ToString());

                    AttendanceLogManagement objattmgt = new AttendanceLogManagement();
                    objattmgt.UpdateAttendanceEntryDateRange(EmployeeId, LeaveDate, ToDate);

                    if (IsApproved)
                    {
                        sqlQuery = "Delete from EmployeeLeaveEntries where EmployeeId=" + EmployeeId + " and LeaveDate=#" + LeaveDate + "#";

                        eTime_ExecuteNonQuery(sqlQuery);

                        sqlQuery = "update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + leaveDays + " where LeaveTypeId=" + LeaveTypeId
                    + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Convert.ToDateTime(LeaveDate).Year;

                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                }
            }
            finally
            {
                dr.Close();
            }
        }

        /// <summary>
        /// Builds a WHERE fragment matching rows whose range overlaps FromDate to ToDate: the start
        /// inside it, the end inside it, or the row enclosing it, three cases that together cover
        /// every overlap. Example for a range from day 5 to day 10: day 3 to day 6 matches by its
        /// end, day 8 to day 12 by its start, and day 1 to day 20 by enclosing it, while day 1 to
        /// day 4 matches none. The end column is always named ToDate, whatever FromDateName is.
        /// </summary>
        public string DatewiseFilterExpressionwithFromDateAndTodate(string FromDateName, string FromDate, string ToDate)
        {
            string datecondition = "";
            datecondition += "  ((" + FromDateName + " >= #" + FromDate + "#  and ";
            datecondition += "" + FromDateName + " <= #" + ToDate + "#) or ";

            datecondition += " (ToDate >= #" + FromDate + "# and ";
            datecondition += " ToDate <= #" + ToDate + "# ) or ";

            datecondition += " (" + FromDateName + " <= #" + FromDate + "# and ";
            datecondition += " ToDate >= #" + ToDate + "# ))";

            return datecondition;
        }

        /// <summary>
        /// Sums GetLeaveDays over approved entries of one type that start or end in the calendar
        /// year. Each entry counts in full, so one running across a year end is counted whole in
        /// both years. year is spliced into yyyy-01-01 and yyyy-12-31, so it must be four-digit
        /// text.
        /// </summary>
        public double GetEmployeeLeaveEntryCountByYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sqlQuery = "";
            double count = 0;
            sqlQuery = "SELECT LeaveDate,ToDate,LeaveStatus FROM EmployeeLeaveEntries WHERE ((LeaveDate between #" + year
                + "-01-01# and #" + year + "-12-31#) or (ToDate between #" + year + "-01-01# and #" + year + "-12-31#) ) and EmployeeId=" + EmployeeId + " and LeaveTypeId="
                + LeaveTypeId + " and IsApproved=true";
            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);

            while (dr.Read())
            {
                count = count + CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
            }
            dr.Close();
            return count;
        }

        /// <summary>
        /// Like the yearly count above, but includes unapproved entries and looks only at the start
        /// date, so an entry counts in the year it begins.
        /// </summary>
        public double GetEmployeeAppliedLeaveCountByYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sqlQuery = "";
            double count = 0;
            sqlQuery = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + year + "-01-01# and #" + year + "-12-31# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);

            while (dr.Read())
            {
                count = count + CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
            }
            dr.Close();
            return count;
        }

        /// <summary>
        /// Counts approved entries that start between the first of January of year and today's
        /// month and day in that year. The upper bound is written as year-M-D without zero padding,
        /// and for a past year it stops at the same day of the year as today.
        /// </summary>
        public double GetEmployeeAvailedLeaveCountByYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sqlQuery = "";
            double count = 0;
            sqlQuery = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + year
                + "-01-01# and #" + year + "-" + DateTime.Now.Month.ToString() + "-"
                + DateTime.Now.Day.ToString() + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and IsApproved=true";
            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);
            while (dr.Read())
            {
                count = count + CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
            }
            dr.Close();
            return count;
        }

        /// <summary>
        /// Counts entries starting in the range whose LeaveApplicationStatus is Approved, Applied
        /// or empty, whatever IsApproved holds, so entries with any other status are left out.
        /// </summary>
        public double GetEmployeeLeaveCountByDate(string EmployeeId, string LeaveTypeId, string FromDate, string ToDate)
        {
            string sqlQuery = "";
            double count = 0;
            sqlQuery = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + FromDate + "# and #" + ToDate + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveApplicationStatus in('Approved','Applied','')";
            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);
            while (dr.Read())
            {
                count = count + CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
            }
            dr.Close();
            return count;
        }

        /// <summary>
        /// Counts approved entries of one type that start on or after LeaveDate, with no upper
        /// bound; the credit routines use it to find leave taken since a type's last credit.
        /// </summary>
        public double GetEmployeeAvailedLeaveCountFromDate(string EmployeeId, string LeaveTypeId, string LeaveDate)
        {
            string sqlQuery = "";
            double count = 0;
            sqlQuery = "SELECT  * FROM EmployeeLeaveEntries WHERE LeaveDate >=#" + LeaveDate + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and IsApproved=true";
            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);
            while (dr.Read())
            {
                count = count + CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
            }
            dr.Close();
            return count;
        }


        /// <summary>
        /// Adds up the credits recorded in EmployeeLeaveCreditHistory and in
        /// EmployeeLeaveManualEntry whose CreditedCycle falls in the range. SUM over no rows yields
        /// NULL, which arrives as DBNull and is skipped, so an empty source adds 0. Example:
        /// history 6 and manual 2 give 8.
        /// </summary>
        public double GetEmployeeYearlyCredited(string EmployeeId, string LeaveTypeId, string FromDate, string ToDate)
        {
            double yearlyCredited = 0;
            string strSql = "SELECT  sum(Credited) from EmployeeLeaveCreditHistory where  EmployeeId=" + EmployeeId
                + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle between #" + FromDate + "# and #" + ToDate + "#";

            object retval = eTime_ExecuteScalar(strSql);
            if (retval != DBNull.Value)
            {
                yearlyCredited = Convert.ToDouble(retval);
            }

            strSql = "SELECT  sum(Credited) from EmployeeLeaveManualEntry where  EmployeeId=" + EmployeeId
              + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle between #" + FromDate + "# and #" + ToDate + "#";
            object retval2 = eTime_ExecuteScalar(strSql);
            if (retval2 != DBNull.Value)
            {
                yearlyCredited += Convert.ToDouble(retval2);
            }
            return yearlyCredited;
        }

        /// <summary>
        /// Counts approved days of one type in the attendance year containing today, from day 1 of
        /// the start month to the same day one year later, for entries that start or end in that
        /// window. Example with the year starting in month 4: in month 2 the window runs from month
        /// 4 of last year to month 4 of this year, and from month 4 onward it runs from this year
        /// into next. BETWEEN includes both ends, so an entry on the boundary day falls into two
        /// consecutive windows.
        /// </summary>
        public double GetEmployeeLeaveEntryCountByFinancialYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sqlQuery = "";
            double count = 0;

            SettingsManagement objSettingsManagement = new SettingsManagement();
            DateTime AttStartDate = Convert.ToDateTime(objSettingsManagement.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn"));
            string d11 = "";
            string d22 = "";
            if (DateTime.Now.Month < AttStartDate.Month)
            {

                // d11 is text of the form year-MM-1; it is parsed to add one year and is also
                // spliced into the SQL unchanged.
                d11 = (DateTime.Now.Year - 1) + "-" + AttStartDate.ToString("MM") + "-1";
                DateTime d1 = Convert.ToDateTime(d11);
                DateTime d2 = d1.AddYears(1);
                d22 = d2.ToString("yyyy-MM-dd");

            }
            else
            {
                d11 = DateTime.Now.Year + "-" + AttStartDate.ToString("MM") + "-1";
                DateTime d1 = Convert.ToDateTime(d11);
                DateTime d2 = d1.AddYears(1);
                d22 = d2.ToString("yyyy-MM-dd");
            }

            // An entry is matched if either end falls in the window, but GetLeaveDays still counts
            // the whole entry.
            sqlQuery = "SELECT LeaveDate,ToDate,LeaveStatus FROM EmployeeLeaveEntries WHERE ((LeaveDate between #" + d11
             + "# and #" + d22 + "#) or (ToDate between #" + d11 + "# and #" + d22 + "#)) and EmployeeId=" + EmployeeId + " and LeaveTypeId="
             + LeaveTypeId + " and IsApproved=true";

            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);

            while (dr.Read())
            {
                count = count + CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
            }
            dr.Close();
            return count;
        }

        /// <summary>
        /// Returns the current LeaveBalance of the row for FromDate's year, not a sum of credits; a
        /// null scalar converts to 0, and any exception also gives 0.
        /// </summary>
        public double GetEmployeeYearlyCreditedForCurrent(string EmployeeId, string LeaveTypeId, string FromDate, string ToDate)
        {
            double yearlyCredited = 0;
            string strSql = "SELECT  LeaveBalance from EmployeesLeavesBalance where  EmployeeId=" + EmployeeId
                + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Convert.ToDateTime(FromDate).Year.ToString();

            try
            {
                yearlyCredited = Convert.ToDouble(eTime_ExecuteScalar(strSql));
            }
            catch (Exception)
            {
            }
            return yearlyCredited;
        }
        /// <summary>
        /// Counts the days of every entry of one type, approved or not, that starts in the
        /// attendance year containing today, using the same window rule as
        /// GetEmployeeLeaveEntryCountByFinancialYear.
        /// </summary>
        public double GetEmployeeAppliedLeaveCountByFinancialYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sqlQuery = "";
            double count = 0;

            SettingsManagement objSettingsManagement = new SettingsManagement();
            DateTime AttStartDate = Convert.ToDateTime(objSettingsManagement.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn"));
            string d11 = "";
            string d22 = "";
            if (DateTime.Now.Month < AttStartDate.Month)
            {

                // The month is spliced here without padding, so the start of the window reads as
                // year-4-1 for a year starting in month 4.
                d11 = (DateTime.Now.Year - 1) + "-" + AttStartDate.Month + "-1";
                DateTime d1 = Convert.ToDateTime(d11);
                DateTime d2 = d1.AddYears(1);
                d22 = d2.ToString("yyyy-MM-dd");
              
            }
            else
            {
                d11 = DateTime.Now.Year + "-" + AttStartDate.Month + "-1";
                DateTime d1 = Convert.ToDateTime(d11);
                DateTime d2 = d1.AddYears(1);
                d22 = d2.ToString("yyyy-MM-dd");
            }

            sqlQuery = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + d11
              + "# and #" + d22 + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;

            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);

            while (dr.Read())
            {
                count = count + CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
            }
            dr.Close();
            return count;
        }

        /// <summary>
        /// Approved-only form of the count above, over the same attendance-year window and matched
        /// by start date.
        /// </summary>
        public double GetEmployeeAvailedLeaveCountByFinancialYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sqlQuery = "";
            double count = 0;

            SettingsManagement objSettingsManagement = new SettingsManagement();
            DateTime AttStartDate = Convert.ToDateTime(objSettingsManagement.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn"));
            string d11 = "";
            string d22 = "";
            if (DateTime.Now.Month < AttStartDate.Month)
            {

                d11 = (DateTime.Now.Year - 1) + "-" + AttStartDate.Month + "-1";
                DateTime d1 = Convert.ToDateTime(d11);
                DateTime d2 = d1.AddYears(1);
                d22 = d2.ToString("yyyy-MM-dd");

            }
            else
            {
                d11 = DateTime.Now.Year + "-" + AttStartDate.Month + "-1";
                DateTime d1 = Convert.ToDateTime(d11);
                DateTime d2 = d1.AddYears(1);
                d22 = d2.ToString("yyyy-MM-dd");
            }

            sqlQuery = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + d11
              + "# and #" + d22 + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and IsApproved=true";

            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);

            while (dr.Read())
            {
                count = count + CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
            }
            dr.Close();
            return count;
        }


        /// <summary>
        /// Sums the credits in EmployeeLeaveCreditHistory for one type whose CreditedDate lies
        /// between the first of January of year and today's month and day in that year; negative
        /// rows written by the deduction methods lower the total.
        /// </summary>
        public double GetEmployeeLeaveCreditedByYear(string EmployeeId, string LeaveTypeId, string year)
        {
            string sqlQuery = "";
            double count = 0;
            sqlQuery = "SELECT Credited FROM EmployeeLeaveCreditHistory WHERE CreditedDate between #" + year
                + "-01-01# and #" + year + "-" + DateTime.Now.Month.ToString() + "-"
                + DateTime.Now.Day.ToString() + "# and EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId;
            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);
            while (dr.Read())
            {
                count = count + Convert.ToDouble(dr["Credited"]);
            }
            dr.Close();
            return count;
        }

        /// <summary>
        /// Loads one entry joined with its employee's name and code. The result of Read is not
        /// checked, so an id with no row throws on the first field access. Null Reason,
        /// ContactNumber and ManagerRemarks become empty strings, and LeaveStatus is rewritten as
        /// "1.00", ".75", ".50" or ".25" when it equals 1, 0.75, 0.5 or 0.25; any other value keeps
        /// the reader's text.
        /// </summary>
        public EmployeeLeaveEntry GetEmployeeLeaveEntryDetails(Int64 EmployeeLeaveEntryId)
        {

            EmployeeLeaveEntry objEmployeeLeaveEntry = new EmployeeLeaveEntry();

            string sqlQuery = "select EmployeeLeaveEntries.*,EmployeeName, EmployeeCode from EmployeeLeaveEntries INNER JOIN Employees ON EmployeeLeaveEntries.EmployeeId = Employees.EmployeeId where EmployeeLeaveEntryId=" + EmployeeLeaveEntryId;
            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);
            dr.Read();

            objEmployeeLeaveEntry.ApprovedBy = dr["ApprovedBy"].ToString();
            objEmployeeLeaveEntry.EmployeeId = Convert.ToInt32(dr["EmployeeId"].ToString());
            objEmployeeLeaveEntry.LeaveTypeId = Convert.ToInt16(dr["LeaveTypeId"].ToString());
            // IsApproved goes through Convert.ToInt16, which gives 1 for true and 0 for false; the
            // Assign methods turn it back into a boolean with Convert.ToBoolean.
            objEmployeeLeaveEntry.IsApproved = Convert.ToInt16(dr["IsApproved"]);
            objEmployeeLeaveEntry.LastModifiedBy = dr["LastModifiedBy"].ToString();
            objEmployeeLeaveEntry.LeaveDate = dr["LeaveDate"].ToString();
            objEmployeeLeaveEntry.ToDate = dr["ToDate"].ToString();
            objEmployeeLeaveEntry.LeaveStatus = dr["LeaveStatus"].ToString();
            objEmployeeLeaveEntry.LeaveTypeId = Convert.ToInt16(dr["LeaveTypeId"].ToString());
            objEmployeeLeaveEntry.Remarks = dr["Remarks"].ToString();
            objEmployeeLeaveEntry.Reason = dr["Reason"] == DBNull.Value ? "" : dr["Reason"].ToString();
            objEmployeeLeaveEntry.ContactNumber = dr["ContactNumber"] == DBNull.Value ? "" : dr["ContactNumber"].ToString();

            objEmployeeLeaveEntry.EmployeeCode = dr["EmployeeCode"].ToString();
            objEmployeeLeaveEntry.EmployeeName = dr["EmployeeName"].ToString();
            objEmployeeLeaveEntry.ApplicableSession = dr["ApplicableSession"].ToString();
            objEmployeeLeaveEntry.ManagerRemarks = dr["ManagerRemarks"] == DBNull.Value ? "" : dr["ManagerRemarks"].ToString();

            // A null IsAutoDeduct becomes 0.
            objEmployeeLeaveEntry.IsAutoDeduct = dr["IsAutoDeduct"] == DBNull.Value ? 0 : Convert.ToInt16(dr["IsAutoDeduct"]);
            dr.Close();

            if (Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus) == 1.0)
                objEmployeeLeaveEntry.LeaveStatus = "1.00";
            else if (Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus) == 0.75)
                objEmployeeLeaveEntry.LeaveStatus = ".75";
            else if (Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus) == 0.50)
                objEmployeeLeaveEntry.LeaveStatus = ".50";
            else if (Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus) == 0.25)
                objEmployeeLeaveEntry.LeaveStatus = ".25";

            return objEmployeeLeaveEntry;
        }
        //The stored entry, ready to be assigned again when an edit that deleted it could not be saved
        public EmployeeLeaveEntry GetEmployeeLeaveEntryToRestore(Int64 EmployeeLeaveEntryId)
        {
            // Prepares the loaded entry for the Assign methods. Single-item EmployeeIds and
            // EmployeeCodes lists give their loops exactly one pass with the matching message
            // code. LeaveStatus is rewritten with two decimals, so 0.5 becomes "0.50" in place of
            // the ".50" set by GetEmployeeLeaveEntryDetails, both dates become yyyy-MM-dd, and
            // LastModifiedDate is set to the current time.
            EmployeeLeaveEntry objEmployeeLeaveEntry = GetEmployeeLeaveEntryDetails(EmployeeLeaveEntryId);
            objEmployeeLeaveEntry.EmployeeCodes = new ArrayList { objEmployeeLeaveEntry.EmployeeCode };
            objEmployeeLeaveEntry.EmployeeIds = new ArrayList { objEmployeeLeaveEntry.EmployeeId.ToString() };
            objEmployeeLeaveEntry.LeaveStatus = Convert.ToDouble(objEmployeeLeaveEntry.LeaveStatus).ToString("0.00");
            objEmployeeLeaveEntry.LeaveDate = Convert.ToDateTime(objEmployeeLeaveEntry.LeaveDate).ToString("yyyy-MM-dd");
            objEmployeeLeaveEntry.ToDate = Convert.ToDateTime(objEmployeeLeaveEntry.ToDate).ToString("yyyy-MM-dd");
            objEmployeeLeaveEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
            return objEmployeeLeaveEntry;
        }


        /// <summary>
        /// Returns an employee's balance as text for one type and year, with the employee found by
        /// EmployeeCode through a join with Employees and limited to RecordStatus 1; only the first
        /// row read is used, and "0" is returned when no row matches.
        /// </summary>
        public string getemployeeLeaveBalanceByLeaveTypeId(string EmployeeCode, string LeaveTypeId, string Year)
        {
            string result = "0";
            string sqlQuery = "SELECT LeaveTypeId, LeaveBalance, EmployeeLeaveBalanceId, Employees.EmployeeId, EmployeeCode, EmployeeName FROM EmployeesLeavesBalance INNER JOIN Employees ON EmployeesLeavesBalance.EmployeeId = Employees.EmployeeId where LeaveTypeId=" + LeaveTypeId + " and EmployeeCode='" + EmployeeCode + "' and LeaveYear=" + Year + " and RecordStatus=1 ";

            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);

            if (dr.Read())
            {
                result = Convert.ToString(dr["LeaveBalance"]);
            }
            dr.Close();
            return result;
        }
        /// <summary>
        /// Numeric form keyed by EmployeeId; a missing row or a null balance gives 0.
        /// </summary>
        public double getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(string EmployeeId, string LeaveTypeId, string Year)
        {
            string sqlQuery = "SELECT LeaveBalance FROM EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;

            object o = eTime_ExecuteScalar(sqlQuery);
            if (o == null || o == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToDouble(o);
        }
        /// <summary>
        /// Returns how many balance rows exist for the employee, type and year, as a double; 0
        /// means there is no row.
        /// </summary>
        public double getemployeeLeaveCountByLeaveTypeIdEmployeeId(string EmployeeId, string LeaveTypeId, string Year)
        {
            string sqlQuery = "SELECT count(*) FROM EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;

            object o = eTime_ExecuteScalar(sqlQuery);
            if (o == null || o == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToDouble(o);
        }

        //Get Reporting Employees Applied Leave Count
        public long GetReportingEmployeesAppliedLeaveCount(string EmployeeIds, string FilterExpression)
        {
            // EmployeeIds is placed inside IN( ) exactly as given. The query counts entries still
            // Applied that start today or earlier, and a non-empty FilterExpression is appended
            // with "and", so it must be a valid condition on EmployeeLeaveEntries.
            string sqlQuery = "SELECT count(*) from EmployeeLeaveEntries where EmployeeId in(" + EmployeeIds + ") and LeaveDate<=#" + DateTime.Now.ToString("yyyy-MM-dd") + "# and LeaveApplicationStatus='Applied'";
            if (FilterExpression != "")
            {
                sqlQuery += " and " + FilterExpression;
            }

            object o = 0;
            o = eTime_ExecuteScalar(sqlQuery);
            if (o == null || o == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt64(o);
        }
        
        
    public long GetReportingEmployeesAppliedODCount(string EmployeeIds)
        {
            // Same count for EmployeeSpecialEntries, based on SpecialEntryDate and
            // ODApplicationStatus, with no extra filter.
            string sqlQuery = "SELECT count(*) from EmployeeSpecialEntries where EmployeeId in(" + EmployeeIds + ") and SpecialEntryDate<=#" + DateTime.Now.ToString("yyyy-MM-dd") + "# and ODApplicationStatus='Applied'";
           
            object o = 0;
            o = eTime_ExecuteScalar(sqlQuery);
            if (o == null || o == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt64(o);
        }

        /// <summary>
        /// Returns the LeaveLapse recorded for an employee code, type and year as text; it is "0"
        /// when there is no row or the column is null.
        /// </summary>
        public string getemployeeLeaveLapseByLeaveTypeId(string EmployeeCode, string LeaveTypeId, string Year)
        {
            string result = "0";
            string sqlQuery = "SELECT LeaveTypeId, LeaveLapse, EmployeeLeaveBalanceId, Employees.EmployeeId, EmployeeCode, EmployeeName FROM EmployeesLeavesBalance INNER JOIN Employees ON EmployeesLeavesBalance.EmployeeId = Employees.EmployeeId where LeaveTypeId=" + LeaveTypeId + " and EmployeeCode='" + EmployeeCode + "' and LeaveYear=" + Year + " and RecordStatus=1 ";

            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);

            if (dr.Read())
            {
                result = (dr["LeaveLapse"] == DBNull.Value ? "0" : Convert.ToString(dr["LeaveLapse"]));
            }
            dr.Close();
            return result;
        }

        #region "Update Methods"


        /// <summary>
        /// Sets or adds an imported balance for an employee found by code among rows with
        /// RecordStatus 1. If the year has no row, one is created and a credit-history row is
        /// written. Otherwise IsOverride replaces the balance and resets the type's credit
        /// tracking, or else the amount is added, and a history row is written either way. Finally,
        /// the manual-entry row for cycle Year-01-01 is replaced by one holding the imported
        /// amount; an unknown code changes nothing.
        /// </summary>
        public void ImportEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId, double LeaveBalance, string Year, bool IsOverride = false)
        {
            string EmployeeId = "";
            string sqlQuery = "";
            sqlQuery = "SELECT EmployeeId from Employees where EmployeeCode='" + EmployeeCode + "'  and RecordStatus=1";

            object o = eTime_ExecuteScalar(sqlQuery);

            // The type's LeaveTypeEffFrom is read before the employee check and is used only by
            // the override reset; a null result becomes DateTime.MinValue through
            // Convert.ToDateTime.
            sqlQuery = "SELECT LeaveTypeEffFrom from LeaveTypes where LeaveTypeId='" + LeaveTypeId + "'  and RecordStatus=1";

            DateTime LeaveCreditedDate = Convert.ToDateTime(eTime_ExecuteScalar(sqlQuery));
            // A null scalar means no employee with RecordStatus 1 has this code.
            if (o != null)
            {
                EmployeeId = o.ToString();
                sqlQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId="
                + LeaveTypeId + " and LeaveYear=" + Year;
                int count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));

                if (count == 0)
                {
                    sqlQuery = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)" +
                    "values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Year + ",0)";
                    eTime_ExecuteNonQuery(sqlQuery);

                    
                        // The history row uses the fixed CreditedCycle 1900-01-01 instead of a
                        // cycle in Year, with the imported amount as Credited.
                        sqlQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)" +
                                      "values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#," + LeaveBalance.ToString() + ")";
                   
                    eTime_ExecuteNonQuery(sqlQuery);
                }
                else
                {
                    // Override sets the balance to the given value, removes this type's credit
                    // history from Year-01-01 onward and all of the employee's auto-allot history
                    // for the type, and moves LeaveTypes.LastLeaveCreditedOn back to the type's
                    // effective-from date. That column belongs to the type, so the reset changes
                    // the starting point for every employee of the type who has no auto-allot
                    // history. Example: a balance of 5 with an import of 3 becomes 3 with override
                    // and 8 without.
                    if (IsOverride)
                    {
                    sqlQuery = "Update EmployeesLeavesBalance set LeaveBalance=" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + ""
                         + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;

                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + LeaveTypeId + " and CreditedDate>=#" + Year + "-01-01# and EmployeeId="+ EmployeeId;
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Delete from EmpAutoLeaveAllotHistory where LeaveTypeId=" + LeaveTypeId  + " and EmployeeId=" + EmployeeId;
                        eTime_ExecuteNonQuery(sqlQuery);
                        sqlQuery = "Update LeaveTypes set LastLeaveCreditedOn=#" + LeaveCreditedDate.ToString("yyyy-MM-dd") + "# where LeaveTypeId="+LeaveTypeId;
                        eTime_ExecuteNonQuery(sqlQuery);
                    }
                    else
                    {
                        sqlQuery = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + ""
                             + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
                    }

                    // In the override branch sqlQuery still holds the LeaveTypes update, so this
                    // call runs it a second time; in the other branch it runs the addition built
                    // just above.
                    eTime_ExecuteNonQuery(sqlQuery);
                    
                        sqlQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)" +
                                      "values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#," + LeaveBalance.ToString() + ")";
                    
                    eTime_ExecuteNonQuery(sqlQuery);
                }

                // The manual-entry row is replaced rather than added to, which keeps one imported
                // amount per employee, type and year.
                sqlQuery = "Delete from   EmployeeLeaveManualEntry  where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle='" + Year + "-01-01'";
                eTime_ExecuteNonQuery(sqlQuery);

                sqlQuery = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,Remarks)" +
                      "values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + ",'Imported From Excel')";
                eTime_ExecuteNonQuery(sqlQuery);
            }
        }


        /// <summary>
        /// Writes a carried-forward closing balance: it creates the year's row with that value, or,
        /// when the row exists, sets the value (IsOverride) or adds to it. It then replaces the
        /// manual-entry row for CreditedCycle with one remarked 'Previous Year Closing Balance'.
        /// Unlike ImportEmployeeLeaveBalance, it writes no credit-history row and resets no credit
        /// tracking, and an unknown employee code changes nothing.
        /// </summary>
        public void CarryForwardEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId,double LeaveBalance, string Year, string CreditedCycle, bool IsOverride)
        {
            string EmployeeId = "";
            string sqlQuery = "";
            sqlQuery = "SELECT EmployeeId from Employees where EmployeeCode='" + EmployeeCode + "'  and RecordStatus=1";

            object o = eTime_ExecuteScalar(sqlQuery);

            sqlQuery = "SELECT LeaveTypeEffFrom from LeaveTypes where LeaveTypeId='" + LeaveTypeId + "'  and RecordStatus=1";

            DateTime LeaveCreditedDate = Convert.ToDateTime(eTime_ExecuteScalar(sqlQuery));
            if (o != null)
            {
                EmployeeId = o.ToString();
                sqlQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId="
                + LeaveTypeId + " and LeaveYear=" + Year;
                int count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));

                if (count == 0)
                {
                    sqlQuery = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)" +
                    "values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Year + ",0)";
                    eTime_ExecuteNonQuery(sqlQuery);
                }
                else
                {
                    if (IsOverride)
                    {
                    sqlQuery = "Update EmployeesLeavesBalance set LeaveBalance=" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + ""
                         + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
                    }
                    else
                    {
                        sqlQuery = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + ""
                             + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
                    }
                    eTime_ExecuteNonQuery(sqlQuery);
                }

                sqlQuery = "Delete from   EmployeeLeaveManualEntry  where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle='" + CreditedCycle + "'";
                eTime_ExecuteNonQuery(sqlQuery);

                sqlQuery = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,Remarks)" +
                      "values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + CreditedCycle + "#," + LeaveBalance.ToString() + ",'Previous Year Closing Balance')";
                eTime_ExecuteNonQuery(sqlQuery);
            }
        }

        /// <summary>
        /// Applies one scheduled credit and records it. An override stored in OveEmpLeavesBalance
        /// for the employee, type and cycle replaces the computed amount. The amount then goes into
        /// the balance row of CreditedCycle's year, a credit-history row is added, and the
        /// employee's single EmpAutoLeaveAllotHistory row for the type is created or set to
        /// AutoAllotedOn. The credit routines read that date back as the last credit, which is what
        /// stops the same period from being credited again. Example: a computed 1.5 with an
        /// override of 2 credits 2.
        /// </summary>
        public void CreditEmployeeLeaveBalanceByEmployeeId(string EmployeeId, string LeaveTypeId, double LeaveBalance, string Year1, string AutoAllotedOn,string CreditedCycle)
        {
            string sqlQuery = "";

            sqlQuery = "select LeaveBalance from OveEmpLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and CreditedCycle='" + CreditedCycle + "'";
            // A missing override row gives a null scalar, and the amount passed in is kept.
            object o = eTime_ExecuteScalar(sqlQuery) ;
            if (o !=null)
            {

                LeaveBalance =Convert.ToDouble(o);
            }

            // The balance year comes from CreditedCycle, so a credit whose cycle falls in an
            // earlier year goes to that year's row.
            sqlQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId="
                + LeaveTypeId + " and LeaveYear=" + Convert.ToDateTime(CreditedCycle).Year;
            int count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));
            if (count == 0)
            {
                sqlQuery = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)" +
                "values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Convert.ToDateTime(CreditedCycle).Year + ",0)";
                eTime_ExecuteNonQuery(sqlQuery);
            }
            else
            {
                sqlQuery = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + ""
                     + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Convert.ToDateTime(CreditedCycle).Year;

                eTime_ExecuteNonQuery(sqlQuery);
            }

            sqlQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)" +
                                    "values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + CreditedCycle + "#," + LeaveBalance + ")";
            
            eTime_ExecuteNonQuery(sqlQuery);


            // One auto-allot history row is kept per employee and type: inserted the first time
            // and updated afterwards.
            sqlQuery = "select count(*) from EmpAutoLeaveAllotHistory where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId  + "";
            count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));
            
            if (count == 0)
            {
                sqlQuery = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)" +
                                  "values('" + EmployeeId + "','" + LeaveTypeId + "',#" + AutoAllotedOn + "#)";

                eTime_ExecuteNonQuery(sqlQuery);
            }
            else{
                sqlQuery = "Update  EmpAutoLeaveAllotHistory set AutoAllotedOn=#" + AutoAllotedOn + "# where EmployeeId=" + EmployeeId + " and LeaveTypeId="+ LeaveTypeId;

                eTime_ExecuteNonQuery(sqlQuery);
            }

        }


        /// <summary>
        /// Sets an absolute balance on the row found by employee code, type and year. sqlQuery is
        /// reused to hold the looked-up EmployeeId before it is rebuilt as the update, and no row
        /// is created when none exists.
        /// </summary>
        public void UpdateEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId, double LeaveBalance, string Year)
        {
            string sqlQuery = "";
            sqlQuery = "SELECT EmployeeId from Employees where EmployeeCode='" + EmployeeCode + "'";

            sqlQuery = eTime_ExecuteScalar(sqlQuery).ToString();

            sqlQuery = "Update EmployeesLeavesBalance set LeaveBalance=" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + ""
                 + " and EmployeeId=" + sqlQuery + " and LeaveYear=" + Year;

            eTime_ExecuteNonQuery(sqlQuery);
        }
        /// <summary>
        /// Sets every employee's balance for this type and year to the same value and clears
        /// IsLeaveCarryForwarded on all of those rows.
        /// </summary>
        public void UpdateLeaveBalanceByLeaveTypeId(string LeaveTypeId, double LeaveBalance, string Year)
        {
            string sqlQuery = "Update EmployeesLeavesBalance set LeaveBalance=" + LeaveBalance + ",IsLeaveCarryForwarded=0 where LeaveTypeId=" + LeaveTypeId + ""
                 + " and LeaveYear=" + Year;

            eTime_ExecuteNonQuery(sqlQuery);
        }

        /// <summary>
        /// For each id in the comma-separated list, sets the year's balance to LeaveBalance,
        /// creating the row if it is missing, then writes a credit-history row and a manual-entry
        /// row for cycle Year-01-01 remarked 'Edit Leave Balance'. Manual-entry rows are added
        /// rather than replaced here, so repeated edits leave several rows for the same cycle.
        /// </summary>
        public void UpdateEmployeeLeaveBalanceByEmployeeIds(string EmployeeIds, string LeaveTypeId, double LeaveBalance, string Year)
        {
            string sqlQuery = "";

            foreach (string id in EmployeeIds.Split(','))
            {
                sqlQuery = "Select Count(*) From EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + id + " and LeaveYear=" + Year;
                int count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));

                if (count > 0)
                {
                    // The IN clauses each hold a single id and type here, so the update touches
                    // one row.
                    sqlQuery = "Update EmployeesLeavesBalance set LeaveBalance=" + LeaveBalance + " where LeaveTypeId in (" + LeaveTypeId + ") and EmployeeId in (" + id + ") and LeaveYear=" + Year;
                    eTime_ExecuteNonQuery(sqlQuery);
                }
                else
                {
                    sqlQuery = "Insert Into EmployeesLeavesBalance(EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear) values(" + id + "," + LeaveTypeId + "," + LeaveBalance + "," + Year + ")";
                    eTime_ExecuteNonQuery(sqlQuery);
                }

                sqlQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)" +
                                      "values('" + id + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance + ")";
                eTime_ExecuteNonQuery(sqlQuery);


                sqlQuery = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited,Remarks)" +
                     "values('" + id + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + ",'Edit Leave Balance')";
                eTime_ExecuteNonQuery(sqlQuery);
            }
        }

        /// <summary>
        /// Lapse step for an employee code: subtracts LeaveLapse from the year's balance, stores it
        /// in LeaveLapse and sets IsLeaveCarryForwarded to 1. If no row exists, one is created
        /// instead, holding the LeaveBalance text as its balance with a lapse of 0. Example: a
        /// balance of 10 with a lapse of 3 becomes 7, with LeaveLapse 3.
        /// </summary>
        public void DeductEmployeeLeaveBalance(string EmployeeCode, string LeaveTypeId, string LeaveBalance, double LeaveLapse, string Year)
        {
            string EmployeeId = "";
            string sqlQuery = "";
            sqlQuery = "SELECT EmployeeId from Employees where EmployeeCode='" + EmployeeCode + "'";

            EmployeeId = eTime_ExecuteScalar(sqlQuery).ToString();

          sqlQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId="
              + LeaveTypeId + " and LeaveYear=" + Year;
          int count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));
          if (count == 0)
          {
              sqlQuery = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)" +
                      "values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Year + ",0)";
              eTime_ExecuteNonQuery(sqlQuery);

          }
          else
          {

              sqlQuery = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + LeaveLapse + ",LeaveLapse=" + LeaveLapse + ",IsLeaveCarryForwarded=1 where LeaveTypeId=" + LeaveTypeId + ""
                    + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
              eTime_ExecuteNonQuery(sqlQuery);
          }

          
        }


        /// <summary>
        /// Sets the year's balance to 0 and logs a history row with Credited 0, stamped with the
        /// current time as both CreditedDate and CreditedCycle; no row is created when none exists.
        /// </summary>
        public void ZeroEmployeeLeaveBalance(string EmployeeId, string LeaveTypeId, string Year)
        {
            string sqlQuery = "Update EmployeesLeavesBalance set LeaveBalance=0 where LeaveTypeId=" + LeaveTypeId + ""
                    + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
            eTime_ExecuteNonQuery(sqlQuery);

            sqlQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)" +
                                    "values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,0)";
            
            eTime_ExecuteNonQuery(sqlQuery);
        }

        /// <summary>
        /// Financial-year lapse step: the same update as DeductEmployeeLeaveBalance by code, but
        /// without creating a missing row, so with no row nothing changes except the zero history
        /// row added afterwards.
        /// </summary>
        public void DeductEmployeeLeaveBalanceForFinancialYear(string EmployeeCode, string LeaveTypeId, string LeaveBalance, double LeaveLapse, string Year)
        {
            string EmployeeId = "";
            string sqlQuery = "";
            sqlQuery = "SELECT EmployeeId from Employees where EmployeeCode='" + EmployeeCode + "'";

            EmployeeId = eTime_ExecuteScalar(sqlQuery).ToString();

            sqlQuery = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + LeaveLapse + ",LeaveLapse=" + LeaveLapse + ",IsLeaveCarryForwarded=1 where LeaveTypeId=" + LeaveTypeId + ""
                 + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
            eTime_ExecuteNonQuery(sqlQuery);


            sqlQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)" +
                                    "values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,0)";
            
            eTime_ExecuteNonQuery(sqlQuery);
        }

        /// <summary>
        /// Takes days off the year's balance for an employee id and logs the deduction as a
        /// negative credit, creating a missing row that holds minus the amount. Example: "2.5"
        /// gives a new row of −2.5, or turns an existing 6 into 3.5, and history gets Credited
        /// −2.5. The amount is spliced as text after a minus sign, so it must be a non-negative
        /// number.
        /// </summary>
        public void DeductEmployeeLeaveBalance(string EmployeeId, string LeaveTypeId, string LeaveBalance, string Year)
        {
            string sqlQuery = "";


            sqlQuery = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year;
            int count = Convert.ToInt16(eTime_ExecuteScalar(sqlQuery));
            if (count == 0)
            {

                sqlQuery = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)" +
                        "values('" + EmployeeId + "','" + LeaveTypeId + "','-" + LeaveBalance + "'," + Year + ",0)";
                eTime_ExecuteNonQuery(sqlQuery);

            }
            else
            {

                sqlQuery = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + LeaveBalance + " where LeaveTypeId="
                    + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year;
                eTime_ExecuteNonQuery(sqlQuery);
            }


            sqlQuery = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)" +
                                  "values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,-" + LeaveBalance.ToString() + ")";

            eTime_ExecuteNonQuery(sqlQuery);
        }

        /// <summary>
        /// Runs the scheduled credit for all active leave types, or only for MainLeaveTypeId when
        /// it is above 0, over every employee in the allotment view. For each type and employee it
        /// finds the last credit date and skips those not yet due, not matching the type's Gender,
        /// or with an allotment start still in the future. It then credits a yearly amount once, or
        /// one amount per due month or quarter, each through
        /// CreditEmployeeLeaveBalanceByEmployeeId. MasterSettings.IsBackgroundLeaveRunning is 1
        /// while this runs and is reset only at the end, so an exception on the way leaves it at 1.
        /// </summary>
        public void CreditEmployeeLeaveBalance(int MainLeaveTypeId = 0)
        {
            string sqlQuery = "";

            sqlQuery = "Update MasterSettings set IsBackgroundLeaveRunning=1";
            eTime_ExecuteNonQuery(sqlQuery);

            double LeaveBalance = 0;
            DateTime JoinDate;

            sqlQuery = "Select * from LeaveTypes where RecordStatus=1";

            // A positive MainLeaveTypeId narrows the run to that one active type.
            if (MainLeaveTypeId > 0)
            {
                sqlQuery = "Select * from LeaveTypes where RecordStatus=1 and LeaveTypeId=" + MainLeaveTypeId;
            }

            DataTable dtLeaveTypes = new DataTable();
            eTime_FillDataTable(sqlQuery, "", dtLeaveTypes);

            DataTable dtEmployees = new DataTable();
            // vw_LeaveAllotmentEmployees, vw_EmpAutoLeaveAllotHistory and
            // vw_LeaveAllotmentByCategory come from DatabaseGlobal and are passed as queries; all
            // three tables are loaded once and filtered in memory with DataTable.Select inside the
            // loops.
            eTime_FillDataTable(vw_LeaveAllotmentEmployees, "", dtEmployees);

            DataTable dtHistory = new DataTable();
            eTime_FillDataTable(vw_EmpAutoLeaveAllotHistory, "", dtHistory);

            DataTable dtLeaveAllment = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dtLeaveAllment);


            DataRow drEmpHistory;
            DataRow drLeaveAllment;


            foreach (DataRow dr in dtLeaveTypes.Rows)
            {
                int LeaveId = Convert.ToInt16(dr["LeaveTypeId"]);
                string AllotFrom = dr["AllotFrom"].ToString();
                string LeaveTypeEffFrom = Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("yyyy-MM-dd");
                // A null IsProrated counts as not prorated.
                bool IsProratedLeave = (dr["IsProrated"] != DBNull.Value && Convert.ToBoolean(dr["IsProrated"]));

                foreach (DataRow dr2 in dtEmployees.Rows)
                {
                    double count1 = 0;
                    bool LeaveCarry1 = false;
                    string CategoryId = dr2["CategoryId"].ToString();

                    // A category-level allotment row for this employee's category and type, when
                    // one exists, supplies YearlyLimit, EmploymentCompleted and IncreaseLeaveBy in
                    // place of the type's own columns.
                    drLeaveAllment = dtLeaveAllment.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + LeaveId).FirstOrDefault();

                    // The type's LastLeaveCreditedOn is the starting point for an employee without
                    // history. It is read from the DataTable loaded at the start, so the updates
                    // written to LeaveTypes during this run are not seen here.
                    DateTime LastCreditedDate = Convert.ToDateTime(dr["LastLeaveCreditedOn"]);

                    // Takes the latest AutoAllotedOn for this employee and type, newest first; the
                    // result is null when the employee has never been credited for the type.
                    drEmpHistory = dtHistory.Select("EmployeeId=" + dr2["EmployeeId"].ToString()
               + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString(), "AutoAllotedOn desc").FirstOrDefault();

                    DateTime JoinDate1 = DateTime.MinValue;
                    // JoinDate1 is the date allotment starts from, chosen by the type's AllotFrom:
                    // LeaveCreditFromDate (3000-01-01 when null, which keeps it in the future),
                    // DOJ or DOC; any other AllotFrom leaves DateTime.MinValue.
                    if (dr["AllotFrom"].ToString() == "LeaveDate")
                    {
                        JoinDate1 = dr2["LeaveCreditFromDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dr2["LeaveCreditFromDate"]);
                    }
                    else if (dr["AllotFrom"].ToString() == "JoiningDate")
                    {
                        JoinDate1 = Convert.ToDateTime(dr2["DOJ"]);
                    }
                    else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        JoinDate1 = Convert.ToDateTime(dr2["DOC"]);
                    }


                    DateTime LastLeaveCreditDate1 = DateTime.MinValue;
                    DateTime LastLeaveCreditDate = DateTime.MinValue;
                    // With history, the last credit is the history date, except that a year after
                    // 2990 is replaced by JoinDate1; LastLeaveCreditDate1, used by the yearly
                    // test, and LastLeaveCreditDate, stepped forward below, both take it.
                    if (drEmpHistory != null)
                    {
                        LastCreditedDate = Convert.ToDateTime(drEmpHistory["AutoAllotedOn"]);
                        if (LastCreditedDate.Year > 2990)
                        {
                            LastCreditedDate = JoinDate1;
                        }
                        LastLeaveCreditDate1 = LastCreditedDate;
                        LastLeaveCreditDate = LastCreditedDate;
                    }
                    else
                    {
                        // Without history, the approved days of this type taken since the type's
                        // last credit are counted; if there are any, LeaveCarry1 makes them come
                        // off the current year's balance after this employee's credits.
                        int LeaveAllotYear = LastCreditedDate.Year;
                        count1 = GetEmployeeAvailedLeaveCountFromDate(dr2["EmployeeId"].ToString(), LeaveId.ToString(), LastCreditedDate.ToString("yyyy-MM-dd"));

                        if (count1 > 0)
                        {
                            LeaveCarry1 = true;
                        }


                        // An allotment start earlier than the first of January of the last-credit
                        // year is moved up to the last-credit date itself.
                        if (Convert.ToDateTime(JoinDate1) < Convert.ToDateTime(LeaveAllotYear + "-01-01"))
                        {
                            JoinDate1 = LastCreditedDate;
                        }

                        // LastLeaveCreditDate1 is set one year before the allotment start.
                        // LastLeaveCreditDate is set one period before it (1 or 3 months), or, for
                        // Yearly, to 12 months before LeaveTypeEffFrom, so that stepping one
                        // period forward below lands on the first due date.
                        LastLeaveCreditDate1 = JoinDate1.AddYears(-1);
                        if (dr["AllotmentType"].ToString() == "Monthly")
                        {
                            LastLeaveCreditDate = JoinDate1.AddMonths(-1);
                        }
                        else if (dr["AllotmentType"].ToString() == "Quarterly")
                        {
                            LastLeaveCreditDate = JoinDate1.AddMonths(-3);
                        }
                        else if (dr["AllotmentType"].ToString() == "Yearly")
                        {
                            LastLeaveCreditDate = Convert.ToDateTime(dr["LeaveTypeEffFrom"]).AddMonths(-12);
                        }
                    }

                    // Dates before 1901, such as the DateTime.MinValue left when AllotmentType is
                    // none of Monthly, Quarterly or Yearly, fall back to the type's
                    // LastLeaveCreditedOn.
                    if (LastLeaveCreditDate < Convert.ToDateTime("1901-01-01"))
                    {
                        LastLeaveCreditDate = Convert.ToDateTime(dr["LastLeaveCreditedOn"]);
                    }


                    // Not yet due: the employee is skipped for this type while one period after
                    // the last credit is still after today. Example for Monthly: with the last
                    // credit on day 15 of month 3, day 10 of month 4 is skipped and day 15 of
                    // month 4 is due.
                    if (dr["AllotmentType"].ToString() == "Monthly")
                    {
                        if (LastLeaveCreditDate.Date.AddMonths(1) > DateTime.Now.Date)
                        {
                            continue;
                        }
                    }
                    if (dr["AllotmentType"].ToString() == "Quarterly")
                    {
                        if (LastLeaveCreditDate.Date.AddMonths(3) > DateTime.Now.Date)
                        {
                            continue;
                        }
                    }


                    if (dr["AllotmentType"].ToString() == "Yearly")
                    {
                        if (LastLeaveCreditDate.Date.AddMonths(12) > DateTime.Now.Date)
                        {
                            continue;
                        }
                    }



                    // JoinDate, the lower bound the monthly and quarterly loops check, defaults to
                    // DOJ and is replaced below for the LeaveDate and ConfirmationDate allotment
                    // bases.
                    JoinDate = Convert.ToDateTime(dr2["DOJ"]);
                    // A type whose Gender is not All applies only to employees whose Gender text
                    // equals it; a mismatch falls into the empty branch, so nothing is credited or
                    // deducted.
                    if (dr2["Gender"].ToString() != dr["Gender"].ToString() && dr["Gender"].ToString() != "All")
                    {
                    }
                    else
                    {


                        // A LeaveCreditFromDate or DOC still in the future skips the employee; a
                        // null LeaveCreditFromDate reads as 3000-01-01 and is therefore always
                        // skipped.
                        if (AllotFrom == "LeaveDate")
                        {
                            JoinDate = dr2["LeaveCreditFromDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dr2["LeaveCreditFromDate"]);

                            if (Convert.ToDateTime(dr2["LeaveCreditFromDate"] == DBNull.Value ? "3000-01-01" : dr2["LeaveCreditFromDate"]).Date > DateTime.Now.Date)
                            {
                                continue;
                            }
                        }
                        else if (AllotFrom == "ConfirmationDate")
                        {

                            JoinDate = Convert.ToDateTime(dr2["DOC"]);
                            if ((Convert.ToDateTime(dr2["DOC"])).Date > DateTime.Now.Date)
                            {
                                continue;
                            }
                        }



                        // Stepping one period forward turns the last credit date into the first
                        // credit date that is due.
                        if (dr["AllotmentType"].ToString() == "Monthly")
                        {
                            LastLeaveCreditDate = LastLeaveCreditDate.AddMonths(1);
                        }
                        else if (dr["AllotmentType"].ToString() == "Quarterly")
                        {
                            LastLeaveCreditDate = LastLeaveCreditDate.AddMonths(3);
                        }
                        else if (dr["AllotmentType"].ToString() == "Yearly")
                        {
                            LastLeaveCreditDate = LastLeaveCreditDate.AddMonths(12);
                        }

                        DateTime CreditDate = LastLeaveCreditDate;


                        // LeaveBalance is cleared for each employee, and each credit below sets it
                        // afresh.
                        LeaveBalance = 0;

                       
                        
                        // The yearly credit is made at most once per run, when today is on or
                        // after the allotment start and LastLeaveCreditDate1 lies in an earlier
                        // calendar year.
                        if (dr["AllotmentType"].ToString() == "Yearly" && DateTime.Now.Date >= JoinDate1.Date && LastLeaveCreditDate1.Year < DateTime.Now.Year)
                        {
                            if (drLeaveAllment == null)
                            {
                                // Without a category row, the type's YearlyLimit is the full-year
                                // amount.
                                LeaveBalance = Convert.ToDouble(dr["YearlyLimit"]);

                                double PerDayLeaveBalance;
                                PerDayLeaveBalance = LeaveBalance / 365;
                                // Proration applies only to an employee who joined in the current
                                // year with fewer than 360 days from DOJ to the thirty-first of
                                // December, on a type with IsProrated set. The amount becomes
                                // YearlyLimit / 365 times those days, rounded to 2 places.
                                // Example: a limit of 12 with 146 days left gives 12 / 365 × 146 =
                                // 4.8.
                                if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr2["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Year + "-12-31") < 360)
                                {
                                    if (Convert.ToDateTime(dr2["DOJ"]).Year == DateTime.Now.Date.Year)
                                    {
                                        if (IsProratedLeave == true)
                                        {
                                            LeaveBalance = Math.Round(PerDayLeaveBalance * CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr2["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Year + "-12-31"), 2);
                                        }
                                    }
                                }
                                // Once DOJ plus EmploymentCompleted months is on or before the
                                // credit date, IncreaseLeaveBy is added. Example: with
                                // EmploymentCompleted 24, IncreaseLeaveBy 2 and a limit of 12, an
                                // employee with two years' service gets 14.
                                if (Convert.ToDateTime(dr2["DOJ"]).AddMonths(Convert.ToInt16(dr["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(dr["IncreaseLeaveBy"]);
                                }
                            }
                            else
                            {
                                // Same computation, using the category row's columns.
                                LeaveBalance = Convert.ToDouble(drLeaveAllment["YearlyLimit"]);

                                double PerDayLeaveBalance;
                                PerDayLeaveBalance = LeaveBalance / 365;
                                if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr2["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Year + "-12-31") < 360)
                                {
                                    if (Convert.ToDateTime(dr2["DOJ"]).Year == DateTime.Now.Date.Year)
                                    {
                                        if (IsProratedLeave == true)
                                        {
                                            LeaveBalance = Math.Round(PerDayLeaveBalance * CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr2["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Year + "-12-31"), 2);
                                           
                                        }
                                    }
                                }
                                if (Convert.ToDateTime(dr2["DOJ"]).AddMonths(Convert.ToInt16(drLeaveAllment["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(drLeaveAllment["IncreaseLeaveBy"]);
                                }
                            }

                            // AutoAllotedOn is the current year with CreditDate's month and day,
                            // while CreditedCycle is CreditDate itself, whose year picks the
                            // balance row.
                            CreditEmployeeLeaveBalanceByEmployeeId(dr2["EmployeeId"].ToString(), LeaveId.ToString(), LeaveBalance, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd"),CreditDate.ToString("yyyy-MM-dd"));

                            // LeaveTypes.LastLeaveCreditedOn belongs to the type and is
                            // overwritten after each employee's credit, but the in-memory row
                            // keeps its loaded value for the rest of this run.
                            sqlQuery = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveId;
                            eTime_ExecuteNonQuery(sqlQuery);
                        }


                        // Monthly catch-up makes one credit per month from CreditDate up to today.
                        // Example: with the last credit on day 1 of month 1 and today on day 2 of
                        // month 4, months 2, 3 and 4 are credited. Months before JoinDate or
                        // before LeaveTypeEffFrom are stepped over without a credit.
                        while (dr["AllotmentType"].ToString() == "Monthly" && DateTime.Now.Date >= CreditDate)
                        {
                            if (JoinDate > CreditDate || Convert.ToDateTime(dr["LeaveTypeEffFrom"]).Date > CreditDate)
                            {
                                CreditDate = CreditDate.AddMonths(1);
                                continue;
                            }

                            // Each monthly credit is the YearlyLimit column as stored, plus
                            // IncreaseLeaveBy once the service threshold is reached; no division
                            // into months happens here.
                            if (drLeaveAllment == null)
                            {
                                LeaveBalance = Convert.ToDouble(dr["YearlyLimit"]);
                                if (Convert.ToDateTime(dr2["DOJ"]).AddMonths(Convert.ToInt16(dr["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(dr["IncreaseLeaveBy"]);

                                }
                            }
                            else
                            {
                                LeaveBalance = Convert.ToDouble(drLeaveAllment["YearlyLimit"]);
                                if (Convert.ToDateTime(dr2["DOJ"]).AddMonths(Convert.ToInt16(drLeaveAllment["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(drLeaveAllment["IncreaseLeaveBy"]);

                                }
                            }

                            // Each due month is recorded separately with its own cycle date, so
                            // the history gains one row per month credited.
                            CreditEmployeeLeaveBalanceByEmployeeId(dr2["EmployeeId"].ToString(), LeaveId.ToString(), LeaveBalance, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd"), CreditDate.ToString("yyyy-MM-dd"));

                            sqlQuery = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveId;
                            eTime_ExecuteNonQuery(sqlQuery);

                            if (dr["AllotmentType"].ToString() == "Monthly")
                            {
                                CreditDate = CreditDate.AddMonths(1);

                            }
                            else if (dr["AllotmentType"].ToString() == "Quarterly")
                            {
                                CreditDate = CreditDate.AddMonths(3);
                            }
                        }

                        // Quarterly catch-up works like the monthly loop but steps three months.
                        // The cycle passed is the current year with CreditDate's month and day, so
                        // a catch-up quarter falling in the previous year is booked to the current
                        // year's balance row.
                        while (dr["AllotmentType"].ToString() == "Quarterly" && DateTime.Now.Date >= CreditDate)
                        {
                            string EmplId = dr2["EmployeeId"].ToString();
                            string DOJ = Convert.ToDateTime(dr2["DOJ"]).ToString("yyyy-MM-dd");

                            // Only the three-month step can apply in this loop, because it runs
                            // only for Quarterly types.
                            if (JoinDate > CreditDate || Convert.ToDateTime(dr["LeaveTypeEffFrom"]).Date > CreditDate)
                            {
                                if (dr["AllotmentType"].ToString() == "Monthly")
                                {
                                    CreditDate = CreditDate.AddMonths(1);
                                }
                                else if (dr["AllotmentType"].ToString() == "Quarterly")
                                {
                                    CreditDate = CreditDate.AddMonths(3);
                                }
                                else if (dr["AllotmentType"].ToString() == "Half Yearly")
                                {
                                    CreditDate = CreditDate.AddMonths(6);
                                }
                                continue;
                            }


                            if (drLeaveAllment == null)
                            {
                                LeaveBalance = Convert.ToDouble(dr["YearlyLimit"]);
                                if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(dr["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(dr["IncreaseLeaveBy"]);

                                }
                            }
                            else
                            {
                                LeaveBalance = Convert.ToDouble(drLeaveAllment["YearlyLimit"]);
                                if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(drLeaveAllment["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(drLeaveAllment["IncreaseLeaveBy"]);

                                }
                            }


                            CreditEmployeeLeaveBalanceByEmployeeId(EmplId, LeaveId.ToString(), LeaveBalance, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd"), DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd"));

                            sqlQuery = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveId;
                            eTime_ExecuteNonQuery(sqlQuery);

                            if (dr["AllotmentType"].ToString() == "Monthly")
                            {
                                CreditDate = CreditDate.AddMonths(1);

                            }
                            else if (dr["AllotmentType"].ToString() == "Quarterly")
                            {
                                CreditDate = CreditDate.AddMonths(3);
                            }
                            else if (dr["AllotmentType"].ToString() == "Half Yearly")
                            {
                                CreditDate = CreditDate.AddMonths(6);
                            }
                        }



                        //Deduct Leave Balance for LOP
                        if (LeaveCarry1)
                        {
                            // Runs only when the employee had no history and approved leave of
                            // this type was taken since the type's last credit; those days come
                            // off the current year's row as a negative credit, after the new
                            // credits.
                            DeductEmployeeLeaveBalance(dr2["EmployeeId"].ToString(), LeaveId.ToString(), count1.ToString(), DateTime.Now.Year.ToString());
                        }

                    }
                }
            }

            dtLeaveTypes.Dispose();
            dtEmployees.Dispose();
            dtHistory.Dispose();

            sqlQuery = "Update MasterSettings set IsBackgroundLeaveRunning=0";
            eTime_ExecuteNonQuery(sqlQuery);
        }


        /// <summary>
        /// Counts the approved days of every leave type for an employee whose entries start in the
        /// range.
        /// </summary>
        public double GetEmployeeAvailedLeaveCountByDate(string EmployeeId, string FromDate, string ToDate)
        {
            string sqlQuery = "";
            double count = 0;
            sqlQuery = "SELECT * FROM EmployeeLeaveEntries WHERE LeaveDate between #" + FromDate
                + "# and #" + ToDate + "# and EmployeeId=" + EmployeeId + " and IsApproved=true";
            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);
            while (dr.Read())
            {
                count = count + CommonFunction.GetLeaveDays(dr["LeaveDate"].ToString(), dr["ToDate"].ToString(), dr["LeaveStatus"].ToString());
            }
            dr.Close();
            return count;
        }


        /// <summary>
        /// True when any entry of the employee covers LeaveDate, which is compared as a quoted
        /// literal against LeaveDate and ToDate; the reader is opened only to test HasRows.
        /// </summary>
        public bool IsEmployeeLeaveExistsBetweenDate(string EmployeeId, string LeaveDate)
        {

            string sqlQuery = "";
            sqlQuery = "SELECT * FROM EmployeeLeaveEntries WHERE '" + LeaveDate
                + "' between LeaveDate and ToDate and EmployeeId=" + EmployeeId;

            OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);

            bool IsExists = dr.HasRows;
            dr.Close();
            return IsExists;
        }

        /// <summary>
        /// Runs the scheduled credit for one employee over all active types with the same steps as
        /// CreditEmployeeLeaveBalance, with these differences: no running flag, no replacement of
        /// history dates after 2990, and LastLeaveCreditDate1 equal to the allotment start rather
        /// than a year before it. There is also no not-yet-due check for Quarterly types, proration
        /// counts days from DOJ to today without rounding and without requiring the join to be this
        /// year, and quarterly credits use the DOJ and EmployeeId arguments. Returns at once when
        /// the employee is not in the allotment view.
        /// </summary>
        public void UpdateEmployeeLeaveBalanceByEmployeeId(string EmployeeId, DateTime DOJ, DateTime DOC, string Gender)
        {
            string sqlQuery = "";

            sqlQuery = "Select * from LeaveTypes where RecordStatus=1";

            DataTable dtLeaveTypes = new DataTable();
            eTime_FillDataTable(sqlQuery, "", dtLeaveTypes);

            DataTable dtEmployees = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentEmployees, "", dtEmployees);

            if (dtEmployees.Select("EmployeeId=" + EmployeeId).Length == 0)
            {
                return;
            }

            // The employee table is cut down to this employee's rows, so the inner loop handles
            // only this employee.
            dtEmployees = dtEmployees.Select("EmployeeId=" + EmployeeId).CopyToDataTable();

            // CategoryId comes from this employee's first row and is used for every type.
            string CategoryId = dtEmployees.Select("EmployeeId=" + EmployeeId)[0]["CategoryId"].ToString();

            DataTable dtHistory = new DataTable();
            eTime_FillDataTable(vw_EmpAutoLeaveAllotHistory, "", dtHistory);

            DataTable dtLeaveAllment = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dtLeaveAllment);

            double LeaveBalance = 0;
            DateTime JoinDate;
            DataRow drEmpHistory;
            DataRow drLeaveAllment;

            foreach (DataRow dr in dtLeaveTypes.Rows)
            {
                int LeaveId = Convert.ToInt16(dr["LeaveTypeId"]);
                string AllotFrom = dr["AllotFrom"].ToString();
                string LeaveTypeEffFrom = Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("yyyy-MM-dd");
                bool IsProratedLeave = (dr["IsProrated"] != DBNull.Value && Convert.ToBoolean(dr["IsProrated"]));

                foreach (DataRow dr2 in dtEmployees.Rows)
                {
                    double count = 0;
                    bool LeaveCarry = false;
                    drLeaveAllment = dtLeaveAllment.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + LeaveId).FirstOrDefault();

                    DateTime LastCreditedDate = Convert.ToDateTime(dr["LastLeaveCreditedOn"]);
                    drEmpHistory = dtHistory.Select("EmployeeId=" + dr2["EmployeeId"].ToString()
                + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString(), "AutoAllotedOn desc").FirstOrDefault();

                    DateTime JoinDate1 = DateTime.MinValue;
                    if (dr["AllotFrom"].ToString() == "LeaveDate")
                    {
                        JoinDate1 = dr2["LeaveCreditFromDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dr2["LeaveCreditFromDate"]);
                    }
                    else if (dr["AllotFrom"].ToString() == "JoiningDate")
                    {
                        JoinDate1 = Convert.ToDateTime(dr2["DOJ"]);
                    }
                    else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        JoinDate1 = Convert.ToDateTime(dr2["DOC"]);
                    }


                    DateTime LastLeaveCreditDate1 = DateTime.MinValue;
                    DateTime LastLeaveCreditDate = DateTime.MinValue;
                    if (drEmpHistory != null)
                    {
                        LastCreditedDate = Convert.ToDateTime(drEmpHistory["AutoAllotedOn"]);
                        LastLeaveCreditDate1 = LastCreditedDate;
                        LastLeaveCreditDate = LastCreditedDate;
                    }
                    else
                    {
                        int LeaveAllotYear = LastCreditedDate.Year;
                        count = GetEmployeeAvailedLeaveCountFromDate(dr2["EmployeeId"].ToString(), LeaveId.ToString(), LastCreditedDate.ToString("yyyy-MM-dd"));

                        if (count > 0)
                        {
                            LeaveCarry = true;
                        }

                        if (Convert.ToDateTime(JoinDate1) < Convert.ToDateTime(LeaveAllotYear + "-01-01"))
                        {
                            JoinDate1 = LastCreditedDate;
                        }

                        // Here LastLeaveCreditDate1 is the allotment start itself, so the yearly
                        // credit below depends on that start lying in an earlier calendar year.
                        LastLeaveCreditDate1 = JoinDate1;
                        if (dr["AllotmentType"].ToString() == "Monthly")
                        {
                            LastLeaveCreditDate = JoinDate1.AddMonths(-1);
                        }
                        else if (dr["AllotmentType"].ToString() == "Quarterly")
                        {
                            LastLeaveCreditDate = JoinDate1.AddMonths(-3);
                        }
                        else if (dr["AllotmentType"].ToString() == "Yearly")
                        {
                            LastLeaveCreditDate = Convert.ToDateTime(dr["LeaveTypeEffFrom"]).AddMonths(-12);
                        }
                    }
                    

                    if (LastLeaveCreditDate < Convert.ToDateTime("1901-01-01"))
                    {
                        LastLeaveCreditDate = Convert.ToDateTime(dr["LastLeaveCreditedOn"]);
                    }

                    // Only Monthly and Yearly types have a not-yet-due check here; Quarterly types
                    // rely on the loop condition alone.
                    if (dr["AllotmentType"].ToString() == "Monthly")
                    {
                        if (LastLeaveCreditDate.Date.AddMonths(1) > DateTime.Now.Date)
                        {
                            continue;
                        }
                    }

                    if (dr["AllotmentType"].ToString() == "Yearly")
                    {
                        if (LastLeaveCreditDate.Date.AddMonths(12) > DateTime.Now.Date)
                        {
                            continue;
                        }
                    }

                    JoinDate = Convert.ToDateTime(dr2["DOJ"]);



                    if (dr2["Gender"].ToString() != dr["Gender"].ToString() && dr["Gender"].ToString() != "All")
                    {
                    }
                    else
                    {


                        if (AllotFrom == "LeaveDate")
                        {
                            JoinDate = dr2["LeaveCreditFromDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dr2["LeaveCreditFromDate"]);

                            if (Convert.ToDateTime(dr2["LeaveCreditFromDate"] == DBNull.Value ? "3000-01-01" : dr2["LeaveCreditFromDate"]).Date > DateTime.Now.Date)
                            {
                                continue;
                            }
                        }
                        else if (AllotFrom == "ConfirmationDate")
                        {
                            JoinDate = Convert.ToDateTime(dr2["DOC"]);
                            if ((Convert.ToDateTime(dr2["DOC"])).Date > DateTime.Now.Date)
                            {
                                continue;
                            }
                        }




                        if (dr["AllotmentType"].ToString() == "Monthly")
                        {
                            LastLeaveCreditDate = LastLeaveCreditDate.AddMonths(1);
                        }
                        else if (dr["AllotmentType"].ToString() == "Quarterly")
                        {
                            LastLeaveCreditDate = LastLeaveCreditDate.AddMonths(3);
                        }
                        else if (dr["AllotmentType"].ToString() == "Yearly")
                        {
                            LastLeaveCreditDate = LastLeaveCreditDate.AddMonths(12);
                        }

                        DateTime CreditDate = LastLeaveCreditDate;

                        LeaveBalance = 0;

                        if (dr["AllotmentType"].ToString() == "Yearly" && DateTime.Now.Date >= JoinDate1.Date && LastLeaveCreditDate1.Year < DateTime.Now.Year)
                        {
                                if (drLeaveAllment == null)
                                {
                                    LeaveBalance = Convert.ToDouble(dr["YearlyLimit"]);

                                    double PerDayLeaveBalance;
                                    PerDayLeaveBalance = LeaveBalance / 365;
                                    // Proration here counts days from DOJ to today. Example: a
                                    // limit of 12 with 73 days since joining gives 12 / 365 × 73 =
                                    // 2.4, not rounded.
                                    if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr2["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd")) < 360)
                                    {
                                        if (IsProratedLeave == true)
                                        {
                                            LeaveBalance = PerDayLeaveBalance * CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr2["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd"));
                                        }
                                    }
                                    if (Convert.ToDateTime(dr2["DOJ"]).AddMonths(Convert.ToInt16(dr["EmploymentCompleted"])).Date <= CreditDate)
                                    {
                                        LeaveBalance = LeaveBalance + Convert.ToDouble(dr["IncreaseLeaveBy"]);
                                    }
                                }
                                else
                                {
                                    LeaveBalance = Convert.ToDouble(drLeaveAllment["YearlyLimit"]);

                                    double PerDayLeaveBalance;
                                    PerDayLeaveBalance = LeaveBalance / 365;
                                    if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr2["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd")) < 360)
                                    {
                                        if (IsProratedLeave == true)
                                        {
                                            LeaveBalance = PerDayLeaveBalance * CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr2["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd"));
                                        }
                                    }
                                    if (Convert.ToDateTime(dr2["DOJ"]).AddMonths(Convert.ToInt16(drLeaveAllment["EmploymentCompleted"])).Date <= CreditDate)
                                    {
                                        LeaveBalance = LeaveBalance + Convert.ToDouble(drLeaveAllment["IncreaseLeaveBy"]);
                                    }
                                }
                                CreditEmployeeLeaveBalanceByEmployeeId(dr2["EmployeeId"].ToString(), LeaveId.ToString(), LeaveBalance, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd"), CreditDate.ToString("yyyy-MM-dd"));

                                sqlQuery = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveId;
                                eTime_ExecuteNonQuery(sqlQuery);
                        }

                        while (dr["AllotmentType"].ToString() == "Monthly" && DateTime.Now.Date >= CreditDate)
                        {
                            if (JoinDate > CreditDate || Convert.ToDateTime(dr["LeaveTypeEffFrom"]).Date > CreditDate)
                            {
                                CreditDate = CreditDate.AddMonths(1);
                                continue;
                            }

                            if (drLeaveAllment == null)
                            {
                                LeaveBalance = Convert.ToDouble(dr["YearlyLimit"]);
                                if (Convert.ToDateTime(dr2["DOJ"]).AddMonths(Convert.ToInt16(dr["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(dr["IncreaseLeaveBy"]);

                                }

                            }
                            else
                            {
                                LeaveBalance = Convert.ToDouble(drLeaveAllment["YearlyLimit"]);
                                if (Convert.ToDateTime(dr2["DOJ"]).AddMonths(Convert.ToInt16(drLeaveAllment["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(drLeaveAllment["IncreaseLeaveBy"]);

                                }
                            }

                            CreditEmployeeLeaveBalanceByEmployeeId(dr2["EmployeeId"].ToString(), LeaveId.ToString(), LeaveBalance, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd"), CreditDate.ToString("yyyy-MM-dd"));

                            sqlQuery = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveId;
                            eTime_ExecuteNonQuery(sqlQuery);

                            if (dr["AllotmentType"].ToString() == "Monthly")
                            {
                                CreditDate = CreditDate.AddMonths(1);

                            }
                            else if (dr["AllotmentType"].ToString() == "Quarterly")
                            {
                                CreditDate = CreditDate.AddMonths(3);
                            }
                        }

                        while (dr["AllotmentType"].ToString() == "Quarterly" && DateTime.Now.Date >= CreditDate)
                        {
                            if (JoinDate > CreditDate || Convert.ToDateTime(dr["LeaveTypeEffFrom"]).Date > CreditDate)
                            {
                                if (dr["AllotmentType"].ToString() == "Monthly")
                                {
                                    CreditDate = CreditDate.AddMonths(1);
                                }
                                else if (dr["AllotmentType"].ToString() == "Quarterly")
                                {
                                    CreditDate = CreditDate.AddMonths(3);
                                }
                                else if (dr["AllotmentType"].ToString() == "Half Yearly")
                                {
                                    CreditDate = CreditDate.AddMonths(6);
                                }
                                continue;
                            }


                            if (drLeaveAllment == null)
                            {
                                LeaveBalance = Convert.ToDouble(dr["YearlyLimit"]);
                                // The service threshold here uses the DOJ argument rather than the
                                // row's DOJ column.
                                if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(dr["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(dr["IncreaseLeaveBy"]);

                                }
                            }
                            else
                            {
                                LeaveBalance = Convert.ToDouble(drLeaveAllment["YearlyLimit"]);
                                if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(drLeaveAllment["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(drLeaveAllment["IncreaseLeaveBy"]);

                                }
                            }

                            // The quarterly credit is booked to the EmployeeId argument, with a
                            // cycle in the current year.
                            CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, LeaveId.ToString(), LeaveBalance, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd"), DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd"));

                            sqlQuery = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveId;
                            eTime_ExecuteNonQuery(sqlQuery);

                            if (dr["AllotmentType"].ToString() == "Monthly")
                            {
                                CreditDate = CreditDate.AddMonths(1);

                            }
                            else if (dr["AllotmentType"].ToString() == "Quarterly")
                            {
                                CreditDate = CreditDate.AddMonths(3);
                            }
                            else if (dr["AllotmentType"].ToString() == "Half Yearly")
                            {
                                CreditDate = CreditDate.AddMonths(6);
                            }
                        }

                        if(LeaveCarry){
                            DeductEmployeeLeaveBalance(dr2["EmployeeId"].ToString(), LeaveId.ToString(), count.ToString(), DateTime.Now.Year.ToString());
                        }
                    }
                }
            }

            dtLeaveTypes.Dispose();
            dtEmployees.Dispose();
            dtHistory.Dispose();
        }
        
        
        /// <summary>
        /// Single-type, single-employee form of the scheduled credit. With history, approved days
        /// of the type taken since the first of January of the current year are counted for
        /// deduction. Without history nothing is counted, both last-credit dates stay
        /// DateTime.MinValue, and the next credit is worked out from the type's
        /// LastLeaveCreditedOn. Otherwise the steps follow UpdateEmployeeLeaveBalanceByEmployeeId.
        /// </summary>
        public void UpdateEmployeeLeaveBalanceByEmployeeIdLeaveTypeId(string EmployeeId, DateTime DOJ, DateTime DOC, string Gender,int LeaveTypeId)
        {
            string sqlQuery = "";

            sqlQuery = "Select * from LeaveTypes where RecordStatus=1 and LeaveTypeId="+LeaveTypeId;

            DataTable dtLeaveTypes = new DataTable();
            eTime_FillDataTable(sqlQuery, "", dtLeaveTypes);

            DataTable dtEmployees = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentEmployees, "", dtEmployees);

            if (dtEmployees.Select("EmployeeId=" + EmployeeId).Length == 0)
            {
                return;
            }
            
            dtEmployees = dtEmployees.Select("EmployeeId=" + EmployeeId).CopyToDataTable();

            string CategoryId = dtEmployees.Select("EmployeeId=" + EmployeeId)[0]["CategoryId"].ToString();


            DataTable dtHistory = new DataTable();
            eTime_FillDataTable(vw_EmpAutoLeaveAllotHistory, "", dtHistory);


            DataTable dtLeaveAllment = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dtLeaveAllment);
            
            double LeaveBalance = 0;           
            DateTime JoinDate;
            DataRow drEmpHistory;
            DataRow drLeaveAllment;

            foreach (DataRow dr in dtLeaveTypes.Rows)
            {
                string AllotFrom = dr["AllotFrom"].ToString();
                string LeaveTypeEffFrom = Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("yyyy-MM-dd");
                bool IsProratedLeave = (dr["IsProrated"] != DBNull.Value && Convert.ToBoolean(dr["IsProrated"]));

                foreach (DataRow dr2 in dtEmployees.Rows)
                {
                    double count = 0;
                    bool LeaveCarry = false;
                    // The category row is looked up with the LeaveTypeId argument, and the types
                    // table holds only that one type.
                    drLeaveAllment = dtLeaveAllment.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + LeaveTypeId).FirstOrDefault();

                    DateTime LastCreditedDate = Convert.ToDateTime(dr["LastLeaveCreditedOn"]);
                    
                    
                    drEmpHistory = dtHistory.Select("EmployeeId=" + dr2["EmployeeId"].ToString()
                + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString(), "AutoAllotedOn desc").FirstOrDefault();

                    DateTime JoinDate1 = DateTime.MinValue;
                    
                    if (dr["AllotFrom"].ToString() == "JoiningDate")
                    {
                        JoinDate1 = Convert.ToDateTime(dr2["DOJ"]);
                    }
                    else if (dr["AllotFrom"].ToString() == "LeaveDate")
                    {
                        JoinDate1 = dr2["LeaveCreditFromDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dr2["LeaveCreditFromDate"]);
                    }
                    else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        JoinDate1 = Convert.ToDateTime(dr2["DOC"]);
                    }


                    DateTime LastLeaveCreditDate1 = DateTime.MinValue;
                    DateTime LastLeaveCreditDate = DateTime.MinValue;
                    if (drEmpHistory != null)
                    {
                        LastCreditedDate = Convert.ToDateTime(drEmpHistory["AutoAllotedOn"]);
                        LastLeaveCreditDate1 = LastCreditedDate;
                        LastLeaveCreditDate = LastCreditedDate;
                        int LeaveAllotYear = LastCreditedDate.Year;
                       
                        string EmployeeId1 = dr2["EmployeeId"].ToString();
                        string LeaveTypeId1 = LeaveTypeId.ToString();
                        // The deduction here covers approved leave since the start of the current
                        // calendar year and is set up only for employees with history, unlike the
                        // other two credit routines, which set it up only for employees without
                        // history.
                        count = GetEmployeeAvailedLeaveCountFromDate(EmployeeId1, LeaveTypeId1, DateTime.Now.Year + "-01-01");

                        if (count > 0)
                        {
                            LeaveCarry = true;
                        }
                    }

                    // Without history LastLeaveCreditDate is still DateTime.MinValue, so it falls
                    // back to the type's LastLeaveCreditedOn here.
                    if (LastLeaveCreditDate < Convert.ToDateTime("1901-01-01"))
                    {
                        LastLeaveCreditDate = Convert.ToDateTime(dr["LastLeaveCreditedOn"]);
                    }

                    if (dr["AllotmentType"].ToString() == "Monthly")
                    {
                        if (LastLeaveCreditDate.Date.AddMonths(1) > DateTime.Now.Date)
                        {
                            continue;
                        }
                    }

                    if (dr["AllotmentType"].ToString() == "Yearly")
                    {
                        if (LastLeaveCreditDate.Date.AddMonths(12) > DateTime.Now.Date)
                        {
                            continue;
                        }
                    }

                    JoinDate = Convert.ToDateTime(dr2["DOJ"]);



                    if (dr2["Gender"].ToString() != dr["Gender"].ToString() && dr["Gender"].ToString() != "All")
                    {
                    }
                    else
                    {


                        if (AllotFrom == "ConfirmationDate")
                        {
                            JoinDate = Convert.ToDateTime(dr2["DOC"]);
                            if ((Convert.ToDateTime(dr2["DOC"])).Date > DateTime.Now.Date)
                            {
                                continue;
                            }
                        }

                        if (AllotFrom == "LeaveDate")
                        {
                            JoinDate = dr2["LeaveCreditFromDate"] == DBNull.Value ? Convert.ToDateTime("3000-01-01") : Convert.ToDateTime(dr2["LeaveCreditFromDate"]);

                            if (Convert.ToDateTime(dr2["LeaveCreditFromDate"] == DBNull.Value ? "3000-01-01" : dr2["LeaveCreditFromDate"]).Date > DateTime.Now.Date)
                            {
                                continue;
                            }
                        }


                        if (dr["AllotmentType"].ToString() == "Monthly")
                        {
                            LastLeaveCreditDate = LastLeaveCreditDate.AddMonths(1);
                        }
                        else if (dr["AllotmentType"].ToString() == "Quarterly")
                        {
                            LastLeaveCreditDate = LastLeaveCreditDate.AddMonths(3);
                        }
                        else if (dr["AllotmentType"].ToString() == "Yearly")
                        {
                            LastLeaveCreditDate = LastLeaveCreditDate.AddMonths(12);
                        }

                        DateTime CreditDate = LastLeaveCreditDate;

                        LeaveBalance = 0;

                        // Without history LastLeaveCreditDate1 is DateTime.MinValue, so the year
                        // test passes and the yearly credit depends only on the allotment start
                        // having been reached.
                        if (dr["AllotmentType"].ToString() == "Yearly" && DateTime.Now.Date >= JoinDate1.Date && LastLeaveCreditDate1.Year < DateTime.Now.Year)
                        {
                                if (drLeaveAllment == null)
                                {
                                    LeaveBalance = Convert.ToDouble(dr["YearlyLimit"]);

                                    double PerDayLeaveBalance;
                                    PerDayLeaveBalance = LeaveBalance / 365;
                                    if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr2["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd")) <360)
                                    {
                                        if (IsProratedLeave == true)
                                        {
                                            LeaveBalance = PerDayLeaveBalance * CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr2["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd"));
                                        }
                                    }
                                    if (Convert.ToDateTime(dr2["DOJ"]).AddMonths(Convert.ToInt16(dr["EmploymentCompleted"])).Date <= CreditDate)
                                    {
                                        LeaveBalance = LeaveBalance + Convert.ToDouble(dr["IncreaseLeaveBy"]);
                                    }
                                }
                                else
                                {
                                    LeaveBalance = Convert.ToDouble(drLeaveAllment["YearlyLimit"]);

                                    double PerDayLeaveBalance;
                                    PerDayLeaveBalance = LeaveBalance / 365;
                                    if (CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr2["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd")) <360)
                                    {
                                        if (IsProratedLeave == true)
                                        {
                                            LeaveBalance = PerDayLeaveBalance * CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(dr2["DOJ"]).ToString("yyyy-MM-dd"), DateTime.Now.Date.ToString("yyyy-MM-dd"));
                                        }
                                    }
                                    if (Convert.ToDateTime(dr2["DOJ"]).AddMonths(Convert.ToInt16(drLeaveAllment["EmploymentCompleted"])).Date <= CreditDate)
                                    {
                                        LeaveBalance = LeaveBalance + Convert.ToDouble(drLeaveAllment["IncreaseLeaveBy"]);
                                    }
                                }

                                CreditEmployeeLeaveBalanceByEmployeeId(dr2["EmployeeId"].ToString(), LeaveTypeId.ToString(), LeaveBalance, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd"), CreditDate.ToString("yyyy-MM-dd"));

                                sqlQuery = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                                eTime_ExecuteNonQuery(sqlQuery);
                        }

                        while (dr["AllotmentType"].ToString() == "Monthly" && DateTime.Now.Date >= CreditDate)
                        {
                            if (JoinDate > CreditDate || Convert.ToDateTime(dr["LeaveTypeEffFrom"]).Date > CreditDate)
                            {
                                CreditDate = CreditDate.AddMonths(1);
                                continue;
                            }

                            if (drLeaveAllment == null)
                            {
                                LeaveBalance = Convert.ToDouble(dr["YearlyLimit"]);
                                if (Convert.ToDateTime(dr2["DOJ"]).AddMonths(Convert.ToInt16(dr["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(dr["IncreaseLeaveBy"]);

                                }

                            }
                            else
                            {
                                LeaveBalance = Convert.ToDouble(drLeaveAllment["YearlyLimit"]);
                                if (Convert.ToDateTime(dr2["DOJ"]).AddMonths(Convert.ToInt16(drLeaveAllment["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(drLeaveAllment["IncreaseLeaveBy"]);

                                }
                            }

                            CreditEmployeeLeaveBalanceByEmployeeId(dr2["EmployeeId"].ToString(), LeaveTypeId.ToString(), LeaveBalance, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd"), CreditDate.ToString("yyyy-MM-dd"));



                            sqlQuery = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                            eTime_ExecuteNonQuery(sqlQuery);

                            if (dr["AllotmentType"].ToString() == "Monthly")
                            {
                                CreditDate = CreditDate.AddMonths(1);

                            }
                            else if (dr["AllotmentType"].ToString() == "Quarterly")
                            {
                                CreditDate = CreditDate.AddMonths(3);
                            }
                        }

                        while (dr["AllotmentType"].ToString() == "Quarterly" && DateTime.Now.Date >= CreditDate)
                        {
                            if (JoinDate > CreditDate || Convert.ToDateTime(dr["LeaveTypeEffFrom"]).Date > CreditDate)
                            {
                                if (dr["AllotmentType"].ToString() == "Monthly")
                                {
                                    CreditDate = CreditDate.AddMonths(1);
                                }
                                else if (dr["AllotmentType"].ToString() == "Quarterly")
                                {
                                    CreditDate = CreditDate.AddMonths(3);
                                }
                                else if (dr["AllotmentType"].ToString() == "Half Yearly")
                                {
                                    CreditDate = CreditDate.AddMonths(6);
                                }
                                continue;
                            }


                            if (drLeaveAllment == null)
                            {
                                LeaveBalance = Convert.ToDouble(dr["YearlyLimit"]);
                                if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(dr["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(dr["IncreaseLeaveBy"]);

                                }
                            }
                            else
                            {
                                LeaveBalance = Convert.ToDouble(drLeaveAllment["YearlyLimit"]);
                                if (Convert.ToDateTime(DOJ).AddMonths(Convert.ToInt16(drLeaveAllment["EmploymentCompleted"])).Date <= CreditDate)
                                {
                                    LeaveBalance = LeaveBalance + Convert.ToDouble(drLeaveAllment["IncreaseLeaveBy"]);

                                }
                            }

                            // As in the other per-employee routine, quarterly credits go to the
                            // EmployeeId argument with a cycle in the current year.
                            CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, LeaveTypeId.ToString(), LeaveBalance, DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd"), DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd"));

                            sqlQuery = "Update LeaveTypes set LastLeaveCreditedOn=#" + DateTime.Now.Year + "-" + CreditDate.ToString("MM-dd") + "# where LeaveTypeId=" + LeaveTypeId;
                            eTime_ExecuteNonQuery(sqlQuery);

                            if (dr["AllotmentType"].ToString() == "Monthly")
                            {
                                CreditDate = CreditDate.AddMonths(1);

                            }
                            else if (dr["AllotmentType"].ToString() == "Quarterly")
                            {
                                CreditDate = CreditDate.AddMonths(3);
                            }
                            else if (dr["AllotmentType"].ToString() == "Half Yearly")
                            {
                                CreditDate = CreditDate.AddMonths(6);
                            }
                        }

                        if(LeaveCarry){
                            DeductEmployeeLeaveBalance(dr2["EmployeeId"].ToString(), LeaveTypeId.ToString(), count.ToString(), DateTime.Now.Year.ToString());
                        }
                    }
                }
            }

            dtLeaveTypes.Dispose();
            dtEmployees.Dispose();
            dtHistory.Dispose();
        }
        #endregion
        #region "OverrideLeaveBalance"
        /// <summary>
        /// Creates or updates an override amount for one employee, type and credit cycle, then
        /// shifts the balance row for the cycle's year by the difference between the new amount and
        /// what that cycle held before. An id of "0" inserts a new override, and any other id
        /// updates that row.
        /// </summary>
        public void overrideEmployeeLeaveBalance(string OveEmpLeavesBalanceId, string LeaveBalance, string CreditedCycle, string EmployeeId, string LeaveTypeId,string Remarks)
        {
            string sqlQuery = "";
            //Check Already Exists then UPDATE 
            object PreviousOverride = null;
            if (OveEmpLeavesBalanceId != "0")
            {
                // The previous override value is read before the update, so the balance can be
                // corrected by the difference.
                PreviousOverride = eTime_ExecuteScalar("select LeaveBalance from OveEmpLeavesBalance where OveEmpLeavesBalanceId=" + OveEmpLeavesBalanceId);
                sqlQuery = "Update OveEmpLeavesBalance set LeaveBalance='" + LeaveBalance + "',Remarks='"+EscapeSql(Remarks)+"' where OveEmpLeavesBalanceId=" + OveEmpLeavesBalanceId;
            }
            else
            {
                sqlQuery = "insert into OveEmpLeavesBalance(CreditedCycle,EmployeeId,LeaveTypeId,LeaveBalance,Remarks) values('" + CreditedCycle + "','" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "','" + EscapeSql(Remarks) + "')";
            }
            eTime_ExecuteNonQuery(sqlQuery);

           // Without a previous override, the old amount is what the credit history recorded for
           // that cycle, or 0 when there is none.
           sqlQuery= "select Credited from EmployeeLeaveCreditHistory where EmployeeId="+EmployeeId+" and CreditedCycle=#" +
               CreditedCycle+"# and LeaveTypeId="+LeaveTypeId;
            object o=eTime_ExecuteScalar(sqlQuery) ;
            if (o==null)
            {
                o = 0;
            }
            if (PreviousOverride != null && PreviousOverride != DBNull.Value)
            {
                o = PreviousOverride;
            }
            // Example: a cycle credited 1.5 and overridden to 2 moves the balance by −1.5 + 2 =
            // +0.5, and changing that override to 1 later moves it by −2 + 1 = −1.
            double OldLeaveBalance = Convert.ToDouble(o);

            // LeaveBalance is spliced as text after a plus sign, so it must be numeric text.
            sqlQuery = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance-" + OldLeaveBalance + "+" 
                 + LeaveBalance +  "  where EmployeeId=" + EmployeeId
                 + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Convert.ToDateTime(CreditedCycle).Year;
                 
            eTime_ExecuteNonQuery(sqlQuery);
        }
        /// <summary>
        /// Doubles every single quote so that text can sit inside a quoted SQL literal, turning
        /// it's into it''s; null stays null, and a null concatenated into the SQL text adds
        /// nothing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Removes only the override row: the balance change made by overrideEmployeeLeaveBalance
        /// stays, and later scheduled credits for that cycle no longer find an override.
        /// </summary>
        public void DeleteoverrideEmployeeLeaveBalance(string OveEmpLeavesBalanceId)
        {
            string sqlQuery = "";

            sqlQuery = "Delete from OveEmpLeavesBalance where OveEmpLeavesBalanceId=" + OveEmpLeavesBalanceId;
            eTime_ExecuteNonQuery(sqlQuery);
        }
        /// <summary>
        /// Loads one override; when no row matches, a new OverrideEmpLeaveBalance with nothing set
        /// is returned. The id column is read with Convert.ToInt16.
        /// </summary>
        public ralroNor.ClassObj.OverrideEmpLeaveBalance GetoverrideEmployeeLeaveBalance(string OveEmpLeavesBalanceId)
        {
                string sqlQuery = "";

                sqlQuery = "Select * from OveEmpLeavesBalance where OveEmpLeavesBalanceId=" + OveEmpLeavesBalanceId;
                OleDbDataReader dr = eTime_ExecuteReader(sqlQuery);
                OverrideEmpLeaveBalance ObjOverrideEmpLeaveBalance = new OverrideEmpLeaveBalance();
                if (dr.Read())
                {
                    ObjOverrideEmpLeaveBalance.OveEmpLeavesBalanceId = Convert.ToInt16(dr["OveEmpLeavesBalanceId"]);
                    ObjOverrideEmpLeaveBalance.LeaveBalance = dr["LeaveBalance"].ToString();
                    ObjOverrideEmpLeaveBalance.CreditedCycle = dr["CreditedCycle"].ToString();
                    ObjOverrideEmpLeaveBalance.EmployeeId = dr["EmployeeId"].ToString();
                    ObjOverrideEmpLeaveBalance.LeaveTypeId = dr["LeaveTypeId"].ToString();
                    ObjOverrideEmpLeaveBalance.Remarks = dr["Remarks"].ToString();
                }
                dr.Close();
                return ObjOverrideEmpLeaveBalance;
        }
       #endregion

        /// <summary>
        /// Re-applies this year's manual credits: sums Credited over the type's manual-entry rows
        /// whose CreditedCycle lies between the first of January and today. If the sum is positive,
        /// it is passed to ImportEmployeeLeaveBalance without override, which adds it to the
        /// balance, writes a history row and replaces the manual rows at cycle Year-01-01 with one
        /// row holding the sum; rows at other cycle dates in the range remain. Example: rows of 2
        /// and 3 at Year-01-01 raise the balance by 5 and leave one row of 5.
        /// </summary>
        public void UpdateManualEmployeeLeaveAssignment(string EmployeeId, string LeaveTypeId)
        {
            string year1 = DateTime.Now.Year + "-01-01";
            string year2 = DateTime.Now.ToString("yyyy-MM-dd");

            string sqlQuery = "select * from EmployeeLeaveManualEntry where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + LeaveTypeId 
                + " and CreditedCycle between #" + year1 + "# and #" + year2 + "#";

            DataTable dtEmployeeLeaveManualEntry = new DataTable();
            eTime_FillDataTable(sqlQuery, "", dtEmployeeLeaveManualEntry);

            double LeaveBalance = 0;
            string Year = "";
            foreach (DataRow dr in dtEmployeeLeaveManualEntry.Rows)
            {
                LeaveBalance += Convert.ToDouble(dr["Credited"]);
                // Year is taken from the last row read; because every row lies in the current
                // year's range, it is the current year.
                Year = Convert.ToDateTime(dr["CreditedCycle"]).Year.ToString();
               
            }

            // A total of zero or less changes nothing.
            if (LeaveBalance > 0)
            {
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                // ImportEmployeeLeaveBalance looks employees up by code among rows with
                // RecordStatus 1, so the id is first turned back into a code.
                string EmployeeCode = objEmployeeManagement.GetEmployeeCodeByEmployeeId(EmployeeId);
                ImportEmployeeLeaveBalance(EmployeeCode, LeaveTypeId, LeaveBalance, Year, false);
            }
        }

    }
}
