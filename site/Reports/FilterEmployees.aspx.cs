/*
 * Shows employees in a Telerik grid, lets the user sort, page and select rows, then transfers to a
 * report page with the selected employee ids. NeedDataSource and SortCommand each build a
 * condition-plus-ordering string and hand it to PopulateDataGrid. PopulateDataGrid loads the table
 * through DataGridManagement, binds it and relabels captions from app settings. The filter button
 * reads the target report and its parameters from the query string, checks URL access, and then
 * calls Server.Transfer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using Telerik.Web.UI;
using ralroNor.Data_Access_Layler;

public partial class FilterEmployees : System.Web.UI.Page
{
    #region Page Event

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    #endregion

    #region Grid Event

    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // The default load keeps rows with EmployeeId above zero, ordered by StringCode and then
        // NumericCode. The string is passed unchanged to the data layer, so it must stay a valid
        // condition followed by an order clause.
        PopulateDataGrid("EmployeeId>0 order by StringCode asc, NumericCode asc");
    }

    #endregion

    #region Populate  data grid

    public void PopulateDataGrid(string FilterExpression)
    {
        DataGridManagement DM = new DataGridManagement();

        // The limit is held as text and converted, so the data call always receives 0 as its
        // maximum-records argument.
        string MaxRecord = "0";
        DataTable resultTable = DM.getDataGridRecordsWithMaxRecords("Employee", FilterExpression, Convert.ToInt32(MaxRecord), "", "");
        Grid_Employee.DataSource = resultTable;    

        // Captions are relabelled after every bind, including binds that come from sorting.
        SetCustomText();
    }

    #endregion

    #region Set Custom Text

    /// <summary>
    /// This function is used to set customized text of employee fields on UI.
    /// </summary>
    private void SetCustomText()
    {
        // If one of these settings is missing, Replace receives null and removes the matched word
        // instead of substituting it.
        string EmployeecustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];

        btn_FilterEmployee.Text = btn_FilterEmployee.Text.Replace("Employee", EmployeecustomText);

        // Replacements run in sequence on each header. "Employee Code" with EmployeeCodeCustomText
        // "Staff No" becomes "Staff No", and any later phrase found inside that new text, such as
        // "Team", is replaced again.
        foreach (GridColumn Column in Grid_Employee.Columns)
        {
            Column.HeaderText = Column.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }

    #endregion

    #region Sort Event For grid

    protected void Grid_Employee_SortCommand(object source, Telerik.Web.UI.GridSortCommandEventArgs e)
    {
        string sortOrder = "";
        // Only the EmployeeCode column gets this pair ordering, with both StringCode and
        // NumericCode in the same direction.
        switch (e.NewSortOrder)
        {
            case Telerik.Web.UI.GridSortOrder.Ascending:
                sortOrder = "StringCode asc , NumericCode asc";
                break;
            case Telerik.Web.UI.GridSortOrder.Descending:
                sortOrder = "StringCode desc , NumericCode desc";
                break;
        }

        string sortColumn = Convert.ToString(e.CommandArgument);
        if (sortColumn == "EmployeeCode" && sortOrder != "")
        {
            string filterExpression = "EmployeeId>0 order by " + sortOrder;
            PopulateDataGrid(filterExpression);
        }
        else
        {
            // Other columns are accepted only when their name is word characters, because the name
            // is concatenated straight into the order clause. For example, "EmployeeName"
            // descending becomes "EmployeeId>0 order by EmployeeName desc".
            if (e.NewSortOrder.ToString() != "" && Regex.IsMatch(sortColumn, @"^\w+$"))
            {
                // The initial "asc" is always overwritten. The leading space that separates column
                // and direction comes from the values assigned below.
                String sort = "asc";
                if (e.NewSortOrder == GridSortOrder.Ascending)
                {
                    sort = " asc";
                }
                else
                {
                    sort = " desc";
                }

                string filterExpression = "EmployeeId>0 order by " + sortColumn + "" + sort;
                PopulateDataGrid(filterExpression);
            }
        }
    }

    #endregion

    #region OnItmeCreated Event Of DataGrid
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            // The pager's size combo is rebuilt with five fixed sizes each time a pager item is
            // created.
            RadComboBox PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            Dictionary<string, string> PageSizeItemsList = new Dictionary<string, string> 
             {                
                {"10","10"},
                {"50","50"},
                {"100","100"},
                {"500","500"},
                {"800","800"}
            };
            PageSizeCombo.Items.Clear();
            foreach (var Item in PageSizeItemsList)
            {
                RadComboBoxItem comboItem = new RadComboBoxItem();
                comboItem.Text = Item.Key;
                comboItem.Value = Item.Value;
                // Each item records the owning table view's client ID so that client-side code can
                // find the grid when the size changes.
                comboItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(comboItem);
            }
            // The grid's current PageSize must be one of the five values. Otherwise
            // FindItemByValue returns null and setting Selected throws.
            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    #endregion

    #region Implementation For Filter Button

    protected void btn_FilterEmployee_OnClick(object sender, EventArgs e)
    {
        int totalCheckedBoxes = 0;
        string selectedEmployeeId = "";
        string selectedEmployeeCode = "";

        // The selected rows are joined with commas and the trailing comma is stripped. Ids 4 and 9
        // give "4,9," and then "4,9".
        foreach (GridDataItem dataItem in Grid_Employee.SelectedItems)
        {
            selectedEmployeeId = selectedEmployeeId + Convert.ToString(dataItem["EmployeeId"].Text) + ",";
            selectedEmployeeCode = selectedEmployeeCode + Convert.ToString(dataItem["EmployeeCode"].Text) + ",";
            totalCheckedBoxes++;
        }
        if (selectedEmployeeId != "")
        {
            selectedEmployeeId = selectedEmployeeId.Remove(selectedEmployeeId.LastIndexOf(','));
            selectedEmployeeCode = selectedEmployeeCode.Remove(selectedEmployeeCode.LastIndexOf(','));
        }

        // to redirect page in same window and also to remain filter
        string pageRedirect = "";
        // ReportType wins over ReportName. Either branch needs the Report key, whose value names
        // the target page. With Report=Attendance and ReportType=X, the result is
        // "Attendance.aspx?ReportType=X&EmployeeIds=4,9".
        if (Request.QueryString["ReportType"] != null)
        {
            pageRedirect = Request.QueryString["Report"].ToString() + ".aspx?ReportType=" + Request.QueryString["ReportType"] + "&EmployeeIds=" + selectedEmployeeId + "";
        }
        else if (Request.QueryString["ReportName"] != null)
        {
            pageRedirect = Request.QueryString["Report"].ToString() + ".aspx?ReportName=" + Request.QueryString["ReportName"] + "&WindowAndLabelTitle=" + Request.QueryString["WindowAndLabelTitle"] + "&EmployeeIds=" + selectedEmployeeId + "";
        }
        if (pageRedirect != "")
        {
            // The query is cut off, the page name is resolved against this page's app-relative
            // path, and URL authorization is checked for a GET. A refusal raises a 403 before the
            // selection count is checked.
            string reportPath = VirtualPathUtility.Combine(Request.AppRelativeCurrentExecutionFilePath, pageRedirect.Substring(0, pageRedirect.IndexOf('?')));
            if (!UrlAuthorizationModule.CheckUrlAccessForPrincipal(reportPath, User, "GET"))
            {
                throw new HttpException(403, "Access denied.");
            }
        }
        // With nothing selected, an alert is shown and no transfer happens.
        if (totalCheckedBoxes == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }
        Server.Transfer(pageRedirect);
    }

    #endregion

    #region Custom Message
    /// <summary>
    /// Every occurrence of "Employee" in the message and title is relabelled. Any message
    /// containing "Success" gets the success image whatever icon the caller passed. The alert is
    /// 500 by 40.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeecustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        str = str.Replace("Employee", EmployeecustomText);

        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
            this.RadWindowManager1.RadAlert(str.Replace("Employee", EmployeecustomText), 500, 40, "Filter Employee".Replace("Employee", EmployeecustomText), "");
        else
            this.RadWindowManager1.RadAlert(str.Replace("Employee", EmployeecustomText), 500, 40, "Filter Employee".Replace("Employee", EmployeecustomText), "", "Images//success.png");
        return;
    }
    #endregion

}
