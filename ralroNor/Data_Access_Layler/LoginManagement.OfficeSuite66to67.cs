/*
 * Upgrades the database from the 6.6 version string to the 6.7 one, and only when MasterSettings
 * holds exactly the 6.6 string. The schema and data steps run through one OleDb transaction on the
 * shared connection, and the column types and the set of steps depend on whether DatabaseType is
 * MS Access. It splits every employee code into stored text and number parts, adds and backfills
 * new columns, and fills null ToDate values. It then stamps the new version in the table and on
 * the caller's object and commits. It returns an empty string when it succeeds or has nothing to
 * do, and the exception message after a rollback.
 */
namespace ralroNor.Data_Access_Layler
{
    #region NameSpace of Reference
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
    #endregion
    #region NameSpace added
using eTimeMate;
    #endregion
    public partial class LoginManagement:DatabaseGlobal
    {

        #region "Private"
       /// <summary>
       /// Of objMasterDetail only Version is written, so the caller sees the new version without
       /// reading it again.
       /// </summary>
       private string OfficeSuite66to67(ref ClassObj .MasterDetail objMasterDetail)
            {
                string strSQL = string.Empty;
              string  Msg  = "";
                string strVersion = "";
                strSQL = "Select Version from MasterSettings";
                // The comparison is exact and case-sensitive, so any other stored value, including
                // the 6.7 string after a run that succeeded, skips the whole block and returns "".
                strVersion = eTime_ExecuteScalar(strSQL).ToString ();
                if (strVersion.Equals("Pelvalio Smart Office Suite 6.6"))
                {
                    // Every later helper call that takes OleDbTrans joins this one unit of work,
                    // up to the Commit.
                    OleDbTransaction OleDbTrans = objOleDbConnection.BeginTransaction();
                    if (DatabaseType == "MS Access")
                    {
                        // Widens ContactNo on Access only; this statement runs before the try
                        // block.
                        strSQL = "ALTER TABLE Employees alter column ContactNo Text(200)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                    }
                    DataTable dtTable = new DataTable();
                    // The employee rows are loaded into a DataTable first, so the per-row updates
                    // below run against rows already in memory.
                    eTime_FillDataTableWithTransaction("Select EmployeeId,EmployeeCode from Employees", "", dtTable, OleDbTrans);
                    foreach (DataRow dr in dtTable.Rows)
                    {
                        string strStringcode = "";
                        // The defaults "" and "0" stay if the split helper leaves its ref
                        // arguments unchanged.
                        string strNumericCode = "0";
                        CommonFunction.BreakStringIntoStringandNumber(dr["EmployeeCode"].ToString(), ref strStringcode, ref strNumericCode);
                        // Single quotes are doubled so a part such as O'N is written as 'O''N'.
                        // EmployeeId goes in unquoted, as read from the table, and NumericCode is
                        // written as a quoted string.
                        string strSQLUpdate = "Update Employees set StringCode='" + (strStringcode ?? "").Replace("'", "''") + "',NumericCode='" + (strNumericCode ?? "").Replace("'", "''") + "' where EmployeeId=" + dr["EmployeeId"].ToString();
                        eTime_ExecuteNonQueryWithTransaction(strSQLUpdate, OleDbTrans);
                    }
                    // If a statement in this block throws, the catch rolls back the transaction
                    // and the message is returned.
                    try
                    {
                        if (DatabaseType == "MS Access")
                        {
                            strSQL = "ALTER TABLE SMSSettings Add AppStatus Text(50)";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            strSQL = "ALTER TABLE MessageLogs Add SMSLogMobileNumber Text(50)";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            // Gives existing rows an empty string in the new column rather than
                            // null.
                            strSQL = "update MessageLogs set SMSLogMobileNumber =''";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            // AppStatus starts as '0' on every existing settings row.
                            strSQL = "Update SMSSettings set AppStatus='0'";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            strSQL = "ALTER TABLE ParallelDatabaseExportDetails ADD " +
                                " RFIDNoWithIssueNoMappedField Text(50)," +
                                "RFIDIssueNoMappedField Text(50)";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            strSQL = "Update ParallelDatabaseExportDetails set " +
                                "RFIDNoWithIssueNoMappedField='',RFIDIssueNoMappedField=''";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            // Each group is one UserId and LogDate pair with more than one row.
                            // The scalar reads one group's count, so any result above zero starts
                            // the cleanup.
                            strSQL = "SELECT count(*) FROM DeviceLogs group by UserId, LogDate having count(*)>1";
                            Int64 Count = Convert.ToInt64(eTime_ExecuteScalarWithTransaction(strSQL, OleDbTrans));
                            if (Count > 0)
                            {
                                // Keeps the row with the highest DeviceLogId for each UserId and
                                // LogDate pair. The unique index created at the end needs these
                                // pairs to be distinct.
                                strSQL = "DELETE FROM DeviceLogs WHERE DeviceLogId NOT IN (SELECT MAX(DeviceLogId) FROM DeviceLogs GROUP BY UserId,LogDate)";
                                eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            }
                            // Resets the custom format to a fixed layout. Field 1 is EmployeeCode,
                            // field 2 is LogDate in dd-MM-yyyy HH:mm:ss, and field 3 is Direction,
                            // written as 'in' or 'out'. Fields 4 to 9 are 'None', and the
                            // separator is Comma.
                            strSQL = "Update CustomizeFormatSettings set " +
                                "IsEtimeTrackLiteFormat=1," +
                                "DataField1='EmployeeCode',DataField2='LogDate',DataField3='Direction',DataField4='None',DataField5='None',DataField6='None',DataField7='None',DataField8='None',DataField9='None'" +
                                ",DataField1Header='EmployeeCode',DataField2Header='LogDate',DataField3Header='Direction',DataField4Header='None',DataField5Header='None',DataField6Header='None',DataField7Header='None',DataField8Header='',DataField9Header='None'" +
                                ",DataField1Format='0',DataField2Format='dd-MM-yyyy HH:mm:ss',DataField3Format='in',DataField4Format='0',DataField5Format='0',DataField6Format='0',DataField7Format='0',DataField8Format='0',DataField9Format='0'" +
                                ",InText='in',OutText='out',FieldSeparator='Comma'";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            // An entry with no end date becomes a single-day range. A shift dated
                            // on some day with a null ToDate gets that same day as its ToDate.
                            strSQL = "Update EmployeeShift set ToDate=Shiftdate where ToDate is null";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            strSQL = "Update EmployeeSpecialEntries set ToDate=SpecialEntryDate where ToDate is null";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            strSQL = "Update EmployeeLeaveEntries set ToDate=LeaveDate where ToDate is null";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                        }
                        else
                        {
                            // The non-Access path uses varchar types. It also adds the EmpCode
                            // columns, and it neither removes duplicate DeviceLogs rows nor resets
                            // the format settings.
                            strSQL = "ALTER TABLE SMSSettings Add AppStatus varchar(50)";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            strSQL = "Update SMSSettings set AppStatus='0'";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            strSQL = "ALTER TABLE MessageLogs Add SMSLogMobileNumber varchar(50)";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            strSQL = "update MessageLogs set SMSLogMobileNumber =''";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            strSQL = "ALTER TABLE ParallelDatabaseExportDetails ADD " +
                                " RFIDNoWithIssueNoMappedField varchar(50)," +
                                "RFIDIssueNoMappedField varchar(50)";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            strSQL = "Update ParallelDatabaseExportDetails set " +
                                "RFIDNoWithIssueNoMappedField='',RFIDIssueNoMappedField=''";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);

                            strSQL = "ALTER TABLE ParallelDatabaseExportDetails ADD " +
                                " EmpCodeFieldName varchar(50)," +
                                "IsEmpCodePrefixText int ," +
                                "EmpCodePrefixLength int," +
                                " EmpCodePrefixText varchar(1)";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            // The new prefix columns start with the flag off (0), a length of 1
                            // and empty text.
                            strSQL = "Update ParallelDatabaseExportDetails set " +
                                "EmpCodeFieldName=''" +
                                ",IsEmpCodePrefixText=0" +
                                ",EmpCodePrefixLength=1" +
                                ", EmpCodePrefixText=''";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            strSQL = "Update EmployeeShift set ToDate=Shiftdate where ToDate is null";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            strSQL = "Update EmployeeSpecialEntries set ToDate=SpecialEntryDate where ToDate is null";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                            strSQL = "Update EmployeeLeaveEntries set ToDate=LeaveDate where ToDate is null";
                            eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                        }
                        // The version is written last inside the transaction. A rolled-back run
                        // therefore leaves the 6.6 string in place, and the next call tries the
                        // upgrade again.
                        strSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.7'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, OleDbTrans);
                        // The caller's object is updated before the Commit.
                        objMasterDetail.Version = "Pelvalio Smart Office Suite 6.7";
                        OleDbTrans.Commit();
                        if (DatabaseType == "MS Access")
                        {
                            // This runs on Access only, after the Commit, through the helper that
                            // takes no transaction.
                            strSQL = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON DeviceLogs (UserId ASC, LogDate ASC)";
                            eTime_ExecuteNonQuery(strSQL);
                        }
                    }
                    catch (Exception Exp)
                    {
                        // Undoes the statements made through the transaction. The caller can tell
                        // a failure from a success by the non-empty message.
                        OleDbTrans.Rollback();
                        Msg = Exp.Message;
                        return Msg;
                    }
                }
                // Reached when the stored version did not match, or when the upgrade finished
                // without an exception.
                return "";
            }

        #endregion

       
    }
}
