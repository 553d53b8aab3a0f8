/*
 * Shows a month grid with one row per filtered employee and one shift code per day, and lets the
 * user assign a shift to selected day cells. On the first request Page_Load fills the month, year,
 * shift, company and department lists. The Go button rebinds the grid, and NeedDataSource calls
 * PopulateDataGrid. PopulateDataGrid gets ids from GetEmployeeIds, loads four tables and fills
 * each day by precedence: employee shift, then shift rotation, then department shift, then "NS".
 * It writes "day-weekday" headers whose leading number Save and the context menu parse back, and
 * ItemDataBound colours weekend cells.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using ralroNor.Data_Access_Layler;
using System.Web.UI.WebControls;
using ralroNor;
using ralroNor.ClassObj;
using Telerik.Web.UI;
using System.Drawing;
using System.ComponentModel;
public class EmployeeShiftRegister : System.Web.UI.Page
{
    protected RadCodeBlock RadCodeBlock1;
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected DropDownList drp_Month;
    protected DropDownList drp_Year;
    protected Label lbl_EmployeeCode;
    protected TextBox txt_EmployeeCode;
    protected Label lbl_EmployeeName;
    protected TextBox txt_EmployeeName;
    protected Label lbl_Company;
    protected DropDownList drp_Company;
    protected Label lbl_Department;
    protected DropDownList drp_Department;
    protected RadButton btn_Go;
    protected RadGrid Grid_EmployeeShiftRegister;
    protected RadContextMenu RadContextMenu_AttendanceOverride;
    protected DropDownList drp_Shift;
    protected RadButton btn_Save;
    protected UpdatePanel UpdatePanel2;
    protected RadWindow EditShifeDetailsDialog;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    /// <summary>
    /// Per-request flag set by Grid_EmployeeShiftRegister_OnItemCommand; while true,
    /// PopulateDataGrid binds every employee instead of only the current page.
    /// </summary>
    private bool IsExporting;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists are filled only on the first request. The defaults "MM" and "yyyy" (for example
        // "03" and "2024") match only if the loaded items use two-digit month and four-digit year
        // values.
        if (!IsPostBack)
        {
            CommonFunction.LoadMonth(ref drp_Month);
            CommonFunction.LoadYear(ref drp_Year);
            LoadShift();
            LoadCompany();
            LoadDepartment();
            drp_Month.SelectedValue = DateTime.Now.ToString("MM");
            drp_Year.SelectedValue = DateTime.Now.ToString("yyyy");
        }
    }
    protected void Grid_EmployeeShiftRegister_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // PopulateDataGrid sets the data source and the day headers first, so SetCustomText then
        // rewrites the remaining fixed labels.
        PopulateDataGrid();
        SetCustomText();
    }
    public bool ShouldApplysortFilterorGroup()
    {
        // True when the master table has a non-empty filter expression, at least one group-by
        // expression or at least one sort expression.
        return (Grid_EmployeeShiftRegister.MasterTableView.FilterExpression != "" || Grid_EmployeeShiftRegister.MasterTableView.GroupByExpressions.Count > 0 || Grid_EmployeeShiftRegister.MasterTableView.SortExpressions.Count > 0);
    }
    private void SetCustomText()
    {
        string Value = ConfigurationManager.AppSettings["EmployeeCustomText"];
        // Each header has fixed words swapped for labels from appSettings, for example "Employee
        // Code" becomes the EmployeeCodeCustomText value. A missing key gives null, which
        // String.Replace treats as empty, so the word is removed.
        foreach (GridColumn col in Grid_EmployeeShiftRegister.Columns)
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
    protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
    {
        // Builds the "yyyy-MM-" prefix, for example "2024-03-". The day is appended without
        // padding, as in "2024-03-7", and that still parses as a date.
        string StartDate = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-";

        if (e.Item is GridDataItem)
        {
            GridDataItem item = e.Item as GridDataItem;

            int days = 0;
            // For example, February 2024 gives 29, so only cells Day1Status to Day29Status are
            // checked.
            days = DateTime.DaysInMonth(System.Convert.ToInt16(drp_Year.Text), System.Convert.ToInt16(drp_Month.SelectedValue));
            for (int i = 1; i <= days; i++)
            {
                AttendanceLogManagement objAttendanceLog = new AttendanceLogManagement();
                string StartDateDay = StartDate + i.ToString();
                // "ddd" gives the abbreviated day name in the current culture, so the "sun"/"sat"
                // checks match only where those names are English.
                string Day = System.Convert.ToDateTime(StartDateDay).ToString("ddd");

                // Sunday cells turn red and Saturday cells yellow; weekday cells keep their
                // default colour.
                if (Day.ToLower().Equals("sun"))
                {
                    ((GridEditableItem)item)["Day" + i.ToString() + "Status"].BackColor = Color.Red;
                    continue;
                }
                if (Day.ToLower().Equals("sat"))
                {
                    ((GridEditableItem)item)["Day" + i.ToString() + "Status"].BackColor = Color.Yellow;
                    continue;
                }
            }
        }




    }



    protected void Grid_EmployeeShiftRegister_PageIndexChanged(object source, Telerik.Web.UI.GridPageChangedEventArgs e)
    {
    }

    /// <summary>
    /// Builds one WorkDuration row per employee on the current grid page, with a shift code in each
    /// DayNStatus column, and renames the day column headers.
    /// </summary>
    private void PopulateDataGrid()
    {

        DataGridManagement objEmployeeGrid = new DataGridManagement();

        Attendance.WorkDurationDataTable temp = new Attendance.WorkDurationDataTable();
        string strDate = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-01";
        // For year 2024 and month "02", strDate is "2024-02-01" and EndDate is "2024-02-29".
        string EndDate = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-" + DateTime.DaysInMonth(System.Convert.ToInt32(drp_Year.Text), System.Convert.ToInt32(drp_Month.SelectedValue.ToString())).ToString();

        string DateRangeFilter = "";
        DateRangeFilter = "  ShiftDate between #" + strDate + "# and #" + EndDate + "# ";
        DataTable dtemployeeshift = new DataTable();
        DataTable dtDepartmentShift = new DataTable();
        DataTable dtShiftRotationMasterShiftDetails = new DataTable();
        DataTable dtEmployee = new DataTable();
        string EmployeeIds = GetEmployeeIds();
        // GetEmployeeIds can return a trailing comma, so "5,8," becomes "5,8" before it goes into
        // the IN list.
        if (EmployeeIds.EndsWith(","))
        {
            EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
        }

        // An empty id list becomes "in (0)", which keeps the filter well formed.
        string RecordEmployeeFilter = "EmployeeId in (" + (EmployeeIds == "" ? "0" : EmployeeIds) + ")";

        // Employee shifts are date ranges, so any range overlapping the month is loaded. For
        // example, a range from 20 January to 5 February is kept for February. Department and
        // rotation shifts are single dates inside the month.
        dtemployeeshift = objEmployeeGrid.getDataGridRecords("EmployeeShift", "  ShiftDate <= #" + EndDate + "# and ToDate >= #" + strDate + "# ", "", "");
        dtDepartmentShift = objEmployeeGrid.getDataGridRecords("DepartmentShift", DateRangeFilter, "", "");
        dtShiftRotationMasterShiftDetails = objEmployeeGrid.getDataGridRecords("AttCalculation_ShiftRotationMasterShiftDetails", DateRangeFilter, "", "");
        dtEmployee = objEmployeeGrid.getDataGridRecords("Employee", RecordEmployeeFilter, "", "");

      
     
        // The pager counts every matching employee, while only one page of rows is built below.
        Grid_EmployeeShiftRegister.VirtualItemCount = dtEmployee.Rows.Count;
        int startIndex = Grid_EmployeeShiftRegister.CurrentPageIndex * Grid_EmployeeShiftRegister.PageSize;
        int maximumRows = Grid_EmployeeShiftRegister.PageSize;
        // For page index 2 and page size 10, rows 20 to 29 are kept. The count checks make sure
        // the slice is never empty before CopyToDataTable. When startIndex is past the end, the
        // full table stays.
        if (!IsExporting && dtEmployee.Rows.Count>0 && dtEmployee.Rows.Count>startIndex)
            dtEmployee = dtEmployee.AsEnumerable().Skip(startIndex).Take(maximumRows).CopyToDataTable();
        

        // Distinct ids give one grid row per employee even if the employee table repeats an id.
        // The lookup below then uses the first matching record.
        DataTable dtEmpId = dtEmployee.DefaultView.ToTable(true, new[] { "EmployeeId" });

        foreach (DataRow dtRow in dtEmpId.Rows)
        {
            Attendance.WorkDurationRow WorkDuration = temp.NewWorkDurationRow();

            string Id = dtRow["EmployeeId"].ToString();
            DataRow EmployeeRecord = dtEmployee.Select("EmployeeId=" + Id)[0];
            string DeptId = EmployeeRecord["DepartmentId"].ToString();
            DateTime TempFromDate = Convert.ToDateTime(strDate), TempToDate = Convert.ToDateTime(EndDate);

            object ShiftRotationMasterId = EmployeeRecord["ShiftRotationMasterId"];
            string ShiftRotationMasterIdvalue = "";
            // A null or DBNull rotation id becomes "0", so the rotation lookup filter stays valid
            // as "ShiftRotationMasterId=0".
            if (ShiftRotationMasterId == null) { ShiftRotationMasterIdvalue = "0"; }
            else
            {
                ShiftRotationMasterIdvalue = ShiftRotationMasterId.ToString();
                if (ShiftRotationMasterId == DBNull.Value) ShiftRotationMasterIdvalue = "0";
            }

            // Visits each day of the month, one day at a time, and fills that day's column on the
            // same WorkDuration row.
            while (TempFromDate <= TempToDate)
            {

                if (Id != "")
                {
                    // The department and rotation lookups compare ShiftDate with a "yyyy-MM-dd"
                    // string for the day being filled.
                    DataRow drDepartment = dtDepartmentShift.Select("DepartmentId=" + DeptId + " and ShiftDate='" + TempFromDate.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                    DataRow drShiftRotationShift = dtShiftRotationMasterShiftDetails.Select("ShiftRotationMasterId=" + ShiftRotationMasterIdvalue + " and ShiftDate='" + TempFromDate.ToString("yyyy-MM-dd") + "'").FirstOrDefault();
                    DataRow dr = dtemployeeshift.Select("ShiftDate<='" + Convert.ToDateTime(TempFromDate).ToString("yyyy-MM-dd") + "' and ToDate>='" + Convert.ToDateTime(TempFromDate).ToString("yyyy-MM-dd") + "' and EmployeeId=" + Id).FirstOrDefault();

                    // An employee-specific range wins over a rotation shift, and a rotation shift
                    // wins over the department shift.
                    if (dr != null)
                    {
                        WorkDuration.EmployeeId = EmployeeRecord["EmployeeId"].ToString();
                        WorkDuration.EmployeeCode = EmployeeRecord["EmployeeCode"].ToString();
                        WorkDuration.EmployeeName = EmployeeRecord["EmployeeName"].ToString();
                        WorkDuration.CompanySName = EmployeeRecord["CompanySName"].ToString();
                        WorkDuration.DepartmentSName = EmployeeRecord["DepartmentSName"].ToString();
                        // The column name comes from the day number, so 7 February writes
                        // "Day7Status".
                        WorkDuration["Day" + Convert.ToDateTime(TempFromDate).Day + "Status"] = dr["ShiftCode"];
                    }
                    else if (drShiftRotationShift != null)
                    {
                        WorkDuration.EmployeeId = EmployeeRecord["EmployeeId"].ToString();
                        WorkDuration.EmployeeCode = EmployeeRecord["EmployeeCode"].ToString();
                        WorkDuration.EmployeeName = EmployeeRecord["EmployeeName"].ToString();
                        WorkDuration.CompanySName = EmployeeRecord["CompanySName"].ToString();
                        WorkDuration.DepartmentSName = EmployeeRecord["DepartmentSName"].ToString();
                        WorkDuration["Day" + Convert.ToDateTime(TempFromDate).Day + "Status"] = drShiftRotationShift["ShiftCode"];
                    }

                    else if (drDepartment != null)
                    {
                        WorkDuration.EmployeeId = EmployeeRecord["EmployeeId"].ToString();
                        WorkDuration.EmployeeCode = EmployeeRecord["EmployeeCode"].ToString();
                        WorkDuration.EmployeeName = EmployeeRecord["EmployeeName"].ToString();
                        WorkDuration.CompanySName = EmployeeRecord["CompanySName"].ToString();
                        WorkDuration.DepartmentSName = EmployeeRecord["DepartmentSName"].ToString();
                        WorkDuration["Day" + Convert.ToDateTime(TempFromDate).Day + "Status"] = drDepartment["ShiftCode"];

                    }
                    else
                    {
                        WorkDuration.EmployeeId = EmployeeRecord["EmployeeId"].ToString();
                        WorkDuration.EmployeeCode = EmployeeRecord["EmployeeCode"].ToString();
                        WorkDuration.EmployeeName = EmployeeRecord["EmployeeName"].ToString();
                        WorkDuration.CompanySName = EmployeeRecord["CompanySName"].ToString();
                        WorkDuration.DepartmentSName = EmployeeRecord["DepartmentSName"].ToString();
                        // "NS" is written when no source has a shift for that day.
                        WorkDuration["Day" + Convert.ToDateTime(TempFromDate).Day + "Status"] = "NS";
                    }
                }
                TempFromDate = TempFromDate.AddDays(1);

            }
            // The row is added only after every day of the month has been filled.
            temp.AddWorkDurationRow(WorkDuration);
        }

        Grid_EmployeeShiftRegister.DataSource = temp;

        // Counts every column that is not an identity column, in grid order, treating them as days
        // 1, 2, 3 and so on. Day 7 of March 2024 gets the header "7-Thu". For a day past the
        // month's end, such as 30 in February, the date conversion throws. The header is then left
        // unchanged and the counter stops advancing. Save and the context menu read the number
        // before '-'.
        int i = 1;
        foreach (GridColumn col in Grid_EmployeeShiftRegister.Columns)
        {
            if (col.UniqueName != "EmployeeId" && col.UniqueName != "EmployeeCode" && col.UniqueName != "" && col.UniqueName != "EmployeeName" && col.UniqueName != "CompanySName" && col.UniqueName != "DepartmentSName")
            {
                try
                {
                    string StartDate = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-" + (i).ToString();
                    string Day = System.Convert.ToDateTime(StartDate).ToString("ddd");
                    col.HeaderText = i.ToString() + "-" + Day;
                    i = i + 1;
                }
                catch (Exception ex)
                {

                }
            }

        }


    }

    protected void Grid_EmployeeShiftRegister_OnItemCommand(object sender, GridCommandEventArgs e)
    {
        // Any "ExportTo..." command sets the flag, so an export includes all employees rather than
        // only the visible page.
        IsExporting = e.CommandName.StartsWith("ExportTo");
        switch (e.CommandName)
        {
            case "ExportToExcel":

                // Only the Excel export opens in a new window and is limited to data only.
                Grid_EmployeeShiftRegister.ExportSettings.OpenInNewWindow = true;
                Grid_EmployeeShiftRegister.ExportSettings.ExportOnlyData = true;
                Grid_EmployeeShiftRegister.MasterTableView.ExportToExcel();
                break;
            case "ExportToWord":
                Grid_EmployeeShiftRegister.MasterTableView.ExportToWord();
                break;
            case "ExportToCsv":
                Grid_EmployeeShiftRegister.MasterTableView.ExportToCSV();
                break;
            case "ExportToPdf":
                Grid_EmployeeShiftRegister.MasterTableView.ExportToPdf();
                break;
        }
    }


    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        // Replaces the pager's page-size choices with 10, 50, 100 and 500. Each choice is tagged
        // with the table view's client id, and the grid's current page size is preselected.
        if (e.Item is GridPagerItem)
        {
            RadComboBox combo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int rowCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;

            Dictionary<String, String> data_source = new Dictionary<String, String>();
            data_source.Add("10", "10");
            data_source.Add("50", "50");
            data_source.Add("100", "100");
            data_source.Add("500", "500");

            combo.Items.Clear();
            foreach (KeyValuePair<String, String> ds in data_source)
            {
                RadComboBoxItem item = new RadComboBoxItem { Text = ds.Key, Value = ds.Value };
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                combo.Items.Add(item);
            }

            combo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    private void LoadCompany()
    {
        ListManagement mgtClass = new ListManagement();
        // Fills the company list from the "Company" source; SelectedValue "0" is treated by
        // GetEmployeeIds as no company filter.
        mgtClass.GetItems_ComboBox("Company", drp_Company, "", true, "", false, false);
    }

    private void LoadDepartment()
    {
        ListManagement mgtClass = new ListManagement();
        // Fills the department list the same way; "0" likewise means no department filter.
        mgtClass.GetItems_ComboBox("Department", drp_Department, "", true, "", false, false);
    }

    public string GetEmployeeIds()
    {
        // Joins the non-empty criteria with "and", always ending with " EmployeeId>0" so the
        // string never ends in "and". Code "A1" with company 3 gives "EmployeeCode like '%A1%' and
        // CompanyId=3 and  EmployeeId>0". Single quotes in the text boxes are doubled. The
        // department ids are filled by the call but not returned.
        string SearchFilterString = "";
        EmployeeManagement objclsEmployee = new EmployeeManagement();

        string EmployeeIds = "";
        string DepartmentIds = "";

        if (txt_EmployeeCode.Text != "")
        {
            SearchFilterString = SearchFilterString + "EmployeeCode like '%" + txt_EmployeeCode.Text.Replace("'", "''") + "%' and ";
        }
        if (txt_EmployeeName.Text != "")
        {
            SearchFilterString = SearchFilterString + "EmployeeName like '%" + txt_EmployeeName.Text.Replace("'", "''") + "%' and ";
        }
        if (drp_Company.SelectedValue != "0")
        {
            SearchFilterString = SearchFilterString + "CompanyId=" + drp_Company.SelectedValue.ToString() + " and ";
        }
        if (drp_Department.SelectedValue != "0")
        {
            SearchFilterString = SearchFilterString + "DepartmentId=" + drp_Department.SelectedValue.ToString() + " and ";
        }
        SearchFilterString = SearchFilterString + " EmployeeId>0";

        
        objclsEmployee.GetEmployeeIdsDepartmentIds(SearchFilterString, ref EmployeeIds, ref DepartmentIds);

        return EmployeeIds;
    }

    protected void btn_Go_OnClick(object sender, EventArgs e)
    {
        // Rebind makes the grid raise NeedDataSource again, so it is rebuilt with the current
        // month, year and filters.
        Grid_EmployeeShiftRegister.Rebind();
    }
    protected void RadContextMenu_EmployeeShiftDetails_OnItemClick(object sender, RadMenuEventArgs e)
    {
        string StartDate = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-";
        // Reads the first selected cell, so at least one cell must be selected when the menu item
        // is clicked.
        GridTableCell cell = Grid_EmployeeShiftRegister.SelectedCells[0];
        GridDataItem item = cell.Item as GridDataItem;
        string Day = cell.Column.HeaderText.Split('-')[0];
        string EmployeeId = ((GridEditableItem)item)["EmployeeId"].Text;
        string Filter = StartDate + Day;

        string sScript;

        // The client script waits for the page load, shows the edit dialog, then removes its own
        // load handler so the dialog opens only once.
        sScript = "function f(){$find(\"" + EditShifeDetailsDialog.ClientID + "\").show(); Sys.Application.remove_load(f);}";
        sScript += "Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "key", sScript, true);
    }
    private void LoadShift()
    {
        ListManagement mgtClass = new ListManagement();
        // Fills the shift list from the "ShiftWithWeeklyOff" source; its selected value is the
        // ShiftId used by Save.
        mgtClass.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Shift, "", false, "", false, false);
    }
    /// <summary>
    /// Writes a one-day assignment of the chosen shift for each selected cell. Shiftdate and ToDate
    /// are both set to the cell's date, for example "2024-03-7". The logged-in user must be in
    /// session, because their LoginName is recorded.
    /// </summary>
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        string StartDate = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-";
        SystemUser ObjSysUser;
        ObjSysUser = Session["objSystemUser"] as SystemUser;
        EmployeeShiftManagement objEmployeeShift = new EmployeeShiftManagement();


        foreach (GridTableCell cell in Grid_EmployeeShiftRegister.SelectedCells)
        {
            GridDataItem item = cell.Item as GridDataItem;
            // Takes the day number from the "day-weekday" header set by PopulateDataGrid, so
            // "7-Thu" gives "7".
            string Day = cell.Column.HeaderText.Split('-')[0];
            string EmployeeId = ((GridEditableItem)item)["EmployeeId"].Text;
            string Filter = StartDate + Day;
            EmployeeShift ObjShift = new EmployeeShift();
            System.Collections.ArrayList EmployeeIds = new System.Collections.ArrayList();
            EmployeeIds.Add(EmployeeId);
            ObjShift.EmployeeIds = EmployeeIds;
            ObjShift.EmployeeShiftId = 0;
            ObjShift.LastModifiedBy = ObjSysUser.LoginName;
            ObjShift.Shiftdate = Filter;
            ObjShift.ToDate = Filter;
            ObjShift.ShiftId = Convert.ToInt16(drp_Shift.SelectedValue);
            ObjShift.ShiftType = "Shift";
            objEmployeeShift.AssignEmployeeShift(ObjShift, "");

        }
        // The confirmation is shown once, after the loop over all selected cells.
        MessageBox("Employee Shift Details Updated Successfully.", "Success");
    }
    /// <summary>
    /// Shows an alert with a fixed title. Any text containing "Success" gets the success icon
    /// whatever value is passed; "Failure" gets the plain alert.
    /// </summary>
    void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
            InformationIcon = "Success";
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Employee Leave Summary", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Employee Leave Summary", "", "Images//success.png");
    }
}
