/*
 * Serves a grid page that lists employee shift assignments and lets users edit or delete them.
 * Each data load fills the grid from the shared data layer using the grid's current filter, swaps
 * the configured custom wording into the grid's labels, and then applies the logged-in user's
 * permissions. When an edit form opens, the shift list is filled before the saved values are
 * loaded into it. Saving replaces the row rather than changing it in place: the old record is
 * deleted by its id and a new assignment is written. The user session must hold a SystemUser under
 * "objSystemUser", because the permission check and the save both read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ralroNor;
using ralroNor.Data_Access_Layler;
using System.Collections;
using System.Data;
using Telerik.Web.UI;
using ralroNor.ClassObj;
using System.Configuration;

public class EmployeesShift : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected RadScriptManager RadScriptManager1;
    protected RadCodeBlock RadCodeBlock1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadGrid Grid_EmployeeShift;
    protected RadWindow AssignEmployeeShift;
    protected RadWindowManager RadWindowManager1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    #region PageEvents

    /// <summary>
    /// Renames the grid's insert button with the configured employee wording. Any exception is
    /// swallowed and the page renders unchanged, for example when there is no command item to index
    /// or the button is not found.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        try
        {


            LinkButton btninsert = (LinkButton)Grid_EmployeeShift.MasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("btnInitInsert");
            string employeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
            btninsert.Text = btninsert.Text.Replace("Employee", employeeCustomText);
        }
        catch (Exception ex)
        {
        }
    }
    #endregion

    #region GridMethods
    /// <summary>
    /// Runs whenever the grid needs data, including after Rebind in the delete handler. The
    /// permissions and custom text are therefore applied again on every refresh.
    /// </summary>
    protected void Grid_EmployeeShift_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        SetCustomText();
    }

    /// <summary>
    /// The max-records argument is fixed at 0 and both trailing arguments are empty. Only the
    /// grid's active FilterExpression varies between calls.
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridManagement Dgmanagement = new DataGridManagement();
        string Max_Cell_Count = "0";
        string FilterExpression = Grid_EmployeeShift.MasterTableView.FilterExpression;
        DataTable DgRefreshDataTable = Dgmanagement.getDataGridRecordsWithMaxRecords("EmployeeShift", FilterExpression, Convert.ToInt32(Max_Cell_Count), "", "");
        Grid_EmployeeShift.DataSource = DgRefreshDataTable;
        // Runs after the data source is set, so visibility rules are applied again on each load.
        CheckLoginUserPermission();
    }
    #region CustomText
    /// <summary>
    /// If a setting is missing, Replace gets null as the new value and removes the matched word, so
    /// "Employee Code" would become an empty header.
    /// </summary>
    private void SetCustomText()
    {
        String employeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        this.AssignEmployeeShift.Title = this.AssignEmployeeShift.Title.Replace("Employee", employeeCustomText);

        // The replacements are chained, so a replacement text that contains a later keyword is
        // replaced again. For example, an EmployeeCodeCustomText of "Team Code" turns into
        // TeamCustomText + " Code". "Employee Code" and "Employee Name" are matched as whole
        // phrases, and a bare "Employee" is left alone.
        foreach (GridColumn col in Grid_EmployeeShift.Columns)
        {
            col.HeaderText = col.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }
    #endregion

    /// <summary>
    /// Admins keep the grid as declared in the markup. Non-admins start with add, edit and delete
    /// hidden, and each permission id then turns parts back on.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        ralroNor.ClassObj.SystemUser objSystemUser = (Session["objSystemUser"]) as ralroNor.ClassObj.SystemUser;
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            Grid_EmployeeShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_EmployeeShift.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_EmployeeShift.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            // The ids are applied in list order, and 54 hides everything again. With [55, 54] the
            // add button ends hidden; with [54, 56] the edit column ends visible.
            foreach (short permissionId in objSystemUser.PermissionIds)
            {
                //View Permission
                if (permissionId == 54)
                {
                    Grid_EmployeeShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_EmployeeShift.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_EmployeeShift.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                //NEW Permission
                if (permissionId == 55)
                {
                    Grid_EmployeeShift.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                //Edit Permission
                if (permissionId == 56)
                {
                    Grid_EmployeeShift.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                //Delete Permission
                if (permissionId == 57)
                {
                    Grid_EmployeeShift.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }
    #endregion
    
    #region EmployeeShift Methods

 
    /// <summary>
    /// Only edit forms are handled here. An insert form has a negative ItemIndex, so
    /// EmployeeShiftId stays "0" and only the empty form with its shift list is prepared.
    /// </summary>
    protected void Grid_EmployeeShift_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {

            GridEditableItem editform = e.Item as GridEditableItem;
            string EmployeeShiftId = "0";
             
            if (e.Item.ItemIndex >= 0)
            {
                // This requires EmployeeShiftId to be listed in the MasterTableView's
                // DataKeyNames.
                EmployeeShiftId = (editform.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeShiftId"]).ToString();
            }

            GridEditFormItem item = (GridEditFormItem)e.Item;
            String employeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
            e.Item.OwnerTableView.EditFormSettings.InsertCaption = "Add " + employeeCustomText + " Shift";
            e.Item.OwnerTableView.EditFormSettings.CaptionFormatString = "Update " + employeeCustomText + " Shift";
            (item.FindControl("legend_title") as System.Web.UI.HtmlControls.HtmlGenericControl).InnerText = (item.FindControl("legend_title") as System.Web.UI.HtmlControls.HtmlGenericControl).InnerText.Replace("Employee", employeeCustomText);
            // The shift list must be filled before LoadEmployeeShiftDetails sets SelectedValue, so
            // that the saved ShiftId can match an item.
            LoadShift(item);
            if (EmployeeShiftId != "0")
            {
                LoadEmployeeShiftDetails(item, EmployeeShiftId);
            }
        }
    }

    private void LoadShift(GridEditFormItem editform)
    {
        ListManagement list = new ListManagement();
        // Fills drp_Shift from the "ShiftWithWeeklyOff" list. The remaining arguments are passed
        // through unchanged to ListManagement.
        list.GetItems_ComboBox("ShiftWithWeeklyOff", (editform.FindControl("drp_Shift") as DropDownList), "", true, "", false, false);
    }
    /// <summary>
    /// Copies one stored assignment into the edit form. The shift's from/to values come back as
    /// text and are parsed with Convert.ToDateTime.
    /// </summary>
    private void LoadEmployeeShiftDetails(GridEditFormItem editform, string EmployeeShiftId)
    {
        TextBox txt_EmployeeName = (editform.FindControl("txt_EmployeeName") as TextBox);
        RadDatePicker DTP_FromDate = (editform.FindControl("DTP_FromDate") as RadDatePicker);
        RadDatePicker DTP_ToDate = (editform.FindControl("DTP_ToDate") as RadDatePicker);
        DropDownList drp_Shift = (editform.FindControl("drp_Shift") as DropDownList);
        Label lbl_EmployeeId = (editform.FindControl("lbl_EmployeeId") as Label);

        ralroNor.Data_Access_Layler.EmployeeShiftManagement oBJEmppShiftMgmt = new ralroNor.Data_Access_Layler.EmployeeShiftManagement();
        EmployeeShift _EmployeeShift = oBJEmppShiftMgmt.GetEmployeeShiftDetails(Convert.ToInt32(EmployeeShiftId));
        // Shows name and code together; a name X with code 1001 appears as "X(1001)". The text box
        // is display-only, and the employee is identified by lbl_EmployeeId.
        txt_EmployeeName.Text = _EmployeeShift.EmployeeName + "("+ _EmployeeShift.EmployeeCode+")";
        DTP_FromDate.SelectedDate = Convert.ToDateTime(_EmployeeShift.Shiftdate);
        DTP_ToDate.SelectedDate = Convert.ToDateTime( _EmployeeShift.ToDate);
        drp_Shift.SelectedValue = _EmployeeShift.ShiftId.ToString();
        // This hidden id is what SaveEmployeeShiftDetails reads back to rebuild the assignment.
        lbl_EmployeeId.Text = _EmployeeShift.EmployeeId.ToString();
    }
    #endregion

    protected void Grid_EmployeeShift_UpdateCommand(object source, GridCommandEventArgs e)
    {
        
        //---------UPDATE
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancelling stops the grid's built-in update, so the save is done only by
            // SaveEmployeeShiftDetails.
            e.Canceled = true;
            GridEditableItem editform = e.Item as GridEditableItem;
            string EmployeeShiftId = "0";
           
            if (e.Item.ItemIndex >= 0)
            {
                EmployeeShiftId = (editform.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeShiftId"]).ToString();
            }

            GridEditFormItem item = (GridEditFormItem)e.Item;
            SaveEmployeeShiftDetails(item, Convert.ToInt64(EmployeeShiftId));
        }
    }
    /// <summary>
    /// Both dates must be selected, or an alert is shown and nothing is written. No other field is
    /// checked, and an empty shift value makes Convert.ToInt32 throw.
    /// </summary>
    private void SaveEmployeeShiftDetails(GridEditFormItem editform, long EmployeeShiftId)
    {
        TextBox txt_EmployeeName = (editform.FindControl("txt_EmployeeName") as TextBox);
        RadDatePicker DTP_FromDate = (editform.FindControl("DTP_FromDate") as RadDatePicker);
        RadDatePicker DTP_ToDate = (editform.FindControl("DTP_ToDate") as RadDatePicker);
        DropDownList drp_Shift = (editform.FindControl("drp_Shift") as DropDownList);
        Label lbl_EmployeeId = (editform.FindControl("lbl_EmployeeId") as Label);
        ralroNor.ClassObj.SystemUser objSystemUser = (Session["objSystemUser"]) as ralroNor.ClassObj.SystemUser;
        ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement objManufactureManagement = new EmployeeLeaveEntryManagement();
        EmployeeLeaveEntry _EmployeeLeaveEntry = new EmployeeLeaveEntry();
        _EmployeeLeaveEntry.EmployeeCodes = new ArrayList();
        _EmployeeLeaveEntry.EmployeeIds = new ArrayList();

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

        DateTime SHIFTFROMDATE = DTP_FromDate.SelectedDate.Value;
        DateTime SHIFTTODATE = DTP_ToDate.SelectedDate.Value;


        ralroNor.Data_Access_Layler.EmployeeShiftManagement objEmppShiftMgmt = new ralroNor.Data_Access_Layler.EmployeeShiftManagement();
        EmployeeShift EmpShiftDetails = new EmployeeShift();
        EmpShiftDetails.EmployeeIds = new ArrayList();
        // Only one employee, taken from the hidden label, goes into the list that
        // AssignEmployeeShift receives.
        EmpShiftDetails.EmployeeIds.Add(lbl_EmployeeId.Text);
        // Id 0 marks this as a new assignment. The old row is removed separately by the delete
        // below.
        EmpShiftDetails.EmployeeShiftId = 0;
        EmpShiftDetails.LastModifiedBy = objSystemUser.LoginName;
        // Dates are sent as yyyy-MM-dd strings, so 5 March 2024 becomes "2024-03-05".
        EmpShiftDetails.Shiftdate = DTP_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        EmpShiftDetails.ToDate = DTP_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        EmpShiftDetails.ShiftId = Convert.ToInt32(drp_Shift.SelectedValue);
        EmpShiftDetails.ShiftType = "Shift";
       
        // The delete comes before the assign, so the replaced assignment does not coexist with the
        // new one. These are two separate data-layer calls.
        objEmppShiftMgmt.DeleteEmployeeShift(EmployeeShiftId);
        objEmppShiftMgmt.AssignEmployeeShift(EmpShiftDetails, "");
        // Although "Failure" is passed, the text contains "Success", so MessageBox shows the
        // success alert.
        MessageBox("Employee Shift Updated Successfully.", "Failure");
        
    }

    /// <summary>
    /// The icon is chosen from the message text, and a case-sensitive "Success" substring overrides
    /// the passed value. Both alerts are 400 by 40, with "Employee" replaced by the configured
    /// wording in the text and the title.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string employeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];

        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee",employeeCustomText), 400, 40, "Employee Shift".Replace("Employee", employeeCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", employeeCustomText), 400, 40, "Employee Shift".Replace("Employee", employeeCustomText), "", "Images//success.png");
        }
        
    }

    #region PageEvents
    /// <summary>
    /// Rebuilds the pager's page-size combo with fixed sizes of 10, 50, 100 and 500. Each item
    /// carries the owning table view's client id in an attribute.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {

            RadComboBox combo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int itemsCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> pages = new Dictionary<string, string>()
                    {
                        {"10" , "10"},
                        {"50" , "50"},
                        {"100", "100"},
                        {"500", "500"}

                    };
            combo.Items.Clear();
            foreach (KeyValuePair<string, string> page in pages)
            {
                RadComboBoxItem item = new RadComboBoxItem() { Text = page.Key, Value = page.Value };
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                combo.Items.Add(item);
            }

            // The grid's PageSize must be one of the four listed values; otherwise FindItemByValue
            // finds nothing to select.
            combo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;

        }
    }
    #endregion

    #region Baseclass method existing
    #region getter
    /// <summary>
    /// Gives typed access to the request's profile by casting Context.Profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// Gives typed access to the running application object by casting Context.ApplicationInstance
    /// to the site's global application class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// The command must come from an ImageButton inside the row, because its NamingContainer is
    /// cast to the row.
    /// </summary>
    protected void Grid_EmployeeShift_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        //Cancel the default operation
        e.Canceled = true;
        e.Item.Selected = true;
        // Get the currently deleted employee shift and remove it from the DB.
        GridDataItem deletedItem = (GridDataItem)(e.CommandSource as ImageButton).NamingContainer;
        // Reads the id from the row's EmployeeShiftId column cell, so that column must exist and
        // render the plain number.
        string EmployeeShiftId = deletedItem["EmployeeShiftId"].Text;
        ralroNor.Data_Access_Layler.EmployeeShiftManagement objEmppShiftMgmt = new ralroNor.Data_Access_Layler.EmployeeShiftManagement();
        objEmppShiftMgmt.DeleteEmployeeShift(Convert.ToInt32(EmployeeShiftId));
        MessageBox("Employee Shift Deleted Successfully.", "Failure");
        // Rebinding raises NeedDataSource, which reloads the rows and applies the custom text and
        // permissions again.
        Grid_EmployeeShift.Rebind();
    }
}
