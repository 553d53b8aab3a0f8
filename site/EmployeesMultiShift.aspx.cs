/*
 * Code-behind for a Telerik grid page that lists employee multi-shift assignments and lets users
 * edit or delete them. Each time the grid asks for data, the table is loaded, edit and delete
 * controls are shown or hidden from the session user's permissions, and the title and column texts
 * are swapped for configured wording. Opening an edit form fills nine shift drop-downs and, for an
 * existing row, the saved values. Saving deletes the old record and assigns a new one built from
 * the form. Update and delete both recheck permissions on the server and report through a
 * RadWindowManager alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;

public partial class EmployeesMultiShift : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Runs whenever the grid needs data, including after the Rebind in the delete handler, so
    /// data, permission-based visibility and custom texts are all reapplied on each request.
    /// </summary>
    protected void Grid_EmployeeMultiShift_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        SetCustomText();
    }
    private void SetCustomText()
    {
        // Replaces the word "Employee" anywhere in the window title with the configured text.
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        AssignEmployeeMultiShift.Title = AssignEmployeeMultiShift.Title.Replace("Employee", EmployeeCustomText);
        // Each header goes through all nine replacements in order, case-sensitively. "Employee
        // Code" and "Employee Name" are matched as whole phrases, so a header "Employee Code" with
        // EmployeeCodeCustomText "Staff No" becomes "Staff No". Per String.Replace, a missing key
        // (null value) removes the phrase.
        foreach (GridColumn column in Grid_EmployeeMultiShift.Columns)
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
        DataGridManagement dataManagement = new DataGridManagement();
        // The record limit is the string "0" converted to int 0 and passed through unchanged; its
        // meaning lies in getDataGridRecordsWithMaxRecords.
        string noOfRecords = "0";
        DataTable EmployeeExceptionSummaryDataTable = dataManagement.getDataGridRecordsWithMaxRecords("MultiShiftEmployeeShift", "", Convert.ToInt32(noOfRecords), "", "");
        Grid_EmployeeMultiShift.DataSource = EmployeeExceptionSummaryDataTable;

        // Runs after the data source is set, on every data request, so column visibility follows
        // the current session user each time.
        CheckLoginUserPermission();
    }
    private void CheckLoginUserPermission()
    {
        // Relies on a SystemUser stored in session under "objSystemUser"; the as cast yields null
        // for any other stored type.
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        // Admins skip the whole block, so they keep whatever command bar and edit/delete columns
        // the markup defines.
        if (!(Convert.ToBoolean(objSystemUser.IsAdmin)))
        {
            // Non-admins start with the command bar and both action columns hidden; each matching
            // permission below turns its own feature back on.
            Grid_EmployeeMultiShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_EmployeeMultiShift.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_EmployeeMultiShift.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            foreach (short permissionValue in objSystemUser.PermissionIds)
            {
                // The View permission grants nothing beyond the default and repeats the hidden
                // state.
                if (permissionValue == (short)PermissionsEnum.SetupEmployeeMultiShiftView)
                {
                    Grid_EmployeeMultiShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_EmployeeMultiShift.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_EmployeeMultiShift.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (permissionValue == (short)PermissionsEnum.SetupEmployeeMultiShiftAdd)
                {
                    // Top places the command bar above the grid, where the add command lives.
                    Grid_EmployeeMultiShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (permissionValue == (short)PermissionsEnum.SetupEmployeeMultiShiftEdit)
                {
                    Grid_EmployeeMultiShift.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (permissionValue == (short)PermissionsEnum.SetupEmployeeMultiShiftDelete)
                {
                    Grid_EmployeeMultiShift.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }
    /// <summary>
    /// Admins pass outright; otherwise true when any PermissionIds entry equals the enum value cast
    /// to short. Update and delete call this on the server, apart from the column visibility set in
    /// CheckLoginUserPermission.
    /// </summary>
    private bool HasPermission(PermissionsEnum permission)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        if (Convert.ToBoolean(objSystemUser.IsAdmin))
            return true;
        foreach (short permissionValue in objSystemUser.PermissionIds)
        {
            if (permissionValue == (short)permission)
                return true;
        }
        return false;
    }
    protected void Grid_EmployeeMultiShift_ItemDataBound(object sender, GridItemEventArgs e)
    {
        // Acts only on an open edit form; data rows and other item types pass through untouched.
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            string MultiShiftEmployeeShiftId = "0";
            // A negative ItemIndex, as for an insert form, leaves the id at "0" and skips the
            // detail load, so the form shows only unselected lists.
            if (e.Item.ItemIndex >= 0)
            {
                MultiShiftEmployeeShiftId = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["MultiShiftEmployeeShiftId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            // The drop-downs are filled before the saved details are loaded so the SelectedValue
            // assignments can find matching items.
            LoadMultiShift(editform);
            if (MultiShiftEmployeeShiftId != "0")
            {
                LoadEmployeeMultiShiftDetails(editform, MultiShiftEmployeeShiftId);
            }
        }
    }
    private void LoadMultiShift(GridEditFormItem editform)
    {
        // All nine lists come from the same "MultiShift" source with the same arguments, so they
        // offer identical choices. The ids must match drp_Shift1 to drp_Shift9 in the edit
        // template; FindControl returns null for a missing one.
        ListManagement listManagement = new ListManagement();
        DropDownList ddlMultiShift;

        ddlMultiShift = editform.FindControl("drp_Shift1") as DropDownList;
        listManagement.GetItems_ComboBox("MultiShift", ddlMultiShift, "", false, "", false, false);
        ddlMultiShift = editform.FindControl("drp_Shift2") as DropDownList;
        listManagement.GetItems_ComboBox("MultiShift", ddlMultiShift, "", false, "", false, false);
        ddlMultiShift = editform.FindControl("drp_Shift3") as DropDownList;
        listManagement.GetItems_ComboBox("MultiShift", ddlMultiShift, "", false, "", false, false);
        ddlMultiShift = editform.FindControl("drp_Shift4") as DropDownList;
        listManagement.GetItems_ComboBox("MultiShift", ddlMultiShift, "", false, "", false, false);
        ddlMultiShift = editform.FindControl("drp_Shift5") as DropDownList;
        listManagement.GetItems_ComboBox("MultiShift", ddlMultiShift, "", false, "", false, false);
        ddlMultiShift = editform.FindControl("drp_Shift6") as DropDownList;
        listManagement.GetItems_ComboBox("MultiShift", ddlMultiShift, "", false, "", false, false);
        ddlMultiShift = editform.FindControl("drp_Shift7") as DropDownList;
        listManagement.GetItems_ComboBox("MultiShift", ddlMultiShift, "", false, "", false, false);
        ddlMultiShift = editform.FindControl("drp_Shift8") as DropDownList;
        listManagement.GetItems_ComboBox("MultiShift", ddlMultiShift, "", false, "", false, false);
        ddlMultiShift = editform.FindControl("drp_Shift9") as DropDownList;
        listManagement.GetItems_ComboBox("MultiShift", ddlMultiShift, "", false, "", false, false);

    }
    private void LoadEmployeeMultiShiftDetails(GridEditFormItem editform, string MultiShiftEmployeeShiftId)
    {
        TextBox txtEmployeeId = editform.FindControl("txt_EmployeeName") as TextBox;
        RadDatePicker dtpFromDate = editform.FindControl("DTP_FromDate") as RadDatePicker;
        RadDatePicker dtpToDate = editform.FindControl("DTP_ToDate") as RadDatePicker;
        DropDownList ddlMultiShift1 = editform.FindControl("drp_Shift1") as DropDownList;
        DropDownList ddlMultiShift2 = editform.FindControl("drp_Shift2") as DropDownList;
        DropDownList ddlMultiShift3 = editform.FindControl("drp_Shift3") as DropDownList;
        DropDownList ddlMultiShift4 = editform.FindControl("drp_Shift4") as DropDownList;
        DropDownList ddlMultiShift5 = editform.FindControl("drp_Shift5") as DropDownList;
        DropDownList ddlMultiShift6 = editform.FindControl("drp_Shift6") as DropDownList;
        DropDownList ddlMultiShift7 = editform.FindControl("drp_Shift7") as DropDownList;
        DropDownList ddlMultiShift8 = editform.FindControl("drp_Shift8") as DropDownList;
        DropDownList ddlMultiShift9 = editform.FindControl("drp_Shift9") as DropDownList;
        Label lblEmployeeId = editform.FindControl("lbl_EmployeeId") as Label;

        EmployeeMultiShiftManagement emManagement = new EmployeeMultiShiftManagement();
        // Loads the saved record by its id.
        MultiShiftEmployeeShift emShift = emManagement.GetEmployeeMultiShiftDetails(Convert.ToInt32(MultiShiftEmployeeShiftId));
        // Shows the name followed by the code in parentheses, for example "Name(E01)". The text
        // box is for display; the employee id saved later comes from lbl_EmployeeId.
        txtEmployeeId.Text = emShift.EmployeeName + "(" + emShift.EmployeeCode +")";
        // Shiftdate is the start of the range and fills the From picker; both stored dates are
        // strings parsed with Convert.ToDateTime.
        dtpFromDate.SelectedDate = Convert.ToDateTime(emShift.Shiftdate);
        dtpToDate.SelectedDate = Convert.ToDateTime(emShift.ToDate);
        // Each shift id is turned into text to match the drop-down item values.
        ddlMultiShift1.SelectedValue = emShift.MultiShiftId1.ToString();
        ddlMultiShift2.SelectedValue = emShift.MultiShiftId2.ToString();
        ddlMultiShift3.SelectedValue = emShift.MultiShiftId3.ToString();
        ddlMultiShift4.SelectedValue = emShift.MultiShiftId4.ToString();
        ddlMultiShift5.SelectedValue = emShift.MultiShiftId5.ToString();
        ddlMultiShift6.SelectedValue = emShift.MultiShiftId6.ToString();
        ddlMultiShift7.SelectedValue = emShift.MultiShiftId7.ToString();
        ddlMultiShift8.SelectedValue = emShift.MultiShiftId8.ToString();
        ddlMultiShift9.SelectedValue = emShift.MultiShiftId9.ToString();
        // SaveEmployeeMultiShiftDetails reads this label back as the employee to save.
        lblEmployeeId.Text = emShift.EmployeeId.ToString();

    }

    protected void Grid_EmployeeMultiShift_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancelled before the permission check, so the grid's default handling is suppressed
            // on every path, including a refusal, which returns with no message.
            e.Canceled = true;
            if (!HasPermission(PermissionsEnum.SetupEmployeeMultiShiftEdit))
            {
                return;
            }
            GridEditableItem item = e.Item as GridEditableItem;
            string MultiShiftEmployeeShiftId = "0";
            // Uses the same index handling as ItemDataBound; an edit form with no row index
            // reaches the save with id 0.
            if (e.Item.ItemIndex >= 0)
            {
                MultiShiftEmployeeShiftId = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["MultiShiftEmployeeShiftId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            SaveEmployeeMultiShiftDetails(editform, Convert.ToInt32(MultiShiftEmployeeShiftId));
        }
    }
    private void SaveEmployeeMultiShiftDetails(GridEditFormItem editform, int MultiShiftEmployeeShiftId)
    {
        TextBox txtEmployeeId = editform.FindControl("txt_EmployeeName") as TextBox;
        RadDatePicker dtpFromDate = editform.FindControl("DTP_FromDate") as RadDatePicker;
        RadDatePicker dtpToDate = editform.FindControl("DTP_ToDate") as RadDatePicker;
        DropDownList ddlMultiShift1 = editform.FindControl("drp_Shift1") as DropDownList;
        DropDownList ddlMultiShift2 = editform.FindControl("drp_Shift2") as DropDownList;
        DropDownList ddlMultiShift3 = editform.FindControl("drp_Shift3") as DropDownList;
        DropDownList ddlMultiShift4 = editform.FindControl("drp_Shift4") as DropDownList;
        DropDownList ddlMultiShift5 = editform.FindControl("drp_Shift5") as DropDownList;
        DropDownList ddlMultiShift6 = editform.FindControl("drp_Shift6") as DropDownList;
        DropDownList ddlMultiShift7 = editform.FindControl("drp_Shift7") as DropDownList;
        DropDownList ddlMultiShift8 = editform.FindControl("drp_Shift8") as DropDownList;
        DropDownList ddlMultiShift9 = editform.FindControl("drp_Shift9") as DropDownList;
        Label lblEmployeeId = editform.FindControl("lbl_EmployeeId") as Label;

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        EmployeeMultiShiftManagement emManagement = new EmployeeMultiShiftManagement();
        MultiShiftEmployeeShift emShift = new MultiShiftEmployeeShift();
        // Holds the one employee id as the label's text; it is not parsed here.
        emShift.EmployeeIds = new ArrayList();
        emShift.EmployeeIds.Add(lblEmployeeId.Text);
        // The new record always gets id 0, because the old row is removed by its id below rather
        // than updated in place.
        emShift.MultiShiftEmployeeShiftId = 0;
        // Both date checks run before any data change, so a missing date leaves the stored record
        // as it was.
        if (dtpFromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date", "Failure");
            return;
        }
        if (dtpToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date", "Failure");
            return;
        } 
        emShift.LastModifiedBy = objSystemUser.LoginName;
        // Dates are sent as text with a four-digit year, then two-digit month and day, separated
        // by dashes.
        emShift.Shiftdate =  dtpFromDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        emShift.ToDate = dtpToDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        emShift.MultiShiftId1 = Convert.ToInt32(ddlMultiShift1.SelectedValue);
        emShift.MultiShiftId2 = Convert.ToInt32(ddlMultiShift2.SelectedValue);
        emShift.MultiShiftId3 = Convert.ToInt32(ddlMultiShift3.SelectedValue);
        emShift.MultiShiftId4 = Convert.ToInt32(ddlMultiShift4.SelectedValue);
        emShift.MultiShiftId5 = Convert.ToInt32(ddlMultiShift5.SelectedValue);
        emShift.MultiShiftId6 = Convert.ToInt32(ddlMultiShift6.SelectedValue);
        emShift.MultiShiftId7 = Convert.ToInt32(ddlMultiShift7.SelectedValue);
        emShift.MultiShiftId8 = Convert.ToInt32(ddlMultiShift8.SelectedValue);
        emShift.MultiShiftId9 = Convert.ToInt32(ddlMultiShift9.SelectedValue);
        // The update is a delete then an assign: the old row goes by its id, then the rebuilt
        // record is inserted with the employee id from the form.
        emManagement.DeleteEmployeeMultiShift(MultiShiftEmployeeShiftId);
        emManagement.AssignEmployeeMultiShift(emShift, "");
        // The icon argument says "Failure", but the text contains "Success", so MessageBox shows
        // the success icon.
        MessageBox("Employee multi shift updated Successfully.", "Failure");
    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // A case-sensitive substring check on the message overrides the caller's icon. "updated
        // Successfully." and "Deleted Successfully." both qualify.
        if (str.Contains("Success"))
            InformationIcon = "Success";

        // Only the exact value "Failure" gets the plain alert; any other value shows the success
        // image. Both alerts are 400 wide and 40 high.
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Employee Multi Shift", "");

        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Employee Multi Shift", "", "Images//success.png");
        }
    }
    protected void Grid_EmployeeMultiShift_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancels first, so a refused delete returns without a message and the grid does no
        // default processing.
        e.Canceled = true;
        if (!HasPermission(PermissionsEnum.SetupEmployeeMultiShiftDelete))
        {
            return;
        }
        e.Item.Selected = true;
        // The row is found through the naming container of the clicked ImageButton. Any other
        // command source makes the as cast yield null.
        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        // Reads the id from the cell text of the column with unique name
        // MultiShiftEmployeeShiftId, not from DataKeyValues as the edit path does, so that column
        // must be present in the grid.
        string MultiShiftEmployeeShiftId = item["MultiShiftEmployeeShiftId"].Text;
        EmployeeMultiShiftManagement emManagement = new EmployeeMultiShiftManagement();
        emManagement.DeleteEmployeeMultiShift(Convert.ToInt32(MultiShiftEmployeeShiftId));
        MessageBox("Employee Multi Shift Deleted Successfully.", "Failure");
        // Rebind raises NeedDataSource, which reloads the rows without the deleted one and
        // reapplies permissions.
        Grid_EmployeeMultiShift.Rebind();
    }

    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {

        if (e.Item is GridPagerItem)
        {
            // Rebuilds the pager's page-size combo each time a pager item is created; Clear drops
            // the sizes it held before.
            RadComboBox comboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            Dictionary<string, string> list = new Dictionary<string, string>() { { "10", "10" },
                            { "50", "50" },
                            { "100", "100" } ,
                            { "500", "500" }} ;


            comboBox.Items.Clear();
            RadComboBoxItem item;
            foreach (KeyValuePair<string, string> pair in list)
            {
                item = new RadComboBoxItem
                {
                    Text = pair.Key,
                    Value = pair.Value
                };
                // Tags each choice with the owning table view's client id so client-side handling
                // can link the selected size to this table view.
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                comboBox.Items.Add(item);
            }
            // The current PageSize must be 10, 50, 100 or 500. For any other value, such as 20,
            // FindItemByValue finds no item.
            comboBox.FindItemByValue((e.Item.OwnerTableView.PageSize).ToString()).Selected = true;
        }
    }


}
