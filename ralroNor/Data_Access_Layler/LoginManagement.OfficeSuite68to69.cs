/*
 * Upgrades a time-attendance database schema from release 6.8 to 6.9 and trims attendance entries,
 * as part of the LoginManagement data class. OfficeSuite68to69 reads the stored version and acts
 * only when it matches the 6.8 text. It then runs one of three dialect-specific scripts (Access,
 * Oracle, or a dbo/identity dialect) inside an OleDb transaction on the shared objOleDbConnection.
 * Afterwards it stamps the 6.9 version in both the database and the caller's MasterDetail. Each
 * script adds columns, fills them with defaults, creates group tables and derives combined flags
 * from existing Categories columns, so its steps must keep their order.
 * CheckAndDeleteEmployeeAtendanceEntry removes old attendance rows, and removes all of them when
 * certain active category flags are set.
 */
using eTimeMate;
using System.Windows.Forms;
using ralroNor.ClassObj;
using System;
using System.Xml.Serialization;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Security.Cryptography;
using System.Management;
namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : DatabaseGlobal
    {
        #region Upgrade and Updated

      

        #region UpgradedTo 6.8 to 6.9
        /// <summary>
        /// Returns an empty string when the upgrade succeeds or when the stored version is not the
        /// 6.8 text. Returns the exception message when a step inside the try fails, so callers can
        /// tell failure only by a non-empty result. objMasterDetail is passed by ref so its Version
        /// field can be changed to the 6.9 text in the same run, keeping the in-memory settings in
        /// step with the MasterSettings row.
        /// </summary>
        private String OfficeSuite68to69(ref MasterDetail objMasterDetail)
        {
            string strSql = string.Empty;
            string strNewVersion = "";
            
            strSql = "Select Version from MasterSettings";
            // ToString turns the scalar result into text so it can be compared with the version
            // string below.
            strNewVersion = eTime_ExecuteScalar(strSql).ToString();
            // The comparison is exact and case-sensitive, so a version text with different spacing
            // or case, or any other release, skips the whole upgrade and falls through to the
            // final empty return. Once the stored version reads 6.9, later calls change nothing
            // and return an empty string.
            if (strNewVersion.Equals("Pelvalio Smart Office Suite 6.8"))
            {
               
                //Delete dbo.ShiftGroups

                try
                {
                    // Removes any existing ShiftGroups table before the transaction starts, so the
                    // CREATE TABLE ShiftGroups further down does not meet an existing table. It
                    // goes through the non-transactional call, and the empty catch discards the
                    // error raised when the table is absent, so a missing table does not stop the
                    // upgrade.
                    strSql = "Drop TABLE ShiftGroups";
                    eTime_ExecuteNonQuery(strSql);
                }
                catch (Exception) { }

                // Every later statement passed with oleTransaction joins this one transaction on
                // the shared connection. Commit at the end or Rollback in the catch ends it.
                // Statements sent through eTime_ExecuteNonQuery instead are not handed this
                // transaction.
                OleDbTransaction oleTransaction = objOleDbConnection.BeginTransaction(); 
                try
                {
                    // Access is matched by exact, case-sensitive text, while the Oracle test
                    // lowers the case first. Any other DatabaseType value takes the third branch,
                    // whose SQL uses the dbo schema and identity columns.
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // Access dialect: DateTime, Number and Text(n) column types and
                        // AUTOINCREMENT keys. Each statement must succeed, because an error here,
                        // such as a column that already exists, jumps to the catch and rolls back
                        // the transaction.
                        strSql = "ALTER TABLE Employees Add EffectiveFrom DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE Employees Add ShiftPatternAssignedOn DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE EmployeeLeaveEntries Add IsAutoDeduct Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE Employees Add  MultiShiftGroupId Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE MultiShifts Add  MultiShiftGroupId Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // MultiShiftGroupId is an AUTOINCREMENT primary key, so inserts can leave
                        // it out and Access numbers the rows itself. ShiftIds is plain text of up
                        // to 200 characters.
                        strSql = "CREATE TABLE MultiShiftGroups(MultiShiftGroupId  AUTOINCREMENT Not Null Primary key,MultiShiftGroupSName Text(50),Description Text,MultiShiftGroupFName Text(50),ShiftIds Text(200))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // Adds the optional-holiday setting. The UPDATE right after gives every
                        // existing MasterSettings row the value RestrictedHoliday, because a newly
                        // added column holds no value in existing rows.
                        strSql = "ALTER TABLE MasterSettings Add  OptionalHolidayType Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update MasterSettings set  OptionalHolidayType='RestrictedHoliday'";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        // Recreates ShiftGroups with a code, name, description and ShiftIds
                        // layout. This works only because the table was dropped before the
                        // transaction began.
                        strSql = "CREATE TABLE ShiftGroups(ShiftGroupId  AUTOINCREMENT Not Null Primary key,ShiftGroupCode Text(50),Description Text,ShiftGroupName Text(50),ShiftIds Text(200))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "CREATE TABLE HolidayGroups(HolidayGroupId  AUTOINCREMENT Not Null Primary key,HolidayGroupCode Text(50),HolidayGroupName Text(50),Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // The next UPDATE gives every existing holiday HolidayGroupId 0, so
                        // pre-upgrade holidays carry a definite value rather than an empty one.
                        strSql = "ALTER TABLE Holidays Add  HolidayGroupId Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Holidays  set HolidayGroupId=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // The next statement sets FlexiShiftId to 0 for every existing category.
                        strSql = "ALTER TABLE Categories Add FlexiShiftId Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Categories set FlexiShiftId=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // Adds three columns in one ALTER. The UPDATE after it marks every
                        // existing shift as Static, with zero flexi duration and zero flexi break.
                        strSql = "ALTER TABLE Shifts Add ShiftScheduleType Text(50),FlexiShiftDuration Number,FlexiShiftBreakDuration Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Shifts set ShiftScheduleType='Static',FlexiShiftDuration=0,FlexiShiftBreakDuration=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // Adds a flag column to MasterSettings, which the next statement sets to 0
                        // for existing rows.
                        strSql = "ALTER TABLE MasterSettings Add  IsBackgroundLeaveRunning Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "Update MasterSettings  set IsBackgroundLeaveRunning=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        // Stores the half-day cut-off as text. The UPDATE after sets it to '14:30'
                        // with a grace time of 0 for every existing shift, so code reading these
                        // columns finds a value on all pre-upgrade shifts.
                        strSql = "ALTER TABLE Shifts Add HalfDayStartFrom Text(50),HalfDayGraceTime Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Shifts set HalfDayStartFrom='14:30',HalfDayGraceTime=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // LastLogin is text, and existing users get an empty string rather than no
                        // value.
                        strSql = "ALTER TABLE SystemUsers Add LastLogin Text(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update SystemUsers set LastLogin=''";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        // Adds the late and early deduction settings to Categories in a single
                        // ALTER. The UPDATE that follows zeroes the on/off flags and sets
                        // LateEarlyRecurringType to 'Daily Basis'. The day, type and
                        // LateFor/EarlyFor columns it does not name stay unset.
                        strSql = "ALTER TABLE Categories Add IsAdjustLateComWithEarly int,AdjustLateComWithEarlyDays int, IsDeductCon_Le_Ab_LateByDays int,IsDeduct_Le_Ab_LateByMins int,IsDeduct_Le_Ab_EarlByMins int,IsPerformSameConsecutiveLate int,IsDeductContiLateLeave int,IsDeductLateByLeave int,IsDeductEarlyByLeave int,DeductContiLateLeaveDay Text(50),DeductContiLateLeaveType1 int,DeductContiLateLeaveType2 int,DeductContiLateLeaveType3 int,DeductContiLateLeaveLateFor int,LateEarlyRecurringType Text(50),DeductLateByLeaveDay Text(50),DeductLateByLeaveType1 int,DeductLateByLeaveType2 int,DeductLateByLeaveType3 int,DeductLateByLeaveLateFor int,DeductEarlyByLeaveDay Text(50),DeductEarlyByLeaveType1 int,DeductEarlyByLeaveType2 int,DeductEarlyByLeaveType3 int,DeductEarlyByLeaveEarlyFor int";

                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // This zeroing must run before the derived-flag updates at the end of the
                        // branch, otherwise it would reset the combined flags they set to 1.
                        strSql = "Update Categories set IsAdjustLateComWithEarly=0,AdjustLateComWithEarlyDays=0,IsDeductCon_Le_Ab_LateByDays=0,IsDeduct_Le_Ab_LateByMins=0,IsDeduct_Le_Ab_EarlByMins=0,IsPerformSameConsecutiveLate=0,IsDeductContiLateLeave=0,IsDeductLateByLeave=0,IsDeductEarlyByLeave=0,LateEarlyRecurringType='Daily Basis'";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);



                        // Adds a second set of Categories columns for consecutive early-going. The
                        // following UPDATE sets the text settings to 'Full Day', sets ConEarlyDay
                        // and DeductContiEarlyLeaveEarlyFor to 1, and sets all other new numbers
                        // to 0.
                        strSql = "ALTER TABLE Categories Add IsDeductCon_Le_Ab_EarlyByDays Number,IsMarkConEarly Number,AbsentTypeConEarly Text(50),ConEarlyDay Number,IsDeductContiEarlyLeave Number,DeductContiEarlyLeaveDay Text(50),DeductContiEarlyLeaveType1 Number,DeductContiEarlyLeaveType2 Number,DeductContiEarlyLeaveType3 Number,DeductContiEarlyLeaveEarlyFor Number,IsPerformSameConsecutiveEarly Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "Update Categories set IsDeductCon_Le_Ab_EarlyByDays=0,IsMarkConEarly=0,AbsentTypeConEarly='Full Day',ConEarlyDay=1,IsDeductContiEarlyLeave=0,DeductContiEarlyLeaveDay='Full Day',DeductContiEarlyLeaveType1=0,DeductContiEarlyLeaveType2=0,DeductContiEarlyLeaveType3=0,DeductContiEarlyLeaveEarlyFor=1,IsPerformSameConsecutiveEarly=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        // The four updates from here derive combined flags from older Categories
                        // columns (IsMark, IsMarkHalfDay_LateBy, IsMarkHalfDay_EarlyGoing)
                        // together with the new ones. In this Access branch the test is <>0, so a
                        // stored value of 2 or -1 also counts as set.
                        strSql = "Update Categories set IsDeductCon_Le_Ab_EarlyByDays=1 where IsMarkConEarly<>0 or IsDeductContiEarlyLeave<>0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        // A category whose IsMark is non-zero gets IsDeductCon_Le_Ab_LateByDays=1.
                        // For example, IsMark=1 and IsDeductContiLateLeave=0 gives 1, while both
                        // at 0 leaves the 0 written above.
                        strSql = "Update Categories set IsDeductCon_Le_Ab_LateByDays=1 where IsMark<>0 or IsDeductContiLateLeave<>0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        // Same rule for minute-based lateness: a non-zero IsMarkHalfDay_LateBy or
                        // IsDeductLateByLeave sets IsDeduct_Le_Ab_LateByMins to 1.
                        strSql = "Update Categories set IsDeduct_Le_Ab_LateByMins=1 where IsMarkHalfDay_LateBy<>0 or IsDeductLateByLeave<>0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        // Same rule for early going by minutes, driven by IsMarkHalfDay_EarlyGoing
                        // or IsDeductEarlyByLeave.
                        strSql = "Update Categories set IsDeduct_Le_Ab_EarlByMins=1 where IsMarkHalfDay_EarlyGoing<>0 or IsDeductEarlyByLeave<>0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                      

                    }
                    else if (DatabaseGlobal.DatabaseType.ToLower() == "oracle")
                    {
                        // Oracle dialect: columns are added in parenthesised lists with Date,
                        // NUMBER(10,0) and VARCHAR2 types. New tables get no identity column, and
                        // the triggers created below supply key values instead.
                        strSql = "ALTER TABLE EMPLOYEES Add (EFFECTIVEFROM Date)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE EMPLOYEES Add (SHIFTPATTERNASSIGNEDON Date)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE EMPLOYEELEAVEENTRIES Add (ISAUTODEDUCT NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // Every existing leave entry gets IsAutoDeduct 0 in this branch.
                        strSql = "Update EmployeeLeaveEntries set IsAutoDeduct =0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE MULTISHIFTS Add ( MULTISHIFTGROUPID NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE Employees Add ( MultiShiftGroupId NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // Names are upper-case here, and Oracle folds unquoted names to upper
                        // case, so the mixed-case names in the UPDATE statements refer to the same
                        // columns.
                        strSql = "CREATE TABLE MULTISHIFTGROUPS(MULTISHIFTGROUPID  NUMBER(10,0),MULTISHIFTGROUPSNAME VARCHAR2(50),DESCRIPTION VARCHAR2(200),MULTISHIFTGROUPFNAME VARCHAR2(50),SHIFTIDS VARCHAR2(200))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // Before each insert, the trigger fills a NULL MULTISHIFTGROUPID with the
                        // current maximum plus one, and NVL turns an empty table's NULL maximum
                        // into 0. For example, with ids 1, 2 and 7 present the next row gets 8,
                        // and in an empty table the first row gets 1. A supplied id is kept, since
                        // the WHEN clause matches only NULL.
                        strSql = "CREATE OR REPLACE TRIGGER  \"TGR_MULTISHIFTGROUPS\"  BEFORE insert on \"MULTISHIFTGROUPS\" for each row  WHEN (new.MULTISHIFTGROUPID IS NULL) begin SELECT (SELECT NVL(MAX(MULTISHIFTGROUPID),0)+1  FROM MULTISHIFTGROUPS) INTO :new.MULTISHIFTGROUPID FROM   dual; end;";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "CREATE TABLE SHIFTGROUPS(SHIFTGROUPID NUMBER(10,0)  ,SHIFTGROUPCODE VARCHAR2(50),DESCRIPTION VARCHAR2(1000),SHIFTGROUPNAME VARCHAR2(50),SHIFTIDS VARCHAR2(200))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // Same numbering trigger for SHIFTGROUPS. It comes after the CREATE TABLE
                        // because the trigger names the table it fires on.
                        strSql = "CREATE OR REPLACE TRIGGER  \"TGR_SHIFTGROUPS\"  BEFORE insert on \"SHIFTGROUPS\" for each row  WHEN (new.SHIFTGROUPID IS NULL) begin SELECT (SELECT NVL(MAX(SHIFTGROUPID),0)+1  FROM SHIFTGROUPS) INTO :new.SHIFTGROUPID FROM   dual; end;";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "CREATE TABLE HOLIDAYGROUPS(HOLIDAYGROUPID NUMBER(10,0)  ,HOLIDAYGROUPCODE VARCHAR2(50),DESCRIPTION VARCHAR2(1000),HOLIDAYGROUPNAME VARCHAR2(50))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // Same numbering trigger for HOLIDAYGROUPS, again created after its table.
                        strSql = "CREATE OR REPLACE TRIGGER  \"TGR_HOLIDAYGROUPS\"  BEFORE insert on \"HOLIDAYGROUPS\" for each row  WHEN (new.HOLIDAYGROUPID IS NULL) begin SELECT (SELECT NVL(MAX(HOLIDAYGROUPID),0)+1  FROM HOLIDAYGROUPS) INTO :new.HOLIDAYGROUPID FROM   dual; end;";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);




                        strSql = "ALTER TABLE HOLIDAYS Add ( HOLIDAYGROUPID NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Holidays  set HolidayGroupId=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "ALTER TABLE CATEGORIES Add (FLEXISHIFTID NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Categories set FlexiShiftId=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // Adds the shift schedule columns, which the next statement defaults to
                        // Static with zero flexi duration and break, as in the Access branch.
                        strSql = "ALTER TABLE SHIFTS Add (SHIFTSCHEDULETYPE VARCHAR2(50),FLEXISHIFTDURATION NUMBER(10,0),FLEXISHIFTBREAKDURATION NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Shifts set ShiftScheduleType='Static',FlexiShiftDuration=0,FlexiShiftBreakDuration=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "ALTER TABLE MASTERSETTINGS Add ( ISBACKGROUNDLEAVERUNNING NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update MasterSettings  set IsBackgroundLeaveRunning=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE SHIFTS Add (HALFDAYSTARTFROM VARCHAR2(50),HALFDAYGRACETIME NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Shifts set HalfDayStartFrom='14:30',HalfDayGraceTime=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "ALTER TABLE SYSTEMUSERS Add (LASTLOGIN VARCHAR2(50))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update SystemUsers set LastLogin=''";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // Oracle stores every flag and type here as NUMBER(10,0) and the day and
                        // recurring settings as VARCHAR2(50). The UPDATE after it zeroes the flags
                        // and sets 'Daily Basis', and it must come before the derived updates at
                        // the end of the branch.
                        strSql = "ALTER TABLE CATEGORIES Add (ISADJUSTLATECOMWITHEARLY NUMBER(10,0),ADJUSTLATECOMWITHEARLYDAYS NUMBER(10,0),ISDEDUCTCON_LE_AB_LATEBYDAYS NUMBER(10,0),ISDEDUCT_LE_AB_LATEBYMINS NUMBER(10,0),ISDEDUCT_LE_AB_EARLBYMINS NUMBER(10,0),ISPERFORMSAMECONSECUTIVELATE NUMBER(10,0),ISDEDUCTCONTILATELEAVE NUMBER(10,0),ISDEDUCTLATEBYLEAVE NUMBER(10,0),ISDEDUCTEARLYBYLEAVE NUMBER(10,0),DEDUCTCONTILATELEAVEDAY VARCHAR2(50),DEDUCTCONTILATELEAVETYPE1 NUMBER(10,0),DEDUCTCONTILATELEAVETYPE2 NUMBER(10,0),DEDUCTCONTILATELEAVETYPE3 NUMBER(10,0),DEDUCTCONTILATELEAVELATEFOR NUMBER(10,0),LATEEARLYRECURRINGTYPE VARCHAR2(50),DEDUCTLATEBYLEAVEDAY VARCHAR2(50),DEDUCTLATEBYLEAVETYPE1 NUMBER(10,0),DEDUCTLATEBYLEAVETYPE2 NUMBER(10,0),DEDUCTLATEBYLEAVETYPE3 NUMBER(10,0),DEDUCTLATEBYLEAVELATEFOR NUMBER(10,0),DEDUCTEARLYBYLEAVEDAY VARCHAR2(50),DEDUCTEARLYBYLEAVETYPE1 NUMBER(10,0),DEDUCTEARLYBYLEAVETYPE2 NUMBER(10,0),DEDUCTEARLYBYLEAVETYPE3 NUMBER(10,0),DEDUCTEARLYBYLEAVEEARLYFOR NUMBER(10,0))";

                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Categories set IsAdjustLateComWithEarly=0,AdjustLateComWithEarlyDays=0,IsDeductCon_Le_Ab_LateByDays=0,IsDeduct_Le_Ab_LateByMins=0,IsDeduct_Le_Ab_EarlByMins=0,IsPerformSameConsecutiveLate=0,IsDeductContiLateLeave=0,IsDeductLateByLeave=0,IsDeductEarlyByLeave=0,LateEarlyRecurringType='Daily Basis'";

                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // In this branch the optional-holiday column is added after the first
                        // Categories changes. Its position does not matter, since no statement
                        // here reads it.
                        strSql = "ALTER TABLE MASTERSETTINGS Add ( OPTIONALHOLIDAYTYPE VARCHAR2(50))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update MasterSettings set  OptionalHolidayType='RestrictedHoliday'";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        // Adds the consecutive early-going settings for Oracle. The following
                        // UPDATE sets them to 'Full Day', 1 for ConEarlyDay and
                        // DeductContiEarlyLeaveEarlyFor, and 0 elsewhere.
                        strSql = "ALTER TABLE CATEGORIES Add (ISDEDUCTCON_LE_AB_EARLYBYDAYS NUMBER(10,0),ISMARKCONEARLY NUMBER(10,0),ABSENTTYPECONEARLY VARCHAR2(50),CONEARLYDAY NUMBER(10,0),ISDEDUCTCONTIEARLYLEAVE NUMBER(10,0),DEDUCTCONTIEARLYLEAVEDAY VARCHAR2(50),DEDUCTCONTIEARLYLEAVETYPE1 NUMBER(10,0),DEDUCTCONTIEARLYLEAVETYPE2 NUMBER(10,0),DEDUCTCONTIEARLYLEAVETYPE3 NUMBER(10,0),DEDUCTCONTIEARLYLEAVEEARLYFOR NUMBER(10,0),ISPERFORMSAMECONSECUTIVEEARLY NUMBER(10,0))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "Update Categories set IsDeductCon_Le_Ab_EarlyByDays=0,IsMarkConEarly=0,AbsentTypeConEarly='Full Day',ConEarlyDay=1,IsDeductContiEarlyLeave=0,DeductContiEarlyLeaveDay='Full Day',DeductContiEarlyLeaveType1=0,DeductContiEarlyLeaveType2=0,DeductContiEarlyLeaveType3=0,DeductContiEarlyLeaveEarlyFor=1,IsPerformSameConsecutiveEarly=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        // Here a derived flag is set only where a source column equals exactly 1,
                        // so a source value of 2 leaves the combined flag at 0.
                        strSql = "Update Categories set IsDeductCon_Le_Ab_EarlyByDays=1 where IsMarkConEarly=1 or IsDeductContiEarlyLeave=1";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "Update Categories set IsDeductCon_Le_Ab_LateByDays=1 where IsMark=1 or IsDeductContiLateLeave=1";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "Update Categories set IsDeduct_Le_Ab_LateByMins=1 where IsMarkHalfDay_LateBy=1 or IsDeductLateByLeave=1";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "Update Categories set IsDeduct_Le_Ab_EarlByMins=1 where IsMarkHalfDay_EarlyGoing=1 or IsDeductEarlyByLeave=1";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                    }
                    else
                    {
                        //Delete dbo.ShiftGroups

                        try
                        {
                            // This branch drops dbo.ShiftGroups again, schema-qualified and
                            // outside the transaction, ignoring any error, before dbo.ShiftGroups
                            // is created below.
                            strSql = "Drop TABLE dbo.ShiftGroups";
                            eTime_ExecuteNonQuery(strSql);
                        }
                        catch (Exception) { }

                        // Default dialect: DateTime, int and varchar types, with tables created
                        // under the dbo schema.
                        strSql = "ALTER TABLE Employees Add EffectiveFrom DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE Employees Add ShiftPatternAssignedOn DateTime";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // The next statement gives IsAutoDeduct the value 0 for every existing
                        // leave entry.
                        strSql = "ALTER TABLE EmployeeLeaveEntries Add IsAutoDeduct int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update EmployeeLeaveEntries set IsAutoDeduct =0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE MultiShifts Add  MultiShiftGroupId int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE Employees Add  MultiShiftGroupId int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // identity(1,1) makes the server number MultiShiftGroupId from 1 upward in
                        // steps of 1, so inserts leave the column out.
                        strSql = "CREATE TABLE dbo.MultiShiftGroups(MultiShiftGroupId  int  identity(1,1),MultiShiftGroupSName varchar(50),Description varchar(200),MultiShiftGroupFName varchar(50),ShiftIds varchar(200))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // Comes after the drop above. Without that drop, this CREATE would fail on
                        // an existing table and send control to the rollback.
                        strSql = "CREATE TABLE dbo.ShiftGroups(ShiftGroupId int  identity(1,1),ShiftGroupCode varchar(50),Description varchar(1000),ShiftGroupName varchar(50),ShiftIds varchar(200))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // HolidayGroups also numbers its rows with identity(1,1).
                        strSql = "CREATE TABLE dbo.HolidayGroups(HolidayGroupId int  identity(1,1),HolidayGroupCode varchar(50),Description varchar(1000),HolidayGroupName varchar(50))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE Holidays Add  HolidayGroupId int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Holidays  set HolidayGroupId=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE Categories Add FlexiShiftId int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Categories set FlexiShiftId=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE Shifts Add ShiftScheduleType varchar(50),FlexiShiftDuration int,FlexiShiftBreakDuration int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Shifts set ShiftScheduleType='Static',FlexiShiftDuration=0,FlexiShiftBreakDuration=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE MasterSettings Add  IsBackgroundLeaveRunning int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "Update MasterSettings  set IsBackgroundLeaveRunning=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "ALTER TABLE Shifts Add HalfDayStartFrom varchar(50),HalfDayGraceTime int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Shifts set HalfDayStartFrom='14:30',HalfDayGraceTime=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "ALTER TABLE SystemUsers Add LastLogin varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update SystemUsers set LastLogin=''";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        // The next UPDATE zeroes the added late and early columns, and it has to
                        // run before the derived-flag updates at the end of this branch.
                        strSql = "ALTER TABLE Categories Add IsAdjustLateComWithEarly int,AdjustLateComWithEarlyDays int,IsDeductCon_Le_Ab_LateByDays int,IsDeduct_Le_Ab_LateByMins int,IsDeduct_Le_Ab_EarlByMins int,IsPerformSameConsecutiveLate int,IsDeductContiLateLeave int,IsDeductLateByLeave int,IsDeductEarlyByLeave int,DeductContiLateLeaveDay varchar(50),DeductContiLateLeaveType1 int,DeductContiLateLeaveType2 int,DeductContiLateLeaveType3 int,DeductContiLateLeaveLateFor int,LateEarlyRecurringType varchar(50),DeductLateByLeaveDay varchar(50),DeductLateByLeaveType1 int,DeductLateByLeaveType2 int,DeductLateByLeaveType3 int,DeductLateByLeaveLateFor int,DeductEarlyByLeaveDay varchar(50),DeductEarlyByLeaveType1 int,DeductEarlyByLeaveType2 int,DeductEarlyByLeaveType3 int,DeductEarlyByLeaveEarlyFor int";

                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update Categories set IsAdjustLateComWithEarly=0,AdjustLateComWithEarlyDays=0,IsDeductCon_Le_Ab_LateByDays=0,IsDeduct_Le_Ab_LateByMins=0,IsDeduct_Le_Ab_EarlByMins=0,IsPerformSameConsecutiveLate=0,IsDeductContiLateLeave=0,IsDeductLateByLeave=0,IsDeductEarlyByLeave=0,LateEarlyRecurringType='Daily Basis'";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        // Adds the optional-holiday setting, which the next UPDATE defaults to
                        // RestrictedHoliday.
                        strSql = "ALTER TABLE MasterSettings Add  OptionalHolidayType varchar(50)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);

                        strSql = "Update MasterSettings set  OptionalHolidayType='RestrictedHoliday'";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);



                        // Adds the consecutive early-going columns, which the following UPDATE
                        // defaults to the same values as in the other branches.
                        strSql = "ALTER TABLE Categories Add IsDeductCon_Le_Ab_EarlyByDays int,IsMarkConEarly int,AbsentTypeConEarly varchar(50),ConEarlyDay int,IsDeductContiEarlyLeave int,DeductContiEarlyLeaveDay varchar(50),DeductContiEarlyLeaveType1 int,DeductContiEarlyLeaveType2 int,DeductContiEarlyLeaveType3 int,DeductContiEarlyLeaveEarlyFor int,IsPerformSameConsecutiveEarly int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "Update Categories set IsDeductCon_Le_Ab_EarlyByDays=0,IsMarkConEarly=0,AbsentTypeConEarly='Full Day',ConEarlyDay=1,IsDeductContiEarlyLeave=0,DeductContiEarlyLeaveDay='Full Day',DeductContiEarlyLeaveType1=0,DeductContiEarlyLeaveType2=0,DeductContiEarlyLeaveType3=0,DeductContiEarlyLeaveEarlyFor=1,IsPerformSameConsecutiveEarly=0";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        // Same derived-flag rules as the Oracle branch, testing for exactly 1.
                        strSql = "Update Categories set IsDeductCon_Le_Ab_EarlyByDays=1 where IsMarkConEarly=1 or IsDeductContiEarlyLeave=1";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "Update Categories set IsDeductCon_Le_Ab_LateByDays=1 where IsMark=1 or IsDeductContiLateLeave=1";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "Update Categories set IsDeduct_Le_Ab_LateByMins=1 where IsMarkHalfDay_LateBy=1 or IsDeductLateByLeave=1";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);


                        strSql = "Update Categories set IsDeduct_Le_Ab_EarlByMins=1 where IsMarkHalfDay_EarlyGoing=1 or IsDeductEarlyByLeave=1";
                        eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);




                    }
                    // The version stamp is written last inside the transaction, so a failure in
                    // any earlier step jumps to the catch before the stamp is written.
                    strSql = "Update MasterSettings set Version='Pelvalio Smart Office Suite 6.9'";
                    eTime_ExecuteNonQueryWithTransaction(strSql, oleTransaction);
                    // The caller's copy is updated before Commit, so it reads 6.9 as soon as this
                    // line runs.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 6.9";
                   
                    // Commit makes all statements passed with oleTransaction permanent together.
                    oleTransaction.Commit();
                   
                    // Runs after the commit and without the transaction, copying each employee's
                    // DOJ into the new EffectiveFrom column. It needs EffectiveFrom to exist, so
                    // it must follow the ALTER that added it.
                    strSql = "Update Employees set EffectiveFrom=DOJ";
                    eTime_ExecuteNonQuery(strSql);
                }
                catch (Exception ex)
                {
                    // Undoes the statements passed with the transaction and returns the message as
                    // the method's result. The table drops done before or outside the transaction
                    // are not part of it.
                    oleTransaction.Rollback(); 
                    return ex.Message;
                }
            }
            // Reached both after a successful upgrade and when the stored version is not 6.8, so
            // an empty result alone does not tell the caller whether anything changed.
            return "";
        }
        #endregion

        /// <summary>
        /// Clears rows from EmployeeAttendanceEntry in two steps. First it deletes entries dated up
        /// to two months back. Then it deletes the whole table if any category with RecordStatus 1
        /// has IsPrefixMarkWOAndHAbsent, IsSuffixMarkWOAndHAbsent or IsBothMarkWOAndHAbsent set to
        /// 1.
        /// </summary>
        private void CheckAndDeleteEmployeeAtendanceEntry()
        {
            // The cut-off is the current local time minus two months, written as yyyy-MM-dd
            // between # signs, the Access date-literal form. Only the date part is kept, and the
            // test is <=, so rows dated on the cut-off day itself are deleted too. AddMonths
            // clamps the day, so from the 31st of a month the cut-off falls on the last day of the
            // shorter month.
            string strSql = "Delete from EmployeeAttendanceEntry where AttendanceDate<=#" + DateTime.Now.AddMonths(-2).ToString("yyyy-MM-dd") + "#";
            eTime_ExecuteNonQuery(strSql);

            // Only whether a matching row exists matters here, and any one of the three flags
            // equal to 1 is enough.
            strSql = "Select * from Categories where (IsPrefixMarkWOAndHAbsent=1 or IsSuffixMarkWOAndHAbsent=1 or IsBothMarkWOAndHAbsent=1)  and RecordStatus=1 ";
            OleDbDataReader objReader = eTime_ExecuteReader(strSql);
            // HasRows is true when the query returned at least one row. In that case every
            // attendance entry is removed, including the recent ones the first delete kept.
            if (objReader.HasRows)
            {
                strSql = "Delete from EmployeeAttendanceEntry";
                eTime_ExecuteNonQuery(strSql);
            }
            // An open OleDbDataReader keeps its connection busy, so the reader is closed once the
            // check is done.
            objReader.Close();

        }
        #endregion
    }
}
