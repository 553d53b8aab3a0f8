/*
 * Lists employees in a Telerik grid and assigns the shift picked in a combo box to the selected
 * rows over a chosen date range. On first load the shift list is filled; each grid rebind goes
 * through PopulateDataGrid, which fetches the "Employee" records with a where/order string and
 * then relabels column headers from app settings. Sorting rebuilds that string and refetches. The
 * assign button checks both dates and the row selection, then packs the ids, dates and shift into
 * an EmployeeShift object for EmployeeShiftManagement. Results are shown through MessageBox, which
 * also swaps in the configured employee wording.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Collections.Generic;
using System.Linq;
using Telerik.Web.UI.GridExcelBuilder;

using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

public partial class AssignEmployeeShift : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // The shift combo keeps its items and selection across postbacks, so it is filled only on
        // the first request.
        if (!IsPostBack)
        {
            LoadShift();
        }
    }

    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // The grid's current filter is combined with a fixed id condition and default order, so
        // the string passed on is a where clause with a trailing order by.
        string ConditionRetrieve = Grid_Employee.MasterTableView.FilterExpression;
        if (ConditionRetrieve.Trim() == "")
        {
            PopulateDataGrid("EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
        else
        {
            // Any grid filter is ANDed in front, e.g. a filter X becomes "X and EmployeeId>0 order
            // by StringCode asc, NumericCode asc".
            PopulateDataGrid(ConditionRetrieve + " and EmployeeId>0 order by StringCode asc, NumericCode asc");
        }
    }


    public void PopulateDataGrid(string FilterExpression)
    {
        ralroNor.Data_Access_Layler.DataGridManagement objDataGridManagement = new DataGridManagement();

        string MaxRecords = "0";
        DataTable dtDetailsaDataTable;

        // The whole filter string, order by included, goes in as the filter argument for the
        // "Employee" records.
        dtDetailsaDataTable = objDataGridManagement.getDataGridRecordsWithMaxRecords("Employee", FilterExpression,
            Convert.ToInt32(MaxRecords), "", "");
        Grid_Employee.DataSource = dtDetailsaDataTable;
        // Headers are relabelled after every fetch, so each rebind applies the configured wording
        // again.
        SetCustomText();
    }

    private void SetCustomText()
    {
        #region Customizable Text

        string EmployeeName = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];

        // Each header is run through every replacement in turn, so a header holding two of the
        // words gets both replaced; if a setting is missing, String.Replace with a null value
        // removes the word.
        foreach (GridColumn column in Grid_Employee.Columns)
        {
            column.HeaderText = column.HeaderText.Replace("Employee Code",
                System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employee Name",
                System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Company",
                System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Department",
                System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Category",
                System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Designation",
                System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employment Type",
                System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            column.HeaderText =
                column.HeaderText.Replace("Grade", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Team", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
        }

        // The button caption uses the same employee wording as the alerts.
        btn_AssignEmployeeShift.Text = btn_AssignEmployeeShift.Text.Replace("Employee", EmployeeName);

        #endregion
    }

    protected void Grid_Employee_SortCommand(object source, GridSortCommandEventArgs e)
    {
        string str = "";
        if (e.NewSortOrder == GridSortOrder.Ascending)
        {
            str = "StringCode asc , NumericCode asc";
        }
        else if (e.NewSortOrder == GridSortOrder.Descending)
        {
            str = "StringCode desc , NumericCode desc";
        }

        // Employee code sorts on the StringCode and NumericCode pair rather than one column; with
        // no sort order, str stays empty and the general branch below handles it.
        if (Convert.ToString(e.CommandArgument) == "EmployeeCode" && str != "")
        {
            string wherecls = "EmployeeId>0 order by " + str;
            PopulateDataGrid(wherecls);
            return;
        }

        if (e.NewSortOrder.ToString() != "")
        {
            string sortord = "asc";

            // Only Ascending gives asc; any other order, including none, gives desc.
            if (e.NewSortOrder == GridSortOrder.Ascending)
            {
                sortord = " asc";
            }
            else
            {
                sortord = " desc";
            }
            string sortColumn = Convert.ToString(e.CommandArgument);
            // The column name is joined straight into the order by text, so only letters, digits
            // and underscores are accepted; any other name leaves the grid unchanged.
            if (!System.Text.RegularExpressions.Regex.IsMatch(sortColumn, "^[A-Za-z0-9_]+$"))
            {
                return;
            }
            string wherecls = "EmployeeId>0 order by " + sortColumn + sortord;
            PopulateDataGrid(wherecls);
        }


    }
    private void LoadShift()
    {
        ralroNor.Data_Access_Layler.ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();

        // Fills drp_Shift from the "ShiftWithWeeklyOff" list; the assign handler later reads its
        // selected value as the shift id.
        objListManagement.GetItems_ComboBox("ShiftWithWeeklyOff", drp_Shift, "",
            false, "", false, false);
    }

    protected void btn_AssignEmployeeShift_OnClick(object sender, EventArgs e)
    {
        #region For User Tracking

        // The logged-in user from session supplies LastModifiedBy below.
        ralroNor.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;

        #endregion

        EmployeeShiftManagement objEmployeeShiftManagement = new EmployeeShiftManagement();
        ralroNor.ClassObj.EmployeeShift objEmployeeShift = new ralroNor.ClassObj.EmployeeShift();
        objEmployeeShift.EmployeeIds = new System.Collections.ArrayList();

        ArrayList lstemployeeIDs = new ArrayList();

        DateTime startDate;
        DateTime EndDate;

        // Both dates must be picked before the selection is checked; each failure shows an alert
        // and stops.
        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date", "Failure");
            return;
        }
        else if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date", "Failure");
            return;
        }
        int empSelectedCount = 0;
        foreach (GridDataItem item in Grid_Employee.SelectedItems)
        {
            empSelectedCount++;
            // Despite its name, RowIndex holds the row's EmployeeId data key, stored as a string.
            int RowIndex = Convert.ToInt32(item.GetDataKeyValue("EmployeeId"));
            lstemployeeIDs.Add(RowIndex.ToString());
        }
        if (empSelectedCount == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }

        // Formatting to yyyy-MM-dd and parsing back drops the time of day.
        startDate = Convert.ToDateTime(dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        EndDate = Convert.ToDateTime(dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));

        objEmployeeShift.EmployeeIds = lstemployeeIDs;
        objEmployeeShift.EmployeeShiftId = 0;
        objEmployeeShift.LastModifiedBy = objSystemUser.LoginName;
        // The object takes the dates as yyyy-MM-dd strings, not the DateTime values above.
        objEmployeeShift.Shiftdate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        objEmployeeShift.ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        // Convert.ToInt32 throws on a non-numeric value, so a shift must be selected.
        objEmployeeShift.ShiftId = Convert.ToInt32(drp_Shift.SelectedValue);
        objEmployeeShift.ShiftType = "Shift";
        objEmployeeShiftManagement.AssignEmployeeShift(objEmployeeShift, "");
        // Though "Failure" is passed, MessageBox shows the success icon because the text contains
        // "Success".
        MessageBox("Employee shift Assigned Successfully.", "Failure");
        return;

    }


    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox comboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            // Page sizes offered in the pager combo; keys and values are the same.
            Dictionary<string, string> options = new Dictionary<string, string> { { "10", "10" }, { "50", "50" }, { "100", "100" }, { "500", "500" } };
            comboBox.Items.Clear();
            foreach (KeyValuePair<string, string> entry in options)
            {
                RadComboBoxItem comboItem = new RadComboBoxItem { Text = entry.Key, Value = entry.Value };
                // Each item carries the client ID of the table view it pages.
                comboItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                comboBox.Items.Add(comboItem);
            }
            // The grid's current PageSize must be one of the four values above, or no item is
            // found to select.
            comboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }


    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmployeeName = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];

        // Messages and the title both swap "Employee" for the configured term.
        str = str.Replace("Employee", EmployeeName);

        // Any message containing "Success" gets the success icon whatever icon was passed.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            // Display a "standard" radalert message.            
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Employee Shift".Replace("Employee", EmployeeName), "");
        }
        else
        {
            // Display alert with custom icon (image).            
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Employee Shift".Replace("Employee", EmployeeName), "", "Images//success.png");
        }
    }
}
