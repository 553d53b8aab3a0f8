/*
 * Upgrades the database schema one release step at a time, from 5.6 to 5.7 and then from 5.7 to
 * 5.8. Each step reads the stored version text from MasterSettings and does nothing unless it
 * matches the exact source version. It then runs its DDL and seed statements on one transaction
 * over the inherited connection, with one dialect for MS Access and another for every other
 * DatabaseType, writes the next version into MasterSettings and commits. Because each step looks
 * for the version the previous step writes, calling OfficeSuite56to57 before OfficeSuite57to58
 * takes a 5.6 database straight to 5.8, while the reverse order moves it only to 5.7.
 */
#region NameSpaces

using System;
#endregion

namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : eTimeMate.DatabaseGlobal

    {

        /// <summary>
        /// Adds the EmployeeFamilyMember and CustomizeReport tables, seeds one CustomizeReport row
        /// and marks the database as 5.7. It returns an empty string when the step succeeds or is
        /// skipped, and the exception message when any statement fails. The ref object's Version is
        /// updated only on the success path, so a caller can tell whether the upgrade applied.
        /// </summary>
        private string OfficeSuite56to57(ref ClassObj.MasterDetail objMasterDetail)
        {
            string strSql = string.Empty;
            string strVersion = "";
            // MasterSettings is read through a single scalar value, so the first row's Version is
            // what decides whether this step runs.
            strSql = "Select Version from MasterSettings";

            // The version is read before the transaction is opened, so the check does not take
            // part in it.
            strVersion = eTime_ExecuteScalar(strSql).ToString();
            // The comparison is exact and case-sensitive. Any other text, including a later
            // version, skips the whole step and falls through to return "".
            if (strVersion.Equals("Pelvalio Smart Office Suite 5.6"))
            {
                // Every statement below is passed this transaction, so they are all committed or
                // rolled back as one unit on the shared connection.
                System.Data.OleDb.OleDbTransaction objOleDBTransaction = objOleDbConnection.BeginTransaction();
                try
                {
                    // Only the exact text "MS Access" selects the Access dialect (AUTOINCREMENT,
                    // YesNo, Text). Any other DatabaseType gets the identity(1,1) and varchar
                    // dialect in the else branch.
                    if (DatabaseType == "MS Access")
                    {
                        // The three flags are YesNo columns, and DateOfBirth is stored as Text
                        // rather than a date type.
                        strSql = "CREATE TABLE EmployeeFamilyMember (EmployeeFamilyMemberId AUTOINCREMENT Not Null Primary key,EmployeeId Number,IsNominated YesNo,IsDependent YesNo,IsCoveredUnderMediclaim YesNo,Name Text,DateOfBirth Text,Nationality Text,Gender Text,BloodGroup Text,Profession Text,Relationship Text,MedicalHistory Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        // CustomizeReport holds two grouping columns and 31 field columns, Field1
                        // through Field31, matching the 31 field values seeded next.
                        strSql = "CREATE TABLE CustomizeReport (CustomizeReportId AUTOINCREMENT Not Null Primary key,Group1 Text,Group2 Text,Field1 Text,Field2 Text,Field3 Text,Field4 Text,Field5 Text,Field6 Text,Field7 Text,Field8 Text,Field9 Text,Field10 Text,Field11 Text,Field12 Text,Field13 Text,Field14 Text,Field15 Text,Field16 Text,Field17 Text,Field18 Text,Field19 Text,Field20 Text,Field21 Text,Field22 Text,Field23 Text,Field24 Text,Field25 Text,Field26 Text,Field27 Text,Field28 Text,Field29 Text,Field30 Text,Field31 Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        // Seeds the default report layout. Group1 and Group2 name columns
                        // (AttendanceDate, DepartmentSName), and each FieldN value packs three
                        // parts joined by '$': the text false, a column name and a label. For
                        // example, Field3 is 'false$EmployeeName$Employee Name'.
                        strSql = "Insert Into CustomizeReport(Group1,Group2,Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20," +
                                                           "Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31) values(" +
                                                           "'AttendanceDate','DepartmentSName','false$AttendanceDate$Attendance Date','false$EmployeeCode$Employee Code','false$EmployeeName$Employee Name','false$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','false$ShiftCode$Shift Code','false$BeginTime$Begin Time','false$EndTime$End Time','false$InTime$In Time','false$OutTime$Out Time','false$Duration$Duration','false$LateBy$LateBy','false$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff'," +
                                                           "'false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','false$OverTime$Over Time','false$AttStatus$Att Status','false$StatusCode$Status Code')";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                    }

                    else
                    {
                        // In this dialect the YesNo flags become int and every text column is
                        // varchar(255). The primary key is declared as a named constraint instead
                        // of inline.
                        strSql = "CREATE TABLE EmployeeFamilyMember (EmployeeFamilyMemberId  Int identity(1,1),EmployeeId int,IsNominated int,IsDependent int,IsCoveredUnderMediclaim int,Name varchar(255),DateOfBirth varchar(255),Nationality varchar(255),Gender varchar(255),BloodGroup varchar(255),Profession varchar(255),Relationship varchar(255),MedicalHistory varchar(255),CONSTRAINT EmployeeFamilyMember_PK PRIMARY KEY (EmployeeFamilyMemberId))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE CustomizeReport (CustomizeReportId Int identity(1,1),Group1 varchar(255),Group2 varchar(255),Field1 varchar(255),Field2 varchar(255),Field3 varchar(255),Field4 varchar(255),Field5 varchar(255),Field6 varchar(255),Field7 varchar(255),Field8 varchar(255),Field9 varchar(255),Field10 varchar(255),Field11 varchar(255),Field12 varchar(255),Field13 varchar(255),Field14 varchar(255),Field15 varchar(255),Field16 varchar(255),Field17 varchar(255),Field18 varchar(255),Field19 varchar(255),Field20 varchar(255),Field21 varchar(255),Field22 varchar(255),Field23 varchar(255),Field24 varchar(255),Field25 varchar(255),Field26 varchar(255),Field27 varchar(255),Field28 varchar(255),Field29 varchar(255),Field30 varchar(255),Field31 varchar(255),CONSTRAINT CustomizeReport_PK PRIMARY KEY (CustomizeReportId))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        // Seeds the same single layout row, in the same column order as the Access
                        // branch.
                        strSql = "Insert Into CustomizeReport(Group1,Group2,Field1,Field2,Field3,Field4,Field5,Field6,Field7,Field8,Field9,Field10,Field11,Field12,Field13,Field14,Field15,Field16,Field17,Field18,Field19,Field20," +
                                                         "Field21,Field22,Field23,Field24,Field25,Field26,Field27,Field28,Field29,Field30,Field31) values(" +
                                                         "'AttendanceDate','DepartmentSName','false$AttendanceDate$Attendance Date','false$EmployeeCode$Employee Code','false$EmployeeName$Employee Name','false$DepartmentSName$Department','false$Designation$Designation','false$DOJ$DOJ','false$DOR$DOR','false$EmployementType$EmployementType','false$Location$Location','false$Grade$Grade','false$Team$Team','false$ShiftName$Shift Name','false$ShiftCode$Shift Code','false$BeginTime$Begin Time','false$EndTime$End Time','false$InTime$In Time','false$OutTime$Out Time','false$Duration$Duration','false$LateBy$LateBy','false$EarlyBy$EarlyBy','false$LeaveType$LeaveType','false$LeaveStatus$Leave Status','false$LeaveRemarks$Leave Remarks','false$IsonSpecialOff$IsonSpecialOff'," +
                                                         "'false$PunchRecords$Punch Records','false$P1Status$P1Status','false$P2Status$P2Status','false$P3Status$P3Status','false$OverTime$Over Time','false$Status$Status','false$StatusCode$StatusCode')";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                    }

                    // The version marker is written last, through the same transaction, so this
                    // line is reached only if every schema statement above ran without throwing.
                    strSql = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.7'";
                    eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                    // The ref object is updated here so the caller sees the new version without
                    // reading MasterSettings again.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.7";
                    objOleDBTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // On any failure the transaction is rolled back and the message is returned in
                    // place of throwing. A non-empty return therefore signals failure to the
                    // caller.
                    objOleDBTransaction.Rollback();
                    return ex.Message;
                }

            }
            // Reached both after a successful commit and when the version did not match, so an
            // empty string alone does not show that the step actually ran.
            return "";
        }

        /// <summary>
        /// Adds the recruitment, project, timesheet and training tables, adds columns to three
        /// existing tables and marks the database as 5.8. Its return values follow the same
        /// convention as OfficeSuite56to57: an empty string when the step succeeds or is skipped,
        /// the exception message when it fails.
        /// </summary>
        private string OfficeSuite57to58(ref ClassObj.MasterDetail objMasterDetail)
        {
            string strSql = string.Empty;
            string strVersion = "";
            strSql = "Select Version from MasterSettings";

            // As in the previous step, only the first value returned from MasterSettings decides
            // whether this step applies.
            strVersion = eTime_ExecuteScalar(strSql).ToString();
            // This matches the exact text OfficeSuite56to57 writes on success, which is what lets
            // the two steps run back to back.
            if (strVersion.Equals("Pelvalio Smart Office Suite 5.7"))
            {
                // All ten CREATE TABLE and three ALTER TABLE statements share this one
                // transaction.
                System.Data.OleDb.OleDbTransaction objOleDBTransaction = objOleDbConnection.BeginTransaction();
                try
                {
                    

                    // The same dialect switch is used here: only "MS Access" takes this branch.
                    if (DatabaseType == "MS Access")
                    {
                        // Creates ten new tables. Columns such as JobTitleId, VacancyId,
                        // CustomerId, ProjectId and TrainingId refer to other new tables only as
                        // plain Number columns, with no declared foreign keys.
                        strSql = "CREATE TABLE JobTitles (JobTitleId AUTOINCREMENT Not Null Primary key,JobTitleName Text,Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE Vacancies (VacancyId AUTOINCREMENT Not Null Primary key,JobTitleId Number,VacancyName Text,HiringManagerId Number,NumberOfPosition Number,Description Text,IsActive YesNo)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        // DateOfApplication is the only date-typed column in Candidates. Every
                        // other candidate detail is Text.
                        strSql = "CREATE TABLE Candidates (CandidateId AUTOINCREMENT Not Null Primary key,VacancyId Number,CandidateStatus Text,CandidateName Text,Address Text,City Text,State Text,ZipCode Text,Country Text,MobileNumber Text,eMail Text,Keywords Text,Comment Text,DateOfApplication DateTime,MaritialStatus Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE Customers (CustomerId AUTOINCREMENT Not Null Primary key,CustomerName Text,Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE Projects (ProjectId AUTOINCREMENT Not Null Primary key,CustomerId Number,ProjectName Text,ProjectAdminId Number,Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE ProjectActivity (ProjectActivityId  AUTOINCREMENT Not Null Primary key,ProjectId Number,ActivityName Text,Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE EmployeesTimeSheet (EmployeesTimeSheetId   AUTOINCREMENT Not Null Primary key,EmployeeId Number,StartDate DateTime,EndDate DateTime)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        // Each TimeSheetHours row links one timesheet, project and activity, and
                        // stores a numeric hour count for each day of the week.
                        strSql = "CREATE TABLE TimeSheetHours (TimeSheetHoursId   AUTOINCREMENT Not Null Primary key,EmployeesTimeSheetId Number,ProjectId Number,ProjectActivityId Number,MondayHour Number,TuesdayHour Number,WednesdayHour Number,ThursdayHour Number,FridayHour Number,SaturdayHour Number,SundayHour Number)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE Training (TrainingId  AUTOINCREMENT Not Null Primary key,CourseName Text,CompanyId Number,DateSchedule DateTime,CoordinatorId Number,Status Text,TrainingTime Text,Location Text, Description Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE EmployeeTraining (EmployeeTrainingId AUTOINCREMENT Not Null Primary key,TrainingId Number,EmployeeId Number,Status Text)";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);

                        // These ALTERs extend tables that must already exist from earlier
                        // versions. If any of them is missing, the statement throws and the whole
                        // step rolls back.
                        strSql = "ALTER TABLE SMSSettings ADD IsAllInOutPunches YesNo";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "ALTER TABLE DeviceLogs ADD SMSFlag YesNo";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        // Adds two columns, LeaveYear and LeaveLapse, in a single ALTER statement.
                        strSql = "ALTER TABLE EmployeesLeavesBalance ADD LeaveYear Number,LeaveLapse Number";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                    }

                    else
                    {
                        // This dialect sizes names and short codes as varchar(50) and
                        // descriptions, addresses, keywords and comments as varchar(500). YesNo
                        // flags become int here as well.
                        strSql = "CREATE TABLE JobTitles (JobTitleId Int identity(1,1),JobTitleName varchar(50),Description varchar(500),CONSTRAINT JobTitle_PK PRIMARY KEY (JobTitleId))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE Vacancies (VacancyId Int identity(1,1),JobTitleId int,VacancyName varchar(50),HiringManagerId int,NumberOfPosition int,Description varchar(500),IsActive int,CONSTRAINT Vacancies_PK PRIMARY KEY (VacancyId))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        // Candidates is created with an identity column but without the named
                        // PRIMARY KEY constraint that the other tables in this branch declare.
                        strSql = "CREATE TABLE Candidates (CandidateId Int identity(1,1),VacancyId int,CandidateStatus varchar(50),CandidateName varchar(50),Address varchar(500),City varchar(50),State varchar(50),ZipCode varchar(50),Country varchar(50),MobileNumber varchar(50),eMail varchar(50),Keywords varchar(500),Comment varchar(500),DateOfApplication DateTime,MaritialStatus varchar(50))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE Customers (CustomerId Int identity(1,1),CustomerName varchar(50),Description varchar(500),CONSTRAINT Customers_PK PRIMARY KEY (CustomerId))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE Projects (ProjectId Int identity(1,1),CustomerId int,ProjectName varchar(50),ProjectAdminId int,Description varchar(500),CONSTRAINT Projects_PK PRIMARY KEY (ProjectId))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE ProjectActivity (ProjectActivityId Int identity(1,1),ProjectId int,ActivityName varchar(50),Description varchar(500),CONSTRAINT ProjectActivity_PK PRIMARY KEY (ProjectActivityId))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE EmployeesTimeSheet (EmployeesTimeSheetId   Int identity(1,1),EmployeeId Int,StartDate DateTime,EndDate DateTime,CONSTRAINT EmployeesTimeSheet_PK PRIMARY KEY (EmployeesTimeSheetId))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        // The weekday hour columns are Int in this dialect, so fractional hours
                        // cannot be stored.
                        strSql = "CREATE TABLE TimeSheetHours (TimeSheetHoursId   Int identity(1,1),EmployeesTimeSheetId Int,ProjectId Int,ProjectActivityId Int,MondayHour Int,TuesdayHour Int,WednesdayHour Int,ThursdayHour Int,FridayHour Int,SaturdayHour Int,SundayHour Int,CONSTRAINT TimeSheetHours_PK PRIMARY KEY (TimeSheetHoursId))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE Training (TrainingId Int identity(1,1),CourseName varchar(50),CompanyId int,DateSchedule DateTime,CoordinatorId int,Status varchar(50),TrainingTime varchar(50),Location varchar(50), Description varchar(500),CONSTRAINT Training_PK PRIMARY KEY (TrainingId))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "CREATE TABLE EmployeeTraining (EmployeeTrainingId Int identity(1,1),TrainingId int,EmployeeId int,Status Varchar(50),CONSTRAINT EmployeeTraining_PK PRIMARY KEY (EmployeeTrainingId))";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);

                        // The new flag columns use int to stand in for the Access YesNo type,
                        // matching how IsActive is typed in Vacancies above.
                        strSql = "ALTER TABLE SMSSettings ADD IsAllInOutPunches int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        strSql = "ALTER TABLE DeviceLogs ADD SMSFlag int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                        // Adds both leave columns in one statement, as the Access branch does.
                        strSql = "ALTER TABLE EmployeesLeavesBalance ADD LeaveYear Int,LeaveLapse Int";
                        eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                    }
                    
                    // Written after all DDL in the same transaction. It is the value
                    // OfficeSuite57to58 compares against on a later call, so a committed 5.8 makes
                    // this step a no-op from then on.
                    strSql = "Update MasterSettings set Version='Pelvalio Smart Office Suite 5.8'";
                    eTime_ExecuteNonQueryWithTransaction(strSql, objOleDBTransaction);
                    // Updated before Commit, so the caller's object reflects 5.8 once this method
                    // returns an empty string.
                    objMasterDetail.Version = "Pelvalio Smart Office Suite 5.8";
                    objOleDBTransaction.Commit();
                }
                catch (Exception ex)
                {
                    // Rolls back every statement issued on this transaction and reports the
                    // exception message instead of throwing.
                    objOleDBTransaction.Rollback();
                    return ex.Message;
                }
                finally
                {
                    // Runs after the commit, after the rollback and its return alike, so the
                    // transaction object is disposed on both the success and the failure path.
                    if (objOleDBTransaction != null)
                        objOleDBTransaction.Dispose();
                }

            }
            // Reached after a successful commit or when the stored version was not exactly 5.7.
            return "";
        }
    }
}
