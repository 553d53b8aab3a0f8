/*
 * Maps an entity name from a grid screen to a view field or inline SELECT, combines it with a
 * filter, and returns or fills a DataTable with the matching rows. Each public method runs a
 * switch that picks the query text. For some entities it then extends the filter with the company
 * ids of the signed-in non-admin web user, read from the session. The query and filter then go to
 * eTime_FillDataTable or its row-capped variant. When a date range is given, two methods also read
 * one month-suffixed log table per month and add those rows to the result, and attendance rows are
 * then reduced to one per employee and date.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Web;
using eTimeMate;

namespace ralroNor.Data_Access_Layler
{
   /// <summary>
   /// Holds no fields of its own. The vw_ query texts, eTime_FillDataTable,
   /// eTime_FillDataTableWithMaxRecords and the static IsWebApplication and DatabaseType flags come
   /// from the DatabaseGlobal base, so any instance can serve any call and results depend only on
   /// the arguments, the session and those inherited members.
   /// </summary>
   public class DataGridManagement : DatabaseGlobal
    {
        /// <summary>
        /// Returns a new table for EntityName. FilterExpression is optional condition text and may
        /// end in an order by clause, which the company-restriction blocks keep last. When FromDate
        /// is non-empty, ToDate must also parse with Convert.ToDateTime, and the month tables from
        /// FromDate's month through ToDate's month are read and merged in. Only the AttendanceLogs
        /// entity goes through the IsSingleAttTable check and the final deduplication.
        /// </summary>
        public DataTable getDataGridRecords(string EntityName, string FilterExpression = "", string FromDate = "", string ToDate = "")
        {
            // For AttendanceLogs this reference may be replaced near the end by a deduplicated
            // copy, so the caller receives whichever instance the variable holds at return, not
            // necessarily the one created here.
            System.Data.DataTable objDataTable = new System.Data.DataTable();
            // Receives either a vw_ field or an inline SELECT. The month loops further down
            // overwrite it once per month, so after the switch it no longer reliably names the
            // view chosen here.
            string Strviewname = string.Empty;
            // Case labels must be compile-time constants, so every
            // CURLetters.SessionNameSpaces.Entity member used here is a const string. There is no
            // default branch: a name matching no case leaves Strviewname as string.Empty, and that
            // is what gets passed on to the fill call.
            switch(EntityName)
            {

                case CURLetters.SessionNameSpaces.Entity.SystemUser:
                    Strviewname = vw_SystemUsers;
                    break;
                case CURLetters.SessionNameSpaces.Entity.PreserveEmployeeAttendance:
                    Strviewname = vw_PreserveEmployeeAttendance;
                    break;
                case CURLetters.SessionNameSpaces.Entity.PRoll_Month:
                    Strviewname = vw_PRoll_Months;
                    break;
                case CURLetters.SessionNameSpaces.Entity.Permission:
                    Strviewname = vw_Permissions;
                    break;
                case CURLetters.SessionNameSpaces.Entity.Employees:
                    Strviewname = vw_EmployeesDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShiftGroup:
                    Strviewname = vw_MultiShiftGroups;
                    break;
                #region Employee Settings
                // Company, Employee, PayslipEmployee, Employees_Report and several later cases
                // each run the same company-restriction block before picking their query. The
                // blocks differ only in the variable name and in how the CompanyId column is
                // qualified.
                case CURLetters.SessionNameSpaces.Entity.Company:
                    // Switch sections share one declaration space in C#, which is why each
                    // restricted case declares its own distinctly named expression variable
                    // instead of reusing one name.
                    string ExpressionComp = "";
                    // The restriction only runs in the web build with a live session that holds an
                    // objSystemUser entry; desktop callers and sessions without that entry keep
                    // the caller's filter unchanged. Because && short-circuits,
                    // HttpContext.Current is only touched once IsWebApplication is true.
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        // The session entry is read with an as cast into
                        // ralroNor.ClassObj.SystemUser, whose IsAdmin and CompanyIds drive the
                        // decision below.
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        // Admins, and users whose CompanyIds list is empty, get no company
                        // condition. Anyone else is limited to rows whose company id appears in
                        // their list.
                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            // The column is left unqualified here because the Company query reads
                            // from Companies alone. Ids are appended one by one, each followed by
                            // a comma, before the list is closed.
                            ExpressionComp = "CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionComp = ExpressionComp + Ids.ToString() + ",";
                            }
                            // The trailing 0 both closes the list after the last comma and adds id
                            // 0 as a member. With CompanyIds 3 and 7 the result is CompanyId in
                            // (3,7,0).
                            ExpressionComp = ExpressionComp + "0)";
                            // An order by clause has to stay at the end, so when the lower-cased
                            // filter contains " order by" (leading space included) the condition
                            // is inserted just before it. Example: "EmployeeId>5 order by Name"
                            // has " order by" at index 12, giving "EmployeeId>5 and CompanyId in
                            // (3,7,0) order by Name".
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                // The position is found in the lower-cased copy but applied to the
                                // original string. This works because lower-casing leaves ordinary
                                // ASCII filter text at the same length, so the index points at the
                                // same character in both.
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionComp);
                            }
                            else if (FilterExpression != "")
                            {
                                // A filter with no order by clause gets the condition appended
                                // with and. For example "Name like 'A%'" becomes "Name like 'A%'
                                // and CompanyId in (3,7,0)".
                                FilterExpression = FilterExpression + " and " + ExpressionComp;
                            }
                            else
                            {
                                // An empty filter is replaced by the bare condition, so no leading
                                // "and" is produced.
                                FilterExpression = ExpressionComp;
                            }
                        }
                    }
                    // Company rows come from an inline SELECT limited to RecordStatus=1 rather
                    // than from a vw_ field. Any company condition built above is carried
                    // separately in FilterExpression.
                    Strviewname = "Select * from Companies where RecordStatus=1";
                    break;
                case CURLetters.SessionNameSpaces.Entity.Category:
                    // Categories also use an inline SELECT limited to RecordStatus=1, with no
                    // company restriction in any of the three switches.
                    Strviewname = "select * from Categories where RecordStatus=1";
                    break;
                case CURLetters.SessionNameSpaces.Entity.CompanyDepartment:
                    Strviewname = vw_Departments;
                    break;
                // Employee rows get the same company restriction as Company. The difference is
                // that the column is written with the Companies. prefix, matching the other
                // employee-based cases.
                case CURLetters.SessionNameSpaces.Entity.Employee:
                    string ExpressionEmp1 = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionEmp1 = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionEmp1 = ExpressionEmp1 + Ids.ToString() + ",";
                            }
                            // With CompanyIds 3 and 7 this yields Companies.CompanyId in (3,7,0);
                            // the 0 closes the list after the trailing comma.
                            ExpressionEmp1 = ExpressionEmp1 + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionEmp1);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionEmp1;
                            }
                            else
                            {
                                FilterExpression = ExpressionEmp1;
                            }
                        }
                    }
                    Strviewname = vw_Employees;
                    break;

                // The payslip employee list is restricted like Employee. Worked case: an empty
                // FilterExpression and CompanyIds holding only 12 give FilterExpression
                // "Companies.CompanyId in (12,0)", which reaches the fill call with
                // vw_PayslipEmployee.
                case CURLetters.SessionNameSpaces.Entity.PayslipEmployee:
                    string ExpressionEmp2 = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionEmp2 = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionEmp2 = ExpressionEmp2 + Ids.ToString() + ",";
                            }
                            ExpressionEmp2 = ExpressionEmp2 + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionEmp2);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionEmp2;
                            }
                            else
                            {
                                FilterExpression = ExpressionEmp2;
                            }
                        }
                    }
                    Strviewname = vw_PayslipEmployee;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShiftEmployees:
                    Strviewname = vw_MultiShiftEmployees;
                    break;

                // The report variant is restricted the same way. Because the search runs on
                // ToLower(), an upper-case clause is found too: "Active=1 ORDER BY EmployeeCode"
                // has the clause at index 8 and becomes "Active=1 and Companies.CompanyId in (...)
                // ORDER BY EmployeeCode".
                case CURLetters.SessionNameSpaces.Entity.Employees_Report:
                    string ExpressionEmp = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionEmp = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionEmp = ExpressionEmp + Ids.ToString() + ",";
                            }
                            ExpressionEmp = ExpressionEmp + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionEmp);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionEmp;
                            }
                            else
                            {
                                FilterExpression = ExpressionEmp;
                            }
                        }
                    }
                    Strviewname = vw_Employees_Report;
                    break;
                #endregion

                #region Device Setting
                // Device is not company-restricted in this method, although
                // getDataGridRecordsWithMaxRecords restricts it by Devices.CompanyId.
                case CURLetters.SessionNameSpaces.Entity.Device:
                    Strviewname = vw_Devices;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmployeesTimeSheet:
                    Strviewname = vw_EmployeesTimeSheet;
                    break;
                case CURLetters.SessionNameSpaces.Entity.DeleteEmployeesPushDeviceBio:
                    Strviewname = vw_DeleteEmployeesPushDeviceBios;
                    break;
                case CURLetters.SessionNameSpaces.Entity.TimeSheetHours:
                    Strviewname = vw_TimeSheetHours;
                    break;
                // DeviceLog, WebDeviceLog, BackupWebDeviceLog and ExportDeviceLogs pick their base
                // view here. When a date range is passed, the month loop below substitutes a month
                // table name into these same view texts.
                case CURLetters.SessionNameSpaces.Entity.DeviceLog:
                    Strviewname = vw_DeviceLogs;
                    break;
                case CURLetters.SessionNameSpaces.Entity.DailyLOPSettings:
                    Strviewname = vw_DailyLOPSettings;
                    break;
                case CURLetters.SessionNameSpaces.Entity.WebDeviceLog:
                    Strviewname = vw_WebDeviceLog;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_WebDeviceLog:
                    Strviewname = vw_AttCalculation_WebDeviceLog;
                    break;
                case CURLetters.SessionNameSpaces.Entity.CheckDeviceLogs:
                    Strviewname = vw_CheckDeviceLogs;
                    break;
                case CURLetters.SessionNameSpaces.Entity.ShiftRoster:
                    Strviewname = vw_ShiftRoster;
                    break;
                case CURLetters.SessionNameSpaces.Entity.DeviceCommand:
                    Strviewname = vw_DeviceCommand;
                    break;
                case CURLetters.SessionNameSpaces.Entity.ExportDeviceLogs:
                    Strviewname = vw_ExportDeviceLogs;
                    break;
                case CURLetters.SessionNameSpaces.Entity.CanteenItem:
                    Strviewname = vw_CanteenItem;
                    break;
                case CURLetters.SessionNameSpaces.Entity.CanteenTiming:
                    Strviewname = vw_CanteenTimings;
                    break;
                // Biometric records are restricted here by Companies.CompanyId. The other two
                // overloads map EmployeesBio to the same view with no company condition.
                case CURLetters.SessionNameSpaces.Entity.EmployeesBio:
                    string ExpressionSearch = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionSearch = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionSearch = ExpressionSearch + Ids.ToString() + ",";
                            }
                            ExpressionSearch = ExpressionSearch + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionSearch);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionSearch;
                            }
                            else
                            {
                                FilterExpression = ExpressionSearch;
                            }
                        }
                    }
                    Strviewname = vw_EmployeesBios;
                    break;
                // This case and EmployeesPushDeviceBio qualify the column as Employees.CompanyId
                // instead of Companies.CompanyId. Otherwise the IN-list construction and order-by
                // handling are unchanged.
                case CURLetters.SessionNameSpaces.Entity.EmployeesBiosWithcompanyDepartment:
                    string ExpressionBioCompany = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionBioCompany = "Employees.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionBioCompany = ExpressionBioCompany + Ids.ToString() + ",";
                            }
                            ExpressionBioCompany = ExpressionBioCompany + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionBioCompany);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionBioCompany;
                            }
                            else
                            {
                                FilterExpression = ExpressionBioCompany;
                            }
                        }
                    }
                    Strviewname = vw_EmployeesBiosWithcompanyDepartment;
                    break;
                case CURLetters.SessionNameSpaces.Entity.UserInDevice:
                    Strviewname = vw_UserInDevice;
                    break;
                case CURLetters.SessionNameSpaces.Entity.BackupWebDeviceLog:
                    Strviewname = vw_BackupWebDeviceLog;
                    break;
                // The push-device biometric list is restricted here. The ref overload maps the
                // same entity to vw_EmployeesPushDeviceBios without a company condition.
                case CURLetters.SessionNameSpaces.Entity.EmployeesPushDeviceBio:
                    string ExpressionSearchDevice = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionSearchDevice = "Employees.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionSearchDevice = ExpressionSearchDevice + Ids.ToString() + ",";
                            }
                            ExpressionSearchDevice = ExpressionSearchDevice + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionSearchDevice);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionSearchDevice;
                            }
                            else
                            {
                                FilterExpression = ExpressionSearchDevice;
                            }
                        }
                    }
                    Strviewname = vw_EmployeesPushDeviceBios;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmployeesPushUsersFP:
                    Strviewname = vw_EmployeesPushUsersFP;
                    break;
            

                #endregion

                #region LeaveSettings

                case CURLetters.SessionNameSpaces.Entity.LeaveType:
                    Strviewname = vw_LeaveType;
                    break;
               
                case CURLetters.SessionNameSpaces.Entity.ESS_EmployeeLeaveSummary:
                    Strviewname = vw_ESS_EmployeeLeaveSummary;
                    break;

                case CURLetters.SessionNameSpaces.Entity.LeaveTypeFullFinalSettlement:
                    Strviewname = vw_LeaveTypeFullFinalSettlement;
                    break;
                #endregion

                #region Holiday settings
                // Shift and the holiday-group entities below map straight to their views with no
                // company restriction.
                case CURLetters.SessionNameSpaces.Entity.Shift:
                    Strviewname = vw_Shift;
                    break;
                case CURLetters.SessionNameSpaces.Entity.Holiday:
                    Strviewname = vw_Holidays;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmployeeCompOffBrokerDetails:
                    Strviewname = vw_EmployeeCompOffBrokerDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.DepartmentShift:
                    Strviewname = vw_DepartmentShift;
                    break;
                case CURLetters.SessionNameSpaces.Entity.DepartmentMultiShift:
                    Strviewname = vw_DepartmentMultiShift;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmployeeShift:
                    // Employee shift rows are company-restricted here and in
                    // getDataGridRecordsWithMaxRecords. The ref overload returns vw_EmployeeShift
                    // unrestricted.
                    string ExpressionEmployee = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionEmployee = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionEmployee = ExpressionEmployee + Ids.ToString() + ",";
                            }
                            ExpressionEmployee = ExpressionEmployee + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionEmployee);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionEmployee;
                            }
                            else
                            {
                                FilterExpression = ExpressionEmployee;
                            }
                        }
                    }
                    Strviewname = vw_EmployeeShift;
                    break;
                #endregion

                #region LeaveEntry
                // Leave entries are restricted by Companies.CompanyId. As in the other blocks, an
                // order by in the caller's filter stays last after the insertion.
                case CURLetters.SessionNameSpaces.Entity.EmployeeLeaveEntry:
                    string ExpressionLeaveEntry = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionLeaveEntry = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionLeaveEntry = ExpressionLeaveEntry + Ids.ToString() + ",";
                            }
                            ExpressionLeaveEntry = ExpressionLeaveEntry + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionLeaveEntry);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionLeaveEntry;
                            }
                            else
                            {
                                FilterExpression = ExpressionLeaveEntry;
                            }
                        }
                    }
                    Strviewname = vw_EmployeeLeaveEntry;
                    break;

                #endregion

                #region Special Entry
                // Special entries follow the same restriction pattern and then read
                // vw_SpecialEntry.
                case CURLetters.SessionNameSpaces.Entity.EmployeeSpecialEntry:
                    string ExpressionSpecialEntry = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionSpecialEntry = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionSpecialEntry = ExpressionSpecialEntry + Ids.ToString() + ",";
                            }
                            ExpressionSpecialEntry = ExpressionSpecialEntry + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionSpecialEntry);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionSpecialEntry;
                            }
                            else
                            {
                                FilterExpression = ExpressionSpecialEntry;
                            }
                        }
                    }
                    Strviewname = vw_SpecialEntry;
                    break;
                #endregion
                #region Attendance
                // The filter built here is not used for the base attendance query unless
                // IsSingleAttTable is "1". It is still saved further down as the template that
                // each month table's filter is derived from.
                case CURLetters.SessionNameSpaces.Entity.AttendanceLogs:
                    string ExpressionAttendanceLogs = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionAttendanceLogs = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionAttendanceLogs = ExpressionAttendanceLogs + Ids.ToString() + ",";
                            }
                            ExpressionAttendanceLogs = ExpressionAttendanceLogs + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionAttendanceLogs);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionAttendanceLogs;
                            }
                            else
                            {
                                FilterExpression = ExpressionAttendanceLogs;
                            }
                        }
                    }
                    Strviewname = vw_AttCalculation_AttendanceLogs;
                    break;
                // The attendance-register entity is restricted like AttendanceLogs. It takes no
                // part in the month loop or the deduplication, which compare against other names.
                case CURLetters.SessionNameSpaces.Entity.AttendanceLogsAttendanceRegister:
                    string ExpressionAttendanceLogsAttendanceRegister = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionAttendanceLogsAttendanceRegister = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionAttendanceLogsAttendanceRegister = ExpressionAttendanceLogsAttendanceRegister + Ids.ToString() + ",";
                            }
                            ExpressionAttendanceLogsAttendanceRegister = ExpressionAttendanceLogsAttendanceRegister + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionAttendanceLogsAttendanceRegister);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionAttendanceLogsAttendanceRegister;
                            }
                            else
                            {
                                FilterExpression = ExpressionAttendanceLogsAttendanceRegister;
                            }
                        }
                    }
                    Strviewname = vw_AttCalculation_AttendanceRegister;
                    break;
                #endregion
                // The numbered multi-shift attendance entities each map to their own view with no
                // restriction or date handling.
                case CURLetters.SessionNameSpaces.Entity.MultiShiftAttendanceLogs1:
                    Strviewname = vw_MultiShiftAttendanceLogs1;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShiftAttendanceLogs2:
                    Strviewname = vw_MultiShiftAttendanceLogs2;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShiftAttendanceLogs3:
                    Strviewname = vw_MultiShiftAttendanceLogs3;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShiftAttendanceLogs4:
                    Strviewname = vw_MultiShiftAttendanceLogs4;
                    break;
                case CURLetters.SessionNameSpaces.Entity.ShiftGroup:
                    Strviewname = vw_ShiftGroup;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShiftAttendanceLogs5:
                    Strviewname = vw_MultiShiftAttendanceLogs5;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShiftAttendanceLogs6:
                    Strviewname = vw_MultiShiftAttendanceLogs6;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShiftAttendanceLogs7:
                    Strviewname = vw_MultiShiftAttendanceLogs7;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShiftAttendanceLogs8:
                    Strviewname = vw_MultiShiftAttendanceLogs8;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShiftAttendanceLogs9:
                    Strviewname = vw_MultiShiftAttendanceLogs9;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShiftAttendanceLogs_AttClaculation:
                    Strviewname = vw_MultiShiftAttendanceLogs_AttCalculation;
                    break;
                // This label is a string literal rather than an Entity constant, so it matches
                // only the exact text "MultiShiftAttendanceLogs". The inner joins drop log rows
                // whose employee, company or department has no match.
                case "MultiShiftAttendanceLogs":
                    Strviewname = "SELECT MultiShiftAttendanceLogs.*, EmployeeCode, EmployeeName, Designation, EmployementType, Location, Grade, Team, CompanyFName, DepartmentSName FROM ((MultiShiftAttendanceLogs INNER JOIN Employees ON MultiShiftAttendanceLogs.EmployeeId = Employees.EmployeeId) INNER JOIN Companies ON Employees.CompanyId = Companies.CompanyId) INNER JOIN Departments ON Employees.DepartmentId = Departments.DepartmentId";
                    break;
                // The inline query keeps rows with RecordStatus=1 and MultiShiftId above 3.
                // MultiShift_AttCalculation below uses the identical text.
                case CURLetters.SessionNameSpaces.Entity.MultiShift:
                    Strviewname = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3";
                    break;
                /* ################ AttendanceCalculation  ################################ */
                #region AttendanceCalculation

                case CURLetters.SessionNameSpaces.Entity.AttCalculation_EmployeeDetails:
                    Strviewname = vw_AttCalculation_EmployeeDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_EmployeeAuditDetails:
                    Strviewname = vw_AttCalculation_EmployeeAuditDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_DepartmentShiftDetails:
                    Strviewname = vw_AttCalculation_DepartmentShiftDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_ShiftRotationMasterShiftDetails:
                    Strviewname = vw_AttCalculation_ShiftRotationMasterShiftDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_DeviceLogsDetails:
                    Strviewname = vw_AttCalculation_DeviceLogsDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_EmployeeLeaveEntry:
                    Strviewname = vw_AttCalculation_EmployeeLeaveEntry;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_DeviceDetails:
                    Strviewname = vw_AttCalculation_DeviceDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_HolidayDetails:
                    Strviewname = vw_AttCalculation_HolidayDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_LeaveTypeDetails:
                    Strviewname = vw_AttCalculation_LeaveTypeDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_MasterSettingsDetails:
                    Strviewname = vw_AttCalculation_MasterSettingsDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_ShiftDetails:
                    Strviewname = vw_AttCalculation_ShiftDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_ShiftGroup:
                    Strviewname = vw_AttCalculation_ShiftGroup;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_FlexibleShiftDetails:
                    Strviewname = vw_AttCalculation_FlexibleShiftDetails;
                    break;
                // Same inline Companies query as the Company case, but with no company
                // restriction, so every RecordStatus=1 company is returned.
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_Companies:
                    Strviewname = "Select * from Companies where RecordStatus=1";
                    break;

                case CURLetters.SessionNameSpaces.Entity.AttCalculation_Departments:
                    Strviewname = vw_AttCalculation_Departments;
                    break;

                // Same inline Categories query as Category, listed again under its
                // attendance-calculation entity name.
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_Categories:
                    Strviewname = "select * from Categories where RecordStatus=1";
                    break;

                case CURLetters.SessionNameSpaces.Entity.AttCalculation_EmployeeShift:
                    Strviewname = vw_AttCalculation_EmployeeShift;
                    break;
                #endregion

                #region MultiShift
                // Identical SQL to the MultiShift case; both names return the same rows.
                case CURLetters.SessionNameSpaces.Entity.MultiShift_AttCalculation:
                    Strviewname = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3";
                    break;
                #endregion

                #region EmploymentStatus
                case CURLetters.SessionNameSpaces.Entity.EmploymentStatus:
                    Strviewname = vw_EmploymentStatus;
                    break;
                #endregion


                case CURLetters.SessionNameSpaces.Entity.MultiShiftEmployeeShift:
                    Strviewname = vw_MultiShiftEmployeeShift;
                    break;
                #region Message Log

                case CURLetters.SessionNameSpaces.Entity.MessageLogs:
                    Strviewname = vw_MessageLogs;
                    break;
                    #endregion


                case CURLetters.SessionNameSpaces.Entity.EmployeeLeaveCreditHistory:
                    Strviewname = vw_EmployeeLeaveCreditHistory;
                    break;
                #region NoPunch Count
                case CURLetters.SessionNameSpaces.Entity.EmployeeNoPunchSMSDetails:
                    Strviewname = vw_EmployeeNoPunchSMSDetails;
                    break;
                #endregion NoPunch Count
                case CURLetters.SessionNameSpaces.Entity.EmployeeHistory:
                    Strviewname = vw_EmployeeHistory;
                    break;
                case CURLetters.SessionNameSpaces.Entity.LeaveTypeHistory:
                    Strviewname = vw_LeaveTypeHistory;
                    break;
            }
            #region Attendance monthwise Search
            // Every entity other than AttendanceLogs is filled here with the filter as it stands
            // after the switch, including any company condition.
            if (EntityName != CURLetters.SessionNameSpaces.Entity.AttendanceLogs)
            {
                eTime_FillDataTable(Strviewname, FilterExpression, objDataTable);
            }
            else
            {
                // The settings lookup happens only for AttendanceLogs and decides whether the base
                // attendance table is queried with the caller's filter.
                SettingsManagement objSettingManagement = new SettingsManagement();
                bool IsOnlyTodays = false;
                // Any exception while reading the setting is caught and discarded, leaving
                // IsOnlyTodays false, so a failed lookup behaves like the setting being off.
                try
                {
                    string IsSingleAttTable = "";
                    // Only the exact string "1" turns the flag on; any other returned value,
                    // including "true", leaves it off.
                    IsSingleAttTable = objSettingManagement.GetSettingsScaler("MasterSettings", "IsSingleAttTable");
                    if (IsSingleAttTable == "1")
                    {
                        IsOnlyTodays = true;
                    }
                }
                catch (Exception Excpt)
                {

                }
                if (IsOnlyTodays == false)
                {
                    // With the setting off, the caller's filter is replaced by AttendanceLogId=0
                    // for the base table, so that table contributes only rows with that id. The
                    // caller's filter is still kept in FilterExpression and becomes the template
                    // for the month tables below.
                    eTime_FillDataTable(Strviewname, "AttendanceLogId=0", objDataTable);
                }
                else
                {
                    // With the setting on, the base attendance table is queried with the caller's
                    // (possibly company-extended) filter like any other entity.
                    eTime_FillDataTable(Strviewname, FilterExpression, objDataTable);
                }
            }

            #region AttendanceLog Split Account for From and To Months
            // The month pass runs only when FromDate is non-empty. ToDate is then parsed as well,
            // so it must also hold a date that Convert.ToDateTime accepts, or an exception is
            // thrown before any month is read.
            if (FromDate != "")
            {
                // Only Year and Month of these two values are used. The day part carries through
                // AddMonths, which clamps it to the length of each month without skipping a month.
                DateTime FromMonthYear = Convert.ToDateTime(FromDate);
                DateTime ToMonthYear = Convert.ToDateTime(ToDate);
                 //Check the Grid for Attendance Log and also for DevicaLogs

                string FilterExpression1 = FilterExpression;
                // Same-year range example: From in March and To in May gives months 3, 4 and 5.
                // After May, AddMonths(1) reaches month 6, and 6 <= 5 fails. If To's month is
                // earlier than From's, the loop body never runs.
                if (FromMonthYear.Year == ToMonthYear.Year)
                {
                    // The year test in this condition stops the loop once AddMonths crosses into
                    // the next year, for example after December.
                    while (FromMonthYear.Month <= ToMonthYear.Month && FromMonthYear.Year == ToMonthYear.Year)
                    {
                        try
                        {
                            // A fresh table per month keeps each month's rows apart until they are
                            // merged, so a failed month adds nothing.
                            System.Data.DataTable objDataTable1 = new System.Data.DataTable();
                            // These branches compare EntityName with string literals rather than
                            // the Entity constants used in the switch. For an entity matching none
                            // of them, Strviewname and FilterExpression keep their switch values,
                            // and the same query is rerun and merged once per month.
                            if (EntityName == "DeviceLog")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                // Month.ToString() has no leading zero, so month 3 gives
                                // DeviceLogs_3_ and month 11 gives DeviceLogs_11_, each followed
                                // by the year. The month tables have to carry exactly these names.
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                // String.Replace changes every occurrence of the text DeviceLogs
                                // in the view query, so each reference to the base table points at
                                // the month table instead.
                                Strviewname = vw_DeviceLogs.Replace("DeviceLogs", TableName);
                                // The month name is substituted into the saved copy
                                // FilterExpression1, not the previous iteration's filter.
                                // Otherwise March's "DeviceLogs_3_Y" would turn into
                                // "DeviceLogs_4_Y_3_Y" in April, because that text still contains
                                // "DeviceLogs".
                                FilterExpression = FilterExpression1.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                // The web device log view is redirected to the same DeviceLogs_
                                // month tables as DeviceLog; only the base view text differs.
                                Strviewname = vw_WebDeviceLog.Replace("DeviceLogs", TableName);
                                FilterExpression = FilterExpression1.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "BackupWebDeviceLog")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                // Backup web device logs also read from the DeviceLogs_ month
                                // tables through their own view.
                                Strviewname = vw_BackupWebDeviceLog.Replace("DeviceLogs", TableName);
                                FilterExpression = FilterExpression1.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "ExportDeviceLogs")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                // Export device logs follow the same DeviceLogs_ month-table
                                // naming with vw_ExportDeviceLogs.
                                Strviewname = vw_ExportDeviceLogs.Replace("DeviceLogs", TableName);
                                FilterExpression = FilterExpression1.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogs")
                            {

                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                // Attendance uses its own AttendanceLogs_ prefix with the same
                                // month and year format. Its filter comes from FilterExpression1,
                                // which still holds the caller's company-extended filter, not the
                                // AttendanceLogId=0 used for the base table.
                                string TableName = "AttendanceLogs_" + Month.ToString() + "_" + Year.ToString();
                                Strviewname = vw_AttCalculation_AttendanceLogs.Replace("AttendanceLogs", TableName);
                                FilterExpression = FilterExpression1.Replace("AttendanceLogs", TableName);

                            }
                            // Each month's query fills its own table. If the fill call throws, for
                            // example because that month has no table, the catch below skips the
                            // month.
                            eTime_FillDataTable(Strviewname, FilterExpression, objDataTable1);
                            if (objDataTable1.Rows.Count > 0)
                            {
                                // DataTable.Merge appends the month's rows, since neither table
                                // gets a primary key here. Under the default
                                // MissingSchemaAction.Add it also adds any columns the month table
                                // has that objDataTable lacks. Empty months are not merged.
                                objDataTable.Merge(objDataTable1);
                            }
                        }
                        catch (Exception)
                        {

                        }
                        // Advancing outside the try means a month whose query fails is passed over
                        // rather than retried, so the loop still ends.
                        FromMonthYear = FromMonthYear.AddMonths(1);
                    }
                }
                else if (ToMonthYear.Year > FromMonthYear.Year)
                {
                    // Cross-year example: From in November of year Y and To in February of Y+1.
                    // The loop visits Nov Y and Dec Y while the year is smaller, then Jan and Feb
                    // of Y+1 while the month is at most 2, and stops at March Y+1. A ToDate in an
                    // earlier year than FromDate reaches neither branch.
                    while ((FromMonthYear.Year < ToMonthYear.Year || FromMonthYear.Month <= ToMonthYear.Month) && ToMonthYear.Year >= FromMonthYear.Year)
                    {
                        try
                        {
                            // This loop body repeats the same-year body unchanged: per-entity
                            // table renaming from the saved filter, a fill into a fresh table, and
                            // a merge of non-empty results.
                            System.Data.DataTable objDataTable1 = new System.Data.DataTable();
                            if (EntityName == "DeviceLog")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                Strviewname = vw_DeviceLogs.Replace("DeviceLogs", TableName);
                                FilterExpression = FilterExpression1.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                Strviewname = vw_WebDeviceLog.Replace("DeviceLogs", TableName);
                                FilterExpression = FilterExpression1.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "BackupWebDeviceLog")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                Strviewname = vw_BackupWebDeviceLog.Replace("DeviceLogs", TableName);
                                FilterExpression = FilterExpression1.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "ExportDeviceLogs")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                Strviewname = vw_ExportDeviceLogs.Replace("DeviceLogs", TableName);
                                FilterExpression = FilterExpression1.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogs")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "AttendanceLogs_" + Month.ToString() + "_" + Year.ToString();
                                Strviewname = vw_AttCalculation_AttendanceLogs.Replace("AttendanceLogs", TableName);
                                FilterExpression = FilterExpression1.Replace("AttendanceLogs", TableName);
                            }
                            // Same fill as in the same-year loop; a month whose fill throws is
                            // caught below and contributes no rows.
                            eTime_FillDataTable(Strviewname, FilterExpression, objDataTable1);
                            if (objDataTable1.Rows.Count > 0)
                            {
                                // Months are merged in calendar order after the base rows, which
                                // matters for the deduplication below because it keeps the
                                // earliest row of each group.
                                objDataTable.Merge(objDataTable1);
                            }
                        }
                        catch (Exception)
                        {

                        }
                        // Moving by one month across December rolls the year forward, which is
                        // what lets the first half of the condition eventually become false.
                        FromMonthYear = FromMonthYear.AddMonths(1);
                    }
                }
            }
            //removing duplicate the from and to - AttendanceLogs
            if (EntityName == CURLetters.SessionNameSpaces.Entity.AttendanceLogs && objDataTable.Rows.Count > 0)
            {
                // Under Oracle, EmployeeId is read with Field<decimal>. Field<T> throws
                // InvalidCastException if the column holds a different type, and nothing here
                // catches it.
                if (DatabaseGlobal.DatabaseType == "Oracle")
                {
                    // GroupBy keeps groups in order of first appearance and First() takes the
                    // earliest row, so for one employee and date a base-table row wins over a
                    // later month row. The Rows.Count check matters because CopyToDataTable throws
                    // on an empty sequence.
                    objDataTable = objDataTable.AsEnumerable()
                                .GroupBy(row => new { RowID = row.Field<decimal>("EmployeeId"), RowDate = row.Field<System.DateTime>("AttendanceDate") })
                                .Select(g => g.First()).CopyToDataTable();
                }
                else
                {
                    // Other databases group on the raw boxed values. Anonymous-type equality calls
                    // Equals on each member, so two boxed ints or DateTimes with equal values land
                    // in the same group, without needing a particular column type.
                    objDataTable = objDataTable.AsEnumerable()
                               .GroupBy(row => new { RowID = row["EmployeeId"], RowDate = row["AttendanceDate"] })
                               .Select(g => g.First()).CopyToDataTable();
                }
            }
            #endregion
            // For AttendanceLogs this is the deduplicated copy; for every other entity it is the
            // table filled and merged above.
            return objDataTable;
            #endregion
        }
        /// <summary>
        /// Works like getDataGridRecords but passes MaxRecords to eTime_FillDataTableWithMaxRecords
        /// for the base query. Month tables added afterwards go through eTime_FillDataTable, which
        /// takes no cap, so the result can hold more than MaxRecords rows. AttendanceLogs has no
        /// IsSingleAttTable check here.
        /// </summary>
        public DataTable getDataGridRecordsWithMaxRecords(string EntityName, string FilterExpression = "", int MaxRecords = 0, string FromDate = "", string ToDate = "")
        {
            System.Data.DataTable objDataTable = new System.Data.DataTable();
            string Strviewname = string.Empty;
            // This switch covers a different set of entities from the first method, for example
            // Designation, Location, Customer and Candidate appear only here, and some shared
            // entities are mapped or restricted differently.
            switch (EntityName)
            {

                case CURLetters.SessionNameSpaces.Entity.SystemUser:
                    Strviewname = vw_SystemUsers;
                    break;
                case CURLetters.SessionNameSpaces.Entity.ApprovalWorkFlow:
                    Strviewname = vw_ApprovalWorkFlow;
                    break;
                #region Leave Management
                case CURLetters.SessionNameSpaces.Entity.EmployeeLeaveManualEntry:
                    Strviewname = vw_EmployeeLeaveManualEntry;
                    break;
                #endregion
                case CURLetters.SessionNameSpaces.Entity.RoleGroup:
                    Strviewname = vw_RoleGroup;
                    break;
                case CURLetters.SessionNameSpaces.Entity.OveEmpLeavesBalance:
                    Strviewname = vw_OveEmpLeavesBalance;
                    break;
                #region Salary Field Timings

                case CURLetters.SessionNameSpaces.Entity.PreserveEmployeeAttendance:
                    Strviewname = vw_PreserveEmployeeAttendance;
                    break;
                #endregion
                case CURLetters.SessionNameSpaces.Entity.EmployeeFinalSettlementDetails:
                    Strviewname = vw_EmployeeFinalSettlementDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.Permission:
                    Strviewname = vw_Permissions;
                    break;
                            case CURLetters.SessionNameSpaces.Entity.DeleteEmployeesPushDeviceBio:
                    Strviewname = vw_DeleteEmployeesPushDeviceBios;
                    break;
                case CURLetters.SessionNameSpaces.Entity.DailyLOPSettings:
                    Strviewname = vw_DailyLOPSettings;
                    break;
                // Biometric records with company and department are restricted by
                // Employees.CompanyId, with the order-by insertion, exactly as in
                // getDataGridRecords.
                case CURLetters.SessionNameSpaces.Entity.EmployeesBiosWithcompanyDepartment:
                    string ExpressionBioCompany = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionBioCompany = "Employees.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionBioCompany = ExpressionBioCompany + Ids.ToString() + ",";
                            }
                            ExpressionBioCompany = ExpressionBioCompany + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionBioCompany);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionBioCompany;
                            }
                            else
                            {
                                FilterExpression = ExpressionBioCompany;
                            }
                        }
                    }
                    Strviewname = vw_EmployeesBiosWithcompanyDepartment;
                    break;


                #region Employee Settings
                // Company is restricted here with a shorter block than in the first method.
                case CURLetters.SessionNameSpaces.Entity.Company:
                    string ExpressionComp = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionComp = "CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionComp = ExpressionComp + Ids.ToString() + ",";
                            }
                            ExpressionComp = ExpressionComp + "0)";
                            // This branch does not look for an order by clause: the condition is
                            // appended after whatever the filter holds, or stands alone when the
                            // filter is empty.
                            FilterExpression = FilterExpression != "" ? FilterExpression + " and " + ExpressionComp : ExpressionComp;
                        }
                    }
                    Strviewname = "Select * from Companies where RecordStatus=1";
                    break;
                case CURLetters.SessionNameSpaces.Entity.Category:
                    Strviewname = "select * from Categories where RecordStatus=1";
                    break;
                case CURLetters.SessionNameSpaces.Entity.Designation:
                    Strviewname = vw_Designation;
                    break;
                case CURLetters.SessionNameSpaces.Entity.Location:
                    Strviewname = vw_Location;
                    break;
                case CURLetters.SessionNameSpaces.Entity.Department:
                    Strviewname = vw_Departments;
                    break;
                case CURLetters.SessionNameSpaces.Entity.PRoll_Month:
                    Strviewname = vw_PRoll_Months;
                    break;
                case CURLetters.SessionNameSpaces.Entity.HolidayGroup:
                    Strviewname = vw_HolidayGroup;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmploymentStatus:
                    Strviewname = vw_EmploymentStatus;
                    break;
                case CURLetters.SessionNameSpaces.Entity.LeaveAllotmentByCategory:
                    Strviewname = vw_LeaveAllotmentByCategory;
                    break;

                case CURLetters.SessionNameSpaces.Entity.MultiShiftGroup:
                    Strviewname = vw_MultiShiftGroups;
                    break;
                case CURLetters.SessionNameSpaces.Entity.ShiftGroup:
                    Strviewname = vw_ShiftGroup;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_EmployeeAuditDetails:
                    Strviewname = vw_AttCalculation_EmployeeAuditDetails;
                    break;
                #endregion

                #region Project Management
                case CURLetters.SessionNameSpaces.Entity.Customer:
                    Strviewname = vw_Customers;
                    break;
                case CURLetters.SessionNameSpaces.Entity.Project:
                    Strviewname = vw_Projects;
                    break;
                #endregion
                #region Recruitment Management
                case CURLetters.SessionNameSpaces.Entity.JobTitle://JobTitle
                    Strviewname = vw_JobTitle;
                    break;
                case CURLetters.SessionNameSpaces.Entity.Vacancy:
                    Strviewname = vw_Vacancy;
                    break;
                case CURLetters.SessionNameSpaces.Entity.Candidate:
                    Strviewname = vw_Candidate;
                    break;
                #endregion
                case CURLetters.SessionNameSpaces.Entity.EmployeesTimeSheet:
                    Strviewname = vw_EmployeesTimeSheet;
                    break;
                case CURLetters.SessionNameSpaces.Entity.TimeSheetHours:
                    Strviewname = vw_TimeSheetHours;
                    break;

                case CURLetters.SessionNameSpaces.Entity.Training:
                    Strviewname = vw_Training;
                    break;
                #region Employee Settings
                case CURLetters.SessionNameSpaces.Entity.EmployeeDocuments:
                    Strviewname = vw_EmployeeDocuments;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmployeeTraining:
                    Strviewname = vw_EmployeeTraining;
                    break;
                // Employee rows are restricted by Companies.CompanyId with the order-by insertion,
                // then read from vw_Employees.
                case CURLetters.SessionNameSpaces.Entity.Employee:
                    string ExpressionEmp1 = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionEmp1 = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionEmp1 = ExpressionEmp1 + Ids.ToString() + ",";
                            }
                            ExpressionEmp1 = ExpressionEmp1 + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionEmp1);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionEmp1;
                            }
                            else
                            {
                                FilterExpression = ExpressionEmp1;
                            }
                        }
                    }
                    Strviewname = vw_Employees;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmployeeFamilyMember:
                    Strviewname = vw_EmployeeFamilyMembers;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmployeeAuditLogs:
                    Strviewname = vw_AuditLogDetails;
                    break;
                #endregion
                #region Device Setting
                // Unlike the other two overloads, Device is company-restricted here, using the
                // Devices.CompanyId column. With CompanyIds 3 and 7 the condition is
                // Devices.CompanyId in (3,7,0).
                case CURLetters.SessionNameSpaces.Entity.Device:
                    string ExpressionDevice1 = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionDevice1 = "Devices.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionDevice1 = ExpressionDevice1 + Ids.ToString() + ",";
                            }
                            ExpressionDevice1 = ExpressionDevice1 + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionDevice1);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionDevice1;
                            }
                            else
                            {
                                FilterExpression = ExpressionDevice1;
                            }
                        }
                    }
                    Strviewname = vw_Devices;
                    break;
                case CURLetters.SessionNameSpaces.Entity.SearchDeviceUser:
                    Strviewname = vw_SearchDeviceUsers;
                    break;
                case CURLetters.SessionNameSpaces.Entity.DeviceLog:
                    Strviewname = vw_DeviceLogs;
                    break;
                case CURLetters.SessionNameSpaces.Entity.WebDeviceLog:
                    Strviewname = vw_WebDeviceLog;
                    break;
                case CURLetters.SessionNameSpaces.Entity.BackupWebDeviceLog:
                    Strviewname = vw_BackupWebDeviceLog;
                    break;
                // This method reads vw_DeviceCommands, a different field from the vw_DeviceCommand
                // used by the other two overloads.
                case CURLetters.SessionNameSpaces.Entity.DeviceCommand:
                    Strviewname = vw_DeviceCommands;
                    break;
                case CURLetters.SessionNameSpaces.Entity.CanteenItem:
                    Strviewname = vw_CanteenItem;
                    break;
                case CURLetters.SessionNameSpaces.Entity.CanteenTiming:
                    Strviewname = vw_CanteenTimings;
                    break;
                // EmployeesBio is unrestricted in this method, whereas getDataGridRecords adds the
                // company condition for it.
                case CURLetters.SessionNameSpaces.Entity.EmployeesBio:
                    Strviewname = vw_EmployeesBios;
                    break;

                #endregion

                #region Leave Settings
                case CURLetters.SessionNameSpaces.Entity.LeaveType:
                    Strviewname = vw_LeaveType;
                    break;

                #endregion

                #region Holiday settings
                case CURLetters.SessionNameSpaces.Entity.Shift:
                    Strviewname = vw_Shift;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShift:
                    Strviewname = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3";
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShift_AttCalculation:
                    Strviewname = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3";
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShiftEmployeeShift:
                    Strviewname = vw_MultiShiftEmployeeShift;
                    break;
                case CURLetters.SessionNameSpaces.Entity.DepartmentMultiShift:
                    Strviewname = vw_DepartmentMultiShift;
                    break;
                case CURLetters.SessionNameSpaces.Entity.ShiftRoster:
                    Strviewname = vw_ShiftRoster;
                    break;
                case CURLetters.SessionNameSpaces.Entity.Holiday:
                    Strviewname = vw_Holidays;
                    break;
                case CURLetters.SessionNameSpaces.Entity.DepartmentShift:
                    Strviewname = vw_DepartmentShift;
                    break;
                // Employee shift rows are restricted by Companies.CompanyId here as in the first
                // method.
                case CURLetters.SessionNameSpaces.Entity.EmployeeShift:
                    string ExpressionEmployee = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionEmployee = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionEmployee = ExpressionEmployee + Ids.ToString() + ",";
                            }
                            ExpressionEmployee = ExpressionEmployee + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionEmployee);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionEmployee;
                            }
                            else
                            {
                                FilterExpression = ExpressionEmployee;
                            }
                        }
                    }
                    Strviewname = vw_EmployeeShift;
                    break;
                #endregion

                #region LeaveEntry
                // Leave entries get the same restriction; EmployeeCompOffRequest right after has
                // none.
                case CURLetters.SessionNameSpaces.Entity.EmployeeLeaveEntry:
                    string ExpressionLeaveEntry = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionLeaveEntry = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionLeaveEntry = ExpressionLeaveEntry + Ids.ToString() + ",";
                            }
                            ExpressionLeaveEntry = ExpressionLeaveEntry + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionLeaveEntry);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionLeaveEntry;
                            }
                            else
                            {
                                FilterExpression = ExpressionLeaveEntry;
                            }
                        }
                    }
                    Strviewname = vw_EmployeeLeaveEntry;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmployeeCompOffRequest:
                    Strviewname = vw_EmployeeCompOffRequest;
                    break;
                #endregion

                #region Special Entry
                // Special entries are restricted by Companies.CompanyId before vw_SpecialEntry is
                // chosen.
                case CURLetters.SessionNameSpaces.Entity.EmployeeSpecialEntry:
                    string ExpressionSpecialEntry = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionSpecialEntry = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionSpecialEntry = ExpressionSpecialEntry + Ids.ToString() + ",";
                            }
                            ExpressionSpecialEntry = ExpressionSpecialEntry + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionSpecialEntry);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionSpecialEntry;
                            }
                            else
                            {
                                FilterExpression = ExpressionSpecialEntry;
                            }
                        }
                    }
                    Strviewname = vw_SpecialEntry;
                    break;
                #endregion
                #region Attendance
                // Here the restricted attendance filter is used directly for the capped base
                // query, because this method has no IsSingleAttTable branch.
                case CURLetters.SessionNameSpaces.Entity.AttendanceLogs:
                    string ExpressionAttendanceLogs = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionAttendanceLogs = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionAttendanceLogs = ExpressionAttendanceLogs + Ids.ToString() + ",";
                            }
                            ExpressionAttendanceLogs = ExpressionAttendanceLogs + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionAttendanceLogs);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionAttendanceLogs;
                            }
                            else
                            {
                                FilterExpression = ExpressionAttendanceLogs;
                            }
                        }
                    }
                    Strviewname = vw_AttCalculation_AttendanceLogs;
                    break;
                // The grid-display attendance entity is unrestricted, but it does take part in the
                // month loop with the AttendanceLogs_ tables.
                case CURLetters.SessionNameSpaces.Entity.AttendanceLogsGridDisplay:
                    Strviewname = vw_AttendanceLogsGridDisplay;
                    break;
                #endregion
                case CURLetters.SessionNameSpaces.Entity.MessageLogs:
                    Strviewname = vw_MessageLogs;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmployeeLeaveCreditHistory:
                    Strviewname = vw_EmployeeLeaveCreditHistory;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShiftEmployees:
                    Strviewname = vw_MultiShiftEmployees;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmployeeHistory:
                    Strviewname = vw_EmployeeHistory;
                    break;
                case CURLetters.SessionNameSpaces.Entity.LeaveTypeHistory:
                    Strviewname = vw_LeaveTypeHistory;
                    break;
            }
            // Only this base query is capped by MaxRecords. What a value of 0, the default, means
            // is decided inside eTime_FillDataTableWithMaxRecords.
            eTime_FillDataTableWithMaxRecords(Strviewname, FilterExpression, objDataTable,MaxRecords);
            #region AttendanceLog Split Account for From and To Months
            if (FromDate != "")
            {
                // The filter is saved after the switch, so each month's attendance filter starts
                // from the company-extended text and substitutions do not pile up across months.
                string FilterExpression1 = FilterExpression;
                DateTime FromMonthYear = Convert.ToDateTime(FromDate);
                DateTime ToMonthYear = Convert.ToDateTime(ToDate);
                // Same month-by-month walk as in getDataGridRecords: it covers months within one
                // year, and the branch below handles ranges crossing a year boundary.
                if (FromMonthYear.Year == ToMonthYear.Year)
                {
                    while (FromMonthYear.Month <= ToMonthYear.Month && FromMonthYear.Year == ToMonthYear.Year)
                    {
                        try
                        {
                            System.Data.DataTable objDataTable1 = new System.Data.DataTable();                        
                            // For the three device-log entities only the view text is redirected
                            // to the month table. FilterExpression is passed unchanged, so a
                            // filter naming DeviceLogs still refers to the base table name.
                            if (EntityName == "DeviceLog")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                Strviewname = vw_DeviceLogs.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                Strviewname = vw_WebDeviceLog.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "BackupWebDeviceLog")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                Strviewname = vw_BackupWebDeviceLog.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogs")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "AttendanceLogs_" + Month.ToString() + "_" + Year.ToString();
                                // Attendance rewrites the filter first and the view second. The
                                // two are independent, since each starts from an unmodified source
                                // string.
                                FilterExpression = FilterExpression1.Replace("AttendanceLogs", TableName);
                                Strviewname = vw_AttCalculation_AttendanceLogs.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogsGridDisplay")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "AttendanceLogs_" + Month.ToString() + "_" + Year.ToString();
                                FilterExpression = FilterExpression1.Replace("AttendanceLogs", TableName);
                                // The grid-display view is redirected to the same AttendanceLogs_
                                // month tables as the attendance view.
                                Strviewname = vw_AttendanceLogsGridDisplay.Replace("AttendanceLogs", TableName);
                            }
                            // If this fill throws, the month is skipped and its rows are not
                            // imported.
                            eTime_FillDataTable(Strviewname, FilterExpression, objDataTable1);
                            foreach (System.Data.DataRow dr in objDataTable1.Rows)
                            {
                                // ImportRow copies each row's values only into columns
                                // objDataTable already has. Month-table columns missing from the
                                // base result are dropped, unlike the Merge used in
                                // getDataGridRecords.
                                objDataTable.ImportRow(dr);
                            }
                        }
                        catch (Exception)
                        {

                        }
                        // Advancing after the try keeps the loop moving even when a month's query
                        // fails.
                        FromMonthYear = FromMonthYear.AddMonths(1);
                    }
                }
                else if (ToMonthYear.Year > FromMonthYear.Year)
                {
                    // Same cross-year condition as in getDataGridRecords: from November of one
                    // year to February of the next it visits Nov, Dec, Jan and Feb, then stops.
                    while ((FromMonthYear.Year < ToMonthYear.Year || FromMonthYear.Month <= ToMonthYear.Month) && ToMonthYear.Year >= FromMonthYear.Year)
                    {
                        try
                        {
                            System.Data.DataTable objDataTable1 = new System.Data.DataTable();
                            if (EntityName == "DeviceLog")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                Strviewname = vw_DeviceLogs.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "WebDeviceLog")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                Strviewname = vw_WebDeviceLog.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "BackupWebDeviceLog")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "DeviceLogs_" + Month.ToString() + "_" + Year.ToString();
                                Strviewname = vw_BackupWebDeviceLog.Replace("DeviceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogs")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "AttendanceLogs_" + Month.ToString() + "_" + Year.ToString();
                                FilterExpression = FilterExpression1.Replace("AttendanceLogs", TableName);
                                Strviewname = vw_AttCalculation_AttendanceLogs.Replace("AttendanceLogs", TableName);
                            }
                            else if (EntityName == "AttendanceLogsGridDisplay")
                            {
                                int Month = FromMonthYear.Month;
                                int Year = FromMonthYear.Year;
                                string TableName = "AttendanceLogs_" + Month.ToString() + "_" + Year.ToString();
                                FilterExpression = FilterExpression1.Replace("AttendanceLogs", TableName);
                                Strviewname = vw_AttendanceLogsGridDisplay.Replace("AttendanceLogs", TableName);
                            }
                            eTime_FillDataTable(Strviewname, FilterExpression, objDataTable1);
                            foreach (System.Data.DataRow dr in objDataTable1.Rows)
                            {
                                // Rows are imported in month order after the capped base rows, so
                                // deduplication below keeps the base row when both exist.
                                objDataTable.ImportRow(dr);
                            }
                        }
                        catch (Exception)
                        {

                        }
                        FromMonthYear = FromMonthYear.AddMonths(1);
                    }
                }
            }
            //removing duplicate the from and to - AttendanceLogs
            try
            {
                // The deduplication is wrapped in a try; any exception leaves objDataTable as it
                // was, with duplicates from the base and month tables still present.
                if (EntityName == CURLetters.SessionNameSpaces.Entity.AttendanceLogs && objDataTable.Rows.Count > 0)
                {

                    // The Oracle path expects EmployeeId as decimal, matching getDataGridRecords.
                    if (DatabaseGlobal.DatabaseType == "Oracle")
                    {
                        objDataTable = objDataTable.AsEnumerable()
                                    .GroupBy(row => new { RowID = row.Field<decimal>("EmployeeId"), RowDate = row.Field<System.DateTime>("AttendanceDate") })
                                    .Select(g => g.First()).CopyToDataTable();
                    }
                    else
                    {
                        // Here EmployeeId is read with Field<int>, so a column of another type
                        // throws and the catch returns the table undeduplicated.
                        // getDataGridRecords compares boxed values instead and does not depend on
                        // the column type.
                        objDataTable = objDataTable.AsEnumerable()
                                   .GroupBy(row => new { RowID = row.Field<int>("EmployeeId"), RowDate = row.Field<System.DateTime>("AttendanceDate") })
                                   .Select(g => g.First()).CopyToDataTable();
                    }

                }
            }
            catch (Exception)
            {

            }
            #endregion
            // Returns the possibly replaced table; callers must not hold on to a reference
            // obtained earlier.
            return objDataTable;
        }

        /// <summary>
        /// Fills the caller's table instead of returning one, with no date range, no month tables
        /// and no deduplication. FilterExpression is a value parameter, so the company condition
        /// added to it is not visible to the caller.
        /// </summary>
        public void getDataGridRecords(string EntityName, string FilterExpression, ref System.Data.DataTable objDataTable)
        {
            string Strviewname = string.Empty;

            // The entity set here is narrower again. Several entities that are company-restricted
            // elsewhere, such as EmployeeShift and EmployeeLeaveEntry, map straight to their
            // views.
            switch (EntityName)
            {

                case CURLetters.SessionNameSpaces.Entity.SystemUser:
                    Strviewname = vw_SystemUsers;
                    break;
                #region Salary Field Timings

                case CURLetters.SessionNameSpaces.Entity.PRoll_Month:
                    Strviewname = vw_PRoll_Months;
                    break;

                case CURLetters.SessionNameSpaces.Entity.PreserveEmployeeAttendance:
                    Strviewname = vw_PreserveEmployeeAttendance;
                    break;
                #endregion
                case CURLetters.SessionNameSpaces.Entity.DeleteEmployeesPushDeviceBio:
                    Strviewname = vw_DeleteEmployeesPushDeviceBios;
                    break;
                case CURLetters.SessionNameSpaces.Entity.Permission:
                    Strviewname = vw_Permissions;
                    break;
                case CURLetters.SessionNameSpaces.Entity.DailyLOPSettings:
                    Strviewname = vw_DailyLOPSettings;
                    break;
                #region Company Employee
                // As in the capped method, the Company condition is appended without looking for
                // an order by clause.
                case CURLetters.SessionNameSpaces.Entity.Company:
                    string ExpressionComp = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionComp = "CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionComp = ExpressionComp + Ids.ToString() + ",";
                            }
                            ExpressionComp = ExpressionComp + "0)";
                            FilterExpression = FilterExpression != "" ? FilterExpression + " and " + ExpressionComp : ExpressionComp;
                        }
                    }
                    Strviewname = "Select * from Companies where RecordStatus=1";
                    break;
                #region Employees Details
                // Restricted by Employees.CompanyId with the usual order-by insertion, as in the
                // other two overloads.
                case CURLetters.SessionNameSpaces.Entity.EmployeesBiosWithcompanyDepartment:
                    string ExpressionBioCompany = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionBioCompany = "Employees.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionBioCompany = ExpressionBioCompany + Ids.ToString() + ",";
                            }
                            ExpressionBioCompany = ExpressionBioCompany + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionBioCompany);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionBioCompany;
                            }
                            else
                            {
                                FilterExpression = ExpressionBioCompany;
                            }
                        }
                    }
                    Strviewname = vw_EmployeesBiosWithcompanyDepartment;
                    break;


                case CURLetters.SessionNameSpaces.Entity.Category:
                    Strviewname = "select * from Categories where RecordStatus=1";
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmploymentStatus:
                    Strviewname = vw_EmploymentStatus;
                    break;
                case CURLetters.SessionNameSpaces.Entity.CompanyDepartment:
                    Strviewname = vw_Departments;
                    break;
                
                case CURLetters.SessionNameSpaces.Entity.MultiShiftGroup:
                    Strviewname = vw_MultiShiftGroups;
                    break;
                // Employee restriction here handles only one exact sort clause rather than any "
                // order by".
                case CURLetters.SessionNameSpaces.Entity.Employee:
                    string ExpressionSearch = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionSearch = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionSearch = ExpressionSearch + Ids.ToString() + ",";
                            }
                            ExpressionSearch = ExpressionSearch + "0)";
                            // Contains is case-sensitive and needs the exact text "order by
                            // StringCode asc, NumericCode asc". Any other order by, or different
                            // spacing or casing, falls through to the append branch.
                            if (FilterExpression.Contains("order by StringCode asc, NumericCode asc"))
                            {
                                // Example: "RecordStatus=1 order by StringCode asc, NumericCode
                                // asc" with CompanyIds 3 becomes "RecordStatus=1  and
                                // Companies.CompanyId in (3,0) order by StringCode asc,
                                // NumericCode asc"; the doubled space comes from the inserted
                                // leading space.
                                FilterExpression = FilterExpression.Replace("order by StringCode asc, NumericCode asc", " and " + ExpressionSearch + " order by StringCode asc, NumericCode asc");
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionSearch;
                            }
                            else
                            {
                                FilterExpression = ExpressionSearch;
                            }
                        }
                    }
                    Strviewname = vw_Employees;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_EmployeeAuditDetails:
                    Strviewname = vw_AttCalculation_EmployeeAuditDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmployeeFamilyMember:
                    Strviewname = vw_EmployeeFamilyMembers;
                    break;
                // The report view is restricted with the general " order by" search, unlike the
                // Employee case just above.
                case CURLetters.SessionNameSpaces.Entity.Employees_Report:
                    string ExpressionEmp = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionEmp = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionEmp = ExpressionEmp + Ids.ToString() + ",";
                            }
                            ExpressionEmp = ExpressionEmp + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionEmp);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionEmp;
                            }
                            else
                            {
                                FilterExpression = ExpressionEmp;
                            }
                        }
                    }
                    Strviewname = vw_Employees_Report;
                    break;
                #endregion
                #endregion

                #region Device Setting
                #region Device
                // Device maps to vw_Devices without a company condition in this overload.
                case CURLetters.SessionNameSpaces.Entity.Device:
                    Strviewname = vw_Devices;
                    break;
                case CURLetters.SessionNameSpaces.Entity.DeviceLog:
                    Strviewname = vw_DeviceLogs;
                    break;
                case CURLetters.SessionNameSpaces.Entity.DeviceCommand:
                    Strviewname = vw_DeviceCommand;
                    break;
                case CURLetters.SessionNameSpaces.Entity.MultiShift:
                    Strviewname = "SELECT * FROM MultiShifts where  RecordStatus=1 and MultiShiftId>3";
                    break;
                case CURLetters.SessionNameSpaces.Entity.ExportDeviceLogs:
                    Strviewname = vw_ExportDeviceLogs;
                    break;
                case CURLetters.SessionNameSpaces.Entity.CanteenItem:
                    Strviewname = vw_CanteenItem;
                    break;
                case CURLetters.SessionNameSpaces.Entity.CanteenTiming:
                    Strviewname = vw_CanteenTimings;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmployeesBio:
                    Strviewname = vw_EmployeesBios;
                    break;
                case CURLetters.SessionNameSpaces.Entity.EmployeesPushDeviceBio:
                    Strviewname = vw_EmployeesPushDeviceBios;
                    break;
                #endregion

                #endregion

                #region LeaveSettings

                case CURLetters.SessionNameSpaces.Entity.LeaveType:
                    Strviewname = vw_LeaveType;
                    break;


                #endregion

                #region Holiday settings
                case CURLetters.SessionNameSpaces.Entity.Shift:
                    Strviewname = vw_Shift;
                    break;
                case CURLetters.SessionNameSpaces.Entity.Holiday:
                    Strviewname = vw_Holidays;
                    break;
                case CURLetters.SessionNameSpaces.Entity.DepartmentShift:
                    Strviewname = vw_DepartmentShift;
                    break;
                // EmployeeShift is unrestricted here, while the other two methods add the
                // Companies.CompanyId condition.
                case CURLetters.SessionNameSpaces.Entity.EmployeeShift:
                    Strviewname = vw_EmployeeShift;
                    break;
                #endregion

                #region LeaveEntry
                case CURLetters.SessionNameSpaces.Entity.EmployeeLeaveEntry:
                    Strviewname = vw_EmployeeLeaveEntry;
                    break;

                #endregion

                #region Special Entry
                case CURLetters.SessionNameSpaces.Entity.EmployeeSpecialEntry:
                    Strviewname = vw_SpecialEntry;
                    break;
                #endregion


                #region Attendance
                // Attendance is restricted and filled with the caller's filter directly; this
                // overload has no IsSingleAttTable check and reads no month tables.
                case CURLetters.SessionNameSpaces.Entity.AttendanceLogs:
                    string ExpressionAttendanceLogs = "";
                    if (DatabaseGlobal.IsWebApplication == true && HttpContext.Current.Session != null && HttpContext.Current.Session["objSystemUser"] != null)
                    {
                        ralroNor.ClassObj.SystemUser objSystemUser = HttpContext.Current.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

                        if (!Convert.ToBoolean(objSystemUser.IsAdmin) && objSystemUser.CompanyIds.Count > 0)
                        {
                            ExpressionAttendanceLogs = "Companies.CompanyId in (";
                            foreach (var Ids in objSystemUser.CompanyIds)
                            {
                                ExpressionAttendanceLogs = ExpressionAttendanceLogs + Ids.ToString() + ",";
                            }
                            ExpressionAttendanceLogs = ExpressionAttendanceLogs + "0)";
                            if (FilterExpression.ToLower().IndexOf(" order by") >= 0)
                            {
                                int OrderByPossition = FilterExpression.ToLower().IndexOf(" order by");
                                FilterExpression = FilterExpression.Insert(OrderByPossition, " and " + ExpressionAttendanceLogs);
                            }
                            else if (FilterExpression != "")
                            {
                                FilterExpression = FilterExpression + " and " + ExpressionAttendanceLogs;
                            }
                            else
                            {
                                FilterExpression = ExpressionAttendanceLogs;
                            }
                        }
                    }
                    Strviewname = vw_AttCalculation_AttendanceLogs;
                    break;

                #endregion
                #region AttendanceCalculation
               
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_EmployeeDetails:
                    Strviewname = vw_AttCalculation_EmployeeDetails;
                    break;

                case CURLetters.SessionNameSpaces.Entity.AttCalculation_DepartmentShiftDetails:
                    Strviewname = vw_AttCalculation_DepartmentShiftDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_ShiftRotationMasterShiftDetails:
                    Strviewname = vw_AttCalculation_ShiftRotationMasterShiftDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_DeviceLogsDetails:
                    Strviewname = vw_AttCalculation_DeviceLogsDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_EmployeeLeaveEntry:
                    Strviewname = vw_AttCalculation_EmployeeLeaveEntry;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_DeviceDetails:
                    Strviewname = vw_AttCalculation_DeviceDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_HolidayDetails:
                    Strviewname = vw_AttCalculation_HolidayDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_LeaveTypeDetails:
                    Strviewname = vw_AttCalculation_LeaveTypeDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_MasterSettingsDetails:
                    Strviewname = vw_AttCalculation_MasterSettingsDetails;
                    break;
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_ShiftDetails:
                    Strviewname = vw_AttCalculation_ShiftDetails;
                    break;

                // Same unrestricted inline Companies query as in getDataGridRecords.
                case CURLetters.SessionNameSpaces.Entity.AttCalculation_Companies:
                    Strviewname = "Select * from Companies where RecordStatus=1";
                    break;

                case CURLetters.SessionNameSpaces.Entity.AttCalculation_Departments:
                    Strviewname = vw_AttCalculation_Departments;
                    break;

                case CURLetters.SessionNameSpaces.Entity.AttCalculation_Categories:
                    Strviewname = "select * from Categories where RecordStatus=1";
                    break;

                case CURLetters.SessionNameSpaces.Entity.AttCalculation_EmployeeShift:
                    Strviewname = vw_AttCalculation_EmployeeShift;
                    break;
                #endregion

                #region Employee History
                case CURLetters.SessionNameSpaces.Entity.EmployeeHistory:
                    Strviewname = vw_EmployeeHistory;
                    break;
                case CURLetters.SessionNameSpaces.Entity.LeaveTypeHistory:
                    Strviewname = vw_LeaveTypeHistory;
                    break;
                #endregion
            }
            // The result goes straight into the caller's table; an unmatched EntityName passes
            // string.Empty as the query text.
            eTime_FillDataTable(Strviewname, FilterExpression, objDataTable);
        }


        
        /// <summary>
        /// Runs caller-built SQL with an empty filter. No entity lookup or company restriction is
        /// applied, so any company scoping has to be written into strSQL itself.
        /// </summary>
        public void getDataGridRecordsWithSQL(string strSQL,ref System.Data.DataTable objDataTable)
        {
            eTime_FillDataTable(strSQL, "", objDataTable);
        }
    }
}
