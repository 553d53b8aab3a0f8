/*
 * Shows weekly timesheet hours in a Telerik grid and keeps the rows in ViewState between
 * postbacks. The grid's NeedDataSource event calls PopulateDataGrid, which loads the
 * "TimeSheetHours" records once and reuses the cached table after that. The add-row and remove-row
 * buttons edit that same cached table, rebind the grid and store the table back, so every handler
 * depends on the "mydatasource" key holding the current rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using Telerik.Web.UI.GridExcelBuilder;
using System.Web.SessionState;
using ralroNor;
using ralroNor.Data_Access_Layler;
using System.Web.Configuration;


public partial class HRMS_EmployeeTimeSheetsHours : System.Web.UI.Page, IRequiresSessionState
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    public DataTable dt;
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void Grid_EmployeeTimeSheetHour_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    protected void Grid_EmployeeTimeSheetHour_ItemDataBound(object sender, GridItemEventArgs e)
    {

    }

    void PopulateDataGrid()
    {
        // A cached table takes priority over a fresh load, so rows added or removed on earlier
        // postbacks survive later rebinds.
        DataTable Mydatasource = this.ViewState["mydatasource"] as DataTable;
        if (Mydatasource != null)
        {
            Grid_EmployeeTimeSheetHour.DataSource = Mydatasource;
            return;
        }

        DataGridManagement oDM = new DataGridManagement();
        // The string "0" is converted to the integer 0 and passed as the project id.
        string ProjectId = "0";
        DataTable ds = oDM.getDataGridRecordsWithMaxRecords("TimeSheetHours", "", Convert.ToInt32(ProjectId), "", "");
        Grid_EmployeeTimeSheetHour.DataSource = ds;
        this.ViewState["mydatasource"] = ds;
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
    }

    protected void btn_AddRow_OnClick(object sender, EventArgs e)
    {
        DataTable dt = this.ViewState["mydatasource"] as DataTable;
        // If no table is cached yet because the grid was never bound, the click changes nothing.
        if (dt != null)
        {
            DataRow dr = dt.NewRow();
            // Each new row starts with "0" in the project, activity and all seven day-hour
            // columns.
            dr["ProjectName"] = "0";
            dr["ActivityName"] = "0";
            dr["MondayHour"] = "0";
            dr["TuesdayHour"] = "0";
            dr["WednesdayHour"] = "0";
            dr["ThursdayHour"] = "0";
            dr["FridayHour"] = "0";
            dr["SaturdayHour"] = "0";
            dr["SundayHour"] = "0";
            dt.Rows.Add(dr);
            dt.AcceptChanges();

            Grid_EmployeeTimeSheetHour.DataSource = dt;
            Grid_EmployeeTimeSheetHour.DataBind();
            // Storing the table back means the next NeedDataSource binds the grid to the updated
            // rows.
            this.ViewState["mydatasource"] = dt;
        }
        
    }

    protected void btn_RemoveRow_OnClick(object sender, EventArgs e)
    {
        DataTable dt = this.ViewState["mydatasource"] as DataTable;
        if (dt != null)
        {
            // Rows are removed from the highest RowIndex down so earlier removals don't shift
            // later positions; for selected RowIndex values 2 and 4, position 3 goes first, then
            // position 1.
            foreach (GridDataItem item in Grid_EmployeeTimeSheetHour.SelectedItems.Cast<GridDataItem>().OrderByDescending(i => i.RowIndex))
            {
                dt.Rows.RemoveAt(item.RowIndex - 1); 
            }
            dt.AcceptChanges();
            Grid_EmployeeTimeSheetHour.DataSource = dt;
            Grid_EmployeeTimeSheetHour.DataBind();
            this.ViewState["mydatasource"] = dt;
        } 
    }

    protected void btn_Reset_OnClick(object sender, EventArgs e)
    {

    }

    protected void btn_Cancel_OnClick(object sender, EventArgs e)
    {

    }
}
