/*
 * Upgrades the stored database one release at a time, guarding each step with the version text
 * kept in MasterSettings. Each of the three upgrade methods reads that text and does nothing
 * unless it matches exactly. On a match it runs its schema and data statements in one OleDb
 * transaction, with separate statement texts for an MS Access database and for any other type; the
 * other type's statements use SQL Server syntax such as identity and sp_RENAME. On success a step
 * writes the next version into MasterSettings and into the passed MasterDetail, so calling the
 * steps in order carries a database from 5.9 up to 6.2. EscapeSqlText quotes category values
 * copied into literal INSERT text.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Web;
using System.Management;

using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        //######################################################################################################################//
        private string OfficeSuite59to60(ref MasterDetail objMasterDetail)
        {
            // Returns an empty string both when the stored version is not the 5.9 text and when
            // the upgrade commits. After a rollback it returns the exception message instead.
            string strSQLCommand = string.Empty;
            string strVersion = "";
            strSQLCommand = "Select Version from MasterSettings";
            // The version is read outside any transaction. The exact, case-sensitive Equals check
            // below decides whether anything runs, so a database already at 6.0 or later goes
            // straight to the empty return.
            strVersion = eTime_ExecuteScalar(strSQLCommand).ToString();
            if (strVersion.Equals("Pelvalio Smart Office Suite 5.9"))
            {

                // Every statement below is issued on this one transaction, and the version stamp
                // is written last. The stamp therefore only changes once every earlier statement
                // has gone through, and the catch rolls back the whole transaction if any one
                // fails.
                OleDbTransaction tran = objOleDbConnection.BeginTransaction();
                try
                {
                    // Only the exact text MS Access selects the Access branch with unsized Text
                    // columns. Any other value, including a differently cased one, runs the branch
                    // with varchar and nvarchar lengths.
                    if (DatabaseType == "MS Access")
                    {
                        strSQLCommand = "ALTER TABLE Devices ADD DeviceInfo Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // Existing device rows get an empty string rather than NULL in the new
                        // column.
                        strSQLCommand = "Update Devices Set DeviceInfo =''";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Adds the URL template column and six message-text columns to SMSSettings
                        // in one ALTER statement, so they succeed or fail together.
                        strSQLCommand = "ALTER TABLE SMSSettings ADD SMSURL Text, FirstInText Text, LastOutText Text, AllInOutText Text, NoPunchesText Text, PresentText Text, AbsentText Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // With no WHERE clause this sets every SMSSettings row. SMSURL gets a
                        // request template containing $$-delimited tokens such as $$UserName$$ and
                        // $$MobileNumber$$, and the six text columns get empty strings.
                        strSQLCommand = "Update SMSSettings Set SMSURL ='http://203.0.113.10/api/MessageCompose?admin=admin@smsgateway.example&user=$$UserName$$:$$Password$$&senderID=$$SenderId$$&receipientno=$$MobileNumber$$&msgtxt=$$MessageText$$&state=4', FirstInText ='', LastOutText ='', AllInOutText ='', NoPunchesText ='', PresentText ='', AbsentText =''";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    }
                    else
                    {
                        // Same change as the Access branch with explicit sizes: DeviceInfo is
                        // varchar(1000), and each SMSSettings column is nvarchar(1000).
                        strSQLCommand = "ALTER TABLE Devices ADD DeviceInfo varchar(1000)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Update Devices Set DeviceInfo =''";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "ALTER TABLE SMSSettings ADD SMSURL nvarchar(1000), FirstInText  nvarchar(1000), LastOutText  nvarchar(1000), AllInOutText  nvarchar(1000), NoPunchesText  nvarchar(1000), PresentText  nvarchar(1000), AbsentText  nvarchar(1000)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Update SMSSettings Set SMSURL ='http://203.0.113.10/api/MessageCompose?admin=admin@smsgateway.example&user=$$UserName$$:$$Password$$&senderID=$$SenderId$$&receipientno=$$MobileNumber$$&msgtxt=$$MessageText$$&state=4', FirstInText ='', LastOutText ='', AllInOutText ='', NoPunchesText ='', PresentText ='', AbsentText =''";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    }
                    // The 6.0 text written here is exactly what the 6.0-to-6.1 step checks for,
                    // which is what chains the steps.
                    strSQLCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.0'";
                    eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    // The in-memory copy is updated before Commit, so the caller's MasterDetail
                    // and the table hold the same version once the method returns the empty
                    // string.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.0";
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    // Undoes the statements issued on tran and hands the message back to the
                    // caller instead of rethrowing.
                    tran.Rollback();
                    return ex.Message;
                }
                finally
                {
                    // Runs on every path, including the early return from the catch, so the
                    // transaction object is released either way.
                    tran.Dispose();
                }
            }
            return "";
        }
        //######################################################################################################################//
        private string OfficeSuite60to61(ref MasterDetail objMasterDetail)
        {
            // Uses the same guard and return contract as the 5.9 step, keyed on the 6.0 text. It
            // creates two report-layout tables with one default row each and adds VerificationMode
            // to DeviceLogs.
            string strSQLCommand = string.Empty;
            string strVersion = "";
            strSQLCommand = "Select Version from MasterSettings";
            strVersion = eTime_ExecuteScalar(strSQLCommand).ToString();
            if (strVersion.Equals("Pelvalio Smart Office Suite 6.0"))
            {
                OleDbTransaction tran = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseType == "MS Access")
                    {
                        // Each FieldN of the layout row holds three '$'-separated parts: a
                        // True/false flag, a field key and a display text, e.g.
                        // 'True$EmployeeCode$Employee Code'. The 33 text columns match the 33
                        // values inserted next, by position.
                        strSQLCommand = "CREATE TABLE ExcelAttendanceLogs_CustomizeReport " +
                                         "(ExcelAttendanceCustomizeReportId AUTOINCREMENT Not Null Primary key," +
                                         "Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text," +
                                         "Field10 Text,Field11 Text,Field12 Text,Field13 Text,Field14 Text,Field15 Text,Field16 Text,Field17 Text,Field18 Text,Field19 Text," +
                                         "Field20 Text,Field21 Text,Field22 Text,Field23 Text,Field24 Text,Field25 Text,Field26 Text,Field27 Text,Field28 Text,Field29 Text," +
                                         "Field30 Text,Field31 Text,Field32 Text,Field33 Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // Exactly one row is inserted, and its id comes from AUTOINCREMENT. Value
                        // order must follow the Field1..Field33 list: Field1 is the SerialNumber
                        // entry and Field33 is the EarlyIN entry.
                        strSQLCommand = "Insert Into ExcelAttendanceLogs_CustomizeReport(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31,Field32,Field33) " +
                            "values('false$SerialNumber$Sl No','True$AttendanceDate$Attendance Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','True$ShiftCode$Shift Code','True$BeginTime$Begin Time','True$EndTime$End Time','True$InTime$In Time','True$OutTime$Out Time','True$Duration$Duration','True$LateBy$LateBy','True$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','True$OverTime$Over Time','True$AttStatus$Att Status','True$StatusCode$Status Code','false$EarlyIN$Early IN')";
                        
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Nine-field layout table for device logs, using the same three-part value
                        // format as the attendance table.
                        strSQLCommand = "CREATE TABLE ExcelDeviceLogs_CustomizeReport " +
                                       "(ExcelDeviceCustomizeReportId AUTOINCREMENT Not Null Primary key," +
                                       "Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // Field8 and Field9, the WorkCode and VerificationMode entries, start with
                        // false; the other seven start with True.
                        strSQLCommand = "Insert Into ExcelDeviceLogs_CustomizeReport(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9) " +
                            "values('True$SerialNumber$Sl No','True$DownloadDate$Download Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DeviceSName$Device','True$LogDate$LogDate','True$AttDirection$AttDirection','false$WorkCode$WorkCode','false$VerificationMode$VerificationMode')";
                        
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "ALTER TABLE DeviceLogs ADD VerificationMode Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // Every existing log row gets the text '0' in the new column, so no row is
                        // left NULL.
                        strSQLCommand = "Update DeviceLogs Set VerificationMode ='0'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    }
                    else
                    {
                        // Identity(1,1) with a named primary-key constraint takes the place of
                        // AUTOINCREMENT, and each field is capped at 255 characters. The default
                        // row inserted next is identical to the Access one.
                        strSQLCommand = "CREATE TABLE ExcelAttendanceLogs_CustomizeReport " +
                                         "(ExcelAttendanceCustomizeReportId Int identity(1,1)," +
                                         "Field1 varchar(255),Field2 varchar(255),Field3 varchar(255),Field4 varchar(255),Field5 varchar(255),Field6 varchar(255),Field7 varchar(255),Field8 varchar(255),Field9 varchar(255)," +
                                         "Field10 varchar(255),Field11 varchar(255),Field12 varchar(255),Field13 varchar(255),Field14 varchar(255),Field15 varchar(255),Field16 varchar(255)," +
                                         "Field17 varchar(255),Field18 varchar(255),Field19 varchar(255)," +
                                         "Field20 varchar(255),Field21 varchar(255),Field22 varchar(255),Field23 varchar(255),Field24 varchar(255),Field25 varchar(255),Field26 varchar(255)," +
                                         "Field27 varchar(255),Field28 varchar(255),Field29 varchar(255)," +
                                         "Field30 varchar(255),Field31 varchar(255),Field32 varchar(255),Field33 varchar(255),CONSTRAINT ExcelAttendanceLogs_CustomizeReport_PK PRIMARY KEY (ExcelAttendanceCustomizeReportId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Insert Into ExcelAttendanceLogs_CustomizeReport(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31,Field32,Field33) " +
                            "values('false$SerialNumber$Sl No','True$AttendanceDate$Attendance Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','True$ShiftCode$Shift Code','True$BeginTime$Begin Time','True$EndTime$End Time','True$InTime$In Time','True$OutTime$Out Time','True$Duration$Duration','True$LateBy$LateBy','True$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','True$OverTime$Over Time','True$AttStatus$Att Status','True$StatusCode$Status Code','false$EarlyIN$Early IN')";

                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Device layout table in the same dialect. Its default row matches the
                        // Access branch value for value.
                        strSQLCommand = "CREATE TABLE ExcelDeviceLogs_CustomizeReport " +
                                       "(ExcelDeviceCustomizeReportId Int identity(1,1)," +
                                       "Field1 varchar(255),Field2 varchar(255),Field3 varchar(255),Field4 varchar(255),Field5 varchar(255),Field6 varchar(255),Field7 varchar(255),Field8 varchar(255),Field9 varchar(255),CONSTRAINT ExcelDeviceLogs_CustomizeReport_PK PRIMARY KEY (ExcelDeviceCustomizeReportId))";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Insert Into ExcelDeviceLogs_CustomizeReport(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9) " +
                            "values('True$SerialNumber$Sl No','True$DownloadDate$Download Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DeviceSName$Device','True$LogDate$LogDate','True$AttDirection$AttDirection','false$WorkCode$WorkCode','false$VerificationMode$VerificationMode')";

                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // VerificationMode is varchar(50) here; as in the Access branch, every
                        // existing row is then set to '0'.
                        strSQLCommand = "ALTER TABLE DeviceLogs ADD VerificationMode varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Update DeviceLogs Set VerificationMode ='0'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    }
                    // Stamped last inside the transaction. The 6.1 text is what the 6.1-to-6.2
                    // step looks for.
                    strSQLCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.1'";
                    eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.1";
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    // Rolls back and returns the message, as the 5.9 step does.
                    tran.Rollback();
                    return ex.Message;
                }
            }
            return "";
        }
        //######################################################################################################################//
        private string OfficeSuite61to62(ref MasterDetail objMasterDetail)
        {
            // Guarded by the 6.1 text. Both branches shorten Categories column names, move the two
            // CustomizeReport tables to *_Report names and add file-name columns and Field10 to
            // Field12 to them. Both also add columns to Devices, MasterSettings and
            // ParallelDatabaseExportDetails. They differ in how the renames are carried out.
            string strSQLCommand = string.Empty;
            string strVersion = "";
            strSQLCommand = "Select Version from MasterSettings";
            strVersion = eTime_ExecuteScalar(strSQLCommand).ToString();

            // Categories is read into memory before the transaction starts and before the Access
            // branch drops the table, since these rows are the only copy put back afterwards. The
            // read happens whatever the stored version is, but dtData is used only in the Access
            // branch.
            DataTable dtData = new DataTable();
            eTime_FillDataTable("Select * from Categories", "", dtData);

            if (strVersion.Equals("Pelvalio Smart Office Suite 6.1"))
            {
                OleDbTransaction tran = objOleDbConnection.BeginTransaction();
                try
                {
                    if (DatabaseType == "MS Access")
                    {
                        // TransFlag is unsized Text here; the other branch uses nvarchar(50).
                        strSQLCommand = "ALTER TABLE Devices ADD TransFlag Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Access gets the new column names by dropping and rebuilding Categories,
                        // where the other branch renames the columns in place. The rows saved in
                        // dtData are re-inserted below.
                        strSQLCommand = "DROP TABLE Categories";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // The insert in the loop lists columns by name but takes values by index.
                        // The old table's columns 1 to 39 must therefore come in the same order as
                        // the column list used there.
                        strSQLCommand = "CREATE TABLE Categories" +
                                        "(CategoryId  AUTOINCREMENT Not Null Primary key," +
                                        "	CategoryName Text," +
                                        "	CategorySName Text," +
                                        "	OTFormula Text," +
                                        "	MinOT Number," +
                                        "IsMaxOT YesNo," +
                                        "	MaxOT Number," +
                                        "	IsConsiderFirstAndLastPunch YesNo," +
                                        "	GraceTimeForLateComing Number," +
                                        "	GracetimeForEarlyGoing Number," +
                                        "	IsNeglectLastInPunch YesNo," +
                                        "	IsWeeklyOff1 YesNo," +
                                        "	WeeklyOff1Day Text," +
                                        "	IsWeeklyOff2 YesNo," +
                                        "	WeeklyOff2Day Text," +
                                        "	WeeklyOff2days Text NULL," +
                                        "	IsConsiderEarlyComingPunch YesNo NULL," +
                                        "	IsConsiderLateGoingPunch YesNo NULL," +
                                        "	IsDeductBreakHourFromD YesNo," +
                                        "	IsCHalfForLessD YesNo," +
                                        "	CHalfForLessDMins Number," +
                                        "	IsCAbsentDisLessThan YesNo," +
                                        "	CAbsentDisLessThanMins Number," +
                                        "	IsCHalfForLessD_P YesNo," +
                                        "CHalfForLessDMins_P Number," +
                                        "	IsCAbsentDisLessThan_P YesNo," +
                                        "	CAbsentDisLessThanMins_P Number," +
                                        "	IsPrefixMarkWOAndHAbsent YesNo," +
                                        "	IsSuffixMarkWOAndHAbsent YesNo," +
                                        "	IsBothMarkWOAndHAbsent YesNo," +
                                        "	IsMark YesNo," +
                                        "	AbsentType Text," +
                                        "	LateDay Number," +
                                        "	IsMarkHalfDay_LateBy YesNo," +
                                        "	MarkHalfDay_LateByMins Number," +
                                        "	IsMarkHalfDay_EarlyGoing YesNo," +
                                        "	MarkHalfDay_EarlyGoing Number," +
                                        "	RecordStatus Number," +
                                        "ForSinglePunch Text NULL," +
                                        "ConsiderWP_HPInOT YesNo NULL)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // Each saved row is re-inserted with values taken by index: dr[1] goes to
                        // CategoryName through dr[39] to ConsiderWP_HPInOT. dr[0], the old
                        // CategoryId, is skipped, so the new AUTOINCREMENT column assigns ids that
                        // need not equal the old ones.
                        foreach (DataRow dr in dtData.Rows)
                        {
                            // Every YesNo column takes its value unquoted, so a bool arrives as
                            // True or False. Every Text and Number column is wrapped in quotes;
                            // for example, a MinOT of 30 is sent as the text '30'.
                            strSQLCommand = "Insert Into Categories(CategoryName,CategorySName,OTFormula,MinOT,IsMaxOT,MaxOT,IsConsiderFirstAndLastPunch,GraceTimeForLateComing,GracetimeForEarlyGoing,IsNeglectLastInPunch,IsWeeklyOff1,WeeklyOff1Day,IsWeeklyOff2,WeeklyOff2Day,WeeklyOff2days,IsConsiderEarlyComingPunch,IsConsiderLateGoingPunch,IsDeductBreakHourFromD,IsCHalfForLessD,CHalfForLessDMins,IsCAbsentDisLessThan,CAbsentDisLessThanMins,IsCHalfForLessD_P,CHalfForLessDMins_P,IsCAbsentDisLessThan_P,CAbsentDisLessThanMins_P,IsPrefixMarkWOAndHAbsent,IsSuffixMarkWOAndHAbsent,IsBothMarkWOAndHAbsent,IsMark,AbsentType,LateDay,IsMarkHalfDay_LateBy,MarkHalfDay_LateByMins,IsMarkHalfDay_EarlyGoing,MarkHalfDay_EarlyGoing,RecordStatus,ForSinglePunch,ConsiderWP_HPInOT) " +
                            "values('" + EscapeSqlText(dr[1]) + "','" + EscapeSqlText(dr[2]) + "','" + EscapeSqlText(dr[3]) + "','" + EscapeSqlText(dr[4]) + "'," + EscapeSqlText(dr[5]) + ",'" + EscapeSqlText(dr[6]) + "'," + EscapeSqlText(dr[7]) + ",'" + EscapeSqlText(dr[8]) + "','" + EscapeSqlText(dr[9]) + "'," + EscapeSqlText(dr[10]) + "," + EscapeSqlText(dr[11]) + ",'" + EscapeSqlText(dr[12]) + "'," + EscapeSqlText(dr[13]) + ",'" + EscapeSqlText(dr[14]) + "','" + EscapeSqlText(dr[15]) + "'," + EscapeSqlText(dr[16]) + "," + EscapeSqlText(dr[17]) + "," + EscapeSqlText(dr[18]) + "," + EscapeSqlText(dr[19]) + ",'" + EscapeSqlText(dr[20]) + "'," + EscapeSqlText(dr[21]) + ",'" + EscapeSqlText(dr[22]) + "'," + EscapeSqlText(dr[23]) + ",'" + EscapeSqlText(dr[24]) + "'," + EscapeSqlText(dr[25]) + ",'" + EscapeSqlText(dr[26]) + "'," + EscapeSqlText(dr[27]) + "," + EscapeSqlText(dr[28]) + "," + EscapeSqlText(dr[29]) + "," + EscapeSqlText(dr[30]) + ",'" + EscapeSqlText(dr[31]) + "','" + EscapeSqlText(dr[32]) + "'," + EscapeSqlText(dr[33]) + ",'" + EscapeSqlText(dr[34]) + "'," + EscapeSqlText(dr[35]) + ",'" + EscapeSqlText(dr[36]) + "','" + EscapeSqlText(dr[37]) + "','" + EscapeSqlText(dr[38]) + "'," + EscapeSqlText(dr[39]) + ")";
                            eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        }

                        // Unlike the other branch, which renames these tables and keeps their
                        // rows, Access drops them. Any edited layout is replaced by the default
                        // rows inserted next.
                        strSQLCommand = "Drop TABLE ExcelAttendanceLogs_CustomizeReport";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "Drop TABLE ExcelDeviceLogs_CustomizeReport";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // The rebuilt table keeps the ExcelAttendanceCustomizeReportId column name
                        // and gets the same default row as the 6.0-to-6.1 step.
                        strSQLCommand = "CREATE TABLE ExcelAttendanceLogs_Report " +
                                         "(ExcelAttendanceCustomizeReportId AUTOINCREMENT Not Null Primary key," +
                                         "Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text," +
                                         "Field10 Text,Field11 Text,Field12 Text,Field13 Text,Field14 Text,Field15 Text,Field16 Text,Field17 Text,Field18 Text,Field19 Text," +
                                         "Field20 Text,Field21 Text,Field22 Text,Field23 Text,Field24 Text,Field25 Text,Field26 Text,Field27 Text,Field28 Text,Field29 Text," +
                                         "Field30 Text,Field31 Text,Field32 Text,Field33 Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Insert Into ExcelAttendanceLogs_Report(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20,Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31,Field32,Field33) " +
                            "values('false$SerialNumber$Sl No','True$AttendanceDate$Attendance Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','True$ShiftCode$Shift Code','True$BeginTime$Begin Time','True$EndTime$End Time','True$InTime$In Time','True$OutTime$Out Time','True$Duration$Duration','True$LateBy$LateBy','True$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff','false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','True$OverTime$Over Time','True$AttStatus$Att Status','True$StatusCode$Status Code','false$EarlyIN$Early IN')";

                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "CREATE TABLE ExcelDeviceLogs_Report " +
                                       "(ExcelDeviceCustomizeReportId AUTOINCREMENT Not Null Primary key," +
                                       "Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Insert Into ExcelDeviceLogs_Report(Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9) " +
                            "values('True$SerialNumber$Sl No','True$DownloadDate$Download Date','True$EmployeeCode$Employee Code','True$EmployeeName$Employee Name','True$DeviceSName$Device','True$LogDate$LogDate','True$AttDirection$AttDirection','false$WorkCode$WorkCode','false$VerificationMode$VerificationMode')";

                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // File-name columns are added after the default rows exist, so those rows
                        // hold NULL in them. IsPrefixText is YesNo here and int in the other
                        // branch.
                        strSQLCommand = "ALTER TABLE ExcelDeviceLogs_Report ADD FileNameFormat Text,IsPrefixText YesNo,PrefixText Text,FileExtension Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "ALTER TABLE ExcelAttendanceLogs_Report ADD FileNameFormat Text,IsPrefixText YesNo,PrefixText Text,FileExtension Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // New MasterSettings flag; existing rows are left NULL because no update
                        // follows.
                        strSQLCommand = "ALTER TABLE MasterSettings ADD Duration_LateBy_EarlyByInMins YesNo";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Seven mapping and format columns are added in one statement, with no
                        // values set for existing rows.
                        strSQLCommand = "ALTER TABLE ParallelDatabaseExportDetails ADD LogTimeMappedField Text, LogTimeFormat Text,LogDateTimeMappedField Text, LogDateTimeFormat Text,RFIDMappedField Text,DeviceNameMappedField Text,DeviceIdMappedField Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Field10 to Field12 are added one statement each. Neither update below
                        // gives Field12 a value.
                        strSQLCommand = "ALTER TABLE ExcelDeviceLogs_Report ADD Field10 Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "ALTER TABLE ExcelDeviceLogs_Report ADD Field11 Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "ALTER TABLE ExcelDeviceLogs_Report ADD Field12 Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        // Field10 and Field11 both use the LogDate key, with display texts
                        // LogDateTime and LogTime, and both start with False.
                        strSQLCommand = "Update ExcelDeviceLogs_Report set Field10='False$LogDate$LogDateTime',Field11='False$LogDate$LogTime'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Appends '$$' to Field1 through Field10, adding two empty parts to the
                        // '$'-separated format, so 'True$SerialNumber$Sl No' becomes
                        // 'True$SerialNumber$Sl No$$'. Field10 was set just above and becomes
                        // 'False$LogDate$LogDateTime$$', while Field11 keeps its three-part value.
                        // This must run after the Field10 update, because '+' with a NULL operand
                        // yields NULL.
                        strSQLCommand = "Update ExcelDeviceLogs_Report set Field1=Field1+'$$',Field2=Field2+'$$',Field3=Field3+'$$',Field4=Field4+'$$',Field5=Field5+'$$',Field6=Field6+'$$',Field7=Field7+'$$',Field8=Field8+'$$',Field9=Field9+'$$',Field10=Field10+'$$'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    }
                    else
                    {
                        strSQLCommand = "ALTER TABLE Devices ADD TransFlag nvarchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Each sp_RENAME turns a long Categories column name into the short name
                        // the Access branch creates, e.g. IsDeductBreakHourFromWorkDuration to
                        // IsDeductBreakHourFromD. Data and ids stay in place; nine columns are
                        // renamed in all.
                        strSQLCommand = "sp_RENAME 'Categories.[IsDeductBreakHourFromWorkDuration]' , 'IsDeductBreakHourFromD', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "sp_RENAME 'Categories.[IsCalculateHalfForLessWorkDuration]' , 'IsCHalfForLessD', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "sp_RENAME 'Categories.[CalculateHalfForLessWorkDurationMins]' , 'CHalfForLessDMins', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "sp_RENAME 'Categories.[IsCalculateAbsentWorkdurationisLessThan]' , 'IsCAbsentDisLessThan', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "sp_RENAME 'Categories.[CalculateAbsentWorkdurationisLessThanMins]' , 'CAbsentDisLessThanMins', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "sp_RENAME 'Categories.[IsCalculateHalfForLessWorkDuration_PartialDay]' , 'IsCHalfForLessD_P', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "sp_RENAME 'Categories.[CalculateHalfForLessWorkDurationMins_PartialDay]' , 'CHalfForLessDMins_P', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "sp_RENAME 'Categories.[IsCalculateAbsentWorkdurationisLessThan_PartialDay]' , 'IsCAbsentDisLessThan_P', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "sp_RENAME 'Categories.[CalculateAbsentWorkdurationisLessThanMins_PartialDay]' , 'CAbsentDisLessThanMins_P', 'COLUMN'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Renaming the two layout tables keeps their existing rows, unlike the
                        // Access branch, which rebuilds them with defaults.
                        strSQLCommand = "SP_RENAME 'ExcelDeviceLogs_CustomizeReport ','ExcelDeviceLogs_Report' ";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "SP_RENAME 'ExcelAttendanceLogs_CustomizeReport ','ExcelAttendanceLogs_Report' ";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // IsPrefixText is an int here, and the three text columns are varchar(50).
                        strSQLCommand = "ALTER TABLE ExcelDeviceLogs_Report ADD FileNameFormat varchar(50),IsPrefixText int,PrefixText varchar(50),FileExtension varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "ALTER TABLE ExcelAttendanceLogs_Report ADD FileNameFormat varchar(50),IsPrefixText int,PrefixText varchar(50),FileExtension varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "ALTER TABLE MasterSettings ADD Duration_LateBy_EarlyByInMins int";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        strSQLCommand = "ALTER TABLE ParallelDatabaseExportDetails ADD LogTimeMappedField varchar(50), LogTimeFormat varchar(50),LogDateTimeMappedField varchar(50), LogDateTimeFormat varchar(50),RFIDMappedField varchar(50),DeviceNameMappedField varchar(50),DeviceIdMappedField varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Field10 to Field12 are varchar(50), shorter than the varchar(255) Field1
                        // to Field9 created by the 6.0-to-6.1 step.
                        strSQLCommand = "ALTER TABLE ExcelDeviceLogs_Report ADD Field10 varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "ALTER TABLE ExcelDeviceLogs_Report ADD Field11 varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "ALTER TABLE ExcelDeviceLogs_Report ADD Field12 varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                        strSQLCommand = "Update ExcelDeviceLogs_Report set Field10='False$LogDate$LogDateTime',Field11='False$LogDate$LogTime'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);

                        // Same '$$' suffixing as the Access branch. It reaches every row kept
                        // through the rename, not only a default row.
                        strSQLCommand = "Update ExcelDeviceLogs_Report set Field1=Field1+'$$',Field2=Field2+'$$',Field3=Field3+'$$',Field4=Field4+'$$',Field5=Field5+'$$',Field6=Field6+'$$',Field7=Field7+'$$',Field8=Field8+'$$',Field9=Field9+'$$',Field10=Field10+'$$'";
                        eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    }
                    // Written last. Version 6.2 is the highest these steps produce, so a later
                    // call with this text matches none of the three guards and every step returns
                    // the empty string.
                    strSQLCommand = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.2'";
                    eTime_ExecuteNonQueryWithTransaction(strSQLCommand, tran);
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.2";
                    tran.Commit();
                }
                catch (Exception ex)
                {
                    // Rolls back and returns the message to the caller instead of throwing.
                    tran.Rollback();
                    return ex.Message;
                }
            }
            // Reached both when the version did not match and after a successful commit.
            return "";
        }
        //######################################################################################################################//
        private static string EscapeSqlText(object value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal; for example,
            // it's becomes it''s. A database NULL comes from a DataRow as DBNull, whose ToString
            // is an empty string, and a bool becomes True or False.
            return value.ToString().Replace("'", "''");
        }
    }
}
