/*
 * Fills the derived fields of an attendance record, formats minute counts as HH:MM text, and
 * updates status columns in a per-month attendance table. When an update fails, the exception
 * message is checked against the text each database gives for a missing table or column. Depending
 * on DatabaseType (SQL Server, MS Access or Oracle), the matching branch creates the month's
 * AttendanceLogs or DeviceLogs table with its indexes, plus a key-filling trigger on Oracle, or
 * adds the missing columns. After creating an AttendanceLogs table the failed statement is run
 * again; after adding columns it is not. Errors that match no branch are thrown again as a new
 * Exception that carries only the message.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data;
using System.Data.OleDb;
using System.IO.Ports;
using ralroNor.ClassObj;
using eTimeMate;

namespace ralroNor.Data_Access_Layler
{
    public partial class CalculateAttendance : DatabaseGlobal
    {
        /// <summary>
        /// Sends the statement straight to eTime_ExecuteNonQuery with no try/catch, so a missing
        /// month table is not created here and the exception reaches the caller.
        /// </summary>
        private void ExecuteQuery(string sqlQuery)
        {
            eTime_ExecuteNonQuery(sqlQuery);
        }
        #region 25-Jun-2020 Code relataed to Begin-EndTime

        /// <summary>
        /// Changes the passed record in place, reading the shift and category settings held in the
        /// App_ members. TotalDuration, LateBy, EarlyBy and StatusCode must already be set before
        /// this call, because the text fields are built from them and StatusCode is overwritten.
        /// </summary>
        private void SetValues(AttendanceLogs objAttendanceLogs)
        {

            // "HH:mm" is the 24-hour format, so a 2 PM shift end is stored as "14:00" and not as
            // "02:00".
            objAttendanceLogs.BeginTime = App_Shift_BeginTime.ToString("HH:mm");
            objAttendanceLogs.EndTime = App_Shift_EndTime.ToString("HH:mm");

            // A partial day replaces the begin and end text only. ShiftDuration further down is
            // still measured from the full shift times.
            if (Convert.ToBoolean(objAttendanceLogs.IsPartialDay))
            {
                objAttendanceLogs.BeginTime = App_Shift_PartialDayBeginTime.ToString("HH:mm");
                objAttendanceLogs.EndTime = App_Shift_PartialDayEndTime.ToString("HH:mm");
            }

            #region ShiftDuration Break
            // Both values start at zero, so a break that is turned off, or a category that does
            // not deduct breaks, adds nothing. For example, only Break1 from 13:00 to 13:30 gives
            // 30 minutes deducted.
            Double broken1 = 0;
            Double broken2 = 0;
            int deductedBreakDuration = 0;
            if (App_Category_IsDeductBreakHourFromWorkDuration)
            {
                if (App_Shift_Break1)
                {
                    broken1 = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_Break1BeginTime, App_Shift_Break1EndTime);
                }
                if (App_Shift_Break2)
                {
                    broken2 = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_Break2BeginTime, App_Shift_Break2EndTime);
                }
                // Convert.ToInt32 rounds the summed double to the nearest whole number instead of
                // cutting off the fraction.
                deductedBreakDuration= Convert.ToInt32(broken1 + broken2);
            }
            #endregion

            // Written even when deduction is off, so the field holds 0 and not an old value.
            objAttendanceLogs.DeductedBreakDuration = deductedBreakDuration;

            //30-Jan-2020 Calculate Shift Duration
            Double ShiftDuration = 0.0;
            // Break time is not subtracted here. A 09:00 to 18:00 shift gives 540 minutes,
            // whatever DeductedBreakDuration is.
            ShiftDuration = CommonFunction.DateDiff(DateInterval.Minute, App_Shift_BeginTime, App_Shift_EndTime);        
            // Convert.ToInt16 throws OverflowException above 32767 minutes. A single shift's
            // length is far below that limit.
            objAttendanceLogs.ShiftDuration = Convert.ToInt16(ShiftDuration);

            //30-apr-2020 TotlaDurationInHHMM  in Format of HH:MM
            objAttendanceLogs.TotalDurationInHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.TotalDuration);
            // Each HH:MM field is built only from the minute count named on its line, so these
            // fields are correct only if those counts were already calculated.
            objAttendanceLogs.LateGoingInHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.LateBy);
            objAttendanceLogs.EarlyComingInHHMM = ConvertMinuteToProperFormat(objAttendanceLogs.EarlyBy);
            // The original code is replaced by its customized form and is not kept on the object,
            // so a second SetValues call on the same record would map the already-customized code.
            string StatusCode = objAttendanceLogs.StatusCode;
            string CustomStatusCode = CommonFunction.GetCustomizeStatusCode(StatusCode);
            objAttendanceLogs.StatusCode = CustomStatusCode;
        }
        #endregion

        //30-apr-2020 change logic to fixed LateCome, EarlyGoing, TotalDuration, IsOvertime display HH:MM
        public string ConvertMinuteToProperFormat(double minuteInDouble)
        {
            // Turns a minute count into hours and minutes, padding each to at least two digits.
            // Hours are not wrapped at 24, so 1500 gives "25:00" and 6000 gives "100:00".
            string strReturn;
            // Convert.ToInt64 rounds half to even, so 130.5 becomes 130 and 131.5 becomes 132
            // before formatting.
            Int64 minuteInInt = Convert.ToInt64(minuteInDouble);// Suppose 130Min
            if (minuteInInt >= 60)
            {
                //(Quotient-Hours) (Remainder-Mins)  
                //Ex:- (130 / 60) - (2:10)

                //Hour component 
                Int64 minuteComponent = minuteInInt / 60;
                // Integer division gives the hours and the subtraction gives the remainder. For
                // 605, 605/60 = 10 and 605 - 600 = 5, which gives "10:05".
                strReturn = minuteComponent.ToString().PadLeft(2, '0') + ":" + (minuteInInt - (minuteInInt / 60 * 60)).ToString().PadLeft(2, '0');
            }
            
            else
            {
                // Under an hour, the hour part is fixed at "00" and the minutes get a leading zero
                // only when they are one digit, so 7 gives "00:07" and 45 gives "00:45".
                if (minuteInInt < 10)
                    strReturn = "00" + ":" + ("0" + minuteInInt.ToString());
                else
                    strReturn = "00" + ":" + (minuteInInt.ToString());
            }

            return strReturn;
        }

        /// <summary>
        /// Doubling each single quote keeps the value inside its quoted SQL literal, so O'Neil
        /// becomes O''Neil. A null stays null, and C# concatenation then turns it into an empty
        /// string inside the quotes.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        // This function is for updating DetailedStatus, Status, DetailedStatusCode, StatusCode, Absent combined with Date and EmployeeId into AttendanceLogs
        public void UpdateAttendanceLogs(string AttendanceDate, string EmployeeId, string DetailedStatus, string Status, string DetailedStatusCode, string StatusCode, string Absent)
        {
            // The table holds one month. A March date gives AttendanceLogs_3_ followed by the
            // four-digit year, with no zero padding on the month, and CheckExistenceOfTable needs
            // this exact name to create the table.
            string TableName;
            string SQLQuery;
            TableName = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month + "_" + Convert.ToDateTime(AttendanceDate).Year;
            // Parsing to Int64 makes a non-numeric EmployeeId throw FormatException before any SQL
            // is built. The invariant culture means the number is written with no group
            // separators, since it goes into the SQL unquoted.
            string employeeIdValue = Convert.ToInt64(EmployeeId).ToString(System.Globalization.CultureInfo.InvariantCulture);
            // AttendanceDate is placed between # marks exactly as the caller gave it, so its text
            // must be in a date format the database accepts.
            SQLQuery = "Update " + TableName + " Set DetailedStatus='" + EscapeSqlValue(DetailedStatus) + "',Status='" + EscapeSqlValue(Status) + "',DetailedStatusCode='" + EscapeSqlValue(DetailedStatusCode) + "',StatusCode='" + EscapeSqlValue(StatusCode) + "',Absent='" + EscapeSqlValue(Absent) + "'  where AttendanceDate=#" + AttendanceDate + "# and EmployeeId=" + employeeIdValue;
            // A failed update goes to CheckExistenceOfTable, which may create this month's table
            // and run the same statement again. Any error it does not recognize is thrown back to
            // the caller from there.
            try
            {
                eTime_ExecuteNonQuery(SQLQuery);

            }
            catch (Exception ex)
            {
                CheckExistenceOfTable(TableName, SQLQuery, ex);
            }
        }

        /// <summary>
        /// The branches are checked in order and the first whose message text matches wins, so
        /// matching depends on the provider's error wording. The missing-table branches also need
        /// DatabaseType to match. The column branches do not: they run only the ALTER for the
        /// current type, and for any other type nothing runs and the exception is dropped.
        /// </summary>
        private void CheckExistenceOfTable(String TableName, string SQLQuery, Exception ex)
        {
            #region SqlServer
            // The update names the table without a schema, so SQL Server's message quotes it as
            // 'AttendanceLogs_ with no dbo prefix, and this check relies on that.
            if (ex.Message.Contains("Invalid object name 'AttendanceLogs_") && DatabaseType == "SQL Server")
            {
                // The column list must stay in step with the Access and Oracle definitions and
                // with the ALTER branches below, because every later statement on the month table
                // expects these columns.
                string SQLCreateTableQuery = "CREATE TABLE dbo." + TableName + "( AttendanceLogId int IDENTITY(1,1) NOT NULL,	AttendanceDate datetime NOT NULL,	EmployeeId int NOT NULL,	InTime nvarchar(255) NULL,	InDeviceId nvarchar(255) NULL,	OutTime nvarchar(255) NULL,	OutDeviceId nvarchar(255) NULL,	Duration float NOT NULL,	LateBy int NOT NULL,	EarlyBy int NOT NULL,	IsOnLeave int NOT NULL,	LeaveTypeId int NULL,	LeaveType nvarchar(50) NULL,	LeaveDuration float NULL,	LeaveStatus float NULL,	LeaveRemarks nvarchar(4000) NULL,	IsonSpecialOff int NOT NULL,	SpecialOffType nvarchar(255) NULL,	SpecialOffRemark nvarchar(4000) NULL,	SpecialOffDuration int NULL,	WeeklyOff int NOT NULL,	Holiday int NOT NULL,	PunchRecords ntext NOT NULL,	PunchDirections ntext NULL,	PunchDevicesName ntext NULL,	ShiftId int NOT NULL,	Present float NOT NULL,	Absent float NOT NULL,	DailyLateLOP float NOT NULL,DailyEarlyLOP float NOT NULL,	DetailedStatus varchar(500) NULL,	Status varchar(255) NOT NULL,	DetailedStatusCode varchar(500) NULL,	StatusCode nvarchar(255) NOT NULL,	P1Status nvarchar(255) NULL,	P2Status nvarchar(255) NULL,	P3Status nvarchar(255) NULL,	OverTime int NOT NULL,	OverTimeE int NOT NULL,	MissedOutPunch int NOT NULL,	MissedInPunch int NULL,	Remarks nvarchar(4000) NULL,	IsOnRestrictedHoliday int NULL,	IsOnCompOff int NULL,	IsPartialDay int NULL,	ReportPunchRecords varchar(4000) NULL,	SMSFlag int NULL,	CompOff float NULL,	EarlyByAdjustment int NULL,	LateByAdjustment int NULL,	ApplicableSession varchar(50) NULL,	LateComEarlygoingAdjustment int NULL,IsOverTimeOverride int NULL,IsPreverseOverTimeOverride int NULL,TotalDuration int Null,OverTime1 int Null,OverTime2 int Null,BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int)";
                eTime_ExecuteNonQuery(SQLCreateTableQuery);

                #region Index

                // The covering index lets lookups by employee and date read most columns from the
                // index itself. If creating it fails, the plain index keeps the same unique key,
                // so each employee can still have only one row per date.
                try
                {
                    SQLCreateTableQuery = "CREATE UNIQUE NONCLUSTERED INDEX IX_AttendanceDate_EmployeeId_" + TableName + " ON dbo." + TableName + " (EmployeeId ASC,AttendanceDate ASC) INCLUDE (AttendanceLogId, InTime, InDeviceId, OutTime, OutDeviceId, Duration, LateBy, EarlyBy, IsOnLeave, LeaveTypeId, LeaveType, LeaveDuration,LeaveStatus, ShiftId, Present, Absent, DailyLateLOP, DailyEarlyLOP, DetailedStatus, Status, DetailedStatusCode, StatusCode, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch, IsOnRestrictedHoliday, IsOnCompOff, IsPartialDay, SMSFlag, CompOff, EarlyByAdjustment, LateByAdjustment, ApplicableSession, LateComEarlygoingAdjustment, IsOverTimeOverride, IsPreverseOverTimeOverride, TotalDuration,OverTime1, OverTime2, BeginTime, EndTime, TotalDurationInHHMM, DeductedBreakDuration, LateGoingInHHMM, EarlyComingInHHMM, ShiftDuration,IsonSpecialOff, SpecialOffType, WeeklyOff, Holiday, SpecialOffDuration,ReportPunchRecords,SpecialOffRemark,LeaveRemarks,Remarks)";
                    eTime_ExecuteNonQuery(SQLCreateTableQuery);
                }
                catch (Exception)
                {
                    //26-July-2018 fall back to the unique index without included columns
                    SQLCreateTableQuery = "CREATE UNIQUE NONCLUSTERED INDEX IX_AttendanceDate_EmployeeId_" + TableName + " ON dbo." + TableName + " (EmployeeId ASC,AttendanceDate ASC)";
                    eTime_ExecuteNonQuery(SQLCreateTableQuery);

                }
                // A second unique index on AttendanceLogId. A failure here is not caught and
                // reaches UpdateAttendanceLogs' caller.
                SQLCreateTableQuery = "CREATE UNIQUE NONCLUSTERED INDEX IX_AttendanceLogId_" + TableName + " ON dbo." + TableName + " (AttendanceLogId ASC)";
                eTime_ExecuteNonQuery(SQLCreateTableQuery);
                #endregion


                // Runs the failed statement again on the new table. On an UPDATE against an empty
                // new table this changes zero rows without an error. An empty or whitespace
                // SQLQuery only creates the table.
                if (!string.IsNullOrWhiteSpace(SQLQuery))
                {
                    eTime_ExecuteNonQuery(SQLQuery);
                }
            }

            #endregion

            #region Access
            else if (ex.Message.Contains("cannot find the input table or query 'AttendanceLogs_") && DatabaseType == "MS Access")
            {
                // Access gets its key from AUTOINCREMENT and stores flags as YesNo. Unlike the
                // other two branches, no unique index on (EmployeeId, AttendanceDate) is created
                // here.
                string SQLCreateTableQuery = "CREATE TABLE " + TableName + "( AttendanceLogId AUTOINCREMENT Not Null,	AttendanceDate datetime,	EmployeeId Long,	InTime text(255),	InDeviceId Long,	OutTime text(255),	OutDeviceId Long,	Duration float,	LateBy Long,	EarlyBy Long,	IsOnLeave YesNo,	LeaveTypeId Long,	LeaveType text(50),	LeaveDuration Number,	LeaveStatus Number,	LeaveRemarks Memo,	IsonSpecialOff YesNo,	SpecialOffType text(255),	SpecialOffRemark Memo,	SpecialOffDuration Long,	WeeklyOff Long,	Holiday Long,	PunchRecords Memo,	PunchDirections Memo,	PunchDevicesName Memo,	ShiftId Long,	Present Number,	Absent Number,	DailyLateLOP Number,DailyEarlyLOP Number,	DetailedStatus text(255),	Status text(255),	DetailedStatusCode text(255),	StatusCode text(255),	P1Status text(255),	P2Status text(255),	P3Status text(255),	OverTime Long,	OverTimeE Long,	MissedOutPunch YesNo,	MissedInPunch YesNo,	Remarks Memo,	IsOnRestrictedHoliday YesNo,	IsOnCompOff YesNo,	IsPartialDay YesNo,	ReportPunchRecords Memo,	SMSFlag YesNo,	CompOff Number,	EarlyByAdjustment Number,	LateByAdjustment Number,	OverTime1 Number,	OverTime2 Number,	ApplicableSession text(50),	LateComEarlygoingAdjustment Number,IsOverTimeOverride Number,IsPreverseOverTimeOverride Number,TotalDuration Long,BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number,Constraint " + TableName + "_PK Primary Key (AttendanceLogId))";

                eTime_ExecuteNonQuery(SQLCreateTableQuery);

                if (!string.IsNullOrWhiteSpace(SQLQuery))
                {
                    eTime_ExecuteNonQuery(SQLQuery);
                }
            }
            #endregion

            #region Oracle
            else if (ex.Message.ToLower().Contains("does not exist") && DatabaseType == "Oracle")
            {
                #region if Connection is Not in OpenMode

                // The Oracle statements below run through OleDbCommand on the shared
                // DatabaseGlobal connection, not through eTime_ExecuteNonQuery, so that connection
                // is opened first if it is Closed or Broken.
                if (DatabaseGlobal.objOleDbConnection.State == ConnectionState.Broken || DatabaseGlobal.objOleDbConnection.State == ConnectionState.Closed)
                {
                    DatabaseGlobal.objOleDbConnection.Open();
                }
                #endregion

                // Oracle stores unquoted names in upper case, and the trigger, index and
                // constraint names are all built from this upper-case form.
                TableName = TableName.ToUpper();
                // ATTENDANCELOGID has no identity option here. It is filled by the trigger created
                // next, and it is part of a three-column primary key together with the date and
                // employee.
                string SQLCreateTableQuery = @"CREATE TABLE  " + TableName + "(	ATTENDANCELOGID NUMBER(10,0) NOT NULL ENABLE,ATTENDANCEDATE DATE NOT NULL ENABLE,EMPLOYEEID NUMBER(10,0) NOT NULL ENABLE,INTIME VARCHAR2(255),INDEVICEID VARCHAR2(255), 	OUTTIME VARCHAR2(255), 	OUTDEVICEID VARCHAR2(255), 	DURATION FLOAT(126) NOT NULL ENABLE, 	LATEBY NUMBER(10,0) NOT NULL ENABLE,EARLYBY NUMBER(10,0) NOT NULL ENABLE, 	ISONLEAVE NUMBER(10,0) NOT NULL ENABLE, 	LEAVETYPEID NUMBER(10,0),	LEAVETYPE VARCHAR2(50), 	LEAVEDURATION FLOAT(126), 	LEAVESTATUS NUMBER(18,0), 	LEAVEREMARKS VARCHAR2(1000), 	ISONSPECIALOFF NUMBER(10,0) NOT NULL ENABLE, 	SPECIALOFFTYPE VARCHAR2(255), 	SPECIALOFFREMARK VARCHAR2(1000), 	SPECIALOFFDURATION NUMBER(10,0), 	WEEKLYOFF NUMBER(10,0) NOT NULL ENABLE, 	HOLIDAY NUMBER(10,0) NOT NULL ENABLE, 	PUNCHRECORDS VARCHAR2(4000) NOT NULL ENABLE, 	PUNCHDIRECTIONS VARCHAR2(500), 	PUNCHDEVICESNAME VARCHAR2(500), 	SHIFTID NUMBER(10,0) NOT NULL ENABLE, 	PRESENT FLOAT(126) NOT NULL ENABLE, 	ABSENT FLOAT(126) NOT NULL ENABLE, 	DETAILEDSTATUS VARCHAR2(500), 	STATUS VARCHAR2(255) NOT NULL ENABLE, 	DETAILEDSTATUSCODE VARCHAR2(500), 	STATUSCODE VARCHAR2(255) NOT NULL ENABLE, 	P1STATUS VARCHAR2(255), 	P2STATUS VARCHAR2(255), 	P3STATUS VARCHAR2(255),	OVERTIME NUMBER(10,0) NOT NULL ENABLE, 	OVERTIMEE NUMBER(10,0) NOT NULL ENABLE, 	MISSEDOUTPUNCH NUMBER(10,0) NOT NULL ENABLE, 	MISSEDINPUNCH NUMBER(10,0), 	REMARKS VARCHAR2(1000), 	ISONRESTRICTEDHOLIDAY NUMBER(10,0), 	ISONCOMPOFF NUMBER(10,0), 	ISPARTIALDAY NUMBER(10,0), 	REPORTPUNCHRECORDS VARCHAR2(500), 	SMSFLAG NUMBER(10,0),OVERTIME1 NUMBER(10,0),OVERTIME2 NUMBER(10,0), 	COMPOFF NUMBER(10,2), 	APPLICABLESESSION VARCHAR2(50), 	LATEBYADJUSTMENT NUMBER(10,0), 	EARLYBYADJUSTMENT NUMBER(10,0), 	LATECOMEARLYGOINGADJUSTMENT NUMBER(10,0), 	DAILYLATELOP NUMBER(10,2), 	DAILYEARLYLOP NUMBER(10,2),TOTALDURATION NUMBER(10,0),BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM  VARCHAR2(50),DEDUCTEDBREAKDURATION NUMBER(10,0),LATEGOINGINHHMM  VARCHAR2(50),EARLYCOMINGINHHMM  VARCHAR2(50),SHIFTDURATION NUMBER(10,0), 	 CONSTRAINT " + TableName + "_PK PRIMARY KEY (ATTENDANCELOGID, ATTENDANCEDATE, EMPLOYEEID) ENABLE   )";

                OleDbCommand olecmd = new OleDbCommand(SQLCreateTableQuery, DatabaseGlobal.objOleDbConnection);
                olecmd.ExecuteNonQuery();

                //Trigger Added to Update AttendanceLogId
                SQLCreateTableQuery = @"CREATE OR REPLACE TRIGGER  TGR_" + TableName + "  BEFORE insert on " + TableName + " for each row  WHEN (new.ATTENDANCELOGID IS NULL) begin SELECT (SELECT NVL(MAX(ATTENDANCELOGID),0)+1  FROM " + TableName + ") INTO :new.ATTENDANCELOGID FROM   dual; end;";
                // When an insert leaves ATTENDANCELOGID null, the trigger sets it to the current
                // maximum plus one. NVL makes an empty table start at 1, and a table whose maximum
                // is 41 gets 42.
                olecmd = new OleDbCommand(SQLCreateTableQuery, DatabaseGlobal.objOleDbConnection);
                olecmd.ExecuteNonQuery();

                //Trigger Has Been Enabled.
                SQLCreateTableQuery = @"ALTER TRIGGER TGR_" + TableName + " ENABLE";
                // Makes sure the new trigger is enabled before the statement is run again.
                olecmd = new OleDbCommand(SQLCreateTableQuery, DatabaseGlobal.objOleDbConnection);
                olecmd.ExecuteNonQuery();

                //Index Has  been created for column EmployeeId And Date
                SQLCreateTableQuery = "create unique index UIDX_" + TableName + " ON " + TableName + "(EMPLOYEEID,ATTENDANCEDATE)";
                // This unique index on (EMPLOYEEID, ATTENDANCEDATE) gives the same
                // one-row-per-employee-per-day rule as the SQL Server index.
                olecmd = new OleDbCommand(SQLCreateTableQuery, DatabaseGlobal.objOleDbConnection);
                olecmd.ExecuteNonQuery();

                // Runs the caller's statement again, this time through the common
                // eTime_ExecuteNonQuery path.
                if (!string.IsNullOrWhiteSpace(SQLQuery))
                {
                    eTime_ExecuteNonQuery(SQLQuery);
                }

            }
            #endregion

            #region 'TOTALDURATION'
            else if (ex.Message.ToUpper().Contains("'TOTALDURATION'"))
            {
                // Matches any error text that quotes TOTALDURATION in single quotes, in any letter
                // case, and adds the column with the type used in that database's CREATE TABLE.
                // The failed statement is not run again here; it takes effect only when issued
                // again.
                string AlterTableQuery = "";
                if (DatabaseType == "MS Access")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName + " Add TotalDuration Long";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }
                if (DatabaseType == "SQL Server")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName + " Add TotalDuration int";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }
                if (DatabaseType == "Oracle")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName.ToUpper() + " ADD (TOTALDURATION NUMBER(10,0))";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }

            }
         #endregion

            #region 'DAILYLATELOP'
            else if (ex.Message.ToUpper().Contains("'DAILYLATELOP'"))
            {
                // Adds DailyLateLOP in the same way, using Number, float or NUMBER(10,2) to match
                // each CREATE TABLE. The failed statement is not run again.
                string AlterTableQuery = "";
                if (DatabaseType == "MS Access")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName + " Add DailyLateLOP Number";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }
                if (DatabaseType == "SQL Server")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName + " Add DailyLateLOP float";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }
                if (DatabaseType == "Oracle")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName.ToUpper() + " ADD (DAILYLATELOP NUMBER(10,2))";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }

            }
            #endregion

            #region 'DAILYEARLYLOP'
            else if (ex.Message.ToUpper().Contains("'DAILYEARLYLOP'"))
            {
                // Adds DailyEarlyLOP with the same types as DailyLateLOP. As with the other column
                // branches, the failed statement is not run again.
                string AlterTableQuery = "";
                if (DatabaseType == "MS Access")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName + " Add DailyEarlyLOP Number";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }
                if (DatabaseType == "SQL Server")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName + " Add DailyEarlyLOP float";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }
                if (DatabaseType == "Oracle")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName.ToUpper() + " ADD (DAILYEARLYLOP NUMBER(10,2))";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }

            }
            #endregion
            #region 'BEGINTIME' 25-Jun-20 Begin-End Time; 30-apr-2020 HHMM
            else if (ex.Message.ToUpper().Contains("'BEGINTIME'"))
            {
                // All seven columns are added in one statement, so this branch assumes a table
                // without BeginTime lacks all seven. If any one of them already exists, the ALTER
                // fails.
                string AlterTableQuery = "";
                if (DatabaseType == "MS Access")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName + " Add BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }
                if (DatabaseType == "SQL Server")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName + " Add BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }
                if (DatabaseType == "Oracle")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName.ToUpper() + " ADD (BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM  VARCHAR2(50),DEDUCTEDBREAKDURATION NUMBER(10,0),LATEGOINGINHHMM  VARCHAR2(50),EARLYCOMINGINHHMM  VARCHAR2(50),SHIFTDURATION NUMBER(10,0))";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }
             
            }

            #endregion

            #region 'OVERTIME1' 13-Jan-2020
            else if (ex.Message.ToUpper().Contains("'OVERTIME1'"))
            {
                // OverTime1 and OverTime2 are added together, on the same assumption that a table
                // without one lacks both.
                string AlterTableQuery = "";
                if (DatabaseType == "MS Access")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName + " Add OverTime1 Number,OverTime2 Number";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }
                if (DatabaseType == "SQL Server")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName + " Add OverTime1 int,OverTime2 int";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }
                if (DatabaseType == "Oracle")
                {
                    AlterTableQuery = "ALTER TABLE " + TableName.ToUpper() + " ADD (OVERTIME1 NUMBER(10,0),OVERTIME2 NUMBER(10,0))";
                    eTime_ExecuteNonQuery(AlterTableQuery);
                }

            }
         #endregion

            else
            {
                // Only the message is kept. The original exception type, inner details and stack
                // trace are not passed on, so callers see a plain Exception.
                throw (new Exception(ex.Message));
            }

        }
        /// <summary>
        /// Unlike CheckExistenceOfTable, the exception comes first in the parameter list, there are
        /// no missing-column branches, and no statement is run again, so the caller must retry its
        /// own insert or read after a table is created.
        /// </summary>
        private void CheckExistenceofDeviceLogsTable(Exception ex, String TableName)
        {
            #region SqlServer
            // The message is expected to quote the name with a dbo. prefix, so for SQL Server
            // TableName should include that prefix, and CREATE TABLE uses it exactly as passed.
            if (ex.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && DatabaseType == "SQL Server")
            {
                // DeviceLogId is an identity column, so inserts leave it out.
                string SQLCreateTableQuery = "CREATE TABLE " + TableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,	DownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,LogRecordLocation varchar(200) NULL,ManagerRemarks varchar(200) NULL,AttMarkAndroidIMEINo varchar(50) NULL)";
                eTime_ExecuteNonQuery(SQLCreateTableQuery);

                #region Index

                try
                {
                    //Normal index for Fetch query performance improvement
                    SQLCreateTableQuery = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + TableName.Replace("dbo.", "") + " ON " + TableName + " (LogDate ASC,UserId ASC,DeviceId ASC) INCLUDE (AttDirection)";
                    eTime_ExecuteNonQuery(SQLCreateTableQuery);
                }
                catch (Exception)
                {
                    //code ran to cover condition it may fail as index exists (error message is different)

                    SQLCreateTableQuery = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + TableName.Replace("dbo.", "") + " ON " + TableName + " (LogDate ASC,UserId ASC,DeviceId ASC)";
                    // Same key columns without the INCLUDE list. If this also fails, the exception
                    // goes to the caller, but the table has already been created.
                    eTime_ExecuteNonQuery(SQLCreateTableQuery);
                }


                #endregion
            }
            #endregion

            #region Access
            else if (ex.Message.Contains("cannot find the input table or query 'DeviceLogs_") && DatabaseType == "MS Access")
            {
                //16-may-2018 multitenant scenario we use dbo in tablename of that reason we remove dbo from table name
                TableName = TableName.Replace(".dbo", "");

                // Access gets an AUTOINCREMENT key and a named primary key constraint built from
                // the table name.
                string SQLCreateTableQuery = "CREATE TABLE " + TableName + " (DeviceLogId AUTOINCREMENT Not Null,AttenndanceMarkingType Text(50), DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,LogRecordLocation Text(200) NULL,ManagerRemarks Text(200) NULL,AttMarkAndroidIMEINo Text(50) NULL,Constraint " + TableName + "_PK Primary Key (DeviceLogId))";

                eTime_ExecuteNonQuery(SQLCreateTableQuery);

                //Index for improvement perfromance
                SQLCreateTableQuery = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + TableName + " (UserId ASC, LogDate ASC)";
                // This unique index on (UserId, LogDate) rejects a second row for the same user at
                // the same timestamp.
                eTime_ExecuteNonQuery(SQLCreateTableQuery);

            }
            #endregion

            #region Oracle
            else if (ex.Message.ToLower().Contains("does not exist") && DatabaseType == "Oracle")
            {
                //16-may-2018 multitenant scenario we use dbo in tablename of that reason we remove dbo from table name
                TableName = TableName.Replace(".dbo", "");

                #region if Connection is Not in OpenMode

                // As in the attendance branch, the Oracle DDL runs directly on the shared
                // connection, so it is reopened if it is Closed or Broken.
                if (DatabaseGlobal.objOleDbConnection.State == ConnectionState.Broken || DatabaseGlobal.objOleDbConnection.State == ConnectionState.Closed)
                {
                    DatabaseGlobal.objOleDbConnection.Open();
                }
                #endregion

                // Upper case matches how Oracle stores the unquoted name used in the trigger,
                // constraint and index names.
                TableName = TableName.ToUpper();
                string SQLCreateTableQuery = @"CREATE TABLE " + TableName + "(DEVICELOGID 	 NUMBER(10,0) NOT NULL ENABLE,ATTENNDANCEMARKINGTYPE VARCHAR2(50) Null,	DOWNLOADDATE DATE NOT NULL ENABLE,DEVICEID NUMBER(10,0) NOT NULL ENABLE,USERID VARCHAR2(50) NOT NULL ENABLE,LOGDATE DATE NOT NULL ENABLE,DIRECTION VARCHAR2(10) NULL,ATTDIRECTION VARCHAR2(10) NULL,ALTERNATEATTDIRECTION VARCHAR2(20) NULL,STATUSCODE VARCHAR2(10) NULL,WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL,SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,LOGRECORDLOCATION VARCHAR2(200) NULL,MANAGERREMARKS VARCHAR2(200) NULL,ATTMARKANDROIDIMEINO VARCHAR2(50) NULL,CONSTRAINT " + TableName + "_PK PRIMARY KEY(DEVICELOGID))";

                OleDbCommand olecmd = new OleDbCommand(SQLCreateTableQuery, DatabaseGlobal.objOleDbConnection);
                olecmd.ExecuteNonQuery();

                //Trigger Added to Update DeviceLogId
                SQLCreateTableQuery = @"CREATE OR REPLACE TRIGGER  TGR_" + TableName + "  BEFORE insert on " + TableName + " for each row  WHEN (new.DEVICELOGID IS NULL) begin SELECT (SELECT NVL(MAX(DEVICELOGID),0)+1  FROM " + TableName + ") INTO :new.DEVICELOGID FROM   dual; end;";
                // Fills DEVICELOGID with the current maximum plus one when an insert leaves it
                // null, starting at 1 on an empty table.
                olecmd = new OleDbCommand(SQLCreateTableQuery, DatabaseGlobal.objOleDbConnection);
                olecmd.ExecuteNonQuery();

                //Trigger Has Been Enabled.
                SQLCreateTableQuery = @"ALTER TRIGGER TGR_" + TableName + " ENABLE";
                olecmd = new OleDbCommand(SQLCreateTableQuery, DatabaseGlobal.objOleDbConnection);
                olecmd.ExecuteNonQuery();

                //Index Has  been created for column UserId And LogDate
                SQLCreateTableQuery = "create unique index UIDX_" + TableName + " ON " + TableName + "(USERID,LOGDATE)";
                // Oracle's counterpart of the Access unique index: one row per user per log
                // timestamp.
                olecmd = new OleDbCommand(SQLCreateTableQuery, DatabaseGlobal.objOleDbConnection);
                olecmd.ExecuteNonQuery();

            }
            #endregion

            else
            {
                // Any error other than a recognized missing DeviceLogs table is thrown again with
                // only its message.
                throw (new Exception(ex.Message));
            }
        }
    }
}
