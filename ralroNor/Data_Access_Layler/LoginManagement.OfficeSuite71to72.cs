/*
 * Upgrades the database schema from release 7.1 to 7.2, but only when the version string stored in
 * MasterSettings matches the 7.1 value exactly. Inside one transaction on the shared connection,
 * it adds the same set of columns, using the DDL dialect chosen by DatabaseType. It then writes
 * the 7.2 version both to MasterSettings and to the caller's MasterDetail, and commits. If any
 * step fails, the transaction is rolled back and the exception message is returned. An empty
 * string means either the upgrade succeeded or there was nothing to do.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using eTimeMate;
using ralroNor.ClassObj;
using System.Windows;
using System.Net.Mail;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        #region Office_Suite_7_1_To_7_2
        /// <summary>
        /// The result is an error message, or "" when there was no error. objMasterDetail is only
        /// touched on the upgrade path, where its Version is set just before Commit.
        /// </summary>
        private string OfficeSuite71to72(ref MasterDetail objMasterDetail)
        {
            string strSql = string.Empty;
            string version = "";
            strSql = "Select Version from MasterSettings";
            // The comparison is exact and case-sensitive. Any other stored value, including one
            // already at 7.2, skips all the work and returns "". This is what stops the columns
            // from being added a second time.
            version = eTime_ExecuteScalar(strSql).ToString();
            if (version.Equals("Pelvalio Smart Office Suite 7.1"))
            {
                // Every statement below is passed this transaction. OleDb refuses to run a command
                // on a connection that has a pending transaction unless the command carries that
                // transaction.
                OleDbTransaction objOleDbTransaction = eTimeMate.DatabaseGlobal.objOleDbConnection.BeginTransaction();
                try
                {
                    // DatabaseType must equal "MS Access" or "SQL Server" exactly. Every other
                    // value falls to the last branch, which uses Oracle syntax: uppercase names, a
                    // parenthesized ADD, and VARCHAR2 and NUMBER(10,0) types.
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // The Access sub-category columns are Text(100), while the other two
                        // dialects use 500 characters. Data moved between backends can therefore
                        // be truncated here.
                        strSql = "ALTER TABLE LeaveTypes Add  LeaveSubCategories Text(100)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE EmployeeLeaveEntries Add  LeaveSubCategory Text(100)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE MasterSettings Add  IsSingleAttTable Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE Categories Add  IsMarkWOAHOAforLDur Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);
                        
                        strSql = "ALTER TABLE Categories Add  IsUseHHmmss Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE Employees Add  CTakeUnlimitedLe Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE EmployeesAudit Add  CTakeUnlimitedLe Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        // This single statement adds two columns, separated by a comma. Each
                        // dialect branch does the same for CCMailId and IsIncludeManagerInCC.
                        strSql = "ALTER TABLE MasterSettings Add  CCMailId Text(50),IsIncludeManagerInCC Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);
                    }
                    else if (DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        strSql = "ALTER TABLE LeaveTypes Add  LeaveSubCategories varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE EmployeeLeaveEntries Add  LeaveSubCategory varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE MasterSettings Add  IsSingleAttTable int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE Categories Add  IsMarkWOAHOAforLDur int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);
                        
                        strSql = "ALTER TABLE Categories Add  IsUseHHmmss int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE Employees Add  CTakeUnlimitedLe int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE EmployeesAudit Add  CTakeUnlimitedLe int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE MasterSettings Add  CCMailId varchar(50),IsIncludeManagerInCC int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);
                    }
                    else
                    {
                        strSql = "ALTER TABLE LEAVETYPES ADD  (LEAVESUBCATEGORIES VARCHAR2(500))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD  (LEAVESUBCATEGORY VARCHAR2(500))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE MASTERSETTINGS ADD  (ISSINGLEATTTABLE NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE CATEGORIES ADD  (ISMARKWOAHOAFORLDUR NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);
                        
                        strSql = "ALTER TABLE CATEGORIES ADD  (ISUSEHHMMSS NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE EMPLOYEES ADD  (CTAKEUNLIMITEDLE NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE EMPLOYEESAUDIT ADD  (CTAKEUNLIMITEDLE NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);

                        strSql = "ALTER TABLE MASTERSETTINGS ADD  (CCMAILID VARCHAR2(50),ISINCLUDEMANAGERINCC NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);
                    }
                    // The version stamp runs only after every ALTER has succeeded, inside the same
                    // transaction. The UPDATE has no WHERE clause, so it rewrites every row of
                    // MasterSettings.
                    strSql = "Update MasterSettings set Version='Pelvalio Smart Office Suite 7.2'";
                    eTime_ExecuteNonQueryWithTransaction(strSql, objOleDbTransaction);
                    // The in-memory copy is updated before Commit so the caller sees 7.2 without
                    // having to re-read the table.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 7.2";

                    objOleDbTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // The exception is not rethrown. Callers learn of the failure only by checking
                    // for a non-empty return string.
                    objOleDbTransaction.Rollback();
                    return ex.Message;
                }
                finally
                {
                    // This runs after either Commit or Rollback, so the transaction is always
                    // released before the method returns.
                    objOleDbTransaction.Dispose();
                }
            }
            // Reached both after a successful commit and when the stored version was not 7.1.
            return "";
        }
        #endregion
    }
}
