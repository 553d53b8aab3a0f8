/*
 * Reads and writes the time-and-attendance tables through classes that derive from DatabaseGlobal.
 * Each class builds SQL text by concatenation and runs it through the inherited
 * eTime_ExecuteNonQuery, eTime_ExecuteScalar, eTime_ExecuteReader and eTime_FillDataTable helpers,
 * passing quoted string values through SqlLiteral.Escape. Several methods report results as
 * user-facing message strings instead of throwing; validation returns an empty string when the
 * input passes. Date literals are wrapped in # delimiters, and the log migration chooses SQL
 * Server or MS Access DDL by comparing the inherited DatabaseType string.
 */
using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Data.OleDb;
using eTimeMate;
using ralroNor.ClassObj;
namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Prepares text for a single-quoted SQL literal by doubling each single quote, so O'Brien
    /// becomes O''Brien and the quote no longer ends the literal.
    /// </summary>
    internal static class SqlLiteral
    {
        public static string Escape(string value)
        {
            // A null value becomes an empty literal, so callers build '' instead of failing on
            // Replace.
            if (value == null)
            {
                return "";
            }
            return value.Replace("'", "''");
        }
    }

    /// <summary>
    /// Saves, validates, deletes and reads multi-shift groups, and blocks deleting a group that
    /// active employees still reference.
    /// </summary>
    public class MultiShiftGroupManagement : DatabaseGlobal
    {
        /// <summary>
        /// Validation runs first and reads MultiShiftGroupId for its duplicate check, so it must
        /// come before the Remove calls below. An id above zero updates the rows matched by
        /// FilterExpression; zero or less inserts a new row. On failure the validation message is
        /// returned and nothing is written.
        /// </summary>
        public string AddorEditMultiShiftGroup(Hashtable objHashtable, string FilterExpression)
        {
            string strMessage = validateMultiShiftGroup(objHashtable);
            string strSQL = "";
            if (strMessage == "")
            {
                // Convert.ToInt32 of a null value gives 0, so a missing or null id is treated as a
                // new group.
                if (Convert.ToInt32(objHashtable["MultiShiftGroupId"]) > 0)
                {
                    // The id key is removed so that the generated UPDATE or INSERT does not write
                    // the key column from the hashtable.
                    objHashtable.Remove("MultiShiftGroupId");
                    strSQL = generateUpdateCommand("MultiShiftGroups", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL);
                    strMessage = "MultiShiftGroup Saved Successfully.";
                }
                else
                {
                    objHashtable.Remove("MultiShiftGroupId");
                    strSQL = generateInsertCommand("MultiShiftGroups", objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                    strMessage = "MultiShiftGroup Saved Successfully.";
                }
            }
            return strMessage;
        }
        /// <summary>
        /// Checks run in order and the first failure's message is returned. Lengths are measured
        /// after Trim, so 50 characters pass and 51 are rejected; a name of only spaces counts as
        /// empty. Both name keys and the id key must be present, or ToString throws on null.
        /// </summary>
        public  string validateMultiShiftGroup(Hashtable objHashtable)
        {
            if (objHashtable["MultiShiftGroupSName"].ToString().Trim() == "")
            {
                return "Please enter the MultiShiftGroup Short name.";
            }
            else
                if (objHashtable["MultiShiftGroupSName"].ToString().Trim().Length > 50)
                {
                    return "Please enter the MultiShiftGroup Short name with less than 50 character.";
                }

            if (objHashtable["MultiShiftGroupFName"].ToString().Trim() == "")
            {
                return "Please enter the MultiShiftGroup full name.";
            }
            else
                if (objHashtable["MultiShiftGroupFName"].ToString().Trim().Length > 50)
                {
                    return "Please enter the MultiShiftGroup full name with less than 50 character.";
                }


            
            // Only the short name must be unique. The group's own row is excluded by id, so
            // re-saving an unchanged group does not count as a duplicate; a new group with id 0 is
            // compared against every existing row.
            string strSql = "SELECT Count(*) from MultiShiftGroups where MultiShiftGroupSName='"+SqlLiteral.Escape(objHashtable["MultiShiftGroupSName"].ToString())+"' and MultiShiftGroupId<>"+ objHashtable["MultiShiftGroupId"].ToString();
            int intCount = Convert.ToInt32(eTime_ExecuteScalar(strSql));
            if (intCount > 0)
            {
                return "MultiShiftGroup Name is already exists";
            }

            return "";

        }


        /// <summary>
        /// Only employees with RecordStatus=1 block the delete; rows with any other status do not
        /// stop the group from being removed.
        /// </summary>
        public  string DeleteMultiShiftGroup(int MultiShiftGroupId)
        {
            string strSql = "SELECT Count(*) from Employees where MultiShiftGroupId=" + MultiShiftGroupId.ToString();
            strSql += " and RecordStatus=1";
            string strSql1 = "Delete from MultiShiftGroups where MultiShiftGroupId=" + MultiShiftGroupId.ToString();
            int intCount = 0;
            
            intCount = Convert.ToInt32(eTime_ExecuteScalar(strSql));
            if (intCount > 0)
            {
                return "Employees exists in this MultiShiftGroup, You can not delete";
            }
            
            eTime_ExecuteNonQuery(strSql1);
            return "MultiShiftGroup Deleted Successfully.";

        }
        /// <summary>
        /// Reads one row into a new MultiShiftGroup. The result of Read is not checked, so the id
        /// must exist for the column reads to succeed.
        /// </summary>
        public  MultiShiftGroup GetMultiShiftGroupDetails(int MultiShiftGroupId)
        {
            MultiShiftGroup objMultiShiftGroup = new MultiShiftGroup();
            string strSql="select * from MultiShiftGroups where MultiShiftGroupId="+MultiShiftGroupId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(strSql);
            objReader.Read();
            objMultiShiftGroup.MultiShiftGroupId = Convert.ToInt32(objReader["MultiShiftGroupID"]);
            // ShiftIds is kept exactly as the stored text, without parsing.
            objMultiShiftGroup.ShiftIds = objReader["ShiftIds"].ToString();
            objMultiShiftGroup.MultiShiftGroupSName = objReader["MultiShiftGroupSName"].ToString();
            objMultiShiftGroup.MultiShiftGroupFName = objReader["MultiShiftGroupFName"].ToString();
            objReader.Close();
            return objMultiShiftGroup;
        }

        /// <summary>
        /// Counts employees with RecordStatus=1 and Status 'Working'. The id is placed in the SQL
        /// without quotes, so it must be numeric text.
        /// </summary>
        public int getEmployeeCountMultiShiftGroupWise(string MultiShiftGroupId)
        {
            string strsql1 = "select count(*) from Employees where MultiShiftGroupId=" + MultiShiftGroupId + " and RecordStatus=1 and Status='Working'";
            int count= Convert.ToInt32(eTime_ExecuteScalar(strsql1));
            return count;
        }
    }

    /// <summary>
    /// Moves rows out of DeviceLogs into one table per calendar month, named DeviceLogs_ followed
    /// by the month number, an underscore and the year.
    /// </summary>
    public class MigrationManagement : DatabaseGlobal
    {
        public void TransferLogstoMonthWiseTable()
        {
            // On an empty DeviceLogs both aggregates are null, so the DBNull check below skips all
            // work.
            string strSql="Select max(LogDate) as MaxLogDate,Min(LogDate) as MinLogDate from DeviceLogs";
            OleDbDataReader objReader=eTime_ExecuteReader(strSql);
            if (objReader.Read())
            {
                if (objReader["MaxLogDate"] != DBNull.Value)
                {
                    DateTime nMaxDt = Convert.ToDateTime(objReader["MaxLogDate"]);
                    DateTime nMinDt = Convert.ToDateTime(objReader["MinLogDate"]); 
                    // The loop starts on the first day of the earliest log's month and steps one
                    // month at a time while not past the latest log. For example, an earliest log
                    // in mid-November and a latest in early January of the next year give three
                    // passes: November, December and January.
                    for (DateTime nDt = new DateTime(nMinDt.Year, nMinDt.Month, 1); nDt <= nMaxDt; nDt = nDt.AddMonths(1))
                    {
                        // The month is not zero-padded, so March gives DeviceLogs_3_ followed by
                        // the year.
                        string strLogMonthTable = "DeviceLogs_" + nDt.Month + "_" + nDt.Year;
                        string nStartDt = nDt.Year + "-" + nDt.Month + "-" + "01 00:00";
                        // DaysInMonth picks the last day, so February ends on the 28th or, in a
                        // leap year, the 29th; the range closes at 23:59 of that day.
                        string nEndDt = nDt.Year + "-" + nDt.Month + "-"+DateTime.DaysInMonth(nDt.Year,nDt.Month)+" 23:59";
                        string strCheckCount = "select count(*) from DeviceLogs where LogDate between #" + nStartDt + "# and #" + nEndDt + "#";
                        // Months with no logs are skipped, so no empty table is created for a gap
                        // in the data.
                        Int64 nCount =Convert.ToInt64(eTime_ExecuteScalar(strCheckCount));
                        if (nCount > 0)
                        {
                             
                            // Any exception from creating the table or its indexes is swallowed,
                            // for example when the month's table already exists from an earlier
                            // run. The copy below then still runs against whatever table exists.
                            try
                            {
                                // DatabaseType is compared as an exact string; any other value
                                // creates nothing and relies on the month table already existing.
                                if(DatabaseType =="SQL Server")
                                {
                                    strSql="CREATE TABLE " + strLogMonthTable + "(DeviceLogId int IDENTITY(1,1) NOT NULL,";
                                    strSql+="\tDownloadDate datetime NOT NULL,";
                                    strSql+="DeviceId int NOT NULL,";
                                    strSql+="UserId varchar(50) NOT NULL,";
                                    strSql+="LogDate datetime NOT NULL,";
                                    strSql+="Direction varchar(10) NOT NULL,";
                                    strSql+="AttDirection varchar(10) NOT NULL,";
                                    strSql+="AlternateAttDirection varchar(10) NULL,";
                                    strSql+="StatusCode varchar(10) NULL,";
                                    strSql+="WorkCode varchar(10) NULL,";
                                    strSql+="Duration int NULL,";
                                    strSql+="Remarks varchar(500) NULL,";
                                    strSql+="SMSFlag int NULL,";
                                    strSql+="VerificationMode varchar(50) NULL,";
                                    strSql+="IsApproved int NULL)";
                                    eTime_ExecuteNonQuery(strSql);
                                    // The non-unique index on LogDate, UserId and DeviceId is
                                    // created after the table, in the same try block.
                                    strSql="CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + strLogMonthTable + " ON " + strLogMonthTable + " (LogDate ASC,UserId ASC,DeviceId ASC)";
                                    eTime_ExecuteNonQuery(strSql);
                                    // IGNORE_DUP_KEY = ON makes SQL Server drop rows that repeat
                                    // an existing UserId and LogDate pair, with a warning, instead
                                    // of failing the whole INSERT ... SELECT.
                                    strSql = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + strLogMonthTable + " ON " + strLogMonthTable + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                                    eTime_ExecuteNonQuery(strSql);
                                    
                                }
                                else if (DatabaseType == "MS Access")
                                {
                                    // The Access column order differs from the SQL Server version;
                                    // this does not matter because the copy below names its
                                    // columns.
                                    strSql = "CREATE TABLE " + strLogMonthTable + " (DeviceLogId AUTOINCREMENT Not Null, DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,Constraint " + strLogMonthTable + "_PK Primary Key (DeviceLogId))";
                                    eTime_ExecuteNonQuery(strSql);
                                    strSql = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + strLogMonthTable + " (UserId ASC, LogDate ASC)";
                                    eTime_ExecuteNonQuery(strSql);
                                }
                            }
                            catch (Exception)
                            { }
                            // DeviceLogId is not copied, so each row gets a new identity value in
                            // the month table.
                            strSql = "Insert into " + strLogMonthTable + "(DownloadDate, DeviceId, UserId, LogDate, Direction, AttDirection, AlternateAttDirection, StatusCode, WorkCode, Duration, Remarks, SMSFlag, VerificationMode, IsApproved) select DownloadDate, DeviceId, UserId, LogDate, Direction, AttDirection, AlternateAttDirection, StatusCode, WorkCode, Duration, Remarks, SMSFlag, VerificationMode, IsApproved from DeviceLogs where LogDate between #" + nStartDt + "# and #" + nEndDt + "#";
                            eTime_ExecuteNonQuery(strSql);
                            // The delete uses the same date range and runs only after the copy, so
                            // an exception from the insert stops before any rows leave DeviceLogs.
                            strSql = "Delete from DeviceLogs where LogDate between #" + nStartDt + "# and #" + nEndDt + "#";
                            eTime_ExecuteNonQuery(strSql);

                        }
                    }
                }
                objReader.Close();
            }
        } 
    }

    /// <summary>
    /// Maps each built-in status code to a custom code, with one row per MainStatusCode kept by the
    /// upsert below.
    /// </summary>
    public class CustomizeStatusCodeManagement : DatabaseGlobal
    {
        public  DataTable getCustomizeStatusCode()
        {
            DataTable objTable = new DataTable();
            string strSql = "SELECT MainStatusCode,CustomStatusCode FROM CustomizeStatusCode";
            eTime_FillDataTable(strSql, "", objTable);
            return objTable;
        }
        /// <summary>
        /// Upserts keyed by MainStatusCode: when a row exists its custom code is overwritten,
        /// otherwise a new pair is inserted.
        /// </summary>
        public  void UpdateStatusCode(string MainStatusCode, string CustomStatusCode)
        {
            string strSql = "SELECT Count(*) FROM CustomizeStatusCode where MainStatusCode='" + SqlLiteral.Escape(MainStatusCode) + "'";
            int intCount = Convert.ToInt32(eTime_ExecuteScalar(strSql));
            if (intCount > 0)
            {
                strSql = "Update CustomizeStatusCode set CustomStatusCode='" + SqlLiteral.Escape(CustomStatusCode) + "' where MainStatusCode='" + SqlLiteral.Escape(MainStatusCode) + "'";
            }
            else
            {
                strSql = "insert into CustomizeStatusCode(CustomStatusCode,MainStatusCode) values('" + SqlLiteral.Escape(CustomStatusCode) + "','" + SqlLiteral.Escape(MainStatusCode) + "')";
            }
            eTime_ExecuteNonQuery(strSql);
        }
        /// <summary>
        /// Removes every row that has the given main code.
        /// </summary>
        public  void DeleteCustomizeStatusCode(string MainStatusCode)
        {
            string strSql = "Delete FROM CustomizeStatusCode where MainStatusCode='" + SqlLiteral.Escape(MainStatusCode) + "'";

            eTime_ExecuteNonQuery(strSql);
        }
    }
    public class DatabaseSettingsManagement : DatabaseGlobal
    { 
        
        /// <summary>
        /// Sets the inherited connection to null and its connection string to empty; nothing is
        /// written to the database here.
        /// </summary>
        public  void SaveDatabaseSettings()
        {
            objOleDbConnection = null;
            ConnectionString = "";
        }

        public  string GetDatabaseType()
        {
            return DatabaseType ;
        }
        public string GetConnectionStringSQLClient()
        {
            return GetConnectionstringSQLClient();
        }

        public  void ShrinkDatabase()
        {
            // Uses SQL Server syntax and needs an open inherited connection to read the database
            // name. Recovery is switched to SIMPLE so the log can be truncated, the logical file
            // eTimeMate_log is shrunk toward a 5 MB target, and recovery is then set back to FULL.
            string strSql = "ALTER DATABASE " + objOleDbConnection.Database + " SET RECOVERY SIMPLE;DBCC SHRINKFILE (eTimeMate_log, 5);ALTER DATABASE " + objOleDbConnection.Database + " SET RECOVERY FULL";
            eTime_ExecuteNonQuery(strSql);
        }
    }

    /// <summary>
    /// Records outgoing messages and later updates their success flag.
    /// </summary>
    public class MessageLogManagement : DatabaseGlobal
    {
        public void AddMessageLog(string EmployeeCode,string LogDate,string MessageText,string Status,int IsSuccess,string SMSLogMobileNumber)
        {
            // DownloadDate is the current local time, formatted as yyyy-MM-dd HH:mm:ss and placed
            // inside # delimiters, while LogDate is stored as the caller's text.
            string nDt = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string strSql = "Insert into MessageLogs(DownloadDate,EmployeeCode,LogDate,MessageText,Status,IsSuccess,SMSLogMobileNumber) values(#" + nDt + "#,'" + SqlLiteral.Escape(EmployeeCode) + "','" + SqlLiteral.Escape(LogDate) + "','" + SqlLiteral.Escape(MessageText) + "','" + SqlLiteral.Escape(Status) + "'," + IsSuccess + ",'"+SqlLiteral.Escape(SMSLogMobileNumber) +"')";
            eTime_ExecuteNonQuery(strSql);
        }

        public void UpdateMessageLog(string MessageLogId, int IsSuccess)
        {
            // MessageLogId is placed in the SQL without quotes, so it must be numeric text.
            string strSql = "Update MessageLogs set IsSuccess=" + IsSuccess + " where MessageLogId=" + MessageLogId;
            eTime_ExecuteNonQuery(strSql);
        }
    }
    /// <summary>
    /// Assigns multi-shift slots to a department for a given date.
    /// </summary>
    public class DepartmentMultiShiftManagement : DatabaseGlobal
    {
        /// <summary>
        /// Acts as a replace: any existing rows for the same Shiftdate and DepartmentId are deleted
        /// before the hashtable is inserted, so repeated calls leave one row per department and
        /// date. The hashtable must contain Shiftdate and DepartmentId, or ToString throws on null.
        /// </summary>
        public void AssignDepartmentMultiShift(Hashtable objHashtable,string FilterExpression)
        {
            string strSql = "";
            strSql = "Delete from MultiShiftDepartmentShift where Shiftdate=#" + objHashtable["Shiftdate"].ToString() + "# and DepartmentId=" + objHashtable["DepartmentId"].ToString();
            eTime_ExecuteNonQuery(strSql);
            strSql = generateInsertCommand("MultiShiftDepartmentShift", objHashtable);
            eTime_ExecuteNonQuery(strSql);
        }
        public  void DeleteDepartmentMultiShift(int MultiShiftDepartmentShiftId)
        {
            string strSql = "";
            strSql = "Delete from MultiShiftDepartmentShift where MultiShiftDepartmentShiftId=" + MultiShiftDepartmentShiftId.ToString();
            eTime_ExecuteNonQuery(strSql);
        }
        /// <summary>
        /// Reads one row into a new MultiShiftDepartmentShift. The row must exist, and each of the
        /// nine shift columns and DepartmentId must hold a value; a null becomes empty text and
        /// Convert.ToInt32 throws on it.
        /// </summary>
        public  MultiShiftDepartmentShift GetDepartmentMultiShiftDetails(int MultiShiftDepartmentShiftId)
        {
            MultiShiftDepartmentShift objShiftDepartment = new MultiShiftDepartmentShift();
            string strsql1 = "select * from MultiShiftDepartmentShift where MultiShiftDepartmentShiftId=" + MultiShiftDepartmentShiftId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(strsql1);
            objReader.Read();
            objShiftDepartment.MultiShiftId1 = Convert.ToInt32(objReader["MultiShiftId1"].ToString());
            objShiftDepartment.MultiShiftId2 = Convert.ToInt32(objReader["MultiShiftId2"].ToString());
            objShiftDepartment.MultiShiftId3 = Convert.ToInt32(objReader["MultiShiftId3"].ToString());
            objShiftDepartment.MultiShiftId4 = Convert.ToInt32(objReader["MultiShiftId4"].ToString());
            objShiftDepartment.MultiShiftId5 = Convert.ToInt32(objReader["MultiShiftId5"].ToString());
            objShiftDepartment.MultiShiftId6 = Convert.ToInt32(objReader["MultiShiftId6"].ToString());
            objShiftDepartment.MultiShiftId7 = Convert.ToInt32(objReader["MultiShiftId7"].ToString());
            objShiftDepartment.MultiShiftId8 = Convert.ToInt32(objReader["MultiShiftId8"].ToString());
            objShiftDepartment.MultiShiftId9 = Convert.ToInt32(objReader["MultiShiftId9"].ToString());
            objShiftDepartment.DepartmentId = Convert.ToInt32(objReader["DepartmentId"].ToString());
            // Shiftdate is kept as the reader's text, so its format follows the value's ToString
            // rather than a fixed pattern.
            objShiftDepartment.Shiftdate = objReader["Shiftdate"].ToString();
            objReader.Close();
            return objShiftDepartment;
        }
    }
    /// <summary>
    /// Assigns date ranges of multi-shift slots to employees, trimming, splitting or removing
    /// existing ranges so they do not overlap the new one.
    /// </summary>
    public class EmployeeMultiShiftManagement : DatabaseGlobal
    {
        /// <summary>
        /// The same object is reused for each employee: EmployeeId is overwritten on each pass. The
        /// existing ranges are adjusted before the insert; in the reverse order, the first query in
        /// CheckMultiShiftEmployeeShift would match the new row and delete it.
        /// </summary>
        public void AssignEmployeeMultiShift(MultiShiftEmployeeShift objEmployeeShift,string FilterExpression)
        {
            string strSql = "";
            string strFieldValues;
            foreach (string strEmployeeId in objEmployeeShift.EmployeeIds)
            {
                objEmployeeShift.EmployeeId = Convert.ToInt32(strEmployeeId);
                CheckMultiShiftEmployeeShift(objEmployeeShift);
                // The nine shift ids are joined into an unquoted, comma-separated list that
                // matches the nine columns named in the INSERT.
                strFieldValues = objEmployeeShift.MultiShiftId1 + "," + objEmployeeShift.MultiShiftId2 + "," + objEmployeeShift.MultiShiftId3 + "," + objEmployeeShift.MultiShiftId4 + "," + objEmployeeShift.MultiShiftId5 + "," + objEmployeeShift.MultiShiftId6 + "," + objEmployeeShift.MultiShiftId7 + "," + objEmployeeShift.MultiShiftId8 + "," + objEmployeeShift.MultiShiftId9;

                strSql = "Insert into MultiShiftEmployeeShift(MultiShiftId1,MultiShiftId2,MultiShiftId3,MultiShiftId4,MultiShiftId5,MultiShiftId6,MultiShiftId7,MultiShiftId8,MultiShiftId9,EmployeeId,Shiftdate,ToDate,LastModifiedBy) values(" + strFieldValues + ",'" + objEmployeeShift.EmployeeId.ToString() + "','" + objEmployeeShift.Shiftdate + "','" + objEmployeeShift.ToDate + "','" + SqlLiteral.Escape(objEmployeeShift.LastModifiedBy) + "')";
                eTime_ExecuteNonQuery(strSql);
            }
        }
        /// <summary>
        /// With the new range running from Shiftdate S to ToDate T, four passes adjust this
        /// employee's other rows. Rows fully inside S..T are deleted. Rows that start on or before
        /// S and end inside the range end on S-1. Rows that start inside the range start on T+1.
        /// Rows covering all of S..T are split around it. Earlier passes move matching rows out of
        /// later passes' conditions.
        /// </summary>
        public void CheckMultiShiftEmployeeShift(MultiShiftEmployeeShift objEmployeeShift)
        {
            string strsql1 = "select MultiShiftEmployeeShiftId from MultiShiftEmployeeShift where Shiftdate>=#" + objEmployeeShift.Shiftdate + "# and ToDate<=#" + objEmployeeShift.ToDate + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and MultiShiftEmployeeShiftId<>" + objEmployeeShift.MultiShiftEmployeeShiftId;
            OleDbDataReader objReader = eTime_ExecuteReader(strsql1);
            while (objReader.Read())
            {
                strsql1 = "Delete From MultiShiftEmployeeShift Where MultiShiftEmployeeShiftId=" + objReader["MultiShiftEmployeeShiftId"];
                eTime_ExecuteNonQuery(strsql1);
            }
            objReader.Close();

            // A row that ends on or after S, starts on or before S, and ends no later than T is
            // trimmed to end the day before S. Rows starting exactly on S that end within T were
            // already deleted by the first pass.
            strsql1 = "select MultiShiftEmployeeShiftId from MultiShiftEmployeeShift where ToDate>=#" + objEmployeeShift.Shiftdate + "# and Shiftdate<=#" + objEmployeeShift.Shiftdate + "# and ToDate<=#" + objEmployeeShift.ToDate + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and MultiShiftEmployeeShiftId<>" + objEmployeeShift.MultiShiftEmployeeShiftId;
            objReader = eTime_ExecuteReader(strsql1);
            while (objReader.Read())
            {
                strsql1 = "Update MultiShiftEmployeeShift set ToDate='" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") + "' Where MultiShiftEmployeeShiftId=" + objReader["MultiShiftEmployeeShiftId"];
                eTime_ExecuteNonQuery(strsql1);
            }
            objReader.Close();

            // A row that starts inside S..T has its start moved to the day after T. Rows that also
            // ended within T are already gone, so every remaining match ends after T.
            strsql1 = "select MultiShiftEmployeeShiftId from MultiShiftEmployeeShift where Shiftdate>=#" + objEmployeeShift.Shiftdate + "# and Shiftdate<=#" + objEmployeeShift.ToDate + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and MultiShiftEmployeeShiftId<>" + objEmployeeShift.MultiShiftEmployeeShiftId;
            objReader = eTime_ExecuteReader(strsql1);
            while (objReader.Read())
            {
                strsql1 = "Update MultiShiftEmployeeShift set Shiftdate='" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "' Where MultiShiftEmployeeShiftId=" + objReader["MultiShiftEmployeeShiftId"];
                eTime_ExecuteNonQuery(strsql1);
            }
            objReader.Close();

            // Splits a row that spans the whole new range. For example, an existing row for days 1
            // to 30 and a new range for days 10 to 20 match none of the earlier passes; here a
            // copy with the same shifts is inserted for days 21 to 30, and the original is cut to
            // days 1 to 9, leaving days 10 to 20 free.
            strsql1 = "select MultiShiftEmployeeShiftId,ToDate,MultiShiftId1,MultiShiftId2,MultiShiftId3,MultiShiftId4,MultiShiftId5,MultiShiftId6,MultiShiftId7,MultiShiftId8,MultiShiftId9 from MultiShiftEmployeeShift where Shiftdate<=#" + objEmployeeShift.Shiftdate + "# and ToDate>=#" + objEmployeeShift.ToDate + "# and EmployeeId=" + objEmployeeShift.EmployeeId + " and MultiShiftEmployeeShiftId<>" + objEmployeeShift.MultiShiftEmployeeShiftId;
            objReader = eTime_ExecuteReader(strsql1);
            string NewDate, whr;
            while (objReader.Read())
            {
                 // The original end date is kept so that the inserted tail runs to where the old
                 // range ended.
                 NewDate = Convert.ToDateTime(objReader["ToDate"]).ToString("yyyy-MM-dd");

                 whr = objReader["MultiShiftId1"] + "," + objReader["MultiShiftId2"] + "," + objReader["MultiShiftId3"] + "," + objReader["MultiShiftId4"] + "," + objReader["MultiShiftId5"] + "," + objReader["MultiShiftId6"] + "," + objReader["MultiShiftId7"] + "," + objReader["MultiShiftId8"] + "," + objReader["MultiShiftId9"];
                strsql1 = "Insert into MultiShiftEmployeeShift(MultiShiftId1,MultiShiftId2,MultiShiftId3,MultiShiftId4,MultiShiftId5,MultiShiftId6,MultiShiftId7,MultiShiftId8,MultiShiftId9,EmployeeId,Shiftdate,ToDate,LastModifiedBy) values(" + whr + ",'" + objEmployeeShift.EmployeeId + "','" + Convert.ToDateTime(objEmployeeShift.ToDate).AddDays(1).ToString("yyyy-MM-dd") + "','" + NewDate + "','" + SqlLiteral.Escape(objEmployeeShift.LastModifiedBy) + "')";
                eTime_ExecuteNonQuery(strsql1);
                // The original row is trimmed only after its tail copy is inserted, so the part
                // after T stays covered.
                strsql1 = "Update MultiShiftEmployeeShift set ToDate='" + Convert.ToDateTime(objEmployeeShift.Shiftdate).AddDays(-1).ToString("yyyy-MM-dd") + "' where MultiShiftEmployeeShiftId=" + objReader["MultiShiftEmployeeShiftId"];
                eTime_ExecuteNonQuery(strsql1);
            }
            objReader.Close();
        }
        public  void DeleteEmployeeMultiShift(long MultiShiftEmployeeShiftId)
        {
            string strSql = "";
            strSql = "Delete from MultiShiftEmployeeShift where MultiShiftEmployeeShiftId=" + MultiShiftEmployeeShiftId.ToString();
            eTime_ExecuteNonQuery(strSql);
        }
        /// <summary>
        /// The inner join with Employees returns no row when the employee is missing. The result of
        /// Read is not checked, so the id must exist and join to an employee; any null shift slot
        /// makes Convert.ToInt32 throw.
        /// </summary>
        public  MultiShiftEmployeeShift GetEmployeeMultiShiftDetails(long MultiShiftEmployeeShiftId)
        {
            MultiShiftEmployeeShift objShiftEmployee = new MultiShiftEmployeeShift();
            string strsql1 = "SELECT MultiShiftEmployeeShiftId, MultiShiftId1, MultiShiftId2, MultiShiftId3, MultiShiftId4, MultiShiftId5, MultiShiftId6, MultiShiftId7, MultiShiftId8, MultiShiftId9, Shiftdate,ToDate, MultiShiftEmployeeShift.EmployeeId,EmployeeName, EmployeeCode FROM MultiShiftEmployeeShift INNER JOIN Employees ON MultiShiftEmployeeShift.EmployeeId = Employees.EmployeeId where MultiShiftEmployeeShiftId=" + MultiShiftEmployeeShiftId.ToString();
            OleDbDataReader objReader = eTime_ExecuteReader(strsql1);
            objReader.Read();
            objShiftEmployee.MultiShiftId1 = Convert.ToInt32(objReader["MultiShiftId1"].ToString());
            objShiftEmployee.MultiShiftId2 = Convert.ToInt32(objReader["MultiShiftId2"].ToString());
            objShiftEmployee.MultiShiftId3 = Convert.ToInt32(objReader["MultiShiftId3"].ToString());
            objShiftEmployee.MultiShiftId4 = Convert.ToInt32(objReader["MultiShiftId4"].ToString());
            objShiftEmployee.MultiShiftId5 = Convert.ToInt32(objReader["MultiShiftId5"].ToString());
            objShiftEmployee.MultiShiftId6 = Convert.ToInt32(objReader["MultiShiftId6"].ToString());
            objShiftEmployee.MultiShiftId7 = Convert.ToInt32(objReader["MultiShiftId7"].ToString());
            objShiftEmployee.MultiShiftId8 = Convert.ToInt32(objReader["MultiShiftId8"].ToString());
            objShiftEmployee.MultiShiftId9 = Convert.ToInt32(objReader["MultiShiftId9"].ToString());
            objShiftEmployee.EmployeeId = Convert.ToInt32(objReader["EmployeeId"].ToString());
            // Both dates are kept as the reader's text, not converted to a fixed format.
            objShiftEmployee.Shiftdate = objReader["Shiftdate"].ToString();
            objShiftEmployee.ToDate = objReader["ToDate"].ToString();
            objShiftEmployee.EmployeeCode = objReader["EmployeeCode"].ToString();
            objShiftEmployee.EmployeeName = objReader["EmployeeName"].ToString();
            objReader.Close();
            return objShiftEmployee;
        }
    }
}
