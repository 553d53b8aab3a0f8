/*
 * Moves device attendance logs into per-month tables, and works out the licence and trial state
 * that it writes onto a MasterDetail object. CheckLicenseKey reads the stored keys, trial date and
 * version from MasterSettings and counts active employees and devices. It then compares the
 * activation code held in each dash-separated key with codes built from the machine and database
 * identity. The four activation-code methods share one recipe: sum the UTF-8 bytes of an identity
 * string, double the sum for web deployments, splice in per-database codes and optionally append
 * an end code; they differ in which identity they hash and whether they prefix "0011".
 * GenerateLicenseKey builds keys in the layout CheckLicenseKey parses, and CheckLicenseKey uses it
 * to rewrite a key that matched the older code.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.Web.UI;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;
using ralroNor.ClassObj;
using eTimeMate;
namespace ralroNor.Data_Access_Layler
{
    public partial class LoginManagement : eTimeMate.DatabaseGlobal
    {
        /// <summary>
        /// Splits DeviceLogs into one table per calendar month that has rows, named
        /// DeviceLogs_&lt;month&gt;_&lt;year&gt;. Each month's rows are copied across and then
        /// deleted from DeviceLogs. It walks from the earliest LogDate in one-month steps while the
        /// step date is not past the latest LogDate.
        /// </summary>
        private void TransferLogstoMonthWiseTable()
        {
            {
                // One row comes back, and both columns are DBNull when DeviceLogs is empty, which
                // the check below uses to skip all work.
                string strSql = "Select max(LogDate) as MaxLogDate,Min(LogDate) as MinLogDate from DeviceLogs";
                OleDbDataReader dr = eTime_ExecuteReader(strSql);
                if (dr.Read())
                {
                    if (dr["MaxLogDate"] != DBNull.Value)
                    {
                        DateTime date1 = Convert.ToDateTime(dr["MaxLogDate"]);
                        // AddMonths keeps the day of the earliest log and clamps it to the month's
                        // last day where needed, so a start on the 31st moves to the end of the
                        // next shorter month; only Year and Month of each step are used below.
                        for (DateTime date = Convert.ToDateTime(dr["MinLogDate"]); date <= date1; date = date.AddMonths(1))
                        {
                            // Month and year are not zero-padded, so month 3 gives DeviceLogs_3_
                            // followed by the four-digit year; the index names below repeat this
                            // table name so that they stay distinct per table.
                            string strTableName = "DeviceLogs_" + date.Month + "_" + date.Year;
                            // The range runs from the 1st at 00:00 to the last day from
                            // DaysInMonth at 23:59, so month 2 of a leap year ends on day 29. The
                            // #...# delimiters are the Access date-literal form, and the same two
                            // strings feed the count, the copy and the delete.
                            string strFromdate = date.Year + "-" + date.Month + "-" + "01" + " 00:00";
                            string strTodate = date.Year + "-" + date.Month + "-" + DateTime.DaysInMonth(date.Year, date.Month) + " 23:59";
                            string strSql1 = "select count(*) from DeviceLogs where LogDate between #" + strFromdate + "# and #" + strTodate + "#";
                            long Count = Convert.ToInt64(eTime_ExecuteScalar(strSql1));
                            // Months with no logs are skipped, so no empty table is created for
                            // them.
                            if (Count > 0)
                            {
                                // The table definition depends on DatabaseType; for any other
                                // value no table is created here, but the copy and delete below
                                // still run.
                                if (DatabaseType == "SQL Server")
                                {
                                    strSql = "CREATE TABLE dbo." + strTableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL,"
                                    + "\tDownloadDate datetime NOT NULL,"
                                    + "DeviceId int NOT NULL,"
                                    + "UserId varchar(50) NOT NULL,"
                                    + "LogDate datetime NOT NULL,"
                                    + "Direction varchar(10) NOT NULL,"
                                    + "AttDirection varchar(10) NOT NULL,"
                                    + "AlternateAttDirection varchar(10) NULL,"
                                    + "StatusCode varchar(10) NULL,"
                                    + "WorkCode varchar(10) NULL,"
                                    + "Duration int NULL,"
                                    + "Remarks varchar(500) NULL,"
                                    + "SMSFlag int NULL,"
                                    + "VerificationMode varchar(50) NULL,"
                                    + "IsApproved int NULL)";
                                    eTime_ExecuteNonQuery(strSql);
                                    strSql = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + strTableName + " ON " + strTableName + " (LogDate ASC,UserId ASC,DeviceId ASC)";
                                    eTime_ExecuteNonQuery(strSql);
                                    // IGNORE_DUP_KEY = ON makes SQL Server drop rows that repeat
                                    // an existing UserId and LogDate pair, with a warning, instead
                                    // of failing the whole insert.
                                    strSql = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + strTableName + " ON " + strTableName + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                                    eTime_ExecuteNonQuery(strSql);

                                }
                                else if (DatabaseType == "MS Access")
                                {
                                    // The Access version uses an AUTOINCREMENT primary key and a
                                    // plain unique index on UserId and LogDate, with no option to
                                    // ignore duplicates.
                                    strSql = "CREATE TABLE " + strTableName + " (DeviceLogId AUTOINCREMENT Not Null, DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,Constraint " + strTableName + "_PK Primary Key (DeviceLogId))";
                                    eTime_ExecuteNonQuery(strSql);
                                    strSql = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + strTableName + " (UserId ASC, LogDate ASC)";
                                    eTime_ExecuteNonQuery(strSql);
                                }
                                // No target column list is given, so the order of the selected
                                // columns has to fit the new table's columns.
                                string strSql2 = "Insert into " + strTableName + " select DownloadDate, DeviceId, UserId, LogDate, Direction, AttDirection, AlternateAttDirection, StatusCode, WorkCode, Duration, Remarks, SMSFlag, VerificationMode, IsApproved from DeviceLogs where LogDate between #" + strFromdate + "# and #" + strTodate + "#";
                                eTime_ExecuteNonQuery(strSql2);
                                //delete the DeviceLogs of the respective month
                                strSql2 = "Delete from DeviceLogs where LogDate between #" + strFromdate + "# and #" + strTodate + "#";
                                // The delete uses the same range as the copy and runs after it, so
                                // a month's rows leave DeviceLogs only once the insert has been
                                // issued.
                                eTime_ExecuteNonQuery(strSql2);
                            }
                        }
                    }
                    dr.Close();
                }
            }
        }

        /// <summary>
        /// Fills objMasterDetail with the stored keys, version, trial expiry, live employee and
        /// device counts, licensed limits and validity flags. The MasterSettings reads are wrapped
        /// so that a failing query leaves the value empty. The two count queries and the key
        /// parsing are not wrapped, so a malformed key throws out of the method. Without a licence
        /// key the limits default to 5 devices and 200 (web) or 500 (desktop) employees, and
        /// IsTrialVersion is set.
        /// </summary>
        public void CheckLicenseKey(ref MasterDetail objMasterDetail)
        {
            string strSql = string.Empty;
            string EncryptedLiecenceKey = "";
            string PyrollLicenseKey = "";
            string Version = "";
            string TrialPeriodString = "";
            writeErrorLogFile("Enter 1");

            objMasterDetail.PyrollLicenseKey = "";

            strSql = "Select LiecenceKey from MasterSettings";
            try
            {
                // If the query fails or yields no value, ToString throws into the empty catch and
                // the key stays "", which later marks the installation as a trial.
                EncryptedLiecenceKey = eTime_ExecuteScalar(strSql).ToString();
            }
            catch (Exception exConfig)
            {
            }

            strSql = "Select PyrollLicenseKey from MasterSettings";
            try
            {
                PyrollLicenseKey = eTime_ExecuteScalar(strSql).ToString();
            }
            catch (Exception exConfig)
            {
            }

            try
            {
                objMasterDetail.PyrollLicenseKey = PyrollLicenseKey;
                objMasterDetail.EncryptedLiecenceKey = EncryptedLiecenceKey;
            }
            catch
            {
            }
            try
            {
                strSql = "Select Version from MasterSettings";
                Version = eTime_ExecuteScalar(strSql).ToString();

                // One fixed substring of the stored version text is replaced with another before
                // the version is exposed on objMasterDetail.
                objMasterDetail.Version = Version.Replace("Pelvalio", "torraNia");
            }
            catch (Exception exConfig)
            {
            }
            writeErrorLogFile("Enter 2");

            DateTime TrialStartDate;
            try
            {
                strSql = "Select TrialDate from MasterSettings";
                TrialPeriodString = "";
                TrialPeriodString = eTime_ExecuteScalar(strSql).ToString();
                // A blank TrialDate means no trial has started yet. Today's date is encrypted as
                // yyyy-MM-dd and written to every MasterSettings row, since the update has no
                // WHERE clause, and is then decrypted below like a stored value.
                if (TrialPeriodString.Trim() == "")
                {
                    DateTime dt = System.DateTime.Now;
                    TrialPeriodString = CommonFunction.Encrypt(dt.ToString("yyyy-MM-dd"));
                    strSql = "update MasterSettings set TrialDate='" + TrialPeriodString + "'";
                    eTime_ExecuteNonQuery(strSql);
                }
                TrialPeriodString = CommonFunction.Decrypt(TrialPeriodString);

                objMasterDetail.TrialStartDate = TrialPeriodString;
                
                // A decrypted value that is not a valid date, or any exception in this block, sets
                // the expiry to yesterday, so the trial counts as already over.
                if (!CommonFunction.IsValidDateTime(TrialPeriodString))
                {
                    DateTime dt3 = System.DateTime.Now;
                    TrialStartDate = dt3.AddDays(-1);
                }
                else
                {
                    DateTime dt2 = Convert.ToDateTime(TrialPeriodString);
                    // A valid start date gives a 14-day trial: a start on the 1st of a month gives
                    // an ExpiredDate on the 15th at midnight.
                    TrialStartDate = dt2.AddDays(14);
                }
            }
            catch (Exception exTrDate)
            {
                TrialStartDate = System.DateTime.Now.AddDays(-1);
            }
            objMasterDetail.ExpiredDate = TrialStartDate;

            writeErrorLogFile("Enter 3");

            string strTEmpCount = "0";
            string strTDevicesCount = "0";

            long nEmpCount = 0;
            long nDeviceCount = 0;
            string strActivationCode = "";
            long nPayrollEmpCount = 0;
            long nPayrollDeviceCount = 0;
            string strPayrollActivationcode = "";
            // In the trial limits, nEmpCount is the device allowance and nDeviceCount the employee
            // allowance, as the comparisons near the end of the method show; a stored key
            // overwrites both.
            if (DatabaseGlobal.IsWebApplication)
            {
                nEmpCount = 5;
                nDeviceCount = 200;
            }
            else
            {
                nEmpCount = 5;
                nDeviceCount = 500;
            }

            writeErrorLogFile("Enter 4");

            // Only employees with RecordStatus 1 are counted, and these two queries have no try,
            // so a failure here leaves the method.
            strSql = "Select count(*) from Employees where RecordStatus=1";
            strTEmpCount = eTime_ExecuteScalar(strSql).ToString();

            // Devices with DeviceId 5 or lower are left out of the count that the limits are
            // checked against.
            strSql = "Select count(*) from Devices where DeviceId>5";
            strTDevicesCount = eTime_ExecuteScalar(strSql).ToString();

            objMasterDetail.TotalDeviceCount = Convert.ToInt64(strTDevicesCount);
            objMasterDetail.TotalEmployeeCount = Convert.ToInt64(strTEmpCount);

            writeErrorLogFile("Enter 5");

            // Key layout, as built by GenerateLicenseKey: segment 2 is the employee limit in
            // binary followed by 101, segment 3 the device limit in binary followed by 01, segment
            // 4 the activation code as a decimal number, and an optional segment 5 the expiry. A
            // key with fewer than five segments throws here.
            if (EncryptedLiecenceKey.Trim() != "")
            {
                string strDeviceCount = EncryptedLiecenceKey.Split('-')[3];
                // Dropping the two suffix bits and reading base 2 turns segment 101001 into 1010,
                // which is 10 devices.
                nEmpCount = Convert.ToInt64(strDeviceCount.Remove(EncryptedLiecenceKey.Split('-')[3].Length - 2), 2);
                string strStaffCount = EncryptedLiecenceKey.Split('-')[2];
                // Dropping the three suffix bits turns 1100100101 into 1100100, which is 100
                // employees.
                nDeviceCount = Convert.ToInt64(strStaffCount.Remove(EncryptedLiecenceKey.Split('-')[2].Length - 3), 2);
                // Converting the decimal segment back to hex loses leading zeros, so "00" is put
                // back. Segment 4387 gives hex 1123 and the code 001123, which can equal a
                // "0011"-prefixed machine code only when the hex starts with 11.
                strActivationCode = "00" + Convert.ToString(Convert.ToInt64(EncryptedLiecenceKey.Split('-')[4]), 16);

                // The sixth segment is a decimal number whose hex digits read as yyyyMMdd, and
                // once the current time is past that date's midnight the attendance licence is
                // flagged as expired. A value whose hex form is not a valid date makes ParseExact
                // throw.
                if (EncryptedLiecenceKey.Split('-').Length > 5)
                {
                    string strAttLicenseExpiredDate = Convert.ToString(Convert.ToInt64(EncryptedLiecenceKey.Split('-')[5]), 16);

                    DateTime dtAttLicenseExpired = new DateTime();
                    dtAttLicenseExpired = DateTime.ParseExact(strAttLicenseExpiredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

                    if (System.DateTime.Now > dtAttLicenseExpired)
                    {
                        objMasterDetail.IsAttendanceLicenseExpired = true;
                    }
                }

                // The value from segment 3 becomes LicensedDeviceCount and the one from segment 2
                // becomes LicensedEmployeeCount, matching how they are compared with the live
                // counts below.
                objMasterDetail.LicensedDeviceCount = nEmpCount;
                objMasterDetail.LicensedEmployeeCount = nDeviceCount;

            }

            // The payroll key has the same layout and is parsed the same way. When it is blank,
            // the payroll limits stay 0 and its code stays "", so the payroll key check fails and
            // the payroll count checks pass only against zero counts.
            if (PyrollLicenseKey.Trim() != "")
            {
                string strPayrollDeviceCount = PyrollLicenseKey.Split('-')[3];
                nPayrollEmpCount = Convert.ToInt64(strPayrollDeviceCount.Remove(PyrollLicenseKey.Split('-')[3].Length - 2), 2);

                string strPayrollStaffCount = PyrollLicenseKey.Split('-')[2];
                nPayrollDeviceCount = Convert.ToInt64(strPayrollStaffCount.Remove(PyrollLicenseKey.Split('-')[2].Length - 3), 2);

                strPayrollActivationcode = "00" + Convert.ToString(Convert.ToInt64(PyrollLicenseKey.Split('-')[4]), 16);

                // The same expiry rule as the attendance key applies here, setting
                // IsPayrollLicenseExpired instead.
                if (PyrollLicenseKey.Split('-').Length > 5)
                {
                    string strAttLicenseExpiredDate = Convert.ToString(Convert.ToInt64(PyrollLicenseKey.Split('-')[5]), 16);

                    DateTime dtAttLicenseExpired = new DateTime();
                    dtAttLicenseExpired = DateTime.ParseExact(strAttLicenseExpiredDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

                    if (System.DateTime.Now > dtAttLicenseExpired)
                    {
                        objMasterDetail.IsPayrollLicenseExpired = true;
                    }
                }

                objMasterDetail.PayrollLicensedDeviceCount = nPayrollEmpCount;
                objMasterDetail.PayrollLicensedEmployeeCount = nPayrollDeviceCount;
            }            

            writeErrorLogFile("Enter 6");

            // Three machine codes are computed: the older-style one, a newer one that also folds
            // in the OS serial number on SQL Server, and the payroll one, which uses the MAC
            // address.
            string MacAddress = GetActivationcode();
            string strActivationcode = GetNewLogicActivationcode();
            string strPayrollActivationcode1 = GetNewLogicActivationcodeForPayroll();

            // The shown activation code stays the older-style one only while the stored key
            // matches it; otherwise the newer code replaces it and is the one checked below.
            if (!strActivationCode.Equals(MacAddress))
            {
                MacAddress = strActivationcode;
            }

            objMasterDetail.Activationcode = MacAddress;
            objMasterDetail.PayrollActivationcode = strPayrollActivationcode1;
            
            objMasterDetail.LiecenceKey = EncryptedLiecenceKey;

            writeErrorLogFile("Enter 7");

            // Only a missing key marks a trial; a key that fails to match is not treated as a
            // trial.
            if (EncryptedLiecenceKey.Equals(""))
            {
                objMasterDetail.IsTrialVersion = true;
            }

            if (strActivationCode.Equals(MacAddress))
            {
                objMasterDetail.IsValidLicenseKey = true;
            }
            else if (EncryptedLiecenceKey != "")
            {
                // This handles keys made against GetPreviousLogicActivationcode, which has no
                // "0011" prefix, so the key's hex is compared without adding "00". On a match the
                // key is regenerated for the current code and saved, so later calls can match at
                // the first check.
                if (Convert.ToString(Convert.ToInt64(EncryptedLiecenceKey.Split('-')[4]), 16).Equals(GetPreviousLogicActivationcode()))
                {
                    // Keys of this kind carry no suffix bits, so segments 3 and 2 are read as
                    // whole binary numbers and passed on in device, staff order.
                    nEmpCount = Convert.ToInt64(EncryptedLiecenceKey.Split('-')[3], 2);
                    nDeviceCount = Convert.ToInt64(EncryptedLiecenceKey.Split('-')[2], 2);
                    objMasterDetail.LiecenceKey = GenerateLicenseKey(MacAddress, nEmpCount.ToString(), nDeviceCount.ToString());

                    // No WHERE clause, so every MasterSettings row receives the regenerated key.
                    strSql = "update MasterSettings set LiecenceKey='" + objMasterDetail.LiecenceKey + "'";
                    eTime_ExecuteNonQuery(strSql);

                    // Counts are read back from the regenerated key for the limit checks below;
                    // the Licensed... properties keep the values set earlier from the stored key.
                    string strDeviceCount = objMasterDetail.LiecenceKey.Split('-')[3];
                    nEmpCount = Convert.ToInt64(strDeviceCount.Remove(EncryptedLiecenceKey.Split('-')[3].Length - 2), 2);
                    string strStaffCount = objMasterDetail.LiecenceKey.Split('-')[2];
                    nDeviceCount = Convert.ToInt64(strStaffCount.Remove(EncryptedLiecenceKey.Split('-')[2].Length - 3), 2);

                    objMasterDetail.IsValidLicenseKey = true;
                }
            }

            // Payroll validity compares only the code: the payroll key's "00"-prefixed hex against
            // the MAC-based code.
            if (strPayrollActivationcode.Equals(strPayrollActivationcode1))
            {
                objMasterDetail.IsValidPayrollLicenseKey = true;
            }

            writeErrorLogFile("Enter 8");

            // A live count equal to the limit still passes, so 100 active employees against a
            // limit of 100 is valid and 101 is not. These lines only ever set flags to true, and
            // the trial checks below can turn them off again.
            if (Convert.ToInt64(strTEmpCount) <= nDeviceCount)
            {
                objMasterDetail.IsValidEmployeeCount = true;
            }
            if (Convert.ToInt64(strTDevicesCount) <= nEmpCount)
            {
                objMasterDetail.IsValidDeviceCount = true;
            }

            // The trial overrides repeat the default limits: web allows 200 employees, desktop
            // 500, and both allow 5 counted devices.
            if (DatabaseGlobal.IsWebApplication && objMasterDetail.IsTrialVersion && Convert.ToInt64(strTEmpCount) > 200)
            {
                objMasterDetail.IsValidEmployeeCount = false;
            }

            if (DatabaseGlobal.IsWebApplication && objMasterDetail.IsTrialVersion && Convert.ToInt64(strTDevicesCount) > 5)
            {
                objMasterDetail.IsValidDeviceCount = false;
            }
            if (!DatabaseGlobal.IsWebApplication && objMasterDetail.IsTrialVersion && Convert.ToInt64(strTEmpCount) > 500)
            {
                objMasterDetail.IsValidEmployeeCount = false;
            }

            if (!DatabaseGlobal.IsWebApplication && objMasterDetail.IsTrialVersion && Convert.ToInt64(strTDevicesCount) > 5)
            {
                objMasterDetail.IsValidDeviceCount = false;
            }

            // Without a payroll key these limits stay 0, so the flags are set only when the counts
            // are 0.
            if (Convert.ToInt64(strTEmpCount) <= nPayrollDeviceCount)
            {
                objMasterDetail.IsValidPayrollEmployeeCount = true;
            }

            if (Convert.ToInt64(strTDevicesCount) <= nPayrollEmpCount)
            {
                objMasterDetail.IsValidPayrollDeviceCount = true;
            }

            writeErrorLogFile("Enter 9");
        }

        void writeLogFile(string strMessage)
        {
        }
        void writeErrorLogFile(string strMessage)
        {
        }


        /// <summary>
        /// Builds a key in the layout CheckLicenseKey parses. Device count 10, staff count 100 and
        /// code 001123 give 0002-0025-1100100101-101001-4387: the counts divided by 4 and padded to
        /// four digits, then staff and device counts in binary with suffixes 101 and 01, then the
        /// hex code as a decimal. Non-numeric counts or a non-hex code make the conversions throw.
        /// </summary>
        public string GenerateLicenseKey(string ActivationCode, string DeviceCount, string StaffCount)
        {
            long nDevicecount = Convert.ToInt64(DeviceCount);
            long nStaffcount = Convert.ToInt64(StaffCount);
            string strEncryptedLicenseKey = "";
            strEncryptedLicenseKey = ((nDevicecount / 4).ToString().PadLeft(4, '0') + "-" + (nStaffcount / 4).ToString().PadLeft(4, '0') + "-" + Convert.ToString(nStaffcount, 2).ToString() + "101-" + Convert.ToString(nDevicecount, 2).ToString() + "01-" + Convert.ToInt64(ActivationCode, 16).ToString());
            return strEncryptedLicenseKey;
        }

        /// <summary>
        /// Builds the older-style activation code from the database identity: server and database
        /// name for SQL Server or Oracle, and machine name plus OS serial for Access. The UTF-8
        /// byte values are summed, doubled for web deployments, padded to four decimal digits,
        /// given database-type codes and always prefixed with "0011".
        /// </summary>
        public string GetActivationcode()
        {
            string strServerName = "";
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                // With no connection object, or a DatabaseType not listed, the identity stays
                // empty, the sum is 0 and the digits start as 0000.
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    string strSQLServerName = eTime_ExecuteScalar("select @@ServerName").ToString();
                    strServerName = strSQLServerName + ":" + DatabaseGlobal.objOleDbConnection.Database;
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        strServerName = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                    }
                    catch (Exception exOracle)
                    {
                        // When either Oracle query fails, a fixed string is hashed instead, so
                        // every such failure yields the same code.
                        strServerName = "jdoe:pelvalio";
                    }
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                strServerName = Environment.MachineName + "-" + GetOSSerialNumber();

            }
            long total = 0;

            // Only the byte sum is kept, so identities with the same bytes in any order give the
            // same code; "AB" sums to 65 + 66 = 131.
            byte[] asciiBytes = Encoding.UTF8.GetBytes(strServerName.ToCharArray());

            foreach (byte b in asciiBytes)
            {
                total += b;
            }
            if (DatabaseGlobal.IsWebApplication)
            {
                total *= 2;
            }

            // The digits are decimal: 131 doubled for web is 262, padded to 0262. Sums above 9999
            // are not cut, so the string can be longer than four digits.
            string hexString = total.ToString().PadLeft(4,'0');
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                // The second Insert position counts within the string already lengthened by the
                // first insert.
                hexString = hexString.Insert(2, SQLDataAbseTypecode1);
                hexString = hexString.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                hexString = hexString.Insert(2, OracleDataAbseTypecode1);
                hexString = hexString.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                // Access inserts its second code at index 6 rather than 5.
                hexString = hexString.Insert(2, MSAccessDataAbseTypecode1);
                hexString = hexString.Insert(6, MSAccessDataAbseTypecode2);
            }


            // The end code is added only for web deployments on SQL Server or Oracle.
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server") && DatabaseGlobal.IsWebApplication)
            {
                hexString += SQLDatabaseEndCode;
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle") && DatabaseGlobal.IsWebApplication)
            {
                hexString += OracleDatabaseEndCode;
            }
            // CheckLicenseKey rebuilds a key's code as "00" plus hex, which can match this only
            // when the hex begins with 11.
            return "0011" + hexString;
        }
        /// <summary>
        /// Uses the same recipe as GetActivationcode, except that the SQL Server identity also has
        /// the local OS serial number between the server name and the database name. This code
        /// therefore also changes with the Windows installation the program runs on.
        /// </summary>
        public string GetNewLogicActivationcode()
        {
            string strServerName = "";
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    string strSQLServerName = eTime_ExecuteScalar("select @@ServerName").ToString();
                    strServerName = strSQLServerName + GetOSSerialNumber() + ":" + DatabaseGlobal.objOleDbConnection.Database;
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        strServerName = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                    }
                    catch (Exception exOracle)
                    {
                        strServerName = "jdoe:pelvalio";
                    }
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                strServerName = Environment.MachineName + "-" + GetOSSerialNumber();

            }
            long total = 0;

            byte[] asciiBytes = Encoding.UTF8.GetBytes(strServerName.ToCharArray());

            foreach (byte b in asciiBytes)
            {
                total += b;
            }
            if (DatabaseGlobal.IsWebApplication)
            {
                total *= 2;
            }

            string hexString = total.ToString().PadLeft(4,'0');
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                hexString = hexString.Insert(2, SQLDataAbseTypecode1);
                hexString = hexString.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                hexString = hexString.Insert(2, OracleDataAbseTypecode1);
                hexString = hexString.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                hexString = hexString.Insert(2, MSAccessDataAbseTypecode1);
                hexString = hexString.Insert(6, MSAccessDataAbseTypecode2);
            }


            if (DatabaseGlobal.DatabaseType.Equals("SQL Server") && DatabaseGlobal.IsWebApplication)
            {
                hexString += SQLDatabaseEndCode;
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle") && DatabaseGlobal.IsWebApplication)
            {
                hexString += OracleDatabaseEndCode;
            }
            return "0011" + hexString;
        }

        /// <summary>
        /// Payroll variant of the same recipe. For SQL Server and Access it hashes the first
        /// network adapter's address in place of the OS serial; Oracle uses the same identity as
        /// the other methods.
        /// </summary>
        public string GetNewLogicActivationcodeForPayroll()
        {
            string strServerName = "";
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    string strSQLServerName = eTime_ExecuteScalar("select @@ServerName").ToString();
                    strServerName = strSQLServerName + GetSystemMacAddress() + ":" + DatabaseGlobal.objOleDbConnection.Database;
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        strServerName = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                    }
                    catch (Exception exOracle)
                    {
                        strServerName = "jdoe:pelvalio";
                    }
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                strServerName = Environment.MachineName + "-" + GetSystemMacAddress();

            }
            long total = 0;

            byte[] asciiBytes = Encoding.UTF8.GetBytes(strServerName.ToCharArray());

            foreach (byte b in asciiBytes)
            {
                total += b;
            }
            if (DatabaseGlobal.IsWebApplication)
            {
                total *= 2;
            }

            string hexString = total.ToString().PadLeft(4, '0');
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                hexString = hexString.Insert(2, SQLDataAbseTypecode1);
                hexString = hexString.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                hexString = hexString.Insert(2, OracleDataAbseTypecode1);
                hexString = hexString.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                hexString = hexString.Insert(2, MSAccessDataAbseTypecode1);
                hexString = hexString.Insert(6, MSAccessDataAbseTypecode2);
            }


            if (DatabaseGlobal.DatabaseType.Equals("SQL Server") && DatabaseGlobal.IsWebApplication)
            {
                hexString += SQLDatabaseEndCode;
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle") && DatabaseGlobal.IsWebApplication)
            {
                hexString += OracleDatabaseEndCode;
            }
            return "0011" + hexString;
        }

        /// <summary>
        /// CheckLicenseKey tries this recipe last, to accept and rewrite keys made for it. The
        /// Access identity here is the OS serial alone, and the result has no "0011" prefix,
        /// matching the prefix-free hex it is compared with.
        /// </summary>
        public string GetPreviousLogicActivationcode()
        {
            string strServerName = "";
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    string strSQLServerName = eTime_ExecuteScalar("select @@ServerName").ToString();
                    strServerName = strSQLServerName + ":" + DatabaseGlobal.objOleDbConnection.Database;
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        strServerName = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString() + ":" + eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                    }
                    catch (Exception exOracle)
                    {
                        strServerName = "jdoe:pelvalio";
                    }
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                strServerName = GetOSSerialNumber();

            }
            long total = 0;

            byte[] asciiBytes = Encoding.UTF8.GetBytes(strServerName.ToCharArray());

            foreach (byte b in asciiBytes)
            {
                total += b;
            }
            if (DatabaseGlobal.IsWebApplication)
            {
                total *= 2;
            }

            string hexString = total.ToString().PadLeft(4,'0');
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                hexString = hexString.Insert(2, SQLDataAbseTypecode1);
                hexString = hexString.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                hexString = hexString.Insert(2, OracleDataAbseTypecode1);
                hexString = hexString.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                hexString = hexString.Insert(2, MSAccessDataAbseTypecode1);
                hexString = hexString.Insert(6, MSAccessDataAbseTypecode2);
            }


            if (DatabaseGlobal.DatabaseType.Equals("SQL Server") && DatabaseGlobal.IsWebApplication)
            {
                hexString += SQLDatabaseEndCode;
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle") && DatabaseGlobal.IsWebApplication)
            {
                hexString += OracleDatabaseEndCode;
            }
            return hexString;
        }

        /// <summary>
        /// Reads SerialNumber from the Win32_OperatingSystem WMI class and returns the first
        /// non-empty value. Any WMI failure returns a fixed fallback string, which then feeds every
        /// code built from it.
        /// </summary>
        public string GetOSSerialNumber()
        {
            try
            {
                string strOSSerialNumber = "";
                string strquery = @"Select SerialNumber from  Win32_operatingSystem ";
                ManagementObjectSearcher varmgmtobjsear = new ManagementObjectSearcher(strquery);
                ManagementObjectCollection varmgmtobjcol = varmgmtobjsear.Get();
                foreach (ManagementObject mgmtobj in varmgmtobjcol)
                {
                    strOSSerialNumber = (string)mgmtobj["SerialNumber"];
                    if (strOSSerialNumber != "")
                    {
                        return strOSSerialNumber;
                    }
                }
                varmgmtobjsear.Dispose();
                varmgmtobjcol.Dispose();
                return strOSSerialNumber;
            }
            catch(Exception ex)
            {
                return "123456";
            }
        }

        /// <summary>
        /// Returns the physical address of the first adapter the OS lists, as hex digits with no
        /// separators, or "" when there are none. The OS decides which adapter comes first, so the
        /// payroll code can change when adapters are added or reordered; an exception yields a
        /// fixed fallback string.
        /// </summary>
        public string GetSystemMacAddress()
        {
            string macAddresses = "";
            try
            {
                NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
                if (nics.Length > 0)
                {
                    macAddresses = nics[0].GetPhysicalAddress().ToString();
                }
                return macAddresses;
            }
            catch (Exception ex)
            {
                return "123456";
            }
        }

    }

}
