/*
 * Lists shift records in a Telerik grid and decides, per user, which grid actions appear. The grid
 * requests data through its NeedDataSource handler, which loads the table and then re-applies
 * permission-based visibility on each bind. Each row's edit link opens a client-side edit form.
 * The delete handler removes the row through ShiftManagement, shows the response in an alert and
 * rebinds the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Web.DynamicData;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

public partial class Shifts : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
         
    }
    protected void Grid_Shift_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataGridManagement dgmgmt = new DataGridManagement();
        string dayselect = "0";
        // The third argument is always 0 here, converted from the string above.
        DataTable dTlist = dgmgmt.getDataGridRecordsWithMaxRecords("Shift", "", Convert.ToInt32(dayselect), "", "");
        Grid_Shift.DataSource = dTlist;
        // This runs on every data fetch, including each Rebind, so the visibility rules are
        // applied again every time.
        CheckLoginUserPermission();
    }
    private void CheckLoginUserPermission()
    {
        SystemUser objSystemUser = (Session["objSystemUser"] as SystemUser);
        // Admins skip this block and keep the grid's markup defaults. Non-admins start with
        // everything hidden and gain parts from their permission ids.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            Grid_Shift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Shift.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Shift.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            // Ids are applied in list order, so 24 re-hides what earlier ids enabled. For example,
            // [25, 24] leaves the command bar hidden, while [24, 25] shows it.
            foreach (short permission in objSystemUser.PermissionIds)
            {
                if (permission == 24)
                {
                    Grid_Shift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Shift.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Shift.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (permission == 25)
                {
                    Grid_Shift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (permission == 26)
                {
                    Grid_Shift.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (permission == 27)
                {
                    Grid_Shift.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }

    protected void Grid_Shift_temCreated(object sender, GridItemEventArgs e)
    {

        #region Grid Command Edit Image Button Redirection
        if (e.Item is GridDataItem)
        {
            HyperLink editLink = (HyperLink)e.Item.FindControl("EditLink");
            // Clicking the link does not navigate. The onclick returns ShowEditForm's result, and
            // the DataKeyNames must include ShiftId.
            editLink.Attributes["href"] = "javascript:void(0);";
            editLink.Attributes["onclick"] =
                String.Format("return ShowEditForm('{0}','{1}');",
                    e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ShiftId"],
                    e.Item.ItemIndex);
        }
        #endregion
    }
    protected void Grid_Shift_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling the grid's own delete means only the steps below run.
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem gridRow = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        string shiftid = gridRow["ShiftId"].Text;
        // The id is compared as cell text, and the row with id "5" is refused.
        if (shiftid == "5")
        {
            MessageBox("General Shift can’t be deleted.", "Failure");
            return;
        }
        ShiftManagement shiftmgmt = new ShiftManagement();
        string response = shiftmgmt.DeleteShift(Convert.ToInt32(shiftid));
        MessageBox(response, "Failure");
        Grid_Shift.Rebind();
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // A response containing "Success" (case-sensitive) gets the success icon even though
        // "Failure" was passed in.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Shift Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Shift Details", "", "Images//success.png");
        }
    } 
}
