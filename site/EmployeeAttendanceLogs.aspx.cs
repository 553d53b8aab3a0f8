/*
 * Shows attendance logs for a chosen date range in a Telerik RadGrid by joining log rows with
 * employee and shift rows in memory. It also lets users export the grid, add remarks to selected
 * rows and recalculate attendance for selected employees. The grid's NeedDataSource event calls
 * PopulateDataGrid, which reads the two date pickers that are set on the first load, and
 * SetCustomText, which renames column headers from appSettings. The filter and save actions end
 * with Rebind, so the grid fetches its rows again through NeedDataSource. Export commands change
 * ExportSettings before exporting, and the ExcelML and Excel formatting handlers style the output.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Data;
using System.Data.OleDb;
using ralroNor;
using ralroNor.Data_Access_Layler;


public partial class EmployeeAttendanceLogs : System.Web.UI.Page
{

    private bool IsExport = false;
    protected void Page_Load(object sender, EventArgs e)
    {

        // Dates get their default only on the first request, so a postback keeps the range the
        // user picked; PopulateDataGrid reads SelectedDate.Value and needs both pickers to hold a
        // date.
        if (!Page.IsPostBack)
        {
            dtp_AttendanceDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
        }

    }
    /// <summary>
    /// Runs whenever the grid needs rows, including after each Rebind, so the data source is always
    /// rebuilt from the current pickers and grid filter.
    /// </summary>
    protected void Grid_EmployeeAttendanceLogs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        SetCustomText();
    }
    /// <summary>
    /// Swaps fixed header phrases for terms read from appSettings by plain substring replacement,
    /// so a header such as 'Department Name' would become the configured department term followed
    /// by ' Name'.
    /// </summary>
    private void SetCustomText()
    {
        foreach (Telerik.Web.UI.GridColumn gc in Grid_EmployeeAttendanceLogs.Columns)
        {
            gc.HeaderText = gc.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            gc.HeaderText = gc.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);

        }
    }
    public void PopulateDataGrid()
    {
        // Both dates are formatted as yyyy-MM-dd for the SQL literals below; BETWEEN makes the
        // range include both end dates.
        string FromDate = dtp_AttendanceDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        string ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");

        string sSortString;
        string whereClause;
        // The grid's column filter is rewritten for the employee query: AttStatus maps to
        // AttendanceLogs.Status and bracketed names are unwrapped, so ([AttStatus] = 'P') becomes
        // (AttendanceLogs.Status = 'P'). Despite its name, the result is passed as the second
        // argument of the Employee lookup.
        sSortString = Grid_EmployeeAttendanceLogs.MasterTableView.FilterExpression.Replace("AttStatus", "AttendanceLogs.Status").Replace("[", "").Replace("]", "");
        whereClause = "";
        // The clause uses #-delimited date literals and carries its own ORDER BY on employee and
        // date.
        whereClause = " AttendanceDate between #" + FromDate + "# and #" + ToDate + "#  order by AttendanceLogs.EmployeeId,AttendanceDate";
        DataGridManagement dgmg = new DataGridManagement();
        string counter = "0";
        DataTable EmployeeTable = new DataTable();
        DataTable ShiftTable = new DataTable();
        DataTable AttendanceLogsTable = dgmg.getDataGridRecordsWithMaxRecords("AttendanceLogsGridDisplay", whereClause, Convert.ToInt32(counter), FromDate, ToDate);


        dgmg.getDataGridRecords("Employee", sSortString, ref EmployeeTable);
        dgmg.getDataGridRecords("Shift", "", ref ShiftTable);

        // The inner joins keep only log rows whose EmployeeId appears in EmployeeTable and whose
        // ShiftId appears in ShiftTable, so the grid filter applied to employees also narrows the
        // logs, and a log with no matching shift is dropped. The query is deferred: it and its
        // conversions run when the grid enumerates DataSource during binding, not on this line.
        var Query = from table1 in AttendanceLogsTable.AsEnumerable()
                    join table2 in EmployeeTable.AsEnumerable()
                    on table1["EmployeeId"] equals table2["EmployeeId"]
                    join table5 in ShiftTable.AsEnumerable()
                    on table1["ShiftId"] equals table5["ShiftId"]
                    orderby Grid_EmployeeAttendanceLogs.MasterTableView.SortExpressions.GetSortString()

                    select new
                    {
                        // Each row becomes an anonymous object whose property names must match the
                        // DataField names of the grid's columns; AttendanceDate is parsed from its
                        // string form under the current culture.
                        EmployeeId = Convert.ToInt32(table2["EmployeeId"]),
                        DepartmentId = Convert.ToInt32(table2["DepartmentId"]),
                        EmployeeCodeInDevice = Convert.ToString(table2["EmployeeCodeInDevice"]),
                        EmployeeCode = Convert.ToString(table2["EmployeeCode"]),
                        EmployeeName = Convert.ToString(table2["EmployeeName"]),
                        Designation = table2["Designation"].ToString(),
                        EmployeeType = table2["EmployementType"].ToString(),
                        Location = table2["Location"].ToString(),
                        Grade = table2["Grade"].ToString(),
                        Team = table2["Team"].ToString(),
                        CategorySName = table2["CategorySName"].ToString(),
                        CompanySName = table2["CompanySName"].ToString(),
                        DepartmentSName = table2["DepartmentSName"].ToString(),
                        AttendanceDate = Convert.ToDateTime(table1["AttendanceDate"].ToString()),
                        AttendanceLogId = Convert.ToInt32(table1["AttendanceLogId"].ToString()),
                        InTime = table1["InTime"].ToString(),
                        OutTime = table1["OutTime"].ToString(),
                        Duration = table1["Duration"].ToString(),
                        LateBy = table1["LateBy"].ToString(),
                        EarlyBy = table1["EarlyBy"].ToString(),
                        IsOnLeave = Convert.ToInt16(table1["IsOnLeave"].ToString()),
                        IsonSpecialOff = Convert.ToInt16(table1["IsonSpecialOff"].ToString()),
                        PunchRecords = table1["PunchRecords"].ToString(),

                        Status = table1["Status"].ToString(),
                        ShiftName = table5["ShiftName"].ToString(),
                        BeginTime = table5["BeginTime"].ToString(),
                        EndTime = table5["EndTime"].ToString(),
                        Remarks = table1["Remarks"].ToString(),



                    };

       Grid_EmployeeAttendanceLogs.DataSource = Query;
    }

   

    /// <summary>
    /// Maps ExcelML row types to style IDs registered in RadGrid1_ExcelMLExportStylesCreated: data
    /// cells get normalHeaderStyle (bold, gray fill), header cells get per100HeaderStyle (bold,
    /// yellow-green fill) and footer cells get itemNormalStyle (plain, no fill).
    /// </summary>
    protected void RadGrid1_ExcelMLExportRowCreated(object source, Telerik.Web.UI.GridExcelBuilder.GridExportExcelMLRowCreatedArgs e)
    {
        if (e.RowType == Telerik.Web.UI.GridExcelBuilder.GridExportExcelMLRowType.DataRow)
        {
            foreach (Telerik.Web.UI.GridExcelBuilder.CellElement cell in e.Row.Cells)
            {

                cell.StyleValue = "normalHeaderStyle";

            }
        }

        if (e.RowType == Telerik.Web.UI.GridExcelBuilder.GridExportExcelMLRowType.HeaderRow)
        {
            foreach (Telerik.Web.UI.GridExcelBuilder.CellElement cell in e.Row.Cells)
            {

                cell.StyleValue = "per100HeaderStyle";

            }
        }

        if (e.RowType == Telerik.Web.UI.GridExcelBuilder.GridExportExcelMLRowType.FooterRow)
        {
            foreach (Telerik.Web.UI.GridExcelBuilder.CellElement cell in e.Row.Cells)
            {

                cell.StyleValue = "itemNormalStyle";

            }
        }
    }
    /// <summary>
    /// Registers five named styles, all black 10-point Calibri and bold for the first three.
    /// Renaming a style means changing its constructor string, the matching ID check in the loop
    /// below, and any name used in RadGrid1_ExcelMLExportRowCreated.
    /// </summary>
    protected void RadGrid1_ExcelMLExportStylesCreated(Object source, Telerik.Web.UI.GridExcelBuilder.GridExportExcelMLStyleCreatedArgs e)
    {

        Telerik.Web.UI.GridExcelBuilder.StyleElement Style01 = new Telerik.Web.UI.GridExcelBuilder.StyleElement("perTotalHeaderStyle");
        Style01.FontStyle.Color = System.Drawing.Color.Black;
        Style01.FontStyle.Bold = true;
        Style01.FontStyle.FontName = "Calibri";
        Style01.FontStyle.Size = 10;
        e.Styles.Add(Style01);

        Telerik.Web.UI.GridExcelBuilder.StyleElement Style03 = new Telerik.Web.UI.GridExcelBuilder.StyleElement("per100HeaderStyle");
        Style03.FontStyle.Color = System.Drawing.Color.Black;
        Style03.FontStyle.Bold = true;
        Style03.FontStyle.FontName = "Calibri";
        Style03.FontStyle.Size = 10;
        e.Styles.Add(Style03);

        Telerik.Web.UI.GridExcelBuilder.StyleElement Style04 = new Telerik.Web.UI.GridExcelBuilder.StyleElement("normalHeaderStyle");
        Style04.FontStyle.Color = System.Drawing.Color.Black;
        Style04.FontStyle.Bold = true;
        Style04.FontStyle.FontName = "Calibri";
        Style04.FontStyle.Size = 10;
        e.Styles.Add(Style04);

        Telerik.Web.UI.GridExcelBuilder.StyleElement Style05 = new Telerik.Web.UI.GridExcelBuilder.StyleElement("itemNormalStyle");
        Style05.FontStyle.Color = System.Drawing.Color.Black;
        Style05.FontStyle.Bold = false;
        Style05.FontStyle.FontName = "Calibri";
        Style05.FontStyle.Size = 10;
        e.Styles.Add(Style05);

        Telerik.Web.UI.GridExcelBuilder.StyleElement Style06 = new Telerik.Web.UI.GridExcelBuilder.StyleElement("itemNutrientStyle");
        Style06.FontStyle.Color = System.Drawing.Color.Black;
        Style06.FontStyle.Bold = false;
        Style06.FontStyle.FontName = "Calibri";
        Style06.FontStyle.Size = 10;
        e.Styles.Add(Style06);


        // Fills are applied only after all styles are added; the loop visits every style in the
        // collection but changes only the five known IDs.
        foreach (Telerik.Web.UI.GridExcelBuilder.StyleElement el in e.Styles)
        {

            if (el.Id == "perTotalHeaderStyle")
            {
                el.InteriorStyle.Pattern = Telerik.Web.UI.GridExcelBuilder.InteriorPatternType.Solid;
                el.InteriorStyle.Color = System.Drawing.Color.Yellow;
            }

            if (el.Id == "per100HeaderStyle")
            {
                el.InteriorStyle.Pattern = Telerik.Web.UI.GridExcelBuilder.InteriorPatternType.Solid;
                el.InteriorStyle.Color = System.Drawing.Color.YellowGreen;
            }

            if (el.Id == "normalHeaderStyle")
            {
                el.InteriorStyle.Pattern = Telerik.Web.UI.GridExcelBuilder.InteriorPatternType.Solid;
                el.InteriorStyle.Color = System.Drawing.Color.Gray;
            }

            if (el.Id == "itemNormalStyle")
            {
                el.InteriorStyle.Pattern = Telerik.Web.UI.GridExcelBuilder.InteriorPatternType.None;

            }

            if (el.Id == "itemNutrientStyle")
            {
                el.InteriorStyle.Pattern = Telerik.Web.UI.GridExcelBuilder.InteriorPatternType.None;


            }
        }
    }
    protected void Grid_EmployeeAttendanceLogs_OnItemCommand(object sender, GridCommandEventArgs e)
    {
         

        // Every export command hides the checkbox column so selection boxes are not written to the
        // file; other commands pass through this handler unchanged.
        if (e.CommandName == "ExportToExcel" || e.CommandName == "ExportToCSV" || e.CommandName == "ExportToPdf" || e.CommandName == "ExportToWord")
            Grid_EmployeeAttendanceLogs.MasterTableView.GetColumn("chk_AttendanceLogId").Display = false;
        if (e.CommandName == "ExportToExcel")
        {
             
            // IgnorePaging exports every row rather than just the visible page, and ExportOnlyData
            // leaves out command and template controls; HideStructureColumns is set only on this
            // Excel branch.
            Grid_EmployeeAttendanceLogs.ExportSettings.IgnorePaging = true;
            Grid_EmployeeAttendanceLogs.ExportSettings.ExportOnlyData = true;
            Grid_EmployeeAttendanceLogs.ExportSettings.OpenInNewWindow = true;
            Grid_EmployeeAttendanceLogs.ExportSettings.HideStructureColumns = false;
             

            GridTableView tableView = Grid_EmployeeAttendanceLogs.MasterTableView;
            GridGroupHeaderItem headerItem;
            // Group header rows are hidden so the spreadsheet holds only data rows; only the Excel
            // export does this.
            foreach (GridItem item1 in tableView.GetItems(GridItemType.GroupHeader))
            {
                headerItem = (GridGroupHeaderItem)item1;
                headerItem.Visible = false;
            }
            Grid_EmployeeAttendanceLogs.MasterTableView.ExportToExcel();
        }
        else if (e.CommandName == "ExportToCSV")
        {
            Grid_EmployeeAttendanceLogs.ExportSettings.IgnorePaging = true;
            Grid_EmployeeAttendanceLogs.ExportSettings.ExportOnlyData = true;
            Grid_EmployeeAttendanceLogs.ExportSettings.OpenInNewWindow = true;

            
              Grid_EmployeeAttendanceLogs.MasterTableView.ExportToCSV();
        }
        else if (e.CommandName == "ExportToPdf")
        {
            IsExport = true;
            Grid_EmployeeAttendanceLogs.ExportSettings.IgnorePaging = true;
            Grid_EmployeeAttendanceLogs.ExportSettings.ExportOnlyData = true;
            Grid_EmployeeAttendanceLogs.ExportSettings.OpenInNewWindow = true;
            Grid_EmployeeAttendanceLogs.MasterTableView.ExportToPdf();

        }
        else if (e.CommandName == "ExportToWord")
        {
            Grid_EmployeeAttendanceLogs.ExportSettings.IgnorePaging = true;
            Grid_EmployeeAttendanceLogs.ExportSettings.ExportOnlyData = true;
            Grid_EmployeeAttendanceLogs.ExportSettings.OpenInNewWindow = true;

            
            
            Grid_EmployeeAttendanceLogs.MasterTableView.ExportToWord();
        }
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        UpdateRemarks();
    }
    private void UpdateRemarks()
    {

        // The same text from txt_Remarks is written to every selected row, with one update per
        // row.
        foreach (GridDataItem dataItem in Grid_EmployeeAttendanceLogs.SelectedItems)
        {
            String sAttendanceLogId = dataItem["AttendanceLogId"].Text;
            String SEmployeeId = dataItem["EmployeeId"].Text;
            // The date is parsed back from the cell's displayed text, so this relies on the grid
            // showing a format the current culture can parse.
            DateTime AttendanceDate = Convert.ToDateTime(dataItem["AttendanceDate"].Text);
            String sAttendanceDate = AttendanceDate.ToString("yyyy-MM-dd");
            // Logs are split into one table per month: month 3 gives AttendanceLogs_3_ followed by
            // the four-digit year, with no zero padding on the month.
            String sAttendanceLogsTable = ("AttendanceLogs_" + Convert.ToDateTime(sAttendanceDate).Month + "_" + Convert.ToDateTime(sAttendanceDate).Year);
            // Single quotes in the remark are doubled so they stay inside the SQL string literal.
            // The WHERE clause matches on employee and date rather than AttendanceLogId, so every
            // log row for that employee on that date gets the remark.
            String sSql = "Update " + sAttendanceLogsTable + " set Remarks='" + txt_Remarks.Text.Replace("'", "''") + "' where AttendanceDate=#" + sAttendanceDate + "# and EmployeeId=" + SEmployeeId;

            AttendanceLogManagement AttLog = new AttendanceLogManagement();
            AttLog.UpdateAttendanceLogRemarks(sSql);

        }
        // Rebind fetches the rows again through NeedDataSource, so the new remarks appear.
        Grid_EmployeeAttendanceLogs.Rebind();
    }
    public void CalculateAttendance()
    {
        String sEmployeeIds = "";
        String sDepartmentIds = "";
        String SEmployeeCodeList = "";
        string FromDate = dtp_AttendanceDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        string ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");
      
        // Builds three parallel comma lists from the selected rows; for example, rows with
        // EmployeeId 4 and 9 give '4,9,', and the trailing comma is cut below to leave '4,9'.
        foreach (GridDataItem dataItem in Grid_EmployeeAttendanceLogs.SelectedItems)
        {
            
            sEmployeeIds = sEmployeeIds + dataItem["EmployeeId"].Text + ",";
            sDepartmentIds = sDepartmentIds + dataItem["DepartmentId"].Text + ",";
            SEmployeeCodeList = SEmployeeCodeList + dataItem["EmployeeCodeInDevice"].Text + ",";
        }
        // An empty id list means no row was selected, so the user is told and nothing is
        // calculated.
        if (sEmployeeIds != "")
        {
            sEmployeeIds = sEmployeeIds.Remove(sEmployeeIds.LastIndexOf(","));
            sDepartmentIds = sDepartmentIds.Remove(sDepartmentIds.LastIndexOf(","));
            SEmployeeCodeList = SEmployeeCodeList.Remove(SEmployeeCodeList.LastIndexOf(","));
        }
        else
        {
            MessageBox("Please select at least one record.", "Failure");
            return;
        }
        // The object receives the full lists once, then CalculateEmployeeAttendance runs for each
        // employee over the same range. Blank entries, such as the one in '4,,9' left by a row
        // with empty EmployeeId text, are skipped.
        CalculateAttendance CAttend = new CalculateAttendance(FromDate, ToDate, sDepartmentIds, sEmployeeIds, SEmployeeCodeList);
         

        foreach (String sEmpId in sEmployeeIds.Split(','))
        {
                if (sEmpId != "")
                {
                    CAttend.CalculateEmployeeAttendance(FromDate, ToDate, sEmpId, false);
                   
                }
        }
            
        // Although 'Failure' is passed, MessageBox switches to the success icon because the text
        // contains 'Success'.
        MessageBox("Employee Attendance Calculated Successfully.", "Failure");


    }
    protected void btn_Filter_OnClick(object sender, EventArgs e)
    {
        // Filtering only rebinds; NeedDataSource then picks up the new dates and grid filter.
        Grid_EmployeeAttendanceLogs.Rebind();
    }
    protected void btn_CalculateAttendance_OnClick(object sender, EventArgs e)
    {
        CalculateAttendance();
    }
    protected void btn_UpdateRemarks_OnClick(object sender, EventArgs e)
    {

        // The script defines f and hooks it to the ASP.NET AJAX Sys.Application load event, so the
        // RadWindow exists when $find runs. It shows the dialog and then unhooks itself so later
        // partial postbacks do not reopen it.
        String script = "function f(){$find(\"" +
                        AttendanceRemarksDialog.ClientID + "\").show(); " +
                        "Sys.Application.remove_load(f);}Sys.Application.add_load(f);";

        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);

      

    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {

        // Uses the same pattern as btn_UpdateRemarks_OnClick but closes the dialog; both register
        // under the key ShowRadWindow, so a response carries only one of them.
        String script = "function f(){$find(\"" +
                        AttendanceRemarksDialog.ClientID + "\").close(); " +
                        "Sys.Application.remove_load(f);}Sys.Application.add_load(f);";

        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);

    }
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        // Replaces the pager's page-size choices with 10, 50, 100 and 500 each time the pager item
        // is created.
        if (e.Item is GridPagerItem)
        {
            var comboBox = (Telerik.Web.UI.RadComboBox)e.Item.FindControl("PageSizeComboBox");
            Dictionary<string, string> values = new Dictionary<string, string>()
            {
                {"10","10"},

                {"50","50"},
                {"100","100"},
                {"500","500"}
            }; ;
            comboBox.Items.Clear();
            foreach (var item in values)
            {
                var newItem = new Telerik.Web.UI.RadComboBoxItem
                {
                    Text = item.Key,
                    Value = item.Value,
                };
                // Each item carries the client ID of the table view that owns it, so the
                // client-side page-size change knows which table view to resize.
                newItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                comboBox.Items.Add(newItem);
            }
            // The grid's current PageSize must be one of the four values; otherwise
            // FindItemByValue returns null and setting Selected throws.
            comboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;

        }
    }
    /// <summary>
    /// Chooses the icon from the text: any message containing 'Success' shows the success image,
    /// and all others show the plain alert. 'Employee' in both the text and the dialog title is
    /// replaced by the EmployeeCustomText setting, so 'Please select at least one record.' stays
    /// the same while 'Employee Attendance Calculated Successfully.' is renamed.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {

        String sEmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", sEmployeeCustomText), 400, 40, "Employee Attendance Logs".Replace("Employee", sEmployeeCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", sEmployeeCustomText), 400, 40, "Employee Attendance Logs".Replace("Employee", sEmployeeCustomText), "", "Images//success.png");

        }

    }
    protected void Grid_EmployeeAttendanceLogs_ExcelExportCellFormatting(object sender, ExcelExportCellFormattingEventArgs e)
    {
      
        switch (e.FormattedColumn.UniqueName)
        {
            
            case "AttendanceDate":
                // Only AttendanceDate gets an Excel number format: the backslashes make the
                // hyphens literal, giving day, short month name and four-digit year, while other
                // columns keep the default formatting.
                e.Cell.Style["mso-number-format"] = "dd\\-mmm\\-yyyy";
                break;
            
        }
        
    }

  

  
}
