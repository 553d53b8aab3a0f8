/*
 * Lets an operator block or unblock selected users on selected attendance devices by queuing
 * device commands. The device grid and the user grid each bind through their NeedDataSource
 * handlers. The user grid joins the users pushed to devices with the employee table and their
 * stored templates. The Block and UnBlock buttons both go through UpdateUserTimeZone, which writes
 * one pending command per selected device and user pair. MessageBox reports the outcome in a
 * RadAlert.
 */
using System;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ralroNor.Data_Access_Layler;
using System.Drawing;
using ralroNor;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using Telerik.Web.UI;

public class BlockUnblockUsersInDevice : System.Web.UI.Page
{
    /// <summary>
    /// Controls declared in the page markup; the handlers below read their selections and set their
    /// data sources.
    /// </summary>
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxManager RadAjaxManager1;
    protected RadAjaxLoadingPanel ralp;
    protected RadGrid Grid_Device;
    protected RadPane LeftPane;
    protected RadSplitBar RadSplitBar1;
    protected RadGrid Grid_Users;
    protected RadPane MiddlePane;
    protected RadSplitter RadSplitter1;
    protected RadButton btn_Block;
    protected RadButton btn_UnBlock;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Binds the device list, then relabels the user grid's column headers, so the custom header
    /// text is applied whenever the device grid asks for data.
    /// </summary>
    protected void Grid_Device_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        DataGridManagement dm = new DataGridManagement();
        // The zero row limit is passed to the data layer as is; its meaning is set there.
        string MaxRows = "0";
        DataTable dt_Device = dm.getDataGridRecordsWithMaxRecords("Device", "", Convert.ToInt32(MaxRows), "", "");
        Grid_Device.DataSource = dt_Device;
        SetCustomText();
    }
    /// <summary>
    /// Swaps the default header words in each user grid column for the labels in the AppSettings
    /// entries, so a header such as "Employee Code" shows the site's configured term.
    /// </summary>
    void SetCustomText()
    {

        string EmployeeCodeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn gd in Grid_Users.Columns)
        {
            // "Employee Code" and "Employee Name" are replaced as whole phrases, so each can get
            // its own label.
            gd.HeaderText = gd.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            gd.HeaderText = gd.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);

            gd.HeaderText = gd.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            gd.HeaderText = gd.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            gd.HeaderText = gd.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            gd.HeaderText = gd.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            gd.HeaderText = gd.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            gd.HeaderText = gd.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            gd.HeaderText = gd.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);

        }
    }
    /// <summary>
    /// Builds one row per distinct EmployeeCodeInDevice among the pushed users, but only for codes
    /// that match an employee passing the grid's current filter. The grid filter therefore narrows
    /// the list through the employee table, not through the result table.
    /// </summary>
    protected void Grid_Users_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        DataGridManagement dm = new DataGridManagement();
        DataTable dt_PushUsersWithFP = dm.getDataGridRecords("EmployeesPushDeviceBio", "", "", "");
        DataTable dt_PushFP = dm.getDataGridRecords("EmployeesPushUsersFP", "", "", "");
        DataTable dt_Employee = dm.getDataGridRecords("Employee", "", "", "");

        string filter = Grid_Users.MasterTableView.FilterExpression;
        // The grid columns are named Company and Department, while the employee table holds
        // CompanySName and DepartmentSName, so the filter is rewritten before DataTable.Select
        // uses it.
        filter = filter.Replace("[Company]", "[CompanySName]").Replace("Department", "DepartmentSName");
        DataRow[] filteredEmployees = dt_Employee.Select(filter);
        // CopyToDataTable throws on an empty sequence, so when nothing matches, an empty clone
        // with the same schema is used instead.
        DataTable dt_Emp = filteredEmployees.Length > 0 ? filteredEmployees.CopyToDataTable() : dt_Employee.Clone();


        // Every column is untyped, so FPCount is stored as text.
        DataTable dt = new DataTable();
        dt.Columns.Add("EmployeeCodeInDevice");
        dt.Columns.Add("EmployeeCode");
        dt.Columns.Add("EmployeeName");
        dt.Columns.Add("Privilege");
        dt.Columns.Add("DetailedPrivilege");
        dt.Columns.Add("FPCount");
        dt.Columns.Add("IsPassword");
        dt.Columns.Add("CardNumber");
        dt.Columns.Add("BioPassword");

        dt.Columns.Add("FPs");
        dt.Columns.Add("FPIndexes");

        dt.Columns.Add("BioVersion");
        dt.Columns.Add("IsFaceTmp");
        dt.Columns.Add("FaceTmp");

        DataView view = dt_PushUsersWithFP.DefaultView;
        // Passing true to ToTable keeps each device code once, even when the push table holds
        // several rows for the same user.
        DataTable distinctValues = view.ToTable(true, "EmployeeCodeInDevice");
        foreach (DataRow _dr in distinctValues.Rows)
        {
            string FPs = "";
            int FPCount = 0;
            string EmployeeName = "";
            string EmployeeCode = "";
            string DetailedPrivilege = "";
            string Privilege = "";
            string BioVersion="";
            string IsFaceTmp = "";
            string FPIndexes = "";


            string CardNumber = "";
            string BioPassword = "";

            string EmployeeCodeInDevice = _dr["EmployeeCodeInDevice"].ToString();
            // Doubling single quotes keeps a code containing a quote valid inside the quoted
            // Select expressions below.
            string EscapedCodeInDevice = EmployeeCodeInDevice.Replace("'", "''");
            DataRow FoundRow_Emp = dt_Emp.Select("EmployeeCodeInDevice='" + EscapedCodeInDevice + "'").FirstOrDefault();
            // Device users with no matching (or filtered-out) employee get no row at all.
            if (FoundRow_Emp != null)
            {

                EmployeeName = FoundRow_Emp["EmployeeName"].ToString();
                EmployeeCode = FoundRow_Emp["EmployeeCode"].ToString();
                DataRow dtRow = dt.NewRow();
                dtRow["EmployeeCodeInDevice"] = EmployeeCodeInDevice;
                 DataRow DevieInfo = dt_PushUsersWithFP.Select("EmployeeCodeInDevice='" + EscapedCodeInDevice + "'").FirstOrDefault();
                // Template rows are split on FID: every FID other than 50 is collected as a
                // fingerprint below, and the FID 50 row is read as the face template.
                DataRow[] _drFaces = dt_PushFP.Select("EmployeeCodeInDevice='" + EscapedCodeInDevice + "' and FID<>50");
                DataRow FaceDeviceInfo = dt_PushFP.Select("EmployeeCodeInDevice='" + EscapedCodeInDevice + "' and FID=50").FirstOrDefault();

                // Privilege codes map to labels: 0 Common User, 1 Administrator, 2 Enroller, and
                // both 3 and 14 Super Administrator. Any other code keeps its raw value in
                // Privilege and leaves DetailedPrivilege empty.
                if (DevieInfo != null)
                {
                    Privilege = DevieInfo["Privilege"].ToString();
                    if (DevieInfo["Privilege"].ToString() == "0")
                    {
                        DetailedPrivilege = "Common User";
                    }
                    else if (DevieInfo["Privilege"].ToString() == "1")
                    {
                        DetailedPrivilege = "Administrator";
                    }
                    else if (DevieInfo["Privilege"].ToString() == "2")
                    {
                        DetailedPrivilege = "Enroller";
                    }
                    else if (DevieInfo["Privilege"].ToString() == "3")
                    {
                        DetailedPrivilege = "Super Administrator";
                    }
                    else if (DevieInfo["Privilege"].ToString() == "14")
                    {
                        DetailedPrivilege = "Super Administrator";
                    }
                    CardNumber = DevieInfo["CardNumber"].ToString();
                    BioPassword = DevieInfo["BioPassword"].ToString();
                }


                string IsPassword = BioPassword != "" ? "Yes" : "No";

                // Fingerprints and their indexes are joined with a trailing "$" each. For example,
                // non-empty templates at FIDs 0 and 6 give FPCount 2, FPs "a$b$" and FPIndexes
                // "0$6$". An index is added whenever FID is set, even if its template is empty, so
                // FPIndexes can hold more entries than FPCount. BioVersion keeps the value from
                // the last row read.
                foreach (DataRow _dr1 in _drFaces)
                {
                    BioVersion = _dr1["BioVersion"].ToString();
                    if (_dr1["FingerPrint"].ToString() != "")
                    {
                        FPCount++;
                        FPs+=_dr1["FingerPrint"].ToString() + "$"; ;
                    }
                    if (_dr1["FID"].ToString()  != "")
                    {
                        FPIndexes += _dr1["FID"].ToString() + "$";
                    }


                }


                string _FaceTemplate = "";
                IsFaceTmp = "No";
                if (FaceDeviceInfo != null)
                {
                    IsFaceTmp = "Yes";
                    _FaceTemplate = FaceDeviceInfo["FingerPrint"].ToString();
                }

                dtRow["EmployeeName"] = EmployeeName;
                dtRow["EmployeeCode"] = EmployeeCode;
              
                dtRow["Privilege"] = Privilege;
                dtRow["DetailedPrivilege"] = DetailedPrivilege;
                dtRow["FPCount"] = FPCount;
                dtRow["IsPassword"] = IsPassword;
                dtRow["CardNumber"] = CardNumber;
                dtRow["BioPassword"] = BioPassword;
                dtRow["FPs"] = FPs;
                dtRow["FPIndexes"] = FPIndexes;
                dtRow["BioVersion"] = BioVersion;
                dtRow["IsFaceTmp"] = IsFaceTmp;
                dtRow["FaceTmp"] = _FaceTemplate;
                dt.Rows.Add(dtRow);
            }
        }


        Grid_Users.DataSource = dt;
    }
    /// <summary>
    /// Fills the pager's page size combo with 10, 50, 100, 500 and 800. Each item carries the
    /// owning table view's client ID, and the entry equal to the current PageSize is preselected.
    /// </summary>
    protected void Grid_UIsers_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox combo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int totalCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;

            Dictionary<string, string> dic_Ddl_PageSize_DataSource = new Dictionary<string, string>();
            dic_Ddl_PageSize_DataSource.Add("10", "10");
            dic_Ddl_PageSize_DataSource.Add("50", "50");
            dic_Ddl_PageSize_DataSource.Add("100", "100");
            dic_Ddl_PageSize_DataSource.Add("500", "500");
            dic_Ddl_PageSize_DataSource.Add("800", "800");

            // The combo is cleared first, because ItemCreated runs again on each postback and
            // would otherwise add the same sizes again.
            combo.Items.Clear();
            foreach (KeyValuePair<string, string> kvp in dic_Ddl_PageSize_DataSource)
            {
                var li = new RadComboBoxItem()
                {
                    Text = kvp.Key,
                    Value = kvp.Value
                };

                li.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);

                combo.Items.Add(li);
            }
            combo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }




    protected void btn_Block_OnClick(object sender, EventArgs e)
    {
        // Block sends group 5 through UpdateUserTimeZone; UnBlock below sends group 1.
        UpdateUserTimeZone("TZ=0000005000000000", "Block");

    }
    protected void btn_UnBlock_OnClick(object sender, EventArgs e)
    {
        UpdateUserTimeZone("TZ=0000000100000000", "Un Block");
    }

    /// <summary>
    /// Queues a command for every selected device crossed with every selected user. For example, 2
    /// devices and 3 users give 6 commands. The group number is found by stripping every "0" and
    /// then the "TZ=" prefix: "TZ=0000005000000000" becomes "TZ=5", then "5".
    /// </summary>
    private void UpdateUserTimeZone(string TZ, string BlockUnBlock)
    {
        string Title = "";
        string CommandText = "";
        string SerialNumber = "";
        DeviceManagement DevMgmt;
        int SelectedSystems = 0;
        int SelectedUsersToDelete = 0;
        foreach (GridDataItem gridItem in Grid_Device.SelectedItems)
        {
            // The counters are checked only after the loops. With no device selected nothing is
            // queued; with devices but no users the inner loop adds nothing and the employee
            // message is shown.
            SelectedSystems++;
            SerialNumber = gridItem["SerialNumber"].Text;
            foreach (GridDataItem gridItem_users in Grid_Users.SelectedItems)
            {
                SelectedUsersToDelete++;
                string Username = gridItem_users["EmployeeName"].Text;
                Title = BlockUnBlock + " User " + Username;
                CommandText = "DATA UPDATE USERINFO PIN=" + gridItem_users["EmployeeCodeInDevice"].Text + "\tGrp=" + TZ.Replace("0", "").Replace("TZ=", "").Trim();
                Hashtable HashValues = new Hashtable();
                HashValues.Add("Title", Title);
                HashValues.Add("DeviceCommand", CommandText);
                HashValues.Add("SerialNumber", SerialNumber);
                // Each command is stored as Pending with an execution date of 1900-01-01, to be
                // picked up later for the device with that SerialNumber.
                HashValues.Add("Status", "Pending");
                HashValues.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                HashValues.Add("ExecutionDate", "1900-01-01");

                DevMgmt = new DeviceManagement();
                DevMgmt.AddDeviceCommand(HashValues, "");
            }
        }
        if (SelectedSystems == 0)
        {
            MessageBox("Please select atleast one Device.", "Failure");
            return;
        }
        if (SelectedUsersToDelete == 0)
        {
            MessageBox("Please select atleast one Employee.", "Failure");
            return;
        }
        // Although "Failure" is passed, MessageBox switches to the success icon because the text
        // contains "Success".
        MessageBox("Command has been submitted to Device Successfully.", "Failure");
    }
    /// <summary>
    /// Returns Red when more seconds have passed since LastCheckDate than TimeOut allows, and
    /// GreenYellow otherwise. An empty TimeOut means 300 seconds, so a check 400 seconds ago is
    /// Red. Any exception, for instance an unparseable date, also gives Red.
    /// </summary>
    public System.Drawing.Color ChangeColorOnDeviceStatusCheck(string LastCheckDate, string TimeOut)
    {
        try
        {

            if (string.IsNullOrEmpty(TimeOut))
            {
                TimeOut = "300";
            }
            if (CommonFunction.DateDiff(DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt32(TimeOut))
            {
                return System.Drawing.Color.Red;

            }
            else
            {
                return System.Drawing.Color.GreenYellow;
            }
        }
        catch (Exception ex)
        {
            return System.Drawing.Color.Red;
        }
    }
    /// <summary>
    /// Does the same as Grid_UIsers_ItemCreated but offers only 10, 50, 100 and 500.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox combo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int totalCount = ((GridPagerItem)e.Item).Paging.DataSourceCount;

            Dictionary<string, string> dic_Ddl_PageSize_DataSource = new Dictionary<string, string>();
            dic_Ddl_PageSize_DataSource.Add("10", "10");
            dic_Ddl_PageSize_DataSource.Add("50", "50");
            dic_Ddl_PageSize_DataSource.Add("100", "100");
            dic_Ddl_PageSize_DataSource.Add("500", "500");

            combo.Items.Clear();
            foreach (KeyValuePair<string, string> kvp in dic_Ddl_PageSize_DataSource)
            {
                var li = new RadComboBoxItem()
                {
                    Text = kvp.Key,
                    Value = kvp.Value
                };

                li.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);

                combo.Items.Add(li);
            }
            combo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    /// <summary>
    /// Any message containing "Success" is shown with the success image, whatever icon is passed.
    /// Every "Employee" in the text is replaced with the configured EmployeeCustomText, so the
    /// alerts use the site's own term.
    /// </summary>
    private void MessageBox(String str, String InformationIcon = "Failure")
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 400, 40, "Block_UnBlock Users to Device", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmployeeCustomText), 400, 40, "Block_UnBlock Users to Device", "", "Images//success.png");

        }
    }

}
