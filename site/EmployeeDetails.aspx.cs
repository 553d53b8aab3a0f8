/*
 * Runs a page that lists employee records in a Telerik RadGrid and offers commands based on the
 * user's permissions, bulk field updates and deletion. The grid loads through NeedDataSource into
 * PopulateDataGrid, which fetches the rows, reapplies the logged-in user's permission visibility
 * and relabels column headers from appSettings custom texts. A bulk edit takes two postbacks. A
 * menu click stores an action name in hdn_ActionName, fills a dropdown and opens a RadWindow
 * through a startup script. That window's button later reads the same action name to build one
 * UPDATE statement per selected row. Deletes queue device removal commands before removing the
 * database record, and MessageBox shows all feedback.
 */
using System;
using System.Collections;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using Telerik.Web.UI;
using System.Collections.Generic;


public partial class EmployeeDetails : System.Web.UI.Page
{
    private static MasterDetail objMasterSettingsDetail;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    private string PreviousEmployeeCodeInDevive = "";
    /// <summary>
    /// Relabels the five command-bar buttons by swapping the word "Employee" for the
    /// EmployeeCustomText setting. If the setting is absent, Replace with a null value removes the
    /// word entirely. If the grid has no command item or a button is missing, the exception is
    /// swallowed and the labels keep their markup text.
    /// </summary>
    protected void Page_PreRender(object sender, EventArgs e)
    {
        try
        {
             
            // Each button is looked up in the first command item, so the command bar must already
            // exist when PreRender runs.
            LinkButton btn1 = Grid_Employee.MasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("btnInitInsert") as LinkButton;
            LinkButton btn2 = Grid_Employee.MasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("lnk_ImportEmployee") as LinkButton;
            LinkButton btn21 = Grid_Employee.MasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("lnk_ImportEmployeeOther") as LinkButton;

            LinkButton btn3 = Grid_Employee.MasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("lnk_ExportEmployee") as LinkButton;
            LinkButton btn31 = Grid_Employee.MasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("lnk_ExportEmployeeOther") as LinkButton;
            string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
            btn1.Text = btn1.Text.Replace("Employee", EmployeeCustomText);
            btn2.Text = btn2.Text.Replace("Employee", EmployeeCustomText);
            btn21.Text = btn21.Text.Replace("Employee", EmployeeCustomText);
            btn3.Text = btn3.Text.Replace("Employee", EmployeeCustomText);
            btn31.Text = btn31.Text.Replace("Employee", EmployeeCustomText);

        }
        catch (Exception ex)
        {

        }
    }
    /// <summary>
    /// RadGrid raises this whenever it needs rows, including after every Rebind call on this page.
    /// The row condition EmployeeId&gt;0 and the code ordering are always appended to the grid's
    /// own filter. For example, a filter of "(Status = 'Working')" becomes "(Status = 'Working')
    /// and EmployeeId&gt;0 order by StringCode asc, NumericCode asc".
    /// </summary>
    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        string FilterExpression = Grid_Employee.MasterTableView.FilterExpression;
        // Trim is only used for the emptiness test. A non-blank filter is appended untrimmed.
        if (FilterExpression.Trim() == "")
        {
            PopulateDataGrid("EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
        else
        {
            PopulateDataGrid(FilterExpression + " and EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
    }
    /// <summary>
    /// Fetches rows for the "Employee" grid type using the given condition-and-order text and
    /// assigns them as the grid's DataSource without calling DataBind. Permission visibility and
    /// header labels are applied again on every load, so they track the current session user and
    /// config.
    /// </summary>
    public void PopulateDataGrid(string FilterExpression)
    {
        DataGridManagement objDataGrid = new DataGridManagement();
        // The string is converted to the integer 0 and passed as the maximum record count.
        string MaxRecords = "0";
        DataTable dt = objDataGrid.getDataGridRecordsWithMaxRecords("Employee", FilterExpression, Convert.ToInt32(MaxRecords), "", "");
        Grid_Employee.DataSource = dt;
        CheckLoginUserPermission();
        SetCustomText();
    }
    /// <summary>
    /// Chains header replacements in a fixed order, so a custom text that itself contains a later
    /// keyword is rewritten again. For example, if EmployeeCodeCustomText were "Team Code", the
    /// Team step would then replace it using TeamCustomText. The bare word "Employee" is not
    /// replaced in headers, only the two phrases.
    /// </summary>
    private void SetCustomText()
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn column in Grid_Employee.Columns)
        {
            column.HeaderText = column.HeaderText.Replace("Employee Code", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employee Name", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Company", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Department", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Category", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Designation", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employment Type", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Grade", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Team", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }
    
    /// <summary>
    /// Needs a SystemUser stored in Session under "objSystemUser"; reading IsAdmin requires that
    /// object to be present. Admins keep the grid's markup defaults. Everyone else starts with the
    /// command bar, the edit column and the delete column hidden, and each permission id then
    /// reopens a part.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        SystemUser objLUser = Session["objSystemUser"] as SystemUser;
        if (Convert.ToBoolean(objLUser.IsAdmin) == false)
        {
            Grid_Employee.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Employee.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Employee.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            // Permission ids are applied in list order, and a later id overrides an earlier one.
            // For example, [40, 39] ends with the command bar hidden, while [39, 40] ends with it
            // shown at the top.
            foreach (Int16 PId in objLUser.PermissionIds)
            {
                // Id 39 repeats the hide-everything step, so it cancels any 40, 41 or 42 seen
                // before it.
                if (PId == 39)
                {
                    Grid_Employee.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Employee.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Employee.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (PId == 40)
                {
                    Grid_Employee.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (PId == 41)
                {
                    Grid_Employee.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (PId == 42)
                {
                    Grid_Employee.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }

    /// <summary>
    /// Sorting on EmployeeCode orders by the StringCode and NumericCode pair. Any other column
    /// orders by its own name. The text handed to PopulateDataGrid holds only an order clause,
    /// without the EmployeeId&gt;0 condition or the grid filter used by NeedDataSource.
    /// </summary>
    protected void Grid_Employee_SortCommand(object source, GridSortCommandEventArgs e)
    {
        string orderType = "";

        // GridSortOrder.None matches neither case and leaves orderType empty, so it falls through
        // to the generic branch below.
        switch (e.NewSortOrder)
        {
            case GridSortOrder.Ascending: orderType = "StringCode asc, NumericCode asc";
                break;
            case GridSortOrder.Descending: orderType = "StringCode desc, NumericCode desc";
                break;
        }
        if (e.CommandArgument == "EmployeeCode" && orderType != "")
        {
            string filter = " order by " + orderType;
            PopulateDataGrid(filter);
            return;
        }
        // The enum's ToString is never empty, so this branch runs for every order, including None.
        // Anything other than Ascending yields " desc", so sorting EmployeeName to None produces "
        // order by EmployeeName desc".
        if (e.NewSortOrder.ToString() != "")
        {
            string ss = "asc";
            if (e.NewSortOrder == GridSortOrder.Ascending)
            { ss = " asc"; }
            else { ss = " desc"; }

            string FilterString = " order by " + e.CommandArgument + ss;
            PopulateDataGrid(FilterString);
        }

    }
    /// <summary>
    /// Fills the single-value combo drp_SetOptions with the list named by LoadType. Its
    /// SelectedValue later becomes the numeric id written by btn_ChangeValue_OnClick.
    /// </summary>
    private void LoadOptionsforMultiUpdate(string LoadType)
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox(LoadType, drp_SetOptions, "", false, "", false, false);
    }
    /// <summary>
    /// Queues a device command for every device row linked to this employee code, but only when the
    /// IsDeluserMaAsDeorResi master setting is anything other than "0". A null setting therefore
    /// counts as enabled.
    /// </summary>
    private void DeleteEmployeeFromDevice(string EmployeeCodeInDevice)
    {
        SettingsManagement objSettingsManagement = new SettingsManagement();
        string IsDeluserMaAsDeorResi = objSettingsManagement.GetSettingsScaler("MasterSettings", "IsDeluserMaAsDeorResi");
        if (IsDeluserMaAsDeorResi != "0")
        {
            DataGridManagement objDataGrid = new DataGridManagement();

            DataTable dt = new DataTable();
            // Single quotes are doubled for the SQL literal, so a code of O'Neil is sent as
            // 'O''Neil'.
            objDataGrid.getDataGridRecords("DeleteEmployeesPushDeviceBio", "EmployeeCodeInDevice='" + (EmployeeCodeInDevice ?? "").Replace("'", "''") + "'", ref dt);
            // One command is queued per device row, using that row's SerialNumber, so an employee
            // listed on three devices gets three pending commands.
            foreach (DataRow EmpDataRow in dt.Rows)
            {
                Hashtable htTransaction = new Hashtable();
                // The code is placed as given into the device command text, and quotes are not
                // doubled there.
                string Data = "Data DELETE USERINFO PIN=" + EmployeeCodeInDevice;
                htTransaction.Add("Title", "Delete User " + EmployeeCodeInDevice);
                htTransaction.Add("DeviceCommand", Data);
                htTransaction.Add("SerialNumber", EmpDataRow["SerialNumber"].ToString());
                htTransaction.Add("Status", "Pending");
                htTransaction.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                htTransaction.Add("ExecutionDate", "1900-01-01");
                DeviceManagement objDeviceManagement = new DeviceManagement();
                objDeviceManagement.AddDeviceCommand(htTransaction, "");
            }
        }
    }
    /// <summary>
    /// Clears drp_SetOptions2 and binds it to a list table. The table's first column supplies
    /// values and the second supplies text, so it must have at least two columns.
    /// btn_ChangeValue2_OnClick later reads the chosen text rather than the value.
    /// </summary>
    private void LoadOptionsforMultiUpdate2(string LoadType)
    {
        drp_SetOptions2.Items.Clear();
        ListManagement objListManagement = new ListManagement();
        Boolean useProfile = false;
        string Constring = "";
        DataTable dt = objListManagement.GetItems_ListBox_DataTable(LoadType, useProfile, Constring, "");
        drp_SetOptions2.DataValueField = dt.Columns[0].ColumnName;
        drp_SetOptions2.DataTextField = dt.Columns[1].ColumnName;
        drp_SetOptions2.DataSource = dt;
        drp_SetOptions2.DataBind();
    }
    /// <summary>
    /// Each menu choice records an action name in hdn_ActionName, fills the matching dropdown and
    /// registers a script that opens a RadWindow. The choice is carried out later by
    /// btn_ChangeValue_OnClick or btn_ChangeValue2_OnClick, whose string tests must match these
    /// action names exactly. If no row is selected, the loop body never runs and nothing opens.
    /// </summary>
    protected void RadMenu1_ItemClick(object sender, RadMenuEventArgs e)
    {
        string script_function = "";
        // The same setup repeats for every selected row. ScriptManager keeps only the first
        // startup script registered under a given type and key, so the window is opened once.
        foreach (GridDataItem gridItem in Grid_Employee.SelectedItems)
        {
            string EmployeeId = ((GridEditableItem)gridItem)["EmployeeId"].Text;
            switch (e.Item.Text)
            {
                case "Update Company":
                    lbl_Options1.Text = "Company";
                    hdn_ActionName.Value = "Update Employee Company";
                    Wnd_EmployeeSetOption.Title = ("Update Company");
                    LoadOptionsforMultiUpdate("Company");
                    // The client function removes itself from Sys.Application's load event after
                    // its first run, so the window is not reopened by later partial postbacks on
                    // this page.
                    script_function = "function f(){$find(\"" + Wnd_EmployeeSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                        "Sys.Application.add_load(f);";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script_function, true);

                    break;
                case "Update Department":
                    lbl_Options1.Text = "Department";
                    hdn_ActionName.Value = "Update Employee Department";
                    Wnd_EmployeeSetOption.Title = ("Update Employee Department");
                    LoadOptionsforMultiUpdate("Department");
                    script_function = "function f(){$find(\"" + Wnd_EmployeeSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                        "Sys.Application.add_load(f);";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script_function, true);

                    break;
                case "Update ShiftRoster":
                    lbl_Options1.Text = "ShiftRoster";
                    hdn_ActionName.Value = "Update Employee ShiftRoster";
                    Wnd_EmployeeSetOption.Title = ("Update Employee ShiftRoster");
                    LoadOptionsforMultiUpdate("ShiftRoster");
                    script_function = "function f(){$find(\"" + Wnd_EmployeeSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                        "Sys.Application.add_load(f);";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script_function, true);

                    break;
                case "Update Category":
                    lbl_Options1.Text = "Category";
                    hdn_ActionName.Value = "Update Employee Category";
                    Wnd_EmployeeSetOption.Title = ("Update Employee Category");
                    LoadOptionsforMultiUpdate("Category");
                    script_function = "function f(){$find(\"" + Wnd_EmployeeSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                        "Sys.Application.add_load(f);";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script_function, true);

                    break;
                // This action name and the Multi Shift Group one below have no "Employee" in them,
                // and the update handler tests for them in that same form.
                case "Update Shift Group":
                    lbl_Options1.Text = "Shift Group";
                    hdn_ActionName.Value = "Update Shift Group";
                    Wnd_EmployeeSetOption.Title = "Update Shift Group";
                    LoadOptionsforMultiUpdate("ShiftGroup");
                    script_function = "function f(){$find(\"" + Wnd_EmployeeSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                        "Sys.Application.add_load(f);";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script_function, true);

                    break;
                case "Update Multi Shift Group":
                    lbl_Options1.Text = "Multi Shift Group";
                    hdn_ActionName.Value = "Update Multi Shift Group";
                    Wnd_EmployeeSetOption.Title = "Update Employee Multi Shift Group";
                    LoadOptionsforMultiUpdate("MultiShiftGroup");
                    script_function = "function f(){$find(\"" + Wnd_EmployeeSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                        "Sys.Application.add_load(f);";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script_function, true);

                    break;
                case "Update Holiday Group":
                    lbl_Options1.Text = "Holiday Group";
                    hdn_ActionName.Value = "Update Employee Holiday Group";
                    Wnd_EmployeeSetOption.Title = "Update Employee Holiday Group";
                    LoadOptionsforMultiUpdate("HolidayGroup");
                    script_function = "function f(){$find(\"" + Wnd_EmployeeSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                        "Sys.Application.add_load(f);";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script_function, true);

                    break;
                // Designation, Employment Type, Grade and Team use the second window and the
                // text-valued drp_SetOptions2, because their columns store text rather than an id.
                case "Update Designation":
                    hdn_ActionName.Value = "Update Employee Designation";
                    lbl_Options2.Text = "Designation";
                    Wnd_EmployeeSetOption.Title = ("Update Employee Designation");
                    LoadOptionsforMultiUpdate2("Designation");
                    script_function = "function f(){$find(\"" + Wnd_EmployeeSetOption2.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                        "Sys.Application.add_load(f);";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script_function, true);
                    break;
                // Status and Shift Type fill drp_SetOptions with fixed entries, and the handler
                // writes the item text, quoted, instead of an id.
                case "Update Status":
                    lbl_Options1.Text = "Status";
                    hdn_ActionName.Value = "Update Employee Status";
                    Wnd_EmployeeSetOption.Title = ("Update Employee Status");
                    drp_SetOptions.Items.Clear();
                    drp_SetOptions.Items.Add("Working");
                    drp_SetOptions.Items.Add("Resigned");
                    script_function = "function f(){$find(\"" + Wnd_EmployeeSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                        "Sys.Application.add_load(f);";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script_function, true);
                    break;
                case "Update Employment Type":
                    hdn_ActionName.Value = "Update Employee Employment Type";
                    lbl_Options2.Text = "Employment Type";
                    Wnd_EmployeeSetOption.Title = ("Update Employee Employment Type");
                    LoadOptionsforMultiUpdate2("EmploymentType");
                    script_function = "function f(){$find(\"" + Wnd_EmployeeSetOption2.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                        "Sys.Application.add_load(f);";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script_function, true);
                    break;
                case "Update Grade":
                    hdn_ActionName.Value = "Update Employee Grade";
                    lbl_Options2.Text = "Grade";
                    Wnd_EmployeeSetOption.Title = ("Update Employee Grade");
                    LoadOptionsforMultiUpdate2("Grade");
                    script_function = "function f(){$find(\"" + Wnd_EmployeeSetOption2.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                        "Sys.Application.add_load(f);";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script_function, true);
                    break;
                case "Update Team":
                    hdn_ActionName.Value = "Update Employee Team";
                    lbl_Options2.Text = "Team";
                    Wnd_EmployeeSetOption.Title = ("Update Employee Team");
                    LoadOptionsforMultiUpdate2("Team");
                    script_function = "function f(){$find(\"" + Wnd_EmployeeSetOption2.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                        "Sys.Application.add_load(f);";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script_function, true);
                    break;
                case "Update Shift Type":
                    lbl_Options1.Text = "Shift Type";
                    hdn_ActionName.Value = "Update Employee Shift Type";
                    Wnd_EmployeeSetOption.Title = ("Update Employee Shift Type");
                    drp_SetOptions.Items.Clear();
                    drp_SetOptions.Items.Add("Single Shift in a Day");
                    drp_SetOptions.Items.Add("Multiple Shifts in a Day");
                    script_function = "function f(){$find(\"" + Wnd_EmployeeSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                        "Sys.Application.add_load(f);";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script_function, true);
                    break;
                // Server.Transfer ends the current request, so only the first selected row's
                // history is opened.
                case "View Employee History":
                    Server.Transfer("EmployeeHistory.aspx?EmployeeId=" + EmployeeId);
                    break;
            }
        }
    }

    /// <summary>
    /// Cancelling the event stops RadGrid's built-in delete, and the page performs the removal
    /// itself. The command source must be an ImageButton inside a data row for the cast and
    /// NamingContainer lookup to yield the row.
    /// </summary>
    protected void Grid_Employee_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;

        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        string EmployeeId = ((GridEditableItem)item)["EmployeeId"].Text;
        string EmployeeCodeInDevice = ((GridEditableItem)item)["EmployeeCodeInDevice"].Text;
        // Queuing device commands is attempted first, and any exception there is ignored so the
        // database delete still runs.
        try
        {
            DeleteEmployeeFromDevice(EmployeeCodeInDevice);
        }
        catch (Exception ex)
        {

        }
        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        string strResult = objEmployeeManagement.DeleteEmployee(Convert.ToInt32(EmployeeId), EmployeeCodeInDevice);
        // Rebind raises NeedDataSource, which reloads the grid with the standard filter. The
        // result text is shown with the success icon only if it contains "Success".
        Grid_Employee.Rebind();
        MessageBox(strResult);
    }
    /// <summary>
    /// Deletes every selected row in the same order as the single delete: device commands first,
    /// then the database record. count counts rows attempted, and DeleteEmployee's returned text is
    /// not checked, so the message reports every selected row. With nothing selected, it shows "0
    /// Employees Deleted Successfully.".
    /// </summary>
    protected void DeleteSelectedemployees_click(object sender, EventArgs e)
    {
        int count = 0;
        foreach (GridDataItem gridItem in Grid_Employee.SelectedItems)
        {
            count++;
            int EmployeeId = Convert.ToInt32(((GridEditableItem)gridItem)["EmployeeId"].Text);
            string EmployeeCodeInDevice = Convert.ToString(((GridEditableItem)gridItem)["EmployeeCodeInDevice"].Text);
            try
            {
                DeleteEmployeeFromDevice(EmployeeCodeInDevice);
            }
            catch (Exception ex)
            {
            }
            EmployeeManagement objEmployeeManagement = new EmployeeManagement();
            string strResult = objEmployeeManagement.DeleteEmployee(EmployeeId, EmployeeCodeInDevice);
        }
        Grid_Employee.Rebind();
        MessageBox(count + " Employees Deleted Successfully.");
    }


    /// <summary>
    /// Applies the action stored in hdn_ActionName to every selected row, issuing one UPDATE per
    /// row through UpdateEmployeeDropDownValues. Id-valued columns take SelectedValue without
    /// quotes, so the combo values must be numeric ids. The confirmation is shown even when no row
    /// is selected or no action name matches.
    /// </summary>
    protected void btn_ChangeValue_OnClick(object sender, EventArgs e)
    {
        string resp = drp_SetOptions.SelectedValue.ToString();
        foreach (GridDataItem gridItem in Grid_Employee.SelectedItems)
        {
            string EmployeeId = ((GridEditableItem)gridItem)["EmployeeId"].Text;
            string actionName = hdn_ActionName.Value;
            if (actionName == "Update Employee Company")
            {
                // For example, choosing the company with value 3 for employee 12 sends "Update
                // Employees set CompanyId=3 where EmployeeId=12".
                string Qry = "Update Employees set CompanyId=" + drp_SetOptions.SelectedValue.ToString() + " where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);

            }
            else if (actionName == "Update Employee ShiftRoster")
            {
                string Qry = "Update Employees set ShiftRotationMasterId=" + drp_SetOptions.SelectedValue.ToString() + " where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);
            }
            else if (actionName == "Update Employee Department")
            {
                string Qry = "Update Employees set DepartmentId=" + drp_SetOptions.SelectedValue.ToString() + " where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);
            }
            else if (actionName == "Update Employee Category")
            {
                string Qry = "Update Employees set CategoryId=" + drp_SetOptions.SelectedValue.ToString() + " where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);
            }
            else if (actionName == "Update Shift Group")
            {
                string Qry = "Update Employees set ShiftGroupId=" + drp_SetOptions.SelectedValue.ToString() + " where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);
            }
            else if (actionName == "Update Employee Holiday Group")
            {
                string Qry = "Update Employees set HolidayGroup=" + drp_SetOptions.SelectedValue.ToString() + " where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);
            }
            else if (actionName == "Update Multi Shift Group")
            {
                string Qry = "Update Employees set MultiShiftGroupId=" + drp_SetOptions.SelectedValue.ToString() + " where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);
            }
            else if (actionName == "Update Employee Status")
            {
                // Status and ShiftType take the visible item text and wrap it in quotes, matching
                // the fixed entries added in RadMenu1_ItemClick.
                string Qry = "Update Employees set Status='" + drp_SetOptions.Text + "' where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);
            }
            else if (actionName == "Update Employee Shift Type")
            {
                string Qry = "Update Employees set ShiftType='" + drp_SetOptions.Text + "' where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);
            }
        }
        MessageBox("Updated Successfully.");

    }
    /// <summary>
    /// Handles the second window. It writes the chosen text from drp_SetOptions2 into a text column
    /// of each selected row, and the action name picks the column. The confirmation is shown
    /// regardless of how many rows were updated.
    /// </summary>
    protected void btn_ChangeValue2_OnClick(object sender, EventArgs e)
    {
        string resp = drp_SetOptions.SelectedValue.ToString();
        foreach (GridDataItem gridItem in Grid_Employee.SelectedItems)
        {
            string EmployeeId = ((GridEditableItem)gridItem)["EmployeeId"].Text;
            string actionName = hdn_ActionName.Value;
            // Quotes are doubled once per row before being placed in the SQL literal, so "Eng's"
            // becomes "Eng''s".
            string optionText = (drp_SetOptions2.Text ?? "").Replace("'", "''");
            if (actionName == "Update Employee Designation")
            {
                string Qry = "Update Employees set Designation='" + optionText + "' where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);

            }
            else if (actionName == "Update Employee Grade")
            {
                string Qry = "Update Employees set Grade='" + optionText + "' where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);
            }
            else if (actionName == "Update Employee Team")
            {
                string Qry = "Update Employees set Team='" + optionText + "' where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);
            }
            else if (actionName == "Update Employee Grade")
            {
                string Qry = "Update Employees set Grade='" + optionText + "' where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);
            }
            else if (actionName == "Update Employee Employment Type")
            {
                // The column name EmployementType is used exactly as spelled here.
                string Qry = "Update Employees set EmployementType='" + optionText + "' where EmployeeId=" + EmployeeId + "";
                EmployeeManagement objEmployeeManagement = new EmployeeManagement();
                objEmployeeManagement.UpdateEmployeeDropDownValues(Qry);
            }
        }
        MessageBox("Updated Successfully.");

    }

    /// <summary>
    /// Builds comma-separated id and code lists from the grid's data keys, so both EmployeeId and
    /// EmployeeCode must be declared as data key names. It then redirects to the assignment page.
    /// For example, selected rows 5 and 9 give "5,9". With nothing selected, LastIndexOf returns -1
    /// and no redirect happens.
    /// </summary>
    protected void btn_AssignReportingManager_OnClick(object sender, EventArgs e)
    {
        string sIds = "";
        string sCode = "";
        foreach (GridDataItem gridItem in Grid_Employee.SelectedItems)
        {
            sIds += gridItem.GetDataKeyValue("EmployeeId").ToString() + ",";
            sCode += gridItem.GetDataKeyValue("EmployeeCode").ToString() + ",";
        }
        if (sIds.LastIndexOf(',') > 0)
        {
            sIds = sIds.Remove(sIds.LastIndexOf(','));
            sCode = sCode.Remove(sCode.LastIndexOf(','));
            Response.Redirect("AssignReportingManager.aspx?EmployeesIds=" + sIds+"&EmployeesCodes="+sCode);
        }
    }


    /// <summary>
    /// Shows a 400x40 RadAlert whose text and title have "Employee" replaced by the configured
    /// custom text. Any message containing "Success" (case-sensitive) switches to the success icon
    /// whatever InformationIcon was passed. Other messages use the failure style unless the caller
    /// passes a different icon value.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")

    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (str.Contains("Success"))
            InformationIcon = "Success";
        if (InformationIcon == "Failure")
            this.RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 400, 40, "Employee".Replace("Employee", EmployeeCustomText), "");
        else
            this.RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 400, 40, "Employee".Replace("Employee", EmployeeCustomText), "", @"Images//success.png");
    }
   
    /// <summary>
    /// Runs as each grid item is created, before data binding. For the pager, it replaces the
    /// page-size choices with a fixed list. For data rows, it turns the edit link into a
    /// client-side call.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox comboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            RadComboBoxItem comboItem = null;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("10", "10");
            dic.Add("50", "50");
            dic.Add("100", "100");
            dic.Add("500", "500");
            // The grid's current PageSize must be one of these five values, because the lookup
            // below marks the matching item as selected.
            dic.Add("3000", "3000");
            int totalCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            comboBox.Items.Clear();
            foreach (KeyValuePair<string, string> item in dic)
            {
                comboItem = new RadComboBoxItem();
                comboItem.Text = item.Key;
                comboItem.Value = item.Value;
                // The owner table view's client id is stored on every choice so the client-side
                // pager combo can find the table view it resizes.
                comboItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                comboBox.Items.Add(comboItem);
            }
            RadComboBoxItem SelectedItem = comboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString());
            SelectedItem.Selected = true;
        }
        if (e.Item is GridDataItem)
        {
            HyperLink item = (HyperLink)e.Item.FindControl("EditLink");
            // The href does nothing, so the onclick handler controls navigation, and returning
            // ShowEditForm's result decides whether the click goes on. The EmployeeId comes from
            // DataKeyValues at this row's index, so the key must be listed in the grid's data key
            // names.
            item.Attributes["href"] = "javascript:void(0);";
            item.Attributes["onclick"] = string.Format("return ShowEditForm('{0}','{1}');",
            ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["EmployeeId"],
            e.Item.ItemIndex);
        }
    }
    /// <summary>
    /// Reacts to client AJAX requests. "Rebind" clears sorting and grouping and reloads through
    /// NeedDataSource. "RebindAndNavigate" does the same and also moves to the last page.
    /// </summary>
    protected void RadAjaxManager1_AjaxRequest(object sender, AjaxRequestEventArgs e)
    {
        if (e.Argument == "Rebind")
        {
            Grid_Employee.MasterTableView.SortExpressions.Clear();
            Grid_Employee.MasterTableView.GroupByExpressions.Clear();
            Grid_Employee.Rebind();
        }
        else if (e.Argument == "RebindAndNavigate")
        {
            Grid_Employee.MasterTableView.SortExpressions.Clear();
            Grid_Employee.MasterTableView.GroupByExpressions.Clear();
            // PageCount is read before Rebind, so the last page is worked out from the rows the
            // grid held before reloading. For example, 21 rows at page size 10 give 3 pages, so
            // the index becomes 2.
            Grid_Employee.MasterTableView.CurrentPageIndex = Grid_Employee.MasterTableView.PageCount - 1;
            Grid_Employee.Rebind();
        }
    }
}
