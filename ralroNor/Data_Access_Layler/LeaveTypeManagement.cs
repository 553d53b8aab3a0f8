/*
 * Reads and writes leave-type records by building OleDb SQL strings and running them through the
 * helpers inherited from eTimeMate.DatabaseGlobal. The add/edit methods first call
 * UpdateAttendanceEntryForMasterChanges and then validateLeaveType, which checks required fields
 * and that the name and code are unique among active rows. An edit stores a text snapshot of the
 * submitted values in LeaveTypeHistory, updates LeaveTypes and resets LastLeaveCreditedOn. The
 * leave-cycle variants also clear derived allotment, balance and credit rows for the affected
 * years and hand each matching manual entry to EmployeeLeaveEntryManagement. Deletion is soft
 * (RecordStatus=0), and the readers map an active LeaveTypes row onto ClassObj.LeaveType, filling
 * defaults for nulls.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Collections;
using System.Web.UI.WebControls;
using eTimeMate;
using System.Collections.Generic;
using System.Text;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Holds no state of its own, so every method works directly against the database through the
    /// inherited eTime_* helpers.
    /// </summary>
    public class LeaveTypeManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// This method is used to Add OR Edit the LeaveTypes
        /// </summary>
        public string AddorEditLeaveType(Hashtable objHashtable, string FilterExpression)
        {
            // The attendance refresh runs before validation, so it still happens when validation
            // fails and the method only returns an error message.
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            // Validation must run while "LeaveTypeId" is still in the hashtable, because the
            // duplicate queries in validateLeaveType use it to exclude the row being edited; an
            // empty string means the input passed.
            string ErrMsg = validateLeaveType(objHashtable);
            string sqlCommand = "";
            String lvTypeId = "";
            if (ErrMsg == "")
            {
                // The id is captured as text here because the key is removed from the hashtable
                // before the update, but the follow-up LastLeaveCreditedOn update still needs it.
                lvTypeId = objHashtable["LeaveTypeId"].ToString();
                String AllotmentType = objHashtable["AllotmentType"].ToString();
                // "LeaveTypeEffFromUpdated" is a helper value, not a LeaveTypes column, so it is
                // read and then removed before the hashtable is passed on with the column values.
                DateTime LeaveTypeEffFromUpdated = Convert.ToDateTime(objHashtable["LeaveTypeEffFromUpdated"]);
                objHashtable.Remove("LeaveTypeEffFromUpdated");
                // The new LastLeaveCreditedOn is exactly the updated effective-from date, stored
                // date-only by the later "yyyy-MM-dd" formatting.
                DateTime newLastLeaveCreditedDate = LeaveTypeEffFromUpdated;
                // A positive id selects the edit path; zero or a negative id falls through to the
                // insert path. A non-numeric id makes Convert.ToInt32 throw.
                if (Convert.ToInt32(objHashtable["LeaveTypeId"]) > 0)
                {
                    // The snapshot is built from objHashtable, so it records the values being
                    // submitted in this call, one "Name -value" line per field.
                    StringBuilder OldLeaveDetails=new StringBuilder();
                    OldLeaveDetails.AppendLine("LeaveTypeName -" + objHashtable["LeaveTypeName"].ToString());
                    OldLeaveDetails.AppendLine("LeaveTypeCode -" + objHashtable["LeaveTypeCode"].ToString());
                    OldLeaveDetails.AppendLine("CarryForwardLimit -" + objHashtable["CarryForwardLimit"].ToString());
                    OldLeaveDetails.AppendLine("YearlyLimit -" + objHashtable["YearlyLimit"].ToString());
                    OldLeaveDetails.AppendLine("AllotOnMonthDay -" + objHashtable["AllotOnMonthDay"].ToString());
                    OldLeaveDetails.AppendLine("AllotmentType -" + objHashtable["AllotmentType"].ToString());
                    OldLeaveDetails.AppendLine("AllotFrom -" + objHashtable["AllotFrom"].ToString());
                    OldLeaveDetails.AppendLine("IncreaseLeaveBy -" + objHashtable["IncreaseLeaveBy"].ToString());
                    OldLeaveDetails.AppendLine("EmploymentCompleted -" + objHashtable["EmploymentCompleted"].ToString());
                    OldLeaveDetails.AppendLine("AvailFrom -" + objHashtable["AvailFrom"].ToString());
                    OldLeaveDetails.AppendLine("AvailAfterDaysEmployment -" + objHashtable["AvailAfterDaysEmployment"].ToString());
                    OldLeaveDetails.AppendLine("LeaveTypeEffFrom -" + objHashtable["LeaveTypeEffFrom"].ToString());
                    // Single quotes in the snapshot are doubled so it stays a valid quoted string,
                    // and the timestamp is wrapped in # because Access SQL delimits date literals
                    // that way.
                    sqlCommand = "Insert into LeaveTypeHistory(LeaveTypeId,LeaveTypeDetails,UpdatedOn) values(" + objHashtable["LeaveTypeId"].ToString() + ",'" + OldLeaveDetails.ToString().Replace("'", "''") + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#)";
                    eTime_ExecuteNonQuery(sqlCommand);
                    // The key is removed so it is not among the columns passed to
                    // generateUpdateCommand; the row to change is chosen by the caller's
                    // FilterExpression.
                    objHashtable.Remove("LeaveTypeId");
                    sqlCommand = generateUpdateCommand("LeaveTypes", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(sqlCommand);                    
                    // LastLeaveCreditedOn is set in a separate statement after the generic update,
                    // because on this path it is not one of the hashtable entries.
                    sqlCommand = "Update LeaveTypes set LastLeaveCreditedOn=#" + newLastLeaveCreditedDate.ToString("yyyy-MM-dd") + "# where LeaveTypeId=" + lvTypeId + "";
                    eTime_ExecuteNonQuery(sqlCommand);
                    
                    return "LeaveType Updated Successfully.";
                }

                // On insert, LastLeaveCreditedOn is added to the hashtable as a "yyyy-MM-dd"
                // string so it is written in the same INSERT as the other columns.
                objHashtable.Remove("LeaveTypeId");
                objHashtable.Add("LastLeaveCreditedOn", newLastLeaveCreditedDate.ToString("yyyy-MM-dd"));

                sqlCommand = generateInsertCommand("LeaveTypes", objHashtable);
                eTime_ExecuteNonQuery(sqlCommand);
                
                // The new id is read back by LeaveTypeCode after the insert, with the code's
                // quotes doubled the same way as in validation.
                sqlCommand = "Select LeaveTypeId from LeaveTypes where LeaveTypeCode='" + objHashtable["LeaveTypeCode"].ToString().Replace("'", "''") + "'";
                lvTypeId = eTime_ExecuteScalar(sqlCommand).ToString();
                return "LeaveType Added Successfully.";
            }
            else
            {
                return ErrMsg;
            }
        }


        /// <summary>
        /// Follows AddorEditLeaveType step for step, but on edit it also rebuilds derived leave
        /// data from the effective year up to the current year, and its snapshot includes
        /// AllotAfterDaysEmployment.
        /// </summary>
        public string AddorEditLeaveTypeForLeaveCycle(Hashtable objHashtable, string FilterExpression)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string ErrMsg = validateLeaveType(objHashtable);
            string sqlCommand = "";
            String lvTypeId = "";
            if (ErrMsg == "")
            {
                lvTypeId = objHashtable["LeaveTypeId"].ToString();
                String hlpAllotmentType = objHashtable["AllotmentType"].ToString();
                DateTime LeaveTypeEffFromUpdated = Convert.ToDateTime(objHashtable["LeaveTypeEffFromUpdated"]);
                objHashtable.Remove("LeaveTypeEffFromUpdated");
                DateTime newLastLeaveCreditedDate = LeaveTypeEffFromUpdated;
                if (Convert.ToInt32(objHashtable["LeaveTypeId"]) > 0)
                {
                    StringBuilder OldLeaveDetails = new StringBuilder();
                    OldLeaveDetails.AppendLine("LeaveTypeName -" + objHashtable["LeaveTypeName"].ToString());
                    OldLeaveDetails.AppendLine("LeaveTypeCode -" + objHashtable["LeaveTypeCode"].ToString());
                    OldLeaveDetails.AppendLine("CarryForwardLimit -" + objHashtable["CarryForwardLimit"].ToString());
                    OldLeaveDetails.AppendLine("YearlyLimit -" + objHashtable["YearlyLimit"].ToString());
                    OldLeaveDetails.AppendLine("AllotOnMonthDay -" + objHashtable["AllotOnMonthDay"].ToString());
                    OldLeaveDetails.AppendLine("AllotmentType -" + objHashtable["AllotmentType"].ToString());
                    OldLeaveDetails.AppendLine("AllotFrom -" + objHashtable["AllotFrom"].ToString());
                    OldLeaveDetails.AppendLine("AllotAfterDaysEmployment -" + objHashtable["AllotAfterDaysEmployment"].ToString());
                    OldLeaveDetails.AppendLine("IncreaseLeaveBy -" + objHashtable["IncreaseLeaveBy"].ToString());
                    OldLeaveDetails.AppendLine("EmploymentCompleted -" + objHashtable["EmploymentCompleted"].ToString());
                    OldLeaveDetails.AppendLine("AvailFrom -" + objHashtable["AvailFrom"].ToString());
                    OldLeaveDetails.AppendLine("AvailAfterDaysEmployment -" + objHashtable["AvailAfterDaysEmployment"].ToString());
                    OldLeaveDetails.AppendLine("LeaveTypeEffFrom -" + objHashtable["LeaveTypeEffFrom"].ToString());
                    sqlCommand = "Insert into LeaveTypeHistory(LeaveTypeId,LeaveTypeDetails,UpdatedOn) values(" + objHashtable["LeaveTypeId"].ToString() + ",'" + OldLeaveDetails.ToString().Replace("'", "''") + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#)";
                    eTime_ExecuteNonQuery(sqlCommand);
                    objHashtable.Remove("LeaveTypeId");


                    // Auto-allotment history for this leave type is removed for every year, not
                    // just the years handled by the loop below.
                    sqlCommand = "Delete from EmpAutoLeaveAllotHistory where LeaveTypeId=" + lvTypeId + "";
                    eTime_ExecuteNonQuery(sqlCommand);
                    // Runs once per calendar year from the effective year to the current year;
                    // when the effective year is two years back there are three iterations, and
                    // when it is later than the current year the body never runs.
                    for (int i = newLastLeaveCreditedDate.Year; i <= DateTime.Now.Year; i++)
                    {
                        // Balance rows are deleted one leave year at a time, matching the loop
                        // variable exactly.
                        sqlCommand = "Delete from EmployeesLeavesBalance where LeaveTypeId=" + lvTypeId + " and LeaveYear=" + i + "";
                        eTime_ExecuteNonQuery(sqlCommand);
                        // This delete uses CreditedDate on or after January 1 of year i, so the
                        // first iteration already removes every later credit and the later
                        // iterations find fewer or no rows.
                        sqlCommand = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + lvTypeId + " and CreditedDate>=#" + i + "-01-01#";
                        eTime_ExecuteNonQuery(sqlCommand);

                        // Manual entries are matched by CreditedCycle text of the form "i-01-01",
                        // the same form UpdateEmployeeLeaveBalance writes, and they are not
                        // deleted here.
                        sqlCommand = "Select * from EmployeeLeaveManualEntry where LeaveTypeId=" + lvTypeId + " and CreditedCycle='" + i + "-01-01'";
                        DataTable dtManualEmpLeave = new DataTable();
                        eTime_FillDataTable(sqlCommand, "", dtManualEmpLeave);
                        // Each manual row found is handed to UpdateManualEmployeeLeaveAssignment
                        // with its employee and leave type, after that year's balance and credit
                        // deletes have run; a new manager object is made for every row.
                        foreach (DataRow drEmployeeentrys in dtManualEmpLeave.Rows)
                        {
                            EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
                            objEmployeeLeaveEntryManagement.UpdateManualEmployeeLeaveAssignment(drEmployeeentrys["EmployeeId"].ToString(), drEmployeeentrys["LeaveTypeId"].ToString());
                        }
                        
                    }

                    // The LeaveTypes row itself is updated only after the derived data has been
                    // cleared, and the key was already removed from the hashtable.
                    sqlCommand = generateUpdateCommand("LeaveTypes", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(sqlCommand);
                    
                    // As in AddorEditLeaveType, LastLeaveCreditedOn is reset separately to the
                    // updated effective-from date.
                    sqlCommand = "Update LeaveTypes set LastLeaveCreditedOn=#" + newLastLeaveCreditedDate.ToString("yyyy-MM-dd") + "# where LeaveTypeId=" + lvTypeId + "";
                    eTime_ExecuteNonQuery(sqlCommand);                    
                    return "LeaveType Updated Successfully.";
                }
                
                objHashtable.Remove("LeaveTypeId");
                objHashtable.Add("LastLeaveCreditedOn", newLastLeaveCreditedDate.ToString("yyyy-MM-dd"));
                
                sqlCommand = generateInsertCommand("LeaveTypes", objHashtable);
                eTime_ExecuteNonQuery(sqlCommand);

                sqlCommand = "Select LeaveTypeId from LeaveTypes where LeaveTypeCode='" + objHashtable["LeaveTypeCode"].ToString().Replace("'", "''") + "'";
                lvTypeId = eTime_ExecuteScalar(sqlCommand).ToString();
                return "LeaveType Added Successfully.";
            }
            else
            {
                return ErrMsg;
            }
        }

        /// <summary>
        /// Cleans only the current year's derived data for one leave type; it does no validation,
        /// no history snapshot and no update of the LeaveTypes row.
        /// </summary>
        public void AddorEditLeaveTypeForLeaveCycleForRestrictedHoliday(string LeaveTypeId)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string sqlCommand = "";
            String lvTypeId = LeaveTypeId;
            sqlCommand = "Delete from EmpAutoLeaveAllotHistory where LeaveTypeId=" + lvTypeId + "";
            eTime_ExecuteNonQuery(sqlCommand);
            // Start and end are both the current year, so the loop body runs exactly once.
            for (int i = DateTime.Now.Year; i <= DateTime.Now.Year; i++)
            {
                sqlCommand = "Delete from EmployeesLeavesBalance where LeaveTypeId=" + lvTypeId + " and LeaveYear=" + i + "";
                eTime_ExecuteNonQuery(sqlCommand);
                sqlCommand = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + lvTypeId + " and CreditedDate>=#" + i + "-01-01#";
                eTime_ExecuteNonQuery(sqlCommand);

                // Manual entries for the current cycle are passed on one by one after the deletes,
                // the same way as in AddorEditLeaveTypeForLeaveCycle.
                sqlCommand = "Select * from EmployeeLeaveManualEntry where LeaveTypeId=" + lvTypeId + " and CreditedCycle='" + i + "-01-01'";
                DataTable dtManualEmpLeave = new DataTable();
                eTime_FillDataTable(sqlCommand, "", dtManualEmpLeave);
                foreach (DataRow drEmployeeentrys in dtManualEmpLeave.Rows)
                {
                    EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
                    objEmployeeLeaveEntryManagement.UpdateManualEmployeeLeaveAssignment(drEmployeeentrys["EmployeeId"].ToString(), drEmployeeentrys["LeaveTypeId"].ToString());
                }

            }
        }
        /// <summary>
        /// Credits LeaveBalance to one employee for one leave type and year: it creates the balance
        /// row when none exists and otherwise adds to it, and in both cases logs a credit-history
        /// row and a manual-entry row.
        /// </summary>
        private void UpdateEmployeeLeaveBalance(string EmployeeId, string LeaveTypeId, string Year, string LeaveBalance)
        {
            string sqlCommand = "select count(*) from EmployeesLeavesBalance where EmployeeId = " + EmployeeId + " and LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + Year;
            // The count decides between insert and increment; Convert.ToInt16 limits it to Int16
            // range.
            Int16 RecCount = Convert.ToInt16(eTime_ExecuteScalar(sqlCommand));

            if (RecCount == 0)
            {
                // A new balance row starts with the credited amount and LeaveLapse 0.
                sqlCommand = "Insert into   EmployeesLeavesBalance (EmployeeId,LeaveTypeId,LeaveBalance,LeaveYear,LeaveLapse)values('" + EmployeeId + "','" + LeaveTypeId + "','" + LeaveBalance + "'," + Year + ",0)";
                eTime_ExecuteNonQuery(sqlCommand);

                // Credit history stores a timestamp and a fixed CreditedCycle of 1900-01-01, while
                // the manual entry below stores the "Year-01-01" cycle the leave-cycle methods
                // search for.
                sqlCommand = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#," + LeaveBalance.ToString() + ")";
                eTime_ExecuteNonQuery(sqlCommand);

                sqlCommand = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + ")";
                eTime_ExecuteNonQuery(sqlCommand);
            }
            else
            {
                // LeaveBalance is concatenated unquoted into the arithmetic, so it must be numeric
                // text; a value of "-1.5" lowers the balance by 1.5.
                sqlCommand = "Update EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + LeaveBalance + " where LeaveTypeId=" + LeaveTypeId + " and EmployeeId=" + EmployeeId + " and LeaveYear=" + Year + "";
                eTime_ExecuteNonQuery(sqlCommand);

                sqlCommand = "Insert into   EmployeeLeaveCreditHistory (EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#1900-01-01#," + LeaveBalance.ToString() + ")";
                eTime_ExecuteNonQuery(sqlCommand);

                sqlCommand = "Insert into   EmployeeLeaveManualEntry(EmployeeId,LeaveTypeId,CreditedDate,CreditedCycle,Credited)values('" + EmployeeId + "','" + LeaveTypeId + "',#" + DateTime.Now.ToString("yyyy-MM-dd") + "#,#" + Year + "-01-01#," + LeaveBalance.ToString() + ")";
                eTime_ExecuteNonQuery(sqlCommand);
            }
        }

        /// <summary>
        /// Adds the difference to every balance row of the leave type, across all employees and all
        /// years; for example a difference of "-2" turns a balance of 10 into 8. The text must be
        /// numeric because it is inserted unquoted.
        /// </summary>
        public void AdjustYearlyLimit(string YearlyLimitDiff, string LeaveTypeId)
        {
            string sqlCommand = "Update   EmployeesLeavesBalance set LeaveBalance=LeaveBalance+" + YearlyLimitDiff + " where LeaveTypeId=" + LeaveTypeId;
            eTime_ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// This method is  used to GetLeaveSubCategories
        /// </summary>
        public string GetLeaveSubCategories(string LeaveTypeId)
        {

            // Returns the column as text through ToString on the scalar result.
            string sqlCommand = "select LeaveSubCategories from LeaveTypes where LeaveTypeId=" + LeaveTypeId;
            object result = eTime_ExecuteScalar(sqlCommand);
            return result.ToString();
        }

        /// <summary>
        /// This method is used to validate LeaveType
        /// </summary>
        public string validateLeaveType(Hashtable objHashtable)
        {
            // Required fields are checked in this order and the first empty one returns its
            // message; a key missing from the hashtable gives null from the indexer, so ToString
            // throws.
            if (objHashtable["LeaveTypeName"].ToString().Trim() == "")
            {
                return "Please enter the LeaveType Name.";
            }            
            else if (objHashtable["LeaveTypeCode"].ToString().Trim() == "")
            {
                return "Please enter the LeaveType Code.";
            }
            else if (objHashtable["CarryForwardLimit"].ToString().Trim() == "")
            {
                return "Please enter the CarryForwardLimit.";
            }
            else if (objHashtable["YearlyLimit"].ToString().Trim() == "")
            {
                return "Please enter the YearlyLimit.";
            }
            // Name uniqueness is checked only among active rows and excludes the row with the same
            // id, so an edit may keep its own name while another active type may not share it.
            string sqlCommand = "SELECT Count(*) from LeaveTypes where LeaveTypeName='" + objHashtable["LeaveTypeName"].ToString().Replace("'", "''") + "' and LeaveTypeId<>" +
                        objHashtable["LeaveTypeId"] + " and RecordStatus=1";
            int objOleDbDataReader = Convert.ToInt32(eTime_ExecuteScalar(sqlCommand));

            if (objOleDbDataReader > 0)
            {
                return "Leave Type Name is already exists";
            }
            // The same rule is applied to LeaveTypeCode, with its single quotes doubled as well.
            sqlCommand = "SELECT Count(*) from LeaveTypes where LeaveTypeCode='" + objHashtable["LeaveTypeCode"].ToString().Replace("'", "''") + "' and LeaveTypeId<>" +
                        objHashtable["LeaveTypeId"] + " and RecordStatus=1";
            objOleDbDataReader = Convert.ToInt32(eTime_ExecuteScalar(sqlCommand));

            if (objOleDbDataReader > 0)
            {
                return "Leave Type Code is already exists";
            }
            // An empty string means the input is valid; the add/edit methods compare against "" to
            // decide whether to continue.
            return "";
        }

        /// <summary>
        /// This method is used to DeleteLeaveType
        /// </summary>
        public string DeleteLeaveType(int LeaveTypeId)
        {
            // Deletion first refreshes attendance, then refuses if any leave entry or category
            // deduction setting uses the type, and otherwise marks the row deleted.
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string sqlCommand = "SELECT Count(*) from EmployeeLeaveEntries where LeaveTypeId=" + LeaveTypeId.ToString();
            // The soft delete prefixes the name with "Del_" (Access uses + for string
            // concatenation) and sets RecordStatus to 0, so every reader here that filters on
            // RecordStatus=1 stops returning it.
            string sqlCommand2 = "Update LeaveTypes set LeaveTypeName='Del_'+LeaveTypeName, RecordStatus=0 where LeaveTypeId=" + LeaveTypeId.ToString();
            // Checks the twelve category columns that can point at a leave type: three slots each
            // for continuous-late, continuous-early, late-by and early-by deductions.
            string sqlCommand1 = "SELECT Count(*) from Categories where (DeductContiLateLeaveType1=" + LeaveTypeId.ToString() + " or DeductContiLateLeaveType2=" + LeaveTypeId.ToString() + " or " +
            "DeductContiLateLeaveType3=" + LeaveTypeId.ToString() + " or DeductContiEarlyLeaveType1=" + LeaveTypeId.ToString() + " or DeductContiEarlyLeaveType2=" + LeaveTypeId.ToString() + " or " +
            "DeductContiEarlyLeaveType3=" + LeaveTypeId.ToString() + " or DeductLateByLeaveType1=" + LeaveTypeId.ToString() + " or DeductLateByLeaveType2=" + LeaveTypeId.ToString() + " or " +
            "DeductLateByLeaveType3=" + LeaveTypeId.ToString() + " or DeductEarlyByLeaveType1=" + LeaveTypeId.ToString() + " or DeductEarlyByLeaveType2=" + LeaveTypeId.ToString() + " or " +
            "DeductEarlyByLeaveType3=" + LeaveTypeId.ToString() + ")";
            // Leave entries are checked before category references, so when both exist only the
            // leave-entry message is returned.
            int iEmpLeaveEntry = Convert.ToInt32(eTime_ExecuteScalar(sqlCommand));
            if (iEmpLeaveEntry > 0)
            {
                return "Employee leave entry exists for this LeaveType, You can not delete";
            }
            int iCategory = Convert.ToInt32(eTime_ExecuteScalar(sqlCommand1));
            if (iCategory > 0)
            {
                return "This LeaveType is exists in Category Details, You can not delete";
            }
            else
            {
                eTime_ExecuteNonQuery(sqlCommand2);
                return "Leave Type Deleted Successfully.";
            }
        }

        /// <summary>
        /// This method is used to get LeaveType details
        /// </summary>
        public ClassObj.LeaveType GetLeaveTypeDetails(int LeaveTypeId)
        {
            // When no active row matches, the LeaveType object is returned as constructed, with
            // none of the fields below set.
            ClassObj.LeaveType objLeaveType = new ClassObj.LeaveType();
            string sqlCommand = "select * from LeaveTypes where LeaveTypeId=" + LeaveTypeId.ToString() + "  and RecordStatus=1";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(sqlCommand);

            if (objOleDbDataReader.Read())
            {
                objLeaveType.LeaveTypeId = Convert.ToInt32(objOleDbDataReader["LeaveTypeId"]);
                objLeaveType.Description = objOleDbDataReader["Description"].ToString();
                objLeaveType.Gender = objOleDbDataReader["Gender"].ToString();
                objLeaveType.LeaveTypeCode = objOleDbDataReader["LeaveTypeCode"].ToString();
                objLeaveType.LeaveTypeName = objOleDbDataReader["LeaveTypeName"].ToString();
                objLeaveType.YearlyLimit = objOleDbDataReader["YearlyLimit"].ToString();
                // CarryForwardLimit and IsAllowNegativeBalance have no DBNull check, so a null in
                // either makes Convert throw.
                objLeaveType.CarryForwardLimit = Convert.ToInt32(objOleDbDataReader["CarryForwardLimit"]);
                objLeaveType.IsAllowNegativeBalance = Convert.ToInt32(objOleDbDataReader["IsAllowNegativeBalance"]);
                // Null allotment columns fall back to "0" for AllotFrom and AvailFrom, 0 for the
                // day counts, "1" for AllotOnMonthDay and "Yearly" for AllotmentType.
                objLeaveType.AllotFrom = objOleDbDataReader["AllotFrom"] == DBNull.Value ? "0" : objOleDbDataReader["AllotFrom"].ToString();
                objLeaveType.AvailFrom = objOleDbDataReader["AvailFrom"] == DBNull.Value ? "0" : objOleDbDataReader["AvailFrom"].ToString();
                objLeaveType.AllotAfterDaysEmployment = objOleDbDataReader["AllotAfterDaysEmployment"] == DBNull.Value ? 0 : Convert.ToInt32(objOleDbDataReader["AllotAfterDaysEmployment"]);
                objLeaveType.EmploymentCompleted = objOleDbDataReader["EmploymentCompleted"] == DBNull.Value ? 0 : Convert.ToInt32(objOleDbDataReader["EmploymentCompleted"]);
                objLeaveType.AvailAfterDaysEmployment = objOleDbDataReader["AvailAfterDaysEmployment"] == DBNull.Value ? 0 : Convert.ToInt32(objOleDbDataReader["AvailAfterDaysEmployment"]);

                objLeaveType.IncreaseLeaveBy = objOleDbDataReader["IncreaseLeaveBy"] == DBNull.Value ? 0 : Convert.ToDouble(objOleDbDataReader["IncreaseLeaveBy"]);
                objLeaveType.MaxTakePerMonth = objOleDbDataReader["MaxTakePerMonth"] == DBNull.Value ? 0 : Convert.ToDouble(objOleDbDataReader["MaxTakePerMonth"]);
                objLeaveType.AllotOnMonthDay = objOleDbDataReader["AllotOnMonthDay"] == DBNull.Value ? "1" : objOleDbDataReader["AllotOnMonthDay"].ToString();
                
                objLeaveType.AllotmentType = objOleDbDataReader["AllotmentType"] == DBNull.Value ? "Yearly" : objOleDbDataReader["AllotmentType"].ToString();
                objLeaveType.LeaveEncashmentMinBalance = objOleDbDataReader["LeaveEncashmentMinBalance"] == DBNull.Value ? 0 : Convert.ToDouble(objOleDbDataReader["LeaveEncashmentMinBalance"]);
                objLeaveType.IsLeaveEncashment = objOleDbDataReader["IsLeaveEncashment"] ==DBNull.Value ? (UInt16)0 : Convert.ToUInt16(objOleDbDataReader["IsLeaveEncashment"]);
                objLeaveType.IsLossOfPay = objOleDbDataReader["IsLossOfPay"] ==DBNull.Value ? (UInt16)0 : Convert.ToUInt16(objOleDbDataReader["IsLossOfPay"]);
                objLeaveType.IsProrated = objOleDbDataReader["IsProrated"] ==DBNull.Value ? (UInt16)0 : Convert.ToUInt16(objOleDbDataReader["IsProrated"]);

                // Any failure converting LastLeaveCreditedOn, null included, falls back to January
                // 1 of the current year.
                try
                {
                    objLeaveType.LastLeaveCreditedOn = Convert.ToDateTime(objOleDbDataReader["LastLeaveCreditedOn"]);
                }
                catch (Exception err)
                {
                    objLeaveType.LastLeaveCreditedOn = Convert.ToDateTime(DateTime.Now.Year + "-01-01");
                }
                // A blank or unreadable LeaveTypeEffFrom likewise becomes the string "yyyy-01-01"
                // for the current year.
                try
                {
                    objLeaveType.LeaveTypeEffFrom = objOleDbDataReader["LeaveTypeEffFrom"].ToString();
                    if (objLeaveType.LeaveTypeEffFrom.Trim() == "") objLeaveType.LeaveTypeEffFrom = DateTime.Now.Year + "-01-01";
                }
                catch (Exception err)
                {
                    objLeaveType.LeaveTypeEffFrom = DateTime.Now.Year + "-01-01";
                }
            }
            // The reader is closed whether or not a row was read.
            objOleDbDataReader.Close();
            return objLeaveType;
        }
        /// <summary>
        /// Same mapping as GetLeaveTypeDetails but looked up by code; it leaves out MaxTakePerMonth
        /// and IsProrated, reads IsLossOfPay without a null check, and returns LeaveTypeEffFrom as
        /// stored, with no default.
        /// </summary>
        public ClassObj.LeaveType GetLeaveTypeDetailsByLeaveTypecode(string LeaveTypeCode)
        {
            ClassObj.LeaveType objLeaveType = new ClassObj.LeaveType();
            // A null code is treated as an empty string before its quotes are doubled.
            string sqlCommand = "select * from LeaveTypes where LeaveTypeCode='" + (LeaveTypeCode ?? "").Replace("'", "''") + "' and RecordStatus=1";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(sqlCommand);

            if (objOleDbDataReader.Read())
            {
                objLeaveType.LeaveTypeId = Convert.ToInt32(objOleDbDataReader["LeaveTypeId"]);
                objLeaveType.Description = objOleDbDataReader["Description"].ToString();
                objLeaveType.Gender = objOleDbDataReader["Gender"].ToString();
                objLeaveType.LeaveTypeCode = objOleDbDataReader["LeaveTypeCode"].ToString();
                objLeaveType.LeaveTypeName = objOleDbDataReader["LeaveTypeName"].ToString();
                objLeaveType.YearlyLimit = objOleDbDataReader["YearlyLimit"].ToString();
                objLeaveType.CarryForwardLimit = Convert.ToInt32(objOleDbDataReader["CarryForwardLimit"]);
                objLeaveType.IsAllowNegativeBalance = Convert.ToInt32(objOleDbDataReader["IsAllowNegativeBalance"]);
                objLeaveType.AllotFrom = objOleDbDataReader["AllotFrom"] == DBNull.Value ? "0" : objOleDbDataReader["AllotFrom"].ToString();
                objLeaveType.AvailFrom = objOleDbDataReader["AvailFrom"] == DBNull.Value ? "0" : objOleDbDataReader["AvailFrom"].ToString();
                objLeaveType.AllotAfterDaysEmployment = objOleDbDataReader["AllotAfterDaysEmployment"] == DBNull.Value ? 0 : Convert.ToInt32(objOleDbDataReader["AllotAfterDaysEmployment"]);
                objLeaveType.EmploymentCompleted = objOleDbDataReader["EmploymentCompleted"] == DBNull.Value ? 0 : Convert.ToInt32(objOleDbDataReader["EmploymentCompleted"]);
                objLeaveType.AvailAfterDaysEmployment = objOleDbDataReader["AvailAfterDaysEmployment"] == DBNull.Value ? 0 : Convert.ToInt32(objOleDbDataReader["AvailAfterDaysEmployment"]);

                objLeaveType.IncreaseLeaveBy = objOleDbDataReader["IncreaseLeaveBy"] == DBNull.Value ? 0 : Convert.ToDouble(objOleDbDataReader["IncreaseLeaveBy"]);
                objLeaveType.AllotOnMonthDay = objOleDbDataReader["AllotOnMonthDay"] == DBNull.Value ? "1" : objOleDbDataReader["AllotOnMonthDay"].ToString();

                objLeaveType.AllotmentType = objOleDbDataReader["AllotmentType"] == DBNull.Value ? "Yearly" : objOleDbDataReader["AllotmentType"].ToString();
                objLeaveType.LeaveEncashmentMinBalance = objOleDbDataReader["LeaveEncashmentMinBalance"] == DBNull.Value ? 0 : Convert.ToDouble(objOleDbDataReader["LeaveEncashmentMinBalance"]);
                objLeaveType.IsLeaveEncashment = objOleDbDataReader["IsLeaveEncashment"] == DBNull.Value ? (UInt16)0 : Convert.ToUInt16(objOleDbDataReader["IsLeaveEncashment"]);
                objLeaveType.IsLossOfPay = Convert.ToInt32(objOleDbDataReader["IsLossOfPay"]);


                // Here a null LastLeaveCreditedOn is checked directly instead of caught, with the
                // same January 1 fallback.
                objLeaveType.LastLeaveCreditedOn = objOleDbDataReader["LastLeaveCreditedOn"] == DBNull.Value ? Convert.ToDateTime(DateTime.Now.Year + "-01-01") : Convert.ToDateTime(objOleDbDataReader["LastLeaveCreditedOn"]);
                objLeaveType.LeaveTypeEffFrom= objOleDbDataReader["LeaveTypeEffFrom"].ToString();
               
            }
            objOleDbDataReader.Close();
            return objLeaveType;
        }

        /// <summary>
        /// This method is used to IsAnyLeaveAllotFromLeaveDay
        /// </summary>
        public bool IsAnyLeaveAllotFromLeaveDay()
        {
            // Counts rows with AllotFrom "LeaveDate" without a RecordStatus filter, so
            // soft-deleted types are counted too.
            string sqlCommand = "Select count(*) from LeaveTypes where AllotFrom='LeaveDate'";
            object count = eTime_ExecuteScalar(sqlCommand);
            if (Convert.ToInt16(count) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the id of the active type with this code, or an empty string when none matches.
        /// </summary>
        public string GetLeaveTypeIdByLeaveTypeCode(string LeaveTypeCode)
        {
            string sqlCommand = "select * from LeaveTypes where LeaveTypeCode='" + (LeaveTypeCode ?? "").Replace("'", "''") + "' and RecordStatus=1";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(sqlCommand);
            string lvTypeId = "";
            if (objOleDbDataReader.Read())
            {
                lvTypeId=objOleDbDataReader["LeaveTypeId"].ToString();
            }
            objOleDbDataReader.Close();

            return lvTypeId;
        }
        /// <summary>
        /// Returns only the ids of active leave types; LeaveTypeCode is selected but not added.
        /// </summary>
        public List<string> GetLeaveTypes()
        {
            List<string> objLeaveTypes=new List<string>();
           string  sqlCommand = string.Empty;
                sqlCommand = "select LeaveTypeId,LeaveTypeCode from LeaveTypes where RecordStatus=1";
            
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(sqlCommand);

            while (objOleDbDataReader.Read())
            {
                objLeaveTypes.Add(objOleDbDataReader["LeaveTypeId"].ToString());
            }
            objOleDbDataReader.Close();

            return objLeaveTypes;
        }

        public List<string> GetLeaveTypeswithLeaveTypecodes()
        {
            List<string> objLeaveTypes = new List<string>();
            string sqlCommand = string.Empty;
            sqlCommand = "select LeaveTypeId,LeaveTypeCode from LeaveTypes where RecordStatus=1";
            
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(sqlCommand);

            while (objOleDbDataReader.Read())
            {
                // Each entry is "id$code", so callers split on "$" to recover both parts.
                objLeaveTypes.Add(objOleDbDataReader["LeaveTypeId"].ToString()+"$"+ objOleDbDataReader["LeaveTypeCode"].ToString());
            }
            objOleDbDataReader.Close();

            return objLeaveTypes;
        }
        
        /// <summary>
        /// Replaces the per-category allotment settings of one leave type: it clears this type's
        /// auto-allot history for all years, its balances and credits for the current year and all
        /// its category rows, then inserts one row per list item. An empty list leaves the type
        /// with no category rows.
        /// </summary>
        public void UpdateLeaveAllotmentByCateGory(List<LeaveType> objLeaveTypeList, string LeaveTypeId)
        {
            string sqlCommand = "Delete from EmpAutoLeaveAllotHistory where LeaveTypeId=" + LeaveTypeId;
            eTime_ExecuteNonQuery(sqlCommand);

            sqlCommand = "Delete from EmployeesLeavesBalance where LeaveTypeId=" + LeaveTypeId + " and LeaveYear=" + DateTime.Now.Year + "";
            eTime_ExecuteNonQuery(sqlCommand);

            sqlCommand = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + LeaveTypeId + " and CreditedDate>=#" + DateTime.Now.Year + "-01-01#";
            eTime_ExecuteNonQuery(sqlCommand);

            sqlCommand = "Delete from LeaveAllotmentByCategoryId where LeaveTypeId=" + LeaveTypeId;
            eTime_ExecuteNonQuery(sqlCommand);

            foreach (LeaveType objLeaveType in objLeaveTypeList)
            {
                // All values are concatenated unquoted, so each must render as numeric text;
                // YearlyLimit is held as a string on LeaveType and is written the same way.
                sqlCommand = "Insert into LeaveAllotmentByCategoryId(CategoryId,LeaveTypeId,IsLeaveEncashment,LeaveEncashmentMinBalance,IsLossOfPay,IncreaseLeaveBy,EmploymentCompleted,YearlyLimit,CarryForwardLimit)values(" + 
                objLeaveType.CategoryId + "," + LeaveTypeId + "," + objLeaveType.IsLeaveEncashment + "," +
                        objLeaveType.LeaveEncashmentMinBalance + "," + objLeaveType.IsLossOfPay + "," + 
                        objLeaveType.IncreaseLeaveBy + "," + objLeaveType.EmploymentCompleted + "," + objLeaveType.YearlyLimit + "," + objLeaveType.CarryForwardLimit + ")";
                eTime_ExecuteNonQuery(sqlCommand);
            }
        }

    }
}
