/*
 * An admin page for assigning one restricted holiday, taken from a dropdown, to the employees
 * selected in a grid. The grid gets its rows through `PopulateDataGrid`, which both the
 * need-data-source handler and the sort handler call with a filter-and-order string. That string
 * always keeps `EmployeeId>0`. On the button click, the page gathers the selected rows and reads
 * the holiday date from the dropdown text. It then builds one leave entry and hands it to the
 * leave manager. The manager's result text is reworded and shown in a Telerik alert through
 * `MessageBox`.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
public class AssignEmployeeRestrictedHoliday : System.Web.UI.Page
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected System.Web.UI.WebControls.DropDownList drp_Holiday;
    protected System.Web.UI.WebControls.CheckBox chk_IsApproved;
    protected System.Web.UI.WebControls.TextBox txt_ApprovedBy;
    protected System.Web.UI.WebControls.TextBox txt_Remarks;
    protected Telerik.Web.UI.RadGrid Grid_Employee;
    protected Telerik.Web.UI.RadButton btn_AssignRestrictedHoliday;
    protected Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region Page Load

    /// <summary>
    /// Only on the first request does the holiday list get filled and the approver box get the
    /// login name of the `SystemUser` kept in session. Postbacks keep whatever the user typed.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            LoadRestrcitedHoliday();

            txt_ApprovedBy.Text = (Session["objSystemUser"] as SystemUser).LoginName;
        }
    }
    protected void Grid_Employee_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        // Telerik raises this handler whenever the grid needs rows. Any column filter the user set
        // is put in front of the fixed condition and order, so both parts reach the data layer as
        // one string.
        string filterExpression = Grid_Employee.MasterTableView.FilterExpression;//filter
        if (filterExpression.Trim() == "")
        {
            PopulateDataGrid("EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
        else
        {
            PopulateDataGrid(filterExpression + " and EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
    }
    /// <summary>
    /// The whole expression, including its `order by` part, goes to the data layer unchanged as a
    /// where-clause string. The header text is re-applied after every load.
    /// </summary>
    public void PopulateDataGrid(string FilterExpression)
    {
        DataGridManagement DataGrid = new DataGridManagement();
        string MaxRecords = "0";

        DataTable dt = DataGrid.getDataGridRecordsWithMaxRecords("Employee", FilterExpression, Convert.ToInt32(MaxRecords)
         , "", "");
        Grid_Employee.DataSource = dt;

        SetCustomText();

    }

    /// <summary>
    /// The default wording in the button and the column headers is swapped for labels from app
    /// settings. The two-word headers are replaced before the single words, so a header "Employee
    /// Code" takes the code label in one step.
    /// </summary>
    private void SetCustomText()
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];

        btn_AssignRestrictedHoliday.Text = btn_AssignRestrictedHoliday.Text.Replace("Employee", EmployeeCustomText);

        foreach (Telerik.Web.UI.GridColumn col in Grid_Employee.Columns)
        {
            col.HeaderText = col.HeaderText.Replace("Employee Code", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Employee Name", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Company", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Department", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Category", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Designation", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Employment Type", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Grade", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Team", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
        }

    }
    /// <summary>
    /// A sort reloads the grid without the current filter expression. Sorting on `EmployeeCode`
    /// orders by `StringCode` and then `NumericCode`, in the same direction for both.
    /// </summary>
    protected void Grid_Employee_SortCommand(object source, Telerik.Web.UI.GridSortCommandEventArgs e)
    {

        string sortColumne = "";
        switch (e.NewSortOrder)
        {
            case Telerik.Web.UI.GridSortOrder.Ascending: sortColumne = "StringCode asc , NumericCode asc"; break;
            case Telerik.Web.UI.GridSortOrder.Descending: sortColumne = "StringCode desc , NumericCode desc"; break;

        }
        // Any other column's `CommandArgument` is put straight into the `order by` clause. For
        // example, `EmployeeName` ascending gives "EmployeeId>0 order by EmployeeName asc".
        if (Convert.ToString(e.CommandArgument) == "EmployeeCode" && sortColumne != "")
        {

            string filter = "EmployeeId>0 order by " + sortColumne;
            PopulateDataGrid(filter);
        }
        else if (e.NewSortOrder.ToString() != "")
        {
            string sortOrder = "asc";

            if (e.NewSortOrder == Telerik.Web.UI.GridSortOrder.Ascending)
                sortOrder = " asc";
            else
                sortOrder = " desc";
            string FilterExpression = "EmployeeId>0 order by " + e.CommandArgument + sortOrder;
            PopulateDataGrid(FilterExpression);
        }
    }

    /// <summary>
    /// Fills `drp_Holiday` from the `RestrcitedHoliday` list. The click handler later parses the
    /// date out of each item's text.
    /// </summary>
    private void LoadRestrcitedHoliday()
    {
        ListManagement objList = new ListManagement();
        objList.GetItems_ComboBox("RestrcitedHoliday",drp_Holiday, "", false, "", false, false);
    }
    /// <summary>
    /// Builds a single `EmployeeLeaveEntry` whose parallel `EmployeeCodes` and `EmployeeIds` lists
    /// hold every selected employee. One call to `AssignEmployeeLeaveEntry` then assigns the
    /// holiday to all of them.
    /// </summary>
    protected void btn_AssignRestrictedHoliday_OnClick(object sender, EventArgs e)
    {
        SystemUser Admin = (Session["objSystemUser"] as SystemUser);
        EmployeeLeaveEntryManagement objEmployeeLeaveManagement = new EmployeeLeaveEntryManagement();
        EmployeeLeaveEntry objLeave = new EmployeeLeaveEntry();
        objLeave.EmployeeCodes = new ArrayList();
        objLeave.EmployeeIds = new ArrayList();
        string tStatus = "1.00";
        objLeave.LeaveStatus = tStatus;
        objLeave.LeaveDuration = 0;
        int IsEmployeeSelected = 0;

        // The "None" item is checked first, before the holiday details are fetched or the grid is
        // read.
        if (drp_Holiday.Text == "None")
        {
            MessageBox("Please select Restricted Holiday.");
            return;
        }

        string CompanyId = "0";

        HolidayManagement ObjHoliday = new HolidayManagement();
        // `SelectedValue` must fit in a 16-bit integer for this conversion.
        ObjHoliday.GetHolidayDetails(Convert.ToInt16(drp_Holiday.SelectedValue));
        foreach (Telerik.Web.UI.GridDataItem curRow in Grid_Employee.SelectedItems)
        {
            // The id comes from the grid's data keys, while the code and company come from the
            // text of the visible cells.
            int EmployeeId = Convert.ToInt32(((Telerik.Web.UI.GridEditableItem)curRow).GetDataKeyValue("EmployeeId"));

            string EmployeeCode = Convert.ToString((((Telerik.Web.UI.GridEditableItem)curRow)["EmployeeCode"]).Text);

            string strCompanyId = Convert.ToString((((Telerik.Web.UI.GridEditableItem)curRow)["CompanyId"]).Text);


            if (CompanyId != "0" && CompanyId != strCompanyId)
            {
                string crMessage = "Restricted Holdiday is not applicable for the user - " + EmployeeCode;

            }
            else
            {
                // The code and id are added at the same position in their lists, so index i in
                // both lists refers to the same employee.
                objLeave.EmployeeCodes.Add(EmployeeCode);
                objLeave.EmployeeIds.Add(EmployeeId.ToString());
                IsEmployeeSelected++;
            }

        }


        string ExceedPeriod = string.Empty;

        Hashtable htLeaveSchemeLeaveBalance = new Hashtable();

        if (drp_Holiday.SelectedItem == null)
        {
            MessageBox("Please select the restricted Holidy.");
            return;
        }
        // The item text is expected as "name (date)". Splitting at '(' and taking element 1 gives
        // "date)", and removing ')' leaves text that `Convert.ToDateTime` can parse. Text without
        // a '(' makes element 1 out of range.
        string strDate = drp_Holiday.SelectedItem.ToString();
        DateTime Date = Convert.ToDateTime(strDate.Split('(')[1].ToString().Replace(")",""));

        // This check runs only after the date has been parsed, so a malformed holiday text fails
        // before the empty-selection message can appear.
        if (IsEmployeeSelected == 0)
        {
            MessageBox("Please select at least one Employee.");
            return;
        }
        objLeave.LeaveTypeId = 1;

        // The start and end dates are the same day in ISO format, so the entry covers exactly that
        // one day.
        objLeave.LeaveDate = Date.ToString("yyyy-MM-dd");

        objLeave.ToDate = Date.ToString("yyyy-MM-dd");


        objLeave.IsApproved = Convert.ToInt32(chk_IsApproved.Checked);
        // The approver name is sent only when the approved box is ticked. Otherwise it is an empty
        // string and the status is "Applied".
        objLeave.ApprovedBy = chk_IsApproved.Checked ? txt_ApprovedBy.Text.Trim() : "";
        objLeave.Remarks = txt_Remarks.Text;


        objLeave.LastModifiedBy = Admin.LoginName;
        objLeave.Reason = txt_Remarks.Text;
        objLeave.ApplicableSession = ("All");
        objLeave.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        if (chk_IsApproved.Checked)
            objLeave.LeaveApplicationStatus = "Approved";
        else
            objLeave.LeaveApplicationStatus = "Applied";

        objEmployeeLeaveManagement = new EmployeeLeaveEntryManagement();
        string Message = objEmployeeLeaveManagement.AssignEmployeeLeaveEntry(objLeave, ExceedPeriod);

        // Each line of the manager's message becomes an HTML line break, and the generic leave
        // wording is swapped for restricted-holiday wording.
        Message = Message.Replace(Environment.NewLine, ".</br>");

        Message = Message.Replace("No more leaves are available for this leave type", "does not have any restricted holiday balance");
        Message = Message.Replace("Leave Assigned Successfully", "Restricted Holiday Assigned Successfully");
        MessageBox(Message);
    }


    /// <summary>
    /// For the pager row, the page-size combo is rebuilt with fixed sizes. Each item carries the
    /// owning table view's client ID in an `ownerTableViewId` attribute. The item matching the
    /// current `PageSize` is then selected, so that size must be one of the listed values.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item is Telerik.Web.UI.GridPagerItem)
        {
            Telerik.Web.UI.RadComboBox PageSizeCombo = (Telerik.Web.UI.RadComboBox)e.Item.FindControl("PageSizeComboBox");


            int dataCount = ((Telerik.Web.UI.GridPagerItem)e.Item).Paging.DataSourceCount;

            Dictionary<string, string> dicPageSize = new Dictionary<string, string>();
            dicPageSize.Add("10", "10");
            dicPageSize.Add("50", "50");
            dicPageSize.Add("100", "100");
            dicPageSize.Add("500", "500");
            dicPageSize.Add("800", "800");

            PageSizeCombo.Items.Clear();
            foreach (var dic in dicPageSize)
            {
                Telerik.Web.UI.RadComboBoxItem ItemPageSize = new Telerik.Web.UI.RadComboBoxItem();
                ItemPageSize.Text = dic.Key;
                ItemPageSize.Value = dic.Value;
                ItemPageSize.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(ItemPageSize);

            }
            PageSizeCombo.FindItemByValue((e.Item.OwnerTableView.PageSize).ToString()).Selected = true;

        }
    }

    /// <summary>
    /// Any text containing "Success" is shown with the success image, whatever `InformationIcon`
    /// the caller passed. Everything else uses the plain alert. Both alerts are 500 by 40, and
    /// "Employee" in the text and the title is replaced by the configured label.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        str = str.Replace("Employee", EmployeeCustomText);

        if (str.Contains("Success")) InformationIcon = "Success";
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 500, 40, "Assign Employees Restricted Holiday".Replace("Employee", EmployeeCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 500, 40, "Assign Employees Restricted Holiday".Replace("Employee", EmployeeCustomText), "", "Images//success.png");
        }

    }

    #endregion

}
