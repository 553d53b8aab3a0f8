/*
 * Upgrades a database whose MasterSettings.Version holds the 6.7 version string to the 6.8 schema
 * and data, doing nothing when the version differs. A first phase runs inside one transaction on
 * the inherited objOleDbConnection: it adds columns, creates tables, seeds lookup rows, fills in
 * defaults and writes the 6.8 version. That phase has one branch for MS Access and another for
 * every other database type. After the commit it builds a unique attendance index on SQL Server
 * and resets leave-type defaults row by row. A second phase, chosen by DatabaseType, repeats many
 * of the same changes in small groups, each wrapped in an empty catch, so a group that fails (for
 * example because its column already exists) is skipped and later groups still run. A final pass
 * fills leave types whose LastLeaveCreditedOn is still null.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.OracleClient;
using ralroNor.ClassObj;
using System.DirectoryServices;
using System.Management;
using eTimeMate;
namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        #region OfficeSuite67To68 for U1655 ODBC
        /// <summary>
        /// The whole upgrade is gated on one exact version match, so a database that already reads
        /// 6.8 or any other value comes back untouched with an empty string. On a match the
        /// caller's MasterDetail receives the new version text through the ref parameter, which is
        /// how the rest of the login flow can see that the upgrade ran. The method returns nothing
        /// else, so success or failure of individual statements cannot be read from its result.
        /// </summary>
        private string OfficeSuite67to68(ref ralroNor.ClassObj.MasterDetail objMasterDetail)
        {
            string sQLString = string.Empty;
            string DBVersion = "";
            // MasterSettings is read as a single value, so the query relies on the table holding
            // one row; with several rows the scalar call returns only the first row's Version.
            sQLString = "Select Version from MasterSettings";
            DBVersion = eTime_ExecuteScalar(sQLString).ToString();
            // String.Equals here is ordinal and case-sensitive, so a stored version with different
            // casing or trailing spaces fails the test and skips every step below. Because the
            // transaction later rewrites Version to the 6.8 text, a second call after a committed
            // run no longer matches and does nothing.
            if (DBVersion.Equals("Pelvalio Smart Office Suite 6.7"))
            {
                OleDbTransaction tran = objOleDbConnection.BeginTransaction();
                // Any exception thrown anywhere in this block jumps to the catch, which calls
                // Rollback and swallows the exception. This includes the first-phase DDL, the
                // post-commit index and the leave-type loop. Execution then continues to the
                // month-wise log transfer and the second phase, which re-attempts most changes
                // outside any transaction.
                try
                {
                    // This is an exact, case-sensitive match on the configured type name. Any
                    // other value, including SQL Server and Oracle, falls into the else branch,
                    // which is written in SQL Server dialect.
                    if (DatabaseType == "MS Access")
                    {
                        // Jet DDL accepts several new columns in one ALTER TABLE ... Add list. All
                        // three text columns are added or none is, so a failure here aborts the
                        // whole transactional phase.
                        sQLString = "ALTER TABLE Employees Add  UIDNo Text(50),PANNo Text(50),VoterIdNo Text(50)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE MasterSettings Add IsUsePushDataCollectorService YesNo"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // AUTOINCREMENT makes Access assign CustomizeStatusCodeId itself, which is
                        // why the inserts below list only the two code columns. The table must
                        // exist before those inserts run.
                        sQLString = "CREATE TABLE CustomizeStatusCode(CustomizeStatusCodeId  AUTOINCREMENT Not Null Primary key,MainStatusCode Text(50),CustomStatusCode Text(50))"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // Six seed rows follow, and in each the custom code equals the main code
                        // (for example P maps to P and COFF to COFF). Every status therefore
                        // starts out displayed under its own name until a user edits
                        // CustomStatusCode.
                        sQLString = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('P','P')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('HP','HP')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('WOP','WOP')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('A','A')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('COFF','COFF')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('RH','RH')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // The new YesNo flag is set to No on every MasterSettings row, so existing
                        // installs keep the push data collector service switched off.
                        sQLString = "Update MasterSettings set IsUsePushDataCollectorService=No"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // The update touches only rows whose SMSPassword equals one specific plain
                        // literal and replaces it with a fixed stored literal. Rows holding any
                        // other value keep it, and the same statement appears in the SQL Server
                        // branch.
                        sQLString = "update SMSSettings  set SMSPassword='KrQcDFdU5TM=' where SMSPassword='Pelvalio'"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // Three half-day settings are added to Shifts. The statement on the next
                        // line gives every existing shift the same starting values.
                        sQLString = "ALTER TABLE Shifts Add IsMarkHalfDayTime YesNo,HalfDayDays text(50),MarkHalfDayTime text(50)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // HalfDayDays is stored as a comma list of day numbers with a trailing
                        // comma ('1,2,3,4,5,'), and MarkHalfDayTime as the text '11:00' rather
                        // than a time type. The feature starts disabled through IsMarkHalfDayTime
                        // = 0.
                        sQLString = "Update Shifts set IsMarkHalfDayTime =0,HalfDayDays='1,2,3,4,5,',MarkHalfDayTime='11:00'"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE EmployeeLeaveEntries Add LastModifiedDate DateTime,ApplicableSession text(50)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // Access needs date literals wrapped in # signs. The value is the local
                        // clock formatted yyyy-MM-dd HH:mm, so a run at 14:30 writes #yyyy-mm-dd
                        // 14:30# with that day's date, and every existing leave entry gets the
                        // same timestamp. ApplicableSession starts as an empty string, not null.
                        sQLString = "Update EmployeeLeaveEntries set LastModifiedDate=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE EmployeeSpecialEntries Add LastModifiedDate DateTime,ApplicableSession text(50)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // Two statements share this line. The first back-fills
                        // EmployeeSpecialEntries the same way as leave entries above, and the
                        // second adds a LastModifiedDate column to MultiShiftEmployeeShift.
                        sQLString = "Update EmployeeSpecialEntries set LastModifiedDate=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran); sQLString = "ALTER TABLE MultiShiftEmployeeShift Add LastModifiedDate DateTime"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update EmployeeSpecialEntries set LastModifiedDate=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // ToDate is added as a new column and immediately filled from ShiftDate on
                        // the next line.
                        sQLString = "ALTER TABLE MultiShiftEmployeeShift Add ToDate DateTime"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // Copying Shiftdate into ToDate makes every existing assignment a one-day
                        // range that starts and ends on its original shift date.
                        sQLString = "Update MultiShiftEmployeeShift set ToDate=Shiftdate"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // Both new Devices columns are Number, and the next statement sets them to
                        // 0 for every existing device.
                        sQLString = "ALTER TABLE Devices Add MasterDeviceId Number,CompanyId Number"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update Devices set MasterDeviceId=0,CompanyId=0"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // Six YesNo flags are added in one statement. The next update sets all of
                        // them to No, so the export starts with no uniqueness column selected.
                        sQLString = "ALTER TABLE ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique YesNo, IsEmpCodeUnique YesNo, IsLogDateUnique YesNo, IsLogTimeUnique YesNo, IsLogDateTimeUnique YesNo, IsRFIDUnique YesNo"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=No,IsEmpCodeUnique=No,IsLogDateUnique=No,IsLogTimeUnique=No,IsLogDateTimeUnique=No,IsRFIDUnique=No"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        ///2.1.0.0 changes
                        sQLString = "ALTER TABLE LeaveTypes Add AllotOnMonthDay Text(50),AllotmentType Text(50),IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo, AllotFrom Text(50),AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,AvailFrom Text(50),AvailAfterDaysEmployment Number,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom Text(50),GraceDaysForConfirmation Number,GraceDaysEmploymentCompleted Number"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // YearlyLimit and CarryForwardLimit are widened to double so leave limits
                        // can hold fractions such as 1.5 days. An Access ALTER COLUMN keeps the
                        // column name and converts the existing values.
                        sQLString = "ALTER TABLE LeaveTypes alter column YearlyLimit double"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE LeaveTypes alter column CarryForwardLimit double"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // Each credit row must have an employee, a leave type, the date it was
                        // credited, the cycle it belongs to and the credited amount, because all
                        // five are declared not null.
                        sQLString = "Create table EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited Double not null)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // This table records when automatic allotment ran for an employee and
                        // leave type. AutoAllotedOn is mandatory.
                        sQLString = "Create table EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, AutoAllotedOn DateTime not null)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE LeaveTypes alter column CarryForwardLimit double"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // The carry-forward marker is added to leave balances, and the next line
                        // sets it to 0 so every existing balance counts as not yet carried
                        // forward.
                        sQLString = "ALTER TABLE EmployeesLeavesBalance Add  IsLeaveCarryForwarded YesNo"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // Every employee's ShiftGroupId is set to 0 just before ShiftGroups is
                        // created. Access autoincrement ids start at 1, so 0 matches no group.
                        sQLString = "Update Employees set  ShiftGroupId=0"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "CREATE TABLE ShiftGroups(ShiftGroupId  AUTOINCREMENT Not Null Primary key,ShiftIds Text,ShiftGroupSName Text(50),ShiftGroupFName Text(50))"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "CREATE TABLE EmployeeHistory(EmployeeHistoryId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,EmployeeDetails Text,UpdatedOn DateTime)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "CREATE TABLE LeaveTypeHistory(LeaveTypeHistoryId  AUTOINCREMENT Not Null Primary key,LeaveTypeId Number,LeaveTypeDetails Text,UpdatedOn DateTime)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // This table has no primary key, and only CategoryId is required. Several
                        // rows with the same CategoryId and LeaveTypeId are therefore not
                        // rejected.
                        sQLString = "CREATE TABLE LeaveAllotmentByCategoryId(CategoryId Number Not Null,LeaveTypeId Number,IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo,AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,YearlyLimit Number)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE EmployeeLeaveEntries Add LeaveApplicationStatus Text(50)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // LeaveApplicationStatus is derived from the old IsApproved flag: 0
                        // becomes 'Applied' and 1 becomes 'Approved'. Rows holding any other
                        // value, or null, are left with a null status.
                        sQLString = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE EmployeeSpecialEntries Add ODApplicationStatus Text(50)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // Out-door entries get the same mapping on ODApplicationStatus: 'Applied'
                        // where IsApproved = 0 and 'Approved' where IsApproved = 1.
                        sQLString = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // EmploymentStatus is a one-column lookup with no key. It is seeded with
                        // exactly two rows, Working and Resigned.
                        sQLString = "CREATE TABLE EmploymentStatus(Status Text(50))"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert Into EmploymentStatus(Status) values('Working')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert Into EmploymentStatus(Status) values('Resigned')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // The column is added here without a back-fill, so existing export rows
                        // keep a null value after the transactional phase.
                        sQLString = "ALTER TABLE ParallelDatabaseExportDetails ADD IsRFIDNoWithIssueNoUnique Number"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                    }
                    else
                    {
                        //Sql Server
                        sQLString = "ALTER TABLE Employees Add  UIDNo varchar(50),PANNo varchar(50),VoterIdNo varchar(50)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE MasterSettings Add IsUsePushDataCollectorService int"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // identity(1,1) lets the server number CustomizeStatusCodeId from 1, and
                        // the named constraint makes it the primary key. The inserts at 86 to 91
                        // rely on both.
                        sQLString = "CREATE TABLE dbo.CustomizeStatusCode(CustomizeStatusCodeId  Int identity(1,1),MainStatusCode varchar(50),CustomStatusCode varchar(50),CONSTRAINT CustomizeStatusCode_PK PRIMARY KEY (CustomizeStatusCodeId))"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "CREATE TABLE dbo.ShiftGroups(ShiftGroupId Int identity(1,1),ShiftIds varchar(250),ShiftGroupSName varchar(50),ShiftGroupFName varchar(50),CONSTRAINT ShiftGroups_PK PRIMARY KEY (ShiftGroupID))"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // These are the same six self-mapping status codes as the Access branch,
                        // inserted through the identity column.
                        sQLString = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('P','P')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('HP','HP')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('WOP','WOP')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('A','A')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('COFF','COFF')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert into CustomizeStatusCode(MainStatusCode,CustomStatusCode) values('RH','RH')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update MasterSettings set IsUsePushDataCollectorService=0"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "update SMSSettings  set SMSPassword='KrQcDFdU5TM=' where SMSPassword='Pelvalio'"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // The half-day settings mirror the Access branch, using int for the flag
                        // and varchar(50) for the day list and time text.
                        sQLString = "ALTER TABLE Shifts Add IsMarkHalfDayTime int,HalfDayDays varchar(50),MarkHalfDayTime varchar(50)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update Shifts set IsMarkHalfDayTime =0,HalfDayDays='1,2,3,4,5,',MarkHalfDayTime='11:00'"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE EmployeeLeaveEntries Add LastModifiedDate DateTime,ApplicableSession varchar(50)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // SQL Server takes the timestamp as a quoted string, so the text
                        // 'yyyy-MM-dd HH:mm' from the local clock is converted by the server when
                        // stored in the DateTime column.
                        sQLString = "Update EmployeeLeaveEntries set LastModifiedDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "',ApplicableSession=''"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE EmployeeSpecialEntries Add LastModifiedDate DateTime,ApplicableSession varchar(50)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update EmployeeSpecialEntries set LastModifiedDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "',ApplicableSession=''"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // MultiShiftEmployeeShift.ToDate is added and then set equal to Shiftdate
                        // on the next line, giving each row a one-day span.
                        sQLString = "ALTER TABLE MultiShiftEmployeeShift Add ToDate DateTime"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update MultiShiftEmployeeShift set ToDate=Shiftdate"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE Devices Add MasterDeviceId int,CompanyId int"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update Devices set MasterDeviceId=0,CompanyId=0"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // The six export uniqueness flags are int columns, and the next update
                        // sets all of them to 0.
                        sQLString = "ALTER TABLE ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique int, IsEmpCodeUnique int, IsLogDateUnique int, IsLogTimeUnique int, IsLogDateTimeUnique int, IsRFIDUnique int"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=0,IsEmpCodeUnique=0,IsLogDateUnique=0,IsLogTimeUnique=0,IsLogDateTimeUnique=0,IsRFIDUnique=0"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        //2.1.0.0 changes
                        sQLString = "ALTER TABLE LeaveTypes Add AllotOnMonthDay varchar(50),AllotmentType varchar(50),IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int, AllotFrom varchar(50),AllotAfterDaysEmployment int,IncreaseLeaveBy float,EmploymentCompleted int,AvailFrom varchar(50),AvailAfterDaysEmployment int,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom varchar(50),GraceDaysForConfirmation int,GraceDaysEmploymentCompleted int"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom='2015-01-01',GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // Widening to float lets YearlyLimit and CarryForwardLimit hold fractional
                        // day counts. The server converts the existing values in place.
                        sQLString = "ALTER TABLE LeaveTypes alter column YearlyLimit float"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE LeaveTypes alter column CarryForwardLimit float"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // The id column uses identity but has no primary-key constraint. Every
                        // other column is declared not null.
                        sQLString = "Create table dbo.EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited float not null)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Create table dbo.EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, AutoAllotedOn DateTime not null)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE EmployeesLeavesBalance Add  IsLeaveCarryForwarded int"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update Employees set  ShiftGroupId=0"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // EmployeeDetails is bounded at varchar(1000) on SQL Server, whereas the
                        // Access table uses an unbounded Text column.
                        sQLString = "CREATE TABLE dbo.EmployeeHistory(EmployeeHistoryId int  identity(1,1),EmployeeId int,EmployeeDetails varchar(1000),UpdatedOn DateTime)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "CREATE TABLE dbo.LeaveTypeHistory(LeaveTypeHistoryId int  identity(1,1),LeaveTypeId int,LeaveTypeDetails varchar(1000),UpdatedOn DateTime)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // As in Access, this table has no key, so several rows with the same
                        // category and leave type are allowed.
                        sQLString = "CREATE TABLE dbo.LeaveAllotmentByCategoryId(CategoryId int,LeaveTypeId int,IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int,AllotAfterDaysEmployment int,IncreaseLeaveBy Float,EmploymentCompleted int,YearlyLimit int)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE EmployeeLeaveEntries Add LeaveApplicationStatus varchar(50)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "ALTER TABLE EmployeeSpecialEntries Add ODApplicationStatus varchar(50)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "CREATE TABLE dbo.EmploymentStatus(Status varchar(50))"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // The column is added as int, with no value written in this phase.
                        sQLString = "ALTER TABLE ParallelDatabaseExportDetails ADD IsRFIDNoWithIssueNoUnique int"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert Into EmploymentStatus(Status) values('Working')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        sQLString = "Insert Into EmploymentStatus(Status) values('Resigned')"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        // The query counts every row that is not the highest AttendanceLogId
                        // within its (EmployeeId, AttendanceDate) pair. For example, if employee 5
                        // has three logs on one date with ids 10, 11 and 12, rows 10 and 11 are
                        // counted and 12 is kept. The count runs inside the transaction so it sees
                        // the same state the delete will change.
                        sQLString = "SELECT count(*) FROM AttendanceLogs WHERE AttendanceLogId NOT IN (SELECT MAX(AttendanceLogId) FROM AttendanceLogs GROUP BY EmployeeId,AttendanceDate)"; long count = Convert.ToInt64(eTime_ExecuteScalarWithTransaction(sQLString, tran));
                        // The delete runs only when at least one surplus row exists. Otherwise the
                        // table is left untouched.
                        if (count > 0)
                        {
                            // This removes the same set the count found, keeping the newest log
                            // per employee and date. The post-commit unique index on
                            // (AttendanceDate, EmployeeId) needs this, because building a unique
                            // index fails while duplicate keys exist.
                            sQLString = "DELETE  FROM AttendanceLogs WHERE AttendanceLogId NOT IN (SELECT MAX(AttendanceLogId) FROM AttendanceLogs GROUP BY EmployeeId,AttendanceDate)"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                        }
                    }
                    // The version stamp is part of the transaction. If anything before Commit
                    // throws, the Rollback also restores the 6.7 version, so the next call will
                    // attempt the upgrade again.
                    sQLString = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.8'"; eTime_ExecuteNonQueryWithTransaction(sQLString, tran);
                    // The caller's MasterDetail object receives the new version string through the
                    // ref parameter.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.8";
                    // After Commit the transaction is finished. Everything from here on runs
                    // through the non-transactional helpers and cannot be undone by the Rollback
                    // in the catch.
                    tran.Commit();
                    // Only an exact "SQL Server" value builds the index, even though the
                    // transactional else branch ran for every non-Access type.
                    if (DatabaseType == "SQL Server")
                    {
                        // The index is unique on (AttendanceDate, EmployeeId) in that order. With
                        // IGNORE_DUP_KEY = ON, SQL Server discards a later insert that would
                        // duplicate an existing pair and raises only a warning, not an error. ON
                        // [PRIMARY] places the index in the default filegroup.
                        sQLString = "CREATE UNIQUE NONCLUSTERED INDEX IX_AttendanceDate_EmployeeId ON AttendanceLogs ( AttendanceDate ASC,EmployeeId ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]";
                        eTime_ExecuteNonQuery(sQLString);
                    }
                    // Every leave type is reloaded so it can be given fixed allotment defaults.
                    // The effective and last-credited dates depend on whether balances already
                    // exist for the current year.
                    sQLString = "Select * from LeaveTypes";
                    DataTable dt = new DataTable();
                    eTime_FillDataTable(sQLString, "", dt);
                    foreach (DataRow dr in dt.Rows)
                    {
                        string leaveTypeId = dr["LeaveTypeId"].ToString();
                        // The count runs per leave type against EmployeesLeavesBalance for
                        // DateTime.Now.Year. The id is taken from the row as text and placed
                        // directly into the SQL.
                        sQLString = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + leaveTypeId + " and LeaveYear=" + DateTime.Now.Year;
                        // Only whether the count is above zero matters. The value is narrowed with
                        // Convert.ToInt16.
                        int count = Convert.ToInt16(eTime_ExecuteScalar(sQLString));
                        // With the current year Y, a leave type that has balance rows for Y gets
                        // LastLeaveCreditedOn and LeaveTypeEffFrom set to 1 January of Y. A type
                        // with none gets 1 January of Y - 1. All other columns receive the same
                        // fixed defaults: yearly allotment on day '1', measured from JoiningDate,
                        // with encashment and loss of pay off.
                        if (count > 0)
                        {
                            //Update in Effective Year
                            sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId;
                            // Each update is restricted by LeaveTypeId, so one statement runs per
                            // leave type, with no transaction.
                            eTime_ExecuteNonQuery(sQLString);
                        }
                        else
                        {
                            //Update in Previous Year
                            sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId;
                            eTime_ExecuteNonQuery(sQLString);
                        }
                    }
                }
                catch (Exception ex) { tran.Rollback(); }
                // This runs after the first phase whether it committed or rolled back. It is
                // outside any try, so an exception from it leaves the method and skips the whole
                // second phase and the final leave-type pass.
                TransferLogstoMonthWiseTable();
                //2.1.0
                if (DatabaseType == "MS Access")
                {
                    // The outer try only guards the Access group list. Each group below has its
                    // own empty catch, so a failing statement skips the rest of its own group and
                    // moves on to the next group. This lets the same ALTERs be retried safely on a
                    // database that the first phase already changed.
                    try
                    {
                        // The column add and its default of 365 sit in one group. If the column
                        // already exists, the ALTER throws and the 365 is not written either.
                        try { sQLString = "ALTER TABLE MasterSettings Add ODAppliedBeforeDays Number"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update MasterSettings set ODAppliedBeforeDays=365"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // DownloadedLogCount starts at 0 for every device, but only when the
                        // column was newly added here.
                        try { sQLString = "ALTER TABLE Devices Add DownloadedLogCount Number"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Devices set DownloadedLogCount=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // EmployeesAudit copies the Employees column set, including the UIDNo,
                        // PANNo and VoterIdNo columns added above, and adds LastUpdatedOn and
                        // EffectiveFrom. It has no key, so one employee can have many audit rows.
                        // If the table already exists, the create fails quietly.
                        try { sQLString = "CREATE TABLE EmployeesAudit(EmployeeId int,EmployeeName Text(50) NOT NULL,	EmployeeCode Text(50) NOT NULL,	StringCode Text(50) NULL,	NumericCode Number NULL,	Gender Text(255) NOT NULL,	CompanyId Number NOT NULL,	DepartmentId Number NOT NULL,	Designation Text(255) NULL,	CategoryId Number NOT NULL,	DOJ datetime NULL,	DOR datetime NULL,	DOC datetime NULL,	EmployeeCodeInDevice Text(50) NOT NULL,	EmployeeRFIDNumber Text(255) NULL,	EmployementType Text(255) NOT NULL,	Status Text(255) NOT NULL,	EmployeeDevicePassword Text(50) NULL,	EmployeeDeviceGroup Text(50) NULL,	FatherName Text(255) NULL,	MotherName Text(255) NULL,	ResidentialAddress Text(255) NULL,	PermanentAddress Text(255) NULL,	ContactNo Text(255) NULL,	Email Text(255) NULL,	DOB datetime NULL,	PlaceOfBirth Text(255) NULL,	Nomenee1 Text(255) NULL,	Nomenee2 Text(255) NULL,	Remarks ntext NULL,	RecordStatus Number NULL,	C1 Text(255) NULL,	C2 Text(255) NULL,	C3 Text(255) NULL,	C4 Text(255) NULL,	C5 Text(255) NULL,	C6 Text(255) NULL,	C7 Text(255) NULL,	Location Text(255) NULL,	BLOODGROUP Text(255) NULL,	WorkPlace Text(255) NULL,	ExtensionNo Text(255) NULL,	LoginName Text(255) NULL,	LoginPassword Text(255) NULL,	Grade Text(255) NULL,	Team Text(255) NULL,	IsRecieveNotification Number NULL,	HolidayGroup Number NULL,	ShiftGroupId Number NULL,	LastModifiedBy Text(50) NULL,	ShiftRotationMasterId Number NULL,	ReportTo Text(100) NULL,	ShiftType Text(50) NULL,	OfficialPhone Text(50) NULL,	OfficialMobile Text(50) NULL,	PersonaleMailID Text(50) NULL,	UIDNo Text(50) NULL,	PANNo Text(50) NULL,	VoterIdNo Text(50) NULL,MultiShiftGroupId Number Null,LastUpdatedOn DateTime Null,EffectiveFrom DateTime Null)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try
                        {
                            // If the first phase already added these LeaveTypes columns, this
                            // ALTER throws. The per-row loop that follows is then skipped with it,
                            // because both sit in the same try.
                            sQLString = "ALTER TABLE LeaveTypes Add AllotOnMonthDay Text(50),AllotmentType Text(50),IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo, AllotFrom Text(50),AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,AvailFrom Text(50),AvailAfterDaysEmployment Number,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom Text(50),GraceDaysForConfirmation Number,GraceDaysEmploymentCompleted Number"; eTime_ExecuteNonQuery(sQLString);

                            sQLString = "Select * from LeaveTypes";
                            DataTable dt = new DataTable();
                            eTime_FillDataTable(sQLString, "", dt);
                            // The same year rule as after the commit applies here: balance rows
                            // for the current year mean dates on 1 January of this year, and none
                            // means 1 January of last year. The update statement is chosen first
                            // and then run once per row.
                            foreach (DataRow dr in dt.Rows)
                            {
                                string leaveTypeId = dr["LeaveTypeId"].ToString();
                                sQLString = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + leaveTypeId + " and LeaveYear=" + DateTime.Now.Year;
                                int count = Convert.ToInt16(eTime_ExecuteScalar(sQLString));
                                if (count > 0)
                                    sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId;
                                else
                                    sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId;
                                eTime_ExecuteNonQuery(sQLString);
                            }
                        }
                        catch (Exception ex) { }
                        // Two tables receive the same three columns inside one try. If the
                        // EmployeeSpecialEntries ALTER throws, the EmployeeLeaveEntries ALTER is
                        // never attempted.
                        try { sQLString = "ALTER TABLE EmployeeSpecialEntries Add  AppliedDate DateTime,ApprovedDeclinedDate DateTime,ManagerRemarks Text(50)"; eTime_ExecuteNonQuery(sQLString);sQLString = "ALTER TABLE EmployeeLeaveEntries Add  AppliedDate DateTime,ApprovedDeclinedDate DateTime,ManagerRemarks Text(50)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // Attendance locking is added switched off (IsLockAttendance = 0). The
                        // next group sets AttendanceLockOn to 1.
                        try { sQLString = "ALTER TABLE MasterSettings Add  IsLockAttendance Number"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update MasterSettings  set IsLockAttendance=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE MasterSettings Add  AttendanceLockOn Number"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update MasterSettings  set AttendanceLockOn=1"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The new category flag IsContiLateByWithEarlyBy defaults to 0 for every
                        // existing category.
                        try { sQLString = "ALTER TABLE Categories Add  IsContiLateByWithEarlyBy Number"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Categories set  IsContiLateByWithEarlyBy = 0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // Four AttendanceLogs columns are added at once. The three adjustment
                        // counters start at 0, and ApplicableSession is left null.
                        try { sQLString = "ALTER TABLE AttendanceLogs Add ApplicableSession Text(50),LateByAdjustment Number,EarlyByAdjustment Number,LateComEarlygoingAdjustment Number"; eTime_ExecuteNonQuery(sQLString); sQLString = "update AttendanceLogs set LateByAdjustment=0,EarlyByAdjustment=0,LateComEarlygoingAdjustment=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // QuarterDayLeaveDuration is added on its own, but its value of 120 is
                        // written only by the next group. That write therefore happens only if the
                        // DEFAULTGROUPBYREPORTS column is also newly added.
                        try { sQLString = "ALTER TABLE MasterSettings Add  QuarterDayLeaveDuration Number"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // One update sets both settings: 120 for the quarter-day duration and
                        // 'Department Wise' for the report grouping.
                        try { sQLString = "ALTER TABLE MasterSettings Add DEFAULTGROUPBYREPORTS Text(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update MasterSettings  set QuarterDayLeaveDuration=120,DEFAULTGROUPBYREPORTS='Department Wise'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // This is the second chance to add the RFID-with-issue-number flag, this
                        // time paired with a default of 0. If the first phase already created the
                        // column, the ALTER throws and the update is skipped.
                        try { sQLString = "ALTER TABLE ParallelDatabaseExportDetails ADD IsRFIDNoWithIssueNoUnique Number"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update ParallelDatabaseExportDetails set IsRFIDNoWithIssueNoUnique=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // ShiftGroups creation and the Employees.ShiftGroupId reset are tied
                        // together, so the reset only happens when the table is newly created.
                        try { sQLString = "CREATE TABLE ShiftGroups(ShiftGroupId  AUTOINCREMENT Not Null Primary key,ShiftIds Text,ShiftGroupSName Text(50),ShiftGroupFName Text(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Employees set  ShiftGroupId=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // Every existing out-door entry is labelled 'Official' once the column is
                        // added.
                        try { sQLString = "ALTER TABLE EmployeeSpecialEntries Add OutDoorType text(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeeSpecialEntries set OutDoorType='Official'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // This repeats the first phase's leave-entry columns with the same
                        // #-delimited local timestamp. It only takes effect when the first phase
                        // did not add them.
                        try { sQLString = "ALTER TABLE EmployeeLeaveEntries Add LastModifiedDate DateTime,ApplicableSession text(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeeLeaveEntries set LastModifiedDate=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE EmployeeSpecialEntries Add LastModifiedDate DateTime,ApplicableSession text(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeeSpecialEntries set LastModifiedDate=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The category allotment table is retried here, still without a key.
                        try { sQLString = "CREATE TABLE LeaveAllotmentByCategoryId(CategoryId Number Not Null,LeaveTypeId Number,IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo,AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,YearlyLimit Number)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "Create table EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited Double not null)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // A CreditedCycle column is added for an EmployeeLeaveCreditHistory table
                        // that lacks it. If the column is already present, the ALTER fails and is
                        // ignored.
                        try { sQLString = "ALTER TABLE EmployeeLeaveCreditHistory Add CreditedCycle DateTime null"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "Create table EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, AutoAllotedOn DateTime not null)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // Three statements share one try. A failing ALTER on
                        // EmployeesLeavesBalance also skips the 0 back-fill and the ShiftGroupId
                        // reset.
                        try
                        {
                            sQLString = "ALTER TABLE EmployeesLeavesBalance Add  IsLeaveCarryForwarded Number"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Update Employees set  ShiftGroupId=0"; eTime_ExecuteNonQuery(sQLString);
                        }
                        catch (Exception ex) { }
                        try { sQLString = "CREATE TABLE EmployeeHistory(EmployeeHistoryId  AUTOINCREMENT Not Null Primary key,EmployeeId Number,EmployeeDetails Text,UpdatedOn DateTime)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "CREATE TABLE LeaveTypeHistory(LeaveTypeHistoryId  AUTOINCREMENT Not Null Primary key,LeaveTypeId Number,LeaveTypeDetails Text,UpdatedOn DateTime)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The status column and its derivation from IsApproved (0 to 'Applied', 1
                        // to 'Approved') stay together, so the mapping runs only when the column
                        // is newly added.
                        try
                        {
                            sQLString = "ALTER TABLE EmployeeLeaveEntries Add LeaveApplicationStatus Text(50)"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1"; eTime_ExecuteNonQuery(sQLString);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sQLString = "ALTER TABLE EmployeeSpecialEntries Add ODApplicationStatus Text(50)"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1"; eTime_ExecuteNonQuery(sQLString);
                        }
                        catch (Exception ex) { }
                        // EmploymentStatus is created and seeded in one group. If the table
                        // exists, the create throws and no extra Working or Resigned rows are
                        // inserted.
                        try
                        {
                            sQLString = "CREATE TABLE EmploymentStatus(Status Text(50))"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Insert Into EmploymentStatus(Status) values('Working')"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Insert Into EmploymentStatus(Status) values('Resigned')"; eTime_ExecuteNonQuery(sQLString);
                        }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE Employees Add  UIDNo Text(50),PANNo Text(50),VoterIdNo Text(50)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "CREATE TABLE ShiftGroups(ShiftGroupId  AUTOINCREMENT Not Null Primary key,ShiftIds Text,ShiftGroupSName Text(50),ShiftGroupFName Text(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Employees set  ShiftGroupId=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The two limit columns are converted to double again. If the first ALTER
                        // fails, the CarryForwardLimit change is skipped.
                        try
                        {
                            sQLString = "ALTER TABLE LeaveTypes alter column YearlyLimit double"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "ALTER TABLE LeaveTypes alter column CarryForwardLimit double"; eTime_ExecuteNonQuery(sQLString);

                        }
                        catch (Exception ex) { }
                        // The export flags and the Devices columns share one group. If the
                        // ParallelDatabaseExportDetails ALTER fails, the Devices columns are not
                        // attempted here either.
                        try
                        {
                            sQLString = "ALTER TABLE ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique YesNo, IsEmpCodeUnique YesNo, IsLogDateUnique YesNo, IsLogTimeUnique YesNo, IsLogDateTimeUnique YesNo, IsRFIDUnique YesNo"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=No,IsEmpCodeUnique=No,IsLogDateUnique=No,IsLogTimeUnique=No,IsLogDateTimeUnique=No,IsRFIDUnique=No"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "ALTER TABLE Devices Add MasterDeviceId Number,CompanyId Number"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Devices set MasterDeviceId=0,CompanyId=0"; eTime_ExecuteNonQuery(sQLString);
                        }
                        catch (Exception ex) { }
                        // The category flag IsDeductBreakDuInOTWOHP is added with 0 as its
                        // starting value.
                        try { sQLString = "ALTER TABLE Categories Add IsDeductBreakDuInOTWOHP Number"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Categories set IsDeductBreakDuInOTWOHP=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // Flexi shifts that end the next day start disabled, with the next-day end
                        // time stored as the text '00:00'.
                        try { sQLString = "ALTER TABLE Shifts Add IsFlexiShiftEndNextDay Number,FlexiShiftNextDayEndTime Text(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Shifts set IsFlexiShiftEndNextDay=0,FlexiShiftNextDayEndTime='00:00'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The second partial-day settings start off. PartialDay2 is stored as the
                        // text 'Saturday', and HalfDay2Days uses the same comma list with a
                        // trailing comma as HalfDayDays.
                        try { sQLString = "ALTER TABLE Shifts Add IsPartialDay2Applicable Number,PartialDay2 Text(50),HalfDay2Days Text(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Shifts set IsPartialDay2Applicable =0,PartialDay2 ='Saturday',HalfDay2Days ='1,2,3,4,5,'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // Each new report field holds three $-separated parts. For example,
                        // Field35 becomes True, then UIDNo, then UID No. Field38 starts as an
                        // empty string.
                        try { sQLString = "ALTER TABLE ExcelAttendanceLogs_Report Add Field35 Text(50),Field36 Text(50),Field37 Text(50),Field38 Text(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update ExcelAttendanceLogs_Report set Field35='True$UIDNo$UID No',Field36='True$PANNo$PAN No',Field37='True$VoterIdNo$Voter IdNo',Field38=''"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // Field34 follows the same packed pattern,
                        // True$EmployeeCodeInDevice$Employee Device Code, and is added in its own
                        // group so it does not depend on Fields 35 to 38.
                        try { sQLString = "ALTER TABLE ExcelAttendanceLogs_Report Add Field34 Text(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update ExcelAttendanceLogs_Report set Field34='True$EmployeeCodeInDevice$Employee Device Code'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                    }
                    catch (Exception ex) { }
                }
                else if (DatabaseType == "SQL Server")
                {
                    // The SQL Server list follows the Access list in structure. Every column add
                    // is tried in its own group with an empty catch, using int and varchar types.
                    try
                    {
                        try { sQLString = "ALTER TABLE MasterSettings Add ODAppliedBeforeDays int"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update MasterSettings set ODAppliedBeforeDays=365"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE Devices Add DownloadedLogCount int"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Devices set DownloadedLogCount=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The SQL Server audit table uses nvarchar for most text and ntext for
                        // Remarks. It has no key, and EmployeeId is required.
                        try { sQLString = "CREATE TABLE dbo.EmployeesAudit(EmployeeId int  NOT NULL,	EmployeeName nvarchar(50) NOT NULL,	EmployeeCode nvarchar(50) NOT NULL,	StringCode nvarchar(50) NULL,	NumericCode int NULL,	Gender nvarchar(255) NOT NULL,	CompanyId int NOT NULL,	DepartmentId int NOT NULL,	Designation nvarchar(255) NULL,	CategoryId int NOT NULL,	DOJ datetime NULL,	DOR datetime NULL,	DOC datetime NULL,	EmployeeCodeInDevice nvarchar(50) NOT NULL,	EmployeeRFIDNumber nvarchar(255) NULL,	EmployementType nvarchar(255) NOT NULL,	Status nvarchar(255) NOT NULL,	EmployeeDevicePassword nvarchar(50) NULL,	EmployeeDeviceGroup nvarchar(50) NULL,	FatherName nvarchar(255) NULL,	MotherName nvarchar(255) NULL,	ResidentialAddress nvarchar(255) NULL,	PermanentAddress nvarchar(255) NULL,	ContactNo nvarchar(255) NULL,	Email nvarchar(255) NULL,	DOB datetime NULL,	PlaceOfBirth nvarchar(255) NULL,	Nomenee1 nvarchar(255) NULL,	Nomenee2 nvarchar(255) NULL,	Remarks ntext NULL,	RecordStatus int NULL,	C1 nvarchar(255) NULL,	C2 nvarchar(255) NULL,	C3 nvarchar(255) NULL,	C4 nvarchar(255) NULL,	C5 nvarchar(255) NULL,	C6 nvarchar(255) NULL,	C7 nvarchar(255) NULL,	Location nvarchar(255) NULL,	BLOODGROUP nvarchar(255) NULL,	WorkPlace nvarchar(255) NULL,	ExtensionNo nvarchar(255) NULL,	LoginName nvarchar(255) NULL,	LoginPassword nvarchar(255) NULL,	Grade nvarchar(255) NULL,	Team nvarchar(255) NULL,	IsRecieveNotification int NULL,	HolidayGroup int NULL,	ShiftGroupId int NULL,	LastModifiedBy nvarchar(50) NULL,	ShiftRotationMasterId int NULL,	ReportTo varchar(500) NULL,	ShiftType varchar(50) NULL,	OfficialPhone varchar(50) NULL,	OfficialMobile varchar(50) NULL,	PersonaleMailID varchar(50) NULL,	UIDNo varchar(50) NULL,	PANNo varchar(50) NULL,	VoterIdNo varchar(50) NULL,MultiShiftGroupId int Null,LastUpdatedOn DateTime Null,EffectiveFrom DateTime Null)	"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // Two settings are added together. IsBiometricAttendance starts at 1, and
                        // WEBURL gets a fixed local address.
                        try { sQLString = "ALTER TABLE MasterSettings Add IsBiometricAttendance int,WEBURL varchar(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "update MasterSettings set IsBiometricAttendance=1,WEBURL='http://localhost:81'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE EmployeeSpecialEntries Add  AppliedDate DateTime,ApprovedDeclinedDate DateTime,ManagerRemarks varchar(200)"; eTime_ExecuteNonQuery(sQLString);sQLString = "ALTER TABLE EmployeeLeaveEntries Add  AppliedDate DateTime,ApprovedDeclinedDate DateTime,ManagerRemarks varchar(200)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE MasterSettings Add  IsLockAttendance int"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update MasterSettings  set IsLockAttendance=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE MasterSettings Add  AttendanceLockOn int"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update MasterSettings  set AttendanceLockOn=1"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE Categories Add  IsContiLateByWithEarlyBy int"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Categories set  IsContiLateByWithEarlyBy = 0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The three attendance columns and LateComEarlygoingAdjustment are added
                        // in separate groups. An existing first set therefore does not prevent the
                        // fourth column from being added.
                        try { sQLString = "ALTER TABLE AttendanceLogs Add ApplicableSession varchar(50),LateByAdjustment int,EarlyByAdjustment int"; eTime_ExecuteNonQuery(sQLString); sQLString = "update AttendanceLogs set LateByAdjustment=0,EarlyByAdjustment=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE AttendanceLogs Add LateComEarlygoingAdjustment int"; eTime_ExecuteNonQuery(sQLString); sQLString = "update AttendanceLogs set LateComEarlygoingAdjustment=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // Both settings columns are added in one ALTER here, so the 120 and
                        // 'Department Wise' defaults are written whenever that ALTER succeeds.
                        try { sQLString = "ALTER TABLE MasterSettings Add  QuarterDayLeaveDuration int,DEFAULTGROUPBYREPORTS varchar(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update MasterSettings  set QuarterDayLeaveDuration=120,DEFAULTGROUPBYREPORTS='Department Wise'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        //2.1.0

                        try
                        {
                            sQLString = "ALTER TABLE LeaveTypes Add AllotOnMonthDay Text(50),AllotmentType Text(50),IsLeaveEncashment YesNo,LeaveEncashmentMinBalance double,IsLossOfPay YesNo, AllotFrom Text(50),AllotAfterDaysEmployment Number,IncreaseLeaveBy Float,EmploymentCompleted Number,AvailFrom Text(50),AvailAfterDaysEmployment Number,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom Text(50),GraceDaysForConfirmation Number,GraceDaysEmploymentCompleted Number"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Select * from LeaveTypes";
                            DataTable dt = new DataTable();
                            eTime_FillDataTable(sQLString, "", dt);
                            // If the ALTER above succeeds, each leave type is stamped with the
                            // same defaults and the same current-year or previous-year rule as the
                            // other branches.
                            foreach (DataRow dr in dt.Rows)
                            {
                                string leaveTypeId = dr["LeaveTypeId"].ToString();
                                sQLString = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + leaveTypeId + " and LeaveYear=" + DateTime.Now.Year;
                                int count = Convert.ToInt16(eTime_ExecuteScalar(sQLString));
                                if (count > 0)
                                    sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId;
                                else
                                    sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId;
                                eTime_ExecuteNonQuery(sQLString);
                            }
                        }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE ParallelDatabaseExportDetails ADD IsRFIDNoWithIssueNoUnique int"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update ParallelDatabaseExportDetails set IsRFIDNoWithIssueNoUnique=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE EmployeeSpecialEntries Add OutDoorType varchar(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeeSpecialEntries set OutDoorType='Official'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // This ShiftGroups definition has ShiftIds as varchar(50). It only applies
                        // when the first phase did not already create the table with varchar(250).
                        try { sQLString = "CREATE TABLE dbo.ShiftGroups(ShiftGroupId Int identity(1,1),ShiftIds varchar(50),ShiftGroupSName varchar(50),ShiftGroupFName varchar(50),CONSTRAINT ShiftGroups_PK PRIMARY KEY (ShiftGroupID))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Employees set  ShiftGroupId=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE EmployeeLeaveEntries Add LastModifiedDate DateTime,ApplicableSession varchar(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeeLeaveEntries set LastModifiedDate=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE EmployeeSpecialEntries Add LastModifiedDate DateTime,ApplicableSession varchar(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeeSpecialEntries set LastModifiedDate=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "CREATE TABLE dbo.LeaveAllotmentByCategoryId(CategoryId int,LeaveTypeId int,IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int,AllotAfterDaysEmployment int,IncreaseLeaveBy Float,EmploymentCompleted int,YearlyLimit int)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "Create table dbo.EmployeeLeaveCreditHistory(EmployeeLeaveCreditHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited float not null)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE EmployeeLeaveCreditHistory Add CreditedCycle DateTime null"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "Create table dbo.EmpAutoLeaveAllotHistory(EmpAutoLeaveAllotHistoryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, AutoAllotedOn DateTime not null)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try
                        {
                            // Three statements run in order in one group. A failing ALTER skips
                            // both the balance back-fill and the ShiftGroupId reset.
                            sQLString = "ALTER TABLE EmployeesLeavesBalance Add  IsLeaveCarryForwarded int"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Employees set  ShiftGroupId=0"; eTime_ExecuteNonQuery(sQLString);
                        }
                        catch (Exception ex) { }
                        try { sQLString = "CREATE TABLE dbo.EmployeeHistory(EmployeeHistoryId int  identity(1,1),EmployeeId int,EmployeeDetails varchar(1000),UpdatedOn DateTime)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "CREATE TABLE dbo.LeaveTypeHistory(LeaveTypeHistoryId int  identity(1,1),LeaveTypeId int,LeaveTypeDetails varchar(1000),UpdatedOn DateTime)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try
                        {
                            sQLString = "ALTER TABLE EmployeeLeaveEntries Add LeaveApplicationStatus varchar(50)"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1"; eTime_ExecuteNonQuery(sQLString);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            sQLString = "ALTER TABLE EmployeeSpecialEntries Add ODApplicationStatus varchar(50)"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1"; eTime_ExecuteNonQuery(sQLString);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // The lookup table is created and seeded in one group. An existing
                            // table means no second pair of rows is inserted.
                            sQLString = "CREATE TABLE dbo.EmploymentStatus(Status varchar(50))"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Insert Into EmploymentStatus(Status) values('Working')"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Insert Into EmploymentStatus(Status) values('Resigned')"; eTime_ExecuteNonQuery(sQLString);
                        }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE Employees Add  UIDNo varchar(50),PANNo varchar(50),VoterIdNo varchar(50)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "CREATE TABLE dbo.ShiftGroups(ShiftGroupId Int identity(1,1),ShiftIds varchar(50),ShiftGroupSName varchar(50),ShiftGroupFName varchar(50),CONSTRAINT ShiftGroups_PK PRIMARY KEY (ShiftGroupID))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Employees set  ShiftGroupId=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try
                        {
                            sQLString = "ALTER TABLE LeaveTypes alter column YearlyLimit float"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "ALTER TABLE LeaveTypes alter column CarryForwardLimit float"; eTime_ExecuteNonQuery(sQLString);

                        }
                        catch (Exception ex) { }
                        try
                        {
                            // This is a second attempt at the LeaveTypes allotment columns, this
                            // time with varchar, int and float types, followed by the same per-row
                            // year rule.
                            sQLString = "ALTER TABLE LeaveTypes Add AllotOnMonthDay varchar(50),AllotmentType varchar(50),IsLeaveEncashment int,LeaveEncashmentMinBalance float,IsLossOfPay int, AllotFrom varchar(50),AllotAfterDaysEmployment int,IncreaseLeaveBy float,EmploymentCompleted int,AvailFrom varchar(50),AvailAfterDaysEmployment int,LastLeaveCreditedOn DateTime,LeaveTypeEffFrom varchar(50),GraceDaysForConfirmation int,GraceDaysEmploymentCompleted int"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Select * from LeaveTypes";
                            DataTable dt = new DataTable();
                            eTime_FillDataTable(sQLString, "", dt);
                            foreach (DataRow dr in dt.Rows)
                            {
                                string leaveTypeId = dr["LeaveTypeId"].ToString();
                                sQLString = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + leaveTypeId + " and LeaveYear=" + DateTime.Now.Year;
                                int count = Convert.ToInt16(eTime_ExecuteScalar(sQLString));
                                if (count > 0)
                                    sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId;
                                else
                                    sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId;
                                eTime_ExecuteNonQuery(sQLString);
                            }
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // The export flags and Devices columns are grouped as in Access. The
                            // Devices change is not attempted if the first ALTER fails.
                            sQLString = "ALTER TABLE ParallelDatabaseExportDetails Add IsEmpDeviceCodeUnique int, IsEmpCodeUnique int, IsLogDateUnique int, IsLogTimeUnique int, IsLogDateTimeUnique int, IsRFIDUnique int"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=0,IsEmpCodeUnique=0,IsLogDateUnique=0,IsLogTimeUnique=0,IsLogDateTimeUnique=0,IsRFIDUnique=0"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "ALTER TABLE Devices Add MasterDeviceId int,CompanyId int"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Devices set MasterDeviceId=0,CompanyId=0"; eTime_ExecuteNonQuery(sQLString);
                        }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE Categories Add IsDeductBreakDuInOTWOHP int"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Categories set IsDeductBreakDuInOTWOHP=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE Shifts Add IsFlexiShiftEndNextDay int,FlexiShiftNextDayEndTime varchar(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Shifts set IsFlexiShiftEndNextDay=0,FlexiShiftNextDayEndTime='00:00'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // PartialDay2 and HalfDay2Days are nvarchar on SQL Server. The defaults
                        // match the Access branch.
                        try { sQLString = "ALTER TABLE Shifts Add IsPartialDay2Applicable int,PartialDay2 nvarchar(50),HalfDay2Days nvarchar(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Shifts set IsPartialDay2Applicable =0,PartialDay2 ='Saturday',HalfDay2Days ='1,2,3,4,5,'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The packed report captions match the Access values. Fields 35 to 38 are
                        // added before Field34 in this branch, but each is in its own group.
                        try { sQLString = "ALTER TABLE ExcelAttendanceLogs_Report Add Field35 nvarchar(50),Field36 nvarchar(50),Field37 nvarchar(50),Field38 nvarchar(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update ExcelAttendanceLogs_Report set Field35='True$UIDNo$UID No',Field36='True$PANNo$PAN No',Field37='True$VoterIdNo$Voter IdNo',Field38=''"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE ExcelAttendanceLogs_Report Add Field34 varchar(50)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update ExcelAttendanceLogs_Report set Field34='True$EmployeeCodeInDevice$Employee Device Code'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                    }
                    catch (Exception ex) { }
                }
                else if (DatabaseType.ToLower() == "oracle")
                {
                    // Oracle is reached only in the second phase here. Its statements wrap added
                    // columns in ADD ( ... ) and use NUMBER(10,0) for ids, counts and flags,
                    // VARCHAR2 for text, FLOAT(126) for fractional values and DATE for timestamps.
                    try
                    {
                        try { sQLString = "ALTER TABLE Devices Add DOWNLOADEDLOGCOUNT NUMBER(10,0)"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Devices set DownloadedLogCount=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The Oracle audit table mirrors the other databases with upper-case
                        // names. Remarks is NVARCHAR2(255) here instead of an unbounded text type.
                        try { sQLString = "CREATE TABLE EMPLOYEESAUDIT(EMPLOYEEID NUMBER(10,0)  NOT NULL,	EMPLOYEENAME VARCHAR2(50) NOT NULL,	EMPLOYEECODE VARCHAR2(50) NOT NULL,	STRINGCODE VARCHAR2(50) NULL,	NUMERICCODE NUMBER(10,0) NULL,	GENDER VARCHAR2(255) NOT NULL,	COMPANYID NUMBER(10,0) NOT NULL,	DEPARTMENTID NUMBER(10,0) NOT NULL,	DESIGNATION VARCHAR2(255) NULL,	CATEGORYID NUMBER(10,0) NOT NULL,	DOJ Date NULL,	DOR Date NULL,	DOC Date NULL,	EMPLOYEECODEINDEVICE VARCHAR2(50) NOT NULL,	EMPLOYEERFIDNUMBER VARCHAR2(255) NULL,	EMPLOYEMENTTYPE VARCHAR2(255) NOT NULL,	STATUS VARCHAR2(255) NOT NULL,	EMPLOYEEDEVICEPASSWORD VARCHAR2(50) NULL,	EMPLOYEEDEVICEGROUP VARCHAR2(50) NULL,	FATHERNAME VARCHAR2(255) NULL,	MOTHERNAME VARCHAR2(255) NULL,	RESIDENTIALADDRESS VARCHAR2(255) NULL,	PERMANENTADDRESS VARCHAR2(255) NULL,	CONTACTNO VARCHAR2(255) NULL,	EMAIL VARCHAR2(255) NULL,	DOB Date NULL,	PLACEOFBIRTH VARCHAR2(255) NULL,	NOMENEE1 VARCHAR2(255) NULL,	NOMENEE2 VARCHAR2(255) NULL,	REMARKS NVARCHAR2(255) NULL,	RECORDSTATUS NUMBER(10,0) NULL,	C1 VARCHAR2(255) NULL,	C2 VARCHAR2(255) NULL,	C3 VARCHAR2(255) NULL,	C4 VARCHAR2(255) NULL,	C5 VARCHAR2(255) NULL,	C6 VARCHAR2(255) NULL,	C7 VARCHAR2(255) NULL,	LOCATION VARCHAR2(255) NULL,	BLOODGROUP VARCHAR2(255) NULL,	WORKPLACE VARCHAR2(255) NULL,	EXTENSIONNO VARCHAR2(255) NULL,	LOGINNAME VARCHAR2(255) NULL,	LOGINPASSWORD VARCHAR2(255) NULL,	GRADE VARCHAR2(255) NULL,	TEAM VARCHAR2(255) NULL,	ISRECIEVENOTIFICATION NUMBER(10,0) NULL,	HOLIDAYGROUP NUMBER(10,0) NULL,	SHIFTGROUPID NUMBER(10,0) NULL,	LASTMODIFIEDBY VARCHAR2(50) NULL,	SHIFTROTATIONMASTERID NUMBER(10,0) NULL,	REPORTTO VARCHAR2(500) NULL,	SHIFTTYPE VARCHAR2(50) NULL,	OFFICIALPHONE VARCHAR2(50) NULL,	OFFICIALMOBILE VARCHAR2(50) NULL,	PERSONALEMAILID VARCHAR2(50) NULL,	UIDNO VARCHAR2(50) NULL,	PANNO VARCHAR2(50) NULL,	VOTERIDNO VARCHAR2(50) NULL,MULTISHIFTGROUPID Number(10,0) NULL,LASTUPDATEDON DATE NULL,EFFECTIVEFROM DATE NULL)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // MASTERSETTINGS receives ODAPPLIEDBEFOREDAYS, and the unquoted mixed-case
                        // name in the update resolves to the upper-case column. Every existing row
                        // gets 365.
                        try { sQLString = "ALTER TABLE MASTERSETTINGS Add (ODAPPLIEDBEFOREDAYS NUMBER(10,0))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update MasterSettings set ODAppliedBeforeDays=365"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE MASTERSETTINGS Add (ISBIOMETRICATTENDANCE NUMBER(10,0),WEBURL VARCHAR2(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "update MasterSettings set IsBiometricAttendance=1,WEBURL='http://localhost:81'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE EMPLOYEESPECIALENTRIES ADD(  APPLIEDDATE DATE,APPROVEDDECLINEDDATE DATE,MANAGERREMARKS VARCHAR2(200))"; eTime_ExecuteNonQuery(sQLString);sQLString = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD(  APPLIEDDATE DATE,APPROVEDDECLINEDDATE DATE,MANAGERREMARKS VARCHAR2(200))"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE MASTERSETTINGS ADD(  ISLOCKATTENDANCE NUMBER(10,0))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update MasterSettings  set IsLockAttendance=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE MASTERSETTINGS ADD(  ATTENDANCELOCKON NUMBER(10,0))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update MasterSettings  set AttendanceLockOn=1"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE CATEGORIES ADD(  ISCONTILATEBYWITHEARLYBY NUMBER(10,0))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Categories set  IsContiLateByWithEarlyBy = 0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // Four AttendanceLogs columns are added in one parenthesised ADD, and the
                        // three adjustment counters start at 0.
                        try { sQLString = "ALTER TABLE ATTENDANCELOGS ADD( APPLICABLESESSION VARCHAR2(50),LATEBYADJUSTMENT NUMBER(10,0),EARLYBYADJUSTMENT NUMBER(10,0),LATECOMEARLYGOINGADJUSTMENT NUMBER(10,0))"; eTime_ExecuteNonQuery(sQLString); sQLString = "update AttendanceLogs set LateByAdjustment=0,EarlyByAdjustment=0,LateComEarlygoingAdjustment=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE MASTERSETTINGS ADD(  QUARTERDAYLEAVEDURATION NUMBER(10,0),DEFAULTGROUPBYREPORTS VARCHAR2(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update MasterSettings  set QuarterDayLeaveDuration=120,DEFAULTGROUPBYREPORTS='Department Wise'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try
                        {
                            // This uses Oracle types for the allotment columns. The per-row year
                            // stamping below runs only if this ALTER succeeds.
                            sQLString = "ALTER TABLE LEAVETYPES ADD( ALLOTONMONTHDAY varchar2(50),ALLOTMENTTYPE varchar2(50),ISLEAVEENCASHMENT NUMBER(10,0),LEAVEENCASHMENTMINBALANCE FLOAT(126),ISLOSSOFPAY NUMBER(10,0), ALLOTFROM varchar2(50),ALLOTAFTERDAYSEMPLOYMENT NUMBER(10,0),INCREASELEAVEBY FLOAT(126),EMPLOYMENTCOMPLETED NUMBER(10,0),AVAILFROM varchar2(50),AVAILAFTERDAYSEMPLOYMENT NUMBER(10,0),LASTLEAVECREDITEDON DATE,LEAVETYPEEFFFROM varchar2(50),GRACEDAYSFORCONFIRMATION NUMBER(10,0),GRACEDAYSEMPLOYMENTCOMPLETED NUMBER(10,0))"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Select * from LeaveTypes";
                            DataTable dt = new DataTable();
                            eTime_FillDataTable(sQLString, "", dt);
                            foreach (DataRow dr in dt.Rows)
                            {
                                string leaveTypeId = dr["LeaveTypeId"].ToString();
                                sQLString = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + leaveTypeId + " and LeaveYear=" + DateTime.Now.Year;
                                int count = Convert.ToInt16(eTime_ExecuteScalar(sQLString));
                                if (count > 0)
                                    sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId;
                                else
                                    sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId;
                                eTime_ExecuteNonQuery(sQLString);
                            }
                        }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE PARALLELDATABASEEXPORTDETAILS ADD( ISRFIDNOWITHISSUENOUNIQUE NUMBER(10,0))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update ParallelDatabaseExportDetails set IsRFIDNoWithIssueNoUnique=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE EMPLOYEESPECIALENTRIES ADD( OUTDOORTYPE VARCHAR2(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeeSpecialEntries set OutDoorType='Official'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The Oracle SHIFTGROUPS table has a primary key on SHIFTGROUPID but no
                        // identity column. Ids must therefore be supplied by whatever inserts
                        // rows.
                        try { sQLString = "CREATE TABLE SHIFTGROUPS(SHIFTGROUPID NUMBER(10,0) ,SHIFTIDS VARCHAR2(50),SHIFTGROUPSNAME VARCHAR2(50),SHIFTGROUPFNAME VARCHAR2(50),CONSTRAINT SHIFTGROUPS_PK PRIMARY KEY (SHIFTGROUPID))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Employees set  ShiftGroupId=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD( LASTMODIFIEDDATE DATE,APPLICABLESESSION VARCHAR2(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeeLeaveEntries set LastModifiedDate=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE EMPLOYEESPECIALENTRIES ADD( LASTMODIFIEDDATE DATE,APPLICABLESESSION VARCHAR2(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeeSpecialEntries set LastModifiedDate=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "#,ApplicableSession=''"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The category allotment table has no key, and every column is nullable.
                        try { sQLString = "CREATE TABLE LEAVEALLOTMENTBYCATEGORYID(CATEGORYID NUMBER(10,0),LEAVETYPEID NUMBER(10,0),ISLEAVEENCASHMENT NUMBER(10,0),LEAVEENCASHMENTMINBALANCE FLOAT(126),ISLOSSOFPAY NUMBER(10,0),ALLOTAFTERDAYSEMPLOYMENT NUMBER(10,0),INCREASELEAVEBY FLOAT(126),EMPLOYMENTCOMPLETED NUMBER(10,0),YEARLYLIMIT NUMBER(10,0))"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "CREATE TABLE EMPAUTOLEAVEALLOTHISTORY(EMPAUTOLEAVEALLOTHISTORYID NUMBER(10,0) , EMPLOYEEID NUMBER(10,0) NOT NULL, LEAVETYPEID NUMBER(10,0) NOT NULL, AUTOALLOTEDON DATE NOT NULL)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // Only the CREDITEDCYCLE column is added to the credit-history table in
                        // this branch. If the table does not exist, the ALTER fails and is
                        // ignored.
                        try { sQLString = "ALTER TABLE EMPLOYEELEAVECREDITHISTORY ADD( CREDITEDCYCLE DATE NULL)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "CREATE TABLE EMPAUTOLEAVEALLOTHISTORY(EMPAUTOLEAVEALLOTHISTORYID NUMBER(10,0) , EMPLOYEEID NUMBER(10,0) NOT NULL, LEAVETYPEID NUMBER(10,0) NOT NULL, AUTOALLOTEDON DATE NOT NULL)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The balance flag, its 0 back-fill and the ShiftGroupId reset form one
                        // group, so all three depend on the ALTER succeeding.
                        try { sQLString = "ALTER TABLE EMPLOYEESLEAVESBALANCE ADD(  ISLEAVECARRYFORWARDED NUMBER(10,0))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeesLeavesBalance set  IsLeaveCarryForwarded=0"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Employees set  ShiftGroupId=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "CREATE TABLE EMPLOYEEHISTORY(EMPLOYEEHISTORYID NUMBER(10,0)  ,EMPLOYEEID NUMBER(10,0),EMPLOYEEDETAILS VARCHAR2(1000),UPDATEDON DATE)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "CREATE TABLE LEAVETYPEHISTORY(LEAVETYPEHISTORYID NUMBER(10,0)  ,LEAVETYPEID NUMBER(10,0),LEAVETYPEDETAILS VARCHAR2(1000),UPDATEDON DATE)"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The leave-application status column and its mapping from IsApproved sit
                        // on one line in a single group.
                        try { sQLString = "ALTER TABLE EMPLOYEELEAVEENTRIES ADD( LEAVEAPPLICATIONSTATUS VARCHAR2(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Applied' where IsApproved=0"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeeLeaveEntries set LeaveApplicationStatus='Approved' where IsApproved=1"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE EMPLOYEESPECIALENTRIES ADD( ODAPPLICATIONSTATUS VARCHAR2(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeeSpecialEntries set ODApplicationStatus='Applied' where IsApproved=0"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update EmployeeSpecialEntries set ODApplicationStatus='Approved' where IsApproved=1"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The lookup table is created and seeded with Working and Resigned in one
                        // group.
                        try { sQLString = "CREATE TABLE EMPLOYMENTSTATUS(STATUS VARCHAR2(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Insert into EmploymentStatus(Status) values('Working')"; eTime_ExecuteNonQuery(sQLString); sQLString = "Insert into EmploymentStatus(Status) values('Resigned')"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE EMPLOYEES ADD(  UIDNO VARCHAR2(50),PANNO VARCHAR2(50),VOTERIDNO VARCHAR2(50))"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "CREATE TABLE SHIFTGROUPS(SHIFTGROUPID NUMBER(10,0) ,SHIFTIDS VARCHAR2(50),SHIFTGROUPSNAME VARCHAR2(50),SHIFTGROUPFNAME VARCHAR2(50),CONSTRAINT SHIFTGROUPS_PK PRIMARY KEY (SHIFTGROUPID))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Employees set  ShiftGroupId=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try
                        {
                            sQLString = "ALTER TABLE LEAVETYPES ALTER COLUMN YEARLYLIMIT FLOAT(126))"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "ALTER TABLE LeaveTypes alter column CarryForwardLimit FLOAT(126))"; eTime_ExecuteNonQuery(sQLString);

                        }
                        catch (Exception ex) { }
                        try
                        {
                            // This repeats the Oracle allotment columns with identical types. The
                            // per-row update in this group runs only if the ALTER succeeds.
                            sQLString = "ALTER TABLE LEAVETYPES ADD( ALLOTONMONTHDAY VARCHAR2(50),ALLOTMENTTYPE VARCHAR2(50),ISLEAVEENCASHMENT NUMBER(10,0),LEAVEENCASHMENTMINBALANCE FLOAT(126),ISLOSSOFPAY NUMBER(10,0), ALLOTFROM VARCHAR2(50),ALLOTAFTERDAYSEMPLOYMENT NUMBER(10,0),INCREASELEAVEBY FLOAT(126),EMPLOYMENTCOMPLETED NUMBER(10,0),AVAILFROM VARCHAR2(50),AVAILAFTERDAYSEMPLOYMENT NUMBER(10,0),LASTLEAVECREDITEDON DATE,LEAVETYPEEFFFROM VARCHAR2(50),GRACEDAYSFORCONFIRMATION NUMBER(10,0),GRACEDAYSEMPLOYMENTCOMPLETED NUMBER(10,0))"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Select * from LeaveTypes";
                            DataTable dt = new DataTable();
                            eTime_FillDataTable(sQLString, "", dt);
                            foreach (DataRow dr in dt.Rows)
                            {
                                string leaveTypeId = dr["LeaveTypeId"].ToString();
                                sQLString = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + leaveTypeId + " and LeaveYear=" + DateTime.Now.Year;
                                int count = Convert.ToInt16(eTime_ExecuteScalar(sQLString));
                                if (count > 0)
                                    sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId;
                                else
                                    sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId;
                                eTime_ExecuteNonQuery(sQLString);
                            }
                        }
                        catch (Exception ex) { }
                        try
                        {
                            // Six NUMBER(10,0) export flags are added, all set to 0, followed by
                            // the Devices columns in the same group.
                            sQLString = "ALTER TABLE PARALLELDATABASEEXPORTDETAILS ADD( ISEMPDEVICECODEUNIQUE NUMBER(10,0), ISEMPCODEUNIQUE NUMBER(10,0), ISLOGDATEUNIQUE NUMBER(10,0), ISLOGTIMEUNIQUE NUMBER(10,0), ISLOGDATETIMEUNIQUE NUMBER(10,0), ISRFIDUNIQUE NUMBER(10,0))"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "Update ParallelDatabaseExportDetails set IsEmpDeviceCodeUnique=0,IsEmpCodeUnique=0,IsLogDateUnique=0,IsLogTimeUnique=0,IsLogDateTimeUnique=0,IsRFIDUnique=0"; eTime_ExecuteNonQuery(sQLString);
                            sQLString = "ALTER TABLE DEVICES ADD( MASTERDEVICEID NUMBER(10,0),COMPANYID NUMBER(10,0))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Devices set MasterDeviceId=0,CompanyId=0"; eTime_ExecuteNonQuery(sQLString);
                        }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE CATEGORIES Add (ISDEDUCTBREAKDUINOTWOHP NUMBER(10,0))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Categories set IsDeductBreakDuInOTWOHP=0"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // The new flexi-shift column is written partly in mixed case and partly in
                        // upper case. Unquoted Oracle identifiers are folded to upper case, so
                        // both spellings refer to the same column.
                        try { sQLString = "ALTER TABLE SHIFTS Add (ISFLEXISHIFTENDNEXTDAY NUMBER(10,0),FlexiShiftNextDayEndTime VARCHAR2(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Shifts set IsFlexiShiftEndNextDay=0,FLEXISHIFTNEXTDAYENDTIME='00:00'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE SHIFTS Add (ISPARTIALDAY2APPLICABLE NUMBER(10,0),PARTIALDAY2 VARCHAR2(50),HALFDAY2DAYS VARCHAR2(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update Shifts set IsPartialDay2Applicable =0,PartialDay2 ='Saturday',HalfDay2Days ='1,2,3,4,5,'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        // Field34 gets its packed caption before Fields 35 to 38 in this branch.
                        // Each set is in its own group.
                        try { sQLString = "ALTER TABLE EXCELATTENDANCELOGS_REPORT Add (FIELD34 VARCHAR2(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update ExcelAttendanceLogs_Report set Field34='True$EmployeeCodeInDevice$Employee Device Code'"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                        try { sQLString = "ALTER TABLE EXCELATTENDANCELOGS_REPORT Add (FIELD35 VARCHAR2(50),FIELD36 VARCHAR2(50),FIELD37 VARCHAR2(50),FIELD38 VARCHAR2(50))"; eTime_ExecuteNonQuery(sQLString); sQLString = "Update ExcelAttendanceLogs_Report set Field35='True$UIDNo$UID No',Field36='True$PANNo$PAN No',Field37='True$VoterIdNo$Voter IdNo',Field38=''"; eTime_ExecuteNonQuery(sQLString); }
                        catch (Exception ex) { }
                    }
                    catch (Exception ex) { }
                }
                // This final pass runs for every database type after the second phase. It is
                // outside any try, so an error here leaves the method with an exception rather
                // than returning the empty string. It only selects leave types that still have no
                // LastLeaveCreditedOn.
                sQLString = "Select * from LeaveTypes where LastLeaveCreditedOn is null";
                {
                    // The bare block only scopes the table and loop variables, so names reused
                    // from earlier blocks do not clash.
                    DataTable dt = new DataTable();
                    eTime_FillDataTable(sQLString, "", dt);
                    foreach (DataRow dr in dt.Rows)
                    {
                        string leaveTypeId = dr["LeaveTypeId"].ToString();
                        // The current-year balance count decides the year, with the same rule as
                        // before. For example, if no balance exists for year Y, both dates are set
                        // to 1 January of Y - 1.
                        sQLString = "Select count(*) from EmployeesLeavesBalance where LeaveTypeId=" + leaveTypeId + " and LeaveYear=" + DateTime.Now.Year;
                        int count = Convert.ToInt16(eTime_ExecuteScalar(sQLString));
                        // The extra LastLeaveCreditedOn-is-null condition keeps this update from
                        // overwriting a type that got its dates set after the select ran.
                        if (count > 0)
                            sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + DateTime.Now.Year + "-01-01#,LeaveTypeEffFrom=#" + DateTime.Now.Year + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId + " and LastLeaveCreditedOn is null";
                        else
                            sQLString = "Update  LeaveTypes set AllotOnMonthDay='1',AllotmentType='Yearly',IsLeaveEncashment=0,LeaveEncashmentMinBalance=0,IsLossOfPay=0, AllotFrom ='JoiningDate',AllotAfterDaysEmployment=0,IncreaseLeaveBy=0,EmploymentCompleted=0,AvailFrom='JoiningDate',AvailAfterDaysEmployment=0,LastLeaveCreditedOn=#" + (DateTime.Now.Year - 1) + "-01-01#,LeaveTypeEffFrom=#" + (DateTime.Now.Year - 1) + "-01-01#,GraceDaysForConfirmation=0,GraceDaysEmploymentCompleted=0" + " where LeaveTypeId=" + leaveTypeId + " and LastLeaveCreditedOn is null";
                        eTime_ExecuteNonQuery(sQLString);
                    }
                    // Concatenating the literal 1 produces AttendanceLockOn=1, which switches
                    // every MasterSettings row holding 0 to 1. Rows where the value is null, or
                    // already any other number, are not changed.
                    sQLString = "Update  MasterSettings set AttendanceLockOn=" + 1 + " where AttendanceLockOn=0";
                    eTime_ExecuteNonQuery(sQLString);
                }

            }


            // The empty string is returned whether the version matched or not and whether the
            // first phase committed or rolled back. Callers have to read objMasterDetail.Version
            // or the database to tell what happened.
            return "";
        }
        #endregion //OfficeSuite67To68 for U1655 ODBC
    }
}
