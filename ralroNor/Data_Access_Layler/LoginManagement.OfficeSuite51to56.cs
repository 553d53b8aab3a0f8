/*
 * Moves a database's schema and seed data forward one version at a time, from 5.1 through 5.6.
 * Each method first reads the Version value from MasterSettings and acts only on an exact match
 * with its own starting version. It then runs all of its statements in one OleDb transaction on
 * objOleDbConnection, branching on DatabaseGlobal.DatabaseType between Access DDL (AUTOINCREMENT,
 * YesNo, Text, Memo) and T-SQL DDL (identity, int, varchar, ntext). On success it writes the next
 * version string to both MasterSettings and objMasterDetail.Version, commits and returns an empty
 * string; on an exception inside the transaction it rolls back and returns the message. Because
 * each step matches only its own starting version, running the methods in ascending order chains
 * them, and a step whose version does not match does nothing.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using eTimeMate;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using System.Data.SqlClient;
using System.Windows.Forms;



namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        //This is Pelvalio Smart Office suite Version 5.1 to 5.2 version Changes
        private string OfficeSuite51to52(ref MasterDetail objMasterDetail)
        {
            // Upgrades a 5.1 database to 5.2: it rebuilds UsersFP, creates DeviceCommands,
            // ParallelDatabaseExportDetails, ShiftRoster and ShiftRosterShifts, adds columns to
            // EmployeesBio, Devices, Employees and MasterSettings, seeds one export row and one
            // permission, and drops two DeviceLogs columns.
            string strCommand = string.Empty;
            string strVersion = "";
            strCommand = "Select Version from MasterSettings";
            // This read sits outside the try, so an exception here, including ToString on a null
            // scalar, reaches the caller instead of becoming a returned message. Equals is an
            // exact, case-sensitive match, so any other stored value, including an already
            // upgraded 5.2, skips straight to the empty-string return.
            strVersion = eTime_ExecuteScalar(strCommand).ToString();
            if (strVersion.Equals("Pelvalio Smart Office Suite 5.1"))
            {
                // Every statement below is passed this transaction, so the rollback in the catch
                // undoes all of them together; the version read above ran before it began.
                OleDbTransaction OleDbTran = objOleDbConnection.BeginTransaction();
                try
                {
                    // Both branches make the same schema change in two dialects: Access uses
                    // AUTOINCREMENT, YesNo, Text and Memo with Yes/No literals, while the other
                    // branch uses identity(1,1), int, varchar and ntext with 1 and 0.
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        try
                        {
                            // The drop has its own try so that a database without UsersFP still
                            // reaches the create below; the exception is swallowed and the
                            // transaction stays open.
                            strCommand = "DROP TABLE UsersFP";
                            eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                        }
                        catch (Exception)
                        {
                            //Do nothing
                        }

                        // UsersFP is recreated empty, so any rows it held before the upgrade are
                        // gone once this commits.
                        strCommand = "CREATE TABLE UsersFP (UsersFPId AUTOINCREMENT "
                                 + "Not Null Primary key,EmployeeCodeInDevice Text,BioVersion Text,FID Number,FingerPrint Memo)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Unguarded ALTER ... ADD: if DeviceId already exists the statement
                        // throws, the outer catch rolls everything back and the version stays 5.1.
                        strCommand = "ALTER TABLE EmployeesBio ADD DeviceId int";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "CREATE TABLE DeviceCommands (DeviceCommandId AUTOINCREMENT "
                                 + "Not Null Primary key,Title Text,DeviceCommand Text,SerialNumber Text,Status Text,CreationDate Text,ExecutionDate Text)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Holds connection details and field-name mappings for a parallel export
                        // target; the seed row below fills only the first ten columns, so the
                        // mapping columns start out null.
                        strCommand = "CREATE TABLE ParallelDatabaseExportDetails (IsParallelDatabaseExport YesNo,DatabaseType  Text,Authentication Text,DatabaseServer Text,DatabaseName Text,UserName Text,DatabasePassword Text,ServiceName Text,PortNumber Text,FilePath Text,TableNameMappedField Text,EmployeeCodeMappedField Text,EmployeeCodeLength Text,IsEmployeeCodePrefix YesNo,"
                                     + "EmployeeCodePrefixText Text,LogDateMappedField Text,LogDateFormat Text,PunchDirectionMappedField Text,PunchDirectionInName Text,PunchDirectionOutName Text,WorkCodeMappedField Text,DownloadDateMappedField Text,DownloadDateFormat Text,ReservedField1MappedField Text,ReservedField1MappedFieldValue Text,ReservedField2MappedField Text,ReservedField2MappedFieldValue Text,"
                                     + "ReservedField3MappedField Text,ReservedField3MappedFieldValue Text)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Seeds a single row with IsParallelDatabaseExport set to 0, so the export
                        // starts switched off.
                        strCommand = "insert into ParallelDatabaseExportDetails(IsParallelDatabaseExport,DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,ServiceName,PortNumber,FilePath) values(0,'SQL Server','Windows Autentication','LocalHost','','pelvalio','pelvalio','XE','1521','')";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Adds four device columns in one statement; the update that follows gives
                        // every existing device the same DeviceVendor so none is left null.
                        strCommand = "ALTER TABLE Devices ADD IsRealTime YesNo,TransTimes Text,TransInterval Text,DeviceVendor Text";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Update Devices set DeviceVendor ='Pelvalio'";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Marks every company visible, with no WHERE clause.
                        strCommand = "Update Companies Set CompanyIsVisible=Yes";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                        
                        //For ExportReportToExcel
                        strCommand = "insert into Permissions values(84,'ExportReport',84)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                        //For RealTimeLog
                        strCommand = "update Permissions set ParentId=0 where PermissionId in(73,74,75,76,77,78,82,83,84)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        //To avoid Access Conflicts between Admin would be Logged in as User
                        strCommand = "Update SystemUsers Set AccessI=No";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Holds one weekday shift id per day, 31 numbered ShiftId columns and
                        // weekly-off settings; the numbered columns are declared out of numeric
                        // order, which affects only their physical position, not their names.
                        strCommand = "CREATE TABLE ShiftRoster(ShiftRotationMasterId AUTOINCREMENT NOT NULL Primary key,ShiftRotationMasterName Text,BeginDay DateTime,EndDay DateTime,SHIFTROTATIONTYPE Text,MondayShiftId int,TuesdayShiftId int,WednesdayShiftId int,ThursdayShiftId int,FridayShiftId int,SaturdayShiftId int,SundayShiftId int,ShiftId1 int,ShiftId2 int,ShiftId3 int,ShiftId4 int,ShiftId5 int,ShiftId6 int,ShiftId7 int,ShiftId8 int,ShiftId9 int,ShiftId10 int,ShiftId20 int,ShiftId19 int,ShiftId18 int,ShiftId17 int,ShiftId16 int,ShiftId15 int,ShiftId14 int,ShiftId13 int,ShiftId12 int," +
                            "ShiftId11 int,ShiftId30 int,ShiftId29 int,ShiftId28 int,ShiftId27 int,ShiftId26 int,ShiftId25 int,ShiftId24 int,ShiftId23 int,ShiftId22 int,ShiftId21 int,ShiftId31 int,WeeklyOff1 int,WeeklyOff2 int,WeeklyOff1Day Text,WeeklyOff2Day Text,WeeklyOff2Occurrence Text)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // One row per date, linked back to ShiftRoster by ShiftRotationMasterId;
                        // no foreign key is declared, so that link is kept only by the code that
                        // writes these rows.
                        strCommand = "CREATE TABLE ShiftRosterShifts (ShiftRosterShiftId  AUTOINCREMENT NOT NULL Primary key,ShiftRotationMasterId int,ShiftDate DateTime,ShiftId int)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // ShiftRoster's AUTOINCREMENT starts at 1, so the 0 written by the next
                        // update never equals a generated roster id and leaves every existing
                        // employee without a roster.
                        strCommand = "ALTER TABLE Employees ADD ShiftRotationMasterId int";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Update Employees set ShiftRotationMasterId =0";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        //For DataBase Auto BackUp
                        try
                        {
                            // This is the only ALTER in the branch whose failure is tolerated, so
                            // a MasterSettings that already has these columns still upgrades; if
                            // it fails, the statement adds none of the four columns.
                            strCommand = "ALTER TABLE MasterSettings ADD IsAutoBackUp YesNo,AutoBackuppath Text,BackupDays int,LastBackupDate DateTime";
                            eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                        }
                        catch (Exception)
                        {

                        }
                        // Unguarded: if LeaveStatus or LeaveTypeId is absent from DeviceLogs, this
                        // throws and the whole upgrade rolls back.
                        strCommand = "alter table DeviceLogs drop column LeaveStatus, LeaveTypeId";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                    }
                    else
                    {

                        // OBJECT_ID with type 'U' makes the drop run only when a user table
                        // dbo.UsersFP exists, which takes the place of the Access branch's
                        // try/catch.
                        strCommand = "IF OBJECT_ID('dbo.UsersFP', 'U') IS NOT NULL DROP TABLE dbo.UsersFP";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // A named primary key constraint on an identity column that starts at 1
                        // and steps by 1.
                        strCommand = "CREATE TABLE UsersFP (UsersFPId  Int identity(1,1),EmployeeCodeInDevice varchar(255),BioVersion varchar(50),FID int,FingerPrint ntext,CONSTRAINT UsersFP_PK PRIMARY KEY (UsersFPId))";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "ALTER TABLE EmployeesBio ADD DeviceId int";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // DeviceCommand is ntext here, while the Access branch declares it as
                        // Text.
                        strCommand = "CREATE TABLE DeviceCommands (DeviceCommandId  Int identity(1,1),Title varchar(255),DeviceCommand ntext,SerialNumber varchar(50),Status varchar(50),CreationDate varchar(50),ExecutionDate varchar(50),CONSTRAINT DeviceCommands_PK PRIMARY KEY (DeviceCommandId))";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Yes/no flags such as IsParallelDatabaseExport and IsEmployeeCodePrefix
                        // are plain int here, with 0 and 1 used as false and true.
                        strCommand = "CREATE TABLE ParallelDatabaseExportDetails (IsParallelDatabaseExport int,DatabaseType  varchar(255),Authentication varchar(255),DatabaseServer varchar(255),DatabaseName varchar(255),UserName varchar(255),DatabasePassword varchar(255),ServiceName varchar(255),PortNumber varchar(255),FilePath varchar(255),TableNameMappedField varchar(255),EmployeeCodeMappedField varchar(255),EmployeeCodeLength varchar(255),IsEmployeeCodePrefix int,"
                                     + "EmployeeCodePrefixText varchar(255),LogDateMappedField varchar(255),LogDateFormat varchar(255),PunchDirectionMappedField varchar(255),PunchDirectionInName varchar(255),PunchDirectionOutName varchar(255),WorkCodeMappedField varchar(255),DownloadDateMappedField varchar(255),DownloadDateFormat varchar(255),ReservedField1MappedField varchar(255),ReservedField1MappedFieldValue varchar(255),ReservedField2MappedField varchar(255),ReservedField2MappedFieldValue varchar(255),"
                                     + "ReservedField3MappedField varchar(255),ReservedField3MappedFieldValue varchar(255))";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "insert into ParallelDatabaseExportDetails(IsParallelDatabaseExport,DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,ServiceName,PortNumber,FilePath) values(0,'SQL Server','Windows Autentication','LocalHost','','pelvalio','pelvalio','XE','1521','')";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "ALTER TABLE Devices ADD IsRealTime int,TransTimes varchar(255),TransInterval varchar(255),DeviceVendor varchar(255)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Update Devices set DeviceVendor ='Pelvalio'";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // The sys.columns check filters only by column name, so the ALTER runs
                        // only when no column named AccessI is found in that view.
                        strCommand = "if not exists(select * from sys.columns where name = 'AccessI')ALTER TABLE SystemUsers ADD AccessI int";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Unlike the Access branch, this one makes sure AccessI exists before
                        // setting it, using 0 for false.
                        strCommand = "Update SystemUsers Set AccessI=0";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Update Companies Set CompanyIsVisible=1";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                        //For ExportReportToExcel
                        strCommand = "insert into Permissions values(84,'ExportReport',84)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                        //For RealTimeLog
                        strCommand = "update Permissions set ParentId=0 where PermissionId in(73,74,75,76,77,78,82,83,84)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Same columns as the Access ShiftRoster, with explicit NULLs and a named
                        // primary key PK_ShiftRoster.
                        strCommand = "CREATE TABLE ShiftRoster(ShiftRotationMasterId int IDENTITY(1,1) NOT NULL,ShiftRotationMasterName varchar(50) NULL,BeginDay datetime NULL,EndDay datetime NULL,SHIFTROTATIONTYPE varchar(50) NULL,MondayShiftId int NULL,TuesdayShiftId int NULL," +
                                      "WednesdayShiftId int NULL,ThursdayShiftId int NULL,FridayShiftId int NULL,SaturdayShiftId int NULL," +
                         "SundayShiftId int NULL,ShiftId1 int NULL,ShiftId2 int NULL,ShiftId3 int NULL,ShiftId4 int NULL,ShiftId5 int NULL,ShiftId6 int NULL,ShiftId7 int NULL,ShiftId8 int NULL,ShiftId9 int NULL,ShiftId10 int NULL,ShiftId20 int NULL,ShiftId19 int NULL,ShiftId18 int NULL,ShiftId17 int NULL,ShiftId16 int NULL,ShiftId15 int NULL,ShiftId14 int NULL,ShiftId13 int NULL,ShiftId12 int NULL,ShiftId11 int NULL," +
                         "ShiftId30 int NULL,ShiftId29 int NULL,ShiftId28 int NULL,ShiftId27 int NULL,ShiftId26 int NULL,ShiftId25 int NULL,ShiftId24 int NULL,ShiftId23 int NULL,ShiftId22 int NULL,ShiftId21 int NULL,ShiftId31 int NULL,WeeklyOff1 int NULL,WeeklyOff2 int NULL,WeeklyOff1Day varchar(50) NULL,WeeklyOff2Day varchar(50) NULL,WeeklyOff2Occurrence varchar(50) NULL,CONSTRAINT PK_ShiftRoster PRIMARY KEY (ShiftRotationMasterId))";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "CREATE TABLE ShiftRosterShifts (ShiftRosterShiftId  Int identity(1,1),ShiftRotationMasterId int,ShiftDate datetime,ShiftId int,CONSTRAINT ShiftRosterShifts_PK PRIMARY KEY (ShiftRosterShiftId))";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // As in the Access branch, identity(1,1) starts at 1, so the 0 set next
                        // matches no ShiftRoster row.
                        strCommand = "ALTER TABLE Employees ADD ShiftRotationMasterId int";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Update Employees set ShiftRotationMasterId =0";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        try
                        {
                            // Tolerated failure again, so an existing set of backup columns does
                            // not block the upgrade.
                            strCommand = "ALTER TABLE MasterSettings ADD IsAutoBackUp int,AutoBackuppath varchar(255),BackupDays int,LastBackupDate datetime";
                            eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                        }
                        catch (Exception)
                        {

                        }
                        // Unguarded drop; a missing column fails and rolls back the upgrade.
                        strCommand = "alter table DeviceLogs drop column LeaveStatus, LeaveTypeId";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                    }

                    // The last statement in the transaction, so the stored version changes only if
                    // every earlier statement succeeded; the 5.2-to-5.3 step matches on exactly
                    // this string.
                    strCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.2'";
                    eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                    // The caller's object is updated before Commit, so if Commit throws, the
                    // object already reads 5.2 while the catch returns an error message.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.2";
                    OleDbTran.Commit();
                    // Success returns an empty string, the same value returned when the version
                    // did not match, so callers cannot tell the two apart by the result.
                    return "";
                }
                catch (Exception ex)
                {
                    // Undoes every statement in the transaction and reports the error as a string
                    // without rethrowing, so a caller must check for a non-empty result.
                    OleDbTran.Rollback();
                    return ex.Message;
                }
                }
            // Reached only when the stored version is not exactly 5.1.
            return "";
        }



        //This is Pelvalio Smart Office suite Version 5.2 to 5.3 version Changes
        private string OfficeSuite52to53(ref MasterDetail objMasterDetail)
        {

            // Upgrades 5.2 to 5.3 by adding a single flag column to DeviceSettings; no update
            // follows, so existing rows get whatever the engine gives a new column.
            string strCommand = string.Empty;
            string strVersion = "";
            strCommand = "Select Version from MasterSettings";
            // Read outside the try; a null scalar or a read failure propagates to the caller
            // instead of being returned.
            strVersion = eTime_ExecuteScalar(strCommand).ToString();
            if (strVersion.Equals("Pelvalio Smart Office Suite 5.2"))
            {
                // Held for the one ALTER and the version update, so both commit together or
                // neither does.
                OleDbTransaction OleDbTran = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {

                        //For Parallel Database Download
                        strCommand = "ALTER TABLE DeviceSettings ADD IsParallelDatabaseDownload YesNo";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                    }
                    else
                    {
                        //For Parallel Database Download
                        strCommand = "ALTER TABLE DeviceSettings ADD IsParallelDatabaseDownload int";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                    }
                    // Written last so the step that matches 5.3 sees this string only after the
                    // column exists.
                    strCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.3'";
                    eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                    // Set before Commit, so a failing Commit leaves the object reading 5.3.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.3";
                    OleDbTran.Commit();
                    return "";
                }
                catch (Exception ex)
                {
                    // Returns the message instead of throwing; an empty result also means the
                    // version did not match.
                    OleDbTran.Rollback();
                    return ex.Message;
                }
            }
            // Reached only when the stored version is not exactly 5.2.
            return "";
        }



        //This is Pelvalio Smart Office suite Version 5.3 to 5.4 version Changes
        private string OfficeSuite53to54(ref MasterDetail objMasterDetail)
        {
            // Upgrades 5.3 to 5.4: it adds a restricted holiday limit, attendance flags, a
            // ReportTo column and a holiday type, then rebuilds LeaveTypes with five seeded types
            // and empties all leave entries and balances.
            string strCommand = string.Empty;
            string strVersion = "";
            strCommand = "Select Version from MasterSettings";
            // Read outside the try, so a failure here is thrown to the caller, not returned.
            strVersion = eTime_ExecuteScalar(strCommand).ToString();
            if (strVersion.Equals("Pelvalio Smart Office Suite 5.3"))
            {
                // Everything below, including the data deletions, commits together or rolls back
                // together.
                OleDbTransaction OleDbTran = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // Unguarded; an existing RestrictedHolidayLimit column makes this throw
                        // and rolls back the step.
                        strCommand = "ALTER TABLE MasterSettings ADD RestrictedHolidayLimit Number";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        try
                        {
                            // Dropping ShiftRosterId is tolerated when the column is absent, so
                            // databases with or without it both proceed.
                            strCommand = "ALTER table Employees drop column ShiftRosterId";
                            eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                        }
                        catch (Exception)
                        {

                        }

                        strCommand = "ALTER TABLE AttendanceLogs  ADD IsOnRestrictedHoliday YesNo,IsOnCompOff YesNo";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // New column for every employee; the update that follows sets it to 0 so
                        // no row is left null.
                        strCommand = "ALTER TABLE Employees ADD ReportTo number";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Update Employees set ReportTo  =0";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        //Holidays'
                        strCommand = "ALTER TABLE Holidays ADD HolidayType Text";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Every holiday that exists before the upgrade is classed as Mandatory.
                        strCommand = "Update Holidays set HolidayType  ='Mandatory'";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);


                        //Data for LeaveType Table
                        strCommand = "DROP TABLE LeaveTypes";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "CREATE TABLE LeaveTypes (LeaveTypeId AUTOINCREMENT Not Null Primary key,LeaveTypeName Text,LeaveTypeCode Text," +
                                         "CarryForwardLimit Number,Gender Text,YearlyLimit Number,Description Text,IsAllowNegativeBalance YesNo,RecordStatus Number)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Restricted Holiday allows 5 a year and carries nothing forward; this
                        // branch writes 0 for IsAllowNegativeBalance, while the other branch
                        // writes -1 for the same row.
                        strCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)" +
                                               "  values('Restricted Holiday','RHO',0,'All',5,'',0,1)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Comp Off has a YearlyLimit of 0 and IsAllowNegativeBalance -1, which is
                        // Access's true value.
                        strCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)" +
                                              "  values('Comp Off','COFF',0,'All',0,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Casual Leave and Paid Leave below both allow 10 a year with up to 5
                        // carried forward; Sick Leave carries nothing forward.
                        strCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)" +
                                              "  values('Casual Leave','CL',5,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)" +
                                              "  values('Paid Leave','PL',5,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)" +
                                              "  values('Sick Leave','SL',0,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Both leave tables are emptied after LeaveTypes is rebuilt, so no entry
                        // or balance keeps a LeaveTypeId from the dropped table.
                        strCommand = "Delete from EmployeeLeaveEntries";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Delete from EmployeesLeavesBalance";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                    }
                    else
                    {
                        // Same changes as the Access branch, using int for the flags and limits
                        // and varchar for text.
                        strCommand = "ALTER TABLE MasterSettings ADD RestrictedHolidayLimit int";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        try
                        {
                            // Tolerated failure, as in the Access branch, for databases without
                            // ShiftRosterId.
                            strCommand = "ALTER table Employees drop column ShiftRosterId";
                            eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                        }
                        catch (Exception)
                        {

                        }
                        strCommand = "ALTER TABLE AttendanceLogs  ADD IsOnRestrictedHoliday int,IsOnCompOff int";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "ALTER TABLE Employees ADD ReportTo int";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Update Employees set ReportTo  =0";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        //Holidays
                        strCommand = "ALTER TABLE Holidays ADD HolidayType  varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Update Holidays set HolidayType  ='Mandatory'";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);


                        //Data for LeaveType Table
                        strCommand = "DROP TABLE LeaveTypes";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "CREATE TABLE LeaveTypes (LeaveTypeId  Int identity(1,1),LeaveTypeName varchar(255),LeaveTypeCode varchar(255)," +
                                         "CarryForwardLimit int,Gender varchar(255),YearlyLimit int,Description varchar(255),IsAllowNegativeBalance int,RecordStatus int,CONSTRAINT LeaveTypes_PK PRIMARY KEY (LeaveTypeId))";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // IsAllowNegativeBalance is -1 here for Restricted Holiday.
                        strCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)" +
                                              "  values('Restricted Holiday','RHO',0,'All',5,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)" +
                                               "  values('Comp Off','COFF',0,'All',0,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)" +
                                              "  values('Casual Leave','CL',5,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)" +
                                              "  values('Paid Leave','PL',5,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Insert into LeaveTypes(LeaveTypeName,LeaveTypeCode,CarryForwardLimit,Gender,YearlyLimit,Description,IsAllowNegativeBalance,RecordStatus)" +
                                              "  values('Sick Leave','SL',0,'All',10,'',-1,1)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Emptied for the same reason as in the Access branch: the old
                        // LeaveTypeIds no longer exist.
                        strCommand = "Delete from EmployeeLeaveEntries";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        strCommand = "Delete from EmployeesLeavesBalance";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                    }

                    // Last statement, so 5.4 is stored only after the leave data has been rebuilt.
                    strCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.4'";
                    eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                    // Updated before Commit, as in the other steps.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.4";
                    OleDbTran.Commit();
                    return "";
                }
                catch (Exception ex)
                {
                    // Rolls back the deletions along with the schema changes.
                    OleDbTran.Rollback();
                    return ex.Message;
                }
            }
            // Reached only when the stored version is not exactly 5.3.
            return "";
        }


        //This is Pelvalio Smart Office suite Version 5.4 to 5.5 version Changes

        private string OfficeSuite54to55(ref MasterDetail objMasterDetail)
        {
            // Upgrades 5.4 to 5.5 by adding IsPartialDay and ReportPunchRecords to AttendanceLogs;
            // no existing rows are updated.
            string strCommand = string.Empty;
            string strVersion = "";
            strCommand = "Select Version from MasterSettings";
            // Read outside the try; a failure here propagates to the caller.
            strVersion = eTime_ExecuteScalar(strCommand).ToString();
            if (strVersion.Equals("Pelvalio Smart Office Suite 5.4"))
            {
                // The ALTER and the version update share this transaction.
                OleDbTransaction OleDbTran = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // Unguarded; if either column already exists, the statement throws and the
                        // version stays 5.4.
                        strCommand = "ALTER TABLE AttendanceLogs ADD IsPartialDay YesNo,ReportPunchRecords Text";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                    }
                    else
                    {
                        // ReportPunchRecords is capped at 500 characters here, while Access Text
                        // has its own engine limit.
                        strCommand = "ALTER TABLE AttendanceLogs ADD IsPartialDay int,ReportPunchRecords varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                    }               

                    // Stored last so the 5.5 step runs only once these columns exist.
                    strCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.5'";
                    eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                    // Set before Commit, as in the other steps.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.5";
                    OleDbTran.Commit();
                    return "";
                }
                catch (Exception ex)
                {
                    // The error is returned as a string, not thrown.
                    OleDbTran.Rollback();
                    return ex.Message;
                }
            }
            // Reached only when the stored version is not exactly 5.4.
            return "";
        }


        //This is Pelvalio Smart Office suite Version 5.5 to 5.6 version Changes
        private string OfficeSuite55to56(ref MasterDetail objMasterDetail)
        {
            // Upgrades 5.5 to 5.6 by adding ForSinglePunch to Categories and setting the same
            // single-punch defaults on every category.
            string strCommand = string.Empty;
            string strVersion = "";
            strCommand = "Select Version from MasterSettings";
            // Read outside the try; a failure here propagates to the caller.
            strVersion = eTime_ExecuteScalar(strCommand).ToString();
            if (strVersion.Equals("Pelvalio Smart Office Suite 5.5"))
            {
                // The ALTER and both updates commit together.
                OleDbTransaction OleDbTran = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // Unguarded; an existing ForSinglePunch column fails the step.
                        strCommand = "ALTER TABLE Categories ADD ForSinglePunch Text";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // Runs after the ALTER in the same transaction and also sets
                        // IsNeglectLastInPunch, which this step does not add, so that column must
                        // already exist; Access takes the false literal.
                        strCommand = "update Categories set ForSinglePunch='In punch + 1 mins',IsNeglectLastInPunch=false";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                    }
                    else
                    {
                        // varchar(500) here in place of Access Text.
                        strCommand = "ALTER TABLE Categories ADD ForSinglePunch varchar(500)";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                        // The same defaults as the Access branch, using 0 for false.
                        strCommand = "update Categories set ForSinglePunch='In punch + 1 mins',IsNeglectLastInPunch=0";
                        eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);
                    }               
                    
                    // Stored last, so 5.6 is recorded only after every category has been updated.
                    strCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.6'";
                    eTime_ExecuteNonQueryWithTransaction(strCommand, OleDbTran);

                    // Set before Commit, as in the other steps.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.6";
                    OleDbTran.Commit();
                    return "";
                }
                catch (Exception ex)
                {
                    // The error is returned as a string after rollback, with no rethrow.
                    OleDbTran.Rollback();
                    return ex.Message;
                }
            }
            // Reached only when the stored version is not exactly 5.5.
            return "";
        }
        



    }

}
