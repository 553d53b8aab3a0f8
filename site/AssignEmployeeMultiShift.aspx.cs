/*
 * Serves a page that assigns up to nine multi-shift entries to a set of employees over a date
 * range. Page_Load seeds the date pickers and shift dropdowns on the first request, and the
 * RadGrid pulls employee rows through its NeedDataSource and SortCommand handlers. On the assign
 * button, the selected grid rows, both dates and the nine dropdown values are copied into one
 * MultiShiftEmployeeShift object and handed to EmployeeMultiShiftManagement. MessageBox reports
 * every outcome through RadWindowManager1 alerts.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;


using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;

using System.Collections.Generic;
using System.Web.UI.WebControls;

using Telerik.Web.UI;

public partial class AssignEmployeeMultiShift :  System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region Retrive references to the instance of the shortcut object
    /// <summary>
    /// Gives typed access to the request's profile and application objects by casting what Context
    /// returns.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        // Defaults and shift lists are set only on the first request, so postbacks keep what the
        // user picked.
        if (!IsPostBack)
        {
            
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            LoadMultiShift();
        }
    }

    protected void Grid_Employee_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {

        PopulateDataGrid();
    }
    #region DataGrid

    /// <summary>
    /// Binds the full MultiShiftEmployees list with an empty search clause, then relabels column
    /// headers. Because NeedDataSource calls it on each rebind, the header labels are applied again
    /// every time.
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridManagement objDataGrid = new DataGridManagement();
        string MaxRecords = "0";

        string SearchClause = "";
        DataTable dt = objDataGrid.getDataGridRecordsWithMaxRecords("MultiShiftEmployees", SearchClause, Convert.ToInt32(MaxRecords), "", "");
        Grid_Employee.DataSource = dt;

        SetCustomText();
    }

    /// <summary>
    /// Each Replace runs on the text the previous one produced, so a configured label that contains
    /// a later key, such as "Team", is replaced again. If an app setting is absent, its key text is
    /// removed from the header, since String.Replace treats a null new value as delete.
    /// </summary>
    private void SetCustomText()
    {
        string str = ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (Telerik.Web.UI.GridColumn Column in Grid_Employee.Columns)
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

    protected void Grid_Employee_SortCommand(object source, GridSortCommandEventArgs e)
    {
        
        String OrderByClause = "";
        // Any other sort order, including GridSortOrder.None, leaves OrderByClause empty, so the
        // branch below is skipped and the grid keeps its current data source.
        switch (e.NewSortOrder)
        {
            case GridSortOrder.Ascending:
                OrderByClause = "StringCode asc , NumericCode asc";
                break;
            case GridSortOrder.Descending:
                OrderByClause = "StringCode desc , NumericCode desc";
                break;

        }
        // Only a sort on EmployeeCode reloads data. It orders by StringCode and then NumericCode,
        // so "A10" sorts by its "A" part before its number.
        if (Convert.ToString(e.CommandArgument) == "EmployeeCode" && OrderByClause != "")
        {
            DataGridManagement objDataGrid = new DataGridManagement();
            string MaxRecords = "0";

            // The ordering is sent inside the search clause, after an EmployeeId>0 condition.
            string SearchClause = "EmployeeId>0 order by " + OrderByClause;
            DataTable dt = objDataGrid.getDataGridRecordsWithMaxRecords("MultiShiftEmployees", SearchClause, Convert.ToInt32(MaxRecords), "", "");
            Grid_Employee.DataSource = dt;
        }
    }

    /// <summary>
    /// Fills all nine dropdowns from the same "MultiShift" list, so every slot offers the same
    /// choices.
    /// </summary>
    private void LoadMultiShift()
    {
        ralroNor.Data_Access_Layler.ListManagement objListManagement = new ListManagement();
        objListManagement.GetItems_ComboBox("MultiShift", drp_Shift1, "", false, "", false, false);
        objListManagement.GetItems_ComboBox("MultiShift", drp_Shift2, "", false, "", false, false);
        objListManagement.GetItems_ComboBox("MultiShift", drp_Shift3, "", false, "", false, false);
        objListManagement.GetItems_ComboBox("MultiShift", drp_Shift4, "", false, "", false, false);
        objListManagement.GetItems_ComboBox("MultiShift", drp_Shift5, "", false, "", false, false);
        objListManagement.GetItems_ComboBox("MultiShift", drp_Shift6, "", false, "", false, false);
        objListManagement.GetItems_ComboBox("MultiShift", drp_Shift7, "", false, "", false, false);
        objListManagement.GetItems_ComboBox("MultiShift", drp_Shift8, "", false, "", false, false);
        objListManagement.GetItems_ComboBox("MultiShift", drp_Shift9, "", false, "", false, false);
    }

    protected void btn_AssignEmployeeShift_OnClick(object sender, EventArgs e)
    {
        EmployeeMultiShiftManagement objEmployeeShiftManagement = new EmployeeMultiShiftManagement();
        int count = 0;
        MultiShiftEmployeeShift objMultiShiftEmployeeShift = new MultiShiftEmployeeShift();
        objMultiShiftEmployeeShift.EmployeeIds = new ArrayList();
        ArrayList AlEmployeeIds = new ArrayList();
        SystemUser sysUser = Session["objSystemUser"] as SystemUser;
        // The data key EmployeeId must be declared on the grid's table view for GetDataKeyValue to
        // return it. IDs are stored as strings, and count ends up equal to the number of selected
        // rows.
        foreach (GridDataItem item in Grid_Employee.SelectedItems)
        {
                int IndexId = Convert.ToInt32((item as GridEditableItem).GetDataKeyValue("EmployeeId"));
                count = count + 1;
                AlEmployeeIds.Add(IndexId.ToString());
        }

        // The checks run in this order: from date, then to date, then the employee selection. Only
        // the first failing check is reported.
        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date.", "Failure");
            return;
        }
        if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date.", "Failure");
            return;
        }

        if (count == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }
        objMultiShiftEmployeeShift.EmployeeIds = AlEmployeeIds;
        objMultiShiftEmployeeShift.MultiShiftEmployeeShiftId = 0;
        objMultiShiftEmployeeShift.LastModifiedBy = sysUser.LoginName;
        // Dates go out as yyyy-MM-dd text, with any time part dropped.
        objMultiShiftEmployeeShift.Shiftdate = dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        objMultiShiftEmployeeShift.ToDate = dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"); ;
        // Each of the nine dropdowns must hold a numeric selected value, because Convert.ToInt32
        // throws on anything else.
        objMultiShiftEmployeeShift.MultiShiftId1 = Convert.ToInt32(drp_Shift1.SelectedValue); ;
        objMultiShiftEmployeeShift.MultiShiftId2 = Convert.ToInt32(drp_Shift2.SelectedValue); ;
        objMultiShiftEmployeeShift.MultiShiftId3 = Convert.ToInt32(drp_Shift3.SelectedValue); ;
        objMultiShiftEmployeeShift.MultiShiftId4 = Convert.ToInt32(drp_Shift4.SelectedValue); ;
        objMultiShiftEmployeeShift.MultiShiftId5 = Convert.ToInt32(drp_Shift5.SelectedValue); ;
        objMultiShiftEmployeeShift.MultiShiftId6 = Convert.ToInt32(drp_Shift6.SelectedValue); ;
        objMultiShiftEmployeeShift.MultiShiftId7 = Convert.ToInt32(drp_Shift7.SelectedValue); ;
        objMultiShiftEmployeeShift.MultiShiftId8 = Convert.ToInt32(drp_Shift8.SelectedValue); ;
        objMultiShiftEmployeeShift.MultiShiftId9 = Convert.ToInt32(drp_Shift9.SelectedValue); ;

        objEmployeeShiftManagement.AssignEmployeeMultiShift(objMultiShiftEmployeeShift, "");
        // The text contains "Success", so MessageBox shows the success icon even though "Failure"
        // is passed.
        MessageBox("Employee Multi Shift Assigned Successfully.", "Failure");
        
    }

    /// <summary>
    /// Rebuilds the pager's page-size combo each time a pager item is created, offering 10, 50,
    /// 100, 500 and 800.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");

            GridPagerItem pager = (GridPagerItem)e.Item;
            int itemCount = pager.Paging.DataSourceCount;


            Dictionary<string, string> pageSizes = new Dictionary<string, string>() {
          { "10", "10"},
          { "50", "50"},
          { "100", "100"},{"500","500"},{"800","800"}
        };
            PageSizeComboBox.Items.Clear();

            foreach (var item in pageSizes)
            {
                RadComboBoxItem radComboItem = new RadComboBoxItem()
                {
                    Text = item.Key,
                    Value = item.Value
                };
                // Each option carries the owning table view's client ID so the client side can
                // tell which table view it belongs to.
                radComboItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(radComboItem);
            }
            // The grid's current PageSize must be one of the five values above, because the found
            // item is used without a null check.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    #region Helper Methods

    /// <summary>
    /// The icon is chosen from the message text first: any text containing "Success" forces the
    /// success image. All other text falls back to the plain alert unless the caller passes
    /// something other than "Failure".
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success")) { InformationIcon = "Success"; }
        if (InformationIcon == "Failure")
        {

            // Both alerts use a 500 by 40 window with the same title. Only the success case adds
            // the image path.
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Employee Shift", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Assign Employee Shift", "", "Images//success.png");
        }
       
    }
    #endregion
}
