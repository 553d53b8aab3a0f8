/*
 * Code-behind for a page that lists department shift assignments in a Telerik grid and lets users
 * add, edit and delete them. Each time the grid needs data, it reloads the rows and then shows or
 * hides the add, edit and delete controls based on the logged-in user's permissions. When an edit
 * form opens, its department and shift dropdowns are filled first, then set from the stored
 * record. Saving deletes the edited record and writes one new row for each day in the chosen date
 * range. After a save or delete, the grid rebinds and a RadWindowManager alert reports the result.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ralroNor;
using Telerik.Web.UI;

public partial class DepartmentsShift : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
    #region "Grid Detail"
    /// <summary>
    /// The grid raises this on first load and after each Rebind call, so the save and delete
    /// handlers refresh the list and the permission settings through it.
    /// </summary>
    protected void Grid_DepartmentShift_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        ralroNor.Data_Access_Layler.DataGridManagement DG = new ralroNor.Data_Access_Layler.DataGridManagement();
        string MaxRecords = "0";
        // The numeric string is converted and passed as the record-count argument, so the value 0
        // reaches the data layer as an int.
        System.Data.DataTable DT_Grid = DG.getDataGridRecordsWithMaxRecords("DepartmentShift", "", Convert.ToInt32(MaxRecords), "", "");
        Grid_DepartmentShift.DataSource = DT_Grid;

        // This runs after the data source is set on every bind, so the command bar and the edit
        // and delete columns are reset each time the grid reloads.
        CheckLoginUserPermission();
    }
    private void CheckLoginUserPermission()
    {
        // The user object comes from the session and is read again on each bind, so permission
        // changes stored there apply on the next rebind.
        ralroNor.ClassObj.SystemUser Su = Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;
        // Admins skip this block and keep the grid's default command bar and columns; non-admins
        // start with all three controls hidden.
        if (Convert.ToBoolean(Su.IsAdmin) == false)
        {
            Grid_DepartmentShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_DepartmentShift.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_DepartmentShift.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            // Permissions are applied in list order, and later ones win. If the list is 50 then
            // 49, the add bar is shown and then hidden again. If it is 49 then 50, the add bar
            // ends up visible.
            foreach (short PermissionId in Su.PermissionIds)
            {
                if (PermissionId == 49)//Can't See Any Menu.
                {
                    Grid_DepartmentShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_DepartmentShift.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_DepartmentShift.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (PermissionId == 50)//Can See Menu "Add New".
                {
                    Grid_DepartmentShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (PermissionId == 51)//Can See Menu "Edit".
                {
                    Grid_DepartmentShift.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (PermissionId == 52)//Can See Menu "Delete".
                {
                    Grid_DepartmentShift.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }

    protected void Grid_DepartmentShift_ItemDataBound(object sender, GridItemEventArgs e)
    {
        // Only the edit form is handled here; ordinary data rows pass through unchanged.
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem editableItem = e.Item as GridEditableItem;
            string DepartmentShiftId = "0";
            // The insert form has a negative ItemIndex, so the id stays "0" and only the empty
            // dropdowns are filled.
            if (e.Item.ItemIndex >= 0)
            {
                DepartmentShiftId = editableItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DepartmentShiftId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            // The dropdowns must be filled before LoadDepartmentShiftDetails sets SelectedValue,
            // because that value must match an item already in the list.
            LoadShift(editform);
            
            LoadDepartment(editform);
            if (DepartmentShiftId != "0")
            {
                LoadDepartmentShiftDetails(editform, DepartmentShiftId);
            }
        }
    }
    #endregion

    #region "Load Department Shift Details"
    private void LoadShift(GridEditFormItem editform)
    {
        ralroNor.Data_Access_Layler.ListManagement LM = new ralroNor.Data_Access_Layler.ListManagement();
        LM.GetItems_ComboBox("ShiftWithWeeklyOff", editform.FindControl("drp_Shift") as DropDownList, "", false, "", false, false);
    }
    private void LoadDepartment(GridEditFormItem editform)
    {
        ralroNor.Data_Access_Layler.ListManagement LM = new ralroNor.Data_Access_Layler.ListManagement();
        LM.GetItems_ComboBox("Department", editform.FindControl("drp_Department") as DropDownList, "", false, "", false, false);
    }
    private void LoadDepartmentShiftDetails(GridEditFormItem editform, string DepartmentShiftId)
    {
        DropDownList drp_Department = editform.FindControl("drp_Department") as DropDownList;
        DropDownList drp_Shift = editform.FindControl("drp_Shift") as DropDownList;
        RadDatePicker DTP_FromDate = editform.FindControl("DTP_FromDate") as RadDatePicker;
        RadDatePicker DTP_ToDate = editform.FindControl("DTP_ToDate") as RadDatePicker;
        // When editing an existing record, the department is locked, so only the shift and dates
        // can change.
        if (Convert.ToInt32(DepartmentShiftId) > 0)
        {
            drp_Department.Enabled = false;
        }
        ralroNor.Data_Access_Layler.DepartmentShiftManagement DSM = new ralroNor.Data_Access_Layler.DepartmentShiftManagement();
        ralroNor.ClassObj.DepartmentShift objDepartmentShift = DSM.GetDepartmentShiftDetails(Convert.ToInt32(DepartmentShiftId));
        drp_Department.SelectedValue = objDepartmentShift.DepartmentId.ToString();
        // A stored record holds a single ShiftDate, so both pickers start on that same day.
        DTP_FromDate.SelectedDate = Convert.ToDateTime(objDepartmentShift.ShiftDate);
        DTP_ToDate.SelectedDate = Convert.ToDateTime(objDepartmentShift.ShiftDate);
        drp_Shift.SelectedValue = objDepartmentShift.ShiftId.ToString();
    }
    #endregion
    protected void Grid_DepartmentShift_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Canceling stops the grid's built-in update; SaveDepartmentShiftDetails does the
            // write and the rebind itself.
            e.Canceled = true;
            GridEditableItem editableItem = e.Item as GridEditableItem;
            string DepartmentShiftId = "0";
            if (e.Item.ItemIndex >= 0)
            {
                DepartmentShiftId = editableItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DepartmentShiftId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            SaveDepartmentShiftDetails(editform, Convert.ToInt32(DepartmentShiftId));
        }
    }
    private void SaveDepartmentShiftDetails(GridEditFormItem editform, int DepartmentShiftId)
    {
        DropDownList drp_Department = editform.FindControl("drp_Department") as DropDownList;
        RadDatePicker DTP_FromDate = editform.FindControl("DTP_FromDate") as RadDatePicker;
        RadDatePicker DTP_ToDate = editform.FindControl("DTP_ToDate") as RadDatePicker;
        DropDownList drp_Shift = editform.FindControl("drp_Shift") as DropDownList;
        Label lbl_EmployeeId = editform.FindControl("lbl_EmployeeId") as Label;
        object o = Session["objSystemUser"];
        // Validation happens before anything is deleted, so a missing or reversed date range
        // leaves the existing record untouched.
        if (DTP_FromDate.SelectedDate == null)
        {
            this.MessageBox("Please select From Date", "Failure");
            return;
        }
        if (DTP_ToDate.SelectedDate == null)
        {
            this.MessageBox("Please select To Date", "Failure");
            return;
        }
        string rolelist = string.Empty;
        System.Collections.Hashtable hashtable = new System.Collections.Hashtable();

        ralroNor.Data_Access_Layler.DepartmentShiftManagement DSM = new ralroNor.Data_Access_Layler.DepartmentShiftManagement();
        DateTime FromDate, ToDate;
        FromDate = DTP_FromDate.SelectedDate.Value;
        ToDate = DTP_ToDate.SelectedDate.Value;
        if (FromDate > ToDate)
        {
            this.MessageBox("From Date cannot be later than To Date", "Failure");
            return;
        }
        // The edited record is removed first and replaced by the rows written below. For a new
        // entry the id is 0.
        DSM.DeleteDepartmentShift(Convert.ToInt32(DepartmentShiftId));
        // The range includes both ends. From 2024-03-01 to 2024-03-03 the loop runs three times
        // and writes three rows, each with its date in yyyy-MM-dd form.
        while (FromDate <= ToDate)
        {
            // A new hashtable is built on each pass, so each row gets its own Shiftdate and
            // LastModifiedDate values.
            hashtable = new System.Collections.Hashtable();
            hashtable.Add("DepartmentId", drp_Department.SelectedValue);

            hashtable.Add("Shiftdate", FromDate.ToString("yyyy-MM-dd"));
            hashtable.Add("ShiftId", drp_Shift.SelectedValue);
            hashtable.Add("ShiftType", "Shift");
            hashtable.Add("LastModifiedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            DSM = new ralroNor.Data_Access_Layler.DepartmentShiftManagement();
            DSM.AssignDepartmentShift(hashtable, rolelist);
            FromDate = FromDate.AddDays(1);
        }
        this.Grid_DepartmentShift.Rebind();
        // The icon argument is "Failure", but MessageBox switches to the success image because the
        // text contains "Success".
        this.MessageBox("Department Shift Assigned Successfully.", "Failure");
    }
    /// <summary>
    /// The icon is chosen from the text first: any message containing "Success" shows the success
    /// image, whatever argument is passed. For example, "Department Shift Deleted Successfully."
    /// gets the success icon. Every other message shows the plain alert.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Department Shift", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Department Shift", "", @"Images//success.png");
        }
    }

    protected void Grid_DepartmentShift_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Canceling stops the grid's automatic delete; the record is removed directly through
        // DepartmentShiftManagement below.
        e.Canceled = true;
        e.Item.Selected = true;
        ImageButton removeButton = e.CommandSource as ImageButton;
        var dataItem = removeButton.NamingContainer as GridDataItem;
        // The id is read from the text of the row's DepartmentShiftId cell, so that column must be
        // in the grid for the delete to find the record.
        string DepartmentShiftId = dataItem["DepartmentShiftId"].Text;
        ralroNor.Data_Access_Layler.DepartmentShiftManagement DSM = new ralroNor.Data_Access_Layler.DepartmentShiftManagement();
        DSM.DeleteDepartmentShift(Convert.ToInt32(DepartmentShiftId));
        this.MessageBox("Department Shift Deleted Successfully.", "Failure");
        // The rebind raises NeedDataSource, which reloads the rows and applies the permissions
        // again.
        this.Grid_DepartmentShift.Rebind();
    }
}
