/*
 * Lists role groups in a Telerik RadGrid and lets the user delete them or open an edit window. The
 * grid asks for data through its NeedDataSource event, which loads the "RoleGroup" records into
 * the grid's DataSource. Deleting skips the grid's own delete and calls RoleGroupManagement
 * instead. It then shows the returned text in a RadAlert and rebinds, so the grid asks for data
 * again. Each data row's EditLink is wired on creation to the client-side ShowEditForm function
 * with that row's RoleGroupId and index.
 */
using System;
using Telerik.Web.UI;
using ralroNor.Data_Access_Layler;
using System.Data;


public class RoleGroups : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected Telerik.Web.UI.RadGrid Grid_EmployeeRoleGroups;
    protected Telerik.Web.UI.RadWindow EmployeeRoleGroups;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region " HELPERS "

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }


    #endregion

    /// <summary>
    /// Runs whenever the grid needs data, including after the Rebind in the delete handler, so the
    /// list is re-read after each delete attempt.
    /// </summary>
    protected void Grid_EmployeeRoleGroups_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
       
        PopulateDataGrid();

    }

    public void PopulateDataGrid()
    {

        DataGridManagement obj = new DataGridManagement();

        string ShowMaxRecords = "0";

        // The record limit passed here is 0, parsed from the string above.
        DataTable ResultSet = obj.getDataGridRecordsWithMaxRecords("RoleGroup", "", System.Convert.ToInt32(ShowMaxRecords), "", "");

        Grid_EmployeeRoleGroups.DataSource = ResultSet;
      
    }

    protected void Grid_EmployeeRoleGroups_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {

        //Cancel the default delete operation
        e.Canceled = true;

        e.Item.Selected = true;

        //Get the GridDataItem of the RadGrid
        GridDataItem dataBoundItem = (e.CommandSource as System.Web.UI.WebControls.ImageButton).NamingContainer as GridDataItem;

       
        // The ID comes from the text of the row's RoleGroupId cell, so Convert.ToInt32 below
        // throws a FormatException if that text is not a whole number.
        string RoleGroupID = ((GridEditableItem)dataBoundItem)["RoleGroupId"].Text;

        RoleGroupManagement obj = new RoleGroupManagement();

        string strResult = obj.DeleteRoleGroup(System.Convert.ToInt32(RoleGroupID));

        //Display message
        MessageBox(strResult);

        //Rebind the grid
        Grid_EmployeeRoleGroups.Rebind();

    }




    protected void Grid_EmployeeRoleGroups_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item is Telerik.Web.UI.GridDataItem)
        { 
            //Get the editlink from the dataitem of the RadGrid
            System.Web.UI.WebControls.HyperLink EditLink = (System.Web.UI.WebControls.HyperLink)e.Item.FindControl("EditLink");
                  
            //Set its href property as # for css purpose
            EditLink.Attributes["href"] = "#";

            //Attach the javascript function for radwindow
            EditLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["RoleGroupId"], e.Item.ItemIndex);
        }
    }
    
    private void MessageBox(string str) {
        RadWindowManager1.RadAlert(str, 400, 40, "Role Group", "");
        
    }
    
}
