/*
 * Fills the employee timesheet grid on the page. Whenever the Telerik grid raises NeedDataSource,
 * PopulateDataGrid loads "EmployeesTimeSheet" records through DataGridManagement and hands the
 * table to the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

using ralroNor;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;


public partial class HRMS_EmployeeTimeSheets : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    public DataTable dt;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return this.Context.Profile as System.Web.Profile.DefaultProfile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    //EventHandler
    protected void Grid_EmployeeTimeSheet_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // Supplies data each time the grid asks for it, such as for paging or sorting.
        PopulateDataGrid();
    }

    private void PopulateDataGrid()
    {
        DataGridManagement objDGM = new DataGridManagement();
        String Emp_ID = "0";
        DataTable dt = objDGM.getDataGridRecordsWithMaxRecords("EmployeesTimeSheet", "", Convert.ToInt32(Emp_ID), "", "");
        // Only the source is assigned here; the grid does its own binding after NeedDataSource.
        Grid_EmployeeTimeSheet.DataSource = dt;
    }
}
