using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using ralroNor;

using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;

public partial class Categories : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// The grid raises this whenever it needs data, including after Rebind.
    /// </summary>
    protected void Grid_Category_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }


    //Retrieve the records and populate the grid.
    public void PopulateDataGrid()
    {

        //Create object for DataGridMangement class.
        DataGridManagement objDataGrid = new DataGridManagement();
        //Retrieve the records and set data source
        string maxRecords = "0";
        System.Data.DataTable dt = objDataGrid.getDataGridRecordsWithMaxRecords("Category", "", Convert.ToInt32(maxRecords), "", "");
        Grid_Category.DataSource = dt;



        //Check user permission and set grid permission
        CheckLoginUserPermission();

        // BEGIN make column header (e.g. "Category") customizable
        Grid_Category.Columns[1].HeaderText = Grid_Category.Columns[1].HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
        // END make column header (e.g. "Category") customizable
    }

    /// <summary>
    /// This runs after the grid has been bound, so the command item and its button have been
    /// created.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        // BEGIN make Add/Refresh toolbar button (e.g. "Add Category") customizable
        try
        {
            Telerik.Web.UI.GridTableView rootTableView = Grid_Category.MasterTableView;
            // The command item exists only when CommandItemDisplay is not None. For a user without
            // permission 20, GetItems returns no items, so the index throws and the catch leaves
            // the button text as it is.
            LinkButton buttonAdd = rootTableView.GetItems(Telerik.Web.UI.GridItemType.CommandItem)[0].FindControl("btnInitInsert") as LinkButton;
            string category = ConfigurationManager.AppSettings["CategoryCustomText"];
            buttonAdd.Text = buttonAdd.Text.Replace("Category", category);
        }
        catch (Exception)
        {
        }
        // END make Add/Refresh toolbar button (e.g. "Add Category") customizable
    }

    //Check user permission and set grid permission
    //Permission regulations: #19 view, #20 insert, #21 edit, #22 delete
    private void CheckLoginUserPermission()
    {
        //Get login user from session.
        SystemUser objSessionUser = Session["objSystemUser"] as SystemUser;

        //Check whether login user is admin.
        if (!Convert.ToBoolean(objSessionUser.IsAdmin))
        {
            // A non-admin starts with add, edit and delete hidden, and the permission ids below
            // then switch them back on. Each id only sets these properties, so when 19 comes after
            // 20, 21 or 22 in PermissionIds it hides them again.
            Grid_Category.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Category.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Category.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            //Check permission for current page, and set grid permission
            foreach (short shortRoleid in objSessionUser.PermissionIds)
            {
                //The display greed permission
                if (shortRoleid == 19)
                {
                    Grid_Category.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Category.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Category.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }

                //Set Add permission for greed
                if (shortRoleid == 20)
                {
                    Grid_Category.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                //Set edit permission to grid
                if (shortRoleid == 21)
                {
                    Grid_Category.Columns.FindByUniqueName("EditColumn").Visible = true;
                }

                //Set delete permission to grid
                if (shortRoleid == 22)
                {
                    Grid_Category.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }

    protected void Grid_Category_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink editLink = (HyperLink)e.Item.FindControl("EditLink");
            // The void href keeps the link from navigating. The onclick passes this row's
            // CategoryId and its item index to ShowEditForm.
            editLink.Attributes["href"] = "javascript:void(0);";
            editLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["CategoryId"], e.Item.ItemIndex);

        }

    }

    protected void Grid_Category_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's own delete handling. The row is deleted through
        // CategoryManagement, and the grid is rebound only on success.
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        String id = item["CategoryId"].Text;
        // CategoryId 1 is the default category and is never deleted here.
        if (id == "1")
        {
            MessageBox("Default Category cannot be deleted.", "Failure");
            return;
        }
        CategoryManagement objCategoryMgmt = new CategoryManagement();
        string sReturn = objCategoryMgmt.DeleteCategory(Convert.ToInt32(id));
        // Success is judged by the returned text containing "Success". Any other text is shown as
        // the failure message.
        if (sReturn.Contains("Success"))
        {
            Grid_Category.Rebind();
        }
        else
            MessageBox(sReturn, "Failure");
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string category = ConfigurationManager.AppSettings["CategoryCustomText"];
        // Any message containing "Success" gets the success icon, whatever icon was passed in.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            // The message and the title have "Category" replaced by the configured text. The alert
            // is 400 by 40.
            RadWindowManager1.RadAlert(str.Replace("Category", category), 400, 40, "Category".Replace("Category", category), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Category", category), 400, 40, "Category".Replace("Category", category),
               "", "Images//success.png");
        }
    }


}
