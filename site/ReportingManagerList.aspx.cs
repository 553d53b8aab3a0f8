/*
 * Shows and edits the list of reporting managers for one employee. The manager ids come as a
 * comma-delimited list from the ReportTo query value, or from view state once a row has been
 * deleted, and CurrentReportTo picks between the two. The grid's NeedDataSource event loads the
 * matching Employee rows through PopulateDataGrid. The delete command strips one id, writes the
 * shorter list to the employee's record, saves it in view state and rebinds the grid, which raises
 * NeedDataSource again.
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
using System.Data.Sql;
using System.Data.SqlClient;
using Telerik.Web.UI;

public class ReportingManagerList : System.Web.UI.Page
{
    protected ScriptManager ScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected Label lbl_Employeecods;
    protected RadGrid Grid_Employee;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // The name is HTML-encoded, so markup in the query string shows as plain text.
            lbl_Employeecods.Text = "Reporting Managers for Employee - " + HttpUtility.HtmlEncode(Request.QueryString["EmployeeName"]);
        }
    }

    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        ralroNor.Data_Access_Layler.DataGridManagement DataGridManagement = new ralroNor.Data_Access_Layler.DataGridManagement();
        string RecCnt = "0";
        // The zeros close the list's outer commas, so ",12,34," becomes "0,12,34,0"; a null list
        // becomes "00", which is still a valid IN list.
        string Query = "0" + KeepIdCharacters(CurrentReportTo) + "0";
        string Query_Where = "EmployeeId in(" + Query + ")";
        DataTable dtRecords = DataGridManagement.getDataGridRecordsWithMaxRecords("Employee", Query_Where, Convert.ToInt32(RecCnt), "", "");
        Grid_Employee.DataSource = dtRecords;
    }

    protected void Grid_Employee_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Item.Selected = true;
        GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        string UrlvaueCurrent = ((Telerik.Web.UI.GridEditableItem)dataItem)["EmployeeId"].Text;
        string ReportingManagers = KeepIdCharacters(CurrentReportTo);
        // The list keeps a comma at each end, so removing ",12," from ",12,34," leaves ",34,"; the
        // next line also removes the id when it is stored with a leading zero.
        ReportingManagers = ReportingManagers.Replace("," + UrlvaueCurrent + ",", ",");
        ReportingManagers = ReportingManagers.Replace(",0" + UrlvaueCurrent + ",", ",");
        // Removing the only id leaves a single comma, which is stored as an empty list.
        if (ReportingManagers == ",")
        {
            ReportingManagers = "";
        }
        string Query = "Update Employees set ReportTo='" + KeepIdCharacters(ReportingManagers) + "' where EmployeeId=" + KeepIdCharacters(Request.QueryString["EmployeeId"]);
        ralroNor.Data_Access_Layler.EmployeeManagement EmployeeManagement = new ralroNor.Data_Access_Layler.EmployeeManagement();
        EmployeeManagement.UpdateEmployeeReportingManager(Query);
        // Saved in view state so the rebind below and later postbacks read the shorter list
        // instead of the query string.
        CurrentReportTo = ReportingManagers;
        Grid_Employee.Rebind();
        // The text contains "success", so MessageBox shows the success icon despite this argument.
        MessageBox("Employee Reporting Manager deleted successfully.", "Failure");
    }

    private string CurrentReportTo
    {
        // View state wins once set, so the query string only supplies the first list.
        get { return ViewState["ReportTo"] as string ?? Request.QueryString["ReportTo"]; }
        set { ViewState["ReportTo"] = value; }
    }

    private static string KeepIdCharacters(string value)
    {
        // Null passes through unchanged; "1,2;x" becomes "1,2".
        if (value == null)
        {
            return null;
        }
        System.Text.StringBuilder result = new System.Text.StringBuilder();
        foreach (char ch in value)
        {
            if ((ch >= '0' && ch <= '9') || ch == ',')
            {
                result.Append(ch);
            }
        }
        return result.ToString();
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // The check is case-sensitive and overrides whatever icon the caller passed.
        if (str.Contains("success"))
        {
            InformationIcon = "success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Reporting Manager List", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Reporting Manager List", "", "Images//success.png");
        }
    }
}
