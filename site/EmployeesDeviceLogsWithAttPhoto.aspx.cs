/*
 * Shows one month of device attendance logs, joined to employee and device records, in a Telerik
 * grid, with labels renamed from app settings. On first load the month and year dropdowns are
 * filled. The grid's NeedDataSource event fires on binding and after each Rebind from the Go
 * button or a delete. It builds the month's log table name, loads employees, devices and that
 * month's logs, joins them in memory and sets the grid source, then relabels the headers. Deletes
 * are carried out only for rows whose DeviceId is 5. Row creation rebuilds the page-size combo and
 * wires each row's edit link to a client-side ShowEditForm call.
 */
using System;
using System.Net.Mail;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Configuration;
using Telerik.Web.UI;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;


public partial class EmployeesDeviceLogsWithAttPhoto : System.Web.UI.Page
{
   
    protected void Page_Load(object sender, EventArgs e)
    {
       

        if (!IsPostBack)
        {
            // Done only on the first request, so postbacks keep the user's chosen month and year.
            ralroNor.CommonFunction.LoadMonth(ref  drp_Month);
            ralroNor.CommonFunction.LoadYear(ref  drp_Year);
            // The current month is padded to two digits, so March becomes "03".
            drp_Month.SelectedValue = DateTime.Now.Month.ToString().PadLeft(2, '0');
        }
    }
    protected void Page_PreRender(object sender, EventArgs e)
    {
        try
        {
            // If the grid has no command item or no btnInitInsert, the exception is swallowed and
            // the button keeps its label.
            LinkButton btn_action = ((LinkButton)Grid_EmployeeDeviceLogs.MasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("btnInitInsert"));
            string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
            btn_action.Text = btn_action.Text.Replace("Employee", EmployeeCustomText);
        }
        catch (Exception)
        {
        }
    }
    protected void Grid_EmployeeDeviceLogs_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // Data is loaded before the labels are rewritten, and both run on every rebind.
        PopulateDataGrid();
        SetCustomText();
    }
    private void SetCustomText()
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        AssignEmployeesDeviceLogs.Title = AssignEmployeesDeviceLogs.Title.Replace("Employee", EmployeeCustomText);

        foreach (GridColumn col in Grid_EmployeeDeviceLogs.Columns)
        {
            // Each header passes through every replacement in turn, so configured text containing
            // a later key such as "Team" is replaced again. "Employee Code" and "Employee Name"
            // are matched before the shorter keys.
            col.HeaderText = col.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            col.HeaderText = col.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }
    public void PopulateDataGrid()
    {
        ralroNor.Data_Access_Layler.DataGridManagement objDataGrid
       = new ralroNor.Data_Access_Layler.DataGridManagement();
               

        // With month "02" in a leap year, the range runs from "-02-01 00:00" to "-02-29 23:59".
        string strDateFrom = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-01 00:00";
        string strDateTo = drp_Year.Text + "-" + drp_Month.SelectedValue.ToString() + "-" + DateTime.DaysInMonth(Convert.ToInt16(drp_Year.Text), Convert.ToInt16(drp_Month.SelectedValue.ToString())).ToString() + @" 23:59";
        // Month and year are parsed back from strDateFrom without padding, so month "02" gives a
        // table name of the form "DeviceLogs_2_" followed by the year.
        string CurrentMonthTable = "DeviceLogs_" + Convert.ToDateTime(strDateFrom).Month + "_" + Convert.ToDateTime(strDateFrom).Year;
        ralroNor.Data_Access_Layler.DeviceManagement objDevice = new ralroNor.Data_Access_Layler.DeviceManagement();
        DataTable dt_DeviceLogHistory = new DataTable();
        DataTable dt_DeviceLogs = new DataTable();
        DataTable dt_Device = new DataTable();
        DataTable dt_Employee = new DataTable();
        objDataGrid.getDataGridRecords("Employee", "", ref dt_Employee);
        objDataGrid.getDataGridRecordsWithSQL("select * from Devices", ref dt_Device);
        // Each month's logs live in their own table. If that query throws, dt_DeviceLogs stays an
        // empty table, so the join yields no rows for that month.
        try
        {
            objDataGrid.getDataGridRecordsWithSQL("select * from " + CurrentMonthTable, ref dt_DeviceLogs);
        }
        catch (Exception)
        {
            objDataGrid.getDataGridRecordsWithSQL("select * from DeviceLogs where DeviceLogId=0", ref dt_DeviceLogHistory);
        }
                string strFilter =  Grid_EmployeeDeviceLogs.MasterTableView.FilterExpression;
        string strSort = Grid_EmployeeDeviceLogs.MasterTableView.SortExpressions.GetSortString();

        // Inner joins drop employees with no logs that month, and logs whose UserId or DeviceId
        // has no match. Keys are compared as boxed objects, so both columns must hold the same
        // type.
        var EmployeeLogs = from table2 in dt_Employee.AsEnumerable()
                           join table1 in dt_DeviceLogs.AsEnumerable()
                           on table2["EmployeeCodeInDevice"] equals table1["UserId"]            
                           join table5 in dt_Device.AsEnumerable()
                           on table1["DeviceId"] equals table5["DeviceId"] 
                           orderby strSort    
                           select new
                           {
                               // Lattitude and Longitude become "" when the month's table lacks
                               // the column or holds DBNull, so tables without location columns
                               // still bind.
                               DeviceLogId = Convert.ToInt32(table1["DeviceLogId"]),
                               DeviceId = Convert.ToInt16(table5["DeviceId"]),
                               LogDate = Convert.ToDateTime(table1["LogDate"]),
                               Lattitude = !table1.Table.Columns.Contains("Lattitude") || table1["Lattitude"] == DBNull.Value ? "" : Convert.ToString(table1["Lattitude"]),
                               Longitude = !table1.Table.Columns.Contains("Longitude") || table1["Longitude"] == DBNull.Value ? "" : Convert.ToString(table1["Longitude"]),
                               LogRecordLocation = table1["LogRecordLocation"],
                               DeviceSName = table5["DeviceSName"].ToString(),                              
                               SerialNumber = table5["SerialNumber"].ToString(),                               
                               AttDirection = table1["AttDirection"].ToString(),
                               UserId = table1["UserId"].ToString(),
                               EmployeeCode = table2["EmployeeCode"].ToString(),
                               Company = table2["CompanySName"].ToString(),
                               Department = table2["DepartmentSName"].ToString(),
                               Name = table2["EmployeeName"].ToString()
                              
                           };
        // The query is deferred and is only enumerated later, when the grid binds to EmployeeLogs.
        dt_Device.Dispose();
        dt_DeviceLogs.Dispose();
        dt_DeviceLogHistory.Dispose();
        dt_Employee.Dispose();
        Grid_EmployeeDeviceLogs.DataSource = EmployeeLogs;
       
    }
    protected void Grid_EmployeeDeviceLogs_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        // Cancelling stops the grid's own delete processing; the row is deleted through
        // DeviceManagement below.
        e.Canceled = true;
        e.Item.Selected = true;
        // The command must come from an ImageButton. Otherwise the as-cast gives null and reading
        // NamingContainer throws.
        GridDataItem item = (GridDataItem)(e.CommandSource as ImageButton).NamingContainer;
        string DeviceLogId = item["DeviceLogId"].Text;        
        string DeviceId = item["DeviceId"].Text;
        string EmployeeCode = item["UserId"].Text;
        DateTime LogDate = Convert.ToDateTime(item["LogDate"].Text);
        // Cell text is compared as a string, so only rows showing exactly "5" can be deleted.
        if (DeviceId != "5")
        {
            MessageBox("Only Manual Entry can be get deleted.", "Failure");
            return;
        }
        ralroNor.Data_Access_Layler.DeviceManagement objDevice = new ralroNor.Data_Access_Layler.DeviceManagement();
        // The row is identified by UserId and LogDate, not by DeviceLogId.
        objDevice.DeleteDeviceLogs(EmployeeCode, LogDate);
        // Although "Failure" is passed, the text contains "Success", so MessageBox shows the
        // success icon.
        MessageBox("Employee Manual Entry Deleted Successfully.", "Failure");
        // Rebind raises NeedDataSource again, so the deleted row disappears from the grid.
        Grid_EmployeeDeviceLogs.Rebind();
    }
    
    protected void btn_Go_OnClick(object sender,EventArgs e)
    {
            Grid_EmployeeDeviceLogs.Rebind();
    }
    
    /// <summary>
    /// An icon argument is overridden to "Success" whenever the message contains "Success". Any
    /// value other than "Failure" adds the success image. The message and the title both get
    /// "Employee" replaced by the configured term.
    /// </summary>
    void MessageBox(string str, string InformationIcon="Failure")
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 400, 40, "Employee Manual Entry".Replace("Employee", EmployeeCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 400, 40, "Employee Manual Entry".Replace("Employee", EmployeeCustomText), "", "Images//success.png");
        }
    }
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        // The pager's page-size combo is rebuilt on every item creation. Each entry carries the
        // owning table view's client ID, so client script can tell which table it resizes.
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            RadComboBoxItem li;

            var totalCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> gridSizes = new Dictionary<string, string>()
             {
                 { "10", "10" },
                 { "50", "50" },
                 { "100", "100" },
                 { "500", "500" }
             };
            PageSizeComboBox.Items.Clear();
            foreach (var size in gridSizes)
            {
                li = new RadComboBoxItem();
                li.Text = size.Key;
                li.Value = size.Value;
                li.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(li);
            }
            // The grid's current PageSize must be 10, 50, 100 or 500. Otherwise FindItemByValue
            // finds no item to select.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;

        }
        if (e.Item is GridDataItem)
        {
            HyperLink item = (HyperLink)e.Item.FindControl("EditLink");
            item.Attributes["href"] = "javascript:void(0);";
            // UserId and LogDate are quoted as script strings while DeviceId and the row index are
            // passed bare. All three keys must be listed in the table view's DataKeyNames.
            item.Attributes["onclick"] = string.Format("return ShowEditForm('{0}','{1}',{2},{3});"
                , e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["UserId"]
                , e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["LogDate"]
                , e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DeviceId"]
                , e.Item.ItemIndex
                 );
            GridDataItem dataItem = (GridDataItem)e.Item;
            var ImageUrl = (System.Web.UI.WebControls.Image)((GridDataItem)e.Item)["AttImage"].Controls[0];
            // The AttImage cell's first control must be an Image. Every row is set to the same
            // placeholder photo.
            ImageUrl.ImageUrl = "~/AttPhoto/noPhoto.jpg";
            
        }


    }
}
