/*
 * Lets a user pick reporting managers from an employee grid and adds them to each employee whose
 * id is in the EmployeesIds query string. The same query string drives both the grid's filter and
 * the update loop. NeedDataSource calls PopulateDataGrid to bind the grid, which leaves out the
 * employees being edited. The button handler merges the grid's selected rows into each employee's
 * comma-delimited ReportTo value, writes it back and shows an alert. ItemCreated rebuilds the
 * pager's page-size list.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;

public class AssignReportingManager : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected Label lbl_Employeecods;
    protected RadGrid Grid_Employee;
    protected RadButton btn_AssignReportingManager;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The label is set only on the first load; the codes are HTML-encoded before display,
            // and the label's view state carries the text across postbacks.
            lbl_Employeecods.Text = "Assign Reporting Managers for Employee " + HttpUtility.HtmlEncode(Request.QueryString["EmployeesCodes"]);
        }
    }
    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataGridManagement dm = new DataGridManagement();

        string maxrecords = "0";

        string EmployeesIds = Request.QueryString["EmployeesIds"];
        List<string> validEmployeeIds = new List<string>();
        if (EmployeesIds != null)
        {
            foreach (string EmployeeId in EmployeesIds.Split(','))
            {
                int parsedEmployeeId;
                // Only tokens that parse as integers are kept, and they are re-rendered from the
                // parsed value, so "3, x,7" becomes "EmployeeId Not in(3,7)".
                if (int.TryParse(EmployeeId.Trim(), out parsedEmployeeId))
                {
                    validEmployeeIds.Add(parsedEmployeeId.ToString());
                }
            }
        }

        string WhereCondition = "EmployeeId Not in(" + string.Join(",", validEmployeeIds) + ")";

        System.Data.DataTable dtadt = dm.getDataGridRecordsWithMaxRecords("Employee", WhereCondition, Convert.ToInt32(maxrecords), "", "");
        Grid_Employee.DataSource = dtadt;
    }
    protected void btn_AssignReportingManager_OnClick(object sender, EventArgs e)
    {
        string EmployeesIds = Request.QueryString["EmployeesIds"];

        EmployeeManagement _employeemanagement = new EmployeeManagement();

        foreach (string EmployeeId in EmployeesIds.Split(','))
        {
            if (EmployeeId.Trim() != "")
            {
                int parsedEmployeeId;
                if (!int.TryParse(EmployeeId.Trim(), out parsedEmployeeId))
                {
                    continue;
                }

                string sqlquery = "";

                string ExistingReportingManagers = ",";
                // The value from GetEmployeeReportingManager replaces the initial ",", so the
                // merge below starts from the stored list.
                ExistingReportingManagers = _employeemanagement.GetEmployeeReportingManager(parsedEmployeeId.ToString());

                // Each selected manager id is first removed as ",id," and then appended, so it
                // appears once, at the end. For example, with ",4,9," and selections 9 then 5, the
                // list goes ",4," then ",4,9," then ",4,9,5,".
                foreach (GridDataItem item in Grid_Employee.SelectedItems)
                {
                    string NewSelectedManagerId = ((GridEditableItem)item).GetDataKeyValue("EmployeeId").ToString();
                    ExistingReportingManagers= ExistingReportingManagers.Replace("," + NewSelectedManagerId + ",",",");
                    ExistingReportingManagers =ExistingReportingManagers+ NewSelectedManagerId + ",";
                }
                // A leading comma keeps every id wrapped in commas, which the ",id," pattern needs
                // on later merges.
                if(!ExistingReportingManagers.StartsWith(","))
                {
                    ExistingReportingManagers = "," + ExistingReportingManagers;
                }

                // Single quotes in the list are doubled inside the SQL string literal, and the
                // WHERE clause uses the parsed integer id.
                sqlquery = "Update Employees set ReportTo='" + ExistingReportingManagers.Replace("'", "''") + "' where EmployeeId=" + parsedEmployeeId;

                _employeemanagement.UpdateEmployeeReportingManager(sqlquery);
            }
        }
        // The text contains "Success", so MessageBox switches to the success icon despite the
        // "Failure" argument.
        MessageBox("Employees Reporting Manager Assigned Successfully.", "Failure");
    }

    /// <summary>
    /// Each time a pager item is created, its page-size combo is refilled with five sizes. Each
    /// entry carries the owning table view's client id as an ownerTableViewId attribute.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");


            int itemscount = (e.Item as GridPagerItem).Paging.DataSourceCount;

            Dictionary<string, string> pageSizeList = new Dictionary<string, string>();
            pageSizeList.Add("10", "10");
            pageSizeList.Add("50", "50");
            pageSizeList.Add("100", "100");
            pageSizeList.Add("500", "500");
            pageSizeList.Add("800", "800");

            PageSizeComboBox.Items.Clear();
            foreach (var item in pageSizeList)
            {
                RadComboBoxItem comboItem = new RadComboBoxItem();
                comboItem.Text = item.Key;
                comboItem.Value = item.Value;
                comboItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);

                PageSizeComboBox.Items.Add(comboItem);
            }

            // The table view's current PageSize, for example 50, is looked up among these five
            // values, and that entry is marked selected.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    /// <summary>
    /// Any message containing "Success" forces the success icon. Otherwise, "Failure" shows a plain
    /// alert and any other icon value shows the success image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        //InformationIcon="Failure","Success","Information","Alert"
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";

        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Reporting Manager", "");
            
        }
        else
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Reporting Manager", "", "Images//success.png");
        }
        
    }
}
