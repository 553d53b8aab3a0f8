/*
 * Lists employees in a Telerik grid and, for the selected employees and a date range, files
 * comp-off grant requests day by day. Page_Load sets default values on first load, and
 * NeedDataSource and SortCommand both reload the grid through PopulateDataGrid. PopulateDataGrid
 * also rewrites the button and column labels from appSettings. The credit handler validates the
 * dates and selection, then fetches all attendance rows for the range in one query. It then walks
 * each selected employee and each day, and collects one message line per day that has a row. That
 * text is shown in a single RadAlert.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Telerik.Web.UI;
using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;

public partial class AssignEmployeeCompOffAccrual : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // On first load, the session must already hold a SystemUser under objSystemUser, or
        // LoginName is read from null. Both pickers start at today with no time part.
        if (!IsPostBack)
        {
            txt_ApprovedBy.Text = (Session["objSystemUser"] as SystemUser).LoginName;
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
        }
    }

    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
         // The filter string carries both the where condition and the order-by clause, so the
         // default listing is StringCode then NumericCode ascending.
         PopulateDataGrid("EmployeeId>0 order by StringCode asc, NumericCode asc");
    }

    public void PopulateDataGrid(string FilterExpression)
    {
        DataGridManagement obj = new DataGridManagement();
        string MaxRecords = "0";
        DataTable dt = obj.getDataGridRecordsWithMaxRecords("Employee", FilterExpression, Convert.ToInt32(MaxRecords), "", "");
        Grid_Employee.DataSource = dt;
        // Labels are rewritten on every load of the data, not only on first load.
        SetCustomText();
    }

    private void SetCustomText()
    {
        // If an appSettings key is missing, the value is null, and String.Replace with a null
        // replacement deletes the matched text.
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        btn_CreditCompOff.Text = btn_CreditCompOff.Text.Replace("Employee", EmployeeCustomText);

        foreach (GridColumn Gcol in Grid_Employee.Columns)
        {
            // The replacements run in sequence on the same header, so a later pattern can match
            // text that an earlier replacement produced; for example, a header "Employee Code"
            // becomes the EmployeeCodeCustomText value.
            Gcol.HeaderText = Gcol.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            Gcol.HeaderText = Gcol.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            Gcol.HeaderText = Gcol.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            Gcol.HeaderText = Gcol.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            Gcol.HeaderText = Gcol.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            Gcol.HeaderText = Gcol.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            Gcol.HeaderText = Gcol.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            Gcol.HeaderText = Gcol.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            Gcol.HeaderText = Gcol.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);


        }
    }

    protected void Grid_Employee_SortCommand(object source, GridSortCommandEventArgs e)
    {
        string GridSortExpression = "";
        // NewSortOrder None matches neither case and leaves GridSortExpression empty.
        switch (e.NewSortOrder)
        {
            case GridSortOrder.Ascending:
                GridSortExpression = "StringCode asc , NumericCode asc";
                break;
            case GridSortOrder.Descending:
                GridSortExpression = "StringCode desc , NumericCode desc";
                break;
        }
        // The employee code column sorts on two underlying columns, StringCode then NumericCode,
        // in the same direction.
        if (Convert.ToString(e.CommandArgument) == "EmployeeCode")
	    {
            if (GridSortExpression != "")
		    {
                string FilterExpression = "EmployeeId>0 order by " + GridSortExpression;
                PopulateDataGrid(FilterExpression);
                return;
		    }
	    }

        // An enum's name is never empty, so this block runs whenever the EmployeeCode branch did
        // not return. Ascending gives " asc", and any other order, None included, gives " desc".
        // The leading space is needed because the text is appended directly to the column name.
        if (e.NewSortOrder.ToString() != "")
        {
            string sortbyorder = "asc";
            if (e.NewSortOrder == GridSortOrder.Ascending)
            {
                sortbyorder = " asc";
            }
            else
            {
                sortbyorder = " desc";
            }

            string SortColumn = Convert.ToString(e.CommandArgument);
            // SortColumn is concatenated into the query text. Only a value equal to some rendered
            // column's SortExpression gets through; anything else leaves the grid unchanged.
            if (!IsGridSortExpression(SortColumn))
            {
                return;
            }

            string FilterExpressions = "EmployeeId>0 order by " + SortColumn + sortbyorder;
            PopulateDataGrid(FilterExpressions);
            return;
        }
    }

    private bool IsGridSortExpression(string SortColumn)
    {
        if (string.IsNullOrEmpty(SortColumn))
        {
            return false;
        }
        foreach (GridColumn Gcol in Grid_Employee.MasterTableView.RenderColumns)
        {
            // The comparison is ordinal, so case matters: "employeecode" does not match
            // "EmployeeCode".
            if (string.Equals(Gcol.SortExpression, SortColumn, StringComparison.Ordinal))
            {
                return true;
            }
        }
        return false;
    }

    protected void btn_CreditCompOff_OnClick(object sender, EventArgs e)
    {
        SystemUser ObjUser = Session["objSystemUser"] as SystemUser;

        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date", "Failure");
            return;
        }

        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date", "Failure");
            return;
        }

        // Equal dates are allowed and process a single day.
        if (dtp_FromDate.SelectedDate > dtp_ToDate.SelectedDate)
        {
            MessageBox("From Date cannot be greater than ToDate", "Failure");
            return;
        }

        int SelectedCount = 0;
        string SuccessFailureMessage = "";
        string EmployeeIds = "";
        // Builds a comma list of the selected keys; for example, ids 5 and 9 give "5,9," and then
        // "5,9" after the trailing comma is removed.
        foreach (GridDataItem dataitem1 in Grid_Employee.SelectedItems)
        {
            int EmployeeId1 = Convert.ToInt32(dataitem1.GetDataKeyValue("EmployeeId"));
            EmployeeIds = EmployeeIds + EmployeeId1.ToString() + ",";
        }

        // With no selection the string stays empty, has no trailing comma, and the handler stops
        // here.
        if (EmployeeIds.EndsWith(","))
        {
            EmployeeIds = EmployeeIds.Remove(EmployeeIds.LastIndexOf(","));
        }
        else
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }


        DataTable dt = new DataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();

        // One query covers every selected employee and the whole date range. The dates are also
        // passed separately as yyyy-MM-dd strings.
        string FilterExpression = " AttendanceDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "#  and Employees.EmployeeId in (" + EmployeeIds + ")";
        dt = objDataGridManagement.getDataGridRecords("AttendanceLogs", FilterExpression,
                                                                            dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"),
                                                                            dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));

        if (dt.Rows.Count == 0)
        {
            MessageBox("No Attendance Records Found between these days.", "Failure");
            return;
        }



        foreach (GridDataItem item in Grid_Employee.SelectedItems)
        {
            int EmployeeId = Convert.ToInt32(item.GetDataKeyValue("EmployeeId")); ;
            string EmployeeCode = item["EmployeeCode"].Text;
            SelectedCount = SelectedCount + 1;
            string Notes = string.Empty;
            Hashtable HT = new Hashtable();

            // Formatting to yyyy-MM-dd and parsing back drops the time part, so the loop steps
            // through whole calendar days, ToDate included.
            DateTime FromDate = Convert.ToDateTime((dtp_FromDate.SelectedDate.Value).ToString("yyyy-MM-dd"));
            DateTime ToDate = Convert.ToDateTime(dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
            while (FromDate <= ToDate)
            {
                DataRow[] rows;
                // Rows are matched on the employee and the day's date string; only the first match
                // is used.
                rows = dt.Select("EmployeeId='" + EmployeeId + "' and AttendanceDate='" + FromDate.ToString("yyyy-MM-dd") + "'");

                if (rows.Length > 0)
                {
                    // A CompOff value of "0" means the day does not qualify. It adds a note
                    // instead of a request.
                    if (rows[0]["CompOff"].ToString() == "0")
                    {
                        SuccessFailureMessage = SuccessFailureMessage + "Employee " + EmployeeCode + " is not present on " + FromDate.ToString("dd-MMM-yyyy") + " or Not a Holiday/WeeklyOff on that Day.</br>";
                        // The day is advanced here because continue skips the increment at the
                        // bottom of the loop.
                        FromDate = FromDate.AddDays(1);

                        continue; 
                    }

                    HT = new Hashtable();

                    HT.Add("LeaveTypeId", "2"); // For compoff
                    // LeaveStatus carries the row's CompOff value unchanged.
                    HT.Add("LeaveStatus", rows[0]["CompOff"].ToString());
                    HT.Add("LeaveDuration", "0");

                    HT.Add("EmployeeId", EmployeeId);
                    HT.Add("WOP_HPDate", FromDate.ToString("yyyy-MM-dd"));

                    // The checkbox state is stored as 1 or 0.
                    HT.Add("IsApproved", Convert.ToInt32(chk_IsApproved.Checked));
                    // The approver is taken from the session user, not from txt_ApprovedBy.
                    HT.Add("ApprovedBy", ObjUser.LoginName);

                    HT.Add("Remarks", txt_Remarks.Text);
                    HT.Add("LastModifiedBy", ObjUser.LoginName);

                    // Remarks and Reason are both filled from the same remarks text.
                    HT.Add("Reason", txt_Remarks.Text);

                    EmployeeLeaveEntryManagement ObjEmployeeLMang = new EmployeeLeaveEntryManagement();
                    // One request is made per qualifying day, with Notes always empty.
                    ObjEmployeeLMang.AssignEmployeeCompOffRequest(HT, Notes);

                    SuccessFailureMessage = SuccessFailureMessage + "Employee " + EmployeeCode + " Comp Off Grant Request Applied Successfully on " + FromDate.ToString("dd-MMM-yyyy") + ".</br>";
                }

                // Days without an attendance row are skipped silently and add no message.
                FromDate = FromDate.AddDays(1);
            }
        }

        if (SelectedCount == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }
        if (SuccessFailureMessage != "")
        {
            // Passed as Failure, but MessageBox switches the icon when the text contains
            // "Success". So one successful day gives the whole combined message the success icon.
            MessageBox(SuccessFailureMessage, "Failure");
        }

    }

    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        // Only the pager item holds the page-size combo; other item types pass through untouched.
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int TotalCount = ((GridPagerItem)(e.Item)).Paging.DataSourceCount;
            Dictionary<string, string> GridPageSize = new Dictionary<string, string>()
			        { 
			            { "10", "10"}, 
			            { "50", "50" }, 
			            { "100", "100" } ,
			            { "500", "500" } ,
			            { "800", "800" }
			        };

            // Clearing first means the combo holds exactly these five sizes each time the pager is
            // created.
            PageSizeComboBox.Items.Clear();
            foreach (KeyValuePair<string, string> pair in GridPageSize)
            {
                RadComboBoxItem item = new RadComboBoxItem()
                {
                    Text = pair.Key,
                    Value = pair.Value
                };
                // Each item records the ClientID of the table view that owns the pager.
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);

                PageSizeComboBox.Items.Add(item);
            }
            // The grid's current PageSize must be one of the five values, or FindItemByValue finds
            // no item to select.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    /// <summary>
    /// Replaces "Employee" with the configured label, then shows a RadAlert 580 wide and 40 high
    /// with a matching title.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        str = str.Replace("Employee", EmployeeCustomText);

        // The check is case-sensitive and overrides the passed icon, so "Applied Successfully"
        // forces the success image.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 580, 40, "Employee Comp Off Grant".Replace("Employee", EmployeeCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 580, 40, "Employee Comp Off Grant".Replace("Employee", EmployeeCustomText), "", "Images//success.png");
        }

    }
}
