/*
 * Lists leave types in a Telerik grid and lets users edit, add or delete them according to the
 * logged-in user's permissions. The grid pulls rows through NeedDataSource into PopulateDataGrid,
 * which also resets column and command visibility from the SystemUser held in
 * Session["objSystemUser"]. When an edit form binds, ItemDataBound fills its month and year lists
 * and, for an existing row, copies the stored record into the controls and keeps some original
 * values in ViewState. UpdateCommand checks permission 45 for a new row or 46 for an existing one,
 * then SaveLeaveTypeDetails builds a column hashtable and picks a plain save or a leave-cycle
 * save. DeleteCommand checks permission 47 and refuses ids up to 5.
 */
using System;
using Telerik.Web.UI;
using System.Data;
using System.Collections;
using System.Web.UI.WebControls;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

public partial class LeaveTypes : System.Web.UI.Page
{
    /// <summary>
    /// Does nothing; the grid gets its rows through Grid_LeaveType_NeedDataSource, which the grid
    /// raises by itself whenever it needs data.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Raised by the grid on first load and again on every Rebind, such as the one after a delete,
    /// so the data and the permission-based visibility are rebuilt each time.
    /// </summary>
    protected void Grid_LeaveType_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    /// <summary>
    /// Only assigns DataSource and does not call DataBind, because inside NeedDataSource the grid
    /// binds by itself once the handler returns.
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridManagement objempombj = new DataGridManagement();
        string selectedResultRecCount = "0";

        // The second argument is a condition passed to the query as text; it keeps the row with
        // LeaveTypeId 2 out of the grid, so that type never shows up here for edit or delete.
        DataTable dt = objempombj.getDataGridRecordsWithMaxRecords("LeaveType", " LeaveTypeId Not in(2) ",
                                                        Convert.ToInt16(selectedResultRecCount),
                                                                         "", "");
        Grid_LeaveType.DataSource = dt;
        // Runs after every data source assignment, so the column and command visibility is
        // reapplied on each rebind.
        CheckLoginUserPermission();
    }
    /// <summary>
    /// Admins skip the block and keep the grid as the markup defines it. For anyone else, the add
    /// bar and the edit, delete and AllotByCategoty columns are first hidden, and then each id in
    /// PermissionIds can turn parts back on; AllotByCategoty stays hidden for every non-admin.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        ralroNor.ClassObj.SystemUser loginuserobj = Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

        if (!Convert.ToBoolean(loginuserobj.IsAdmin))
        {
            Grid_LeaveType.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_LeaveType.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_LeaveType.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            Grid_LeaveType.Columns.FindByUniqueName("AllotByCategoty").Visible = false;
            // Ids are handled in list order, and 44 hides again what 45, 46 or 47 showed. For
            // example, ids [45, 44] end with the add bar hidden, while [44, 45] end with it shown
            // at the top.
            foreach (short permissionid in loginuserobj.PermissionIds)
            { 
                //View
                if (permissionid == 44)
                {
                    Grid_LeaveType.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_LeaveType.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_LeaveType.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                //Add
                if (permissionid == 45)
                {
                    // Shows the grid's command item row above the rows.
                    Grid_LeaveType.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }

                //Edit
                if (permissionid == 46)
                {
                    Grid_LeaveType.Columns.FindByUniqueName("EditColumn").Visible = true;                    
                }

                //Delete
                if (permissionid == 47)
                {
                    Grid_LeaveType.Columns.FindByUniqueName("DeleteColumn").Visible = true;                    
                }
            }
        }
    }
    /// <summary>
    /// Server-side check used by the save and delete handlers. Admins pass at once; otherwise it
    /// does a linear search for the exact id. Unlike CheckLoginUserPermission, id 44 has no special
    /// effect here.
    /// </summary>
    private bool HasLeaveTypePermission(short requiredPermissionId)
    {
        ralroNor.ClassObj.SystemUser loginuserobj = Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;
        if (Convert.ToBoolean(loginuserobj.IsAdmin)) return true;
        foreach (short permissionid in loginuserobj.PermissionIds)
        {
            if (permissionid == requiredPermissionId) return true;
        }
        return false;
    }
    /// <summary>
    /// Acts only on the edit form while it is in edit mode. That covers both a new row and an
    /// existing one: a negative ItemIndex leaves the id at "0", so only the lists and the ViewState
    /// defaults get set.
    /// </summary>
    protected void Grid_LeaveType_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            string LeaveTypeId = "0";
            if (e.Item.ItemIndex >= 0)
            {
                // Needs LeaveTypeId among the table view's data key names, since the key is looked
                // up by the item's index.
                LeaveTypeId = (item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LeaveTypeId"]).ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;

            // The month and year lists are filled before LoadLeaveTypeDetails because it later
            // selects a month and a year from these items.
            LoadMonth(editform);
            LoadYear(editform);

            // Defaults for a new row: an empty allotment type and the first of January of the
            // current year; LoadLeaveTypeDetails overwrites both for an existing type.
            ViewState["OldAllotmentType"] = "";
            ViewState["LastLeaveCreditedOn"] = Convert.ToDateTime(DateTime.Now.Year + "-01-01");
            if (LeaveTypeId != "0")
            {
                LoadLeaveTypeDetails(editform, LeaveTypeId);
            }
        }
    }
    /// <summary>
    /// Fills drp_AfterMonth through the shared CommonFunction helper, which gets the control by
    /// reference.
    /// </summary>
    private void LoadMonth(GridEditFormItem editform)
    {
        ListManagement obj = new ListManagement();
        DropDownList drp_AfterMonth = editform.FindControl("drp_AfterMonth") as DropDownList;
        ralroNor.CommonFunction.LoadMonth(ref drp_AfterMonth);
    }
    /// <summary>
    /// Fills drp_AfterYear the same way through CommonFunction.LoadYear.
    /// </summary>
    private void LoadYear(GridEditFormItem editform)
    {
        ListManagement obj = new ListManagement();
        DropDownList drp_AfterYear = editform.FindControl("drp_AfterYear") as DropDownList;
        ralroNor.CommonFunction.LoadYear(ref drp_AfterYear);
    }
    /// <summary>
    /// Finds each control by its ID, so every ID here must match the edit form template; a lookup
    /// that returns null makes the later assignment to it throw. It then loads the stored record,
    /// copies its fields into the controls and keeps selected original values in ViewState.
    /// </summary>
    private void LoadLeaveTypeDetails(GridEditFormItem editform, string LeaveTypeId)
    {
        TextBox txt_Code = editform.FindControl("txt_Code") as TextBox;
        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;
        DropDownList drp_Gender = editform.FindControl("drp_Gender") as DropDownList;
        CheckBox chk_IsAllowNegativeBalance = editform.FindControl("chk_IsAllowNegativeBalance") as CheckBox;
        RadNumericTextBox mtxt_CarryForwardLimit = editform.FindControl("mtxt_CarryForwardLimit") as RadNumericTextBox;
        RadNumericTextBox mtxt_YearlyLimit = editform.FindControl("mtxt_YearlyLimit") as RadNumericTextBox;
        HiddenField hdn_LeaveTypeId = editform.FindControl("hdn_LeaveTypeId") as HiddenField;
        CheckBox chk_IsLossOfPay = editform.FindControl("chk_IsLossOfPay") as CheckBox;
        CheckBox chk_IsProrated = editform.FindControl("chk_IsProrated") as CheckBox;
        DropDownList drp_AllotmentType = editform.FindControl("drp_AllotmentType") as DropDownList;
        DropDownList drp_AllotOnMonthDay = editform.FindControl("drp_AllotOnMonthDay") as DropDownList;
        DropDownList drp_AfterMonth = editform.FindControl("drp_AfterMonth") as DropDownList;
        DropDownList drp_AfterYear = editform.FindControl("drp_AfterYear") as DropDownList;
        RadNumericTextBox mtxt_IncreaseLeaveBy = editform.FindControl("mtxt_IncreaseLeaveBy") as RadNumericTextBox;
        RadNumericTextBox mtxt_EmploymentCompleted = editform.FindControl("mtxt_EmploymentCompleted") as RadNumericTextBox;
        RadNumericTextBox txt_LeaveEncashmentMinBalance = editform.FindControl("txt_LeaveEncashmentMinBalance") as RadNumericTextBox;
        CheckBox chk_IsLeaveEncashment = editform.FindControl("chk_IsLeaveEncashment") as CheckBox;
        RadNumericTextBox txt_MaxTakePerMonth = editform.FindControl("txt_MaxTakePerMonth") as RadNumericTextBox;

        RadioButtonList rbtn_LeavetAllotment = editform.FindControl("rbtn_LeavetAllotment") as RadioButtonList;
        RadNumericTextBox mtxt_AllotAfterMonths = editform.FindControl("mtxt_AllotAfterMonths") as RadNumericTextBox;
        RadNumericTextBox mtxt_GraceDaysForEmploymentCompleted = editform.FindControl("mtxt_GraceDaysForEmploymentCompleted") as RadNumericTextBox;
        RadioButton rbtn_JoiningDate = editform.FindControl("rbtn_JoiningDate") as RadioButton;
        RadioButton rbtn_ConfirmationDate = editform.FindControl("rbtn_ConfirmationDate") as RadioButton;
        RadioButton rbtn_ProbationCompletionDate = editform.FindControl("rbtn_ProbationCompletionDate") as RadioButton;
        RadioButton rbtn_AvailAfter = editform.FindControl("rbtn_AvailAfter") as RadioButton;
        RadNumericTextBox mtxt_AvailAfterMonths = editform.FindControl("mtxt_AvailAfterMonths") as RadNumericTextBox;


        LeaveTypeManagement objLeaveTypeMgmt = new LeaveTypeManagement();
        // Convert.ToInt16 throws OverflowException for an id above 32767.
        LeaveType objLeaveType = objLeaveTypeMgmt.GetLeaveTypeDetails(Convert.ToInt16(LeaveTypeId));

        // Keeps the id in a hidden field of the posted form.
        hdn_LeaveTypeId.Value = LeaveTypeId;
        mtxt_CarryForwardLimit.Text = objLeaveType.CarryForwardLimit.ToString();
        txt_Description.Text = objLeaveType.Description;
        drp_Gender.Text = objLeaveType.Gender;
        chk_IsAllowNegativeBalance.Checked = Convert.ToBoolean(objLeaveType.IsAllowNegativeBalance);
        txt_Code.Text = objLeaveType.LeaveTypeCode;
        txt_Name.Text = objLeaveType.LeaveTypeName;
        mtxt_YearlyLimit.Text = objLeaveType.YearlyLimit;
        // Code and name are locked for the codes CL, PL, SL and RHO. The match is exact and
        // case-sensitive, so "cl" stays editable.
        if (txt_Code.Text.Equals("CL") || txt_Code.Text.Equals("PL") || txt_Code.Text.Equals("SL") || txt_Code.Text.Equals("RHO"))
        {
            txt_Name.Enabled = false;
            txt_Code.Enabled = false;
        }

        #region "Allot / View / Consumed"
        // The item positions must match the mapping in SaveLeaveTypeDetails: 0 LeaveDate, 1
        // JoiningDate, 2 ConfirmationDate, 3 ProbationCompletionDate, 4 AfterEmploymentCompleted.
        // Any exception, such as a list with fewer items, is caught and ignored, and a value that
        // matches none of these leaves the list as rendered.
        try
        {
            if (objLeaveType.AllotFrom == "LeaveDate")
            {
                rbtn_LeavetAllotment.Items[0].Selected = true;
            }
            else if (objLeaveType.AllotFrom == "ConfirmationDate")
            {
                rbtn_LeavetAllotment.Items[2].Selected = true;
            }
            else if (objLeaveType.AllotFrom == "JoiningDate")
            {
                rbtn_LeavetAllotment.Items[1].Selected = true;
            }
            else if (objLeaveType.AllotFrom == "ProbationCompletionDate")
            {
                rbtn_LeavetAllotment.Items[3].Selected = true;
            }
            else if (objLeaveType.AllotFrom == "AfterEmploymentCompleted")
            {
                rbtn_LeavetAllotment.Items[4].Selected = true;
                // The months box is filled only for the AfterEmploymentCompleted option.
                mtxt_AllotAfterMonths.Text = objLeaveType.AllotAfterDaysEmployment.ToString();
            }
        }
        catch (Exception)
        {

        }
        // Unlike the allotment block, this is not wrapped in a try; a value that matches none of
        // the options leaves the radio buttons as rendered.
        if (objLeaveType.AvailFrom == "JoiningDate")
        {
            rbtn_JoiningDate.Checked = true;
        }
        else if (objLeaveType.AvailFrom == "ConfirmationDate")
        {
            rbtn_ConfirmationDate.Checked = true;
        }
        else if (objLeaveType.AvailFrom == "ProbationCompletionDate")
        {
            rbtn_ProbationCompletionDate.Checked = true;
        }
        else if (objLeaveType.AvailFrom == "AfterEmploymentCompleted")
        {
            rbtn_AvailAfter.Checked = true;
            mtxt_AvailAfterMonths.Text = objLeaveType.AvailAfterDaysEmployment.ToString();
        }
        mtxt_IncreaseLeaveBy.Text = objLeaveType.IncreaseLeaveBy.ToString();
        mtxt_EmploymentCompleted.Text = objLeaveType.EmploymentCompleted.ToString();
        mtxt_GraceDaysForEmploymentCompleted.Text = objLeaveType.GraceDaysEmploymentCompleted.ToString();
        // Setting a DropDownList's Text selects the item with that value.
        drp_AllotmentType.Text = objLeaveType.AllotmentType;
        drp_AllotOnMonthDay.Text = objLeaveType.AllotOnMonthDay;
        #endregion

        txt_LeaveEncashmentMinBalance.Text = objLeaveType.LeaveEncashmentMinBalance.ToString();
        txt_MaxTakePerMonth.Text = objLeaveType.MaxTakePerMonth.ToString();
        chk_IsProrated.Checked = Convert.ToBoolean(objLeaveType.IsProrated);
        chk_IsLossOfPay.Checked = Convert.ToBoolean(objLeaveType.IsLossOfPay);
        chk_IsLeaveEncashment.Checked = Convert.ToBoolean(objLeaveType.IsLeaveEncashment);
        // The month is selected by its two-digit form, for example "03" for a March effective
        // date, so it matches only if the month list uses the same values.
        drp_AfterMonth.SelectedValue = (Convert.ToDateTime(objLeaveType.LeaveTypeEffFrom).ToString("MM"));
        // The year is always set to the current year, not to the year of the stored effective
        // date.
        drp_AfterYear.Text = DateTime.Now.Year.ToString();
        // Keeps the loaded values in ViewState, which carries them to the postback that saves the
        // form.
        ViewState["LastLeaveCreditedOn"] = objLeaveType.LastLeaveCreditedOn;
        ViewState["OldEffFrom"] = (Convert.ToDateTime(objLeaveType.LeaveTypeEffFrom).ToString("MM"));
        ViewState["OldCreditOnDay"] = (Convert.ToDateTime(objLeaveType.LeaveTypeEffFrom).ToString("dd"));
        ViewState["OldAllotmentType"] = objLeaveType.AllotmentType;
    }
    /// <summary>
    /// Setting e.Canceled stops the grid's built-in update; the save is done by hand in
    /// SaveLeaveTypeDetails.
    /// </summary>
    protected void Grid_LeaveType_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            e.Canceled = true;

            GridEditableItem item = e.Item as GridEditableItem;
            string LeaveTypeId = "0";
            if (e.Item.ItemIndex >= 0)
            {
                LeaveTypeId = (item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LeaveTypeId"]).ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            // Id "0" means a new leave type and needs permission 45; any other id needs permission
            // 46.
            if (!HasLeaveTypePermission(LeaveTypeId == "0" ? (short)45 : (short)46))
            {
                MessageBox("You do not have permission to save Leave Types.");
                return;
            }

            SaveLeaveTypeDetails(editform, Convert.ToInt16(LeaveTypeId));
        }
    }
    /// <summary>
    /// Builds a hashtable of column values from the edit form. Blank numeric boxes become "0" and
    /// checkboxes become 0 or 1. It then compares the form with the stored record to choose between
    /// a plain save and a leave-cycle save.
    /// </summary>
    private void SaveLeaveTypeDetails(GridEditFormItem editform, int LeaveTypeId)
    {
        string strWhereCond = string.Empty;
        Hashtable hash = new Hashtable();


        TextBox txt_Code = editform.FindControl("txt_Code") as TextBox;
        TextBox txt_Name = editform.FindControl("txt_Name") as TextBox;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;
        DropDownList drp_Gender = editform.FindControl("drp_Gender") as DropDownList;
        CheckBox chk_IsAllowNegativeBalance = editform.FindControl("chk_IsAllowNegativeBalance") as CheckBox;
        RadNumericTextBox mtxt_CarryForwardLimit = editform.FindControl("mtxt_CarryForwardLimit") as RadNumericTextBox;
        RadNumericTextBox mtxt_YearlyLimit = editform.FindControl("mtxt_YearlyLimit") as RadNumericTextBox;
        CheckBox chk_IsLossOfPay = editform.FindControl("chk_IsLossOfPay") as CheckBox;
        DropDownList drp_AllotmentType = editform.FindControl("drp_AllotmentType") as DropDownList;
        DropDownList drp_AllotOnMonthDay = editform.FindControl("drp_AllotOnMonthDay") as DropDownList;
        DropDownList drp_AfterMonth = editform.FindControl("drp_AfterMonth") as DropDownList;
        DropDownList drp_AfterYear = editform.FindControl("drp_AfterYear") as DropDownList;
        RadNumericTextBox mtxt_IncreaseLeaveBy = editform.FindControl("mtxt_IncreaseLeaveBy") as RadNumericTextBox;
        RadNumericTextBox mtxt_EmploymentCompleted = editform.FindControl("mtxt_EmploymentCompleted") as RadNumericTextBox;
        RadNumericTextBox txt_LeaveEncashmentMinBalance = editform.FindControl("txt_LeaveEncashmentMinBalance") as RadNumericTextBox;
        CheckBox chk_IsLeaveEncashment = editform.FindControl("chk_IsLeaveEncashment") as CheckBox;
        RadNumericTextBox txt_MaxTakePerMonth = editform.FindControl("txt_MaxTakePerMonth") as RadNumericTextBox;
        CheckBox chk_IsProrated = editform.FindControl("chk_IsProrated") as CheckBox;


        RadioButtonList rbtn_LeavetAllotment = editform.FindControl("rbtn_LeavetAllotment") as RadioButtonList;
        RadNumericTextBox mtxt_AllotAfterMonths = editform.FindControl("mtxt_AllotAfterMonths") as RadNumericTextBox;
        RadNumericTextBox mtxt_GraceDaysForEmploymentCompleted = editform.FindControl("mtxt_GraceDaysForEmploymentCompleted") as RadNumericTextBox;
        RadioButton rbtn_JoiningDate = editform.FindControl("rbtn_JoiningDate") as RadioButton;
        RadioButton rbtn_ConfirmationDate = editform.FindControl("rbtn_ConfirmationDate") as RadioButton;
        RadioButton rbtn_ProbationCompletionDate = editform.FindControl("rbtn_ProbationCompletionDate") as RadioButton;
        RadioButton rbtn_AvailAfter = editform.FindControl("rbtn_AvailAfter") as RadioButton;
        RadNumericTextBox mtxt_AvailAfterMonths = editform.FindControl("mtxt_AvailAfterMonths") as RadNumericTextBox;


        // An empty condition stands for an add; otherwise the condition " LeaveTypeId=<id>" picks
        // the row to update.
        if (LeaveTypeId != 0)
        {
            strWhereCond = " LeaveTypeId=" + LeaveTypeId.ToString();
        }

        #region "Allot Type"
        // Uses JoiningDate when no item is selected. The index mapping mirrors the one in
        // LoadLeaveTypeDetails.
        string AllotFrom = "JoiningDate";
        if (rbtn_LeavetAllotment.Items[0].Selected)
        {
            AllotFrom = "LeaveDate";
        }
        else if (rbtn_LeavetAllotment.Items[1].Selected)
        {
            AllotFrom = "JoiningDate";
        }
        else if (rbtn_LeavetAllotment.Items[2].Selected)
        {
            AllotFrom = "ConfirmationDate";
        }
        else if (rbtn_LeavetAllotment.Items[3].Selected)
        {
            AllotFrom = "ProbationCompletionDate";
        }
        else if (rbtn_LeavetAllotment.Items[4].Selected)
        {
            AllotFrom = "AfterEmploymentCompleted";
        }

        // Falls back to JoiningDate when none of the four radio buttons is checked.
        string AvailFrom = "JoiningDate";
        if (rbtn_JoiningDate.Checked)
        {
            AvailFrom = "JoiningDate";
        }
        else if (rbtn_ConfirmationDate.Checked)
        {
            AvailFrom = "ConfirmationDate";
        }
        else if (rbtn_ProbationCompletionDate.Checked)
        {
            AvailFrom = "ProbationCompletionDate";
        }
        else if (rbtn_AvailAfter.Checked)
        {
            AvailFrom = "AfterEmploymentCompleted";
        }
        #endregion

        hash.Add("LeaveTypeId", LeaveTypeId);
        // A blank or whitespace-only box is stored as "0"; for example, "  " becomes "0" and " 12
        // " becomes "12".
        hash.Add("CarryForwardLimit", mtxt_CarryForwardLimit.Text.Trim() == "" ? "0" : mtxt_CarryForwardLimit.Text.Trim());
        hash.Add("Description", txt_Description.Text.Trim());
        hash.Add("Gender", drp_Gender.Text.Trim());
        // Convert.ToInt16 on a bool gives 1 for checked and 0 for unchecked.
        hash.Add("IsAllowNegativeBalance", Convert.ToInt16(chk_IsAllowNegativeBalance.Checked));
        hash.Add("LeaveTypeCode", txt_Code.Text.Trim());
        hash.Add("LeaveTypeName", txt_Name.Text.Trim());
        hash.Add("YearlyLimit", mtxt_YearlyLimit.Text.Trim() == "" ? "0" : mtxt_YearlyLimit.Text.Trim());

        #region "Allot Type"
        hash.Add("AllotFrom", AllotFrom);
        hash.Add("AvailFrom", AvailFrom);
        hash.Add("AllotAfterDaysEmployment", mtxt_AllotAfterMonths.Text.Trim() == "" ? "0" : mtxt_AllotAfterMonths.Text.Trim());
        hash.Add("GraceDaysEmploymentCompleted", mtxt_GraceDaysForEmploymentCompleted.Text.Trim() == "" ? "0" : mtxt_GraceDaysForEmploymentCompleted.Text.Trim());
        hash.Add("AvailAfterDaysEmployment", mtxt_AvailAfterMonths.Text.Trim() == "" ? "0" : mtxt_AvailAfterMonths.Text.Trim());
        #endregion

        hash.Add("IncreaseLeaveBy", mtxt_IncreaseLeaveBy.Text.Trim() == "" ? "0" : mtxt_IncreaseLeaveBy.Text.Trim());
        hash.Add("EmploymentCompleted", mtxt_EmploymentCompleted.Text.Trim() == "" ? "0" : mtxt_EmploymentCompleted.Text.Trim());
        hash.Add("AllotmentType", drp_AllotmentType.Text.Trim());
        hash.Add("AllotOnMonthDay", drp_AllotOnMonthDay.Text.Trim());
        hash.Add("LeaveEncashmentMinBalance", txt_LeaveEncashmentMinBalance.Text.Trim() == "" ? "0" : txt_LeaveEncashmentMinBalance.Text.Trim());
        hash.Add("MaxTakePerMonth", txt_MaxTakePerMonth.Text.Trim() == "" ? "0" : txt_MaxTakePerMonth.Text.Trim());
        hash.Add("IsProrated", Convert.ToInt16(chk_IsProrated.Checked));
        hash.Add("IsLossOfPay", Convert.ToInt16(chk_IsLossOfPay.Checked));
        hash.Add("IsLeaveEncashment", Convert.ToInt16(chk_IsLeaveEncashment.Checked));

        //Below block will set the effective date value from the selected year, month and day
        hash.Add("LeaveTypeEffFrom", drp_AfterYear.SelectedValue + "-" + drp_AfterMonth.SelectedValue + "-" + drp_AllotOnMonthDay.Text);

        hash.Add("RecordStatus", "1");

        //Altering the Eff Date for Leave Credit
        string LeaveTypeEffFromUpdated = "";
        // Joins the year, month and day values with hyphens, in that order. The string is parsed
        // by Convert.ToDateTime further down, so a combination that is not a real date throws
        // there.
        LeaveTypeEffFromUpdated = (drp_AfterYear.SelectedValue + "-" + drp_AfterMonth.SelectedValue + "-" + drp_AllotOnMonthDay.Text);
        hash.Add("LeaveTypeEffFromUpdated", LeaveTypeEffFromUpdated);

        #region "Leave cycle starts when the allotment settings or the effective date have been changed."
        // The cycle path is chosen when any of these differs from the stored record: gender,
        // yearly limit, allotment source, increase amount, employment-completed value or allotment
        // type. Numbers are compared as doubles, so "12" and "12.0" count as equal while 12 to 15
        // starts a cycle. AvailFrom, the carry-forward limit and the other fields never trigger
        // it.
        bool IsLeaveCycleStarts = false;

        LeaveTypeManagement objDelMngmt = new LeaveTypeManagement();
        LeaveType objLeaveType = objDelMngmt.GetLeaveTypeDetails(Convert.ToInt16(LeaveTypeId));
        if (objLeaveType.Gender != drp_Gender.Text.Trim()
                || Convert.ToDouble(objLeaveType.YearlyLimit) != Convert.ToDouble(mtxt_YearlyLimit.Text.Trim() == "" ? "0" : mtxt_YearlyLimit.Text.Trim())
                || objLeaveType.AllotFrom != AllotFrom || Convert.ToDouble(objLeaveType.IncreaseLeaveBy) != Convert.ToDouble(mtxt_IncreaseLeaveBy.Text.Trim() == "" ? "0" : mtxt_IncreaseLeaveBy.Text.Trim())
                || Convert.ToDouble(objLeaveType.EmploymentCompleted) != Convert.ToDouble(mtxt_EmploymentCompleted.Text.Trim() == "" ? "0" : mtxt_EmploymentCompleted.Text.Trim())
                || objLeaveType.AllotmentType != drp_AllotmentType.Text.Trim()
               )
        {
            IsLeaveCycleStarts = true;
        }
        else
        {
            // Reached only when all the fields above are equal. The dates are compared as
            // yyyy-MM-dd text, so any time-of-day part is ignored.
            DateTime objLeaveTypeEffFrom_old = Convert.ToDateTime(objLeaveType.LeaveTypeEffFrom);
            if (objLeaveTypeEffFrom_old.ToString("yyyy-MM-dd") != (Convert.ToDateTime(LeaveTypeEffFromUpdated).ToString("yyyy-MM-dd")))
            {
                IsLeaveCycleStarts = true;
            }
        }
        #endregion

        #region "When single Leave Type will be added"
        string returnvalue = "";
        // Both data-layer calls get the same hashtable and condition; only the method called
        // differs.
        if (IsLeaveCycleStarts)
        {
            returnvalue = objDelMngmt.AddorEditLeaveTypeForLeaveCycle(hash, strWhereCond);
        }
        else
        {
            returnvalue = objDelMngmt.AddorEditLeaveType(hash, strWhereCond);
        }
        // Success is detected by the substring "Success" in the returned text, the same test
        // MessageBox uses to pick its icon.
        if (returnvalue.Contains("Success"))
        {
            // The balance credit runs as a background task. The page does not wait for it, and its
            // outcome does not reach the message shown to the user.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                if (IsLeaveCycleStarts)
                {
                    EmployeeLeaveEntryManagement objEmplLvMgmt = new EmployeeLeaveEntryManagement();
                    objEmplLvMgmt.CreditEmployeeLeaveBalance(0);
                }
            });
        }
        #endregion

        // Shows the returned text whether the save worked or not.
        MessageBox(returnvalue);
        return;

    }
    /// <summary>
    /// Setting e.Canceled stops the grid's built-in delete. The permission check comes before the
    /// row is touched.
    /// </summary>
    protected void Grid_LeaveType_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        //To cancel delete
        e.Canceled = true;
        if (!HasLeaveTypePermission(47))
        {
            MessageBox("You do not have permission to delete Leave Types.");
            return;
        }
        // Select the clicked row
        e.Item.Selected = true;

        // Expects the delete to come from an ImageButton inside the row; its NamingContainer is
        // the GridDataItem. Any other command source makes the cast give null and the next line
        // throw.
        GridDataItem gvrow = ((e.CommandSource as ImageButton).NamingContainer as GridDataItem);
        // Reads the id from the cell text of the column named LeaveTypeId, so that column must be
        // present in the grid.
        string LeaveTypeid = gvrow["LeaveTypeId"].Text;

        LeaveTypeManagement objLeaveTypeMngmt = new LeaveTypeManagement();
        int LeaveTypeId = Convert.ToInt16(LeaveTypeid);
        // Ids 5 and below are refused; for example, id 5 gets the message and id 6 goes on to
        // DeleteLeaveType.
        if (LeaveTypeId <= 5)
        {
            MessageBox("Default LeaveTypes can not be deleted.");
            return;
        }
        string returnmessage = objLeaveTypeMngmt.DeleteLeaveType(LeaveTypeId);
        MessageBox(returnmessage);
        // Rebind raises NeedDataSource, which reloads the rows and reapplies the permission
        // visibility.
        Grid_LeaveType.Rebind();
    }

    #region "Message Box"
    /// <summary>
    /// The icon defaults to "Failure", but any text containing "Success" (case-sensitive) switches
    /// to the success image. Both branches show a 400 by 40 alert titled "Leave Types" with an
    /// empty callback name.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Leave Types", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Leave Types", "", "Images//success.png");
        }
    }
    #endregion

}
