/*
 * Code-behind for a page that lists device command records in a Telerik RadGrid and lets the user
 * delete them one at a time or in bulk. The grid gets its rows through NeedDataSource, which loads
 * the "DeviceCommand" records into a DataTable. Each delete path calls
 * DeviceManagement.DeleteDeviceCommand with an id read from the row's cell text, then calls
 * Rebind. Rebind raises NeedDataSource again, so the grid reloads from storage. Outcomes are shown
 * in a RadWindowManager alert whose icon depends on whether the message contains "Success".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;

public class DeviceCommands : System.Web.UI.Page
{
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadGrid Grid_DeviceCommand;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            if (Convert.ToBoolean(objSystemUser.IsAdmin))
            {
            }
        }
    }

    protected void Grid_DeviceCommand_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    // ============= Procedures and functions ==============
    #region "Procedures and functions"
    public void PopulateDataGrid()
    {
        DataGridManagement objDataGrid = new DataGridManagement();
        string strPageSize = "0";
        DataTable dtTable = objDataGrid.getDataGridRecordsWithMaxRecords("DeviceCommand", "", Convert.ToInt32(strPageSize), "", "");
        // Only the data source is set here; the grid binds it itself, since this runs from
        // NeedDataSource.
        Grid_DeviceCommand.DataSource = dtTable;
    }
    #endregion

    #region "Grid Events"

    // Grid delete command event
    protected void Grid_DeviceCommand_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Prevent the item from being deleted from the data source
        e.Canceled = true;
        // Select the item
        e.Item.Selected = true;

        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        string DeviceCommandId = ((GridEditableItem)item)["DeviceCommandId"].Text;
        DeviceManagement objDeviceManagement = new DeviceManagement();
        // Convert.ToInt64 throws if the cell text is not numeric.
        string status = objDeviceManagement.DeleteDeviceCommand(Convert.ToInt64(DeviceCommandId));
        Grid_DeviceCommand.Rebind();
        MessageBox(status);
    }

    // Delete Selected records
    protected void DeleteSelectedRecords_click(object sender, EventArgs e)
    {
        int Count = 0;
        foreach (GridDataItem dataItem in Grid_DeviceCommand.SelectedItems)
        {
            // Counts rows visited, not the returned statuses, so three selected rows give "3
            // Device Commands Deleted Successfully."
            Count = Count + 1;
            Int64 DeviceCommandId = Convert.ToInt64(((GridEditableItem)dataItem)["DeviceCommandId"].Text);
            DeviceManagement objDeviceManagement = new DeviceManagement();
            string status = objDeviceManagement.DeleteDeviceCommand(DeviceCommandId);
        }        
        // A single rebind after the loop reloads the grid once for the whole batch.
        Grid_DeviceCommand.Rebind();
        MessageBox(Count.ToString() + " Device Commands Deleted Successfully.");
    }

    protected void RefreshDeviceCommands_click(object sender, EventArgs e)
    {
        Grid_DeviceCommand.Rebind();
    }

    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int Counts = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            var Rows = new Dictionary<string, string> { { "10", "10" }, { "50", "50" }, { "100", "100" }, { "500", "500" }, { "1000", "1000" }, { "5000", "5000" } };
            // needed to preserve page size after rebind:
            PageSizeCombo.Items.Clear();
            foreach (var pair in Rows)
            {
                RadComboBoxItem item = new RadComboBoxItem { Text = pair.Key, Value = pair.Value };
                // The table view's client id is stored on each option so client-side code can tell
                // which grid the size belongs to.
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(item);
            }
            // The current PageSize must be one of the six listed values for this lookup to find an
            // item to select.
            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    #endregion "End of Grid events"

    #region " MessageBox "
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // The check is case-sensitive, so "Deleted Successfully" switches to the success image,
        // while any other text keeps the default and shows a plain alert.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }        
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Device Command Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Device Command Details", "", "Images//success.png");
        }
    }
    #endregion
}
