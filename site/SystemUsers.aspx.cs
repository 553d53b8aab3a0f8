/*
 * Manages system user accounts through a Telerik RadGrid whose rows are fetched on demand, after
 * which the logged-in user's session record decides which add, edit and delete controls show. When
 * an edit form binds, its company list and permission tree are built first, and for an existing
 * row the stored user's values are then marked on them, so that order matters. On update, the form
 * fields go into a Hashtable and the selected ids into lists, which are passed to the user manager
 * only after several privilege checks. Delete runs its own checks, and every outcome is shown
 * through one alert helper.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ralroNor; 
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;
using System.Data;
public partial class SystemUsers : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The page size is set only on the first request, and the grid keeps it through
            // postbacks in its own state.
            Grid_SystemUser.PageSize = 20;
        }
    }
    protected void Grid_SystemUser_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // NeedDataSource fires whenever the grid needs rows, including after Rebind in the delete
        // handler, so the permission check below reruns on every data load.
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataGridManagement objDataGridManagement = new DataGridManagement();
        string ParentId = "0";

        // The string "0" becomes a short 0 for the parent id, and the other filter arguments are
        // empty strings.
        DataTable dt = objDataGridManagement.getDataGridRecordsWithMaxRecords("SystemUser", "", Convert.ToInt16(ParentId),"","");

        Grid_SystemUser.DataSource = dt;
        // Permissions are applied after the data source is set, so each reload reapplies the
        // visibility of the command bar and columns.
        CheckLoginUserPermission();
    }

    private void CheckLoginUserPermission()
    {
        // The logged-in user is read from session under "objSystemUser", the same key the save and
        // delete handlers read.
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            // For a non-admin, the add bar and the edit and delete columns are hidden first, and
            // the loop below turns on only those the user's permission ids allow.
            Grid_SystemUser.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_SystemUser.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_SystemUser.Columns.FindByUniqueName("DeleteColumn").Visible = false;


            foreach (short p in objSystemUser.PermissionIds)
            {
                //if user has permission to view System Users Page.
                if (p == (short)PermissionEnum.SystemUsersView)
                {
                    Grid_SystemUser.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_SystemUser.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_SystemUser.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                //if user has permission to add System Users
                if (p == (short)PermissionEnum.SystemUsersAdd)
                {
                    Grid_SystemUser.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                //if user has permission to edit System Users
                if (p == (short)PermissionEnum.SystemUsersEdit)
                {
                    Grid_SystemUser.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                //if user has permission to delete System Users
                if (p == (short)PermissionEnum.SystemUsersDelete)
                {
                    Grid_SystemUser.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }
    protected void Grid_SystemUser_ItemDataBound(object sender, GridItemEventArgs e)
    {
        // Only the edit form in edit mode is filled here, and ordinary data rows pass through
        // untouched.
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            string SystemUserId = "0";
            // The insert form has a negative ItemIndex, so the id stays "0", which the code below
            // treats as a new user.
            if (e.Item.ItemIndex >= 0)
            {
                // This lookup needs UserId among the table's data key names, and the row's
                // ItemIndex is its index into DataKeyValues.
                SystemUserId = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["UserId"].ToString();
            }
            // The companies and permissions are loaded before the user's details because
            // LoadSystemUserDetails selects items and checks nodes that must already exist.
            GridEditFormItem editform = (GridEditFormItem)e.Item;

            //Load Companies
            LoadCompany(editform);

            //Load Permissions
            LoadPermission(editform);
            //this is an edit event.
            if (SystemUserId != "0")
            {
                LoadSystemUserDetails(editform, SystemUserId);
            }
        }
    }
    protected void Grid_SystemUser_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Canceling stops the grid's own update handling, and saving is done entirely by
            // SaveUserDetails.
            e.Canceled = true; 
            GridEditableItem item = e.Item as GridEditableItem;

            string SystemUserId = "0";
            if (e.Item.ItemIndex >= 0)
            {
                SystemUserId = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["UserId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            
            // Ids are converted to short, so an id outside -32768 to 32767 throws
            // OverflowException here.
            SaveUserDetails(editform, Convert.ToInt16(SystemUserId));

        }
    }

    /// <summary>
    /// Reads the edit form, runs the privilege and selection checks in order, and saves through
    /// AddorEditUser only if all pass. Each failed check shows an alert and returns before anything
    /// is written.
    /// </summary>
    private void SaveUserDetails(GridEditFormItem editform, int SystemUserId)
    {
        string strSQLWhere = string.Empty;
        Hashtable htUser = new Hashtable();

        CheckBox chkIsAdmin = editform.FindControl("Chk_IsAdmin") as CheckBox;
        CheckBox chkInVisible = editform.FindControl("chk_InVisible") as CheckBox;
        TextBox txtLoginName = editform.FindControl("txt_LoginName") as TextBox;
        TextBox txtPassword = editform.FindControl("txt_Password") as TextBox;
        TextBox txtRoleName = editform.FindControl("txt_RoleName") as TextBox;
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        ListBox lstCompanies = editform.FindControl("lst_Companies") as ListBox;
        RadTreeView TVPermissions = editform.FindControl("TV_Permissions") as RadTreeView;
        TextBox txtEmployeeCode = editform.FindControl("txt_EmployeeCode") as TextBox;
        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        // An employee code that resolves to nothing is stored as employee id "0".
        string EmployeeId = objEmployeeManagement.GetEmployeeIdByEmployeeCode(txtEmployeeCode.Text);
        if (string.IsNullOrWhiteSpace(EmployeeId))
        {
            EmployeeId = "0";
        }
        // An id of 0 leaves the where clause empty, which marks an insert, while id 5 gives "
        // UserId=5" for an update.
        if (SystemUserId != 0)
        {
            strSQLWhere = " UserId=" + SystemUserId.ToString();
        }
        
        htUser.Add("UserId", SystemUserId);
        // The checkbox becomes 0 or 1 through Convert.ToInt16, the text fields are trimmed, and
        // RecordStatus is always "1".
        htUser.Add("IsAdmin", Convert.ToInt16(chkIsAdmin.Checked));
        htUser.Add("LoginName", (txtLoginName.Text).Trim());
        htUser.Add("LoginPassword", (txtPassword.Text).Trim());
        htUser.Add("RoleName", (txtRoleName.Text).Trim());
        htUser.Add("RecordStatus", "1");
        htUser.Add("EmployeeId", EmployeeId);

        // No one can save their own account from this grid, whatever their rights.
        if (SystemUserId.Equals(objSystemUser.UserId))
        {
            MessageBox("User can not update himself.", "Failure");
            return;
        }
        if (Convert.ToBoolean(objSystemUser.IsAdmin) == false && chkIsAdmin.Checked == true)
        {
            MessageBox("You do not have privilege to create an administrator.", "Failure");
            return;
        }
        // The stored record is fetched only when the caller is not an admin and the row already
        // exists, because && stops at the first false condition.
        if (Convert.ToBoolean(objSystemUser.IsAdmin) == false && SystemUserId != 0 && Convert.ToBoolean(new UserManagement().GetSystemUserDetails(Convert.ToInt16(SystemUserId)).IsAdmin))
        {
            MessageBox("You do not have privilege to update an administrator.", "Failure");
            return;
        }
        

        UserManagement objUserManagement = new UserManagement();
        System.Collections.ArrayList CompanyIds = new System.Collections.ArrayList();
        System.Collections.ArrayList PermissionIds = new System.Collections.ArrayList();
        // This first pass rejects the whole save before any id is collected, and it spots
        // invisible companies by the "(Invisible)" suffix that LoadCompany adds to their text.
        foreach (ListItem item in lstCompanies.Items)
        {
            if (item.Selected == true && item.Text.Contains("(Invisible)") && !chkInVisible.Checked)
            {
                MessageBox("Invisible items will only be accessible when Can Access Invisible Company is checked.", "Failure");
                return;
            }
        }
        foreach (ListItem item in lstCompanies.Items)
        {
            if (item.Selected == true)
            {
                CompanyIds.Add(item.Value);
            }
        }

        // The tree has one root ("Permissions", value -1) whose children are top-level permissions
        // and whose grandchildren are sub-permissions. This walk collects checked nodes on those
        // two levels only, so the root's value is never sent.
        foreach (RadTreeNode node in TVPermissions.Nodes)
        {
            foreach (RadTreeNode childNode in node.Nodes)
            {
                if (childNode.Checked == true)
                {
                    PermissionIds.Add(childNode.Value);
                }
                foreach (RadTreeNode grandChild in childNode.Nodes)
                {
                    if (grandChild.Checked == true)
                    {
                        PermissionIds.Add(grandChild.Value);

                    }
                }
            }

        }
        // At least one company is required, while an empty permission list is still saved.
        if (CompanyIds != null && CompanyIds.Count == 0)
        {
            MessageBox("Please select at least one company.", "Failure");
            return;
        }

        // Success is recognised only by an exact match on the returned text, and any other message
        // is shown with the failure style.
        string strReturn = objUserManagement.AddorEditUser(htUser, strSQLWhere, CompanyIds, PermissionIds);
        if (strReturn.Equals("User Saved Successfully."))
        {
            MessageBox(strReturn, "Success");
        }
        else
        {
            MessageBox(strReturn, "Failure");
        }
    }

    protected void Grid_SystemUser_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Canceling stops the grid's built-in delete, so removal happens only through DeleteUser
        // below.
        e.Canceled = true;
        e.Item.Selected = true;
        // The row is found from the clicked ImageButton, and its UserId and IsAdmin cells are read
        // as rendered text.
        GridDataItem item = (GridDataItem)((ImageButton)e.CommandSource).NamingContainer;
        string UserId = (string)item["UserId"].Text;
        string IsAdmin = (string)item["IsAdmin"].Text;

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            // The admin flag may render as "1", "true" or "True", and any other text counts as not
            // an administrator.
            if (IsAdmin == "1" || IsAdmin == "true" || IsAdmin == "True")
            {
                MessageBox("You do not have privilege to delete an administrator.", "Failure");
                return;
            }
        }
        if (Convert.ToInt16(UserId) == objSystemUser.UserId)
        {
            MessageBox("You cannot delete yourself.", "Failure");
            return;
        }
        

        UserManagement objUserManagement = new UserManagement();
        string retString = objUserManagement.DeleteUser(Convert.ToInt16(UserId));

        // Whatever DeleteUser returns is shown with the success icon.
        MessageBox(retString, "Success");
        

        // Rebind raises NeedDataSource, which reloads the rows and reapplies permissions.
        Grid_SystemUser.Rebind();
    }
    /// <summary>
    /// Ticking the box selects every "(Invisible)" company in the same edit form, and unticking
    /// deselects them while other items keep their selection.
    /// </summary>
    protected void chk_InVisible_OnCheckedChanged(object source, System.EventArgs e)
    {
        CheckBox chkInVisible = (CheckBox)source;
        ListBox lstCompanies = (ListBox)chkInVisible.NamingContainer.FindControl("lst_Companies");
        foreach (ListItem item in lstCompanies.Items)
        {
            if (item.Text.Contains("(Invisible)"))
            {
                item.Selected = chkInVisible.Checked;
            }
        }
    }
    private void LoadCompany(GridEditFormItem editform)
    {
        ListManagement objListManagement = new ListManagement();
        ListBox lstCompanies = editform.FindControl("lst_Companies") as ListBox;   //Load the Companies
        DataTable dtCompanies = objListManagement.GetItems_ListBox_DataTable("Company_SystemUser", false, "", "");
        string name = "";
        foreach (DataRow dr in dtCompanies.Rows)
        {
            
            // A null CompanyIsVisible counts as visible, and a hidden company named "Name" is
            // listed as "Name(Invisible)" with no space.
            bool visible = dr["CompanyIsVisible"] == DBNull.Value || Convert.ToBoolean(dr["CompanyIsVisible"]);
            if (!visible)
            {
                name = dr["Name"].ToString() + "(Invisible)";
            }
            else
            {
                name = dr["Name"].ToString();
            }
            // The item value is the company Id, which LoadSystemUserDetails matches with
            // FindByValue.
            ListItem newItem = new ListItem(name, dr["Id"].ToString());
            lstCompanies.Items.Add(newItem);
        }
    }
    private void LoadPermission(GridEditFormItem editform)
    {
        DataGridManagement objDataGridManagement = new DataGridManagement();
        DataTable dtAllPermissions = objDataGridManagement.getDataGridRecords("Permission", "", "", "");
        // Rows with ParentId 0 become children of the root, and rows whose ParentId equals one of
        // their ids become grandchildren, so a row with id 7 and parent 3 sits under node 3. Rows
        // any deeper are not added.
        DataRow[] drs = dtAllPermissions.Select("ParentId=0");

        RadTreeNode emptyNode = new RadTreeNode("Permissions", "-1");
        emptyNode.Expanded = true;
        foreach (DataRow dr in drs)
        {
            RadTreeNode parent = new RadTreeNode(dr["Permission"].ToString(), dr["PermissionId"].ToString());
            emptyNode.Nodes.Add(parent);
            DataRow[] drResult = dtAllPermissions.Select("ParentId=" + dr["PermissionId"].ToString());

            foreach (DataRow childdr in drResult)
            {
                RadTreeNode child = new RadTreeNode(childdr["Permission"].ToString(), childdr["PermissionId"].ToString());
                parent.Nodes.Add(child);
            }
        }
        //Load Permissions
        (editform.FindControl("TV_Permissions") as RadTreeView).Nodes.Add(emptyNode);
    }

    private void LoadSystemUserDetails(GridEditFormItem editform, string SystemUserId)
    {
        UserManagement objUserManagement = new UserManagement();

        // The password box is not filled here, so on save it holds only what the user types.
        SystemUser objSystemUser = objUserManagement.GetSystemUserDetails(Convert.ToInt16(SystemUserId));
        (editform.FindControl("Chk_IsAdmin") as CheckBox).Checked = Convert.ToBoolean(objSystemUser.IsAdmin);
        (editform.FindControl("txt_LoginName") as TextBox).Text = objSystemUser.LoginName;
        (editform.FindControl("txt_RoleName") as TextBox).Text = objSystemUser.RoleName;
        string EmployeeCode = "";
        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        EmployeeCode = objEmployeeManagement.GetEmployeeCodeByEmployeeId(objSystemUser.EmployeeId.ToString());
        (editform.FindControl("txt_EmployeeCode") as TextBox).Text = EmployeeCode;

        // Stored company ids with no matching list item are skipped.
        if (objSystemUser.CompanyIds != null)
        {
            foreach (short id in objSystemUser.CompanyIds)
            {
                if ((editform.FindControl("lst_Companies") as ListBox).Items.FindByValue(id.ToString()) != null)
                {
                    (editform.FindControl("lst_Companies") as ListBox).Items.FindByValue(id.ToString()).Selected = true;
                }
            }
        }
        if (objSystemUser.PermissionIds != null)
        {
            // Each stored permission id is expected to match a node in the tree, since the result
            // of FindNodeByValue is used without a null check.
            foreach (short PermissionId in objSystemUser.PermissionIds)
            {
                (editform.FindControl("TV_Permissions") as RadTreeView).FindNodeByValue(PermissionId.ToString()).Checked = true;
            }
        }

    }

    private void MessageBox(string str,string InformationIcon = "Failure")
    {
        // The default icon is "Failure", and any other value shows the success image, with every
        // alert 400 by 40 and titled "System User".
        if(InformationIcon == "Failure")
        { 
         RadWindowManager1.RadAlert(str, 400, 40, "System User", "");
        }
        else
        {
             RadWindowManager1.RadAlert(str, 400, 40, "System User", "","Images//success.png");
        }
    }
}
