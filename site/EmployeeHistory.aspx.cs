/*
 * Code-behind for a page whose Telerik grid lists one employee's history. When the grid requests
 * data, the EmployeeId query-string value is parsed and passed as a filter to a data-grid helper,
 * and a non-numeric id binds an empty table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Telerik.Web.UI;

using ralroNor;
using ralroNor.Data_Access_Layler;


public partial class EmployeeHistory : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    
    }

    #region "Grid View"
    protected void Grid_EmployeeHistory_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        string EmployeeId = Request.QueryString["EmployeeId"].ToString();
        long employeeNumber;
        // The filter string is built by concatenation, so only the re-formatted parsed number goes
        // into it; for example " 12" becomes Employees.EmployeeId=12.
        if (!long.TryParse(EmployeeId, out employeeNumber))
        {
            Grid_EmployeeHistory.DataSource = new DataTable();
            return;
        }
        DataGridManagement _DataGridManagement = new DataGridManagement();
        string MaximumRecords = "0";

        DataTable dTable = _DataGridManagement.getDataGridRecordsWithMaxRecords("EmployeeHistory", "Employees.EmployeeId=" + employeeNumber.ToString(), Convert.ToInt32(MaximumRecords), "", "");
        Grid_EmployeeHistory.DataSource = dTable;
    }
    #endregion

    private void MessageBox(string str)
    {
        // Shows str in a 400 by 40 alert titled Employee History.
        RadWindowManager1.RadAlert(str, 400, 40, "Employee History", "");
    }
}
