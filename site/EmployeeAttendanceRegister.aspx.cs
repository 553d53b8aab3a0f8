/*
 * Shows a month-by-day attendance register for employees in a Telerik RadGrid, with the month and
 * year chosen in two dropdowns. When the grid asks for data, LoadWorkDurationDataTable joins the
 * month's attendance log table to the filtered Employee table, pages the distinct employees and
 * turns each employee's log rows into one WorkDuration row with DayNStatus columns.
 * PopulateDataGrid then relabels the day columns as "day-weekday", and RadGrid1_ItemDataBound
 * colours the cells by status code. A context-menu click on one selected cell loads that day's log
 * into an edit dialog, and Save writes the dialog values back for every selected cell, taking the
 * day number from the column header. ExportAttendanceRegister builds an unpaged CSV from the same
 * table and streams it as a download.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Drawing;
using System.Collections.Generic;
using System.Text;

using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;

using MoreLinq;

using Telerik.Web.UI;


/// <summary>
/// Implements IRequiresSessionState so that ASP.NET makes session state available to this page.
/// </summary>
public class EmployeeAttendanceRegister : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected new Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    protected new Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected new Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected new Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected new Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;


    /// <summary>
    /// The month and year selectors are concatenated into "yyyy-M-d" style date strings throughout
    /// the page, so their values must parse as a year and a month number.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drp_Month;
    protected global::System.Web.UI.WebControls.DropDownList drp_Year;
    protected global::Telerik.Web.UI.RadButton btn_Go;
    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeAttendanceRegister;
    protected global::Telerik.Web.UI.RadContextMenu RadContextMenu_AttendanceOverride;

    /// <summary>
    /// Edit-dialog controls: the context-menu handler fills them from one day's log, and
    /// btn_Save_OnClick reads them back for every selected cell.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label lbl_EmployeCode;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeName;
    protected global::Telerik.Web.UI.RadNumericTextBox txt_LateBy;
    protected global::Telerik.Web.UI.RadNumericTextBox txt_EarlyBy;
    protected global::Telerik.Web.UI.RadNumericTextBox txt_WorkDuration;
    protected global::Telerik.Web.UI.RadNumericTextBox txt_OverTime;
    protected global::Telerik.Web.UI.RadTimePicker dtp_InTime;
    protected global::Telerik.Web.UI.RadTimePicker dtp_OutTime;
    protected global::System.Web.UI.WebControls.DropDownList drp_AttStatus;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsPreserveAttendance;
    protected global::System.Web.UI.WebControls.TextBox txt_Remarks;
    protected global::Telerik.Web.UI.RadButton btn_Save;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected new global::Telerik.Web.UI.RadWindow EditAttendanceOverrideDialog;


    protected new System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Typed access to the request's profile object through a cast of Context.Profile.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    /// <summary>
    /// The dropdowns are filled and preset only on the first request. On postback the user's
    /// choice, restored from view state, is kept.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            CommonFunction.LoadMonth(ref drp_Month);
            CommonFunction.LoadYear(ref drp_Year);
            // Selects the current month by its two-digit value (for example "03" for March), so
            // this works only if LoadMonth adds values in that form.
            drp_Month.SelectedValue = DateTime.Now.ToString("MM");
            drp_Year.SelectedValue = DateTime.Now.ToString("yyyy");
        }
    }


    /// <summary>
    /// RadGrid raises this event whenever it needs data, including after btn_Go calls Rebind. The
    /// day headers are set first, and then the fixed labels are customised.
    /// </summary>
    protected void Grid_EmployeeAttendanceRegister_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        SetCustomText();

    }

    /// <summary>
    /// Replaces fixed words in each column header with texts from appSettings. String.Replace
    /// removes the word outright when a key is missing and the setting is null. Matching is by
    /// substring, so any header that contains "Team" or "Grade" is changed too.
    /// </summary>
    private void SetCustomText()
    {
        string str = ConfigurationManager.AppSettings["EmployeeCustomText"];


        foreach (GridColumn col in Grid_EmployeeAttendanceRegister.Columns)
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

    /// <summary>
    /// Colours each day's status cell of a data row. Only days that exist in the selected month are
    /// visited: for February 2024 DaysInMonth gives 29, so the Day30Status and Day31Status cells
    /// are never touched.
    /// </summary>
    protected void RadGrid1_ItemDataBound(object sender, GridItemEventArgs e)
    {
        string StrYearMonth = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-";
        if (e.Item is GridDataItem)
        {
            GridDataItem dataItem = e.Item as GridDataItem;
            Int32 _DayOfMonth = 0;

            _DayOfMonth = DateTime.DaysInMonth(Convert.ToInt16(drp_Year.Text), Convert.ToInt16(drp_Month.SelectedValue));
            for (int dayCount = 1; dayCount <= _DayOfMonth; dayCount++)
            {

                AttendanceLogManagement _EmployeeLogsInstance = new AttendanceLogManagement();
                string _StrCurrentDate = StrYearMonth + dayCount.ToString();

                string EmployeeId = dataItem["EmployeeId"].Text.Trim();
                // Blank rows, and rows whose EmployeeId cell shows the "&nbsp;" placeholder that
                // the grid renders for empty values, get no colouring.
                if (!String.IsNullOrWhiteSpace(EmployeeId) && !EmployeeId.Equals("&nbsp;"))
                {
                    bool _IsonLeave = false;
                    string _DayStatusCode = dataItem["Day" + dayCount.ToString() + "Status"].Text.Trim();
                    if (_IsonLeave)
                    {
                        dataItem["Day" + dayCount.ToString() + "Status"].BackColor = Color.Red;
                    }
                    else if (_DayStatusCode.Contains("WO"))
                    {
                        dataItem["Day" + dayCount.ToString() + "Status"].BackColor = Color.Yellow;
                    }
                    else if (_DayStatusCode.Contains("HO"))
                    {
                        dataItem["Day" + dayCount.ToString() + "Status"].BackColor = Color.Purple;
                    }
                    else if (_DayStatusCode == "P")
                    {
                        dataItem["Day" + dayCount.ToString() + "Status"].BackColor = Color.Green;
                    }
                    else if (_DayStatusCode == "A")
                    {
                        dataItem["Day" + dayCount.ToString() + "Status"].BackColor = Color.Blue;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Binds the paged register and then numbers the day columns in column order. Every column not
    /// in the exclusion list is treated as a day column, so a new non-day column must be added to
    /// that list or it will take a day number.
    /// </summary>
    private void PopulateDataGrid()
    {
        Attendance.WorkDurationDataTable _ReportSource = new Attendance.WorkDurationDataTable();
        _ReportSource = LoadWorkDurationDataTable(false);
        Grid_EmployeeAttendanceRegister.DataSource = _ReportSource;
        Int32 DayCount = 1;
        foreach (GridColumn column in Grid_EmployeeAttendanceRegister.Columns)
        {
            if (column.UniqueName != "EmployeeId" && column.UniqueName != "EmployeeCode" &&
                column.UniqueName != "" && column.UniqueName != "EmployeeName" &&
                column.UniqueName != "Designation" && column.UniqueName != "EmployementType" &&
                column.UniqueName != "Location" && column.UniqueName != "Grade" && column.UniqueName != "Team" &&
                column.UniqueName != "CategorySName" &&
                column.UniqueName != "CompanyFName" && column.UniqueName != "CompanySName" &&
                column.UniqueName != "DepartmentSName"
                )
            {
                try
                {
                    // Builds a date such as "2024-3-1" and labels the column "1-Fri". The "day-"
                    // prefix is what the context menu and Save handlers split on to recover the
                    // day.
                    string strDate = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-" + DayCount.ToString();
                    string _StrDay = Convert.ToDateTime(strDate).ToString("ddd");
                    column.HeaderText = DayCount.ToString() + "-" + _StrDay;
                    DayCount++;
                }
                catch (Exception)
                {
                }
            }
        }

    }

    /// <summary>
    /// Builds one WorkDuration row per employee for the selected month. Passing IsExportToExcel
    /// true skips paging so the export gets every employee. The grid's VirtualItemCount is always
    /// set to the number of distinct employees that have logs.
    /// </summary>
    private Attendance.WorkDurationDataTable LoadWorkDurationDataTable(bool IsExportToExcel)
    {
        DataGridManagement _DataGridManagement = new DataGridManagement();
        Attendance.WorkDurationDataTable _WorkDuration = new Attendance.WorkDurationDataTable();

        // The month's first and last day, for example "2024-03-01" and "2024-03-31".
        string StrDate = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-" + "01";
        string EndDate = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-" + System.DateTime.DaysInMonth(Convert.ToInt32(drp_Year.Text), Convert.ToInt32(drp_Month.SelectedValue.ToString())).ToString();

        string strFilterExpression = Grid_EmployeeAttendanceRegister.MasterTableView.FilterExpression;
        if (strFilterExpression != null && strFilterExpression != "")
        {
            strFilterExpression += " and AttendanceDate between #" + StrDate + "# and #" + EndDate + "# order by AttendanceLogs.EmployeeId,AttendanceDate";
        }
        else
        {
            strFilterExpression += "  AttendanceDate between #" + StrDate + "# and #" + EndDate + "# order by AttendanceLogs.EmployeeId,AttendanceDate";
        }
        DataTable dtAttendanceLogData = new DataTable();
        DataTable _EmployeeTable = new DataTable();

        // Each month has its own log table. The month is not zero-padded, so March 2024 reads from
        // "AttendanceLogs_3_2024".
        string strTableName = "AttendanceLogs_" + Convert.ToDateTime(StrDate).Month + "_" + Convert.ToDateTime(StrDate).Year;
        try { _DataGridManagement.getDataGridRecordsWithSQL("select IsonSpecialOff,EmployeeId,AttendanceDate,StatusCode from " + strTableName, ref dtAttendanceLogData); }
        catch (Exception) { } // no attendance table for this month yet
        // Employee master rows are fetched with the grid's current filter expression, so grid
        // filters narrow the employees before the join.
        _DataGridManagement.getDataGridRecords("Employee", Grid_EmployeeAttendanceRegister.MasterTableView.FilterExpression, ref _EmployeeTable);

        DataTable _DatatableReport = new DataTable();
        // An inner join, so employees with no log rows in the month do not appear at all. The keys
        // are compared as boxed objects, so both tables must give EmployeeId the same CLR type to
        // match. When the log query failed, the log table has no rows and the result is empty.
        var EmployeeList = from table2 in _EmployeeTable.AsEnumerable()
                           join table1 in dtAttendanceLogData.AsEnumerable()
                           on table2["EmployeeId"] equals table1["EmployeeId"]
                           orderby Grid_EmployeeAttendanceRegister.MasterTableView.SortExpressions.GetSortString()
                           select new
                           {
                               EmployeeId = Convert.ToInt32(table2["EmployeeId"]),
                               EmployeeCode = Convert.ToString(table2["EmployeeCode"]),
                               EmployeeName = Convert.ToString(table2["EmployeeName"]),
                               Designation = table2["Designation"].ToString(),
                               EmployementType = table2["EmployementType"].ToString(),
                               Location = table2["Location"].ToString(),
                               Grade = table2["Grade"].ToString(),
                               Team = table2["Team"].ToString(),
                               CategorySName = table2["CategorySName"].ToString(),
                               CompanySName = table2["CompanySName"].ToString(),
                               DepartmentSName = table2["DepartmentSName"].ToString(),
                               IsonSpecialOff = Convert.ToInt16(table1["IsonSpecialOff"].ToString()),
                               StatusCode = table1["StatusCode"].ToString(),
                               AttendanceDate = Convert.ToDateTime(table1["AttendanceDate"].ToString()),
                           };
        if (EmployeeList != null)
        {
            _DatatableReport = EmployeeList.ToDataTable();
        }

        // Distinct employee ids, in the order they first appear in the join, which follows the
        // order of the Employee table.
        var distinctedRows = (from r in _DatatableReport.AsEnumerable() select new { EmployeeId = r["EmployeeId"] }).Distinct();
        DataTable tblDistinctRecord = distinctedRows.ToDataTable();

        // This is a row offset, not a page number. On page index 2 with a page size of 50, the
        // code skips 100 employees and takes 50.
        Int32 pageIndex = Grid_EmployeeAttendanceRegister.CurrentPageIndex * Grid_EmployeeAttendanceRegister.PageSize;
        Int32 pageSize = Grid_EmployeeAttendanceRegister.PageSize;
        Grid_EmployeeAttendanceRegister.VirtualItemCount = tblDistinctRecord.Rows.Count;
        if (!IsExportToExcel && _DatatableReport.Rows.Count > 0)
        {


            // The offset check guarantees that at least one row remains, which CopyToDataTable
            // needs. If the offset is past the end, the full list is kept.
            if (tblDistinctRecord.Rows.Count > pageIndex)
            {
                tblDistinctRecord = tblDistinctRecord.AsEnumerable().Skip(pageIndex).Take(pageSize).CopyToDataTable();
            }
        }

        Int32 _DayCount = 1;
        foreach (DataRow dr in tblDistinctRecord.Rows)
        {
            string _EmployeeId = dr["EmployeeId"].ToString();
            if (_EmployeeId != "")
            {
                _DayCount = 1;
                Attendance.WorkDurationRow _WorkDurationRow = _WorkDuration.NewWorkDurationRow();
                // Collects this employee's log rows by a numeric filter. The descriptive fields
                // are copied from the first of them.
                DataRow[] resultRow = _DatatableReport.Select("EmployeeId=" + _EmployeeId);
                if (resultRow.Length > 0)
                {
                    _WorkDurationRow.EmployeeId = resultRow[0]["EmployeeId"].ToString();
                    _WorkDurationRow.EmployeeCode = resultRow[0]["EmployeeCode"].ToString();
                    _WorkDurationRow.EmployeeName = resultRow[0]["EmployeeName"].ToString();
                    _WorkDurationRow.Designation = resultRow[0]["Designation"].ToString();
                    _WorkDurationRow.EmployementType = resultRow[0]["EmployementType"].ToString();
                    _WorkDurationRow.Location = resultRow[0]["Location"].ToString();
                    _WorkDurationRow.Grade = resultRow[0]["Grade"].ToString();
                    _WorkDurationRow.Team = resultRow[0]["Team"].ToString();
                    _WorkDurationRow.CategorySName = resultRow[0]["CategorySName"].ToString();
                    _WorkDurationRow.CompanySName = resultRow[0]["CompanySName"].ToString();
                    _WorkDurationRow.DepartmentSName = resultRow[0]["DepartmentSName"].ToString();


                    foreach (DataRow drEmployee in resultRow)
                    {
                        // Special-off days get "(OD)" appended before the code is customised. Each
                        // value goes into the column for the day of its date, so 2024-03-07 fills
                        // Day7Status. A later row for the same date overwrites an earlier one, and
                        // days without a log row keep the column's default.
                        string _CheckStatus = Convert.ToBoolean(drEmployee["IsonSpecialOff"]) ? drEmployee["StatusCode"].ToString() + "(OD)" : drEmployee["StatusCode"].ToString();
                        string _StatusCode = CommonFunction.GetCustomizeStatusCode(_CheckStatus);
                        _WorkDurationRow["Day" + (Convert.ToDateTime(drEmployee["AttendanceDate"])).Day.ToString() + "Status"] = _StatusCode;
                        _DayCount++;
                    }
                    _WorkDuration.AddWorkDurationRow(_WorkDurationRow);
                }
            }
        }
        return _WorkDuration;
    }
    /// <summary>
    /// Writes the register as CSV. The header lists every displayed grid column, each followed by a
    /// comma. A data row always starts with code and name, then Location, company and department
    /// only if those columns are displayed, then all 31 day statuses. The columns line up only when
    /// the displayed columns match that shape.
    /// </summary>
    public void ExportAttendanceRegister()
    {
        string _StrHeader = "";
        StringBuilder _StrbldrAttendanceRegister = new StringBuilder();

        bool _IsLocationExport = false;
        bool _IsCompanyExport = false;
        bool _IsDepartmentExport = false;


        foreach (GridColumn column in Grid_EmployeeAttendanceRegister.Columns)
        {
            if (column.Display)
            {
                if (column.UniqueName.Equals("Location"))
                {
                    _IsLocationExport = true;
                }
                else if (column.UniqueName.Equals("CompanySName"))
                {
                    _IsCompanyExport = true;
                }
                else if (column.UniqueName.Equals("DepartmentSName"))
                {
                    _IsDepartmentExport = true;
                }
                _StrHeader = _StrHeader + column.HeaderText + ",";
            }
        }
        _StrbldrAttendanceRegister.AppendLine(_StrHeader);


        Attendance.WorkDurationDataTable _WorkDurationDataTable = new Attendance.WorkDurationDataTable();
        _WorkDurationDataTable = LoadWorkDurationDataTable(true);

        string strFilterExpression = Grid_EmployeeAttendanceRegister.MasterTableView.FilterExpression;
        // Applies the grid's filter again, this time to the built table, so the filter may only
        // name WorkDuration columns. An empty filter selects every row.
        DataRow[] resultRow = _WorkDurationDataTable.Select(strFilterExpression);
        foreach (DataRow dr in resultRow)
        {
            string _StrData = "";
            _StrData = dr["EmployeeCode"] + "," + dr["EmployeeName"] + ",";

            if (_IsLocationExport)
            {
                _StrData = _StrData + dr["Location"] + ",";
            }
            if (_IsCompanyExport)
            {
                _StrData = _StrData + dr["CompanySName"] + ",";
            }
            if (_IsDepartmentExport)
            {
                _StrData = _StrData + dr["DepartmentSName"] + ",";
            }

            // Drops the trailing comma from the fixed part, because each day value that follows is
            // prefixed with its own comma.
            if (_StrData.EndsWith(","))
            {
                _StrData = _StrData.Remove(_StrData.LastIndexOf(","));
            }

            // All 31 day columns are written for every month. Values are written as they are,
            // without quoting or escaping.
            _StrData = _StrData + "," + dr["Day1Status"] + "," + dr["Day2Status"] + "," + dr["Day3Status"] + "," + dr["Day4Status"] +
                                     "," + dr["Day5Status"] + "," + dr["Day6Status"] + "," + dr["Day7Status"] + "," + dr["Day8Status"] +
                                     "," + dr["Day9Status"] + "," + dr["Day10Status"] + "," + dr["Day11Status"] + "," + dr["Day12Status"] +
                                     "," + dr["Day13Status"] + "," + dr["Day14Status"] + "," + dr["Day15Status"] + "," + dr["Day16Status"] +
                                     "," + dr["Day17Status"] + "," + dr["Day18Status"] + "," + dr["Day19Status"] + "," + dr["Day20Status"] +
                                     "," + dr["Day21Status"] + "," + dr["Day22Status"] + "," + dr["Day23Status"] + "," + dr["Day24Status"] +
                                     "," + dr["Day25Status"] + "," + dr["Day26Status"] + "," + dr["Day27Status"] + "," + dr["Day28Status"] +
                                     "," + dr["Day29Status"] + "," + dr["Day30Status"] + "," + dr["Day31Status"];

            _StrbldrAttendanceRegister.AppendLine(_StrData);
        }

        // The GUID gives each export its own temporary file name under FileUpload_PostedFile, so
        // concurrent downloads do not clash.
        string csvFilePath = Server.MapPath("FileUpload_PostedFile//") + "EmployeeAttendanceRegister_" + Guid.NewGuid().ToString("N") + ".csv";
        System.IO.File.WriteAllText(csvFilePath, _StrbldrAttendanceRegister.ToString());

        Response.Clear();
        Response.ContentType = "application/CSV";
        Response.AddHeader("content-disposition", "attachment; filename=\"EmployeeAttendanceRegister.csv\"");
        // The true argument reads the file into memory before it is sent, which lets the file be
        // deleted on the next line. Response.End then stops the rest of the page's processing.
        Response.WriteFile(csvFilePath, true);
        System.IO.File.Delete(csvFilePath);
        Response.End();
    }
    /// <summary>
    /// Sends the grid's built-in export commands to Telerik's own exporters. The Excel export is
    /// set to open in a new window and to output data only, without structure columns.
    /// </summary>
    protected void Grid_EmployeeAttendanceRegister_OnItemCommand(object source, GridCommandEventArgs e)
    {
        switch (e.CommandName)
        {
            case RadGrid.ExportToExcelCommandName:

                Grid_EmployeeAttendanceRegister.ExportSettings.OpenInNewWindow = true;
                Grid_EmployeeAttendanceRegister.ExportSettings.ExportOnlyData = true;
                Grid_EmployeeAttendanceRegister.ExportSettings.HideStructureColumns = true;
                Grid_EmployeeAttendanceRegister.MasterTableView.ExportToExcel();

                break;
            case RadGrid.ExportToWordCommandName:
                Grid_EmployeeAttendanceRegister.MasterTableView.ExportToWord();
                break;
            case RadGrid.ExportToCsvCommandName:
                Grid_EmployeeAttendanceRegister.MasterTableView.ExportToCSV();
                break;
            case RadGrid.ExportToPdfCommandName:
                Grid_EmployeeAttendanceRegister.MasterTableView.ExportToPdf();
                break;

        }
    }

    /// <summary>
    /// Rebuilds the pager's page-size combo with the choices 10, 50, 100 and 500. Each item carries
    /// the owning table view's client id as an attribute. The grid's PageSize must be one of these
    /// four, or FindItemByValue returns null and setting Selected throws.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");

            int dataCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> Items = new Dictionary<string, string> { { "10", "10" }, { "50", "50" }, { "100", "100" }, { "500", "500" } };


            PageSizeComboBox.Items.Clear();
            foreach (KeyValuePair<string, string> item in Items)
            {
                RadComboBoxItem pagitem = new RadComboBoxItem() { Text = item.Key, Value = item.Value };
                pagitem.Attributes.Add("ownerTableViewId", (e.Item.OwnerTableView.ClientID));
                PageSizeComboBox.Items.Add(pagitem);
            }
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    /// <summary>
    /// Calls GetEmployeeIdsDepartmentIds with an empty class number and returns only the employee
    /// ids. The department and section outputs are discarded.
    /// </summary>
    public string GetEmployeeIds()
    {
        string _StrClassNo = "";
        EmployeeManagement _EmployeeManagement = new EmployeeManagement();
        string _StrEmployeeIds = "";
        string _StrDepartmentIds = "";
        string _StrSectionIds = "";
        _EmployeeManagement.GetEmployeeIdsDepartmentIds(_StrClassNo, ref _StrEmployeeIds, ref _StrDepartmentIds, ref _StrSectionIds);

        return _StrEmployeeIds;

    }

    /// <summary>
    /// Rebind makes the grid raise NeedDataSource, which reloads the register for the newly chosen
    /// month and year.
    /// </summary>
    protected void btn_Go_OnClick(object sender, EventArgs e)
    {
        Grid_EmployeeAttendanceRegister.Rebind();
    }

    /// <summary>
    /// Opens the edit dialog for exactly one selected cell. The day comes from the column header,
    /// so "7-Thu" in March 2024 gives the date "2024-03-7". Only day columns carry this header
    /// form. Any other selection count shows a failure alert.
    /// </summary>
    protected void RadContextMenu_EmployeeAttendanceOverride_OnItemClick(object sender, RadMenuEventArgs e)
    {
        string StrYearMonth = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-";
        if (Grid_EmployeeAttendanceRegister.SelectedCells.Count == 1)
        {
            GridTableCell rSelectedCell = Grid_EmployeeAttendanceRegister.SelectedCells[0];
            GridDataItem item = rSelectedCell.Item as GridDataItem;
            string strDay = rSelectedCell.Column.HeaderText.Split(new char[] { '-' })[0];
            string EmployeeId = item["EmployeeId"].Text;
            string _StrCurrentDate = StrYearMonth + strDay;

            AttendanceLogManagement _EmployeeAttendanceLogs = new AttendanceLogManagement();
            // Loads that employee's log for the date. The returned StatusCode must be one of
            // drp_AttStatus's values, or setting SelectedValue will not find a match.
            global::ralroNor.ClassObj.AttendanceLogs _EmployeeAttendanceLogsObj = _EmployeeAttendanceLogs.GetEmployeeAttendanceLogsByEmployeeIdAttDateForMultiTable(EmployeeId, _StrCurrentDate);

            txt_LateBy.Text = _EmployeeAttendanceLogsObj.LateBy.ToString();
            txt_EarlyBy.Text = _EmployeeAttendanceLogsObj.EarlyBy.ToString();
            txt_WorkDuration.Text = _EmployeeAttendanceLogsObj.Duration.ToString();
            txt_OverTime.Text = _EmployeeAttendanceLogsObj.OverTime.ToString();

            dtp_InTime.SelectedDate = Convert.ToDateTime(_EmployeeAttendanceLogsObj.InTime);
            dtp_OutTime.SelectedDate = Convert.ToDateTime(_EmployeeAttendanceLogsObj.OutTime);
            drp_AttStatus.SelectedValue = _EmployeeAttendanceLogsObj.StatusCode;
            // The stored flag counts as preserved only when it equals 1. Any other value clears
            // the checkbox.
            if (_EmployeeAttendanceLogsObj.IsPreserveAttendance == 1)
            {
                chk_IsPreserveAttendance.Checked = true;
            }
            else
            {
                chk_IsPreserveAttendance.Checked = false;
            }
            txt_Remarks.Text = _EmployeeAttendanceLogsObj.PreserveRemarks;

            // The dialog can only be shown after the client-side Sys.Application has loaded. The
            // script therefore registers a load handler that shows the RadWindow and then removes
            // itself, so the dialog opens only once.
            string sr = "function f(){$find(\"" + EditAttendanceOverrideDialog.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
            ScriptManager.RegisterStartupScript(Page, Page.GetType(), "key", sr, true);
        }
        else
        {
            MessageBox("please select only one cell.", "Failure");
        }
    }

    /// <summary>
    /// Writes the dialog's values to every selected cell, so one Save can set the same status on
    /// several days or employees. Each cell's date comes from its column header, as in the
    /// context-menu handler.
    /// </summary>
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        string StrYearMonth = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-";
        foreach (GridTableCell rSelectedCell in Grid_EmployeeAttendanceRegister.SelectedCells)
        {
            GridDataItem item = rSelectedCell.Item as GridDataItem;
            string strDay = rSelectedCell.Column.HeaderText.Split(new char[] { '-' })[0];
            string EmployeeId = item["EmployeeId"].Text;
            string _StrCurrentDate = StrYearMonth + strDay;
            double _Present = 0;
            double _Absent = 0;
            Int32 _Holiday = 0;
            Int32 _WeeklyOff = 0;
            // The status sets the day's counters: P gives Present 1, ½P gives Present 0.5 and
            // Absent 0.5, A gives Absent 1, WO gives WeeklyOff 1, and HO gives Holiday 1. Any
            // other code leaves all four at 0.
            string StatusCode = drp_AttStatus.SelectedItem.Value;
            if (StatusCode.Equals("P"))
            {
                _Present = 1.0;
                _Absent = 0;
                _Holiday = 0;
                _WeeklyOff = 0;
            }
            else if (StatusCode.Equals("½P"))
            {
                _Present = 0.5;
                _Absent = 0.5;
                _Holiday = 0;
                _WeeklyOff = 0;
            }
            else if (StatusCode.Equals("A"))
            {
                _Present = 0;
                _Absent = 1;
                _Holiday = 0;
                _WeeklyOff = 0;
            }
            else if (StatusCode.Equals("WO"))
            {
                _Present = 0;
                _Absent = 0;
                _Holiday = 0;
                _WeeklyOff = 1;
            }
            else if (StatusCode.Equals("HO"))
            {
                _Present = 0;
                _Absent = 0;
                _Holiday = 1;
                _WeeklyOff = 0;
            }

            global::ralroNor.ClassObj.AttendanceLogs _EmployeeAttendanceLogs = new global::ralroNor.ClassObj.AttendanceLogs
            {
                // The numeric boxes are parsed with Convert.ToInt32, so an empty box throws
                // FormatException. Both time pickers must hold a value, because SelectedDate.Value
                // throws when they are empty. Times are stored in 24-hour "HH:mm:ss" form.
                AttendanceDate = _StrCurrentDate,
                EmployeeId = Convert.ToInt32(EmployeeId),
                LateBy = Convert.ToInt32(txt_LateBy.Text),
                EarlyBy = Convert.ToInt32(txt_EarlyBy.Text),
                Duration = Convert.ToInt32(txt_WorkDuration.Text),
                OverTimeE = Convert.ToInt32(txt_OverTime.Text),
                OutTime = dtp_OutTime.SelectedDate.Value.ToString("HH:mm:ss"),
                InTime = dtp_InTime.SelectedDate.Value.ToString("HH:mm:ss"),
                Status = drp_AttStatus.SelectedItem.Text,
                StatusCode = drp_AttStatus.SelectedItem.Value,
                Present = _Present,
                Absent = _Absent,
                Holiday = _Holiday,
                WeeklyOff = _WeeklyOff,
                IsPreserveAttendance = chk_IsPreserveAttendance.Checked ? 1 : 0,
                PreserveRemarks = txt_Remarks.Text
            };


            AttendanceLogManagement _EmployeeAttendanceLogsManagement = new AttendanceLogManagement();
            _EmployeeAttendanceLogsManagement.OverrideEmployeeAttendance(_EmployeeAttendanceLogs);
        }
        // Shown after the loop finishes, including when no cell was selected and nothing was
        // written.
        MessageBox("Employee Attendance Updated Successfully.", "Success");
    }

    /// <summary>
    /// Any text that contains "Success" forces the success icon whatever is passed in; for example,
    /// "Employee Attendance Updated Successfully." shows success.png. Only the exact value
    /// "Failure" gives the plain alert, and any other icon value shows the success image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {

        if (str.Contains("Success")) { InformationIcon = "Success"; }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Employee Leave Summary", "");
        }
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Employee Leave Summary", "", "Images//success.png");
    }

    /// <summary>
    /// Produces the CSV download through ExportAttendanceRegister, which builds its rows from
    /// LoadWorkDurationDataTable rather than from the grid's current page.
    /// </summary>
    protected void ExportToExcel_Click(object sender, EventArgs e)
    {
        ExportAttendanceRegister();
    }

}
