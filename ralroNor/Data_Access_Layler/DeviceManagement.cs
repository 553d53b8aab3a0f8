/*
 * Stores and reads attendance-device records and the punches, employees and biometric data those
 * devices produce, all through SQL text run by the eTime_* helpers inherited from
 * eTimeMate.DatabaseGlobal. Device rows are validated, then inserted or updated, and can be
 * exported as CSV. Punches go into one table per calendar month, which is created for SQL Server,
 * MS Access or Oracle when an insert reports that the table is missing. An unknown device user
 * code can trigger creation of a placeholder employee, and AddEmployeeLeaveSummary then seeds that
 * employee's leave data. Most write paths first call AttendanceLogManagement, and all paths share
 * the static DatabaseType, connection and company-filter fields of DatabaseGlobal.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Web;
namespace ralroNor.Data_Access_Layler
{
   /// <summary>
   /// Inherits the query helpers (eTime_ExecuteNonQuery, eTime_ExecuteScalar, eTime_ExecuteReader,
   /// eTime_FillDataTable, generateInsertCommand, generateUpdateCommand, FilterCommand) from
   /// eTimeMate.DatabaseGlobal and reads its static DatabaseType, objOleDbConnection and
   /// company-list fields. The class declares no fields of its own, so every method depends only on
   /// its arguments, the database and those statics. Most methods build SQL by string concatenation
   /// and return either a message string or the object they filled.
   /// </summary>
   public class DeviceManagement: eTimeMate.DatabaseGlobal
    {
        #region Adding\Updating\Deleting Devices

        /// <summary>
        /// Returns either the first validation message from validateDevice or a success message.
        /// The DeviceId entry in objHashtable picks the path: a value above 0 updates, while 0 or
        /// less inserts. DeviceId is converted with Convert.ToInt16, so an id above 32767 throws
        /// OverflowException before any write.
        /// </summary>
        public string AddorEditDevice(Hashtable objHashtable, string oldDeviceDirection,string FilterExpression)
        {
            // Validation runs while DeviceId is still in the hashtable, because validateDevice's
            // duplicate queries use it to exclude the row being edited. The key is removed from
            // the hashtable only after this call.
            string strReturn = this.validateDevice(objHashtable);

            // The attendance master-change step runs before the validation result is checked. It
            // therefore happens even when the method goes on to return a validation message
            // without writing anything.
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            string strQry = "";

            if (strReturn == "")
            {
                // The hashtable value is boxed and may be a string or a number; Convert.ToInt16
                // handles both. A non-numeric string throws FormatException.
                if (Convert.ToInt16(objHashtable["DeviceId"]) > 0)
                {
                    string DeviceId = objHashtable["DeviceId"].ToString();
                    // Only a real change of DeviceDirection rewrites stored punches.
                    // oldDeviceDirection must be the value stored before the edit; an identical
                    // value skips both rewrite calls.
                    if (oldDeviceDirection != objHashtable["DeviceDirection"].ToString())
                    {
                        // Rewrites AttDirection in the single DeviceLogs table first, then in the
                        // recent monthly tables. Each call also runs its own attendance
                        // master-change step.
                        this.UpdateLogDirectionByChangingDeviceDirection(objHashtable["DeviceId"].ToString(), objHashtable["DeviceDirection"].ToString());

                        this.UpdateLogDirectionByChangingDeviceDirectionforMonthWiseTable(objHashtable["DeviceId"].ToString(), objHashtable["DeviceDirection"].ToString());
                    }

                    // DeviceId is removed so that generateUpdateCommand does not emit it as a
                    // column to set. The row is chosen only by the caller's FilterExpression,
                    // which must therefore select the device being edited.
                    objHashtable.Remove("DeviceId");

                    strQry = this.generateUpdateCommand("Devices", objHashtable, FilterExpression);
                    this.eTime_ExecuteNonQuery(strQry);

                    // Reached only after the update statement has been handed to
                    // eTime_ExecuteNonQuery without throwing; the message does not depend on how
                    // many rows matched.
                    return "Device Updated Successfully.";
                }
                else
                {
                    // Removed so that no DeviceId column appears in the generated INSERT. A zero
                    // or negative placeholder id from the caller is never written.
                    objHashtable.Remove("DeviceId");
                    strQry = this.generateInsertCommand("Devices", objHashtable);
                    this.eTime_ExecuteNonQuery(strQry);

                    return "Device Added Successfully.";
                }
            }
            // A non-empty value here means validation failed and the Devices table was not
            // touched.
            return strReturn;
        }

        /// <summary>
        /// Upserts a device keyed by SerialNumber rather than DeviceId. validateImportDevice checks
        /// only the required fields and the name length, with no duplicate queries; the serial
        /// lookup below then decides between update and insert.
        /// </summary>
        public string ImportDevice(Hashtable objHashtable)
        {
            string strReturn = this.validateImportDevice(objHashtable);

            string strQry = "";

            // As in AddorEditDevice, the attendance master-change step runs before the validation
            // result is looked at.
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            if (strReturn == "")
            {
                // The SerialNumber is compared exactly as given, with no trimming, so surrounding
                // spaces make a different serial from the stored one.
                strQry = "Select DeviceId from Devices where SerialNumber='" + objHashtable["SerialNumber"].ToString() + "'";
                int DeviceId = 0;
                // A lookup that throws, for example on DBNull or a non-numeric result, is
                // swallowed and DeviceId stays 0. That sends the record down the insert path.
                try
                {
                    DeviceId = Convert.ToInt16(this.eTime_ExecuteScalar(strQry));
                }
                catch (Exception)
                {
                }
                if (DeviceId > 0)
                {
                    // On re-import, TransactionStamp, OpStamp and LastLogDownloadDate are removed
                    // so the values already stored for the device are kept by the update. The
                    // insert path below keeps whatever the hashtable carries for them.
                    objHashtable.Remove("TransactionStamp");
                    objHashtable.Remove("OpStamp");
                    objHashtable.Remove("LastLogDownloadDate");

                    // The row is chosen by the id found from the serial, so the update always
                    // targets the device that owns this serial number.
                    strQry = this.generateUpdateCommand("Devices", objHashtable, "DeviceId=" + DeviceId);
                    this.eTime_ExecuteNonQuery(strQry);

                    return "Device Updated Successfully.";
                }
                else
                {
                    // New serials are inserted with every hashtable key as a column, so the keys
                    // must match Devices column names.
                    strQry = this.generateInsertCommand("Devices", objHashtable);
                    this.eTime_ExecuteNonQuery(strQry);

                    return "Device Added Successfully.";
                }
            }
            return strReturn;
        }

        /// <summary>
        /// Runs the caller's complete statement unchanged; the caller owns the whole SQL text,
        /// including its table, columns and filter.
        /// </summary>
        public void UpdateDevicePushDetails(string StrSQL)
        {
            eTime_ExecuteNonQuery(StrSQL);
        }

        /// <summary>
        /// LastLogDownloadDate is placed between # delimiters exactly as given, so the caller must
        /// pass date text the database accepts in that form. DeviceId is inserted unquoted and must
        /// be numeric.
        /// </summary>
        public void UpdateDeviceLastLogDownloadDate(string DeviceId, string LastLogDownloadDate)
        {
            string StrSQL = "update Devices set LastLogDownloadDate=#" + LastLogDownloadDate + "# where DeviceId=" + DeviceId;
            eTime_ExecuteNonQuery(StrSQL);
        }

        /// <summary>
        /// Stamps LastPing with the local clock formatted as yyyy-MM-dd HH:mm:ss, the same format
        /// the other ping updates in this class use.
        /// </summary>
        public void UpdateDeviceLastPingByDeviceId(string DeviceId)
        {
            string strUpdate = "Update Devices  set LastPing=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where DeviceId=" + DeviceId;
            this.eTime_ExecuteNonQuery(strUpdate);
        }

        /// <summary>
        /// Checks run in a fixed order and the message of the first failure is returned; the empty
        /// string means valid. Every key read here (DeviceSName, DeviceFName, SerialNumber,
        /// ConnectionType, IpAddress, DeviceId) must be present. A missing key yields null, its
        /// ToString throws, and the catch below turns that into an empty string, which callers
        /// cannot tell apart from a pass.
        /// </summary>
        public string validateDevice(Hashtable objHashtable)
        {
            try
            {

                // Emptiness is judged after Trim, so a name of only spaces is rejected the same
                // way as an empty one.
                if (objHashtable["DeviceSName"].ToString().Trim() == "")
                {
                    return "Please enter the DeviceSName.";
                }

                if (objHashtable["DeviceFName"].ToString().Trim() == "")
                {
                    return "Please enter the DeviceFName.";
                }

                if (objHashtable["SerialNumber"].ToString().Trim() == "")
                {
                    return "Please enter the Device SerialNumber.";
                }

                // The IP address is optional only when ConnectionType equals "USB" exactly. The
                // comparison is case-sensitive, so "usb" still requires an address, and an address
                // of only spaces counts as empty.
                if (objHashtable["ConnectionType"].ToString() != "USB" && objHashtable["IpAddress"].ToString().Trim() == "")
                {
                    return "Please enter the IP Address.";
                }

                // The limit is inclusive: a trimmed name of exactly 50 characters passes and one
                // of 51 fails, even though the message says less than 50.
                if (objHashtable["DeviceSName"].ToString().Trim().Length > 50)
                {
                    return "Please enter the DeviceSName with less than 50 character.";
                }

                // Uniqueness excludes the row being edited through DeviceId<>. For a new device
                // whose id matches no stored row, every existing device counts. The untrimmed name
                // is compared here, unlike the trimmed emptiness and length checks above.
                string strQry = "SELECT Count(*) from Devices where DeviceSName='" + objHashtable["DeviceSName"].ToString()
                                    + "' and DeviceId<>" + objHashtable["DeviceId"].ToString();
                // The count goes through Convert.ToInt16, and any positive value rejects the name.
                int intI = Convert.ToInt16(this.eTime_ExecuteScalar(strQry));
                if (intI > 0)
                {
                    return "Device Name is already exists";
                }

                // The same exclusion rule applied to SerialNumber, so AddorEditDevice refuses a
                // serial already held by another device.
                strQry = "SELECT Count(*) from Devices where SerialNumber='" + objHashtable["SerialNumber"].ToString()
                                    + "' and DeviceId<>" + objHashtable["DeviceId"].ToString();
                intI = Convert.ToInt16(this.eTime_ExecuteScalar(strQry));
                if (intI > 0)
                {
                    return "Device SerialNumber is already exists";
                }
            }
            catch (Exception)
            {
            }
            // Reached both when every check passed and when any check threw; callers see the same
            // empty string in both cases.
            return "";
        }

        /// <summary>
        /// Answers through HasRows on a reader over select 1. The reader is closed on both branches
        /// before the method returns.
        /// </summary>
        public bool IsDeviceExists(string SerialNumber)
        {
            string strQry = string.Empty;

            strQry = "select 1 from Devices where SerialNumber='" + SerialNumber + "'";
            // The serial is compared exactly as given, so callers must pass it in the same form it
            // was stored.
            OleDbDataReader objOleDbDataReader = this.eTime_ExecuteReader(strQry);

            if (objOleDbDataReader.HasRows == true)
            {
                objOleDbDataReader.Close();
                return true;
            }
            else
            {
                objOleDbDataReader.Close();
                return false;
            }

        }


        /// <summary>
        /// Returns a freshly constructed Device whose properties keep their defaults when no row
        /// has this short name. When several rows match, only the first row read is used.
        /// </summary>
        public ClassObj.Device GetDeviceDetailsByDeviceSName(string DeviceSName)
        {

            ClassObj.Device objDevice = new ClassObj.Device();
            string strQry = "select * from Devices where DeviceSName='" + DeviceSName.ToString() + "'";
            OleDbDataReader objOleDbDataReader = this.eTime_ExecuteReader(strQry);

            // A single Read is enough because at most one row is copied.
            if (objOleDbDataReader.Read())
            {
                objDevice.BaudRate = objOleDbDataReader["BaudRate"].ToString();
                objDevice.CommKey = objOleDbDataReader["CommKey"].ToString();
                objDevice.ComPort = objOleDbDataReader["ComPort"].ToString();
                objDevice.ConnectionType = objOleDbDataReader["ConnectionType"].ToString();
                objDevice.DeviceDirection = objOleDbDataReader["DeviceDirection"].ToString();
                objDevice.DeviceFName = objOleDbDataReader["DeviceFName"].ToString();
                objDevice.LastLogDownloadDate = objOleDbDataReader["LastLogDownloadDate"].ToString();
                // DeviceId is read without a DBNull guard and through Convert.ToInt16, so ids
                // above 32767 throw here.
                objDevice.DeviceId = Convert.ToInt16(objOleDbDataReader["DeviceId"]);
                objDevice.DeviceLocation = objOleDbDataReader["DeviceLocation"].ToString();
                objDevice.DeviceSName = objOleDbDataReader["DeviceSName"].ToString();
                objDevice.DeviceType = objOleDbDataReader["DeviceType"].ToString();
                objDevice.DownLoadType = objOleDbDataReader["DownLoadType"].ToString();
                objDevice.IpAddress = objOleDbDataReader["IpAddress"].ToString();
                objDevice.DeviceVendor = objOleDbDataReader["DeviceVendor"].ToString();
                objDevice.OpStamp = objOleDbDataReader["OpStamp"].ToString();
                objDevice.SerialNumber = objOleDbDataReader["SerialNumber"].ToString();
                objDevice.TimeOut = objOleDbDataReader["TimeOut"].ToString();
                objDevice.Timezone = objOleDbDataReader["Timezone"].ToString();
                objDevice.TransactionStamp = objOleDbDataReader["TransactionStamp"].ToString();
                // Nullable numeric columns fall back to 0, and the three transfer settings fall
                // back to "0", "" and a string of ten zeros. The remaining columns use ToString,
                // which turns a NULL into an empty string.
                objDevice.IsRealTime = objOleDbDataReader["IsRealTime"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsRealTime"]);
                objDevice.CompanyId = objOleDbDataReader["CompanyId"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["CompanyId"]);
                objDevice.MasterDeviceId = objOleDbDataReader["MasterDeviceId"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["MasterDeviceId"]);

                objDevice.TransInterval =objOleDbDataReader["TransInterval"] == DBNull.Value ? "0" : objOleDbDataReader["TransInterval"].ToString();
                objDevice.TransTimes = objOleDbDataReader["TransTimes"] == DBNull.Value ? "" : objOleDbDataReader["TransTimes"].ToString();
                objDevice.TransFlag = objOleDbDataReader["TransFlag"] == DBNull.Value ? "0000000000" : objOleDbDataReader["TransFlag"].ToString();
            }
            // The reader is closed whether or not a row was found.
            objOleDbDataReader.Close();
            return objDevice;
        }

        /// <summary>
        /// Runs the same required-field, IP and length checks as validateDevice in the same order,
        /// but without the two duplicate queries, because ImportDevice resolves duplicates by
        /// serial number itself. Exceptions again collapse to the empty string.
        /// </summary>
        public string validateImportDevice(Hashtable objHashtable)
        {
            try
            {

                if (objHashtable["DeviceSName"].ToString().Trim() == "")
                {
                    return "Please enter the DeviceSName.";
                }

                if (objHashtable["DeviceFName"].ToString().Trim() == "")
                {
                    return "Please enter the DeviceFName.";
                }

                if (objHashtable["SerialNumber"].ToString().Trim() == "")
                {
                    return "Please enter the Device SerialNumber.";
                }

                if (objHashtable["ConnectionType"].ToString() != "USB" && objHashtable["IpAddress"].ToString().Trim() == "")
                {
                    return "Please enter the IP Address.";
                }

                if (objHashtable["DeviceSName"].ToString().Trim().Length > 50)
                {
                    return "Please enter the DeviceSName with less than 50 character.";
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Refuses deletion while any of the recent monthly log tables holds a punch for the
        /// device. Otherwise only the Devices row is deleted; log and biometric rows are not
        /// touched here.
        /// </summary>
        public string DeleteDevice(int DeviceId)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();
            // Walks from nine months before the current month to three months after it, thirteen
            // tables in all. When the current month is March, the first table is the June table of
            // the previous year and the last is the June table of the current year.
            for (DateTime dt = DateTime.Now.AddMonths(-9); dt <= (DateTime.Now.AddMonths(3)); dt = dt.AddMonths(1))
            {
                // The month is not zero-padded, so June gives DeviceLogs_6_ followed by the
                // four-digit year. This matches the table names built by AddDeviceLogs.
                string filter = "DeviceLogs_" + dt.Month
                            + "_" + dt.Year;
                string strQry = "Select count(*) from " + filter + " where DeviceId=" + DeviceId;
                // Any failure, such as a month table that was never created, is swallowed, and
                // that month counts as having no logs.
                try
                {
                    object obj = eTime_ExecuteScalar(strQry);
                    // The first month with a positive count stops the walk and returns the
                    // refusal; later months are not queried.
                    if (Convert.ToInt64(obj) > 0)
                    {
                        return "Device Logs exists for this device, You can not delete";
                    }
                }
                catch (Exception)
                {
                }
            }

            // Runs only after all thirteen months were found empty or unreadable. The single
            // DeviceLogs table is not consulted.
            string strQry1 = "Delete from Devices  where DeviceId=" + DeviceId.ToString();
            this.eTime_ExecuteNonQuery(strQry1);

            return "Device Deleted Successfully.";
        }

        /// <summary>
        /// Resolves the serial to an id through a new DeviceManagement instance, then asks
        /// DataGridManagement for that id's logs dated from eight months back to three months
        /// ahead. Any returned row blocks deletion.
        /// </summary>
        public string DeleteDeviceBySerialNumber(string SerialNumber)
        {
            DataGridManagement objDataGridManagement = new DataGridManagement();
            string DeviceId = "0";
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            DeviceManagement objDeviceManagement = new DeviceManagement();
            // The lookup goes through a second instance of this same class; it reads the same
            // database and returns the Device built by GetDeviceDetailsbySerialNumber.
            ClassObj.Device objDevice = objDeviceManagement.GetDeviceDetailsbySerialNumber(SerialNumber);
            DeviceId = objDevice.DeviceId.ToString();
            // The condition is qualified with DeviceLogs. because it is passed as the where clause
            // of the AttCalculation_DeviceLogsDetails grid query.
            string strWhereCondition = " DeviceLogs.DeviceId=" + DeviceId;
            // Both ends of the window are computed from the current local date and formatted as
            // yyyy-MM-dd.
            DataTable objDataTable = objDataGridManagement.getDataGridRecords("AttCalculation_DeviceLogsDetails", strWhereCondition, DateTime.Now.AddMonths(-8).ToString("yyyy-MM-dd"), DateTime.Now.AddMonths(3).ToString("yyyy-MM-dd"));
            // The delete statement is built before the log check, but it runs only if TotalRows
            // stays 0.
            string strQry = "Delete from Devices  where DeviceId=" + DeviceId.ToString();
            int TotalRows = 0;
            // A null table or a failing row count leaves TotalRows at 0, which lets the deletion
            // go ahead.
            try
            {
                TotalRows = objDataTable.Rows.Count;
            }
            catch (Exception)
            {
            }
            if (TotalRows > 0)
            {
                return "Device Logs exists for this device, You can not delete";
            }

            this.eTime_ExecuteNonQuery(strQry);

            return "Device Deleted Successfully.";
        }

        /// <summary>
        /// Uses the same serial-to-id lookup and date window as DeleteDeviceBySerialNumber, but
        /// reports the outcome instead of deleting. A null result table counts as no logs.
        /// </summary>
        public bool IsDeviceLogsExistsBySerialNumber(string SerialNumber)
        {
            DataGridManagement objDataGridManagement = new DataGridManagement();
            string DeviceId = "0";
            DeviceManagement objDeviceManagement = new DeviceManagement();
            ClassObj.Device objDevice = objDeviceManagement.GetDeviceDetailsbySerialNumber(SerialNumber);
            DeviceId = objDevice.DeviceId.ToString();
            string strWhereCondition = " DeviceLogs.DeviceId=" + DeviceId;
            DataTable objDataTable = objDataGridManagement.getDataGridRecords("AttCalculation_DeviceLogsDetails", strWhereCondition, DateTime.Now.AddMonths(-8).ToString("yyyy-MM-dd"), DateTime.Now.AddMonths(3).ToString("yyyy-MM-dd"));
            int TotalRows = 0;
            try
            {
                TotalRows = objDataTable.Rows.Count;
            }
            catch (Exception)
            {
            }
            if (TotalRows > 0)
            {
                return true;
            }
            return false;            
        }

        #endregion


        /// <summary>
        /// Counts the Devices rows with this exact serial; any positive count returns true. Unlike
        /// IsDeviceExists, this goes through a scalar count instead of a reader.
        /// </summary>
        public bool IsPushDeviceExists(string SerialNumber)
        {
            string strQry1 = "SELECT Count(*) from Devices where SerialNumber='" + SerialNumber + "'";
            int intI = 0;

            intI = Convert.ToInt16(this.eTime_ExecuteScalar(strQry1));
            if (intI > 0)
            {
                return true;
            }
            return false;
        }

        #region Exporting the devices to a CSV file



        /// <summary>
        /// Builds CSV text in memory: a header line, then one line per device visible to the
        /// current user. Each data line ends with a trailing comma after DeviceLocation, and lines
        /// are separated by Environment.NewLine through AppendLine.
        /// </summary>
        public string ExportDeviceDetails()
        {

            DataTable objDataTable = new DataTable();

            string strFilterExpression = "";
            string filterExpressionPositiveValues = "";
            // In a web application, the session user's company list is used only for non-admin
            // users. Admins and desktop use leave the session list empty, so every device is
            // exported unless the static list below is set.
            if (eTimeMate.DatabaseGlobal.IsWebApplication && HttpContext.Current.Session["objSystemUser"] != null)
            {
                ClassObj.SystemUser objLogedinSystemUser = HttpContext.Current.Session["objSystemUser"] as ClassObj.SystemUser;
                // IsAdmin goes through Convert.ToBoolean, so it may be held as a bool, a number or
                // a "True"/"False" string.
                if (!Convert.ToBoolean(objLogedinSystemUser.IsAdmin))
                {
                    if (objLogedinSystemUser.CompanyIds.Count > 0)
                    {
                        foreach (var objObj in objLogedinSystemUser.CompanyIds)
                        {
                            // Each id is followed by a comma and a final 0 closes the list, so
                            // companies 3 and 5 become "3,5,0". The IN clause therefore never ends
                            // with a dangling comma.
                            strFilterExpression = strFilterExpression + objObj.ToString() + ",";
                        }
                        strFilterExpression += "0";
                    }
                }
            }


            // The static strLogedInUserCompanyIds wins over the session-derived list when both are
            // set. With neither, the filter stays empty and no company restriction applies.
            if (eTimeMate.DatabaseGlobal.strLogedInUserCompanyIds != "")
            {
                filterExpressionPositiveValues = " Companies.CompanyId in (" + eTimeMate.DatabaseGlobal.strLogedInUserCompanyIds + ")";
            }
            else if (strFilterExpression != "")
            {
                filterExpressionPositiveValues = " Companies.CompanyId in (" + strFilterExpression + ")";
            }

            // Rows come from the view named by DatabaseGlobal.vw_Devices. The filter refers to
            // Companies.CompanyId, so that view must expose that qualified column.
            this.eTime_FillDataTable(eTimeMate.DatabaseGlobal.vw_Devices, filterExpressionPositiveValues, objDataTable);
            StringBuilder sb = new StringBuilder();


            // The header fixes the column order that each data line below follows.
            string columnNames = "DeviceFName,DeviceSName,DeviceDirection,SerialNumber,IpAddress,DeviceLocation";
            sb.AppendLine(columnNames);

            foreach (DataRow row in objDataTable.Rows)
            {
                string tempStr = "";


                // Every field is trimmed. Apostrophes are stripped from the short name, serial, IP
                // and location, but kept in the full name and the direction.
                tempStr = tempStr + row["DeviceFName"].ToString().Trim() + ",";
                tempStr = tempStr + row["DeviceSName"].ToString().Replace("'", "").Trim() + ",";
                tempStr = tempStr + row["DeviceDirection"].ToString().Trim() + ",";
                tempStr = tempStr + row["SerialNumber"].ToString().Replace("'", "").Trim() + ",";
                tempStr = tempStr + row["IpAddress"].ToString().Replace("'", "").Trim() + ",";
                tempStr = tempStr + row["DeviceLocation"].ToString().Replace("'", "").Trim() + ",";

                sb.AppendLine(tempStr);
            }

            return sb.ToString();
        }

        #endregion

        #region ZK Push SDK Protocol


        /// <summary>
        /// Loads only the fields the push handling reads, looked up by serial. An unknown serial
        /// yields a default Device, and NULL stamps and DeviceInfo come back as "0".
        /// </summary>
        public ClassObj.Device GetPushDeviceDetails(string SerialNumber)
        {

            ClassObj.Device objDevice = new ClassObj.Device();
            string strQry = "SELECT * from Devices where SerialNumber='" + SerialNumber + "'";
            OleDbDataReader objOleDbDataReader = this.eTime_ExecuteReader(strQry);

            if (objOleDbDataReader.Read())
            {
                objDevice.DeviceId = Convert.ToInt16(objOleDbDataReader["DeviceId"]);
                // A device that has never exchanged stamps reports "0" rather than an empty
                // string, so callers can treat the value as a starting stamp.
                objDevice.OpStamp = objOleDbDataReader["OpStamp"] == DBNull.Value ? "0" : objOleDbDataReader["OpStamp"].ToString();
                objDevice.TransactionStamp = objOleDbDataReader["TransactionStamp"] == DBNull.Value ? "0" : objOleDbDataReader["TransactionStamp"].ToString();
                objDevice.LastLogDownloadDate = objOleDbDataReader["LastLogDownloadDate"].ToString();
                objDevice.DeviceDirection = objOleDbDataReader["DeviceDirection"].ToString();
                objDevice.DeviceInfo = objOleDbDataReader["DeviceInfo"] == DBNull.Value ? "0" : objOleDbDataReader["DeviceInfo"].ToString();
                objDevice.MasterDeviceId = objOleDbDataReader["MasterDeviceId"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["MasterDeviceId"]);
            }

            objOleDbDataReader.Close();
            return objDevice;
        }



        /// <summary>
        /// Returns the DeviceDirection of the first matching row as text, with no null guard on the
        /// scalar result.
        /// </summary>
        public string GetPushDeviceDirection(string SerialNumber)
        {
            string strQry1 = "SELECT DeviceDirection from Devices where SerialNumber='" + SerialNumber + "'";

            string temp = this.eTime_ExecuteScalar(strQry1).ToString();

            return temp;
        }

        /// <summary>
        /// Resolves the company that a device-created employee joins. It returns 1 when the
        /// IsNewUserInDefault master setting is non-zero; otherwise it returns the device's
        /// CompanyId, with NULL, a missing row or 0 also mapping to 1.
        /// </summary>
        public int GetCompanyIdByDeviceId(int DeviceId)
        {
            // if settings is new user in default the 1, else
            SettingsManagement objSettingsManagement = new SettingsManagement();
            string tempStr = objSettingsManagement.GetSettingsScaler("MasterSettings", "IsNewUserInDefault");

            // The setting text is parsed as Int16 and then turned into a bool, so "0" means look
            // up the device and any other number forces company 1. Non-numeric text throws
            // FormatException.
            bool CompanyId = Convert.ToBoolean(Convert.ToInt16(tempStr));
            if (CompanyId)
            {
                return 1;
            }


            string strQry1 = "SELECT CompanyId from Devices where DeviceId='" + DeviceId + "'";
            // The id is sent as a quoted literal in this query.
            object TempObject = this.eTime_ExecuteScalar(strQry1);

            // There are three fallbacks to company 1: DBNull from a NULL column, null from no row,
            // and a stored 0. With the setting at "0", a device whose CompanyId is 4 returns 4,
            // and one whose CompanyId is NULL returns 1.
            if (TempObject == DBNull.Value)
            {
                return 1;
            }
            else if (TempObject == null)
            {
                return 1;
            }
            else if (Convert.ToInt16(TempObject) == 0)
            {
                return 1;
            }
            return Convert.ToInt16(TempObject);
        }



        /// <summary>
        /// Reads from the single DeviceLogs table by its id, not from the monthly tables. When no
        /// row matches, an empty DeviceLogs object is returned.
        /// </summary>
        public ClassObj.DeviceLogs GetDeviceLogsDetails(string DeviceLogId)
        {

            ClassObj.DeviceLogs objClassObj = new ClassObj.DeviceLogs();

            // DeviceLogId is inserted unquoted, so it must be numeric text.
            string strQry = "SELECT * from DeviceLogs where DeviceLogId=" + DeviceLogId;
            OleDbDataReader objOleDbDataReader = this.eTime_ExecuteReader(strQry);

            if (objOleDbDataReader.Read())
            {
                objClassObj.DeviceId = Convert.ToInt16(objOleDbDataReader["DeviceId"]);
                objClassObj.AttDirection = objOleDbDataReader["AttDirection"].ToString();
                objClassObj.DownloadDate = objOleDbDataReader["DownloadDate"].ToString();
                objClassObj.LogDate = objOleDbDataReader["LogDate"].ToString();
                objClassObj.UserId = objOleDbDataReader["UserId"].ToString();
                objClassObj.WorkCode = objOleDbDataReader["WorkCode"].ToString();
            }

            objOleDbDataReader.Close();
            return objClassObj;
        }

        /// <summary>
        /// Finds a punch by user and exact timestamp in the month table derived from LogDate.
        /// LogDate must parse with Convert.ToDateTime and must also work verbatim between #
        /// delimiters.
        /// </summary>
        public ClassObj.DeviceLogs GetDeviceLogsDetails(string UserId, string LogDate)
        {

            ClassObj.DeviceLogs objClassObj = new ClassObj.DeviceLogs();
            string filter = "DeviceLogs_" + Convert.ToDateTime(LogDate).Month
                       + "_" + Convert.ToDateTime(LogDate).Year; string strQry = "SELECT * from " + filter + " where UserId='" + UserId
                + "' and LogDate=#" + LogDate + "#";
            OleDbDataReader objOleDbDataReader = this.eTime_ExecuteReader(strQry);

            // Only the first matching row is copied; with the unique user-and-time index created
            // for month tables, there is at most one.
            if (objOleDbDataReader.Read())
            {
                objClassObj.DeviceId = Convert.ToInt16(objOleDbDataReader["DeviceId"]);
                objClassObj.AttDirection = objOleDbDataReader["AttDirection"].ToString();
                objClassObj.DownloadDate = objOleDbDataReader["DownloadDate"].ToString();
                objClassObj.LogDate = objOleDbDataReader["LogDate"].ToString();
                objClassObj.UserId = objOleDbDataReader["UserId"].ToString();
                objClassObj.WorkCode = objOleDbDataReader["WorkCode"].ToString();
            }

            objOleDbDataReader.Close();
            return objClassObj;
        }


        /// <summary>
        /// To get the Device Local settings through Device Id
        /// </summary>
        /// <param name="DeviceId">Datasource DeviceId</param>
        /// <returns>Device Object</returns>
        public ClassObj.Device GetDeviceDetails(int DeviceId)
        {

            ClassObj.Device objClassObj = new ClassObj.Device();
            // The returned object describes the device's connection and transfer settings as
            // stored in Devices.
            string strQry = "select * from Devices where DeviceId=" + DeviceId.ToString();
            OleDbDataReader objOleDbDataReader = this.eTime_ExecuteReader(strQry);
            // The result of Read is ignored, so a DeviceId with no row makes the first column
            // access below throw instead of returning an empty Device. Callers must pass an
            // existing id.
            objOleDbDataReader.Read();
            objClassObj.BaudRate = objOleDbDataReader["BaudRate"].ToString();
            objClassObj.CommKey = objOleDbDataReader["CommKey"].ToString();
            objClassObj.ComPort = objOleDbDataReader["ComPort"].ToString();
            objClassObj.ConnectionType = objOleDbDataReader["ConnectionType"].ToString();
            objClassObj.DeviceDirection = objOleDbDataReader["DeviceDirection"].ToString();
            objClassObj.DeviceFName = objOleDbDataReader["DeviceFName"].ToString();
            objClassObj.LastLogDownloadDate = objOleDbDataReader["LastLogDownloadDate"].ToString();
            objClassObj.DeviceId = Convert.ToInt16(objOleDbDataReader["DeviceId"]);
            objClassObj.DeviceLocation = objOleDbDataReader["DeviceLocation"].ToString();
            objClassObj.DeviceSName = objOleDbDataReader["DeviceSName"].ToString();
            objClassObj.DeviceType = objOleDbDataReader["DeviceType"].ToString();
            objClassObj.DownLoadType = objOleDbDataReader["DownLoadType"].ToString();
            objClassObj.IpAddress = objOleDbDataReader["IpAddress"].ToString();
            objClassObj.DeviceVendor = objOleDbDataReader["DeviceVendor"].ToString();
            objClassObj.OpStamp = objOleDbDataReader["OpStamp"].ToString();
            objClassObj.SerialNumber = objOleDbDataReader["SerialNumber"].ToString();
            objClassObj.TimeOut = objOleDbDataReader["TimeOut"].ToString();
            objClassObj.Timezone = objOleDbDataReader["Timezone"].ToString();
            objClassObj.TransactionStamp = objOleDbDataReader["TransactionStamp"].ToString();
            // Uses the same NULL defaults as GetDeviceDetailsByDeviceSName for the numeric and
            // transfer columns.
            objClassObj.IsRealTime = objOleDbDataReader["IsRealTime"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["IsRealTime"]);
            objClassObj.CompanyId = objOleDbDataReader["CompanyId"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["CompanyId"]);
            objClassObj.MasterDeviceId = objOleDbDataReader["MasterDeviceId"] == DBNull.Value ? 0 : Convert.ToInt16(objOleDbDataReader["MasterDeviceId"]);
            objClassObj.TransInterval = objOleDbDataReader["TransInterval"] == DBNull.Value ? "0" : objOleDbDataReader["TransInterval"].ToString();
            objClassObj.TransTimes = objOleDbDataReader["TransTimes"] == DBNull.Value ? "" : objOleDbDataReader["TransTimes"].ToString();
            objClassObj.TransFlag = objOleDbDataReader["TransFlag"] == DBNull.Value ? "0000000000" : objOleDbDataReader["TransFlag"].ToString();

            // AdminId becomes 16 when the column is NULL and 14 when reading it throws, for
            // example when the column is absent. The two defaults differ.
            try
            {
                objClassObj.AdminId = objOleDbDataReader["AdminId"] == DBNull.Value ? 16 : Convert.ToInt16(objOleDbDataReader["AdminId"]);
            }
            catch (Exception)
            {
                objClassObj.AdminId = 14;
            }
            objOleDbDataReader.Close();
            return objClassObj;
        }

        /// <summary>
        /// Unlike the other loaders, IsRealTime is converted without a DBNull check, so a NULL
        /// there makes Convert.ToInt16 throw InvalidCastException. TransTimes, TransInterval and
        /// TransFlag become empty strings for NULL rather than the defaults used elsewhere. An
        /// unknown serial returns a default Device.
        /// </summary>
        public ClassObj.Device GetDeviceDetailsbySerialNumber(string SerialNumber)
        {
            ClassObj.Device objClassObj = new ClassObj.Device();
            string strQry = "select * from Devices where SerialNumber='" + SerialNumber + "'";
            OleDbDataReader objOleDbDataReader = this.eTime_ExecuteReader(strQry);
            if (objOleDbDataReader.Read())
            {
                objClassObj.BaudRate = objOleDbDataReader["BaudRate"].ToString();
                objClassObj.CommKey = objOleDbDataReader["CommKey"].ToString();
                objClassObj.ComPort = objOleDbDataReader["ComPort"].ToString();
                objClassObj.ConnectionType = objOleDbDataReader["ConnectionType"].ToString();
                objClassObj.DeviceDirection = objOleDbDataReader["DeviceDirection"].ToString();
                objClassObj.DeviceFName = objOleDbDataReader["DeviceFName"].ToString();
                objClassObj.LastLogDownloadDate = objOleDbDataReader["LastLogDownloadDate"].ToString();
                objClassObj.DeviceId = Convert.ToInt16(objOleDbDataReader["DeviceId"]);
                objClassObj.DeviceLocation = objOleDbDataReader["DeviceLocation"].ToString();
                objClassObj.DeviceSName = objOleDbDataReader["DeviceSName"].ToString();
                objClassObj.DeviceType = objOleDbDataReader["DeviceType"].ToString();
                objClassObj.DownLoadType = objOleDbDataReader["DownLoadType"].ToString();
                objClassObj.IpAddress = objOleDbDataReader["IpAddress"].ToString();
                objClassObj.DeviceVendor = objOleDbDataReader["DeviceVendor"].ToString();
                objClassObj.OpStamp = objOleDbDataReader["OpStamp"].ToString();
                objClassObj.SerialNumber = objOleDbDataReader["SerialNumber"].ToString();
                objClassObj.TimeOut = objOleDbDataReader["TimeOut"].ToString();
                objClassObj.Timezone = objOleDbDataReader["Timezone"].ToString();
                objClassObj.TransactionStamp = objOleDbDataReader["TransactionStamp"].ToString();
                objClassObj.TransTimes = objOleDbDataReader["TransTimes"].ToString();
                objClassObj.TransInterval = objOleDbDataReader["TransInterval"].ToString();
                objClassObj.IsRealTime = Convert.ToInt16(objOleDbDataReader["IsRealTime"]);
                objClassObj.TransFlag = objOleDbDataReader["TransFlag"].ToString();
                // AdminId gets the same NULL default of 16 as in GetDeviceDetails, but here there
                // is no fallback for a missing column.
                objClassObj.AdminId = objOleDbDataReader["AdminId"] == DBNull.Value ? 16 : Convert.ToInt16(objOleDbDataReader["AdminId"]);
            }
            objOleDbDataReader.Close();
            return objClassObj;
        }

        /// <summary>
        /// Stores one downloaded punch. It makes sure an active employee exists for the device user
        /// code, stamps the device's LastPing, and skips the punch if the same user and timestamp
        /// already exist in its month table. Otherwise it refreshes attendance, inserts the punch
        /// and advances LastLogDownloadDate. The hashtable must hold UserId, LogDate and DeviceId,
        /// and its keys are the columns generateInsertCommand writes.
        /// </summary>
        public void AddDeviceLogs(System.Collections.Hashtable objHashtable, int DownloadedLogCount)
        {
            try
            {

                string strQry = string.Empty, filter = "";
                // An employee counts as present only with RecordStatus=1 and a matching
                // EmployeeCodeInDevice; an inactive row with the same code leads to a new
                // placeholder.
                string strQry1 = "Select count(*) from Employees where EmployeeCodeInDevice='" + objHashtable["UserId"] + "' and RecordStatus=1";
                int recordCount = 0;
                // The count goes through Convert.ToInt16, and only an exact 0 creates the
                // placeholder employee.
                recordCount = Convert.ToInt16(((eTime_ExecuteScalar(strQry1))));
                if (recordCount == 0)
                {
                    string TempString1 = string.Empty;
                    string TempString2 = "0";
                    // TempString1 and TempString2 start as empty and "0" and are filled by
                    // CommonFunction.BreakStringIntoStringandNumber from the user code. They are
                    // stored as StringCode and NumericCode.
                    CommonFunction.BreakStringIntoStringandNumber(objHashtable["UserId"].ToString(), ref TempString1, ref TempString2);

                    // The placeholder employee uses the device user code as EmployeeCodeInDevice,
                    // EmployeeName and EmployeeCode. It gets department, company and category 1,
                    // status Working, gender Male, employment Permanent, shift type Single Shift
                    // in a Day and RecordStatus 1, with fixed far-past and far-future dates for
                    // the date columns.
                    string strQry2 = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode) "
                                                       + "Values('',"
                                                       + "1" + ","
                                                       + "1" + ","
                                                       + 1 + ","
                                                       + "'Working','',"
                                                       + "#1900-01-01#"
                                                       + ",'','','"
                                                       + objHashtable["UserId"].ToString() + "'"
                                                       + ",#3000-01-01#"
                                                       + ",#1900-01-01#"
                                                       + ",'Male','','','','"
                                                       + objHashtable["UserId"].ToString() + "'"
                                                       + ",'','"
                                                       + string.Empty + "'"
                                                       + ",#1900-01-01#"
                                                       + ",'','"
                                                       + objHashtable["UserId"].ToString() + "'"
                                                       + ",'Permanent','',0"
                                                       + ","
                                                       + "0,-1,'','','Single Shift in a Day','1','" + TempString1 + "','" + TempString2 + "')";
                    this.eTime_ExecuteNonQuery(strQry2);

                    // The new row is found by EmployeeCode, which the insert set to the user code.
                    // This read-back supplies the generated EmployeeId and the stored category,
                    // gender and dates for leave setup.
                    strQry1 = "Select CategoryId,EmployeeId,Gender,DOJ,DOC from Employees where EmployeeCode='" + objHashtable["UserId"] + "'";
                    OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strQry1);
                    // The Read result is not checked, so the insert above must have produced a row
                    // that this query finds.
                    objOleDbDataReader.Read();

                    // Leave setup runs before the audit insert and while the reader is still open.
                    // AddEmployeeLeaveSummary returns at once if the employee already has leave
                    // balances.
                    AddEmployeeLeaveSummary(objOleDbDataReader["CategoryId"].ToString(), objOleDbDataReader["EmployeeId"].ToString(), objOleDbDataReader["Gender"].ToString(), objOleDbDataReader["DOJ"].ToString(), objOleDbDataReader["DOC"].ToString());

                    // The audit copy repeats the same defaults and adds LastUpdatedOn as the
                    // current time. This overload does not write EmployeeId into EmployeesAudit;
                    // the other overload does.
                    strQry2 = "Insert into EmployeesAudit(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode,LastUpdatedOn,EffectiveFrom) "
                                                       + "Values('',"
                                                       + "1" + ","
                                                       + "1" + ","
                                                       + 1 + ","
                                                       + "'Working','',"
                                                       + "#1900-01-01#"
                                                       + ",'','','"
                                                       + objHashtable["UserId"].ToString() + "'"
                                                       + ",#3000-01-01#"
                                                       + ",#1900-01-01#"
                                                       + ",'Male','','','','"
                                                       + objHashtable["UserId"].ToString() + "'"
                                                       + ",'','"
                                                       + string.Empty + "'"
                                                       + ",#1900-01-01#"
                                                       + ",'','"
                                                       + objHashtable["UserId"].ToString() + "'"
                                                       + ",'Permanent','',0"
                                                       + ","
                                                       + "0,-1,'','','Single Shift in a Day','1','" + TempString1 + "','" + TempString2
                                                       + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#"
                                                       + ",#1900-01-01#)";
                    this.eTime_ExecuteNonQuery(strQry2);
                    // The reader is closed and disposed only after the audit insert; an exception
                    // before this line leaves it to the outer handler.
                    objOleDbDataReader.Close();
                    objOleDbDataReader.Dispose();

                }
                try
                {
                    // SQL Server tables are addressed with the dbo. prefix. The catch below
                    // matches the text "Invalid object name 'dbo.DeviceLogs_", which relies on
                    // that prefix.
                    if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        // LogDate is parsed twice, once for the month and once for the year; it
                        // must be a value Convert.ToDateTime accepts.
                        filter = "dbo.DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month
                                    + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }
                    else
                    {
                        filter = "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month
                                   + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }
                    // The duplicate check compares user and exact timestamp. It is written with #
                    // date delimiters and passed through FilterCommand before execution.
                    strQry = "Select count(*) from " + filter + " where UserId='" + objHashtable["UserId"].ToString()
                                        + "' and LogDate=#" + objHashtable["LogDate"].ToString() + "#";

                    string TempFilterExpression = this.FilterCommand(strQry);

                    // If the month table does not exist, this is the statement that fails and
                    // sends control to the table-creation handler below.
                    recordCount = Convert.ToInt16(((eTime_ExecuteScalar(TempFilterExpression))));



                    // LastPing is refreshed for every punch this overload processes, including
                    // duplicates, and before the insert is attempted.
                    string TestQry = "Update Devices set LastPing=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where DeviceId=" + objHashtable["DeviceId"].ToString();
                    eTime_ExecuteNonQuery(TestQry);

                    // Everything inside this block runs only for a user and timestamp not yet
                    // stored.
                    if (recordCount == 0)
                    {

                        AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                        // The attendance update gets the user code, the raw LogDate text and 1. It
                        // is called before the insert, so it is reached only for new punches.
                        objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice(objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);

                        // The whole hashtable becomes the insert, so its keys must be valid column
                        // names of the month table.
                        strQry = generateInsertCommand(filter, objHashtable);
                        this.eTime_ExecuteNonQuery(strQry);
                        strQry = "";
                        // A positive DownloadedLogCount is stored together with the download date,
                        // while zero or less leaves the stored count unchanged. Called with 25,
                        // the device row gets LastLogDownloadDate set to this punch's time and
                        // DownloadedLogCount set to 25.
                        if (DownloadedLogCount > 0)
                        {
                            strQry = "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "#,DownloadedLogCount=" + DownloadedLogCount + " where DeviceId=" + objHashtable["DeviceId"].ToString();
                        }
                        else
                        {
                            strQry = "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString();
                        }

                        this.eTime_ExecuteNonQuery(strQry);
                    }
                }
                catch (Exception objErr)
                {
                    // Recovery for a missing table happens only when both the error text and
                    // DatabaseType match. For SQL Server it creates the month table with an
                    // identity key, a lookup index and a unique (UserId, LogDate) index, then
                    // inserts the punch and sets LastLogDownloadDate; DownloadedLogCount is not
                    // written on this path.
                    if (objErr.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        string tempQry = "CREATE TABLE " + filter + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,	DownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,LogRecordLocation varchar(200) NULL,ManagerRemarks varchar(200) NULL,AttMarkAndroidIMEINo varchar(50) NULL)";
                        eTime_ExecuteNonQuery(tempQry);

                        // The index name carries the table name without dbo., so each month table
                        // gets its own index name.
                        tempQry = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + filter.Replace("dbo.", "") + " ON " + filter + " (LogDate ASC,UserId ASC,DeviceId ASC) INCLUDE (AttDirection)";
                        eTime_ExecuteNonQuery(tempQry);

                        // IGNORE_DUP_KEY = ON makes SQL Server discard a row that repeats an
                        // existing UserId and LogDate, with a warning instead of a failed
                        // statement.
                        tempQry = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + filter.Replace("dbo.", "") + " ON " + filter + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                        eTime_ExecuteNonQuery(tempQry);

                        strQry = generateInsertCommand(filter, objHashtable);
                        this.eTime_ExecuteNonQuery(strQry);

                        strQry = "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString();
                        this.eTime_ExecuteNonQuery(strQry);
                    }
                    else if (objErr.Message.Contains("cannot find the input table or query 'DeviceLogs_") && eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                    {

                        // The MS Access variant uses an AUTOINCREMENT key with a named primary-key
                        // constraint and a unique UserId/LogDate index. The index name
                        // UIX_UserIdLogDate is the same for every month table.
                        string tempQry = "CREATE TABLE " + filter + " (DeviceLogId AUTOINCREMENT Not Null,AttenndanceMarkingType Text(50), DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,LogRecordLocation Text(200) NULL,ManagerRemarks Text(200) NULL,AttMarkAndroidIMEINo Text(50) NULL,Constraint " + filter + "_PK Primary Key (DeviceLogId))";
                        eTime_ExecuteNonQuery(tempQry);
                        tempQry = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + filter + " (UserId ASC, LogDate ASC)";
                        eTime_ExecuteNonQuery(tempQry);

                        // The punch is inserted only after the table and its index exist, then the
                        // device's download date is advanced to this punch.
                        strQry = generateInsertCommand(filter, objHashtable);
                        this.eTime_ExecuteNonQuery(strQry);

                        strQry = "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString();
                        this.eTime_ExecuteNonQuery(strQry);
                    }
                    else if (objErr.Message.ToLower().Contains("does not exist") && eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
                    {
                        // The Oracle DDL runs directly on the shared
                        // DatabaseGlobal.objOleDbConnection, which is reopened first if it is
                        // broken or closed.
                        if (eTimeMate.DatabaseGlobal.objOleDbConnection.State == ConnectionState.Broken || eTimeMate.DatabaseGlobal.objOleDbConnection.State == ConnectionState.Closed)
                            eTimeMate.DatabaseGlobal.objOleDbConnection.Open();
                        // The table name is uppercased before it is used in the table, constraint,
                        // trigger and index names.
                        filter = filter.ToUpper();
                        string tempQry = "CREATE TABLE "
                        + filter + "(DEVICELOGID " +
                        "	 NUMBER(10,0) NOT NULL ENABLE," +
                        "ATTENNDANCEMARKINGTYPE VARCHAR2(50) NULL," +
                        "	DOWNLOADDATE DATE NOT NULL ENABLE," +
                        "DEVICEID NUMBER(10,0) NOT NULL ENABLE," +
                        "USERID VARCHAR2(50) NOT NULL ENABLE," +
                        "LOGDATE DATE NOT NULL ENABLE," +
                        "DIRECTION VARCHAR2(10) NULL,ATTDIRECTION VARCHAR2(10) NULL," +
                        "ALTERNATEATTDIRECTION VARCHAR2(20) NULL,STATUSCODE VARCHAR2(10) NULL," +
                        "WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL," +
                        "SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,LOGRECORDLOCATION VARCHAR2(200) NULL,"
                        + "MANAGERREMARKS VARCHAR2(200) NULL,ATTMARKANDROIDIMEINO VARCHAR2(50) NULL," +
                        "CONSTRAINT " + filter + "_PK PRIMARY KEY(DEVICELOGID))";
                        OleDbCommand odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                        odc.ExecuteNonQuery();
                        // The trigger fills DEVICELOGID with the current maximum plus one whenever
                        // an insert leaves it NULL. An empty table gives 1, and a table whose
                        // largest id is 41 gives 42.
                        tempQry = "CREATE OR REPLACE TRIGGER "
                      + " TGR_" + filter + "  BEFORE insert on " + filter + " for each row " +
                              " WHEN (new.DEVICELOGID IS NULL)" +
                               " begin SELECT " +
                              "(SELECT NVL(MAX(DEVICELOGID),0)+1 " +
                             " FROM " + filter + ") INTO :new.DEVICELOGID " +
                               "FROM   dual; end;";
                        odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                        odc.ExecuteNonQuery();
                        // Enables the trigger just created, so inserts without an id get one from
                        // this point on.
                        tempQry = "ALTER TRIGGER TGR_" + filter + " ENABLE";
                        odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                        odc.ExecuteNonQuery();
                        // The unique index on USERID and LOGDATE makes a second insert of the same
                        // user and time fail on Oracle.
                        tempQry = "create unique index UIDX_" + filter + " ON " + filter + "(USERID,LOGDATE)";
                        odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                        odc.ExecuteNonQuery();
                    }
                    else
                    {
                        // Any other error is rethrown as a new Exception carrying only the
                        // message.
                        throw new Exception(objErr.Message);
                    }

                }
            }
            catch (Exception objErr)
            {
                // The outer handler also rethrows with only the message, so callers lose the
                // original exception type and stack trace.
                throw new Exception(objErr.Message);
            }
        }





        /// <summary>
        /// A variant without the LastPing stamp and without DownloadedLogCount. When
        /// IsCreateEmployee is false, an unknown user code is still stored as a punch, but no
        /// employee is created.
        /// </summary>
        public void AddDeviceLogs(System.Collections.Hashtable objHashtable, bool IsCreateEmployee = true)
        {

            try
            {
                string strQry = string.Empty, filter = "";
                string strQry1 = "Select count(*) from Employees where EmployeeCodeInDevice='" + objHashtable["UserId"] + "' and RecordStatus=1";
                int recordCount = 0;
                // The active-employee count is taken even when IsCreateEmployee is false, though
                // it is then used only to decide whether to create one.
                recordCount = Convert.ToInt16(((eTime_ExecuteScalar(strQry1))));
                if (recordCount == 0)
                {
                    if (IsCreateEmployee)
                    {
                        string TempString1 = string.Empty;
                        string TempString2 = "0";
                        CommonFunction.BreakStringIntoStringandNumber(objHashtable["UserId"].ToString(), ref TempString1, ref TempString2);

                        string strQry2 = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode) "
                                                            + "Values('',"
                                                            + "1" + ","
                                                            + "1" + ","
                                                            + 1 + ","
                                                            + "'Working','',"
                                                            + "#1900-01-01#"
                                                            + ",'','','"
                                                            + objHashtable["UserId"].ToString() + "'"
                                                            + ",#3000-01-01#"
                                                            + ",#1900-01-01#"
                                                            + ",'Male','','','','"
                                                            + objHashtable["UserId"].ToString() + "'"
                                                            + ",'','"
                                                            + string.Empty + "'"
                                                            + ",#1900-01-01#"
                                                            + ",'','"
                                                            + objHashtable["UserId"].ToString() + "'"
                                                            + ",'Permanent','',0"
                                                            + ","
                                                            + "0,-1,'','','Single Shift in a Day','1','" + TempString1 + "','" + TempString2 + "')";
                        this.eTime_ExecuteNonQuery(strQry2);

                        strQry1 = "Select CategoryId,EmployeeId,Gender,DOJ,DOC from Employees where EmployeeCode='" + objHashtable["UserId"] + "'";
                        OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strQry1);
                        objOleDbDataReader.Read();

                        AddEmployeeLeaveSummary(objOleDbDataReader["CategoryId"].ToString(), objOleDbDataReader["EmployeeId"].ToString(), objOleDbDataReader["Gender"].ToString(), objOleDbDataReader["DOJ"].ToString(), objOleDbDataReader["DOC"].ToString());

                        // This audit insert includes the EmployeeId read back from the new
                        // Employees row.
                        strQry2 = "Insert into EmployeesAudit(EmployeeId,Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode,LastUpdatedOn,EffectiveFrom) "
                                                            + "Values(" + objOleDbDataReader["EmployeeId"].ToString() + ",'',"
                                                            + "1" + ","
                                                            + "1" + ","
                                                            + 1 + ","
                                                            + "'Working','',"
                                                            + "#1900-01-01#"
                                                            + ",'','','"
                                                            + objHashtable["UserId"].ToString() + "'"
                                                            + ",#3000-01-01#"
                                                            + ",#1900-01-01#"
                                                            + ",'Male','','','','"
                                                            + objHashtable["UserId"].ToString() + "'"
                                                            + ",'','"
                                                            + string.Empty + "'"
                                                            + ",#1900-01-01#"
                                                            + ",'','"
                                                            + objHashtable["UserId"].ToString() + "'"
                                                            + ",'Permanent','',0"
                                                            + ","
                                                            + "0,-1,'','','Single Shift in a Day','1','" + TempString1 + "','" + TempString2
                                                            + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#"
                                                            + ",#1900-01-01#)";
                        this.eTime_ExecuteNonQuery(strQry2);
                        objOleDbDataReader.Close();
                        // The reader is disposed only after both the leave setup and the audit
                        // insert have run.
                        objOleDbDataReader.Dispose();
                    }

                }
                try
                {
                    // Table naming follows the same rule as the other overload, so both write to
                    // the same month tables.
                    if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        filter = "dbo.DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month
                                + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }
                    else
                    {
                        filter = "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month
                             + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }

                    strQry = "Select count(*) from " + filter + " where UserId='" + objHashtable["UserId"].ToString()
                                        + "' and LogDate=#" + objHashtable["LogDate"].ToString() + "#";
                    string TempFilterExpression = this.FilterCommand(strQry);

                    recordCount = Convert.ToInt16(((eTime_ExecuteScalar(TempFilterExpression))));

                    // For new punches only, this runs the attendance update, inserts into the
                    // month table, and then sets LastLogDownloadDate to this punch's time.
                    if (recordCount == 0)
                    {

                        AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                        objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice(objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);


                        strQry = generateInsertCommand(filter, objHashtable);
                        this.eTime_ExecuteNonQuery(strQry);

                        strQry = "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString();
                        this.eTime_ExecuteNonQuery(strQry);
                    }
                }
                catch (Exception objErr)
                {
                    // Table-creation recovery is the same as in the other overload. After creating
                    // the table, the punch is inserted and LastLogDownloadDate is set.
                    if (objErr.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        string tempQry = "CREATE TABLE " + filter + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,	DownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,LogRecordLocation varchar(200) NULL,ManagerRemarks varchar(200) NULL,AttMarkAndroidIMEINo varchar(50) NULL)";
                        eTime_ExecuteNonQuery(tempQry);

                        tempQry = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + filter.Replace("dbo.", "") + " ON " + filter + " (LogDate ASC,UserId ASC,DeviceId ASC) INCLUDE (AttDirection)";
                        eTime_ExecuteNonQuery(tempQry);

                        tempQry = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + filter.Replace("dbo.", "") + " ON " + filter + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                        eTime_ExecuteNonQuery(tempQry);

                        strQry = generateInsertCommand(filter, objHashtable);
                        this.eTime_ExecuteNonQuery(strQry);

                        strQry = "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString();
                        this.eTime_ExecuteNonQuery(strQry);
                    }
                    else if (objErr.Message.Contains("cannot find the input table or query 'DeviceLogs_") && eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        string tempQry = "CREATE TABLE " + filter + " (DeviceLogId AUTOINCREMENT Not Null,AttenndanceMarkingType Text(50), DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,LogRecordLocation Text(200) NULL,ManagerRemarks Text(200) NULL,AttMarkAndroidIMEINo Text(50) NULL,Constraint " + filter + "_PK Primary Key (DeviceLogId))";
                        eTime_ExecuteNonQuery(tempQry);
                        tempQry = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + filter + " (UserId ASC, LogDate ASC)";
                        eTime_ExecuteNonQuery(tempQry);

                        strQry = generateInsertCommand(filter, objHashtable);
                        this.eTime_ExecuteNonQuery(strQry);

                        strQry = "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString();
                        this.eTime_ExecuteNonQuery(strQry);
                    }
                    else if (objErr.Message.ToLower().Contains("does not exist") && eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
                    {
                        // The Oracle path again works on the shared connection and reopens it when
                        // needed before running its DDL.
                        if (eTimeMate.DatabaseGlobal.objOleDbConnection.State == ConnectionState.Broken || eTimeMate.DatabaseGlobal.objOleDbConnection.State == ConnectionState.Closed)
                            eTimeMate.DatabaseGlobal.objOleDbConnection.Open();
                        filter = filter.ToUpper();
                        string tempQry = "CREATE TABLE "
                        + filter + "(DEVICELOGID " +
                        "	 NUMBER(10,0) NOT NULL ENABLE," +
                        "ATTENNDANCEMARKINGTYPE VARCHAR2(50) Null," +
                        "	DOWNLOADDATE DATE NOT NULL ENABLE," +
                        "DEVICEID NUMBER(10,0) NOT NULL ENABLE," +
                        "USERID VARCHAR2(50) NOT NULL ENABLE," +
                        "LOGDATE DATE NOT NULL ENABLE," +
                        "DIRECTION VARCHAR2(10) NULL,ATTDIRECTION VARCHAR2(10) NULL," +
                        "ALTERNATEATTDIRECTION VARCHAR2(20) NULL,STATUSCODE VARCHAR2(10) NULL," +
                        "WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL," +
                        "SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,LOGRECORDLOCATION VARCHAR2(200) NULL,"
                        + "MANAGERREMARKS VARCHAR2(200) NULL,ATTMARKANDROIDIMEINO VARCHAR2(50) NULL," +
                        "CONSTRAINT " + filter + "_PK PRIMARY KEY(DEVICELOGID))";
                        OleDbCommand odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                        odc.ExecuteNonQuery();
                        tempQry = "CREATE OR REPLACE TRIGGER "
                      + " TGR_" + filter + "  BEFORE insert on " + filter + " for each row " +
                              " WHEN (new.DEVICELOGID IS NULL)" +
                               " begin SELECT " +
                              "(SELECT NVL(MAX(DEVICELOGID),0)+1 " +
                             " FROM " + filter + ") INTO :new.DEVICELOGID " +
                               "FROM   dual; end;";
                        odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                        odc.ExecuteNonQuery();
                        tempQry = "ALTER TRIGGER TGR_" + filter + " ENABLE";
                        odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                        odc.ExecuteNonQuery();
                        tempQry = "create unique index UIDX_" + filter + " ON " + filter + "(USERID,LOGDATE)";
                        odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                        odc.ExecuteNonQuery();
                    }
                    else
                    {
                        // Unmatched errors are rethrown with only their message; the outer handler
                        // below gets one more look at them.
                        throw new Exception(objErr.Message);
                    }

                }
            }
            catch (Exception objErr)
            {
                // An error whose message mentions IsProrated is handled by adding an IsProrated
                // Number column to LeaveTypes, and the punch is not retried. Other errors are
                // rethrown with only their message.
                if (objErr.Message.Contains("IsProrated"))
                {
                    string strQry = "ALTER TABLE LeaveTypes ADD IsProrated Number";
                    eTime_ExecuteNonQuery(strQry);
                }
                else
                    throw new Exception(objErr.Message);
            }
        }

        /// <summary>
        /// The manual-entry path creates no employee. It returns a message instead of writing when
        /// attendance for the punch date is locked; the empty string means the punch was stored or
        /// was already present.
        /// </summary>
        public string AddDeviceLogsManualEantry(System.Collections.Hashtable objHashtable)
        {

            try
            {
                string strQry = string.Empty, filter = "";
                string strQry1 = "Select count(*) from Employees where EmployeeCodeInDevice='" + objHashtable["UserId"] + "' and RecordStatus=1";
                int recordCount = 0;
                try
                {
                    // The month table is chosen from LogDate with the same dbo. rule as
                    // AddDeviceLogs.
                    if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        filter = "dbo.DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month
                                + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }
                    else
                    {
                        filter = "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month
                             + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                    }

                    strQry = "Select count(*) from " + filter + " where UserId='" + objHashtable["UserId"].ToString()
                                        + "' and LogDate=#" + objHashtable["LogDate"].ToString() + "#";
                    string TempFilterExpression = this.FilterCommand(strQry);

                    // A missing month table makes this count throw, which skips the lock check and
                    // goes straight to table creation below.
                    recordCount = Convert.ToInt16(((eTime_ExecuteScalar(TempFilterExpression))));

                    if (recordCount == 0)
                    {

                        AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                        objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice(objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);


                        // The lock check comes after the attendance update call, so a locked date
                        // still triggers UpdateAttendanceEntryByEmployeeCodeInDevice before the
                        // refusal is returned. The same LogDate is passed as both ends of the
                        // range.
                        AttMonthManagement objAttMonthManagement = new AttMonthManagement();
                        bool attendanceLockedDates = objAttMonthManagement.IsAttendanceLocked(objHashtable["LogDate"].ToString(), objHashtable["LogDate"].ToString());
                        if (attendanceLockedDates)
                        {
                            return "Attendance has been locked for the given date range.";
                        }
                        strQry = generateInsertCommand(filter, objHashtable);
                        this.eTime_ExecuteNonQuery(strQry);

                        // The device's download date moves to the manual punch time, even though
                        // the punch did not come from the device.
                        strQry = "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString();
                        this.eTime_ExecuteNonQuery(strQry);
                    }
                }
                catch (Exception objErr)
                {
                    // Recovery for a missing month table inserts the punch without repeating the
                    // lock check.
                    if (objErr.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        string tempQry = "CREATE TABLE " + filter + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,	DownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,LogRecordLocation varchar(200) NULL,ManagerRemarks varchar(200) NULL,AttMarkAndroidIMEINo varchar(50) NULL)";
                        eTime_ExecuteNonQuery(tempQry);

                        tempQry = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + filter.Replace("dbo.", "") + " ON " + filter + " (LogDate ASC,UserId ASC,DeviceId ASC) INCLUDE (AttDirection)";
                        eTime_ExecuteNonQuery(tempQry);

                        tempQry = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + filter.Replace("dbo.", "") + " ON " + filter + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                        eTime_ExecuteNonQuery(tempQry);



                        strQry = generateInsertCommand(filter, objHashtable);
                        this.eTime_ExecuteNonQuery(strQry);

                        strQry = "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString();
                        this.eTime_ExecuteNonQuery(strQry);
                    }
                    else if (objErr.Message.Contains("cannot find the input table or query 'DeviceLogs_") && eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        // MS Access recovery is the same as in AddDeviceLogs, with the per-table
                        // index and a download-date update after the insert.
                        string tempQry = "CREATE TABLE " + filter + " (DeviceLogId AUTOINCREMENT Not Null,AttenndanceMarkingType Text(50), DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,LogRecordLocation Text(200) NULL,ManagerRemarks Text(200) NULL,AttMarkAndroidIMEINo Text(50) NULL,Constraint " + filter + "_PK Primary Key (DeviceLogId))";
                        eTime_ExecuteNonQuery(tempQry);
                        tempQry = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + filter + " (UserId ASC, LogDate ASC)";
                        eTime_ExecuteNonQuery(tempQry);

                        strQry = generateInsertCommand(filter, objHashtable);
                        this.eTime_ExecuteNonQuery(strQry);

                        strQry = "Update Devices set LastLogDownloadDate=#" + objHashtable["LogDate"].ToString() + "# where DeviceId=" + objHashtable["DeviceId"].ToString();
                        this.eTime_ExecuteNonQuery(strQry);
                    }
                    else if (objErr.Message.ToLower().Contains("does not exist") && eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
                    {
                        // The Oracle recovery uses the shared connection and creates the table,
                        // trigger and index as in AddDeviceLogs.
                        if (eTimeMate.DatabaseGlobal.objOleDbConnection.State == ConnectionState.Broken || eTimeMate.DatabaseGlobal.objOleDbConnection.State == ConnectionState.Closed)
                            eTimeMate.DatabaseGlobal.objOleDbConnection.Open();
                        filter = filter.ToUpper();
                        string tempQry = "CREATE TABLE "
                        + filter + "(DEVICELOGID " +
                        "	 NUMBER(10,0) NOT NULL ENABLE," +
                        "ATTENNDANCEMARKINGTYPE VARCHAR2(50) Null," +
                        "	DOWNLOADDATE DATE NOT NULL ENABLE," +
                        "DEVICEID NUMBER(10,0) NOT NULL ENABLE," +
                        "USERID VARCHAR2(50) NOT NULL ENABLE," +
                        "LOGDATE DATE NOT NULL ENABLE," +
                        "DIRECTION VARCHAR2(10) NULL,ATTDIRECTION VARCHAR2(10) NULL," +
                        "ALTERNATEATTDIRECTION VARCHAR2(20) NULL,STATUSCODE VARCHAR2(10) NULL," +
                        "WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL," +
                        "SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,LOGRECORDLOCATION VARCHAR2(200) NULL,"
                        + "MANAGERREMARKS VARCHAR2(200) NULL,ATTMARKANDROIDIMEINO VARCHAR2(50) NULL," +
                        "CONSTRAINT " + filter + "_PK PRIMARY KEY(DEVICELOGID))";
                        OleDbCommand odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                        odc.ExecuteNonQuery();
                        tempQry = "CREATE OR REPLACE TRIGGER "
                      + " TGR_" + filter + "  BEFORE insert on " + filter + " for each row " +
                              " WHEN (new.DEVICELOGID IS NULL)" +
                               " begin SELECT " +
                              "(SELECT NVL(MAX(DEVICELOGID),0)+1 " +
                             " FROM " + filter + ") INTO :new.DEVICELOGID " +
                               "FROM   dual; end;";
                        odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                        odc.ExecuteNonQuery();
                        tempQry = "ALTER TRIGGER TGR_" + filter + " ENABLE";
                        odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                        odc.ExecuteNonQuery();
                        tempQry = "create unique index UIDX_" + filter + " ON " + filter + "(USERID,LOGDATE)";
                        odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                        odc.ExecuteNonQuery();
                    }
                    else
                    {
                        throw new Exception(objErr.Message);
                    }

                }
            }
            catch (Exception objErr)
            {
                throw new Exception(objErr.Message);
            }
            // Returned both after a successful insert and when the punch already existed.
            return "";
        }

        /// <summary>
        /// Inserts a punch into its month table when the user and timestamp are new, with no
        /// employee creation and no device timestamps. Recovery covers SQL Server and Oracle only,
        /// and any other error is dropped without rethrow.
        /// </summary>
        public void AddESSDeviceLogs(System.Collections.Hashtable objHashtable)
        {

            string strQry = string.Empty;
            int recordCount = 0;
            string filter = "";

            try
            {
                // Table naming follows the same dbo. rule as the other log writers.
                if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    filter = "dbo.DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month
                             + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                }
                else
                {
                    filter = "DeviceLogs_" + Convert.ToDateTime(objHashtable["LogDate"]).Month
                           + "_" + Convert.ToDateTime(objHashtable["LogDate"]).Year;
                }

                strQry = "Select count(*) from " + filter + " where UserId='" + objHashtable["UserId"].ToString()
                                    + "' and LogDate=#" + objHashtable["LogDate"].ToString() + "#";
                string TempFilterExpression = this.FilterCommand(strQry);
                // The duplicate check goes through FilterCommand like the other log writers, and a
                // missing table throws into the handler below.
                recordCount = Convert.ToInt16(((eTime_ExecuteScalar(TempFilterExpression))));

                if (recordCount == 0)
                {
                    AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                    // The attendance update runs only for punches not yet stored, just before the
                    // insert.
                    objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice(objHashtable["UserId"].ToString(), objHashtable["LogDate"].ToString(), 1);
                    strQry = generateInsertCommand(filter, objHashtable);
                    this.eTime_ExecuteNonQuery(strQry);
                }

            }
            catch (Exception objErr)
            {
                // Only SQL Server's exact missing-object text triggers table creation here; an MS
                // Access missing table falls through and is ignored.
                if (objErr.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    string tempQry = "CREATE TABLE " + filter + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,	DownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,LogRecordLocation varchar(200) NULL,ManagerRemarks varchar(200) NULL,AttMarkAndroidIMEINo varchar(50) NULL)";
                    eTime_ExecuteNonQuery(tempQry);

                    tempQry = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + filter.Replace("dbo.", "") + " ON " + filter + " (LogDate ASC,UserId ASC,DeviceId ASC) INCLUDE (AttDirection)";
                    eTime_ExecuteNonQuery(tempQry);

                    tempQry = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + filter.Replace("dbo.", "") + " ON " + filter + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                    eTime_ExecuteNonQuery(tempQry);

                    // After the SQL Server table is created, the punch is inserted;
                    // LastLogDownloadDate is not written by this method.
                    strQry = generateInsertCommand(filter, objHashtable);
                    this.eTime_ExecuteNonQuery(strQry);
                }
                else if (objErr.Message.ToLower().Contains("does not exist") && eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
                {
                    // The Oracle branch reopens the shared connection if needed. Its table
                    // definition makes DIRECTION, ATTDIRECTION and ALTERNATEATTDIRECTION NOT NULL,
                    // unlike the Oracle tables created by AddDeviceLogs.
                    if (eTimeMate.DatabaseGlobal.objOleDbConnection.State == ConnectionState.Broken || eTimeMate.DatabaseGlobal.objOleDbConnection.State == ConnectionState.Closed)
                        eTimeMate.DatabaseGlobal.objOleDbConnection.Open();
                    filter = filter.ToUpper();
                    string tempQry = "CREATE TABLE "
                       + filter + "(DEVICELOGID " +
                       "	 NUMBER(10,0) NOT NULL ENABLE," +
                       "ATTENNDANCEMARKINGTYPE VARCHAR2(50) NULL," +
                       "	DOWNLOADDATE DATE NOT NULL ENABLE," +
                       "DEVICEID NUMBER(10,0) NOT NULL ENABLE," +
                       "USERID VARCHAR2(50) NOT NULL ENABLE," +
                       "LOGDATE DATE NOT NULL ENABLE," +
                       "DIRECTION VARCHAR2(10) NOT NULL ENABLE,ATTDIRECTION VARCHAR2(10) NOT NULL ENABLE," +
                       "ALTERNATEATTDIRECTION VARCHAR2(20) NOT NULL ENABLE,STATUSCODE VARCHAR2(10) NULL," +
                       "WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL," +
                       "SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL,LOGRECORDLOCATION VARCHAR2(200) NULL," +
                       "MANAGERREMARKS VARCHAR2(200) NULL,ATTMARKANDROIDIMEINO VARCHAR2(50) NULL," +
                       "CONSTRAINT " + filter + "_PK PRIMARY KEY(DEVICELOGID))";
                    OleDbCommand odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                    odc.ExecuteNonQuery();
                    tempQry = "CREATE OR REPLACE TRIGGER "
                  + " TGR_" + filter + "  BEFORE insert on " + filter + " for each row " +
                          " WHEN (new.DEVICELOGID IS NULL)" +
                           " begin SELECT " +
                          "(SELECT NVL(MAX(DEVICELOGID),0)+1 " +
                         " FROM " + filter + ") INTO :new.DEVICELOGID " +
                           "FROM   dual; end;";
                    odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                    odc.ExecuteNonQuery();
                    tempQry = "ALTER TRIGGER TGR_" + filter + " ENABLE";
                    odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                    odc.ExecuteNonQuery();
                    tempQry = "create unique index UIDX_" + filter + " ON " + filter + "(USERID,LOGDATE)";
                    odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                    odc.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Sets IsApproved on the punch matching the user and the exact LogDate in the month table.
        /// The table name has no dbo. prefix on any database.
        /// </summary>
        public void UpdateESSDeviceLogs(string UserId, string LogDate, string IsApproved)
        {

            string strQry = string.Empty;
            string filter = "DeviceLogs_" + Convert.ToDateTime(LogDate).Month
                    + "_" + Convert.ToDateTime(LogDate).Year;


            // IsApproved is inserted unquoted, so it must be numeric text.
            strQry = "Update " + filter + " set IsApproved=" + IsApproved + " where UserId='" + UserId
                                + "' and LogDate=#" + LogDate + "#";
            this.eTime_ExecuteNonQuery(strQry);

        }

        /// <summary>
        /// Updates the single DeviceLogs table with the caller's filter; the monthly tables are not
        /// touched.
        /// </summary>
        public string UpdateDeviceLogs(System.Collections.Hashtable objHashtable, string FilterExpression)
        {
            string strQry1 = generateUpdateCommand("DeviceLogs", objHashtable, FilterExpression);
            this.eTime_ExecuteNonQuery(strQry1);

            return "Device Logs Updated Successfully.";
        }

        /// <summary>
        /// Moves a punch by deleting it from the month table of OldLogDateTime and inserting the
        /// hashtable into the month table of NewLogDateTime. A change across months therefore moves
        /// the row between tables.
        /// </summary>
        public string UpdateDeviceLogs(System.Collections.Hashtable objHashtable, string EmployeeCodeInDevice, string NewLogDateTime, string OldLogDateTime)
        {
            string tableNameFilter = "";
            try
            {
                if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // Only this delete uses the dbo. prefix on SQL Server.
                    tableNameFilter = "dbo." + "DeviceLogs_" + Convert.ToDateTime(OldLogDateTime).Month + "_" + Convert.ToDateTime(OldLogDateTime).Year;
                }
                else
                {
                    tableNameFilter = "DeviceLogs_" + Convert.ToDateTime(OldLogDateTime).Month + "_" + Convert.ToDateTime(OldLogDateTime).Year;
                }
                // The old timestamp is reformatted to yyyy-MM-dd HH:mm:ss, so the match does not
                // depend on the caller's text form.
                string strQry = "Delete from " + tableNameFilter + " where UserId='" + EmployeeCodeInDevice + "' and LogDate=#" + Convert.ToDateTime(OldLogDateTime).ToString("yyyy-MM-dd HH:mm:ss") + "#";
                eTime_ExecuteNonQuery(strQry);

                // The target table name is built without the dbo. prefix on every database.
                tableNameFilter = "DeviceLogs_" + Convert.ToDateTime(NewLogDateTime).Month + "_" + Convert.ToDateTime(NewLogDateTime).Year;
                // The hashtable must already carry the new LogDate and the other columns; this
                // method does not change its contents.
                strQry = generateInsertCommand(tableNameFilter, objHashtable);
                this.eTime_ExecuteNonQuery(strQry);
            }
            catch (Exception objErr)
            {
                // tableNameFilter still names the old month if the delete failed, and the new
                // month if the insert failed. The table created here is therefore the one whose
                // statement raised the error, and the insert goes into that same table.
                if (objErr.Message.Contains("Invalid object name 'dbo.DeviceLogs_") && eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                {
                    // This SQL Server table definition stops at IsApproved; it has no location,
                    // remark or IMEI columns.
                    string tempQry = "CREATE TABLE " + tableNameFilter + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,	DownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL)";
                    eTime_ExecuteNonQuery(tempQry);

                    tempQry = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + tableNameFilter.Replace("dbo.", "") + " ON " + tableNameFilter + " (LogDate ASC,UserId ASC,DeviceId ASC) INCLUDE (AttDirection)";
                    eTime_ExecuteNonQuery(tempQry);

                    tempQry = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + tableNameFilter.Replace("dbo.", "") + " ON " + tableNameFilter + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                    eTime_ExecuteNonQuery(tempQry);

                    string strQry = generateInsertCommand(tableNameFilter, objHashtable);
                    this.eTime_ExecuteNonQuery(strQry);
                }
                else if (objErr.Message.Contains("cannot find the input table or query 'DeviceLogs_") && eTimeMate.DatabaseGlobal.DatabaseType == "MS Access")
                {
                    // The MS Access recovery creates the table with the same shortened column
                    // list, adds the per-table unique index, then inserts.
                    string tempQry = "CREATE TABLE " + tableNameFilter + " (DeviceLogId AUTOINCREMENT Not Null,AttenndanceMarkingType Text(50), DownloadDate Datetime, DeviceId Number, UserId Text(50) Not Null,LogDate Datetime Not Null,Direction Text(100),AlternateAttDirection Text(255),AttDirection Text(50),StatusCode Text(50),WorkCode Text(50),Duration Number,Remarks Text(255),SMSFlag YesNo,VerificationMode Text(50),IsApproved Number,Constraint " + tableNameFilter + "_PK Primary Key (DeviceLogId))";
                    eTime_ExecuteNonQuery(tempQry);
                    tempQry = "CREATE UNIQUE INDEX UIX_UserIdLogDate ON " + tableNameFilter + " (UserId ASC, LogDate ASC)";
                    eTime_ExecuteNonQuery(tempQry);

                    string strQry = generateInsertCommand(tableNameFilter, objHashtable);
                    this.eTime_ExecuteNonQuery(strQry);
                }
                else if (objErr.Message.ToLower().Contains("does not exist") && eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
                {
                    // The Oracle recovery creates the table, trigger and index but does not retry
                    // the insert on this path.
                    if (eTimeMate.DatabaseGlobal.objOleDbConnection.State == ConnectionState.Broken || eTimeMate.DatabaseGlobal.objOleDbConnection.State == ConnectionState.Closed)
                        eTimeMate.DatabaseGlobal.objOleDbConnection.Open();
                    tableNameFilter = tableNameFilter.ToUpper();
                    string tempQry = "CREATE TABLE "
                    + tableNameFilter + "(DEVICELOGID " +
                    "	 NUMBER(10,0) NOT NULL ENABLE," +
                    "ATTENNDANCEMARKINGTYPE VARCHAR2(50) NULL," +
                    "	DOWNLOADDATE DATE NOT NULL ENABLE," +
                    "DEVICEID NUMBER(10,0) NOT NULL ENABLE," +
                    "USERID VARCHAR2(50) NOT NULL ENABLE," +
                    "LOGDATE DATE NOT NULL ENABLE," +
                    "DIRECTION VARCHAR2(10) NOT NULL ENABLE,ATTDIRECTION VARCHAR2(10) NOT NULL ENABLE," +
                    "ALTERNATEATTDIRECTION VARCHAR2(20) NOT NULL ENABLE,STATUSCODE VARCHAR2(10) NULL," +
                    "WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL," +
                    "SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL,ISAPPROVED NUMBER(10,0)  NULL," +
                    "CONSTRAINT " + tableNameFilter + "_PK PRIMARY KEY(DEVICELOGID))";
                    OleDbCommand odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                    odc.ExecuteNonQuery();
                    tempQry = "CREATE OR REPLACE TRIGGER "
                  + " TGR_" + tableNameFilter + "  BEFORE insert on " + tableNameFilter + " for each row " +
                          " WHEN (new.DEVICELOGID IS NULL)" +
                           " begin SELECT " +
                          "(SELECT NVL(MAX(DEVICELOGID),0)+1 " +
                         " FROM " + tableNameFilter + ") INTO :new.DEVICELOGID " +
                           "FROM   dual; end;";
                    odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                    odc.ExecuteNonQuery();
                    tempQry = "ALTER TRIGGER TGR_" + tableNameFilter + " ENABLE";
                    odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                    odc.ExecuteNonQuery();
                    tempQry = "create unique index UIDX_" + tableNameFilter + " ON " + tableNameFilter + "(USERID,LOGDATE)";
                    odc = new OleDbCommand(tempQry, eTimeMate.DatabaseGlobal.objOleDbConnection);
                    odc.ExecuteNonQuery();
                }

            }

            // Returned whenever no exception escapes, including when an unmatched error was caught
            // and ignored.
            return "Device Logs Updated Successfully.";
        }

        /// <summary>
        /// Writes SMSFlag to both the DeviceLogs table and the month table for the punch. The
        /// timestamp is normalised first, so both statements compare the same yyyy-MM-dd HH:mm:ss
        /// text. A failure on the month table is ignored; a failure on DeviceLogs is not.
        /// </summary>
        public void UpdateDeviceLogSMSFlag(string EmployeeCodeInDevice, string LogDateTime, string SMSFlag)
        {
            // Convert.ToDateTime accepts the caller's format and throws FormatException for
            // unparseable text before any update runs.
            DateTime TempLogDate = Convert.ToDateTime(LogDateTime);
            LogDateTime = TempLogDate.ToString("yyyy-MM-dd HH:mm:ss");

            // SMSFlag is inserted unquoted, so it must be numeric text.
            string strQry1 = "Update DeviceLogs set SMSFlag=" + SMSFlag + " where UserId='" + EmployeeCodeInDevice
                                + "' and LogDate=#" + LogDateTime + "#";

            this.eTime_ExecuteNonQuery(strQry1);

            try
            {
                // The month table is derived from the already normalised timestamp, so both
                // updates target the same punch.
                string filter = "DeviceLogs_" + Convert.ToDateTime(LogDateTime).Month
                  + "_" + Convert.ToDateTime(LogDateTime).Year;

                strQry1 = "Update " + filter + " set SMSFlag=" + SMSFlag + " where UserId='" + EmployeeCodeInDevice
                                + "' and LogDate=#" + Convert.ToDateTime(LogDateTime).ToString("yyyy-MM-dd HH:mm:ss") + "#";
                this.eTime_ExecuteNonQuery(strQry1);

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Updates one AttendanceLogs row by its id; both values are inserted unquoted and must be
        /// numeric text.
        /// </summary>
        public void UpdateAttendanceLogSMSFlag(string AttendanceLogId, string SMSFlag)
        {
            string strQry1 = "Update AttendanceLogs set SMSFlag=" + SMSFlag + " where AttendanceLogId=" + AttendanceLogId;
            eTime_ExecuteNonQuery(strQry1);
        }

        /// <summary>
        /// Replaces any existing row for the employee and date by deleting and then inserting, so
        /// repeated calls leave one row per EmployeeId and LogDate. The delete uses # delimiters
        /// and the insert a quoted string.
        /// </summary>
        public void InsertEmployeeNoPunchSMSDetails(string EmployeeId, string LogDate, string SMSFlag)
        {


            string strQry1 = "Delete From EmployeeNoPunchSMSDetails where EmployeeId=" + EmployeeId + " and LogDate =#" + LogDate + "#";
            this.eTime_ExecuteNonQuery(strQry1);

            strQry1 = "insert into EmployeeNoPunchSMSDetails(EmployeeId,LogDate,SMSFlag) values(" + EmployeeId
                        + ",'" + LogDate + "'," + SMSFlag + ")";

            this.eTime_ExecuteNonQuery(strQry1);
        }

        /// <summary>
        /// Stores a batch of pushed punches. Each line of objSQLStringBuilder is comma-separated:
        /// DeviceId, DownloadDate, UserId, LogDate, Direction, AttDirection, WorkCode, StatusCode,
        /// VerificationMode, and optionally latitude and longitude. Each line opens its own
        /// OleDbConnection from GetConnectionstring. After the batch, the device's
        /// LastLogDownloadDate and TransactionStamp are set, and true is returned whenever no
        /// exception escapes.
        /// </summary>
        public bool AddPushDeviceLogs(StringBuilder objSQLStringBuilder, string LastLogDownloadDate, string DeviceId, string TransactionStamp)
        {
            // The connection string is fetched once and reused for every connection this method
            // opens.
            string tempConnectionString = GetConnectionstring();
            // Splits on a space, so the value must hold a date part and a time part; a value
            // without a space makes the [1] index below throw.
            string[] Value = LastLogDownloadDate.Split(' ');
            string Date = Value[0];

            // Dashes in the time part become colons while the date part is kept, so a time written
            // 10-15-30 turns into 10:15:30.
            LastLogDownloadDate = Date + " " + LastLogDownloadDate.Split(' ')[1].Replace("-", ":");
            // This local string, named DateTime, holds the rebuilt stamp and is written to Devices
            // after the loop.
            string DateTime = LastLogDownloadDate;
            OleDbConnection connString = null;
            OleDbCommand cmd = null;
            string strSql = "";

            // The whole batch is turned into one string and split on \n.
            string SQLOutPut = objSQLStringBuilder.ToString();
            foreach (string rowSQLValue in SQLOutPut.Split('\n'))
            {
                // Lines that are empty or only a carriage return, left by splitting CRLF text on
                // \n, are skipped. Other lines keep a trailing \r on their last field.
                if (!rowSQLValue.Equals("\r") && !rowSQLValue.Equals(""))
                {
                    #region Construct Table Name
                    // A comma inside any field would shift all the later positions, because fields
                    // are taken purely by index.
                    string[] arrSQLValue = rowSQLValue.Split(',');
                    string TableName = "";


                    // Field 3, the punch time, picks the month table; SQL Server gets the dbo.
                    // prefix.
                    if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        TableName = "dbo.DeviceLogs_" + Convert.ToDateTime(arrSQLValue[3]).Month
                                    + "_" + Convert.ToDateTime(arrSQLValue[3]).Year;
                    }
                    else
                    {
                        TableName = "DeviceLogs_" + Convert.ToDateTime(arrSQLValue[3]).Month
                                   + "_" + Convert.ToDateTime(arrSQLValue[3]).Year;
                    }
                    #endregion
                    strSql = "";

                    #region Construct a google address
                    string address = "";
                    string latitude = "";
                    string longitude = "";
                    try
                    {
                        // When field 9 is non-empty, a reverse-geocoding request is made and the
                        // text between the first formatted_address tags becomes the address. Any
                        // failure, including a line with fewer than eleven fields, leaves address
                        // empty; latitude and longitude keep whatever was read before the failure.
                        latitude = arrSQLValue[9];
                        longitude = arrSQLValue[10];
                        if (latitude != "")
                        {
                            String url = "http://maps.google.com/maps/api/geocode/xml?latlng=" + latitude + "," + longitude + "&sensor=false";

                            using (WebClient wc = new WebClient())
                            {
                                // The request is synchronous, so each punch with coordinates waits
                                // for one web call before its insert.
                                string result = wc.DownloadString(url);
                                int startFormattedAddress = result.IndexOf("<formatted_address>");
                                int endFormattedAddress = result.IndexOf("</formatted_address>");
                                // Apostrophes are doubled because the address goes into a quoted
                                // SQL literal below.
                                address = result.Substring(startFormattedAddress, endFormattedAddress - startFormattedAddress).Replace("<formatted_address>", "").Replace("'", "''");
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    #endregion




                    AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                    // Attendance is refreshed for every line before it is known whether the punch
                    // is new.
                    objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice(arrSQLValue[2], arrSQLValue[3], 1);
                    if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        try
                        {
                            // SQL Server does the duplicate check inside the statement with if not
                            // exists, so a repeated user and timestamp is skipped in one round
                            // trip. IsApproved is set to 1.
                            strSql = "if not exists(select 1 from " + TableName + " where UserId='" + arrSQLValue[2] + "' and LogDate='" + arrSQLValue[3] + "') begin INSERT INTO " + TableName + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,WorkCode,StatusCode,VerificationMode,IsApproved,LogRecordLocation,Lattitude,Longitude)";
                            strSql = strSql + " values( '" + arrSQLValue[0] + "','" + arrSQLValue[1] + "','" + arrSQLValue[2] + "','" + arrSQLValue[3] + "','" + arrSQLValue[4] + "','" + arrSQLValue[5].Trim() + "','" + arrSQLValue[6] + "','" + arrSQLValue[7] + "','" + arrSQLValue[8] + "',1,'" + address + "','" + latitude + "','" + longitude + "' ); end";
                            // A new connection is opened for each line and assigned to the same
                            // variable; it is closed at the end of the line.
                            connString = new OleDbConnection(tempConnectionString);
                            connString.Open();
                            cmd = new OleDbCommand(strSql, connString);
                            cmd.ExecuteNonQuery();
                        }
                        catch (Exception objErr)
                        {
                            // On a missing table, the table (with Lattitude and Longitude columns)
                            // and its two indexes are created on this line's connection, and the
                            // original conditional insert is run again.
                            if (objErr.Message.Contains("Invalid object name 'dbo.DeviceLogs_"))
                            {
                                if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
                                {


                                    string tempQry = "CREATE TABLE " + TableName + "(DeviceLogId int IDENTITY(1,1) NOT NULL,AttenndanceMarkingType varchar(50) Null,	DownloadDate datetime NOT NULL,DeviceId int NOT NULL,UserId varchar(50) NOT NULL,LogDate datetime NOT NULL,Direction varchar(10) NOT NULL,AttDirection varchar(10) NOT NULL,AlternateAttDirection varchar(10) NULL,StatusCode varchar(10) NULL,WorkCode varchar(10) NULL,Duration int NULL,Remarks varchar(500) NULL,SMSFlag int NULL,VerificationMode varchar(50) NULL,IsApproved int NULL,LogRecordLocation varchar(500) NULL,ManagerRemarks varchar(200) NULL,AttMarkAndroidIMEINo varchar(50) NULL,Lattitude varchar(50) NULL,Longitude varchar(50) NULL)";
                                    cmd = new OleDbCommand(tempQry, connString);
                                    cmd.ExecuteNonQuery();
                                    tempQry = "CREATE NONCLUSTERED INDEX IX_LogDate_UserId_DeviceId_" + TableName.Replace("dbo.", "") + " ON " + TableName + " (LogDate ASC,UserId ASC,DeviceId ASC) INCLUDE (AttDirection)";
                                    cmd = new OleDbCommand(tempQry, connString);
                                    cmd.ExecuteNonQuery();
                                    tempQry = "CREATE UNIQUE NONCLUSTERED INDEX IX_UserIdLogDate_" + TableName.Replace("dbo.", "") + " ON " + TableName + " (UserId ASC,LogDate ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, SORT_IN_TEMPDB = OFF, IGNORE_DUP_KEY = ON, DROP_EXISTING = OFF, ONLINE = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON)";
                                    cmd = new OleDbCommand(tempQry, connString);
                                    cmd.ExecuteNonQuery();
                                    cmd = new OleDbCommand(strSql, connString);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            else
                            {
                                throw new Exception(objErr.Message);
                            }
                        }
                    }
                    else
                    {
                        // Every other database type takes this path. It uses To_Date with
                        // YYYY-MM-DD HH24:MI:SS, so fields 1 and 3 must be in that form, and the
                        // duplicate check is a separate count query.
                        try
                        {
                            strSql = "select count(*) from " + TableName + " where userid='" + arrSQLValue[2] + "' and logdate=To_Date('" + arrSQLValue[3] + "', 'YYYY-MM-DD HH24:MI:SS')";
                            connString = new OleDbConnection(tempConnectionString);
                            connString.Open();
                            cmd = new OleDbCommand(strSql, connString);
                            // The count runs on this line's own connection; only a zero count
                            // leads to the insert.
                            long recordCount = Convert.ToInt64(cmd.ExecuteScalar());
                            if (recordCount == 0)
                            {
                                strSql = "INSERT INTO " + TableName + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,alternateattdirection,WorkCode,StatusCode,VerificationMode,IsApproved,LogRecordLocation,Lattitude,Longitude)";
                                // alternateattdirection is filled with a single space, and a
                                // trailing \r is stripped from field 8, which is the last field on
                                // a line without coordinates.
                                strSql = strSql + " values( '" + arrSQLValue[0] + "',To_Date('" + arrSQLValue[1] + "', 'YYYY-MM-DD HH24:MI:SS'),'" + arrSQLValue[2] + "',To_Date('" + arrSQLValue[3] + "', 'YYYY-MM-DD HH24:MI:SS'),'" + arrSQLValue[4] + "','" + arrSQLValue[5] + "',' ','" + arrSQLValue[6] + "','" + arrSQLValue[7] + "','" + arrSQLValue[8].Replace("\r", "") + "',1,'" + address + "','" + latitude + "','" + longitude + "' )";
                                cmd = new OleDbCommand(strSql, connString);
                                cmd.ExecuteNonQuery();
                            }
                        }
                        catch (Exception objErr)
                        {
                            // On Oracle, the recovery creates the table with location columns, the
                            // MAX+1 id trigger and a unique (USERID, LOGDATE) index. It then runs
                            // strSql again as a scalar, which is the count query when the count
                            // itself failed. If that count is 0, the punch is inserted without the
                            // address and coordinate columns.
                            if (objErr.Message.Contains("does not exist") && eTimeMate.DatabaseGlobal.DatabaseType == "Oracle")
                            {
                                // The connection is reopened first if the failure left it closed
                                // or broken.
                                if (connString.State == ConnectionState.Broken || connString.State == ConnectionState.Closed)
                                    connString.Open();
                                // The table name is uppercased before being used in the created
                                // object names, as in the other Oracle branches.
                                TableName = TableName.ToUpper();
                                string tempQry = "CREATE TABLE "
                                + TableName + "(DEVICELOGID " +
                                "	 NUMBER(10,0) NOT NULL ENABLE," +
                                "ATTENNDANCEMARKINGTYPE VARCHAR2(50) NULL," +
                                "	DOWNLOADDATE DATE NOT NULL ENABLE," +
                                "DEVICEID NUMBER(10,0) NOT NULL ENABLE," +
                                "USERID VARCHAR2(50) NOT NULL ENABLE," +
                                "LOGDATE DATE NOT NULL ENABLE," +
                                "DIRECTION VARCHAR2(10) NOT NULL ENABLE,ATTDIRECTION VARCHAR2(10) NOT NULL ENABLE," +
                                "ALTERNATEATTDIRECTION VARCHAR2(20) NOT NULL ENABLE,STATUSCODE VARCHAR2(10) NULL," +
                                "WORKCODE VARCHAR2(10) NULL,DURATION NUMBER(10,0)  NULL,REMARKS VARCHAR2(500) NULL," +
                                "SMSFLAG NUMBER(10,0)  NULL,VERIFICATIONMODE VARCHAR2(50) NULL," +
                                "LOGRECORDLOCATION VARCHAR2(500) NULL,"
                                + "ISAPPROVED NUMBER(10,0)  NULL," +
                                "MANAGERREMARKS VARCHAR2(200) NULL," +
                                "ATTMARKANDROIDIMEINO VARCHAR2(50) NULL," +
                                 "LATTITUDE VARCHAR2(50) NULL," +
                                "LONGITUDE VARCHAR2(50) NULL," +
                                "CONSTRAINT " + TableName + "_PK PRIMARY KEY(DEVICELOGID))";
                                cmd = new OleDbCommand(tempQry, connString);
                                cmd.ExecuteNonQuery();
                                tempQry = "CREATE OR REPLACE TRIGGER "
                                + " TGR_" + TableName + "  BEFORE insert on " + TableName + " for each row " +
                                        " WHEN (new.DEVICELOGID IS NULL)" +
                                         " begin SELECT " +
                                        "(SELECT NVL(MAX(DEVICELOGID),0)+1 " +
                                       " FROM " + TableName + ") INTO :new.DEVICELOGID " +
                                         "FROM   dual; end;";
                                cmd = new OleDbCommand(tempQry, connString);
                                cmd.ExecuteNonQuery();
                                tempQry = "ALTER TRIGGER TGR_" + TableName + " ENABLE";
                                cmd = new OleDbCommand(tempQry, connString);
                                cmd.ExecuteNonQuery();
                                tempQry = "create unique index UIDX_" + TableName + " ON " + TableName + "(USERID,LOGDATE)";
                                cmd = new OleDbCommand(tempQry, connString);
                                cmd.ExecuteNonQuery();
                                cmd = new OleDbCommand(strSql, connString);
                                long recordCount = Convert.ToInt64(cmd.ExecuteScalar());
                                if (recordCount == 0)
                                {
                                    strSql = "INSERT INTO " + TableName + " (DeviceId, DownloadDate,UserId,LogDate,Direction,AttDirection,alternateattdirection,WorkCode,StatusCode,VerificationMode,IsApproved)";
                                    // This fallback insert writes IsApproved as 1 like the normal
                                    // path but leaves the location columns NULL.
                                    strSql = strSql + " values( '" + arrSQLValue[0] + "',To_Date('" + arrSQLValue[1] + "', 'YYYY-MM-DD HH24:MI:SS'),'" + arrSQLValue[2] + "',To_Date('" + arrSQLValue[3] + "', 'YYYY-MM-DD HH24:MI:SS'),'" + arrSQLValue[4] + "','" + arrSQLValue[5] + "',' ','" + arrSQLValue[6] + "','" + arrSQLValue[7] + "','" + arrSQLValue[8].Replace("\r", "") + "',1 )";
                                    cmd = new OleDbCommand(strSql, connString);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                            else
                            {
                                throw new Exception(objErr.Message);
                            }
                        }
                    }
                }
                // Disposes the last command and closes this line's connection; the next line opens
                // a new one.
                cmd.Dispose();
                connString.Close();
            }

            // The last line's connection object is reopened for the device update, so the Devices
            // row is written with the same connection string as the punches.
            if (connString.State == ConnectionState.Broken || connString.State == ConnectionState.Closed)
                connString.Open();
            if (eTimeMate.DatabaseGlobal.DatabaseType == "SQL Server")
            {
                // SQL Server takes the rebuilt timestamp as a quoted literal and other databases
                // read it through To_Date. LastLogDownloadDate must therefore end up as yyyy-MM-dd
                // HH:mm:ss text.
                strSql = "Update Devices set LastLogDownloadDate='" + DateTime + "',TransactionStamp='" + TransactionStamp + "' where DeviceId=" + DeviceId;
            }
            else
            {
                strSql = "Update Devices set LastLogDownloadDate=To_Date('" + DateTime + "', 'YYYY-MM-DD HH24:MI:SS'),TransactionStamp='" + TransactionStamp + "' where DeviceId=" + DeviceId;
            }
            cmd = new OleDbCommand(strSql, connString);
            cmd.ExecuteNonQuery();
            cmd.Dispose();
            connString.Close();
            return true;
        }
        /// <summary>
        /// Finishes setup for employees flagged EmployeeAddedFromService=1. Leave data is created
        /// with fixed placeholder joining and confirmation dates, then the flag is cleared so later
        /// calls skip those employees.
        /// </summary>
        public void AllotLeaveForEmployeeAddedFromService()
        {

            string strQry1 = "Select EmployeeId,CategoryId,Gender from Employees where EmployeeAddedFromService=1";
            DataTable objDataTable = new DataTable();
            this.eTime_FillDataTable(strQry1, "", objDataTable);
            foreach (DataRow objDataRow in objDataTable.Rows)
            {
                string EmployeeId = objDataRow["EmployeeId"].ToString();
                // Leave setup comes before the flag is cleared. If it throws, the flag stays set
                // and the employee is tried again on the next call.
                AddEmployeeLeaveSummary(objDataRow["CategoryId"].ToString(), EmployeeId, objDataRow["Gender"].ToString(), "1900-01-01", "1900-01-01");

                strQry1 = "Update Employees set  EmployeeAddedFromService=0 where EmployeeId=" + EmployeeId;
                this.eTime_ExecuteNonQuery(strQry1);
            }
        }


        /// <summary>
        /// Returns the DeviceId of the first row with this short name as text.
        /// </summary>
        public string GetDeviceIdByDeviceSName(string DeviceSName)
        {
            string strQry = string.Empty;

            string Result = "";

            strQry = "select DeviceId from Devices where DeviceSName='" + DeviceSName + "'";
            Result = eTime_ExecuteScalar(strQry).ToString();

            return Result;
        }

        /// <summary>
        /// Removes one punch from both the DeviceLogs table and its month table, after passing the
        /// user and date to AttendanceLogManagement.
        /// </summary>
        public void DeleteDeviceLogs(string UserId, DateTime LogDate)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            // Only the date part is passed to the attendance update, formatted yyyy-MM-dd.
            objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice(UserId, LogDate.ToString("yyyy-MM-dd"), 1);
            string strQry1 = "Delete from DeviceLogs where UserId='" + UserId + "' and LogDate=#" + LogDate.ToString("yyyy-MM-dd HH:mm:ss") + "#";

            this.eTime_ExecuteNonQuery(strQry1);
            // The month table is named without the dbo. prefix, and a missing table is not caught
            // here.
            string tableNameFilter = "DeviceLogs_" + LogDate.Month + "_" + LogDate.Year;
            strQry1 = "Delete from " + tableNameFilter + " where UserId='" + UserId + "' and LogDate=#" + LogDate.ToString("yyyy-MM-dd HH:mm:ss") + "#";
            this.eTime_ExecuteNonQuery(strQry1);
        }

        /// <summary>
        /// Stores the latest transaction stamp for the device with this serial, as a quoted string.
        /// </summary>
        public void UpdatePushDeviceTransactionStamp(string SerialNumber, string TransactionStamp)
        {
            string strUpdate = "update Devices set TransactionStamp='" + TransactionStamp + "' where SerialNumber='" + SerialNumber + "'";
            this.eTime_ExecuteNonQuery(strUpdate);
        }

        /// <summary>
        /// Overwrites the stored IP address of one device, chosen by numeric DeviceId.
        /// </summary>
        public void UpdateDeviceIPAddress(string DeviceId, string IpAddress)
        {
            string strUpdate = "update Devices set IpAddress='" + IpAddress + "' where DeviceId=" + DeviceId;
            this.eTime_ExecuteNonQuery(strUpdate);
        }

        /// <summary>
        /// Stores the latest operation stamp for the device with this serial, as a quoted string.
        /// </summary>
        public void UpdatePushDeviceOPStamp(string SerialNumber, string OPStamp)
        {
            string strUpdate = "update Devices set OpStamp='" + OPStamp + "' where SerialNumber='" + SerialNumber + "'";
            this.eTime_ExecuteNonQuery(strUpdate);
        }

        /// <summary>
        /// Deletes matching punches from DeviceLogs, then from every month table between the two
        /// dates by renaming the table inside the same statement. Each month also calls the
        /// attendance update with an empty user code and that month's date.
        /// </summary>
        public void DeleteDeviceLogs(string FilterExpression, DateTime DateTimeFromDate, DateTime DateTimeToDate)
        {
            // FilterExpression is inserted verbatim after where, so it must be a complete
            // condition.
            string strQry1 = "Delete from DeviceLogs where " + FilterExpression;
            this.eTime_ExecuteNonQuery(strQry1);

            // For a range within one year, the loop visits the months from DateTimeFromDate.Month
            // through DateTimeToDate.Month, so a March-to-May range visits three tables.
            if (DateTimeFromDate.Year == DateTimeToDate.Year)
            {
                while (DateTimeFromDate.Month <= DateTimeToDate.Month && DateTimeFromDate.Year == DateTimeToDate.Year)
                {
                    AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                    objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice("", DateTimeFromDate.ToString("yyyy-MM-dd"), 1);
                    try
                    {
                        string filter = "DeviceLogs_" + DateTimeFromDate.Month
                           + "_" + DateTimeFromDate.Year;
                        // Replace changes every occurrence of DeviceLogs in the statement, so a
                        // filter that qualifies columns as DeviceLogs.X is rewritten to point at
                        // the month table too. Errors such as a missing month table are ignored.
                        string strQry2 = strQry1.Replace("DeviceLogs", filter);
                        this.eTime_ExecuteNonQuery(strQry2);
                    }
                    catch (Exception)
                    {
                    }
                    // AddMonths keeps the day or clamps it to the month's length, but the loop
                    // compares only months and years, so the day has no effect.
                    DateTimeFromDate = DateTimeFromDate.AddMonths(1);
                }
            }
            else if (DateTimeToDate.Year > DateTimeFromDate.Year)
            {
                // For a range that crosses years, the loop continues while the month is not past
                // the end month or the year is still earlier. From November to the following
                // February it visits November, December, January and February, then stops at
                // March. A start year later than the end year deletes only from DeviceLogs.
                while ((DateTimeFromDate.Month <= DateTimeToDate.Month || DateTimeFromDate.Year < DateTimeToDate.Year) && DateTimeToDate.Year >= DateTimeFromDate.Year)
                {
                    AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                    objAttendanceLogManagement.UpdateAttendanceEntryByEmployeeCodeInDevice("", DateTimeFromDate.ToString("yyyy-MM-dd"), 1);

                    try
                    {
                        string filter = "DeviceLogs_" + DateTimeFromDate.Month
                           + "_" + DateTimeFromDate.Year;
                        string strQry2 = strQry1.Replace("DeviceLogs", filter);
                        this.eTime_ExecuteNonQuery(strQry2);
                    }
                    catch (Exception)
                    {
                    }
                    DateTimeFromDate = DateTimeFromDate.AddMonths(1);
                }
            }
        }




        /// <summary>
        /// Stores one biometric record from the hashtable (EmployeeCodeInDevice, EmployeeName,
        /// BioId, Bio and the other EmployeesBio columns). It first creates a placeholder employee
        /// when no active one has the code.
        /// </summary>
        public void AddEmployeeBio(Hashtable objHashtable)
        {
            // Rows with BioId -1 are the placeholders that AddEmployeeBioPasswordandCardDetails
            // and AddEmployeeCardDetails insert; they are removed whenever a real bio arrives for
            // the code.
            string strQry1 = "Delete from EmployeesBio where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString() + "' and BioId=-1";
            eTime_ExecuteNonQuery(strQry1);

            strQry1 = "Select count(*) from Employees where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"] + "' and RecordStatus=1";
            int recordCount = 0;
            recordCount = Convert.ToInt16(((eTime_ExecuteScalar(strQry1))));
            if (recordCount == 0)
            {
                if (objHashtable["EmployeeName"].ToString().Trim() == "")
                {
                    // A blank name is replaced by the device code in the hashtable itself, so the
                    // EmployeesBio insert below also carries it.
                    objHashtable["EmployeeName"] = objHashtable["EmployeeCodeInDevice"];
                }
                string TempString1 = string.Empty;
                string TempString2 = "0";
                CommonFunction.BreakStringIntoStringandNumber(objHashtable["EmployeeCodeInDevice"].ToString(), ref TempString1, ref TempString2);

                // The placeholder employee gets the same defaults as in AddDeviceLogs, except that
                // EmployeeName comes from the hashtable.
                string strQry = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode) "
                                                + "Values('',"
                                                + "1" + ","
                                                + "1" + ","
                                                + 1 + ","
                                                + "'Working','',"
                                                + "#1900-01-01#"
                                                + ",'','','"
                                                + objHashtable["EmployeeCodeInDevice"].ToString() + "'"
                                                + ",#3000-01-01#"
                                                + ",#1900-01-01#"
                                                + ",'Male','','','','"
                                                + objHashtable["EmployeeName"].ToString() + "'"
                                                + ",'','"
                                                + string.Empty + "'"
                                                + ",#1900-01-01#"
                                                + ",'','"
                                                + objHashtable["EmployeeCodeInDevice"].ToString() + "'"
                                                + ",'Permanent','',0"
                                                + ","
                                                + "0,-1,'','','Single Shift in a Day','1','" + TempString1 + "'," + TempString2 + ")";
                this.eTime_ExecuteNonQuery(strQry);

                strQry1 = "Select EmployeeId,CategoryId,Gender from Employees where EmployeeCode='" + objHashtable["EmployeeCodeInDevice"] + "'";
                OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strQry1);
                objOleDbDataReader.Read();

                // Leave setup gets the fixed placeholder dates rather than the stored joining and
                // confirmation dates.
                AddEmployeeLeaveSummary(objOleDbDataReader["CategoryId"].ToString(), objOleDbDataReader["EmployeeId"].ToString(), objOleDbDataReader["Gender"].ToString(), "1900-01-01", "1900-01-01");
                objOleDbDataReader.Close();
                objOleDbDataReader.Dispose();
            }

            // Any earlier row with the same code and BioId is removed, so the insert below
            // replaces it.
            strQry1 = "Delete from EmployeesBio where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString()
                                + "' and BioId=" + objHashtable["BioId"].ToString();
            eTime_ExecuteNonQuery(strQry1);
            string bioStr = objHashtable["Bio"].ToString();
            // On Oracle, a Bio longer than 4000 characters is written to a text file named after
            // the code in the EmployeeFaceBio folder under the application base directory, and the
            // column receives the marker FaceBio instead. If the file write fails, the full text
            // stays in the hashtable.
            if (eTimeMate.DatabaseGlobal.DatabaseType.ToLower() == "oracle" && (bioStr.Length > 4000))
            {
                try
                {
                    System.IO.File.WriteAllText(AppDomain.CurrentDomain.BaseDirectory + "EmployeeFaceBio//" + objHashtable["EmployeeCodeInDevice"] + ".txt", bioStr);
                    objHashtable["Bio"] = "FaceBio";
                }
                catch (Exception) { }
            }

            // The hashtable, possibly carrying the replaced name or the FaceBio marker, becomes
            // the insert.
            strQry1 = this.generateInsertCommand("EmployeesBio", objHashtable);
            this.eTime_ExecuteNonQuery(strQry1);
        }

        /// <summary>
        /// Upserts by code, BioVersion and BioId. A new row is inserted with the code as name,
        /// privilege 0 and DeviceId 0; an existing row gets its Bio overwritten.
        /// </summary>
        public void AddEmployeeFingerPrintFromSensor(string EmployeeCodeInDevice, string BioVersion, string BioId, string Bio)
        {
            string strQry1 = "";

            strQry1 = "Select count(*) from EmployeesBio  where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and BioVersion='" + BioVersion + "' and BioId=" + BioId;
            int recordCount = 0;
            recordCount = Convert.ToInt16(eTime_ExecuteScalar(strQry1));
            if (recordCount == 0)
            {
                // The inserted row has empty password and card values, so any card or password is
                // kept in a separate row.
                strQry1 = "Insert Into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) "
                + "Values('" + EmployeeCodeInDevice + "','" + EmployeeCodeInDevice + "',0,'" + BioVersion + "','" + BioId + "','" + Bio + "','','',0)";

            }
            else
            {
                // BioVersion and BioId are rewritten to the same values they are matched on, so
                // only Bio actually changes.
                strQry1 = "Update EmployeesBio set BioVersion='" + BioVersion + "',BioId=" + BioId + ",Bio='" + Bio + "' where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and BioVersion='" + BioVersion + "' and BioId=" + BioId;
            }
            eTime_ExecuteNonQuery(strQry1);
        }

        /// <summary>
        /// Keyed by code alone. With no row for the code, a placeholder is inserted with BioVersion
        /// 9 and BioId -1; otherwise password, card and issue count are updated on every
        /// EmployeesBio row for the code.
        /// </summary>
        public void AddEmployeeBioPasswordandCardDetails(string EmployeeCodeInDevice, string BioPassword, string RFIDCard, string RFIDIssuedNoOfTimes)
        {
            string strQry1 = "";

            strQry1 = "Select count(*) from EmployeesBio  where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            int recordCount = 0;
            recordCount = Convert.ToInt16(eTime_ExecuteScalar(strQry1));
            if (recordCount == 0)
            {
                strQry1 = "Insert Into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId,RFIDIssuedNoOfTimes) "
                + "Values('" + EmployeeCodeInDevice + "','','0','9','-1','','" + BioPassword + "','" + RFIDCard + "','0','" + RFIDIssuedNoOfTimes + "')";

            }
            else
            {
                strQry1 = "Update EmployeesBio set BioPassword='" + BioPassword + "',CardNumber='" + RFIDCard + "',RFIDIssuedNoOfTimes='" + RFIDIssuedNoOfTimes + "' where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            }
            eTime_ExecuteNonQuery(strQry1);
        }

        /// <summary>
        /// Follows the same pattern as AddEmployeeBioPasswordandCardDetails, but for the card
        /// number only.
        /// </summary>
        public void AddEmployeeCardDetails(string EmployeeCodeInDevice, string RFIDCard)
        {
            string strQry1 = "";

            strQry1 = "Select count(*) from EmployeesBio  where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            int recordCount = 0;
            recordCount = Convert.ToInt16(eTime_ExecuteScalar(strQry1));
            if (recordCount == 0)
            {
                strQry1 = "Insert Into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) "
                + "Values('" + EmployeeCodeInDevice + "','','0','9','-1','','','" + RFIDCard + "','0')";

            }
            else
            {
                strQry1 = "Update EmployeesBio set CardNumber='" + RFIDCard + "' where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            }
            eTime_ExecuteNonQuery(strQry1);
        }

        /// <summary>
        /// The push-device variant: the company comes from GetCompanyIdByDeviceId for the
        /// hashtable's DeviceId, the placeholder employee has no StringCode or NumericCode, and the
        /// EmployeesBio row is replaced per code and device.
        /// </summary>
        public void AddPushEmployeeBioBasicInformation(Hashtable objHashtable)
        {

            string strQry1 = "Select count(*) from Employees where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"] + "' and RecordStatus=1";
            int recordCount = 0;
            recordCount = Convert.ToInt16(((eTime_ExecuteScalar(strQry1))));
            // DeviceId must fit in an Int16. The company is looked up even when the employee
            // already exists, and it is then used only for the placeholder insert.
            int DeviceId = Convert.ToInt16(objHashtable["DeviceId"]);
            int CompanyId = 1;
            CompanyId = this.GetCompanyIdByDeviceId(DeviceId);
            if (recordCount == 0)
            {
                // A blank name falls back to the device code for the Employees row only; unlike
                // AddEmployeeBio, the hashtable is left unchanged.
                string EmployeeName = objHashtable["EmployeeName"].ToString().Trim();
                if (EmployeeName == "")
                {
                    EmployeeName = objHashtable["EmployeeCodeInDevice"].ToString();
                }

                string strQry2 = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus) "
                                                    + "Values('',"
                                                    + "1" + ","
                                                    + CompanyId + ","
                                                    + 1 + ","
                                                    + "'Working','',"
                                                    + "#1900-01-01#"
                                                    + ",'','','"
                                                    + objHashtable["EmployeeCodeInDevice"].ToString() + "'"
                                                    + ",#3000-01-01#"
                                                    + ",#1900-01-01#"
                                                    + ",'Male','','','','"
                                                    + EmployeeName + "'"
                                                    + ",'','"
                                                    + string.Empty + "'"
                                                    + ",#1900-01-01#"
                                                    + ",'','"
                                                    + objHashtable["EmployeeCodeInDevice"].ToString() + "'"
                                                    + ",'Permanent','',0"
                                                    + ","
                                                    + "0,-1,'','','Single Shift in a Day','1')";
                this.eTime_ExecuteNonQuery(strQry2);

                strQry1 = "Select EmployeeId,CategoryId,Gender from Employees where EmployeeCode='" + objHashtable["EmployeeCodeInDevice"] + "'";
                OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(strQry1);
                objOleDbDataReader.Read();
                long EmployeeId = Convert.ToInt64(objOleDbDataReader["EmployeeId"]);

                AddEmployeeLeaveSummary(objOleDbDataReader["CategoryId"].ToString(), objOleDbDataReader["EmployeeId"].ToString(), objOleDbDataReader["Gender"].ToString(), "1900-01-01", "1900-01-01");
                objOleDbDataReader.Close();
                objOleDbDataReader.Dispose();
            }

            string strQry3 = "";


            // Only this device's row for the code is replaced; rows for the same code from other
            // devices stay.
            strQry3 = "Delete from EmployeesBio where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString() + "' and DeviceId=" + objHashtable["DeviceId"].ToString();

            eTime_ExecuteNonQuery(strQry3);

            strQry3 = this.generateInsertCommand("EmployeesBio", objHashtable);

            this.eTime_ExecuteNonQuery(strQry3);
        }

        /// <summary>
        /// Replaces the code's EmployeesBio row for one device without checking for or creating an
        /// employee.
        /// </summary>
        public void AddSlaveDevicePushEmployeeBioBasicInformation(Hashtable objHashtable)
        {
            string strQry1 = "";


            strQry1 = "Delete from EmployeesBio where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString() + "' and DeviceId=" + objHashtable["DeviceId"].ToString();
            eTime_ExecuteNonQuery(strQry1);

            strQry1 = this.generateInsertCommand("EmployeesBio", objHashtable);
            this.eTime_ExecuteNonQuery(strQry1);

        }

        /// <summary>
        /// Seeds leave data for a new employee once. It returns immediately if any
        /// EmployeesLeavesBalance row exists; otherwise, for each active leave type matching the
        /// gender, it records an auto-allotment history row or credits a yearly balance, then calls
        /// UpdateEmployeeLeaveBalanceByEmployeeId. DOJ and DOC must parse as dates.
        /// </summary>
        private void AddEmployeeLeaveSummary(string CategoryId, string EmployeeId, string Gender, string DOJ, string DOC)
        {

            string strQry = "Select count(*) from EmployeesLeavesBalance where EmployeeId=" + EmployeeId;

            object objObj = eTime_ExecuteScalar(strQry);

            // A null count is treated like zero, and setup continues.
            if (objObj != null && Convert.ToDouble(objObj) > 0)
            {
                return;
            }

            DataTable objDataTable = new DataTable();
            // Category allotments from vw_LeaveAllotmentByCategory override the leave type's own
            // YearlyLimit in the crediting step below.
            this.eTime_FillDataTable(eTimeMate.DatabaseGlobal.vw_LeaveAllotmentByCategory, "", objDataTable);

            // Selects active leave types whose Gender is All or equals the employee's gender
            // exactly.
            strQry = "Select * from LeaveTypes where (Gender='All' or Gender='" + Gender + "') and RecordStatus=1";
            using (OleDbDataReader objOleDbDataReader = this.eTime_ExecuteReader(strQry))
            {
                while (objOleDbDataReader.Read())
                {
                    // FromDate starts at DateTime.MinValue. AllotFrom values other than
                    // JoiningDate or ConfirmationDate keep it there, and the backward period shift
                    // below then throws ArgumentOutOfRangeException for the Monthly to Yearly
                    // types.
                    DateTime FromDate = DateTime.MinValue;
                    if (objOleDbDataReader["AllotFrom"].ToString() == "JoiningDate")
                    {
                        FromDate = Convert.ToDateTime(DOJ);
                    }
                    else if (objOleDbDataReader["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        FromDate = Convert.ToDateTime(DOC);
                    }

                    // Dates before 1 January of the current year are moved into January of this
                    // year, keeping the day. A joining date on the 17th of an earlier month
                    // becomes 17 January of the current year, and the placeholder dates used by
                    // the auto-create paths become 1 January.
                    if (Convert.ToDateTime(FromDate) < Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-01"))
                    {
                        if (objOleDbDataReader["AllotFrom"].ToString() == "JoiningDate")
                        {
                            FromDate = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-" + Convert.ToDateTime(DOJ).ToString("dd"));
                        }
                        else if (objOleDbDataReader["AllotFrom"].ToString() == "ConfirmationDate")
                        {
                            FromDate = Convert.ToDateTime(DateTime.Now.Year.ToString() + "-01-" + Convert.ToDateTime(DOC).ToString("dd"));
                        }
                    }

                    // The date is then stepped back one allotment period of 1, 3, 6 or 12 months,
                    // and that shifted date is what goes into AutoAllotedOn. A Quarterly type with
                    // FromDate 17 January becomes 17 October of the previous year.
                    if (objOleDbDataReader["AllotmentType"].ToString() == "Monthly")
                    {
                        FromDate = FromDate.AddMonths(-1);
                    }
                    else if (objOleDbDataReader["AllotmentType"].ToString() == "Quarterly")
                    {
                        FromDate = FromDate.AddMonths(-3);
                    }
                    else if (objOleDbDataReader["AllotmentType"].ToString() == "Half Yearly")
                    {
                        FromDate = FromDate.AddMonths(-6);
                    }
                    else if (objOleDbDataReader["AllotmentType"].ToString() == "Yearly")
                    {
                        FromDate = FromDate.AddMonths(-12);
                    }

                    // Finds the category's allotment for this leave type; the result is null when
                    // the category has none.
                    DataRow objDataRow = objDataTable.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + objOleDbDataReader["LeaveTypeId"].ToString()).FirstOrDefault();
                    // Non-yearly types get only a history row dated FromDate. Yearly types
                    // allotted from anything other than the joining date get a history row dated
                    // one year before LeaveTypeEffFrom.
                    if (objOleDbDataReader["AllotmentType"].ToString() != "Yearly")
                    {
                        strQry = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + objOleDbDataReader["LeaveTypeId"].ToString() + "',#" + FromDate.ToString("yyyy-MM-dd") + "#)";
                        this.eTime_ExecuteNonQuery(strQry);
                    }
                    else if (objOleDbDataReader["AllotFrom"].ToString() != "JoiningDate")
                    {
                        strQry = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + objOleDbDataReader["LeaveTypeId"].ToString() + "',#" + Convert.ToDateTime(objOleDbDataReader["LeaveTypeEffFrom"]).AddYears(-1).ToString("yyyy-MM-dd") + "#)";
                        this.eTime_ExecuteNonQuery(strQry);
                    }
                    else if (System.DateTime.Now.Date >= Convert.ToDateTime(DateTime.Now.Year.ToString() + "-" + Convert.ToDateTime(objOleDbDataReader["LastLeaveCreditedOn"]).ToString("MM-dd")))
                    {
                        // Yearly joining-based types credit a balance at once when today is on or
                        // after this year's month and day of LastLeaveCreditedOn. The category's
                        // YearlyLimit is used when a category row exists, the leave type's
                        // otherwise, and both dates passed are this year with LeaveTypeEffFrom's
                        // month and day.
                        EmployeeLeaveEntryManagement objManage = new EmployeeLeaveEntryManagement();
                        if (objDataRow == null)
                        {
                            objManage.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, objOleDbDataReader["LeaveTypeId"].ToString(), Convert.ToDouble(objOleDbDataReader["YearlyLimit"]), System.DateTime.Now.Year.ToString(), System.DateTime.Now.Year + "-" + Convert.ToDateTime(objOleDbDataReader["LeaveTypeEffFrom"]).ToString("MM-dd"), System.DateTime.Now.Year + "-" + Convert.ToDateTime(objOleDbDataReader["LeaveTypeEffFrom"]).ToString("MM-dd"));
                        }
                        else
                        {
                            objManage.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, objDataRow["LeaveTypeId"].ToString(), Convert.ToDouble(objDataRow["YearlyLimit"]), System.DateTime.Now.Year.ToString(), System.DateTime.Now.Year + "-" + Convert.ToDateTime(objOleDbDataReader["LeaveTypeEffFrom"]).ToString("MM-dd"), System.DateTime.Now.Year + "-" + Convert.ToDateTime(objOleDbDataReader["LeaveTypeEffFrom"]).ToString("MM-dd"));
                        }
                    }
                }
                objOleDbDataReader.Close();
            }

            // Runs for every employee that gets this far, after all leave types have been
            // processed.
            EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
            objEmployeeLeaveEntryManagement.UpdateEmployeeLeaveBalanceByEmployeeId(EmployeeId, Convert.ToDateTime(DOJ), Convert.ToDateTime(DOC), Gender);
        }

        /// <summary>
        /// Upserts a fingerprint template keyed by code, BioVersion, FID and DeviceId; the
        /// hashtable must hold all four, and its keys become the UsersFP columns.
        /// </summary>
        public void AddPushEmployeeBioFingerPrintInformation(Hashtable objHashtable)
        {
            string strQry1 = "Delete from UsersFP where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString()
                                + "' and BioVersion='" + objHashtable["BioVersion"].ToString() + "' and FID=" + objHashtable["FID"].ToString() + " and DeviceId=" + objHashtable["DeviceId"].ToString();
            eTime_ExecuteNonQuery(strQry1);

            strQry1 = this.generateInsertCommand("UsersFP", objHashtable);
            this.eTime_ExecuteNonQuery(strQry1);
        }

        /// <summary>
        /// Removes fingerprints for the code on every device, but bio rows only for the given
        /// device; DeviceId is quoted in this query.
        /// </summary>
        public void DeleteEmployeeBioUserFpsByEmployeeCodeInDevice(string EmployeeCodeInDevice, string DeviceId)
        {

            string strQry1 = "Delete from UsersFP where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            this.eTime_ExecuteNonQuery(strQry1);

            strQry1 = "Delete from EmployeesBio where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and DeviceId='" + DeviceId + "'";
            this.eTime_ExecuteNonQuery(strQry1);
        }

        /// <summary>
        /// Removes all fingerprints and bio rows for the code, on every device.
        /// </summary>
        public void DeleteEmployeeBioUserFpsByEmpCodeInDevice(string EmployeeCodeInDevice)
        {

            string strQry1 = "Delete from UsersFP where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            this.eTime_ExecuteNonQuery(strQry1);

            strQry1 = "Delete from EmployeesBio where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            this.eTime_ExecuteNonQuery(strQry1);
        }

        /// <summary>
        /// Rewrites AttDirection for one device in the month tables from ten months back to two
        /// months ahead, thirteen tables in all; missing tables are skipped by the empty catch. In
        /// Device maps to in, Out Device to out, Alternate In\Out Device to an empty string, and
        /// System Direction(In\Out Device) to the raw Direction column; any other value changes
        /// nothing.
        /// </summary>
        public void UpdateLogDirectionByChangingDeviceDirectionforMonthWiseTable(string DeviceId, string DeviceDirection)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string strQry1 = string.Empty;
            for (DateTime dt = DateTime.Now.AddMonths(-10); dt <= DateTime.Now.AddMonths(2); dt = dt.AddMonths(1))
            {
                // Table names have no dbo. prefix here, so the SQL Server tables are reached by
                // their unqualified name.
                string filter = "DeviceLogs_" + dt.Month
                     + "_" + dt.Year;
                try
                {
                    if (DeviceDirection.Equals("In Device"))
                    {
                        strQry1 = "Update " + filter + " set AttDirection='in'  where DeviceId=" + DeviceId;
                        this.eTime_ExecuteNonQuery(strQry1);
                    }
                    else if (DeviceDirection.Equals("Out Device"))
                    {
                        strQry1 = "Update " + filter + " set AttDirection='out'  where DeviceId=" + DeviceId;
                        this.eTime_ExecuteNonQuery(strQry1);
                    }
                    else if (DeviceDirection.Equals("Alternate In\\Out Device"))
                    {
                        strQry1 = "Update " + filter + " set AttDirection=''  where DeviceId=" + DeviceId;
                        this.eTime_ExecuteNonQuery(strQry1);
                    }
                    else if (DeviceDirection.Equals("System Direction(In\\Out Device)"))
                    {
                        strQry1 = "Update " + filter + " set AttDirection=Direction  where DeviceId=" + DeviceId;
                        this.eTime_ExecuteNonQuery(strQry1);
                    }
                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// Applies the same mapping to the single DeviceLogs table only; each branch returns after
        /// its one update.
        /// </summary>
        public void UpdateLogDirectionByChangingDeviceDirection(string DeviceId, string DeviceDirection)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string strQry1 = string.Empty;
            if (DeviceDirection.Equals("In Device"))
            {
                strQry1 = "Update DeviceLogs set AttDirection='in'  where DeviceId=" + DeviceId;
                this.eTime_ExecuteNonQuery(strQry1);
                return;
            }

            if (DeviceDirection.Equals("Out Device"))
            {
                strQry1 = "Update DeviceLogs set AttDirection='out'  where DeviceId=" + DeviceId;
                this.eTime_ExecuteNonQuery(strQry1);
                return;
            }

            if (DeviceDirection.Equals("Alternate In\\Out Device"))
            {
                strQry1 = "Update DeviceLogs set AttDirection=''  where DeviceId=" + DeviceId;
                this.eTime_ExecuteNonQuery(strQry1);
                return;
            }

            if (DeviceDirection.Equals("System Direction(In\\Out Device)"))
            {
                strQry1 = "Update DeviceLogs set AttDirection=Direction  where DeviceId=" + DeviceId;
                this.eTime_ExecuteNonQuery(strQry1);
                return;
            }

        }

        /// <summary>
        /// The push variant: Alternate In\Out Device copies AlternateAttDirection, as computed by
        /// SetAlternateAttDirection, instead of clearing the direction. There is no System
        /// Direction case, so that value changes nothing here.
        /// </summary>
        public void UpdatePushLogDirectionByChangingDeviceDirection(string DeviceId, string DeviceDirection)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string strQry1 = string.Empty;
            if (DeviceDirection.Equals("In Device"))
            {
                strQry1 = "Update DeviceLogs set AttDirection='in'  where DeviceId=" + DeviceId;
                this.eTime_ExecuteNonQuery(strQry1);
            }

            if (DeviceDirection.Equals("Out Device"))
            {
                strQry1 = "Update DeviceLogs set AttDirection='out'  where DeviceId=" + DeviceId;
                this.eTime_ExecuteNonQuery(strQry1);
            }

            if (DeviceDirection.Equals("Alternate In\\Out Device"))
            {
                strQry1 = "Update DeviceLogs set AttDirection=AlternateAttDirection  where DeviceId=" + DeviceId;
                this.eTime_ExecuteNonQuery(strQry1);
            }

        }

        /// <summary>
        /// Assigns alternating in and out directions to a device's punches in the DeviceLogs table,
        /// per user and per day. The result goes into AlternateAttDirection, and also into
        /// AttDirection when the device direction is Alternate In\Out Device.
        /// </summary>
        public void SetAlternateAttDirection(string DeviceId, string DeviceDirection, DateTime FromLogDate, DateTime ToLogDate)
        {
            AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
            objAttendanceLogManagement.UpdateAttendanceEntryForMasterChanges();

            string strQry1 = string.Empty;
            // Covers whole days from 00:00 on FromLogDate to 23:59 on ToLogDate, ordered by time,
            // so the alternation below follows punch order.
            strQry1 = "Select * from DeviceLogs where DeviceId=" + DeviceId + " and LogDate between #" + FromLogDate.ToString("yyyy-MM-dd") + " 00:00 # and #" + ToLogDate.ToString("yyyy-MM-dd") + " 23:59# order by LogDate";

            DataTable objDataTable = new DataTable();


            eTime_FillDataTable(strQry1, "", objDataTable);


            DataTable objDataTableEmp;
            try
            {
                // Distinct users come from UserId. If that column is missing, the distinct
                // EmployeeCode column is used instead, and the per-day selection below falls back
                // the same way.
                objDataTableEmp = objDataTable.DefaultView.ToTable(true, "UserId");
            }
            catch (Exception)
            {
                objDataTableEmp = objDataTable.DefaultView.ToTable(true, "EmployeeCode");
            }


            DataRow[] objDataRow;
            string IndirectList = "";
            string OutdirectList = "";
            // FromLogDate itself is advanced one day at a time; the id lists build up across all
            // days and users.
            for (; FromLogDate <= ToLogDate; FromLogDate = FromLogDate.AddDays(1))
            {
                foreach (DataRow objDataRowEmp in objDataTableEmp.Rows)
                {
                    try
                    {
                        // The lower bound uses the default text form of a DateTime and the upper
                        // bound a yyyy-MM-dd 23:59 string; both are compared by the DataTable
                        // filter engine.
                        objDataRow = objDataTable.Select("LogDate >= '" + System.Convert.ToDateTime(FromLogDate.ToString("yyyy-MM-dd") +" 00:00") + "' and LogDate <='" + FromLogDate.ToString("yyyy-MM-dd") + " 23:59' and UserId='" + objDataRowEmp["UserId"] + "'");
                    }
                    catch (Exception)
                    {
                        objDataRow = objDataTable.Select("LogDate >= '" + System.Convert.ToDateTime(FromLogDate.ToString("yyyy-MM-dd") + " 00:00") + "' and LogDate <='" + FromLogDate.ToString("yyyy-MM-dd") + " 23:59' and EmployeeCode='" + objDataRowEmp["EmployeeCode"] + "'");
                    }
                    // Counting restarts at 1 for each user and day. Odd positions go to the in
                    // list and even ones to the out list, so four punches give in, out, in, out
                    // and three give in, out, in.
                    int i = 1;
                    foreach (DataRow row in objDataRow)
                    {
                        if (i % 2 == 0)
                        {
                            OutdirectList = OutdirectList + row["DeviceLogId"].ToString() + ",";
                        }
                        else
                        {
                            IndirectList = IndirectList + row["DeviceLogId"].ToString() + ",";
                        }
                        i++;
                    }
                }
            }
            if (IndirectList != "")
            {
                // The trailing comma is cut so the list fits IN (...); for example, "5,9," becomes
                // "5,9".
                IndirectList = IndirectList.Remove(IndirectList.LastIndexOf(","));
                strQry1 = "Update DeviceLogs set AlternateAttDirection='in'  where DeviceLogId in (" + IndirectList + ")";
                this.eTime_ExecuteNonQuery(strQry1);
            }
            if (OutdirectList != "")
            {
                OutdirectList = OutdirectList.Remove(OutdirectList.LastIndexOf(","));
                strQry1 = "Update DeviceLogs set AlternateAttDirection='out'  where DeviceLogId in (" + OutdirectList + ")";
                this.eTime_ExecuteNonQuery(strQry1);
            }
            // AttDirection follows the computed alternation only for alternate devices; other
            // devices keep their direction and get only AlternateAttDirection.
            if (DeviceDirection.Equals("Alternate In\\Out Device"))
            {
                if (IndirectList != "")
                {
                    strQry1 = "Update DeviceLogs set AttDirection='in'  where DeviceLogId in (" + IndirectList + ")";
                    this.eTime_ExecuteNonQuery(strQry1);
                }
                if (OutdirectList != "")
                {
                    strQry1 = "Update DeviceLogs set AttDirection='out'  where DeviceLogId in (" + OutdirectList + ")";
                    this.eTime_ExecuteNonQuery(strQry1);
                }
            }
        }

        public string AddDeviceCommand(Hashtable objHashtable, string FilterExpression)
        {
            string strQry1 = "";

            // Inserts the hashtable as a DeviceCommands row, with its keys used as column names.
            strQry1 = generateInsertCommand("DeviceCommands", objHashtable);
            this.eTime_ExecuteNonQuery(strQry1);

            return "Device Command Added Successfully.";
        }

        public string AddDeviceCommandBulkInsert(DataTable objDataTable, string DBTableName, Hashtable objMappingHashTable)
        {

            // Hands the table and column mapping to eTime_BulkInsert in one call instead of one
            // INSERT per command.
            this.eTime_BulkInsert(objDataTable, DBTableName, objMappingHashTable);
            return "Device Command Added Successfully.";
        }

        /// <summary>
        /// All values, including both dates, are written as quoted strings, so CreationDate and
        /// ExecutionDate must be text the database accepts.
        /// </summary>
        public string InsertDeviceCommand(string Title, string DeviceCommand, string SerialNumber, string Status, string CreationDate, string ExecutionDate)
        {
            string strQry1 = "";

            strQry1 = "insert into DeviceCommands(Title,DeviceCommand,SerialNumber,Status,CreationDate,ExecutionDate)values('" + Title + "','" + DeviceCommand + "','" + SerialNumber + "','" + Status + "','" + CreationDate + "','" + ExecutionDate + "')";

            this.eTime_ExecuteNonQuery(strQry1);

            return "Device Command Added Successfully.";
        }

        public string DeleteDeviceCommand(long DeviceCommandId)
        {
            // Deletes one queued command by its numeric id.
            string strQry1 = "Delete from DeviceCommands where DeviceCommandId=" + DeviceCommandId.ToString();
            this.eTime_ExecuteNonQuery(strQry1);

            return "Device Command Deleted Successfully.";
        }

        /// <summary>
        /// Uses # date delimiters; UpdateDeviceInfoAndLastPing below writes the same column with a
        /// quoted string instead.
        /// </summary>
        public void UpdateDeviceLastPing(string SerialNumber)
        {
            string strUpdate = "Update Devices  set LastPing=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "# where SerialNumber='" + SerialNumber + "'";
            this.eTime_ExecuteNonQuery(strUpdate);
        }

        /// <summary>
        /// Sets LastPing and DeviceInfo in one statement for the device with this serial.
        /// </summary>
        public void UpdateDeviceLastPingAndDeviceInfo(string SerialNumber, string DeviceInfo)
        {
            string strUpdate = "Update Devices  set LastPing=#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,DeviceInfo='" + DeviceInfo + "' where SerialNumber='" + SerialNumber + "'";
            this.eTime_ExecuteNonQuery(strUpdate);
        }

        /// <summary>
        /// Same columns as UpdateDeviceLastPingAndDeviceInfo, but with the timestamp written as a
        /// quoted string.
        /// </summary>
        public void UpdateDeviceInfoAndLastPing(string SerialNumber, string DeviceInfo)
        {
            string strUpdate = "Update Devices  set LastPing='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',DeviceInfo='" + DeviceInfo + "' where SerialNumber='" + SerialNumber + "'";
            this.eTime_ExecuteNonQuery(strUpdate);
        }

        /// <summary>
        /// Records the device's result for a queued command. When it succeeded and the
        /// IsMasterClient setting is "1", user-info, fingerprint and user-delete commands are
        /// mirrored into EmployeesBio and UsersFP for the device with this serial. Everything after
        /// the status update runs inside a catch that ignores all errors.
        /// </summary>
        public void UpdateDeviceCommandStatus(string DeviceCommandId, string Status, string SerialNumber, string ReturnValue)
        {
            // ExecutionDate is stamped with the local clock when the result arrives, not with a
            // time reported by the device.
            string strUpdate = "Update DeviceCommands  set Status='" + Status + "', ExecutionDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',ReturnValue='" + ReturnValue + "' where DeviceCommandId=" + DeviceCommandId;
            this.eTime_ExecuteNonQuery(strUpdate);
            try
            {
                SettingsManagement objSettingsManagement = new SettingsManagement();
                var objIsAutoNewUserCreate = objSettingsManagement.GetSettingsScaler("MasterSettings", "IsMasterClient");
                if (Status == "Success" && objIsAutoNewUserCreate.ToString() == "1")
                {
                    strUpdate = "select DeviceCommand from  DeviceCommands where DeviceCommandId=" + DeviceCommandId;

                    // Reads back the command text that was sent, so the mirroring uses exactly
                    // what the device executed.
                    var StrValue = this.eTime_ExecuteScalar(strUpdate).ToString();
                    strUpdate = "select DeviceId,MasterDeviceId from  Devices where SerialNumber='" + SerialNumber + "'";

                    OleDbDataReader objOleDbDataReader = this.eTime_ExecuteReader(strUpdate);
                    // The Read result is not checked; an unknown serial makes the column access
                    // throw into the silent catch.
                    objOleDbDataReader.Read();
                    string DeviceId = objOleDbDataReader["DeviceId"].ToString();
                    string MasterDeviceId = objOleDbDataReader["MasterDeviceId"].ToString();
                    objOleDbDataReader.Close();

                    // User-info commands are tab-separated after the prefix, in the order PIN=,
                    // Name=, Pri=, Passwd=, with Card= last; commands containing TZ= are skipped.
                    // PIN=7, Name=A, Pri=0, Passwd=12, Card=55 stores code 7, name A, privilege 0,
                    // password 12 and card 55, with BioVersion 9 and BioId 1.
                    if (StrValue.Contains("DATA UPDATE USERINFO") && !StrValue.Contains("TZ="))
                    {
                        StrValue = StrValue.Replace("DATA UPDATE USERINFO ", "");
                        string Pri = "";
                        string Passwd = "";
                        string Card = "";
                        string[] SplitPri = StrValue.Split('\t');
                        if (StrValue.Contains("Pri="))
                        {
                            // Pri and Passwd are read by position, so they must be the third and
                            // fourth fields.
                            Pri = SplitPri[2].Replace("Pri=", "");
                        }
                        if (StrValue.Contains("Passwd="))
                        {
                            Passwd = SplitPri[3].Replace("Passwd=", "");
                        }
                        if (StrValue.Contains("Card="))
                        {
                            Card = SplitPri[SplitPri.Length - 1].Replace("Card=", "");
                        }


                        // The bio row is replaced only for this device; rows for the same code on
                        // other devices stay.
                        strUpdate = "Delete from EmployeesBio where EmployeeCodeInDevice='" + SplitPri[0].Replace("PIN=", "") + "' and DeviceId=" + DeviceId;
                        this.eTime_ExecuteNonQuery(strUpdate);
                        strUpdate = "insert into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) values('" + SplitPri[0].Replace("PIN=", "") + "','" + SplitPri[1].Replace("Name=", "") + "','" + Pri + "','9','1','  ','" + Passwd + "','" + Card + "'," + DeviceId + ")";
                        this.eTime_ExecuteNonQuery(strUpdate);
                    }
                    else if (StrValue.Contains("DATA UPDATE FINGERTMP"))
                    {
                        // Fingerprint commands carry PIN=, FID= and TMP= in that order. The
                        // existing template for that code and FID is replaced whatever device it
                        // came from.
                        StrValue = StrValue.Replace("DATA UPDATE FINGERTMP ", "");
                        string[] SplitPri = StrValue.Split('\t');
                        strUpdate = "Delete from UsersFP where EmployeeCodeInDevice='" + SplitPri[0].Replace("PIN=", "")
                                             + "' and FID=" + SplitPri[1].Replace("FID=", "");
                        this.eTime_ExecuteNonQuery(strUpdate);
                        strUpdate = "insert into UsersFP(EmployeeCodeInDevice,BioVersion,FID,FingerPrint) values('" + SplitPri[0].Replace("PIN=", "") + "','9','" + SplitPri[1].Replace("FID=", "") + "','" + SplitPri[2].Replace("TMP=","") + "')";
                        this.eTime_ExecuteNonQuery(strUpdate);
                    }
                    else if (StrValue.Contains("Data DELETE USERINFO"))
                    {
                        // Matched case-sensitively against the exact text Data DELETE USERINFO.
                        // What remains after removing PIN= is the code, whose bio row for this
                        // device and all of whose fingerprints are deleted.
                        StrValue = StrValue.Replace("Data DELETE USERINFO ", "");
                        string strPin = StrValue.Replace("PIN=", "");
                        strUpdate = "Delete from EmployeesBio where EmployeeCodeInDevice='" + strPin + "' and DeviceId=" + DeviceId;
                        this.eTime_ExecuteNonQuery(strUpdate);

                        strUpdate = "Delete from UsersFP where EmployeeCodeInDevice='" + strPin + "'";
                        this.eTime_ExecuteNonQuery(strUpdate);
                    }
                }
            }


            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Updates the status only, with no mirroring into bio or fingerprint tables.
        /// </summary>
        public void UpdateDeviceCommandStatusOnly(string DeviceCommandId, string Status, string SerialNumber, string ReturnValue)
        {
            string strUpdate = "Update DeviceCommands  set Status='" + Status + "', ExecutionDate='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',ReturnValue='" + ReturnValue + "' where DeviceCommandId=" + DeviceCommandId;
            this.eTime_ExecuteNonQuery(strUpdate);
        }

        /// <summary>
        /// Returns up to 200 pending commands for the serial, one per line as
        /// C:&lt;id&gt;:&lt;command&gt;; id 12 with command INFO gives C:12:INFO followed by \n. No
        /// ORDER BY is given, so the database decides which 200 are returned, and an empty string
        /// means nothing is pending.
        /// </summary>
        public string GetDeviceCommand(string SerialNumber)
        {
            StringBuilder sb = new StringBuilder();
            string strQry1 = "";

                   // Oracle limits the rows with ROWNUM; every other database type uses TOP.
                   if (eTimeMate.DatabaseGlobal.DatabaseType == "Oracle"){
                       strQry1 = "select  DeviceCommandId,DeviceCommand from DeviceCommands where SerialNumber = '" + SerialNumber + "' and Status = 'Pending' and  ROWNUM <= 200 ";
                }
                     
                      else{
                strQry1 = "select top 200 DeviceCommandId,DeviceCommand from DeviceCommands where SerialNumber = '" + SerialNumber + "' and Status = 'Pending' ";
                     }

            DataTable objDataTable = new DataTable();
            eTime_FillDataTable(strQry1, "", objDataTable);

            foreach (DataRow objDataRow in objDataTable.Rows)
            {
                // Commands are joined with \n only, and the status stays Pending until
                // UpdateDeviceCommandStatus is called for the id.
                sb.Append("C:" + objDataRow["DeviceCommandId"] + ":" + objDataRow["DeviceCommand"] + "\n");

            }

            return sb.ToString();
        }
        #endregion
    }
}
