/*
 * Lists working employees who still hold a leave balance, not yet carried forward, for a chosen
 * leave type and year, works out each one's credited, taken, lapsed, carry-forward and opening
 * figures, and lets the user post those figures to the next year. The dropdowns and the checkbox
 * drive everything: changing any of them rebinds the grid, and the grid's NeedDataSource handler
 * calls PopulateDataGrid, which reads them and adds computed columns to the employee table. The
 * credit button does not recompute anything. It reads the figures back from the rendered cells of
 * the selected rows, so it posts whatever the last bind showed.
 */
using System;
using System.Web.UI;
using System.Collections.Generic;
using System.Linq;
using Telerik.Web.UI;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using ralroNor.Data_Access_Layler;
using ralroNor;

public partial class EmployeeAnnualLeaveAccrual : System.Web.UI.Page
{
    /// <summary>
    /// Fills the dropdowns only on the first request, so the user's selections survive postbacks.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadLeaveType();
            CommonFunction.LoadYear(ref drp_Year);

            // Defaults to the previous year, e.g. 2024 when the current year is 2025.
            drp_Year.Text = (DateTime.Now.Year-1).ToString();
        }
    }
    private void LoadLeaveType()
    {
        ListManagement lm = new ListManagement();
        // Its selected value is later parsed with Convert.ToInt16, so the values loaded here are
        // used as numeric leave type ids.
        lm.GetItems_ComboBox("LeaveTypeWithRHAndCOFFWithName", drp_LeaveType, "", false, "", false, false);
    }
    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        // Headers are renamed on every bind, after the data source is set.
        SetCustomText();

    }
    private void SetCustomText()
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn column in Grid_Employee.Columns)
        {
            // Replace swaps substrings, so any header that contains these phrases is rewritten,
            // not only an exact match.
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
        DataGridManagement dgm = new DataGridManagement();
        string pagesize = "0";
        LeaveTypeManagement oLeaveTypeManagement = new LeaveTypeManagement();
        var LeaveType = oLeaveTypeManagement.GetLeaveTypeDetails(Convert.ToInt16(drp_LeaveType.SelectedValue));
        string LeaveTypeId = drp_LeaveType.SelectedValue.ToString();

        string Year = drp_Year.Text;

        // ToYear is the year after the selected one (2024 gives 2025). It ends the financial-year
        // window and names the year that receives the carry-forward.
        int year = Convert.ToInt16(Year) + 1;
        string ToYear = year.ToString();
        string FromYear = drp_Year.Text;
        string searchlist = "";
        // The filter keeps employees who are Working, active, and have a balance row for this
        // leave type and year that is not flagged as carried forward. A male or female leave type
        // also restricts by gender, compared here without regard to case.
        if (LeaveType.Gender.ToLower().Equals("male"))
        {
            searchlist = "EmployeeId in(Select EmployeeId from EmployeesLeavesBalance where LeaveTypeId=" + drp_LeaveType.SelectedValue + " and LeaveYear=" + drp_Year.Text + " and (IsLeaveCarryForwarded=0 or IsLeaveCarryForwarded is null)) and Gender='Male' and Status='Working' and Employees.RecordStatus=1";
        }

        else if (LeaveType.Gender.ToLower().Equals("female"))
        {
            searchlist = "EmployeeId in(Select EmployeeId from EmployeesLeavesBalance where LeaveTypeId=" + drp_LeaveType.SelectedValue + " and LeaveYear=" + drp_Year.Text + " and (IsLeaveCarryForwarded=0 or IsLeaveCarryForwarded is null)) and Gender='Female' and Status='Working' and Employees.RecordStatus=1";
        }
        else
        {
            searchlist = "EmployeeId in(Select EmployeeId from EmployeesLeavesBalance where LeaveTypeId=" + drp_LeaveType.SelectedValue + " and LeaveYear=" + drp_Year.Text + " and (IsLeaveCarryForwarded=0 or IsLeaveCarryForwarded is null)) and Status='Working' and Employees.RecordStatus=1";

        }
        DataTable dsEmp = dgm.getDataGridRecordsWithMaxRecords("Employee", searchlist, Convert.ToInt16(pagesize), "", "");

        // These computed columns stay at zero for employees skipped by the gender or joining-date
        // checks below, because the zero locals are still written back.
        dsEmp.Columns.Add("TotalCredited", typeof(System.Double));
        dsEmp.Columns.Add("TotalTaken", typeof(System.Double));
        dsEmp.Columns.Add("RemainingBalance", typeof(System.Double));
        dsEmp.Columns.Add("CarryForward", typeof(System.Double));
        dsEmp.Columns.Add("LeaveLapse", typeof(System.Double));
        dsEmp.Columns.Add("SelectedYearRemainingBalance", typeof(System.Double));
        dsEmp.Columns.Add("OpeningBalance", typeof(System.Double));
        SettingsManagement sManagement = new SettingsManagement();
        // The attendance year start decides the mode. A January start means calendar years, and
        // any other month means a financial year beginning on that month and day.
        string stAttendanceStartYear = sManagement.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn");
        DateTime attendanceStartDate = Convert.ToDateTime(stAttendanceStartYear);

        EmployeeLeaveEntryManagement oEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();

        // Category allotments are loaded once and then filtered in memory for each employee,
        // rather than queried inside the loop.
        DataTable LeaveAllotmentByCategory = dgm.getDataGridRecordsWithMaxRecords("LeaveAllotmentByCategory", "", 0, "", "");


        foreach (DataRow drEmp in dsEmp.Rows)
        {
            int CarryForwardLimit = 0;
            int LeaveQuotaYearly = 0;
            CarryForwardLimit = LeaveType.CarryForwardLimit;
            EmployeeManagement Employeemanagement = new EmployeeManagement();
            string empid = drEmp["EmployeeId"].ToString();
            string categoryid = drEmp["CategoryId"].ToString();
            // A category row overrides the leave type's carry-forward limit, e.g. with a type
            // limit of 10 and a row with CarryForwardLimit 5 and YearlyLimit 12, the limit is 5.
            // If that row's YearlyLimit is 0 or null, the limit reverts to 10. A null
            // CarryForwardLimit with a nonzero YearlyLimit gives 0.
            DataRow dr = LeaveAllotmentByCategory.Select("CategoryId=" + categoryid + " and LeaveTypeId=" + drp_LeaveType.SelectedValue.ToString()).FirstOrDefault();
            if (dr != null)
            {
                CarryForwardLimit = dr["CarryForwardLimit"] != DBNull.Value ? Convert.ToInt16(dr["CarryForwardLimit"]) : 0;
                LeaveQuotaYearly = dr["YearlyLimit"] != DBNull.Value ? Convert.ToInt16(dr["YearlyLimit"]) : 0;
                if (LeaveQuotaYearly == 0)
                {
                    CarryForwardLimit = LeaveType.CarryForwardLimit;
                }
            }
            string EmployeeCode = drEmp["EmployeeCode"].ToString();
            ralroNor.ClassObj.Employee emp = Employeemanagement.GetEmployeeDetails(Convert.ToInt32(drEmp["EmployeeId"]));
            bool genderCheck = false;
            double totalCredited = 0;
            double totalENcashed = 0;
            double totalTaken = 0;
            double carryForwarded = 0;
            double remainingBalance = 0;
            double LeaveLapsed = 0;
            double selectedYearRemainingBalance = 0;
            // This is a case-sensitive match against the employee's own record. "All" lets every
            // employee through, and a failed match leaves every figure at zero.
            if (LeaveType.Gender.Equals("All") || LeaveType.Gender.Equals(emp.Gender))
            {
                genderCheck = true;
            }
            if (genderCheck)
            {
                double remainingleaves = 0;
                totalCredited = 0;
                totalTaken = 0;
                totalENcashed = 0;
                carryForwarded = 0;
                remainingBalance = 0;
                LeaveLapsed = 0;
                selectedYearRemainingBalance = 0;
                // Employees who joined after 31 December of the selected year are skipped, even in
                // financial-year mode.
                if (Convert.ToDateTime(emp.DOJ) <= Convert.ToDateTime(FromYear + "-12-31"))
                {
                    double AdjustedLeaveEntryCount = 0;
                    // Leave taken is counted over the calendar year or the financial year,
                    // matching the mode.
                    if (attendanceStartDate.Month == 1)
                    {
                        AdjustedLeaveEntryCount = oEmployeeLeaveEntryManagement.GetEmployeeLeaveEntryCountByYear(empid, LeaveTypeId, FromYear);
                    }
                    else
                    {
                        AdjustedLeaveEntryCount = oEmployeeLeaveEntryManagement.GetEmployeeLeaveEntryCountByFinancialYear(empid, LeaveTypeId, FromYear);
                    }
                    double enCashedLeaveBalance = 0;
                    if (attendanceStartDate.Month == 1)
                    {
                        enCashedLeaveBalance = oEmployeeLeaveEntryManagement.GetEmployeeYearlyCredited(empid, LeaveTypeId, FromYear + "-01-01 00:00:00", FromYear + "-12-31 23:59:59");
                    }
                    else
                    {
                        // Builds the financial-year window from the start month-day through the
                        // day before it in the next year, e.g. an April 1 start with 2024 gives
                        // 2024-04-01 00:00:00 to 2025-03-31 23:59:59.
                        enCashedLeaveBalance = oEmployeeLeaveEntryManagement.GetEmployeeYearlyCredited(empid, LeaveTypeId, FromYear + "-" + attendanceStartDate.ToString("MM-dd") + " 00:00:00", ToYear + "-" + attendanceStartDate.AddDays(-1).ToString("MM-dd") + " 23:59:59");
                    }

                    // Example: 20 credited and 8 taken leave 12 unused. A limit of 10 gives a
                    // lapse of 2 and a carry-forward of 10. Unused leave is clamped at 0 before
                    // the lapse is taken, so the lapse is never negative.
                    remainingleaves = enCashedLeaveBalance - AdjustedLeaveEntryCount;
                    if (remainingleaves < 0)
                    {
                        remainingleaves = 0;
                    }
                    LeaveLapsed = remainingleaves - CarryForwardLimit;
                    if (LeaveLapsed < 0)
                    {
                        LeaveLapsed = 0;
                    }
                    totalCredited = enCashedLeaveBalance;
                    totalTaken = AdjustedLeaveEntryCount;
                    selectedYearRemainingBalance = remainingleaves;
                    // The stored balance for the selected year. In financial-year mode the next
                    // year's stored balance is added, and an empty result counts as 0.
                    remainingBalance = oEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeIdEmployeeId(empid.ToString(), LeaveTypeId, drp_Year.Text);
                    if (attendanceStartDate.Month != 1)
                    {
                        var NextYearRemainingBalance = oEmployeeLeaveEntryManagement.getemployeeLeaveBalanceByLeaveTypeId(EmployeeCode, LeaveTypeId, (Convert.ToInt16(drp_Year.Text) + 1).ToString());
                        double NextYearLeave = NextYearRemainingBalance == "" ? 0 : Convert.ToDouble(NextYearRemainingBalance);
                        remainingBalance += NextYearLeave;
                    }
                    carryForwarded = remainingleaves > CarryForwardLimit ? CarryForwardLimit : remainingleaves;
                    // The opening balance for next year is the stored balance minus the unused
                    // leave plus the carry-forward. A stored 12 with 12 unused and 10 carried
                    // gives 10, while a stored 15 gives 13.
                    totalENcashed = remainingBalance - remainingleaves + carryForwarded;

                    // With the checkbox ticked, the opening balance is capped at the carry-forward
                    // limit, so 13 becomes 10 with a limit of 10.
                    if (chk_CheckForthisYear.Checked)
                    {
                        if (totalENcashed > CarryForwardLimit)
                        {
                            totalENcashed = CarryForwardLimit;
                        }
                    }

                    if (carryForwarded < 0)
                    {
                        carryForwarded = 0;
                    }
                    // A stored balance below the unused leave could make the opening balance
                    // negative, so it is clamped to 0.
                    if (totalENcashed < 0)
                    {
                        totalENcashed = 0;
                    }

                }
            }
            drEmp["TotalCredited"] = totalCredited;
            drEmp["TotalTaken"] = totalTaken;
            drEmp["CarryForward"] = carryForwarded;
            drEmp["SelectedYearRemainingBalance"] = selectedYearRemainingBalance;
            drEmp["RemainingBalance"] = remainingBalance;
            drEmp["LeaveLapse"] = LeaveLapsed;
            drEmp["OpeningBalance"] = totalENcashed;

        }
        // Only the data source is assigned here. The grid binds it itself, since this runs from
        // NeedDataSource.
        Grid_Employee.DataSource = dsEmp;
    }
    protected void drp_LeaveType_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        // Rebind fires NeedDataSource again, so every figure is recomputed for the new selection.
        Grid_Employee.Rebind();
    }

    protected void drp_Year_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        Grid_Employee.Rebind();
    }
    protected void btn_CreditEmployeeLeaveEntry_OnClick(object sender, EventArgs e)
    {

        List<string> employeeids = new List<string>();
        EmployeeLeaveEntryManagement oEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
        SettingsManagement sManagement = new SettingsManagement();
        string stAttendanceStartYear = sManagement.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn");
        DateTime attendanceStartDate = Convert.ToDateTime(stAttendanceStartYear);

        string fromYear = drp_Year.Text;
        // fromYear and toYear hold the same selected year, and nextYear is one more.
        string toYear = drp_Year.Text;
        string nextYear = (Convert.ToInt16(toYear) + 1).ToString();


        foreach (GridDataItem item in Grid_Employee.SelectedItems)
        {
            string empid = item["EmployeeId"].Text;
            string LeaveTypeId = drp_LeaveType.SelectedValue.ToString();
            string employeecode = item["EmployeeCode"].Text;
            string totalCredited = item["TotalCredited"].Text;
            string totalTaken = item["TotalTaken"].Text;
            double carryforward = Convert.ToDouble(item["CarryForward"].Text);
            double leavelapse = Convert.ToDouble(item["LeaveLapse"].Text);
            double remainingBalance = Convert.ToDouble(item["RemainingBalance"].Text);

            double selectedYearRemainingBalance = Convert.ToDouble(item["SelectedYearRemainingBalance"].Text);
            double EmployeeCarryForwardAndEncasedLeave = Convert.ToDouble(item["OpeningBalance"].Text);
            employeeids.Add(empid.ToString());
            // Deducts the lapsed amount for the selected year, passing the credited total through
            // as the text shown in the grid.
            oEmployeeLeaveEntryManagement.DeductEmployeeLeaveBalance(employeecode, LeaveTypeId, totalCredited, leavelapse, fromYear);
            // In financial-year mode, the selected year's balance is zeroed first, and the
            // carry-forward is then dated at next year's start, e.g. "2025-04-01" for an April
            // start and year 2024, with the flag true. In calendar mode it is dated 1 January with
            // the flag false.
            if (attendanceStartDate.Month != 1)
            {
                oEmployeeLeaveEntryManagement.ZeroEmployeeLeaveBalance(empid.ToString(), LeaveTypeId, fromYear);
                oEmployeeLeaveEntryManagement.CarryForwardEmployeeLeaveBalance(employeecode, LeaveTypeId, EmployeeCarryForwardAndEncasedLeave, nextYear, nextYear + "-" + attendanceStartDate.ToString("MM-dd"), true);
            }
            else
            {

                oEmployeeLeaveEntryManagement.CarryForwardEmployeeLeaveBalance(employeecode, LeaveTypeId, EmployeeCarryForwardAndEncasedLeave, nextYear, nextYear + "-01-01", false);
            }

        }
        // Checked after the loop. With nothing selected the loop makes no calls, so only this
        // message appears.
        if (employeeids.Count == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }
        // Rebinding recomputes the grid from the data as it stands after the updates above.
        Grid_Employee.Rebind();
        MessageBox("Employee Leave Carry Forwarded successfully.", "Success");
    }

    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            // Replaces the pager's size list with four fixed sizes.
            var PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int itemsCount = (e.Item as GridPagerItem).Paging.DataSourceCount;
            Dictionary<string, string> ItemsPerPage = new Dictionary<string, string>()
            {
                    { "10", "10" },
                    { "50" , "50" },
                    { "100" , "100" },
                    { "500" , "500" }
            };
            PageSizeCombo.Items.Clear();
            foreach (var item in ItemsPerPage)
            {
                RadComboBoxItem comboItem = new RadComboBoxItem()
                {
                    Text = item.Key,
                    Value = item.Value
                };
                // Each item carries the client id of its owning table view as an attribute.
                comboItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(comboItem);
            }
            // The grid's current page size must be one of the four values above for this lookup to
            // find an item to select.
            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    #region MessageBox
    /// <summary>
    /// The default icon is Failure. In both the dialog title and the message, "Employee" is
    /// replaced with the configured custom text.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        // Any message containing "Success" is shown with the success image, whatever icon was
        // passed.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            string strwindowname = "Employee Leave Carry Forward".Replace("Employee", EmployeeCustomText);
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), new System.Nullable<int>(400), new System.Nullable<int>(40), strwindowname, "");

        }
        else
        {
            string strwindowname = "Employee Leave Carry Forward".Replace("Employee", EmployeeCustomText);
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText),  new System.Nullable<int>(400), new System.Nullable<int>(40), strwindowname, "", "Images//success.png");
        }
    }
    #endregion

    /// <summary>
    /// Toggling the opening-balance cap rebinds the grid, so the OpeningBalance column is
    /// recomputed with or without the cap.
    /// </summary>
    protected void chk_CheckForthisYear_CheckedChanged(object sender, EventArgs e)
    {
        Grid_Employee.Rebind();
    }
}
