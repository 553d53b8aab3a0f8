/*
 * Checks license keys by turning the fifth dash-separated field of a key into a hexadecimal string
 * and comparing it with activation codes computed from the current environment. Each code
 * generator builds an input string from the database server and database name (read through
 * queries on the shared connection) or from machine identifiers. It then sums the input's UTF-8
 * bytes, doubles the sum for web applications, pads it, splices in database-type codes inherited
 * from DatabaseGlobal and prefixes "0011". The three generators differ only in which machine
 * identifier, if any, they mix into the SQL Server and MS Access inputs.
 * DatabaseGlobal.DatabaseType must be set before any call, since every generator reads it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Management;
using System.Net.NetworkInformation;
using eTimeMate;
using System.IO;
using System.Text;
using System.Web;

namespace ralroNor.Data_Access_Layler
{
    public class LicenseManagement : DatabaseGlobal
    {
        /// <summary>
        /// Accepts the key if it matches either the code from GetActivationcode or the one from
        /// GetNewLogicActivationcode, so keys issued under either scheme stay valid.
        /// </summary>
        public bool ValidateLicenseKey(string LicenseKey)
        {
            bool status = false;

            // A key with fewer than five dash-separated parts throws IndexOutOfRangeException at
            // Parts[4], and a non-numeric fifth part throws FormatException in Convert.ToInt64.
            string[] Parts = LicenseKey.Split('-');
            // Example: a fifth part of "1234" gives 0x4d2, so the code is "004d2". Generated codes
            // all begin "0011", so only a fifth part whose lowercase hex starts with "11" can
            // match.
            string Activationcode = "00" + Convert.ToString(Convert.ToInt64(Parts[4]), 16);
            string ActualActivationcode = GetActivationcode();
            string strNewLogicActivationcode = GetNewLogicActivationcode();

            // The code derived from the key is logged before any comparison, so every attempt is
            // recorded whatever the outcome.
            writeLogFile("LicensedActivationCode-" + Activationcode);

            if (Activationcode.Equals(ActualActivationcode))
            {
                status = true;
            }
            else if (Activationcode.Equals(strNewLogicActivationcode))
            {
                status = true;
            }

            return status;
        }
        /// <summary>
        /// Same key parsing as ValidateLicenseKey, but only the payroll code is accepted.
        /// </summary>
        public bool ValidatePayrollLicenseKey(string LicenseKey)
        {
            bool status = false;
            string[] Parts = LicenseKey.Split('-');
            string Activationcode = "00" + Convert.ToString(Convert.ToInt64(Parts[4]), 16);
            string ActualActivationcode = GetNewLogicActivationcodeForPayroll();
            if (Activationcode.Equals(ActualActivationcode))
            {
                status = true;
            }

            return status;
        }
        /// <summary>
        /// Payroll variant: the SQL Server and MS Access inputs include the first network
        /// interface's MAC address.
        /// </summary>
        public string GetNewLogicActivationcodeForPayroll()
        {
            string Input = "";
            // If DatabaseType matches none of the three names, or the connection is null, Input
            // stays empty, the sum is 0 and the code body starts from "0000".
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {

                    string strServer = eTime_ExecuteScalar("select @@ServerName").ToString();
                    Input = strServer + this.GetSystemMacAddress() + ":" + DatabaseGlobal.objOleDbConnection.Database;

                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        string LocalIP;

                        LocalIP = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString();

                        string DBName = eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                        Input = LocalIP + ":" + DBName;
                    }
                    catch (Exception Ex)
                    {
                        // If either Oracle query fails, a fixed input is used instead, so a code
                        // is still produced rather than an exception.
                        Input = "alex:pelvalio";
                    }
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                Input = Environment.MachineName + "-" + GetSystemMacAddress();
            }

            // Summing bytes ignores their order, so two inputs with the same bytes in a different
            // order give the same code. For example, "AB:C" gives 65+66+58+67 = 256.
            long KeyCode = 0;

            foreach (byte b in Encoding.UTF8.GetBytes(Input.ToCharArray()))
            {
                KeyCode = KeyCode + b;
            }
            if (DatabaseGlobal.IsWebApplication)
            {
                // Web deployments double the sum, so the same server and database yield a
                // different code than a desktop install; 256 becomes 512.
                KeyCode *= 2;
            }
            // Padding to at least four digits keeps the insert at index 2 inside the string; for
            // example, 256 becomes "0256", then "02" + code1 + "56" after the first insert.
            string ActivationCode = KeyCode.ToString().PadLeft(4, '0');

            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                ActivationCode = ActivationCode.Insert(2, SQLDataAbseTypecode1);
                // The second index counts positions in the string already lengthened by the first
                // insert, so its place depends on the first code's length.
                ActivationCode = ActivationCode.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                ActivationCode = ActivationCode.Insert(2, OracleDataAbseTypecode1);
                ActivationCode = ActivationCode.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                ActivationCode = ActivationCode.Insert(2, MSAccessDataAbseTypecode1);
                ActivationCode = ActivationCode.Insert(6, MSAccessDataAbseTypecode2);
            }

            // An end code is appended only for web deployments on SQL Server or Oracle; MS Access
            // and desktop codes get none.
            if ((DatabaseGlobal.DatabaseType.Equals("SQL Server")) && DatabaseGlobal.IsWebApplication)
            {
                ActivationCode += SQLDatabaseEndCode;
            }
            else if ((DatabaseGlobal.DatabaseType.Equals("Oracle")) && DatabaseGlobal.IsWebApplication)
            {
                ActivationCode += OracleDatabaseEndCode;
            }

            ActivationCode = "0011" + ActivationCode;
            return ActivationCode;
        }
        /// <summary>
        /// Uses only the first interface in enumeration order, and an empty string when there is
        /// none. Any exception yields the fixed "123456", so activation codes can still be
        /// computed.
        /// </summary>
        public string GetSystemMacAddress()
        {
            string macAddresses = "";

            try
            {
                NetworkInterface[] NetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

                if (NetworkInterfaces.Length > 0)
                {
                    macAddresses = NetworkInterfaces[0].GetPhysicalAddress().ToString();
                }
                return macAddresses;
            }
            catch (Exception Ex)
            {
                return "123456";
            }
        }

        /// <summary>
        /// Appends a timestamped line to Log.txt in the application's base directory, creating the
        /// file if it does not exist.
        /// </summary>
        private void writeLogFile(string strMessage)
        {
            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "-" + strMessage + Environment.NewLine);
        }
        /// <summary>
        /// Mixes the operating system serial number into the SQL Server and MS Access inputs; the
        /// Oracle input is the same as in the other generators.
        /// </summary>
        public string GetNewLogicActivationcode()
        {
            string Input = "";
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {

                    string strServer = eTime_ExecuteScalar("select @@ServerName").ToString();
                    Input = strServer + this.GetOSSerialNumber() + ":" + DatabaseGlobal.objOleDbConnection.Database;

                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        string LocalIP;

                        LocalIP = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString();

                        string DBName = eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                        Input = LocalIP + ":" + DBName;
                    }
                    catch (Exception Ex)
                    {
                        Input = "alex:pelvalio";
                    }
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                Input = Environment.MachineName + "-" + GetOSSerialNumber();
            }

            long KeyCode = 0;

            foreach (byte b in Encoding.UTF8.GetBytes(Input.ToCharArray()))
            {
                KeyCode = KeyCode + b;
            }
            if (DatabaseGlobal.IsWebApplication)
            {
                KeyCode *= 2;
            }
            string ActivationCode = KeyCode.ToString().PadLeft(4, '0');

            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                ActivationCode = ActivationCode.Insert(2, SQLDataAbseTypecode1);
                ActivationCode = ActivationCode.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                ActivationCode = ActivationCode.Insert(2, OracleDataAbseTypecode1);
                ActivationCode = ActivationCode.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                ActivationCode = ActivationCode.Insert(2, MSAccessDataAbseTypecode1);
                ActivationCode = ActivationCode.Insert(6, MSAccessDataAbseTypecode2);
            }

            if ((DatabaseGlobal.DatabaseType.Equals("SQL Server")) && DatabaseGlobal.IsWebApplication)
            {
                ActivationCode += SQLDatabaseEndCode;
            }
            else if ((DatabaseGlobal.DatabaseType.Equals("Oracle")) && DatabaseGlobal.IsWebApplication)
            {
                ActivationCode += OracleDatabaseEndCode;
            }

            ActivationCode = "0011" + ActivationCode;
            return ActivationCode;
        }
        /// <summary>
        /// Original scheme: the SQL Server input is only the server name and database name, so the
        /// code does not depend on the machine running the application.
        /// </summary>
        public string GetActivationcode()
        {
            string Input = "";
            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {

                    string strServer = eTime_ExecuteScalar("select @@ServerName").ToString();
                    Input = strServer + ":" + DatabaseGlobal.objOleDbConnection.Database;

                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                if (DatabaseGlobal.objOleDbConnection != null)
                {
                    try
                    {
                        string LocalIP;

                        LocalIP = eTime_ExecuteScalar("SELECT SYS_CONTEXT ('USERENV', 'SERVER_HOST') FROM DUAL").ToString();

                        string DBName = eTime_ExecuteScalar("select sys_context('userenv','db_name') from dual").ToString();
                        Input = LocalIP + ":" + DBName;
                    }
                    catch (Exception Ex)
                    {
                        Input = "alex:pelvalio";
                    }
                }
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                Input = Environment.MachineName + "-" + GetOSSerialNumber();
            }

            long KeyCode = 0;

            foreach (byte b in Encoding.UTF8.GetBytes(Input.ToCharArray()))
            {
                KeyCode = KeyCode + b;
            }
            if (DatabaseGlobal.IsWebApplication)
            {
                KeyCode *= 2;
            }

            string ActivationCode = KeyCode.ToString().PadLeft(4, '0');


            if (DatabaseGlobal.DatabaseType.Equals("SQL Server"))
            {
                ActivationCode = ActivationCode.Insert(2, SQLDataAbseTypecode1);
                ActivationCode = ActivationCode.Insert(5, SQLDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("Oracle"))
            {
                ActivationCode = ActivationCode.Insert(2, OracleDataAbseTypecode1);
                ActivationCode = ActivationCode.Insert(5, OracleDataAbseTypecode2);
            }
            else if (DatabaseGlobal.DatabaseType.Equals("MS Access"))
            {
                ActivationCode = ActivationCode.Insert(2, MSAccessDataAbseTypecode1);
                ActivationCode = ActivationCode.Insert(6, MSAccessDataAbseTypecode2);
            }

            if ((DatabaseGlobal.DatabaseType.Equals("SQL Server")) && DatabaseGlobal.IsWebApplication)
            {
                ActivationCode += SQLDatabaseEndCode;
            }
            else if ((DatabaseGlobal.DatabaseType.Equals("Oracle")) && DatabaseGlobal.IsWebApplication)
            {
                ActivationCode += OracleDatabaseEndCode;
            }

            ActivationCode = "0011" + ActivationCode;
            return ActivationCode;
        }
        /// <summary>
        /// Queries WMI for the operating system serial number and returns the first value that is
        /// not the empty string. It returns an empty string when the query yields no objects, and
        /// "123456" if the query throws.
        /// </summary>
        public string GetOSSerialNumber()
        {
            try
            {
                string strSerialNumber = "";
                string strQuery = "Select SerialNumber from  Win32_operatingSystem ";
                ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(strQuery);
                ManagementObjectCollection objReturnCollection = objSearcher.Get();

                foreach (ManagementObject mo in objReturnCollection)
                {
                    strSerialNumber = (string)mo["SerialNumber"];

                    if (strSerialNumber != "")
                    {
                        return strSerialNumber;
                    }

                }

                return strSerialNumber;
            }
            catch (Exception Ex)
            {
                return "123456";
            }
        }
    }
}
