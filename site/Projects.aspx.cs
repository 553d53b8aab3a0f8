/*
 * Runs a project list page built on a Telerik RadGrid, where each row's edit form is filled from
 * lookup lists and the stored project, and saves and deletes go through ProjectManagement. On
 * every request Page_Load hides the add, edit and delete controls for non-admin users and turns
 * each one back on from the permission ids of the session user. The update and delete handlers
 * check those same ids again before acting. Both checks read the SystemUser kept in
 * Session["objSystemUser"]. Each data-layer call returns a message that is shown in a RadAlert.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

public partial class Projects : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on postbacks too, so control visibility is rebuilt from the session user on each
        // request.
        CheckLoginUserPermission();
    }

    #region GRID DETAILSVIEW Definition
    protected void Grid_Project_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // The grid raises this on first load and after Rebind; only DataSource is set here and the
        // grid does its own binding.
        PopulateDataGrid();
    }


   public void PopulateDataGrid()
    {
        DataGridManagement dtGridMan = new DataGridManagement();
        string PageSize = "0";
        DataTable dt = dtGridMan.getDataGridRecordsWithMaxRecords("Project", "",Convert.ToInt32(PageSize) , "","");
        Grid_Project.DataSource = dt;
    }
    
    private void CheckLoginUserPermission()
    {
        // Requires a SystemUser in the session; otherwise the as-cast yields null and the IsAdmin
        // read below throws.
        ralroNor.ClassObj.SystemUser su = (Session["objSystemUser"]) as SystemUser;
       
        if (!Convert.ToBoolean(su.IsAdmin))//If non admin - Get Permissions
        {
            // Starts with everything hidden so only the permissions found below can show a
            // control.
            Grid_Project.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Project.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Project.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            //Permission values ranges from 14 to 17
            foreach (short i in su.PermissionIds)
            {  //i=Permission Id 
                //I=14 --View Project - Disabling Add Project Button
                if (i == 14) 
                {
                    Grid_Project.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Project.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Project.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                    
                }
                //I=15 --Add Project
                if (i == 15)
                    Grid_Project.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                //I=16 --Edit Project
                if (i == 16) 
                    Grid_Project.Columns.FindByUniqueName("EditColumn").Visible = true;  
                //I=17 --Delete Project
                if (i == 17) 
                    Grid_Project.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                
            }
        }

    }

    protected void Grid_Project_ItemDataBound(object sender, GridItemEventArgs e)
   {
       // Matches both the insert form and the edit form; the insert form has an ItemIndex below 0,
       // so Id stays "0" and no saved details are loaded.
       if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
       {
           GridEditableItem editableItem = ((e.Item as GridEditableItem));
           String Id = "0";
           if (e.Item.ItemIndex >= 0)
           // record already exists, load data for edit
           {
               Id = editableItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ProjectId"].ToString();
           }

           GridEditFormItem editform = (GridEditFormItem)e.Item;
           // The lists are filled before LoadProjectDetails so that its SelectedValue assignments
           // find matching items.
           LoadProjectAdmin(editform);
           LoadCustomers(editform);
           if(Id!="0")
                LoadProjectDetails(editform,Id);
       }
   }
     
    #endregion
   
    #region UPDATE COMMAND
    //Used for both Edit and and Insert
    protected void Grid_Project_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)//To differentiate Edit/Insert
        {
            // Marks the command as handled so the grid skips its own update processing; the save
            // goes through SaveProjectDetails.
            e.Canceled = true;
            GridEditableItem editableItem = ((e.Item as GridEditableItem));
            String Id = "0";
            if (e.Item.ItemIndex >= 0)
                Id = editableItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ProjectId"].ToString();

            // A new project (Id "0") needs permission 15 and an existing one needs 16; admins
            // always pass.
            if (!HasProjectPermission(Id == "0" ? (short)15 : (short)16))
                return;

            GridEditFormItem editform = (GridEditFormItem)e.Item;
            SaveProjectDetails(editform, Convert.ToInt32(Id));
        }
    }

    private void SaveProjectDetails(GridEditFormItem editform, int ProjectId)
    {
        DropDownList      dd_CustomerName = (editform.FindControl("drp_CustomerName") as DropDownList);
        TextBox           tb_ProjectName = (editform.FindControl("txt_Name") as TextBox);
        DropDownList      dd_ProjectAdmin = (editform.FindControl("drp_ProjectAdmin") as DropDownList);
        TextBox           tb_ProjectDescription=(editform.FindControl("txt_Description") as TextBox);
      
        
      

        // Stays empty for an insert; for an edit of project 42 it becomes " ProjectId=42" and is
        // handed to AddorEditProject.
        string case_string = string.Empty;
      
        System.Collections.Hashtable fieldValues = new System.Collections.Hashtable();
        fieldValues.Add("ProjectId", ProjectId);    //For Insert ProjectId=0
        if (ProjectId != 0)//For Edit to Work
        {
            case_string = " ProjectId=" + ProjectId;
        }

        fieldValues.Add("CustomerId",dd_CustomerName.SelectedValue);
        fieldValues.Add("ProjectName", tb_ProjectName.Text.Trim());     
        fieldValues.Add("ProjectAdminId", dd_ProjectAdmin.SelectedValue);
        fieldValues.Add("Description", tb_ProjectDescription.Text.Trim());

        //pass field values to Add items
        ProjectManagement LocMan = new ProjectManagement();
        string msg = LocMan.AddorEditProject(fieldValues, case_string);//Adds if ProjectId=0 otherwise Edits the Project
        MessageBox(msg);
    }
    protected void Grid_Project_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Marks the delete as handled so the grid does no default processing; the removal is done
        // by DeleteProject below.
        e.Canceled = true;
        if (!HasProjectPermission(17))
            return;
        e.Item.Selected = true;
        // The row is found through the clicked control, so the delete must come from an
        // ImageButton inside a data row.
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;

        // Reads the id from the ProjectId cell text; Convert.ToInt32 throws if that text is not a
        // number.
        string ProjectId = item["ProjectId"].Text;
      
        
        ProjectManagement LocMan = new ProjectManagement();
        string msg = LocMan.DeleteProject(Convert.ToInt32(ProjectId));    //pass ProjectId to delete
        MessageBox(msg);
        // Rebinding raises NeedDataSource, which reloads the table so the deleted row drops out.
        Grid_Project.Rebind();
    }

    #endregion


    #region Load Functions

    private void LoadProjectAdmin(GridEditFormItem editform)
    {
        ListManagement listBind = new ListManagement();
        // Fills the admin drop-down with items from the Employee list.
        listBind.GetItems_ComboBox("Employee", (editform.FindControl("drp_ProjectAdmin") as DropDownList), "",
                                    false, "", false, false);
    }

    private void LoadCustomers(GridEditFormItem editform)
    {
        ListManagement listBind = new ListManagement();
        listBind.GetItems_ComboBox("Customer", (editform.FindControl("drp_CustomerName") as DropDownList), "",
                                    false, "", false, false);
    }

    private void LoadProjectDetails(GridEditFormItem editform, string ProjectId)
    {
        DropDownList dd_CustomerName = (editform.FindControl("drp_CustomerName") as DropDownList); ;
        TextBox tb_ProjectName = (editform.FindControl("txt_Name") as TextBox);
        DropDownList dd_ProjectAdmin = (editform.FindControl("drp_ProjectAdmin") as DropDownList);
        TextBox tb_Description = (editform.FindControl("txt_Description") as TextBox);


        ProjectManagement prjMan = new ProjectManagement();
        // Each SelectedValue set below has to match an item that the Load functions already added,
        // or the assignment fails.
        ralroNor.ClassObj.Project prj = prjMan.GetProjectDetails(Convert.ToInt32( ProjectId));
        dd_CustomerName.SelectedValue = prj.CustomerId.ToString();
        tb_ProjectName.Text = prj.ProjectName;
        dd_ProjectAdmin.SelectedValue = prj.ProjectAdminId.ToString();
        tb_Description.Text = prj.Description;

    }

    #endregion

    /// <summary>
    /// Admins return true at once; anyone else needs the exact id in PermissionIds, so an empty
    /// list gives false.
    /// </summary>
    private bool HasProjectPermission(short permissionId)
    {
        SystemUser su = (Session["objSystemUser"]) as SystemUser;
        if (Convert.ToBoolean(su.IsAdmin))
            return true;
        foreach (short i in su.PermissionIds)
        {
            if (i == permissionId)
                return true;
        }
        return false;
    }

    private void MessageBox(string str)
    {
        // Shows the message in a 400 by 40 alert titled "Project".
        RadWindowManager1.RadAlert(str, 400, 40, "Project", "");
    }
}
