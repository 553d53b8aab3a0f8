/*
 * Upgrades a database from the 6.9 version string to the 7.0 version string, but only when
 * MasterSettings.Version holds exactly the 6.9 text. DatabaseGlobal.DatabaseType picks the SQL
 * dialect: MS Access, SQL Server or Oracle. The work runs in two phases. First, a series of
 * independent try blocks creates EmployeesAudit and adds columns with starting values, and each
 * block discards its own errors. Then a single OleDb transaction on the shared
 * DatabaseGlobal.objOleDbConnection adds more columns, fills defaults and finally writes the 7.0
 * version string. Only the second phase decides the result: a failure rolls back and returns the
 * exception message, while success commits, updates the caller's MasterDetail.Version and returns
 * an empty string.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using eTimeMate;
using ralroNor.ClassObj;


namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement: DatabaseGlobal
    {
/// <summary>
/// Returns an empty string both when no upgrade applies and when the upgrade commits, and returns
/// the exception message when the transactional phase fails. objMasterDetail is passed by ref, but
/// only its Version property is assigned, and only on the success path. Exceptions from the version
/// query or from BeginTransaction are not caught in this method and reach the caller.
/// </summary>
private string OfficeSuite69to70(ref MasterDetail objMasterDetail)
        {
            string strSQL = string.Empty; string DatabaseVersion = "";
            strSQL = "Select Version from MasterSettings";
            // Reads the stored version through eTime_ExecuteScalar and converts it to text with
            // ToString. The query has no WHERE clause, so whichever value the helper returns for
            // MasterSettings decides whether anything below runs.
            DatabaseVersion = eTime_ExecuteScalar(strSQL).ToString();
            // string.Equals is an exact, case-sensitive ordinal match. A stored value with
            // different casing or a trailing space does not match, so the whole body is skipped
            // and the method returns an empty string without touching the schema. The same check
            // makes every call after a successful upgrade do nothing, because the stored text is
            // then the 7.0 string.
            if (DatabaseVersion.Equals("Pelvalio Smart Office Suite 6.9"))
            {

                // DatabaseType is compared with exact strings in this chain ("MS Access", "SQL
                // Server", "Oracle"). A value matching none of them runs no first-phase statement
                // and goes straight to the transactional phase, where it falls into the final else
                // and gets the SQL Server dialect.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // If EmployeesAudit already exists or the DDL is rejected, the empty catch
                    // discards the error and the blocks below still run. The ALTER on
                    // EmployeesAudit inside the transaction needs this table, whether it is
                    // created now or already existed.
                    try
                    {
                        // The column names and order are the same as the SQL Server and Oracle
                        // versions below. Here, EmployeeId has no NOT NULL constraint, numbers use
                        // Number, text uses Text(n), Remarks uses ntext and ReportTo is Text(100).
                        strSQL = "CREATE TABLE EmployeesAudit(" +
                        "EmployeeId int," +
                        "EmployeeName Text(50) NOT NULL," +
                        "EmployeeCode Text(50) NOT NULL," +
                        "StringCode Text(50) NULL," +
                        "NumericCode Number NULL," +
                        "Gender Text(255) NOT NULL," +
                        "CompanyId Number NOT NULL," +
                        "DepartmentId Number NOT NULL," +
                        "Designation Text(255) NULL," +
                        "CategoryId Number NOT NULL," +
                        "DOJ datetime NULL," +
                        "DOR datetime NULL," +
                        "DOC datetime NULL," +
                        "EmployeeCodeInDevice Text(50) NOT NULL," +
                        "EmployeeRFIDNumber Text(255) NULL," +
                        "EmployementType Text(255) NOT NULL," +
                        "Status Text(255) NOT NULL," +
                        "EmployeeDevicePassword Text(50) NULL," +
                        "EmployeeDeviceGroup Text(50) NULL," +
                        "FatherName Text(255) NULL," +
                        "MotherName Text(255) NULL," +
                        "ResidentialAddress Text(255) NULL," +
                        "PermanentAddress Text(255) NULL," +
                        "ContactNo Text(255) NULL," +
                        "Email Text(255) NULL," +
                        "DOB datetime NULL," +
                        "PlaceOfBirth Text(255) NULL," +
                        "Nomenee1 Text(255) NULL," +
                        "Nomenee2 Text(255) NULL," +
                        "Remarks ntext NULL," +
                        "RecordStatus Number NULL," +
                        "C1 Text(255) NULL," +
                        "C2 Text(255) NULL," +
                        "C3 Text(255) NULL," +
                        "C4 Text(255) NULL," +
                        "C5 Text(255) NULL," +
                        "C6 Text(255) NULL," +
                        "C7 Text(255) NULL," +
                        "Location Text(255) NULL," +
                        "BLOODGROUP Text(255) NULL," +
                        "WorkPlace Text(255) NULL," +
                        "ExtensionNo Text(255) NULL," +
                        "LoginName Text(255) NULL," +
                        "LoginPassword Text(255) NULL," +
                        "Grade Text(255) NULL," +
                        "Team Text(255) NULL," +
                        "IsRecieveNotification Number NULL," +
                        "HolidayGroup Number NULL," +
                        "ShiftGroupId Number NULL," +
                        "LastModifiedBy Text(50) NULL," +
                        "ShiftRotationMasterId Number NULL," +
                        "ReportTo Text(100) NULL," +
                        "ShiftType Text(50) NULL," +
                        "OfficialPhone Text(50) NULL," +
                        "OfficialMobile Text(50) NULL," +
                        "PersonaleMailID Text(50) NULL," +
                        "UIDNo Text(50) NULL," +
                        "PANNo Text(50) NULL," +
                        "VoterIdNo Text(50) NULL," +
                        "MultiShiftGroupId Number Null," +
                        "LastUpdatedOn DateTime Null," +
                        "EffectiveFrom DateTime Null" +
                        ")";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    catch (Exception Ex)
                    {}
                    if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // Each ALTER sits in its own try, so one failure, such as a column left by
                        // an earlier partial run, does not stop the remaining blocks. Within a
                        // block, a failed ALTER also skips the UPDATE after it, because both share
                        // the try.
                        try
                        {
                            strSQL = "ALTER TABLE MasterSettings Add " +
                            "ODAppliedBeforeDays Number," +
                            "AttendanceLockOn Number," +
                            "QuarterDayLeaveDuration Number";
                            eTime_ExecuteNonQuery(strSQL);
                            // There is no WHERE clause, so every MasterSettings row gets the same
                            // fixed starting values for the three new columns. The ALTER declares
                            // no DEFAULT, so these values come only from this UPDATE or from later
                            // writes.
                            strSQL = "Update MasterSettings set ODAppliedBeforeDays=365,AttendanceLockOn=1,QuarterDayLeaveDuration=420";
                            eTime_ExecuteNonQuery(strSQL);
                        }
                        catch (Exception Ex)
                        {}
                        try
                        {
                            strSQL = "ALTER TABLE Shifts Add " +
                             "IsPartialDay2Applicable Number," +
                            "PartialDay2 Text(50)," +
                            "HalfDay2Days Text(50)," +
                             "FlexiShiftNextDayEndTime Text(50)," +
                            "IsFlexiShiftEndNextDay Number";
                            eTime_ExecuteNonQuery(strSQL);
                            // Existing shifts are initialised with zero flags, empty texts and a
                            // '00:00' end time instead of NULL. This runs only if the ALTER above
                            // succeeded.
                            strSQL = "Update Shifts set IsPartialDay2Applicable=0,PartialDay2='',HalfDay2Days='',FlexiShiftNextDayEndTime='00:00',IsFlexiShiftEndNextDay=0";
                            eTime_ExecuteNonQuery(strSQL);
                        }
                        catch (Exception Ex)
                        {}
                        try
                        {
                            strSQL = "ALTER TABLE Categories Add " +
                             "IsDeductBreakDuInOTWOHP Number," +
                            "IsContiLateByWithEarlyBy Number";
                            eTime_ExecuteNonQuery(strSQL);
                            // Both new category flags start at 0 for every existing category,
                            // again only if the ALTER went through.
                            strSQL = "Update Categories set IsDeductBreakDuInOTWOHP=0,IsContiLateByWithEarlyBy=0";
                            eTime_ExecuteNonQuery(strSQL);
                        }
                        catch (Exception Ex)
                        {}
                        try
                        {
                            // No UPDATE follows, so existing leave entries keep NULL in
                            // ApprovedDeclinedDate, AppliedDate and ManagerRemarks.
                            strSQL = "ALTER TABLE EmployeeLeaveEntries Add ApprovedDeclinedDate DateTime,AppliedDate DateTime,ManagerRemarks " +
                            "Text(250)";
                            eTime_ExecuteNonQuery(strSQL);
                        }
                        catch (Exception Ex)
                        {}
                        try
                        {
                            // This block follows the same pattern with no UPDATE: existing special
                            // entries get NULL in OutDoorType and ManagerRemarks.
                            strSQL = "ALTER TABLE EmployeeSpecialEntries Add OutDoorType Text(250),ManagerRemarks Text(250)";
                            eTime_ExecuteNonQuery(strSQL);
                        }
                        catch (Exception Ex)
                        {}
                        try
                        {
                            // This column is added in its own statement rather than together with
                            // the MasterSettings columns above, so its success does not depend on
                            // that earlier ALTER.
                            strSQL = "ALTER TABLE MasterSettings Add DefaultGroupByReports Text(250)";
                            eTime_ExecuteNonQuery(strSQL);

                        }
                        catch (Exception Ex)
                        {}
                        try
                        {
                            // The three adjustment columns are left NULL on existing
                            // AttendanceLogs rows, because nothing fills them.
                            strSQL = "ALTER TABLE AttendanceLogs Add " +
                             "LateByAdjustment Number," +
                            "LateComEarlygoingAdjustment Number," +
                            "EarlyByAdjustment Number";
                            eTime_ExecuteNonQuery(strSQL);

                        }
                        catch (Exception Ex)
                        {}
                    }
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // The SQL Server branch repeats the Access first phase statement for
                    // statement, using int and nvarchar or varchar types and a dbo-qualified
                    // CREATE. The same rule applies to each try: discard the error and continue.
                    try
                    {
                        // Unlike the Access table, EmployeeId is NOT NULL here, and ReportTo is
                        // varchar(500) against Text(100) in Access. From ReportTo onward, text
                        // columns use varchar instead of nvarchar.
                        strSQL = "CREATE TABLE dbo.EmployeesAudit(" +
                        "EmployeeId int  NOT NULL," +
                        "EmployeeName nvarchar(50) NOT NULL," +
                        "EmployeeCode nvarchar(50) NOT NULL," +
                        "StringCode nvarchar(50) NULL," +
                        "NumericCode int NULL," +
                        "Gender nvarchar(255) NOT NULL," +
                        "CompanyId int NOT NULL," +
                        "DepartmentId int NOT NULL," +
                        "Designation nvarchar(255) NULL," +
                        "CategoryId int NOT NULL," +
                        "DOJ datetime NULL," +
                        "DOR datetime NULL," +
                        "DOC datetime NULL," +
                        "EmployeeCodeInDevice nvarchar(50) NOT NULL," +
                        "EmployeeRFIDNumber nvarchar(255) NULL," +
                        "EmployementType nvarchar(255) NOT NULL," +
                        "Status nvarchar(255) NOT NULL," +
                        "EmployeeDevicePassword nvarchar(50) NULL," +
                        "EmployeeDeviceGroup nvarchar(50) NULL," +
                        "FatherName nvarchar(255) NULL," +
                        "MotherName nvarchar(255) NULL," +
                        "ResidentialAddress nvarchar(255) NULL," +
                        "PermanentAddress nvarchar(255) NULL," +
                        "ContactNo nvarchar(255) NULL," +
                        "Email nvarchar(255) NULL," +
                        "DOB datetime NULL," +
                        "PlaceOfBirth nvarchar(255) NULL," +
                        "Nomenee1 nvarchar(255) NULL," +
                        "Nomenee2 nvarchar(255) NULL," +
                        "Remarks ntext NULL," +
                        "RecordStatus int NULL," +
                        "C1 nvarchar(255) NULL," +
                        "C2 nvarchar(255) NULL," +
                        "C3 nvarchar(255) NULL," +
                        "C4 nvarchar(255) NULL," +
                        "C5 nvarchar(255) NULL," +
                        "C6 nvarchar(255) NULL," +
                        "C7 nvarchar(255) NULL," +
                        "Location nvarchar(255) NULL," +
                        "BLOODGROUP nvarchar(255) NULL," +
                        "WorkPlace nvarchar(255) NULL," +
                        "ExtensionNo nvarchar(255) NULL," +
                        "LoginName nvarchar(255) NULL," +
                        "LoginPassword nvarchar(255) NULL," +
                        "Grade nvarchar(255) NULL," +
                        "Team nvarchar(255) NULL," +
                        "IsRecieveNotification int NULL," +
                        "HolidayGroup int NULL," +
                        "ShiftGroupId int NULL," +
                        "LastModifiedBy nvarchar(50) NULL," +
                        "ShiftRotationMasterId int NULL," +
                        "ReportTo varchar(500) NULL," +
                        "ShiftType varchar(50) NULL," +
                        "OfficialPhone varchar(50) NULL," +
                        "OfficialMobile varchar(50) NULL," +
                        "PersonaleMailID varchar(50) NULL," +
                        "UIDNo varchar(50) NULL," +
                        "PANNo varchar(50) NULL," +
                        "VoterIdNo varchar(50) NULL," +
                        "MultiShiftGroupId int Null," +
                        "LastUpdatedOn DateTime Null," +
                        "EffectiveFrom DateTime Null" +
                        ")";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    catch (Exception Ex)
                    { }
                    try
                    {
                        strSQL = "ALTER TABLE MasterSettings Add " +
                        "ODAppliedBeforeDays int," +
                        "AttendanceLockOn int," +
                        "QuarterDayLeaveDuration int";
                        eTime_ExecuteNonQuery(strSQL);
                        // Fills the three new settings on all rows with the same values the Access
                        // branch uses, so both back ends start from identical settings.
                        strSQL = "Update MasterSettings set ODAppliedBeforeDays=365,AttendanceLockOn=1,QuarterDayLeaveDuration=420";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    catch (Exception Ex)
                    { }
                    try
                    {
                        strSQL = "ALTER TABLE Shifts Add " +
                         "IsPartialDay2Applicable int," +
                        "PartialDay2 varchar(50)," +
                        "HalfDay2Days varchar(50)," +
                         "FlexiShiftNextDayEndTime varchar(50)," +
                        "IsFlexiShiftEndNextDay int";
                        eTime_ExecuteNonQuery(strSQL);
                        // Existing shifts get the same zero flags, empty texts and '00:00' end
                        // time as in the Access branch.
                        strSQL = "Update Shifts set IsPartialDay2Applicable=0,PartialDay2='',HalfDay2Days='',FlexiShiftNextDayEndTime='00:00',IsFlexiShiftEndNextDay=0";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    catch (Exception Ex)
                    { }
                    try
                    {
                        strSQL = "ALTER TABLE Categories Add " +
                         "IsDeductBreakDuInOTWOHP int," +
                        "IsContiLateByWithEarlyBy int";
                        eTime_ExecuteNonQuery(strSQL);
                        strSQL = "Update Categories set IsDeductBreakDuInOTWOHP=0,IsContiLateByWithEarlyBy=0";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    catch (Exception Ex)
                    { }
                    try
                    {
                        // As in Access, the three added leave-entry columns are not filled and
                        // stay NULL on existing rows.
                        strSQL = "ALTER TABLE EmployeeLeaveEntries Add ApprovedDeclinedDate DateTime,AppliedDate DateTime,ManagerRemarks varchar(250) ";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    catch (Exception Ex)
                    { }
                    try
                    {
                        strSQL = "ALTER TABLE EmployeeSpecialEntries Add OutDoorType varchar(250),ManagerRemarks varchar(250)";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    catch (Exception Ex)
                    { }
                    try
                    {
                        strSQL = "ALTER TABLE MasterSettings Add DefaultGroupByReports varchar(250)";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    catch (Exception Ex)
                    { }
                    try
                    {
                        // The adjustment columns are left NULL for existing logs, matching the
                        // Access branch.
                        strSQL = "ALTER TABLE AttendanceLogs Add " +
                         "LateByAdjustment int," +
                        "LateComEarlygoingAdjustment int," +
                        "EarlyByAdjustment int";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    catch (Exception Ex)
                    { }

                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
                {
                    // For Oracle, the first phase runs just two statements: the EMPLOYEESAUDIT
                    // creation and the ATTENDANCEYEARSTARTON column on MASTERSETTINGS. Each is
                    // guarded the same way as in the other branches.
                    try
                    {
                        // Identifiers are unquoted upper case, which is how Oracle stores unquoted
                        // names. Dates use DATE, numbers use NUMBER(10,0), and Remarks is
                        // NVARCHAR2(255) instead of ntext.
                        strSQL = "CREATE TABLE EMPLOYEESAUDIT(" +
                        "EMPLOYEEID NUMBER(10,0)  NOT NULL," +
                        "EMPLOYEENAME VARCHAR2(50) NOT NULL," +
                        "EMPLOYEECODE VARCHAR2(50) NOT NULL," +
                        "STRINGCODE VARCHAR2(50) NULL," +
                        "NUMERICCODE NUMBER(10,0) NULL," +
                        "GENDER VARCHAR2(255) NOT NULL," +
                        "COMPANYID NUMBER(10,0) NOT NULL," +
                        "DEPARTMENTID NUMBER(10,0) NOT NULL," +
                        "DESIGNATION VARCHAR2(255) NULL," +
                        "CATEGORYID NUMBER(10,0) NOT NULL," +
                        "DOJ Date NULL," +
                        "DOR Date NULL," +
                        "DOC Date NULL," +
                        "EMPLOYEECODEINDEVICE VARCHAR2(50) NOT NULL," +
                        "EMPLOYEERFIDNUMBER VARCHAR2(255) NULL," +
                        "EMPLOYEMENTTYPE VARCHAR2(255) NOT NULL," +
                        "STATUS VARCHAR2(255) NOT NULL," +
                        "EMPLOYEEDEVICEPASSWORD VARCHAR2(50) NULL," +
                        "EMPLOYEEDEVICEGROUP VARCHAR2(50) NULL," +
                        "FATHERNAME VARCHAR2(255) NULL," +
                        "MOTHERNAME VARCHAR2(255) NULL," +
                        "RESIDENTIALADDRESS VARCHAR2(255) NULL," +
                        "PERMANENTADDRESS VARCHAR2(255) NULL," +
                        "CONTACTNO VARCHAR2(255) NULL," +
                        "EMAIL VARCHAR2(255) NULL," +
                        "DOB Date NULL," +
                        "PLACEOFBIRTH VARCHAR2(255) NULL," +
                        "NOMENEE1 VARCHAR2(255) NULL," +
                        "NOMENEE2 VARCHAR2(255) NULL," +
                        "REMARKS NVARCHAR2(255) NULL," +
                        "RECORDSTATUS NUMBER(10,0) NULL," +
                        "C1 VARCHAR2(255) NULL," +
                        "C2 VARCHAR2(255) NULL," +
                        "C3 VARCHAR2(255) NULL," +
                        "C4 VARCHAR2(255) NULL," +
                        "C5 VARCHAR2(255) NULL," +
                        "C6 VARCHAR2(255) NULL," +
                        "C7 VARCHAR2(255) NULL," +
                        "LOCATION VARCHAR2(255) NULL," +
                        "BLOODGROUP VARCHAR2(255) NULL," +
                        "WORKPLACE VARCHAR2(255) NULL," +
                        "EXTENSIONNO VARCHAR2(255) NULL," +
                        "LOGINNAME VARCHAR2(255) NULL," +
                        "LOGINPASSWORD VARCHAR2(255) NULL," +
                        "GRADE VARCHAR2(255) NULL," +
                        "TEAM VARCHAR2(255) NULL," +
                        "ISRECIEVENOTIFICATION NUMBER(10,0) NULL," +
                        "HOLIDAYGROUP NUMBER(10,0) NULL," +
                        "SHIFTGROUPID NUMBER(10,0) NULL," +
                        "LASTMODIFIEDBY VARCHAR2(50) NULL," +
                        "SHIFTROTATIONMASTERID NUMBER(10,0) NULL," +
                        "REPORTTO VARCHAR2(500) NULL," +
                        "SHIFTTYPE VARCHAR2(50) NULL," +
                        "OFFICIALPHONE VARCHAR2(50) NULL," +
                        "OFFICIALMOBILE VARCHAR2(50) NULL," +
                        "PERSONALEMAILID VARCHAR2(50) NULL," +
                        "UIDNO VARCHAR2(50) NULL," +
                        "PANNO VARCHAR2(50) NULL," +
                        "VOTERIDNO VARCHAR2(50) NULL," +
                        "MULTISHIFTGROUPID Number(10,0) NULL," +
                        "LASTUPDATEDON DATE NULL," +
                        "EFFECTIVEFROM DATE NULL" +
                        ")";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    catch (Exception Ex)
                    { }
                    try
                    {
                        // Uses Oracle's parenthesised ADD form. The transactional UPDATE of
                        // AttendanceYearStartOn writes to this column, and if the column were
                        // absent, that UPDATE would throw and the whole second phase would be
                        // rolled back.
                        strSQL = "ALTER TABLE MASTERSETTINGS ADD (ATTENDANCEYEARSTARTON DATE NULL)";
                        eTime_ExecuteNonQuery(strSQL);
                    }
                    catch (Exception Ex)
                    { }
                }
                // From here on, every statement runs through Tran on the shared
                // DatabaseGlobal.objOleDbConnection, so a failure in any one of them leads to a
                // single Rollback. BeginTransaction sits outside the try: if OleDbConnection
                // throws, for example on a closed connection, the exception goes to the caller
                // instead of becoming the returned string.
                OleDbTransaction Tran = eTimeMate.DatabaseGlobal.objOleDbConnection.BeginTransaction();
                try
                {
                    // The dialect is chosen again here. The Access test is exact, the Oracle test
                    // lower-cases DatabaseType first, and everything else, including "SQL Server",
                    // takes the final else. For example, a DatabaseType of "ORACLE" runs no
                    // first-phase statement but does run the Oracle statements in this phase.
                    if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // Access gets int flags and an unsized Text for the six report names.
                        strSQL = "ALTER TABLE MasterSettings ADD " +
                      "IsSendRealTimeMail int," +
                    "IsShowDailyCustomReport1 int," +
                    "IsShowDailyCustomReport2 int," +
                    "IsShowDailyCustomReport3 int," +
                    "IsShowMonthlyCustomReport1 int," +
                    "IsShowMonthlyCustomReport2 int," +
                    "IsShowMonthlyCustomReport3 int," +
                    "DailyCustomizeReport1Name Text," +
                    "DailyCustomizeReport2Name Text," +
                    "DailyCustomizeReport3Name Text," +
                    "MonthlyCustomizeReport1Name Text," +
                    "MonthlyCustomizeReport2Name Text," +
                    "MonthlyCustomizeReport3Name Text";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        // Sets every MasterSettings row: real-time mail on (1), all six
                        // custom-report switches off (0), and each report name to a text equal to
                        // its own column name.
                        strSQL = "Update MasterSettings set IsSendRealTimeMail=1,IsShowDailyCustomReport1=0,IsShowDailyCustomReport2=0,IsShowDailyCustomReport3=0,IsShowMonthlyCustomReport1=0,IsShowMonthlyCustomReport2=0,IsShowMonthlyCustomReport3=0,DailyCustomizeReport1Name='DailyCustomizeReport1', DailyCustomizeReport2Name='DailyCustomizeReport2', DailyCustomizeReport3Name='DailyCustomizeReport3',MonthlyCustomizeReport1Name='MonthlyCustomizeReport1',MonthlyCustomizeReport2Name='MonthlyCustomizeReport2',MonthlyCustomizeReport3Name='MonthlyCustomizeReport3'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        // Builds January 1 of the year the upgrade runs from DateTime.Now.Year.
                        // For a current year Y, the statement ends with
                        // AttendanceYearStartOn='Y-01-01'.
                        strSQL = "Update MasterSettings set AttendanceYearStartOn='" + System.DateTime.Now.Year + "-01-01'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);

                        // EmployeeAddedFromService is added, but the UPDATE below does not set it,
                        // so it stays NULL on existing employees. The other three columns get an
                        // empty id and zero flags.
                        strSQL = "ALTER TABLE Employees Add PushNotificationId Text(50),IsSendApproveDeclineSMS int,IsSendPushNotification int,EmployeeAddedFromService int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        strSQL = "Update Employees set PushNotificationId='',IsSendApproveDeclineSMS=0,IsSendPushNotification=0";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        // The audit table receives only the three push and SMS columns, not
                        // EmployeeAddedFromService. This ALTER needs EmployeesAudit to exist, so
                        // if the first-phase CREATE failed and the table was not already there,
                        // this throws and the catch rolls everything back.
                        strSQL = "ALTER TABLE EmployeesAudit Add PushNotificationId Text(50),IsSendApproveDeclineSMS int,IsSendPushNotification int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        strSQL = "Update Employees set PushNotificationId='',IsSendApproveDeclineSMS=0,IsSendPushNotification=0";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                    }
                    else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                    {
                        // Oracle adds all thirteen settings columns in one parenthesised list,
                        // with NUMBER(10,0) flags and VARCHAR2(50) names.
                        strSQL = "ALTER TABLE MASTERSETTINGS ADD " +
                      "(ISSENDREALTIMEMAIL NUMBER(10,0)," +
                        "ISSHOWDAILYCUSTOMREPORT1 NUMBER(10,0)," +
                        "ISSHOWDAILYCUSTOMREPORT2 NUMBER(10,0)," +
                        "ISSHOWDAILYCUSTOMREPORT3 NUMBER(10,0)," +
                        "ISSHOWMONTHLYCUSTOMREPORT1 NUMBER(10,0)," +
                        "ISSHOWMONTHLYCUSTOMREPORT2 NUMBER(10,0)," +
                        "ISSHOWMONTHLYCUSTOMREPORT3 NUMBER(10,0)," +
                        "DAILYCUSTOMIZEREPORT1NAME VARCHAR2(50)," +
                        "DAILYCUSTOMIZEREPORT2NAME VARCHAR2(50)," +
                        "DAILYCUSTOMIZEREPORT3NAME VARCHAR2(50)," +
                        "MONTHLYCUSTOMIZEREPORT1NAME VARCHAR2(50)," +
                        "MONTHLYCUSTOMIZEREPORT2NAME VARCHAR2(50)," +
                        "MONTHLYCUSTOMIZEREPORT3NAME VARCHAR2(50))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        // The mixed-case names in this UPDATE resolve to the upper-case columns,
                        // because Oracle treats unquoted identifiers without regard to case. The
                        // values match the other dialects.
                        strSQL = "Update MasterSettings set IsSendRealTimeMail=1,IsShowDailyCustomReport1=0,IsShowDailyCustomReport2=0,IsShowDailyCustomReport3=0,IsShowMonthlyCustomReport1=0,IsShowMonthlyCustomReport2=0,IsShowMonthlyCustomReport3=0,DailyCustomizeReport1Name='DailyCustomizeReport1', DailyCustomizeReport2Name='DailyCustomizeReport2', DailyCustomizeReport3Name='DailyCustomizeReport3',MonthlyCustomizeReport1Name='MonthlyCustomizeReport1',MonthlyCustomizeReport2Name='MonthlyCustomizeReport2',MonthlyCustomizeReport3Name='MonthlyCustomizeReport3'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        strSQL = "Update MasterSettings set AttendanceYearStartOn=#" + System.DateTime.Now.Year + "-01-01#";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);

                        // As in the other branches, EMPLOYEEADDEDFROMSERVICE is added to EMPLOYEES
                        // only, and the following UPDATE does not fill it.
                        strSQL = "ALTER TABLE EMPLOYEES ADD (PUSHNOTIFICATIONID VARCHAR2(50),ISSENDAPPROVEDECLINESMS NUMBER(10,0),ISSENDPUSHNOTIFICATION NUMBER(10,0),EMPLOYEEADDEDFROMSERVICE NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        strSQL = "Update Employees set PushNotificationId='',IsSendApproveDeclineSMS=0,IsSendPushNotification=0";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        strSQL = "ALTER TABLE EMPLOYEESAUDIT ADD (PUSHNOTIFICATIONID VARCHAR2(50),ISSENDAPPROVEDECLINESMS NUMBER(10,0),ISSENDPUSHNOTIFICATION NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        strSQL = "Update Employees set PushNotificationId='',IsSendApproveDeclineSMS=0,IsSendPushNotification=0";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                    }
                    else
                    {
                        // This branch covers SQL Server and any unrecognised DatabaseType, with
                        // int flags and varchar(50) report names.
                        strSQL = "ALTER TABLE MasterSettings ADD " +
                     "IsSendRealTimeMail int," +
                    "IsShowDailyCustomReport1 int," +
                    "IsShowDailyCustomReport2 int," +
                    "IsShowDailyCustomReport3 int," +
                    "IsShowMonthlyCustomReport1 int," +
                    "IsShowMonthlyCustomReport2 int," +
                    "IsShowMonthlyCustomReport3 int," +
                    "DailyCustomizeReport1Name varchar(50)," +
                    "DailyCustomizeReport2Name varchar(50)," +
                    "DailyCustomizeReport3Name varchar(50)," +
                    "MonthlyCustomizeReport1Name varchar(50)," +
                    "MonthlyCustomizeReport2Name varchar(50)," +
                    "MonthlyCustomizeReport3Name varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        strSQL = "Update MasterSettings set IsSendRealTimeMail=1,IsShowDailyCustomReport1=0,IsShowDailyCustomReport2=0,IsShowDailyCustomReport3=0,IsShowMonthlyCustomReport1=0,IsShowMonthlyCustomReport2=0,IsShowMonthlyCustomReport3=0,DailyCustomizeReport1Name='DailyCustomizeReport1', DailyCustomizeReport2Name='DailyCustomizeReport2', DailyCustomizeReport3Name='DailyCustomizeReport3',MonthlyCustomizeReport1Name='MonthlyCustomizeReport1',MonthlyCustomizeReport2Name='MonthlyCustomizeReport2',MonthlyCustomizeReport3Name='MonthlyCustomizeReport3'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        // Uses the same quoted January 1 literal as the Access branch, built from
                        // the current year.
                        strSQL = "Update MasterSettings set AttendanceYearStartOn='" + System.DateTime.Now.Year + "-01-01'";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);

                        // As elsewhere, EmployeeAddedFromService is added here but is not among
                        // the columns the next UPDATE sets.
                        strSQL = "ALTER TABLE Employees Add PushNotificationId varchar(50),IsSendApproveDeclineSMS int,IsSendPushNotification int,EmployeeAddedFromService int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        strSQL = "Update Employees set PushNotificationId='',IsSendApproveDeclineSMS=0,IsSendPushNotification=0";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        strSQL = "ALTER TABLE EmployeesAudit Add PushNotificationId varchar(50),IsSendApproveDeclineSMS int,IsSendPushNotification int";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                        strSQL = "Update Employees set PushNotificationId='',IsSendApproveDeclineSMS=0,IsSendPushNotification=0";
                        eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                    }
                    // The version is written last inside the transaction, so it moves to 7.0 only
                    // if every earlier statement in this phase succeeded. After the commit, the
                    // check at the top no longer matches, and later calls return an empty string
                    // without running anything.
                    strSQL = "Update MasterSettings set Version='Pelvalio Smart Office Suite 7.0'";
                    eTime_ExecuteNonQueryWithTransaction(strSQL, Tran);
                    // Keeps the caller's MasterDetail in step with the database. This assignment
                    // is the only use of the ref parameter.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 7.0";
                    // Commit makes the second-phase changes, including the new version, permanent.
                    // The first-phase statements were never enlisted in Tran.
                    Tran.Commit();
                }
                catch (Exception Ex)
                {
                    // Any exception from the second phase lands here. Rollback is called, the
                    // stored version stays at the 6.9 text, and the message is returned as the
                    // failure signal. Because the version is unchanged, the next call repeats both
                    // phases. First-phase statements that then hit existing tables or columns fail
                    // silently, so the retry reaches the transaction again.
                    Tran.Rollback();
                    return Ex.Message;
                }
            }
            // Reached both when the stored version was not the 6.9 text and after a successful
            // commit. An empty string therefore means no error, not that an upgrade took place.
            return "";
        }
    }
}
