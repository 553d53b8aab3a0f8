/*
 * The page lets a user pick employees from a Telerik grid and write manual device log entries for
 * each selected employee across a date range at one chosen time. On first load it fills the device
 * list and sets both date pickers to today. The grid asks for rows through its NeedDataSource and
 * sort events, and both go through PopulateDataGrid, which also relabels column headers from app
 * settings. The assign button checks the pickers and the attendance lock day, then builds one
 * hashtable per employee per day and passes it to DeviceManagement. All feedback goes through
 * MessageBox, which swaps in the configured wording for "Employee".
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;

using ralroNor;
using ralroNor.Data_Access_Layler;

public partial class AssignEmployeesDeviceLogs : System.Web.UI.Page
{
    #region Page Events
    protected void Page_Load(object sender, EventArgs e)
    {
        // Defaults are set only on the first request, so later postbacks keep the user's device
        // and date choices.
        if (!IsPostBack)
        {
            LoadDevice();
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;

        }
    }
    #endregion

    #region Load
    private void LoadDevice()
    {
        ListManagement ListManagement = new ListManagement();
        ListManagement.GetItems_ComboBox("Device", drp_Device, "", false, "", false, false);
        // This runs after the list is filled, so the item with value "5" can be preselected.
        drp_Device.SelectedValue = "5";
    }
    #endregion

    #region Grid

    #region Grid NeedDataSource

    protected void Grid_Employee_NeedDataSource(object sender,
      Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        string FilterExpression = Grid_Employee.MasterTableView.FilterExpression;
        // With no grid filter, the default condition is used alone. Otherwise the grid's filter
        // text is joined with "and", so the whole string is a where clause followed by an order
        // by, passed as one piece to the data layer.
        if (FilterExpression.Trim() == "")
        {
           PopulateDataGrid("EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
        else
        {

            PopulateDataGrid(FilterExpression + " and EmployeeId>0 order by StringCode asc, NumericCode asc");

        }
    }
    #endregion

    #region PopulateDataGrid

    public void PopulateDataGrid(string FilterExpression)
    {
        DataGridManagement objDataMgnt = new DataGridManagement();
        // The string "0" is converted and passed as the record limit argument.
        string MaxRecords = "0";
        DataTable dtb = objDataMgnt.getDataGridRecordsWithMaxRecords("Employee", FilterExpression, Convert.ToInt32(MaxRecords), "", "");
        Grid_Employee.DataSource = dtb;
        // Headers are relabeled on every load of data, not only once.
        SetCustomText();
    }
    #endregion

    #region SetCustomText

    private void SetCustomText()
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn col in Grid_Employee.Columns)
        {
            // When a setting is missing, Replace gets null and removes the phrase from the header.
            // The two-word phrases are handled before any shorter phrase, so each header phrase is
            // matched whole.
            col.HeaderText = col.HeaderText.Replace("Employee Code", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Employee Name", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Company", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Department", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Category", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Designation", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Employment Type", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Grade", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Team", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
        }
        // The button caption uses the same employee wording as the headers.
        this.btn_AssignEmployeeManualEntry.Text = this.btn_AssignEmployeeManualEntry.Text.Replace("Employee", EmployeeCustomText);
    }
    #endregion

    #region Grid_Employee_SortCommand
    protected void Grid_Employee_SortCommand(object source, GridSortCommandEventArgs e)
    {
        // This stays empty when the new sort order is neither ascending nor descending.
        string _sort = "";
        switch (e.NewSortOrder)
        {
            case GridSortOrder.Ascending: _sort = "StringCode asc , NumericCode asc"; break;
            case GridSortOrder.Descending: _sort = "StringCode desc , NumericCode desc"; break;
        }
        if (e.CommandArgument == (object)"EmployeeCode" && _sort != "")
        {
            string filter = "EmployeeId>0 order by " + _sort;
            PopulateDataGrid(filter);
            return;
        }
        // For other columns, the column's command argument becomes the sort key. For example,
        // "Department" with descending order gives "EmployeeId>0 order by Department desc".
        if (e.NewSortOrder.ToString() != "")
        {
            string sortOrder = "asc";
            if (e.NewSortOrder == GridSortOrder.Ascending)
            {
                sortOrder = " asc";
            }
            else
            {
                sortOrder = " desc";
            }
            string filter = "EmployeeId>0 order by " + e.CommandArgument + sortOrder;

            PopulateDataGrid(filter);

        }
    }
    #endregion
    #endregion
   
    protected void btn_AssignEmployeeManualEntry_OnClick(object sender, EventArgs e)
    {
        object MyObject = Session["objSystemUser"];

        #region DatePicker
        // The checks stop at the first failure, so the user sees one message at a time.
        if (!dtp_FromDate.SelectedDate.HasValue)
        {
            MessageBox("Please select From Date.", "Failure");
            return;
        }
        if (!dtp_ToDate.SelectedDate.HasValue)
        {
            MessageBox("Please select To Date.", "Failure");
            return;
        }
        if (!dtp_Time.SelectedDate.HasValue)
        {
            MessageBox("Please select Time.", "Failure");
            return;
        }
        // Both values are known to be set here, so this compares real dates.
        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            MessageBox("From Date cannot be greater than ToDate", "Failure");
            return;
        }
        #endregion

        #region Attendance LockOn Day
        ralroNor.Data_Access_Layler.SettingsManagement SetMgt = new ralroNor.Data_Access_Layler.SettingsManagement();
        int dday = SetMgt.GetAttendanceLockOnDay();
        bool IsAttendanceLocked = SetMgt.IsLockAttendance();
        if (IsAttendanceLocked)
        {
            DateTime CurrentDate = DateTime.MinValue;
            // The cutoff is the lock day of this month once that day has been reached, and
            // otherwise the lock day of last month. For example, with lock day 5, a current day of
            // 3 gives the 5th of last month and a current day of 10 gives the 5th of this month.
            if (DateTime.Now.Day >= dday)
            {
                CurrentDate = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + dday);
            }
            else
            {
                DateTime PreviousMonth = DateTime.Now.AddMonths(-1);
                // The lock day is capped at last month's length, so lock day 31 with a 30-day
                // previous month gives the 30th.
                CurrentDate = new DateTime(PreviousMonth.Year, PreviousMonth.Month, Math.Min(dday, DateTime.DaysInMonth(PreviousMonth.Year, PreviousMonth.Month)));
            }
            // A From Date on or before the cutoff is refused, even if the To Date is later.
            if (dtp_FromDate.SelectedDate <= CurrentDate)
            {
                MessageBox("Attendance has been locked for this Month.", "Failure");
                return;
            }
        }

        #endregion
        int Count = 0;
        // Count counts selected grid rows, not saved entries.
        foreach (Telerik.Web.UI.GridDataItem item in this.Grid_Employee.SelectedItems)
        {
            DateTime FromDAte = dtp_FromDate.SelectedDate.Value.Date;
            DateTime ToDAte = dtp_ToDate.SelectedDate.Value.Date;
            
                Count = Count + 1;

                // The range includes both ends. From the 1st to the 3rd makes three entries for
                // each employee.
                for (DateTime date = FromDAte; date <= ToDAte; date = date.AddDays(1))
                {
                    int EmployeeId = Convert.ToInt32(item.GetDataKeyValue("EmployeeId"));
                    string EmployeeCode = Convert.ToString(item.GetDataKeyValue("EmployeeCodeInDevice"));
                    string expm = string.Empty;
                    Hashtable htTransaction = new Hashtable();
                    htTransaction.Add("DeviceId", drp_Device.SelectedValue);
                    // DownloadDate records when the save happens, to the minute.
                    htTransaction.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                    htTransaction.Add("UserId", EmployeeCode);
                    // The day comes from the loop and the hours and minutes come from the time
                    // picker, so every day gets the same clock time.
                    htTransaction.Add("LogDate", date.ToString("yyyy-MM-dd") + " " + dtp_Time.SelectedDate.Value.ToString("HH:mm"));
                    htTransaction.Add("Direction", drp_Direction.Text);
                    // Direction and AttDirection both take the direction dropdown, and WorkCode
                    // and StatusCode both take the work code box.
                    htTransaction.Add("AttDirection", drp_Direction.Text);
                    htTransaction.Add("WorkCode", mtxt_Workcode.Text);
                    htTransaction.Add("StatusCode", mtxt_Workcode.Text);
                    htTransaction.Add("IsApproved", "1");
                    htTransaction.Add("alternateattdirection", "");
                    htTransaction.Add("Remarks", txt_Remarks.Text);
                    DeviceManagement objConfigMgnt = new DeviceManagement();
                    string save = objConfigMgnt.AddDeviceLogsManualEantry(htTransaction);
                    // A reply mentioning a lock stops all remaining days and employees. Calls
                    // already made for earlier entries are not undone here.
                    if (save.Contains("been locked"))
                    {
                        MessageBox(save, "Failure");
                        return;                       
                    }

                }
        }
        if (Count > 0)
        {
            // The text contains "Success", so MessageBox shows the success icon even though
            // "Failure" is passed.
            MessageBox("Employee Manual Entry Assigned Successfully.", "Failure");
            return;
        }

        // This is reached only when no grid rows are selected.
        MessageBox("Please select at least one Employee.", "Failure");
    }


    protected void RadGrid_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        // Only the pager row carries the page-size combo box that is rebuilt here.
        if (e.Item is Telerik.Web.UI.GridPagerItem)
        {

            var comboBox = (Telerik.Web.UI.RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int NumberOfLocation = ((GridPagerItem)e.Item).Paging.DataSourceCount;

            var itemsPerPage = new Dictionary<string, string>(){
                {"10", "10"},
                {"50", "50"},     
                {"100", "100"},
                {"500", "500"},       
                {"800", "800"}
             };
            comboBox.Items.Clear();
            foreach (var itemPerPage in itemsPerPage)
            {
                var item = new RadComboBoxItem()
                {
                    Text = itemPerPage.Key,
                    Value = itemPerPage.Value
                };

                // Each item gets the client id of the table view that owns the pager.
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                comboBox.Items.Add(item);
            }

            // The grid's current page size must be one of the five listed values, since its item
            // is looked up to be marked selected.
            comboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;

        }
    }

    #region Custom Messasge

    #region MessageBox

    /// <summary>
    /// Every message, and the window title, has "Employee" replaced by the configured text. Any
    /// message containing "Success" switches to the success image, whatever icon was passed. Both
    /// branches open a 500 by 40 alert.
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
            // Open Rad Manger. Below example use default setting for message box
            RadWindowManager1.RadAlert("" + str + "", 500, 40, "Employee Manual Entry".Replace("Employee", EmployeeCustomText), "");
        }
        else
        {
            // Open Rad Manager with success sign after record saved.
            RadWindowManager1.RadAlert("" + str + "", 500, 40, "Employee Manual Entry".Replace("Employee", EmployeeCustomText), "", "Images//success.png");

        }

    }

    #endregion
    #endregion
}
