/*
 * Runs a page that lists, edits and deletes overridden employee leave balances in a Telerik
 * RadGrid. The grid asks for rows through NeedDataSource, which fills it from DataGridManagement.
 * When an edit form is bound, the employee and leave type lists are filled first, and only then
 * are an existing record's values pushed into the controls. Update reads the same controls back,
 * saves through EmployeeLeaveEntryManagement, rebinds the grid and shows an alert. Delete takes
 * the id from the clicked row and calls the same manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;

using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.Web.Security;

/// <summary>
/// Implements IRequiresSessionState so the Session read in LoadEmployeeDeviceCode is available
/// during the request.
/// </summary>
public class OverrideEmployeeLeaveBalance : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    //Page Controls
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadCodeBlock RadCodeBlock1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    /// <summary>
    /// The grid's NeedDataSource, ItemDataBound, UpdateCommand and DeleteCommand events are handled
    /// by the methods below.
    /// </summary>
    protected RadGrid Grid_OverrideLeaveBalance;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    //Generalize Code
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            // The cast throws InvalidCastException if the context profile is not a DefaultProfile.
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    //Generalize Code
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            // The cast throws InvalidCastException if the running application object is not
            // ASP.global_asax.
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    //Page Load Event
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    //Grid   
    protected void Grid_OverrideLeaveBalance_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        //Call Process Load Grid
        PopulateDataGrid();
    }
    //Populate DataGrid
    public void PopulateDataGrid()
    {
        //Data Grid Management ClassObj
        DataGridManagement objDataGridMgmt = new DataGridManagement();
        //Parameter For Mntype
        string Mntype = "0";
        //Max Records
        DataTable dtRequest = objDataGridMgmt.getDataGridRecordsWithMaxRecords("OveEmpLeavesBalance", "", System.Convert.ToInt32(Mntype), "", "");
        //Grid Bind
        Grid_OverrideLeaveBalance.DataSource = dtRequest;
    }
    //Grid
    protected void Grid_OverrideLeaveBalance_ItemDataBound(object sender, GridItemEventArgs e)
    {
        //Check Edit Mode
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            //Set Row Edit
            GridEditableItem editedItem = e.Item as GridEditableItem;
            //Master Id
            string OveEmpLeavesBalanceId = "0";
            //Check Edit Mode Master Id
            if (e.Item.ItemIndex >= 0)
            {
                // DataKeyValues is indexed by the row's ItemIndex and holds a Hashtable keyed by
                // field name. An insert form has a negative ItemIndex, so the id stays "0".
                OveEmpLeavesBalanceId = ((System.Collections.Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["OveEmpLeavesBalanceId"].ToString();
            }
            //Set Command Item
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            //Load Employee Code
            LoadEmployeeDeviceCode(editform);
            // Both lists must be bound before LoadOveEmpLeavesBalanceDetails sets SelectedValue,
            // so the stored values can match existing items.
            LoadLeaveType(editform);                        
            //Check Edit Mode
            if (OveEmpLeavesBalanceId != "0")
            {
                // Runs only for an existing record, so an insert form keeps empty controls.
                LoadOveEmpLeavesBalanceDetails(editform, OveEmpLeavesBalanceId, "0", "", Convert.ToDateTime("1900-01-01"),"0","0");
            }
        }
    }
    //cmd load employee code
    private void LoadEmployeeDeviceCode(GridEditFormItem editform)
    {
        //Get User Info
        SystemUser objuser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;
        //Variables
        string filter = "CompanyId in (";
        //Loop Through Companys
        foreach (var com in objuser.CompanyIds)
        {
            // With CompanyIds 3 and 7 the loop builds "CompanyId in (3,7,", and the trailing "0)"
            // closes it as "CompanyId in (3,7,0)". An empty list still yields the valid "CompanyId
            // in (0)".
            filter = filter + com.ToString() + ",";
        }
        //Last 
        filter = filter + "0)";
        //Instance Of Control
        RadComboBox droEmployeeDeviceCode = ((RadComboBox)editform.FindControl("drp_EmployeeDeviceCode"));
        //List Management
        ListManagement objItemMgmt = new ListManagement();
        //Load Code
        DataTable dt = objItemMgmt.GetItems_ListBox_DataTable("EmployeeNameWithCode", false, filter, "");
        //Data Bind
        droEmployeeDeviceCode.DataValueField = dt.Columns[0].ColumnName;
        // Column 0 of the returned table becomes the item value and column 1 the shown text, so
        // the order of the query's columns matters.
        droEmployeeDeviceCode.DataTextField = dt.Columns[1].ColumnName;
        droEmployeeDeviceCode.DataSource = dt;
        // Binding replaces the combo's items on every edit form bind.
        droEmployeeDeviceCode.DataBind();
    }
    //Load Leave Type
    private void LoadLeaveType(GridEditFormItem editform)
    {
        // GetItems_ComboBox fills the drp_LeaveType DropDownList from the edit form.
        ListManagement objListMgmt = new ListManagement();
        //Load Leave Type
        objListMgmt.GetItems_ComboBox("LeaveType", ((DropDownList)editform.FindControl("drp_LeaveType")), "", false, "", false, false);        
    }
    //Function Load Record
    private void LoadOveEmpLeavesBalanceDetails(GridEditFormItem editform, string OveEmpLeavesBalanceId, string LeaveBalance, string Remarks, DateTime CreditedCycle, string EmployeeId, string LeaveTypeId)
    {
        //Control Instance
        RadNumericTextBox txtLeaveBalance = ((RadNumericTextBox)editform.FindControl("txt_LeaveBalance"));
        // FindControl returns null if the edit template has no control with this ID. The later
        // property access would then throw.
        RadMonthYearPicker dtpTimeLogTime = ((RadMonthYearPicker)editform.FindControl("dtp_CreditedCycle"));        
        RadComboBox droEmployeeDeviceCode = ((RadComboBox)editform.FindControl("drp_EmployeeDeviceCode"));
        DropDownList droLeaveType = ((DropDownList)editform.FindControl("drp_LeaveType"));
        TextBox txtRemarks = ((TextBox)editform.FindControl("txt_Remarks"));
        
        //Leave Entry Management Called
        EmployeeLeaveEntryManagement objEmpMgmt = new EmployeeLeaveEntryManagement();
        //Get Record
        OverrideEmpLeaveBalance obj = objEmpMgmt.GetoverrideEmployeeLeaveBalance(OveEmpLeavesBalanceId);
        //Bind Controls
        txtLeaveBalance.Text = obj.LeaveBalance;
        txtRemarks.Text = obj.Remarks;
        // The stored CreditedCycle string is parsed with the current culture before it goes to the
        // month-year picker.
        dtpTimeLogTime.SelectedDate = Convert.ToDateTime(obj.CreditedCycle);
        // SelectedValue must match a value already bound by LoadEmployeeDeviceCode.
        droEmployeeDeviceCode.SelectedValue = obj.EmployeeId;
        // The value must exist among the items loaded by LoadLeaveType.
        droLeaveType.SelectedValue = obj.LeaveTypeId;
    }
    //Function Save Record
    protected void Grid_OverrideLeaveBalance_UpdateCommand(object source, GridCommandEventArgs e)
    {
        //Check Edit Mode
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            //Cancel Command
            e.Canceled = true;
            //Set Row Edit
            GridEditableItem editedItem = e.Item as GridEditableItem;
            //Master Id
            string OveEmpLeavesBalanceId = "0";
            //Check Edit Mode Master Id
            if (e.Item.ItemIndex >= 0)
            {
                // Works as in ItemDataBound. An insert leaves "0", so the save below receives id
                // 0.
                OveEmpLeavesBalanceId = ((System.Collections.Hashtable)editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["OveEmpLeavesBalanceId"].ToString();
            }
            //Set Command Item
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            //Save Leave Balance
            SaveOveEmpLeavesBalanceIdDetails(editform, Convert.ToInt32(OveEmpLeavesBalanceId));
        }
    }
    //Function Save Record
    private void SaveOveEmpLeavesBalanceIdDetails(GridEditFormItem editform, int OveEmpLeavesBalanceId)
    {
        //Variables
        RadNumericTextBox txtLeaveBalance = ((RadNumericTextBox)editform.FindControl("txt_LeaveBalance"));
        // The chosen month is saved as the first of that month: a picked month 05 is sent as
        // yyyy-05-01. SelectedDate.Value throws if no month was picked.
        RadMonthYearPicker dtpTimeLogTime = ((RadMonthYearPicker)editform.FindControl("dtp_CreditedCycle"));
        RadComboBox droEmployeeDeviceCode = ((RadComboBox)editform.FindControl("drp_EmployeeDeviceCode"));
        DropDownList droLeaveType = ((DropDownList)editform.FindControl("drp_LeaveType"));
        // The controls are read back by the same IDs used in LoadOveEmpLeavesBalanceDetails, so
        // the template IDs must stay in step.
        TextBox txtRemarks = ((TextBox)editform.FindControl("txt_Remarks"));
        
        //Leave Entry Management Called
        EmployeeLeaveEntryManagement objEmpMgmt = new EmployeeLeaveEntryManagement();
        //Save
        objEmpMgmt.overrideEmployeeLeaveBalance(OveEmpLeavesBalanceId.ToString(),
            txtLeaveBalance.Text, dtpTimeLogTime.SelectedDate.Value.ToString("yyyy-MM") + "-01",
            droEmployeeDeviceCode.SelectedValue.ToString(), droLeaveType.SelectedValue.ToString(), txtRemarks.Text);

        //Grid Rebind
        Grid_OverrideLeaveBalance.Rebind();
        //Message        
        MessageBox("Saved Successfully.", "Failure");
    }
    //Function Message
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // The check is case-sensitive. Both "Saved Successfully." and "Deleted Successfully."
        // contain "Success", so they show the success icon even though callers pass "Failure".
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            // RadAlert with width 400, height 40 and a fixed title, using the default icon.
            RadWindowManager1.RadAlert(str, 400, 40, "Department Shift", "");
        }
        else
        {
            // Same alert, with the success image path added.
            RadWindowManager1.RadAlert(str, 400, 40, "Department Shift", "", "Images//success.png");
        }
    }
    //Function Delete Record
    protected void Grid_OverrideLeaveBalance_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Canceling stops the grid's own delete handling, so the record is removed only by the
        // manager call below.
        e.Canceled = true;
        //Value Selected
        e.Item.Selected = true;
        //Set Row Edit
        GridDataItem row = ((ImageButton)e.CommandSource).NamingContainer as GridDataItem;
        //Master Id
        string OveEmpLeavesBalanceId = row["OveEmpLeavesBalanceIdId"].Text;

        //Leave Entry Management Called
        EmployeeLeaveEntryManagement objHolMgmt = new EmployeeLeaveEntryManagement();
        //Delete Record
        objHolMgmt.DeleteoverrideEmployeeLeaveBalance(OveEmpLeavesBalanceId);
        //Message        
        MessageBox("Deleted Successfully.", "Failure");
        //Grid Rebind
        Grid_OverrideLeaveBalance.Rebind();
    }
    /// <summary>
    /// The parameterless constructor lets ASP.NET create the page. All setup happens in the grid
    /// event handlers.
    /// </summary>
    public OverrideEmployeeLeaveBalance()
    {
    }
}
