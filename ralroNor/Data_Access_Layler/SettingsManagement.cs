/*
 * Reads and writes the application's settings tables through an OLE DB connection, copying
 * single-row tables such as MasterSettings, DeviceSettings, SMSSettings and several report-layout
 * tables into plain settings objects. Every query is built as a SQL string and handed to the
 * eTime_Execute helpers from DatabaseGlobal, and text values are quoted through EscapeSqlText
 * where the code calls it. Getters open a reader, read at most the first row, copy columns by name
 * into properties and close the reader, filling in defaults for some null columns. Some getters
 * swallow exceptions and return partly filled objects, while others let errors reach the caller.
 * The hand-built UPDATE statements either have no WHERE clause or target a fixed id, so each
 * settings table is treated as holding one row.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data.OleDb;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Takes its query helpers (eTime_ExecuteReader, eTime_ExecuteScalar, eTime_ExecuteNonQuery,
    /// eTime_ExecuteNonQueryWithOutFilter and generateUpdateCommand) from DatabaseGlobal and
    /// declares no fields of its own. Instances therefore carry no state between calls, and each
    /// method builds and runs its own statements from scratch.
    /// </summary>
    public class SettingsManagement : DatabaseGlobal
    {
        /// <summary>
        /// Prepares any value to sit between single quotes in a SQL literal by doubling each
        /// apostrophe, so the text can't becomes can''t, which the database reads back as can't.
        /// Convert.ToString on a null reference or on DBNull yields an empty string, so a missing
        /// value is written as ''. The result has no surrounding quotes, and every caller adds them
        /// itself.
        /// </summary>
        private static string EscapeSqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        #region Common
        /// <summary>
        /// Writes a hashtable of column-name/value pairs into TableName through
        /// generateUpdateCommand, then copies some of those values into other tables. The
        /// attendance refresh on AttendanceLogManagement runs first, before any statement in this
        /// method executes. The returned message is the same fixed text on every path that does not
        /// throw, so a caller cannot tell from it whether the extra LeaveTypes or Shifts updates
        /// ran.
        /// </summary>
        public string UpdateSettings(Hashtable objHashtable, string TableName)
        {
            AttendanceLogManagement objAttendanceLog = new AttendanceLogManagement();
            // Called before the settings update is executed, so anything this refresh reads from
            // the settings tables still holds the values that were in place before this call.
            objAttendanceLog.UpdateAttendanceEntryForMasterChanges();
            string strSQL = generateUpdateCommand(TableName, objHashtable, "");
            // The generic statement goes through eTime_ExecuteNonQuery, whereas UpdateSMSSettings
            // sends its statement through eTime_ExecuteNonQueryWithOutFilter.
            eTime_ExecuteNonQuery(strSQL);
            // Hashtable's indexer returns null both for a missing key and for a key stored with a
            // null value, so either case skips the LeaveTypes update. The value is placed unquoted
            // into the statement through ToString, so it must render as a number: 5 produces
            // YearlyLimit=5.
            if (objHashtable["RestrictedHolidayLimit"] != null)
            {
                string effectiveDate;
                DateTime currentDate = DateTime.Now;
                // Builds the first day of the current year as yyyy-01-01 text from DateTime.Now,
                // so the new limit counts as effective from January 1 of whatever year the
                // settings are saved in, not from the save day itself.
                effectiveDate = currentDate.Year + "-01-01";
                // Only the LeaveTypes row with LeaveTypeId 1 changes, and its limit and
                // effective-from date are set together in one statement.
                strSQL = "Update LeaveTypes set YearlyLimit=" + objHashtable["RestrictedHolidayLimit"].ToString() + ",LeaveTypeEffFrom='" + effectiveDate + "' where LeaveTypeId=1";
                eTime_ExecuteNonQuery(strSQL);
            }
            // String.Equals here is ordinal and case-sensitive, so a table name passed with
            // different casing, such as mastersettings, skips the shift copy below whatever the
            // generic update above did with it.
            if (TableName.Equals("MasterSettings"))
            {
                // Both shift times must be present. When only one is supplied, neither column of
                // the Shifts row changes. Both values are escaped and quoted, and only the row
                // with ShiftId 2 is written.
                if (objHashtable["ShiftBeginTime"] != null && objHashtable["ShiftEndTime"] != null)
                {
                    strSQL = "Update Shifts set BeginTime='" + EscapeSqlText(objHashtable["ShiftBeginTime"]) + "',EndTime='" + EscapeSqlText(objHashtable["ShiftEndTime"]) + "' where ShiftId=2";
                    eTime_ExecuteNonQuery(strSQL);
                }
            }
            return "Details Updated Successfully.";
        }
        #endregion
        #region SMSSettings

        /// <summary>
        /// Runs the same hashtable-driven update as UpdateSettings with none of its side effects:
        /// no attendance refresh and no LeaveTypes or Shifts copy. It executes through
        /// eTime_ExecuteNonQueryWithOutFilter instead of eTime_ExecuteNonQuery, so moving a caller
        /// from one method to the other also changes which helper runs the statement. It returns
        /// the same fixed success text.
        /// </summary>
        public string UpdateSMSSettings(Hashtable objHashtable, string TableName)
        {
            string strSQL = generateUpdateCommand(TableName, objHashtable, "");
            eTime_ExecuteNonQueryWithOutFilter(strSQL);
            return "Details Updated Successfully.";

        }
        #endregion
        #region FetchControllerLogs
        /// <summary>
        /// Copies the connection details of the first FetchControllerLogs row into a new object.
        /// Read's result is checked, so an empty table yields an object that holds only its
        /// constructor defaults rather than throwing. Every column goes through ToString, which
        /// turns DBNull into an empty string. The password column is copied as stored, with no
        /// transformation. Nothing is caught, so a failed query or a missing column reaches the
        /// caller.
        /// </summary>
        public FetchControllerLogs GetFetchControllerLogs()
        {
            FetchControllerLogs objFetchControllerLogs = new FetchControllerLogs();
            string strSQL = "select * from FetchControllerLogs";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
            if (objOleDbDataReader.Read())
            {
                objFetchControllerLogs.DatabaseType = objOleDbDataReader["DatabaseType"].ToString();
                objFetchControllerLogs.Authentication = objOleDbDataReader["Authentication"].ToString();
                objFetchControllerLogs.DatabaseServer = objOleDbDataReader["DatabaseServer"].ToString();
                objFetchControllerLogs.DatabaseName = objOleDbDataReader["DatabaseName"].ToString();
                objFetchControllerLogs.UserName = objOleDbDataReader["UserName"].ToString();
                objFetchControllerLogs.DatabasePassword = objOleDbDataReader["DatabasePassword"].ToString();
                objFetchControllerLogs.PortNumber = objOleDbDataReader["PortNumber"].ToString();
            }
            objOleDbDataReader.Close();

            return objFetchControllerLogs;
        }
        #endregion
        #region DeviceSettings
        /// <summary>
        /// Reads the first DeviceSettings row. Read's return value is ignored, so the table must
        /// hold a row: with none, the first column access throws InvalidOperationException, and
        /// nothing in this method catches it.
        /// </summary>
        public DeviceSettings GetDeviceSettingsDetails()
        {
            var objDeviceSettings = new DeviceSettings();
            string strSQL = "select * from DeviceSettings";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
            objOleDbDataReader.Read();
            objDeviceSettings.IsAutoDownLoading = Convert.ToInt16(objOleDbDataReader["IsAutoDownLoading"]);
            objDeviceSettings.IsAutoClearLogs = Convert.ToInt16(objOleDbDataReader["IsAutoClearLogs"]);
            // IsParallelDatabaseDownload is the only column here that maps DBNull to 0. The other
            // flag and interval columns go straight to Convert.ToInt16, which throws
            // InvalidCastException on DBNull and OverflowException for values above 32767.
            objDeviceSettings.IsParallelDatabaseDownload = objOleDbDataReader["IsParallelDatabaseDownload"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsParallelDatabaseDownload"]);
            objDeviceSettings.IsDownLoadingFromBegining = Convert.ToInt16(objOleDbDataReader["IsDownLoadingFromBegining"]);
            objDeviceSettings.DownloadInterval = Convert.ToInt16(objOleDbDataReader["DownloadInterval"]);
            // CheckedDeviceIds is copied as the raw stored text. This method does not split or
            // validate it.
            objDeviceSettings.CheckedDeviceIds = objOleDbDataReader["CheckedDeviceIds"].ToString();
            objOleDbDataReader.Close();
            return objDeviceSettings;
        }
        #endregion

        #region MasterSettings
        /// <summary>
        /// Returns MasterSettings.AttendanceLockOn as an integer with two fallbacks. A DBNull or
        /// null result gives 1, the same default GetMasterSettingsDetails applies. An exception
        /// from the scalar query leaves the initial 0, so a return of 0 comes either from a stored
        /// 0 or from a failed query. The final Convert.ToInt16 sits outside the try, so a
        /// non-numeric value or one above 32767 throws to the caller.
        /// </summary>
        public int GetAttendanceLockOnDay()
        {
            string strCommand = "select AttendanceLockOn from MasterSettings";
            object value = 0;
            try
            {
                // The DBNull and null branches below set the same value, so a null column and an
                // empty result both read as 1.
                value = eTime_ExecuteScalar(strCommand);
                if (value == DBNull.Value)
                {
                    value = 1;
                }
                else if (value == null)
                {
                    value = 1;
                }
            }
            catch (Exception)
            {
            }
            return Convert.ToInt16(value);
        }
        /// <summary>
        /// Reads MasterSettings.IsLockAttendance as a boolean, defaulting to false.
        /// Convert.ToBoolean maps a null result to false and a non-zero number to true. A DBNull or
        /// a string other than True/False throws, and the empty catch turns that into false as
        /// well, so false covers both "not locked" and "could not read".
        /// </summary>
        public bool IsLockAttendance()
        {
            string strCommand = "select IsLockAttendance from MasterSettings";
            bool IsLock = false;
            try
            {
                IsLock = Convert.ToBoolean(eTime_ExecuteScalar(strCommand));

            }
            catch (Exception)
            {
            }
            return IsLock;
        }

        /// <summary>
        /// Follows the same pattern as IsLockAttendance for the IsUsePushDataCollectorService
        /// column: false on null, DBNull, unconvertible values or any query error.
        /// GetMasterSettingsDetails reads the same column with an explicit DBNull check and the
        /// same false default, so the two agree on a null column.
        /// </summary>
        public bool IsUsePushDataCollectorService()
        {

            string strCommand = "select IsUsePushDataCollectorService from MasterSettings";
            bool IsUse = false;
            try
            {
                IsUse = Convert.ToBoolean(eTime_ExecuteScalar(strCommand));

            }
            catch (Exception)
            {
            }
            return IsUse;
        }

        /// <summary>
        /// Queries the IsBackgroundLeaveRunning flag from the database on every call, since this
        /// class caches nothing, so repeated calls see whatever value is currently stored. Any
        /// failure reports false, which a caller cannot tell apart from a stored false.
        /// </summary>
        public bool IsBackgroundLeaveRunning()
        {
            string strCommand = "select IsBackgroundLeaveRunning from MasterSettings";
            bool IsLeaveRunning = false;
            try
            {
                IsLeaveRunning = Convert.ToBoolean(eTime_ExecuteScalar(strCommand));
            }
            catch (Exception)
            {
            }
            return IsLeaveRunning;
        }
        #endregion
        #region ExcludeSMSDays
        /// <summary>
        /// Reads the first ExcludeSMSDays row without checking Read, so the table must not be
        /// empty. CheckExcludeSMSDefaultValue inserts a row of zero flags and an empty ExcludeDays
        /// when it is, so calling it first provides a row for this read. The flag columns have no
        /// null check and throw on DBNull. ExcludeDays goes through Convert.ToString, which gives
        /// an empty string for DBNull.
        /// </summary>
        public ExcludeSMSDays GetExcludeSMSDaysDetails()
        {
            ExcludeSMSDays objExcludeSMSDays = new ExcludeSMSDays();
            string strSQL = "select * from ExcludeSMSDays";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
            objOleDbDataReader.Read();
            objExcludeSMSDays.IsFirstIn = Convert.ToInt16(objOleDbDataReader["IsFirstIn"]);
            objExcludeSMSDays.IsLastOut = Convert.ToInt16(objOleDbDataReader["IsLastOut"]);
            objExcludeSMSDays.IsAllInOut = Convert.ToInt16(objOleDbDataReader["IsAllInOut"]);
            objExcludeSMSDays.IsNoPunch = Convert.ToInt16(objOleDbDataReader["IsNoPunch"]);
            objExcludeSMSDays.IsNoPunch = Convert.ToInt16(objOleDbDataReader["IsNoPunch"]);
            objExcludeSMSDays.IsPresent = Convert.ToInt16(objOleDbDataReader["IsPresent"]);
            objExcludeSMSDays.IsAbsent = Convert.ToInt16(objOleDbDataReader["IsAbsent"]);
            objExcludeSMSDays.ExcludeDays = Convert.ToString(objOleDbDataReader["ExcludeDays"]);
            objOleDbDataReader.Close();

            return objExcludeSMSDays;
        }

        #endregion
        #region CustomizeReportSetting
        /// <summary>
        /// Copies the single CustomizeFormatSettings row into one report settings object. The row
        /// holds nine data-field slots, each with a source, header, format and prefix text, along
        /// with the In, Out and Break labels, the header switch and the export file-naming columns.
        /// Read is not checked and nothing is caught, so an empty table or a missing column throws
        /// to the caller.
        /// </summary>
        public CustomizeFormatSettingsReport GetCustomizeFormatSettingsReportDetails()
        {
            CustomizeFormatSettingsReport objCustomizeFormatSettingsReport = new CustomizeFormatSettingsReport();
            string strSQL = "select * from CustomizeFormatSettings";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
            objOleDbDataReader.Read();
            // IsEtimeTrackLiteFormat, like ShowHeader and IsPrefix further down, has no DBNull
            // check and throws InvalidCastException on a null column.
            objCustomizeFormatSettingsReport.IsEtimeTrackLiteFormat = Convert.ToInt16(objOleDbDataReader["IsEtimeTrackLiteFormat"]);
            objCustomizeFormatSettingsReport.DataField1 = objOleDbDataReader["DataField1"].ToString();
            objCustomizeFormatSettingsReport.DataField2 = objOleDbDataReader["DataField2"].ToString();
            objCustomizeFormatSettingsReport.DataField3 = objOleDbDataReader["DataField3"].ToString();
            objCustomizeFormatSettingsReport.DataField4 = objOleDbDataReader["DataField4"].ToString();
            objCustomizeFormatSettingsReport.DataField5 = objOleDbDataReader["DataField5"].ToString();
            objCustomizeFormatSettingsReport.DataField6 = objOleDbDataReader["DataField6"].ToString();
            objCustomizeFormatSettingsReport.DataField7 = objOleDbDataReader["DataField7"].ToString();
            objCustomizeFormatSettingsReport.DataField8 = objOleDbDataReader["DataField8"].ToString();
            objCustomizeFormatSettingsReport.DataField9 = objOleDbDataReader["DataField9"].ToString();
            objCustomizeFormatSettingsReport.DataField1Header = objOleDbDataReader["DataField1Header"].ToString();
            objCustomizeFormatSettingsReport.DataField2Header = objOleDbDataReader["DataField2Header"].ToString();
            objCustomizeFormatSettingsReport.DataField3Header = objOleDbDataReader["DataField3Header"].ToString();
            objCustomizeFormatSettingsReport.DataField4Header = objOleDbDataReader["DataField4Header"].ToString();
            objCustomizeFormatSettingsReport.DataField5Header = objOleDbDataReader["DataField5Header"].ToString();
            objCustomizeFormatSettingsReport.DataField6Header = objOleDbDataReader["DataField6Header"].ToString();
            objCustomizeFormatSettingsReport.DataField7Header = objOleDbDataReader["DataField7Header"].ToString();
            objCustomizeFormatSettingsReport.DataField8Header = objOleDbDataReader["DataField8Header"].ToString();
            objCustomizeFormatSettingsReport.DataField9Header = objOleDbDataReader["DataField9Header"].ToString();
            objCustomizeFormatSettingsReport.DataField1Format = objOleDbDataReader["DataField1Format"].ToString();
            objCustomizeFormatSettingsReport.DataField2Format = objOleDbDataReader["DataField2Format"].ToString();
            objCustomizeFormatSettingsReport.DataField3Format = objOleDbDataReader["DataField3Format"].ToString();
            objCustomizeFormatSettingsReport.DataField4Format = objOleDbDataReader["DataField4Format"].ToString();
            objCustomizeFormatSettingsReport.DataField5Format = objOleDbDataReader["DataField5Format"].ToString();
            objCustomizeFormatSettingsReport.DataField6Format = objOleDbDataReader["DataField6Format"].ToString();
            objCustomizeFormatSettingsReport.DataField7Format = objOleDbDataReader["DataField7Format"].ToString();
            objCustomizeFormatSettingsReport.DataField8Format = objOleDbDataReader["DataField8Format"].ToString();
            objCustomizeFormatSettingsReport.DataField9Format = objOleDbDataReader["DataField9Format"].ToString();
            objCustomizeFormatSettingsReport.DataField1PrefixText = objOleDbDataReader["DataField1PrefixText"].ToString();
            objCustomizeFormatSettingsReport.DataField2PrefixText = objOleDbDataReader["DataField2PrefixText"].ToString();
            objCustomizeFormatSettingsReport.DataField3PrefixText = objOleDbDataReader["DataField3PrefixText"].ToString();
            objCustomizeFormatSettingsReport.DataField4PrefixText = objOleDbDataReader["DataField4PrefixText"].ToString();
            objCustomizeFormatSettingsReport.DataField5PrefixText = objOleDbDataReader["DataField5PrefixText"].ToString();
            objCustomizeFormatSettingsReport.DataField6PrefixText = objOleDbDataReader["DataField6PrefixText"].ToString();
            objCustomizeFormatSettingsReport.DataField7PrefixText = objOleDbDataReader["DataField7PrefixText"].ToString();
            objCustomizeFormatSettingsReport.DataField8PrefixText = objOleDbDataReader["DataField8PrefixText"].ToString();
            objCustomizeFormatSettingsReport.DataField9PrefixText = objOleDbDataReader["DataField9PrefixText"].ToString();
            objCustomizeFormatSettingsReport.InText = objOleDbDataReader["InText"].ToString();
            objCustomizeFormatSettingsReport.OutText = objOleDbDataReader["OutText"].ToString();
            objCustomizeFormatSettingsReport.BreakInText = objOleDbDataReader["BreakInText"].ToString();
            objCustomizeFormatSettingsReport.BreakOutText = objOleDbDataReader["BreakOutText"].ToString();
            objCustomizeFormatSettingsReport.ShowHeader = Convert.ToInt16(objOleDbDataReader["ShowHeader"]);
            // CreateFileLastDownload is the one Int16 column in this method that falls back to 0
            // when null.
            objCustomizeFormatSettingsReport.CreateFileLastDownload = objOleDbDataReader["CreateFileLastDownload"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["CreateFileLastDownload"]);
            // A stored timestamp becomes 24-hour yyyy-MM-dd HH:mm:ss text, so half past two in the
            // afternoon reads as 14:30:00. A null column becomes the fixed fallback literal, which
            // has no seconds part, so code parsing this string must accept both lengths.
            objCustomizeFormatSettingsReport.LastLogDownloadDate = objOleDbDataReader["LastLogDownloadDate"] == System.DBNull.Value ? "1900-01-01 00:00" : Convert.ToDateTime(objOleDbDataReader["LastLogDownloadDate"]).ToString("yyyy-MM-dd HH:mm:ss");
            objCustomizeFormatSettingsReport.FileNameFormat = objOleDbDataReader["FileNameFormat"].ToString();
            objCustomizeFormatSettingsReport.IsPrefix = Convert.ToInt16(objOleDbDataReader["IsPrefix"]);
            objCustomizeFormatSettingsReport.PrefixText = objOleDbDataReader["PrefixText"].ToString();
            objCustomizeFormatSettingsReport.FileExtension = objOleDbDataReader["FileExtension"].ToString();
            objCustomizeFormatSettingsReport.FieldSeparator = objOleDbDataReader["FieldSeparator"].ToString();
            // Both employee-code suffix columns map DBNull to an empty string, the same result
            // ToString alone gives for DBNull.
            objCustomizeFormatSettingsReport.EmpCodeSuffixText = objOleDbDataReader["EmpCodeSuffixText"] == DBNull.Value ? "" : objOleDbDataReader["EmpCodeSuffixText"].ToString();
            objCustomizeFormatSettingsReport.EmpDCodeSuffixText = objOleDbDataReader["EmpDCodeSuffixText"] == DBNull.Value ? "" : objOleDbDataReader["EmpDCodeSuffixText"].ToString();
            objOleDbDataReader.Close();

            return objCustomizeFormatSettingsReport;
        }
        #endregion
        #region LastLogDate

        /// <summary>
        /// Sets one column in every row of TableName, since the statement has no WHERE clause.
        /// TableName and FieldName are spliced in as identifiers, so they must be valid table and
        /// column names as they stand.
        /// </summary>
        public void UpdateSettingsScaler(string TableName, string FieldName, string FieldValue)
        {

            string strCommand = "";
            if (FieldName == "LastLogDownloadDate")
            {
                // For LastLogDownloadDate, FieldValue goes in unquoted and unescaped, so the
                // caller must pass a complete SQL expression, such as a value already wrapped in
                // quotes or a function call.
                strCommand = "Update " + TableName + " set " + FieldName + "=" + FieldValue;
            }
            else
            {
                // Every other field is escaped and wrapped in quotes, so the text can't is written
                // as 'can''t' and a null value as ''.
                strCommand = "Update " + TableName + " set " + FieldName + "='" + EscapeSqlText(FieldValue) + "'";
            }
            eTime_ExecuteNonQuery(strCommand);
        }

        /// <summary>
        /// Reads one column from the query result and returns it through ToString. A DBNull column
        /// comes back as an empty string, and numbers or dates come back in the current culture's
        /// format. Nothing is caught, so if eTime_ExecuteScalar returns null, the ToString call
        /// throws NullReferenceException to the caller.
        /// </summary>
        public string GetSettingsScaler(string TableName, string FieldName)
        {
            string strCommand = "Select " + FieldName + " from " + TableName;
            string value = eTime_ExecuteScalar(strCommand).ToString();
            return value;
        }


        /// <summary>
        /// Builds the full MasterDetail object from the first MasterSettings row. The whole copy
        /// sits in one try with an empty catch, so the first failing column stops the copy there: a
        /// missing column, a DBNull in an unchecked conversion, a value outside Int16 range, or no
        /// row at all. Every later property keeps its constructor default. Callers always get an
        /// object back, never an exception, but cannot tell a partial read from a full one.
        /// </summary>
        public MasterDetail GetMasterSettingsDetails()
        {
            MasterDetail objMasterSettings = new MasterDetail();
            try
            {
                string strSQL = "select * from MasterSettings";
                OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
                objOleDbDataReader.Read();
                // IsDeviceCodeSame is converted without a DBNull check, so a null here ends the
                // copy before any other property is set.
                objMasterSettings.IsDeviceCodeSame = Convert.ToInt16(objOleDbDataReader["IsDeviceCodeSame"]);
                objMasterSettings.IsFixedShift = Convert.ToInt16(objOleDbDataReader["IsFixedShift"]);
                objMasterSettings.ShiftBeginTime = objOleDbDataReader["ShiftBeginTime"].ToString();
                objMasterSettings.ShiftEndTime = objOleDbDataReader["ShiftEndTime"].ToString();
                objMasterSettings.AttendanceYearStartOn = objOleDbDataReader["AttendanceYearStartOn"].ToString();
                objMasterSettings.PunchBeginDuration = objOleDbDataReader["PunchBeginDuration"].ToString();
                objMasterSettings.MinDiffBetweenTwoPunch = objOleDbDataReader["MinDiffBetweenTwoPunch"].ToString();
                objMasterSettings.IsAutoShift = Convert.ToInt16(objOleDbDataReader["IsAutoShift"]);
                // LiecenceKey, Version and the memo subjects and texts use ToString, so a null in
                // any of them becomes an empty string and never ends the copy.
                objMasterSettings.LiecenceKey = objOleDbDataReader["LiecenceKey"].ToString();
                objMasterSettings.Version = objOleDbDataReader["Version"].ToString();
                // From here on, many columns have an explicit default for DBNull:
                // RestrictedHolidayLimit 5, ODAppliedBeforeDays 5, AttendanceLockOn 1 (the
                // fallback GetAttendanceLockOnDay also uses), QuarterDayLeaveDuration 1000,
                // NotPresentDays 30, LeaveCreditDay 1, and mostly an empty string for text
                // columns.
                objMasterSettings.RestrictedHolidayLimit = objOleDbDataReader["RestrictedHolidayLimit"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["RestrictedHolidayLimit"]) : 5;
                objMasterSettings.MemoAbsentSubject = objOleDbDataReader["MemoAbsentSubject"].ToString();
                objMasterSettings.MemoLateEarlySubject = objOleDbDataReader["MemoLateEarlySubject"].ToString();
                objMasterSettings.MemoMissedPunchSubject = objOleDbDataReader["MemoMissedPunchSubject"].ToString();
                objMasterSettings.MemoSignature = objOleDbDataReader["MemoSignature"].ToString();
                objMasterSettings.MemoAbsentText = objOleDbDataReader["MemoAbsentText"].ToString();
                objMasterSettings.MemoLateEarlyText = objOleDbDataReader["MemoLateEarlyText"].ToString();
                objMasterSettings.MemoMissedPunchText = objOleDbDataReader["MemoMissedPunchText"].ToString();
                objMasterSettings.MemoHalfDayForLateEarlySubject = objOleDbDataReader["MemoHalfDayForLateEarlySubject"].ToString();
                objMasterSettings.MemoHalfDayForLateEarlyText = objOleDbDataReader["MemoHalfDayForLateEarlyText"].ToString();
                // IsAutoBackUp falls back to 0, and AutoBackuppath goes through ToString, so an
                // unset backup configuration reads as switched off with an empty path.
                objMasterSettings.IsAutoBackUp = objOleDbDataReader["IsAutoBackUp"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["IsAutoBackUp"]) : 0;
                objMasterSettings.AutoBackuppath = objOleDbDataReader["AutoBackuppath"].ToString();
                // BackupDays and LastBackUpDate are kept as text through Convert.ToString, so a
                // null becomes an empty string, and a date column comes back in the current
                // culture's format rather than a fixed pattern.
                objMasterSettings.BackupDays = Convert.ToString(objOleDbDataReader["BackupDays"]);
                objMasterSettings.LastBackUpDate = Convert.ToString(objOleDbDataReader["LastBackUpDate"]);
                objMasterSettings.EmployeePhotoRepository = Convert.ToString(objOleDbDataReader["EmployeePhotoRepository"]);
                objMasterSettings.EmployeeDocumentRepository = Convert.ToString(objOleDbDataReader["EmployeeDocumentRepository"]);
                objMasterSettings.IsUsePushDataCollectorService = objOleDbDataReader["IsUsePushDataCollectorService"] != DBNull.Value ? Convert.ToBoolean(objOleDbDataReader["IsUsePushDataCollectorService"]) : false;
                objMasterSettings.ODAppliedBeforeDays = objOleDbDataReader["ODAppliedBeforeDays"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["ODAppliedBeforeDays"]) : 5;
                objMasterSettings.AttendanceLockOn = objOleDbDataReader["AttendanceLockOn"] == DBNull.Value ? 1 : Convert.ToInt16(objOleDbDataReader["AttendanceLockOn"]);
                objMasterSettings.QuarterDayLeaveDuration = objOleDbDataReader["QuarterDayLeaveDuration"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["QuarterDayLeaveDuration"]) : 1000;
                // When their columns are null, OptionalHolidayType falls back to the literal
                // HolidayGroup and CalcAutoShiftAsPer to ShiftBeginTime, so code comparing these
                // settings gets one of those words rather than an empty string.
                objMasterSettings.OptionalHolidayType = objOleDbDataReader["OptionalHolidayType"] == DBNull.Value ? "HolidayGroup" : Convert.ToString(objOleDbDataReader["OptionalHolidayType"]);
                objMasterSettings.IsAutoGenerateEmpCode = objOleDbDataReader["IsAutoGenerateEmpCode"] != DBNull.Value ? Convert.ToBoolean(objOleDbDataReader["IsAutoGenerateEmpCode"]) : false;
                objMasterSettings.EmpCodePrefix = objOleDbDataReader["EmpCodePrefix"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["EmpCodePrefix"]);
                objMasterSettings.Prefix = objOleDbDataReader["Prefix"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["Prefix"]);
                // Length is held as text, with "0" as the null default, so callers parse it before
                // using it as a number.
                objMasterSettings.Length = objOleDbDataReader["Length"] == DBNull.Value ? "0" : Convert.ToString(objOleDbDataReader["Length"]);
                objMasterSettings.DailyCustomizeReport1Name = objOleDbDataReader["DailyCustomizeReport1Name"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["DailyCustomizeReport1Name"]);
                objMasterSettings.DailyCustomizeReport2Name = objOleDbDataReader["DailyCustomizeReport2Name"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["DailyCustomizeReport2Name"]);
                objMasterSettings.DailyCustomizeReport3Name = objOleDbDataReader["DailyCustomizeReport3Name"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["DailyCustomizeReport3Name"]);


                objMasterSettings.MonthlyCustomizeReport1Name = objOleDbDataReader["MonthlyCustomizeReport1Name"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["MonthlyCustomizeReport1Name"]);
                objMasterSettings.MonthlyCustomizeReport2Name = objOleDbDataReader["MonthlyCustomizeReport2Name"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["MonthlyCustomizeReport2Name"]);
                objMasterSettings.MonthlyCustomizeReport3Name = objOleDbDataReader["MonthlyCustomizeReport3Name"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["MonthlyCustomizeReport3Name"]);

                objMasterSettings.IsShowDailyCustomReport1 = objOleDbDataReader["IsShowDailyCustomReport1"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["IsShowDailyCustomReport1"]) : 0;
                objMasterSettings.IsShowDailyCustomReport2 = objOleDbDataReader["IsShowDailyCustomReport2"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["IsShowDailyCustomReport2"]) : 0;
                objMasterSettings.IsShowDailyCustomReport3 = objOleDbDataReader["IsShowDailyCustomReport3"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["IsShowDailyCustomReport3"]) : 0;

                objMasterSettings.IsShowMonthlyCustomReport1 = objOleDbDataReader["IsShowMonthlyCustomReport1"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["IsShowMonthlyCustomReport1"]) : 0;
                objMasterSettings.IsShowMonthlyCustomReport2 = objOleDbDataReader["IsShowMonthlyCustomReport2"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["IsShowMonthlyCustomReport2"]) : 0;
                objMasterSettings.IsShowMonthlyCustomReport3 = objOleDbDataReader["IsShowMonthlyCustomReport3"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["IsShowMonthlyCustomReport3"]) : 0;
                objMasterSettings.CalcAutoShiftAsPer = objOleDbDataReader["CalcAutoShiftAsPer"] == DBNull.Value ? "ShiftBeginTime" : Convert.ToString(objOleDbDataReader["CalcAutoShiftAsPer"]);
                // Each provision flag from SMSprovision through ProfessionalTax treats a null
                // column as true, so a feature whose column was never set counts as enabled.
                // IsNewUserInDefault also defaults to true, while IsDeluserMaAsDeorResi,
                // IsAddUserInDevice, IsResignEmpNotPFor and IsIncludeManagerInCC default to false.
                objMasterSettings.SMSprovision = objOleDbDataReader["SMSprovision"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["SMSprovision"]);
                objMasterSettings.RestrictedHolidayprovision = objOleDbDataReader["RestrictedHolidayprovision"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["RestrictedHolidayprovision"]);
                objMasterSettings.CompOffprovision = objOleDbDataReader["CompOffprovision"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["CompOffprovision"]);
                objMasterSettings.MultiShift = objOleDbDataReader["MultiShift"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["MultiShift"]);
                objMasterSettings.ShiftRoster = objOleDbDataReader["ShiftRoster"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["ShiftRoster"]);
                objMasterSettings.LabourWelfarFundProvision = objOleDbDataReader["LabourWelfarFundProvision"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["LabourWelfarFundProvision"]);
                objMasterSettings.EmployeeLoan = objOleDbDataReader["EmployeeLoan"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["EmployeeLoan"]);
                objMasterSettings.EmployeeAdvance = objOleDbDataReader["EmployeeAdvance"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["EmployeeAdvance"]);
                objMasterSettings.EmployeeBonus = objOleDbDataReader["EmployeeBonus"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["EmployeeBonus"]);
                objMasterSettings.EmployeeVOLPF = objOleDbDataReader["EmployeeVOLPF"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["EmployeeVOLPF"]);
                objMasterSettings.EmployeeReimbrusment = objOleDbDataReader["EmployeeReimbrusment"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["EmployeeReimbrusment"]);
                objMasterSettings.EmployeeArrear = objOleDbDataReader["EmployeeArrear"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["EmployeeArrear"]);
                objMasterSettings.EmployeeLeaveEncashment = objOleDbDataReader["EmployeeLeaveEncashment"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["EmployeeLeaveEncashment"]);
                objMasterSettings.EmployeeGratuity = objOleDbDataReader["EmployeeGratuity"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["EmployeeGratuity"]);
                objMasterSettings.ProfessionalTax = objOleDbDataReader["ProfessionalTax"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["ProfessionalTax"]);
                objMasterSettings.IsDeluserMaAsDeorResi = objOleDbDataReader["IsDeluserMaAsDeorResi"] != DBNull.Value ? Convert.ToBoolean(objOleDbDataReader["IsDeluserMaAsDeorResi"]) : false;
                objMasterSettings.IsNewUserInDefault = objOleDbDataReader["IsNewUserInDefault"] == DBNull.Value ? true : Convert.ToBoolean(objOleDbDataReader["IsNewUserInDefault"]);
                objMasterSettings.IsAddUserInDevice = objOleDbDataReader["IsAddUserInDevice"] != DBNull.Value ? Convert.ToBoolean(objOleDbDataReader["IsAddUserInDevice"]) : false;
                objMasterSettings.IsResignEmpNotPFor = objOleDbDataReader["IsResignEmpNotPFor"] != DBNull.Value ? Convert.ToBoolean(objOleDbDataReader["IsResignEmpNotPFor"]) : false;
                // NotPresentDays and LeaveCreditDay fall back to 30 and 1. As with every Int16
                // column here, a stored value above 32767 throws OverflowException and ends the
                // copy.
                objMasterSettings.NotPresentDays = objOleDbDataReader["NotPresentDays"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["NotPresentDays"]) : 30;
                objMasterSettings.CCMailId = objOleDbDataReader["CCMailId"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["CCMailId"]);
                objMasterSettings.IsIncludeManagerInCC = objOleDbDataReader["IsIncludeManagerInCC"] != DBNull.Value ? Convert.ToBoolean(objOleDbDataReader["IsIncludeManagerInCC"]) : false;
                objMasterSettings.LeaveCreditDay = objOleDbDataReader["LeaveCreditDay"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["LeaveCreditDay"]) : 1;
                objMasterSettings.CloudCompanyName = objOleDbDataReader["CloudCompanyName"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["CloudCompanyName"]);
                objMasterSettings.CloudURL = objOleDbDataReader["CloudURL"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["CloudURL"]);
                objMasterSettings.IsGenerateCompanyWise = objOleDbDataReader["IsGenerateCompanyWise"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["IsGenerateCompanyWise"]) : 0;
                // The report-availability flags from WeeklyAttendance to AdvanceCategory have no
                // DBNull check. A null in any of them throws inside the try, so that flag and
                // every one after it keep their constructor defaults.
                objMasterSettings.WeeklyAttendance = Convert.ToBoolean(objOleDbDataReader["WeeklyAttendance"]);
                objMasterSettings.YearlySummaryReport = Convert.ToBoolean(objOleDbDataReader["YearlySummaryReport"]);
                objMasterSettings.RestrictedHolidayReport = Convert.ToBoolean(objOleDbDataReader["RestrictedHolidayReport"]);
                objMasterSettings.LeaveEntryReport = Convert.ToBoolean(objOleDbDataReader["LeaveEntryReport"]);
                objMasterSettings.CompOffEntryReport = Convert.ToBoolean(objOleDbDataReader["CompOffEntryReport"]);
                objMasterSettings.WeeklyOffHolidayPresentReport = Convert.ToBoolean(objOleDbDataReader["WeeklyOffHolidayPresentReport"]);
                objMasterSettings.OutDoorEntryReport = Convert.ToBoolean(objOleDbDataReader["OutDoorEntryReport"]);
                objMasterSettings.LeaveSummaryReport = Convert.ToBoolean(objOleDbDataReader["LeaveSummaryReport"]);
                objMasterSettings.GenerateMemo = Convert.ToBoolean(objOleDbDataReader["GenerateMemo"]);
                objMasterSettings.RandomCheckReport = Convert.ToBoolean(objOleDbDataReader["RandomCheckReport"]);
                objMasterSettings.FlatFileFormat = Convert.ToBoolean(objOleDbDataReader["FlatFileFormat"]);
                objMasterSettings.AbnormalityReport = Convert.ToBoolean(objOleDbDataReader["AbnormalityReport"]);
                objMasterSettings.EmployeeDetailsReport = Convert.ToBoolean(objOleDbDataReader["EmployeeDetailsReport"]);
                objMasterSettings.CustomizeReport = Convert.ToBoolean(objOleDbDataReader["CustomizeReport"]);
                objMasterSettings.ExportToExcel = Convert.ToBoolean(objOleDbDataReader["ExportToExcel"]);
                objMasterSettings.AdvanceCategory = Convert.ToBoolean(objOleDbDataReader["AdvanceCategory"]);
                objOleDbDataReader.Close();


            }
            catch (Exception)
            {
            }

            return objMasterSettings;
        }
        #endregion

        /// <summary>
        /// Makes sure ExcludeSMSDays has at least one row. When the count is null or zero, it
        /// inserts a row of zero flags with an empty ExcludeDays. With one or more rows it does
        /// nothing, so a second call after a successful insert finds a count of 1 and adds nothing.
        /// GetExcludeSMSDaysDetails reads without checking for a row, so this runs before it
        /// wherever the table may be empty.
        /// </summary>
        public void CheckExcludeSMSDefaultValue()
        {
            string strCommand = "select count(*) from ExcludeSMSDays";
            object count = eTime_ExecuteScalar(strCommand);
            if (count == null)
            {
                strCommand = "insert into ExcludeSMSDays(IsFirstIn,IsLastOut,IsAllInOut,IsNoPunch,IsPresent,IsAbsent,ExcludeDays) values(0,0,0,0,0,0,'')";
                eTime_ExecuteNonQuery(strCommand);

            }
            else
            {
                // The null branch above and this zero branch run the same insert statement.
                if (Convert.ToInt16(count) == 0)
                {
                    strCommand = "insert into ExcludeSMSDays(IsFirstIn,IsLastOut,IsAllInOut,IsNoPunch,IsPresent,IsAbsent,ExcludeDays) values(0,0,0,0,0,0,'')";
                    eTime_ExecuteNonQuery(strCommand);

                }
            }
        }

        /// <summary>
        /// Loads one category's deduction bands from PRoll_DailyLOPSettings: four late bands and
        /// four early bands, each with a minimum, a maximum and a deduction percentage, plus
        /// SalaryHeadIds as text. CategoryId is an int, so it goes into the WHERE clause unquoted,
        /// and 3 yields where CategoryId=3. Only the first matching row is read. Any failure,
        /// including no row for the category, is swallowed, and the returned object keeps defaults
        /// for every property not yet copied.
        /// </summary>
        public DailyLOPSettings GetDailyLOPSettingsDetails(int CategoryId)
        {
            DailyLOPSettings objDailyLOPSettings = new DailyLOPSettings();

            try
            {
                string strSQL = "select * from PRoll_DailyLOPSettings where CategoryId=" + CategoryId;
                OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
                objOleDbDataReader.Read();
                objDailyLOPSettings.IsDailyLateEarlySettings = Convert.ToInt16(objOleDbDataReader["IsDailyLateEarlySettings"]);
                objDailyLOPSettings.LateDuration1Min = Convert.ToInt32(objOleDbDataReader["LateDuration1Min"]);
                objDailyLOPSettings.LateDuration1Max = Convert.ToInt32(objOleDbDataReader["LateDuration1Max"]);
                objDailyLOPSettings.LateDuration1DeductionPer = Convert.ToDouble(objOleDbDataReader["LateDuration1DeductionPer"]);
                objDailyLOPSettings.LateDuration2Min = Convert.ToInt32(objOleDbDataReader["LateDuration2Min"]);
                objDailyLOPSettings.LateDuration2Max = Convert.ToInt32(objOleDbDataReader["LateDuration2Max"]);
                objDailyLOPSettings.LateDuration2DeductionPer = Convert.ToDouble(objOleDbDataReader["LateDuration2DeductionPer"]);
                objDailyLOPSettings.LateDuration3Min = Convert.ToInt32(objOleDbDataReader["LateDuration3Min"]);
                objDailyLOPSettings.LateDuration3Max = Convert.ToInt32(objOleDbDataReader["LateDuration3Max"]);
                objDailyLOPSettings.LateDuration3DeductionPer = Convert.ToDouble(objOleDbDataReader["LateDuration3DeductionPer"]);
                objDailyLOPSettings.LateDuration4Min = Convert.ToInt32(objOleDbDataReader["LateDuration4Min"]);
                objDailyLOPSettings.LateDuration4Max = Convert.ToInt32(objOleDbDataReader["LateDuration4Max"]);
                objDailyLOPSettings.LateDuration4DeductionPer = Convert.ToDouble(objOleDbDataReader["LateDuration4DeductionPer"]);

                objDailyLOPSettings.EarlyDuration1Min = Convert.ToInt32(objOleDbDataReader["EarlyDuration1Min"]);
                objDailyLOPSettings.EarlyDuration1Max = Convert.ToInt32(objOleDbDataReader["EarlyDuration1Max"]);
                objDailyLOPSettings.EarlyDuration1DeductionPer = Convert.ToDouble(objOleDbDataReader["EarlyDuration1DeductionPer"]);
                objDailyLOPSettings.EarlyDuration2Min = Convert.ToInt32(objOleDbDataReader["EarlyDuration2Min"]);
                objDailyLOPSettings.EarlyDuration2Max = Convert.ToInt32(objOleDbDataReader["EarlyDuration2Max"]);
                objDailyLOPSettings.EarlyDuration2DeductionPer = Convert.ToDouble(objOleDbDataReader["EarlyDuration2DeductionPer"]);
                objDailyLOPSettings.EarlyDuration3Min = Convert.ToInt32(objOleDbDataReader["EarlyDuration3Min"]);
                objDailyLOPSettings.EarlyDuration3Max = Convert.ToInt32(objOleDbDataReader["EarlyDuration3Max"]);
                objDailyLOPSettings.EarlyDuration3DeductionPer = Convert.ToDouble(objOleDbDataReader["EarlyDuration3DeductionPer"]);
                objDailyLOPSettings.EarlyDuration4Min = Convert.ToInt32(objOleDbDataReader["EarlyDuration4Min"]);
                objDailyLOPSettings.EarlyDuration4Max = Convert.ToInt32(objOleDbDataReader["EarlyDuration4Max"]);
                objDailyLOPSettings.EarlyDuration4DeductionPer = Convert.ToDouble(objOleDbDataReader["EarlyDuration4DeductionPer"]);
                // SalaryHeadIds is the only column in this method with a DBNull fallback (an empty
                // string). A null in any band column stops the copy at that column.
                objDailyLOPSettings.SalaryHeadIds = objOleDbDataReader["SalaryHeadIds"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["SalaryHeadIds"]);
                objOleDbDataReader.Close();
            }
            catch (Exception ex)
            {
            }
            return objDailyLOPSettings;
        }

        /// <summary>
        /// Loads PRoll_WeeklySettings, the only query in this class that prefixes its table with
        /// the dbo schema, so it needs a database where the table lives in that schema. Each of
        /// five week slots gets a minimum duration, a maximum duration and an LOP day count as
        /// Int16, plus a boolean for counting weekly-off and holiday work. Errors, including an
        /// empty table or a null column, are swallowed and leave the remaining properties at their
        /// defaults.
        /// </summary>
        public WeeklySettings GetWeeklySettingsDetails()
        {
            WeeklySettings objWeeklySettings = new WeeklySettings();

            try
            {
                string strSQL = "select * from dbo.PRoll_WeeklySettings";
                OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
                objOleDbDataReader.Read();
                objWeeklySettings.IsWeekly = Convert.ToInt16(objOleDbDataReader["IsWeekly"]);
                objWeeklySettings.FirstWeekMinDuration = Convert.ToInt16(objOleDbDataReader["FirstWeekMinDuration"]);
                objWeeklySettings.FirstWeekMaxDuration = Convert.ToInt16(objOleDbDataReader["FirstWeekMaxDuration"]);
                objWeeklySettings.FirstWeekLOPDays = Convert.ToInt16(objOleDbDataReader["FirstWeekLOPDays"]);
                objWeeklySettings.SecondWeekMinDuration = Convert.ToInt16(objOleDbDataReader["SecondWeekMinDuration"]);
                objWeeklySettings.SecondWeekMaxDuration = Convert.ToInt16(objOleDbDataReader["SecondWeekMaxDuration"]);
                objWeeklySettings.SecondWeekLOPDays = Convert.ToInt16(objOleDbDataReader["SecondWeekLOPDays"]);
                objWeeklySettings.ThirdWeekMinDuration = Convert.ToInt16(objOleDbDataReader["ThirdWeekMinDuration"]);
                objWeeklySettings.ThirdWeekMaxDuration = Convert.ToInt16(objOleDbDataReader["ThirdWeekMaxDuration"]);
                objWeeklySettings.ThirdWeekLOPDays = Convert.ToInt16(objOleDbDataReader["ThirdWeekLOPDays"]);
                objWeeklySettings.FourthWeekMinDuration = Convert.ToInt16(objOleDbDataReader["FourthWeekMinDuration"]);
                objWeeklySettings.FourthWeekMaxDuration = Convert.ToInt16(objOleDbDataReader["FourthWeekMaxDuration"]);
                objWeeklySettings.FourthWeekLOPDays = Convert.ToInt16(objOleDbDataReader["FourthWeekLOPDays"]);
                objWeeklySettings.FifthWeekMinDuration = Convert.ToInt16(objOleDbDataReader["FifthWeekMinDuration"]);
                objWeeklySettings.FifthWeekMaxDuration = Convert.ToInt16(objOleDbDataReader["FifthWeekMaxDuration"]);
                objWeeklySettings.FifthWeekLOPDays = Convert.ToInt16(objOleDbDataReader["FifthWeekLOPDays"]);
                objWeeklySettings.FirstWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(objOleDbDataReader["FirstWeekConsiderWeeklyOffHolidayWork"]);
                objWeeklySettings.SecondWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(objOleDbDataReader["SecondWeekConsiderWeeklyOffHolidayWork"]);
                objWeeklySettings.ThirdWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(objOleDbDataReader["ThirdWeekConsiderWeeklyOffHolidayWork"]);
                objWeeklySettings.FourthWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(objOleDbDataReader["FourthWeekConsiderWeeklyOffHolidayWork"]);
                objWeeklySettings.FifthWeekConsiderWeeklyOffHolidayWork = Convert.ToBoolean(objOleDbDataReader["FifthWeekConsiderWeeklyOffHolidayWork"]);

                objOleDbDataReader.Close();
            }
            catch (Exception ex)
            {
            }
            return objWeeklySettings;
        }
        /// <summary>
        /// Reads the first MailDetails row. EnableSSL is converted to Int16 with no null check, and
        /// Port is kept as text. Failures, including one from CommonFunction.Decrypt, are
        /// swallowed, and the object comes back filled up to the failing column.
        /// </summary>
        public Maildetail GetMailSettingsDetails()
        {
            Maildetail objMaildetail = new Maildetail();
            try
            {
                string strSQL = "select * from MailDetails";
                OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
                objOleDbDataReader.Read();
                objMaildetail.EnableSSL = Convert.ToInt16(objOleDbDataReader["EnableSSL"]);
                objMaildetail.email = objOleDbDataReader["email"].ToString();
                objMaildetail.SMTPHost = objOleDbDataReader["SMTPHost"].ToString();
                objMaildetail.Port = objOleDbDataReader["Port"].ToString();
                objMaildetail.SMTPUserName = objOleDbDataReader["SMTPUserName"].ToString();
                // The stored SMTPPassword text goes through CommonFunction.Decrypt before it
                // reaches the object, so the in-memory value differs from the column. Code that
                // writes this password back has to store it in the form this read expects.
                objMaildetail.SMTPPassword = CommonFunction.Decrypt(objOleDbDataReader["SMTPPassword"].ToString());
                objOleDbDataReader.Close();


            }
            catch (Exception)
            {

            }

            return objMaildetail;
        }
        #region DataCollectorService

        /// <summary>
        /// Reads the first DataCollectorService row into an object whose 23 properties
        /// SaveDataCollectorServiceDetails writes back column for column. Read is checked, so an
        /// empty table returns defaults. A null in any of the eight Int16 flag columns throws, and
        /// the empty catch returns the object filled up to that column.
        /// </summary>
        public DataCollectorService GetDataCollectorServiceDetails()
        {
            DataCollectorService objDataCollectorService = new DataCollectorService();
            try
            {
                string strSQL = "select * from DataCollectorService";
                OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
                if (objOleDbDataReader.Read())
                {
                    objDataCollectorService.IsExportLogs = Convert.ToInt16(objOleDbDataReader["IsExportLogs"]);
                    objDataCollectorService.IsCollectDeviceLogs = Convert.ToInt16(objOleDbDataReader["IsCollectDeviceLogs"]);
                    objDataCollectorService.IsFTPUpload = Convert.ToInt16(objOleDbDataReader["IsFTPUpload"]);
                    objDataCollectorService.IsProxyEnable = Convert.ToInt16(objOleDbDataReader["IsProxyEnable"]);
                    objDataCollectorService.IsPrefix = Convert.ToInt16(objOleDbDataReader["IsPrefix"]);
                    objDataCollectorService.CreateFileLastDownload = Convert.ToInt16(objOleDbDataReader["CreateFileLastDownload"]);
                    objDataCollectorService.IsDownloadOnCloud = Convert.ToInt16(objOleDbDataReader["IsDownloadOnCloud"]);
                    objDataCollectorService.IsCaptureLogs = Convert.ToInt16(objOleDbDataReader["IsCaptureLogs"]);
                    // The schedule, last-run and interval values are kept as text through
                    // ToString, so any date or number inside them is parsed by whoever uses them.
                    objDataCollectorService.DeviceLogsScheduledTime = objOleDbDataReader["DeviceLogsScheduledTime"].ToString();
                    objDataCollectorService.DeviceLogsLastRun = objOleDbDataReader["DeviceLogsLastRun"].ToString();
                    objDataCollectorService.DeviceLogsInterval = objOleDbDataReader["DeviceLogsInterval"].ToString();
                    objDataCollectorService.ExportDevicelogsPath = objOleDbDataReader["ExportDevicelogsPath"].ToString();
                    objDataCollectorService.FTPDeviceLogsPath = objOleDbDataReader["FTPDeviceLogsPath"].ToString();
                    objDataCollectorService.FTPAttendanceLogsPath = objOleDbDataReader["FTPAttendanceLogsPath"].ToString();
                    objDataCollectorService.FTPProxyServer = objOleDbDataReader["FTPProxyServer"].ToString();
                    objDataCollectorService.FTPProxyPort = objOleDbDataReader["FTPProxyPort"].ToString();
                    objDataCollectorService.FTPUserName = objOleDbDataReader["FTPUserName"].ToString();
                    objDataCollectorService.FileNameFormat = objOleDbDataReader["FileNameFormat"].ToString();
                    objDataCollectorService.PrefixText = objOleDbDataReader["PrefixText"].ToString();
                    objDataCollectorService.FileExtension = objOleDbDataReader["FileExtension"].ToString();
                    objDataCollectorService.FieldSeparator = objOleDbDataReader["FieldSeparator"].ToString();
                    objDataCollectorService.CheckedDeviceIds = objOleDbDataReader["CheckedDeviceIds"].ToString();
                    objDataCollectorService.CheckMisedLogsDays = objOleDbDataReader["CheckMisedLogsDays"].ToString();
                }
                objOleDbDataReader.Close();


            }
            catch (Exception)
            {

            }
            return objDataCollectorService;
        }
        /// <summary>
        /// Writes all 23 properties back in one UPDATE with no WHERE clause, so every row of
        /// DataCollectorService gets the same values. Because every column is overwritten, a caller
        /// changing one setting should start from an object loaded by
        /// GetDataCollectorServiceDetails, or the other columns take the object's defaults.
        /// </summary>
        public void SaveDataCollectorServiceDetails(DataCollectorService objDataCollectorService)
        {
            // The eight flag properties are added unquoted and must render as plain numbers. The
            // fifteen text properties each pass through EscapeSqlText between quotes, so a null
            // property is written as '' and an FTPUserName of can't becomes 'can''t'.
            string strSQL = "Update DataCollectorService set IsExportLogs=" + objDataCollectorService.IsExportLogs
                                                                        + ",IsCollectDeviceLogs=" + objDataCollectorService.IsCollectDeviceLogs
                                                            + ",IsFTPUpload=" + objDataCollectorService.IsFTPUpload
                                                            + ",IsProxyEnable=" + objDataCollectorService.IsProxyEnable
                                                            + ",IsPrefix=" + objDataCollectorService.IsPrefix
                                                            + ",CreateFileLastDownload=" + objDataCollectorService.CreateFileLastDownload
                                                            + ",IsDownloadOnCloud=" + objDataCollectorService.IsDownloadOnCloud
                                                            + ",IsCaptureLogs=" + objDataCollectorService.IsCaptureLogs
                                                            + ",DeviceLogsScheduledTime='" + EscapeSqlText(objDataCollectorService.DeviceLogsScheduledTime)
                                                            + "',DeviceLogsLastRun='" + EscapeSqlText(objDataCollectorService.DeviceLogsLastRun)
                                                            + "',DeviceLogsInterval='" + EscapeSqlText(objDataCollectorService.DeviceLogsInterval)
                                                            + "',ExportDevicelogsPath='" + EscapeSqlText(objDataCollectorService.ExportDevicelogsPath)
                                                            + "',FTPDeviceLogsPath='" + EscapeSqlText(objDataCollectorService.FTPDeviceLogsPath)
                                                            + "',FTPAttendanceLogsPath='" + EscapeSqlText(objDataCollectorService.FTPAttendanceLogsPath)
                                                            + "',FTPProxyServer='" + EscapeSqlText(objDataCollectorService.FTPProxyServer)
                                                            + "',FTPProxyPort='" + EscapeSqlText(objDataCollectorService.FTPProxyPort)
                                                            + "',FTPUserName='" + EscapeSqlText(objDataCollectorService.FTPUserName)
                                                            + "',FileNameFormat='" + EscapeSqlText(objDataCollectorService.FileNameFormat)
                                                            + "',PrefixText='" + EscapeSqlText(objDataCollectorService.PrefixText)
                                                            + "',FileExtension='" + EscapeSqlText(objDataCollectorService.FileExtension)
                                                            + "',FieldSeparator='" + EscapeSqlText(objDataCollectorService.FieldSeparator)
                                                            + "',CheckedDeviceIds='" + EscapeSqlText(objDataCollectorService.CheckedDeviceIds)
                                                            + "',CheckMisedLogsDays='" + EscapeSqlText(objDataCollectorService.CheckMisedLogsDays)
                                                        + "'";
            eTime_ExecuteNonQuery(strSQL);
        }
        #endregion

        /// <summary>
        /// Returns SMSSettings.AppStatus as text, starting from "0". Any exception is swallowed and
        /// leaves "0", including a NullReferenceException when the scalar comes back null, so a
        /// stored 0 and a failed read look the same. A DBNull column gives an empty string rather
        /// than "0".
        /// </summary>
        public string GetBlockAppStatus()
        {
            string strStatus = "0";
            try
            {
                strStatus = eTime_ExecuteScalar("select AppStatus from SMSSettings").ToString();
            }
            catch (Exception ex)
            {

            }
            return strStatus;
        }
        #region SMSSettings
        /// <summary>
        /// Reads the first SMSSettings row with no Read check and no try block, so an empty table
        /// or a null IsSMSRequired throws straight to the caller. Text columns go through ToString,
        /// which already yields an empty string for DBNull, so the explicit check on
        /// SuccessStatusValue gives the same result as the others. SMSPassword is copied as stored,
        /// with no call to CommonFunction.Decrypt.
        /// </summary>
        public SMSSettings GetSMSSettingsDetails()
        {
            SMSSettings objSMSSettings = new SMSSettings();
            string strSQL = "select * from SMSSettings";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
            objOleDbDataReader.Read();
            objSMSSettings.IsSMSRequired = Convert.ToInt16(objOleDbDataReader["IsSMSRequired"]);
            objSMSSettings.SMSPassword = objOleDbDataReader["SMSPassword"].ToString();
            objSMSSettings.SenderId = objOleDbDataReader["SenderId"].ToString();
            objSMSSettings.UserName = objOleDbDataReader["UserName"].ToString();
            objSMSSettings.SMSURL = objOleDbDataReader["SMSURL"].ToString();
            objSMSSettings.FirstInText = objOleDbDataReader["FirstInText"].ToString();
            objSMSSettings.LastOutText = objOleDbDataReader["LastOutText"].ToString();
            objSMSSettings.AllInOutText = objOleDbDataReader["AllInOutText"].ToString();
            objSMSSettings.NoPunchesText = objOleDbDataReader["NoPunchesText"].ToString();
            objSMSSettings.PresentText = objOleDbDataReader["PresentText"].ToString();
            objSMSSettings.AbsentText = objOleDbDataReader["AbsentText"].ToString();
            objSMSSettings.SuccessStatusValue = objOleDbDataReader["SuccessStatusValue"] == DBNull.Value ? "" : objOleDbDataReader["SuccessStatusValue"].ToString();
            objOleDbDataReader.Close();
            return objSMSSettings;
        }
        #endregion

        #region ParallelDatabaseExport
        /// <summary>
        /// Copies the first ParallelDatabaseExportDetails row: connection details for the target
        /// database, then the target column each log attribute maps to, with date and time format
        /// strings, optional prefixes and per-field uniqueness flags. An empty table returns an
        /// object with constructor defaults. There is no try block, so a missing column or a bad
        /// conversion throws to the caller.
        /// </summary>
        public ParallelDatabaseExport GetParallelDatabaseExportDetails()
        {
            ParallelDatabaseExport objParallelDatabaseExport = new ParallelDatabaseExport();
            string strSQL = "select * from ParallelDatabaseExportDetails";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
            if (objOleDbDataReader.Read())
            {
                // IsParallelDatabaseExport has no DBNull check and throws InvalidCastException on
                // a null column, unlike the prefix and uniqueness flags below.
                objParallelDatabaseExport.IsParallelDatabaseExport = Convert.ToInt16(objOleDbDataReader["IsParallelDatabaseExport"]);
                objParallelDatabaseExport.DatabaseType = objOleDbDataReader["DatabaseType"].ToString();
                objParallelDatabaseExport.Authentication = objOleDbDataReader["Authentication"].ToString();
                objParallelDatabaseExport.DatabaseServer = objOleDbDataReader["DatabaseServer"].ToString();
                objParallelDatabaseExport.DatabaseName = objOleDbDataReader["DatabaseName"].ToString();
                objParallelDatabaseExport.UserName = objOleDbDataReader["UserName"].ToString();
                objParallelDatabaseExport.DatabasePassword = objOleDbDataReader["DatabasePassword"].ToString();
                objParallelDatabaseExport.ServiceName = objOleDbDataReader["ServiceName"].ToString();
                objParallelDatabaseExport.PortNumber = objOleDbDataReader["PortNumber"].ToString();
                objParallelDatabaseExport.FilePath = objOleDbDataReader["FilePath"].ToString();
                objParallelDatabaseExport.TableNameMappedField = objOleDbDataReader["TableNameMappedField"].ToString();
                objParallelDatabaseExport.EmployeeCodeMappedField = objOleDbDataReader["EmployeeCodeMappedField"].ToString();
                objParallelDatabaseExport.EmployeeCodeLength = objOleDbDataReader["EmployeeCodeLength"].ToString();
                objParallelDatabaseExport.IsEmployeeCodePrefix = objOleDbDataReader["IsEmployeeCodePrefix"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsEmployeeCodePrefix"]);
                objParallelDatabaseExport.EmployeeCodePrefixText = objOleDbDataReader["EmployeeCodePrefixText"].ToString();
                objParallelDatabaseExport.LogDateMappedField = objOleDbDataReader["LogDateMappedField"].ToString();
                objParallelDatabaseExport.LogDateFormat = objOleDbDataReader["LogDateFormat"].ToString();
                objParallelDatabaseExport.PunchDirectionMappedField = objOleDbDataReader["PunchDirectionMappedField"].ToString();
                objParallelDatabaseExport.PunchDirectionInName = objOleDbDataReader["PunchDirectionInName"].ToString();
                objParallelDatabaseExport.PunchDirectionOutName = objOleDbDataReader["PunchDirectionOutName"].ToString();
                objParallelDatabaseExport.WorkCodeMappedField = objOleDbDataReader["WorkCodeMappedField"].ToString();
                objParallelDatabaseExport.DownloadDateMappedField = objOleDbDataReader["DownloadDateMappedField"].ToString();
                objParallelDatabaseExport.DownloadDateFormat = objOleDbDataReader["DownloadDateFormat"].ToString();
                objParallelDatabaseExport.ReservedField1MappedField = objOleDbDataReader["ReservedField1MappedField"].ToString();
                objParallelDatabaseExport.ReservedField1MappedFieldValue = objOleDbDataReader["ReservedField1MappedFieldValue"].ToString();
                objParallelDatabaseExport.ReservedField2MappedField = objOleDbDataReader["ReservedField2MappedField"].ToString();
                objParallelDatabaseExport.ReservedField2MappedFieldValue = objOleDbDataReader["ReservedField2MappedFieldValue"].ToString();
                objParallelDatabaseExport.ReservedField3MappedField = objOleDbDataReader["ReservedField3MappedField"].ToString();
                objParallelDatabaseExport.ReservedField3MappedFieldValue = objOleDbDataReader["ReservedField3MappedFieldValue"].ToString();
                objParallelDatabaseExport.LogTimeMappedField = objOleDbDataReader["LogTimeMappedField"].ToString();
                objParallelDatabaseExport.LogTimeFormat = objOleDbDataReader["LogTimeFormat"].ToString();
                objParallelDatabaseExport.RFIDMappedField = objOleDbDataReader["RFIDMappedField"].ToString();
                objParallelDatabaseExport.LogDateTimeMappedField = objOleDbDataReader["LogDateTimeMappedField"].ToString();
                objParallelDatabaseExport.LogDateTimeFormat = objOleDbDataReader["LogDateTimeFormat"].ToString();
                objParallelDatabaseExport.DeviceNameMappedField = objOleDbDataReader["DeviceNameMappedField"].ToString();
                objParallelDatabaseExport.DeviceIdMappedField = objOleDbDataReader["DeviceIdMappedField"].ToString();
                // DeviceIdPrefixLength is converted to Int16 with no DBNull check, so a null
                // throws here. EmpCodePrefixLength and EmployeeCodeLength are kept as text, so a
                // null in those becomes an empty string.
                objParallelDatabaseExport.DeviceIdPrefixLength = Convert.ToInt16(objOleDbDataReader["DeviceIdPrefixLength"]);
                objParallelDatabaseExport.DeviceIdPrefixText = objOleDbDataReader["DeviceIdPrefixText"].ToString();
                objParallelDatabaseExport.EmpCodeFieldName = objOleDbDataReader["EmpCodeFieldName"].ToString();
                objParallelDatabaseExport.EmpCodePrefixLength = objOleDbDataReader["EmpCodePrefixLength"].ToString();
                objParallelDatabaseExport.IsEmpCodePrefixText = objOleDbDataReader["IsEmpCodePrefixText"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsEmpCodePrefixText"]);
                objParallelDatabaseExport.EmpCodePrefixText = objOleDbDataReader["EmpCodePrefixText"].ToString();
                objParallelDatabaseExport.RFIDNoWithIssueNoMappedField = objOleDbDataReader["RFIDNoWithIssueNoMappedField"].ToString();
                objParallelDatabaseExport.RFIDIssueNoMappedField = objOleDbDataReader["RFIDIssueNoMappedField"].ToString();

                // Each uniqueness flag maps DBNull to 0, the same default that
                // IsEmployeeCodePrefix and IsEmpCodePrefixText use.
                objParallelDatabaseExport.IsEmpDeviceCodeUnique = objOleDbDataReader["IsEmpDeviceCodeUnique"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsEmpDeviceCodeUnique"]);
                objParallelDatabaseExport.IsEmpCodeUnique = objOleDbDataReader["IsEmpCodeUnique"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsEmpCodeUnique"]);
                objParallelDatabaseExport.IsLogDateUnique = objOleDbDataReader["IsLogDateUnique"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsLogDateUnique"]);
                objParallelDatabaseExport.IsLogTimeUnique = objOleDbDataReader["IsLogTimeUnique"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsLogTimeUnique"]);
                objParallelDatabaseExport.IsLogDateTimeUnique = objOleDbDataReader["IsLogDateTimeUnique"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsLogDateTimeUnique"]);
                objParallelDatabaseExport.IsRFIDUnique = objOleDbDataReader["IsRFIDUnique"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsRFIDUnique"]);
                objParallelDatabaseExport.IsRFIDNoWithIssueNoUnique = objOleDbDataReader["IsRFIDNoWithIssueNoUnique"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsRFIDNoWithIssueNoUnique"]);
            }
            objOleDbDataReader.Close();
            return objParallelDatabaseExport;
        }

        #endregion

        /// <summary>
        /// Reads a subset of the MasterSettings columns, the memo signature, subjects and texts
        /// plus the CC settings, into MemoDetails. Read is checked, so an empty table gives
        /// defaults. Nothing is caught, so a missing column throws. CCMailId falls back to an empty
        /// string and IsIncludeManagerInCC to false, the same defaults GetMasterSettingsDetails
        /// uses for those columns.
        /// </summary>
        public MemoDetails GetMemoSettingsDetails()
        {
            MemoDetails objMemoDetails = new MemoDetails();
            string strSQL = "select * from MasterSettings";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
            if (objOleDbDataReader.Read())
            {
                objMemoDetails.MemoSignature = objOleDbDataReader["MemoSignature"].ToString();
                objMemoDetails.MemoAbsentSubject = objOleDbDataReader["MemoAbsentSubject"].ToString();
                objMemoDetails.MemoAbsentText = objOleDbDataReader["MemoAbsentText"].ToString();
                objMemoDetails.MemoLateEarlySubject = objOleDbDataReader["MemoLateEarlySubject"].ToString();
                objMemoDetails.MemoLateEarlyText = objOleDbDataReader["MemoLateEarlyText"].ToString();
                objMemoDetails.MemoMissedPunchSubject = objOleDbDataReader["MemoMissedPunchSubject"].ToString();
                objMemoDetails.MemoMissedPunchText = objOleDbDataReader["MemoMissedPunchText"].ToString();
                objMemoDetails.MemoHalfDayForLateEarlySubject = objOleDbDataReader["MemoHalfDayForLateEarlySubject"].ToString();
                objMemoDetails.CCMailId = objOleDbDataReader["CCMailId"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["CCMailId"]);
                objMemoDetails.IsIncludeManagerInCC = objOleDbDataReader["IsIncludeManagerInCC"] != DBNull.Value ? Convert.ToBoolean(objOleDbDataReader["IsIncludeManagerInCC"]) : false;
            }
            objOleDbDataReader.Close();

            return objMemoDetails;
        }

        #region WebSMSSettings
        /// <summary>
        /// Reads the first WebSMSSettings row: three boolean switches for the all-in/out, present
        /// and absent messages, status and last-run text for each, and a schedule time for the
        /// present and absent ones. Read is not checked and the booleans have no DBNull fallback,
        /// so an empty table or a null switch throws to the caller. The AbsenttLastRun column name
        /// must match the table as spelled.
        /// </summary>
        public WebSMSSettings GetWebSMSSettings()
        {
            WebSMSSettings objWebSMSSettings = new WebSMSSettings();
            string strSQL = "select * from WebSMSSettings";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
            objOleDbDataReader.Read();
            objWebSMSSettings.IsAllInOut = Convert.ToBoolean(objOleDbDataReader["IsAllInOut"]);
            objWebSMSSettings.IsPresent = Convert.ToBoolean(objOleDbDataReader["IsPresent"]);
            objWebSMSSettings.IsAbsent = Convert.ToBoolean(objOleDbDataReader["IsAbsent"]);
            objWebSMSSettings.AllInOutStatus = objOleDbDataReader["AllInOutStatus"].ToString();
            objWebSMSSettings.AllInOutLastRun = objOleDbDataReader["AllInOutLastRun"].ToString();
            objWebSMSSettings.PresentScheduleTime = objOleDbDataReader["PresentScheduleTime"].ToString();
            objWebSMSSettings.PresentCurrentStatus = objOleDbDataReader["PresentCurrentStatus"].ToString();
            objWebSMSSettings.PresentLastRun = objOleDbDataReader["PresentLastRun"].ToString();
            objWebSMSSettings.AbsentScheduleTime = objOleDbDataReader["AbsentScheduleTime"].ToString();
            objWebSMSSettings.AbsentCurrentStatus = objOleDbDataReader["AbsentCurrentStatus"].ToString();
            objWebSMSSettings.AbsenttLastRun = objOleDbDataReader["AbsenttLastRun"].ToString();
            objOleDbDataReader.Close();
            return objWebSMSSettings;
        }
        #endregion

        #region CustomizeReportSetting
        /// <summary>
        /// Copies two grouping columns and 31 field columns from the first CustomizeReport row, all
        /// as text. DBNull becomes an empty string, so a null slot reads as empty. With no Read
        /// check, an empty table throws InvalidOperationException at the first column, and nothing
        /// here catches it.
        /// </summary>
        public CustomizeReport GetCustomizeReportSettingsDetails()
        {
            CustomizeReport objCustomizeReport = new CustomizeReport();
            string strSQL = "select * from CustomizeReport";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
            objOleDbDataReader.Read();
            objCustomizeReport.Group1 = objOleDbDataReader["Group1"].ToString();
            objCustomizeReport.Group2 = objOleDbDataReader["Group2"].ToString();
            objCustomizeReport.Field1 = objOleDbDataReader["Field1"].ToString();
            objCustomizeReport.Field2 = objOleDbDataReader["Field2"].ToString();
            objCustomizeReport.Field3 = objOleDbDataReader["Field3"].ToString();
            objCustomizeReport.Field4 = objOleDbDataReader["Field4"].ToString();
            objCustomizeReport.Field5 = objOleDbDataReader["Field5"].ToString();
            objCustomizeReport.Field6 = objOleDbDataReader["Field6"].ToString();
            objCustomizeReport.Field7 = objOleDbDataReader["Field7"].ToString();
            objCustomizeReport.Field8 = objOleDbDataReader["Field8"].ToString();
            objCustomizeReport.Field9 = objOleDbDataReader["Field9"].ToString();
            objCustomizeReport.Field10 = objOleDbDataReader["Field10"].ToString();
            objCustomizeReport.Field11 = objOleDbDataReader["Field11"].ToString();
            objCustomizeReport.Field12 = objOleDbDataReader["Field12"].ToString();
            objCustomizeReport.Field13 = objOleDbDataReader["Field13"].ToString();
            objCustomizeReport.Field14 = objOleDbDataReader["Field14"].ToString();
            objCustomizeReport.Field15 = objOleDbDataReader["Field15"].ToString();
            objCustomizeReport.Field16 = objOleDbDataReader["Field16"].ToString();
            objCustomizeReport.Field17 = objOleDbDataReader["Field17"].ToString();
            objCustomizeReport.Field18 = objOleDbDataReader["Field18"].ToString();
            objCustomizeReport.Field19 = objOleDbDataReader["Field19"].ToString();
            objCustomizeReport.Field20 = objOleDbDataReader["Field20"].ToString();
            objCustomizeReport.Field21 = objOleDbDataReader["Field21"].ToString();
            objCustomizeReport.Field22 = objOleDbDataReader["Field22"].ToString();
            objCustomizeReport.Field23 = objOleDbDataReader["Field23"].ToString();
            objCustomizeReport.Field24 = objOleDbDataReader["Field24"].ToString();
            objCustomizeReport.Field25 = objOleDbDataReader["Field25"].ToString();
            objCustomizeReport.Field26 = objOleDbDataReader["Field26"].ToString();
            objCustomizeReport.Field27 = objOleDbDataReader["Field27"].ToString();
            objCustomizeReport.Field28 = objOleDbDataReader["Field28"].ToString();
            objCustomizeReport.Field29 = objOleDbDataReader["Field29"].ToString();
            objCustomizeReport.Field30 = objOleDbDataReader["Field30"].ToString();
            objCustomizeReport.Field31 = objOleDbDataReader["Field31"].ToString();
            objOleDbDataReader.Close();

            return objCustomizeReport;
        }
        #endregion

        #region ExcelAttnLogsReport
        /// <summary>
        /// Reads the first ExcelAttendanceLogs_Report row: 38 field columns, then the export file
        /// naming (name format, prefix switch, prefix text and extension). Every value except
        /// IsPrefixText is copied as text. Read is not checked, so an empty table throws at the
        /// first column.
        /// </summary>
        public ExcelAttendanceLogs_Report GetAttendanceCustomizeReportSettingsDetails()
        {
            ExcelAttendanceLogs_Report objCustomizeReport = new ExcelAttendanceLogs_Report();
            string strSQL = "select * from ExcelAttendanceLogs_Report";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
            objOleDbDataReader.Read();
            objCustomizeReport.Field1 = objOleDbDataReader["Field1"].ToString();
            objCustomizeReport.Field2 = objOleDbDataReader["Field2"].ToString();
            objCustomizeReport.Field3 = objOleDbDataReader["Field3"].ToString();
            objCustomizeReport.Field4 = objOleDbDataReader["Field4"].ToString();
            objCustomizeReport.Field5 = objOleDbDataReader["Field5"].ToString();
            objCustomizeReport.Field6 = objOleDbDataReader["Field6"].ToString();
            objCustomizeReport.Field7 = objOleDbDataReader["Field7"].ToString();
            objCustomizeReport.Field8 = objOleDbDataReader["Field8"].ToString();
            objCustomizeReport.Field9 = objOleDbDataReader["Field9"].ToString();
            objCustomizeReport.Field10 = objOleDbDataReader["Field10"].ToString();
            objCustomizeReport.Field11 = objOleDbDataReader["Field11"].ToString();
            objCustomizeReport.Field12 = objOleDbDataReader["Field12"].ToString();
            objCustomizeReport.Field13 = objOleDbDataReader["Field13"].ToString();
            objCustomizeReport.Field14 = objOleDbDataReader["Field14"].ToString();
            objCustomizeReport.Field15 = objOleDbDataReader["Field15"].ToString();
            objCustomizeReport.Field16 = objOleDbDataReader["Field16"].ToString();
            objCustomizeReport.Field17 = objOleDbDataReader["Field17"].ToString();
            objCustomizeReport.Field18 = objOleDbDataReader["Field18"].ToString();
            objCustomizeReport.Field19 = objOleDbDataReader["Field19"].ToString();
            objCustomizeReport.Field20 = objOleDbDataReader["Field20"].ToString();
            objCustomizeReport.Field21 = objOleDbDataReader["Field21"].ToString();
            objCustomizeReport.Field22 = objOleDbDataReader["Field22"].ToString();
            objCustomizeReport.Field23 = objOleDbDataReader["Field23"].ToString();
            objCustomizeReport.Field24 = objOleDbDataReader["Field24"].ToString();
            objCustomizeReport.Field25 = objOleDbDataReader["Field25"].ToString();
            objCustomizeReport.Field26 = objOleDbDataReader["Field26"].ToString();
            objCustomizeReport.Field27 = objOleDbDataReader["Field27"].ToString();
            objCustomizeReport.Field28 = objOleDbDataReader["Field28"].ToString();
            objCustomizeReport.Field29 = objOleDbDataReader["Field29"].ToString();
            objCustomizeReport.Field30 = objOleDbDataReader["Field30"].ToString();
            objCustomizeReport.Field31 = objOleDbDataReader["Field31"].ToString();
            objCustomizeReport.Field32 = objOleDbDataReader["Field32"].ToString();
            objCustomizeReport.Field33 = objOleDbDataReader["Field33"].ToString();
            objCustomizeReport.Field34 = objOleDbDataReader["Field34"].ToString();
            objCustomizeReport.Field35 = objOleDbDataReader["Field35"].ToString();

            objCustomizeReport.Field36 = objOleDbDataReader["Field36"].ToString();
            objCustomizeReport.Field37 = objOleDbDataReader["Field37"].ToString();
            objCustomizeReport.Field38 = objOleDbDataReader["Field38"].ToString();
            objCustomizeReport.FileNameFormat = objOleDbDataReader["FileNameFormat"].ToString();
            // IsPrefixText has its own try, so a DBNull or unconvertible value falls back to false
            // and the read continues. An exception anywhere else in this method still reaches the
            // caller.
            try
            {
                objCustomizeReport.IsPrefixText = Convert.ToBoolean(objOleDbDataReader["IsPrefixText"]);
            }
            catch (Exception)
            {
                objCustomizeReport.IsPrefixText = false;
            }


            objCustomizeReport.PrefixText = objOleDbDataReader["PrefixText"].ToString();
            objCustomizeReport.FileExtension = objOleDbDataReader["FileExtension"].ToString();
            objOleDbDataReader.Close();

            return objCustomizeReport;
        }
        #endregion

        #region DeviceLogExcelReport
        /// <summary>
        /// Uses the same layout as GetAttendanceCustomizeReportSettingsDetails, with 12 field
        /// columns from ExcelDeviceLogs_Report and an added field separator. Read is not checked
        /// either, so the table must hold a row.
        /// </summary>
        public ExcelDeviceLogs_Report GetDeviceLogsCustomizeReportSettingsDetails()
        {
            ExcelDeviceLogs_Report objCustomizeReport = new ExcelDeviceLogs_Report();
            string strSQL = "select * from ExcelDeviceLogs_Report";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strSQL);
            objOleDbDataReader.Read();
            objCustomizeReport.Field1 = objOleDbDataReader["Field1"].ToString();
            objCustomizeReport.Field2 = objOleDbDataReader["Field2"].ToString();
            objCustomizeReport.Field3 = objOleDbDataReader["Field3"].ToString();
            objCustomizeReport.Field4 = objOleDbDataReader["Field4"].ToString();
            objCustomizeReport.Field5 = objOleDbDataReader["Field5"].ToString();
            objCustomizeReport.Field6 = objOleDbDataReader["Field6"].ToString();
            objCustomizeReport.Field7 = objOleDbDataReader["Field7"].ToString();
            objCustomizeReport.Field8 = objOleDbDataReader["Field8"].ToString();
            objCustomizeReport.Field9 = objOleDbDataReader["Field9"].ToString();
            objCustomizeReport.Field10 = objOleDbDataReader["Field10"].ToString();
            objCustomizeReport.Field11 = objOleDbDataReader["Field11"].ToString();
            objCustomizeReport.Field12 = objOleDbDataReader["Field12"].ToString();
            objCustomizeReport.FileNameFormat = objOleDbDataReader["FileNameFormat"].ToString();
            // IsPrefixText is guarded in the same way as in the attendance-log export, falling
            // back to false on any conversion error.
            try
            {
                objCustomizeReport.IsPrefixText = Convert.ToBoolean(objOleDbDataReader["IsPrefixText"]);
            }
            catch (Exception)
            {
                objCustomizeReport.IsPrefixText = false;
            }


            objCustomizeReport.PrefixText = objOleDbDataReader["PrefixText"].ToString();
            objCustomizeReport.FileExtension = objOleDbDataReader["FileExtension"].ToString();
            // The column is spelled FieldSeprator in the table, while the property is
            // FieldSeparator. The string here must keep the column's spelling, because a name the
            // reader does not find makes the indexer throw IndexOutOfRangeException.
            objCustomizeReport.FieldSeparator = objOleDbDataReader["FieldSeprator"].ToString();
            objOleDbDataReader.Close();

            return objCustomizeReport;
        }
        #endregion

    }
}
