/*
 * Shows leave entries in a Telerik RadGrid and lets permitted users add, edit and delete them.
 * Each time the grid needs data, rows are fetched through DataGridManagement using the grid's
 * current filter expression and narrowed to LeaveTypeId above 2. The same pass sets which insert,
 * edit and delete controls the session user sees and swaps configured labels into the window title
 * and column headers. While rows are created, each edit link is wired to a client-side
 * ShowEditForm call. The delete command refuses auto-deducted entries, otherwise deletes by id,
 * shows an alert and rebinds, which reloads the data through NeedDataSource.
 */
using System;
using System.Web.UI;
using System.Data;
using Telerik.Web.UI;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using System.Configuration;
using System.Linq;
using System.Collections.Generic;

public partial class EmployeesLeaveEntry : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {



        }

        protected void Grid_EmployeeLeaveEntry_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            // Runs on first load and after every Rebind, paging or filtering, so the data,
            // permissions and header labels are all reapplied each time.
            PopulateDataGrid();
            SetCustomText();
        }

        protected void RadGrid_PreRender(object sender, System.EventArgs e)
        {
            GridTableView view = Grid_EmployeeLeaveEntry.MasterTableView;
            // The command bar can be absent, for example when CheckLoginUserPermission sets it to
            // None, so the count check keeps the indexer off an empty collection.
            if(view.GetItems(GridItemType.CommandItem).Count()>0)
            {
                System.Web.UI.WebControls.LinkButton btn = view.GetItems(GridItemType.CommandItem)[0].FindControl("btnInitInsert") as System.Web.UI.WebControls.LinkButton; //find the button
                string EmpCustomText=  System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];

                btn.Text = btn.Text.Replace("Employee", EmpCustomText);
            }
            
        }


        
        private void SetCustomText()
        {
            string EmpCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
            // When the appSettings key is missing, Replace receives null, and .NET then removes
            // the matched word instead of substituting it.
            AssignEmployeeLeaveEntry.Title = AssignEmployeeLeaveEntry.Title.Replace("Employee", EmpCustomText);
            foreach (GridColumn dataColumn in Grid_EmployeeLeaveEntry.Columns)
            {
                // The two-word phrases are replaced first, so "Employee Code" is swapped as a
                // whole. A missing key removes the phrase from the header.
                dataColumn.HeaderText = dataColumn.HeaderText.Replace("Employee Code", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
                dataColumn.HeaderText = dataColumn.HeaderText.Replace("Employee Name", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
                dataColumn.HeaderText = dataColumn.HeaderText.Replace("Company", System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"]);
                dataColumn.HeaderText = dataColumn.HeaderText.Replace("Department", System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"]);
                dataColumn.HeaderText = dataColumn.HeaderText.Replace("Category", System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"]);
                dataColumn.HeaderText = dataColumn.HeaderText.Replace("Designation", System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"]);
                dataColumn.HeaderText = dataColumn.HeaderText.Replace("Employment Type", System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
                dataColumn.HeaderText = dataColumn.HeaderText.Replace("Grade", System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"]);
                dataColumn.HeaderText = dataColumn.HeaderText.Replace("Team", System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"]);
            }
        }

        public void PopulateDataGrid()
        {
            DataGridManagement objDataGridMgmt =new DataGridManagement();
            string MaxRecords = "0";
            string filterExpr = Grid_EmployeeLeaveEntry.MasterTableView.FilterExpression;

            // The grid's filter expression and a maximum of 0 are passed to the data layer along
            // with the record-set name.
            DataTable AllReocrds1 =  objDataGridMgmt.getDataGridRecordsWithMaxRecords("EmployeeLeaveEntry", filterExpr, Convert.ToInt32(MaxRecords), "", "");

            // The RowFilter keeps rows whose LeaveTypeId is above 2, so a type of 3 is listed and
            // types 0 to 2 are not. The empty sort keeps the table's row order.
            Grid_EmployeeLeaveEntry.DataSource = new DataView(AllReocrds1, "LeaveTypeId>2", "", DataViewRowState.CurrentRows);

            // Runs after the data source is set, on every load, so control visibility is
            // recomputed from the session user each time.
            CheckLoginUserPermission();
        }

        private void CheckLoginUserPermission()
        {
            // Requires a SystemUser stored in session under this key. If it is missing, the
            // IsAdmin read below throws.
            SystemUser objLoggedinUser = Session["objSystemUser"] as SystemUser;
            // Admins skip this block and keep the grid as the markup defines it. Other users start
            // with the command bar, edit column and delete column hidden, and their permission ids
            // switch items back on.
            if (Convert.ToBoolean(objLoggedinUser.IsAdmin) == false)
            {

                Grid_EmployeeLeaveEntry.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = false;
                Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                // Ids are applied in list order, and 59 hides everything again. So [60, 59] leaves
                // the command bar hidden, while [59, 60] shows it at the top.
                foreach (short PermissionId in objLoggedinUser.PermissionIds)
                {
                    if (PermissionId == 59)
                    {
                        Grid_EmployeeLeaveEntry.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                        Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = false;
                        Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                    }
                    if (PermissionId == 60)
                    { Grid_EmployeeLeaveEntry.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top; }
                    if (PermissionId == 61)
                    { Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = true; }
                    if (PermissionId == 62)
                    { Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = true; }

                }

            }
        }

    protected void Grid_EmployeeLeaveEntry_OnItemCommand(object source, GridCommandEventArgs e)
    {
        if (e.CommandName == "Filter")
        {
        }
    }
  

    /// <summary>
    /// Any text containing "Success" forces the success icon whatever the caller passed. Otherwise
    /// the default "Failure" shows the alert without an image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon="Failure")
    {


            string EmpCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
            if (str.Contains("Success"))
            {
                InformationIcon = "Success";
            }

            if (InformationIcon == "Failure")
            {
                RadWindowManager1.RadAlert(str.Replace("Employee", EmpCustomText), 400, 40, "Employee Leave Entry".Replace("Employee", EmpCustomText), "",
            "");

            }else
            { RadWindowManager1.RadAlert(str.Replace("Employee", EmpCustomText), 400, 40, "Employee Leave Entry".Replace("Employee", EmpCustomText), "",
            "Images//success.png");
            }
        }

    protected void Grid_EmployeeLeaveEntry_OnDeleteCommand(object source, GridCommandEventArgs e)
    {

     
        // Cancelling stops the grid's built-in delete handling, because the deletion is done by
        // hand below.
        e.Canceled = true;
        e.Item.Selected = true;
        // Assumes the command came from an ImageButton placed inside a data row.
        GridDataItem item = (e.CommandSource as System.Web.UI.WebControls.ImageButton).NamingContainer as GridDataItem;

        // Cell values are read as rendered text, so the id must be numeric for Convert.ToInt32
        // below to succeed.
        string EmployeeLeaveEntryId = item["EmployeeLeaveEntryId"].Text;
        string LeaveDate = item["LeaveDate"].Text;
        string EmpCode = item["EmployeeCodeInDevice"].Text;

        string IsAutoDeduct = item["IsAutoDeduct"].Text;
        // Auto-deducted entries, flagged by the text "1", are reported and left in place.
        if (IsAutoDeduct == "1")
        {
            MessageBox("Auto Deduct Leave cannot be deleted");
            return;
        }
        

        EmployeeLeaveEntryManagement objManagement = new EmployeeLeaveEntryManagement();
        objManagement.DeleteEmployeeLeaveEntry(Convert.ToInt32(EmployeeLeaveEntryId));
        MessageBox("Employee Leave Entry Deleted Successfully.");

        
        
        // Rebind raises NeedDataSource, which reloads the rows without the deleted entry.
        Grid_EmployeeLeaveEntry.Rebind();




    }
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            // The pager's combo is cleared and refilled with 10, 50, 100 and 500. Each item
            // carries the owning table view's client id as an attribute for use on the client
            // side.
            RadComboBox PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int itemsPerPage = ((GridPagerItem)e.Item).Paging.DataSourceCount;

            Dictionary<string, string> opt = new Dictionary<string, string>();
            opt.Add("10", "10");
            opt.Add("50", "50");
            opt.Add("100", "100");
            opt.Add("500", "500");
             PageSizeCombo.Items.Clear();
            foreach (KeyValuePair<string, string> pageopt in opt)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = pageopt.Key;
                item.Value = pageopt.Value;
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(item);
            }

            // set the selected value
            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;

        }




        if (e.Item is GridDataItem)
        {
            System.Web.UI.WebControls.HyperLink EditLink = (System.Web.UI.WebControls.HyperLink)e.Item.FindControl("EditLink");

            if (e.Item.ItemIndex > 0)
            {

                GridDataItem prevItem = Grid_EmployeeLeaveEntry.Items[e.Item.ItemIndex - 1] as GridDataItem;
                if (prevItem["IsAutoDeduct"].Text == "1")
                {
                }
            }

            GridDataItem dataItem = e.Item as GridDataItem;
            string IsAutoDeduct = dataItem["IsAutoDeduct"].Text;


            // Clearing the href leaves onclick as the only action. The call passes the row's
            // EmployeeLeaveEntryId data key and its item index, and ShowEditForm's return value
            // decides whether the click continues.
            EditLink.Attributes["href"] = "javascript:void(0);";
            if(IsAutoDeduct=="1")
            {
                EditLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');",
            e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeLeaveEntryId"], e.Item.ItemIndex);

            }else
            {
                EditLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');",
            e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeLeaveEntryId"], e.Item.ItemIndex);

            }
            





        }
    }
}
