/*
 * Builds id/name lookup lists from database tables and either binds them to Windows Forms or
 * ASP.NET list controls or returns them as a DataTable. Every method follows the same path. It
 * maps a list name to a SQL text, which is either a prebuilt LI_ query inherited from
 * DatabaseGlobal or one assembled around a filter. It then fills a DataTable through the inherited
 * eTime_FillDataTable, prepends placeholder rows and binds or returns the result. Company and
 * device lists are narrowed by two comma-separated company-id strings: the shared
 * DatabaseGlobal.strLogedInUserCompanyIds and a per-call session string. Most methods read the
 * value from the first result column and the text from the second, so each query keeps the Id,
 * Name order.
 */
#region NameSpaces


using System;
using System.Data;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Windows.Forms;


using eTimeMate;
using ralroNor;
using ralroNor.ClassObj;

#endregion


namespace ralroNor.Data_Access_Layler
{
    /// <summary>
    /// Lookup-list loader layered on DatabaseGlobal. It declares no fields of its own and takes the
    /// LI_ query texts, the database type, the company-id string and the query runner from the base
    /// class.
    /// </summary>
    public class ListManagement : DatabaseGlobal
    {

        #region Constructors and Destructors

        /// <summary>
        /// Parameterless constructor with no setup; each method below works only from its
        /// arguments, the web session and what DatabaseGlobal supplies.
        /// </summary>
        public ListManagement() { }

        #endregion

        #region Member Methods

        #region ComboBox

        /// <summary>
        /// get All Items of List Table and bind them to the ComboBox
        /// </summary>
        /// <param name="ListTableName">Table Name</param>
        /// <param name="objComboBox">ComboBox instance</param>
        public void GetItems_ComboBox(string ListTableName, ComboBox objComboBox, string FilterExpression, Boolean isAll, Boolean isNonetoAdd = false, string strLogedInUserSessionCompaniesIds = "",
            Boolean isAbsentAdd = false)
        {
            // Receives the query result. Once eTime_FillDataTable has run, the code below expects
            // an Id column first and a Name column second.
            DataTable oldedDataTable = new DataTable();
            // SQL text picked by the switch below. A ListTableName that matches no case leaves it
            // empty when it is passed to eTime_FillDataTable.
            string TableString = string.Empty;

            // In the web build, a non-admin user who has company ids in the session gets those ids
            // appended to strLogedInUserSessionCompaniesIds, followed by a trailing 0. For
            // CompanyIds 3 and 7 and an empty argument, the string becomes "3,7,0", so a later IN
            // list also takes CompanyId 0. Admins and users whose CompanyIds list is empty leave
            // the parameter as the caller passed it.
            if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session["objSystemUser"] != null)
            {
                SystemUser objSysUser = (System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
                if (!Convert.ToBoolean(objSysUser.IsAdmin) && objSysUser.CompanyIds.Count > 0)
                {
                    foreach (object item in objSysUser.CompanyIds)
                    {
                        strLogedInUserSessionCompaniesIds += item.ToString() + ",";
                    }
                    strLogedInUserSessionCompaniesIds += "0";
                }
            }


            // Names are matched exactly and case-sensitively. Cases with an if/else build their
            // SQL around FilterExpression when it is non-empty and fall back to the LI_ text when
            // it is empty. Cases that assign an LI_ text directly ignore FilterExpression.
            switch (ListTableName)
            {
                // Company appends one IN clause per non-empty id string and joins them with "and",
                // so a company must be in both lists. With global "2,5" and session "5,9,0" the
                // filter is "CompanyId in (2,5) and CompanyId in (5,9,0)", which leaves only
                // company 5.
                case "Company":
                    if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression += (FilterExpression != "" ? " and " : "") + "CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ")";
                    }
                    if (strLogedInUserSessionCompaniesIds != "")
                    {
                        FilterExpression += (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";
                    }

                    // With a filter, " and " must come before RecordStatus=1. With none, the else
                    // branch produces "where  RecordStatus=1". Either way only companies with
                    // RecordStatus=1 are listed, ordered by short name.
                    if (FilterExpression != "")
                    {
                        TableString = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        TableString = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;

                // In this case, and in HolidayGroup, ShiftRoster, ShiftGroup, MultiShiftGroup and
                // the expense sub-category case, the caller's filter directly follows where. It
                // then forms the whole condition, with no RecordStatus check added.
                case "ReasonForLeaving":
                    if (FilterExpression != "")
                    {
                        TableString = "Select ResignationCode as Id, ResignationReason as Name From PRoll_ReasonForLeaving  where " + FilterExpression + " order by ResignationReason";
                    }
                    else
                    {
                        TableString = LI_ReasonForLeaving;
                    }
                    break;
                case "Permission":
                    if (FilterExpression != "")
                    {
                        TableString = "SELECT PermissionId as Id, Permission as Name FROM Permissions where " + FilterExpression + " order by Permission";
                    }
                    else
                    {
                        TableString = LI_Permission;
                    }
                    break;

                // SQL Server convert style 103 renders PayrollMonth as dd/mm/yyyy, and
                // right(...,7) keeps the mm/yyyy part as the label. Rows come newest month first
                // because of the descending order.
                case "SalaryMonthYear":
                    if (FilterExpression != "")
                    {
                        TableString = "SELECT PayrollMonthId as Id, right(convert(varchar(10),PayrollMonth,103),7) as Name FROM PRoll_Month where " + FilterExpression + " order by PayrollMonth desc";
                    }
                    else
                    {
                        TableString = LI_SalaryMonthYear;
                    }
                    break;
                // The caller's filter is wrapped in parentheses after RecordStatus=1, so an OR
                // inside it cannot pull in inactive departments. Category, Shift, FlexibleShift,
                // MultiShift, ShiftWithWeeklyOff and Employee use the same wrapping.
                case "Department":
                    if (FilterExpression != "")
                    {
                        TableString = "Select DepartmentId as Id, DepartmentSName as Name From Departments where RecordStatus=1 and (" + FilterExpression + ") order by DepartmentSName";
                    }
                    else
                    {
                        TableString = LI_Department;
                    }
                    break;
                case "HolidayGroup":
                    if (FilterExpression != "")
                    {
                        TableString = "Select HolidayGroupId as Id, HolidayGroupName as Name From HolidayGroups where " + FilterExpression + " order by HolidayGroupName";
                    }
                    else
                    {
                        TableString = LI_HolidayGroup;
                    }
                    break;
                // Chooses the restricted-holiday query text by DatabaseGlobal.DatabaseType, which
                // must read exactly "MS Access", "SQL Server" or "Oracle"; any other value leaves
                // RestHolstr empty. A filter is added as " where ..." after the chosen text, with
                // no ordering appended here.
                case "RestrcitedHoliday":
                    string RestHolstr = "";
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        RestHolstr = LI_RestrcitedHoliday_MSAccess;
                    }
                    else if (DatabaseGlobal.DatabaseType == "SQL Server")
                    {
                        RestHolstr = LI_RestrcitedHoliday_SQLServer;
                    }
                    else if (DatabaseGlobal.DatabaseType == "Oracle")
                    {
                        RestHolstr = LI_RestrcitedHoliday_Oracle;
                    }
                    if (FilterExpression != "")
                    {
                        TableString = RestHolstr + " where " + FilterExpression;
                    }
                    else
                    {
                        TableString = RestHolstr;
                    }
                    break;
                case "Category":
                    if (FilterExpression != "")
                    {
                        TableString = "Select CategoryId as Id, CategorySName as Name From Categories where RecordStatus=1 and (" + FilterExpression + ") order by CategorySName";
                    }
                    else
                    {
                        TableString = LI_Category;
                    }
                    break;
                // Shift lists only ids above 4. By contrast, ShiftWithWeeklyOff excludes only 2, 3
                // and 4, so id 1 appears in that list but never in this one.
                case "Shift":
                    if (FilterExpression != "")
                    {
                        TableString = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and (" + FilterExpression + ") order by ShiftCode";
                    }
                    else
                    {
                        TableString = LI_Shift;
                    }
                    break;

                // Same rule as Shift, restricted further to rows whose ShiftScheduleType is
                // 'Flexible'.
                case "FlexibleShift":
                    if (FilterExpression != "")
                    {
                        TableString = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and ShiftScheduleType='Flexible' and (" + FilterExpression + ") order by ShiftCode";
                    }
                    else
                    {
                        TableString = LI_FlexibleShift;
                    }
                    break;
                case "MultiShiftGroup":
                    if (FilterExpression != "")
                    {
                        TableString = "Select MultiShiftGroupId as Id, MultiShiftGroupSName as Name From MultiShiftGroups where " + FilterExpression + " order by MultiShiftGroupSName";
                    }
                    else
                    {
                        TableString = LI_MultiShiftGroup;
                    }
                    break;
                // MultiShift drops ids 2 and 3 and sorts by id rather than by code, unlike the
                // other shift lists.
                case "MultiShift":
                    if (FilterExpression != "")
                    {
                        TableString = "Select MultiShiftId as Id, MultiShiftCode as Name From MultiShifts where   RecordStatus=1 and MultiShiftId Not in(2,3) and (" + FilterExpression + ") order by MultiShiftId";
                    }
                    else
                    {
                        TableString = LI_MultiShift;
                    }
                    break;
                // The label joins name and code with a hyphen, so a row with name N and code 42
                // shows "N-42". Only active employees are listed, sorted by name.
                case "Employee":
                    if (FilterExpression != "")
                    {
                        TableString = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where RecordStatus=1 and (" + FilterExpression + ") order by EmployeeName";
                    }
                    else
                    {
                        TableString = LI_Employee;
                    }
                    break;
                // AllEmployee adds neither a RecordStatus condition nor an ordering when a filter
                // is given; the filter alone decides which employees appear.
                case "AllEmployee":
                    if (FilterExpression != "")
                    {
                        TableString = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where " + FilterExpression;
                    }
                    else
                    {
                        TableString = LI_AllEmployee;
                    }
                    break;
                // Keeps id 1 and every id above 4, dropping ids 2, 3 and 4, and requires
                // RecordStatus=1 when filtered.
                case "ShiftWithWeeklyOff":
                    if (FilterExpression != "")
                    {
                        TableString = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId not in(2,3,4) and  RecordStatus=1 and (" + FilterExpression + ") order by ShiftCode";
                    }
                    else
                    {
                        TableString = LI_ShiftWithWeeklyOff;
                    }
                    break;

                case "ShiftRoster":
                    if (FilterExpression != "")
                    {
                        TableString = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster where " + FilterExpression + " order by ShiftRotationMasterName";
                    }
                    else
                    {
                        TableString = LI_ShiftRoster;
                    }
                    break;
                case "ShiftGroup":
                    if (FilterExpression != "")
                    {
                        TableString = "Select ShiftGroupId as Id, ShiftGroupCode as Name From ShiftGroups where " + FilterExpression + " order by ShiftGroupCode";
                    }
                    else
                    {
                        TableString = LI_ShiftGroup;
                    }
                    break;
                // From here to EmploymentStatus, each case assigns its LI_ text as is, so any
                // FilterExpression passed in has no effect on these lists.
                case "Designation":
                    TableString = LI_Designation;
                    break;
                case "ExpenseSubCategory":
                    if (FilterExpression != "")
                    {
                        TableString = "SELECT ExpenseSubCategoryId as Id,  ExpenseSubCategory as Name FROM PRoll_ExpenseSubCategory where " + FilterExpression;
                    }
                    else
                    {
                        TableString = LI_ExpenseSubCategory;
                    }
                    break;
                case "ExpenseCategory":
                    TableString = LI_ExpenseCategory;
                    break;
                case "Location":
                    TableString = LI_Location;
                    break;
                case "Grade":
                    TableString = LI_Grade;
                    break;
                case "Team":
                    TableString = LI_Team;
                    break;
                case "EmploymentType":
                    TableString = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    TableString = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    TableString = LI_CanteenItem;
                    break;
                case "LeaveType":
                    TableString = LI_LeaveType;
                    break;
                case "LeaveTypeWithRHAndCOFF":
                    TableString = LI_LeaveTypeWithRHAndCOFF;
                    break;
                case "Employees":
                    TableString = LI_Employees;
                    break;
                case "EmploymentStatus":
                    TableString = LI_EmploymentStatus;
                    break;

                // Device discards the caller's filter and starts from DeviceId>4. Each non-empty
                // company string adds an IN clause with 0 appended, so devices with CompanyId 0
                // stay visible to restricted users. Global "2,5" gives "DeviceId>4 and CompanyId
                // in (2,5,0)". A session string already ends in 0, so its list repeats 0, which IN
                // accepts.
                case "Device":
                    FilterExpression = "DeviceId>4";
                    if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression += " and CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ",0)";
                    }
                    if (strLogedInUserSessionCompaniesIds != "")
                    {
                        FilterExpression += " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    }
                    TableString = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;

                // Identical to Device except that the bound is DeviceId>5, so device 5 is also
                // left out.
                case "Device_withoutME":
                    FilterExpression = "DeviceId>5";
                    if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression += " and CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ",0)";
                    }
                    if (strLogedInUserSessionCompaniesIds != "")
                    {
                        FilterExpression += " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    }
                    TableString = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;
            }

            // Runs the chosen SQL into oldedDataTable with an empty second argument. The
            // placeholder rows and the binding below assume the table now has Id and Name columns
            // in that order.
            eTime_FillDataTable(TableString, "", oldedDataTable);

            // Each placeholder row is inserted at index 0, so a later one ends up above an earlier
            // one. With isAll, isAbsentAdd and isNonetoAdd all true, the list starts None, Absent,
            // All, then the query rows. All and None both carry value 0, so the value alone cannot
            // tell them apart.
            DataRow objNewRow;
            if (isAll)
            {
                
                objNewRow = oldedDataTable.NewRow();
                // "ID" and "NAME" differ in case from the Id and Name aliases in the SQL.
                // DataTable column lookup falls back to a case-insensitive match, so they write to
                // those same columns.
                objNewRow["ID"] = 0;
                objNewRow["NAME"] = "All";

                oldedDataTable.Rows.InsertAt(objNewRow, 0);
            }
            if (isAbsentAdd)
            {

                objNewRow = oldedDataTable.NewRow();
                // Absent is given value 100, which the caller can test for after selection; it is
                // inserted above All when both flags are set.
                objNewRow["ID"] = 100;
                objNewRow["Name"] = "Absent";

                oldedDataTable.Rows.InsertAt(objNewRow, 0);
            }

            if (isNonetoAdd)
            {
                objNewRow = oldedDataTable.NewRow();
                // None is inserted last and so always becomes the first item when requested.
                objNewRow["ID"] = 0;
                objNewRow["NAME"] = "None";

                oldedDataTable.Rows.InsertAt(objNewRow, 0);
            }




            // Value and text members are taken by column position, not by name, so every query
            // above must select the id first and the label second.
            objComboBox.ValueMember = oldedDataTable.Columns[0].ColumnName;
            objComboBox.DisplayMember = oldedDataTable.Columns[1].ColumnName;
            // Assigning DataSource is what fills the Windows ComboBox; the table is handed over
            // directly rather than copied into items.
            objComboBox.DataSource = oldedDataTable;
        }

        /// <summary>
        /// get All Items of List Table and bind them to the DropDownList
        /// </summary>
        /// <param name="ListTableName">Table Name</param>
        /// <param name="objComboBox">DropDownList instance</param>
        public void GetItems_ComboBox(string ListTableName, DropDownList objComboBox, string FilterExpression = "", Boolean isAll = false,string strLogedInUserSessionCompaniesIds="",Boolean isNonetoAdd=false,
            Boolean isAbsentAdd = false)
        {
            // Same flow as the Windows ComboBox overload, but it binds an ASP.NET DropDownList.
            // Its optional parameters come in a different order, with the session ids before
            // isNonetoAdd. It also accepts extra names such as RoleGroup, ApprovalWorkFlow,
            // Customer, JobTitles, Vacancy, EmployeeDeviceCode, ModeOfPayment and the leave-type
            // variants.
            DataTable oldedDataTable = new DataTable();
            string TableString = string.Empty;

            // Same session merge as in the Windows overload: a non-admin user's company ids plus a
            // trailing 0 are appended to the session-id parameter before the switch reads it.
            if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session["objSystemUser"] != null)
            {
                SystemUser objSysUser = (System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
                if (!Convert.ToBoolean(objSysUser.IsAdmin) && objSysUser.CompanyIds.Count > 0)
                {
                    foreach (object item in objSysUser.CompanyIds)
                    {
                        strLogedInUserSessionCompaniesIds += item.ToString() + ",";
                    }
                    strLogedInUserSessionCompaniesIds += "0";
                }
            }


            switch (ListTableName)
            {
                // Company narrows by both id strings joined with "and", and always requires
                // RecordStatus=1.
                case "Company":
                    if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression += (FilterExpression != "" ? " and " : "") + "CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ")";
                    }
                    if (strLogedInUserSessionCompaniesIds != "")
                    {
                        FilterExpression += (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";
                    }

                    if (FilterExpression != "")
                    {
                        TableString = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        TableString = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;

                case "SalaryMonthYear":
                    if (FilterExpression != "")
                    {
                        TableString = "SELECT PayrollMonthId as Id, right(convert(varchar(10),PayrollMonth,103),7) as Name FROM PRoll_Month where " + FilterExpression + " order by PayrollMonth desc";
                    }
                    else
                    {
                        TableString = LI_SalaryMonthYear;
                    }
                    break;
                case "AllEmployee":
                    if (FilterExpression != "")
                    {
                        TableString = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where " + FilterExpression;
                    }
                    else
                    {
                        TableString = LI_AllEmployee;
                    }
                    break;
                // RoleGroup places the caller's filter bare after where. After the fill, this
                // method also inserts a ReportingManager row for this list name.
                case "RoleGroup":
                    if (FilterExpression != "")
                    {
                        TableString = "SELECT  RoleGroupId as Id,  RoleGroupName as Name FROM RoleGroup where " + FilterExpression + " order by RoleGroupName";
                    }
                    else
                    {
                        TableString = LI_RoleGroup;
                    }
                    break;
                case "ReasonForLeaving":
                    if (FilterExpression != "")
                    {
                        TableString = "Select ResignationCode as Id, ResignationReason as Name From PRoll_ReasonForLeaving  where " + FilterExpression + " order by ResignationReason";
                    }
                    else
                    {
                        TableString = LI_ReasonForLeaving;
                    }
                    break;
                case "Permission":
                    if (FilterExpression != "")
                    {
                        TableString = "SELECT PermissionId as Id, Permission as Name FROM Permissions where " + FilterExpression + " order by Permission";
                    }
                    else
                    {
                        TableString = LI_Permission;
                    }
                    break;

                case "Department":
                    if (FilterExpression != "")
                    {
                        TableString = "Select DepartmentId as Id, DepartmentSName as Name From Departments where RecordStatus=1 and (" + FilterExpression + ") order by DepartmentSName";
                    }
                    else
                    {
                        TableString = LI_Department;
                    }
                    break;
                case "HolidayGroup":
                    if (FilterExpression != "")
                    {
                        TableString = "Select HolidayGroupId as Id, HolidayGroupName as Name From HolidayGroups where " + FilterExpression + " order by HolidayGroupName";
                    }
                    else
                    {
                        TableString = LI_HolidayGroup;
                    }
                    break;

                case "ExpenseSubCategory":
                    if (FilterExpression != "")
                    {
                        TableString = "SELECT ExpenseSubCategoryId as Id,  ExpenseSubCategory as Name FROM PRoll_ExpenseSubCategory where " + FilterExpression;
                    }
                    else
                    {
                        TableString = LI_ExpenseSubCategory;
                    }
                    break;

                // ApprovalWorkFlow applies the filter as the whole condition and adds no ordering,
                // so row order is whatever the database returns.
                case "ApprovalWorkFlow":
                    if (FilterExpression != "")
                    {
                        TableString = "SELECT ApprovalWorkFlowId as Id,  WorkFlowName as Name FROM ApprovalWorkFlow where " + FilterExpression;
                    }
                    else
                    {
                        TableString = LI_ApprovalWorkFlow;
                    }
                    break;
                case "ExpenseCategory":
                    TableString = LI_ExpenseCategory;
                    break;

                // Customer, JobTitles and Vacancy each use the bare filter and sort by their name
                // column.
                case "Customer":
                    if (FilterExpression != "")
                    {
                        TableString = "Select CustomerId as Id, CustomerName as Name From Customers  where " + FilterExpression + " order by CustomerName";
                    }
                    else
                    {
                        TableString = LI_Customer;
                    }
                    break;
                case "JobTitles":
                    if (FilterExpression != "")
                    {
                        TableString = "Select JobTitleId as Id, JobTitleName as Name From JobTitles  where " + FilterExpression + " order by JobTitleName";
                    }
                    else
                    {
                        TableString = LI_JobTitle;
                    }
                    break;
                case "Vacancy":
                    if (FilterExpression != "")
                    {
                        TableString = "Select VacancyId as Id, VacancyName as Name From Vacancies  where " + FilterExpression + " order by VacancyName";
                    }
                    else
                    {
                        TableString = LI_Vacancy;
                    }
                    break;
                // Here only MS Access and SQL Server are tested, and every other DatabaseType
                // falls to the Oracle text, so RestHolstr is never left empty.
                case "RestrcitedHoliday":
                    string RestHolstr = "";
                    if (DatabaseGlobal.DatabaseType == "MS Access")
                    {
                        RestHolstr = LI_RestrcitedHoliday_MSAccess;
                    }
                    else
                    {
                        if (DatabaseGlobal.DatabaseType == "SQL Server")
                        {
                            RestHolstr = LI_RestrcitedHoliday_SQLServer;
                        }
                        else
                        {
                            RestHolstr = LI_RestrcitedHoliday_Oracle;
                        }
                    }

                    if (FilterExpression != "")
                    {
                        TableString = RestHolstr + " where " + FilterExpression;
                    }
                    else
                    {
                        TableString = RestHolstr;
                    }
                    break;
                case "Category":
                    if (FilterExpression != "")
                    {
                        TableString = "Select CategoryId as Id, CategorySName as Name From Categories where RecordStatus=1 and (" + FilterExpression + ") order by CategorySName";
                    }
                    else
                    {
                        TableString = LI_Category;
                    }
                    break;
                case "Employee":
                    if (FilterExpression != "")
                    {
                        TableString = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where RecordStatus=1 and (" + FilterExpression + ") order by EmployeeName";
                    }
                    else
                    {
                        TableString = LI_Employee;
                    }
                    break;
                // EmployeeDeviceCode labels employees with EmployeeCodeInDevice instead of
                // EmployeeCode. RecordStatus=1 is required whether or not a filter is given.
                case "EmployeeDeviceCode":
                    if (FilterExpression != "")
                    {
                        TableString = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCodeInDevice as Name From Employees  where " + FilterExpression + " and RecordStatus=1 order by EmployeeName";
                    }
                    else
                    {
                        TableString = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCodeInDevice as Name From Employees  where RecordStatus=1 order by EmployeeName";
                    }
                    break;
                case "Shift":
                    if (FilterExpression != "")
                    {
                        TableString = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and (" + FilterExpression + ") order by ShiftCode";
                    }
                    else
                    {
                        TableString = LI_Shift;
                    }
                    break;

                case "FlexibleShift":
                    if (FilterExpression != "")
                    {
                        TableString = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and ShiftScheduleType='Flexible' and (" + FilterExpression + ") order by ShiftCode";
                    }
                    else
                    {
                        TableString = LI_FlexibleShift;
                    }
                    break;
                // ModeOfPayment selects the same column as both Id and Name, so the bound value is
                // the text itself rather than a number. EmploymentStatus below does the same with
                // Status.
                case "ModeOfPayment":
                    if (FilterExpression != "")
                    {
                        TableString = "Select ModeOfPayment as Id, ModeOfPayment as Name From PRoll_ModeOfPayment where " + FilterExpression;
                    }
                    else
                    {
                        TableString = LI_ModeOfPayment;
                    }
                    break;
                 case "EmploymentStatus":
                    if (FilterExpression != "")
                    {
                        TableString = "SELECT Status as Id, Status as Name FROM EmploymentStatus where " + FilterExpression;
                    }
                    else
                    {
                        TableString = LI_EmploymentStatus;
                    }
                    break;
                case "ShiftWithWeeklyOff":
                    if (FilterExpression != "")
                    {
                        TableString = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId not in(2,3,4) and  RecordStatus=1 and (" + FilterExpression + ") order by ShiftCode";
                    }
                    else
                    {
                        TableString = LI_ShiftWithWeeklyOff;
                    }
                    break;
                case "ShiftGroup":
                    if (FilterExpression != "")
                    {
                        TableString = "Select ShiftGroupId as Id, ShiftGroupCode as Name From ShiftGroups where " + FilterExpression + " order by ShiftGroupCode";
                    }
                    else
                    {
                        TableString = LI_ShiftGroup;
                    }
                    break;
                case "MultiShiftGroup":
                    if (FilterExpression != "")
                    {
                        TableString = "Select MultiShiftGroupId as Id, MultiShiftGroupSName as Name From MultiShiftGroups where " + FilterExpression + " order by MultiShiftGroupSName";
                    }
                    else
                    {
                        TableString = LI_MultiShiftGroup;
                    }
                    break;
                case "Designation":
                    TableString = LI_Designation;
                    break;
                // EmployeeDesignation and EmployeeLocation, like the leave-type cases further
                // down, use their LI_ text unchanged and ignore FilterExpression.
                case "EmployeeDesignation":
                    TableString = LI_EmployeeDesignation;
                    break;
                case "EmployeeLocation":
                    TableString = LI_EmployeeLocation;
                    break;
                case "MultiShift":
                    if (FilterExpression != "")
                    {
                        TableString = "Select MultiShiftId as Id, MultiShiftCode as Name From MultiShifts where   RecordStatus=1 and MultiShiftId Not in(2,3) and (" + FilterExpression + ") order by MultiShiftId";
                    }
                    else
                    {
                        TableString = LI_MultiShift;
                    }
                    break;
                case "Location":
                    TableString = LI_Location;
                    break;
                case "Grade":
                    TableString = LI_Grade;
                    break;
                case "Team":
                    TableString = LI_Team;
                    break;
                case "EmploymentType":
                    TableString = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    TableString = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    TableString = LI_CanteenItem;
                    break;
                case "LeaveType":
                    TableString = LI_LeaveType;
                    break;
                case "LeaveTypeWithRHAndCOFF":
                    TableString = LI_LeaveTypeWithRHAndCOFF;
                    break;
                // LeaveTypeWithRHAndCOFFWithName, ExtendedLeaveType and ESS_ExtendedLeaveType
                // exist only in this overload; the Windows ComboBox version has no case for them.
                case "LeaveTypeWithRHAndCOFFWithName":
                    TableString = LI_LeaveTypeWithRHAndCOFFWithName;
                    break;
                case "ExtendedLeaveType":
                    TableString = LI_ExtendedLeaveType;
                    break;
                case "ESS_ExtendedLeaveType":
                    TableString = LI_ESS_ExtendedLeaveType;
                    break;
                case "Employees":
                    TableString = LI_Employees;
                    break;
               
                // Device overwrites the caller's filter, keeps DeviceId>4 and adds a company IN
                // list, with 0 appended, for each non-empty id string.
                case "Device":
                    FilterExpression = "DeviceId>4";
                    if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression += " and CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ",0)";
                    }
                    if (strLogedInUserSessionCompaniesIds != "")
                    {
                        FilterExpression += " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    }
                    TableString = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;

                // As Device, but with DeviceId>5.
                case "Device_withoutME":
                    FilterExpression = "DeviceId>5";
                    if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression += " and CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ",0)";
                    }
                    if (strLogedInUserSessionCompaniesIds != "")
                    {
                        FilterExpression += " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    }
                    TableString = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;
                
                case "ShiftRoster":
                    if (FilterExpression != "")
                    {
                        TableString = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster where " + FilterExpression + " order by ShiftRotationMasterName";
                    }
                    else
                    {
                        TableString = LI_ShiftRoster;
                    }
                    break;
            }

            // Fills oldedDataTable from the chosen SQL; the rows added below rely on Id and Name
            // columns being present.
            eTime_FillDataTable(TableString, "", oldedDataTable);

            // Each placeholder is inserted at index 0, so a full set reads None, Absent, All from
            // the top. All and None share value 0 and Absent uses 100.
            DataRow objNewRow;
            if (isAll)
            {

                objNewRow = oldedDataTable.NewRow();
                objNewRow["ID"] = 0;
                objNewRow["Name"] = "All";

                oldedDataTable.Rows.InsertAt(objNewRow, 0);
            }
            if (isAbsentAdd)
            {
                objNewRow = oldedDataTable.NewRow();
                objNewRow["ID"] = 100;
                objNewRow["Name"] = "Absent";

                oldedDataTable.Rows.InsertAt(objNewRow, 0);
            }
            if (isNonetoAdd)
            {
                 objNewRow = oldedDataTable.NewRow();
                objNewRow["ID"] = 0;
                objNewRow["Name"] = "None";

                oldedDataTable.Rows.InsertAt(objNewRow, 0);
            }

            // This step runs after the placeholders, so the ReportingManager row with value -1
            // lands at index 1. With only isAll set, the list starts All, ReportingManager. With
            // no flags it follows the first role group. On an empty table InsertAt appends it, so
            // it becomes the only row.
            if (ListTableName == "RoleGroup")
            {
                objNewRow = oldedDataTable.NewRow();
                objNewRow["ID"] = -1;
                objNewRow["Name"] = "ReportingManager";

                oldedDataTable.Rows.InsertAt(objNewRow, 1);
            }
         



            // Value and text fields are taken from columns 0 and 1 by position. DataBind is what
            // copies the rows into the DropDownList's items; setting DataSource alone does not
            // populate it.
            objComboBox.DataValueField = oldedDataTable.Columns[0].ColumnName;
            objComboBox.DataTextField = oldedDataTable.Columns[1].ColumnName; 
            objComboBox.DataSource = oldedDataTable;
            objComboBox.DataBind();
         
        }

        /// <summary>
        /// Windows ListBox loader with a smaller set of list names and no caller filter parameter.
        /// It merges the session company ids, runs the chosen query and can prepend an All row
        /// before binding.
        /// </summary>
        public void GetItems_ListBox(string ComboTableName, System.Windows.Forms.ListBox objListBox, Boolean isAll, string strLogedInUserSessionCompaniesIds = "")
        {
            DataTable oldDataTable = new DataTable();
            string strSQLQuery = string.Empty;
            // FilterExpression starts empty and no parameter feeds it, so in this method only the
            // company-id restrictions in Company and Device shape the SQL.
            string FilterExpression = "";

            // Same web-session merge as the ComboBox methods: a non-admin user's ids plus a
            // trailing 0 are appended to strLogedInUserSessionCompaniesIds.
            if (DatabaseGlobal.IsWebApplication && System.Web.HttpContext.Current.Session["objSystemUser"] != null)
            {
                SystemUser objSysUser = (System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser);
                if (!Convert.ToBoolean(objSysUser.IsAdmin) && objSysUser.CompanyIds.Count > 0)
                {
                    foreach (object item in objSysUser.CompanyIds)
                    {
                        strLogedInUserSessionCompaniesIds += item.ToString() + ",";
                    }
                    strLogedInUserSessionCompaniesIds += "0";
                }
            }

            switch (ComboTableName)
            {
                // Company joins the global and session IN lists with "and" and keeps only
                // companies with RecordStatus=1.
                case "Company":
                    if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression += (FilterExpression != "" ? " and " : "") + "CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ")";
                    }
                    if (strLogedInUserSessionCompaniesIds != "")
                    {
                        FilterExpression += (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";
                    }

                    if (FilterExpression != "")
                    {
                        strSQLQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSQLQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;

                // Device starts from DeviceId>4 and adds one IN list, with 0 appended, for each
                // non-empty company string.
                case "Device":
                    FilterExpression = "DeviceId>4";
                    if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression +=" and CompanyId in (" +DatabaseGlobal.strLogedInUserCompanyIds+",0)";
                    }
                    if (strLogedInUserSessionCompaniesIds != "")
                    {
                        FilterExpression += " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    }
                    strSQLQuery = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;
                // Lists from Permission to Shift take their LI_ text directly, except
                // ExpenseSubCategory, FlexibleShift and HolidayGroup, which branch on
                // FilterExpression.
                case "Permission":
                    strSQLQuery = LI_Permission;
                    break;
                case "Department":
                    strSQLQuery = LI_Department;
                    break;
                case "Category":
                    strSQLQuery = LI_Category;
                    break;
                case "ShiftGroup":
                    strSQLQuery = LI_ShiftGroup;
                    break;
                case "Designation":
                    strSQLQuery = LI_Designation;
                    break;
                case "Grade":
                    strSQLQuery = LI_Grade;
                    break;
                case "ExpenseSubCategory":
                    if (FilterExpression != "")
                    {
                        strSQLQuery = "SELECT ExpenseSubCategoryId as Id,  ExpenseSubCategory as Name FROM PRoll_ExpenseSubCategory where " + FilterExpression;
                    }
                    else
                    {
                        strSQLQuery = LI_ExpenseSubCategory;
                    }
                    break;
                case "ExpenseCategory":
                    strSQLQuery = LI_ExpenseCategory;
                    break;
                case "FlexibleShift":
                    if (FilterExpression != "")
                    {
                        strSQLQuery = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and ShiftScheduleType='Flexible' and (" + FilterExpression + ") order by ShiftCode";
                    }
                    else
                    {
                        strSQLQuery = LI_FlexibleShift;
                    }
                    break;
                case "HolidayGroup":
                    if (FilterExpression != "")
                    {
                        strSQLQuery = "Select HolidayGroupId as Id, HolidayGroupName as Name From HolidayGroups where " + FilterExpression + " order by HolidayGroupName";
                    }
                    else
                    {
                        strSQLQuery = LI_HolidayGroup;
                    }
                    break;
                case "Team":
                    strSQLQuery = LI_Team;
                    break;
                case "EmploymentType":
                    strSQLQuery = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    strSQLQuery = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    strSQLQuery = LI_CanteenItem;
                    break;
                case "Shift":
                    strSQLQuery = LI_Shift;
                    break;
            }

            // Fills oldDataTable from the chosen SQL text with an empty second argument.
            eTime_FillDataTable(strSQLQuery, "", oldDataTable);

            // An All row with value 0 is inserted at the top when requested, ahead of the query
            // rows.
            if (isAll)
            {
                DataRow objNewRow = oldDataTable.NewRow();
                objNewRow["ID"] = 0;
                objNewRow["Name"] = "All";
                oldDataTable.Rows.InsertAt(objNewRow, 0);
            }

            // DataSource is assigned before the value and display members are set, and both
            // members are picked by column position.
            objListBox.DataSource = oldDataTable;
            objListBox.ValueMember = oldDataTable.Columns[0].ColumnName;
            objListBox.DisplayMember = oldDataTable.Columns[1].ColumnName;
        }

        /// <summary>
        /// ASP.NET ListBox loader. Unlike the other control methods it reads no session data, so
        /// company narrowing depends only on the global string and the session-id argument. It adds
        /// items one by one instead of data binding.
        /// </summary>
        public void GetItems_ListBox(string ComboTableName, System.Web.UI.WebControls.ListBox objListBox, Boolean isAll, string strLogedInUserSessionCompaniesIds = "")
        {
            DataTable oldDataTable = new DataTable();
            string strSQLQuery = string.Empty;
            string FilterExpression = "";

            // Without a session lookup, the "0" that other methods append to the session string is
            // present here only if the caller includes it.
            switch (ComboTableName)
            {
                case "Company":
                    if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression += (FilterExpression != "" ? " and " : "") + "CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ")";
                    }
                    if (strLogedInUserSessionCompaniesIds != "")
                    {
                        FilterExpression += (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";
                    }

                    if (FilterExpression != "")
                    {
                        strSQLQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSQLQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;
                // Company_SystemUser applies the same two company restrictions as Company and also
                // selects CompanyIsVisible as a third column.
                case "Company_SystemUser":
                     if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression += (FilterExpression != "" ? " and " : "") + "CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ")";
                    }
                    if (strLogedInUserSessionCompaniesIds != "")
                    {
                        FilterExpression += (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";
                    }

                    if (FilterExpression != "")
                    {
                        strSQLQuery = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSQLQuery = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                     break;
                // Device discards nothing from a caller here, since FilterExpression starts empty.
                // It sets DeviceId>4 and adds company IN lists with 0 appended.
                case "Device":
                    FilterExpression = "DeviceId>4";
                    if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression += " and CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ",0)";
                    }
                    if (strLogedInUserSessionCompaniesIds != "")
                    {
                        FilterExpression += " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    }
                    strSQLQuery = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;
                // The remaining names map straight to LI_ texts. ExpenseSubCategory still branches
                // on FilterExpression, which is empty at that point.
                case "Permission":
                    strSQLQuery = LI_Permission;
                    break;
                case "Department":
                    strSQLQuery = LI_Department;
                    break;
                case "HolidayGroup":
                    strSQLQuery = LI_HolidayGroup;
                    break;
                case "Category":
                    strSQLQuery = LI_Category;
                    break;
                case "ShiftGroup":
                    strSQLQuery = LI_ShiftGroup;
                    break;
                case "Designation":
                    strSQLQuery = LI_Designation;
                    break;
                case "ExpenseSubCategory":
                    if (FilterExpression != "")
                    {
                        strSQLQuery = "SELECT ExpenseSubCategoryId as Id,  ExpenseSubCategory as Name FROM PRoll_ExpenseSubCategory where " + FilterExpression;
                    }
                    else
                    {
                        strSQLQuery = LI_ExpenseSubCategory;
                    }
                    break;
                case "ExpenseCategory":
                    strSQLQuery = LI_ExpenseCategory;
                    break;
                case "Grade":
                    strSQLQuery = LI_Grade;
                    break;
                case "Team":
                    strSQLQuery = LI_Team;
                    break;
                case "EmploymentType":
                    strSQLQuery = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    strSQLQuery = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    strSQLQuery = LI_CanteenItem;
                    break;
                case "Shift":
                    strSQLQuery = LI_Shift;
                    break;
                case "FlexibleShift":
                    strSQLQuery = LI_FlexibleShift;
                    break;
            }

            // Runs the query; the loop below then reads the Id and Name columns by name.
            eTime_FillDataTable(strSQLQuery, "", oldDataTable);

            // All, with value "0", is added before the rows. Items.Add appends, so any items
            // already in the box stay ahead of these.
            if (isAll)
            {
                objListBox.Items.Add(new ListItem("All", "0"));
            }
            foreach (DataRow dr in oldDataTable.Rows)
            {
                // Name becomes the item text and Id the item value, both through ToString; a
                // DBNull cell gives an empty string.
                ListItem li = new ListItem(dr["Name"].ToString(), dr["Id"].ToString());
                objListBox.Items.Add(li);
            }
          
        }

        /// <summary>
        /// Builds the same kind of list as the other methods but returns the table instead of
        /// binding it. EntityFilterExpression is the caller's only filter input and is used only by
        /// the PayrollMonth and SalaryHead cases.
        /// </summary>
        public DataTable GetItems_ListBox_DataTable(string ComboTableName, Boolean isAll, string strLogedInUserSessionCompaniesIds = "",string EntityFilterExpression="")
        {
            DataTable oldDataTable = new DataTable();
            string strSQLQuery = string.Empty;
            string FilterExpression = "";

            switch (ComboTableName)
            {
                // Company here applies only DatabaseGlobal.strLogedInUserCompanyIds and ignores
                // the session-id parameter. Company_SystemUser below applies both.
                case "Company":
                    if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression += (FilterExpression != "" ? " and " : "") + "CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ")";
                    }

                    if (FilterExpression != "")
                    {
                        strSQLQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSQLQuery = "SELECT CompanyId as Id, CompanySName as Name FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;
                // Company_SystemUser returns CompanyIsVisible as a third column after Id and Name,
                // so callers of this method receive it alongside the list.
                case "Company_SystemUser":
                    if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression += (FilterExpression != "" ? " and " : "") + "CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ")";
                    }
                    if (strLogedInUserSessionCompaniesIds != "")
                    {
                        FilterExpression += (FilterExpression != "" ? " and " : "") + "CompanyId in (" + strLogedInUserSessionCompaniesIds + ")";
                    }

                    if (FilterExpression != "")
                    {
                        strSQLQuery = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies where " + FilterExpression + " and RecordStatus=1  order by CompanySName";
                    }
                    else
                    {
                        strSQLQuery = "SELECT CompanyId as Id, CompanySName as Name,CompanyIsVisible FROM Companies where " + FilterExpression + " RecordStatus=1  order by CompanySName";
                    }
                    break;
                case "Employee":
                    if (FilterExpression != "")
                    {
                        strSQLQuery = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCode as Name From Employees where RecordStatus=1 and (" + FilterExpression + ") order by EmployeeName";
                    }
                    else
                    {
                        strSQLQuery = LI_Employee;
                    }
                    break;
                // PayrollMonth uses the month value itself as both Id and Name, newest first.
                // Without an entity filter it uses LI_PayrollMonthWithSort.
                case "PayrollMonth":
                    if (EntityFilterExpression != "")
                    {
                        strSQLQuery = "Select PayrollMonth as Id, PayrollMonth as Name From PRoll_Month where " + EntityFilterExpression + "  order by PayrollMonth desc";
                    }
                    else
                    {
                        strSQLQuery = LI_PayrollMonthWithSort;
                    }
                    break;
                // Lists active employees labelled with name and device code, ordered by name.
                case "EmployeeDeviceCode":
                    if (FilterExpression != "")
                    {
                        strSQLQuery = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCodeInDevice as Name From Employees  where " + FilterExpression + " and RecordStatus=1 order by EmployeeName";
                    }
                    else
                    {
                        strSQLQuery = "Select EmployeeId as Id, EmployeeName+'-'+EmployeeCodeInDevice as Name From Employees  where RecordStatus=1 order by EmployeeName";
                    }
                    break;
                case "EmployeeNameWithCode":
                    strSQLQuery = LI_EmployeeNameWithCode;
                    break;
                // With an entity filter, SalaryHead drops ids 4 to 11 and appends the filter after
                // "and" without parentheses. Without a filter it uses LI_SalaryHead.
                case "SalaryHead":
                    if (EntityFilterExpression != "")
                    {
                        strSQLQuery = "Select SalaryHeadId as Id, SalaryHeadName as Name From proll_SalaryHeads where SalaryHeadId not in(4,5,6,7,8,9,10,11) and " + EntityFilterExpression;
                    }
                    else
                    {
                        strSQLQuery = LI_SalaryHead;
                    }
                    break;
                // Device restricts to DeviceId>4 plus company IN lists, with 0 appended, for each
                // non-empty id string.
                case "Device":
                    FilterExpression = "DeviceId>4";
                    if (DatabaseGlobal.strLogedInUserCompanyIds != "")
                    {
                        FilterExpression += " and CompanyId in (" + DatabaseGlobal.strLogedInUserCompanyIds + ",0)";
                    }
                    if (strLogedInUserSessionCompaniesIds != "")
                    {
                        FilterExpression += " and CompanyId in (" + strLogedInUserSessionCompaniesIds + ",0)";
                    }
                    strSQLQuery = "SELECT Devices.DeviceId as Id, Devices.DeviceSName as Name FROM Devices where " + FilterExpression + " order by DeviceSName";
                    break;
                case "Permission":
                    strSQLQuery = LI_Permission;
                    break;
                case "Department":
                    strSQLQuery = LI_Department;
                    break;
                case "HolidayGroup":
                    strSQLQuery = LI_HolidayGroup;
                    break;
                case "Category":
                    strSQLQuery = LI_Category;
                    break;
                case "Location":
                    strSQLQuery = LI_Location;
                    break;
                case "ShiftGroup":
                    strSQLQuery = LI_ShiftGroup;
                    break;
                case "ExpenseSubCategory":
                    if (FilterExpression != "")
                    {
                        strSQLQuery = "SELECT ExpenseSubCategoryId as Id,  ExpenseSubCategory as Name FROM PRoll_ExpenseSubCategory where " + FilterExpression;
                    }
                    else
                    {
                        strSQLQuery = LI_ExpenseSubCategory;
                    }
                    break;
                case "ExpenseCategory":
                    strSQLQuery = LI_ExpenseCategory;
                    break;
                // BlockPeroid, with the name spelled exactly as written, exists only in this
                // method and maps to LI_BlockPeroid.
                case "BlockPeroid":
                    strSQLQuery = LI_BlockPeroid;
                    break;
                case "Designation":
                    strSQLQuery = LI_Designation;
                    break;
                case "ShiftRoster":
                    if (FilterExpression != "")
                    {
                        strSQLQuery = "Select ShiftRotationMasterId as Id, ShiftRotationMasterName as Name From ShiftRoster where " + FilterExpression + " order by ShiftRotationMasterName";
                    }
                    else
                    {
                        strSQLQuery = LI_ShiftRoster;
                    }
                    break;
                case "Grade":
                    strSQLQuery = LI_Grade;
                    break;
                case "Team":
                    strSQLQuery = LI_Team;
                    break;
                case "EmploymentType":
                    strSQLQuery = LI_EmploymentType;
                    break;
                case "DeviceLocation":
                    strSQLQuery = LI_DeviceLocation;
                    break;
                case "CanteenItem":
                    strSQLQuery = LI_CanteenItem;
                    break;
                case "Shift":
                    strSQLQuery = LI_Shift;
                    break;
                case "FlexibleShift":
                    if (FilterExpression != "")
                    {
                        strSQLQuery = "Select ShiftId as Id, ShiftCode as Name From shifts where ShiftId>4 and  RecordStatus=1 and ShiftScheduleType='Flexible' and (" + FilterExpression + ") order by ShiftCode";
                    }
                    else
                    {
                        strSQLQuery = LI_FlexibleShift;
                    }
                    break;
            }

            // Fills the table, then optionally inserts an All row with value 0 at index 0. The
            // "ID" and "NAME" keys reach the Id and Name columns through DataTable's
            // case-insensitive lookup.
            eTime_FillDataTable(strSQLQuery, "", oldDataTable);
            if (isAll)
            {
                DataRow objNewRow = oldDataTable.NewRow();
                objNewRow["ID"] = 0;
                objNewRow["NAME"] = "All";

                oldDataTable.Rows.InsertAt(objNewRow, 0);
            }

            // The caller owns the returned table, including any All row; nothing here binds or
            // caches it.
            return oldDataTable;
        }

        /// <summary>
        /// Returns the unfiltered LI_Employee list as a new DataTable, with no company narrowing
        /// and no placeholder rows.
        /// </summary>
        public DataTable GetItems_ListBox_Employees()
        {
            DataTable oldDataTable = new DataTable();
            string strSQLQuery = string.Empty;

                   strSQLQuery = LI_Employee;
            eTime_FillDataTable(strSQLQuery, "", oldDataTable);
            return oldDataTable;
        }

        #endregion ComboBox
        #endregion
    }
}
