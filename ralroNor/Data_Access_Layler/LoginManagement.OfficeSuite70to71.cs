/*
 * Upgrades the database schema from 7.0 to 7.1. It reads the stored version and, only when that
 * equals the 7.0 text, runs ALTER TABLE, CREATE TABLE, trigger and UPDATE statements written for
 * the configured database type. Each group of statements has its own try with an empty catch, so a
 * group that fails, for example because its column already exists, is dropped and the next group
 * still runs. Inside a group, the first failure skips the statements after it, which is why every
 * column is added before it is given a default. Afterwards the stored version and the caller's
 * MasterDetail object both become the 7.1 text, whatever the groups did.
 */
using System;
using System.Linq;

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : eTimeMate.DatabaseGlobal
    {
        #region OfficueSuite70to71
        /// <summary>
        /// Takes the master detail object by ref so that the caller's object carries the new
        /// version once the upgrade has run. The method returns an empty string on every path, so
        /// the Version field, not the return value, shows whether the upgrade ran.
        /// </summary>
        private string OfficueSuite70to71(ref ClassObj.MasterDetail objMasterDetail)
        {
            // strCmd is reused for every statement in the method. Each step assigns it just before
            // the call that runs it, so a value left over from an earlier step never reaches the
            // database.
            string strCmd = string.Empty;
            string version = "";
            strCmd = "Select Version from MasterSettings";
            // Reads the stored version through the shared scalar helper and turns it into a
            // string. Any value other than the 7.0 text skips the whole upgrade. That includes the
            // 7.1 text written at the end, so a second call after a finished upgrade changes
            // nothing.
            version = eTime_ExecuteScalar(strCmd).ToString();
            // String.Equals on two strings is ordinal and case-sensitive. A stored version with
            // other casing or extra spaces does not match, and no upgrade step runs.
            if (version.Equals("Pelvalio Smart Office Suite 7.0"))
            {
                // The three branches choose the SQL dialect for each engine. The first two compare
                // the type name exactly; the Oracle branch lower-cases it first, so any casing of
                // that name matches. A type that matches none of them still reaches the version
                // stamp below, with no schema change.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {

                    // This is the Access dialect: columns are Text(n) or Number, and new keys use
                    // AUTOINCREMENT. The ALTER comes before the UPDATE in the same try. When the
                    // column already exists the ALTER throws, the UPDATE is skipped, and formulas
                    // already stored are left untouched.
                    try
                    {
                        strCmd = "ALTER TABLE Categories Add TotalDurationFormula Text(100)";
                        eTime_ExecuteNonQuery(strCmd);
                        // Every category that exists at this point gets the same formula text.
                        // Rows inserted later get whatever the rest of the program writes, because
                        // the column is added without a default.
                        strCmd = "Update Categories set TotalDurationFormula='WorkDuration+OT'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }


                    try
                    {

                        // The same add-then-fill pattern applies here. On the first successful
                        // ALTER every MasterSettings row gets 0. If the column was already there,
                        // the ALTER fails and the values already stored are kept.
                        strCmd = "ALTER TABLE MasterSettings Add  IsDeluserMaAsDeorResi int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update MasterSettings set  IsDeluserMaAsDeorResi=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex)
                    { }

                    try
                    {

                        // One statement adds both columns, so they succeed or fail together. If
                        // either one already exists, neither is added here and the UPDATE that
                        // sets 1 and 0 is skipped. The null-only updates near the end of this
                        // branch fill any rows left empty.
                        strCmd = "ALTER TABLE MasterSettings Add  IsNewUserInDefault int,IsAddUserInDevice int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update MasterSettings set  IsNewUserInDefault=1,IsAddUserInDevice=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }


                    try
                    {


                        // strFieldName holds a monthly table name built from the unpadded month
                        // number and the four-digit year. For example, month 3 gives DeviceLogs_3_
                        // followed by the year. Only digits come from DateTime, so the SQL built
                        // from it holds just the fixed text and those numbers.
                        string strFieldName = "DeviceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        // In this block the current month's table gets only the two location
                        // columns. The blank fill and the four logging columns further down go
                        // only to the previous month's table.
                        strCmd = "ALTER TABLE " + strFieldName + " Add Lattitude text(50),Longitude text(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        // AddMonths(-1) supplies both the month and the year, so in month 1 this
                        // gives month 12 of the previous year rather than a month 0. If the
                        // current month's table is missing or already has these columns, the ALTER
                        // above throws and this previous-month work is skipped as well.
                        strFieldName = "DeviceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add Lattitude text(50),Longitude text(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        // This runs only after both location ALTERs have succeeded. It blanks the
                        // two new columns in the previous month's existing rows so that they hold
                        // empty strings instead of NULL.
                        strCmd = "Update " + strFieldName + " set Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(strCmd);
                        // The four logging columns are added in one statement, so they are added
                        // together or not at all. The UPDATE after it marks every existing
                        // previous-month row as 'Biometric' and sets empty strings in the other
                        // new columns.
                        strCmd = "ALTER TABLE " + strFieldName + " Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strFieldName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation='',Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex)
                    { }

                    try
                    {
                        // Here the month comes from AddMonths(-1) but the year comes from the
                        // current date. Outside month 1 this names the same previous-month table
                        // as the block above. Once that block has added the location columns, this
                        // ALTER throws and the block ends. In month 1 it names month 12 of the
                        // current year instead.
                        string strFieldName = "DeviceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add Lattitude varchar(50),Longitude varchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strFieldName + " set Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE " + strFieldName + " Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strFieldName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation='',Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex)
                    { }

                    // Adds the two daily LOP float columns to the current and previous month
                    // attendance tables, with no fill, so existing rows hold NULL. The two ALTERs
                    // share one try: if the current month's table already has the columns, the
                    // previous month's table is not altered here.
                    try
                    {
                        string strFieldName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(strCmd);
                        strFieldName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    // This block runs the same statements, on the same table name, as the block
                    // that follows the previous-month work. Once either copy has added the
                    // location columns, the other fails at its first ALTER and changes nothing.
                    try
                    {
                        string strFieldName = "DeviceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add Lattitude varchar(50),Longitude varchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strFieldName + " set Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE " + strFieldName + " Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strFieldName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation='',Lattitude='',Longitude=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex)
                    { }
                    // The device update comes first in this try, so a failure of the Employees
                    // ALTER after it cannot skip it. Each run of this block sets DeviceType to
                    // 'Attendance' for every device whose id is 5 or below, whatever its type was.
                    try
                    {

                        strCmd = "update Devices set DeviceType='Attendance' where DeviceId<=5";
                        eTime_ExecuteNonQuery(strCmd);
                        // ShiftPatternAssignedOn is added with no fill, so existing employees read
                        // NULL until the program assigns a pattern date.
                        strCmd = "ALTER TABLE Employees Add ShiftPatternAssignedOn DateTime";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {

                        // On first creation, every MasterSettings row gets 'ShiftBeginTime' in
                        // CalcAutoShiftAsPer. When the column already exists, the ALTER fails and
                        // the UPDATE is skipped.
                        strCmd = "ALTER TABLE MasterSettings Add CalcAutoShiftAsPer Text(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update MasterSettings set CalcAutoShiftAsPer='ShiftBeginTime'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex)
                    { }
                    try
                    {
                        // ReturnValue is a text column, so existing device command rows get the
                        // string '0', not a number. Code comparing it must compare text.
                        strCmd = "ALTER TABLE DeviceCommands Add ReturnValue Text(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update DeviceCommands set ReturnValue='0'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex)
                    { }
                    try
                    {
                        // This long chain runs in one try. Each ALTER is followed by its fill, and
                        // the first statement that fails ends the chain. The
                        // IsMarkAndroidWebAttendance pairs are repeated in their own blocks
                        // further down, so those columns are still added when something earlier in
                        // this chain fails.
                        strCmd = "ALTER TABLE EmployeesAudit Add AndroidDeviceIMEINo Text(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        // The audit table and Employees get a single space, not an empty string,
                        // as the starting value of AndroidDeviceIMEINo.
                        strCmd = "Update EmployeesAudit set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE Employees Add AndroidDeviceIMEINo Text(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Employees set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(strCmd);
                        // The four logging columns go to the unsuffixed DeviceLogs table in one
                        // statement. If any of them already exists the whole statement fails, and
                        // the one-column blocks after this chain add whichever are still missing.
                        strCmd = "ALTER TABLE DeviceLogs Add AttenndanceMarkingType Text(50),AttMarkAndroidIMEINo Text(50),ManagerRemarks Text(50),LogRecordLocation Text(100)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update DeviceLogs set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation=''";
                        eTime_ExecuteNonQuery(strCmd);
                        // The audit table is altered before Employees. If the audit ALTER fails,
                        // the Employees column is not added in this chain and is left to its own
                        // block further down.
                        strCmd = "ALTER TABLE EmployeesAudit Add IsMarkAndroidWebAttendance Number";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE Employees Add IsMarkAndroidWebAttendance Number";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Employees set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strCmd);
                        // These four statements change the types of existing columns rather than
                        // adding columns. Because they are last in the chain, they run only when
                        // every ALTER and UPDATE above them in this try succeeded.
                        strCmd = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN ReportPunchRecords Text(2000)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN PunchDevicesName Text(2000)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN PunchDirections Text(2000)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN PunchRecords Text(2000)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    // Each of these four blocks adds and blanks a single column, so one existing
                    // column does not stop the others. Where the combined DeviceLogs statement
                    // above already added them, all four ALTERs fail and the stored values stay as
                    // they are.
                    try
                    {
                        string strFieldName = "DeviceLogs";
                        strCmd = "ALTER TABLE " + strFieldName + " Add AttenndanceMarkingType Text(100)";
                        eTime_ExecuteNonQuery(strCmd);
                        // This step sets AttenndanceMarkingType to an empty string, while the
                        // combined step above writes 'Biometric'. Which value existing rows end up
                        // with depends on which step added the column first.
                        strCmd = "Update " + strFieldName + " set AttenndanceMarkingType=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        string strFieldName = "DeviceLogs";
                        strCmd = "ALTER TABLE " + strFieldName + " Add AttMarkAndroidIMEINo Text(100)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strFieldName + " set AttMarkAndroidIMEINo=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        string strFieldName = "DeviceLogs";
                        strCmd = "ALTER TABLE " + strFieldName + " Add ManagerRemarks Text(100)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strFieldName + " set ManagerRemarks=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        string strFieldName = "DeviceLogs";
                        strCmd = "ALTER TABLE " + strFieldName + " Add LogRecordLocation Text(100)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strFieldName + " set LogRecordLocation=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    // Walks nine months, one per pass, from five months back to three months
                    // ahead. The upper bound re-reads DateTime.Now on every pass, and the clock
                    // only moves forward, so the pass at plus three months is still included. Each
                    // pass adds the four logging columns to that month's DeviceLogs table.
                    for (var dt = DateTime.Now.AddMonths(-5); dt <= DateTime.Now.AddMonths(3); dt = dt.AddMonths(1))
                    {
                        // Each column has its own try. A month whose table does not exist makes
                        // all four of its steps fail, and the loop goes on to the next month. A
                        // table that already has some columns still gets the missing ones.
                        try
                        {
                            // dt keeps the day of the month from its start, clamped when a month
                            // is shorter. Only Month and Year go into the name, so the day never
                            // changes which table is altered.
                            string strFieldName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strCmd = "ALTER TABLE " + strFieldName + " Add AttenndanceMarkingType Text(100)";
                            eTime_ExecuteNonQuery(strCmd);
                            strCmd = "Update " + strFieldName + " set AttenndanceMarkingType=''";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            string strFieldName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();

                            // The pattern is the same as the column above: add, then set an empty
                            // string. On a month table that already has the column, the ALTER
                            // throws and existing values are not blanked.
                            strCmd = "ALTER TABLE " + strFieldName + " Add AttMarkAndroidIMEINo Text(100)";
                            eTime_ExecuteNonQuery(strCmd);
                            strCmd = "Update " + strFieldName + " set AttMarkAndroidIMEINo=''";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            string strFieldName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strCmd = "ALTER TABLE " + strFieldName + " Add ManagerRemarks Text(100)";
                            eTime_ExecuteNonQuery(strCmd);
                            strCmd = "Update " + strFieldName + " set ManagerRemarks=''";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            string strFieldName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();

                            strCmd = "ALTER TABLE " + strFieldName + " Add LogRecordLocation Text(100)";
                            eTime_ExecuteNonQuery(strCmd);
                            strCmd = "Update " + strFieldName + " set LogRecordLocation=''";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                        catch (Exception ex) { }
                    }

                    try
                    {
                        // The six payroll-related columns are added to each table in one
                        // statement. One existing column makes the Employees statement fail, and
                        // the EmployeesAudit statement after it is then skipped as well.
                        strCmd = "ALTER TABLE Employees Add BankAccountNumber Text(50),ModeOfPayment Text(50),ESINo Text(50),ESIDispensary Text(50),PFNo Text(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE EmployeesAudit Add BankAccountNumber Text(50),ModeOfPayment Text(50),ESINo Text(50),ESIDispensary Text(50),PFNo Text(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // The six Shifts columns are added together with no fill. Existing shifts
                        // read NULL in them until the program writes values.
                        strCmd = "ALTER TABLE Shifts Add ShiftScheduleType Text(50),HalfDayStartFrom Text(50),HalfDayGraceTime int,IsMarkHalfDayTime int,HalfDayDays Text(50),MarkHalfDayTime Text(50)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // In this branch EmployeesAudit gets the same columns except
                        // IsContractEmployeeAtt, which only Employees receives. The audit ALTER
                        // runs only if the Employees ALTER succeeded.
                        strCmd = "ALTER TABLE Employees Add Nationality Text(50),DutiesAndResponsibilities Text(50),PassportNumber Text(50),DurationOfEmpFromDate DateTime,DurationOfEmpToDate DateTime,IsContractEmployeeAtt int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE EmployeesAudit Add Nationality Text(50),DutiesAndResponsibilities Text(50),PassportNumber Text(50),DurationOfEmpFromDate DateTime,DurationOfEmpToDate DateTime";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Both tables get the two expiry date columns with no fill, so existing
                        // rows hold NULL until dates are entered.
                        strCmd = "ALTER TABLE Employees Add PassportExpireOn Datetime,FRINExpireOn Datetime";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE EmployeesAudit Add PassportExpireOn Datetime,FRINExpireOn Datetime";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Only the base AttendanceLogs table has its CompOff type changed. The
                        // monthly AttendanceLogs tables are not touched by this step.
                        strCmd = "alter table AttendanceLogs alter column CompOff float";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Employees and EmployeesAudit get LeaveCreditFromDate in separate blocks,
                        // so a failure on one table does not keep the column off the other.
                        strCmd = "ALTER TABLE Employees Add LeaveCreditFromDate DateTime";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE EmployeesAudit Add LeaveCreditFromDate DateTime";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // This settings column and the ones in the next few blocks are added
                        // without a fill. Existing rows read NULL in them, and code that reads
                        // them has to handle NULL.
                        strCmd = "ALTER TABLE MasterSettings Add AppPhysicalPath Text(200)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        strCmd = "ALTER TABLE MasterSettings Add IsCheckAttRecalculation Number";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // Both columns go in one statement, so both are added or neither is.
                        strCmd = "ALTER TABLE MasterSettings Add IsResignEmpNotPFor Number,NotPresentDays Number";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // IsRoundOTtoNearestHour is left NULL on existing categories, since no
                        // UPDATE follows the ALTER.
                        strCmd = "ALTER TABLE Categories Add IsRoundOTtoNearestHour Number";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // When the column is first added, IsProrated starts at 0 for every
                        // existing leave type.
                        strCmd = "ALTER TABLE LeaveTypes Add IsProrated Number";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update LeaveTypes set IsProrated =0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // The base AttendanceLogs table is altered first. If it already has
                        // TotalDuration, the ALTER throws and neither the current nor the previous
                        // month's table is altered in this block.
                        string strFieldName = "AttendanceLogs";
                        strCmd = "ALTER TABLE " + strFieldName + " Add TotalDuration Number";
                        eTime_ExecuteNonQuery(strCmd);
                        strFieldName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add TotalDuration Number";
                        eTime_ExecuteNonQuery(strCmd);
                        // The previous month's table name takes both month and year from
                        // AddMonths(-1), so in month 1 it names month 12 of the prior year.
                        strFieldName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add TotalDuration Number";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // When the column is first added, IsMetro starts at 0 for every existing
                        // company.
                        strCmd = "ALTER TABLE Companies Add IsMetro Number";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Companies set IsMetro =0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // MaxTakePerMonth is a double here. The SQL Server branch uses
                        // Decimal(10,2) and Oracle uses NUMBER(10,2). No default is written in any
                        // branch.
                        strCmd = "ALTER TABLE LeaveTypes Add MaxTakePerMonth double";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // The two columns go in one statement and get no fill, so existing
                        // settings rows read NULL for both.
                        strCmd = "ALTER TABLE MasterSettings Add IsAutoGenerateEmpCode Number,EmpCodePrefix Text(50)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Prefix and Length are both text columns. Length holds text, not a
                        // number, in all three branches.
                        strCmd = "ALTER TABLE MasterSettings Add Prefix Text(50),Length Text(50)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    // Adds the same audit column as the long chain above. When that chain already
                    // added it, this ALTER fails and the 0 fill is skipped. When the chain stopped
                    // before reaching it, this block adds the column and sets it to 0.
                    try
                    {
                        strCmd = "ALTER TABLE EmployeesAudit Add IsMarkAndroidWebAttendance Number";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    // Does the same for Employees, independently of the audit table block before
                    // it.
                    try
                    {
                        strCmd = "ALTER TABLE Employees Add IsMarkAndroidWebAttendance Number";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Employees set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The five provision flags are added as nullable integers and then set to
                        // 0 in every settings row. If any of them already exists, the ALTER fails
                        // first and the current flag values are kept.
                        strCmd = "Alter table MasterSettings Add SMSprovision int null,RestrictedHolidayprovision int null,CompOffprovision int null,MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // AUTOINCREMENT makes the first column the generated primary key. CREATE
                        // fails on an existing table, so this step succeeds at most once per
                        // database.
                        strCmd = "Create table EmployeeLeaveManualEntry(EmployeeLeaveManualEntryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, LeaveTypeId Number not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited Double not null)";
                        eTime_ExecuteNonQuery(strCmd);

                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Both TemplateText and TemplateName are NOT NULL, so inserts must supply
                        // both.
                        strCmd = "Create table DocumentTemplate(DocumentTemplateId   AUTOINCREMENT Not Null Primary key, TemplateText ntext not null, TemplateName Text(50) not null)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // IsRecalRequired is NOT NULL with no default, so every insert into
                        // EmployeeAttendanceEntry must give it a value.
                        strCmd = "Create table EmployeeAttendanceEntry(EmployeeAttendanceEntryId   AUTOINCREMENT Not Null Primary key, EmployeeId Number not null, AttendanceDate DateTime not null,IsRecalRequired Number Not Null)";
                        eTime_ExecuteNonQuery(strCmd);

                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Creates the daily LOP settings table with four late bands and four early
                        // bands. Each band has a Min, a Max and a DeductionPer column, and there
                        // is a SalaryHeadIds list column. Every column is NOT NULL.
                        strCmd = "Create table PRoll_DailyLOPSettings(DailyLOPSettingsId   AUTOINCREMENT Not Null Primary key, IsDailyLateEarlySettings Number not null, LateDuration1Min Number not null, LateDuration1Max float not null, LateDuration1DeductionPer float not null, LateDuration2Min Number not null, LateDuration2Max float not null, LateDuration2DeductionPer float not null, LateDuration3Min Number not null, LateDuration3Max float not null, LateDuration3DeductionPer float not null,  LateDuration4Min Number not null, LateDuration4Max float not null, LateDuration4DeductionPer float not null, EarlyDuration1Min Number not null, EarlyDuration1Max float not null, EarlyDuration1DeductionPer float not null, EarlyDuration2Min Number not null, EarlyDuration2Max float not null, EarlyDuration2DeductionPer float not null, EarlyDuration3Min Number not null, EarlyDuration3Max float not null, EarlyDuration3DeductionPer float not null, EarlyDuration4Min Number not null, EarlyDuration4Max float not null, EarlyDuration4DeductionPer float not null,SalaryHeadIds nvarchar(500) not null)";
                        eTime_ExecuteNonQuery(strCmd);
                        // The seed row is inserted only when the CREATE above succeeded, so the
                        // new table starts with exactly one row. Both the late and the early bands
                        // read 0 to 10, 30 to 120, 150 to 200 and 250 to 350. Every DeductionPer
                        // is 0.00, IsDailyLateEarlySettings is 0, and SalaryHeadIds is empty.
                        strCmd = "INSERT INTO PRoll_DailyLOPSettings(IsDailyLateEarlySettings, LateDuration1Min, LateDuration1Max, LateDuration1DeductionPer, LateDuration2Min, LateDuration2Max, LateDuration2DeductionPer, LateDuration3Min, LateDuration3Max, LateDuration3DeductionPer, LateDuration4Min, LateDuration4Max, LateDuration4DeductionPer, EarlyDuration1Min, EarlyDuration1Max, EarlyDuration1DeductionPer, EarlyDuration2Min, EarlyDuration2Max, EarlyDuration2DeductionPer, EarlyDuration3Min, EarlyDuration3Max, EarlyDuration3DeductionPer, EarlyDuration4Min, EarlyDuration4Max, EarlyDuration4DeductionPer,SalaryHeadIds) values(0, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00,'')";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Only the key is NOT NULL in PreserveEmployeeAttendance. AttendanceDate,
                        // EmployeeId and Remarks may be left empty.
                        strCmd = "CREATE TABLE PreserveEmployeeAttendance(PreserveEmployeeAttendanceId AUTOINCREMENT Not Null Primary key,AttendanceDate DateTime,EmployeeId Number,Remarks Text(100))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // When the column is first added, existing employees get 0 in
                        // EmployeeAddedFromService.
                        strCmd = "ALTER TABLE Employees Add EmployeeAddedFromService int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Employees set EmployeeAddedFromService=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // CategoryId is added after the seed row exists, so that seed row keeps
                        // CategoryId NULL.
                        strCmd = "ALTER TABLE PRoll_DailyLOPSettings Add CategoryId int";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The two category flags are added together and both start at 0 for
                        // existing categories. If either already exists, neither is added and
                        // nothing is reset.
                        strCmd = "ALTER TABLE Categories Add IsCalLateEarlyForAbsent int,IsMarkWOPHOP int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Categories set IsCalLateEarlyForAbsent=0,IsMarkWOPHOP=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // When the column is first added, every existing category gets the text
                        // 'Within Shift Worked Duration' as its work duration formula.
                        strCmd = "ALTER TABLE Categories Add WorkDurationFormula Text(200)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Categories set WorkDurationFormula ='Within Shift Worked Duration'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {

                        // These updates fill only settings that are NULL, so values already chosen
                        // are never overwritten. They assume the three columns exist; if the first
                        // UPDATE fails, the other two are skipped.
                        strCmd = "update MasterSettings set DefaultGroupByReports='Department Wise' where DefaultGroupByReports is null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set AttendanceLockOn=1 where AttendanceLockOn is null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set QuarterDayLeaveDuration=1000 where QuarterDayLeaveDuration is null";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Covers settings rows that the earlier add-then-fill steps left NULL,
                        // such as when a column existed before this upgrade and its fill was
                        // skipped. Values that are already set stay as they are.
                        strCmd = "update MasterSettings set IsDeluserMaAsDeorResi='0' where IsDeluserMaAsDeorResi is null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set IsNewUserInDefault='1' where IsNewUserInDefault is null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set IsAddUserInDevice='0' where IsAddUserInDevice is null";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {

                        // Creates the connection-settings table and gives it one row. If the table
                        // already exists, the CREATE throws and the INSERT is skipped, so this
                        // path never adds a second row.
                        strCmd = "CREATE TABLE FetchControllerLogs (DatabaseType  Text,Authentication Text,DatabaseServer Text,DatabaseName Text,UserName Text,DatabasePassword Text,PortNumber Text)";

                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "insert into FetchControllerLogs(DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,PortNumber) values('SQL Server','Windows Autentication','LocalHost','SmartOffice','','SmartOffice','1521')";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception e)
                    { }
                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {

                    // This is the SQL Server dialect: varchar and int columns, identity(1,1) keys,
                    // and some names prefixed with dbo. The steps are in a different order than in
                    // the Access branch, but each group still adds a column before filling it.
                    try
                    {

                        strCmd = "ALTER TABLE MasterSettings Add  IsDeluserMaAsDeorResi int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update MasterSettings set  IsDeluserMaAsDeorResi=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {

                        strCmd = "ALTER TABLE MasterSettings Add  IsNewUserInDefault int,IsAddUserInDevice int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update MasterSettings set  IsNewUserInDefault=1,IsAddUserInDevice=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // Only the two location columns are added here, to the current and
                        // previous month tables, with no blank fill. The previous month's year
                        // comes from AddMonths, so month 1 maps to month 12 of the prior year.
                        string strFieldName = "DeviceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add Lattitude varchar(50),Longitude varchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strFieldName = "DeviceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add Lattitude varchar(50),Longitude varchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The base AttendanceLogs table is altered first. When it already has the
                        // two LOP columns, both monthly tables are skipped in this block.
                        string strFieldName = "AttendanceLogs";
                        strCmd = "ALTER TABLE " + strFieldName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(strCmd);
                        strFieldName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(strCmd);
                        strFieldName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add DailyLateLOP float,DailyEarlyLOP float";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // A later block in this branch repeats this ReturnValue step. Whichever
                        // runs second finds the column present and changes nothing.
                        strCmd = "ALTER TABLE DeviceCommands Add ReturnValue varchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update DeviceCommands set ReturnValue='0'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The dbo-qualified current-month table gets all four logging columns in
                        // one statement, filled with 'Biometric' and empty strings. The month loop
                        // further down adds the same columns one at a time to nine monthly tables.
                        string strTabName = "dbo.DeviceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strCmd = "ALTER TABLE " + strTabName + " Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(500)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strTabName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation=''";
                        eTime_ExecuteNonQuery(strCmd);

                    }
                    catch (Exception ex) { }

                    try
                    {
                        strCmd = "ALTER TABLE MasterSettings Add CalcAutoShiftAsPer varchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update MasterSettings set CalcAutoShiftAsPer='ShiftBeginTime'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }


                    try
                    {
                        // As in the Access branch, the device update comes before the ALTER so
                        // that an existing ShiftPatternAssignedOn column cannot keep devices with
                        // id 5 or below from being set to 'Attendance'.
                        strCmd = "update Devices set DeviceType='Attendance' where DeviceId<=5";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE Employees Add ShiftPatternAssignedOn DateTime";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Another chain in a single try. The audit table and Employees get
                        // AndroidDeviceIMEINo as a single space, and DeviceLogs gets its four
                        // logging columns. The first statement that fails ends the chain.
                        strCmd = "ALTER TABLE dbo.EmployeesAudit Add AndroidDeviceIMEINo varchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update dbo.EmployeesAudit set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE dbo.Employees Add AndroidDeviceIMEINo varchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update dbo.Employees set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE dbo.DeviceLogs Add AttenndanceMarkingType varchar(50),AttMarkAndroidIMEINo varchar(50),ManagerRemarks varchar(200),LogRecordLocation varchar(500)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update dbo.DeviceLogs set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation=''";
                        eTime_ExecuteNonQuery(strCmd);
                        // IsMarkAndroidWebAttendance is added again in its own blocks further
                        // down. Those blocks add it even when this chain has stopped before
                        // reaching this point.
                        strCmd = "ALTER TABLE EmployeesAudit Add IsMarkAndroidWebAttendance int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE Employees Add IsMarkAndroidWebAttendance int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Employees set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strCmd);
                        // Widens four MultiShiftAttendanceLogs columns to varchar(4000). This
                        // happens only when every statement above it in this try has succeeded.
                        strCmd = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN ReportPunchRecords varchar(4000)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN PunchDevicesName varchar(4000)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN PunchDirections varchar(4000)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE MultiShiftAttendanceLogs ALTER COLUMN PunchRecords varchar(4000)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // TotalDurationFormula is varchar(500) here, against Text(100) in Access.
                        // Existing categories get the same 'WorkDuration+OT' text.
                        strCmd = "ALTER TABLE Categories Add TotalDurationFormula varchar(500)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Categories set TotalDurationFormula='WorkDuration+OT'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    // The four one-column blocks on DeviceLogs add whichever logging columns the
                    // combined statement in the chain did not add. Each one writes an empty
                    // string, so rows added to by these blocks get '' rather than 'Biometric'.
                    try
                    {
                        string strTabName = "DeviceLogs";
                        strCmd = "ALTER TABLE " + strTabName + " Add AttenndanceMarkingType varchar(500)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strTabName + " set AttenndanceMarkingType=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {

                        string strTabName = "DeviceLogs";
                        strCmd = "ALTER TABLE " + strTabName + " Add AttMarkAndroidIMEINo varchar(500)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strTabName + " set AttMarkAndroidIMEINo=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        string strTabName = "DeviceLogs";
                        strCmd = "ALTER TABLE " + strTabName + " Add ManagerRemarks varchar(500)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strTabName + " set ManagerRemarks=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        string strTabName = "DeviceLogs";
                        strCmd = "ALTER TABLE " + strTabName + " Add LogRecordLocation varchar(500)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strTabName + " set LogRecordLocation=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    // The same nine-month walk as in the Access branch, from five months back
                    // through three ahead, with one try per column per month so that a missing or
                    // partly altered table does not stop the rest.
                    for (var dt = DateTime.Now.AddMonths(-5); dt <= DateTime.Now.AddMonths(3); dt = dt.AddMonths(1))
                    {
                        try
                        {
                            string strTabName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strCmd = "ALTER TABLE " + strTabName + " Add AttenndanceMarkingType varchar(500)";
                            eTime_ExecuteNonQuery(strCmd);
                            strCmd = "Update " + strTabName + " set AttenndanceMarkingType=''";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            string strTabName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();

                            strCmd = "ALTER TABLE " + strTabName + " Add AttMarkAndroidIMEINo varchar(500)";
                            eTime_ExecuteNonQuery(strCmd);
                            strCmd = "Update " + strTabName + " set AttMarkAndroidIMEINo=''";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            string strTabName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();

                            strCmd = "ALTER TABLE " + strTabName + " Add ManagerRemarks varchar(500)";
                            eTime_ExecuteNonQuery(strCmd);
                            strCmd = "Update " + strTabName + " set ManagerRemarks=''";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            string strTabName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strCmd = "ALTER TABLE " + strTabName + " Add LogRecordLocation varchar(500)";
                            eTime_ExecuteNonQuery(strCmd);
                            strCmd = "Update " + strTabName + " set LogRecordLocation=''";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                        catch (Exception ex) { }
                    }

                    try
                    {
                        // Designations and Locations are created in the same try as the employee
                        // ALTERs, after them. If either ALTER fails, for example because a payroll
                        // column already exists, neither table is created here. Both tables use
                        // identity(1,1) for their id column.
                        strCmd = "ALTER TABLE Employees Add BankAccountNumber varchar(50),ModeOfPayment varchar(50),ESINo varchar(50),ESIDispensary varchar(50),PFNo varchar(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE EmployeesAudit Add BankAccountNumber varchar(50),ModeOfPayment varchar(50),ESINo varchar(50),ESIDispensary varchar(50),PFNo varchar(50),SalaryStructureId int";
                        eTime_ExecuteNonQuery(strCmd);

                        strCmd = "CREATE TABLE dbo.Designations(DesignationId int  identity(1,1),DesignationsName varchar(50),DesignationCode varchar(50),NormalNoticePeriodRequired int,ProbationNoticePeriodRequired int)";
                        eTime_ExecuteNonQuery(strCmd);

                        strCmd = "CREATE TABLE dbo.Locations(LocationId int  identity(1,1),LocationName varchar(50),LocationCode varchar(50))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // Employees and EmployeesAudit get LeaveCreditFromDate in separate blocks,
                        // as in the Access branch.
                        strCmd = "ALTER TABLE Employees Add LeaveCreditFromDate DateTime";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE EmployeesAudit Add LeaveCreditFromDate DateTime";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // A later block repeats this statement. Once the first one has added the
                        // columns, the repeat fails and changes nothing.
                        strCmd = "ALTER TABLE MasterSettings Add IsAutoGenerateEmpCode int,EmpCodePrefix nvarchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE MasterSettings Add Prefix nvarchar(50),Length nvarchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // Both columns are added as nullable ints in one statement, with no fill.
                        strCmd = "ALTER TABLE MasterSettings Add IsResignEmpNotPFor int,NotPresentDays int";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }




                    try
                    {
                        // PreserveEmployeeAttendanceId is an identity column, so inserts leave it
                        // out and SQL Server numbers the rows from 1.
                        strCmd = "CREATE TABLE dbo.PreserveEmployeeAttendance(PreserveEmployeeAttendanceId int  identity(1,1),AttendanceDate DateTime,EmployeeId int,Remarks varchar(500))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The entry id is generated by identity(1,1). EmployeeId, AttendanceDate
                        // and IsRecalRequired are NOT NULL, so inserts must supply all three.
                        strCmd = "Create table dbo.EmployeeAttendanceEntry(EmployeeAttendanceEntryId int  identity(1,1), EmployeeId int not null, AttendanceDate DateTime not null,IsRecalRequired int Not Null)";
                        eTime_ExecuteNonQuery(strCmd);

                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "Create table dbo.DocumentTemplate(DocumentTemplateId  int  identity(1,1), TemplateText NText not null, TemplateName nvarchar(50) not null)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // As in Access, only the base AttendanceLogs table has its CompOff type
                        // changed to float.
                        strCmd = "alter table AttendanceLogs alter column CompOff float";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE Categories Add IsRoundOTtoNearestHour int";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {

                        string strFieldName = "AttendanceLogs";
                        // Four tables are altered in one try with the base table first, so any
                        // failure stops the tables that follow it. If AttendanceLogs already has
                        // TotalDuration, no monthly table is altered in this block.
                        strCmd = "ALTER TABLE " + strFieldName + " Add TotalDuration int";
                        eTime_ExecuteNonQuery(strCmd);
                        strFieldName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add TotalDuration int";
                        eTime_ExecuteNonQuery(strCmd);
                        // This subtracts 2 from the month number directly rather than using
                        // AddMonths, and keeps the current year. For month 5 it gives
                        // AttendanceLogs_3 followed by the current year.
                        strFieldName = "AttendanceLogs_" + (DateTime.Now.Month - 2).ToString() + "_" + DateTime.Now.Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add TotalDuration int";
                        eTime_ExecuteNonQuery(strCmd);
                        strFieldName = "AttendanceLogs_" + (DateTime.Now.Month).ToString() + "_" + DateTime.Now.Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName + " Add TotalDuration int";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // Unlike the Access branch, EmployeesAudit here also gets
                        // IsContractEmployeeAtt, so both tables receive the same six columns.
                        strCmd = "ALTER TABLE Employees Add Nationality varchar(50),DutiesAndResponsibilities varchar(50),PassportNumber varchar(50),DurationOfEmpFromDate DateTime,DurationOfEmpToDate DateTime,IsContractEmployeeAtt int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE EmployeesAudit Add Nationality varchar(50),DutiesAndResponsibilities varchar(50),PassportNumber varchar(50),DurationOfEmpFromDate DateTime,DurationOfEmpToDate DateTime,IsContractEmployeeAtt int";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE Employees Add PassportExpireOn Datetime,FRINExpireOn Datetime";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE EmployeesAudit Add PassportExpireOn Datetime,FRINExpireOn Datetime";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // Decimal(10,2) keeps up to 8 digits before the point and 2 after it. For
                        // example, 12.5 is stored as 12.50.
                        strCmd = "ALTER TABLE LeaveTypes Add MaxTakePerMonth Decimal(10,2)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE LeaveTypes Add IsProrated int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update LeaveTypes set IsProrated =0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE EmployeesAudit Add IsMarkAndroidWebAttendance int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE Employees Add IsMarkAndroidWebAttendance int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Employees set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE MasterSettings Add IsCheckAttRecalculation int";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // EmployeeLeaveManualEntryId is an identity column. Credited is a NOT NULL
                        // float, as are all the other data columns, so an insert must give every
                        // value except the id.
                        strCmd = "Create table dbo.EmployeeLeaveManualEntry(EmployeeLeaveManualEntryId int identity(1,1), EmployeeId int not null, LeaveTypeId int not null, CreditedDate DateTime not null, CreditedCycle DateTime not null, Credited float not null)";
                        eTime_ExecuteNonQuery(strCmd);

                    }
                    catch (Exception ex) { }


                    try
                    {
                        strCmd = "ALTER TABLE Shifts Add ShiftScheduleType varchar(50),HalfDayStartFrom varchar(50),HalfDayGraceTime int,IsMarkHalfDayTime int,HalfDayDays varchar(50),MarkHalfDayTime varchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // The same daily LOP table as in Access, with the key generated by
                        // identity(1,1) instead of AUTOINCREMENT.
                        strCmd = "Create table dbo.PRoll_DailyLOPSettings(DailyLOPSettingsId   int identity(1,1), IsDailyLateEarlySettings int not null, LateDuration1Min int not null, LateDuration1Max float not null, LateDuration1DeductionPer float not null, LateDuration2Min int not null, LateDuration2Max float not null, LateDuration2DeductionPer float not null, LateDuration3Min int not null, LateDuration3Max float not null, LateDuration3DeductionPer float not null,  LateDuration4Min int not null, LateDuration4Max float not null, LateDuration4DeductionPer float not null, EarlyDuration1Min int not null, EarlyDuration1Max float not null, EarlyDuration1DeductionPer float not null, EarlyDuration2Min int not null, EarlyDuration2Max float not null, EarlyDuration2DeductionPer float not null, EarlyDuration3Min int not null, EarlyDuration3Max float not null, EarlyDuration3DeductionPer float not null, EarlyDuration4Min int not null, EarlyDuration4Max float not null, EarlyDuration4DeductionPer float not null,SalaryHeadIds nvarchar(500) not null)";
                        eTime_ExecuteNonQuery(strCmd);
                        // The seed row is inserted only when the table was just created. The
                        // identity column gives it id 1, and its band values match the Access
                        // seed.
                        strCmd = "INSERT INTO PRoll_DailyLOPSettings(IsDailyLateEarlySettings, LateDuration1Min, LateDuration1Max, LateDuration1DeductionPer, LateDuration2Min, LateDuration2Max, LateDuration2DeductionPer, LateDuration3Min, LateDuration3Max, LateDuration3DeductionPer, LateDuration4Min, LateDuration4Max, LateDuration4DeductionPer, EarlyDuration1Min, EarlyDuration1Max, EarlyDuration1DeductionPer, EarlyDuration2Min, EarlyDuration2Max, EarlyDuration2DeductionPer, EarlyDuration3Min, EarlyDuration3Max, EarlyDuration3DeductionPer, EarlyDuration4Min, EarlyDuration4Max, EarlyDuration4DeductionPer,SalaryHeadIds) values(0, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00,'')";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE Companies Add IsMetro int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Companies set IsMetro =0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // CategoryId is added after the seed row exists, so that row keeps
                        // CategoryId NULL.
                        strCmd = "ALTER TABLE PRoll_DailyLOPSettings Add CategoryId int";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    // This repeats the ReturnValue step from earlier in this branch. Once that
                    // step has added the column, this ALTER fails and the '0' fill is not applied
                    // a second time.
                    try
                    {
                        strCmd = "ALTER TABLE DeviceCommands Add ReturnValue varchar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update DeviceCommands set ReturnValue='0'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE Categories Add WorkDurationFormula nvarchar(200)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Categories set WorkDurationFormula ='Within Shift Worked Duration'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE MasterSettings Add AppPhysicalPath varchar(200)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE MasterSettings Add IsAutoGenerateEmpCode int,EmpCodePrefix nvarhcar(50)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The five provision flags are added as nullable ints and set to 0 in
                        // every settings row on first creation.
                        strCmd = "Alter table MasterSettings Add SMSprovision int null,RestrictedHolidayprovision int null,CompOffprovision int null,MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The ten feature columns are added in one statement as nullable ints, so
                        // they are all added or none is.
                        strCmd = "Alter table MasterSettings Add LabourWelfarFundProvision int null,EmployeeLoan int null,EmployeeAdvance int null,EmployeeBonus int null,EmployeeVOLPF int null,EmployeeReimbrusment int null,EmployeeArrear int null,EmployeeLeaveEncashment int null,EmployeeGratuity int null,ProfessionalTax int null";

                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // MultiShift and ShiftRoster are already part of the provision block
                        // above. Once that block has added them, this ALTER fails and its UPDATE
                        // does not run.
                        strCmd = "Alter table MasterSettings Add MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE Employees Add EmployeeAddedFromService int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Employees set EmployeeAddedFromService=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE Categories Add IsCalLateEarlyForAbsent int,IsMarkWOPHOP int";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Categories set IsCalLateEarlyForAbsent=0,IsMarkWOPHOP=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // These updates fill only NULL settings, so values already chosen are
                        // never overwritten.
                        strCmd = "update MasterSettings set DefaultGroupByReports='Department Wise' where DefaultGroupByReports is null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set AttendanceLockOn=1 where AttendanceLockOn is null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set QuarterDayLeaveDuration=1000 where QuarterDayLeaveDuration is null";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        strCmd = "update MasterSettings set IsDeluserMaAsDeorResi='0' where IsDeluserMaAsDeorResi is null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set IsNewUserInDefault='1' where IsNewUserInDefault is null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set IsAddUserInDevice='0' where IsAddUserInDevice is null";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // Creates the connection-settings table with varchar(255) columns and one
                        // seed row. The INSERT runs only when the CREATE succeeded.
                        strCmd = "CREATE TABLE dbo.FetchControllerLogs (DatabaseType  varchar(255),Authentication varchar(255),DatabaseServer varchar(255),DatabaseName varchar(255),UserName varchar(255),DatabasePassword varchar(255),PortNumber varchar(255))";

                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "insert into FetchControllerLogs(DatabaseType,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,PortNumber) values('SQL Server','Windows Autentication','LocalHost','SmartOffice','','SmartOffice','1521')";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception e)
                    { }

                    try
                    {
                        // UsersFP gets a nullable DeviceId with no fill.
                        strCmd = "ALTER TABLE UsersFP Add DeviceId int";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }



                }
                else if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                {
                    // This is the Oracle dialect: ADD takes a parenthesised column list, the types
                    // are NUMBER and VARCHAR2, and keys are filled by BEFORE INSERT triggers
                    // instead of identity columns. The DDL uses upper-case names while the UPDATEs
                    // use mixed case; both reach the same objects because Oracle folds unquoted
                    // identifiers to upper case.
                    try
                    {

                        strCmd = "ALTER TABLE MASTERSETTINGS ADD  (ISDELUSERMAASDEORRESI NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update MasterSettings set  IsDeluserMaAsDeorResi=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        string strFieldName = "AttendanceLogs";
                        // The base table is altered before the two monthly tables, so a base table
                        // that already has the columns stops the monthly ones in this block.
                        // NUMBER(10,2) keeps two decimal places.
                        strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (DAILYLATELOP NUMBER(10,2),DAILYEARLYLOP NUMBER(10,2))";
                        eTime_ExecuteNonQuery(strCmd);
                        strFieldName = "AttendanceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (DAILYLATELOP NUMBER(10,2),DAILYEARLYLOP NUMBER(10,2))";
                        eTime_ExecuteNonQuery(strCmd);
                        strFieldName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (DAILYLATELOP NUMBER(10,2),DAILYEARLYLOP NUMBER(10,2))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {

                        // Both flags are added in one statement and then set to 1 and 0
                        // respectively, unless the ALTER fails.
                        strCmd = "ALTER TABLE MASTERSETTINGS ADD  (ISNEWUSERINDEFAULT NUMBER(10,0),ISADDUSERINDEVICE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update MasterSettings set  IsNewUserInDefault=1,IsAddUserInDevice=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // A later block in this branch repeats this ReturnValue step. The second
                        // run finds the column present and changes nothing.
                        strCmd = "ALTER TABLE DEVICECOMMANDS Add (RETURNVALUE VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update DeviceCommands set ReturnValue='0'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {

                        // TOTALDURATIONFORMULA is VARCHAR2(50) here. Existing categories get
                        // 'WorkDuration+OT'.
                        strCmd = "ALTER TABLE CATEGORIES ADD (TOTALDURATIONFORMULA VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Categories set TotalDurationFormula='WorkDuration+OT'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        string strFieldName = "DeviceLogs_" + DateTime.Now.Month.ToString() + "_" + DateTime.Now.Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (ATTENNDANCEMARKINGTYPE VARCHAR2(50),ATTMARKANDROIDIMEINO VARCHAR2(50),MANAGERREMARKS VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strFieldName + " set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',ManagerRemarks='',LogRecordLocation=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {

                        // On first creation every settings row gets 'ShiftBeginTime', as in the
                        // other two branches.
                        strCmd = "ALTER TABLE MASTERSETTINGS Add (CALCAUTOSHIFTASPER VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update MasterSettings set CalcAutoShiftAsPer='ShiftBeginTime'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // The device update runs before the Employees ALTER so that it is not
                        // skipped when SHIFTPATTERNASSIGNEDON already exists. Oracle DATE holds
                        // both date and time, so it stands in for the DateTime used by the other
                        // engines.
                        strCmd = "update Devices set DeviceType='Attendance' where DeviceId<=5";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE EMPLOYEES ADD (SHIFTPATTERNASSIGNEDON Date)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The fill is a single space because Oracle stores an empty string as
                        // NULL. The space is what leaves these values non-null.
                        strCmd = "ALTER TABLE EMPLOYEESAUDIT ADD (ANDROIDDEVICEIMEINO VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update EmployeesAudit set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE EMPLOYEES ADD (ANDROIDDEVICEIMEINO VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Employees set AndroidDeviceIMEINo=' '";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE DEVICELOGS ADD (ATTENNDANCEMARKINGTYPE VARCHAR2(50),ATTMARKANDROIDIMEINO VARCHAR2(50),MANAGERREMARKS VARCHAR2(50),LOGRECORDLOCATION=VARCHAR2(500))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update DeviceLogs set AttenndanceMarkingType='Biometric',AttMarkAndroidIMEINo='',MANAGERREMARKS=''";
                        eTime_ExecuteNonQuery(strCmd);
                        // The IsMarkAndroidWebAttendance pairs are repeated in their own blocks
                        // further down, so the columns are still added when a statement earlier in
                        // this chain fails.
                        strCmd = "ALTER TABLE EMPLOYEESAUDIT ADD (ISMARKANDROIDWEBATTENDANCE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE EMPLOYEES ADD (ISMARKANDROIDWEBATTENDANCE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Employees set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {

                        string strFieldName = "DeviceLogs";
                        strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (ATTENNDANCEMARKINGTYPE VARCHAR2(500)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strFieldName + " set AttenndanceMarkingType=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        string strFieldName = "DeviceLogs";
                        strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (ATTMARKANDROIDIMEINO VARCHAR2(500)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strFieldName + " set AttMarkAndroidIMEINo=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        string strFieldName = "DeviceLogs";
                        strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (MANAGERREMARKS VARCHAR2(500)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strFieldName + " set ManagerRemarks=''";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        string strFieldName = "DeviceLogs";
                        // LOGRECORDLOCATION is added on its own and filled with a single space,
                        // since an empty string would be stored as NULL in Oracle.
                        strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (LOGRECORDLOCATION VARCHAR2(500))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update " + strFieldName + " set LogRecordLocation=' '";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    // The same nine-month walk as in the other branches, with table names
                    // upper-cased for the DDL and one try per column.
                    for (var dt = DateTime.Now.AddMonths(-5); dt <= DateTime.Now.AddMonths(3); dt = dt.AddMonths(1))
                    {
                        try
                        {
                            string strFieldName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (ATTENNDANCEMARKINGTYPE VARCHAR2(500)";
                            eTime_ExecuteNonQuery(strCmd);
                            strCmd = "Update " + strFieldName + " set AttenndanceMarkingType=''";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            string strFieldName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();

                            strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (ATTMARKANDROIDIMEINO VARCHAR2(500)";
                            eTime_ExecuteNonQuery(strCmd);
                            strCmd = "Update " + strFieldName + " set AttMarkAndroidIMEINo=''";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            string strFieldName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();
                            strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (MANAGERREMARKS VARCHAR2(500)";
                            eTime_ExecuteNonQuery(strCmd);
                            strCmd = "Update " + strFieldName + " set ManagerRemarks=''";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                        catch (Exception ex) { }
                        try
                        {
                            string strFieldName = "DeviceLogs_" + dt.Month.ToString() + "_" + dt.Year.ToString();

                            strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (LOGRECORDLOCATION VARCHAR2(500))";
                            eTime_ExecuteNonQuery(strCmd);
                            // A single space again, so that the location column in each monthly
                            // table is non-null after the fill.
                            strCmd = "Update " + strFieldName + " set LogRecordLocation=' '";
                            eTime_ExecuteNonQuery(strCmd);
                        }
                        catch (Exception ex) { }
                    }
                    try
                    {
                        // The payroll-related columns are added to Employees and then to
                        // EmployeesAudit. A failure on Employees also skips the audit table.
                        strCmd = "ALTER TABLE EMPLOYEES ADD (BANKACCOUNTNUMBER VARCHAR2(50),MODEOFPAYMENT VARCHAR2(50),ESINO VARCHAR2(50),ESIDISPENSARY VARCHAR2(50),PFNO VARCHAR2(50),SALARYSTRUCTUREID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE EMPLOYEESAUDIT ADD (BANKACCOUNTNUMBER VARCHAR2(50),MODEOFPAYMENT VARCHAR2(50),ESINO VARCHAR2(50),ESIDISPENSARY VARCHAR2(50),PFNO VARCHAR2(50),SALARYSTRUCTUREID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // DESIGNATIONS has no key constraint and no identity. Its ids come from
                        // the TGR_DESIGNATIONS trigger created further down.
                        strCmd = "CREATE TABLE DESIGNATIONS(DESIGNATIONID NUMBER(10,0),DESIGNATIONSNAME VARCHAR2(50),DESIGNATIONCODE VARCHAR2(50),NORMALNOTICEPERIODREQUIRED NUMBER(10,0),PROBATIONNOTICEPERIODREQUIRED NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // LOCATIONS, like DESIGNATIONS, relies on a trigger created later,
                        // TGR_LOCATIONS, to number its rows.
                        strCmd = "CREATE TABLE LOCATIONS(LOCATIONID NUMBER(10,0),LOCATIONNAME VARCHAR2(50),LOCATIONCODE VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "CREATE TABLE DOCUMENTTEMPLATE(DOCUMENTTEMPLATEID  INT  NUMBER(10,0), TEMPLATETEXT VARCHAR2(4000) NOT NULL, TEMPLATENAME VARCHAR2(50) NOT NULL)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // CREATE OR REPLACE does not fail when the trigger already exists; it
                        // replaces the existing trigger body instead.
                        strCmd = "CREATE OR REPLACE TRIGGER  \"TGR_DOCUMENTTEMPLATE\"  BEFORE insert on \"DOCUMENTTEMPLATE\" for each row  WHEN (new.DOCUMENTTEMPLATEID IS NULL) begin SELECT (SELECT NVL(MAX(DOCUMENTTEMPLATEID),0)+1  FROM EMPLOYEEATTENDANCEENTRY) INTO :new.DOCUMENTTEMPLATEID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // In this branch none of the EMPLOYEEATTENDANCEENTRY columns is declared
                        // NOT NULL, unlike in the other two engines.
                        strCmd = "CREATE TABLE EMPLOYEEATTENDANCEENTRY(EMPLOYEEATTENDANCEENTRYID NUMBER(10,0), EMPLOYEEID NUMBER(10,0), ATTENDANCEDATE DATE,ISRECALREQUIRED NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);

                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE MASTERSETTINGS ADD (ISAUTOGENERATEEMPCODE NUMBER(10,0),EMPCODEPREFIX VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE MASTERSETTINGS ADD (PREFIX VARCHAR2(50),LENGTH VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The trigger fires only when an insert leaves the id NULL, and sets it to
                        // the current maximum plus one. On an empty table NVL turns the NULL
                        // maximum into 0, giving 1; with a maximum of 7 the next row gets 8.
                        strCmd = "CREATE OR REPLACE TRIGGER  \"TGR_EMPLOYEEATTENDANCEENTRY\"  BEFORE insert on \"EMPLOYEEATTENDANCEENTRY\" for each row  WHEN (new.EMPLOYEEATTENDANCEENTRYID IS NULL) begin SELECT (SELECT NVL(MAX(EMPLOYEEATTENDANCEENTRYID),0)+1  FROM EMPLOYEEATTENDANCEENTRY) INTO :new.EMPLOYEEATTENDANCEENTRYID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // This trigger is in its own try, so it is still created or replaced when
                        // CREATE TABLE LOCATIONS failed because the table exists.
                        strCmd = "CREATE OR REPLACE TRIGGER  \"TGR_LOCATIONS\"  BEFORE insert on \"LOCATIONS\" for each row  WHEN (new.LOCATIONID IS NULL) begin SELECT (SELECT NVL(MAX(LOCATIONID),0)+1  FROM LOCATIONS) INTO :new.LOCATIONID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {

                        // The base name is already written in upper case, and the monthly names
                        // are upper-cased before use. All four ALTERs share one try, with the base
                        // table first.
                        string strFieldName = "ATTENDANCELOGS";
                        strCmd = "ALTER TABLE " + strFieldName + " ADD (TOTALDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strFieldName = "AttendanceLogs_" + DateTime.Now.AddMonths(-1).Month.ToString() + "_" + DateTime.Now.AddMonths(-1).Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (TOTALDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strFieldName = "AttendanceLogs_" + (DateTime.Now.Month - 2).ToString() + "_" + DateTime.Now.Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (TOTALDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strFieldName = "AttendanceLogs_" + (DateTime.Now.Month).ToString() + "_" + DateTime.Now.Year.ToString();
                        strCmd = "ALTER TABLE " + strFieldName.ToUpper() + " ADD (TOTALDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // Numbers DESIGNATIONS rows the same way: NVL(MAX(DESIGNATIONID),0)+1
                        // whenever an insert leaves the id NULL.
                        strCmd = "CREATE OR REPLACE TRIGGER  \"TGR_DESIGNATIONS\"  BEFORE insert on \"DESIGNATIONS\" for each row  WHEN (new.DESIGNATIONID IS NULL) begin SELECT (SELECT NVL(MAX(DESIGNATIONID),0)+1  FROM DESIGNATIONS) INTO :new.DESIGNATIONID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        // The Oracle LOP settings table declares no NOT NULL columns and no key.
                        // Its id comes from the trigger created right after it.
                        strCmd = "CREATE TABLE PROLL_DAILYLOPSETTINGS(DAILYLOPSETTINGSID   NUMBER(10,0), ISDAILYLATEEARLYSETTINGS NUMBER(10,0), LATEDURATION1MIN NUMBER(10,0), LATEDURATION1MAX FLOAT, LATEDURATION1DEDUCTIONPER FLOAT, LATEDURATION2MIN  NUMBER(10,0) , LATEDURATION2MAX FLOAT, LATEDURATION2DEDUCTIONPER FLOAT, LATEDURATION3MIN  NUMBER(10,0) , LATEDURATION3MAX FLOAT, LATEDURATION3DEDUCTIONPER FLOAT,  LATEDURATION4MIN  NUMBER(10,0) , LATEDURATION4MAX FLOAT, LATEDURATION4DEDUCTIONPER FLOAT, EARLYDURATION1MIN  NUMBER(10,0) , EARLYDURATION1MAX FLOAT, EARLYDURATION1DEDUCTIONPER FLOAT, EARLYDURATION2MIN  NUMBER(10,0) , EARLYDURATION2MAX FLOAT, EARLYDURATION2DEDUCTIONPER FLOAT, EARLYDURATION3MIN  NUMBER(10,0) , EARLYDURATION3MAX FLOAT, EARLYDURATION3DEDUCTIONPER FLOAT, EARLYDURATION4MIN  NUMBER(10,0) , EARLYDURATION4MAX FLOAT, EARLYDURATION4DEDUCTIONPER FLOAT,SALARYHEADIDS varchar2(500))";
                        eTime_ExecuteNonQuery(strCmd);
                        // This must run between the CREATE and the INSERT. The INSERT leaves out
                        // DAILYLOPSETTINGSID, so the trigger fills it, and the first row gets 1.
                        // If the CREATE fails, the trigger and the seed row are both skipped.
                        strCmd = "CREATE OR REPLACE TRIGGER  \"TGR_PROLL_DAILYLOPSETTINGS\"  BEFORE insert on \"PROLL_DAILYLOPSETTINGS\" for each row  WHEN (new.DAILYLOPSETTINGSID IS NULL) begin SELECT (SELECT NVL(MAX(DAILYLOPSETTINGSID),0)+1  FROM PROLL_DAILYLOPSETTINGS) INTO :new.DAILYLOPSETTINGSID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strCmd);
                        // The seed bands match the other engines, but SALARYHEADIDS is set to a
                        // single space because Oracle would store an empty string as NULL.
                        strCmd = "INSERT INTO PRoll_DailyLOPSettings(IsDailyLateEarlySettings, LateDuration1Min, LateDuration1Max, LateDuration1DeductionPer, LateDuration2Min, LateDuration2Max, LateDuration2DeductionPer, LateDuration3Min, LateDuration3Max, LateDuration3DeductionPer, LateDuration4Min, LateDuration4Max, LateDuration4DeductionPer, EarlyDuration1Min, EarlyDuration1Max, EarlyDuration1DeductionPer, EarlyDuration2Min, EarlyDuration2Max, EarlyDuration2DeductionPer, EarlyDuration3Min, EarlyDuration3Max, EarlyDuration3DeductionPer, EarlyDuration4Min, EarlyDuration4Max, EarlyDuration4DeductionPer,SALARYHEADIDS) values(0, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00, 0, 10, 0.00, 30, 120, 0.00, 150, 200, 0.00, 250, 350, 0.00,' ')";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE CATEGORIES ADD (WORKDURATIONFORMULA VARCHAR2(200))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Categories set WorkDurationFormula ='Within Shift Worked Duration'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE EMPLOYEES ADD (NATIONALITY VARCHAR2(50),DUTIESANDRESPONSIBILITIES VARCHAR2(50),PASSPORTNUMBER VARCHAR2(50),DURATIONOFEMPFROMDATE DATE,DURATIONOFEMPTODATE DATE,ISCONTRACTEMPLOYEEATT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE EMPLOYEESAUDIT ADD (NATIONALITY VARCHAR2(50),DUTIESANDRESPONSIBILITIES VARCHAR2(50),PASSPORTNUMBER VARCHAR2(50),DURATIONOFEMPFROMDATE DATE,DURATIONOFEMPTODATE DATE,ISCONTRACTEMPLOYEEATT NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {

                        strCmd = "ALTER TABLE EMPLOYEES ADD (PASSPORTEXPIREON DATE,FRINEXPIREON DATE)";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "ALTER TABLE EMPLOYEESAUDIT ADD (PASSPORTEXPIREON DATE,FRINEXPIREON DATE)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE EMPLOYEES ADD (LEAVECREDITFROMDATE DATE)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE EMPLOYEESAUDIT ADD (LEAVECREDITFROMDATE DATE)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // MODIFY changes COMPOFF to NUMBER(10,2), which allows up to 8 digits
                        // before the point and 2 after it.
                        strCmd = "ALTER TABLE ATTENDANCELOGS  MODIFY COMPOFF NUMBER(10,2)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {

                        strCmd = "ALTER TABLE SHIFTS ADD (SHIFTSCHEDULETYPE VARCHAR2(50),HALFDAYSTARTFROM VARCHAR2(50),HALFDAYGRACETIME NUMBER(10,0),ISMARKHALFDAYTIME NUMBER(10,0),HALFDAYDAYS VARCHAR2(50),MARKHALFDAYTIME VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The table and its trigger share one try. If the table already exists,
                        // the trigger is not created or replaced by this block.
                        strCmd = "CREATE TABLE PRESERVEEMPLOYEEATTENDANCE(PRESERVEEMPLOYEEATTENDANCEID NUMBER(10,0) ,ATTENDANCEDATE DATE,EMPLOYEEID NUMBER(10,0),REMARKS VARCHAR2(500))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "CREATE OR REPLACE TRIGGER  \"TGR_PRESERVEEMPLOYEEATTENDANCE\"  BEFORE insert on \"PRESERVEEMPLOYEEATTENDANCE\" for each row  WHEN (new.PRESERVEEMPLOYEEATTENDANCEID IS NULL) begin SELECT (SELECT NVL(MAX(PRESERVEEMPLOYEEATTENDANCEID),0)+1  FROM PRESERVEEMPLOYEEATTENDANCE) INTO :new.PRESERVEEMPLOYEEATTENDANCEID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        strCmd = "ALTER TABLE COMPANIES ADD (ISMETRO NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Companies set IsMetro =0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE LEAVETYPES ADD (ISPRORATED NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update LeaveTypes set IsProrated =0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The table is created without NOT NULL columns. Its id trigger comes in
                        // the next block, so it is set even when this CREATE fails.
                        strCmd = "CREATE TABLE EMPLOYEELEAVEMANUALENTRY(EMPLOYEELEAVEMANUALENTRYID NUMBER(10,0),EmployeeId NUMBER(10,0),LeaveTypeId NUMBER(10,0),CreditedDate Date,CreditedCycle Date,Credited NUMBER(10,2))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Same max-plus-one numbering as the other triggers: an empty table gives
                        // the first row id 1.
                        strCmd = "CREATE OR REPLACE TRIGGER  \"TGR_EMPLOYEELEAVEMANUALENTRY\"  BEFORE insert on \"EMPLOYEELEAVEMANUALENTRY\" for each row  WHEN (new.EMPLOYEELEAVEMANUALENTRYID IS NULL) begin SELECT (SELECT NVL(MAX(EMPLOYEELEAVEMANUALENTRYID),0)+1  FROM EMPLOYEELEAVEMANUALENTRY) INTO :new.EMPLOYEELEAVEMANUALENTRYID FROM   dual; end;";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // This repeats the ReturnValue step from earlier in this branch. Once the
                        // column exists, this ALTER fails and the '0' fill is skipped.
                        strCmd = "ALTER TABLE DEVICECOMMANDS Add (RETURNVALUE VARCHAR2(50))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update DeviceCommands set ReturnValue='0'";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE MASTERSETTINGS ADD (APPPHYSICALPATH VARCHAR2(200))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // NUMBER(10,2) matches the SQL Server Decimal(10,2). No default is
                        // written.
                        strCmd = "ALTER TABLE LEAVETYPES ADD (MAXTAKEPERMONTH NUMBER(10,2))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        strCmd = "ALTER TABLE MASTERSETTINGS ADD (ISRESIGNEMPNOTPFOR NUMBER(10,0),NOTPRESENTDAYS NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex)
                    { }
                    try
                    {
                        // The five provision flags are added as NUMBER(10,0) and set to 0 in every
                        // settings row on first creation.
                        strCmd = "ALTER TABLE MASTERSETTINGS Add (SMSPROVISION NUMBER(10,0),RESTRICTEDHOLIDAYPROVISION NUMBER(10,0),COMPOFFPROVISION NUMBER(10,0),MULTISHIFT NUMBER(10,0),SHIFTROSTER NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // The ten feature columns are added in one statement, so they are all
                        // added or none is.
                        strCmd = "ALTER TABLE MASTERSETTINGS ADD (LABOURWELFARFUNDPROVISION NUMBER(10,0),EMPLOYEELOAN NUMBER(10,0),EMPLOYEEADVANCE NUMBER(10,0),EMPLOYEEBONUS NUMBER(10,0),EMPLOYEEVOLPF NUMBER(10,0),EMPLOYEEREIMBRUSMENT NUMBER(10,0),EMPLOYEEARREAR NUMBER(10,0),EMPLOYEELEAVEENCASHMENT NUMBER(10,0),EMPLOYEEGRATUITY NUMBER(10,0),PROFESSIONALTAX NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // MultiShift and ShiftRoster are already part of the provision block
                        // above. Once they exist, this ALTER fails and its UPDATE is skipped.
                        strCmd = "ALTER TABLE MASTERSETTINGS ADD (MultiShift NUMBER(10,0),ShiftRoster NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "Alter table MasterSettings Add MultiShift int null,ShiftRoster int null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set SMSprovision=0,RestrictedHolidayprovision=0,CompOffprovision=0,MultiShift=0,ShiftRoster=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // When the column is first added, existing employees get 0 in
                        // EMPLOYEEADDEDFROMSERVICE.
                        strCmd = "ALTER TABLE EMPLOYEES ADD (EMPLOYEEADDEDFROMSERVICE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Employees set EmployeeAddedFromService=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE CATEGORIES Add (ISROUNDOTTONEARESTHOUR  NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // CATEGORYID is added after the seed row exists, so that row keeps it
                        // NULL.
                        strCmd = "ALTER TABLE PROLL_DAILYLOPSETTINGS ADD (CATEGORYID NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Both category flags are added together and start at 0 for existing
                        // categories.
                        strCmd = "ALTER TABLE CATEGORIES ADD (ISCALLATEEARLYFORABSENT NUMBER(10,0),ISMARKWOPHOP NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Categories set IsCalLateEarlyForAbsent=0,IsMarkWOPHOP=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Kept in its own block so the audit flag is added even when the earlier
                        // chain in this branch stopped before reaching it.
                        strCmd = "ALTER TABLE EMPLOYEESAUDIT ADD (ISMARKANDROIDWEBATTENDANCE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update EmployeesAudit set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE MASTERSETTINGS ADD (ISCHECKATTRECALCULATION NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        strCmd = "ALTER TABLE EMPLOYEES ADD (ISMARKANDROIDWEBATTENDANCE NUMBER(10,0))";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "Update Employees set IsMarkAndroidWebAttendance=0";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Fills only the settings that are NULL, so values already set are kept.
                        strCmd = "update MasterSettings set DefaultGroupByReports='Department Wise' where DefaultGroupByReports is null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set AttendanceLockOn=1 where AttendanceLockOn is null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set QuarterDayLeaveDuration=1000 where QuarterDayLeaveDuration is null";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }

                    try
                    {
                        strCmd = "update MasterSettings set IsDeluserMaAsDeorResi='0' where IsDeluserMaAsDeorResi is null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set IsNewUserInDefault='1' where IsNewUserInDefault is null";
                        eTime_ExecuteNonQuery(strCmd);
                        strCmd = "update MasterSettings set IsAddUserInDevice='0' where IsAddUserInDevice is null";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                    try
                    {
                        // Oracle accepts INT and stores it as a NUMBER column. DEVICEID gets no
                        // fill.
                        strCmd = "ALTER TABLE USERSFP ADD (DEVICEID INT)";
                        eTime_ExecuteNonQuery(strCmd);
                    }
                    catch (Exception ex) { }
                }
                // This runs after whichever branch ran and is outside every try. The stored
                // version becomes the 7.1 text even when individual steps failed, so those steps
                // are not attempted again. An exception from this UPDATE is not caught here and
                // leaves the in-memory version unchanged.
                strCmd = "Update MasterSettings set Version='Pelvalio Smart Office Suite 7.1'";
                eTime_ExecuteNonQuery(strCmd);
                // Keeps the caller's object in step with the database, so the caller does not have
                // to read the version again.
                objMasterDetail.Version = "Pelvalio Smart Office Suite 7.1";
            }
            // Every path returns an empty string, whether or not the upgrade ran.
            return "";
        }
        #endregion
    }
}
