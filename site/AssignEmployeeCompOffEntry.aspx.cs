/*
 * Lets a user assign comp-off entries to employees picked in a grid, over a chosen date range. The
 * grid is filled through PopulateDataGrid, both when the grid asks for data and when a column is
 * sorted. That method passes a filter-and-order string to the data layer, then relabels the button
 * and the column headers from app settings. The assign click runs checks in a fixed order: dates,
 * attendance lock, then selection. It then builds one EmployeeLeaveEntry for all selected rows,
 * hands it to AssignEmployeeLeaveEntry and shows the returned text through MessageBox.
 */
using System;
using System.Data;
using System.Collections;
using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using System.Collections.Generic;
using System.Configuration;

public class AssignEmployeeCompOffEntry : System.Web.UI.Page
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected System.Web.UI.WebControls.RadioButtonList rbtnlist_DayType;
    protected System.Web.UI.WebControls.CheckBox chk_IsApproved;
    protected System.Web.UI.WebControls.TextBox txt_ApprovedBy;
    protected System.Web.UI.WebControls.TextBox txt_Remarks;
    protected Telerik.Web.UI.RadGrid Grid_Employee;
    protected Telerik.Web.UI.RadButton btn_AssignCompOff;
    protected Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Defaults run only on the first request, so dates chosen by the user survive postbacks.
        if (!IsPostBack)
        {
            // Session "objSystemUser" must hold a SystemUser; otherwise the `as` cast yields null
            // and reading LoginName throws.
            txt_ApprovedBy.Text = (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser).LoginName;
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
        }

    }
    protected void Grid_Employee_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        string FilterExpression = Grid_Employee.MasterTableView.FilterExpression;
        // An empty grid filter loads every row with EmployeeId>0; a filter F becomes "F and
        // EmployeeId>0 order by StringCode asc, NumericCode asc".
        if (FilterExpression.Trim() == "")
        {
            PopulateDataGrid("EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
        else
        {
            PopulateDataGrid(FilterExpression + " and EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
    }

    public void PopulateDataGrid(string FilterExpression)
    {
        DataGridManagement objSearchFilter = new DataGridManagement();
        string sEmployeeId = "0";

        // The filter string already ends in its own order-by clause; the id argument here is
        // always 0.
        DataTable table = objSearchFilter.getDataGridRecordsWithMaxRecords("Employee", FilterExpression, Convert.ToInt32(sEmployeeId), "", "");
        this.Grid_Employee.DataSource = table;

        // Headers are renamed again after every load, so each path that fills the grid keeps the
        // custom wording.
        SetCustomText();
    }

    private void SetCustomText()
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];

        // A missing app setting gives null, and String.Replace with null deletes the word instead
        // of replacing it.
        btn_AssignCompOff.Text = btn_AssignCompOff.Text.Replace("Employee", EmployeeCustomText);

        foreach (Telerik.Web.UI.GridColumn c in Grid_Employee.Columns)
        {
            // Replacements run in sequence on the same header, so custom text that contains a
            // later target word, such as "Team", is replaced again.
            c.HeaderText = c.HeaderText.Replace("Employee Code", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Employee Name", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Company", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Department", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Category", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Designation", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Employment Type", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Grade", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
            c.HeaderText = c.HeaderText.Replace("Team", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }


    protected void Grid_Employee_SortCommand(object source, Telerik.Web.UI.GridSortCommandEventArgs e)
    {
        string SortExpression = "";
        switch (e.NewSortOrder)
        {
            // Sorting the EmployeeCode column uses the two code columns in the same direction.
            case Telerik.Web.UI.GridSortOrder.Ascending: SortExpression = "StringCode asc , NumericCode asc"; break;
            case Telerik.Web.UI.GridSortOrder.Descending: SortExpression = "StringCode desc , NumericCode desc"; break;
        }
        if (e.CommandArgument == "EmployeeCode" && SortExpression != "")
        {
            string FilterExpression = "EmployeeId>0 order by " + SortExpression;
            PopulateDataGrid(FilterExpression);
        }
        else if (e.NewSortOrder.ToString() != "")
        {
            string AscDesc = "asc";
            if (e.NewSortOrder == Telerik.Web.UI.GridSortOrder.Ascending)
            {
                AscDesc = " asc";
            }
            else
            {
                AscDesc = " desc";
            }
            string FilterExpression = "EmployeeId>0 order by " + e.CommandArgument + AscDesc;
            PopulateDataGrid(FilterExpression);
        }
    }

    protected void btn_AssignCompOffEntry_OnClick(object sender, EventArgs e)
    {
        // The session user is read here and used later for LastModifiedBy.
        SystemUser ObjUser = (Session["objSystemUser"] as ralroNor.ClassObj.SystemUser);        
        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date", "Failure");
            return;
        }

        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date", "Failure");
            return;
        }

        // Equal dates pass, so a single-day range is allowed.
        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            MessageBox("From Date cannot be greater than ToDate", "Failure");
            return;
        }        
        SettingsManagement objGeneralSettings = new SettingsManagement();
        int AttendanceLockOnDay = objGeneralSettings.GetAttendanceLockOnDay();
        bool blnLockAttendance = objGeneralSettings.IsLockAttendance();
        if (blnLockAttendance)
        {
            DateTime LockAttendanceDate = DateTime.MinValue;
            // The lock date falls on the lock day of the current month once that day is reached;
            // until then it is the previous month's lock day. With lock day 5, the 12th of March
            // gives 5 March and the 3rd of March gives 5 February. No clamp is needed in this
            // branch because the lock day is no later than today's day.
            if (DateTime.Now.Day >= AttendanceLockOnDay)
            {
                LockAttendanceDate = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + AttendanceLockOnDay);
            }
            else
            {
                DateTime PreviousMonth = DateTime.Now.AddMonths(-1);
                // The day is clamped to the previous month's length, so a lock day of 31 looking
                // back into February gives 28 or 29.
                LockAttendanceDate = Convert.ToDateTime(PreviousMonth.Year + "-" + PreviousMonth.Month + "-" + Math.Min(AttendanceLockOnDay, DateTime.DaysInMonth(PreviousMonth.Year, PreviousMonth.Month)));
            }
            // Only the From date is tested, and a From date equal to the lock date is also
            // rejected.
            if (dtp_FromDate.SelectedDate <= LockAttendanceDate)
            {
                MessageBox("Attendance has been locked for this Month.", "Failure");
                return;
            }
        }
        EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
        EmployeeLeaveEntry objEmployeeLeaveEntry = new EmployeeLeaveEntry();
        objEmployeeLeaveEntry.EmployeeCodes = new ArrayList();
        objEmployeeLeaveEntry.EmployeeIds = new ArrayList();
        string LeaveStatus = rbtnlist_DayType.SelectedValue;
        int iSelectedCount = 0;
        string EmployeeCode = "";
        // Ids come from the grid's data key and codes from the cell text; the two lists are filled
        // in the same order, one entry per selected row.
        foreach (Telerik.Web.UI.GridDataItem Item in Grid_Employee.SelectedItems)
        {            
            int EmployeeId = Convert.ToInt32(Item.GetDataKeyValue("EmployeeId"));
            EmployeeCode = ((Telerik.Web.UI.GridEditableItem)Item)["EmployeeCode"].Text;
            objEmployeeLeaveEntry.EmployeeCodes.Add(EmployeeCode);
            objEmployeeLeaveEntry.EmployeeIds.Add(EmployeeId.ToString());
            iSelectedCount++;
        }
        if (iSelectedCount == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }
        // The leave type id is fixed at 2 for every entry made on this page.
        objEmployeeLeaveEntry.LeaveTypeId = 2;
        objEmployeeLeaveEntry.LeaveStatus = LeaveStatus;
        // Value cannot be null here because both dates were checked above; dates travel as
        // yyyy-MM-dd strings.
        objEmployeeLeaveEntry.LeaveDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        objEmployeeLeaveEntry.ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        // The checkbox becomes 1 or 0, and the approver name is sent only when approved.
        objEmployeeLeaveEntry.IsApproved = Convert.ToInt32(chk_IsApproved.Checked);
        objEmployeeLeaveEntry.ApprovedBy = chk_IsApproved.Checked ? txt_ApprovedBy.Text.Trim() : "";
        objEmployeeLeaveEntry.Remarks = txt_Remarks.Text;

        objEmployeeLeaveEntry.LastModifiedBy = ObjUser.LoginName;
        // The remarks text fills both Remarks and Reason.
        objEmployeeLeaveEntry.Reason = txt_Remarks.Text;
        objEmployeeLeaveEntry.ApplicableSession = "All";
        objEmployeeLeaveEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");


        {
            string ReturnMsg = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, "");
            // Leave wording in the returned text is changed to comp-off wording, and each newline
            // becomes an HTML break for the alert.
            ReturnMsg = ReturnMsg.Replace("No more leaves are available for this leave type", "No more CompOff are available");
            ReturnMsg = ReturnMsg.Replace("Leave Assigned Successfully", "Compoff Assigned Successfully");
            ReturnMsg = ReturnMsg.Replace(System.Environment.NewLine, ".</br>");
            // "Failure" is only a default: MessageBox switches to the success icon whenever the
            // text contains "Success", as "Compoff Assigned Successfully" does.
            MessageBox(ReturnMsg, "Failure");
        }
    }

    protected void RadGrid_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        // Only the pager row is handled; its page-size combo is rebuilt with a fixed list of sizes
        // each time the item is created.
        if (e.Item is Telerik.Web.UI.GridPagerItem)
        {
            Telerik.Web.UI.RadComboBox PageSizeCombo = (Telerik.Web.UI.RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int datacount = ((Telerik.Web.UI.GridPagerItem)e.Item).Paging.DataSourceCount;

            Dictionary<String, String> lst = new Dictionary<string, string>()
            {
              { "10", "10"},
              { "50", "50"},
              { "100", "100"},
              { "500", "500"},
              { "800", "800"}
            };
            PageSizeCombo.Items.Clear();
            foreach (KeyValuePair<String, String> kvp in lst)
            {
                Telerik.Web.UI.RadComboBoxItem rt = new Telerik.Web.UI.RadComboBoxItem() { Text = kvp.Key, Value = kvp.Value };
                // Each combo item carries the owning table view's client id as an attribute.
                rt.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(rt);
            }
            // The grid's current PageSize must be one of the listed values; otherwise
            // FindItemByValue returns null and setting Selected throws.
            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    /// <summary>
    /// Every "Employee" in the message and the title is replaced with the configured custom text. A
    /// message containing "Success" gets the success title and image, and any other message gets
    /// the plain alert titled "Assign Employee Comp Off".
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        str = str.Replace("Employee", EmployeeCustomText);
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 500, 40, "Assign Employee Comp Off".Replace("Employee", EmployeeCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 500, 40, "Assign Employee Comp Off Entry".Replace("Employee", EmployeeCustomText), "", "Images//success.png");
        }
    }
}
