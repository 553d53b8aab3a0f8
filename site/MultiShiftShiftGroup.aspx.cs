/*
 * Backs a page whose Telerik grid lists multi-shift groups. The grid requests data through
 * NeedDataSource, which loads a table from the data-grid manager. Each data row gets a client-side
 * edit link carrying its group id. Deleting a row calls the group manager, shows its reply in an
 * alert and then rebinds, which reloads the data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class MultiShiftShiftGroup : System.Web.UI.Page
{

    protected void Grid_EmployeeShiftGroup_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        ralroNor.Data_Access_Layler.DataGridManagement CDG = new ralroNor.Data_Access_Layler.DataGridManagement();


        String maximumRows = "0";


        // The string is parsed to an int before the call, so non-numeric text would make
        // Convert.ToInt32 throw.
        System.Data.DataTable dt = CDG.getDataGridRecordsWithMaxRecords("MultiShiftGroup", "", Convert.ToInt32(maximumRows), "", "");
        Grid_EmployeeShiftGroup.DataSource = dt;
    }

    protected void Grid_EmployeeShiftGroup_OnDeleteCommand(Object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's own delete handling, so the deletion below is the only one
        // done.
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        String multiShiftId = item["MultiShiftGroupId"].Text;
        ralroNor.Data_Access_Layler.MultiShiftGroupManagement cdi = new ralroNor.Data_Access_Layler.MultiShiftGroupManagement();
        String returnMsg = cdi.DeleteMultiShiftGroup(Convert.ToInt32(multiShiftId));
        MessageBox(returnMsg);
        // Rebind raises NeedDataSource again, which refetches the rows.
        Grid_EmployeeShiftGroup.Rebind();
    }

    protected void Grid_EmployeeShiftGroup_ItemCreated(object sender, GridItemEventArgs e)
    {

        if (e.Item is GridDataItem)
        {
            System.Web.UI.WebControls.HyperLink link = (HyperLink)e.Item.FindControl("EditLink");
            link.Attributes["href"] = "#";
            // For id 7 on row 2, this gives "return ShowEditForm('7','2');". The grid's data keys
            // must include MultiShiftGroupId.
            link.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');",
                e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["MultiShiftGroupId"], e.Item.ItemIndex);
        }
    }

    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Employee Shift Group", "");
    }
}
