/*
 * Lets a user pick devices in Grid_Device and employees in Grid_Users, then queues device commands
 * for every selected device and employee pair, each stored with status Pending. LoadUsers builds
 * one display row per employee from the employee, company, department, bio and fingerprint tables.
 * The upload handlers later read those values back out of the selected grid cells by column name,
 * so the column names built in LoadUsers and the cell names read at upload time must stay in step.
 * On an Oracle database, btn_Upload_OnClick passes the work to UploadCommandToNonSQL, which writes
 * each command as it goes. On any other database it collects all commands in a DataTable and
 * writes them with one bulk insert. Card numbers can be rewritten into bracketed hex first, either
 * by ConvertToHex or by a three-byte swap.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Drawing;
using Telerik.Web.UI;

public partial class UploadUserstoDevice : System.Web.UI.Page
{
    /// <summary>
    /// Server controls of the page, bound by ASP.NET to controls with the same IDs. The handlers
    /// below use Grid_Device, Grid_Users, the three check boxes and RadWindowManager1.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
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
    protected System.Web.UI.WebControls.CheckBox chk_Face;
    protected System.Web.UI.WebControls.CheckBox chk_IsFinger;
    protected System.Web.UI.WebControls.CheckBox chk_IsCard;
    protected RadButton btn_Upload;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, not on postbacks.
        if (!IsPostBack)
        {
            // The session must hold a SystemUser under "objSystemUser". If it doesn't, objUser is
            // null and reading IsAdmin throws.
            ralroNor.ClassObj.SystemUser objUser = Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;
            bool isAdmin = Convert.ToBoolean(objUser.IsAdmin);
        }
    }

    /// <summary>
    /// Bind Device Grid
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Grid_Device_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        // Reloads the whole device list each time Telerik asks for data, which happens on first
        // bind, paging, sorting and rebinds.
        ralroNor.Data_Access_Layler.DataGridManagement objDataGridManagement = new ralroNor.Data_Access_Layler.DataGridManagement();
        string maxDevice = "0";
        // maxDevice is the text "0", passed on as Int16 0; its meaning is decided inside
        // getDataGridRecordsWithMaxRecords.
        DataTable dt = objDataGridManagement.getDataGridRecordsWithMaxRecords("Device", "", Convert.ToInt16(maxDevice), "", "");
        Grid_Device.DataSource = dt;

        // Relabels the user grid's headers whenever the device grid is bound, so the custom labels
        // are set on first load.
        SetCustomText();
    }

    private void SetCustomText()
    {
        // Only the headers of Grid_Users are relabelled; the device grid keeps its own text.
        string CustomTypeEmp = ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn column in Grid_Users.Columns)
        {
            // Each Replace works on substrings, so a header such as "Employee Code No" would
            // become "<custom> No". The two "Employee ..." phrases are handled first, before any
            // shorter word could match inside them. If an AppSettings key is missing, Replace
            // receives null and deletes the phrase from the header.
            column.HeaderText = column.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);

            column.HeaderText = column.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            column.HeaderText = column.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }

    protected void Grid_Users_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        try
        {
            // If LoadUsers throws, the exception is dropped here and this call sets no DataSource.
            LoadUsers();
        }
        catch (Exception ex)
        {
        }
    }

    private void writeMessage(string strmsg)
    {
        // Appends to Log.txt in the application root, creating the file if it doesn't exist. Each
        // line is "{day-Mon-year}-message".
        String lognameServer = Server.MapPath("~") + @"\Log.txt";

        System.IO.File.AppendAllText(lognameServer, "{" + System.DateTime.Now.ToString("dd-MMM-yyyy") + "}-" + strmsg + Environment.NewLine);
    }

    ///// <summary>
    ///// Bind Users in the Grid
    ///// </summary>
    private void LoadUsers()
    {
        ralroNor.Data_Access_Layler.DataGridManagement objDataGridManagement = new ralroNor.Data_Access_Layler.DataGridManagement();
        // Both bio tables are loaded whole, once per bind, and filtered per employee below with
        // DataTable.Select. This avoids one query per employee.
        DataTable dtEmployeesPushDeviceBio = objDataGridManagement.getDataGridRecords("EmployeesPushDeviceBio", "", "", "");
        DataTable dtEmployeesPushDeviceBioFID = objDataGridManagement.getDataGridRecords("EmployeesPushUsersFP", "", "", "");

        DataTable dt = new DataTable();

        ralroNor.Data_Access_Layler.DatabaseSettingsManagement databaseSettings = new ralroNor.Data_Access_Layler.DatabaseSettingsManagement();
        string strDatabaseTye = databaseSettings.GetDatabaseType();

        // On Oracle the "Employees" source is read without the grid's filter expression. Other
        // databases read "Employee" and pass Grid_Users.MasterTableView.FilterExpression, so
        // column filtering is applied only there.
        if (strDatabaseTye == "Oracle")
        {
            dt = objDataGridManagement.getDataGridRecords("Employees", "","","");
        }
        else
        {
            dt = objDataGridManagement.getDataGridRecords("Employee", Grid_Users.MasterTableView.FilterExpression, "", "");
        }

        // The grid pages by hand: it is told the full row count, so the pager shows every page,
        // but is then given only the current page's rows.
        this.Grid_Users.VirtualItemCount = dt.Rows.Count;
        this.Grid_Users.MasterTableView.VirtualItemCount = dt.Rows.Count;

        // Offset of the first row on the current page. For example, page index 2 with page size 50
        // gives sourceindex 100, and the rows from 100 to 149 are kept.
        int sourceindex = Grid_Users.CurrentPageIndex * Grid_Users.PageSize;
        int rowcount = Grid_Users.PageSize;

        DataTable dtLocations = objDataGridManagement.getDataGridRecords("Company", "", "", "");
        DataTable dtDepartments = objDataGridManagement.getDataGridRecords("CompanyDepartment", "", "", "");
        // The slice is taken only when the offset lies inside the table, because CopyToDataTable
        // throws on an empty sequence. When the offset is at or past the end, dt is left unsliced.
        if (dt.Rows.Count > sourceindex)
            dt = dt.AsEnumerable().Skip(sourceindex).Take(rowcount).CopyToDataTable();

        // Every column is added as a string column. These names must match the grid's column
        // unique names, because both upload handlers read the cells by these same names.
        DataTable dt_Final = new DataTable();
        dt_Final.Columns.Add("EmployeeCodeInDevice");
        dt_Final.Columns.Add("EmployeeCode");
        dt_Final.Columns.Add("EmployeeName");
        dt_Final.Columns.Add("EmployeeDeviceName");
        dt_Final.Columns.Add("CompanySName");
        dt_Final.Columns.Add("DepartmentSName");
        dt_Final.Columns.Add("Location");
        dt_Final.Columns.Add("Privilege");
        dt_Final.Columns.Add("DetailedPrivilege");
        dt_Final.Columns.Add("FPCount");
        dt_Final.Columns.Add("IsPassword");
        dt_Final.Columns.Add("CardNumber");
        dt_Final.Columns.Add("BioPassword");
        dt_Final.Columns.Add("FPs");
        dt_Final.Columns.Add("FPIndexes");
        dt_Final.Columns.Add("BioVersion");
        dt_Final.Columns.Add("IsFaceTmp");
        dt_Final.Columns.Add("FaceTmp");


        DataView view = dt.DefaultView;
        // One entry per distinct device code on this page, so duplicate employee rows with the
        // same EmployeeCodeInDevice produce a single grid row. That row is built from the first
        // match below.
        DataTable distinctValues = view.ToTable(true, "EmployeeCodeInDevice");
        bool IsConvertToHex = true;
        if (ConfigurationManager.AppSettings["IsConvertToHex"] != null)
            IsConvertToHex = Convert.ToBoolean(ConfigurationManager.AppSettings["IsConvertToHex"]);

        foreach (DataRow empid in distinctValues.Rows)
        {
            string strEmpCodeInDevice = empid["EmployeeCodeInDevice"].ToString();
            int intFingerCount = 0;
            string strEmpName = "";
            string strEmpDeviceName = "";
            string strEmpCode = "";

            string strCompany = "";
            string strDepartment = "";
            string strLocation = "";
            string strPrivilege = "";
            string strDetailedPrivilege = "";
            string strBioVersion = "";
            string strFID = "";
            string strCardNumber = "";
            string strIsPassword = "";
            string strPassword = "";
            // The device code is quoted inside a DataTable filter expression. The first matching
            // row supplies the name, code, company, department and location.
            DataRow drEmp = dt.Select("EmployeeCodeInDevice='" + strEmpCodeInDevice + "'").FirstOrDefault();
            if (drEmp != null)
            {
                strEmpName = drEmp["EmployeeName"].ToString();
                strEmpCode = drEmp["EmployeeCode"].ToString();

                // Company and department names are looked up by id in the tables loaded above.
                // When no row matches, the empty default is kept.
                DataRow drCompany = dtLocations.Select("CompanyId=" + drEmp["CompanyId"].ToString()).FirstOrDefault();
                if (drCompany != null)
                {
                    strCompany = drCompany["CompanySName"].ToString();
                }
                DataRow drDepartment = dtDepartments.Select("DepartmentId=" + drEmp["DepartmentId"].ToString()).FirstOrDefault();
                if (drDepartment != null)
                {
                    strDepartment = drDepartment["DepartmentSName"].ToString();
                }

                strLocation = drEmp["Location"].ToString();

                DataRow dr_New = dt_Final.NewRow();
                dr_New["EmployeeCodeInDevice"] = strEmpCodeInDevice;

                // drBIO holds all bio rows for this employee. drBIO_First supplies the device name
                // and privilege, and gives the starting card number and password.
                DataRow[] drBIO = dtEmployeesPushDeviceBio.Select("EmployeeCodeInDevice='" + strEmpCodeInDevice + "'");
                DataRow drBIO_First = dtEmployeesPushDeviceBio.Select("EmployeeCodeInDevice='" + strEmpCodeInDevice + "'").FirstOrDefault();

                StringBuilder strTemp = new StringBuilder();

                // An employee with no bio row still gets a grid row. Its device name, privilege,
                // card, password and fingerprint fields stay empty, IsPassword is empty and
                // FPCount is 0.
                if (drBIO_First != null)
                {
                    // Fingerprint rows are those whose FID is anything other than 50. The FID 50
                    // row is fetched on its own into drPassword.
                    DataRow[] drFID = dtEmployeesPushDeviceBioFID.Select("EmployeeCodeInDevice='" + strEmpCodeInDevice + "' and FID<>50");
                    DataRow drPassword = dtEmployeesPushDeviceBioFID.Select("EmployeeCodeInDevice='" + strEmpCodeInDevice + "' and FID=50").FirstOrDefault();

                    strEmpDeviceName = drBIO_First["EmployeeDeviceName"].ToString();
                    strPrivilege = drBIO_First["Privilege"].ToString();
                    // Maps the numeric privilege to a label. Codes 3 and 14 both show as "Super
                    // Administrator", and any other code leaves DetailedPrivilege empty. The raw
                    // Privilege value is kept separately because the upload handlers send it as
                    // Pri=.
                    if (drBIO_First["Privilege"].ToString() == "0")
                    {
                        strDetailedPrivilege = "Common User";
                    }
                    else if (drBIO_First["Privilege"].ToString() == "1")
                    {
                        strDetailedPrivilege = "Administrator";
                    }
                    else if (drBIO_First["Privilege"].ToString() == "2")
                    {
                        strDetailedPrivilege = "Enroller";
                    }
                    else if (drBIO_First["Privilege"].ToString() == "3")
                    {
                        strDetailedPrivilege = "Super Administrator";
                    }
                    else if (drBIO_First["Privilege"].ToString() == "14")
                    {
                        strDetailedPrivilege = "Super Administrator";
                    }
                    strCardNumber = drBIO_First["CardNumber"].ToString();
                    strPassword = (drBIO_First["BioPassword"].ToString()).Trim();
                    // Any later bio row with a non-blank card or password overrides the first
                    // row's value, so the last non-blank value wins. For example, cards "", "123"
                    // and "456" end as "456".
                    foreach (DataRow row in drBIO)
                    {
                        if (!string.IsNullOrWhiteSpace(row["CardNumber"].ToString()))
                            strCardNumber = row["CardNumber"].ToString();
                        if (!string.IsNullOrWhiteSpace(row["BioPassword"].ToString()))
                            strPassword = (row["BioPassword"].ToString()).Trim();
                    }

                    // Upload handlers add a Passwd= field only when this column reads "Yes".
                    strIsPassword = strPassword != ""?"Yes":"No";
                  
                    // Templates and their FIDs are each appended with a trailing '$', in the same
                    // order, so that split index i pairs them at upload time. For example,
                    // templates A and B with FIDs 0 and 6 give FPs "A$B$" and FPIndexes "0$6$".
                    // Rows with an empty template are not counted and add no FID. BioVersion ends
                    // up holding the last row's value.
                    foreach (DataRow row in drFID)
                    {
                        strBioVersion = row["BioVersion"].ToString();
                        if (row["FingerPrint"].ToString() != "")
                        {
                            intFingerCount = intFingerCount + 1;
                            strTemp.Append(row["FingerPrint"].ToString() + "$");
                        }
                        if (row["FingerPrint"].ToString() != "")
                        {
                            strFID = strFID + row["FID"].ToString() + "$";
                        }

                    }
                    if (drPassword != null)
                    {
                        string strPasswordText = drPassword["FingerPrint"].ToString();
                    }
                }

                dr_New["EmployeeName"] = strEmpName;
                dr_New["EmployeeCode"] = strEmpCode;
                dr_New["CompanySName"] = strCompany;
                dr_New["DepartmentSName"] = strDepartment;
                dr_New["EmployeeDeviceName"] = strEmpDeviceName;
                dr_New["Location"] = strLocation;
                dr_New["Privilege"] = strPrivilege;
                dr_New["DetailedPrivilege"] = strDetailedPrivilege;
                // FPCount is the number of non-empty templates found in the loop above.
                dr_New["FPCount"] = intFingerCount; ;
                dr_New["IsPassword"] = strIsPassword;
                dr_New["CardNumber"] = strCardNumber;
                dr_New["BioPassword"] = strPassword;
                dr_New["FPs"] = strTemp.ToString();
                dr_New["FPIndexes"] = strFID;
                dr_New["BioVersion"] = strBioVersion;
                dt_Final.Rows.Add(dr_New);
            }
        }
        // The data source holds only the current page's rows. VirtualItemCount, set above, still
        // carries the full total.
        Grid_Users.DataSource = dt_Final;
    }

    /// <summary>
    /// Add Columns in Page Item for users
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Grid_UIsers_ItemCreated(object sender, GridItemEventArgs e)
    {
        // Replaces the pager's page-size choices with a fixed list: 10, 50, 100, 500 and 800.
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int dscnt = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> host_paging_dictionary = new Dictionary<string, string>();
            host_paging_dictionary.Add("10", "10");
            host_paging_dictionary.Add("50", "50");
            host_paging_dictionary.Add("100", "100");
            host_paging_dictionary.Add("500", "500");
            host_paging_dictionary.Add("800", "800");

            PageSizeComboBox.Items.Clear();

            foreach (KeyValuePair<string, string> entry in host_paging_dictionary)
            {
                // Each choice uses the same string as text and value, so it can be found by the
                // current PageSize value below.
                RadComboBoxItem comboitem = new RadComboBoxItem()
                {
                    Text = entry.Key,
                    Value = entry.Value,

                };
                // Each item carries the ClientID of its owning table view as an extra attribute.
                comboitem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(comboitem);
            }
            // The grid's current PageSize must be one of the listed values. Otherwise
            // FindItemByValue finds no item and setting Selected fails.
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    /// <summary>
    /// Used for Oracle databases. It builds the same commands as btn_Upload_OnClick, but writes
    /// each one straight away with AddDeviceCommand, inside the loops, instead of collecting them
    /// for a bulk insert.
    /// </summary>
    private void UploadCommandToNonSQL()
    {
        string Title = "";
        string Command = "";
        string SerialNumber = "";
        ralroNor.Data_Access_Layler.DeviceManagement objDeviceManagement;
        int intDevice = 0;
        int intUser = 0;

        bool IsConvertToHex = true;
        bool IsUploadPrivilege = true;
        bool IsConvertToHexZKLogic = false;
        // Each setting keeps its default when the key is absent: hex conversion on, privilege
        // upload on, byte-swap logic off. A present value must parse as a boolean.
        if (ConfigurationManager.AppSettings["IsConvertToHex"] != null)
            IsConvertToHex = Convert.ToBoolean(ConfigurationManager.AppSettings["IsConvertToHex"]);
        if (ConfigurationManager.AppSettings["IsUploadPrivilege"] != null)
            IsUploadPrivilege = Convert.ToBoolean(ConfigurationManager.AppSettings["IsUploadPrivilege"]);

        if (ConfigurationManager.AppSettings["IsConvertToHexZKLogic"] != null)
            IsConvertToHexZKLogic = Convert.ToBoolean(ConfigurationManager.AppSettings["IsConvertToHexZKLogic"]);

        // Every selected user is processed once for every selected device. intUser therefore
        // counts pairs: 2 devices and 3 users give 6.
        foreach (GridDataItem selectedItem_Device in Grid_Device.SelectedItems)
        {
            intDevice = intDevice + 1;
            SerialNumber = ((GridEditableItem)selectedItem_Device)["SerialNumber"].Text;
            foreach (GridDataItem selectedItem_User in Grid_Users.SelectedItems)
            {
                intUser = intUser + 1;
                string strEmployeeName = ((GridEditableItem)selectedItem_User)["EmployeeName"].Text;
                Title = "Upload User " + strEmployeeName;
                // Blank grid cells read back as "&nbsp;". The Pri field is sent only when a
                // privilege exists and IsUploadPrivilege is on.
                if (((GridEditableItem)selectedItem_User)["Privilege"].Text != "&nbsp;" && IsUploadPrivilege) 
                {
                    // Fields are separated by tabs. For a code of 101 and privilege 0 the result
                    // is "DATA UPDATE USERINFO PIN=101\tName=...\tPri=0".
                    Command = "DATA UPDATE USERINFO PIN=" + ((GridEditableItem)selectedItem_User)["EmployeeCodeInDevice"].Text + "\tName=" + ((GridEditableItem)selectedItem_User)["EmployeeName"].Text + "\tPri=" + ((GridEditableItem)selectedItem_User)["Privilege"].Text;
                }
                else
                {
                    Command = "DATA UPDATE USERINFO PIN=" + ((GridEditableItem)selectedItem_User)["EmployeeCodeInDevice"].Text + "\tName=" + ((GridEditableItem)selectedItem_User)["EmployeeName"].Text ;
                }
                
                if (((GridEditableItem)selectedItem_User)["IsPassword"].Text == "Yes")
                {
                    Command = Command + "\tPasswd=" + ((GridEditableItem)selectedItem_User)["BioPassword"].Text;
                }
                // The card is added only when the Card check box is ticked and the cell is not
                // blank.
                if (chk_IsCard.Checked && ((GridEditableItem)selectedItem_User)["CardNumber"].Text != "&nbsp;")
                {
                    string strCardNo = ((GridEditableItem)selectedItem_User)["CardNumber"].Text;
                    string strCardNo1 = strCardNo;
                    if (strCardNo.Trim() != "")
                    {
                        if (IsConvertToHex)
                        {
                            // Hex conversion applies only to plain digit strings longer than six
                            // characters. Values that contain brackets, as ConvertToHex output
                            // does, or any letters are sent unchanged.
                            if (!strCardNo.Contains("[") && !strCardNo.Contains("]") && !System.Text.RegularExpressions.Regex.IsMatch(strCardNo, "[a-zA-Z]") && strCardNo.Length > 6)
                            {
                                ConvertToHex(Convert.ToInt64(strCardNo), ref strCardNo1);
                            }
                            else
                            {
                                strCardNo1 = strCardNo;
                            }
                        }

                    }
                    if (strCardNo.Trim() != "")
                    {
                        // When IsConvertToHexZKLogic is on, its result replaces any ConvertToHex
                        // result. The card must parse as an Int32. It is written as six hex
                        // digits, the three byte pairs are reversed and "0000" is appended. For
                        // example, 1193046 becomes "123456", then "5634120000", then
                        // "[5634120000]".
                        if (IsConvertToHexZKLogic)
                        {
                            strCardNo = ((GridEditableItem)selectedItem_User)["CardNumber"].Text;
                            int COMMAND = Convert.ToInt32(strCardNo);
                            strCardNo1 = COMMAND.ToString("X6");
                            string s2 = strCardNo1.Substring(0, 2);
                            string s3 = strCardNo1.Substring(2, 2);
                            strCardNo1 = strCardNo1.Substring(4, 2) + s3 + s2 + "0000";
                            strCardNo1 = "[" + strCardNo1 + "]";
                        }
                    }
                    // A card that is blank after trimming is sent with its original text.
                    Command =Command+ "\tCard=" + strCardNo1;
                }

                string strLocationString = String.Empty;
                Hashtable htLocation = new Hashtable();
                // The Hashtable keys are the command record's field names. Each command starts as
                // Pending, with a fixed early ExecutionDate as its placeholder.
                htLocation.Add("Title", Title);
                htLocation.Add("DeviceCommand", Command);
                htLocation.Add("SerialNumber", SerialNumber);
                htLocation.Add("Status", "Pending");
                htLocation.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                htLocation.Add("ExecutionDate", "1900-01-01");
                objDeviceManagement = new ralroNor.Data_Access_Layler.DeviceManagement();
                objDeviceManagement.AddDeviceCommand(htLocation, strLocationString);

                if (chk_IsFinger.Checked)
                {
                    string strFingerPrint = ((GridEditableItem)selectedItem_User)["FPs"].Text;
                    // Splitting on '$' keeps the trailing empty entry. The blank check below skips
                    // it, along with a whole cell that reads "&nbsp;".
                    string[] arrFingerPrint = strFingerPrint.Split('$');
                    string strFID = ((GridEditableItem)selectedItem_User)["FPIndexes"].Text;
                    string[] arrFID = strFID.Split('$');

                    for (int i = 0; i < arrFingerPrint.Length; i++)
                    {
                        if (arrFingerPrint[i] != "&nbsp;" && arrFingerPrint[i] != "")
                        {
                            Title = "Upload User " + strEmployeeName + " Fingerprint";
                            // Template i is paired with FID i, relying on both strings having been
                            // built in the same order in LoadUsers. Each non-empty template
                            // becomes its own FINGERTMP command for this device.
                            Command = "DATA UPDATE FINGERTMP PIN=" + ((GridEditableItem)selectedItem_User)["EmployeeCodeInDevice"].Text + "\tFID=" + arrFID[i] + "\tTMP=" + arrFingerPrint[i].Trim();
                            htLocation = new Hashtable();
                            htLocation.Add("Title", Title);
                            htLocation.Add("DeviceCommand", Command);
                            htLocation.Add("SerialNumber", SerialNumber);
                            htLocation.Add("Status", "Pending");
                            htLocation.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            htLocation.Add("ExecutionDate", "1900-01-01");
                            objDeviceManagement = new ralroNor.Data_Access_Layler.DeviceManagement();
                            objDeviceManagement.AddDeviceCommand(htLocation, strLocationString);
                        }
                    }
                }
                if (chk_Face.Checked)
                {
                    string strFaceTmp = ((GridEditableItem)selectedItem_User)["FaceTmp"].Text;
                    string strIsFaceTmp= ((GridEditableItem)selectedItem_User)["IsFaceTmp"].Text;
                    // A face command is queued only when the IsFaceTmp cell reads "yes" in any
                    // letter case. The face FID is always sent as 0.
                    if (strIsFaceTmp.ToLower() == "yes")
                    {
                        Title = "Upload User " + strEmployeeName + " Face";
                        Command = "DATA UPDATE FACETMP PIN=" + ((GridEditableItem)selectedItem_User)["EmployeeCodeInDevice"].Text + "\tFID=" + 0 + "\tTMP=" + strFaceTmp;
                        htLocation = new Hashtable();
                        htLocation.Add("Title", Title);
                        htLocation.Add("DeviceCommand", Command);
                        htLocation.Add("SerialNumber", SerialNumber);
                        htLocation.Add("Status", "Pending");
                        htLocation.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        htLocation.Add("ExecutionDate", "1900-01-01");
                        objDeviceManagement = new ralroNor.Data_Access_Layler.DeviceManagement();
                        objDeviceManagement.AddDeviceCommand(htLocation, strLocationString);
                    }
                }
            }
        }

        // With no device selected, the inner loop never runs, so the device message takes priority
        // over the employee message.
        if (intDevice == 0)
        {
            MessageBox("Please select atleast one Device.");
        }
        else
        {
            if (intUser == 0)
            {
                MessageBox("Please select atleast one Employee.");
            }
            else
            {
                MessageBox("Command has been submitted to Device Successfully.");
            }
        }
    }

    protected void btn_Upload_OnClick(object sender, EventArgs e)
    {
        ralroNor.Data_Access_Layler.DatabaseSettingsManagement databaseSettings = new ralroNor.Data_Access_Layler.DatabaseSettingsManagement();
        string strDatabaseTye = databaseSettings.GetDatabaseType();
        // Oracle uses the per-command path and returns before any of the bulk-insert setup below
        // runs.
        if (strDatabaseTye.Equals("Oracle"))
        {
            UploadCommandToNonSQL();
            return;
        }
        string Title = "";
        string Command = "";
        string SerialNumber = "";
        ralroNor.Data_Access_Layler.DeviceManagement objDeviceManagement= new ralroNor.Data_Access_Layler.DeviceManagement();
        int intDevice = 0;
        int intUser = 0;
        
        bool IsConvertToHex = true;
        bool IsUploadPrivilege = true;
        bool IsConvertToHexZKLogic = false;
        DataTable dt = new DataTable();
        // The staging table uses the same six fields as the Hashtable path. CreationDate and
        // ExecutionDate are typed DateTime here, so the date strings added below are converted
        // when each row is added.
        dt.Columns.Add("Title", typeof(string));
        dt.Columns.Add("DeviceCommand", typeof(string));
        dt.Columns.Add("SerialNumber", typeof(string));
        dt.Columns.Add("Status", typeof(string));
        dt.Columns.Add("CreationDate", typeof(DateTime));
        dt.Columns.Add("ExecutionDate", typeof(DateTime));
        Hashtable ht = new Hashtable();
        // Maps each staging column to a destination column of the same name for
        // AddDeviceCommandBulkInsert.
        ht.Add("Title", "Title");
        ht.Add("DeviceCommand", "DeviceCommand");
        ht.Add("SerialNumber", "SerialNumber");
        ht.Add("Status", "Status");
        ht.Add("CreationDate", "CreationDate");
        ht.Add("ExecutionDate", "ExecutionDate");
        if (ConfigurationManager.AppSettings["IsConvertToHex"] != null)
            IsConvertToHex = Convert.ToBoolean(ConfigurationManager.AppSettings["IsConvertToHex"]);
        if (ConfigurationManager.AppSettings["IsUploadPrivilege"] != null)
            IsUploadPrivilege = Convert.ToBoolean(ConfigurationManager.AppSettings["IsUploadPrivilege"]);

        if (ConfigurationManager.AppSettings["IsConvertToHexZKLogic"] != null)
            IsConvertToHexZKLogic = Convert.ToBoolean(ConfigurationManager.AppSettings["IsConvertToHexZKLogic"]);

        // Same device-by-user loop as UploadCommandToNonSQL, except that commands are added to dt
        // as rows instead of being written one at a time.
        foreach (GridDataItem selectedItem_Device in Grid_Device.SelectedItems)
        {
            intDevice = intDevice + 1;
            SerialNumber = ((GridEditableItem)selectedItem_Device)["SerialNumber"].Text;
            foreach (GridDataItem selectedItem_User in Grid_Users.SelectedItems)
            {
                intUser = intUser + 1;
                string strEmployeeName = ((GridEditableItem)selectedItem_User)["EmployeeName"].Text;
                Title = "Upload User " + strEmployeeName;
                if (((GridEditableItem)selectedItem_User)["Privilege"].Text != "&nbsp;" && IsUploadPrivilege)
                {
                    Command = "DATA UPDATE USERINFO PIN=" + ((GridEditableItem)selectedItem_User)["EmployeeCodeInDevice"].Text + "\tName=" + ((GridEditableItem)selectedItem_User)["EmployeeName"].Text + "\tPri=" + ((GridEditableItem)selectedItem_User)["Privilege"].Text;
                }
                else
                {
                    Command = "DATA UPDATE USERINFO PIN=" + ((GridEditableItem)selectedItem_User)["EmployeeCodeInDevice"].Text + "\tName=" + ((GridEditableItem)selectedItem_User)["EmployeeName"].Text;
                }
                if (((GridEditableItem)selectedItem_User)["IsPassword"].Text == "Yes")
                {
                    Command = Command + "\tPasswd=" + ((GridEditableItem)selectedItem_User)["BioPassword"].Text;
                }
                if (chk_IsCard.Checked && ((GridEditableItem)selectedItem_User)["CardNumber"].Text != "&nbsp;")
                {
                    string strCardNo = ((GridEditableItem)selectedItem_User)["CardNumber"].Text;
                    string strCardNo1 = strCardNo;
                    if (strCardNo.Trim() != "")
                    {
                        if (IsConvertToHex)
                        {
                            if (!strCardNo.Contains("[") && !strCardNo.Contains("]") && !System.Text.RegularExpressions.Regex.IsMatch(strCardNo, "[a-zA-Z]") && strCardNo.Length > 6)
                            {
                                ConvertToHex(Convert.ToInt64(strCardNo), ref strCardNo1);
                            }
                            else
                            {
                                strCardNo1 = strCardNo;
                            }
                        }

                    }
                    if (strCardNo.Trim() != "")
                    {
                        // Same byte-swap as the Oracle path. For example, 1193046 gives
                        // "[5634120000]".
                        if (IsConvertToHexZKLogic)
                        {
                            strCardNo = ((GridEditableItem)selectedItem_User)["CardNumber"].Text;
                            int COMMAND = Convert.ToInt32(strCardNo);
                            strCardNo1 = COMMAND.ToString("X6");
                            string s2 = strCardNo1.Substring(0, 2);
                            string s3 = strCardNo1.Substring(2, 2);
                            strCardNo1 = strCardNo1.Substring(4, 2) + s3 + s2 + "0000";
                            strCardNo1 = "[" + strCardNo1 + "]";
                        }
                    }
                    Command = Command + "\tCard=" + strCardNo1;
                }

                // Row values follow the column order declared above: Title, DeviceCommand,
                // SerialNumber, Status, CreationDate, ExecutionDate.
                dt.Rows.Add(Title, Command, SerialNumber, "Pending", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01");

                objDeviceManagement = new ralroNor.Data_Access_Layler.DeviceManagement();

                if (chk_IsFinger.Checked)
                {
                    string strFingerPrint = ((GridEditableItem)selectedItem_User)["FPs"].Text;
                    string[] arrFingerPrint = strFingerPrint.Split('$');
                    string strFID = ((GridEditableItem)selectedItem_User)["FPIndexes"].Text;
                    string[] arrFID = strFID.Split('$');

                    // One FINGERTMP row per non-empty template. For example, FPs "A$B$" with
                    // FPIndexes "0$6$" gives two rows, FID 0 and FID 6.
                    for (int i = 0; i < arrFingerPrint.Length; i++)
                    {
                        if (arrFingerPrint[i] != "&nbsp;" && arrFingerPrint[i] != "")
                        {
                            Title = "Upload User " + strEmployeeName + " Fingerprint";
                            Command = "DATA UPDATE FINGERTMP PIN=" + ((GridEditableItem)selectedItem_User)["EmployeeCodeInDevice"].Text + "\tFID=" + arrFID[i] + "\tTMP=" + arrFingerPrint[i].Trim();
                            dt.Rows.Add(Title, Command, SerialNumber, "Pending", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01");

                        }
                    }
                }
                if (chk_Face.Checked)
                {
                    string strFaceTmp = ((GridEditableItem)selectedItem_User)["FaceTmp"].Text;
                    string strIsFaceTmp = ((GridEditableItem)selectedItem_User)["IsFaceTmp"].Text;
                    if (strIsFaceTmp.ToLower() == "yes")
                    {
                        Title = "Upload User " + strEmployeeName + " Face";
                        Command = "DATA UPDATE FACETMP PIN=" + ((GridEditableItem)selectedItem_User)["EmployeeCodeInDevice"].Text + "\tFID=" + 0 + "\tTMP=" + strFaceTmp;
                        dt.Rows.Add(Title, Command, SerialNumber, "Pending", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "1900-01-01");
                    }
                }
            }
        }
        
        // All collected commands are written in one call, after both loops. This call runs even
        // when no device or user was selected and dt has no rows.
        objDeviceManagement.AddDeviceCommandBulkInsert(dt, "DeviceCommands", ht);
        dt.Dispose();
        if (intDevice == 0)
        {
            MessageBox("Please select atleast one Device.");
        }
        else
        {
            if (intUser == 0)
            {
                MessageBox("Please select atleast one Employee.");
            }
            else
            {
                MessageBox("Command has been submitted to Device Successfully.");
            }
        }
    }

    public void ConvertToHex(Int64 strDec, ref string strHex)
    {
        // Lower-case hex of the number. The loop then walks from the last character back in steps
        // of two, copying each pair in its own order, which reverses the byte order.
        strHex = strDec.ToString("x");
        string strHexNew = "";
        char[] ar = strHex.ToCharArray();

        for (int i = ar.Length - 1; i <= ar.Length - 1 && i > -1; i -= 2)
        {
            // On an odd-length string the last step has i = 0. There ar[i - 1] throws, the
            // exception is caught, and the lone leading digit is appended by itself.
            try
            {
                strHexNew = strHexNew + ar[i - 1].ToString();
            }
            catch (Exception ex)
            {
            }
            strHexNew = strHexNew + ar[i].ToString();
        }
        // Right-pads with '0' to ten characters. A result already ten or more long is not padded.
        // For example, 12345678 is "bc614e", which becomes "4e61bc" and then "[4e61bc0000]".
        // 123456 is "1e240", which becomes "40e21" and then "[40e2100000]".
        int intColumnwiseDataCount = 10 - strHexNew.Length;

        for (int i = 0; i < intColumnwiseDataCount; i++)
        {
            strHexNew = strHexNew + "0";
        }

        strHex = "[" + strHexNew + "]";
    }

    public Color ChangeColorOnDeviceStatusCheck(string LastCheckDate, string TimeOut)
    {
        Color clr;
        try
        {
            // An empty timeout means 300 seconds.
            if (string.IsNullOrEmpty(TimeOut))
            {
                TimeOut = "300";
            }
            // Red when the seconds since LastCheckDate exceed the timeout, dark green otherwise.
            // For example, with a timeout of 300 and a last check 400 seconds ago, the result is
            // Red.
            if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt16(TimeOut))
            {
                clr = System.Drawing.Color.Red;
            }
            else
            {
                clr = System.Drawing.Color.DarkGreen;
            }
        }
        catch (Exception ex)
        {
            // Any failure, such as an unparseable date or a timeout that doesn't fit Int16, also
            // gives Red.
            clr = System.Drawing.Color.Red;
        }
        return clr;
    }

    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        // Same fixed page-size list as Grid_UIsers_ItemCreated. The grid's current PageSize must
        // be one of 10, 50, 100, 500 or 800 for the final selection to find an item.
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int dscnt = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> host_paging_dictionary = new Dictionary<string, string>();
            host_paging_dictionary.Add("10", "10");
            host_paging_dictionary.Add("50", "50");
            host_paging_dictionary.Add("100", "100");
            host_paging_dictionary.Add("500", "500");
            host_paging_dictionary.Add("800", "800");

            PageSizeComboBox.Items.Clear();

            foreach (KeyValuePair<string, string> entry in host_paging_dictionary)
            {
                RadComboBoxItem comboitem = new RadComboBoxItem()
                {
                    Text = entry.Key,
                    Value = entry.Value,

                };
                comboitem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(comboitem);
            }
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Any message containing "Success" shows the success icon, whatever InformationIcon was
        // passed in. All other messages keep the default "Failure" style.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        // "Employee" in the message is replaced with the configured label. If EmployeeCustomText
        // is missing, Replace receives null and removes the word.
        string CustomEmp = ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (InformationIcon.Equals("Failure"))
        {
            // The alert is 400 by 40 with a fixed title. Only the success branch passes an image
            // path.
            RadWindowManager1.RadAlert(str.Replace("Employee", CustomEmp), 400, 40, "Upload Users to Device", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", CustomEmp), 400, 40, "Upload Users to Device", "", "Images//success.png");
        }
    }

    /// <summary>
    /// No work is done here, because Grid_Users_NeedDataSource already picks the current page's
    /// rows from CurrentPageIndex.
    /// </summary>
    protected void Grid_Users_PageIndexChanged(object sender, GridPageChangedEventArgs e)
    {
    }
}
