/*
 * Assigns outdoor entries to the employees chosen in a grid, covering a date range and, except for
 * "Out of Station", a begin and end time. On first load the approver box is filled from the
 * session user and the pickers default to now. Grid data requests and sort clicks both build a
 * filter string for PopulateDataGrid, which loads the Employee table and relabels the column
 * headers from app settings. The assign button checks its inputs in a fixed order, including the
 * attendance lock, then saves one entry per selected row. All user feedback goes through
 * MessageBox.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;



public partial class AssignEmployeeOutDoorEntry : System.Web.UI.Page
{
    #region Events

    #region PageLoad
    /// <summary>
    /// Runs its defaults only on the first request, so later postbacks keep whatever the user has
    /// entered.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // Relies on a SystemUser having been stored under this session key at login.
            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            txt_ApprovedBy.Text = objSystemUser.LoginName;
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            // Begin and end both take the current time of day, so they start out equal and the
            // duration check fails until the user changes one of them.
            dtp_BeginTime.SelectedDate = DateTime.Now;
            Dtp_EndTime.SelectedDate = DateTime.Now;
        }
    }
    #endregion

    #region RadGrid_NeedDataSource
    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // The grid's own column filter is kept and combined with the base condition and a fixed
        // order. For example, a filter F becomes "F and EmployeeId>0 order by StringCode asc,
        // NumericCode asc".
        string strFilterExpression = Grid_Employee.MasterTableView.FilterExpression;
        if (strFilterExpression.Trim() == "")
        {
            PopulateDataGrid("EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
        else
        {
            PopulateDataGrid(strFilterExpression + " and EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
    }
    #endregion

    #region RadGrid_Employee_ItemCreated
    #region RadGrid_ItemCreated
    /// <summary>
    /// Replaces the pager's page-size choices with a fixed list each time a pager item is created.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {

        if (e.Item is GridPagerItem)
        {

            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int count = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            // Key and value are the same text, so each item's label is also its value.
            Dictionary<string, string> myDict = new Dictionary<string, string> { { "10", "10" }, { "50", "50" }, { "100", "100" }, { "500", "500" }, { "800", "800" } };
            PageSizeComboBox.Items.Clear();

            foreach (KeyValuePair<string, string> item in myDict)
            {
                RadComboBoxItem li = new RadComboBoxItem();
                li.Text = item.Key;
                li.Value = item.Value;
                // Each item carries the client ID of the table view that owns the pager.
                li.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(li);
            }
            // Requires the table's current PageSize to be one of the five listed values, because
            // the matching item is looked up by value.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    #endregion


    #endregion

    #region RadGrid_SortCommand-------------
    /// ***Sorting Function***
    /// * Called when user clicks on Column Name
    protected void Grid_Employee_SortCommand(object source, GridSortCommandEventArgs e)
    {
        string sortOrder = "";
        // The EmployeeCode column is sorted on two stored parts, StringCode then NumericCode, both
        // in the same direction.
        switch (e.NewSortOrder)
        {
            case GridSortOrder.Ascending:
                sortOrder = "StringCode asc , NumericCode asc";
                break;

            case GridSortOrder.Descending:
                sortOrder = "StringCode desc , NumericCode desc";
                break;

            // With no sort order the string stays empty, which sends the request down the general
            // branch below.
            default:
                sortOrder = "";
                break;
        }

        /// * Sorting Code for "EmployeeCode" Field
        if (Convert.ToString(e.CommandArgument) == "EmployeeCode" && sortOrder != "")
        {
            string strSortQuery = "EmployeeId>0 order by " + sortOrder;
            PopulateDataGrid(strSortQuery);
        }
        /// * Sorting Code for Other than "EmployeeCode"  Field
        else
            if (e.NewSortOrder.ToString() != "")
            {
                /// * Create Sorting Expression
                string sort = "asc";
                // The leading space lets the direction be appended straight to the column name.
                // For example, "EmployeeName" descending gives "EmployeeId>0 order by EmployeeName
                // desc".
                if (e.NewSortOrder == GridSortOrder.Ascending)
                    sort = " asc";
                else
                    sort = " desc";

                string strSortColumn = Convert.ToString(e.CommandArgument);
                // The sort argument is concatenated into the query text, so only identifier-like
                // names, optionally dotted, are accepted; anything else returns without reloading
                // the grid.
                if (!Regex.IsMatch(strSortColumn, @"^[A-Za-z_][A-Za-z0-9_.]*$"))
                    return;

                string strSortQuery = "EmployeeId>0 order by " + strSortColumn + sort;
                PopulateDataGrid(strSortQuery);
            }
    }
    #endregion

    #region btn_AssignSpecialEntry_OnClick
    /// <summary>
    /// Checks run in this order: dates, attendance lock, times, remarks, duration. Only after that
    /// are the selected rows saved, so the "no employee selected" message can only appear once
    /// every other check has passed.
    /// </summary>
    protected void btn_AssignSpecialEntry_OnClick(object sender, EventArgs e)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date.", "Failure");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date.", "Failure");
            return;
        }
        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            MessageBox("From Date cannot be greater than ToDate", "Failure");
            return;
        }
        SettingsManagement ObjSettingsManagement = new SettingsManagement();
        int intAttendanceLockOnDay = ObjSettingsManagement.GetAttendanceLockOnDay();
        Boolean boolIsLockAttendance = ObjSettingsManagement.IsLockAttendance();
        if (boolIsLockAttendance)
        {

            DateTime dtLockDate = DateTime.MinValue;
            // Finds the most recent lock day on or before today. With lock day 5, a date of 12
            // March gives 5 March and a date of 3 March gives 5 February. In the previous month
            // the day is capped at that month's length, so lock day 31 becomes 28 in a 28-day
            // February.
            if (DateTime.Now.Day >= intAttendanceLockOnDay)
            {
                dtLockDate = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + intAttendanceLockOnDay);
            }
            else
            {
                DateTime dtPreviousMonth = DateTime.Now.AddMonths(-1);
                dtLockDate = Convert.ToDateTime(dtPreviousMonth.Year + "-" + dtPreviousMonth.Month + "-" + Math.Min(intAttendanceLockOnDay, DateTime.DaysInMonth(dtPreviousMonth.Year, dtPreviousMonth.Month)));
            }

            // The lock date has no time part, so a From date that falls on the lock day itself is
            // also rejected.
            if (dtp_FromDate.SelectedDate <= dtLockDate)
            {
                MessageBox("Attendance has been locked for this Month.", "Failure");
                return;
            }
        }
        {
            // "Out of Station" entries may leave both time pickers empty.
            if (dtp_BeginTime.SelectedDate == null && drp_OutDoorType.Text != "Out of Station")
            {
                MessageBox("Please select Begin Time.", "Failure");
                return;
            }
            if (Dtp_EndTime.SelectedDate == null && drp_OutDoorType.Text != "Out of Station")
            {
                MessageBox("Please select End Time.", "Failure");
                return;
            }
            if (string.IsNullOrWhiteSpace(txt_Remarks.Text))
            {
                MessageBox("Please Enter Remarks.", "Failure");
                return;
            }
        }
        // Counts minutes from begin to end, or uses 0 when either time is empty; 09:00 to 11:30
        // gives 150. Only "Out of Station" entries may save a duration below 1.
        double Duration = (dtp_BeginTime.SelectedDate.HasValue && Dtp_EndTime.SelectedDate.HasValue) ? CommonFunction.DateDiff(DateInterval.Minute, dtp_BeginTime.SelectedDate.Value, Dtp_EndTime.SelectedDate.Value) : 0;
        if (Duration < 1 && drp_OutDoorType.Text != "Out of Station")
        {
            MessageBox("Duration between BeginTime and EndTime should be greater than 0.", "Failure");
            return;
        }
        int intSelectedEmployee = 0;
        // Iterates the grid's current selection; the counter also serves as the "none selected"
        // check after the loop.
        foreach (GridDataItem item in this.Grid_Employee.SelectedItems)
        {
            int intEmployeeId = Convert.ToInt32(item.GetDataKeyValue("EmployeeId"));
            intSelectedEmployee += 1;


            string strLeaveCode = string.Empty;

            Hashtable htScopes = new Hashtable();
            // Formatting and re-parsing drops the time of day, leaving midnight on the chosen
            // date.
            DateTime dtFromDate = Convert.ToDateTime(Convert.ToDateTime(dtp_FromDate.SelectedDate).ToString("yyyy-MM-dd"));
            DateTime dtToDate = Convert.ToDateTime(Convert.ToDateTime(dtp_ToDate.SelectedDate).ToString("yyyy-MM-dd"));

            htScopes = new Hashtable();
            htScopes.Add("EmployeeId", intEmployeeId);
            // Duration is stored as a short, not a double.
            htScopes.Add("Duration", (short)Duration);
            htScopes.Add("SpecialEntryDate", dtFromDate.ToString("yyyy-MM-dd"));
            htScopes.Add("ToDate", dtToDate.ToString("yyyy-MM-dd"));
            // For an empty picker, Convert.ToDateTime of a null object gives DateTime.MinValue, so
            // "Out of Station" entries without times send "00:00".
            htScopes.Add("BeginTime", Convert.ToDateTime(dtp_BeginTime.SelectedDate).ToString("HH:mm"));
            htScopes.Add("EndTime", Convert.ToDateTime(Dtp_EndTime.SelectedDate).ToString("HH:mm"));
            htScopes.Add("IsApproved", Convert.ToInt32(chk_IsApproved.Checked));
            // The approver name is recorded only when the entry is marked approved; otherwise it
            // is sent as an empty string.
            htScopes.Add("ApprovedBy", chk_IsApproved.Checked ? txt_ApprovedBy.Text.Trim() : "");
            htScopes.Add("Remarks", txt_Remarks.Text);
            htScopes.Add("LastModifiedBy", objSystemUser.LoginName);
            htScopes.Add("ApplicableSession", drp_Session.SelectedItem.Value);
            htScopes.Add("LastModifiedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
            htScopes.Add("OutDoorType", drp_OutDoorType.Text);
            if (chk_IsApproved.Checked == true)
            {
                htScopes.Add("ODApplicationStatus", "Approved");
            }
            else
            {
                htScopes.Add("ODApplicationStatus", "Applied");
            }

            /// *** To Save Special Entry.
            EmployeeSpecialEntryManagement objEmployeeSpecialEntryManagement = new EmployeeSpecialEntryManagement();

            // The leave code passed here is always empty.
            string strResult = objEmployeeSpecialEntryManagement.AssignEmployeeSpecialEntry(htScopes, strLeaveCode);

            // A locked result stops the loop, but entries already saved for earlier rows remain.
            // Any other result text is not inspected.
            if (strResult.Contains("been locked"))
            {
                MessageBox(strResult, "Failure");
                return;
            }
        }
        string strEmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];

        if (intSelectedEmployee == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
        }
        else
        {

            // Passed as "Failure", but MessageBox switches to the success icon because
            // "Successfully" contains "Success".
            MessageBox("Employee OutDoor Entry Assigned Successfully.", "Failure");
        }
    }
    #endregion
    #endregion

    #region Functions



    /// <summary>
    /// To Populate Employee DataGrid
    /// </summary>
    /// <param name="FilterExpression"></param>
    public void PopulateDataGrid(string FilterExpression)
    {
        // Loads the Employee table with the given condition and order, sets it as the grid's data
        // source, and then reapplies the configured labels after every load.
        DataGridManagement objDataGridManagement = new DataGridManagement();
        string strMaxRecord = "0";
        DataTable dtEmployee = objDataGridManagement.getDataGridRecordsWithMaxRecords("Employee", FilterExpression, Convert.ToInt32(strMaxRecord), "", "");
        Grid_Employee.DataSource = dtEmployee;
        SetCustomText();

    }
    #endregion

    private void SetCustomText()
    {

        string strEmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        // If the setting is missing, string.Replace with a null replacement removes "Employee"
        // from the button text.
        btn_AssignSpecialEntry.Text = btn_AssignSpecialEntry.Text.Replace("Employee", strEmployeeCustomText);

        foreach (GridColumn column in Grid_Employee.Columns)
        {

            // Each header is checked against all nine default terms. After the first call a header
            // no longer holds a default term unless the configured text repeats it, so later calls
            // usually change nothing.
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

    /// <summary>
    /// Substitutes the configured word for "Employee" in the message and title. The icon comes from
    /// the text: any message containing "Success" shows success.png, whatever icon was passed in.
    /// RadAlert takes the text, a 500 by 40 size, the title, an empty callback name and, for
    /// success, an image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string strEmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        str = str.Replace("Employee", strEmployeeCustomText);
        if (str.Contains("Success"))
            InformationIcon = "Success";

        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str.Replace("Employee", strEmployeeCustomText), 500, 40, "Assign Employees Out Door Entry".Replace("Employee", strEmployeeCustomText), "");
        else
            RadWindowManager1.RadAlert(str.Replace("Employee", strEmployeeCustomText), 500, 40, "Assign Employees Out Door Entry".Replace("Employee", strEmployeeCustomText), "", "Images//success.png");
    }
}
