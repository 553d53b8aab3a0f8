/*
 * Lists holiday groups in a Telerik RadGrid and lets users edit or delete them. The grid's
 * NeedDataSource event loads the rows through PopulateDataGrid, which then sets the command bar
 * and the edit and delete columns from the session user's admin flag and permission ids. Each data
 * row's edit link calls a client-side ShowEditForm function. A delete goes through
 * HolidayGroupManagement, shows the returned text in a RadAlert and rebinds the grid, which raises
 * NeedDataSource again.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Data.SqlClient;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.Data;

public class HolidayGroup : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region Controls
    protected RadScriptManager RadScriptManager1;
    protected RadWindow UserListDialog;
    protected RadWindowManager RadWindowManager1;
    protected RadCodeBlock RadCodeBlock1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadGrid Grid_HolidayGroup;
    protected HtmlForm form1;
    #endregion
    #region Property
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    #endregion
    #region Method
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void Grid_HolidayGroup_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {

        DataGridManagement objDataGridManagement = new DataGridManagement();
        string numberofrecords = "0";
        // Requests the "HolidayGroup" grid records with 0 as the record limit and empty strings
        // for the remaining arguments.
        DataTable dtable = objDataGridManagement.getDataGridRecordsWithMaxRecords("HolidayGroup", "", Convert.ToInt32(numberofrecords), "", "");
        Grid_HolidayGroup.DataSource = dtable;
        // Permissions are applied after every data load, so each rebind applies them again.
        CheckLoginUserPermission();
    }

    private void CheckLoginUserPermission()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // Admins keep the grid as declared in the markup. Non-admins start with the command bar
        // and both columns hidden, and then matching permission ids turn parts back on.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            Grid_HolidayGroup.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_HolidayGroup.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_HolidayGroup.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            // Ids are handled in list order, so a 49 that comes after 50, 51 or 52 hides those
            // parts again. A 49 that comes before them is overridden.
            foreach (Int16 currentPermission in objSystemUser.PermissionIds)
            {
                if (currentPermission == 49)
                {
                    Grid_HolidayGroup.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_HolidayGroup.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_HolidayGroup.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (currentPermission == 50)
                {
                    Grid_HolidayGroup.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (currentPermission == 51)
                {
                    Grid_HolidayGroup.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (currentPermission == 52)
                {
                    Grid_HolidayGroup.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }
    protected void Grid_HolidayGroup_Created(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink objHyperLink = (HyperLink)e.Item.FindControl("EditLink");
            objHyperLink.Attributes["href"] = "javascript:void(0);";
            // The link's href does nothing, so the click runs only ShowEditForm. It receives this
            // row's HolidayGroupId data key and its item index, and its return value is returned
            // from the click handler.
            objHyperLink.Attributes["onclick"] = string.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["HolidayGroupId"], e.Item.ItemIndex);
        }
    }
    protected void Grid_HolidayGroup_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Canceling the event stops the grid's own delete handling, so the row is removed only by
        // the call below.
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        // The id is read from the rendered text of the HolidayGroupId cell, so that column must
        // show the plain number for Convert.ToInt32 to succeed.
        String HolidayGroupId = dataItem["HolidayGroupId"].Text;


        HolidayGroupManagement objMod = new HolidayGroupManagement();
        string strResult = objMod.DeleteHolidayGroup(Convert.ToInt32(HolidayGroupId));

        MessageBox(strResult, "Failure");
        // Rebind reloads the grid through NeedDataSource, so a deleted row disappears.
        Grid_HolidayGroup.Rebind();

    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // The text decides the icon. For example, a result containing "Success" shows success.png
        // even though the delete handler passes "Failure".
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Holiday Group", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Holiday Group", "", "Images//success.png");
        }
    }


    #endregion
}
