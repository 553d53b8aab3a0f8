/*
 * Binds a Telerik grid of shift roster records and applies the session user's permissions to its
 * add, edit and delete controls. Each time the grid needs data, PopulateDataGrid fetches the rows
 * and then CheckLoginUserPermission sets which commands are visible. Deletes pass through a
 * server-side check that follows the same permission rules, call the roster manager, show its
 * returned message and rebind the grid. Edit links call the client-side ShowEditForm with the
 * row's key.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Data;
using ralroNor.Data_Access_Layler;
using ralroNor;
using ralroNor.ClassObj;


public partial class ShiftRoster : System.Web.UI.Page, IRequiresSessionState
{
    #region Overriden Methods
    /// <summary>
    /// Populate the grid of ShiftRoster.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>

    protected void Grid_EmployeeShiftRoster_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        // This fires on the first load and on every Rebind, so the permission rules are applied
        // again each time the grid fetches its data.
        PopulateDataGrid();
    }

    #endregion

    #region helper Functions

    /// <summary>
    /// Populate the grid of ShiftRoster
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridManagement dataGridManagement = new DataGridManagement();

        string noOfRecords = "0";

        // The "ShiftRoster" key selects the records, and the zero is converted to int and passed
        // as the maximum-record argument.
        DataTable dataTable = dataGridManagement.getDataGridRecordsWithMaxRecords("ShiftRoster", "", Convert.ToInt32(noOfRecords), "", "");

        Grid_EmployeeShiftRoster.DataSource = dataTable;

        // This runs after the data source is set, so control visibility is decided again on every
        // bind.
        CheckLoginUserPermission();
    }

    /// <summary>
    /// Show or hide the add, edit and delete commands of the grid by the permissions of the login user.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        // This expects a SystemUser to be stored in session under this key.
        SystemUser systemUser = Session["objSystemUser"] as SystemUser;

        // Admins keep the grid's markup defaults. Other users start with every command hidden and
        // get a command back only through a matching permission ID.
        if (!Convert.ToBoolean(systemUser.IsAdmin))
        {
            Grid_EmployeeShiftRoster.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            (Grid_EmployeeShiftRoster.Columns.FindByUniqueName("TemplateEditColumn")).Visible = false;
            (Grid_EmployeeShiftRoster.Columns.FindByUniqueName("DeleteColumn")).Visible = false;

            // IDs are checked in list order, so for each control the last match wins: [88, 86]
            // leaves the edit column hidden, while [86, 88] shows it.
            foreach (Int16 permissionId in systemUser.PermissionIds)
            {
                if (permissionId == 86)
                {
                    Grid_EmployeeShiftRoster.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    (Grid_EmployeeShiftRoster.Columns.FindByUniqueName("TemplateEditColumn")).Visible = false;
                    (Grid_EmployeeShiftRoster.Columns.FindByUniqueName("DeleteColumn")).Visible = false;
                }
                if (permissionId == 87)
                {
                    Grid_EmployeeShiftRoster.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (permissionId == 88)
                {
                    (Grid_EmployeeShiftRoster.Columns.FindByUniqueName("TemplateEditColumn")).Visible = true;
                }
                if (permissionId == 89)
                {
                    (Grid_EmployeeShiftRoster.Columns.FindByUniqueName("DeleteColumn")).Visible = true;
                }
            }
        }
    }

    /// <summary>
    /// Whether the login user may delete, by the same permissions that show the delete column.
    /// </summary>
    private bool CanDeleteShiftRoster()
    {
        SystemUser systemUser = Session["objSystemUser"] as SystemUser;

        if (Convert.ToBoolean(systemUser.IsAdmin))
        {
            return true;
        }

        bool canDelete = false;
        // This follows the delete-column rule: [89, 86] returns false and [86, 89] returns true,
        // matching what the grid displays.
        foreach (Int16 permissionId in systemUser.PermissionIds)
        {
            if (permissionId == 86)
            {
                canDelete = false;
            }
            if (permissionId == 89)
            {
                canDelete = true;
            }
        }
        return canDelete;
    }

    /// <summary>
    /// Delete the selected ShiftRotationMasterId
    /// </summary>
    /// <param name="source"></param>
    /// <param name="e"></param>
    protected void Grid_EmployeeShiftRoster_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        // Cancelling stops the grid's built-in delete handling, so only the code below acts, and
        // only after the permission check passes.
        e.Canceled = true;

        if (!CanDeleteShiftRoster())
        {
            return;
        }

        e.Item.Selected = true;

        // The row is found through the clicked button's naming container, so the delete control
        // must be an ImageButton inside a data row.
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;

        // The cell text must parse as an int for the conversion below.
        String shiftRotationMasterId = ((GridEditableItem)item)["ShiftRotationMasterId"].Text;

        ShiftRosterManagement shiftRostermanage = new ShiftRosterManagement();

        string msg = shiftRostermanage.DeleteShiftRoster(Convert.ToInt32(shiftRotationMasterId));

        MessageBox(msg);

        // Rebinding refetches the rows through NeedDataSource, so the deleted row disappears and
        // permissions are applied again.
        Grid_EmployeeShiftRoster.Rebind();
    }

    /// <summary>
    /// Add the onclick command for edit operation.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>

    protected void Grid_EmployeeShiftRoster_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink editLink = (HyperLink)e.Item.FindControl("EditLink");
            editLink.Attributes["href"] = "#";
            // ShiftRotationMasterId must be one of the table view's DataKeyNames. The value
            // ShowEditForm returns decides whether the "#" link navigates.
            editLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["ShiftRotationMasterId"], e.Item.ItemIndex);
        }

    }

    /// <summary>
    /// Message box to display Success/Failed message
    /// </summary>
    /// <param name="str">Success or Failed message</param>
    ///   
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Employee Shift Roster", "");
    }
    #endregion
}
