/*
 * Moves a database whose MasterSettings.Version holds one of seven accepted older version strings
 * up to the 8.1 schema, then writes the 8.1 string into MasterSettings and into the Version
 * property of the MasterDetail object passed by the caller. The stored version is read first, and
 * if it matches none of the seven strings nothing else runs. On a match,
 * DatabaseGlobal.DatabaseType selects one of three dialect branches: MS Access, SQL Server or
 * Oracle. Each branch sends its own run of ALTER, CREATE, DROP, INSERT and UPDATE statements
 * through eTime_ExecuteNonQuery, one after another. Every such step sits in a try with an empty
 * catch, so one failure never stops the later steps. The version stamp at the end runs after
 * whichever branch ran, or after none if DatabaseType matched no branch, and it runs whatever
 * happened in the individual steps.
 */
using System;
using System.Windows.Forms;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Runs one version step of the schema upgrade against the connection that
        /// eTime_ExecuteScalar and eTime_ExecuteNonQuery use. objMasterDetail is passed by ref, but
        /// only its Version property is written, and only after every schema step has been tried;
        /// the reference itself is never reassigned. Every path through the body returns an empty
        /// string, so the return value carries nothing about whether the upgrade ran or which steps
        /// succeeded. Exceptions from the version query or the final stamp are not caught here and
        /// go back to the caller.
        /// </summary>
        private string OfficueSuite72to81(ref ralroNor.ClassObj.MasterDetail objMasterDetail)
        {

            // strsql is reused for every statement in the method. Each step overwrites it just
            // before it runs, so no step depends on text left over from an earlier one.
            string strsql = string.Empty;
            string strVersionNo = "";
            // Reads the stored version. Only this value decides whether any of the upgrade runs.
            // The query has no WHERE clause, so it assumes MasterSettings holds a single row; with
            // several rows, ExecuteScalar-style calls return the first column of the first row.
            strsql = "Select Version from MasterSettings";
            // ToString turns the scalar result into text for the exact comparisons below. A DBNull
            // result becomes an empty string, which matches none of the seven strings, so the
            // whole upgrade is skipped. A null reference would throw here, and nothing in this
            // method catches it.
            strVersionNo = eTime_ExecuteScalar(strsql).ToString();

            // The comparisons are ordinal and case-sensitive, with no trimming. A stored value
            // that differs only in case or trailing spaces is not treated as a match, and the
            // method returns without changing anything. After a successful run the stored value is
            // the 8.1 string, which is not in this list, so a second call on the same database
            // skips every step.
            if (strVersionNo.Equals("Pelvalio Smart Office Suite 7.2") || strVersionNo.Equals("Pelvalio Smart Office Suite 7.5") || strVersionNo.Equals("Pelvalio Smart Office Suite 7.6") || strVersionNo.Equals("Pelvalio Smart Office Suite 7.7") || strVersionNo.Equals("Pelvalio Smart Office Suite 7.8") || strVersionNo.Equals("Pelvalio Smart Office Suite 7.9") || strVersionNo.Equals("Pelvalio Smart Office Suite 8.0"))
            {



                // The test is an exact, case-sensitive string comparison. A DatabaseType of "ms
                // access" would not enter this branch and would fall through to the later tests
                // instead.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {



                    // From here on, each step is one try block whose empty catch swallows any
                    // exception. In practice an ALTER that adds a column which already exists, or
                    // a CREATE for a table that already exists, fails without a trace and the next
                    // block goes on. When a block holds several statements, the first failure
                    // skips the rest of that block. That is why an initialising UPDATE placed
                    // after its ALTER runs only when the column was just added.
                    try
                    {
                        // Access accepts several columns in one ADD clause. If either column
                        // already exists the whole statement fails, and neither column is added by
                        // this step.
                        strsql = "ALTER TABLE Companies Add IsAutoGenerateEmpCode Number,EmpCodePrefix Text(50)";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {
                        // Adds two text columns to CustomizeFormatSettings. The SQL Server branch
                        // has the same step with varchar(50). The Oracle branch adds the same pair
                        // under upper-case names.
                        strsql = "ALTER TABLE CustomizeFormatSettings Add EmpCodeSuffixText Text(50),EmpDCodeSuffixText Text(50)";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // Dropping OverrideEmployeesLeavesBalance sits in its own try, so a database
                    // that never had the table just throws, and the exception is swallowed.
                    // OveEmpLeavesBalance, created further down, is a separate table, and no data
                    // is copied from the dropped table into it.
                    try
                    {
                        strsql = "drop table OverrideEmployeesLeavesBalance";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }



                    // Adds only the column. The value 1 is written into it at the very end of this
                    // branch, together with IsMarkWOPHOP. Because that later UPDATE has its own
                    // try, it runs whether or not this ALTER succeeded.
                    try
                    {

                        strsql = "ALTER TABLE Categories Add IsMarkWOAHOAforLDur Number";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "ALTER TABLE Categories Add IsDeductBreakDuInOTWOHP Number";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // Adds CarryForwardLimit to LeaveAllotmentByCategoryId with no default and no
                    // initialising update. Existing rows therefore hold NULL in it until something
                    // else writes a value.
                    try
                    {
                        strsql = "ALTER TABLE LeaveAllotmentByCategoryId Add CarryForwardLimit Number";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }


                    // Text(100) in Access DDL is a text field limited to 100 characters. The SQL
                    // Server branch uses varchar(100) and Oracle uses VARCHAR2(100) for the same
                    // column.
                    try
                    {
                        strsql = "ALTER TABLE EmployeeLeaveManualEntry Add Remarks Text(100)";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // Like most column additions here, this one has no UPDATE after it, so
                    // existing Categories rows get NULL in IsUseHHmmss rather than 0.
                    try
                    {
                        strsql = "ALTER TABLE Categories Add IsUseHHmmss Number";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }
                    try
                    {
                        strsql = "ALTER TABLE Categories Add IsLateEarlyInStatus Number";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "ALTER TABLE Shifts Add TimeGroupId Number";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // The ALTER and the UPDATE share one try. IsMasterClient is set to 0 only on
                    // the run that actually creates the column; on a database that already has it,
                    // the ALTER throws, the UPDATE is skipped, and any value already stored is
                    // kept.
                    try
                    {
                        strsql = "Alter table MasterSettings Add IsMasterClient Number";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update MasterSettings set IsMasterClient=0";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // Adds AppExpiredOn as a DateTime with no initial value, so it stays NULL
                    // here. The same column is added in the SQL Server branch, and as a DATE in
                    // Oracle.
                    try
                    {
                        strsql = "Alter table MasterSettings Add AppExpiredOn DateTime";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // Adds two overtime columns to the main AttendanceLogs table and to two
                    // monthly tables, and zeroes them only in the main table. All five statements
                    // share one try. If AttendanceLogs already has the columns, the first ALTER
                    // throws and the monthly tables are not touched by this block either.
                    try
                    {

                        strsql = "ALTER TABLE AttendanceLogs Add OverTime1 Number,OverTime2 Number";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update AttendanceLogs set OverTime1=0,OverTime2=0";
                        eTime_ExecuteNonQuery(strsql);
                        // The monthly table name is built from the current local month and year,
                        // and the month has no leading zero. In month 1 of year Y this gives
                        // AttendanceLogs_1_Y. Unlike the main table, the monthly tables get no
                        // UPDATE to 0 in this block, so their existing rows keep NULL.
                        string STableName6 = "AttendanceLogs_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Year.ToString();
                        strsql = "ALTER TABLE " + STableName6 + " Add OverTime1 Number,OverTime2 Number";
                        eTime_ExecuteNonQuery(strsql);
                        // AddMonths(-1) handles the rollover into the year before. In month 1 of
                        // year Y it yields month 12 of year Y-1, so the name becomes
                        // AttendanceLogs_12_(Y-1). Only the current and the previous monthly table
                        // are altered; older monthly tables keep their old column set.
                        STableName6 = "AttendanceLogs_" + System.DateTime.Now.AddMonths(-1).Month.ToString() + "_" + System.DateTime.Now.AddMonths(-1).Year.ToString();
                        strsql = "ALTER TABLE " + STableName6 + " Add OverTime1 Number,OverTime2 Number";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    { }

                    // Adds seven columns to AttendanceLogs and to the current and previous monthly
                    // tables. Each table gets its UPDATE right after its ALTER. A failure on any
                    // table stops the rest of the block, so a missing monthly table for the
                    // current month also skips the previous month's table.
                    try
                    {
                        strsql = "ALTER TABLE AttendanceLogs Add BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number";
                        eTime_ExecuteNonQuery(strsql);
                        // Fills the new columns of every existing row: the three HHMM-style text
                        // columns and the two time columns get '00:00', and the two numeric
                        // columns get 0. Later code reading these rows then finds the time strings
                        // in a consistent format instead of NULL.
                        strsql = "update AttendanceLogs set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(strsql);
                        string STableName10 = "AttendanceLogs_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Year.ToString();
                        strsql = "ALTER TABLE " + STableName10 + " Add BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update " + STableName10 + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(strsql);

                        STableName10 = "AttendanceLogs_" + System.DateTime.Now.AddMonths(-1).Month.ToString() + "_" + System.DateTime.Now.AddMonths(-1).Year.ToString();
                        strsql = "ALTER TABLE " + STableName10 + " Add BeginTime text(50),EndTime text(50),TotalDurationInHHMM  text(50),DeductedBreakDuration Number,LateGoingInHHMM  text(50),EarlyComingInHHMM  text(50),ShiftDuration Number";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update " + STableName10 + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    { }

                    // Adds Prefix and Length as text columns to Companies. Both are stored as
                    // Text(50), including Length, so any numeric use of Length needs a conversion
                    // by whoever reads it.
                    try
                    {
                        strsql = "ALTER TABLE Companies Add Prefix Text(50),Length Text(50)";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // Same pattern as IsMasterClient: AdvanceCategory is set to 0 only when the
                    // column is created on this run, so an existing setting survives a repeated
                    // upgrade.
                    try
                    {
                        strsql = "Alter table MasterSettings Add AdvanceCategory Number";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update MasterSettings set AdvanceCategory=0";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // This block writes IsSingleAttTable before it adds the payroll columns. The
                    // IsSingleAttTable update runs on every call that reaches it, even when the
                    // later ALTER fails because the payroll columns already exist. The payroll
                    // defaults are written only when those columns are created here.
                    try
                    {

                        // Web deployments get '0' and desktop ones get '1' in IsSingleAttTable,
                        // and existing values are overwritten either way. The value is written as
                        // a quoted string, so the stored column type must accept that literal.
                        if (eTimeMate.DatabaseGlobal.IsWebApplication)
                        {
                            strsql = "update MasterSettings set IsSingleAttTable='0'";
                        }
                        else
                        {
                            strsql = "update MasterSettings set IsSingleAttTable='1'";
                        }
                        eTime_ExecuteNonQuery(strsql);
                        // Adds the payroll version and key columns. The key column is spelled
                        // PyrollLicenseKey, and the UPDATE below and the other dialect branches
                        // use that exact spelling, so any code reading it must match it.
                        strsql = "Alter table MasterSettings Add PayrollVersion Text(50),PyrollLicenseKey Text(50)";
                        eTime_ExecuteNonQuery(strsql);
                        // Fills the payroll columns just created with a fixed payroll version
                        // string and an empty license key. This runs only when the ALTER above
                        // succeeded in the same try.
                        strsql = "update MasterSettings set PayrollVersion='SmartOffice Payroll 7.0',PyrollLicenseKey=''";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    { }

                    // LastLeaveRunOn is added and given the fixed date literal in the UPDATE below
                    // in the same try. A database that already has the column keeps its stored
                    // date, because the ALTER throws first.
                    try
                    {
                        strsql = "Alter table MasterSettings Add LastLeaveRunOn DateTime";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update MasterSettings set LastLeaveRunOn='1900-01-01'";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    { }

                    try
                    {

                        // Adds UANNo to Employees only. EmployeesAudit gets no UANNo in this
                        // branch.
                        strsql = "ALTER TABLE Employees Add  UANNo Text(50)";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    { }
                    // Adds two nullable number columns and zeroes both for every category. A
                    // failed ALTER, for example when either column already exists, skips the
                    // UPDATE and leaves existing values as they are.
                    try
                    {

                        strsql = "Alter table Categories Add IsSetMissedPunchStatus Number null,IsSetMEStatus Number null";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update Categories set IsSetMissedPunchStatus=0,IsSetMEStatus=0";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // IsCheckTillLastOut is added as a nullable number and set to 0 for all
                    // categories only when the ALTER succeeds in this block.
                    try
                    {

                        strsql = "Alter table Categories Add IsCheckTillLastOut Number null";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update Categories set IsCheckTillLastOut=0";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }


                    // Two ALTER/UPDATE pairs share one try. IsCheckMissPunchForAll is added only
                    // if the ALTER for IsConMissPunchInPrAb succeeds first. Unlike the zeroing
                    // updates elsewhere, both columns are filled with 1 for every category.
                    try
                    {
                        strsql = "ALTER TABLE Categories Add  IsConMissPunchInPrAb Number";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "Update Categories set  IsConMissPunchInPrAb =1";
                        eTime_ExecuteNonQuery(strsql);


                        // Reached only after IsConMissPunchInPrAb was created and filled. A
                        // database that already has the first column never reaches this ALTER
                        // through this block.
                        strsql = "ALTER TABLE Categories Add  IsCheckMissPunchForAll Number";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "Update Categories set  IsCheckMissPunchForAll =1";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }


                    // LeaveCreditDay is added with no default, so it stays NULL.
                    try
                    {
                        strsql = "ALTER TABLE MasterSettings Add  LeaveCreditDay Number";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        // int inside Access DDL here works as an integer type alongside Number. No
                        // initial value is set.
                        strsql = "ALTER TABLE MasterSettings Add  IsGenerateCompanyWise int";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }


                    // Both break-punch columns are added in one statement with no default, so
                    // existing shifts hold NULL in both.
                    try
                    {
                        strsql = "ALTER TABLE Shifts Add  BreakPunchBeginBefore Number,BreakPunchEndAfter Number";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }



                    // Employees and EmployeesAudit each get LastUpdatedOn in their own try, so a
                    // failure on one table does not stop the column being added to the other.
                    try
                    {
                        strsql = "ALTER TABLE Employees Add  LastUpdatedOn DateTime";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        // Mirrors the Employees change for EmployeesAudit, so both tables get the
                        // same extra column.
                        strsql = "ALTER TABLE EmployeesAudit Add  LastUpdatedOn DateTime";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // Creates PreserveEmployeeAttendance with an AUTOINCREMENT primary key. If the
                    // table already exists, the CREATE throws and is swallowed, and the existing
                    // table and its rows stay as they are.
                    try
                    {

                        strsql = "CREATE TABLE PreserveEmployeeAttendance(PreserveEmployeeAttendanceId AUTOINCREMENT Not Null Primary key,AttendanceDate DateTime,EmployeeId Number,Remarks Text(100))";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }
                    // Creates the DataCollectorService settings table and seeds one row in the
                    // same try. CheckedDeviceIds is a Memo column, Access's long-text type,
                    // because the list of device ids may exceed a Text(100) field.
                    try
                    {
                        strsql = "CREATE TABLE DataCollectorService(IsExportLogs Number,IsCollectDeviceLogs Number,DeviceLogsScheduledTime Text(100),DeviceLogsLastRun Text(100),DeviceLogsInterval Text(100),ExportDevicelogsPath Text(100),IsFTPUpload int,FTPDeviceLogsPath Text(100),FTPAttendanceLogsPath Text(100),IsProxyEnable int,FTPProxyServer Text(100),FTPProxyPort Text(100),FTPUserName Text(100),FileNameFormat Text(100),IsPrefix int,PrefixText Text(100),FileExtension Text(100),FieldSeparator Text(100),CreateFileLastDownload int,CheckedDeviceIds Memo,IsDownloadOnCloud Number,IsCaptureLogs Number,CheckMisedLogsDays Number)";
                        eTime_ExecuteNonQuery(strsql);
                        // The seed row is inserted only when the CREATE above succeeded in this
                        // block. A repeated run fails at the CREATE and skips this INSERT, so no
                        // second settings row appears. The seeded values are IsCollectDeviceLogs
                        // 1, DeviceLogsInterval '30', an empty CheckedDeviceIds and
                        // CheckMisedLogsDays 3. All other columns stay NULL.
                        strsql = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }



                    // Creates OveEmpLeavesBalance with its own AUTOINCREMENT key. The table starts
                    // empty; nothing is copied into it from the table dropped earlier.
                    try
                    {

                        strsql = "CREATE TABLE OveEmpLeavesBalance(OveEmpLeavesBalanceId AUTOINCREMENT Not Null Primary key,CreditedCycle DateTime,EmployeeId Number,LeaveTypeId Number,LeaveBalance Number,Remarks Text(100))";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }


                    // Both ALTERs add the same six columns, and they share one try. EmployeesAudit
                    // gets the columns only if the Employees ALTER succeeds first, so the two
                    // tables stay in step as long as Employees lacked them.
                    try
                    {

                        strsql = "ALTER TABLE Employees Add BankAccountNumber Text(50),ModeOfPayment Text(50),ESINo Text(50),ESIDispensary Text(50),PFNo Text(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "ALTER TABLE EmployeesAudit Add BankAccountNumber Text(50),ModeOfPayment Text(50),ESINo Text(50),ESIDispensary Text(50),PFNo Text(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // Creates PRoll_DailyLOPSettings with four late-duration tiers and four
                    // early-duration tiers. Each tier has a Min, a Max and a DeductionPer column,
                    // and every column is NOT NULL. Because of that, an INSERT has to supply all
                    // of them, as the seed statement below does.
                    try
                    {

                        strsql = "Create table PRoll_DailyLOPSettings(DailyLOPSettingsId   AUTOINCREMENT Not Null Primary key, IsDailyLateEarlySettings Number not null, LateDuration1Min Number not null, LateDuration1Max float not null, LateDuration1DeductionPer float not null, LateDuration2Min Number not null, LateDuration2Max float not null, LateDuration2DeductionPer float not null, LateDuration3Min Number not null, LateDuration3Max float not null, LateDuration3DeductionPer float not null,  LateDuration4Min Number not null, LateDuration4Max float not null, LateDuration4DeductionPer float not null, EarlyDuration1Min Number not null, EarlyDuration1Max float not null, EarlyDuration1DeductionPer float not null, EarlyDuration2Min Number not null, EarlyDuration2Max float not null, EarlyDuration2DeductionPer float not null, EarlyDuration3Min Number not null, EarlyDuration3Max float not null, EarlyDuration3DeductionPer float not null, EarlyDuration4Min Number not null, EarlyDuration4Max float not null, EarlyDuration4DeductionPer float not null,SalaryHeadIds Text(100) not null)";
                        eTime_ExecuteNonQuery(strsql);

                        // Inserts the single default settings row, with IsDailyLateEarlySettings
                        // 0. Mapping the values to their columns, the late tiers run 0–10, 30–120,
                        // 150–200 and 250–350, each with DeductionPer 0.00, and the early tiers
                        // use the same four ranges and 0.00 deductions. SalaryHeadIds is an empty
                        // string, which satisfies its NOT NULL constraint. This row is written
                        // only on the run that creates the table.
                        strsql = "INSERT INTO PRoll_DailyLOPSettings(IsDailyLateEarlySettings, LateDuration1Min, LateDuration1Max, LateDuration1DeductionPer, LateDuration2Min, LateDuration2Max, LateDuration2DeductionPer, LateDuration3Min, LateDuration3Max, LateDuration3DeductionPer, LateDuration4Min, LateDuration4Max, LateDuration4DeductionPer, EarlyDuration1Min, EarlyDuration1Max, EarlyDuration1DeductionPer, EarlyDuration2Min, EarlyDuration2Max, EarlyDuration2DeductionPer, EarlyDuration3Min, EarlyDuration3Max, EarlyDuration3DeductionPer, EarlyDuration4Min, EarlyDuration4Max, EarlyDuration4DeductionPer,SalaryHeadIds) values(0, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00,'')";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // CategoryId is added in its own try, so it reaches a PRoll_DailyLOPSettings
                    // table created on an earlier run too. The row seeded above has NULL here.
                    try
                    {

                        strsql = "ALTER TABLE PRoll_DailyLOPSettings Add CategoryId Number";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    {
                    }



                    // Adds DailyLateLOP and DailyEarlyLOP to AttendanceLogs and to the current and
                    // previous monthly tables, using the same month naming as the overtime step.
                    // The three ALTERs share one try, so a failure on any table skips the ones
                    // after it, and no UPDATE sets a value.
                    try
                    {
                        string sTableName = "AttendanceLogs";
                        strsql = "ALTER TABLE " + sTableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(strsql);
                        sTableName = "AttendanceLogs_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Year.ToString();
                        strsql = "ALTER TABLE " + sTableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(strsql);
                        sTableName = "AttendanceLogs_" + System.DateTime.Now.AddMonths(-1).Month.ToString() + "_" + System.DateTime.Now.AddMonths(-1).Year.ToString();
                        strsql = "ALTER TABLE " + sTableName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    {
                    }



                    // TotalDurationFormula is added and then filled for every category with the
                    // same formula text, 'WorkDuration+OT'. That text is plain data in the column;
                    // nothing in this method parses it. The UPDATE runs only on the call that
                    // creates the column.
                    try
                    {

                        strsql = "ALTER TABLE Categories Add TotalDurationFormula Text(100)";
                        eTime_ExecuteNonQuery(strsql);
                        // Every existing category gets the same formula string. Categories created
                        // later get NULL unless the code inserting them sets the column.
                        strsql = "Update Categories set TotalDurationFormula='WorkDuration+OT'";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    {
                    }

                    // Creates Designations and then Locations in one try. If Designations already
                    // exists, the first CREATE throws and Locations is not created by this block,
                    // even when it is missing.
                    try
                    {

                        strsql = "CREATE TABLE Designations(DesignationId AUTOINCREMENT Not Null Primary key,DesignationsName Text(50),DesignationCode Text(50),NormalNoticePeriodRequired int,ProbationNoticePeriodRequired int)";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "CREATE TABLE Locations(LocationId AUTOINCREMENT Not Null Primary key,LocationName Text(50),LocationCode Text(50))";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    {
                    }

                    // Adds CCMailId and IsIncludeManagerInCC to MasterSettings. The same pair is
                    // added again further down in this branch; once this step has created them,
                    // that later attempt fails and is swallowed.
                    try
                    {

                        strsql = "ALTER TABLE MasterSettings Add  CCMailId Text(50),IsIncludeManagerInCC Number";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // CloudCompanyName and CloudURL, the next step, are added in separate blocks,
                    // so either one can be created without the other.
                    try
                    {

                        strsql = "ALTER TABLE MasterSettings Add  CloudCompanyName Text(50)";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {

                        strsql = "ALTER TABLE MasterSettings Add  CloudURL Text(50)";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // ShiftGroupCode is added to ShiftGroups as text with no default. Existing
                    // shift groups hold NULL in it.
                    try
                    {

                        strsql = "ALTER TABLE ShiftGroups Add  ShiftGroupCode Text(50)";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }
                    // Drops PRoll_Month before it is rebuilt with the column list below. The drop
                    // has its own try, so on a database without the table the CREATE still runs.
                    // Any existing payroll month rows are lost on every call that reaches this
                    // point.
                    try
                    {

                        strsql = "drop table PRoll_Month";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // Recreates PRoll_Month with an AUTOINCREMENT key. Every column except
                    // LastPayrollProcessOn is NOT NULL, so inserts must supply the month, both
                    // bounding dates, the calendar day count and the lock flag.
                    try
                    {
                        strsql = "Create table PRoll_Month(PayrollMonthId AUTOINCREMENT Not Null Primary key, PayrollMonth DateTime not null, PayrollBeginDate DateTime not null, PayrollEndDate DateTime not null, SalaryCalendayDays float not null, IsAttendanceLocked Number not null, LastPayrollProcessOn DateTime null)";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }


                    // Adds ten payroll-feature columns to MasterSettings in one statement. The
                    // UPDATE in this block zeroes the columns of the next provision step rather
                    // than the ten added here, so the ten new columns keep NULL. When the
                    // provision columns do not exist yet, that UPDATE throws and the exception is
                    // swallowed.
                    try
                    {
                        strsql = "Alter table MasterSettings Add LabourWelfarFundProvision int null,EmployeeLoan int null,EmployeeAdvance int null,EmployeeBonus int null,EmployeeVOLPF int null,EmployeeReimbrusment int null,EmployeeArrear int null,EmployeeLeaveEncashment int null,EmployeeGratuity int null,ProfessionalTax int null";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // Adds CTakeUnlimitedLe to Employees and EmployeesAudit, then tries the
                    // CCMailId pair once more. EmployeesAudit is reached only if the Employees
                    // ALTER succeeds.
                    try
                    {
                        strsql = "ALTER TABLE Employees Add  CTakeUnlimitedLe Number";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "ALTER TABLE EmployeesAudit Add  CTakeUnlimitedLe Number";
                        eTime_ExecuteNonQuery(strsql);

                        // This is the last statement in its block, so when the columns already
                        // exist from the earlier step its failure skips nothing.
                        strsql = "ALTER TABLE MasterSettings Add  CCMailId Text(50),IsIncludeManagerInCC Number";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // Adds AdminId to Devices and sets it to 16 for every existing device. The
                    // UPDATE is in the same try, so devices keep their stored AdminId when the
                    // column already existed.
                    try
                    {
                        strsql = "ALTER TABLE Devices Add  AdminId Number";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "Update Devices set  AdminId =16";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }



                    // Adds the five provision flags and zeroes them in the same try, so the
                    // zeroing happens only on the run that creates the columns.
                    try
                    {
                        strsql = "Alter table MasterSettings Add SMSprovision int null,RestrictedHolidayprovision int null,CompOffprovision int null,MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // Adds fifteen report and feature flags in one ALTER and zeroes all fifteen in
                    // one UPDATE. If any of the fifteen already exists, the ALTER fails and none
                    // of them is added or reset here.
                    try
                    {
                        strsql = "Alter table MasterSettings Add WeeklyAttendance int null,YearlySummaryReport int null,LeaveEntryReport int null,RestrictedHolidayReport int null,CompOffEntryReport int null,WeeklyOffHolidayPresentReport int null,OutDoorEntryReport int null,LeaveSummaryReport int null,GenerateMemo int null,RandomCheckReport int null,FlatFileFormat int null,AbnormalityReport int null,EmployeeDetailsReport int null,CustomizeReport int null,ExportToExcel int null";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update MasterSettings set WeeklyAttendance=0,YearlySummaryReport=0,LeaveEntryReport=0,RestrictedHolidayReport=0,CompOffEntryReport=0,WeeklyOffHolidayPresentReport=0,OutDoorEntryReport=0,LeaveSummaryReport=0,GenerateMemo=0,RandomCheckReport=0,FlatFileFormat=0,AbnormalityReport=0,EmployeeDetailsReport=0,CustomizeReport=0,ExportToExcel=0";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }
                    // Unlike the other updates, this one is not tied to an ALTER. Every call that
                    // reaches here sets IsMarkWOPHOP and IsMarkWOAHOAforLDur to 1 for every
                    // category, overwriting earlier choices. If either column is missing, the
                    // UPDATE throws and is swallowed.
                    try
                    {
                        strsql = "update Categories set IsMarkWOPHOP=1,IsMarkWOAHOAforLDur=1";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }
                }

                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // The SQL Server branch covers much of what the Access branch does, in its own
                    // order, using varchar for text and int for flags. It also adds
                    // approval-workflow tables, SystemUsers.EmployeeId and several payroll and
                    // identity columns on Employees, Companies and EmployeesAudit that the Access
                    // branch does not add.
                    try
                    {
                        strsql = "ALTER TABLE CustomizeFormatSettings Add EmpCodeSuffixText varchar(50),EmpDCodeSuffixText varchar(50)";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    { }




                    // Adds AppExpiredOn to MasterSettings with no initial value.
                    try
                    {
                        strsql = "Alter table MasterSettings Add AppExpiredOn DateTime";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }


                    // Same settings table as in Access, but CheckedDeviceIds is varchar(2000) and
                    // the flags are int. The INSERT below runs only when the CREATE succeeds, so a
                    // repeated upgrade does not add a second row.
                    try
                    {
                        strsql = "CREATE TABLE DataCollectorService(IsExportLogs int,IsCollectDeviceLogs int,DeviceLogsScheduledTime varchar(100),DeviceLogsLastRun varchar(100),DeviceLogsInterval varchar(100),ExportDevicelogsPath varchar(100),IsFTPUpload int,FTPDeviceLogsPath varchar(100),FTPAttendanceLogsPath varchar(100),IsProxyEnable int,FTPProxyServer varchar(100),FTPProxyPort varchar(100),FTPUserName varchar(100),FileNameFormat varchar(100),IsPrefix int,PrefixText varchar(100),FileExtension varchar(100),FieldSeparator varchar(100),CreateFileLastDownload int,CheckedDeviceIds varchar(2000),IsDownloadOnCloud int,IsCaptureLogs int,CheckMisedLogsDays int)";
                        eTime_ExecuteNonQuery(strsql);

                        // The numeric columns are given quoted values such as '1' and '30'. SQL
                        // Server converts these string literals implicitly to int for the int
                        // columns.
                        strsql = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                        eTime_ExecuteNonQuery(strsql);

                    }

                    catch (Exception)
                    {

                    }




                    // Creates six approval-workflow objects in order: RoleGroup,
                    // RoleGroupEmployees, ApprovalWorkFlow, three per-entity approval tables, and
                    // finally the workflow id columns on Locations. They all share one try, so
                    // when RoleGroup already exists every later statement in the block is skipped,
                    // including the Locations ALTER. The identity(1,1) columns number new rows
                    // from 1 in steps of 1, but none is declared a primary key.
                    try
                    {

                        strsql = "Create table dbo.RoleGroup(RoleGroupId int identity(1,1), RoleGroupName nvarchar(50) not null, Description nvarchar(500) not null)";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "Create table dbo.RoleGroupEmployees(RoleGroupEmployeeId int identity(1,1), RoleGroupId int not null, EmployeeId int not null)";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "Create table dbo.ApprovalWorkFlow(ApprovalWorkFlowId int identity(1,1),WorkFlowName nvarchar(50),WorkFlowDescription nvarchar(50), RoleGroup1Id int not null, RoleGroup2Id int not null, RoleGroup3Id int not null, EntityType nvarchar(50) not null)";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "Create table dbo.EmployeeLeaveEntryApprovals(EmployeeLeaveEntryApprovalId int identity(1,1),LeaveFromDate DateTime,LeaveToDate DateTime,EmployeeId int, RoleGroupId int not null,LeaveTypeId int not null, IsApproved int not null)";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "Create table dbo.EmployeeOutDoorEntryApprovals(EmployeOutDoorEntryApprovalId int identity(1,1),ODBeginDateTime DateTime,ODEndDateTime DateTime,EmployeeId int, RoleGroupId int not null, IsApproved int not null)";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "Create table dbo.EmployeeAttRegularizeEntryApprovals(EmployeeAttRegularizeEntryApprovalId int identity(1,1),AttLogDate DateTime,EmployeeId int, RoleGroupId int not null, IsApproved int not null)";
                        eTime_ExecuteNonQuery(strsql);

                        // Links Locations to ApprovalWorkFlow rows through three id columns, one
                        // each for leave, out-door and regularisation approvals. No foreign key is
                        // declared, so the database does not enforce the link.
                        strsql = "Alter table Locations Add LeaveApprovalWorkFlowId int,OdApprovalWorkFlowId int,AttRegularizeApprovalWorkFlowId int";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // The SQL Server version of OveEmpLeavesBalance stores LeaveBalance as float
                    // and Remarks as varchar(300). The Access version uses Number and Text(100).
                    try
                    {

                        strsql = "CREATE TABLE dbo.OveEmpLeavesBalance(OveEmpLeavesBalanceId int identity(1,1),CreditedCycle DateTime,EmployeeId int,LeaveTypeId int,LeaveBalance float,Remarks varchar(300))";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }



                    // As in Access, IsMasterClient is zeroed only when the column is created in
                    // this same block.
                    try
                    {
                        strsql = "Alter table MasterSettings Add IsMasterClient int";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update MasterSettings set IsMasterClient=0";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }


                    try
                    {

                        strsql = "ALTER TABLE MasterSettings Add  CloudURL varchar(50)";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {

                        strsql = "ALTER TABLE MasterSettings Add  CloudCompanyName varchar(50)";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {

                        strsql = "ALTER TABLE ShiftGroups Add  ShiftGroupCode varchar(50)";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // Same overtime columns as the Access step, typed int. The main table and the
                    // current and previous monthly tables are handled in that order inside one
                    // try, and only the main table is zeroed.
                    try
                    {

                        strsql = "ALTER TABLE AttendanceLogs Add OverTime1 int,OverTime2 int";
                        eTime_ExecuteNonQuery(strsql);


                        strsql = "update AttendanceLogs set OverTime1=0,OverTime2=0";
                        eTime_ExecuteNonQuery(strsql);

                        // Same month naming as elsewhere, with no zero padding, for example
                        // AttendanceLogs_1_Y in month 1. If the current month's table does not
                        // exist, the ALTER throws and the previous month's table is skipped too.
                        string STableName6 = "AttendanceLogs_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Year.ToString();

                        strsql = "ALTER TABLE " + STableName6 + " Add OverTime1 int,OverTime2 int";
                        eTime_ExecuteNonQuery(strsql);

                        STableName6 = "AttendanceLogs_" + System.DateTime.Now.AddMonths(-1).Month.ToString() + "_" + System.DateTime.Now.AddMonths(-1).Year.ToString();

                        strsql = "ALTER TABLE " + STableName6 + " Add OverTime1 int,OverTime2 int";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    {

                    }

                    // Adds the seven timing columns to AttendanceLogs and the two monthly tables,
                    // then sets '00:00' or 0 in each one. Each UPDATE follows the ALTER for the
                    // same table, so a table is filled only after its own ALTER succeeds.
                    try
                    {

                        strsql = "ALTER TABLE AttendanceLogs Add BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int";
                        eTime_ExecuteNonQuery(strsql);


                        strsql = "update AttendanceLogs set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(strsql);

                        string STableName10 = "AttendanceLogs_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Year.ToString();
                        strsql = "ALTER TABLE " + STableName10 + " Add BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update " + STableName10 + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(strsql);


                        STableName10 = "AttendanceLogs_" + System.DateTime.Now.AddMonths(-1).Month.ToString() + "_" + System.DateTime.Now.AddMonths(-1).Year.ToString();
                        strsql = "ALTER TABLE " + STableName10 + " Add BeginTime varchar(50),EndTime varchar(50),TotalDurationInHHMM  varchar(50),DeductedBreakDuration int,LateGoingInHHMM  varchar(50),EarlyComingInHHMM  varchar(50),ShiftDuration int";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update " + STableName10 + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    {

                    }


                    // Drops the old override table on SQL Server. A missing table raises an error,
                    // which is swallowed.
                    try
                    {

                        strsql = "drop table OverrideEmployeesLeavesBalance";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }


                    // Adds EmployeeId to SystemUsers. Only this branch adds it; no value is set,
                    // so existing users hold NULL.
                    try
                    {

                        strsql = "ALTER TABLE SystemUsers Add EmployeeId int";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {

                        strsql = "ALTER TABLE LeaveAllotmentByCategoryId Add CarryForwardLimit int";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }





                    // Adds LastLeaveRunOn and sets the fixed date literal only on the run that
                    // creates it. SQL Server converts the quoted yyyy-MM-dd literal to DateTime.
                    try
                    {

                        strsql = "Alter table MasterSettings Add LastLeaveRunOn DateTime";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update MasterSettings set LastLeaveRunOn='1900-01-01'";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    { }


                    try
                    {

                        strsql = "ALTER TABLE Categories Add IsMarkWOAHOAforLDur int";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {

                        strsql = "ALTER TABLE Categories Add IsDeductBreakDuInOTWOHP int";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {

                        strsql = "ALTER TABLE EmployeeLeaveManualEntry Add Remarks varchar(100)";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "ALTER TABLE Categories Add IsLateEarlyInStatus int";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // Same order as in Access: IsSingleAttTable is overwritten first on every run
                    // that gets here, and the payroll columns are then added and filled only if
                    // they are missing.
                    try
                    {

                        if (eTimeMate.DatabaseGlobal.IsWebApplication)
                        {
                            strsql = "update MasterSettings set IsSingleAttTable='0'";
                        }
                        else
                        {
                            strsql = "update MasterSettings set IsSingleAttTable='1'";
                        }
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "Alter table MasterSettings Add PayrollVersion varchar(50),PyrollLicenseKey varchar(50)";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update MasterSettings set PayrollVersion='SmartOffice Payroll 7.0',PyrollLicenseKey=''";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    { }
                    try
                    {

                        strsql = "ALTER TABLE Categories Add IsUseHHmmss int";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {

                        strsql = "ALTER TABLE Shifts Add TimeGroupId int";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }
                    try
                    {
                        strsql = "ALTER TABLE MasterSettings Add  LeaveCreditDay int";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        strsql = "ALTER TABLE MasterSettings Add  IsGenerateCompanyWise int";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        strsql = "ALTER TABLE Shifts Add  BreakPunchBeginBefore int,BreakPunchEndAfter int";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }


                    // Zeroes AdvanceCategory only when this ALTER creates the column.
                    try
                    {

                        strsql = "Alter table MasterSettings Add AdvanceCategory int null";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update MasterSettings set AdvanceCategory=0";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // Adds the CC mail pair. The pair is tried again further down, as the last
                    // statement of its block, where its failure skips nothing.
                    try
                    {

                        strsql = "ALTER TABLE MasterSettings Add  CCMailId varchar(50),IsIncludeManagerInCC int";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // Adds fifty-odd payroll, statutory, exit and identity-document columns to
                    // Employees in one ALTER. SQL Server applies the whole statement or none of
                    // it, so if any one of the listed columns already exists, none of them is
                    // added.
                    try
                    {
                        // The concatenated string starts with "Add" followed directly by a tab, so
                        // the column list is separated from the keyword by whitespace. The lines
                        // end in \r\n and use bracketed names and types, which SQL Server accepts.
                        // UANNo and the four identity-document columns here are also added by
                        // later steps; once this statement has added them, those later ALTERs fail
                        // on the shared names and are swallowed.
                        strsql = "Alter table Employees Add" +

                        "\t[ISESINo] [bit] NULL,\r\n" +
                        "\t[ISPFNo] [bit] NULL,\r\n" +
                "[PFNoDeptFile] [varchar](50) NULL,\r\n" +
                        "\t[IsRestrictPFcontri] [bit] NULL,\r\n" +
                        "\t[IsZeroPension] [bit] NULL,\r\n" +
                        "\t[IsZeroPT] [bit] NULL,\r\n" +
                        "\t[IsTDSApplicable] [bit] NULL,\r\n" +
                        "\t[WardCircle] [varchar](50) NULL,\r\n" +
                        "\t[IsMetro] [bit] NULL,\r\n" +
                        "\t[IsEmployerPFRestrict] [bit] NULL,\r\n" +
                        "\t[IsContractEmployee] [bit] NULL,\r\n" +
                        "\t[ISGratuity] [bit] NULL,\r\n" +

                        "\t[ReasonForLeaving] [varchar](50) NULL,\r\n" +
                        "\t[ResignationCode] [char](2) NULL,\r\n" +
                        "\t[SettlementDate] [datetime] NULL,\r\n" +
                        "\t[SalaryHoldFrom] [datetime] NULL,\r\n" +
                        "\t[IsFinalSettlementDone] [bit] NULL,\r\n" +
                        "\t[PFApplicabilityEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[RestrictEmployeePFEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[ZeroPensionApplicabilityEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[ZeroPTApplicabilityFrom] [datetime] NULL,\r\n" +
                        "\t[ESIApplicabilityEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[RestrictEmployerPFEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[ESIApplicabilityFirstHalf] [bit] NULL,\r\n" +
                        "\t[ESIApplicabilitySecondHalf] [bit] NULL,\r\n" +
                        "\t[ProbationCompletionDate] [datetime] NULL,\r\n" +
                        "\t[FinalSettlementSalaryHoldFrom] [datetime] NULL,\r\n" +
                        "\t[ExitInterviewDate] [datetime] NULL,\r\n" +
                        "\t[ExitInterviewRemarks] [varchar](500) NULL,\r\n" +
                        "\t[ExitRemarks] [varchar](50) NULL,\r\n" +
                        "\t[ResignationSubmittedOn] [datetime] NULL,\r\n" +
                        "\t[TentativeLeavingDate] [datetime] NULL,\r\n" +
                        "\t[ShortFallInNotice] [int] NULL,\r\n" +
                        "\t[NoticePeriodDays] [int] NULL,\r\n" +
                        "\t[SpouseName] [nvarchar](50) NULL,\r\n" +
                          "\t[DateOfJoiningPF] [datetime] NULL,\r\n" +
                        "\t[DateOfExitPF] [datetime] NULL,\r\n" +
                        "\t[FinancialInstitutionId] [int] NULL,\r\n" +
                        "\t[DrivingLicenseNo] [varchar](50) NULL,\r\n" +
                        "\t[AadharCardNo] [varchar](50) NULL,\r\n" +
                        "\t[RationCardNo] [varchar](50) NULL,\r\n" +
                        "\t[PassportNo] [varchar](50) NULL,\r\n" +
                        "\t[UANNo] [nvarchar](50) NULL,\r\n" +
                    "\t[SalaryCalculateFrom] [datetime] NULL";

                        eTime_ExecuteNonQuery(strsql);



                    }
                    catch (Exception)
                    {

                    }




                    // Adds the same column list to EmployeesAudit so its shape matches Employees.
                    // The step has its own try, so it runs even if the Employees ALTER above
                    // failed.
                    try
                    {
                        strsql = "Alter table EmployeesAudit Add" +

                        "\t[ISESINo] [bit] NULL,\r\n" +
                        "\t[ISPFNo] [bit] NULL,\r\n" +
                "[PFNoDeptFile] [varchar](50) NULL,\r\n" +
                        "\t[IsRestrictPFcontri] [bit] NULL,\r\n" +
                        "\t[IsZeroPension] [bit] NULL,\r\n" +
                        "\t[IsZeroPT] [bit] NULL,\r\n" +
                        "\t[IsTDSApplicable] [bit] NULL,\r\n" +
                        "\t[WardCircle] [varchar](50) NULL,\r\n" +
                        "\t[IsMetro] [bit] NULL,\r\n" +
                        "\t[IsEmployerPFRestrict] [bit] NULL,\r\n" +
                        "\t[IsContractEmployee] [bit] NULL,\r\n" +
                        "\t[ISGratuity] [bit] NULL,\r\n" +


                        "\t[ReasonForLeaving] [varchar](50) NULL,\r\n" +
                        "\t[ResignationCode] [char](2) NULL,\r\n" +
                        "\t[SettlementDate] [datetime] NULL,\r\n" +
                        "\t[SalaryHoldFrom] [datetime] NULL,\r\n" +
                        "\t[IsFinalSettlementDone] [bit] NULL,\r\n" +
                        "\t[PFApplicabilityEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[RestrictEmployeePFEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[ZeroPensionApplicabilityEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[ZeroPTApplicabilityFrom] [datetime] NULL,\r\n" +
                        "\t[ESIApplicabilityEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[RestrictEmployerPFEffectiveFrom] [datetime] NULL,\r\n" +
                        "\t[ESIApplicabilityFirstHalf] [bit] NULL,\r\n" +
                        "\t[ESIApplicabilitySecondHalf] [bit] NULL,\r\n" +
                        "\t[ProbationCompletionDate] [datetime] NULL,\r\n" +
                        "\t[FinalSettlementSalaryHoldFrom] [datetime] NULL,\r\n" +
                        "\t[ExitInterviewDate] [datetime] NULL,\r\n" +
                        "\t[ExitInterviewRemarks] [varchar](500) NULL,\r\n" +
                        "\t[ExitRemarks] [varchar](50) NULL,\r\n" +
                        "\t[ResignationSubmittedOn] [datetime] NULL,\r\n" +
                        "\t[TentativeLeavingDate] [datetime] NULL,\r\n" +
                        "\t[ShortFallInNotice] [int] NULL,\r\n" +
                        "\t[NoticePeriodDays] [int] NULL,\r\n" +
                        "\t[SpouseName] [nvarchar](50) NULL,\r\n" +
                          "\t[DateOfJoiningPF] [datetime] NULL,\r\n" +
                        "\t[DateOfExitPF] [datetime] NULL,\r\n" +
                        "\t[FinancialInstitutionId] [int] NULL,\r\n" +
                        "\t[DrivingLicenseNo] [varchar](50) NULL,\r\n" +
                        "\t[AadharCardNo] [varchar](50) NULL,\r\n" +
                        "\t[RationCardNo] [varchar](50) NULL,\r\n" +
                        "\t[PassportNo] [varchar](50) NULL,\r\n" +
                        "\t[UANNo] [nvarchar](50) NULL,\r\n" +
                    "\t[SalaryCalculateFrom] [datetime] NULL";

                        eTime_ExecuteNonQuery(strsql);



                    }
                    catch (Exception)
                    {

                    }



                    // Adds the six bank, ESI, PF and salary-structure columns to Employees. The
                    // trailing + "" adds nothing to the string. If any of these columns already
                    // exists, the whole ALTER fails.
                    try
                    {
                        strsql = "Alter table Employees Add\t\r\n\r\n [BankAccountNumber]                      VARCHAR (50)   NULL,\r\n [ModeOfPayment]                      VARCHAR (50)   NULL,\r\n [ESINo]                      VARCHAR (50)   NULL,\r\n [ESIDispensary]                      VARCHAR (50)   NULL,\r\n [PFNo]                      VARCHAR (50)   NULL,\r\n [SalaryStructureId]                     int  NULL" +
                        "";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {

                    }


                    try
                    {
                        strsql = "Alter table EmployeesAudit Add\t\r\n\r\n [BankAccountNumber]                      VARCHAR (50)   NULL,\r\n [ModeOfPayment]                      VARCHAR (50)   NULL,\r\n [ESINo]                      VARCHAR (50)   NULL,\r\n [ESIDispensary]                      VARCHAR (50)   NULL,\r\n [PFNo]                      VARCHAR (50)   NULL,\r\n [SalaryStructureId]                     int  NULL" +
                        "";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {

                    }

                    // Adds the four identity-document columns again. PassportNo has no explicit
                    // NULL, so it takes SQL Server's default nullability for the session. Where
                    // the big Employees ALTER above succeeded, these columns already exist, and
                    // this statement fails and is swallowed.
                    try
                    {
                        strsql = "Alter table Employees Add\t\r\n\r\n [DrivingLicenseNo]                      VARCHAR (50)   NULL,\r\n    [AadharCardNo]                          VARCHAR (50)   NULL,\r\n    [RationCardNo]                          VARCHAR (50)   NULL,\r\n    [PassportNo]    VARCHAR (50)" +
                        "";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {

                    }


                    try
                    {
                        strsql = "Alter table EmployeesAudit Add\t\r\n [DrivingLicenseNo]                      VARCHAR (50)   NULL,\r\n    [AadharCardNo]                          VARCHAR (50)   NULL,\r\n    [RationCardNo]                          VARCHAR (50)   NULL,\r\n    [PassportNo]    VARCHAR (50)" +
                        "";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {

                    }

                    // Drops PRoll_Month so that it can be recreated below. Existing payroll month
                    // rows are lost each time this runs.
                    try
                    {
                        strsql = "drop table PRoll_Month";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // Recreates PRoll_Month in the dbo schema. It uses decimal(5,2) for
                    // SalaryCalendayDays, which holds values up to 999.99, and bit for
                    // IsAttendanceLocked. PayrollMonthId is an identity column without a primary
                    // key.
                    try
                    {
                        strsql = "Create table dbo.PRoll_Month(PayrollMonthId int identity(1,1), PayrollMonth datetime not null, PayrollBeginDate datetime not null, PayrollEndDate DateTime not null, SalaryCalendayDays decimal(5,2) not null, IsAttendanceLocked bit not null, LastPayrollProcessOn datetime null)";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // Adds the responsible-person, statutory-group and state columns to Companies
                    // in one ALTER. The string starts with "Add " plus a trailing space before the
                    // first bracketed name.
                    try
                    {
                        strsql = "Alter table Companies Add " +
                        "[ResponsiblePerson] VARCHAR (50)   NULL,\r\n    [PFGroupId]         INT            NULL,\r\n    [PTGroupId]         INT            NULL,\r\n    [ESIGroupId]        INT            NULL,\r\n    [IsESIApplicable]   INT            NULL,\r\n    [StateId]           INT            NULL";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {

                    }

                    // As in Access, EmployeesAudit and then the CC mail pair are reached only if
                    // the Employees ALTER succeeds. The CC ALTER is last, so its failure affects
                    // nothing after it.
                    try
                    {
                        strsql = "ALTER TABLE Employees Add  CTakeUnlimitedLe int";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "ALTER TABLE EmployeesAudit Add  CTakeUnlimitedLe int";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "ALTER TABLE MasterSettings Add  CCMailId varchar(50),IsIncludeManagerInCC int";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // Devices get AdminId 16 only on the run that adds the column.
                    try
                    {
                        strsql = "ALTER TABLE Devices Add  AdminId int";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "Update Devices set  AdminId =16";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // The two flag columns are chained in one try, exactly as in Access. The
                    // second column is added only after the first is created, and both get 1 for
                    // every category.
                    try
                    {
                        strsql = "ALTER TABLE Categories Add  IsConMissPunchInPrAb int";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "Update Categories set  IsConMissPunchInPrAb =1";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "ALTER TABLE Categories Add  IsCheckMissPunchForAll int";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "Update Categories set  IsCheckMissPunchForAll =1";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // Provision flags are added and then zeroed in the same block. They are not
                    // reset when the columns already exist.
                    try
                    {
                        strsql = "Alter table MasterSettings Add SMSprovision int null,RestrictedHolidayprovision int null,CompOffprovision int null,MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // The fifteen report flags are added all together or not at all, and zeroed
                    // only when they were added.
                    try
                    {
                        strsql = "Alter table MasterSettings Add WeeklyAttendance int null,YearlySummaryReport int null,LeaveEntryReport int null,RestrictedHolidayReport int null,CompOffEntryReport int null,WeeklyOffHolidayPresentReport int null,OutDoorEntryReport int null,LeaveSummaryReport int null,GenerateMemo int null,RandomCheckReport int null,FlatFileFormat int null,AbnormalityReport int null,EmployeeDetailsReport int null,CustomizeReport int null,ExportToExcel int null";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update MasterSettings set WeeklyAttendance=0,YearlySummaryReport=0,LeaveEntryReport=0,RestrictedHolidayReport=0,CompOffEntryReport=0,WeeklyOffHolidayPresentReport=0,OutDoorEntryReport=0,LeaveSummaryReport=0,GenerateMemo=0,RandomCheckReport=0,FlatFileFormat=0,AbnormalityReport=0,EmployeeDetailsReport=0,CustomizeReport=0,ExportToExcel=0";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // The missed-punch and ME status flags are added and then set to 0 for every
                    // category.
                    try
                    {
                        strsql = "Alter table Categories Add IsSetMissedPunchStatus int null,IsSetMEStatus int null";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update Categories set IsSetMissedPunchStatus=0,IsSetMEStatus=0";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }



                    // Adds LastUpdatedOn to Employees. EmployeesAudit gets its own step a little
                    // further down, and those two steps are separated by the UANNo step.
                    try
                    {
                        strsql = "ALTER TABLE Employees Add  LastUpdatedOn DateTime";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }
                    // UANNo is also part of the large Employees ALTER above. Once that statement
                    // has succeeded, this ALTER fails on the existing column and is swallowed.
                    try
                    {
                        strsql = "ALTER TABLE Employees Add  UANNo varchar(50)";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "ALTER TABLE EmployeesAudit Add  LastUpdatedOn DateTime";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // Adds employee-code auto-generation settings to Companies using nvarchar.
                    try
                    {

                        strsql = "ALTER TABLE Companies Add IsAutoGenerateEmpCode int,EmpCodePrefix nvarchar(50)";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {

                    }
                    try
                    {

                        strsql = "ALTER TABLE Companies Add Prefix nvarchar(50),Length nvarchar(50)";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "Alter table Categories Add IsCheckTillLastOut int null";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update Categories set IsCheckTillLastOut=0";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    // Same unconditional reset as the last Access step. Both flags become 1 for
                    // every category whenever this branch runs.
                    try
                    {
                        strsql = "update Categories set IsMarkWOPHOP=1,IsMarkWOAHOAforLDur=1";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {

                    // The Oracle branch is selected with ToLower, so any casing of "oracle"
                    // matches, unlike the two exact tests above. If DatabaseType is null, calling
                    // ToLower throws; that exception is outside every try and reaches the caller.
                    // Table and column names are written in upper case, and Oracle treats unquoted
                    // mixed-case names in the UPDATEs the same way.
                    try
                    {
                        // Oracle puts the added columns inside parentheses, and VARCHAR2 is its
                        // variable-length text type.
                        strsql = "ALTER TABLE EMPLOYEES ADD  (UANNO VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strsql);

                    }

                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "ALTER TABLE CUSTOMIZEFORMATSETTINGS ADD (EMPCODESUFFIXTEXT VARCHAR2(50),EMPDCODESUFFIXTEXT VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }


                    try
                    {
                        strsql = "ALTER TABLE MASTERSETTINGS ADD (APPEXPIREDON DATE)";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // Creates DATACOLLECTORSERVICE and seeds the same single row as the other
                    // dialects. NUMBER(10,0) holds integers of up to ten digits and is used for
                    // every flag in this branch.
                    try
                    {
                        strsql = "CREATE TABLE DATACOLLECTORSERVICE(ISEXPORTLOGS NUMBER(10,0),ISCOLLECTDEVICELOGS NUMBER(10,0),DEVICELOGSSCHEDULEDTIME VARCHAR2(100),DEVICELOGSLASTRUN VARCHAR2(100),DEVICELOGSINTERVAL VARCHAR2(100),EXPORTDEVICELOGSPATH VARCHAR2(100),ISFTPUPLOAD NUMBER(10,0),FTPDEVICELOGSPATH VARCHAR2(100),FTPATTENDANCELOGSPATH VARCHAR2(100),ISPROXYENABLE NUMBER(10,0),FTPPROXYSERVER VARCHAR2(100),FTPPROXYPORT VARCHAR2(100),FTPUSERNAME VARCHAR2(100),FILENAMEFORMAT VARCHAR2(100),ISPREFIX NUMBER(10,0),PREFIXTEXT VARCHAR2(100),FILEEXTENSION VARCHAR2(100),FIELDSEPARATOR VARCHAR2(100),CREATEFILELASTDOWNLOAD NUMBER(10,0),CHECKEDDEVICEIDS VARCHAR2(2000),ISDOWNLOADONCLOUD NUMBER(10,0),ISCAPTURELOGS NUMBER(10,0),CHECKMISEDLOGSDAYS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "Insert into DataCollectorService(IsCollectDeviceLogs,DeviceLogsInterval,CheckedDeviceIds,CheckMisedLogsDays) values('1','30','','3')";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }


                    // AdvanceCategory is set to 0 only when the ALTER in the same try creates it.
                    try
                    {
                        strsql = "ALTER TABLE MASTERSETTINGS ADD (ADVANCECATEGORY NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update MasterSettings set AdvanceCategory=0";
                        eTime_ExecuteNonQuery(strsql);

                    }

                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "ALTER TABLE MASTERSETTINGS ADD (ISMASTERCLIENT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update MasterSettings set IsMasterClient=0";
                        eTime_ExecuteNonQuery(strsql);

                    }

                    catch (Exception)
                    {

                    }

                    // A single column can be added without parentheses in Oracle, which is why
                    // this statement has no brackets while the multi-column ones do.
                    try
                    {
                        strsql = "ALTER TABLE MASTERSETTINGS ADD  CLOUDURL VARCHAR2(50)";
                        eTime_ExecuteNonQuery(strsql);

                    }

                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "ALTER TABLE MASTERSETTINGS ADD  CLOUDCOMPANYNAME VARCHAR2(50)";
                        eTime_ExecuteNonQuery(strsql);

                    }

                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "ALTER TABLE COMPANIES ADD (ISAUTOGENERATEEMPCODE NUMBER(10,0),EMPCODEPREFIX VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strsql);

                    }

                    catch (Exception)
                    {

                    }

                    // Same ordering as in the other branches: IsSingleAttTable is overwritten on
                    // every run, and the payroll columns are filled only when they are created
                    // here.
                    try
                    {


                        if (eTimeMate.DatabaseGlobal.IsWebApplication)
                        {
                            strsql = "update MasterSettings set IsSingleAttTable='0'";
                        }
                        else
                        {
                            strsql = "update MasterSettings set IsSingleAttTable='1'";
                        }
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "ALTER TABLE MASTERSETTINGS ADD (PAYROLLVERSION VARCHAR2(50),PYROLLLICENSEKEY VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update MasterSettings set PayrollVersion='SmartOffice Payroll 7.0',PyrollLicenseKey=''";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    { }

                    try
                    {
                        strsql = "ALTER TABLE EMPLOYEELEAVEMANUALENTRY ADD (REMARKS VARCHAR2(100))";
                        eTime_ExecuteNonQuery(strsql);

                    }

                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "ALTER TABLE CATEGORIES ADD (ISMARKWOAHOAFORLDUR NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);

                    }

                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "ALTER TABLE CATEGORIES ADD (ISDEDUCTBREAKDUINOTWOHP NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {

                        strsql = "ALTER TABLE CATEGORIES ADD (ISLATEEARLYINSTATUS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {

                        strsql = "ALTER TABLE LEAVEALLOTMENTBYCATEGORYID ADD (CARRYFORWARDLIMIT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }


                    try
                    {
                        strsql = "ALTER TABLE CATEGORIES ADD (ISUSEHHMMSS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // IsCheckTillLastOut is declared NULL and zeroed for every category when the
                    // column is new.
                    try
                    {

                        strsql = "ALTER TABLE CATEGORIES ADD (ISCHECKTILLLASTOUT NUMBER(10,0) NULL)";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update Categories set IsCheckTillLastOut=0";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    {

                    }

                    try
                    {

                        strsql = "ALTER TABLE SHIFTS ADD (TIMEGROUPID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }


                    // Overtime columns for AttendanceLogs and the two monthly tables. Here the
                    // monthly names go through ToUpper, which turns AttendanceLogs_1_Y into
                    // ATTENDANCELOGS_1_Y. Unquoted identifiers in Oracle resolve in upper case
                    // either way.
                    try
                    {
                        strsql = "ALTER TABLE ATTENDANCELOGS ADD (OVERTIME1 NUMBER(10,0),OVERTIME2 NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update AttendanceLogs set OverTime1=0,OverTime2=0";
                        eTime_ExecuteNonQuery(strsql);
                        // The current month's table is computed in the same way as in the other
                        // branches. A missing monthly table stops the block before the previous
                        // month's table is altered.
                        string STableName6 = "AttendanceLogs_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Year.ToString();
                        strsql = "ALTER TABLE " + STableName6.ToUpper() + " ADD (OVERTIME1 NUMBER(10,0),OVERTIME2 NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                        STableName6 = "AttendanceLogs_" + System.DateTime.Now.AddMonths(-1).Month.ToString() + "_" + System.DateTime.Now.AddMonths(-1).Year.ToString();
                        strsql = "ALTER TABLE " + STableName6.ToUpper() + " ADD ( OVERTIME1 NUMBER(10,0),OVERTIME2 NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);


                    }
                    catch (Exception)
                    {


                    }

                    try
                    {
                        strsql = "ALTER TABLE ATTENDANCELOGS ADD (BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM  VARCHAR2(50),DEDUCTEDBREAKDURATION NUMBER(10,0),LATEGOINGINHHMM  VARCHAR2(50),EARLYCOMINGINHHMM  VARCHAR2(50),SHIFTDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update AttendanceLogs set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(strsql);
                        // This monthly name is used without ToUpper. Oracle folds unquoted
                        // identifiers to upper case, so it resolves to the same upper-case table
                        // name as the overtime step uses.
                        string STableName10 = "AttendanceLogs_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Year.ToString();
                        strsql = "ALTER TABLE " + STableName10 + " ADD (BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM  VARCHAR2(50),DEDUCTEDBREAKDURATION NUMBER(10,0),LATEGOINGINHHMM  VARCHAR2(50),EARLYCOMINGINHHMM  VARCHAR2(50),SHIFTDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update " + STableName10 + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(strsql);
                        STableName10 = "AttendanceLogs_" + System.DateTime.Now.AddMonths(-1).Month.ToString() + "_" + System.DateTime.Now.AddMonths(-1).Year.ToString();
                        strsql = "ALTER TABLE " + STableName10 + " ADD (BEGINTIME VARCHAR2(50),ENDTIME VARCHAR2(50),TOTALDURATIONINHHMM  VARCHAR2(50),DEDUCTEDBREAKDURATION NUMBER(10,0),LATEGOINGINHHMM  VARCHAR2(50),EARLYCOMINGINHHMM  VARCHAR2(50),SHIFTDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update " + STableName10 + " set BeginTime='00:00',EndTime='00:00',DeductedBreakDuration=0,ShiftDuration=0,TotalDurationInHHMM='00:00',LateGoingInHHMM='00:00',EarlyComingInHHMM='00:00'";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "ALTER TABLE COMPANIES ADD (PREFIX VARCHAR2(50),LENGTH VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }
                    // The two miss-punch flags are chained exactly as in the other dialects, and
                    // both are filled with 1 when they are created.
                    try
                    {

                        strsql = "ALTER TABLE CATEGORIES ADD  (ISCONMISSPUNCHINPRAB NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "Update Categories set  IsConMissPunchInPrAb =1";
                        eTime_ExecuteNonQuery(strsql);


                        strsql = "ALTER TABLE CATEGORIES ADD  (ISCHECKMISSPUNCHFORALL NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "Update Categories set  IsCheckMissPunchForAll =1";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        strsql = "ALTER TABLE MASTERSETTINGS ADD  (CCMAILID VARCHAR2(50),ISINCLUDEMANAGERINCC NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "ALTER TABLE MASTERSETTINGS ADD  (ISGENERATECOMPANYWISE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        strsql = "ALTER TABLE SHIFTS ADD  (BREAKPUNCHBEGINBEFORE NUMBER(10,0),BREAKPUNCHENDAFTER NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        strsql = "ALTER TABLE MASTERSETTINGS ADD  (LEAVECREDITDAY NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }


                    try
                    {

                        strsql = "ALTER TABLE EMPLOYEES ADD  (LASTUPDATEDON DATE)";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    try
                    {
                        strsql = "ALTER TABLE EMPLOYEESAUDIT ADD  (LASTUPDATEDON DATE)";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }

                    // Adds LASTLEAVERUNON as DATE and writes the quoted literal into it. How
                    // Oracle reads that literal depends on the session's date format setting,
                    // because no TO_DATE call is used.
                    try
                    {
                        strsql = "ALTER TABLE MASTERSETTINGS ADD (LASTLEAVERUNON DATE)";
                        eTime_ExecuteNonQuery(strsql);
                        strsql = "update MasterSettings set LastLeaveRunOn='1900-01-01'";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    { }
                    // Drops PROLL_MONTH in its own try, so the CREATE below runs whether or not
                    // the table existed. Existing payroll month rows are discarded.
                    try
                    {
                        strsql = "DROP TABLE PROLL_MONTH";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {

                    }

                    try
                    {
                        // Oracle's PROLL_MONTH has no identity column. Its ids come from the
                        // trigger created next. SALARYCALENDAYDAYS is NUMBER(10,0), so it holds
                        // whole numbers only, unlike the decimal column in SQL Server.
                        strsql = "CREATE TABLE PROLL_MONTH(PAYROLLMONTHID NUMBER(10,0),PAYROLLMONTH DATE,PAYROLLBEGINDATE DATE,PAYROLLENDDATE DATE,SALARYCALENDAYDAYS NUMBER(10,0), ISATTENDANCELOCKED NUMBER(10,0)  NULL, LASTPAYROLLPROCESSON DATE NULL)";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }
                    // The trigger is in its own try and uses CREATE OR REPLACE, so it is installed
                    // or refreshed even when the table CREATE above failed because the table
                    // already existed.
                    try
                    {
                        // Before each insert that leaves PAYROLLMONTHID null, the trigger assigns
                        // the largest existing id plus one. NVL turns the MAX of an empty table
                        // into 0, so the first row gets 1. If the highest stored id is 5, the next
                        // row gets 6. An insert that supplies its own id skips the trigger because
                        // of the WHEN clause.
                        strsql = "CREATE OR REPLACE TRIGGER  \"TGR_PROLL_MONTH\"  BEFORE insert on \"PROLL_MONTH\" for each row  WHEN (new.PAYROLLMONTHID IS NULL) begin SELECT (SELECT NVL(MAX(PAYROLLMONTHID),0)+1  FROM PROLL_MONTH) INTO :new.PAYROLLMONTHID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }
                    // Creates OVEEMPLEAVESBALANCE and then its id trigger in the same try. When
                    // the table already exists, the CREATE throws and the trigger is neither
                    // created nor replaced by this block. LEAVEBALANCE is NUMBER(10,0), so it
                    // holds whole numbers only.
                    try
                    {

                        strsql = "CREATE TABLE OVEEMPLEAVESBALANCE(OVEEMPLEAVESBALANCEID NUMBER(10,0),CREDITEDCYCLE DATE,EMPLOYEEID NUMBER(10,0),LEAVETYPEID NUMBER(10,0),LEAVEBALANCE NUMBER(10,0),REMARKS VARCHAR2(300))";
                        eTime_ExecuteNonQuery(strsql);
                        // Same MAX+1 scheme as the payroll month trigger. An empty table yields id
                        // 1, and a table whose highest id is 3 gives the new row 4, whenever the
                        // insert leaves the id null.
                        strsql = "CREATE OR REPLACE TRIGGER  \"TGR_OVEEMPLEAVESBALANCE\"  BEFORE insert on \"OVEEMPLEAVESBALANCE\" for each row  WHEN (new.OVEEMPLEAVESBALANCEID IS NULL) begin SELECT (SELECT NVL(MAX(OVEEMPLEAVESBALANCEID),0)+1  FROM OVEEMPLEAVESBALANCE) INTO :new.OVEEMPLEAVESBALANCEID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {

                    }

                    // Adds CTAKEUNLIMITEDLE to EMPLOYEES, then to EMPLOYEESAUDIT, then adds the CC
                    // mail pair. A failure at any step skips the ones after it. The CC pair was
                    // already tried earlier in this branch, so it usually exists by this point,
                    // and since it is last that failure skips nothing.
                    try
                    {
                        strsql = "ALTER TABLE EMPLOYEES ADD  (CTAKEUNLIMITEDLE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "ALTER TABLE EMPLOYEESAUDIT ADD  (CTAKEUNLIMITEDLE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);


                        strsql = "ALTER TABLE MASTERSETTINGS ADD  (CCMAILID VARCHAR2(50),ISINCLUDEMANAGERINCC NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);


                    }
                    catch (Exception)
                    {

                    }
                    try
                    {
                        strsql = "ALTER TABLE CATEGORIES ADD (ISSETMISSEDPUNCHSTATUS NUMBER(10,0) NULL,ISSETMESTATUS NUMBER(10,0) NULL)";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update Categories set IsSetMissedPunchStatus=0,IsSetMEStatus=0";
                        eTime_ExecuteNonQuery(strsql);
                    }

                    catch (Exception)
                    {

                    }


                    // Adds ADMINID to DEVICES and sets it to 16 for every existing device, only on
                    // the run that creates the column.
                    try
                    {
                        strsql = "ALTER TABLE DEVICES ADD  (ADMINID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);


                        strsql = "Update Devices set  AdminId =16";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {

                    }


                    // The five provision flags are added and zeroed together, matching the other
                    // branches.
                    try
                    {
                        strsql = "ALTER TABLE MASTERSETTINGS Add (SMSPROVISION NUMBER(10,0),RESTRICTEDHOLIDAYPROVISION NUMBER(10,0),COMPOFFPROVISION NUMBER(10,0),MULTISHIFT NUMBER(10,0),SHIFTROSTER NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    {
                    }

                    // The fifteen report flags are added in one ALTER and zeroed in one UPDATE,
                    // only when the ALTER succeeds.
                    try
                    {
                        strsql = "ALTER TABLE MASTERSETTINGS ADD (WEEKLYATTENDANCE NUMBER(10,0),YEARLYSUMMARYREPORT NUMBER(10,0),LEAVEENTRYREPORT NUMBER(10,0),RESTRICTEDHOLIDAYREPORT NUMBER(10,0),COMPOFFENTRYREPORT NUMBER(10,0),WEEKLYOFFHOLIDAYPRESENTREPORT NUMBER(10,0),OUTDOORENTRYREPORT NUMBER(10,0),LEAVESUMMARYREPORT NUMBER(10,0),GENERATEMEMO NUMBER(10,0),RANDOMCHECKREPORT NUMBER(10,0),FLATFILEFORMAT NUMBER(10,0),ABNORMALITYREPORT NUMBER(10,0),EMPLOYEEDETAILSREPORT NUMBER(10,0),CUSTOMIZEREPORT NUMBER(10,0),EXPORTTOEXCEL NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strsql);

                        strsql = "update MasterSettings set WeeklyAttendance=0,YearlySummaryReport=0,LeaveEntryReport=0,RestrictedHolidayReport=0,CompOffEntryReport=0,WeeklyOffHolidayPresentReport=0,OutDoorEntryReport=0,LeaveSummaryReport=0,GenerateMemo=0,RandomCheckReport=0,FlatFileFormat=0,AbnormalityReport=0,EmployeeDetailsReport=0,CustomizeReport=0,ExportToExcel=0";
                        eTime_ExecuteNonQuery(strsql);

                    }
                    catch (Exception)
                    {
                    }
                    // Resets both category flags to 1 on every call that reaches this point, as
                    // the other branches do.
                    try
                    {
                        strsql = "update Categories set IsMarkWOPHOP=1,IsMarkWOAHOAforLDur=1";
                        eTime_ExecuteNonQuery(strsql);
                    }
                    catch (Exception)
                    {
                    }

                }


                // Runs after the schema branch without a try, so an exception here goes to the
                // caller. It is reached even when DatabaseType matched none of the three branches
                // and no schema step ran. It also runs when steps failed silently. Once it has
                // run, the stored version matches none of the strings tested at the top, so the
                // steps above are not repeated by a later call.
                strsql = "Update MasterSettings set Version='Pelvalio Smart Office Suite 8.1'";
                eTime_ExecuteNonQuery(strsql);
                // Sets the Version property on the caller's MasterDetail object so it shows the
                // new version without reading the database again. This happens only after the
                // stored value was updated on the line before.
                objMasterDetail.Version = "Pelvalio Smart Office Suite 8.1";
            }

            // The result is an empty string whether or not the version matched, so callers cannot
            // tell from it whether the upgrade ran.
            return "";
        }

    }



}
