/*
 * Backs a Telerik RadGrid page for listing, editing and deleting job titles. The grid pulls rows
 * through NeedDataSource, and each load also re-applies the session user's permissions to the
 * command bar and the edit and delete columns. Edit forms are filled from JobTitleManagement when
 * they bind, and saved back when Update fires. Deletes run from a row button and then rebind the
 * grid. Each save or delete result string is shown in a RadAlert.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;

using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;


/// <summary>
/// Implements IRequiresSessionState so the permission check can read the logged-in SystemUser from
/// Session.
/// </summary>
public class JobTitles : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadFormDecorator FormDecorator1;
    protected RadGrid Grid_JobTitle;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void Grid_JobTitle_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridManagement objDB = new DataGridManagement();
        string empNo = "0";
        // Requests "JobTitle" rows with an employee number of 0 and empty string arguments.
        System.Data.DataTable dt = objDB.getDataGridRecordsWithMaxRecords("JobTitle", "", Convert.ToInt32(empNo), "", "");
        Grid_JobTitle.DataSource = dt;
        // Runs on every data load, so Rebind after a delete re-applies column visibility.
        CheckLoginUserPermission();
    }

    private void CheckLoginUserPermission()
    {
        // Needs a SystemUser stored under "objSystemUser"; a missing entry leaves objUser null and
        // the next line throws.
        SystemUser objUser = Session["objSystemUser"] as SystemUser;
        // Admins keep the grid's defaults. Non-admins start with the command bar and both columns
        // hidden, and matching permission ids turn parts back on. Ids are applied in list order:
        // {15, 17} shows the top command bar and Delete but not Edit, while {16, 14} ends with
        // Edit hidden again.
        if (Convert.ToBoolean(objUser.IsAdmin) == false)
        {
            Grid_JobTitle.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_JobTitle.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_JobTitle.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            foreach (short id in objUser.PermissionIds)
            {
                if (id == 14)
                {
                    Grid_JobTitle.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_JobTitle.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_JobTitle.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (id == 15)
                {
                    Grid_JobTitle.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (id == 16)
                {
                    Grid_JobTitle.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (id == 17)
                {
                    Grid_JobTitle.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }

    protected void Grid_JobTitle_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem editedItem = e.Item as GridEditableItem;

            string JobTitleId = "0";

            // A new-record form has a negative ItemIndex, so the id stays "0" and the fields are
            // left blank.
            if (e.Item.ItemIndex >= 0)
            {
                JobTitleId = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["JobTitleId"].ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;


            if (JobTitleId != "0")
            {
                LoadJobTitleDetails(editform, JobTitleId);
            }
        }
    }

    protected void Grid_JobTitle_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancels the grid's own handling of the command; the save below is done by hand.
            e.Canceled = true;
            GridEditableItem editedItem = e.Item as GridEditableItem;

            string JobTitleId = "0";

            if (e.Item.ItemIndex >= 0)
            {
                JobTitleId = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["JobTitleId"].ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;

            SaveJobTitleDetails(editform, Convert.ToInt32(JobTitleId));
        }
    }

    private void SaveJobTitleDetails(GridEditFormItem editform, int JobTitleId)
    {
        TextBox txtName = editform.FindControl("txt_Name") as TextBox;
        TextBox txtDescription = editform.FindControl("txt_Description") as TextBox;

        string jobTitleId = string.Empty;
        Hashtable httbl = new Hashtable();
        httbl.Add("JobTitleId", JobTitleId);
        // A zero id leaves the condition string empty, while id 7 gives " JobTitleId=7".
        // AddorEditJobTitle receives this string next to the field table.
        if (JobTitleId != 0)
        {
            jobTitleId = " JobTitleId=" + JobTitleId.ToString();
        }
        httbl.Add("JobTitleName", txtName.Text.Trim());
        httbl.Add("Description", txtDescription.Text.Trim());

        JobTitleManagement jobTitleManagement = new JobTitleManagement();
        string status = jobTitleManagement.AddorEditJobTitle(httbl, jobTitleId);

        // Shows whatever status text the manager returned.
        MessageBox(status);

    }

    protected void Grid_JobTitle_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;

        // The clicked control must be an ImageButton; its naming container is the row being
        // deleted.
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        // Reads the id from the text of the row's "JobTitleId" cell.
        string JobTitleId = ((GridEditableItem)item)["JobTitleId"].Text;

        JobTitleManagement jobTitleManagement = new JobTitleManagement();
        string status = jobTitleManagement.DeleteJobTitle(Convert.ToInt32(JobTitleId));

        MessageBox(status);
        // Triggers NeedDataSource, reloading the rows without the deleted one.
        Grid_JobTitle.Rebind();
    }

    private void LoadJobTitleDetails(GridEditFormItem editform, string JobTitleId)
    {
        TextBox txtName = editform.FindControl("txt_Name") as TextBox;
        TextBox txtDescription = editform.FindControl("txt_Description") as TextBox;

        JobTitleManagement jobTitleManagement = new JobTitleManagement();
        // Fills the two text boxes from the stored record, replacing whatever the form bound.
        JobTitle jobTitle = jobTitleManagement.GetJobTitleDetails(Convert.ToInt32(JobTitleId));

        txtName.Text = jobTitle.JobTitleName;
        txtDescription.Text = jobTitle.Description;
    }

    private void MessageBox(string str)
    {
        // Opens a 400 by 40 alert titled "JobTitle".
        this.RadWindowManager1.RadAlert(str, 400, 40, "JobTitle", "");
    }

}
