/*
 * Upgrades an existing database schema one version at a time, with one private method per step.
 * Each method reads the stored version from MasterSettings and acts only when it equals that
 * step's starting version. It then opens a transaction on the shared objOleDbConnection and runs a
 * fixed list of DDL and data statements through eTime_ExecuteNonQueryWithTransaction. Next it
 * writes the new version string to both MasterSettings and the caller's MasterDetail, and commits.
 * DatabaseGlobal.DatabaseType chooses between two statement lists that differ in type names and
 * syntax. Each step's target version is the next step's starting version, so calling the steps in
 * ascending order carries a database forward through several versions in one pass.
 */
using System;
using System.Linq;
using ralroNor.ClassObj;
using System.Data.OleDb;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : eTimeMate.DatabaseGlobal
    {

        /// <summary>
        /// Runs the largest step. It adds the OfficialPhone, OfficialMobile and PersonaleMailID
        /// columns, comp-off columns and tables, leave-entry fields, and repository paths. It also
        /// creates and seeds WebSMSSettings and CustomizeFormatSettings and changes permissions. It
        /// returns an empty string when it commits or when the stored version does not match, and
        /// the exception message when a statement fails. The caller therefore cannot tell a skip
        /// from a success by the return value alone.
        /// </summary>
        private string OfficeSuite62to63(ref MasterDetail objMasterDetail)
        {
            string SQLString = string.Empty;
            string Version = "";
            // The version is read with eTime_ExecuteScalar before any transaction is opened. The
            // result is turned into text with ToString, so the check below is an exact,
            // case-sensitive string comparison.
            SQLString = "Select Version from MasterSettings";
            Version = (eTime_ExecuteScalar(SQLString)).ToString();
            // Once this step commits, the stored version no longer equals this value. Calling the
            // method again then runs nothing and returns an empty string.
            if (Version.Equals("Pelvalio Smart Office Suite 6.2"))
            {
                OleDbTransaction objOleDbTransaction;
                // Every statement below uses this one transaction, and any failure is followed by
                // Rollback in the catch. The version update also runs inside it, so the new
                // version is written only when the whole batch commits.
                objOleDbTransaction = objOleDbConnection.BeginTransaction();

                try
                {

                    // An exact match on DatabaseType selects the Access-dialect list (TEXT, YesNo,
                    // Number, AUTOINCREMENT). Any other value, including a different spelling or
                    // case, falls through to the second list.
                    if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                    {
                       
                        SQLString = "ALTER TABLE Employees ADD OfficialPhone TEXT(50),OfficialMobile TEXT(50),PersonaleMailID TEXT(50)";
                        // The three new Employees columns are null on existing rows until the
                        // update further down sets them to empty strings.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        //AttendanceLogs - CompOff field added and assigned default value 0
                        SQLString = "ALTER TABLE AttendanceLogs ADD CompOff Double";
                        // A newly added column is null on existing rows, and the update that
                        // follows sets CompOff to 0 on every row. That update names the new
                        // column, so it has to run after this ALTER.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update AttendanceLogs Set CompOff ='0'";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        
                        SQLString = "Update Employees Set OfficialPhone ='',OfficialMobile ='',PersonaleMailID =''";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                      
                        SQLString = "ALTER TABLE Categories ADD IsCalculateHalfCompOff YesNo,IsCalculateNoCompOff YesNo,CalculateHalfCompOffMins Number,CalculateNoCompOffMins Number";
                        // Adds two YesNo flags and two minute counts to Categories. The next
                        // statement sets all four to 0 on every existing category.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update Categories Set IsCalculateHalfCompOff ='0',IsCalculateNoCompOff ='0',CalculateHalfCompOffMins ='0',CalculateNoCompOffMins ='0'";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);


                        SQLString = "CREATE TABLE EmployeeCompOffBroker(EmployeeCompOffBrokerId  AUTOINCREMENT Not Null Primary key,"+
                        "\tEmployeeId Number,CompOffDate DateTime)";
                        // The comp-off tables start empty, and their id columns are AUTOINCREMENT,
                        // so the database generates the ids. The tab inside the concatenated text
                        // is only whitespace in the SQL.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                      

                        SQLString = "CREATE TABLE EmployeeCompOffRequest(EmployeeCompOffRequestId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,"+
                            "WOP_HPDate DateTime,Reason text,Remarks text,IsApproved Number,ApprovedBy Text(50),LastModifiedBy  Text(50))";
                        // Reason and Remarks are unsized text in this branch; the other branch
                        // uses varchar(500).
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        //Leave Entries
                        SQLString = "ALTER TABLE EmployeeLeaveEntries ADD Reason TEXT(100),ContactNumber TEXT(50)";
                        // Reason is TEXT(100) here but varchar(500) in the other branch, so the
                        // two backends accept different lengths for the same field.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update LeaveTypes Set IsAllowNegativeBalance ='0' where LeaveTypeId=2";
                        // This is a data change rather than a schema change. It sets
                        // IsAllowNegativeBalance to 0 only on the LeaveTypes row whose id is 2,
                        // and that column must already exist.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE ExcelDeviceLogs_Report ADD FieldSeprator Text(50)";
                        // The new column is spelled FieldSeprator here, while
                        // CustomizeFormatSettings below uses FieldSeparator. Code reading either
                        // table must use that table's spelling.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE DeviceLogs ADD IsApproved Number";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update DeviceLogs Set IsApproved ='1'";
                        // Every existing device log is set to IsApproved = 1 right after the
                        // column is added, so old logs start at 1 rather than null.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "CREATE TABLE EmployeeDocuments(EmployeeDocumentId  AUTOINCREMENT Not Null Primary key,"+
                        "\tEmployeeId Number,DocumentTitle Text(200) ,UploadedDate DateTime,LastModifiedBy Text(50),Extension Text(50))";
                        // EmployeeDocuments is created empty with an AUTOINCREMENT key.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE MasterSettings ADD EmployeePhotoRepository TEXT(200),EmployeeDocumentRepository TEXT(200)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        // Each repository path is the application's base directory with a folder
                        // name appended directly and no separator added, so the stored path relies
                        // on BaseDirectory's own trailing separator. Single quotes are doubled so
                        // the path stays inside its SQL literal. For example, a base of C:\It's\
                        // appears as C:\It''s\ in the statement and is stored as C:\It's\Employee
                        // Photos.
                        SQLString = "Update MasterSettings Set EmployeePhotoRepository='" + System.AppDomain.CurrentDomain.BaseDirectory.Replace("'", "''") + "Employee Photos',EmployeeDocumentRepository='" + System.AppDomain.CurrentDomain.BaseDirectory.Replace("'", "''") + "EmployeesDocuments'";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        //creating table for etimetracklite
                        SQLString = "CREATE TABLE WebSMSSettings(IsAllInOut Number,AllInOutStatus Text(50),AllInOutLastRun Text(50),IsPresent Number,PresentScheduleTime Text(50),PresentCurrentStatus Text(50),PresentLastRun Text(50),IsAbsent Number,AbsentScheduleTime Text(50),AbsentCurrentStatus Text(50),AbsenttLastRun Text(50))";
                        // WebSMSSettings is created and immediately given a single row, so the
                        // table holds exactly one row when the step commits.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        // The seed row sets each option to 0 and each status to Not Running. Its
                        // last-run values are the text '1900-01-01 00:00', because those columns
                        // are text, not dates.
                        SQLString = "Insert into WebSMSSettings(IsAllInOut,AllInOutStatus,AllInOutLastRun,IsPresent,PresentScheduleTime,PresentCurrentStatus,PresentLastRun,IsAbsent,AbsentScheduleTime,AbsentCurrentStatus,AbsenttLastRun) values(0,'Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00')";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER table EmployeesLeavesBalance ALTER column LeaveBalance Double";
                        // LeaveBalance becomes Double, so balances can hold fractional values. The
                        // other branch uses float for the same change.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "CREATE TABLE CustomizeFormatSettings(IsEtimeTrackLiteFormat Number,DataField1 Text(50),DataField2 Text(50),DataField3 Text(50)," +
                                    "DataField4 Text(50),DataField5 Text(50),DataField6 Text(50),DataField7 Text(50),DataField8 Text(50),DataField9 Text(50)," +
                                    "DataField1Header Text(50),DataField2Header Text(50),DataField3Header Text(50),DataField4Header Text(50),DataField5Header Text(50),DataField6Header Text(50),DataField7Header Text(50),DataField8Header Text(50),DataField9Header Text(50)," +
                                    "DataField1Format Text(50),DataField2Format Text(50),DataField3Format Text(50),DataField4Format Text(50),DataField5Format Text(50),DataField6Format Text(50),DataField7Format Text(50),DataField8Format Text(50),DataField9Format Text(50)," +
                                    "DataField1PrefixText Text(50),DataField2PrefixText Text(50),DataField3PrefixText Text(50),DataField4PrefixText Text(50),DataField5PrefixText Text(50),DataField6PrefixText Text(50),DataField7PrefixText Text(50),DataField8PrefixText Text(50),DataField9PrefixText Text(50)," +
                                    "InText Text(50),OutText Text(50),BreakInText Text(50),BreakOutText Text(50),ShowHeader Number,FileNameFormat Text(50),IsPrefix Number,PrefixText Text(50),FileExtension Text(50),FieldSeparator Text(50))";
                        // CustomizeFormatSettings has nine numbered data fields, each with a name,
                        // header, format and prefix-text column. It also has shared in/out/break
                        // texts and file options, and the insert below seeds it with one row.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);


                        // The values are positional against the column list: the first ten fill
                        // IsEtimeTrackLiteFormat and DataField1 to DataField9, and so on. Adding
                        // or reordering a column means changing the values in step. The other
                        // branch inserts the identical row.
                        SQLString = "insert into CustomizeFormatSettings(IsEtimeTrackLiteFormat, DataField1, DataField2, DataField3, DataField4, DataField5, DataField6, DataField7, DataField8, DataField9, DataField1Header, DataField2Header, DataField3Header, DataField4Header, DataField5Header, DataField6Header, DataField7Header, DataField8Header, DataField9Header, DataField1Format, DataField2Format, DataField3Format, DataField4Format, DataField5Format, DataField6Format, DataField7Format, DataField8Format, DataField9Format, DataField1PrefixText, DataField2PrefixText, DataField3PrefixText, DataField4PrefixText, DataField5PrefixText, DataField6PrefixText, DataField7PrefixText, DataField8PrefixText, DataField9PrefixText, InText, OutText, BreakInText, BreakOutText, ShowHeader,FileNameFormat,IsPrefix,PrefixText,FileExtension,FieldSeparator)values(0,'EmployeeCode','LogDate','LogDate','Direction','None','None','None','None','None','EmployeeCode','LogDate','Direction','None','None','None','None','None','None','8','yyyyMMdd','HH:mm:ss','0','0','0','0','0','0','','','','','','','','','',',,P10',',,P20','2','3',1,'yyyyMMdd',0,'e','csv','Tab')";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);


                        SQLString = "Update Permissions Set ParentId ='0' where PermissionId in(6,7)";
                        // Moves permissions 6 and 7 to ParentId 0. The two inserts that follow add
                        // permissions with explicit ids 103 and 104, also with ParentId 0, rather
                        // than generated ids.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);


                        SQLString = "insert into Permissions(PermissionId,Permission,ParentId)values(103,'MemoSettings',0)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "insert into Permissions(PermissionId,Permission,ParentId)values(104,'EmployeeAnnualLeaveAccrual',0)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);


                    }
                    else
                    {
                        
                        SQLString = "ALTER TABLE Employees ADD OfficialPhone varchar(50),OfficialMobile varchar(50),PersonaleMailID varchar(50)";
                        // This is the second dialect, using varchar, float and Int in place of
                        // TEXT, Double and Number. Most statements mirror the Access branch. This
                        // branch also turns three AttendanceLogs columns into ntext, and it alters
                        // LeaveBalance before creating WebSMSSettings rather than after.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        //AttendanceLogs - CompOff field added and assigned default value 0
                        SQLString = "ALTER TABLE AttendanceLogs ADD CompOff float";
                        // float here stands where Double stands in the Access branch. The update
                        // after it sets every existing row to 0.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update AttendanceLogs Set CompOff ='0'";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                   
                        SQLString = "Update Employees Set OfficialPhone ='',OfficialMobile ='',PersonaleMailID =''";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                      
                        SQLString = "ALTER TABLE Categories ADD IsCalculateHalfCompOff Int,IsCalculateNoCompOff Int,CalculateHalfCompOffMins Int,CalculateNoCompOffMins Int";
                        // The flags are Int here instead of YesNo. They are zeroed together with
                        // the minute columns in the next statement.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update Categories Set IsCalculateHalfCompOff ='0',IsCalculateNoCompOff ='0',CalculateHalfCompOffMins ='0',CalculateNoCompOffMins ='0'";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);


                        SQLString = "CREATE TABLE EmployeeCompOffBroker(EmployeeCompOffBrokerId Int identity(1,1),"+
                        "\tEmployeeId Int,CompOffDate DateTime,CONSTRAINT EmployeeCompOffBroker_PK PRIMARY KEY (EmployeeCompOffBrokerId))";
                        // identity(1,1) replaces AUTOINCREMENT, and the primary key is a named
                        // constraint, EmployeeCompOffBroker_PK, so its name is fixed rather than
                        // generated.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "CREATE TABLE EmployeeCompOffRequest(EmployeeCompOffRequestId Int identity(1,1),EmployeeId int,"+
                          "WOP_HPDate DateTime,Reason varchar(500),Remarks varchar(500),IsApproved int,ApprovedBy varchar(50),LastModifiedBy  varchar(50),CONSTRAINT EmployeeCompOffRequest_PK PRIMARY KEY (EmployeeCompOffRequestId))";
                        // Reason and Remarks get varchar(500) here, and the key is again a named
                        // constraint.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        //Leave Entries
                        SQLString = "ALTER TABLE EmployeeLeaveEntries ADD Reason varchar(500),ContactNumber varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update LeaveTypes Set IsAllowNegativeBalance ='0' where LeaveTypeId=2";
                        // Same data change as in the Access branch: only the LeaveTypes row with
                        // id 2 is affected.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE ExcelDeviceLogs_Report ADD FieldSeprator varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE DeviceLogs ADD IsApproved Int";
                        // IsApproved is added, and the update after it sets the column to 1 on
                        // every existing device log, as in the Access branch.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update DeviceLogs Set IsApproved ='1'";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "CREATE TABLE EmployeeDocuments(EmployeeDocumentId Int identity(1,1),"+
                        "\tEmployeeId Int,DocumentTitle varchar(200),UploadedDate DateTime,LastModifiedBy varchar(50),Extension varchar(50),"+
                            "CONSTRAINT EmployeeDocuments_PK PRIMARY KEY (EmployeeDocumentId))";
                        // The key constraint name EmployeeDocuments_PK is fixed, as with the
                        // comp-off tables.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE MasterSettings ADD EmployeePhotoRepository varchar(500),EmployeeDocumentRepository varchar(500)";
                        // Paths get varchar(500) here against TEXT(200) in the Access branch.
                        // There, the document path fits only while the base directory is at most
                        // 182 characters, which is 200 minus the 18 characters of
                        // EmployeesDocuments.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update MasterSettings Set EmployeePhotoRepository='" + System.AppDomain.CurrentDomain.BaseDirectory.Replace("'", "''") + "Employee Photos',EmployeeDocumentRepository='" + System.AppDomain.CurrentDomain.BaseDirectory.Replace("'", "''") + "EmployeesDocuments'";
                        // Same path building as in the Access branch: BaseDirectory with quotes
                        // doubled and the folder name appended directly.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        //creating table for etimetracklite                      

                        SQLString = "ALTER TABLE AttendanceLogs ALTER COLUMN PunchDirections ntext";
                        // Only this branch changes PunchDirections, PunchDevicesName and
                        // ReportPunchRecords to ntext. Each change is its own statement, because
                        // ALTER COLUMN names a single column per ALTER TABLE in this syntax.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE AttendanceLogs ALTER COLUMN PunchDevicesName ntext";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE AttendanceLogs ALTER COLUMN ReportPunchRecords ntext";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "alter table EmployeesLeavesBalance alter column LeaveBalance float";
                        // LeaveBalance becomes float, matching Double in the Access branch. This
                        // runs before WebSMSSettings is created, which does not matter because the
                        // two statements touch different tables.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "CREATE TABLE WebSMSSettings(IsAllInOut int,AllInOutStatus varchar(50),AllInOutLastRun varchar(50),IsPresent int,PresentScheduleTime varchar(50),PresentCurrentStatus varchar(50),PresentLastRun varchar(50),IsAbsent int,AbsentScheduleTime varchar(50),AbsentCurrentStatus varchar(50),AbsenttLastRun varchar(50))";
                        // Same single-row WebSMSSettings table as the Access branch, using int and
                        // varchar types.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Insert into WebSMSSettings(IsAllInOut,AllInOutStatus,AllInOutLastRun,IsPresent,PresentScheduleTime,PresentCurrentStatus,PresentLastRun,IsAbsent,AbsentScheduleTime,AbsentCurrentStatus,AbsenttLastRun) values(0,'Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00','0','00:00','Not Running','1900-01-01 00:00')";
                        // The seed values are the same as in the Access branch: options 0,
                        // statuses Not Running, and text last-run times.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "CREATE TABLE CustomizeFormatSettings(IsEtimeTrackLiteFormat int,DataField1 varchar(50),DataField2 varchar(50),DataField3 varchar(50)," +
                                    "DataField4 varchar(50),DataField5 varchar(50),DataField6 varchar(50),DataField7 varchar(50),DataField8 varchar(50),DataField9 varchar(50)," +
                                    "DataField1Header varchar(50),DataField2Header varchar(50),DataField3Header varchar(50),DataField4Header varchar(50),DataField5Header varchar(50),DataField6Header varchar(50),DataField7Header varchar(50),DataField8Header varchar(50),DataField9Header varchar(50)," +
                                    "DataField1Format varchar(50),DataField2Format varchar(50),DataField3Format varchar(50),DataField4Format varchar(50),DataField5Format varchar(50),DataField6Format varchar(50),DataField7Format varchar(50),DataField8Format varchar(50),DataField9Format varchar(50)," +
                                    "DataField1PrefixText varchar(50),DataField2PrefixText varchar(50),DataField3PrefixText varchar(50),DataField4PrefixText varchar(50),DataField5PrefixText varchar(50),DataField6PrefixText varchar(50),DataField7PrefixText varchar(50),DataField8PrefixText varchar(50),DataField9PrefixText varchar(50)," +
                                    "InText varchar(50),OutText varchar(50),BreakInText varchar(50),BreakOutText varchar(50),ShowHeader int,FileNameFormat varchar(50),IsPrefix int,PrefixText varchar(50),FileExtension varchar(50),FieldSeparator varchar(50))";
                        // Same layout as the Access CustomizeFormatSettings, with varchar(50) text
                        // columns and int flags.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);


                        SQLString = "insert into CustomizeFormatSettings(IsEtimeTrackLiteFormat, DataField1, DataField2, DataField3, DataField4, DataField5, DataField6, DataField7, DataField8, DataField9, DataField1Header, DataField2Header, DataField3Header, DataField4Header, DataField5Header, DataField6Header, DataField7Header, DataField8Header, DataField9Header, DataField1Format, DataField2Format, DataField3Format, DataField4Format, DataField5Format, DataField6Format, DataField7Format, DataField8Format, DataField9Format, DataField1PrefixText, DataField2PrefixText, DataField3PrefixText, DataField4PrefixText, DataField5PrefixText, DataField6PrefixText, DataField7PrefixText, DataField8PrefixText, DataField9PrefixText, InText, OutText, BreakInText, BreakOutText, ShowHeader,FileNameFormat,IsPrefix,PrefixText,FileExtension,FieldSeparator)values(0,'EmployeeCode','LogDate','LogDate','Direction','None','None','None','None','None','EmployeeCode','LogDate','Direction','None','None','None','None','None','None','8','yyyyMMdd','HH:mm:ss','0','0','0','0','0','0','','','','','','','','','',',,P10',',,P20','2','3',1,'yyyyMMdd',0,'e','csv','Tab')";
                        // Inserts the same seed row as the Access branch, with the same value
                        // order.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        
                        SQLString = "Update Permissions Set ParentId ='0' where PermissionId in(6,7)";
                        // The permission changes match the Access branch: 6 and 7 move to ParentId
                        // 0, then ids 103 and 104 are inserted under ParentId 0.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                       
                        SQLString = "insert into Permissions(PermissionId,Permission,ParentId)values(103,'MemoSettings',0)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "insert into Permissions(PermissionId,Permission,ParentId)values(104,'EmployeeAnnualLeaveAccrual',0)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);


                    }


                    SQLString = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.3'";
                    // Runs after either branch. The version is written inside the same
                    // transaction, so it commits only together with the schema changes.
                    eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);
                    // objMasterDetail is passed by ref and updated here, so the caller sees the
                    // new version without reading MasterSettings again.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.3";                   

                    // Reached only when every statement above succeeded. An exception thrown
                    // earlier jumps straight to the catch instead.
                    objOleDbTransaction.Commit();

                }
                catch (Exception ex)
                {
                    // The transaction is rolled back and the exception is not rethrown. Its
                    // message is returned as the step's failure signal.
                    objOleDbTransaction.Rollback();
                    return ex.Message;
                }
            }           

            // Reached both when the step committed and when the stored version did not match, and
            // both cases return an empty string.
            return "";
        }

        /// <summary>
        /// The smallest step widens Employees.ReportTo and then advances the version. It uses the
        /// same guard, single transaction and string-return convention as the other steps.
        /// </summary>
        private string OfficeSuite63to64(ref MasterDetail objMasterDetail)
        {
            string SQLString = string.Empty;
            string Version = "";
            SQLString = "Select Version from MasterSettings";
            // The version is read from the table rather than from objMasterDetail, so this check
            // sees whatever the previous step committed.
            Version = (eTime_ExecuteScalar(SQLString)).ToString();
            if (Version.Equals("Pelvalio Smart Office Suite 6.3"))
            {
                OleDbTransaction objOleDbTransaction;
                // The transaction is opened only after the version matched, so a skipped step
                // never starts one.
                objOleDbTransaction = objOleDbConnection.BeginTransaction();

                try
                {                   

                    if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        SQLString = "ALTER TABLE Employees ALTER column ReportTo Text(100)";
                        // Widens ReportTo in place to Text(100) for Access.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                    }
                    else
                    {
                        SQLString = "ALTER TABLE Employees ALTER column ReportTo varchar(500)";
                        // The same column gets varchar(500) here, so the two backends allow
                        // different lengths.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);
                    }

                    SQLString = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.4'";
                    eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);
                    // The caller's MasterDetail is updated before Commit, inside the same try
                    // block as the table update.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.4";

                    objOleDbTransaction.Commit();

                }
                catch (Exception ex)
                {
                    objOleDbTransaction.Rollback();
                    // Rollback, and the message becomes the return value, as in the other steps.
                    return ex.Message;
                }
            }

            // Returns an empty string both after a commit and when the version guard skipped the
            // step.
            return "";
        }

        /// <summary>
        /// Adds SMS-related columns and a table with no key, date-tracking columns to
        /// CustomizeFormatSettings, and device-id prefix settings for parallel export. It also
        /// creates a single-row ExcludeSMSDays table, recreates MessageLogs.LogDate as text, and
        /// turns LeaveStatus into a floating type.
        /// </summary>
        private string OfficeSuite64to65(ref MasterDetail objMasterDetail)
        {
            string SQLString = string.Empty;
            string Version = "";
            SQLString = "Select Version from MasterSettings";
            Version = (eTime_ExecuteScalar(SQLString)).ToString();
            if (Version.Equals("Pelvalio Smart Office Suite 6.4"))
            {
                OleDbTransaction objOleDbTransaction;
                objOleDbTransaction = objOleDbConnection.BeginTransaction();

                try
                {

                    if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                    {

                        SQLString = "ALTER TABLE MessageLogs Add column IsSuccess Number";
                        // This dialect writes "Add column", while the other branch writes "Add"
                        // alone.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                       
                        SQLString = "ALTER TABLE SMSSettings Add column SuccessStatusValue Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                      
                        SQLString = "CREATE TABLE EmployeeNoPunchSMSDetails(EmployeeId Number,LogDate DateTime,SMSFlag Number)";
                        // EmployeeNoPunchSMSDetails has no key column in either branch. The other
                        // branch adds an index on EmployeeId and LogDate instead.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                       
                        SQLString = "ALTER TABLE CustomizeFormatSettings Add column CreateFileLastDownload Number";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                      
                        SQLString = "ALTER TABLE CustomizeFormatSettings Add column LastLogDownloadDate DateTime";
                        // No update follows either new CustomizeFormatSettings column, so both
                        // stay null on existing rows.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE ParallelDatabaseExportDetails ADD  DeviceIdPrefixLength Number, DeviceIdPrefixText Text(1)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update ParallelDatabaseExportDetails set DeviceIdPrefixLength=1, DeviceIdPrefixText=''";
                        // Sets every existing row to prefix length 1 and an empty prefix text,
                        // although Text(1) would hold one character.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "CREATE TABLE ExcludeSMSDays(IsFirstIn Number,IsLastOut Number,IsAllInOut Number,IsNoPunch Number,IsPresent Number,IsAbsent Number,ExcludeDays Text)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "insert into ExcludeSMSDays(IsFirstIn,IsLastOut,IsAllInOut,IsNoPunch,IsPresent,IsAbsent,ExcludeDays) values(0,0,0,0,0,0,'')";
                        // The seed row sets all six flags to 0 and leaves ExcludeDays empty, so
                        // the table holds one row after the step.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE MessageLogs drop column LogDate";
                        // LogDate changes type by being dropped and added again rather than
                        // through ALTER COLUMN. Every existing LogDate value in MessageLogs is
                        // therefore discarded, and the new text column is null on old rows. The
                        // drop must come first, because a table cannot have two columns with the
                        // same name.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE MessageLogs Add LogDate Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER table AttendanceLogs ALTER column LeaveStatus Double";
                        // LeaveStatus becomes Double so it can hold fractional values; the other
                        // branch uses float.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);      
                        
                    }
                    else
                    {
                      
                        SQLString = "ALTER TABLE MessageLogs Add IsSuccess int";
                        // In the other dialect, columns are added with "Add" alone and typed int
                        // or varchar.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                       
                        SQLString = "ALTER TABLE SMSSettings Add SuccessStatusValue varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                       
                        SQLString = "CREATE TABLE EmployeeNoPunchSMSDetails(EmployeeId int,LogDate DateTime,SMSFlag int)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);                      

                        SQLString = "CREATE NONCLUSTERED INDEX IX_EmployeeId_LogDate ON EmployeeNoPunchSMSDetails(EmployeeId ASC,LogDate DESC)";
                        // This index is created right after its table, only in this branch,
                        // ordered by EmployeeId ascending and LogDate descending.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE CustomizeFormatSettings Add CreateFileLastDownload int";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE CustomizeFormatSettings Add LastLogDownloadDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE ParallelDatabaseExportDetails ADD DeviceIdPrefixLength int, DeviceIdPrefixText varchar(1)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update ParallelDatabaseExportDetails set DeviceIdPrefixLength=1, DeviceIdPrefixText=''";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "CREATE TABLE ExcludeSMSDays(IsFirstIn int,IsLastOut int,IsAllInOut int,IsNoPunch int,IsPresent int,IsAbsent int,ExcludeDays nvarchar(1000))";
                        // ExcludeDays is nvarchar(1000) here, while it is unsized Text in the
                        // Access branch.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "insert into ExcludeSMSDays(IsFirstIn,IsLastOut,IsAllInOut,IsNoPunch,IsPresent,IsAbsent,ExcludeDays) values(0,0,0,0,0,0,'')";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE MessageLogs drop column LogDate";
                        // The same drop and re-add of LogDate as in the Access branch, with the
                        // same loss of existing values.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE MessageLogs Add LogDate varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER table AttendanceLogs ALTER column LeaveStatus float";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);
                        
                    }

                  
                    SQLString = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.5'";
                    eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);
                    // The caller's copy of the version is advanced to match the row written just
                    // above, before Commit.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.5";

                    objOleDbTransaction.Commit();

                }
                catch (Exception ex)
                {
                    objOleDbTransaction.Rollback();
                    // Rolls back and returns the failure message, as in the other steps.
                    return ex.Message;
                }
            }
           
            return "";
        }

        /// <summary>
        /// Adds an EmployeeCardIssuedDetails table and a ToDate column to EmployeeShift,
        /// EmployeeLeaveEntries and EmployeeSpecialEntries, filled from each table's existing date.
        /// It also adds an RFIDIssuedNoOfTimes count set to 1. Apart from types, only the Access
        /// branch adds the EmpCode prefix columns to ParallelDatabaseExportDetails, and only the
        /// other branch widens the MessageLogs Status and MessageText columns.
        /// </summary>
        private string OfficeSuite65to66(ref MasterDetail objMasterDetail)
        {
            string SQLString = string.Empty;
            string Version = "";
            SQLString = "Select Version from MasterSettings";
            Version = (eTime_ExecuteScalar(SQLString)).ToString();
            if (Version.Equals("Pelvalio Smart Office Suite 6.5"))
            {
                OleDbTransaction objOleDbTransaction;
                objOleDbTransaction = objOleDbConnection.BeginTransaction();

                try
                {

                    if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                    {

                        SQLString = "CREATE TABLE EmployeeCardIssuedDetails(EmployeeCardIssuedDetailsId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,IssueDate DateTime,NoOfTime Number,CardNumber Text(50))";
                        // The new table starts empty with an AUTOINCREMENT key.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE EmployeeShift Add ToDate DateTime";
                        // The ToDate columns for EmployeeShift and EmployeeLeaveEntries are both
                        // added before either is filled. Each update only needs its own column to
                        // exist already.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE EmployeeLeaveEntries Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update EmployeeShift set ToDate=Shiftdate";
                        // Copies each row's Shiftdate into ToDate, so existing shift rows end up
                        // with equal date and ToDate values instead of a null ToDate.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE EmployeeSpecialEntries Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update EmployeeSpecialEntries set ToDate=SpecialEntryDate";
                        // The same copy for special entries, from SpecialEntryDate. It runs right
                        // after that column is added.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update EmployeeLeaveEntries set ToDate=LeaveDate";
                        // Leave entries get ToDate = LeaveDate. This runs last, but it depends
                        // only on the column added earlier in this branch.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE ParallelDatabaseExportDetails ADD  EmpCodeFieldName Text(50),IsEmpCodePrefixText YesNo ,EmpCodePrefixLength Number, EmpCodePrefixText Text(1)";
                        // Adds four EmpCode columns, which the next statement fills with defaults:
                        // an empty field name, flag 0, prefix length 1 and empty prefix text.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update ParallelDatabaseExportDetails set EmpCodeFieldName='',IsEmpCodePrefixText=0,EmpCodePrefixLength=1, EmpCodePrefixText=''";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE EmployeesBio Add RFIDIssuedNoOfTimes Number";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update EmployeesBio set RFIDIssuedNoOfTimes=1";
                        // Every existing EmployeesBio row starts with RFIDIssuedNoOfTimes = 1
                        // rather than null.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                    }
                    else
                    {
                        //EmployeeCardIssuedDetails
                        SQLString = "CREATE TABLE EmployeeCardIssuedDetails(EmployeeCardIssuedDetailsId  Int identity(1,1),EmployeeId Int,IssueDate DateTime,NoOfTime Int,CardNumber varchar(50),CONSTRAINT EmployeeCardIssuedDetails_PK PRIMARY KEY (EmployeeCardIssuedDetailsId))";
                        // Uses an identity(1,1) key with the named constraint
                        // EmployeeCardIssuedDetails_PK, matching the other identity tables in this
                        // file.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        //EmployeeShift
                        SQLString = "ALTER TABLE EmployeeShift Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        //EmployeeLeaveEntries
                        SQLString = "ALTER TABLE EmployeeLeaveEntries Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update EmployeeShift set ToDate=Shiftdate";
                        // The statement order differs from the Access branch, but each update
                        // still runs after the column it fills has been added.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update EmployeeLeaveEntries set ToDate=LeaveDate";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        //EmployeesBio
                        SQLString = "ALTER TABLE EmployeesBio Add RFIDIssuedNoOfTimes int";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update EmployeesBio set RFIDIssuedNoOfTimes=1";
                        // Sets every existing EmployeesBio row to 1, as the Access branch does.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        //EmployeeSpecialEntries
                        SQLString = "ALTER TABLE EmployeeSpecialEntries Add ToDate DateTime";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "Update EmployeeSpecialEntries set ToDate=SpecialEntryDate";
                        // Copies SpecialEntryDate into the new ToDate column on every existing
                        // row.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        //MessageLogs
                        SQLString = "ALTER TABLE MessageLogs ALTER column Status nvarchar(500)";
                        // Widens MessageLogs Status and then MessageText to nvarchar(500), each in
                        // its own ALTER COLUMN statement.
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);

                        SQLString = "ALTER TABLE MessageLogs ALTER column MessageText nvarchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);                        
                        
                    }
                    
                    SQLString = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.6'";
                    eTime_ExecuteNonQueryWithTransaction(SQLString, objOleDbTransaction);
                    // Advances the caller's version to match the row written just above, so a
                    // later step run on the same MasterDetail sees it.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.6";

                    objOleDbTransaction.Commit();

                }
                catch (Exception ex)
                {
                    // Rolls back and reports the failure through the message, as in the other
                    // steps.
                    objOleDbTransaction.Rollback();
                    return ex.Message;
                }
            }
            
            // An empty string here means either a committed upgrade or a skipped step.
            return "";
        }
    }
}
