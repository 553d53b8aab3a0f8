/*
 * Reads and writes employee records in an OLE DB database through helpers inherited from
 * DatabaseGlobal: eTime_ExecuteReader, eTime_ExecuteNonQuery, eTime_ExecuteScalar,
 * eTime_FillDataTable, and the generateInsertCommand and generateUpdateCommand builders. Saving
 * through AddorEditEmployee and importing through ImportEmployee both write the Employees row and
 * an EmployeesAudit copy, queue a user-upload command for devices, and seed or rebuild leave data
 * through AddEmployeeLeaveSummary or UpdateEmployeeLeaveSummary. Many methods receive a Hashtable
 * whose keys are used as column names, and they add or remove keys such as EmployeeId and
 * LastUpdatedOn between statements so one table can drive several commands. The other methods
 * handle lookups, CSV exports, the status, designation and location master lists, and ID lists
 * returned as comma-terminated strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using eTimeMate;
using System.Collections;
using ralroNor.ClassObj;
using System.Data;
using System.Linq;
using System.Web;

namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Inherits its query helpers and shared static state from DatabaseGlobal, including
    /// IsWebApplication, strLogedInUserCompanyIds and view names such as vw_Employees. It declares
    /// no fields of its own, so each method opens its own readers, and several methods create other
    /// manager classes such as SettingsManagement, DataGridManagement and
    /// EmployeeLeaveEntryManagement on each call.
    /// </summary>
    public class EmployeeManagement : DatabaseGlobal
    {
        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal; for example
        /// O'Neil becomes O''Neil. A null argument is returned as null, and because C# string
        /// concatenation treats null as empty, it ends up in the SQL as ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// Validates the field Hashtable, then branches on EmployeeId: a value above zero edits the
        /// existing row, and anything else adds a new one. The return value is either the
        /// validation message from validateEmployee or a fixed success sentence, so callers must
        /// compare the text to learn the outcome. Keys must match Employees columns because the
        /// table goes straight into generateUpdateCommand and generateInsertCommand. The caller's
        /// Hashtable is changed in place while this runs.
        /// </summary>
        public string AddorEditEmployee(Hashtable objHashtable,string FilterExpression,string PreviousEmployeeCodeInDevice)
        {
            string errString;
            string sqlCommand = "";
            //PreviousEmployeeCodeInDevice only used while editing
            errString = validateEmployee(objHashtable);
            if (errString == "")
            {
                if (Convert.ToInt32(objHashtable["EmployeeId"])>0) //Save mode is Edit
                {
                    // Attendance entries for this employee are handed to AttendanceLogManagement
                    // before any Employees column changes, using the id still held in the
                    // Hashtable.
                    AttendanceLogManagement objAttendanceLogManagement1 = new AttendanceLogManagement();
                    objAttendanceLogManagement1.UpdateAttendanceEntryForMasterChangesByEmployeeId(objHashtable["EmployeeId"].ToString());
                    // These hold the stored values from before the update, formatted as yyyy-MM-dd
                    // text. They are compared later with the incoming values to decide whether
                    // leave data must be rebuilt. If no row is found they stay empty.
                    string OldDOJ = "", DOC = "", CategoryId = "";
                    string OldLeaveDate = "";
                    StringBuilder sbEmployeeDetails = new StringBuilder();
                    string strEmpId = objHashtable["EmployeeId"].ToString();
                    // Reads the current row before the update so the old dates and category can be
                    // captured. When no row exists, the history insert is skipped, but the update,
                    // the audit insert and the bio rename still run.
                    sqlCommand = "Select * from Employees where EmployeeId=" + strEmpId;
                    OleDbDataReader dr = eTime_ExecuteReader(sqlCommand);
                    if (dr.Read())
                    {
                        // The history text is built from the incoming values, one "Name -value"
                        // line each. The Old* variables read in between come from the stored row,
                        // so the two sources are interleaved in this block.
                        sbEmployeeDetails.AppendLine("EmployeeName -" + objHashtable["EmployeeName"].ToString());
                        sbEmployeeDetails.AppendLine("EmployeeCode -" + objHashtable["EmployeeCode"].ToString());
                        sbEmployeeDetails.AppendLine("DepartmentId -" + objHashtable["DepartmentId"].ToString());
                        sbEmployeeDetails.AppendLine("Designation -" + objHashtable["Designation"].ToString());
                        sbEmployeeDetails.AppendLine("CategoryId -" + objHashtable["CategoryId"].ToString());
                        sbEmployeeDetails.AppendLine("DOJ -" + Convert.ToDateTime(objHashtable["DOJ"]).ToString("dd-MMM-yyyy"));
                        // The stored dates are turned into yyyy-MM-dd text because the checks
                        // below compare them with objHashtable[...].ToString(). A change is
                        // therefore detected by comparing text, not by comparing dates.
                        OldDOJ = Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd");
                        // A NULL LeaveCreditFromDate is read as the fixed year-3000 date, the same
                        // value SetEmployeeLeaveDay and GetEmployeeDetails use when the column is
                        // NULL.
                        OldLeaveDate = dr["LeaveCreditFromDate"] != DBNull.Value ? Convert.ToDateTime(dr["LeaveCreditFromDate"]).ToString("yyyy-MM-dd") : "3000-01-01";
                        CategoryId = dr["CategoryId"].ToString();
                        sbEmployeeDetails.AppendLine("DOR -" + Convert.ToDateTime(objHashtable["DOR"]).ToString("dd-MMM-yyyy"));
                        sbEmployeeDetails.AppendLine("DOC -" + Convert.ToDateTime(objHashtable["DOC"]).ToString("dd-MMM-yyyy"));
                        DOC = Convert.ToDateTime(dr["DOC"]).ToString("yyyy-MM-dd");
                        sbEmployeeDetails.AppendLine("EmployementType -" + objHashtable["EmployementType"].ToString());
                        sbEmployeeDetails.AppendLine("Status -" + objHashtable["Status"].ToString());
                        sbEmployeeDetails.AppendLine("Grade -" + objHashtable["Grade"].ToString());
                        sbEmployeeDetails.AppendLine("Team -" + objHashtable["Team"].ToString());
                        // Writes a snapshot of the new values to EmployeeHistory, with the current
                        // timestamp wrapped in the # date delimiters used by Jet/Access SQL.
                        // SqlText doubles any quotes inside the multi-line text so it stays inside
                        // the quoted literal.
                        sqlCommand = "Insert into EmployeeHistory(EmployeeId,EmployeeDetails,UpdatedOn) values(" + dr["EmployeeId"].ToString() + ",'" + SqlText(sbEmployeeDetails.ToString()) + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#)";
                        eTime_ExecuteNonQuery(sqlCommand);
                    }
                    // The reader is closed only after the history insert, because that insert
                    // still reads dr["EmployeeId"].
                    dr.Close();
                    // EmployeeId is taken out so generateUpdateCommand does not write it as a
                    // column. The row to update is chosen by FilterExpression, which the caller
                    // supplies.
                    objHashtable.Remove("EmployeeId");
                    sqlCommand = generateUpdateCommand("Employees", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(sqlCommand);
                    // LastUpdatedOn and EmployeeId are added only for the audit insert, which
                    // gives EmployeesAudit a copy of the saved fields plus the id and a timestamp.
                    // Both are removed again afterwards. Hashtable.Add throws ArgumentException on
                    // an existing key, so the incoming table must not already hold LastUpdatedOn.
                    objHashtable.Add("LastUpdatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));                    
                    objHashtable.Add("EmployeeId",strEmpId);
                    sqlCommand = generateInsertCommand("EmployeesAudit", objHashtable);
                    eTime_ExecuteNonQuery(sqlCommand);
                    objHashtable.Remove("LastUpdatedOn");
                    objHashtable.Remove("EmployeeId");

                    // Moves EmployeesBio rows from the old device code to the new one so biometric
                    // rows follow the employee. When the code has not changed, the statement
                    // rewrites those rows with the same value.
                    sqlCommand = "Update EmployeesBio set EmployeeCodeInDevice='" + SqlText(objHashtable["EmployeeCodeInDevice"].ToString()) + "' where EmployeeCodeInDevice='"+ SqlText(PreviousEmployeeCodeInDevice) + "'";
                    eTime_ExecuteNonQuery(sqlCommand);

                    
                    // At most one leave rebuild runs per save, chosen in this priority:
                    // leave-credit date, then joining date, then confirmation date, then category.
                    // For example, if both DOJ and DOC changed, only the DOJ branch runs, and only
                    // leave types allotted from JoiningDate are rebuilt. Each branch passes the
                    // ChangedItem name that UpdateEmployeeLeaveSummary uses to filter leave types.
                    if (OldLeaveDate != objHashtable["LeaveCreditFromDate"].ToString())
                    {
                        this.UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), strEmpId.ToString(), objHashtable["Gender"].ToString(), OldDOJ, Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]), Convert.ToDateTime(objHashtable["LeaveCreditFromDate"]), "LeaveDate");
                    }
                    else if (OldDOJ != objHashtable["DOJ"].ToString())
                    {
                        this.UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), strEmpId.ToString(), objHashtable["Gender"].ToString(), OldDOJ, Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]), Convert.ToDateTime(objHashtable["LeaveCreditFromDate"]), "DOJ");
                    }
                    else if (DOC != objHashtable["DOC"].ToString())
                    {
                        this.UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), strEmpId.ToString(), objHashtable["Gender"].ToString(), DOC, Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]), Convert.ToDateTime(objHashtable["LeaveCreditFromDate"]), "DOC");
                    }
                    else if (CategoryId != objHashtable["CategoryId"].ToString())
                    {
                        // "Category" matches none of the ChangedItem skip checks in
                        // UpdateEmployeeLeaveSummary. As a result, every active leave type for the
                        // employee's gender is cleared and rebuilt for the current year.
                        this.UpdateEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), strEmpId.ToString(), objHashtable["Gender"].ToString(), DOC, Convert.ToDateTime(objHashtable["DOJ"]), Convert.ToDateTime(objHashtable["DOC"]), Convert.ToDateTime(objHashtable["LeaveCreditFromDate"]), "Category");
                    }
                    return "Employee Updated Successfully.";
                }
                else  //Save mode is Add
                {
                    // In add mode, EmployeeId (zero or less) is dropped so the new row gets its id
                    // from the database. The id is then read back by EmployeeCode just below.
                    objHashtable.Remove("EmployeeId");
                    sqlCommand = generateInsertCommand("Employees", objHashtable);
                    eTime_ExecuteNonQuery(sqlCommand);
                    // The new id is found by EmployeeCode, which validateEmployee has just checked
                    // for uniqueness among RecordStatus=1 rows. This query does not filter on
                    // RecordStatus, but DeleteEmployee prefixes deleted codes with Del_, so those
                    // rows keep different codes.
                    sqlCommand = "Select EmployeeId,Gender,DOJ,DOC from Employees where EmployeeCode='" + SqlText(objHashtable["EmployeeCode"].ToString()) + "'";
                    OleDbDataReader dr = eTime_ExecuteReader(sqlCommand);
                    dr.Read();
                    // Device upload and leave seeding run only after the row exists, because both
                    // read it back. AddEmployeeInDevice loads the employee by id, and
                    // AddEmployeeLeaveSummary receives the stored Gender, DOJ and DOC.
                    AddEmployeeInDevice(Convert.ToInt32(dr["EmployeeId"]));
                    // The joining and confirmation dates passed here are the stored column values
                    // as strings. The leave-credit date comes from the incoming Hashtable instead.
                    this.AddEmployeeLeaveSummary(objHashtable["CategoryId"].ToString(), dr["EmployeeId"].ToString(), dr["Gender"].ToString(), dr["DOJ"].ToString(), dr["DOC"].ToString(), objHashtable["LeaveCreditFromDate"].ToString());

                    // Audit copy of the new employee, built the same way as in the edit branch.
                    // Here only LastUpdatedOn is removed afterwards, so the caller's Hashtable
                    // still holds the new EmployeeId on return.
                    objHashtable.Add("LastUpdatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    objHashtable.Add("EmployeeId", dr["EmployeeId"].ToString());
                    sqlCommand = generateInsertCommand("EmployeesAudit", objHashtable);
                    eTime_ExecuteNonQuery(sqlCommand);
                    objHashtable.Remove("LastUpdatedOn");
                    dr.Close();
                    dr.Dispose();
                    return "Employee Added Successfully.";
                }
            }
            else
            {
                return errString;
            }
        }
        /// <summary>
        /// When automatic code generation is switched on, splits every active EmployeeCode into its
        /// text and number parts using CommonFunction.BreakStringIntoStringandNumber, and stores
        /// them in StringCode and NumericCode. GenerateNewCode takes Max(NumericCode), so these
        /// columns must be filled for new codes to continue after the existing ones.
        /// </summary>
        public void SegregateEmployeeCode()
        {
            SettingsManagement objSettingsManagement = new SettingsManagement();
            MasterDetail objMasterSetting = objSettingsManagement.GetMasterSettingsDetails();
            if (objMasterSetting.IsAutoGenerateEmpCode == true)
            {
                // Only active rows (RecordStatus=1) are split. Soft-deleted rows keep whatever
                // StringCode and NumericCode they had.
                string sqlCommand = "Select EmployeeId,EmployeeCode from Employees where RecordStatus=1";
                DataGridManagement objDGManager = new DataGridManagement();
                DataTable dt = new DataTable();
                objDGManager.getDataGridRecordsWithSQL(sqlCommand, ref dt);
                foreach (DataRow dr in dt.Rows)
                {
                    // Each row is handled inside its own try block, so a row whose split or update
                    // throws is skipped and the loop moves on to the next employee.
                    try
                    {
                        string empCode = dr["EmployeeCode"].ToString();
                        string strEmpId = dr["EmployeeId"].ToString();
                        string strCode = "", numCode = "";
                        CommonFunction.BreakStringIntoStringandNumber(empCode, ref strCode, ref numCode);
                        string StrSQL = "Update Employees set  StringCode='" + strCode + "',NumericCode='" + numCode + "' where EmployeeId=" + strEmpId;
                        eTime_ExecuteNonQuery(StrSQL);
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
        }
        /// <summary>
        /// For working employees whose DOR is on or before the start of 1901, sets DOR to the fixed
        /// year-3000 date. Other statuses and later dates are left as they are.
        /// </summary>
        public void UpdateEmployeeDOR()
        {
            string sqlCommand = "Update Employees set DOR='3000-01-01' where status='working' and DOR<=#1901-01-01#";//Jan 1901
            eTime_ExecuteNonQuery(sqlCommand);
        }
        /// <summary>
        /// Fills LeaveCreditFromDate for active, working employees who have none. It does nothing
        /// unless LeaveTypeManagement reports at least one leave type allotted from the leave day.
        /// The new date takes the joining year and month, with the day from the LeaveCreditDay
        /// master setting. For example, a DOJ in March with LeaveCreditDay 10 gives the tenth of
        /// March of that year. Rows that fail to convert are skipped by the empty catch.
        /// </summary>
        public void SetEmployeeLeaveDay()
        {
            bool result = false;
            LeaveTypeManagement objLeaveTypeManagement = new LeaveTypeManagement();
            result = objLeaveTypeManagement.IsAnyLeaveAllotFromLeaveDay();
            if (!result)
            {
                return;
            }
            SettingsManagement objSettingsManagement = new SettingsManagement();
            MasterDetail objMasterSetting = objSettingsManagement.GetMasterSettingsDetails();
            string sqlCommand = "Select EmployeeId,LeaveCreditFromDate,DOJ from Employees where RecordStatus=1 and Status='Working'";
            DataGridManagement objDGManager = new DataGridManagement();
            DataTable dt = new DataTable();
            objDGManager.getDataGridRecordsWithSQL(sqlCommand, ref dt);
            foreach (DataRow dr in dt.Rows)
            {
                try
                {
                    // NULL dates become the fixed year-3000 date, so the Contains checks below can
                    // test the year as plain text.
                    string leaveCreditDate = dr["LeaveCreditFromDate"] != DBNull.Value ? Convert.ToDateTime(dr["LeaveCreditFromDate"]).ToString("yyyy-MM-dd") : "3000-01-01";
                    string DOJ = dr["DOJ"] != DBNull.Value ? Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd") : "3000-01-01";
                    string strEmpId = dr["EmployeeId"].ToString();
                    // A joining date in 1900 is treated as unset and replaced with the year-3000
                    // date. A credit date built from it then lands in year 3000 as well.
                    if (DOJ.Contains("1900"))
                    {
                        DOJ = "3000-01-01";
                    }
                    // Only rows without a credit date are written, so running this repeatedly
                    // leaves dates that are already set unchanged.
                    if (leaveCreditDate.Contains("3000"))
                    {
                        string strLeaveCreditFromDate = "";
                        strLeaveCreditFromDate = Convert.ToDateTime(DOJ).ToString("yyyy-MM") + "-" + objMasterSetting.LeaveCreditDay;
                        string StrSQL = "Update Employees set  LeaveCreditFromDate='" + strLeaveCreditFromDate + "' where EmployeeId=" + strEmpId;
                        eTime_ExecuteNonQuery(StrSQL);
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }
        /// <summary>
        /// Proposes the next employee code. The MasterSettings row is checked first: if it enables
        /// IsAutoGenerateEmpCode, the code is EmpCodePrefix followed by Max(NumericCode)+1 over all
        /// active employees. Otherwise the same settings are read from the Companies row for
        /// CompanyId, and the maximum is taken within that company only. If neither enables
        /// generation, the result is an empty string. Example: EmpCodePrefix "E", Prefix "0",
        /// Length 4 and a maximum of 41 give "E" + "0042" = "E0042".
        /// </summary>
        public string GenerateNewCode(int CompanyId = 0)
        {
            string sqlCommand = "Select * from MasterSettings";
            OleDbDataReader dr = eTime_ExecuteReader(sqlCommand);
            dr.Read();
            bool IsAutoGenerateEmpCode = false;
            if (dr["IsAutoGenerateEmpCode"] != DBNull.Value)
                IsAutoGenerateEmpCode = Convert.ToBoolean(dr["IsAutoGenerateEmpCode"]);
            string strCode = "";
            string EmpCodePrefix = dr["EmpCodePrefix"] == DBNull.Value ? "" : Convert.ToString(dr["EmpCodePrefix"]);
            string Prefix = dr["Prefix"] == DBNull.Value ? "" : Convert.ToString(dr["Prefix"]);
            string Length = dr["EmpCodePrefix"] == DBNull.Value ? "0" : Convert.ToString(dr["Length"]);
            // The settings reader is closed before the scalar query for the maximum runs.
            dr.Close();
            if (IsAutoGenerateEmpCode)
            {
                sqlCommand = "Select Max(NumericCode) From Employees where RecordStatus=1";
                object code = eTime_ExecuteScalar(sqlCommand);
                if (code == null || code == DBNull.Value) { return (EmpCodePrefix + "1").PadLeft(Convert.ToInt16(Length), Convert.ToChar(Prefix)); }
                // Prefix is the padding character, and Convert.ToChar accepts it only as a
                // one-character string. PadLeft never truncates, so a number longer than Length is
                // returned in full; for example, 12345 with Length 4 stays "12345".
                if (!string.IsNullOrEmpty(Prefix))
                {
                    return EmpCodePrefix + ((Convert.ToInt64(code) + 1).ToString()).PadLeft(Convert.ToInt16(Length), Convert.ToChar(Prefix));
                }
                else
                {
                    return EmpCodePrefix + ((Convert.ToInt64(code) + 1).ToString());
                }
            }
            else
            {
                // Company-level settings replace the global ones here. CompanyId defaults to 0
                // when the caller omits it.
                sqlCommand = "Select * from Companies where CompanyId=" + CompanyId;
                dr = eTime_ExecuteReader(sqlCommand);
                dr.Read();
                IsAutoGenerateEmpCode = false;
                if (dr["IsAutoGenerateEmpCode"] != DBNull.Value)
                    IsAutoGenerateEmpCode = Convert.ToBoolean(dr["IsAutoGenerateEmpCode"]);
                strCode = "";
                EmpCodePrefix = dr["EmpCodePrefix"] == DBNull.Value ? "" : Convert.ToString(dr["EmpCodePrefix"]);
                Prefix = dr["Prefix"] == DBNull.Value ? "" : Convert.ToString(dr["Prefix"]);
                Length = dr["EmpCodePrefix"] == DBNull.Value ? "0" : Convert.ToString(dr["Length"]);
                dr.Close();
                if (IsAutoGenerateEmpCode)
                {
                    // The maximum is taken only within this company, so each company numbers its
                    // codes independently of the others.
                    sqlCommand = "Select Max(NumericCode) From Employees where RecordStatus=1 and CompanyId=" + CompanyId;
                    object code = eTime_ExecuteScalar(sqlCommand);
                    if (code == null || code == DBNull.Value) { return (EmpCodePrefix + "1").PadLeft(Convert.ToInt16(Length), Convert.ToChar(Prefix)); }
                    if (!string.IsNullOrEmpty(Prefix))
                    {
                        return EmpCodePrefix + ((Convert.ToInt64(code) + 1).ToString()).PadLeft(Convert.ToInt16(Length), Convert.ToChar(Prefix));
                    }
                    else
                    {
                        return EmpCodePrefix + ((Convert.ToInt64(code) + 1).ToString());
                    }
                }
                // strCode has not been assigned since it was reset, so callers get "" when
                // generation is off at both the global and the company level.
                return strCode;
            }
        }
        /// <summary>
        /// When the IsAddUserInDevice master setting is on, queues a "DATA UPDATE USERINFO" command
        /// for each device of the employee's company and for each device with CompanyId 0, through
        /// DeviceManagement.AddDeviceCommand. The setting text goes through Convert.ToInt16 before
        /// the bool conversion, so it must be numeric: "1" turns the feature on and "0" turns it
        /// off.
        /// </summary>
        public void AddEmployeeInDevice(int EmployeeId)
        {           
            SettingsManagement objSettings = new SettingsManagement();
            string sqlSetting = objSettings.GetSettingsScaler("MasterSettings", "IsAddUserInDevice");
            bool addEmployeeInDevice = Convert.ToBoolean(Convert.ToInt16(sqlSetting));
            if (addEmployeeInDevice)
            {
                string sqlCommand = "Select CompanyId from Employees where EmployeeId=" + EmployeeId;
                Employee objEmployee = this.GetEmployeeDetails(EmployeeId);
                // Bio details are looked up by the employee's device code, whatever the method
                // name says. They supply the card number used in the command.
                EmployeeBioDetails objEmployeeBioDetails = this.GetEmployeeBioDetailsByEmployeeId(objEmployee.EmployeeCodeInDevice);

                object objCompanyId = eTime_ExecuteScalar(sqlCommand);
                // A missing, NULL or zero CompanyId is treated as company 1, so an employee
                // without a company still reaches company 1's devices.
                int compId = 1;
                if (objCompanyId == null) { compId = 1; }
                else if (objCompanyId == DBNull.Value) { compId = 1; }
                else if (Convert.ToInt16(objCompanyId) == 0) { compId = 1; }
                else compId = Convert.ToInt16(objCompanyId);
                DataGridManagement objDGManagerdevice = new DataGridManagement();
                DataTable dtdevice = new DataTable();
                // Devices with CompanyId 0 are selected for every company, in addition to the
                // company's own devices.
                sqlCommand = "Select * from Devices where CompanyId=" + compId + " or CompanyId=0";

                objDGManagerdevice.getDataGridRecordsWithSQL(sqlCommand, ref dtdevice);
                foreach (DataRow drDevice in dtdevice.Rows)
                {
                    string strDeviceSerialNumber = drDevice["SerialNumber"].ToString();
                    int deviceId = Convert.ToInt16(drDevice["DeviceId"].ToString());
                    // Only devices whose DeviceId is greater than 5 receive the command. All other
                    // rows are passed over without any action.
                    if (deviceId > 5)
                    {
                        string deviceTitle = "Upload User " + objEmployee.EmployeeName;
                        string deviceCommand = "";
                        // The Card field is added only when the bio card number is non-blank and
                        // not "0". Fields are separated by tab characters. For example, PIN 101,
                        // name A and card 555 give "DATA UPDATE USERINFO
                        // PIN=101<tab>Name=A<tab>Card=555".
                        if (!string.IsNullOrWhiteSpace(objEmployeeBioDetails.CardNumber) && objEmployeeBioDetails.CardNumber.Trim() != "0")
                        {
                            deviceCommand = "DATA UPDATE USERINFO PIN=" + objEmployee.EmployeeCodeInDevice + "\tName=" + objEmployee.EmployeeName + "\tCard=" + objEmployeeBioDetails.CardNumber;
                        }
                        else
                        {
                            deviceCommand = "DATA UPDATE USERINFO PIN=" + objEmployee.EmployeeCodeInDevice + "\tName=" + objEmployee.EmployeeName;
                        }
                        // Each queued row starts with Status Pending, the current time as
                        // CreationDate and a fixed early ExecutionDate. It is stored through
                        // AddDeviceCommand, with an empty string as the second argument.
                        Hashtable objHashtable2 = new Hashtable();
                        objHashtable2.Add("Title", deviceTitle);
                        objHashtable2.Add("DeviceCommand", deviceCommand);
                        objHashtable2.Add("SerialNumber", strDeviceSerialNumber);
                        objHashtable2.Add("Status", "Pending");
                        objHashtable2.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        objHashtable2.Add("ExecutionDate", "1900-01-01");
                        DeviceManagement objDeviceManagement2 = new DeviceManagement();
                        objDeviceManagement2.AddDeviceCommand(objHashtable2, "");
                    }
                }
            }
        }
        /// <summary>
        /// Renames a device code in both EmployeesBio and UsersFP so rows in both tables follow the
        /// new code. The Employees row itself is not changed here.
        /// </summary>
        public void UpdateEmployeeDeviceCode(string OldDeviceCode, string NewDeviceCode)
        {
            string sqlCommand = "Update EmployeesBio set EmployeeCodeInDevice='" + NewDeviceCode + "' where EmployeeCodeInDevice='" + OldDeviceCode + "'";
            eTime_ExecuteNonQuery(sqlCommand);

            sqlCommand = "Update UsersFP set EmployeeCodeInDevice='" + NewDeviceCode + "' where EmployeeCodeInDevice='" + OldDeviceCode + "'";
            eTime_ExecuteNonQuery(sqlCommand);
        }
        /// <summary>
        /// Serves for both adding and renaming a status. The old name is deleted from
        /// EmploymentStatus, employees holding it are moved to the new name, and then the new name
        /// is inserted. For a plain add, OldStatus matches no rows, so only the insert has an
        /// effect. Passing the same value for both arguments leaves exactly one row.
        /// </summary>
        public void AddEmploymentStatus(string Status, string OldStatus)
        {
            string sqlCommand = "Delete from EmploymentStatus where Status='" + SqlText(OldStatus) + "'";
            eTime_ExecuteNonQuery(sqlCommand);
            sqlCommand = "Update Employees set Status='" + SqlText(Status) + "' where Status='" + SqlText(OldStatus) + "'";
            eTime_ExecuteNonQuery(sqlCommand);

            sqlCommand = "Insert into EmploymentStatus(Status)values('" + SqlText(Status) + "')";
            eTime_ExecuteNonQuery(sqlCommand);
        }
        /// <summary>
        /// Refuses while any employee still has the status. The count does not filter on
        /// RecordStatus, so soft-deleted employees also block the deletion. Otherwise the status
        /// row is removed and a success sentence is returned.
        /// </summary>
        public string DeleteEmploymentStatus(string Status)
        {
            string sqlCommand = "Select Count(*) from Employees where Status='" + SqlText(Status) + "'";
            long count = Convert.ToInt64(eTime_ExecuteScalar(sqlCommand));
            if (count > 0)
            {
                return "Employee is already exists with that status, you cannot delete it.";
            }
            else
            {
                sqlCommand = "Delete from EmploymentStatus where Status='" + SqlText(Status) + "'";
                eTime_ExecuteNonQuery(sqlCommand);
                return "EmploymentStatus Deleted Successfully.";
            }
        }
        /// <summary>
        /// Called by ImportEmployee to make sure the imported Location and Designation exist in
        /// their master tables. Each is inserted, with its name also used as its code, when no row
        /// has that name. New designations get zero notice periods. A null scalar result counts as
        /// zero.
        /// </summary>
        private void AddLocationDesignation(string Location, string Designation)
        {
            int count = 0;
            int count1 = 0;

            string sqlCommand = "select count(*) from Locations where LocationName='" + Location + "'";
            object objcount = eTime_ExecuteScalar(sqlCommand);
            if (objcount != null)
            {
                count = Convert.ToInt16(objcount);
            }
            if (count == 0)
            {
                sqlCommand = "insert into Locations(LOCATIONNAME,LOCATIONCODE) values('" + Location + "','" + Location + "')";
                eTime_ExecuteNonQuery(sqlCommand);
            }
            sqlCommand = "select count(*) from Designations where DesignationsName='" + Designation + "'";
            object objcount1 = eTime_ExecuteScalar(sqlCommand);
            if (objcount1 != null)
            {
                count1 = Convert.ToInt16(objcount1);
            }
            if (count1 == 0)
            {
                sqlCommand = "insert into Designations(DESIGNATIONSNAME,DESIGNATIONCODE,NORMALNOTICEPERIODREQUIRED,PROBATIONNOTICEPERIODREQUIRED) values('" + Designation + "','" + Designation + "',0,0)";
                eTime_ExecuteNonQuery(sqlCommand);
            }
        }
        /// <summary>
        /// Counts employees whose Status is "working". RecordStatus is not filtered, so
        /// soft-deleted rows with that status are counted too.
        /// </summary>
        public int GetActiveEmployeeCount()
        {
            string sqlCommand = "select count(*) from employees where Status='working'";
            return Convert.ToInt32(eTime_ExecuteScalar(sqlCommand));
        }
        /// <summary>
        /// Seeds leave allotment for a new employee, and returns at once if any
        /// EmployeesLeavesBalance row already exists for the id. For each active leave type
        /// matching the gender, it picks a base date according to AllotFrom (credit date, DOJ or
        /// DOC) and moves it back one allotment period. That earlier date is recorded in
        /// EmpAutoLeaveAllotHistory. Yearly types allotted from the joining date are instead
        /// credited immediately when due. Finally the balance is recalculated by
        /// EmployeeLeaveEntryManagement.
        /// </summary>
        private void AddEmployeeLeaveSummary(string CategoryId,string EmployeeId, string Gender, string DOJ, string DOC, string LeaveDate)
        {
            string sqlCommand = "Select count(*) from EmployeesLeavesBalance where EmployeeId=" + EmployeeId;
            object val=eTime_ExecuteScalar(sqlCommand);
            if (val != null && Convert.ToDouble(val) > 0)
                return;

            DataTable dt = new DataTable();
            // The category allotments are loaded once into a DataTable and filtered per leave type
            // with DataTable.Select, which avoids one query per type.
            eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dt);

            sqlCommand = "Select * from LeaveTypes where (Gender='All' or Gender='" + Gender + "') and RecordStatus=1";
            using (OleDbDataReader dr = eTime_ExecuteReader(sqlCommand))
            {
                while (dr.Read())
                {
                    // If AllotFrom matches none of the three names, dateObj stays
                    // DateTime.MinValue.
                    DateTime dateObj = DateTime.MinValue;
                    if (dr["AllotFrom"].ToString() == "LeaveDate")
                    {
                        dateObj = Convert.ToDateTime(LeaveDate);
                    }
                    else if (dr["AllotFrom"].ToString() == "JoiningDate")
                    {
                        dateObj = Convert.ToDateTime(DOJ);
                    }
                    else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        dateObj = Convert.ToDateTime(DOC);
                    }
                    // For joining-based and confirmation-based types, a base date before 1 January
                    // of this year is moved to January of this year, keeping the day of the month.
                    // For example, a DOJ on the 15th of an earlier year becomes 15 January, and a
                    // Monthly type then records 15 December of the previous year. Dates based on
                    // the leave-credit date are not moved.
                    if (Convert.ToDateTime(dateObj) < Convert.ToDateTime(DateTime.Now.Year + "-01-01"))
                    {
                        if (dr["AllotFrom"].ToString() == "JoiningDate")
                        {
                            dateObj = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(DOJ).ToString("dd"));
                        }
                        else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                        {
                            dateObj = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(DOC).ToString("dd"));
                        }
                    }
                    // The base date is moved back one allotment period: 1, 3, 6 or 12 months.
                    // AddMonths clamps to the end of the month, so 31 March minus one month gives
                    // the last day of February.
                    if (dr["AllotmentType"].ToString() == "Monthly")
                    {
                        dateObj = dateObj.AddMonths(-1);
                    }
                    else if (dr["AllotmentType"].ToString() == "Quarterly")
                    {
                        dateObj = dateObj.AddMonths(-3);
                    }
                    else if (dr["AllotmentType"].ToString() == "Half Yearly")
                    {
                        dateObj = dateObj.AddMonths(-6);
                    }
                    else if (dr["AllotmentType"].ToString() == "Yearly")
                    {
                        dateObj = dateObj.AddMonths(-12);
                    }
                    // drLeaveAllot is the category's override row for this leave type, or null
                    // when the category has none. It is used only for the yearly joining-date
                    // credit below. Both values are placed in the filter unquoted, so CategoryId
                    // must be numeric.
                    DataRow drLeaveAllot = dt.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString()).FirstOrDefault();
                    // Non-yearly types record the shifted base date as their last automatic
                    // allotment.
                    if (dr["AllotmentType"].ToString() != "Yearly")
                    {
                        sqlCommand = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + dateObj.ToString("yyyy-MM-dd") + "#)";
                        eTime_ExecuteNonQuery(sqlCommand);
                    }
                    else if (dr["AllotFrom"].ToString() != "JoiningDate")
                    {
                        sqlCommand = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).AddYears(-1).ToString("yyyy-MM-dd") + "#)";
                        eTime_ExecuteNonQuery(sqlCommand);
                    }
                    else
                    {
                        //If the allot is Yearly and Allot from is Joining Date
                        if (DateTime.Now.Date >= Convert.ToDateTime(DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LastLeaveCreditedOn"]).ToString("MM-dd")))
                        {
                            //Need to credit leave based on Date of joining
                            {
                                // The credit runs only once today has reached this year's month
                                // and day of the leave type's LastLeaveCreditedOn. When the
                                // category has an override row, its LeaveTypeId and YearlyLimit
                                // are used; otherwise the leave type's own YearlyLimit is
                                // credited. Both date arguments are this year's month and day of
                                // LeaveTypeEffFrom, and the year argument is the current year.
                                EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
                                if (drLeaveAllot == null)
                                {
                                    objEmployeeLeaveEntryManagement.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, dr["LeaveTypeId"].ToString(), Convert.ToDouble(dr["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                                }
                                else
                                {
                                    objEmployeeLeaveEntryManagement.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, drLeaveAllot["LeaveTypeId"].ToString(), Convert.ToDouble(drLeaveAllot["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                                }
                            }
                        }
                    }
                }
                dr.Close();
            }
            // Runs after all history rows are written, recalculating the whole balance from DOJ
            // and DOC. Both strings must parse as dates at this point.
            EmployeeLeaveEntryManagement objEmployeeLeaveEntry = new EmployeeLeaveEntryManagement();
            objEmployeeLeaveEntry.UpdateEmployeeLeaveBalanceByEmployeeId(EmployeeId, Convert.ToDateTime(DOJ), Convert.ToDateTime(DOC), Gender);
        }
        /// <summary>
        /// Rebuilds this year's leave data after an edit. ChangedItem narrows which leave types are
        /// rebuilt: "LeaveDate" keeps types allotted from LeaveDate, "DOJ" keeps JoiningDate, "DOC"
        /// keeps ConfirmationDate, and any other value keeps every type. For each type kept, it
        /// deletes existing balance and history rows, then rewrites the history the same way
        /// AddEmployeeLeaveSummary does. Finally it recalculates that single type and applies
        /// manual assignments.
        /// </summary>
        private void UpdateEmployeeLeaveSummary(string CategoryId,string EmployeeId, string Gender, string OldDOJ_DOC, DateTime NewDOJ, DateTime NewDOC, DateTime NewLeaveDate, string ChangedItem)
        {
            DataTable dt = new DataTable();
            eTime_FillDataTable(vw_LeaveAllotmentByCategory, "", dt);

            string sqlCommand = "Select * from LeaveTypes where (Gender='All' or Gender='" + Gender + "') and RecordStatus=1";
            using (OleDbDataReader dr = eTime_ExecuteReader(sqlCommand))
            {
                while (dr.Read())
                {
                    DateTime dateObj = DateTime.MinValue;
                    // The skips happen before any delete, so leave types unrelated to the changed
                    // item keep their existing balances and history.
                    if (ChangedItem == "LeaveDate" && dr["AllotFrom"].ToString() != "LeaveDate")
                    {
                        continue;
                    }
                    if (ChangedItem == "DOJ" && dr["AllotFrom"].ToString() != "JoiningDate")
                    {
                        continue;
                    }
                    if (ChangedItem == "DOC" && dr["AllotFrom"].ToString() != "ConfirmationDate")
                    {
                        continue;
                    }
                    if (dr["AllotFrom"].ToString() == "LeaveDate")
                    {
                        dateObj = NewLeaveDate;
                    }
                    else if (dr["AllotFrom"].ToString() == "JoiningDate")
                    {
                        dateObj = NewDOJ;
                    }
                    else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                    {
                        dateObj = NewDOC;
                    }
                    if (Convert.ToDateTime(dateObj) < Convert.ToDateTime(DateTime.Now.Year + "-01-01"))
                    {
                        if (dr["AllotFrom"].ToString() == "JoiningDate")
                        {
                            dateObj = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(NewDOJ).ToString("dd"));
                        }
                        else if (dr["AllotFrom"].ToString() == "ConfirmationDate")
                        {
                            dateObj = Convert.ToDateTime(DateTime.Now.Year + "-01-" + Convert.ToDateTime(NewDOC).ToString("dd"));
                        }
                    }
                    // Monthly, Quarterly and Yearly types move back 1, 3 and 12 months. Any other
                    // AllotmentType keeps the base date as it is.
                    if (dr["AllotmentType"].ToString() == "Monthly")
                    {
                        dateObj = dateObj.AddMonths(-1);
                    }
                    else if (dr["AllotmentType"].ToString() == "Quarterly")
                    {
                        dateObj = dateObj.AddMonths(-3);
                    }
                    else if (dr["AllotmentType"].ToString() == "Yearly")
                    {
                        dateObj = dateObj.AddMonths(-12);
                    }

                    // These three deletes clear the old data for this leave type: this year's
                    // balance, every auto-allot history row regardless of year, and credit history
                    // dated from 1 January of this year onwards. They must run before the history
                    // insert below, or the freshly written row would be removed with the old ones.
                    sqlCommand = "Delete from EmployeesLeavesBalance where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString() + " and LeaveYear=" + DateTime.Now.Year;
                    eTime_ExecuteNonQuery(sqlCommand);

                    sqlCommand = "Delete from   EmpAutoLeaveAllotHistory where EmployeeId=" + EmployeeId + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString();
                    eTime_ExecuteNonQuery(sqlCommand);

                    sqlCommand = "Delete from EmployeeLeaveCreditHistory where LeaveTypeId=" + dr["LeaveTypeId"].ToString() + " and CreditedDate>=#" + DateTime.Now.Year + "-01-01# and EmployeeId=" + EmployeeId;
                    eTime_ExecuteNonQuery(sqlCommand);

                    // Same category override lookup as in AddEmployeeLeaveSummary. It returns null
                    // when the category has no row for this leave type.
                    DataRow drLeaveAllot = dt.Select("CategoryId=" + CategoryId + " and LeaveTypeId=" + dr["LeaveTypeId"].ToString()).FirstOrDefault();
                    if (dr["AllotmentType"].ToString() != "Yearly")
                    {
                        sqlCommand = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + dateObj.ToString("yyyy-MM-dd") + "#)";
                        eTime_ExecuteNonQuery(sqlCommand);
                    }
                    else if (dr["AllotFrom"].ToString() != "JoiningDate")
                    {
                        sqlCommand = "Insert into   EmpAutoLeaveAllotHistory (EmployeeId,LeaveTypeId,AutoAllotedOn)values('" + EmployeeId + "','" + dr["LeaveTypeId"].ToString() + "',#" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).AddYears(-1).ToString("yyyy-MM-dd") + "#)";
                        eTime_ExecuteNonQuery(sqlCommand);
                    }
                    else
                    {
                        //If the allot is Yearly and Allot from is Joining Date
                        if (DateTime.Now.Date >= Convert.ToDateTime(DateTime.Now.Year + "-" + Convert .ToDateTime(dr["LastLeaveCreditedOn"]).ToString("MM-dd")))
                        {
                            //Need to credit leave based on Date of joining
                            {
                                // Same due-date check and source for YearlyLimit as in
                                // AddEmployeeLeaveSummary. The credit is dated to this year's
                                // month and day of LeaveTypeEffFrom.
                                EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
                                if (drLeaveAllot == null)
                                {
                                    objEmployeeLeaveEntryManagement.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, dr["LeaveTypeId"].ToString(), Convert.ToDouble(dr["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                                }
                                else
                                {
                                    objEmployeeLeaveEntryManagement.CreditEmployeeLeaveBalanceByEmployeeId(EmployeeId, drLeaveAllot["LeaveTypeId"].ToString(), Convert.ToDouble(drLeaveAllot["YearlyLimit"]), DateTime.Now.Year.ToString(), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"), DateTime.Now.Year + "-" + Convert.ToDateTime(dr["LeaveTypeEffFrom"]).ToString("MM-dd"));
                                }
                            }
                        }
                    }

                    // Each kept leave type is recalculated on its own using the new DOJ and DOC.
                    // UpdateManualEmployeeLeaveAssignment is then applied to the same type, with a
                    // new EmployeeLeaveEntryManagement created for every row.
                    EmployeeLeaveEntryManagement objEmployeeLeaveEntry = new EmployeeLeaveEntryManagement();
                    objEmployeeLeaveEntry.UpdateEmployeeLeaveBalanceByEmployeeIdLeaveTypeId(EmployeeId, NewDOJ, NewDOC, Gender, Convert.ToInt16(dr["LeaveTypeId"]));
                    objEmployeeLeaveEntry.UpdateManualEmployeeLeaveAssignment(EmployeeId, dr["LeaveTypeId"].ToString());
                }
                dr.Close();
            }
        }        
        /// <summary>
        /// Runs the full SQL statement the caller passes, unchanged.
        /// </summary>
        public void UpdateEmployeeDropDownValues(string StrSQL)
        {
            eTime_ExecuteNonQuery(StrSQL);
        }
        /// <summary>
        /// Runs a complete UPDATE statement built by the caller. ImportEmployee uses it to set
        /// ReportTo.
        /// </summary>
        public void UpdateEmployeeReportingManager(string StrSQL)
        {
            eTime_ExecuteNonQuery(StrSQL);
        }
        /// <summary>
        /// Returns ReportTo as stored. ImportEmployee writes it as a comma-wrapped id list such as
        /// ",12,15,". A NULL value comes back as "". If the scalar is null, ToString throws and the
        /// catch returns "".
        /// </summary>
        public string GetEmployeeReportingManager(string EmployeeId)
        {
            try
            {
            string strSQL = "select ReportTo from Employees where EmployeeId=" + EmployeeId;
            string strreturn = eTime_ExecuteScalar(strSQL).ToString();
            return strreturn;
            }
            catch (Exception ex)
            { return ""; }
        }
        /// <summary>
        /// Imports one spreadsheet row held in a Hashtable keyed by column name. A blank
        /// EmployeeCode makes the whole call do nothing. Group, company, department and category
        /// names are resolved to ids, with missing master rows created as needed, and the name keys
        /// are replaced by id keys. The employee is matched by device code among active rows. No
        /// match inserts a new employee with audit, device upload and leave seeding; a match
        /// updates the row. Managers and the card number are applied in both cases.
        /// </summary>
        public void ImportEmployee(Hashtable objHashtable, string FilterExpression)
        {
            if (objHashtable["EmployeeCode"].ToString().Trim() != "")
            {
                //Select holiday Group from code, if no record with that group name,
                //create new holiday group and pass it ot employee
                writlog("entrred 1");
                object intHolidayGroupId = 0;
                object intShiftGroupId = 0;
                object intDepartmentId = 1;
                object intCompanyId = 1;
                object intCategoryId = 1;
                object EmployeeId = 0;
                // DOC and DOJ are copied before the Hashtable is rewritten, because the add branch
                // needs them for the audit insert and leave seeding.
                string oldDOC = objHashtable["DOC"].ToString();
                string DOJ = objHashtable["DOJ"].ToString();
                // CardNumber is written to EmployeesBio at the end rather than to Employees.
                // Removing the key here keeps it out of the generated update command.
                string strRFID = objHashtable["CardNumber"].ToString();
                objHashtable.Remove("CardNumber");
                // A missing DOB key reads as null and gets a fixed early date, so the insert,
                // which wraps DOB in # delimiters, always has a date.
                if (objHashtable["DOB"] == null)
                {
                    objHashtable["DOB"] = "1900-01-01";
                }

                string sqlCommand;
                string strInsertCommand;
                // A missing or blank group code leaves the id at 0. Otherwise the id is looked up
                // by code. If no group has that code, one is created with the code also used as
                // its name, and the same SELECT runs again to fetch the new id.
                if (objHashtable["HolidayGroupCode"] != null && objHashtable["HolidayGroupCode"].ToString().Trim() != "")
                {
                    sqlCommand = "Select HolidayGroupId from HolidayGroups where HolidayGroupCode='" + objHashtable["HolidayGroupCode"] + "'";
                    intHolidayGroupId = eTime_ExecuteScalar(sqlCommand);
                    if (intHolidayGroupId == null)
                    {
                        intHolidayGroupId = 0;
                    }
                    if (Convert.ToInt16(intHolidayGroupId) == 0)
                    {
                        strInsertCommand = "Insert into HolidayGroups(HolidayGroupCode,Description,HolidayGroupName) Values('" + objHashtable["HolidayGroupCode"].ToString() + "','','" + objHashtable["HolidayGroupCode"].ToString() + "')";
                        eTime_ExecuteNonQuery(strInsertCommand);
                        intHolidayGroupId = Convert.ToInt16(eTime_ExecuteScalar(sqlCommand));
                    }
                }
                if (objHashtable["ShiftGroupCode"] != null && objHashtable["ShiftGroupCode"].ToString().Trim() != "")
                {
                    sqlCommand = "Select ShiftGroupId from ShiftGroups where ShiftGroupCode='" + objHashtable["ShiftGroupCode"] + "'";
                    intShiftGroupId = eTime_ExecuteScalar(sqlCommand);
                    if (intShiftGroupId == null)
                    {
                        intShiftGroupId = 0;
                    }
                    if (Convert.ToInt16(intShiftGroupId) == 0)
                    {
                        strInsertCommand = "Insert into ShiftGroups(ShiftGroupCode,Description,ShiftGroupName) Values('" + objHashtable["ShiftGroupCode"].ToString() + "','','" + objHashtable["ShiftGroupCode"].ToString() + "')";
                        eTime_ExecuteNonQuery(strInsertCommand);
                        intShiftGroupId = Convert.ToInt16(eTime_ExecuteScalar(sqlCommand));
                    }
                }
                // The code keys are replaced by the id columns HolidayGroup and ShiftGroupId.
                // Hashtable.Add throws if those keys already exist, so the incoming row must not
                // contain them.
                if (objHashtable["HolidayGroupCode"] != null) { objHashtable.Remove("HolidayGroupCode"); }
                if (objHashtable["ShiftGroupCode"] != null) { objHashtable.Remove("ShiftGroupCode"); }
                objHashtable.Add("HolidayGroup", intHolidayGroupId);
                objHashtable.Add("ShiftGroupId", intShiftGroupId);
                writlog("entrred 2");
                // Company, department and category follow the same find-or-create pattern by short
                // name. Unlike the groups, they run even when the value is empty, so an empty name
                // finds or creates a record with an empty short name.
                sqlCommand = "Select CompanyId from Companies where CompanySName='" + objHashtable["Company"] + "'";
                intCompanyId = eTime_ExecuteScalar(sqlCommand);
                if (intCompanyId == null) { intCompanyId = 0; }
                if (Convert.ToInt16(intCompanyId) == 0)
                {
                    strInsertCommand = "Insert into Companies(CompanyAddress,CompanyeMail,CompanyFName,CompanyWebsite,CompanySName,RecordStatus) Values('','','" + objHashtable["Company"].ToString() + "','','" + objHashtable["Company"].ToString() + "',1)";
                    eTime_ExecuteNonQuery(strInsertCommand);
                    intCompanyId = Convert.ToInt16(eTime_ExecuteScalar(sqlCommand));
                }
                objHashtable.Remove("Company");
                objHashtable.Add("CompanyId", intCompanyId);
                writlog("entrred 3");
                sqlCommand = "Select DepartmentId from Departments where DepartmentSName='" + objHashtable["Department"] + "'";
                intDepartmentId = eTime_ExecuteScalar(sqlCommand);
                if (intDepartmentId == null) { intDepartmentId = 0; }
                if (Convert.ToInt16(intDepartmentId) == 0)
                {
                    strInsertCommand = "Insert into Departments(Description,DepartmentFName,DepartmentSName,RecordStatus) Values('','" + objHashtable["Department"].ToString() + "','" + objHashtable["Department"].ToString() + "',1)";
                    eTime_ExecuteNonQuery(strInsertCommand);
                    intDepartmentId = Convert.ToInt16(eTime_ExecuteScalar(sqlCommand));
                }
                objHashtable.Remove("Department");
                objHashtable.Add("DepartmentId", intDepartmentId);

                sqlCommand = "Select CategoryId from Categories where CategorySName='" + objHashtable["Category"] + "'";
                intCategoryId = eTime_ExecuteScalar(sqlCommand);
                if (intCategoryId == null) { intCategoryId = 0; }
                if (Convert.ToInt16(intCategoryId) == 0)
                {
                    // A newly created category gets a fixed set of default attendance rules
                    // written in this insert. Only its two names come from the imported value.
                    strInsertCommand = "Insert Into Categories(CategoryName,CategorySName,OTFormula,MinOT,IsMaxOT,MaxOT,IsConsiderFirstAndLastPunch,GraceTimeForLateComing,GracetimeForEarlyGoing,IsNeglectLastInPunch,IsWeeklyOff1,WeeklyOff1Day,IsWeeklyOff2,WeeklyOff2Day,WeeklyOff2days,IsConsiderEarlyComingPunch,IsConsiderLateGoingPunch,IsDeductBreakHourFromD,IsCHalfForLessD,CHalfForLessDMins,IsCAbsentDisLessThan,CAbsentDisLessThanMins,IsCHalfForLessD_P,CHalfForLessDMins_P,IsCAbsentDisLessThan_P,CAbsentDisLessThanMins_P,IsPrefixMarkWOAndHAbsent,IsSuffixMarkWOAndHAbsent,IsBothMarkWOAndHAbsent,IsMark,AbsentType,LateDay,IsMarkHalfDay_LateBy,MarkHalfDay_LateByMins,IsMarkHalfDay_EarlyGoing,MarkHalfDay_EarlyGoing,RecordStatus,ForSinglePunch,ConsiderWP_HPInOT) values('" + objHashtable["Category"].ToString() + "','" + objHashtable["Category"].ToString() + "','Total Duration - Shift Hours','10',False,'20',False,'10','20',False,False,'Saturday',False,'Sunday','1,2,3,4,5,',False,False,False,False,'0',False,'0',False,'0',False,'0',False,False,False,False,'Half Day','3',False,'0',False,'0','1','In punch + 1 mins',False)";
                    eTime_ExecuteNonQuery(strInsertCommand);
                    intCategoryId = Convert.ToInt16(eTime_ExecuteScalar(sqlCommand));
                }
                objHashtable.Remove("Category");
                objHashtable.Add("CategoryId", intCategoryId);

                // Location and Designation master rows are made to exist before the employee row
                // refers to them by name.
                this.AddLocationDesignation(objHashtable["Location"].ToString(), objHashtable["Designation"].ToString());
                // Existing employees are matched by device code, not by EmployeeCode, and only
                // among active rows. A deleted employee's device code starts with Del_, so it
                // cannot match here.
                sqlCommand = "Select EmployeeId from Employees where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"] + "' and RecordStatus=1";
                EmployeeId = eTime_ExecuteScalar(sqlCommand);
                if (EmployeeId == null) { EmployeeId = 0; }

                string strReportTo = "";
                // The manager list holds employee codes separated by ";". It is set aside and
                // removed from the table because it can only be turned into ids after the employee
                // row exists.
                if (objHashtable["ReportingManagerList"] != null && objHashtable["ReportingManagerList"].ToString().Trim()!= "")
                {
                    strReportTo = objHashtable["ReportingManagerList"].ToString();

                }
                if (objHashtable["ReportingManagerList"] != null) { objHashtable.Remove("ReportingManagerList"); }
                if (Convert.ToInt32(EmployeeId) == 0)
                {
                    // The code is split into text and number parts, the same way
                    // SegregateEmployeeCode does, so GenerateNewCode's Max(NumericCode) includes
                    // imported employees.
                    string strStringCode = String.Empty;
                    string strNumericCode = "0";
                    CommonFunction.BreakStringIntoStringandNumber(objHashtable["EmployeeCode"].ToString(), ref strStringCode, ref strNumericCode);
                    string strtlocation = "";
                    if (objHashtable["Location"] != null && objHashtable["Location"].ToString().Trim() != "")
                    {
                        strtlocation = objHashtable["Location"].ToString().Trim() ;
                    }
                    string strSQL = "";
                    // The two INSERT forms differ only in whether LoginPassword is written; when
                    // the key is missing, that column is left out. Many personal fields are
                    // written as empty strings, ShiftRotationMasterId and ReportTo as 0,
                    // IsRecieveNotification as -1, ShiftType as "Single Shift in a Day" and
                    // RecordStatus as "1".
                    if (objHashtable["LoginPassword"] == null)
                    {
                        strSQL = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Grade,Nomenee1,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,ShiftType,RecordStatus,StringCode,NumericCode,UIDNo,PANNo,VoterIdNo,HolidayGroup,Location,ShiftGroupId) Values('"
                        + String.Empty + "'," + intDepartmentId + "," + intCompanyId + "," + intCategoryId + ",'" + objHashtable["Status"].ToString()
                        + "','" + String.Empty + "','" + objHashtable["DOC"].ToString() + "','" + objHashtable["Grade"].ToString() + "','" + String.Empty + "','" + objHashtable["EmployeeCodeInDevice"].ToString() + "','" + objHashtable["DOR"].ToString() + "','" + objHashtable["DOJ"].ToString() + "','"
                        + objHashtable["Gender"].ToString() + "','" + String.Empty + "','"
                        + String.Empty + "','" + String.Empty + "','"
                        + objHashtable["EmployeeName"].ToString() + "','" + String.Empty + "','" + objHashtable["Designation"].ToString() + "',#" + objHashtable["DOB"].ToString() + "#,'" + objHashtable["Team"].ToString() + "','"
                        + objHashtable["EmployeeCode"].ToString() + "','" + objHashtable["EmployementType"].ToString() + "','"
                        + String.Empty + "',0,0,-1,'" + objHashtable["LoginName"].ToString() + "','Single Shift in a Day','1','" + strStringCode + "','" + strNumericCode + "','" + objHashtable["UIDNo"].ToString() + "','" + objHashtable["PANNo"].ToString() + "','" + objHashtable["VoterIdNo"].ToString() + "'," + intHolidayGroupId + ",'" + strtlocation + "'," + intShiftGroupId + ")";
                    }
                    else
                    {
                        strSQL = "Insert into Employees(Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Grade,Nomenee1,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode,UIDNo,PANNo,VoterIdNo,HolidayGroup,Location,ShiftGroupId) Values('"
                        + String.Empty + "'," + intDepartmentId + "," + intCompanyId + "," + intCategoryId + ",'" + objHashtable["Status"].ToString()
                        + "','" + String.Empty + "','" + objHashtable["DOC"].ToString() + "','" + objHashtable["Grade"].ToString() + "','" + String.Empty + "','" + objHashtable["EmployeeCodeInDevice"].ToString() + "','" + objHashtable["DOR"].ToString() + "','" + objHashtable["DOJ"].ToString() + "','"
                        + objHashtable["Gender"].ToString() + "','" + String.Empty + "','"
                        + String.Empty + "','" + String.Empty + "','"
                        + objHashtable["EmployeeName"].ToString() + "','" + String.Empty + "','" + objHashtable["Designation"].ToString() + "',#" + objHashtable["DOB"].ToString() + "#,'" + objHashtable["Team"].ToString() + "','"
                        + objHashtable["EmployeeCode"].ToString() + "','" + objHashtable["EmployementType"].ToString() + "','"
                        + String.Empty + "',0,0,-1,'" + objHashtable["LoginName"].ToString() + "','" + objHashtable["LoginPassword"].ToString() + "','Single Shift in a Day','1','" + strStringCode + "','" + strNumericCode + "','" + objHashtable["UIDNo"].ToString() + "','" + objHashtable["PANNo"].ToString() + "','" + objHashtable["VoterIdNo"].ToString() + "'," + intHolidayGroupId + ",'" + strtlocation + "'," + intShiftGroupId + ")";
                    }
                    eTime_ExecuteNonQuery(strSQL);
                    // The new id is read back by EmployeeCode. The reader stays open through the
                    // audit insert, the device upload and leave seeding, because all three read
                    // values from it.
                    strSQL = "Select EmployeeId,Gender from Employees where EmployeeCode='" + objHashtable["EmployeeCode"].ToString() + "'";
                    OleDbDataReader dr = eTime_ExecuteReader(strSQL);
                    dr.Read();
                    EmployeeId = dr["EmployeeId"];
                    // This audit row writes fixed values for Status, DOR, DOB, Grade, Team and
                    // LoginPassword instead of the imported ones. EffectiveFrom is set to the
                    // imported DOJ and LastUpdatedOn to the current time.
                    strSQL = "Insert into EmployeesAudit(EmployeeId,Nomenee2,DepartmentId,CompanyId,CategoryId,Status,MotherName,DOC,Nomenee1,Grade,EmployeeCodeInDevice,DOR,DOJ,Gender,ResidentialAddress,BloodGroup,FatherName,EmployeeName,Email,Designation,DOB,Team,EmployeeCode,EmployementType,PermanentAddress,ShiftRotationMasterId,ReportTo,IsRecieveNotification,LoginName,LoginPassword,ShiftType,RecordStatus,StringCode,NumericCode,LastUpdatedOn,EffectiveFrom) Values("
                                + dr["EmployeeId"].ToString() + ",'" + String.Empty + "'," + intDepartmentId + "," + intCompanyId + "," + intCategoryId + ",'Working','" + String.Empty
                                + "','" + oldDOC + "','" + String.Empty + "','','" + objHashtable["EmployeeCodeInDevice"].ToString() + "','3000-01-01','" + DOJ + "','"
                                + objHashtable["Gender"].ToString() + "','" + String.Empty + "','"
                                + String.Empty + "','" + String.Empty + "','"
                                + objHashtable["EmployeeName"].ToString() + "','" + String.Empty + "','" + objHashtable["Designation"].ToString() + "',#1900-01-01#,'" + String.Empty + "','"
                                + objHashtable["EmployeeCode"].ToString() + "','" + objHashtable["EmployementType"].ToString() + "','"
                                + String.Empty + "',0,0,-1,'" + objHashtable["LoginName"].ToString() + "',' ','Single Shift in a Day','1','" + strStringCode + "','" + strNumericCode + "',#" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "#,#" + DOJ + "#)";
                    eTime_ExecuteNonQuery(strSQL);
                    writlog("entrred 4");
                    // The device upload reads the employee back by id. Leave seeding receives the
                    // imported DOJ and DOC text and the fixed year-3000 date as the leave-credit
                    // date.
                    this.AddEmployeeInDevice(Convert.ToInt32(dr["EmployeeId"]));
                    this.AddEmployeeLeaveSummary(intCategoryId.ToString(), dr["EmployeeId"].ToString(), dr["Gender"].ToString(), DOJ, oldDOC, "3000-01-01");
                    writlog("entrred 5");
                    dr.Close();
                    dr.Dispose();
                }
                else
                {
                    // Update branch. As in AddorEditEmployee's edit path, attendance entries for
                    // the matched id are handed to AttendanceLogManagement before the row is
                    // written.
                    AttendanceLogManagement objAttendanceLogManagement = new AttendanceLogManagement();
                    objAttendanceLogManagement.UpdateAttendanceEntryForMasterChangesByEmployeeId(EmployeeId.ToString());
                    if (objHashtable["HolidayGroupCode"] != null) { objHashtable.Remove("HolidayGroupCode"); }
                    string strSQL = String.Empty;
                    objHashtable.Remove("EmployeeId");
                    // FilterExpression is overwritten with the matched id, so the update targets
                    // exactly that row whatever the caller passed in.
                    FilterExpression = " EmployeeId=" + EmployeeId;
                    // A blank LoginPassword is dropped so the stored password is kept. A non-blank
                    // one is written as given, without encryption at this point.
                    if (objHashtable["LoginPassword"] != null && string.IsNullOrWhiteSpace(objHashtable["LoginPassword"].ToString()))
                    {
                        objHashtable.Remove("LoginPassword");
                    }
                    strSQL = generateUpdateCommand("Employees", objHashtable, FilterExpression);
                    eTime_ExecuteNonQuery(strSQL);
                    writlog("entrred 6");                    

                    // Same audit pattern as AddorEditEmployee. The Hashtable, which now holds ids
                    // instead of names, is copied into EmployeesAudit with the employee id and a
                    // timestamp, and both keys are removed afterwards.
                    objHashtable.Add("LastUpdatedOn", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

                    objHashtable.Add("EmployeeId", EmployeeId.ToString());
                    strSQL = generateInsertCommand("EmployeesAudit", objHashtable);
                    eTime_ExecuteNonQuery(strSQL);
                    objHashtable.Remove("LastUpdatedOn");
                    objHashtable.Remove("EmployeeId");
                }
                // Manager codes separated by ";" are converted to active employee ids, and codes
                // that resolve to nothing are dropped. ReportTo is stored wrapped in commas: codes
                // A;B mapping to 12 and 15 give ",12,15,". If none resolve, ReportTo is left
                // unchanged.
                if (!string.IsNullOrWhiteSpace(strReportTo))
                {
                    string strReportTo1 = "";
                    foreach (string s in strReportTo.Split(';'))
                    {
                        string rept = GetEmployeeIdByEmployeeCode(s);
                        if (!string.IsNullOrWhiteSpace(rept) && rept!="0")
                        {
                            strReportTo1= strReportTo1 + rept +",";
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(strReportTo1))
                    {
                        // EmployeeId holds the new id after the insert branch and the matched id
                        // after the update branch, so this statement serves both cases.
                        string StrSQL = "Update Employees set ReportTo='," + strReportTo1 + "' where EmployeeId=" + EmployeeId.ToString();
                        UpdateEmployeeReportingManager(StrSQL);
                    }
                }
                {
                    {
                        // A card number other than empty or "0" updates every EmployeesBio row of
                        // the device code. When no such row exists, one row is inserted carrying
                        // that card. The inserted row gets fixed Privilege, BioVersion, BioId and
                        // DeviceId values.
                        if (strRFID != "" && strRFID != "0")
                        {
                            string chkSQL = "Select Count(*) from EmployeesBio where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString() + "'";
                            object cntCardExist = eTime_ExecuteScalar(chkSQL);
                            if (cntCardExist != null && Convert.ToInt16(cntCardExist) > 0)
                            {
                                chkSQL = "Update EmployeesBio set CardNumber='" + strRFID + "' where EmployeeCodeInDevice='" + objHashtable["EmployeeCodeInDevice"].ToString() + "'";
                                eTime_ExecuteNonQuery(chkSQL);
                            }
                            else
                            {
                                chkSQL = "Insert into EmployeesBio(EmployeeCodeInDevice,EmployeeName,Privilege,BioVersion,BioId,Bio,BioPassword,CardNumber,DeviceId) values('" + objHashtable["EmployeeCodeInDevice"] + "','','0','9','0','','','" + strRFID + "','1')";
                                eTime_ExecuteNonQuery(chkSQL);
                            }
                            writlog("entrred 7");
                        }
                    }
                }
            }

        }

        private void writlog(string strmessage)
        {
        }
        /// <summary>
        /// Updates extra fields of the employee found by EmployeeCode, writing every Hashtable key
        /// as a column, EmployeeCode included. Returns false when the scalar is null, meaning no
        /// row matched. RecordStatus is not checked, but deleted rows carry the Del_ code prefix
        /// and so do not match a normal code.
        /// </summary>
        public bool ImportEmployeeOtherDetails(Hashtable objHashtable)
        {
            object EmployeeId = 0;
            string sqlCommand = "Select EmployeeId from Employees where EmployeeCode='" + objHashtable["EmployeeCode"] + "'";
            EmployeeId = eTime_ExecuteScalar(sqlCommand);
            if (EmployeeId != null)
            {
                string FilterExpression = " EmployeeId=" + EmployeeId.ToString();
                string StrSQL = generateUpdateCommand("Employees", objHashtable, FilterExpression);
                eTime_ExecuteNonQuery(StrSQL);
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Same lookup as ImportEmployeeOtherDetails. The difference is that it hands the values
        /// and an EmployeeId filter table to ExecuteUpdateParametrizeCommand, instead of building
        /// the SQL text with generateUpdateCommand.
        /// </summary>
        public bool ImportEmployeeOtherDetails_SpecialCharacter(Hashtable objHashtable)
        {
            object EmployeeId = 0;
            string sqlCommand = "Select EmployeeId from Employees where EmployeeCode='" + objHashtable["EmployeeCode"] + "'";
            EmployeeId = eTime_ExecuteScalar(sqlCommand);
            if (EmployeeId != null)
            {
                Hashtable hashtableFilterExpression = new Hashtable();
                hashtableFilterExpression.Add("EmployeeId", EmployeeId.ToString());
                ExecuteUpdateParametrizeCommand("Employees", objHashtable, hashtableFilterExpression);
                return true;
            }
            else
            {
                return false;
            }

        }
        /// <summary>
        /// Builds CSV text of employees from vw_Employees: one header line, then one line per row
        /// in the header's column order. The company scope comes from strLogedInUserCompanyIds when
        /// it is set. Otherwise, in the web application, it comes from the session user's
        /// CompanyIds when that user is not an admin. Text fields have single quotes removed, and
        /// dates are written as yyyy-MM-dd.
        /// </summary>
        public string ExportEmployeeDetails()
        {
            DataTable dtEmployees = new DataTable();
            string companyIds = "";
            string creteria = "";
            if (DatabaseGlobal.IsWebApplication)
            {
                // The session is read only in the web application. In other modes companyIds stays
                // empty, and only the shared list can restrict the export.
                if (HttpContext.Current.Session["objSystemUser"] != null)
                {
                    SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
                    {
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            foreach (var x in objSystemUser.CompanyIds) { companyIds = companyIds + x.ToString() + ","; }
                            // The trailing 0 closes the list after the last comma, so ids 3 and 7
                            // give "3,7,0". It also lets rows with CompanyId 0 through the filter.
                            companyIds = companyIds + "0";

                        }
                    }
                }
            }
            // The shared logged-in company list takes priority over the session list. With neither
            // set, the criterion is empty and every row of the view is exported.
            if (DatabaseGlobal.strLogedInUserCompanyIds != "")
            {
                creteria = " Companies.CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ")";
            }
            else if (companyIds != "")
            {
                creteria = " Companies.CompanyId in (" + companyIds + ")";
            }

            eTime_FillDataTable(vw_Employees, creteria, dtEmployees);
            StringBuilder sb = new StringBuilder();
            string strTemp;
            string strReportTo;

            string ColumnsToBeIncluded = "EmployeeCode,EmployeeName,DeviceCode,Company,Department,Location,Designation,Grade,Team,Category,EmploymentType,Gender,DOJ,DOC,DOB,LoginName,LoginPassword,RFID,UIDNo,PANNo,VoterIdNo,Status,DOR,HolidayGroup,ShiftGroupCode,ReportingManagerList";
            sb.AppendLine(ColumnsToBeIncluded);

            foreach (DataRow dr in dtEmployees.Rows)
            {
                strTemp = "";
                strTemp = strTemp + dr["EmployeeCode"].ToString().Trim() + ",";
                strTemp = strTemp + dr["EmployeeName"].ToString().Trim().Replace("'", "") + ",";
                strTemp = strTemp + dr["EmployeeCodeInDevice"].ToString().Trim() + ",";
                strTemp = strTemp + dr["CompanySName"].ToString().Trim().Replace("'", "") + ",";
                strTemp = strTemp + dr["DepartmentSName"].ToString().Trim().Replace("'", "") + ",";
                strTemp = strTemp + dr["Location"].ToString().Trim().Replace("'", "") + ",";
                strTemp = strTemp + dr["Designation"].ToString().Trim().Replace("'", "") + ",";
                strTemp = strTemp + dr["Grade"].ToString().Trim().Replace("'", "") + ",";
                strTemp = strTemp + dr["Team"].ToString().Trim().Replace("'", "") + ",";
                strTemp = strTemp + dr["CategorySName"].ToString().Trim().Replace("'", "") + ",";
                strTemp = strTemp + dr["EmployementType"].ToString().Trim().Replace("'", "") + ",";
                strTemp = strTemp + dr["Gender"].ToString().Trim().Replace("'", "") + ",";
                strTemp = strTemp + Convert.ToDateTime(dr["DOJ"]).ToString("yyyy-MM-dd").Trim() + ",";
                strTemp = strTemp + Convert.ToDateTime(dr["DOC"]).ToString("yyyy-MM-dd").Trim() + ",";
                strTemp = strTemp + Convert.ToDateTime(dr["DOB"]).ToString("yyyy-MM-dd").Trim() + ",";
                strTemp = strTemp + dr["LoginName"].ToString().Trim() + ",";
                // The LoginPassword column is always exported as a single space, whatever value is
                // stored.
                strTemp = strTemp + " "+ ",";
                {
                    // The RFID column comes from EmployeesBio through getRFID, costing one query
                    // per employee.
                    strTemp = strTemp + getRFID(dr["EmployeeCodeInDevice"].ToString()).Trim() + ",";
                }
                strTemp = strTemp + dr["UIDNo"].ToString().Trim() + ",";
                strTemp = strTemp + dr["PANNo"].ToString().Trim() + ",";
                strTemp = strTemp + dr["VoterIdNo"].ToString().Trim() + ",";
                strTemp = strTemp + dr["Status"].ToString().Trim() + ",";
                // The fixed year-3000 DOR is blanked, so those employees export with an empty DOR
                // field.
                strTemp = strTemp + Convert.ToDateTime(dr["DOR"]).ToString("yyyy-MM-dd").Trim().Replace("3000-01-01","") + ",";
                int HolidayGroup = 0;int ShiftGroup=0;
                // Group ids are turned into their codes through the group managers, and a blank or
                // zero id exports as empty. Commas and quotes are removed from the codes so they
                // cannot split or quote the CSV field.
                HolidayGroup = !string.IsNullOrWhiteSpace(dr["HolidayGroup"].ToString()) ?  Convert.ToInt16(dr["HolidayGroup"]): 0;
                ShiftGroup = !string.IsNullOrWhiteSpace(dr["ShiftGroupId"].ToString()) ? Convert.ToInt16(dr["ShiftGroupId"]) : 0;
                HolidayGroupManagement obHolidayGroupManagement = new HolidayGroupManagement();
                ShiftGroupManagement obShiftGroupManagement = new ShiftGroupManagement();
                strTemp = strTemp + (HolidayGroup!=0? obHolidayGroupManagement.GetHolidayGroupDetails(HolidayGroup).HolidayGroupCode.Replace("'", "").Replace(",", ""):"") + ",";
                strTemp = strTemp + (ShiftGroup!=0? obShiftGroupManagement.GetShiftGroupDetails(ShiftGroup).ShiftGroupCode.Replace("'", "").Replace(",", ""):"") + ",";
                // ReportTo, stored as ",12,15,", is split on commas and the empty pieces are
                // skipped. Each id is turned back into an employee code, and the codes are joined
                // with ";", the separator ImportEmployee splits on. An id whose lookup throws or
                // returns "0" is dropped.
                strReportTo = dr["ReportTo"] == DBNull.Value ? "" : dr["ReportTo"].ToString().Trim();
                string strreporting = "";
                foreach (string s in strReportTo.Split(','))
                {
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        string rept = "";
                        try
                        {
                            rept = GetEmployeeCodeByEmployeeId(s);
                        }
                        catch (Exception ex)
                        { 

                        }
                        if (!string.IsNullOrWhiteSpace(rept) && rept!="0")
                        {
                            strreporting = strreporting + rept + ";";
                        }
                    }
                }
                strTemp = strTemp + strreporting + ",";
                strTemp = strTemp + "" + ",";
                sb.AppendLine(strTemp);


            }

            return sb.ToString();
        }
        /// <summary>
        /// Returns the trimmed card number the scalar query yields for the device code.
        /// Convert.ToString turns a null or DBNull result into "".
        /// </summary>
        public string getRFID(string EmployeeCodeInDevice)
        {
            string sqlCommand = "Select CardNumber from EmployeesBio where EmployeeCodeInDevice='" + SqlText(EmployeeCodeInDevice) + "'";
            string strreturn = "";

            strreturn = Convert .ToString(eTime_ExecuteScalar(sqlCommand));
            return strreturn.Trim();
        }
        /// <summary>
        /// Stores NewPassword after passing it through CommonFunction.Encrypt. GetEmployeeDetails
        /// reverses this with CommonFunction.Decrypt, so the two must stay matched.
        /// </summary>
        public void ChangePassword(string NewPassword, string EmployeeId)
        {
            string strnewPassword;

            strnewPassword = CommonFunction.Encrypt(NewPassword);
            string StrSQL = "update Employees set LoginPassword='" + strnewPassword + "' where EmployeeId=" + EmployeeId;
            eTime_ExecuteNonQuery(StrSQL);
        }
        /// <summary>
        /// Exports the personal columns of active employees as CSV with "\n" line endings, scoped
        /// by company the same way as ExportEmployeeDetails. Most free-text fields have commas
        /// turned into spaces and quotes removed, so a value cannot shift the fields after it.
        /// </summary>
        public string ExportEmployeeOtherDetails()
        {
            string companyIds = "";
            string creteria = "";
            if (DatabaseGlobal.IsWebApplication)
            {
                if (HttpContext.Current.Session["objSystemUser"] != null)
                {
                    SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
                    {
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            foreach (var x in objSystemUser.CompanyIds) { companyIds = companyIds + x.ToString() + ","; }
                            companyIds = companyIds + "0";

                        }
                    }
                }
            }
            // Reads the Employees table directly and keeps only active rows, unlike
            // ExportEmployeeDetails, which reads the view.
            string StrSQL = "select * from Employees where RecordStatus=1";
            if (DatabaseGlobal.strLogedInUserCompanyIds != "")
            {
                StrSQL = StrSQL + " and CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ")";
            }
            else if (companyIds != "")
            {
                StrSQL = StrSQL + " and CompanyId in (" + companyIds + ")";
            }

            DataTable dt = new DataTable();
            eTime_FillDataTable(StrSQL, "", dt);
            string strTemp = "EmployeeCode,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nominee1,Nominee2,Remarks,BloodGroup\n";
            foreach (DataRow dr in dt.Rows)
            {
                string strTemp1 = "";
                strTemp1 = strTemp1 + dr["EmployeeCode"].ToString().Trim() + ",";
                strTemp1 = strTemp1 + dr["FatherName"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                strTemp1 = strTemp1 + dr["MotherName"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                strTemp1 = strTemp1 + dr["ResidentialAddress"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                strTemp1 = strTemp1 + dr["PermanentAddress"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                strTemp1 = strTemp1 + dr["ContactNo"].ToString().Trim() + ",";
                strTemp1 = strTemp1 + dr["Email"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                strTemp1 = strTemp1 + dr["DOB"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                strTemp1 = strTemp1 + dr["PlaceOfBirth"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                strTemp1 = strTemp1 + dr["Nomenee1"].ToString().Trim().Replace("'", "") + ",";
                strTemp1 = strTemp1 + dr["Nomenee2"].ToString().Trim().Replace("'", "") + ",";
                strTemp1 = strTemp1 + dr["Remarks"].ToString().Trim().Replace(",", " ").Replace("'", "") + ",";
                strTemp1 = strTemp1 + dr["BloodGroup"].ToString().Trim();
                strTemp = strTemp + strTemp1 + "\n";
            }
            return strTemp;
        }
        /// <summary>
        /// Returns the first rule that fails as a message, or "" when all pass. Name, code and
        /// device code are required; the name may be at most 50 characters and UIDNo at most 16.
        /// DOC must not be before DOJ, comparing dates only. Code, device code and a non-blank
        /// login name must be unique among other active employees. Every key read here must be
        /// present, since a missing key gives null and ToString would throw.
        /// </summary>
        public string validateEmployee(Hashtable objHashtable)
        {
            if (objHashtable["EmployeeName"].ToString().Trim() == "")
            {
                return "Please enter the Employee Name.";
            }
            if (objHashtable["EmployeeCode"].ToString().Trim() == "")
            {
                return "Please enter the Employee Code.";
            }

            if (objHashtable["EmployeeCodeInDevice"].ToString().Trim() == "")
            {
                return "Please enter the EmployeeCodeInDevice.";
            }
            if (objHashtable["EmployeeName"].ToString().Trim().Length > 50)
            {
                return "Please enter the EmployeeName with less than 50 character.";
            }
            if (objHashtable["UIDNo"].ToString().Trim().Length > 16)
            {
                return "UID No Should not be more than 16 digit.";
            }


            string strSQLValidate;
            DateTime DOJ = Convert.ToDateTime(objHashtable["DOJ"]);
            DateTime DOJ1 = DOJ.Date;
            DateTime DOC = Convert.ToDateTime(objHashtable["DOC"]);
            DateTime DOC1 = DOC.Date;
            // Times of day are dropped before comparing, so a DOC on the same day as DOJ passes
            // even if its time is earlier.
            if (DOJ1 > DOC1)
            {
                return "Date of Confirmation should be greater than or equal to Date of Joining.";
            }
            strSQLValidate = "";
            int count = 0;
            // EmployeeId is placed into the SQL unquoted, so it must be numeric. With EmployeeId 7
            // the clause is "EmployeeId<>7", which skips the row being edited; on add, EmployeeId
            // 0 excludes nothing.
            strSQLValidate = "SELECT Count(*) from Employees where EmployeeCode='" + SqlText(objHashtable["EmployeeCode"].ToString()) + "' and EmployeeId<>" + objHashtable["EmployeeId"] + " and RecordStatus=1";
            count = Convert.ToInt16(eTime_ExecuteScalar(strSQLValidate));
            if (count > 0)
            {
                return "Employee Code is already exists";
            }
            strSQLValidate = "SELECT Count(*) from Employees where EmployeeCodeInDevice='" + SqlText(objHashtable["EmployeeCodeInDevice"].ToString()) + "' and EmployeeId<>" + objHashtable["EmployeeId"] + " and RecordStatus=1";
            count = Convert.ToInt16(eTime_ExecuteScalar(strSQLValidate));
            if (count > 0)
            {
                return "Device Code is already exists";
            }
            if (objHashtable["LoginName"].ToString().Trim() != "")
            {
                strSQLValidate = "SELECT Count(*) from Employees where LoginName='" + SqlText(objHashtable["LoginName"].ToString()) + "' and EmployeeId<>" + objHashtable["EmployeeId"] + " and RecordStatus=1";
                count = Convert.ToInt16(eTime_ExecuteScalar(strSQLValidate));
                if (count > 0)
                {
                    return "Login Name is already exists";
                }
            }
            return "";
        }
        /// <summary>
        /// When IsResignEmpNotPFor is on, reads AttendanceLogs for the last 60 days. For each
        /// employee with at least one log in that window, it sums the Absent column. A sum equal to
        /// or above NotPresentDays marks the employee resigned through DeleteEmployeeFromDevice.
        /// For example, NotPresentDays 30 with 31 absent days resigns the employee. Employees with
        /// no logs in the window are left alone.
        /// </summary>
        public void ResignEmployeeNotPresentForNNoDays()
        {
            SettingsManagement objSettingsManagement = new SettingsManagement();
            MasterDetail objMasterSetting = objSettingsManagement.GetMasterSettingsDetails(); ;
            if (objMasterSetting.IsResignEmpNotPFor)
            {
                // The window is always the last 60 days up to today, whatever NotPresentDays is
                // set to.
                string FDT = DateTime.Now.AddDays(-Convert.ToInt16(60)).ToString("yyyy-MM-dd");
                string TDT = DateTime.Now.ToString("yyyy-MM-dd");
                string FilterExpression = "";
                FilterExpression = " AttendanceDate between #" + FDT + "# and #" + TDT + "#  order by AttendanceLogs.EmployeeId,AttendanceDate";
                DataGridManagement objDGManager = new DataGridManagement();
                DataTable dtAttend = objDGManager.getDataGridRecordsWithMaxRecords("AttendanceLogs", FilterExpression, 0, FDT, TDT);

                DataTable dtEmployee = objDGManager.getDataGridRecords("Employees", "", "", "");
                foreach (DataRow dr in dtEmployee.Rows)
                {
                    string strEmpId = dr["EmployeeId"].ToString();
                    // EmployeeId is used unquoted in the DataTable filter, so it must be numeric.
                    DataRow[] drAttend = dtAttend.Select("EmployeeId=" + strEmpId);
                    if (drAttend.Length > 0)
                    {
                        int AbsentDays = objMasterSetting.NotPresentDays;
                        // CopyToDataTable throws on an empty sequence. The Length check above
                        // guarantees at least one row before it is called.
                        var AbsentCount = drAttend.CopyToDataTable().Compute("Sum(Absent)", string.Empty);
                        if (Convert.ToInt16(AbsentCount) >= AbsentDays)
                        {
                            DeleteEmployeeFromDevice(dr["EmployeeCodeInDevice"].ToString());
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Marks every employee with this device code as Resigned, with DOR set to today. Then,
        /// unless the IsDeluserMaAsDeorResi setting is "0", it queues a "Data DELETE USERINFO"
        /// command for each DeleteEmployeesPushDeviceBio row with that code. Like
        /// AddEmployeeInDevice, it only writes Pending command rows.
        /// </summary>
        private void DeleteEmployeeFromDevice(string EmployeeCodeInDevice)
        {
            string sqlCommand = "Update Employees set Status='Resigned',DOR='"+DateTime.Now.ToString("yyyy-MM-dd")+"' where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            eTime_ExecuteNonQuery(sqlCommand);
            SettingsManagement objSettings = new SettingsManagement();
            string sqlSetting = objSettings.GetSettingsScaler("MasterSettings", "IsDeluserMaAsDeorResi");
            if (sqlSetting != "0")//if 1 then delete is scheduled 
            {
                DataGridManagement objDGManager = new DataGridManagement();
                DataTable dtEmp = new DataTable();
                objDGManager.getDataGridRecords("DeleteEmployeesPushDeviceBio", "EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'", ref dtEmp);

                foreach (DataRow dr in dtEmp.Rows)
                {
                    Hashtable objHashtable2 = new Hashtable();
                    string deviceCommand = "Data DELETE USERINFO PIN=" + EmployeeCodeInDevice;
                    objHashtable2.Add("Title", "Delete User " + EmployeeCodeInDevice);
                    objHashtable2.Add("DeviceCommand", deviceCommand);
                    objHashtable2.Add("SerialNumber", dr["SerialNumber"].ToString());
                    objHashtable2.Add("Status", "Pending");
                    objHashtable2.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    objHashtable2.Add("ExecutionDate", "1900-01-01");
                    DeviceManagement objDeviceManagement2 = new DeviceManagement();
                    objDeviceManagement2.AddDeviceCommand(objHashtable2, "");
                }
            }
        }
        /// <summary>
        /// Soft-deletes the employee: the row keeps its id but gets RecordStatus 0 and "Del_" in
        /// front of both codes, so code 101 becomes Del_101. Lookups that do not filter on
        /// RecordStatus then no longer match the old codes. EmployeesBio rows are removed by the
        /// device code the caller passes, which must be the code from before the prefix.
        /// </summary>
        public string DeleteEmployee(int EmployeeId, string EmployeeCodeInDevice)
        {
            string sqlCommand = "Delete from EmployeesBio where EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'";
            string sqlCommand1 = "Update Employees set EmployeeCode='Del_'+EmployeeCode ,EmployeeCodeInDevice='Del_'+EmployeeCodeInDevice ,RecordStatus=0 where EmployeeId=" + EmployeeId.ToString();
            eTime_ExecuteNonQuery(sqlCommand1);
            eTime_ExecuteNonQuery(sqlCommand);
            return "Employee Deleted Successfully.";
        }
        /// <summary>
        /// Loads one Employees row into an Employee object, and returns a default object when no
        /// row matches. Nullable numbers default to 0, a NULL ReportTo to ",0,", a NULL ShiftType
        /// to "Single Shift in a Day" and a NULL LeaveCreditFromDate to the year-3000 date.
        /// LoginPassword is decrypted. DOB, DOC, DOJ, DOR, CategoryId, CompanyId and DepartmentId
        /// are converted without NULL checks, so those columns must hold values.
        /// </summary>
        public Employee GetEmployeeDetails(int EmployeeId)
        {
            Employee objEmployee = new Employee();
            string StrSQL = string.Empty;
            StrSQL = "select * from Employees where EmployeeId=" + EmployeeId.ToString();
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            if (objOleDbDataReader.Read())
            {
                objEmployee.BloodGroup = objOleDbDataReader["BloodGroup"].ToString();
                objEmployee.CategoryId = Convert.ToInt16(objOleDbDataReader["CategoryId"]);
                objEmployee.CompanyId = Convert.ToInt16(objOleDbDataReader["CompanyId"]);
                objEmployee.ShiftRotationMasterId = objOleDbDataReader["ShiftRotationMasterId"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["ShiftRotationMasterId"]) : 0;
                objEmployee.ContactNo = objOleDbDataReader["ContactNo"].ToString();
                objEmployee.DepartmentId = Convert.ToInt16(objOleDbDataReader["DepartmentId"]);
                objEmployee.ShiftGroupId = (objOleDbDataReader["ShiftGroupId"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["ShiftGroupId"]) : 0);
                objEmployee.MultiShiftGroupId = objOleDbDataReader["MultiShiftGroupId"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["MultiShiftGroupId"]) : 0;
                objEmployee.IsRecieveNotification = objOleDbDataReader["IsRecieveNotification"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["IsRecieveNotification"]) : 0;
                objEmployee.ReportTo = objOleDbDataReader["ReportTo"] == DBNull.Value ? ",0," : Convert.ToString(objOleDbDataReader["ReportTo"]);
                objEmployee.Designation = objOleDbDataReader["Designation"].ToString();
                objEmployee.DOB = Convert.ToDateTime(objOleDbDataReader["DOB"]).ToString("yyyy-MM-dd");
                objEmployee.DOC = Convert.ToDateTime(objOleDbDataReader["DOC"]).ToString("yyyy-MM-dd");
                objEmployee.DOJ = Convert.ToDateTime(objOleDbDataReader["DOJ"]).ToString("yyyy-MM-dd");
                // EffectiveFrom falls back to the DOJ text formatted just above. That is why DOJ
                // has to be read first.
                objEmployee.EffectiveFrom = objOleDbDataReader["EffectiveFrom"] == DBNull.Value ? objEmployee.DOJ : Convert.ToDateTime(objOleDbDataReader["EffectiveFrom"]).ToString("yyyy-MM-dd");
                objEmployee.LeaveCreditFromDate = objOleDbDataReader["LeaveCreditFromDate"] == DBNull.Value ? "3000-01-01" : Convert.ToDateTime(objOleDbDataReader["LeaveCreditFromDate"]).ToString("yyyy-MM-dd");
                objEmployee.DOR = Convert.ToDateTime(objOleDbDataReader["DOR"]).ToString("yyyy-MM-dd");
                objEmployee.Email = objOleDbDataReader["Email"].ToString();
                objEmployee.EmployeeCode = objOleDbDataReader["EmployeeCode"].ToString();
                objEmployee.LoginName = objOleDbDataReader["LoginName"].ToString();
                objEmployee.LoginPassword = objOleDbDataReader["LoginPassword"].ToString() != "" ? CommonFunction.Decrypt(objOleDbDataReader["LoginPassword"].ToString()) : "";
                objEmployee.EmployeeCodeInDevice = objOleDbDataReader["EmployeeCodeInDevice"].ToString();
                objEmployee.EmployeeDeviceGroup = objOleDbDataReader["EmployeeDeviceGroup"].ToString();
                objEmployee.EmployeeDevicePassword = objOleDbDataReader["EmployeeDevicePassword"].ToString();
                objEmployee.EmployeeId = Convert.ToInt32(objOleDbDataReader["EmployeeId"]);
                objEmployee.EmployeeName = objOleDbDataReader["EmployeeName"].ToString();
                objEmployee.EmployeeRFIDNumber = objOleDbDataReader["EmployeeRFIDNumber"].ToString();
                objEmployee.EmployementType = objOleDbDataReader["EmployementType"].ToString();
                objEmployee.FatherName = objOleDbDataReader["FatherName"].ToString();
                objEmployee.Gender = objOleDbDataReader["Gender"].ToString();
                objEmployee.MotherName = objOleDbDataReader["MotherName"].ToString();
                objEmployee.Nomenee1 = objOleDbDataReader["Nomenee1"].ToString();
                objEmployee.Nomenee2 = objOleDbDataReader["Nomenee2"].ToString();
                objEmployee.PermanentAddress = objOleDbDataReader["PermanentAddress"].ToString();
                objEmployee.PlaceOfBirth = objOleDbDataReader["PlaceOfBirth"].ToString();
                objEmployee.Remarks = objOleDbDataReader["Remarks"].ToString();
                objEmployee.ResidentialAddress = objOleDbDataReader["ResidentialAddress"].ToString();
                objEmployee.Status = objOleDbDataReader["Status"].ToString();
                objEmployee.Team = objOleDbDataReader["Team"].ToString();
                objEmployee.Grade = objOleDbDataReader["Grade"].ToString();
                objEmployee.Location = objOleDbDataReader["Location"].ToString();
                objEmployee.WorkPlace = objOleDbDataReader["WorkPlace"].ToString();
                objEmployee.ShiftType = objOleDbDataReader["ShiftType"] == DBNull.Value ? "Single Shift in a Day" : objOleDbDataReader["ShiftType"].ToString();
                objEmployee.OfficialPhone = objOleDbDataReader["OfficialPhone"] == DBNull.Value ? "" : objOleDbDataReader["OfficialPhone"].ToString();
                objEmployee.ExtensionNo = objOleDbDataReader["ExtensionNo"] == DBNull.Value ? "" : objOleDbDataReader["ExtensionNo"].ToString();
                objEmployee.OfficialMobile = objOleDbDataReader["OfficialMobile"] == DBNull.Value ? "" : objOleDbDataReader["OfficialMobile"].ToString();
                objEmployee.PersonaleMailID = objOleDbDataReader["PersonaleMailID"] == DBNull.Value ? "" : objOleDbDataReader["PersonaleMailID"].ToString();
                objEmployee.ShiftGroupId = (objOleDbDataReader["ShiftGroupId"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["ShiftGroupId"]) : 0);
                objEmployee.UIDNo = objOleDbDataReader["UIDNo"] == DBNull.Value ? "" : objOleDbDataReader["UIDNo"].ToString();
                objEmployee.PANNo = objOleDbDataReader["PANNo"] == DBNull.Value ? "" : objOleDbDataReader["PANNo"].ToString();
                objEmployee.VoterIdNo = objOleDbDataReader["VoterIdNo"] == DBNull.Value ? "" : objOleDbDataReader["VoterIdNo"].ToString();
                objEmployee.HolidayGroup = objOleDbDataReader["HolidayGroup"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["HolidayGroup"]) : 0;

                objEmployee.IsMarkAndroidWebAttendance = objOleDbDataReader["IsMarkAndroidWebAttendance"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["IsMarkAndroidWebAttendance"]) : 0;
                objEmployee.AndroidDeviceIMEINo = objOleDbDataReader["AndroidDeviceIMEINo"] == DBNull.Value ? "" : objOleDbDataReader["AndroidDeviceIMEINo"].ToString();
                objEmployee.IsSendApproveDeclineSMS = objOleDbDataReader["IsSendApproveDeclineSMS"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["IsSendApproveDeclineSMS"]) : 0;

                objEmployee.CTakeUnlimitedLe = objOleDbDataReader["CTakeUnlimitedLe"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["CTakeUnlimitedLe"]) : 0;
                // When these dates are NULL, the properties keep whatever default the Employee
                // class gives them.
                objEmployee.DurationOfEmpFromDate = objOleDbDataReader["DurationOfEmpFromDate"] == DBNull.Value ? objEmployee.DurationOfEmpFromDate : Convert.ToDateTime(objOleDbDataReader["DurationOfEmpFromDate"]).ToString("yyyy-MM-dd");
                objEmployee.DurationOfEmpToDate = objOleDbDataReader["DurationOfEmpToDate"] == DBNull.Value ? objEmployee.DurationOfEmpToDate : Convert.ToDateTime(objOleDbDataReader["DurationOfEmpToDate"]).ToString("yyyy-MM-dd");
                objEmployee.IsContractEmployeeAtt = objOleDbDataReader["IsContractEmployeeAtt"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["IsContractEmployeeAtt"]) : 0;


                objEmployee.DutiesAndResponsibilities = objOleDbDataReader["DutiesAndResponsibilities"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["DutiesAndResponsibilities"]);
                objEmployee.Nationality = objOleDbDataReader["Nationality"] == DBNull.Value ? "" : Convert.ToString(objOleDbDataReader["Nationality"]);
                objEmployee.PassportExpireOn = objOleDbDataReader["PassportExpireOn"] == DBNull.Value ? objEmployee.PassportExpireOn : Convert.ToDateTime(objOleDbDataReader["PassportExpireOn"]).ToString("yyyy-MM-dd");
                objEmployee.FRINExpireOn = objOleDbDataReader["FRINExpireOn"] == DBNull.Value ? objEmployee.FRINExpireOn : Convert.ToDateTime(objOleDbDataReader["FRINExpireOn"]).ToString("yyyy-MM-dd");
            }
            objOleDbDataReader.Close();
            return objEmployee;
        }
        /// <summary>
        /// Fills only the code, the name, and the company and department short names. Because of
        /// the inner joins, an employee whose company or department row is missing yields a default
        /// object.
        /// </summary>
        public Employee GetEmployeeDetailWithCompanyDepartment(int EmployeeId)
        {
            Employee objEmployee = new Employee();
            string StrSQL = string.Empty;
            StrSQL = "select EmployeeCode,EmployeeName,CompanySName,DepartmentSName FROM (Employees INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.EmployeeId=" + EmployeeId.ToString();
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            if (objOleDbDataReader.Read())
            {
                objEmployee.CompanySName = objOleDbDataReader["CompanySName"].ToString();
                objEmployee.DepartmentSName = objOleDbDataReader["DepartmentSName"].ToString();
                objEmployee.EmployeeCode = objOleDbDataReader["EmployeeCode"].ToString();
                objEmployee.EmployeeName = objOleDbDataReader["EmployeeName"].ToString();
            }
            objOleDbDataReader.Close();
            return objEmployee;
        }
        /// <summary>
        /// True when an active employee already has the code. HasRows is read before the reader is
        /// closed.
        /// </summary>
        public bool IsEmployeeCodeExists(string EmployeeCode)
        {
            string StrSQL = string.Empty;
            StrSQL = "select 1 from Employees where EmployeeCode='" + SqlText(EmployeeCode) + "' and RecordStatus=1";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            bool returnvalue = objOleDbDataReader.HasRows;
            objOleDbDataReader.Close();
            return returnvalue;
        }
        /// <summary>
        /// Returns false for a missing or inactive employee or a NULL value; otherwise it returns
        /// the stored value converted to bool, where any non-zero number is true. EmployeeId must
        /// parse as an integer, or Convert.ToInt32 throws before any query runs.
        /// </summary>
        public bool IsCTakeUnlimitedLe(string EmployeeId)
        {
            string StrSQL = string.Empty;
            StrSQL = "select CTakeUnlimitedLe from Employees where EmployeeId=" + Convert.ToInt32(EmployeeId) + " and RecordStatus=1";
            object val = eTime_ExecuteScalar(StrSQL);
            if (val == DBNull.Value) { return false; } else if (val == null) { return false; } else { return Convert.ToBoolean(val); }
        }
        /// <summary>
        /// Points the photo and document repository settings at two folders under the application's
        /// base directory. The folder names are appended directly to that path.
        /// </summary>
        public void UpdatePhotoAndDocRepositary()
        {
            string StrSQL = "Update MasterSettings Set EmployeePhotoRepository='" + AppDomain.CurrentDomain.BaseDirectory + "Employee Photos',EmployeeDocumentRepository='" + AppDomain.CurrentDomain.BaseDirectory + "EmployeesDocuments'";
            eTime_ExecuteNonQuery(StrSQL);
        }
        /// <summary>
        /// Same mapping as GetEmployeeDetails, but the row is found by EmployeeCode without a
        /// RecordStatus filter, and fewer properties are set. EffectiveFrom, LeaveCreditFromDate,
        /// Location, HolidayGroup, MultiShiftGroupId, and the Android, contract and passport fields
        /// are left at their defaults.
        /// </summary>
        public Employee GetEmployeeDetailsByEmployeeCode(string EmployeeCode)
        {
            Employee objEmployee = new Employee();
            string StrSQL = string.Empty;
            StrSQL = "select * from Employees where EmployeeCode='" + SqlText(EmployeeCode) + "'";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            if (objOleDbDataReader.Read())
            {
                objEmployee.BloodGroup = objOleDbDataReader["BloodGroup"].ToString();
                objEmployee.CategoryId = Convert.ToInt16(objOleDbDataReader["CategoryId"]);
                objEmployee.CompanyId = Convert.ToInt16(objOleDbDataReader["CompanyId"]);
                objEmployee.ShiftRotationMasterId = objOleDbDataReader["ShiftRotationMasterId"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["ShiftRotationMasterId"]) : 0;
                objEmployee.ContactNo = objOleDbDataReader["ContactNo"].ToString();
                objEmployee.DepartmentId = Convert.ToInt16(objOleDbDataReader["DepartmentId"]);
                objEmployee.IsRecieveNotification = objOleDbDataReader["IsRecieveNotification"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["IsRecieveNotification"]) : 0;
                objEmployee.ReportTo = objOleDbDataReader["ReportTo"] == DBNull.Value ? ",0," : Convert.ToString(objOleDbDataReader["ReportTo"]);
                objEmployee.Designation = objOleDbDataReader["Designation"].ToString();
                objEmployee.DOB = Convert.ToDateTime(objOleDbDataReader["DOB"]).ToString("yyyy-MM-dd");
                objEmployee.DOC = Convert.ToDateTime(objOleDbDataReader["DOC"]).ToString("yyyy-MM-dd");
                objEmployee.DOJ = Convert.ToDateTime(objOleDbDataReader["DOJ"]).ToString("yyyy-MM-dd");
                objEmployee.DOR = Convert.ToDateTime(objOleDbDataReader["DOR"]).ToString("yyyy-MM-dd");
                objEmployee.Email = objOleDbDataReader["Email"].ToString();
                objEmployee.EmployeeCode = objOleDbDataReader["EmployeeCode"].ToString();
                objEmployee.LoginName = objOleDbDataReader["LoginName"].ToString();
                objEmployee.LoginPassword = objOleDbDataReader["LoginPassword"].ToString() != "" ? CommonFunction.Decrypt(objOleDbDataReader["LoginPassword"].ToString()) : "";
                objEmployee.EmployeeCodeInDevice = objOleDbDataReader["EmployeeCodeInDevice"].ToString();
                objEmployee.EmployeeDeviceGroup = objOleDbDataReader["EmployeeDeviceGroup"].ToString();
                objEmployee.EmployeeDevicePassword = objOleDbDataReader["EmployeeDevicePassword"].ToString();
                objEmployee.EmployeeId = Convert.ToInt32(objOleDbDataReader["EmployeeId"]);
                objEmployee.EmployeeName = objOleDbDataReader["EmployeeName"].ToString();
                objEmployee.EmployeeRFIDNumber = objOleDbDataReader["EmployeeRFIDNumber"].ToString();
                objEmployee.EmployementType = objOleDbDataReader["EmployementType"].ToString();
                objEmployee.FatherName = objOleDbDataReader["FatherName"].ToString();
                objEmployee.Gender = objOleDbDataReader["Gender"].ToString();
                objEmployee.MotherName = objOleDbDataReader["MotherName"].ToString();
                objEmployee.Nomenee1 = objOleDbDataReader["Nomenee1"].ToString();
                objEmployee.Nomenee2 = objOleDbDataReader["Nomenee2"].ToString();
                objEmployee.PermanentAddress = objOleDbDataReader["PermanentAddress"].ToString();
                objEmployee.PlaceOfBirth = objOleDbDataReader["PlaceOfBirth"].ToString();
                objEmployee.Remarks = objOleDbDataReader["Remarks"].ToString();
                objEmployee.ResidentialAddress = objOleDbDataReader["ResidentialAddress"].ToString();
                objEmployee.Status = objOleDbDataReader["Status"].ToString();
                objEmployee.Team = objOleDbDataReader["Team"].ToString();
                objEmployee.Grade = objOleDbDataReader["Grade"].ToString();
                objEmployee.WorkPlace = objOleDbDataReader["WorkPlace"].ToString();
                objEmployee.ShiftType = objOleDbDataReader["ShiftType"] == DBNull.Value ? "Single Shift in a Day" : objOleDbDataReader["ShiftType"].ToString();
                objEmployee.OfficialPhone = objOleDbDataReader["OfficialPhone"] == DBNull.Value ? "" : objOleDbDataReader["OfficialPhone"].ToString();
                objEmployee.ExtensionNo = objOleDbDataReader["ExtensionNo"] == DBNull.Value ? "" : objOleDbDataReader["ExtensionNo"].ToString();
                objEmployee.OfficialMobile = objOleDbDataReader["OfficialMobile"] == DBNull.Value ? "" : objOleDbDataReader["OfficialMobile"].ToString();
                objEmployee.PersonaleMailID = objOleDbDataReader["PersonaleMailID"] == DBNull.Value ? "" : objOleDbDataReader["PersonaleMailID"].ToString();
                objEmployee.ShiftGroupId = (objOleDbDataReader["ShiftGroupId"] != DBNull.Value ? Convert.ToInt16(objOleDbDataReader["ShiftGroupId"]) : 0);
                objEmployee.UIDNo = objOleDbDataReader["UIDNo"] == DBNull.Value ? "" : objOleDbDataReader["UIDNo"].ToString();
                objEmployee.PANNo = objOleDbDataReader["PANNo"] == DBNull.Value ? "" : objOleDbDataReader["PANNo"].ToString();
                objEmployee.VoterIdNo = objOleDbDataReader["VoterIdNo"] == DBNull.Value ? "" : objOleDbDataReader["VoterIdNo"].ToString();
            }
            objOleDbDataReader.Close();
            return objEmployee;
        }
        /// <summary>
        /// Collects all EmployeesBio rows of a device code into one object. Password, CardNumber
        /// and RFIDIssuedNoOfTimes are overwritten on each row, so the last row read wins, and a
        /// NULL issue count becomes 1. Each row whose BioId is not "-1" sets the next IsFP flag in
        /// turn, so three such rows set IsFP1 to IsFP3 whatever their BioId values. An eleventh or
        /// later such row sets nothing.
        /// </summary>
        public EmployeeBioDetails GetEmployeeBioDetailsByEmployeeId(string EmployeeCodeInDevice)
        {
            EmployeeBioDetails objEmployeeBioDetails = new EmployeeBioDetails();
            string StrSQL = string.Empty;
            StrSQL = "select * from EmployeesBio where EmployeeCodeInDevice='" + SqlText(EmployeeCodeInDevice) + "'";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            int BioType = 0;
            while (objOleDbDataReader.Read())
            {
                objEmployeeBioDetails.Password = objOleDbDataReader["BioPassword"].ToString();
                objEmployeeBioDetails.CardNumber = objOleDbDataReader["CardNumber"].ToString();
                objEmployeeBioDetails.RFIDIssuedNoOfTimes =objOleDbDataReader["RFIDIssuedNoOfTimes"]!=DBNull.Value? Convert.ToInt16(objOleDbDataReader["RFIDIssuedNoOfTimes"]):1;
                if (objOleDbDataReader["BioId"].ToString() != "-1")
                {
                    BioType++;
                    if (BioType == 1)
                    {
                        objEmployeeBioDetails.IsFP1 = true;
                    }
                    else if (BioType == 2)
                    {
                        objEmployeeBioDetails.IsFP2 = true;
                    }
                    else if (BioType == 3)
                    {
                        objEmployeeBioDetails.IsFP3 = true;
                    }
                    else if (BioType == 4)
                    {
                        objEmployeeBioDetails.IsFP4 = true;
                    }
                    else if (BioType == 5)
                    {
                        objEmployeeBioDetails.IsFP5 = true;
                    }
                    else if (BioType == 6)
                    {
                        objEmployeeBioDetails.IsFP6 = true;
                    }
                    else if (BioType == 7)
                    {
                        objEmployeeBioDetails.IsFP7 = true;
                    }
                    else if (BioType == 8)
                    {
                        objEmployeeBioDetails.IsFP8 = true;
                    }
                    else if (BioType == 9)
                    {
                        objEmployeeBioDetails.IsFP9 = true;
                    }
                    else if (BioType == 10)
                    {
                        objEmployeeBioDetails.IsFP10 = true;
                    }
                }
            }
            objOleDbDataReader.Close();
            return objEmployeeBioDetails;
        }
        /// <summary>
        /// Reads one active employee joined with category, company and department. Inactive
        /// employees, and employees with a missing related row, return a default object. The inner
        /// query selects more columns than are copied into the result.
        /// </summary>
        public EmployeeAllDetails GetEmployeeInnerJoinDetailsByEmployeeId(int EmployeeId)
        {
            EmployeeAllDetails objEmployeeAllDetails = new EmployeeAllDetails();
            string StrSQL = string.Empty;
            StrSQL = "select * from (SELECT EmployeeId, EmployeeName, EmployeeCode, Designation,ShiftGroupId,ShiftRotationMasterId, EmployeeCodeInDevice,StringCode,NumericCode,HolidayGroup,DOB, EmployementType,ReportTo, Status,Location,Grade,Team,LoginName,Gender,DOJ,DOC,ContactNo,UIDNo,PANNo,VoterIdNo,DOR, CategorySName, Categories.CategoryId,TotalDurationFormula,IsDeductBreakHourFromD, Companies.CompanyId, CompanySName,CompanyFName, Departments.DepartmentId, DepartmentSName FROM ((Employees INNER JOIN Categories ON Employees.CategoryId = Categories.CategoryId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId where Employees.RecordStatus=1) a where EmployeeId=" + EmployeeId.ToString();
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            if (objOleDbDataReader.Read())
            {
                objEmployeeAllDetails.CategoryId = Convert.ToInt16(objOleDbDataReader["CategoryId"]);
                objEmployeeAllDetails.CompanyId = Convert.ToInt16(objOleDbDataReader["CompanyId"]);
                objEmployeeAllDetails.DepartmentId = Convert.ToInt16(objOleDbDataReader["DepartmentId"]);
                objEmployeeAllDetails.Designation = objOleDbDataReader["Designation"].ToString();
                objEmployeeAllDetails.EmployeeCode = objOleDbDataReader["EmployeeCode"].ToString();
                objEmployeeAllDetails.EmployeeCodeInDevice = objOleDbDataReader["EmployeeCodeInDevice"].ToString();
                objEmployeeAllDetails.EmployeeId = Convert.ToInt32(objOleDbDataReader["EmployeeId"]);
                objEmployeeAllDetails.EmployeeName = objOleDbDataReader["EmployeeName"].ToString();
                objEmployeeAllDetails.EmployementType = objOleDbDataReader["EmployementType"].ToString();
                objEmployeeAllDetails.Gender = objOleDbDataReader["Gender"].ToString();
                objEmployeeAllDetails.Status = objOleDbDataReader["Status"].ToString();
                objEmployeeAllDetails.Team = objOleDbDataReader["Team"].ToString();
                objEmployeeAllDetails.Grade = objOleDbDataReader["Grade"].ToString();
                objEmployeeAllDetails.CategorySName = objOleDbDataReader["CategorySName"].ToString();
                objEmployeeAllDetails.CompanyFName = objOleDbDataReader["CompanyFName"].ToString();
                objEmployeeAllDetails.CompanySName = objOleDbDataReader["CompanySName"].ToString();
                objEmployeeAllDetails.DepartmentSName = objOleDbDataReader["DepartmentSName"].ToString();
            }
            objOleDbDataReader.Close();
            return objEmployeeAllDetails;
        }

        /// <summary>
        /// Returns "0" when the scalar is null, and ExportEmployeeDetails treats that value as no
        /// match. A NULL EmployeeCode comes back as "".
        /// </summary>
        public string GetEmployeeCodeByEmployeeId(string EmployeeId)
        {
            string returnvalue = "";
            string StrSQL = "select EmployeeCode from Employees where EmployeeId=" + EmployeeId;
            object obj = eTime_ExecuteScalar(StrSQL);
            if (obj == null) { return "0"; }
            returnvalue = eTime_ExecuteScalar(StrSQL).ToString();
            return returnvalue;
        }
        /// <summary>
        /// Appends the ids of active employees matching the caller's WHERE fragment to the ref
        /// string, each followed by a comma. The string is not cleared first, so repeated calls
        /// accumulate. Example: ids 4 and 9 appended to "" give "4,9,".
        /// </summary>
        public void GetEmployeeIds(string filterExpression, ref string EmployeeIds)
        {
            string StrSQL = string.Empty;
            if (filterExpression != "")
            {
                StrSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and " + filterExpression;
            }
            else
            {
                StrSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1";
            }
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            while (objOleDbDataReader.Read())
            {
                EmployeeIds = EmployeeIds + objOleDbDataReader["EmployeeId"].ToString() + ",";
            }
            objOleDbDataReader.Close();
        }
        /// <summary>
        /// Returns "" when no active employee has the code. ImportEmployee treats that as a manager
        /// code that does not resolve.
        /// </summary>
        public string GetEmployeeIdByEmployeeCode(string EmployeeCode)
        {
            string StrSQL = string.Empty;
            string returnvalue = "";
            StrSQL = "select EmployeeId from Employees where RecordStatus=1 and EmployeeCode='" + SqlText(EmployeeCode) + "'";
            object val = eTime_ExecuteScalar(StrSQL);
            if (val == null || val == DBNull.Value) { returnvalue = ""; }
            else { returnvalue = Convert.ToString(val); }
            return returnvalue;
        }
        /// <summary>
        /// Returns "" when no active employee has the code or the device code is NULL.
        /// </summary>
        public string GetEmployeeCodeInDeviceByEmployeeCode(string EmployeeCode)
        {
            string StrSQL = string.Empty;
            string returnvalue = "";
            StrSQL = "select EmployeeCodeInDevice from Employees where RecordStatus=1 and EmployeeCode='" + SqlText(EmployeeCode) + "'";
            object val = eTime_ExecuteScalar(StrSQL);
            if (val == null || val == DBNull.Value) { returnvalue = ""; }
            else { returnvalue = Convert.ToString(val); }
            return returnvalue;
        }
        /// <summary>
        /// Returns "" when no active employee has the login. A NULL Email also comes back as "".
        /// </summary>
        public string GetEmployeeeMailByLogin(string LoginName)
        {
            string StrSQL = string.Empty;
            string returnvalue = "";
            StrSQL = "select Email from Employees where RecordStatus=1 and LoginName='" + SqlText(LoginName) + "'";
            object obj = eTime_ExecuteScalar(StrSQL);
            if (obj != null)
            {
                returnvalue = obj.ToString();
            }
            return returnvalue;
        }
        /// <summary>
        /// Writes the Password value exactly as passed, while ChangePassword encrypts first. The
        /// caller therefore decides which form ends up stored.
        /// </summary>
        public void UpdateEmployeeePassword(string LoginName, string Password)
        {
            string StrSQL = "Update Employees set LoginPassword='" + SqlText(Password) + "' where RecordStatus=1 and LoginName='" + SqlText(LoginName) + "'";
            eTime_ExecuteNonQuery(StrSQL);
        }
        /// <summary>
        /// The code must belong to an active employee, because the scalar result is converted with
        /// ToString directly.
        /// </summary>
        public string GetEmployeeContactNumberByEmployeeCode(string EmployeeCode)
        {
            string StrSQL = string.Empty;
            string returnvalue = "";
            StrSQL = "select ContactNo from Employees where RecordStatus=1 and EmployeeCode='" + SqlText(EmployeeCode) + "'";
            returnvalue = eTime_ExecuteScalar(StrSQL).ToString();
            return returnvalue;
        }
        /// <summary>
        /// Lists every active EmployeeId as a string, in the order the database returns them.
        /// </summary>
        public List<string> GetDistinctEmployeeIds()
        {
            List<string> employeeIds = new List<string>();
            string StrSQL = string.Empty;
            StrSQL = "select EmployeeId from Employees where RecordStatus=1";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            while (objOleDbDataReader.Read())
            {
                employeeIds.Add(objOleDbDataReader["EmployeeId"].ToString());
            }
            objOleDbDataReader.Close();
            return employeeIds;
        }
        /// <summary>
        /// Like GetDistinctEmployeeIds, but appends the caller's WHERE fragment after
        /// RecordStatus=1 with "and". An empty fragment returns all active ids.
        /// </summary>
        public List<string> GetDistinctEmployeewithFilterIds(string strFilterExpression)
        {
            List<string> employeeIds = new List<string>();
            string StrSQL = string.Empty;
            if (strFilterExpression != "")
            {
                StrSQL = "select EmployeeId from Employees where RecordStatus=1 and " + strFilterExpression;
            }
            else
            {
                StrSQL = "select EmployeeId from Employees where RecordStatus=1";
            }
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            while (objOleDbDataReader.Read())
            {
                employeeIds.Add(objOleDbDataReader["EmployeeId"].ToString());
            }
            objOleDbDataReader.Close();
            return employeeIds;
        }
        /// <summary>
        /// Returns the device codes of active employees matching the fragment. An empty fragment
        /// returns every active device code.
        /// </summary>
        public List<string> GetDistinctEmployeeCodeInDeviceswithFilterIds(string strFilterExpression)
        {
            List<string> employeeCodes = new List<string>();
            string StrSQL = string.Empty;
            if (strFilterExpression != "")
            {
                StrSQL = "select EmployeeCodeInDevice from Employees where RecordStatus=1 and " + strFilterExpression;
            }
            else
            {
                StrSQL = "select EmployeeCodeInDevice from Employees where RecordStatus=1";
            }
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            while (objOleDbDataReader.Read())
            {
                employeeCodes.Add(objOleDbDataReader["EmployeeCodeInDevice"].ToString());
            }
            objOleDbDataReader.Close();
            return employeeCodes;
        }
        public List<string> GetDistinctEmployeeCodes()
        {
            List<string> employeeIds = new List<string>();
            string StrSQL = string.Empty;
            StrSQL = "select EmployeeCode from Employees where RecordStatus=1";
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            while (objOleDbDataReader.Read())
            {
                employeeIds.Add(objOleDbDataReader["EmployeeCode"].ToString());
            }
            objOleDbDataReader.Close();
            return employeeIds;
        }
        /// <summary>
        /// Fills comma-terminated id and department lists for active employees whose ShiftType is
        /// "Single Shift in a Day". Both strings grow together, so the nth department belongs to
        /// the nth employee.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string StrSQL = string.Empty;
            if (filterExpression != "")
            {
                StrSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day' and " + filterExpression;
            }
            else
            {
                StrSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day'";
            }
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            while (objOleDbDataReader.Read())
            {
                EmployeeIds = EmployeeIds + objOleDbDataReader["EmployeeId"].ToString() + ",";
                DepartmentIds = DepartmentIds + objOleDbDataReader["DepartmentId"].ToString() + ",";
            }
            objOleDbDataReader.Close();
        }
        /// <summary>
        /// Same as GetEmployeeIdsDepartmentIds but without the ShiftType filter, so every active
        /// employee matching the fragment is included.
        /// </summary>
        public void GetEmployeeIdsDepartmentIdsForLeave(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string StrSQL = string.Empty;
            if (filterExpression != "")
            {
                StrSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and " + filterExpression;
            }
            else
            {
                StrSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1";
            }
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            while (objOleDbDataReader.Read())
            {
                EmployeeIds = EmployeeIds + objOleDbDataReader["EmployeeId"].ToString() + ",";
                DepartmentIds = DepartmentIds + objOleDbDataReader["DepartmentId"].ToString() + ",";
            }
            objOleDbDataReader.Close();
        }
        /// <summary>
        /// Adds or renames a designation. The HTML non-breaking space entity "&amp;nbsp;" counts as
        /// no old name. The old row is deleted, employees are moved to the new name only when an
        /// old name was given, and then the new row is inserted with its notice periods.
        /// </summary>
        public void AddDesignation(string DesignationsName, string DesignationCode, int NormalNoticePeriodRequired, int ProbationNoticePeriodRequired, string OldDesignationsName)
        {
            if (OldDesignationsName == "&nbsp;")
                OldDesignationsName = "";
            string sqlCommand = "Delete from Designations where DesignationsName='" + SqlText(OldDesignationsName) + "'";
            eTime_ExecuteNonQuery(sqlCommand);
            if (OldDesignationsName != "")
            {
                sqlCommand = "Update Employees set Designation='" + SqlText(DesignationsName) + "' where Designation='" + SqlText(OldDesignationsName) + "'";
                eTime_ExecuteNonQuery(sqlCommand);
            }
            sqlCommand = "Insert into Designations(DesignationsName,DesignationCode,NormalNoticePeriodRequired,ProbationNoticePeriodRequired)values('" + SqlText(DesignationsName) + "','" + SqlText(DesignationCode) + "'," + NormalNoticePeriodRequired + "," + ProbationNoticePeriodRequired + ")";
            eTime_ExecuteNonQuery(sqlCommand);
        }
        /// <summary>
        /// Refuses while any employee, active or not, holds the designation. "&amp;nbsp;" is
        /// treated as the empty name.
        /// </summary>
        public string DeleteDesignation(string DesignationsName)
        {
            if (DesignationsName == "&nbsp;")
                DesignationsName = "";
            string sqlCommand = "Select Count(*) from Employees where Designation='" + SqlText(DesignationsName) + "'";
            long count = Convert.ToInt64(eTime_ExecuteScalar(sqlCommand));
            if (count > 0)
            {
                return "Employee is already exists with that Designation, you cannot delete it.";
            }
            else
            {
                sqlCommand = "Delete from Designations where DesignationsName='" + SqlText(DesignationsName) + "'";
                eTime_ExecuteNonQuery(sqlCommand);
                return "Designation Deleted Successfully.";
            }
        }
        /*******************location****************************/
        public void AddLocation(string LocationName, string LocationCode, string OldLocationsName)
        {
            // Same add-or-rename steps as AddDesignation, applied to Locations and
            // Employees.Location.
            if (OldLocationsName == "&nbsp;")
                OldLocationsName = "";
            string sqlCommand = "Delete from Locations where LocationName='" + OldLocationsName + "'";
            eTime_ExecuteNonQuery(sqlCommand);
            if (OldLocationsName != "")
            {
                sqlCommand = "Update Employees set Location='" + LocationName + "' where Location='" + OldLocationsName + "'";
                eTime_ExecuteNonQuery(sqlCommand);
            }
            sqlCommand = "Insert into Locations(LocationName,LocationCode)values('" + LocationName + "','" + LocationCode + "')";
            eTime_ExecuteNonQuery(sqlCommand);
        }
        /// <summary>
        /// Like the three-argument AddLocation, but also stores the three approval workflow ids.
        /// They are written unquoted, so each must be a number.
        /// </summary>
        public void AddLocation(string LocationName, string LocationCode, string OldLocationsName,string LeaveApprovalWorkFlowId,string OdApprovalWorkFlowId,string AttRegularizeApprovalWorkFlowId)
        {
            if (OldLocationsName == "&nbsp;")
                OldLocationsName = "";
            string sqlCommand = "Delete from Locations where LocationName='" + OldLocationsName + "'";
            eTime_ExecuteNonQuery(sqlCommand);
            if (OldLocationsName != "")
            {
                sqlCommand = "Update Employees set Location='" + LocationName + "' where Location='" + OldLocationsName + "'";
                eTime_ExecuteNonQuery(sqlCommand);
            }
            sqlCommand = "Insert into Locations(LocationName,LocationCode,LeaveApprovalWorkFlowId,OdApprovalWorkFlowId,AttRegularizeApprovalWorkFlowId)values('" + LocationName + "','" + LocationCode + "'," + LeaveApprovalWorkFlowId + "," + OdApprovalWorkFlowId + "," + AttRegularizeApprovalWorkFlowId + ")";
            eTime_ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Refuses while any employee, active or not, has the location. Otherwise the location row
        /// is deleted.
        /// </summary>
        public string DeleteLocation(string LocationsName)
        {
            if (LocationsName == "&nbsp;")
                LocationsName = "";
            string sqlCommand = "Select Count(*) from Employees where Location='" + LocationsName + "'";
            long count = Convert.ToInt64(eTime_ExecuteScalar(sqlCommand));
            if (count > 0)
            {
                return "Employee is already exists with that Location, you cannot delete it.";
            }
            else
            {
                sqlCommand = "Delete from Locations where LocationName='" + LocationsName + "'";
                eTime_ExecuteNonQuery(sqlCommand);
                return "Location Deleted Successfully.";
            }
        }
        /// <summary>
        /// Returns the location's OdApprovalWorkFlowId as text, or "0" when the scalar is null. A
        /// NULL column value comes back as "".
        /// </summary>
        public string GetOdApprovalWorkFlowId(string LocationsName)
        {
            string ApprovalWorkFlowId = "0";
            string sqlCommand = "Select OdApprovalWorkFlowId from Locations where LocationName='" + LocationsName + "'";
            object objResult = eTime_ExecuteScalar(sqlCommand);
            if (objResult != null)
            {
                ApprovalWorkFlowId = objResult.ToString();
            }
            return ApprovalWorkFlowId;
        }
        /// <summary>
        /// Same lookup for AttRegularizeApprovalWorkFlowId, with "0" when the scalar is null.
        /// </summary>
        public string GetAttRegularizeApprovalWorkFlowId(string LocationsName)
        {
            string ApprovalWorkFlowId = "0";
            string sqlCommand = "Select AttRegularizeApprovalWorkFlowId from Locations where LocationName='" + LocationsName + "'";
            object objResult = eTime_ExecuteScalar(sqlCommand);
            if (objResult != null)
            {
                ApprovalWorkFlowId = objResult.ToString();
            }
            return ApprovalWorkFlowId;
        }
        /// <summary>
        /// Same lookup for LeaveApprovalWorkFlowId, with "0" when the scalar is null.
        /// </summary>
        public string GetLeaveApprovalWorkFlowId(string LocationsName)
        {
            string ApprovalWorkFlowId = "0";
            string sqlCommand = "Select LeaveApprovalWorkFlowId from Locations where LocationName='" + LocationsName + "'";
            object objResult = eTime_ExecuteScalar(sqlCommand);
            if (objResult != null)
            {
                ApprovalWorkFlowId = objResult.ToString();
            }
            return ApprovalWorkFlowId;
        }

        /// <summary>
        /// Also builds a list of device codes, each wrapped in single quotes: codes 101 and 102
        /// give "'101','102',". All three strings grow together for single-shift employees.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds(string filterExpression, ref string EmployeeIds, ref string DepartmentIds, ref string EmployeeCodeInDevices)
        {
            string StrSQL = string.Empty;
            if (filterExpression != "")
            {
                StrSQL = "select EmployeeId,DepartmentId,EmployeeCodeInDevice from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day' and " + filterExpression;
            }
            else
            {
                StrSQL = "select EmployeeId,DepartmentId,EmployeeCodeInDevice from Employees where RecordStatus=1 and ShiftType ='Single Shift in a Day'";
            }
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            while (objOleDbDataReader.Read())
            {
                EmployeeIds = EmployeeIds + objOleDbDataReader["EmployeeId"].ToString() + ",";
                EmployeeCodeInDevices = EmployeeCodeInDevices + "'" + objOleDbDataReader["EmployeeCodeInDevice"].ToString() + "',";
                DepartmentIds = DepartmentIds + objOleDbDataReader["DepartmentId"].ToString() + ",";
            }
            objOleDbDataReader.Close();
        }
        /// <summary>
        /// Id and department lists for all active employees matching the fragment, with no
        /// ShiftType filter.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds_ForAll(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string StrSQL = string.Empty;
            if (filterExpression != "")
            {
                StrSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1  and " + filterExpression;
            }
            else
            {
                StrSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1";
            }
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            while (objOleDbDataReader.Read())
            {
                EmployeeIds = EmployeeIds + objOleDbDataReader["EmployeeId"].ToString() + ",";
                DepartmentIds = DepartmentIds + objOleDbDataReader["DepartmentId"].ToString() + ",";
            }
            objOleDbDataReader.Close();
        }
        /// <summary>
        /// Builds the same lists as GetEmployeeIdsDepartmentIds_ForAll: active employees matching
        /// the fragment, with no ShiftType filter.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds_EmployeeLeaveSummary(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string StrSQL = string.Empty;
            if (filterExpression != "")
            {
                StrSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and " + filterExpression;
            }
            else
            {
                StrSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1";
            }
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            while (objOleDbDataReader.Read())
            {
                EmployeeIds = EmployeeIds + objOleDbDataReader["EmployeeId"].ToString() + ",";
                DepartmentIds = DepartmentIds + objOleDbDataReader["DepartmentId"].ToString() + ",";
            }
            objOleDbDataReader.Close();
        }
        /// <summary>
        /// Only active employees whose ShiftType is "Multiple Shifts in a Day" are listed.
        /// </summary>
        public void GetEmployeeIdsDepartmentIds_MultiShift(string filterExpression, ref string EmployeeIds, ref string DepartmentIds)
        {
            string StrSQL = string.Empty;
            if (filterExpression != "")
            {
                StrSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Multiple Shifts in a Day' and " + filterExpression;
            }
            else
            {
                StrSQL = "select EmployeeId,DepartmentId from Employees where RecordStatus=1 and ShiftType ='Multiple Shifts in a Day'";
            }
            OleDbDataReader objOleDbDataReader = eTime_ExecuteReader(StrSQL);
            while (objOleDbDataReader.Read())
            {
                EmployeeIds = EmployeeIds + objOleDbDataReader["EmployeeId"].ToString() + ",";
                DepartmentIds = DepartmentIds + objOleDbDataReader["DepartmentId"].ToString() + ",";
            }
            objOleDbDataReader.Close();
        }
        /// <summary>
        /// Returns "" when no row matches or Email is NULL, since Convert.ToString maps both cases
        /// to an empty string.
        /// </summary>
        public string GetEmployeeeMailByEmployeeId(string EmployeeId)
        {
            Employee objEmployee = new Employee();
            string StrSQL = string.Empty;
            string returnvalue = "";
            StrSQL = "select Email from Employees where EmployeeId=" + EmployeeId;
            returnvalue = Convert.ToString(eTime_ExecuteScalar(StrSQL));
            return returnvalue;
        }
        /// <summary>
        /// Inserts a document row from the Hashtable, then returns the largest EmployeeDocumentId
        /// with the same UploadedDate as the new id. UploadedDate must be present, in a form
        /// accepted between # delimiters.
        /// </summary>
        public string AddEditDocument(Hashtable objHashtable)
        {
            string sqlCommand = generateInsertCommand("EmployeeDocuments", objHashtable);
            eTime_ExecuteNonQuery(sqlCommand);
            sqlCommand = "select max(EmployeeDocumentId) from EmployeeDocuments where UploadedDate=#" + objHashtable["UploadedDate"].ToString() + "#;";
            return eTime_ExecuteScalar(sqlCommand).ToString();
        }
        /// <summary>
        /// Deletes one document by id. The id is placed unquoted, so it must be numeric.
        /// </summary>
        public void DeleteDocument(string EmployeeDocumentId)
        {
            string sqlCommand = "Delete from EmployeeDocuments where EmployeeDocumentId=" + EmployeeDocumentId;
            eTime_ExecuteNonQuery(sqlCommand);
        }

        /// <summary>
        /// Runs any non-query statement the caller builds, without changing it.
        /// </summary>
        public void ExecuteSQL(string strSQL)
        {
            eTime_ExecuteNonQuery(strSQL);
        }
    }
}
