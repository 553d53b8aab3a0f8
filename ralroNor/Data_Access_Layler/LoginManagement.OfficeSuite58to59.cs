/*
 * Upgrades an existing database from the 5.8 schema to the 5.9 schema inside one transaction,
 * using Access syntax or a second SQL dialect depending on DatabaseType. The Version value stored
 * in MasterSettings decides whether anything runs: only an exact 5.8 label starts the work, and
 * the final statement writes the 5.9 label, so a second call finds 5.9 and does nothing. Every
 * statement goes through eTime_ExecuteNonQueryWithTransaction with the same transaction, so the
 * first failing statement stops the step, the transaction is rolled back and its message is
 * returned. On success the caller's MasterDetail receives the new version through its ref
 * parameter.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        /// <summary>
        /// Upgrade Database to eTimeMate 5.9
        /// </summary>
        private string OfficeSuite58to59(ref MasterDetail objMasterDetail)
        {
            // Holds each SQL statement in turn; the variable is reassigned before every execute
            // call, so each call runs the statement built on the line just above it.
            string sqlstrinsert = string.Empty;
            string version = "";
            sqlstrinsert = "Select Version from MasterSettings";
            // The version is read before any transaction is opened and outside the try block, so
            // an exception raised by this query reaches the caller instead of coming back as a
            // returned message. ToString turns the scalar result into the string compared on the
            // next line.
            version = eTime_ExecuteScalar(sqlstrinsert).ToString();
            // The comparison is exact and case-sensitive, so only a Version of precisely the 5.8
            // label is upgraded. Any other value, including the 5.9 label this method writes at
            // the end, goes straight to the empty return, which makes a repeated call do nothing.
            if (version.Equals("Pelvalio Smart Office Suite 5.8"))
            {
                OleDbTransaction myTransaction = null;
                // One transaction covers both dialect branches and the final version update, so
                // this step's changes are committed together or rolled back together. It is begun
                // on the shared connection object and passed to every execute call below.
                myTransaction = objOleDbConnection.BeginTransaction();
                // Everything from here up to Commit runs inside the transaction; the first
                // statement that throws jumps to the catch block, and none of the statements after
                // it run.
                try
                {
                    // The dialect is chosen by exact string match: only the value 'MS Access' gets
                    // the AUTOINCREMENT, YesNo, Text and Number syntax. Every other DatabaseType
                    // value falls into the else branch, which uses identity(1,1), Int and varchar
                    // or nvarchar. Both branches create the same tables and insert the same
                    // permission rows, so a change made in one branch usually needs the same
                    // change in the other.
                    if (DatabaseType == "MS Access")
                    {

                        // Creates the shift definition table with an autonumbered MultiShiftId
                        // key. The roster and attendance tables created below each carry nine
                        // numeric columns, MultiShiftId1 to MultiShiftId9.
                        sqlstrinsert = "CREATE TABLE MultiShifts (MultiShiftId AUTOINCREMENT Not Null Primary key,MultiShiftName Text,MultiShiftCode Text,MultiShiftBeginTime Text,MultiShiftEndTime Text,MultiShiftDuration Number,RecordStatus Number,PunchBeginDuration Number,PunchEndDuration Number,IsGraceTimeApplicable YesNo,GraceTime Text,IsPunchBeginDuration YesNo,IsPunchEndDuration YesNo)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        // Seeds three fixed rows in this order: No Shift (NS), Weekly Off (WO) and
                        // Holiday (H). The table was created just above and is empty, so this
                        // order decides which autonumber each row receives, normally 1, 2 and 3.
                        // Each row has 00:00 begin and end times, zero durations and RecordStatus
                        // 1. The numeric and YesNo columns are given quoted strings such as '0',
                        // and the database converts them.
                        sqlstrinsert = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('No Shift','NS','00:00','00:00','0','1','0','0','0','0','0','0')";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Weekly Off','WO','00:00','00:00','0','1','0','0','0','0','0','0')";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Holiday','H','00:00','00:00','0','1','0','0','0','0','0','0')";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        // Creates the per-employee roster: one row holds up to nine shift slots
                        // for one EmployeeId on one Shiftdate, plus a LastModifiedBy text. No
                        // uniqueness on employee and date is declared, so the table itself does
                        // not prevent two rows for the same employee and day.
                        sqlstrinsert = "CREATE TABLE MultiShiftEmployeeShift (MultiShiftEmployeeShiftId AUTOINCREMENT Not Null Primary key,MultiShiftId1 Number,MultiShiftId2 Number,MultiShiftId3 Number,MultiShiftId4 Number,MultiShiftId5 Number,MultiShiftId6 Number,MultiShiftId7 Number,MultiShiftId8 Number,MultiShiftId9 Number,EmployeeId Number,Shiftdate DateTime,LastModifiedBy Text)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        // Uses the same nine-slot layout as the employee roster, but rows are tied
                        // to a DepartmentId and Shiftdate instead of an employee.
                        sqlstrinsert = "CREATE TABLE MultiShiftDepartmentShift (MultiShiftDepartmentShiftId AUTOINCREMENT Not Null Primary key,MultiShiftId1 Number,MultiShiftId2 Number,MultiShiftId3 Number,MultiShiftId4 Number,MultiShiftId5 Number,MultiShiftId6 Number,MultiShiftId7 Number,MultiShiftId8 Number,MultiShiftId9 Number,DepartmentId Number,Shiftdate DateTime,LastModifiedBy Text)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "ALTER TABLE Employees ADD ShiftType Text";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        // This must run after the ALTER above, which adds ShiftType with no
                        // default. It fills every employee row that exists at this point with
                        // 'Single Shift in a Day', so no existing employee is left with an empty
                        // ShiftType. Employees added later get no value from this statement.
                        sqlstrinsert = "Update Employees Set ShiftType ='Single Shift in a Day'";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        // Creates the daily multi-shift attendance table. For each slot N from 1
                        // to 9 it stores the shift id, the punch list, in and out times with their
                        // device ids, the duration and the late and early amounts. Day-level
                        // leave, special-off, holiday, punch, presence and overtime columns
                        // follow. A remarks and status group for each slot comes last. Times and
                        // durations are stored as Text, not DateTime.
                        sqlstrinsert = "CREATE TABLE MultiShiftAttendanceLogs (MultiShiftAttendanceLogsId AUTOINCREMENT Not Null Primary key,AttendanceDate DateTime,EmployeeId Number,MultiShiftId1 Number,MultiShift1PunchRecords Text,MultiShiftId1InTime Text,MultiShiftId1InDeviceId Number,MultiShiftId1OutTime Text,MultiShiftId1OutDeviceId Number,MultiShiftId1Duration Text,MultiShiftId1LateBy Text,MultiShiftId1EarlyBy Text,MultiShiftId2 Number,MultiShift2PunchRecords Text,MultiShiftId2InTime Text,MultiShiftId2InDeviceId Number,MultiShiftId2OutTime Text,MultiShiftId2OutDeviceId Number,MultiShiftId2Duration Text,MultiShiftId2LateBy Text,MultiShiftId2EarlyBy Text,MultiShiftId3 Number,MultiShift3PunchRecords Text,MultiShiftId3InTime Text,MultiShiftId3InDeviceId Number,MultiShiftId3OutTime Text,MultiShiftId3OutDeviceId Number,MultiShiftId3Duration Text,MultiShiftId3LateBy Text,MultiShiftId3EarlyBy Text,MultiShiftId4 Number,MultiShift4PunchRecords Text,MultiShiftId4InTime Text,MultiShiftId4InDeviceId Number,MultiShiftId4OutTime Text,MultiShiftId4OutDeviceId Number,MultiShiftId4Duration Text,MultiShiftId4LateBy Text,MultiShiftId4EarlyBy Text,MultiShiftId5 Number,MultiShift5PunchRecords Text,MultiShiftId5InTime Text,MultiShiftId5InDeviceId Number,MultiShiftId5OutTime Text,MultiShiftId5OutDeviceId Number,MultiShiftId5Duration Text,MultiShiftId5LateBy Text,MultiShiftId5EarlyBy Text,MultiShiftId6 Number,MultiShift6PunchRecords Text,MultiShiftId6InTime Text,MultiShiftId6InDeviceId Number,MultiShiftId6OutTime Text,MultiShiftId6OutDeviceId Number,MultiShiftId6Duration Text,MultiShiftId6LateBy Text,MultiShiftId6EarlyBy Text,MultiShiftId7 Number,MultiShift7PunchRecords Text,MultiShiftId7InTime Text,MultiShiftId7InDeviceId Number,MultiShiftId7OutTime Text,MultiShiftId7OutDeviceId Number,MultiShiftId7Duration Text,MultiShiftId7LateBy Text,MultiShiftId7EarlyBy Text,MultiShiftId8 Number,MultiShift8PunchRecords Text,MultiShiftId8InTime Text,MultiShiftId8InDeviceId Number,MultiShiftId8OutTime Text,MultiShiftId8OutDeviceId Number,MultiShiftId8Duration Text,MultiShiftId8LateBy Text,MultiShiftId8EarlyBy Text,MultiShiftId9 Number,MultiShift9PunchRecords Text,MultiShiftId9InTime Text,MultiShiftId9InDeviceId Number,MultiShiftId9OutTime Text,MultiShiftId9OutDeviceId Number,MultiShiftId9Duration Text,MultiShiftId9LateBy Text,MultiShiftId9EarlyBy Text,IsOnLeave Text,LeaveTypeId Number,LeaveType Text,LeaveDuration Text,LeaveStatus Text,LeaveRemarks Text,IsonSpecialOff Text,SpecialOffType Text,SpecialOffRemark Text,SpecialOffDuration Text,WeeklyOff Text,Holiday Text,PunchRecords Text,PunchDirections Text,PunchDevicesName Text,Present Text,Absent Text,OverTime Text,OverTimeE Text,MissedOutPunch Text,MissedInPunch Text,Remarks Text,IsOnRestrictedHoliday Text,IsOnCompOff Text,ReportPunchRecords Text,MultiShift1Remarks Text,MultiShift1StatusCode Text,MultiShift1DetailedStatusCode Text,MultiShift1Status Text,MultiShift1DetailedStatus Text,MultiShift2Remarks Text,MultiShift2StatusCode Text,MultiShift2DetailedStatusCode Text,MultiShift2Status Text,MultiShift2DetailedStatus Text,MultiShift3Remarks Text,MultiShift3StatusCode Text,MultiShift3DetailedStatusCode Text,MultiShift3Status Text,MultiShift3DetailedStatus Text,MultiShift4Remarks Text,MultiShift4StatusCode Text,MultiShift4DetailedStatusCode Text,MultiShift4Status Text,MultiShift4DetailedStatus Text,MultiShift5Remarks Text,MultiShift5StatusCode Text,MultiShift5DetailedStatusCode Text,MultiShift5Status Text,MultiShift5DetailedStatus Text,MultiShift6Remarks Text,MultiShift6StatusCode Text,MultiShift6DetailedStatusCode Text,MultiShift6Status Text,MultiShift6DetailedStatus Text,MultiShift7Remarks Text,MultiShift7StatusCode Text,MultiShift7DetailedStatusCode Text,MultiShift7Status Text,MultiShift7DetailedStatus Text,MultiShift8Remarks Text,MultiShift8StatusCode Text,MultiShift8DetailedStatusCode Text,MultiShift8Status Text,MultiShift8DetailedStatus Text,MultiShift9Remarks Text,MultiShift9StatusCode Text,MultiShift9DetailedStatusCode Text,MultiShift9Status Text,MultiShift9DetailedStatus Text)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        // The flag column is added without a value, so rows already in
                        // AttendanceLogs keep an empty SMSFlag. Unlike ShiftType and
                        // ConsiderWP_HPInOT, this column gets no backfill.
                        sqlstrinsert = "ALTER TABLE AttendanceLogs ADD SMSFlag YesNo";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "ALTER TABLE Categories ADD ConsiderWP_HPInOT YesNo";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        // Sets the category column added just above to 0 for every existing
                        // category, so the option starts switched off for all of them.
                        sqlstrinsert = "Update Categories Set ConsiderWP_HPInOT=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction); 

                        // In this Access form, EmployeeCode is limited to 50 characters, while
                        // MessageText and Status are plain Text.
                        sqlstrinsert = "CREATE TABLE MessageLogs (MessageLogId AUTOINCREMENT Not Null Primary key,DownloadDate DateTime,EmployeeCode TEXT(50),LogDate DateTime,MessageText Text,Status Text)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);

                        // Clears IsAllowNegativeBalance only for the leave type with id 1; other
                        // leave types keep their current setting. If no row has id 1, the update
                        // changes nothing and the upgrade continues.
                        sqlstrinsert = "UPDATE LeaveTypes SET IsAllowNegativeBalance = 0 where LeaveTypeId=1;";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);

                        //Shift Roster Management
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(85,'ShiftRoster',0)";
                        // Permission ids from 85 to 102 are supplied as literals rather than
                        // generated. ParentId 0 marks a top-level entry, and a child row stores
                        // its parent's id. This call inserts ShiftRoster, id 85, before the
                        // children that refer to it.
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        // The View, Add, Edit and Delete entries for the shift roster take ids 86
                        // to 89, each with ParentId 85.
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(86,'ViewShiftRoster',85)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(87,'AddShiftRoster',85)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(88,'EditShiftRoster',85)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(89,'DeleteShiftRoster',85)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        //Multi Shift
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(90,'Multi Shift',0)";
                        // Multi Shift, id 90, is a top-level entry with no children in this step.
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        //Employee CompOff Management
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(91,'EmployeeCompOff',0)";
                        // Follows the ShiftRoster pattern: EmployeeCompOff is 91, and its four
                        // children 92 to 95 point to it. The restricted-holiday group below
                        // repeats the pattern with parent 96 and children 97 to 100.
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(92,'ViewEmployeeCompOff',91)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(93,'AddEmployeeCompOff',91)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(94,'EditEmployeeCompOff',91)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(95,'DeleteEmployeeCompOff',91)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        //Employee Restricted Holiday Management
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(96,'EmployeeRestrictedHoliday',0)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(97,'ViewEmployeeRestrictedHoliday',96)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(98,'AddEmployeeRestrictedHoliday',96)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(99,'EditEmployeeRestrictedHoliday',96)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(100,'DeleteEmployeeRestrictedHoliday',96)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        //TextSMSSettings
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(101,'TextSMSSettings',0)";
                        // TextSMSSettings (101) and the TextSMSLogs entry after it (102) are
                        // standalone top-level entries. In total, this branch inserts 18
                        // permission rows.
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        //TextSMSLogs
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(102,'TextSMSLogs',0)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);

                    }
                    else
                    {
                        // In the non-Access form, MultiShiftId comes from identity(1,1), so the
                        // first inserted row gets 1 and each later row gets one more. The flag
                        // columns are Int instead of YesNo, and no primary key is declared.
                        sqlstrinsert = "CREATE TABLE MultiShifts (MultiShiftId Int identity(1,1),MultiShiftName varchar(50),MultiShiftCode varchar(50),MultiShiftBeginTime varchar(50),MultiShiftEndTime varchar(50),MultiShiftDuration Int,RecordStatus Int,PunchBeginDuration Int,PunchEndDuration Int,IsGraceTimeApplicable Int,GraceTime varchar(50),IsPunchBeginDuration Int,IsPunchEndDuration Int)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        // Inserts the same three seed rows as the Access branch. On this freshly
                        // created identity(1,1) table, No Shift, Weekly Off and Holiday receive
                        // ids 1, 2 and 3, in that order.
                        sqlstrinsert = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('No Shift','NS','00:00','00:00','0','1','0','0','0','0','0','0')";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Weekly Off','WO','00:00','00:00','0','1','0','0','0','0','0','0')";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "Insert Into MultiShifts (MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration) values('Holiday','H','00:00','00:00','0','1','0','0','0','0','0','0')";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        // The employee and department roster tables match the Access versions,
                        // with Int shift slots and a varchar(50) LastModifiedBy.
                        sqlstrinsert = "CREATE TABLE MultiShiftEmployeeShift (MultiShiftEmployeeShiftId Int identity(1,1),MultiShiftId1 Int,MultiShiftId2 Int,MultiShiftId3 Int,MultiShiftId4 Int,MultiShiftId5 Int,MultiShiftId6 Int,MultiShiftId7 Int,MultiShiftId8 Int,MultiShiftId9 Int,EmployeeId Int,Shiftdate DateTime,LastModifiedBy varchar(50))";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "CREATE TABLE MultiShiftDepartmentShift (MultiShiftDepartmentShiftId  Int identity(1,1),MultiShiftId1 Int,MultiShiftId2 Int,MultiShiftId3 Int,MultiShiftId4 Int,MultiShiftId5 Int,MultiShiftId6 Int,MultiShiftId7 Int,MultiShiftId8 Int,MultiShiftId9 Int,DepartmentId Int,Shiftdate DateTime,LastModifiedBy varchar(50))";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        // Keeps the same order as the Access branch: the column must exist before
                        // the next statement fills every existing employee row with 'Single Shift
                        // in a Day'.
                        sqlstrinsert = "ALTER TABLE Employees ADD ShiftType varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "Update Employees Set ShiftType ='Single Shift in a Day'";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        // Non-Access form of the attendance table, with text columns limited to
                        // nvarchar(200). Its column names match the Access version. The nine
                        // MultiShiftNPunchRecords columns, however, come after ReportPunchRecords
                        // instead of beside each slot's shift id, so the two dialects share column
                        // names but not column order.
                        sqlstrinsert = "CREATE TABLE MultiShiftAttendanceLogs (MultiShiftAttendanceLogsId Int identity(1,1),AttendanceDate DateTime,EmployeeId Int,MultiShiftId1 Int,MultiShiftId1InTime nvarchar(200),MultiShiftId1InDeviceId Int,MultiShiftId1OutTime nvarchar(200),MultiShiftId1OutDeviceId Int,MultiShiftId1Duration nvarchar(200),MultiShiftId1LateBy nvarchar(200),MultiShiftId1EarlyBy nvarchar(200),MultiShiftId2 Int,MultiShiftId2InTime nvarchar(200),MultiShiftId2InDeviceId Int,MultiShiftId2OutTime nvarchar(200),MultiShiftId2OutDeviceId Int,MultiShiftId2Duration nvarchar(200),MultiShiftId2LateBy nvarchar(200),MultiShiftId2EarlyBy nvarchar(200),MultiShiftId3 Int,MultiShiftId3InTime nvarchar(200),MultiShiftId3InDeviceId Int,MultiShiftId3OutTime nvarchar(200),MultiShiftId3OutDeviceId Int,MultiShiftId3Duration nvarchar(200),MultiShiftId3LateBy nvarchar(200),MultiShiftId3EarlyBy nvarchar(200),MultiShiftId4 Int,MultiShiftId4InTime nvarchar(200),MultiShiftId4InDeviceId Int,MultiShiftId4OutTime nvarchar(200),MultiShiftId4OutDeviceId Int,MultiShiftId4Duration nvarchar(200),MultiShiftId4LateBy nvarchar(200),MultiShiftId4EarlyBy nvarchar(200),MultiShiftId5 Int,MultiShiftId5InTime nvarchar(200),MultiShiftId5InDeviceId Int,MultiShiftId5OutTime nvarchar(200),MultiShiftId5OutDeviceId Int,MultiShiftId5Duration nvarchar(200),MultiShiftId5LateBy nvarchar(200),MultiShiftId5EarlyBy nvarchar(200),MultiShiftId6 Int,MultiShiftId6InTime nvarchar(200),MultiShiftId6InDeviceId Int,MultiShiftId6OutTime nvarchar(200),MultiShiftId6OutDeviceId Int,MultiShiftId6Duration nvarchar(200),MultiShiftId6LateBy nvarchar(200),MultiShiftId6EarlyBy nvarchar(200),MultiShiftId7 Int,MultiShiftId7InTime nvarchar(200),MultiShiftId7InDeviceId Int,MultiShiftId7OutTime nvarchar(200),MultiShiftId7OutDeviceId Int,MultiShiftId7Duration nvarchar(200),MultiShiftId7LateBy nvarchar(200),MultiShiftId7EarlyBy nvarchar(200),MultiShiftId8 Int,MultiShiftId8InTime nvarchar(200),MultiShiftId8InDeviceId Int,MultiShiftId8OutTime nvarchar(200),MultiShiftId8OutDeviceId Int,MultiShiftId8Duration nvarchar(200),MultiShiftId8LateBy nvarchar(200),MultiShiftId8EarlyBy nvarchar(200),MultiShiftId9 Int,MultiShiftId9InTime nvarchar(200),MultiShiftId9InDeviceId Int,MultiShiftId9OutTime nvarchar(200),MultiShiftId9OutDeviceId Int,MultiShiftId9Duration nvarchar(200),MultiShiftId9LateBy nvarchar(200),MultiShiftId9EarlyBy nvarchar(200),IsOnLeave nvarchar(200),LeaveTypeId Int,LeaveType nvarchar(200),LeaveDuration nvarchar(200),LeaveStatus nvarchar(200),LeaveRemarks nvarchar(200),IsonSpecialOff nvarchar(200),SpecialOffType nvarchar(200),SpecialOffRemark nvarchar(200),SpecialOffDuration nvarchar(200),WeeklyOff nvarchar(200),Holiday nvarchar(200),PunchRecords nvarchar(200),PunchDirections nvarchar(200),PunchDevicesName nvarchar(200),Present nvarchar(200),Absent nvarchar(200),OverTime nvarchar(200),OverTimeE nvarchar(200),MissedOutPunch nvarchar(200),MissedInPunch nvarchar(200),Remarks nvarchar(200),IsOnRestrictedHoliday nvarchar(200),IsOnCompOff nvarchar(200),ReportPunchRecords nvarchar(200),MultiShift1PunchRecords nvarchar(200),MultiShift2PunchRecords nvarchar(200),MultiShift3PunchRecords nvarchar(200),MultiShift4PunchRecords nvarchar(200),MultiShift5PunchRecords nvarchar(200),MultiShift6PunchRecords nvarchar(200),MultiShift7PunchRecords nvarchar(200),MultiShift8PunchRecords nvarchar(200),MultiShift9PunchRecords nvarchar(200),MultiShift1Remarks nvarchar(200),MultiShift1StatusCode nvarchar(200),MultiShift1DetailedStatusCode nvarchar(200),MultiShift1Status nvarchar(200),MultiShift1DetailedStatus nvarchar(200),MultiShift2Remarks nvarchar(200),MultiShift2StatusCode nvarchar(200),MultiShift2DetailedStatusCode nvarchar(200),MultiShift2Status nvarchar(200),MultiShift2DetailedStatus nvarchar(200),MultiShift3Remarks nvarchar(200),MultiShift3StatusCode nvarchar(200),MultiShift3DetailedStatusCode nvarchar(200),MultiShift3Status nvarchar(200),MultiShift3DetailedStatus nvarchar(200),MultiShift4Remarks nvarchar(200),MultiShift4StatusCode nvarchar(200),MultiShift4DetailedStatusCode nvarchar(200),MultiShift4Status nvarchar(200),MultiShift4DetailedStatus nvarchar(200),MultiShift5Remarks nvarchar(200),MultiShift5StatusCode nvarchar(200),MultiShift5DetailedStatusCode nvarchar(200),MultiShift5Status nvarchar(200),MultiShift5DetailedStatus nvarchar(200),MultiShift6Remarks nvarchar(200),MultiShift6StatusCode nvarchar(200),MultiShift6DetailedStatusCode nvarchar(200),MultiShift6Status nvarchar(200),MultiShift6DetailedStatus nvarchar(200),MultiShift7Remarks nvarchar(200),MultiShift7StatusCode nvarchar(200),MultiShift7DetailedStatusCode nvarchar(200),MultiShift7Status nvarchar(200),MultiShift7DetailedStatus nvarchar(200),MultiShift8Remarks nvarchar(200),MultiShift8StatusCode nvarchar(200),MultiShift8DetailedStatusCode nvarchar(200),MultiShift8Status nvarchar(200),MultiShift8DetailedStatus nvarchar(200),MultiShift9Remarks nvarchar(200),MultiShift9StatusCode nvarchar(200),MultiShift9DetailedStatusCode nvarchar(200),MultiShift9Status nvarchar(200),MultiShift9DetailedStatus nvarchar(200))";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        // SMSFlag is an Int here rather than YesNo. As in the Access branch,
                        // existing rows are left without a value.
                        sqlstrinsert = "ALTER TABLE AttendanceLogs ADD SMSFlag Int";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "ALTER TABLE Categories ADD ConsiderWP_HPInOT Int";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "Update Categories Set ConsiderWP_HPInOT=0";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction); 
                        // Runs only in the non-Access dialect and sets the three
                        // punch-consideration flags to 1 on category 1. The Access branch has no
                        // matching statement, so after the upgrade these flags on category 1 can
                        // differ between the two database types.
                        sqlstrinsert = "update Categories set IsConsiderFirstAndLastPunch=1,IsConsiderEarlyComingPunch=1,IsConsiderLateGoingPunch=1 where CategoryId=1";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction); 

                        // In this form, MessageText and Status are limited to 50 characters,
                        // whereas the Access branch stores them as plain Text.
                        sqlstrinsert = "CREATE TABLE MessageLogs (MessageLogId Int identity(1,1),DownloadDate DateTime,EmployeeCode nvarchar(50),LogDate DateTime,MessageText nvarchar(50),Status nvarchar(50))";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);

                        // Makes the same leave-type change as the Access branch, again limited to
                        // LeaveTypeId 1.
                        sqlstrinsert = "UPDATE LeaveTypes SET IsAllowNegativeBalance = 0 where LeaveTypeId=1;";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);

                        //Shift Roster Management
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(85,'ShiftRoster',0)";
                        // Inserts the same 18 permission rows as the Access branch, with parents
                        // before their children. Because the ids are literals, both dialects end
                        // up with identical permission ids.
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(86,'ViewShiftRoster',85)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(87,'AddShiftRoster',85)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(88,'EditShiftRoster',85)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(89,'DeleteShiftRoster',85)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        //Multi Shift
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(90,'Multi Shift',0)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        //Employee CompOff Management
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(91,'EmployeeCompOff',0)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(92,'ViewEmployeeCompOff',91)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(93,'AddEmployeeCompOff',91)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(94,'EditEmployeeCompOff',91)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(95,'DeleteEmployeeCompOff',91)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        //Employee Restricted Holiday Management
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(96,'EmployeeRestrictedHoliday',0)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(97,'ViewEmployeeRestrictedHoliday',96)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(98,'AddEmployeeRestrictedHoliday',96)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(99,'EditEmployeeRestrictedHoliday',96)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(100,'DeleteEmployeeRestrictedHoliday',96)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        //TextSMSSettings
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(101,'TextSMSSettings',0)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                        //TextSMSLogs
                        sqlstrinsert = "insert into Permissions(PermissionId,Permission,ParentId) values(102,'TextSMSLogs',0)";
                        eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);

                    }
                    // Runs last and inside the same transaction, so the stored version changes to
                    // 5.9 only after every earlier statement has succeeded, and it stays permanent
                    // only once the commit goes through. Once committed, this value makes the
                    // guard above skip the method on later calls.
                    sqlstrinsert = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.9'";
                    eTime_ExecuteNonQueryWithTransaction(sqlstrinsert, myTransaction);
                    // Updates the caller's MasterDetail through the ref parameter so it matches
                    // the stored version without a second read. This assignment happens inside the
                    // try block, before Commit.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.9";
                    // Commit makes every statement of this step permanent together. If Commit
                    // itself throws, control moves to the catch block like any other failure.
                    myTransaction.Commit();
                }
                catch (Exception e)
                {
                    // Rolls back the transaction. The version update is the last statement, so
                    // after a failure the stored Version still reads the 5.8 label, and a later
                    // call attempts the whole step again.
                    myTransaction.Rollback();
                    // Failures are reported by returning the exception message rather than
                    // rethrowing it, so a non-empty return means the upgrade did not commit.
                    return e.Message;
                }
                finally
                {
                    // Runs after either Commit or Rollback, including when the catch block
                    // returns, and releases the transaction object.
                    myTransaction.Dispose();
                }
            }
            // The empty string is returned in two cases: when the version did not match and
            // nothing ran, and when the upgrade committed. The caller can tell them apart only by
            // objMasterDetail.Version, which this method sets only on the upgrade path.
            return "";
        }
    }
}
