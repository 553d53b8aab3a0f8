/*
 * Shows a filterable, paged Telerik grid of employee leave credit records. On the first load both
 * date pickers default to today. The Filter button calls Rebind, which raises NeedDataSource. That
 * handler builds a filter string from the pickers and text boxes, fetches the table through
 * DataGridManagement and then relabels the column headers from appSettings. The pager's page-size
 * list is rebuilt each time a pager item is created.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;
using System.Web.Profile;
using System.Web.SessionState;

public partial class EmployeeLeaveCreditHistory : System.Web.UI.Page, IRequiresSessionState
{
    protected RadScriptManager RadScriptManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadWindowManager RadWindowManager1;
    protected RadDatePicker dtp_FromDate;
    protected RadDatePicker dtp_ToDate;
    protected Label lbl_EmployeeCode;
    protected TextBox txt_EmployeeCode;
    protected Label lbl_EmployeeName;
    protected TextBox txt_EmployeeName;
    protected Button btn_Filter;
    protected RadGrid Grid_EmployeeLeaveCreditHistory;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only on the first request, so postbacks keep the dates the user picked rather than
        // resetting them to today.
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // Runs on every request after the event handlers, so both labels show the configured
        // appSettings text on each render.
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
    }

    protected void Grid_EmployeeLeaveCreditHistory_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // Data is loaded before the headers are relabelled, and both steps run whenever the grid
        // asks for data, including after Rebind.
        PopulateDataGrid();
        SetCustomText();
    }

    private void SetCustomText()
    {
        string EmployeeTextCustomTextFlag = ConfigurationManager.AppSettings["EmployeeCustomText"];

        // Each term is replaced in turn across every column header, so a replacement text that
        // contains a later term, such as "Grade", is itself replaced by that term's setting.
        foreach (GridColumn Column in Grid_EmployeeLeaveCreditHistory.Columns)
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

    public void PopulateDataGrid()
    {
        DataGridManagement dataGridManagement = new DataGridManagement();

        string MaxRows = "0";

        string filterExpression = GenerateFilterExpression();

        // The table is fetched with the filter string from GenerateFilterExpression; the last two
        // arguments are passed as empty strings.
        DataTable dataTable = dataGridManagement.getDataGridRecordsWithMaxRecords("EmployeeLeaveCreditHistory", filterExpression, Convert.ToInt32(MaxRows), "", "");

        Grid_EmployeeLeaveCreditHistory.DataSource = dataTable;
    }

    protected void btn_Filter_OnClick(object sender, EventArgs e)
    {
        // Rebind raises NeedDataSource, so the filter is rebuilt from the current values of the
        // pickers and text boxes.
        Grid_EmployeeLeaveCreditHistory.Rebind();
    }

    public string GenerateFilterExpression()
    {
        string filterExpression = "";

        // The date clause is added only when both pickers have a value; the range runs from 00:00
        // on the start day to 23:59 on the end day, with the dates written inside # delimiters.
        if (dtp_FromDate.SelectedDate.HasValue && dtp_ToDate.SelectedDate.HasValue)
        {
            filterExpression = " CreditedDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# and ";
        }

        if (txt_EmployeeCode.Text.Trim() != "")
        {
            // Single quotes are doubled inside the literal, so for code A'B the clause becomes "
            // EmployeeCode like '%A''B%' and ".
            filterExpression = filterExpression + " EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
        }

        if (txt_EmployeeName.Text.Trim() != "")
        {
            filterExpression = filterExpression + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
        }

        // Every optional clause ends in " and ", and this final condition closes the chain, so
        // with no inputs the whole expression is just this condition.
        filterExpression = filterExpression + " EmployeeLeaveCreditHistoryId>0 ";

        return filterExpression;
    }

    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            GridPagerItem pager = (GridPagerItem)e.Item;
            // The pager template is expected to hold a RadComboBox with this ID.
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int totalRows = pager.Paging.DataSourceCount;
            var items = new Dictionary<string, string>();
            items.Add("10", "10");
            items.Add("50", "50");
            items.Add("100", "100");
            items.Add("500", "500");
            items.Add("1000", "1000");
            items.Add("5000", "5000");
            PageSizeComboBox.Items.Clear();
            foreach (var item in items)
            {
                RadComboBoxItem li = new RadComboBoxItem();
                li.Text = item.Key;
                li.Value = item.Value;
                // Stores the owning table view's client ID on each item for use on the client
                // side.
                li.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(li);
            }
            // Marks the entry matching the table view's current page size as selected.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Shows the message in a 400 by 40 alert window.
        RadWindowManager1.RadAlert(str, 400, 40, "SMS Logs", "");
    }

    protected DefaultProfile Profile
    {
        get
        {
            // Gives typed access to the profile of the current request.
            return (DefaultProfile)Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
}
