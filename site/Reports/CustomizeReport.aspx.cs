/*
 * Backs a customizable attendance report page. On first load it fills the filter lists and date
 * pickers, and it builds a grid of selectable report fields from stored settings.
 * GetEmployeesIdsDepartmentIds turns the filter controls into one filter expression and resolves
 * it into comma-separated employee, department and company ids. CalculateAttendance takes that
 * three-element array, in that order, and recalculates attendance per employee.
 * LoadDailyAttendanceDatatable turns attendance log rows for the picked date range into a typed
 * daily-attendance table. Both loops report to the shared progress field, and the report hand-off
 * uses static fields on GlobalReportViewerClass and a popup of ReportViewer.aspx.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;

public partial class Reports_CustomizeReport : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// ASP.NET assigns these fields from the matching control ids in the page markup before
    /// Page_Load runs.
    /// </summary>
    protected HtmlHead Head1;
    protected ScriptManager ScriptManager1;
    protected Label Literal_EmpCodePrefix;
    protected DropDownList drp_Prefix;
    protected TextBox txt_Prefix;
    protected HtmlGenericControl legend_MonthlyDialog;
    protected HiddenField hdn_Companies;
    protected HiddenField hdn_Departments;
    protected RadDatePicker dtp_FromDate;
    protected RadDatePicker dtp_ToDate;
    protected CheckBox chk_FilterEmployee;
    protected TextBox txt_EmployeeCode;
    protected CheckBox chk_IsExcat;
    protected TextBox txt_EmployeeName;
    protected DropDownList drp_Category;
    protected DropDownList drp_Designation;
    protected DropDownList drp_Location;
    protected DropDownList drp_EmploymentType;
    protected CheckBox chk_IsFilterCompany;
    protected ListBox lst_company;
    protected LinkButton lnk_CompanySelectAll;
    protected LinkButton lnk_CompanyDeSelectAll;
    protected CheckBox chk_IsFilterDepartment;
    protected ListBox lst_Department;
    protected LinkButton lnk_DepartmentSelectAll;
    protected LinkButton lnk_DepartmentDeSelectAll;
    protected DropDownList drp_Group1;
    protected DropDownList drp_Group2;
    protected RadGrid dg_SelectedFields;
    protected RadioButtonList rbtn_ReportFormat;
    protected CheckBox chk_IsRecalculateAttendance;
    protected Label lbl_Message;
    protected Button btn_Generate;
    protected RadButton btn_Close;
    protected UpdatePanel UpdatePanel1;
    protected RadWindow MonthlyDialog;
    protected RadProgressManager RadProgressManager1;
    protected RadProgressArea RadProgressArea1;
    protected HtmlGenericControl RadProgess;
    protected HtmlForm form1;

    /// <summary>
    /// This is captured when the page object is created. Both the calculation loop and the
    /// data-collection loop write their percentages and status text to it.
    /// </summary>
    private RadProgressContext progress = RadProgressContext.Current;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The lists and dates are filled only on the first request. On postbacks view state keeps
        // them, and reloading here would reset the user's picks.
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            // Both dates default to today, so an untouched range covers a single day.
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            // A disabled submit button does not post itself, so the script disables it and then
            // triggers the postback explicitly. This blocks a second click while the report runs.
            btn_Generate.Attributes.Add("onclick", " this.disabled = true; " + ClientScript.GetPostBackEventReference(btn_Generate, null) + ";");
        }
    }

    /// <summary>
    /// Rebuilt from stored settings each time the grid asks for data. Fields 1 to 31 become rows in
    /// that order, and the two grouping lists are set from the same settings.
    /// </summary>
    protected void dg_SelectedFields_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        SettingsManagement settingsManagement = new SettingsManagement();
        CustomizeReport settings = settingsManagement.GetCustomizeReportSettingsDetails();

        DataTable fieldsTable = new DataTable();
        fieldsTable.Columns.Add("chk_Check", typeof(bool));
        fieldsTable.Columns.Add("ReportValue", typeof(string));
        fieldsTable.Columns.Add("ReportHeader", typeof(string));

        AddSelectedFieldRow(fieldsTable, settings.Field1);
        AddSelectedFieldRow(fieldsTable, settings.Field2);
        AddSelectedFieldRow(fieldsTable, settings.Field3);
        AddSelectedFieldRow(fieldsTable, settings.Field4);
        AddSelectedFieldRow(fieldsTable, settings.Field5);
        try
        {
            AddSelectedFieldRow(fieldsTable, settings.Field6);
        }
        catch (Exception)
        {
        }
        AddSelectedFieldRow(fieldsTable, settings.Field7);
        AddSelectedFieldRow(fieldsTable, settings.Field8);
        AddSelectedFieldRow(fieldsTable, settings.Field9);
        AddSelectedFieldRow(fieldsTable, settings.Field10);
        AddSelectedFieldRow(fieldsTable, settings.Field11);
        AddSelectedFieldRow(fieldsTable, settings.Field12);
        AddSelectedFieldRow(fieldsTable, settings.Field13);
        AddSelectedFieldRow(fieldsTable, settings.Field14);
        AddSelectedFieldRow(fieldsTable, settings.Field15);
        AddSelectedFieldRow(fieldsTable, settings.Field16);
        AddSelectedFieldRow(fieldsTable, settings.Field17);
        AddSelectedFieldRow(fieldsTable, settings.Field18);
        AddSelectedFieldRow(fieldsTable, settings.Field19);
        AddSelectedFieldRow(fieldsTable, settings.Field20);
        AddSelectedFieldRow(fieldsTable, settings.Field21);
        AddSelectedFieldRow(fieldsTable, settings.Field22);
        AddSelectedFieldRow(fieldsTable, settings.Field23);
        AddSelectedFieldRow(fieldsTable, settings.Field24);
        AddSelectedFieldRow(fieldsTable, settings.Field25);
        AddSelectedFieldRow(fieldsTable, settings.Field26);
        AddSelectedFieldRow(fieldsTable, settings.Field27);
        AddSelectedFieldRow(fieldsTable, settings.Field28);
        AddSelectedFieldRow(fieldsTable, settings.Field29);
        AddSelectedFieldRow(fieldsTable, settings.Field30);
        AddSelectedFieldRow(fieldsTable, settings.Field31);

        drp_Group1.Text = settings.Group1;
        drp_Group2.Text = settings.Group2;
        dg_SelectedFields.DataSource = fieldsTable;
    }

    /// <summary>
    /// Each field string has the form flag$value$header. For example, "True$EmployeeCode$Emp Code"
    /// becomes the row (true, "EmployeeCode", "Emp Code"). Text after a third '$' is ignored. Fewer
    /// than three parts, or a flag that is not True or False (any case), throws.
    /// </summary>
    private static void AddSelectedFieldRow(DataTable table, string field)
    {
        string[] parts = field.Split('$');
        table.Rows.Add(Convert.ToBoolean(parts[0]), parts[1], parts[2]);
    }

    /// <summary>
    /// Header and footer items are skipped. The casts require the first control in both the
    /// chk_SelectField and chk_Check cells to be a CheckBox.
    /// </summary>
    protected void dg_SelectedFields_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            GridDataItem dataItem = e.Item as GridDataItem;
            CheckBox selectField = (CheckBox)dataItem["chk_SelectField"].Controls[0];
            // A field whose stored flag is checked starts out both ticked and selected in the
            // grid.
            if (selectField.Checked)
            {
                CheckBox check = (CheckBox)dataItem["chk_Check"].Controls[0];
                check.Checked = true;
                dataItem.Selected = true;
            }
        }
    }

    /// <summary>
    /// These are static members, so they are shared by every request in the application. Clearing
    /// them drops any parameters and data sources left from an earlier report before new ones are
    /// set.
    /// </summary>
    private void NullifiedGlobalReportParameters()
    {
        GlobalReportViewerClass.objReportParameter = null;
        GlobalReportViewerClass.objReportParameterList = null;
        GlobalReportViewerClass.RpCategoryHeaderText = null;
        GlobalReportViewerClass.RpCompanyHeaderText = null;
        GlobalReportViewerClass.RpDepartmentHeaderText = null;
        GlobalReportViewerClass.RpDesignationHeaderText = null;
        GlobalReportViewerClass.RpEmpCodeHeaderText = null;
        GlobalReportViewerClass.RpEmployeeHeaderText = null;
        GlobalReportViewerClass.RpEmploymentTypeHeaderText = null;
        GlobalReportViewerClass.RpEmpNameHeaderText = null;
        GlobalReportViewerClass.RpGradeHeaderText = null;
        GlobalReportViewerClass.RpTeamHeaderText = null;
        GlobalReportViewerClass.ReportDataSource1 = null;
        GlobalReportViewerClass.ReportDataSource2 = null;
        GlobalReportViewerClass.ReportDataSource3 = null;
    }

    /// <summary>
    /// Reusing the window name popup_window loads each call into the same browser window. The
    /// "script" key means one such startup script per response.
    /// </summary>
    private void OpenWindow()
    {
        string url = "ReportViewer.aspx";
        string script = "window.open('" + url + "', 'popup_window');";
        ClientScript.RegisterStartupScript(this.GetType(), "script", script, true);
    }

    /// <summary>
    /// The date pickers must hold values, because SelectedDate.Value throws when they are empty.
    /// Dates go to the data layer as yyyy-MM-dd, together with the caller's filter expression.
    /// </summary>
    public Attendance.DailyAttendanceDataTable LoadDailyAttendanceDatatable(string Attendancelogs_filterExpression)
    {
        Attendance.DailyAttendanceDataTable attendanceTable = new Attendance.DailyAttendanceDataTable();
        DataGridManagement dataGridManagement = new DataGridManagement();
        DataTable records = dataGridManagement.getDataGridRecords("AttendanceLogs", Attendancelogs_filterExpression, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        double processed = 0d;
        progress.SecondaryPercent = 0;
        RadProgressArea1.HeaderText = "Collecting.... Report Data";

        foreach (DataRow record in records.Rows)
        {
            Attendance.DailyAttendanceRow row = attendanceTable.NewDailyAttendanceRow();
            row.AttendanceDate = Convert.ToDateTime(record["AttendanceDate"]).ToString("dd-MMM-yyyy");
            // With drp_Prefix "6" and txt_Prefix "0", code 123 becomes 000123. A code already at
            // least that long is unchanged. Convert.ToChar needs txt_Prefix to be exactly one
            // character.
            if (txt_Prefix.Text.Trim() != "")
            {
                row.EmployeeCode = record["EmployeeCode"].ToString().PadLeft(Convert.ToInt32(drp_Prefix.Text), Convert.ToChar(txt_Prefix.Text));
            }
            else
            {
                row.EmployeeCode = record["EmployeeCode"].ToString();
            }
            row.EmployeeName = record["EmployeeName"].ToString();
            row.Designation = record["Designation"].ToString();
            row.EmployementType = record["EmployementType"].ToString();
            row.Location = record["Location"].ToString();
            row.Grade = record["Grade"].ToString();
            row.Team = record["Team"].ToString();
            row.CategorySName = record["CategorySName"].ToString();
            row.DOJ = record["DOJ"].ToString();
            row.DOR = record["DOR"].ToString();
            row.IsonSpecialOff = record["IsonSpecialOff"].ToString();
            row.LeaveRemarks = record["LeaveRemarks"].ToString();
            row.LeaveStatus = record["LeaveStatus"].ToString();
            // Only the four fractional codes are replaced with words. Any other leave status is
            // kept as stored.
            if (row.LeaveStatus == "1")
            {
                row.LeaveStatus = "Full Day";
            }
            else if (row.LeaveStatus == ".5")
            {
                row.LeaveStatus = "Half Day";
            }
            else if (row.LeaveStatus == ".75")
            {
                row.LeaveStatus = "3/4 Day";
            }
            else if (row.LeaveStatus == ".25")
            {
                row.LeaveStatus = "1/4 Day";
            }
            row.LeaveType = record["LeaveType"].ToString();
            // The logo file is looked up by the company short name under the application folder
            // and read again for every row. If the file is missing, CompanyLogo stays unset.
            string logoPath = AppDomain.CurrentDomain.BaseDirectory + "Company Logos\\" + record["CompanySName"].ToString() + ".jpg";
            if (File.Exists(logoPath))
            {
                row.CompanyLogo = File.ReadAllBytes(logoPath);
            }
            row.CompanyFName = record["CompanyFName"].ToString();
            row.DepartmentSName = record["DepartmentSName"].ToString();
            row.InTime = record["InTime"].ToString();
            row.InDevice = record["InDeviceName"].ToString();
            row.OutTime = record["OutTime"].ToString();
            row.OutDevice = record["OutDeviceName"].ToString();
            // Minutes are shown as hh:mm. For example, 485 becomes 08:05. The hh format drops
            // whole days, so 1500 minutes (25 hours) shows as 01:00.
            row.Duration = TimeSpan.FromMinutes(Convert.ToInt32(record["Duration"])).ToString("hh\\:mm");
            row.LateBy = TimeSpan.FromMinutes(Convert.ToInt32(record["LateBy"])).ToString("hh\\:mm");
            row.EarlyBy = TimeSpan.FromMinutes(Convert.ToInt32(record["EarlyBy"])).ToString("hh\\:mm");
            row.PunchRecords = record["PunchRecords"].ToString();
            row.ShiftCode = record["ShiftCode"].ToString();
            row.BeginTime = record["BeginTime"].ToString();
            row.EndTime = record["EndTime"].ToString();
            row.AttStatus = record["AttStatus"].ToString();
            string statusCode = CommonFunction.GetCustomizeStatusCode(record["StatusCode"].ToString());
            row.StatusCode = statusCode;
            row.P1Status = record["P1Status"].ToString();
            row.P2Status = record["P2Status"].ToString();
            row.P3Status = record["P3Status"].ToString();
            row.OverTime = record["OverTime"].ToString();
            row.OverTimeE = record["OverTimeE"].ToString();

            // "WorkDuration+OT" adds OverTime and Duration: 30 + 480 = 510, which shows as 08:30.
            // "OutTime- InTime" must match exactly, including the space, and uses the stored
            // TotalDuration only when OutTime is not 00:00. Every other case shows 00:00.
            string totalDurationFormula = record["TotalDurationFormula"].ToString();
            int totalMinutes = 0;
            // A null TotalDuration counts as 0. Convert.ToInt16 limits the stored value to 32767
            // minutes.
            int totalDuration = record["TotalDuration"] != DBNull.Value ? Convert.ToInt16(record["TotalDuration"]) : 0;
            if (totalDurationFormula == "WorkDuration+OT")
            {
                totalMinutes = Convert.ToInt32(record["OverTime"]) + Convert.ToInt32(record["Duration"]);
            }
            else if (totalDurationFormula == "OutTime- InTime" && row.OutTime != "00:00")
            {
                totalMinutes = totalDuration;
            }
            row.TotalDuration = ConvertMinuteToProperFormat(totalMinutes);
            row.AttRemarks = record["AttRemarks"].ToString();
            row.Status = record["AttStatus"].ToString();
            row.ShiftName = record["ShiftName"].ToString();
            attendanceTable.AddDailyAttendanceRow(row);

            // Percent is truncated. For example, 1 row of 3 gives 33, and the estimate becomes
            // (100 - 33) * 100 = 6700. With no rows the loop never runs, so there is no division
            // by zero.
            processed++;
            int percent = (int)(processed / records.Rows.Count * 100d);
            progress.SecondaryPercent = percent;
            progress.CurrentOperationText = "Collecting Report Data.." + percent.ToString() + " %";
            progress.TimeEstimated = (100 - percent) * 100;
        }
        progress.CurrentOperationText = "Generating Report…Please Wait….";
        // Marked complete once all rows are copied, so the progress area can close while the
        // report is rendered.
        RadProgressContext.Current.OperationComplete = true;
        return attendanceTable;
    }

    /// <summary>
    /// Convert.ToInt64 rounds the double to the nearest whole minute. At 60 or more, hours are
    /// padded to at least two digits and may go past 24: 510 gives 08:30 and 1500 gives 25:00.
    /// Below 10, 7 gives 00:07, and 10 to 59 gives 00:mm.
    /// </summary>
    public string ConvertMinuteToProperFormat(double minuteInDouble)
    {
        string result;
        long minutes = Convert.ToInt64(minuteInDouble);
        if (minutes >= 60L)
        {
            long hours = minutes / 60L;
            result = hours.ToString().PadLeft(2, '0') + ":" + (minutes - minutes / 60L * 60L).ToString().PadLeft(2, '0');
        }
        else if (minutes < 10L)
        {
            result = "00:0" + minutes.ToString();
        }
        else
        {
            result = "00:" + minutes.ToString();
        }
        return result;
    }

    /// <summary>
    /// Each clause ends with "and ", and the final one is trimmed before the expression is passed
    /// to EmployeeManagement. The returned array always has three entries, for employees,
    /// departments and companies, each comma-separated with no trailing comma.
    /// </summary>
    public string[] GetEmployeesIdsDepartmentIds()
    {
        string[] result = new string[3];
        string filter = "";
        string employeeIds = "";
        string departmentIds = "";
        string companyIds = "";
        if (chk_FilterEmployee.Checked)
        {
            // The employee clauses sit inside one parenthesised group that closes with
            // EmployeeId>0. That group is never empty, even when no employee field is filled in.
            filter = "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                // Exact mode compares with '=', and otherwise the code is matched anywhere with
                // LIKE '%...%'.
                if (chk_IsExcat.Checked)
                {
                    filter = filter + " EmployeeCode='" + EscapeFilterValue(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    filter = filter + " EmployeeCode like '%" + EscapeFilterValue(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                filter = filter + " EmployeeName like '%" + EscapeFilterValue(txt_EmployeeName.Text.Trim()) + "%' and ";
            }
            // Category value 0 means no category filter. SelectedValue must be numeric for
            // Convert.ToInt32.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                filter = filter + " CategoryId=" + drp_Category.SelectedValue.ToString() + " and ";
            }
            // The check uses the visible item text "All", while the clause uses DropDownList.Text,
            // which is the selected value.
            if (drp_Designation.SelectedItem.Text != "All")
            {
                filter = filter + " Designation='" + EscapeFilterValue(drp_Designation.Text) + "' and ";
            }
            if (drp_Location.SelectedItem.Text != "All")
            {
                filter = filter + " Location='" + EscapeFilterValue(drp_Location.Text) + "' and ";
            }
            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                filter = filter + " EmployementType='" + EscapeFilterValue(drp_EmploymentType.Text) + "' and ";
            }
            filter += " EmployeeId>0) and ";
        }
        if (chk_IsFilterDepartment.Checked)
        {
            // The hidden field holds the picked ids. The appended 0 closes the list after a
            // trailing comma: "3,5," gives DepartmentId in (3,5,0), and an empty value gives in
            // (0).
            filter += "DepartmentId in (";
            filter += SanitizeIdList(hdn_Departments.Value);
            filter += "0) and ";
        }
        // The session must hold a SystemUser, because its IsAdmin is read below without a null
        // check.
        SystemUser systemUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
        if (chk_IsFilterCompany.Checked)
        {
            filter += "CompanyId in (";
            filter += SanitizeIdList(hdn_Companies.Value);
            filter += "0) and ";
        }
        // A non-admin user with assigned companies is always limited to them, whether or not the
        // company checkbox is ticked. This clause is added on top of any company ids the user
        // picked.
        if (!Convert.ToBoolean(systemUser.IsAdmin) && systemUser.strCompanyIds != "")
        {
            filter = filter + " (CompanyId in (" + systemUser.strCompanyIds + ")) and ";
        }
        // Remove cuts from the last "and" to the end, so "CompanyId in (1,0) and " becomes
        // "CompanyId in (1,0) ". An admin with no boxes ticked passes an empty filter.
        if (filter != "" && filter.EndsWith("and "))
        {
            filter = filter.Remove(filter.LastIndexOf("and"));
        }
        EmployeeManagement employeeManagement = new EmployeeManagement();
        // The data layer fills the three ref strings. The trailing commas are then stripped one by
        // one.
        employeeManagement.GetEmployeeIdsDepartmentIds(filter, ref employeeIds, ref departmentIds, ref companyIds);
        if (departmentIds != "" && departmentIds.EndsWith(","))
        {
            departmentIds = departmentIds.Remove(departmentIds.LastIndexOf(","));
        }
        if (employeeIds != "" && employeeIds.EndsWith(","))
        {
            employeeIds = employeeIds.Remove(employeeIds.LastIndexOf(","));
        }
        if (companyIds != "" && companyIds.EndsWith(","))
        {
            companyIds = companyIds.Remove(companyIds.LastIndexOf(","));
        }
        result[0] = employeeIds;
        result[1] = departmentIds;
        result[2] = companyIds;
        return result;
    }

    /// <summary>
    /// Doubling single quotes keeps the value inside its quoted literal, so O'Brien becomes
    /// O''Brien. Null or empty input is returned as is.
    /// </summary>
    private static string EscapeFilterValue(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }
        return value.Replace("'", "''");
    }

    /// <summary>
    /// Only digit characters and commas are kept, so "1, 2;x3" becomes "1,23". char.IsDigit also
    /// accepts non-ASCII Unicode decimal digits. Null or empty input gives "".
    /// </summary>
    private static string SanitizeIdList(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return "";
        }
        StringBuilder builder = new StringBuilder();
        foreach (char character in value)
        {
            if (char.IsDigit(character) || character == ',')
            {
                builder.Append(character);
            }
        }
        return builder.ToString();
    }

    /// <summary>
    /// Expects the array from GetEmployeesIdsDepartmentIds: [0] employees, [1] departments, [2]
    /// companies. The range runs from 00:00 on the first day to 23:59 on the last.
    /// </summary>
    public void CalculateAttendance(string[] array_EmployeesIdsDepartmentIds)
    {
        string employeeIds = array_EmployeesIdsDepartmentIds[0];
        string departmentIds = array_EmployeesIdsDepartmentIds[1];
        string fromDate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00";
        string toDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59";
        ralroNor.Data_Access_Layler.CalculateAttendance calculator = new ralroNor.Data_Access_Layler.CalculateAttendance(fromDate, toDate, departmentIds, employeeIds, array_EmployeesIdsDepartmentIds[2]);
        // Calculation is the only primary stage, so the primary bar is shown full and the
        // secondary bar tracks employees.
        progress.PrimaryTotal = 1;
        progress.PrimaryValue = 1;
        progress.PrimaryPercent = 100;
        double processed = 0d;
        // Splitting an empty id string still yields one element, the empty string, so the loop
        // runs once.
        string[] employeeIdList = employeeIds.Split(',');
        foreach (string employeeId in employeeIdList)
        {
            // When the browser has gone away, Response.End ends the request instead of calculating
            // the remaining employees.
            if (!Response.IsClientConnected)
            {
                Response.End();
                break;
            }
            calculator.CalculateEmployeeAttendance(fromDate, toDate, employeeId, false);
            processed++;
            // Percent is truncated. For example, 2 of 8 employees gives 25, and the estimate
            // becomes (100 - 25) * 100 = 7500.
            int percent = (int)(processed / employeeIdList.Length * 100d);
            progress.SecondaryPercent = percent;
            progress.CurrentOperationText = "Calculating Attendance.." + percent.ToString() + " %";
            progress.TimeEstimated = (100 - percent) * 100;
        }
        progress.OperationComplete = true;
    }

    /// <summary>
    /// Each loader fills one list from the named source, restricted by the session user's company
    /// ids. All six need the session to hold a SystemUser.
    /// </summary>
    private void LoadCompany()
    {
        ListManagement listManagement = new ListManagement();
        listManagement.GetItems_ListBox("Company", lst_company, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadDepartment()
    {
        ListManagement listManagement = new ListManagement();
        listManagement.GetItems_ListBox("Department", lst_Department, false, (Session["objSystemUser"] as SystemUser).strCompanyIds);
    }

    private void LoadCategory()
    {
        ListManagement listManagement = new ListManagement();
        listManagement.GetItems_ComboBox("Category", drp_Category, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmploymentType()
    {
        ListManagement listManagement = new ListManagement();
        listManagement.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadDesignation()
    {
        ListManagement listManagement = new ListManagement();
        listManagement.GetItems_ComboBox("Designation", drp_Designation, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    private void LoadEmployeeLocation()
    {
        ListManagement listManagement = new ListManagement();
        listManagement.GetItems_ComboBox("Location", drp_Location, "", true, (Session["objSystemUser"] as SystemUser).strCompanyIds, false, false);
    }

    /// <summary>
    /// Writes the text to the page label rather than opening a dialog.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The function closes the RadWindow once the client application has loaded, then removes
        // itself. This stops it from closing the window again on later partial postbacks.
        string script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        // ScriptManager registration lets the script run after UpdatePanel async postbacks as well
        // as after full ones.
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
