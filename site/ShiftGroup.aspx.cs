/*
 * Lists shift groups in a Telerik RadGrid and deletes them from it. The grid's NeedDataSource
 * event loads rows through PopulateDataGrid. Each data row's edit link is set to call the
 * client-side ShowEditForm with the row's ShiftGroupId and index. A delete click skips the grid's
 * own delete, passes the id to ShiftGroupManagement, shows the returned text in an alert and
 * rebinds the grid.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using ralroNor.Data_Access_Layler;

using Telerik.Web.UI;
using System.Data.Sql;
using System.Data.SqlClient;
using ralroNor;




public partial class ShiftGroup : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Grid_ShiftGroup_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridManagement emp = new DataGridManagement();

        string MaxRecords = "0";

        DataTable dtrecs = emp.getDataGridRecordsWithMaxRecords("ShiftGroup", "", Convert.ToInt32(MaxRecords), "", "");
        Grid_ShiftGroup.DataSource = dtrecs;
    }

    protected void Grid_ShiftGroup_Created(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink editLnk = (HyperLink)e.Item.FindControl("EditLink");
            editLnk.Attributes["href"] = "javascript:void(0);";
            // The id is read from the table's data keys by item index, so ShiftGroupId must be
            // among the grid's key names.
            editLnk.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ShiftGroupId"], e.Item.ItemIndex);
        }
    }
    protected void Grid_ShiftGroup_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's built-in delete, so the row is removed only through
        // DeleteShiftGroup.
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        string ShiftGroupId = item["ShiftGroupId"].Text;
        ShiftGroupManagement shiftGroupMgt = new ShiftGroupManagement();
        string strResult = shiftGroupMgt.DeleteShiftGroup(Convert.ToInt32(ShiftGroupId));
        // "Failure" is only the default icon, because MessageBox switches to the success icon when
        // the result text contains "Success".
        MessageBox(strResult, "Failure");
        // Rebind raises NeedDataSource again, so the grid reloads and drops the deleted row.
        Grid_ShiftGroup.Rebind();

    }

    private void MessageBox(string str, string InformationIcon = "Failure")//InformationIcon Values .. (Success , Failure)
    {
        // The check is case-sensitive. "Deleted Success" gets the success image, but "deleted
        // success" keeps the failure alert.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            //For Default Failure
            RadWindowManager1.RadAlert(str, 400, 40, "Shift Group", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Shift Group", "", "Images//success.png");
        }
    }
}
