/*
 * Shows department multi-shift assignments in a Telerik RadGrid and lets users add, edit and
 * delete them. Each time the grid needs data, rows are loaded through DataGridManagement and the
 * session user's permissions then decide whether the insert command bar and the edit and delete
 * columns are visible. When an edit form binds, its department list and nine shift lists are
 * filled, and for an existing row the stored values are selected. Saving validates the date range,
 * removes the edited record, and writes one record per day in the range. Results are reported
 * through RadWindowManager1 alerts.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;

public partial class DepartmentsMultiShift : System.Web.UI.Page
{
    /// <summary>
    /// Nothing runs here; grid data is supplied only through the NeedDataSource handler.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

    }


    /// <summary>
    /// RadGrid raises this on first load and on every rebind, including the Rebind call after a
    /// delete, so data and permissions are refreshed each time.
    /// </summary>
    protected void Grid_DepartmentMultiShift_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridManagement objmgt = new DataGridManagement();
        // The string "0" is converted to the integer 0 and passed as the record-limit argument to
        // the grid manager.
        string strrecords = "0";
        DataTable dt = objmgt.getDataGridRecordsWithMaxRecords("DepartmentMultiShift", "", Convert.ToInt32(strrecords), "", "");
        Grid_DepartmentMultiShift.DataSource = dt;
        // Permissions are applied after the data source is set, on every data load, so the
        // visibility of the command bar and columns is recomputed on each rebind.
        CheckLoginUserPermission();
    }

    /// <summary>
    /// Assumes the session holds a SystemUser under "objSystemUser". Admins skip the whole block
    /// and keep the markup's settings. Non-admins start with everything hidden, and each listed
    /// permission id can re-enable one feature. For example, ids {50, 51} show the command bar at
    /// the top and the edit column, and leave the delete column hidden.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        SystemUser objadminlogin = Session["objSystemUser"] as SystemUser;
        if (!Convert.ToBoolean(objadminlogin.IsAdmin))
        {
            Grid_DepartmentMultiShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;

            Grid_DepartmentMultiShift.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_DepartmentMultiShift.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            foreach (Int16 strvalue in objadminlogin.PermissionIds)
            {
                // Id 49 resets all three features to hidden, so it cancels any 50–52 that appeared
                // earlier in the list. The order of PermissionIds therefore affects the result.
                if (strvalue == 49)
                {
                    Grid_DepartmentMultiShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_DepartmentMultiShift.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_DepartmentMultiShift.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (strvalue == 50)
                {
                    Grid_DepartmentMultiShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (strvalue == 51)
                {
                    Grid_DepartmentMultiShift.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (strvalue == 52)
                {
                    Grid_DepartmentMultiShift.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }

    protected void Grid_DepartmentMultiShift_ItemDataBound(object sender, GridItemEventArgs e)
    {

        // Only edit forms currently in edit mode are handled; all other bound items pass through
        // untouched.
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem editedItem = e.Item as GridEditableItem;
            string MultiShiftDepartmentShiftId = "0";
            // An insert form has a negative ItemIndex, so the id stays "0" and the lists are
            // filled without a selection.
            if (e.Item.ItemIndex >= 0)
            {
                // Reads the row's key from DataKeyValues, which requires
                // "MultiShiftDepartmentShiftId" to be one of the grid's data key names.
                MultiShiftDepartmentShiftId = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["MultiShiftDepartmentShiftId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            // The lists are filled first so the stored values already exist as items when
            // LoadDepartmentMultiShiftDetails selects them.
            LoadDepartment(editform);
            LoadMultiShift(editform);
            if (MultiShiftDepartmentShiftId != "0")
            {
                LoadDepartmentMultiShiftDetails(editform, MultiShiftDepartmentShiftId);
            }

        }

    }

    /// <summary>
    /// Fills all nine shift dropdowns, drp_Shift1 through drp_Shift9, from the same "MultiShift"
    /// list source. Each control must exist in the edit form template.
    /// </summary>
    private void LoadMultiShift(GridEditFormItem editform)
    {

        ListManagement lstmgt = new ListManagement();
        lstmgt.GetItems_ComboBox("MultiShift", editform.FindControl("drp_Shift1") as DropDownList, "", false, "", false, false);
        lstmgt.GetItems_ComboBox("MultiShift", editform.FindControl("drp_Shift2") as DropDownList, "", false, "", false, false);
        lstmgt.GetItems_ComboBox("MultiShift", editform.FindControl("drp_Shift3") as DropDownList, "", false, "", false, false);
        lstmgt.GetItems_ComboBox("MultiShift", editform.FindControl("drp_Shift4") as DropDownList, "", false, "", false, false);
        lstmgt.GetItems_ComboBox("MultiShift", editform.FindControl("drp_Shift5") as DropDownList, "", false, "", false, false);
        lstmgt.GetItems_ComboBox("MultiShift", editform.FindControl("drp_Shift6") as DropDownList, "", false, "", false, false);
        lstmgt.GetItems_ComboBox("MultiShift", editform.FindControl("drp_Shift7") as DropDownList, "", false, "", false, false);
        lstmgt.GetItems_ComboBox("MultiShift", editform.FindControl("drp_Shift8") as DropDownList, "", false, "", false, false);
        lstmgt.GetItems_ComboBox("MultiShift", editform.FindControl("drp_Shift9") as DropDownList, "", false, "", false, false);
    }

    private void LoadDepartment(GridEditFormItem editform)
    {

        ListManagement lstmgt = new ListManagement();
        lstmgt.GetItems_ComboBox("Department", editform.FindControl("drp_Department") as DropDownList, "", false, "", false, false);

    }

    /// <summary>
    /// Loads a single stored record and copies its department and nine shift ids into the
    /// dropdowns.
    /// </summary>
    private void LoadDepartmentMultiShiftDetails(GridEditFormItem editform, string MultiShiftDepartmentShiftId)
    {

        DropDownList drp_Department = (editform.FindControl("drp_Department") as DropDownList);
        RadDatePicker DTP_FromDate = (editform.FindControl("DTP_FromDate") as RadDatePicker);
        RadDatePicker DTP_ToDate = (editform.FindControl("DTP_ToDate") as RadDatePicker);
        DropDownList drp_Shift1 = (editform.FindControl("drp_Shift1") as DropDownList);
        DropDownList drp_Shift2 = (editform.FindControl("drp_Shift2") as DropDownList);
        DropDownList drp_Shift3 = (editform.FindControl("drp_Shift3") as DropDownList);
        DropDownList drp_Shift4 = (editform.FindControl("drp_Shift4") as DropDownList);
        DropDownList drp_Shift5 = (editform.FindControl("drp_Shift5") as DropDownList);
        DropDownList drp_Shift6 = (editform.FindControl("drp_Shift6") as DropDownList);
        DropDownList drp_Shift7 = (editform.FindControl("drp_Shift7") as DropDownList);
        DropDownList drp_Shift8 = (editform.FindControl("drp_Shift8") as DropDownList);
        DropDownList drp_Shift9 = (editform.FindControl("drp_Shift9") as DropDownList);


        DepartmentMultiShiftManagement objdepmgt = new DepartmentMultiShiftManagement();
        MultiShiftDepartmentShift objdep = objdepmgt.GetDepartmentMultiShiftDetails((Convert.ToInt32(MultiShiftDepartmentShiftId)));
        drp_Department.SelectedValue = objdep.DepartmentId.ToString();
        // Both date pickers receive the record's one Shiftdate, so saving without changing them
        // rewrites just that single day.
        DTP_FromDate.SelectedDate = Convert.ToDateTime(objdep.Shiftdate);
        DTP_ToDate.SelectedDate = Convert.ToDateTime(objdep.Shiftdate);
        drp_Shift1.SelectedValue = objdep.MultiShiftId1.ToString();
        drp_Shift2.SelectedValue = objdep.MultiShiftId2.ToString();
        drp_Shift3.SelectedValue = objdep.MultiShiftId3.ToString();
        drp_Shift4.SelectedValue = objdep.MultiShiftId4.ToString();
        drp_Shift5.SelectedValue = objdep.MultiShiftId5.ToString();
        drp_Shift6.SelectedValue = objdep.MultiShiftId6.ToString();
        drp_Shift7.SelectedValue = objdep.MultiShiftId7.ToString();
        drp_Shift8.SelectedValue = objdep.MultiShiftId8.ToString();
        drp_Shift9.SelectedValue = objdep.MultiShiftId9.ToString();

    }



    protected void Grid_DepartmentMultiShift_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancelling stops the grid's built-in update handling; the save is done entirely by
            // SaveDepartmentMultiShiftDetails.
            e.Canceled = true;
            GridEditableItem editedItem = e.Item as GridEditableItem;
            string MultiShiftDepartmentShiftId = "0";
            if (e.Item.ItemIndex >= 0)
            {
                MultiShiftDepartmentShiftId = ((Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["MultiShiftDepartmentShiftId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;

            SaveDepartmentMultiShiftDetails(editform, Convert.ToInt32(MultiShiftDepartmentShiftId));

        }

    }

    /// <summary>
    /// Each check that fails shows an alert and returns before anything is deleted or written.
    /// </summary>
    private void SaveDepartmentMultiShiftDetails(GridEditFormItem editform, int MultiShiftDepartmentShiftId)
    {


        DropDownList drp_Department = (editform.FindControl("drp_Department") as DropDownList);
        RadDatePicker DTP_FromDate = (editform.FindControl("DTP_FromDate") as RadDatePicker);
        RadDatePicker DTP_ToDate = (editform.FindControl("DTP_ToDate") as RadDatePicker);
        DropDownList drp_Shift1 = (editform.FindControl("drp_Shift1") as DropDownList);
        DropDownList drp_Shift2 = (editform.FindControl("drp_Shift2") as DropDownList);
        DropDownList drp_Shift3 = (editform.FindControl("drp_Shift3") as DropDownList);
        DropDownList drp_Shift4 = (editform.FindControl("drp_Shift4") as DropDownList);
        DropDownList drp_Shift5 = (editform.FindControl("drp_Shift5") as DropDownList);
        DropDownList drp_Shift6 = (editform.FindControl("drp_Shift6") as DropDownList);
        DropDownList drp_Shift7 = (editform.FindControl("drp_Shift7") as DropDownList);
        DropDownList drp_Shift8 = (editform.FindControl("drp_Shift8") as DropDownList);
        DropDownList drp_Shift9 = (editform.FindControl("drp_Shift9") as DropDownList);



        SystemUser objLoginUser = Session["objSystemUser"] as SystemUser;
        string strFrom = string.Empty;
        Hashtable htable = new Hashtable();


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
        // An equal From and To date passes this check and produces one record.
        if (DTP_FromDate.SelectedDate > DTP_ToDate.SelectedDate)
        {
            MessageBox("From Date cannot be later than To Date", "Failure");
            return;
        }
        // An existing record is removed before the new per-day records are added, so editing one
        // day into a longer range replaces it.
        if (MultiShiftDepartmentShiftId > 0)
        {
            new DepartmentMultiShiftManagement().DeleteDepartmentMultiShift(MultiShiftDepartmentShiftId);
        }

        // Times are dropped with .Date and the loop includes both ends. For example, a From date
        // two days before the To date gives three iterations and three records.
        for (DateTime date = DTP_FromDate.SelectedDate.Value.Date; date <= DTP_ToDate.SelectedDate.Value.Date; date = date.AddDays(1))
        {
            // Each day gets a fresh Hashtable with the same department and shift selections; only
            // Shiftdate changes from one iteration to the next.
            htable = new Hashtable();
            htable.Add("DepartmentId", drp_Department.SelectedValue);
            // The date is written as a yyyy-MM-dd string rather than as a DateTime.
            htable.Add("Shiftdate", date.ToString("yyyy-MM-dd"));
            htable.Add("MultiShiftId1", drp_Shift1.SelectedValue);
            htable.Add("MultiShiftId2", drp_Shift2.SelectedValue);
            htable.Add("MultiShiftId3", drp_Shift3.SelectedValue);
            htable.Add("MultiShiftId4", drp_Shift4.SelectedValue);
            htable.Add("MultiShiftId5", drp_Shift5.SelectedValue);
            htable.Add("MultiShiftId6", drp_Shift6.SelectedValue);
            htable.Add("MultiShiftId7", drp_Shift7.SelectedValue);
            htable.Add("MultiShiftId8", drp_Shift8.SelectedValue);
            htable.Add("MultiShiftId9", drp_Shift9.SelectedValue);
            DepartmentMultiShiftManagement objadmin = new DepartmentMultiShiftManagement();
            // strFrom is always the empty string here.
            objadmin.AssignDepartmentMultiShift(htable, strFrom);
        }

        // Although "Failure" is passed, the text contains "Success", so MessageBox switches to the
        // success icon.
        MessageBox("Department Multi Shift Assigned Successfully.", "Failure");
    }

    /// <summary>
    /// Any message containing "Success" overrides the icon argument. After that, "Failure" shows a
    /// plain 400 by 40 alert, and any other value adds the success image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Department Multi Shift", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Department Multi Shift", "", "Images//success.png");
        }
    }

    protected void Grid_DepartmentMultiShift_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's built-in delete; the record is removed manually below.
        e.Canceled = true;
        e.Item.Selected = true;
        // The command source must be an ImageButton inside a data row, because the row is found
        // through its NamingContainer.
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        // The id is read from the cell text of the column whose unique name is
        // "MultiShiftDepartmentShiftId", not from the data keys.
        string prefixid = item["MultiShiftDepartmentShiftId"].Text;
        DepartmentMultiShiftManagement objshiftadmin = new DepartmentMultiShiftManagement();
        objshiftadmin.DeleteDepartmentMultiShift(Convert.ToInt32(prefixid));
        MessageBox("Department Multi Shift Deleted Successfully.", "Failure");
        // Rebinding raises NeedDataSource again, which reloads the rows and re-applies the
        // permission visibility.
        Grid_DepartmentMultiShift.Rebind();


    }

}
