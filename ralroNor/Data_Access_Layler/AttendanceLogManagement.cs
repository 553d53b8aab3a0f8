/*
 * Reads and rewrites attendance data in four kinds of table: EmployeeAttendanceEntry (one row per
 * employee and date, with an IsRecalRequired value), AttendanceLogs, the per-month
 * AttendanceLogs_<month>_<year> tables, and PreserveEmployeeAttendance, which holds remarks. Every
 * query is built as a string and run through the inherited eTime_ExecuteNonQuery,
 * eTime_ExecuteScalar, eTime_ExecuteReader and eTime_FillDataTable helpers. Seven of the nine
 * EmployeeAttendanceEntry methods treat any exception as a missing table and then run a CREATE
 * TABLE. The inherited DatabaseType picks SQL Server or MS Access syntax for that statement.
 * Lookups by EmployeeCode or EmployeeCodeInDevice first resolve an EmployeeId, and use "0" when
 * nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using eTimeMate;
using ralroNor.ClassObj;


namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Declares no fields, so the only state it uses is what it inherits from DatabaseGlobal, such
    /// as DatabaseType and the query helpers.
    /// </summary>
    public class AttendanceLogManagement  :DatabaseGlobal
    {
         /// <summary>
         /// Doubles each single quote so the text can sit inside a '...' SQL literal. For example,
         /// ab'c becomes ab''c, and null becomes an empty string rather than throwing.
         /// </summary>
         private static string SqlQuote(string value)
         {
             return value == null ? "" : value.Replace("'", "''");
         }

         /// <summary>
         /// Runs the caller's complete SQL text unchanged. Only the name ties it to remarks; the
         /// body accepts any statement.
         /// </summary>
         public void UpdateAttendanceLogRemarks(string StrSQL)
         {
             eTime_ExecuteNonQuery(StrSQL);
         }

        /// <summary>
        /// Replaces the entry for one employee and date by deleting and then inserting. Repeated
        /// calls therefore leave one row for the pair rather than accumulating duplicates.
        /// </summary>
        public void UpdateAttendanceEntry(string EmployeeId, string AttendanceDate, int IsRecalRequired)
         {
             try
             {
                 // Parses with the current culture, then rewrites the date as yyyy-MM-dd so the
                 // #...# date literal below is read the same way whatever the input format was.
                 DateTime dt = Convert.ToDateTime(AttendanceDate);
                 AttendanceDate = dt.ToString("yyyy-MM-dd");

                 // EmployeeId is spliced in without quotes, so it must be numeric text. An empty
                 // value yields "EmployeeId= and", which the database rejects, sending control to
                 // the catch.
                 string strSQL = "Delete from EmployeeAttendanceEntry where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate + "#";
                 eTime_ExecuteNonQuery(strSQL);
                  // The insert runs only after the delete succeeds. If the delete throws, no row
                  // is added on this call.
                  strSQL = "Insert into EmployeeAttendanceEntry(EmployeeId,AttendanceDate,IsRecalRequired) values("+ EmployeeId+",#"+AttendanceDate+"#,"+IsRecalRequired+")";
                 eTime_ExecuteNonQuery(strSQL);
             }
             catch (Exception ex)
             {
                 // Reached on any failure in the try block, whether from parsing the date, the
                 // delete or the insert. The row is not written again after the table is created,
                 // so the caller's entry is lost for this call.
                 string strSQL = "";
                 // String.Equals is case-sensitive, so DatabaseType must be exactly "SQL Server"
                 // or "MS Access". Any other value leaves strSQL empty, and an empty statement is
                 // executed.
                 if (DatabaseType.Equals("SQL Server"))
                     strSQL = "Create table dbo.EmployeeAttendanceEntry(EmployeeAttendanceEntryId   int identity(1,1), EmployeeId int not null, AttendanceDate DateTime not null,IsRecalRequired int Not Null)";
                 else if (DatabaseType.Equals("MS Access"))
                     strSQL = "Create table EmployeeAttendanceEntry(EmployeeAttendanceEntryId AUTOINCREMENT Not Null Primary key,EmployeeId Number,AttendanceDate DateTime,IsRecalRequired Number)";

                 // Anything thrown here propagates to the caller. For example, when the table
                 // already exists and the original failure had some other cause, CREATE TABLE
                 // fails and that error surfaces.
                 eTime_ExecuteNonQuery(strSQL);
                
             }
         }

         /// <summary>
         /// Deletes entries whose AttendanceDate lies in the range. BETWEEN includes both ends, so
         /// passing the same date twice removes exactly that day.
         /// </summary>
         public void UpdateAttendanceEntryDateRange(string EmployeeId, string FromDate,string ToDate)
         {
             try
             {
                 DateTime dt = Convert.ToDateTime(FromDate);
                 FromDate = dt.ToString("yyyy-MM-dd");

                 // Both bounds go through the same parse-and-format step, so they compare on equal
                 // terms in the BETWEEN clause.
                 ToDate = Convert.ToDateTime(ToDate).ToString ("yyyy-MM-dd");

                 string strSQL;
                 // An empty EmployeeId widens the delete to every employee in the range. Any other
                 // value limits it to that one id.
                 if (EmployeeId == "")
                 {
                     strSQL = "Delete from EmployeeAttendanceEntry where  AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                     eTime_ExecuteNonQuery(strSQL);
                 }
                 else
                 {
                     strSQL = "Delete from EmployeeAttendanceEntry where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                     eTime_ExecuteNonQuery(strSQL);
                 }
                 
             }
             catch (Exception ex)
             {
                 // Uses the same create-table fallback as UpdateAttendanceEntry: no delete is
                 // retried after the table is created.
                 string strSQL = "";
                 if (DatabaseType.Equals("SQL Server"))
                     strSQL = "Create table dbo.EmployeeAttendanceEntry(EmployeeAttendanceEntryId   int identity(1,1), EmployeeId int not null, AttendanceDate DateTime not null,IsRecalRequired int Not Null)";
                 else if (DatabaseType.Equals("MS Access"))
                     strSQL = "Create table EmployeeAttendanceEntry(EmployeeAttendanceEntryId AUTOINCREMENT Not Null Primary key,EmployeeId Number,AttendanceDate DateTime,IsRecalRequired Number)";

                 eTime_ExecuteNonQuery(strSQL);
             }
         }

         /// <summary>
         /// Resolves EmployeeCode to an EmployeeId, then clears that employee's entries in the
         /// inclusive range. Any exception is caught, and no table is created on this path.
         /// </summary>
         public void UpdateAttendanceEntryDateRangeByEmployeeCode(string EmployeeCode, string FromDate, string ToDate)
         {
             try
             {
                 string strSQL = "Select EmployeeId from Employees where EmployeeCode='" + SqlQuote(EmployeeCode) + "'";
                 object ObjEmployeeId=eTime_ExecuteScalar(strSQL);
                 // When no employee has this code, the scalar is null and EmployeeId stays "0".
                 // The delete then targets EmployeeId=0 rather than all employees.
                 string EmployeeId="0";
                 if (ObjEmployeeId != null)
                     EmployeeId = ObjEmployeeId.ToString();

                 DateTime dt = Convert.ToDateTime(FromDate);
                 FromDate = dt.ToString("yyyy-MM-dd");
                 ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");

                 // EmployeeId starts as "0" and is replaced only by a non-null scalar's text. This
                 // all-employees branch therefore runs only when that text is empty.
                 if (EmployeeId == "")
                 {
                     strSQL = "Delete from EmployeeAttendanceEntry where  AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                     eTime_ExecuteNonQuery(strSQL);
                 }
                 else
                 {
                     strSQL = "Delete from EmployeeAttendanceEntry where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                     eTime_ExecuteNonQuery(strSQL);
                 }

             }
             catch (Exception ex)
             {
             }
         }

         /// <summary>
         /// Same as UpdateAttendanceEntryDateRangeByEmployeeCode but matches
         /// Employees.EmployeeCodeInDevice. On failure it falls back to creating the table instead
         /// of doing nothing.
         /// </summary>
         public void UpdateAttendanceEntryDateRangeByEmployeeCodeInDevice(string EmployeeCodeInDevice, string FromDate, string ToDate)
         {
             try
             {
                 string strSQL = "Select EmployeeId from Employees where EmployeeCodeInDevice='" + SqlQuote(EmployeeCodeInDevice) + "'";
                 object ObjEmployeeId = eTime_ExecuteScalar(strSQL);
                 // An unmatched device code leaves "0", so only rows with EmployeeId=0 in the
                 // range are deleted.
                 string EmployeeId = "0";
                 if (ObjEmployeeId != null)
                     EmployeeId = ObjEmployeeId.ToString();

                 DateTime dt = Convert.ToDateTime(FromDate);
                 FromDate = dt.ToString("yyyy-MM-dd");
                 ToDate = Convert.ToDateTime(ToDate).ToString("yyyy-MM-dd");

                 if (EmployeeId == "")
                 {
                     strSQL = "Delete from EmployeeAttendanceEntry where  AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                     eTime_ExecuteNonQuery(strSQL);
                 }
                 else
                 {
                     strSQL = "Delete from EmployeeAttendanceEntry where EmployeeId=" + EmployeeId + " and AttendanceDate between #" + FromDate + "# and #" + ToDate + "#";
                     eTime_ExecuteNonQuery(strSQL);
                 }

             }
             catch (Exception ex)
             {
                 string strSQL = "";
                 if (DatabaseType.Equals("SQL Server"))
                     strSQL = "Create table dbo.EmployeeAttendanceEntry(EmployeeAttendanceEntryId   int identity(1,1), EmployeeId int not null, AttendanceDate DateTime not null,IsRecalRequired int Not Null)";
                 else if (DatabaseType.Equals("MS Access"))
                     strSQL = "Create table EmployeeAttendanceEntry(EmployeeAttendanceEntryId AUTOINCREMENT Not Null Primary key,EmployeeId Number,AttendanceDate DateTime,IsRecalRequired Number)";

                 eTime_ExecuteNonQuery(strSQL);
             }
         }

         /// <summary>
         /// Deletes one employee's entry on a single date. An unparsable date or a failed delete
         /// leads to the create-table fallback.
         /// </summary>
         public void UpdateAttendanceEntryByDate(string EmployeeId, string FromDate)
         {
             try
             {
                 DateTime dt = Convert.ToDateTime(FromDate);
                 FromDate = dt.ToString("yyyy-MM-dd");

                 string strSQL;
                 strSQL = "Delete from EmployeeAttendanceEntry where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + FromDate + "#";
                 eTime_ExecuteNonQuery(strSQL);
             }
             catch (Exception ex)
             {
                 string strSQL = "";
                 if (DatabaseType.Equals("SQL Server"))
                     strSQL = "Create table dbo.EmployeeAttendanceEntry(EmployeeAttendanceEntryId   int identity(1,1), EmployeeId int not null, AttendanceDate DateTime not null,IsRecalRequired int Not Null)";
                 else if (DatabaseType.Equals("MS Access"))
                     strSQL = "Create table EmployeeAttendanceEntry(EmployeeAttendanceEntryId AUTOINCREMENT Not Null Primary key,EmployeeId Number,AttendanceDate DateTime,IsRecalRequired Number)";

                 eTime_ExecuteNonQuery(strSQL);
             }
         }

         /// <summary>
         /// Deletes the entries on one date, either for the employee with EmployeeCode or, when the
         /// code is null or empty, for every employee.
         /// </summary>
         public void UpdateAttendanceEntryByEmployeeCode(string EmployeeCode, string AttendanceDate, int IsRecalRequired)
         {
             try
             {
                 // The date is normalised before the code is checked, so a bad date reaches the
                 // catch whichever branch would have run.
                 AttendanceDate = Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd");
                 if (!String.IsNullOrEmpty(EmployeeCode))
                 {
                     string strSQL = "Select EmployeeId from Employees where EmployeeCode='" + SqlQuote(EmployeeCode) + "'";
                     object ObjEmployeeId = eTime_ExecuteScalar(strSQL);
                     // A code with no matching employee leaves "0", so the delete touches only
                     // EmployeeId=0 on that date.
                     string EmployeeId = "0";
                     if (ObjEmployeeId != null)
                         EmployeeId = ObjEmployeeId.ToString();

                     strSQL = "Delete from EmployeeAttendanceEntry where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate + "#";
                     eTime_ExecuteNonQuery(strSQL);
                 }
                 else
                 {
                     string strSQL = "Delete from EmployeeAttendanceEntry where AttendanceDate=#" + AttendanceDate + "#";
                     eTime_ExecuteNonQuery(strSQL);
                 }
             }
             catch (Exception ex)
             {
                 string strSQL = "";
                 if (DatabaseType.Equals("SQL Server"))
                     strSQL = "Create table dbo.EmployeeAttendanceEntry(EmployeeAttendanceEntryId   int identity(1,1), EmployeeId int not null, AttendanceDate DateTime not null,IsRecalRequired int Not Null)";
                 else if (DatabaseType.Equals("MS Access"))
                     strSQL = "Create table EmployeeAttendanceEntry(EmployeeAttendanceEntryId AUTOINCREMENT Not Null Primary key,EmployeeId Number,AttendanceDate DateTime,IsRecalRequired Number)";

                 eTime_ExecuteNonQuery(strSQL);
             }
         }

         /// <summary>
         /// Mirrors UpdateAttendanceEntryByEmployeeCode, but resolves the employee by
         /// EmployeeCodeInDevice. A null or empty device code clears the date for everyone.
         /// </summary>
         public void UpdateAttendanceEntryByEmployeeCodeInDevice(string EmployeeCodeInDevice, string AttendanceDate, int IsRecalRequired)
         {
             try
             {
                 AttendanceDate = Convert.ToDateTime(AttendanceDate).ToString("yyyy-MM-dd");
                 if (!String.IsNullOrEmpty(EmployeeCodeInDevice))
                 {
                     string strSQL = "Select EmployeeId from Employees where EmployeeCodeInDevice='" + SqlQuote(EmployeeCodeInDevice) + "'";
                     object ObjEmployeeId = eTime_ExecuteScalar(strSQL);
                     string EmployeeId = "0";
                     if (ObjEmployeeId != null)
                         EmployeeId = ObjEmployeeId.ToString();

                     strSQL = "Delete from EmployeeAttendanceEntry where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate + "#";
                     eTime_ExecuteNonQuery(strSQL);
                 }
                 else
                 {
                     string strSQL = "Delete from EmployeeAttendanceEntry where  AttendanceDate=#" + AttendanceDate + "#";
                     eTime_ExecuteNonQuery(strSQL);
                 }
             }
             catch (Exception ex)
             {
                 string strSQL = "";
                 if (DatabaseType.Equals("SQL Server"))
                     strSQL = "Create table dbo.EmployeeAttendanceEntry(EmployeeAttendanceEntryId   int identity(1,1), EmployeeId int not null, AttendanceDate DateTime not null,IsRecalRequired int Not Null)";
                 else if (DatabaseType.Equals("MS Access"))
                     strSQL = "Create table EmployeeAttendanceEntry(EmployeeAttendanceEntryId AUTOINCREMENT Not Null Primary key,EmployeeId Number,AttendanceDate DateTime,IsRecalRequired Number)";

                 eTime_ExecuteNonQuery(strSQL);
             }
         }

         /// <summary>
         /// Empties EmployeeAttendanceEntry for all employees and dates. If the table is absent,
         /// the failure creates it instead.
         /// </summary>
         public void UpdateAttendanceEntryForMasterChanges()
         {
             try
             {
                 string strSQL;

                 strSQL = "Delete from EmployeeAttendanceEntry";
                 eTime_ExecuteNonQuery(strSQL);
             }
             catch (Exception ex)
             {
                 string strSQL = "";
                 if (DatabaseType.Equals("SQL Server"))
                     strSQL = "Create table dbo.EmployeeAttendanceEntry(EmployeeAttendanceEntryId   int identity(1,1), EmployeeId int not null, AttendanceDate DateTime not null,IsRecalRequired int Not Null)";
                 else if (DatabaseType.Equals("MS Access"))
                     strSQL = "Create table EmployeeAttendanceEntry(EmployeeAttendanceEntryId AUTOINCREMENT Not Null Primary key,EmployeeId Number,AttendanceDate DateTime,IsRecalRequired Number)";

                 eTime_ExecuteNonQuery(strSQL);
             }
         }


         /// <summary>
         /// Removes every entry for one employee across all dates. Unlike the other entry deletes,
         /// a failure here is caught and nothing further runs.
         /// </summary>
         public void UpdateAttendanceEntryForMasterChangesByEmployeeId(string EmployeeId)
         {
             try
             {
                 string strSQL;

                 strSQL = "Delete from EmployeeAttendanceEntry where EmployeeId=" + EmployeeId;
                 eTime_ExecuteNonQuery(strSQL);
             }
             catch (Exception ex)
             {
                
             }
         }

         /// <summary>
         /// Sets OverTimeE on one row of the month table and marks it with IsOverTimeOverride=1.
         /// </summary>
         public void UpdateAttendanceLogOverTime(string EmployeeId,string AttendanceDate, string OverTimeE)
         {
             // The month and year are not zero-padded, so month 3 gives AttendanceLogs_3_<year>,
             // not _03_. Every method that builds this name must use the same form.
             string strTablename = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month + "_" + Convert.ToDateTime(AttendanceDate).Year;
             string strSQL;
             // AttendanceDate is compared as a quoted string in the caller's original text, not as
             // the reformatted #...# literal used for EmployeeAttendanceEntry. It must therefore
             // already be in a form the database converts.
             strSQL = "Update " + strTablename + " set OverTimeE='" + SqlQuote(OverTimeE) + "',IsOverTimeOverride=1 where AttendanceDate='" + AttendanceDate + "' and EmployeeId=" + EmployeeId;
             eTime_ExecuteNonQuery(strSQL);
         }

         /// <summary>
         /// Collects the EmployeeId of every AttendanceLogs row that matches the caller's WHERE
         /// fragment. An employee with several matching log rows appears once per row.
         /// </summary>
         public List<string > GetEmployeesIds(string Attendancelogs_filterExpression)
         {
             List<string> list = new List<string>();
             
             string strSQL = string.Empty;
             // The argument is appended after "where", so it must be a complete condition. An
             // empty string leaves a bare WHERE that the database rejects.
             strSQL = "select EmployeeId from AttendanceLogs where " + Attendancelogs_filterExpression;
             OleDbDataReader dr;
             dr = eTime_ExecuteReader(strSQL);
             while (dr.Read())
             {
                 list.Add(dr["EmployeeId"].ToString());
             }

             dr.Close();
             return list;
         }

         /// <summary>
         /// Returns log rows joined with their employee, category, company, department, in-device,
         /// out-device and shift. Each join is INNER, so a log missing any of these is left out.
         /// </summary>
         public DataTable GetEmployees(string Attendancelogs_filterExpression)
         {
             DataTable dt = new DataTable();

             string strSQL = string.Empty;
             // Devices is joined twice, the second time as Devices_1, so the in-device and
             // out-device columns can be told apart. The nested parentheses follow the Access form
             // for chaining several joins.
             strSQL = "SELECT AttendanceLogId, AttendanceDate,Employees.EmployeeId,EmployeeName,CompanyAddress,BankAccountNumber,ESINo,PFNo,PANNo,Employees.Email,SalaryStructureId, EmployeeCode,StringCode,ReportTo,NumericCode,Designation,EmployementType,Location,Grade,Team,UIDNo,PANNo,UANNo,VoterIdNo,CategorySName,TotalDurationFormula,TotalDuration, InTime, OutTime,AttendanceLogs.ShiftDuration,IsPartialDay, Duration, LateBy, EarlyBy,Email, IsOnLeave,IsOnCompOff,IsOnRestrictedHoliday,LeaveTypeId, LeaveType, LeaveDuration, LeaveRemarks,LeaveStatus, IsonSpecialOff,IsOnRestrictedHoliday, SpecialOffType, SpecialOffRemark, WeeklyOff, Holiday,CompOff, PunchRecords,ReportPunchRecords,CompOff, PunchDirections,PunchDevicesName,Present, Absent,DailyLateLOP,DailyEarlyLOP, AttendanceLogs.Status as AttStatus, StatusCode,DetailedStatusCode,DetailedStatus, P1Status, P2Status, P3Status, OverTime, OverTimeE, MissedOutPunch, MissedInPunch,LateByAdjustment,LateComEarlygoingAdjustment,OverTime1,OverTime2,TotalDurationInHHMM,DeductedBreakDuration,LateGoingInHHMM,EarlyComingInHHMM,EarlyByAdjustment, AttendanceLogs.Remarks as AttRemarks,SMSFlag, Companies.CompanyId,CompanyFName, CompanySName, Departments.DepartmentId, DepartmentSName, Categories.CategoryId, CategorySName,IsDeductBreakHourFromD, Devices.DeviceId as InDeviceId, Devices.DeviceSName as InDeviceName,Devices.DeviceLocation as InDeviceLocation, Devices_1.DeviceId as OutDeviceId, Devices_1.DeviceSName as OutDeviceName,Devices_1.DeviceLocation as OutDeviceLocation, Shifts.ShiftId,ShiftName,FlexiShiftDuration, ShiftCode,Shifts.BeginTime,Shifts.EndTime,PartialDayBeginTime,PartialDayEndTime,Break1,Break2,Break1BeginTime,Break2BeginTime,Break1EndTime,Break2EndTime, Gender, Designation, DOJ, DOR, DOC, EmployeeCodeInDevice, EmployementType, Employees.Status, DOB, Employees.RecordStatus, Location, Grade, Team FROM ((((((AttendanceLogs INNER JOIN Employees ON AttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId) INNER JOIN Devices ON AttendanceLogs.InDeviceId = Devices.DeviceId) INNER JOIN Devices Devices_1 ON AttendanceLogs.OutDeviceId = Devices_1.DeviceId) INNER JOIN Shifts ON AttendanceLogs.ShiftId = Shifts.ShiftId where " + Attendancelogs_filterExpression;
         
             eTime_FillDataTable(strSQL, "", dt);
             return dt;
         }

         /// <summary>
         /// Returns the status, weekly-off and holiday values of the first matching row. When no
         /// row matches, it returns a fresh AttendanceLogs with default values.
         /// </summary>
         public AttendanceLogs GetEmployeeAttendanceLogsByEmployeeIdAttDate(string EmployeeId, string AttendanceDate)
         {
             string strSQL = string.Empty;
             AttendanceLogs objAttendanceLogs = new AttendanceLogs();
             
             // AttendanceDate is inserted unchanged between # marks, so the caller must pass a
             // date text the database can read as a literal.
             strSQL = "Select * from AttendanceLogs where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate+ "#";
             OleDbDataReader dr;
             dr = eTime_ExecuteReader(strSQL);
             if (dr.Read())
             {
           
                 objAttendanceLogs.Status = dr["Status"].ToString();
                 objAttendanceLogs.StatusCode = dr["StatusCode"].ToString();

                 objAttendanceLogs.DetailedStatus = dr["DetailedStatus"].ToString();
                 objAttendanceLogs.DetailedStatusCode = dr["DetailedStatusCode"].ToString();
                 // Convert.ToInt32 throws on DBNull, so a NULL WeeklyOff or Holiday makes this
                 // method throw.
                 objAttendanceLogs.WeeklyOff =Convert.ToInt32( dr["WeeklyOff"]);

                 objAttendanceLogs.Holiday = Convert.ToInt32( dr["Holiday"]);
                 
             }

             dr.Close();
             return objAttendanceLogs;
         }


         /// <summary>
         /// Reads one employee's day from the month table, then looks up PreserveEmployeeAttendance
         /// to fill IsPreserveAttendance and PreserveRemarks.
         /// </summary>
         public AttendanceLogs GetEmployeeAttendanceLogsByEmployeeIdAttDateForMultiTable(string EmployeeId, string AttendanceDate)
         {
             string strSQL = string.Empty;

             // Builds the same unpadded month-table name as UpdateAttendanceLogOverTime, so both
             // address the same table for a given date.
             string strTablename = "AttendanceLogs_" + Convert.ToDateTime(AttendanceDate).Month + "_" + Convert.ToDateTime(AttendanceDate).Year;
             AttendanceLogs objAttendanceLogs = new AttendanceLogs();

             
             strSQL = "Select * from " +strTablename +" where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate + "#";
             OleDbDataReader dr;
             dr = eTime_ExecuteReader(strSQL);
             if (dr.Read())
             {
                 // Convert.ToString turns DBNull into "", so missing in and out times become empty
                 // strings. The Convert.ToInt32 fields below instead throw on NULL.
                 objAttendanceLogs.InTime = Convert.ToString(dr["InTime"]);
                 objAttendanceLogs.OutTime = Convert.ToString(dr["OutTime"]);
                 objAttendanceLogs.LateBy = Convert.ToInt32(dr["LateBy"]);
                 objAttendanceLogs.EarlyBy = Convert.ToInt32(dr["EarlyBy"]);
                 objAttendanceLogs.OverTimeE = Convert.ToInt32(dr["OverTimeE"]);
                 objAttendanceLogs.Duration = Convert.ToInt32(dr["Duration"]);

                 objAttendanceLogs.Status = dr["Status"].ToString();
                 objAttendanceLogs.StatusCode = dr["StatusCode"].ToString();

                 objAttendanceLogs.DetailedStatus = dr["DetailedStatus"].ToString();
                 objAttendanceLogs.DetailedStatusCode = dr["DetailedStatusCode"].ToString();
                 objAttendanceLogs.WeeklyOff = Convert.ToInt32(dr["WeeklyOff"]);

                 objAttendanceLogs.Holiday = Convert.ToInt32(dr["Holiday"]);
             }

             dr.Close();


             string strSQLRemarks = "Select Remarks from PreserveEmployeeAttendance where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate + "#";
             object Remarks = eTime_ExecuteScalar(strSQLRemarks);
             // No preserve row (null) and a row with NULL Remarks are both treated as not
             // preserved. For example, Remarks "late bus" gives IsPreserveAttendance 1 and that
             // text.
             if (Remarks == null || Remarks == DBNull.Value)
             {
                 objAttendanceLogs.IsPreserveAttendance = 0;
                 objAttendanceLogs.PreserveRemarks = "";
             }
             else
             {
                 objAttendanceLogs.IsPreserveAttendance = 1;
                 objAttendanceLogs.PreserveRemarks = Remarks.ToString();
             }

             return objAttendanceLogs;
         }

        /// <summary>
        /// Uses the same test as the preserve lookup above: true only when a row exists and its
        /// Remarks is not NULL.
        /// </summary>
        public bool IsAttendanceOverride(string EmployeeId, string AttendanceDate)
         {
             string strSQLRemarks = "Select Remarks from PreserveEmployeeAttendance where EmployeeId=" + EmployeeId + " and AttendanceDate=#" + AttendanceDate + "#";
             object Remarks = eTime_ExecuteScalar(strSQLRemarks);
             if (Remarks == null || Remarks == DBNull.Value)
             {
                 return false;
             }
             else
             {
                 return true;
             }
         }

         /// <summary>
         /// Writes the caller's overridden values into the month table and rewrites the preserve
         /// record. Steps run in order: delete the preserve row, insert a new one if
         /// IsPreserveAttendance is set, then run the update.
         /// </summary>
         public void OverrideEmployeeAttendance( AttendanceLogs objAttendanceLogs)
         {
             string strTablename = "AttendanceLogs_" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Month + "_" + Convert.ToDateTime(objAttendanceLogs.AttendanceDate).Year;
             string strSQL;
             string strSQLUpdate;

             // Numeric fields such as LateBy and Duration are written as quoted text, so the
             // database must convert them to the column types.
             strSQLUpdate = "Update " + strTablename +" set Status='"+objAttendanceLogs.Status+"',StatusCode='"+objAttendanceLogs.StatusCode+"',InTime='"+
             objAttendanceLogs.InTime+"',OutTime='"+objAttendanceLogs.OutTime+"',LateBy='"+objAttendanceLogs.LateBy+"',EarlyBy='"+objAttendanceLogs.EarlyBy+
             "',OverTimeE='"+objAttendanceLogs.OverTimeE+"',Duration='"+objAttendanceLogs.Duration+"',Present='"+objAttendanceLogs.Present+"',Absent='"+objAttendanceLogs.Absent+
             "',Holiday='"+objAttendanceLogs.Holiday+"',WeeklyOff='"+objAttendanceLogs.WeeklyOff+"'"+  " where AttendanceDate='"+objAttendanceLogs.AttendanceDate+"' and EmployeeId="+objAttendanceLogs.EmployeeId;
             
             // Deleting first keeps at most one preserve row per employee and date from this
             // method. It also means an IsPreserveAttendance of 0 removes an existing mark.
             strSQL ="Delete from PreserveEmployeeAttendance where AttendanceDate='"+objAttendanceLogs.AttendanceDate+"' and EmployeeId="+objAttendanceLogs.EmployeeId;
             eTime_ExecuteNonQuery(strSQL);

             // Convert.ToBoolean treats any non-zero value as true. For example, 1 inserts the
             // preserve row and 0 skips it.
             if (Convert.ToBoolean( objAttendanceLogs.IsPreserveAttendance))
             {
                 strSQL = "Insert into PreserveEmployeeAttendance(AttendanceDate,EmployeeId,Remarks) values(#"+objAttendanceLogs.AttendanceDate+"# ,"+objAttendanceLogs.EmployeeId+",'"+SqlQuote(objAttendanceLogs.PreserveRemarks)+"')";
                 eTime_ExecuteNonQuery(strSQL);
             }
             
             // The update runs last, so if it throws, the preserve-row changes above are already
             // applied.
             eTime_ExecuteNonQuery(strSQLUpdate);
         }


         /// <summary>
         /// Adds up the Absent column over the rows getDataGridRecords returns for this employee
         /// and range. For example, rows of 0.5 and 1 give 1.5.
         /// </summary>
         public double GetAbsentDaysByEmployeeIdAndMonth(string EmployeeId, string FromDate,string ToDate)
         {
             DataGridManagement objDataGridManagement = new DataGridManagement();
             // The filter already requires Absent>0, so only days that contribute to the sum are
             // fetched.
             DataTable dt = objDataGridManagement.getDataGridRecords("AttendanceLogs", "Employees.EmployeeId=" + EmployeeId + " and Absent>0", FromDate, ToDate);

             double Absent = 0;
             foreach (DataRow dr in dt.Rows)
             {
              Absent =Absent+ Convert.ToDouble(dr["Absent"]);
             }

                 
             return Absent;
         }
    }
}
