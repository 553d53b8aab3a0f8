/*
 * Lets a user pick employees in a Telerik grid and assign one leave type over a date range to all
 * of them at once. On first load the page fills the leave-type combo and sets defaults for the
 * approver and both dates. PopulateDataGrid fills the grid on demand, joining the grid's own
 * filter with a clause from the caller. On submit, btn_AssignLeaveEntry_OnClick checks the dates,
 * the attendance lock and each employee against the leave type's rules, and collects most errors
 * before showing them. Only after that does it build one EmployeeLeaveEntry that lists every
 * selected id and code and pass it to EmployeeLeaveEntryManagement.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using ralroNor.Data_Access_Layler;
using System.Collections.Generic;
using ralroNor.ClassObj;
using ralroNor;

public partial class AssignEmployeeLeaveEntry : System.Web.UI.Page
{
    /// <summary>
    /// Defaults are set only on the first request, so values the user edits are not overwritten on
    /// postback. The approver box takes the login name of the SystemUser stored in session under
    /// objSystemUser.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadLeaveType();
            drp_Session.SelectedIndex = 0;
            txt_ApprovedBy.Text = (Session["objSystemUser"] as SystemUser).LoginName;
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
        }
    }

    /// <summary>
    /// Fills drp_LeaveType from the list keyed "LeaveType". The submit handler later reads its
    /// SelectedValue as a short leave type id.
    /// </summary>
    private void LoadLeaveType()
    {
        ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("LeaveType", drp_LeaveType, "", false, "", false, false);
    }

    /// <summary>
    /// RadGrid raises this whenever it needs rows. The default clause keeps rows with EmployeeId
    /// above zero and orders them by StringCode and then NumericCode, both ascending.
    /// </summary>
    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid("EmployeeId>0 order by StringCode asc, NumericCode asc");
    }

    /// <summary>
    /// FilterExpression is a condition that may end in an order by clause. When the grid has its
    /// own filter, that filter goes first and is joined with "and", so a trailing order by stays at
    /// the end. For example, grid filter F and "EmployeeId&gt;0 order by StringCode asc" give "F
    /// and EmployeeId&gt;0 order by StringCode asc". An empty argument means the grid filter is
    /// used alone.
    /// </summary>
    public void PopulateDataGrid(string FilterExpression)
    {
        string DataGridFilterExpression = Grid_Employee.MasterTableView.FilterExpression;
        if (DataGridFilterExpression != null && DataGridFilterExpression != "")
        {
            if (FilterExpression != "")
            {
                FilterExpression = DataGridFilterExpression + " and " + FilterExpression;
            }
            else
            {
                FilterExpression = DataGridFilterExpression;
            }
        }
        DataGridManagement objDataGridManagement = new DataGridManagement();
        // "0" is passed as the max-records argument. What that value means is decided by
        // getDataGridRecordsWithMaxRecords.
        string rowcount = "0";
        DataTable dt_Properties = objDataGridManagement.getDataGridRecordsWithMaxRecords("Employee", FilterExpression, Convert.ToInt16(rowcount), "", "");
        Grid_Employee.DataSource = dt_Properties;
        // Headers and the button caption are relabelled on every fill.
        SetCustomText();
    }

    /// <summary>
    /// Replaces fixed words in the button caption and the column headers with labels from
    /// appSettings. Each Replace works on the result of the one before it, in the order shown. A
    /// configured label that contains a later key word, such as a Department label that contains
    /// "Team", is therefore replaced again.
    /// </summary>
    private void SetCustomText()
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        btn_AssignLeaveEntryEntry.Text = btn_AssignLeaveEntryEntry.Text.Replace("Employee", EmployeeCustomText);

        foreach (GridColumn item in Grid_Employee.Columns)
        {
            item.HeaderText = item.HeaderText.Replace("Employee Code", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Employee Name", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Company", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Department", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Category", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Designation", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Employment Type", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Grade", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
            item.HeaderText = item.HeaderText.Replace("Team", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }

    /// <summary>
    /// When the sort is on EmployeeCode, the order is set on StringCode and then NumericCode in the
    /// new direction. If NewSortOrder is None, strSortType stays empty and the first branch is
    /// skipped.
    /// </summary>
    protected void Grid_Employee_SortCommand(object source, GridSortCommandEventArgs e)
    {
        string strSortType = "";
        switch (e.NewSortOrder)
        {
            case GridSortOrder.Ascending:
                strSortType = "StringCode asc , NumericCode asc";
                break;
            case GridSortOrder.Descending:
                strSortType = "StringCode desc , NumericCode desc";
                break;
        }

        // For example, making EmployeeCode descending produces "EmployeeId>0 order by StringCode
        // desc , NumericCode desc".
        if ((e.CommandArgument as string) == "EmployeeCode" && strSortType != "")
        {
            string strFilter = "EmployeeId>0 order by " + strSortType;
            PopulateDataGrid(strFilter);
        }
        else if (e.NewSortOrder.ToString() != "" && IsGridSortExpression(e.CommandArgument as string))
        {
            // Any other column is sorted by its own CommandArgument. This happens only when
            // IsGridSortExpression finds that text among the grid's render columns, so the text
            // added after order by is one of the grid's declared sort expressions. An order of
            // None falls into the else branch and sorts descending.
            string sort = "asc";
            if (e.NewSortOrder == GridSortOrder.Ascending)
            {
                sort = " asc";
            }
            else
            {
                sort = " desc";
            }
            // For example, a column with sort expression "DOJ" sorted ascending gives
            // "EmployeeId>0 order by DOJ asc".
            string strFilter = "EmployeeId>0 order by " + e.CommandArgument + sort;
            PopulateDataGrid(strFilter);
        }
    }

    /// <summary>
    /// Returns true only when the text exactly matches, case included, the SortExpression of a
    /// rendered column. Null or empty input never matches, and neither do columns that have no sort
    /// expression.
    /// </summary>
    private bool IsGridSortExpression(string sortExpression)
    {
        if (string.IsNullOrEmpty(sortExpression))
        {
            return false;
        }
        foreach (GridColumn column in Grid_Employee.MasterTableView.RenderColumns)
        {
            if (!string.IsNullOrEmpty(column.SortExpression) && string.Equals(column.SortExpression, sortExpression, StringComparison.Ordinal))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Works in three phases. First come checks that stop at the first failure: missing or reversed
    /// dates and the attendance lock. Next, a pass over the selected rows collects each leave-type
    /// problem into one message. Last, if no problem was found, one save call covers every selected
    /// employee. The monthly limit is the exception: its alert appears, and the method returns, at
    /// the first employee who goes over it.
    /// </summary>
    protected void btn_AssignLeaveEntry_OnClick(object sender, EventArgs e)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
        EmployeeLeaveEntry objEmployeeLeaveEntry = new EmployeeLeaveEntry();

        objEmployeeLeaveEntry.EmployeeCodes = new System.Collections.ArrayList();
        objEmployeeLeaveEntry.EmployeeIds = new System.Collections.ArrayList();

        string EmployeeCode = "";

        // Both pickers return nullable dates. These null checks must run before the range
        // comparison and before the later .Value reads.
        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date", "Failure");
            return;
        }
        else if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date", "Failure");
            return;
        }
        else if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            MessageBox("From Date cannot be greater than ToDate", "Failure");
            return;
        }

        SettingsManagement objSettingsManagement = new SettingsManagement();
        int AttendanceLockOn = objSettingsManagement.GetAttendanceLockOnDay();

        bool blnLockAttendance = objSettingsManagement.IsLockAttendance();
        // AttendanceYearStartOn is parsed as a date. Only its month is used, near the end, to
        // choose the save method.
        string YearStarton = objSettingsManagement.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn");
        DateTime dtStartDate = Convert.ToDateTime(YearStarton);
        // When locking is on, the last locked date is day AttendanceLockOn of the current month
        // once today has reached that day. Otherwise it is that day of the previous month, capped
        // at that month's length. For example, with lock day 31 on 10 March the lock ends on the
        // last day of February. Any From date on or before the lock end is refused.
        if (blnLockAttendance)
        {
            DateTime LockEndDay = DateTime.MinValue;


            if (DateTime.Now.Day >= AttendanceLockOn)
            {
                // No cap is needed here: today having reached day AttendanceLockOn shows that the
                // current month has that many days.
                LockEndDay = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + AttendanceLockOn);
            }
            else
            {
                DateTime PreviousMonth = DateTime.Now.AddMonths(-1);
                LockEndDay = Convert.ToDateTime(PreviousMonth.Year + "-" + PreviousMonth.Month + "-" + Math.Min(AttendanceLockOn, DateTime.DaysInMonth(PreviousMonth.Year, PreviousMonth.Month)));
            }
            if (dtp_FromDate.SelectedDate <= LockEndDay)
            {
                MessageBox("Attendance has been locked for this Month.", "Failure");
                return;
            }
        }

        // The day-type value is a fraction of a day. It is also the multiplier in the monthly
        // count, and "1.00" is the full-day value.
        objEmployeeLeaveEntry.LeaveStatus = rbtnlist_DayType.SelectedValue;
        objEmployeeLeaveEntry.LeaveDuration = 0;
        string FromMonthFirstDay = "";
        string ToMonthLastDay = "";
        LeaveTypeManagement objLeaveTypeManagement = new LeaveTypeManagement();
        // The leave type is loaded once and applied to every selected row.
        LeaveType objLeaveType = objLeaveTypeManagement.GetLeaveTypeDetails(Convert.ToInt16(drp_LeaveType.SelectedValue));
        string strErrorInTextForLeaveType = "";

        EmployeeManagement objEmployeeManagement = new EmployeeManagement();

        // Values are read from the cell text of the Gender, DOJ, DOC, EmployeeCode and EmployeeId
        // columns. Those columns must be in the grid, and the DOJ and DOC cells must hold text
        // that parses as a date.
        foreach (GridDataItem _Item in Grid_Employee.SelectedItems)
        {
            string Gender = ((Telerik.Web.UI.GridDataItem)(_Item))["Gender"].Text;
            // A leave type with Gender "All" suits anyone. Otherwise the row's Gender cell must
            // exactly equal the leave type's Gender. A mismatch is recorded, and that row gets no
            // further checks.
            if (objLeaveType.Gender != "All" && objLeaveType.Gender != Gender)
            {
                strErrorInTextForLeaveType = strErrorInTextForLeaveType + objLeaveType.LeaveTypeName + " Leave Type is applicable for " + objLeaveType.Gender + " Employees only. So please select " + objLeaveType.Gender + " Employees only." + "</br>";
            }
            else
            {
                DateTime DateOfJoining = Convert.ToDateTime(((Telerik.Web.UI.GridDataItem)(_Item))["DOJ"].Text);
                DateTime DateOfConfirmation = Convert.ToDateTime(((Telerik.Web.UI.GridDataItem)(_Item))["DOC"].Text);
                EmployeeCode = ((Telerik.Web.UI.GridDataItem)(_Item))["EmployeeCode"].Text;
                int EmployeeId = Convert.ToInt32(((Telerik.Web.UI.GridDataItem)(_Item))["EmployeeId"].Text);
                int Emp_Id = Convert.ToInt32(((Telerik.Web.UI.GridDataItem)(_Item))["EmployeeId"].Text);

                bool IsCTakeUnlimitedLe = false;
                // A true result for this employee turns off the monthly maximum check below.
                IsCTakeUnlimitedLe = objEmployeeManagement.IsCTakeUnlimitedLe(Emp_Id.ToString());
                // At most one AvailFrom rule applies. The leave range must start on or after the
                // joining date, or on or after the confirmation date, or the employee must have
                // served AvailAfterDaysEmployment days by today. A failing rule adds its message,
                // and continue skips the rest of this employee's checks.
                if (objLeaveType.AvailFrom == "JoiningDate" && (dtp_FromDate.SelectedDate.Value < DateOfJoining || dtp_ToDate.SelectedDate.Value < DateOfJoining))
                {
                    strErrorInTextForLeaveType = strErrorInTextForLeaveType + "Employee Code " + EmployeeCode + " cannot avail this leave type due to AvailFrom 'After Date Of Joining'. Please unselect the Employee " + EmployeeCode + ".</br>";
                    continue;
                }
                else if (objLeaveType.AvailFrom == "ConfirmationDate" && (dtp_FromDate.SelectedDate.Value < DateOfConfirmation || dtp_ToDate.SelectedDate.Value < DateOfConfirmation))
                {
                    strErrorInTextForLeaveType = strErrorInTextForLeaveType + "Employee Code " + EmployeeCode + " cannot avail this leave type due to AvailFrom 'After Date Of Confirmation'. Please unselect the Employee " + EmployeeCode + ".</br>";
                    continue;
                }
                else if (objLeaveType.AvailFrom == "AfterEmploymentCompleted")
                {
                    // A joining date on or before 1900-01-01 is treated as 1980-01-01, so an unset
                    // date counts as long service. Service is measured up to today, not up to the
                    // leave dates.
                    if (DateOfJoining <= Convert.ToDateTime("1900-01-01"))
                    {
                        DateOfJoining = Convert.ToDateTime("1980-01-01");
                    }
                    int dtDifferenceInDays = ralroNor.CommonFunction.DateDiff_int(ralroNor.DateInterval.Day, DateOfJoining.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                    if (dtDifferenceInDays < objLeaveType.AvailAfterDaysEmployment)
                    {
                        strErrorInTextForLeaveType = strErrorInTextForLeaveType + "Employee Code " + EmployeeCode + " cannot avail this leave type due to AvailFrom 'After Employment Completion'. Please unselect the Employee " + EmployeeCode + ".</br>";
                        continue;
                    }
                }
                // Adds the leave of this type already recorded in the From month to the new days
                // that fall in that month, and compares the total with MaxTakePerMonth. The same
                // is then done for the To month. New days are the DateDiff between the bounds,
                // plus one, times the day-type fraction. For example, for full days from 28
                // January to 3 February, a DateDiff of 3 adds 4 days to January. When both dates
                // are in one month, both passes count that month with the same days.
                if (objLeaveType.MaxTakePerMonth > 0 && !IsCTakeUnlimitedLe)
                {
                    FromMonthFirstDay = dtp_FromDate.SelectedDate.Value.Year + "-" + dtp_FromDate.SelectedDate.Value.Month + "-01";
                    ToMonthLastDay = dtp_FromDate.SelectedDate.Value.Year + "-" + dtp_FromDate.SelectedDate.Value.Month + "-" + DateTime.DaysInMonth(dtp_FromDate.SelectedDate.Value.Year, dtp_FromDate.SelectedDate.Value.Month);
                    double MonthlyLeaveCount = objEmployeeLeaveEntryManagement.GetEmployeeLeaveCountByDate(EmployeeId.ToString(), objLeaveType.LeaveTypeId.ToString(), FromMonthFirstDay, ToMonthLastDay);
                    if (dtp_FromDate.SelectedDate.Value.Month == dtp_ToDate.SelectedDate.Value.Month && dtp_FromDate.SelectedDate.Value.Year == dtp_ToDate.SelectedDate.Value.Year)
                    {
                        MonthlyLeaveCount = MonthlyLeaveCount + (CommonFunction.DateDiff(ralroNor.DateInterval.Day, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd")) + 1) * Convert.ToDouble(rbtnlist_DayType.SelectedValue);
                    }
                    else
                    {
                        MonthlyLeaveCount = MonthlyLeaveCount + (CommonFunction.DateDiff(ralroNor.DateInterval.Day, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), ToMonthLastDay) + 1) * Convert.ToDouble(rbtnlist_DayType.SelectedValue);
                    }
                    // This rule does not collect its error: it alerts and returns at once, so
                    // later rows are not checked.
                    if (MonthlyLeaveCount > objLeaveType.MaxTakePerMonth)
                    {
                        MessageBox("Employee Code " + EmployeeCode + " cannot avail this leave type due to max take Limit. Please unselect the Employee " + EmployeeCode + ".", "Failure");
                        return;
                    }
                    // Second pass for the To month. New days run from the first of that month to
                    // the To date.
                    FromMonthFirstDay = dtp_ToDate.SelectedDate.Value.Year + "-" + dtp_ToDate.SelectedDate.Value.Month + "-01";
                    ToMonthLastDay = dtp_ToDate.SelectedDate.Value.Year + "-" + dtp_ToDate.SelectedDate.Value.Month + "-" + DateTime.DaysInMonth(dtp_ToDate.SelectedDate.Value.Year, dtp_ToDate.SelectedDate.Value.Month);
                    MonthlyLeaveCount = objEmployeeLeaveEntryManagement.GetEmployeeLeaveCountByDate(EmployeeId.ToString(), objLeaveType.LeaveTypeId.ToString(), FromMonthFirstDay, ToMonthLastDay);
                    if (dtp_FromDate.SelectedDate.Value.Month == dtp_ToDate.SelectedDate.Value.Month && dtp_FromDate.SelectedDate.Value.Year == dtp_ToDate.SelectedDate.Value.Year)
                    {
                        MonthlyLeaveCount = MonthlyLeaveCount + (CommonFunction.DateDiff(ralroNor.DateInterval.Day, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd")) + 1) * Convert.ToDouble(rbtnlist_DayType.SelectedValue);
                    }
                    else
                    {
                        MonthlyLeaveCount = MonthlyLeaveCount + (CommonFunction.DateDiff(ralroNor.DateInterval.Day, FromMonthFirstDay, dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd")) + 1) * Convert.ToDouble(rbtnlist_DayType.SelectedValue);
                    }
                    if (MonthlyLeaveCount > objLeaveType.MaxTakePerMonth)
                    {
                        MessageBox("Employee Code " + EmployeeCode + " cannot avail this leave type due to max take Limit. Please unselect the Employee " + EmployeeCode + ".", "Failure");
                        return;
                    }
                }
                // Each day in the range is checked on its own and reported per date. Clashes do
                // not skip anything. For example, a three-day range with two days already booked
                // adds two lines.
                for (var date = Convert.ToDateTime(dtp_FromDate.SelectedDate); date <= Convert.ToDateTime(dtp_ToDate.SelectedDate); date = date.AddDays(1))
                {
                    bool exists = objEmployeeLeaveEntryManagement.IsEmployeeLeaveExistsBetweenDate(EmployeeId.ToString(), date.ToString("yyyy-MM-dd"));
                    if (exists)
                    {
                        strErrorInTextForLeaveType = strErrorInTextForLeaveType + "Leave " + date.ToString("yyyy-MM-dd") + " is already exists for EmployeeCode-" + EmployeeCode + ".</br>";
                    }
                }
            }
        }
        // Errors are joined with </br>, so the alert shows one per line. Nothing is saved if any
        // error was recorded.
        if (!string.IsNullOrWhiteSpace(strErrorInTextForLeaveType))
        {
            MessageBox(strErrorInTextForLeaveType, "Failure");
            return;
        }

        // A second pass over the same selection fills the code and id lists side by side, in the
        // same order. The empty-selection check comes only here. With nothing selected, the
        // earlier loop does nothing, and this message is the one the user sees.
        int counter = 0;
        string strResult = "";
        foreach (GridDataItem _Item in Grid_Employee.SelectedItems)
        {
            int EmployeeId = Convert.ToInt32(((Telerik.Web.UI.GridDataItem)(_Item))["EmployeeId"].Text);
            EmployeeCode = Convert.ToString(((Telerik.Web.UI.GridDataItem)(_Item))["EmployeeCode"].Text);

            objEmployeeLeaveEntry.EmployeeCodes.Add(EmployeeCode);
            objEmployeeLeaveEntry.EmployeeIds.Add(EmployeeId.ToString());
            counter++;
        }
        if (counter == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }
        // One leave type, one date range and one approval state are stored for all listed
        // employees.
        objEmployeeLeaveEntry.LeaveTypeId = Convert.ToInt16(drp_LeaveType.SelectedValue);
        objEmployeeLeaveEntry.LeaveDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        objEmployeeLeaveEntry.ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        // Convert.ToInt16 of the checkbox gives 1 when it is checked and 0 when it is not. The
        // approver name is kept only for an approved entry, and the status text below follows the
        // same flag.
        objEmployeeLeaveEntry.IsApproved = Convert.ToInt16(chk_IsApproved.Checked);
        objEmployeeLeaveEntry.ApprovedBy = chk_IsApproved.Checked ? txt_ApprovedBy.Text.Trim() : "";
        objEmployeeLeaveEntry.Remarks = txt_Remarks.Text;
        objEmployeeLeaveEntry.LastModifiedBy = objSystemUser.LoginName;
        objEmployeeLeaveEntry.Reason = txt_Remarks.Text;
        // The full-day value "1.00" applies to all sessions. Any other day type stores the session
        // chosen in drp_Session, which starts on its first item.
        objEmployeeLeaveEntry.ApplicableSession = rbtnlist_DayType.SelectedValue == "1.00" ? "All" : drp_Session.SelectedItem.Value;
        objEmployeeLeaveEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        if (chk_IsApproved.Checked)
        {
            objEmployeeLeaveEntry.LeaveApplicationStatus = "Approved";
        }
        else
        {
            objEmployeeLeaveEntry.LeaveApplicationStatus = "Applied";
        }

        // A year starting in January uses AssignEmployeeLeaveEntry. Any later start month uses
        // AssignEmployeeLeaveEntryForFinalcialYear.
        if (dtStartDate.Month > 1)
        {
            strResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveEntry,"");
        }
        else
        {
            strResult = objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(objEmployeeLeaveEntry, ""); //for Manual Entry
        }

        // IsMultiApproval in appSettings adds a second call with the same entry after the save. A
        // missing key leaves it off. A value that is neither true nor false makes
        // Convert.ToBoolean throw.
        bool _PreParationLockStatus = false;
        if (ConfigurationManager.AppSettings["IsMultiApproval"] != null)
        {
            _PreParationLockStatus = Convert.ToBoolean(ConfigurationManager.AppSettings["IsMultiApproval"]);
        }
        if (_PreParationLockStatus)
        {
            objEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntryForMultiApproval(objEmployeeLeaveEntry);
        }

        // The returned text may span several lines, and each line break becomes a full stop and
        // </br>. It is passed as Failure, but MessageBox shows the success icon whenever the text
        // contains "Success".
        strResult = strResult.Replace(Environment.NewLine, ".</br>");
        MessageBox(strResult, "Failure");
    }

    /// <summary>
    /// Rebuilds the pager's page-size combo with the sizes 10, 50, 100, 500 and 800. Each item is
    /// tagged with the owning table view's client id. The current PageSize must be one of these
    /// values, or FindItemByValue returns null and setting Selected throws.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item is Telerik.Web.UI.GridPagerItem)
        {
            Telerik.Web.UI.RadComboBox PageSizeCombo = (Telerik.Web.UI.RadComboBox)e.Item.FindControl("PageSizeComboBox");
            Telerik.Web.UI.GridPagerItem pager = (Telerik.Web.UI.GridPagerItem)e.Item;
            int dataSourceCount = pager.Paging.DataSourceCount;
            Dictionary<string, string> dictSize = new Dictionary<string, string>();
            dictSize.Add("10", "10");
            dictSize.Add("50", "50");
            dictSize.Add("100", "100");
            dictSize.Add("500", "500");
            dictSize.Add("800", "800");

            PageSizeCombo.Items.Clear();
            foreach (KeyValuePair<string, string> size in dictSize)
            {
                Telerik.Web.UI.RadComboBoxItem item = new Telerik.Web.UI.RadComboBoxItem()
                {
                    Text = size.Key,
                    Value = size.Value
                };
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(item);
            }

            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    /// <summary>
    /// Every alert on the page goes through here. "Employee" is swapped for the configured label,
    /// apostrophes are removed, and the text is shown in a 500 by 40 RadAlert whose title is
    /// relabelled the same way. The icon is chosen from the text: any message containing "Success"
    /// gets the success image, whatever the caller passed.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        str = str.Replace("Employee", EmployeeCustomText);
        str = str.Replace("'", "");
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 500, 40, "Assign Employee Leave Entry".Replace("Employee", EmployeeCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 500, 40, "Assign Employee Leave Entry".Replace("Employee", EmployeeCustomText), "", "Images//success.png");
        }
    }
}
