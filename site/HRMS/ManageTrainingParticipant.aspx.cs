/*
 * Loads EmployeeTraining records into a Telerik grid whenever the grid requests data, and deletes
 * a training when a row's delete button is used. After a delete it shows the returned message in
 * an alert and rebinds the grid, which reloads it through the same data path.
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
using ralroNor.Data_Access_Layler;

public partial class HRMS_ManageTrainingParticipant : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
    protected void Grid_EmployeeTraining_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataGridManagement dataGridMaster = new DataGridManagement();
        string maxRecordsToShow = "0";
        string sqlstr = "";
        DataTable dt = dataGridMaster.getDataGridRecordsWithMaxRecords("EmployeeTraining", sqlstr, Convert.ToInt32(maxRecordsToShow), "", "");
        Grid_EmployeeTraining.DataSource = dt;
    }
    protected void Grid_EmployeeTraining_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's built-in delete, so the row is removed only through
        // TrainingManagement.
        e.Canceled = true;
        e.Item.Selected = true;
        // The command must come from an ImageButton inside a data row, or this cast yields null.
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        string trainingId = item["TrainingId"].Text;
        TrainingManagement tm = new TrainingManagement();
        string msg = "";
        // Convert.ToInt32 throws if the TrainingId cell text is not numeric.
        msg = tm.DeleteTraining(Convert.ToInt32(trainingId));
        MessageBox(msg);
        
        // Rebind raises NeedDataSource again, so PopulateDataGrid reloads the table.
        Grid_EmployeeTraining.Rebind();
    }
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Training", "");

    }
}
