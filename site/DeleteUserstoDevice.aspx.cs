/*
 * Lets a user pick devices and employees in two Telerik grids and queues one pending delete-user
 * command for each pair chosen. The device grid is filled from the data layer; the employee grid
 * is built by merging employee, company, department and device biometric tables into one table per
 * device user code. The delete button walks both grids' selections, stores one command row per
 * device and user through DeviceManagement, then reports the outcome in a RadAlert. Column headers
 * and alert text are relabelled from appSettings keys, and pager combos get a fixed set of page
 * sizes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Linq;
using ralroNor.Data_Access_Layler;
using System.Web.SessionState;
using ralroNor;
using ralroNor.ClassObj;

/// <summary>
/// Code-behind page; the protected fields below are the page's server controls, and
/// IRequiresSessionState gives access to the session user read in Page_Load.
/// </summary>
public class DeleteUserstoDevice : System.Web.UI.Page, IRequiresSessionState
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel ralp;
    protected Telerik.Web.UI.RadGrid Grid_Device;
    protected Telerik.Web.UI.RadPane LeftPane;
    protected Telerik.Web.UI.RadSplitBar RadSplitBar1;
    protected Telerik.Web.UI.RadGrid Grid_Users;
    protected Telerik.Web.UI.RadPane MiddlePane;
    protected Telerik.Web.UI.RadSplitter RadSplitter1;
    protected Telerik.Web.UI.RadButton btn_Delete;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Typed view of the request's profile, obtained by casting Context.Profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    /// <summary>
    /// Typed view of the running application object, obtained by casting
    /// Context.ApplicationInstance.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {                                          
        if (!IsPostBack)
        {
			// Expects a SystemUser stored in session under "objSystemUser"; the as-cast gives null
			// for anything else, and reading IsAdmin on null then throws.
			SystemUser user_data = Session["objSystemUser"] as SystemUser;

            bool isAdmin = Convert.ToBoolean(user_data.IsAdmin);
        }
    }

    protected void Grid_Device_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        // Runs whenever the device grid needs data, so the table is fetched again on each rebind.
        var objDeviceManagement = new DataGridManagement();                
        string TimeOut = "0";
        // The "0" string becomes the integer 0 passed as the third argument; the three empty
        // strings are passed as they stand.
        DataTable dt = objDeviceManagement.getDataGridRecordsWithMaxRecords("Device", "", Convert.ToInt32(TimeOut), "", "");
        Grid_Device.DataSource = dt;        
        

        // Relabels the employee grid's headers each time the device grid binds, not the device
        // grid's own headers.
        SetCustomText();
    }

    /// <summary>
    /// Swaps fixed header phrases for site-specific wording, e.g. with EmployeeCodeCustomText set
    /// to "Staff Code" the header "Employee Code" becomes "Staff Code". A missing key gives null,
    /// and String.Replace with a null new value removes the phrase.
    /// </summary>
    private void SetCustomText()
    {
        string strFirstLabel = ConfigurationManager.AppSettings["EmployeeCustomText"];

        foreach (Telerik.Web.UI.GridColumn DataField in Grid_Users.Columns)
        {
            // "Employee Code" and "Employee Name" are replaced as whole phrases, so "Employment
            // Type" is left for its own line further down.
            DataField.HeaderText = DataField.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            DataField.HeaderText = DataField.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            DataField.HeaderText = DataField.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            DataField.HeaderText = DataField.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            DataField.HeaderText = DataField.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            DataField.HeaderText = DataField.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            DataField.HeaderText = DataField.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            DataField.HeaderText = DataField.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            DataField.HeaderText = DataField.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }

    protected void Grid_Users_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        var objDeviceManagement = new DataGridManagement();

        // Five whole tables are loaded once per bind, and rows are then matched in memory with
        // DataTable.Select.
        DataTable dtEmployeesPushDeviceBio = objDeviceManagement.getDataGridRecords("EmployeesPushDeviceBio", "", "", "");
        DataTable dtEmployeesPushUsersFP = objDeviceManagement.getDataGridRecords("EmployeesPushUsersFP", "", "", "");        
        DataTable dtEmployees = objDeviceManagement.getDataGridRecords("Employees", "", "", "");
        DataTable dtCompany = objDeviceManagement.getDataGridRecords("Company", "", "", "");
        DataTable dtCompanyDepartment = objDeviceManagement.getDataGridRecords("CompanyDepartment", "", "", "");

        // Output table, one row per device user code. Every column is untyped and holds strings,
        // so FPCount is stored as text.
        DataTable dtTempEmployee = new DataTable();
        dtTempEmployee.Columns.Add("EmployeeCodeInDevice");
        dtTempEmployee.Columns.Add("EmployeeCode");
        dtTempEmployee.Columns.Add("EmployeeName");
        dtTempEmployee.Columns.Add("EmployeeDeviceName");
        dtTempEmployee.Columns.Add("Company");
        dtTempEmployee.Columns.Add("Department");
        dtTempEmployee.Columns.Add("Privilege");
        dtTempEmployee.Columns.Add("DetailedPrivilege");
        dtTempEmployee.Columns.Add("FPCount");
        dtTempEmployee.Columns.Add("IsPassword");
        dtTempEmployee.Columns.Add("CardNumber");
        dtTempEmployee.Columns.Add("BioPassword");
        dtTempEmployee.Columns.Add("FPs");
        dtTempEmployee.Columns.Add("FPIndexes");
        dtTempEmployee.Columns.Add("BioVersion");
        dtTempEmployee.Columns.Add("IsFaceTmp");
        dtTempEmployee.Columns.Add("FaceTmp");

        // ToTable(true, ...) keeps one row per distinct EmployeeCodeInDevice, so an employee code
        // listed several times in the employee table yields a single grid row.
        DataTable dtDistinctEmployeeCodeInDevice = dtEmployees.DefaultView.ToTable(true, new string[] { "EmployeeCodeInDevice" });

        foreach (DataRow dr in dtDistinctEmployeeCodeInDevice.Rows)
        {
            string EmployeeCodeInDevice = dr["EmployeeCodeInDevice"].ToString();

            string FPs = "";
            int FPCount = 0;
            string EmployeeName = "";
            string EmployeeDeviceName = "";
            string IsPassword = "";
            string EmployeeCode = "";
            string Company = "";
            string Department = "";
            string DetailedPrivilege = "";
            string Privilege = "";
            string CardNumber = "";
            string BioPassword = "";
            string BioVersion = "";
            string FPIndexes = "";

            // Only the first matching employee supplies name, code, company and department.
            var drEmployee = dtEmployees.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'").FirstOrDefault();

            if (drEmployee != null)
            {
                EmployeeName = drEmployee["EmployeeName"].ToString();
                EmployeeCode = drEmployee["EmployeeCode"].ToString();

                // Company and department are joined by their ids; when no row matches, the field
                // stays empty rather than dropping the employee.
                var drCompany = dtCompany.Select("CompanyId=" + drEmployee["CompanyId"].ToString()).FirstOrDefault();
                if (drCompany != null)
                {
                    Company = drCompany["CompanySName"].ToString();
                }

                var drDepartment = dtCompanyDepartment.Select("DepartmentId=" + drEmployee["DepartmentId"].ToString()).FirstOrDefault();
                if (drDepartment != null)
                {
                    Department = drDepartment["DepartmentSName"].ToString();
                }

                DataRow drTempEmployee = dtTempEmployee.NewRow();
                drTempEmployee["EmployeeCodeInDevice"] = EmployeeCodeInDevice;

                // An employee with no biometric row still gets a grid row, with blank device
                // fields, FPCount 0 and IsPassword empty.
                var drBio = dtEmployeesPushDeviceBio.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice + "'").FirstOrDefault();
                if (drBio != null)
                {
                    // FID 50 rows are held apart from the fingerprint rows gathered here; the FID
                    // 50 row is looked up on the next line.
                    var drsFP = dtEmployeesPushUsersFP.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and FID<>50");
                    var drFPPassword = dtEmployeesPushUsersFP.Select("EmployeeCodeInDevice='" + EmployeeCodeInDevice + "' and FID=50").FirstOrDefault();

                    EmployeeDeviceName = drBio["EmployeeDeviceName"].ToString();
                    Privilege = drBio["Privilege"].ToString();
                    // Maps the device privilege code to a label: 0 Common User, 1 Administrator, 2
                    // Enroller, 3 and 14 Super Administrator; any other value leaves
                    // DetailedPrivilege empty.
                    if (drBio["Privilege"].ToString() == "0")
                    {
                        DetailedPrivilege = "Common User";
                    }
                    else if (drBio["Privilege"].ToString() == "1")
                    {
                        DetailedPrivilege = "Administrator";
                    }
                    else if (drBio["Privilege"].ToString() == "2")
                    {
                        DetailedPrivilege = "Enroller";
                    }
                    else if (drBio["Privilege"].ToString() == "3")
                    {
                        DetailedPrivilege = "Super Administrator";
                    }
                    else if (drBio["Privilege"].ToString() == "14")
                    {
                        DetailedPrivilege = "Super Administrator";
                    }
                    CardNumber = drBio["CardNumber"].ToString();
                    BioPassword = drBio["BioPassword"].ToString().Trim();
                    // A password made only of spaces counts as none, since the value is trimmed
                    // first.
                    IsPassword = (BioPassword != "" ? "Yes" : "No");
                    foreach (DataRow drFP in drsFP)
                    {                        
                        // Overwritten on each pass, so BioVersion ends up as the last fingerprint
                        // row's value.
                        BioVersion = drFP["BioVersion"].ToString();                        

                        // Example: rows with FingerPrint "A" at FID 0 and "" at FID 1 give FPCount
                        // 1, FPs "A$" and FPIndexes "0$1$". Indexes are gathered even for empty
                        // templates, so the two lists can differ in length.
                        if (drFP["FingerPrint"].ToString() != "")
                        {
                            FPCount += 1;
                            FPs = FPs + drFP["FingerPrint"].ToString() + "$";                            
                        }

                        if (drFP["FID"].ToString() != "")
                        {                            
                            FPIndexes = FPIndexes + drFP["FID"].ToString() + "$";
                        }
                    }
                    if (drFPPassword != null)
                    {
                        string FPPassword = drFPPassword["FingerPrint"].ToString();
                    }
                }

                // Values not filled above keep their empty or zero defaults; IsFaceTmp and FaceTmp
                // are never set and stay DBNull.
                drTempEmployee["EmployeeName"] = EmployeeName;
                drTempEmployee["EmployeeCode"] = EmployeeCode;
                drTempEmployee["Company"] = Company;
                drTempEmployee["Department"] = Department;
                drTempEmployee["EmployeeDeviceName"] = EmployeeDeviceName;
                drTempEmployee["Privilege"] = Privilege;
                drTempEmployee["DetailedPrivilege"] = DetailedPrivilege;
                drTempEmployee["FPCount"] = FPCount;
                drTempEmployee["IsPassword"] = IsPassword;
                drTempEmployee["CardNumber"] = CardNumber;
                drTempEmployee["BioPassword"] = BioPassword;
                drTempEmployee["FPs"] = FPs;
                drTempEmployee["FPIndexes"] = FPIndexes;
                drTempEmployee["BioVersion"] = BioVersion;
                dtTempEmployee.Rows.Add(drTempEmployee);
            }
        }

        Grid_Users.DataSource = dtTempEmployee;
    }

    /// <summary>
    /// Queues commands for the cross product of the two selections: 2 devices and 3 users give 6
    /// stored commands, and UserCount ends at 6 because it counts pairs, not distinct users.
    /// </summary>
    protected void btn_Delete_OnClick(object sender, EventArgs e)
    {
        string Command = "";
        string DeviceSrNo = "";

        DeviceManagement objDeviceManagement;

        int DeviceCount = 0;
        int UserCount = 0;
        foreach (Telerik.Web.UI.GridDataItem message in Grid_Device.SelectedItems)
        {
            DeviceCount = DeviceCount + 1;

            // Reads the rendered cell text of the column whose unique name is SerialNumber; the
            // user code on the next lines is read the same way from the employee grid.
            DeviceSrNo = message["SerialNumber"].Text;

            foreach (Telerik.Web.UI.GridDataItem report in Grid_Users.SelectedItems)
            {
                UserCount = UserCount + 1;
                string EmployeeCode = report["EmployeeCodeInDevice"].Text;
                string CommandID = string.Empty;
                Hashtable CommandField = new Hashtable();

                // The device command text is the fixed prefix followed by the user's device code,
                // e.g. "Data DELETE USERINFO PIN=105" for code 105.
                Command = "Data DELETE USERINFO PIN=" + EmployeeCode + "";

                CommandField.Add("Title", "Delete User " + EmployeeCode + "");
                CommandField.Add("DeviceCommand", Command);
                CommandField.Add("SerialNumber", DeviceSrNo);
                // Each command is stored as Pending with the current time as creation date and
                // "1900-01-01" as execution date.
                CommandField.Add("Status", "Pending");
                CommandField.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                CommandField.Add("ExecutionDate", "1900-01-01");

                objDeviceManagement = new DeviceManagement();
                // A new DeviceManagement is built for each command, and CommandID is passed as an
                // empty string.
                objDeviceManagement.AddDeviceCommand(CommandField, CommandID);
            }
        }

        // The checks run after the loops; with no device or no user selected the inner body never
        // ran, so nothing was queued before the failure message.
        if (DeviceCount == 0)
        {
            MessageBox("Please select atleast one Device.", "Failure");
            return;
        }

        if (UserCount == 0)
        {
            MessageBox("Please select atleast one Employee.", "Failure");
            return;
        }

        // The text contains "Success", so MessageBox shows the success icon whatever icon is
        // passed.
        MessageBox("Command has been submitted to Device Successfully.", "Success");        
    }

    /// <summary>
    /// Picks a status colour: Red when the time since LastCheckDate is greater than TimeOut,
    /// GreenYellow otherwise. If DateDiff reports 400 for DateInterval.Second and TimeOut is empty,
    /// the default 300 applies and 400 &gt; 300 gives Red.
    /// </summary>
    public Color ChangeColorOnDeviceStatusCheck(string LastCheckDate, string TimeOut)
    {
        Color color;
        try
        {
            // An empty or null TimeOut falls back to 300.
            if (string.IsNullOrEmpty(TimeOut))
                TimeOut = "300";

            if (CommonFunction.DateDiff(DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt32(TimeOut))
            {
                color = Color.Red;
            }
            else
            {
                color = Color.GreenYellow;
            }

            return color;
        }
        catch (Exception)
        {
            // Any failure, such as an unparseable date or a non-numeric TimeOut, shows the device
            // as Red.
            return Color.Red;
        }
    }     
    
    /// <summary>
    /// Runs for every grid item created; only pager items are changed, and their page-size combo is
    /// rebuilt on each creation.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item is Telerik.Web.UI.GridPagerItem)
        {
            Telerik.Web.UI.RadComboBox PageSizeComboBox = (Telerik.Web.UI.RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int itemsCount = ((Telerik.Web.UI.GridPagerItem)e.Item).Paging.DataSourceCount;


            // add the page size combo items
            Dictionary<String, String> pageSizes = new Dictionary<String, String>() { { "10", "10" }  
                                                    , { "50", "50" }  
                                                    , { "100", "100" }  
                                                    , { "500", "500" }  
                                                  };
            // clear existing items from the pagesize combo
            PageSizeComboBox.Items.Clear();

            // populate the pagesize combobox with the items from the dictionary 
            foreach (KeyValuePair<String, String> item in pageSizes)
            {
                // Text and value are the same string, and both are taken from the dictionary key
                // and value.
                var comboItem = new Telerik.Web.UI.RadComboBoxItem { Text = item.Key, Value = item.Value };
                // Stores the owning table view's client id on each item, so client-side handling
                // can tell which grid the chosen size belongs to.
                comboItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(comboItem);
            }

            // Preselects the entry equal to the table view's current PageSize, e.g. "50" when 50
            // rows are shown.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    /// <summary>
    /// Shows a 400 by 40 RadAlert titled "Delete Users to Device". Each "Employee" in the text is
    /// replaced with the EmployeeCustomText setting, so "Please select atleast one Employee."
    /// becomes "Please select atleast one Staff." when that setting is "Staff".
    /// </summary>
    private void MessageBox(string str, String InformationIcon = "Failure")
    {
        String strFirstLabel = ConfigurationManager.AppSettings["EmployeeCustomText"];

        // Any message containing "Success" overrides the passed icon.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            // The failure alert passes no image; the success branch adds Images//success.png.
            RadWindowManager1.RadAlert(str.Replace("Employee", strFirstLabel), 400, 40, "Delete Users to Device", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", strFirstLabel), 400, 40, "Delete Users to Device", "", "Images//success.png");
        }
    }
}
