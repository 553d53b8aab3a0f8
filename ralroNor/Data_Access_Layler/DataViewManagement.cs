/*
 * Looks up the SQL for an entity name, where some entities use a fixed Select over active rows
 * (RecordStatus=1) and others use a query string inherited from DatabaseGlobal. It then fills a
 * new DataTable from that SQL and the caller's filter, and returns the table's default view.
 */
using System.Data;
using System.Data.OleDb;
using eTimeMate;
using ralroNor.ClassObj;

namespace ralroNor.Data_Access_Layler
{
    internal class DataViewManagement : DatabaseGlobal
    {
        public DataView GetDataView(string EntityName, string FilterExpression)
        {
            DataTable objDataTable = new DataTable();
            string strSql = string.Empty;
            // Entity names are matched exactly and case-sensitively; any name not listed leaves
            // strSql as an empty string.
            switch (EntityName)
            {
                case "SystemUser": strSql = vw_SystemUsers; break;
                case "Company": strSql = "Select * from Companies where RecordStatus=1"; break;
                case "Category": strSql = "select * from Categories where RecordStatus=1"; break;
                case "CompanyDepartment": strSql = vw_Departments; break;
                case "Employee": strSql = vw_Employees; break;
                case "Device": strSql = vw_Devices; break;
                case "DeviceLog": strSql = vw_DeviceLogs; break;
                case "CanteenItem": strSql = vw_CanteenItem; break;
                case "CanteenTiming": strSql = vw_CanteenTimings; break;
                case "EmployeesBio": strSql = vw_EmployeesBios; break;
                case "LeaveType": strSql = vw_LeaveType; break;
                case "Shift": strSql = vw_Shift; break;
                case "Holiday": strSql = vw_Holidays; break;
                case "CompanyDepartmentShift": strSql = vw_DepartmentShift; break;
                case "EmployeeShift": strSql = vw_EmployeeShift; break;
                case "EmployeeLeaveEntry": strSql = vw_EmployeeLeaveEntry; break;
                case "EmployeeSpecialEntry": strSql = vw_SpecialEntry; break;
            }
            // FilterExpression is passed to the fill helper with the SQL rather than set as the
            // view's RowFilter.
            eTime_FillDataTable(strSql, FilterExpression, objDataTable);
            // The view wraps a table created on this call, so callers never share rows between
            // calls.
            return objDataTable.DefaultView;
        }
    }
}
