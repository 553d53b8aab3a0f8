/*
 * Lists compensatory-off leave entries (rows with LeaveTypeId 2) in a Telerik RadGrid and lets
 * users add, edit and delete them. NeedDataSource loads the rows, applies the logged-in user's
 * permissions to the add, edit and delete controls, and replaces default labels with texts from
 * appSettings. ItemDataBound fills the edit form for an existing row. The update command replaces
 * the stored entry by deleting it and assigning a new one, and re-assigns the old entry if the
 * result lacks "Success". Several handlers read the logged-in user from the "objSystemUser"
 * session entry, and results are shown as RadWindowManager1 alerts.
 */
using System;
using Telerik.Web.UI;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.Configuration;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class EmployeesCompOffEntry : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// This runs after data binding and item creation, when the grid's command item exists. It
    /// takes the insert button from the first command item and swaps "Employee" in its text for the
    /// EmployeeCustomText setting. Any exception is caught and ignored, so the page still renders
    /// if the button cannot be found.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        try
        {
            GridTableView masterDataTable = Grid_EmployeeLeaveEntry.MasterTableView;
            LinkButton btnInsert = ((LinkButton)masterDataTable.GetItems(Telerik.Web.UI.GridItemType.CommandItem)[0].FindControl("btnInitInsert") as LinkButton);
            var text = ConfigurationManager.AppSettings["EmployeeCustomText"];
            btnInsert.Text = btnInsert.Text.Replace("Employee", text);
        }
        catch (Exception ex)
        {
        }
    }
    
    /// <summary>
    /// The grid raises this whenever it needs rows, including the first load, paging and the Rebind
    /// after a delete. The data source, permission-based visibility and relabelled headers are
    /// therefore applied again on each fetch.
    /// </summary>
    protected void Grid_EmployeeLeaveEntry_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        SetCustomText();
    }

    /// <summary>
    /// Each column header goes through every replacement in order. "Employee Code" and "Employee
    /// Name" are replaced as whole phrases, so a header such as "Employee Code" becomes the
    /// EmployeeCodeCustomText value. If a setting is absent, string.Replace gets a null new value
    /// and removes the matched text.
    /// </summary>
    private void SetCustomText()
    {
        var text = ConfigurationManager.AppSettings["EmployeeCustomText"];
        AssignEmployeeCompOffEntry.Title = AssignEmployeeCompOffEntry.Title.Replace("Employee", text);
        foreach (GridColumn column in this.Grid_EmployeeLeaveEntry.Columns)
        {
            column.HeaderText = column.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }
    public void PopulateDataGrid()
    {
        ralroNor.Data_Access_Layler.DataGridManagement MstDb = new  ralroNor.Data_Access_Layler.DataGridManagement();
        string maxRecords = "0";
        string condition = "";
        // This filter limits the grid to LeaveTypeId 2. SaveEmployeeLeaveEntryDetails writes that
        // same type, so saved entries appear in this list.
        condition += "  EmployeeLeaveEntries.LeaveTypeId=2";

        // The string "0" is converted to the integer 0 and passed as the record limit. The two
        // trailing empty strings are passed unchanged.
        DataTable dt = MstDb.getDataGridRecordsWithMaxRecords("EmployeeLeaveEntry", condition, Convert.ToInt32(maxRecords), "", "");
        this.Grid_EmployeeLeaveEntry.DataSource = dt;
        // Permissions are applied here, inside the data fetch, so the add, edit and delete
        // controls are set again on every rebind.
        CheckLoginUserPermission();
    }

    /// <summary>
    /// Admins keep whatever the grid markup declares. For all other users, add, edit and delete are
    /// hidden first, and each permission id then turns one of them on or off. Ids are processed in
    /// list order, so the last matching id wins. For example, [60, 59] ends with Add hidden, while
    /// [59, 60] ends with Add shown.
    /// </summary>
    void CheckLoginUserPermission()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        if (!(Convert.ToBoolean(objSystemUser.IsAdmin)))
        {
            Grid_EmployeeLeaveEntry.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            // PermissionIds is an ArrayList. ToArray(typeof(Int16)) throws InvalidCastException
            // unless every element can be stored as Int16.
            Int16[] Permissions = (Int16[])objSystemUser.PermissionIds.ToArray(typeof(Int16));
            foreach (Int16 item in Permissions)
            {
                if (item == 59)//Disable Add,Edit,Delete
                {
                    Grid_EmployeeLeaveEntry.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (item == 60)//Show Add
                {
                    Grid_EmployeeLeaveEntry.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (item == 61)//Show Edit
                {
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (item == 62)//Show Delete
                {
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }

            }

        }

    }
    
    protected void Grid_EmployeeLeaveEntry_ItemDataBound(object sender, GridItemEventArgs e)
    {
        // Only edit forms in edit mode are handled. When ItemIndex is negative, as for a new-row
        // form, the id stays "0" and the fields keep their defaults.
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem editedItem = e.Item as GridEditableItem;
            string EmployeeLeaveEntryId = "0";
            if (e.Item.ItemIndex >= 0)
            {
                // DataKeyValues is indexed by row position and needs EmployeeLeaveEntryId among
                // the grid's data key names.
                EmployeeLeaveEntryId = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EmployeeLeaveEntryId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            string datasource = ConfigurationManager.AppSettings["EmployeeCustomText"];
            // The insert and update captions, and then the fieldset legend, get the custom
            // employee text before the form renders.
            e.Item.OwnerTableView.EditFormSettings.InsertCaption = "Add " + datasource + " CompOff Entry";
            e.Item.OwnerTableView.EditFormSettings.CaptionFormatString = "Update " + datasource + " CompOff Entry";
            (editform.FindControl("legend_title") as HtmlGenericControl).InnerText = (editform.FindControl("legend_title") as HtmlGenericControl).InnerText.Replace("Employee", datasource);
            if (EmployeeLeaveEntryId != "0")//Update Details
            {
                LoadEmployeeCompOffEntryDetails(editform, EmployeeLeaveEntryId);
            }

        }
    }


    /// <summary>
    /// Loads the entry by id and copies its fields into the form controls, which are found by their
    /// IDs. The name box is filled as "Name(Code)", for example "X(E01)", and
    /// SaveEmployeeLeaveEntryDetails later splits this on '(' to recover the code.
    /// </summary>
    private void LoadEmployeeCompOffEntryDetails(GridEditFormItem editform, string EmployeeCompOffEntryId)
    {

        TextBox txt_EmployeeName = editform.FindControl("txt_EmployeeName") as TextBox;
        RadDatePicker DTP_FromDate = editform.FindControl("DTP_FromDate") as RadDatePicker;
        RadDatePicker DTP_ToDate = editform.FindControl("DTP_ToDate") as RadDatePicker;
        CheckBox chk_IsApproved = editform.FindControl("chk_IsApproved") as CheckBox;
        TextBox txt_ApprovedBy = editform.FindControl("txt_ApprovedBy") as TextBox;
        TextBox txt_Remarks = editform.FindControl("txt_Remarks") as TextBox;
        Label lbl_EmployeeId = editform.FindControl("lbl_EmployeeId") as Label;
        RadioButtonList rbtnlist_DayType = editform.FindControl("rbtnlist_DayType") as RadioButtonList;


        EmployeeLeaveEntryManagement ObjEmployeesMgt = new EmployeeLeaveEntryManagement();
        EmployeeLeaveEntry EmployeeLeaveEntryDetails = ObjEmployeesMgt.GetEmployeeLeaveEntryDetails(Convert.ToInt32(EmployeeCompOffEntryId));
        lbl_EmployeeId.Text = EmployeeLeaveEntryDetails.EmployeeId.ToString();
        txt_EmployeeName.Text = EmployeeLeaveEntryDetails.EmployeeName + "(" + EmployeeLeaveEntryDetails.EmployeeCode + ")";
        DTP_ToDate.SelectedDate = Convert.ToDateTime(EmployeeLeaveEntryDetails.ToDate);
        DTP_FromDate.SelectedDate = Convert.ToDateTime(EmployeeLeaveEntryDetails.LeaveDate);
        chk_IsApproved.Checked = Convert.ToBoolean(EmployeeLeaveEntryDetails.IsApproved);
        txt_ApprovedBy.Text = EmployeeLeaveEntryDetails.ApprovedBy;
        txt_Remarks.Text = EmployeeLeaveEntryDetails.Remarks;
        rbtnlist_DayType.SelectedValue = EmployeeLeaveEntryDetails.LeaveStatus;

        SystemUser userdetails = Session["objSystemUser"] as SystemUser;
        // An entry that is not yet approved shows the current login name as approver. On save,
        // however, the login name is stored as approver only if the checkbox is ticked.
        if (!chk_IsApproved.Checked)
        {
            txt_ApprovedBy.Text = userdetails.LoginName;
        }
    }

    protected void Grid_EmployeeLeaveEntry_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancelling stops the grid's own update handling; SaveEmployeeLeaveEntryDetails does
            // the save instead. It receives the row's key, or 0 when the form has no row index.
            e.Canceled = true;

            GridEditableItem editedItem = e.Item as GridEditableItem;
            string EmployeeLeaveEntryId = "0";
            if (e.Item.ItemIndex >= 0)
            {
                EmployeeLeaveEntryId = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EmployeeLeaveEntryId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            SaveEmployeeLeaveEntryDetails(editform, Convert.ToInt32(EmployeeLeaveEntryId));
        }
    }

    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        // Rebuilds the pager's page-size box with the fixed choices 10, 50, 100 and 500, tagging
        // each item with the table view's client id. The grid's current PageSize must be one of
        // these four values for FindItemByValue to find an item to select.
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");

            RadComboBoxItem item = null;
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("10", "10");
            dictionary.Add("50", "50");
            dictionary.Add("100", "100");
            dictionary.Add("500", "500");

            int count = ((GridPagerItem)e.Item).Paging.DataSourceCount;

            PageSizeComboBox.Items.Clear();
            foreach (KeyValuePair<string, string> entry in dictionary)
            {
                item = new RadComboBoxItem() { Text = entry.Key, Value = entry.Value };
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(item);
            }

            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    /// <summary>
    /// Checks that both dates are set, builds a fresh entry from the form, then deletes the old
    /// entry and assigns the new one. The old entry is fetched before the delete so it can be
    /// assigned again if the new one fails.
    /// </summary>
    private void SaveEmployeeLeaveEntryDetails(GridEditFormItem editform, int EmployeeLeaveEntryId)
    {
        TextBox txt_EmployeeName = editform.FindControl("txt_EmployeeName") as TextBox;
        RadDatePicker DTP_FromDate = editform.FindControl("DTP_FromDate") as RadDatePicker;
        RadDatePicker DTP_ToDate = editform.FindControl("DTP_ToDate") as RadDatePicker;
        DropDownList drp_LeaveType = editform.FindControl("drp_LeaveType") as DropDownList;
        CheckBox chk_IsApproved = editform.FindControl("chk_IsApproved") as CheckBox;
        TextBox txt_ApprovedBy = editform.FindControl("txt_ApprovedBy") as TextBox;
        TextBox txt_Remarks = editform.FindControl("txt_Remarks") as TextBox;
        RadioButtonList rbtnlist_DayType = editform.FindControl("rbtnlist_DayType") as RadioButtonList;
        Label lbl_EmployeeId = editform.FindControl("lbl_EmployeeId") as Label;

        SystemUser UserDetails = Session["objSystemUser"] as SystemUser;

        if (DTP_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date", "Failure");
            return;
        }
        if (DTP_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date", "Failure");
            return;
        }

        string xmlemployees = string.Empty;

        EmployeeLeaveEntryManagement ObjEmployeesMgt = new EmployeeLeaveEntryManagement();
        ralroNor.ClassObj.EmployeeLeaveEntry ObjCompOffEntry = new ralroNor.ClassObj.EmployeeLeaveEntry();
        ObjCompOffEntry.EmployeeCodes = new ArrayList();
        ObjCompOffEntry.EmployeeIds = new ArrayList();
        ObjCompOffEntry.LeaveStatus = rbtnlist_DayType.SelectedValue;
        ObjCompOffEntry.LeaveDuration = 0;
        string EmployeeIds = lbl_EmployeeId.Text;
        // The code is the text after the first '(' with ')' removed. For example, "X(E01)" splits
        // to "E01)" and becomes "E01".
        string EmployeeCodes = txt_EmployeeName.Text.Split('(')[1].Replace(")", "");

        ObjCompOffEntry.EmployeeCodes.Add(EmployeeCodes);
        ObjCompOffEntry.EmployeeIds.Add(EmployeeIds.ToString());

        //Fetch LeaveType For Comp Off
        ObjCompOffEntry.LeaveTypeId = 2;
        // Both dates are stored as text with a four-digit year, two-digit month and two-digit day,
        // separated by hyphens.
        ObjCompOffEntry.LeaveDate = DTP_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        ObjCompOffEntry.ToDate = DTP_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        // The checkbox state is stored as 1 when ticked and 0 otherwise.
        ObjCompOffEntry.IsApproved = Convert.ToInt32(chk_IsApproved.Checked);
        ObjCompOffEntry.ApprovedBy = (chk_IsApproved.Checked) ? UserDetails.LoginName : "";
        ObjCompOffEntry.Remarks = txt_Remarks.Text;
        ObjCompOffEntry.LastModifiedBy = UserDetails.LoginName;
        ObjCompOffEntry.Reason = txt_Remarks.Text;
        ObjCompOffEntry.ApplicableSession = "All";
        // Server local time is used, truncated to the minute.
        ObjCompOffEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        ralroNor.ClassObj.EmployeeLeaveEntry ObjOriginalEntry = EmployeeLeaveEntryId > 0 ? ObjEmployeesMgt.GetEmployeeLeaveEntryToRestore(EmployeeLeaveEntryId) : null;
        ObjEmployeesMgt.DeleteEmployeeLeaveEntry(EmployeeLeaveEntryId);
        string result = ObjEmployeesMgt.AssignEmployeeLeaveEntry(ObjCompOffEntry, "");
        // A rollback happens only when there was a previous entry and the new result does not
        // contain "Success". The rollback's own result is not checked or shown.
        if (ObjOriginalEntry != null && !result.Contains("Success"))
        {
            //Restore the original entry when the new assignment is not saved
            ObjEmployeesMgt.AssignEmployeeLeaveEntry(ObjOriginalEntry, "");
        }
        // The backend's leave wording is changed to comp-off wording, and each newline becomes
        // ".</br>" so a multi-line result shows as separate lines in the HTML alert.
        result = result.Replace("No more leaves are available for this leave type", "No more CompOff are available");
        result = result.Replace("Leave Assigned Successfully", "Compoff Assigned Successfully");
        result = result.Replace(Environment.NewLine, ".</br>");
        // "Failure" is passed here, but MessageBox switches to the success icon when the text
        // contains "Success", as "Compoff Assigned Successfully" does.
        MessageBox(result, "Failure");
       
    }
   

    /// <summary>
    /// The message text decides the icon: any text containing "Success" is shown with the success
    /// image, whatever icon the caller passed. "Employee" is replaced in both the message and the
    /// title, and the alert is 400 by 40.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        var employee_custom_text = ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (str.Contains("Success")) InformationIcon = "Success";
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str.Replace("Employee", employee_custom_text), 400, 40, "Employee CompOff Entry".Replace("Employee", employee_custom_text), "");
        else
            RadWindowManager1.RadAlert(str.Replace("Employee", employee_custom_text), 400, 40, "Employee CompOff Entry".Replace("Employee", employee_custom_text), "",
            "Images//success.png");
    }

    protected void Grid_EmployeeLeaveEntry_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling the default delete lets the page delete the entry itself and then rebind.
        e.Canceled = true;
        e.Item.Selected = true;
        // The row is found through the clicked ImageButton's naming container, so this handler
        // expects the delete command to come from an ImageButton inside a data row.
        GridDataItem dataItem = (GridDataItem)((ImageButton)e.CommandSource).NamingContainer;
        GridEditableItem editedItem = dataItem as GridEditableItem;
         // Values are read from cell text, so the row must have columns with these unique names.
         string EmployeeLeaveEntryId = editedItem["EmployeeLeaveEntryId"].Text;
        string EmployeeCompOffEntryDate = editedItem["LeaveDate"].Text;
        string EmployeeCode = editedItem["EmployeeCodeInDevice"].Text;

        EmployeeLeaveEntryManagement ObjEmployeesMgt = new EmployeeLeaveEntryManagement();
        ObjEmployeesMgt.DeleteEmployeeLeaveEntry(Convert.ToInt64(EmployeeLeaveEntryId));
        // The message contains "Successfully", so it is shown with the success icon, and
        // "Employee" is replaced with the custom text.
        MessageBox("Employee CompOff Entry Deleted Successfully.", "Failure");
        // Rebind raises NeedDataSource, which reloads the rows and re-applies permissions and
        // labels.
        Grid_EmployeeLeaveEntry.Rebind();
    }
}
