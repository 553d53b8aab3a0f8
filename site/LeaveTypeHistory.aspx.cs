/*
 * Shows a Telerik grid of history records for one leave type, chosen by the LeaveTypeId
 * query-string value. When the grid asks for data, PopulateDataGrid parses that id and loads
 * matching rows through DataGridManagement. A non-numeric id binds an empty table. MessageBox
 * shows text in a RadWindowManager alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Data.SqlClient;
using ralroNor.Data_Access_Layler;

public class LeaveTypeHistory : System.Web.UI.Page
{
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadGrid Grid_LeaveTypeHistory;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void Grid_LeaveTypeHistory_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // Every data request from the grid goes through PopulateDataGrid, so each one reapplies
        // the query-string filter.
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        string Filter = Request.QueryString["LeaveTypeId"].ToString();
        int leaveTypeId;
        // Only a parsed integer enters the filter string, so "7" yields LeaveTypes.LeaveTypeId=7,
        // while "abc" binds an empty table and the grid shows no rows.
        if (!int.TryParse(Filter, out leaveTypeId))
        {
            this.Grid_LeaveTypeHistory.DataSource = new DataTable();
            return;
        }
        DataGridManagement dgm = new DataGridManagement();
        string recordLimit = "0";
        DataTable dt = dgm.getDataGridRecordsWithMaxRecords("LeaveTypeHistory", "LeaveTypes.LeaveTypeId=" + leaveTypeId, Convert.ToInt32(recordLimit), "", "");
        this.Grid_LeaveTypeHistory.DataSource = dt;
    }

    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Employee History", "");
    }
}
