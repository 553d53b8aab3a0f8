/*
 * Builds a paged leave summary grid that lists, for each working employee matching the code, name,
 * company and department filters, the allowed, taken and balance figures for up to fifteen leave
 * types in the year chosen in drp_Year. Every filter change rebinds the grid. The grid's
 * NeedDataSource event rebuilds the rows, then labels, shows or hides each leave column triple
 * according to the leave types found and the option picked in rbtnlst_ShowLeaves. Leave type
 * position n maps to grid columns 5+3(n-1), 6+3(n-1) and 7+3(n-1), whose headers end in -Allowed,
 * -Taken and -Balance. Editing runs the other way: Save turns each selected Balance cell back into
 * an employee id and a leave type id through its header text, then writes one balance value for
 * the chosen year.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using ralroNor;
using ralroNor.Data_Access_Layler;
using System.Data;

public partial class EmployeeLeaveSummary : System.Web.UI.Page
{
    /// <summary>
    /// One flag per leave type position, 1 to 15. PopulateDataGrid sets a flag when that position
    /// holds a leave type code, and VisibleInVisibleGridColumn reads the flags to decide which
    /// column triples may be shown. A new page instance is built for each request, so every flag
    /// starts false and holds only what the current bind found.
    /// </summary>
    private bool IsLeaveType1ColumnDisplay = false, IsLeaveType2ColumnDisplay = false, IsLeaveType3ColumnDisplay = false,
                IsLeaveType4ColumnDisplay = false, IsLeaveType5ColumnDisplay = false, IsLeaveType6ColumnDisplay = false,
                IsLeaveType7ColumnDisplay = false, IsLeaveType8ColumnDisplay = false, IsLeaveType9ColumnDisplay = false,
                IsLeaveType10ColumnDisplay = false, IsLeaveType11ColumnDisplay = false, IsLeaveType12ColumnDisplay = false,
                IsLeaveType13ColumnDisplay = false, IsLeaveType14ColumnDisplay = false, IsLeaveType15ColumnDisplay = false;
    /// <summary>
    /// Set by the export commands before exporting. PopulateDataGrid reads it to skip the page
    /// slice, so data bound during an export holds every filtered employee instead of one page.
    /// </summary>
    private bool IsExporting = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Setup runs only on the first request. On postbacks the dropdowns keep the user's choices
        // and the grid is filled through NeedDataSource instead.
        if (!IsPostBack)
        {
            #region "Background Service Running Or Not"

            // The status label reflects the background leave check once, when the page first
            // loads, and is not refreshed on later postbacks.
            ralroNor.Data_Access_Layler.SettingsManagement Settings = new ralroNor.Data_Access_Layler.SettingsManagement();
            if (Settings.IsBackgroundLeaveRunning())
            {
                lbl_RunningMessage.Text = "Running";
                lbl_RunningMessage.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                lbl_RunningMessage.Text = "Not Running";
                lbl_RunningMessage.ForeColor = System.Drawing.Color.Red;
            }

            #endregion

            #region "Import Leave Balance"

            // drp_Year is passed by reference to be filled. Its Text is later used as the year for
            // the leave counts and balances, and btn_Save uses it as the year to update.
            CommonFunction.LoadYear(ref drp_Year);

            #endregion

            #region "Load Employee Filter Tab"

            // Company and department lists are loaded here. GetEmployeeIds treats a selected value
            // of "0" in either list as no filter on that field.
            LoadCompany();

            LoadDepartment();

            #endregion
        }
    }

    #region "Employee Filter Function"

    /// <summary>
    /// Fills drp_Company from the list named "Company" through ListManagement. The remaining
    /// arguments are passed exactly as LoadDepartment passes them.
    /// </summary>
    private void LoadCompany()
    {
        ListManagement Lst = new ListManagement();
        Lst.GetItems_ComboBox("Company", drp_Company, "", true, "", false, false);
    }

    /// <summary>
    /// Fills drp_Department the same way LoadCompany fills drp_Company, using the list named
    /// "Department".
    /// </summary>
    private void LoadDepartment()
    {
        ListManagement Lst = new ListManagement();
        Lst.GetItems_ComboBox("Department", drp_Department, "", true, "", false, false);
    }

    #endregion

    #region "Employee Leave Grid View

    /// <summary>
    /// Changing the year, pressing Filter or changing the Show Leaves option only calls Rebind. The
    /// rows are rebuilt in NeedDataSource, which reads every filter control again at that time.
    /// </summary>
    protected void drp_year_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        Grid_EmployeeLeaveSummary.Rebind();
    }

    /// <summary>
    /// Text filters take effect only when this button rebinds the grid. Typing into the text boxes
    /// alone does not refresh the rows.
    /// </summary>
    protected void btn_Filter_OnClick(object sender, EventArgs e)
    {
        Grid_EmployeeLeaveSummary.Rebind();
    }

    /// <summary>
    /// The leave column visibility depends on this list, so the grid is rebound to apply it through
    /// PopulateDataGrid.
    /// </summary>
    protected void rbtnlst_ShowLeaves_OnSelectedIndexChanged(object sender, EventArgs e)
    {
        Grid_EmployeeLeaveSummary.Rebind();
    }

    /// <summary>
    /// SetCustomText runs after PopulateDataGrid, so its word replacements also pass over the leave
    /// headers that PopulateDataGrid has just written.
    /// </summary>
    protected void Grid_EmployeeLeaveSummary_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        SetCustomText();
    }

    /// <summary>
    /// Applies the configured display names to the four filter labels and to every grid column
    /// header. If an app setting is missing, its value is null: the label shows empty text and
    /// String.Replace with a null new value removes the matched words from the headers.
    /// </summary>
    private void SetCustomText()
    {
        string CustomTextFile = ConfigurationManager.AppSettings["EmployeeCustomText"];

        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_Company.Text = ConfigurationManager.AppSettings["CompanyCustomText"];
        lbl_Department.Text = ConfigurationManager.AppSettings["DepartmentCustomText"];

        // The replacements work on substrings and run in the listed order on every column. For
        // example, a header "Employee Code" becomes the EmployeeCodeCustomText value, and any
        // header that contains "Team" or "Grade" anywhere in it is changed as well.
        foreach (GridColumn column in Grid_EmployeeLeaveSummary.Columns)
        {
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
    /// The body is empty. The page slice is taken in PopulateDataGrid from CurrentPageIndex each
    /// time the grid binds.
    /// </summary>
    protected void Grid_EmployeeLeaveSummary_PageIndexChanged(object source, GridPageChangedEventArgs e)
    {

    }

    /// <summary>
    /// Returns true when the master table has a non-empty filter expression, or at least one
    /// group-by expression, or at least one sort expression. It returns false only when all three
    /// are absent.
    /// </summary>
    public bool ShouldApplysortFilterorGroup()
    {
        return (Grid_EmployeeLeaveSummary.MasterTableView.FilterExpression != "" || (Grid_EmployeeLeaveSummary.MasterTableView.GroupByExpressions.Count > 0 || Grid_EmployeeLeaveSummary.MasterTableView.SortExpressions.Count > 0) ? true : false);
    }

    /// <summary>
    /// Builds the grid's data source in three stages. It fetches the filtered employees and all
    /// leave types, then computes the figures for each employee and each leave type, then sets
    /// column headers and visibility. The leave type order in Dt_LeaveType fixes which LeaveTypeN
    /// fields and which grid columns each type uses.
    /// </summary>
    private void PopulateDataGrid()
    {
        #region "Variable Declaration"

        DataGridManagement DGM = new DataGridManagement();

        EmployeeLeaveEntryManagement LEM = new EmployeeLeaveEntryManagement();

        System.Data.DataTable Dt_Employee = new System.Data.DataTable();
        System.Data.DataTable Dt_LeaveType = new System.Data.DataTable();

        ralroNor.Data_Access_Layler.SettingsManagement Settings = new ralroNor.Data_Access_Layler.SettingsManagement();
        // Only the Month of this setting is used below. January selects the calendar year branch
        // and any other month selects the financial year branch. A null setting converts to
        // DateTime.MinValue, whose month is 1.
        DateTime AttendanceYearStartOn = Convert.ToDateTime(Settings.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn"));
        #endregion

        #region "Table Creation And Data Retrival"

        // The trailing 0 closes the id list. If GetEmployeeIds returns "12,15," the clause reads
        // in(12,15,0), and an empty result gives in(0), so the SQL list is never empty.
        string EmployeeIds = "Employees.EmployeeId in(" + GetEmployeeIds() + "0) ";

        Dt_Employee = DGM.getDataGridRecords("Employee", EmployeeIds, "", "");

        Dt_LeaveType = DGM.getDataGridRecords("LeaveType", "", "", "");

        #endregion

        #region "Grid Operation"

        // Setting EmployeeId as the primary key requires unique ids. DataTable throws if the
        // fetched rows contain the same EmployeeId twice.
        Dt_Employee.PrimaryKey = new DataColumn[] { Dt_Employee.Columns["EmployeeId"] };
        // The virtual count is taken before the slice below, so the pager counts the whole
        // filtered set. For example, 95 employees at a page size of 20 give five pages while only
        // 20 rows are bound.
        Grid_EmployeeLeaveSummary.VirtualItemCount = Dt_Employee.Rows.Count;

        // The zero-based page index times the page size gives the first row to keep. For example,
        // page index 2 with a size of 20 skips 40 rows and takes rows 41 to 60.
        int FirstRow = Grid_EmployeeLeaveSummary.CurrentPageIndex * Grid_EmployeeLeaveSummary.PageSize;
        int PageSize = Grid_EmployeeLeaveSummary.PageSize;

        if (!IsExporting)
        {
            // CopyToDataTable throws on an empty sequence, so the slice is taken only when at
            // least one row lies past FirstRow. Otherwise the whole unsliced table is used.
            if (Dt_Employee.Rows.Count > 0 && Dt_Employee.Rows.Count > FirstRow)
                Dt_Employee = Dt_Employee.AsEnumerable().Skip(FirstRow).Take(PageSize).CopyToDataTable();
        }

        // Output rows go into the typed EmployeeLeaveSummary table, which carries fixed
        // LeaveTypeN, LeaveTypeNTaken, LeaveTypeNBalance and LeaveTypeNAllowed fields that the
        // grid columns bind to.
        Attendance.EmployeeLeaveSummaryDataTable Dt_EmployeeRead = new Attendance.EmployeeLeaveSummaryDataTable();

        foreach (DataRow Dr_Emp in Dt_Employee.Rows)
        {
            // The taken count is looked up by EmployeeId, while the balance lookups below use
            // EmployeeCode.
            string EmployeeId = Dr_Emp["EmployeeId"].ToString();
            Attendance.EmployeeLeaveSummaryRow dr;
            dr = Dt_EmployeeRead.NewEmployeeLeaveSummaryRow();

            dr.EmployeeId = Dr_Emp["EmployeeId"].ToString();
            dr.EmployeeCode = Dr_Emp["EmployeeCode"].ToString();
            dr.EmployeeName = Dr_Emp["EmployeeName"].ToString();
            dr.Designation = Dr_Emp["Designation"].ToString();
            dr.EmployementType = Dr_Emp["EmployementType"].ToString();
            dr.Location = Dr_Emp["Location"].ToString();
            dr.Grade = Dr_Emp["Grade"].ToString();
            dr.Team = Dr_Emp["Team"].ToString();
            dr.CategorySName = Dr_Emp["CategorySName"].ToString();
            dr.CompanyFName = Dr_Emp["CompanyFName"].ToString();
            dr.CompanySName = Dr_Emp["CompanySName"].ToString();
            dr.DepartmentSName = Dr_Emp["DepartmentSName"].ToString();
            // The employee's gender is compared with each leave type's Gender value to tell the
            // "N.C" case from the "N/A" case.
            string Gender = Dr_Emp["Gender"].ToString();

            // Position i+1 ties the leave type to the fields named LeaveType(i+1) and to grid
            // columns 5+3i, 6+3i and 7+3i. The header and visibility code below covers positions 1
            // to 15.
            for (int i = 0; i < Dt_LeaveType.Rows.Count; i++)
            {
                // Every row stores the same codes in the same order because the loop runs over the
                // same Dt_LeaveType for each employee. That is why the column checks below only
                // read row 0.
                dr["LeaveType" + (i + 1)] = Dt_LeaveType.Rows[i]["LeaveTypeCode"].ToString();
                double TakenBalance = 0;
                string LeaveBalance = "";


                // A January year start uses calendar year counts and the selected year's balance
                // alone. Any other start month uses financial year counts and adds the previous
                // year's balance.
                if (AttendanceYearStartOn.Month == 1)
                {
                    TakenBalance = LEM.GetEmployeeLeaveEntryCountByYear(EmployeeId, Dt_LeaveType.Rows[i]["LeaveTypeId"].ToString(), drp_Year.Text);
                    LeaveBalance = LEM.getemployeeLeaveBalanceByLeaveTypeId(Dr_Emp["EmployeeCode"].ToString(), Dt_LeaveType.Rows[i]["LeaveTypeId"].ToString(), drp_Year.Text);
                }
                else
                {
                    TakenBalance = LEM.GetEmployeeLeaveEntryCountByFinancialYear(EmployeeId, Dt_LeaveType.Rows[i]["LeaveTypeId"].ToString(), drp_Year.Text);
                    LeaveBalance = LEM.getemployeeLeaveBalanceByLeaveTypeId(Dr_Emp["EmployeeCode"].ToString(), Dt_LeaveType.Rows[i]["LeaveTypeId"].ToString(), drp_Year.Text);
                    // The previous year is the selected year minus one, parsed as Int16. For
                    // example, "2024" becomes "2023".
                    string PreviousLeaveBalance = LEM.getemployeeLeaveBalanceByLeaveTypeId(Dr_Emp["EmployeeCode"].ToString(), Dt_LeaveType.Rows[i]["LeaveTypeId"].ToString(), (Convert.ToInt16(drp_Year.Text) - 1).ToString());
                    if (!string.IsNullOrEmpty(LeaveBalance))
                    {
                        // The carry-over is added only when the current year has a balance.
                        // Balances of 4 and 2.5 give "6.5", and an empty previous balance adds 0.
                        // An empty current balance stays empty even if the previous year had one.
                        LeaveBalance = (Convert.ToDouble(LeaveBalance) + (string.IsNullOrEmpty(PreviousLeaveBalance) ? 0 : Convert.ToDouble(PreviousLeaveBalance))).ToString();
                    }
                }
                #region "Gender"

                // With no balance found, a leave type whose Gender is "All" or equals the
                // employee's gender is marked "N.C". A leave type for the other gender keeps an
                // empty balance and shows "N/A" below.
                string GenderLeaveType = Dt_LeaveType.Rows[i]["Gender"].ToString();

                if (LeaveBalance == "")
                {
                    if (Dt_LeaveType.Rows[i]["Gender"].ToString().Equals("All") || Gender.Equals(GenderLeaveType))
                    {
                        LeaveBalance = "N.C";
                    }
                }

                #endregion

                // Three outcomes fill each type's three fields. An empty balance writes "N/A" to
                // all three, "N.C" is written to all three, and a real balance writes the numbers.
                if (LeaveBalance == "")
                {
                    dr["LeaveType" + (i + 1) + "Taken"] = "N/A";
                    dr["LeaveType" + (i + 1) + "Balance"] = "N/A";
                    dr["LeaveType" + (i + 1) + "Allowed"] = "N/A";
                }
                else if (LeaveBalance == "N.C")
                {
                    dr["LeaveType" + (i + 1) + "Taken"] = "N.C";
                    dr["LeaveType" + (i + 1) + "Balance"] = "N.C";
                    dr["LeaveType" + (i + 1) + "Allowed"] = "N.C";
                }
                else
                {
                    dr["LeaveType" + (i + 1) + "Taken"] = TakenBalance;
                    dr["LeaveType" + (i + 1) + "Balance"] = LeaveBalance;
                    // Allowed is derived as taken plus balance. For example, 3 taken with a
                    // balance of 6.5 shows 9.5 allowed.
                    dr["LeaveType" + (i + 1) + "Allowed"] = Convert.ToDouble(TakenBalance + Convert.ToDouble(LeaveBalance));
                }
            }

            Dt_EmployeeRead.AddEmployeeLeaveSummaryRow(dr);
        }

        // The data source is complete at this point. The rest of the method only adjusts column
        // headers and visibility.
        Grid_EmployeeLeaveSummary.DataSource = Dt_EmployeeRead;

        #region "Check Column Display Or Not"

        // With no rows every flag stays false, so all leave column triples end up hidden.
        // Otherwise a position counts as present when row 0 holds a code for it.
        if (Dt_EmployeeRead.Rows.Count > 0)
        {
            if (Dt_EmployeeRead.Rows[0]["LeaveType1"].ToString() != "")
            {
                IsLeaveType1ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType2"].ToString() != "")
            {
                IsLeaveType2ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType3"].ToString() != "")
            {
                IsLeaveType3ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType4"].ToString() != "")
            {
                IsLeaveType4ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType5"].ToString() != "")
            {
                IsLeaveType5ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType6"].ToString() != "")
            {
                IsLeaveType6ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType7"].ToString() != "")
            {
                IsLeaveType7ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType8"].ToString() != "")
            {
                IsLeaveType8ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType9"].ToString() != "")
            {
                IsLeaveType9ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType10"].ToString() != "")
            {
                IsLeaveType10ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType11"].ToString() != "")
            {
                IsLeaveType11ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType12"].ToString() != "")
            {
                IsLeaveType12ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType13"].ToString() != "")
            {
                IsLeaveType13ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType14"].ToString() != "")
            {
                IsLeaveType14ColumnDisplay = true;
            }
            if (Dt_EmployeeRead.Rows[0]["LeaveType15"].ToString() != "")
            {
                IsLeaveType15ColumnDisplay = true;
            }
        }
        #endregion

        // Each pass first marks all leave columns 5 to 49 visible, so the hide steps below and
        // VisibleInVisibleGridColumn start from a known state instead of one left by an earlier
        // bind.
        Grid_EmployeeLeaveSummary.Columns[5].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[6].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[7].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[8].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[9].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[10].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[11].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[12].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[13].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[14].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[15].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[16].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[17].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[18].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[19].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[20].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[21].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[22].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[23].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[24].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[25].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[26].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[27].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[28].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[29].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[30].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[31].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[32].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[33].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[34].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[35].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[36].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[37].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[38].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[39].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[40].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[41].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[42].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[43].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[44].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[45].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[46].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[47].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[48].Visible = true;
        Grid_EmployeeLeaveSummary.Columns[49].Visible = true;

        // Present types get headers made from their code plus "-Allowed", "-Taken" and "-Balance",
        // and absent types have their triple hidden. btn_Save relies on the "-Balance" suffix to
        // find the leave type code again.
        if (IsLeaveType1ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[5].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType1"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[6].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType1"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[7].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType1"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[5].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[6].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[7].Visible = false;

        }
        if (IsLeaveType2ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[8].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType2"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[9].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType2"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[10].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType2"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[8].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[9].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[10].Visible = false;
        }

        if (IsLeaveType3ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[11].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType3"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[12].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType3"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[13].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType3"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[11].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[12].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[13].Visible = false;
        }

        if (IsLeaveType4ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[14].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType4"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[15].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType4"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[16].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType4"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[14].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[15].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[16].Visible = false;
        }

        if (IsLeaveType5ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[17].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType5"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[18].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType5"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[19].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType5"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[17].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[18].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[19].Visible = false;
        }

        if (IsLeaveType6ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[20].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType6"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[21].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType6"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[22].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType6"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[20].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[21].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[22].Visible = false;
        }

        if (IsLeaveType7ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[23].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType7"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[24].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType7"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[25].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType7"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[23].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[24].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[25].Visible = false;
        }

        if (IsLeaveType8ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[26].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType8"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[27].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType8"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[28].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType8"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[26].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[27].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[28].Visible = false;
        }

        if (IsLeaveType9ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[29].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType9"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[30].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType9"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[31].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType9"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[29].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[30].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[31].Visible = false;
        }

        if (IsLeaveType10ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[32].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType10"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[33].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType10"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[34].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType10"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[32].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[33].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[34].Visible = false;
        }

        if (IsLeaveType11ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[35].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType11"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[36].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType11"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[37].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType11"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[35].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[36].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[37].Visible = false;
        }

        if (IsLeaveType12ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[38].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType12"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[39].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType12"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[40].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType12"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[38].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[39].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[40].Visible = false;
        }

        if (IsLeaveType13ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[41].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType13"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[42].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType13"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[43].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType13"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[41].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[42].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[43].Visible = false;
        }

        if (IsLeaveType14ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[44].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType14"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[45].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType14"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[46].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType14"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[44].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[45].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[46].Visible = false;
        }

        if (IsLeaveType15ColumnDisplay)
        {
            Grid_EmployeeLeaveSummary.Columns[47].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType15"].ToString() + "-Allowed";
            Grid_EmployeeLeaveSummary.Columns[48].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType15"].ToString() + "-Taken";
            Grid_EmployeeLeaveSummary.Columns[49].HeaderText = Dt_EmployeeRead.Rows[0]["LeaveType15"].ToString() + "-Balance";
        }
        else
        {
            Grid_EmployeeLeaveSummary.Columns[47].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[48].Visible = false;
            Grid_EmployeeLeaveSummary.Columns[49].Visible = false;
        }

        // The options are checked from index 3 down to 0: All, Leave Balance, Leave Allowed, Leave
        // Taken. When no item is selected, the visibility set above stays as it is.
        if (rbtnlst_ShowLeaves.Items[3].Selected == true)
        {
            VisibleInVisibleGridColumn("All");
        }
        else if (rbtnlst_ShowLeaves.Items[2].Selected == true)
        {
            VisibleInVisibleGridColumn("Leave Balance");
        }
        else if (rbtnlst_ShowLeaves.Items[1].Selected == true)
        {
            VisibleInVisibleGridColumn("Leave Allowed");
        }
        else if (rbtnlst_ShowLeaves.Items[0].Selected == true)
        {
            VisibleInVisibleGridColumn("Leave Taken");
        }
        #endregion
    }

    /// <summary>
    /// Builds a SQL filter from the four filter controls and returns the matching employee ids as
    /// produced by EmployeeManagement. PopulateDataGrid places that string inside an in(...) list.
    /// </summary>
    public string GetEmployeeIds()
    {
        string FilterExpression = "";
        EmployeeManagement EM = new EmployeeManagement();
        string DepartmentIds = "";
        string EmployeeIds = "";

        if (txt_EmployeeCode.Text != "")
        {
            // Single quotes are doubled inside the LIKE pattern, and the text is matched anywhere
            // in the code or name.
            FilterExpression = FilterExpression + "EmployeeCode like '%" + txt_EmployeeCode.Text.Replace("'", "''") + "%' and ";
        }

        if (txt_EmployeeName.Text != "")
        {
            FilterExpression = FilterExpression + "EmployeeName like '%" + txt_EmployeeName.Text.Replace("'", "''") + "%' and ";
        }
        // A selected value of "0" skips the filter. Other values are parsed as Int64, so a
        // non-numeric value throws FormatException before any query runs.
        if (drp_Company.SelectedValue != "0")
        {
            FilterExpression = FilterExpression + "CompanyId=" + Convert.ToInt64(drp_Company.SelectedValue).ToString() + " and ";
        }
        if (drp_Department.SelectedValue != "0")
        {
            FilterExpression = FilterExpression + "DepartmentId=" + Convert.ToInt64(drp_Department.SelectedValue).ToString() + " and ";
        }
        // Each earlier fragment ends in " and ", and this fixed tail completes the expression. For
        // example, code A1 with company 3 gives "EmployeeCode like '%A1%' and CompanyId=3 and
        // EmployeeId>0 and Status='Working' and RecordStatus=1".
        FilterExpression = FilterExpression + " EmployeeId>0 and Status='Working' and RecordStatus=1";

        // The call fills both reference strings, and only EmployeeIds is returned to the caller.
        EM.GetEmployeeIdsDepartmentIdsForLeave(FilterExpression, ref EmployeeIds, ref DepartmentIds);
        return EmployeeIds;
    }

    /// <summary>
    /// Shows only the requested kind of leave column. It first hides columns 5 through 40, then
    /// turns on, for each present leave type, the column at offset 0 (Allowed), 1 (Taken) or 2
    /// (Balance) of that type's triple, or all three.
    /// </summary>
    public void VisibleInVisibleGridColumn(string showItem)
    {
        Grid_EmployeeLeaveSummary.Columns[5].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[6].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[7].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[8].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[9].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[10].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[11].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[12].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[13].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[14].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[15].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[16].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[17].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[18].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[19].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[20].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[21].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[22].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[23].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[24].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[25].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[26].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[27].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[28].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[29].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[30].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[31].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[32].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[33].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[34].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[35].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[36].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[37].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[38].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[39].Visible = false;
        Grid_EmployeeLeaveSummary.Columns[40].Visible = false;
        // Each case tests the IsLeaveTypeNColumnDisplay flags, so a position without a leave type
        // code is never shown, whatever option is chosen.
        switch (showItem)
        {
            // "All" shows the whole triple of every present leave type.
            case "All":
                if (IsLeaveType1ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[5].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[6].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[7].Visible = true;
                }

                if (IsLeaveType2ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[8].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[9].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[10].Visible = true;
                }

                if (IsLeaveType3ColumnDisplay)
                {

                    Grid_EmployeeLeaveSummary.Columns[11].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[12].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[13].Visible = true;
                }

                if (IsLeaveType4ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[14].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[15].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[16].Visible = true;
                }

                if (IsLeaveType5ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[17].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[18].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[19].Visible = true;
                }

                if (IsLeaveType6ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[20].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[21].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[22].Visible = true;
                }

                if (IsLeaveType7ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[23].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[24].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[25].Visible = true;
                }

                if (IsLeaveType8ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[26].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[27].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[28].Visible = true;
                }

                if (IsLeaveType9ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[29].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[30].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[31].Visible = true;
                }

                if (IsLeaveType10ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[32].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[33].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[34].Visible = true;
                }

                if (IsLeaveType11ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[35].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[36].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[37].Visible = true;
                }

                if (IsLeaveType12ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[38].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[39].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[40].Visible = true;
                }

                if (IsLeaveType13ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[41].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[42].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[43].Visible = true;
                }

                if (IsLeaveType14ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[44].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[45].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[46].Visible = true;
                }

                if (IsLeaveType15ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[47].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[48].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[49].Visible = true;

                }
                break;
            // "Leave Taken" shows only the middle column of each triple, for example column 6 of 5
            // to 7.
            case "Leave Taken":
                if (IsLeaveType1ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[5].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[6].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[7].Visible = false;
                }

                if (IsLeaveType2ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[8].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[9].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[10].Visible = false;
                }

                if (IsLeaveType3ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[11].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[12].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[13].Visible = false;
                }

                if (IsLeaveType4ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[14].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[15].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[16].Visible = false;
                }

                if (IsLeaveType5ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[17].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[18].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[19].Visible = false;
                }

                if (IsLeaveType6ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[20].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[21].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[22].Visible = false;
                }

                if (IsLeaveType7ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[23].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[24].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[25].Visible = false;
                }

                if (IsLeaveType8ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[26].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[27].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[28].Visible = false;
                }

                if (IsLeaveType9ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[29].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[30].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[31].Visible = false;
                }

                if (IsLeaveType10ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[32].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[33].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[34].Visible = false;
                }

                if (IsLeaveType11ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[35].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[36].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[37].Visible = false;
                }

                if (IsLeaveType12ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[38].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[39].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[40].Visible = false;
                }

                if (IsLeaveType13ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[41].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[42].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[43].Visible = false;
                }

                if (IsLeaveType14ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[44].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[45].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[46].Visible = false;
                }

                if (IsLeaveType15ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[47].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[48].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[49].Visible = false;

                }
                break;
            // "Leave Allowed" shows only the first column of each triple, for example column 8 of
            // 8 to 10.
            case "Leave Allowed":
                if (IsLeaveType1ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[5].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[6].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[7].Visible = false;
                }

                if (IsLeaveType2ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[8].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[9].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[10].Visible = false;
                }

                if (IsLeaveType3ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[11].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[12].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[13].Visible = false;
                }

                if (IsLeaveType4ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[14].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[15].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[16].Visible = false;
                }

                if (IsLeaveType5ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[17].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[18].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[19].Visible = false;
                }

                if (IsLeaveType6ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[20].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[21].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[22].Visible = false;
                }

                if (IsLeaveType7ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[23].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[24].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[25].Visible = false;
                }

                if (IsLeaveType8ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[26].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[27].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[28].Visible = false;
                }

                if (IsLeaveType9ColumnDisplay)
                {

                    Grid_EmployeeLeaveSummary.Columns[29].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[30].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[31].Visible = false;
                }

                if (IsLeaveType10ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[32].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[33].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[34].Visible = false;
                }

                if (IsLeaveType11ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[35].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[36].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[37].Visible = false;
                }

                if (IsLeaveType12ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[38].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[39].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[40].Visible = false;
                }

                if (IsLeaveType13ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[41].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[42].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[43].Visible = false;
                }

                if (IsLeaveType14ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[44].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[45].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[46].Visible = false;
                }

                if (IsLeaveType15ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[47].Visible = true;
                    Grid_EmployeeLeaveSummary.Columns[48].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[49].Visible = false;

                }

                break;
            // "Leave Balance" shows only the last column of each triple. These are the cells
            // btn_Save accepts for editing.
            case "Leave Balance":
                if (IsLeaveType1ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[5].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[6].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[7].Visible = true;
                }

                if (IsLeaveType2ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[8].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[9].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[10].Visible = true;
                }

                if (IsLeaveType3ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[11].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[12].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[13].Visible = true;
                }

                if (IsLeaveType4ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[14].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[15].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[16].Visible = true;
                }

                if (IsLeaveType5ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[17].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[18].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[19].Visible = true;
                }

                if (IsLeaveType6ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[20].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[21].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[22].Visible = true;
                }

                if (IsLeaveType7ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[23].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[24].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[25].Visible = true;
                }

                if (IsLeaveType8ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[26].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[27].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[28].Visible = true;
                }

                if (IsLeaveType9ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[29].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[30].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[31].Visible = true;
                }

                if (IsLeaveType10ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[32].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[33].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[34].Visible = true;
                }

                if (IsLeaveType11ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[35].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[36].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[37].Visible = true;
                }

                if (IsLeaveType12ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[38].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[39].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[40].Visible = true;
                }

                if (IsLeaveType13ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[41].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[42].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[43].Visible = true;
                }

                if (IsLeaveType14ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[44].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[45].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[46].Visible = true;
                }

                if (IsLeaveType15ColumnDisplay)
                {
                    Grid_EmployeeLeaveSummary.Columns[47].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[48].Visible = false;
                    Grid_EmployeeLeaveSummary.Columns[49].Visible = true;

                }

                break;
            // Any other text leaves the columns as the hide step above set them.
            default:
                break;
        }
    }

    /// <summary>
    /// Each export command sets IsExporting before calling the grid's export method, so any bind
    /// that happens during the export takes the full, unsliced employee list.
    /// </summary>
    protected void Grid_EmployeeLeaveSummary_OnItemCommand(object sender, GridCommandEventArgs e)
    {
        if (e.CommandName == "ExportToExcel")
        {
            IsExporting = true;
            Grid_EmployeeLeaveSummary.MasterTableView.ExportToExcel();
        }

        else if (e.CommandName == "ExportToWord")
        {
            IsExporting = true;
            Grid_EmployeeLeaveSummary.MasterTableView.ExportToWord();
        }

        else if (e.CommandName == "ExportToCsv")
        {
            IsExporting = true;
            Grid_EmployeeLeaveSummary.MasterTableView.ExportToCSV();
        }

        else if (e.CommandName == "ExportToPdf")
        {
            IsExporting = true;
            Grid_EmployeeLeaveSummary.MasterTableView.ExportToPdf();
        }
    }

    /// <summary>
    /// Any context menu item opens the balance edit dialog on the client. The clicked item is not
    /// inspected.
    /// </summary>
    protected void RadContextMenu_EmployeeLeaveSummary_OnItemClick(object sender, RadMenuEventArgs e)
    {
        // The function runs once on the client load event and then removes itself, so later
        // partial postbacks do not reopen the dialog. $find locates the dialog by its rendered
        // ClientID.
        string script = "function f(){$find(\"" + EditLeaveBalanceDialog.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "key", script, true);
    }

    /// <summary>
    /// Writes the value from txt_ActualLeave as the balance of every selected Balance cell for the
    /// selected year. Each cell supplies one employee id and one leave type id, and the two lists
    /// are kept in step.
    /// </summary>
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        #region "VARIABLE DECLARATION"

        string EmployeeIds = "";
        string LeaveType = "";
        string LeaveTypeIds = "";
        string LeaveTypeId = "";
        #endregion

        #region "GET THE SELECTED CELL RECORD"
        ralroNor.Data_Access_Layler.LeaveTypeManagement LM = new ralroNor.Data_Access_Layler.LeaveTypeManagement();
        // The employee id comes from the row's EmployeeId cell text, and the leave type comes from
        // the selected cell's column header.
        foreach (GridTableCell dataItem in Grid_EmployeeLeaveSummary.SelectedCells)
        {
            GridDataItem Gi = dataItem.Item as GridDataItem;
            EmployeeIds = EmployeeIds + Gi["EmployeeId"].Text + ",";
            LeaveType = dataItem.Column.HeaderText;
            // Only headers containing "-Balance" are accepted. Stripping the suffix gives back the
            // leave type code that PopulateDataGrid put into the header.
            if (LeaveType.Contains("-Balance"))
            {
                LeaveType = LeaveType.Replace("-Balance", "");
                LeaveTypeId = LM.GetLeaveTypeIdByLeaveTypeCode(LeaveType);
                if (LeaveTypeId == "")
                {
                    // A code with no matching leave type id is sent as "0", so both lists still
                    // hold one entry per selected cell.
                    LeaveTypeId = "0";
                }
                LeaveTypeIds = LeaveTypeIds + LeaveTypeId + ",";
            }
            else
            {
                // The method returns before the update loop, so a selection that mixes Balance
                // cells with any other cell writes nothing.
                MessageBox("Only Leave Balance can be updated.", "Failure");
                return;
            }
        }

        // The trailing comma is removed so Split does not produce an empty last entry. For
        // example, "7,9," becomes "7,9".
        if (EmployeeIds.EndsWith(","))
        {
            EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
        }

        if (LeaveTypeIds.EndsWith(","))
        {
            LeaveTypeIds = LeaveTypeIds.Remove(LeaveTypeIds.LastIndexOf(","));
        }

        #endregion
        ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement ELEM = new ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement();
        double ActualLeaveValue = Convert.ToDouble(txt_ActualLeave.Text);
        // With no cell selected, both strings are empty, and Split returns one empty entry for
        // each list. The loop then makes a single update call with empty ids.
        string[] EmployeeIdList = EmployeeIds.Split(',');
        string[] LeaveTypeIdList = LeaveTypeIds.Split(',');
        // Entry k of each list comes from the same selected cell, so the pairs match. Selecting
        // the Balance cells of employees 7 and 9 gives two calls, each with the same value and
        // year.
        for (int k = 0; k < EmployeeIdList.Length && k < LeaveTypeIdList.Length; k++)
        {
            ELEM.UpdateEmployeeLeaveBalanceByEmployeeIds(EmployeeIdList[k], LeaveTypeIdList[k], ActualLeaveValue, drp_Year.Text);
        }
        // This message contains "Success", so MessageBox shows it with the success image.
        MessageBox("Employee Actual Leave Balance Updated Successfully.", "Success");
    }

    /// <summary>
    /// Shows a RadAlert titled "Employee Leave Summary". Any message containing "Success" forces
    /// the success image, whatever icon argument was passed. Otherwise "Failure", the default,
    /// shows no image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Employee Leave Summary", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Employee Leave Summary", "", "Images//success.png");
        }
    }

    /// <summary>
    /// Places the message inside a single-quoted JavaScript alert. Script blocks registered with
    /// the same type and the key "Login" are added to the page only once per request.
    /// </summary>
    private void AlertMessageBox(string str)
    {
        string script = "alert('" + str + "')";
        ScriptManager.RegisterClientScriptBlock(Page, this.GetType(), "Login", script, true);
    }

    /// <summary>
    /// Uses the same run-once load handler pattern as the context menu, but closes
    /// EditLeaveBalanceDialog instead of showing it.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        string script = "function f(){$find(\"" + EditLeaveBalanceDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", script, true);
    }

    #endregion
}
