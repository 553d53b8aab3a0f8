/*
 * Edits or creates one employee record from a form page, with a query-string EmployeeId of "0"
 * meaning a new record. The first GET fills every lookup list, reads master settings into a static
 * field and, for an existing employee, copies the stored record into the controls. The save button
 * collects the controls into a Hashtable of named values and hands it to
 * EmployeeManagement.AddorEditEmployee. After that call, a resigned employee gets device delete
 * commands queued, and a successful save writes a scaled photo and closes the window on the
 * client. The employee's original device code is kept in ViewState between requests so the save
 * can compare old and new values.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using Telerik.Web.UI;
using System.Data;

public class EditEmployeeDetails : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region CONTROLS
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected System.Web.UI.WebControls.Label lbl_EmployeeName;
    /// <summary>
    /// Holds the device code the record had when it was loaded; the save compares it with
    /// txt_DeviceCode to decide whether to rename the device code.
    /// </summary>
    protected System.Web.UI.WebControls.Label lbl_OldDeviceCode;
    protected System.Web.UI.WebControls.TextBox txt_EmpName;
    protected System.Web.UI.WebControls.RadioButtonList rbtnlst_Gender;
    protected System.Web.UI.WebControls.Label lbl_EmployeeCode;
    protected System.Web.UI.WebControls.TextBox txt_EmpCode;
    protected System.Web.UI.WebControls.Button btn_Generate;
    protected System.Web.UI.WebControls.Image PCB_Photo;
    /// <summary>
    /// Async upload control; only its first uploaded file is used, as the employee photo.
    /// </summary>
    protected Telerik.Web.UI.RadAsyncUpload dlFileName;
    /// <summary>
    /// Disabled when master settings say the device code equals the employee code; the save then
    /// stores txt_EmpCode in its place.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox txt_DeviceCode;
    protected System.Web.UI.WebControls.Label lbl_Company;
    protected System.Web.UI.WebControls.DropDownList drp_Company;
    protected System.Web.UI.WebControls.Label lbl_Department;
    protected System.Web.UI.WebControls.DropDownList drp_Department;
    protected System.Web.UI.WebControls.Label lbl_Category;
    protected System.Web.UI.WebControls.DropDownList drp_Category;
    protected System.Web.UI.WebControls.DropDownList drp_ReportingTo;
    protected System.Web.UI.WebControls.Label lbl_Designation;
    protected Telerik.Web.UI.RadComboBox drp_Designation;
    /// <summary>
    /// Its text drives the save: "Working" stores the far-future leaving-date placeholder, and
    /// "Resigned" requires a leaving date and queues device delete commands.
    /// </summary>
    protected System.Web.UI.WebControls.DropDownList drp_Status;
    protected System.Web.UI.WebControls.Label lbl_EmploymentType;
    protected Telerik.Web.UI.RadComboBox drp_EmploymentType;
    protected System.Web.UI.WebControls.Label lbl_Grade;
    protected Telerik.Web.UI.RadComboBox drp_Grade;
    protected Telerik.Web.UI.RadDatePicker DTP_DOJ;
    protected System.Web.UI.WebControls.Label lbl_Team;
    protected Telerik.Web.UI.RadComboBox drp_Team;
    protected Telerik.Web.UI.RadDatePicker DTP_DOR;
    protected Telerik.Web.UI.RadDatePicker DTP_DOC;
    protected Telerik.Web.UI.RadDatePicker dtp_LeaveDate;
    protected System.Web.UI.WebControls.TextBox txt_LoginName;
    protected System.Web.UI.WebControls.TextBox txt_LoginPassword;
    protected System.Web.UI.WebControls.DropDownList drp_ShiftRoster;
    protected System.Web.UI.WebControls.DropDownList drp_ShiftType;
    protected System.Web.UI.WebControls.DropDownList drp_HolidayGroup;
    protected System.Web.UI.WebControls.DropDownList drp_ShiftGroup;
    protected Telerik.Web.UI.RadComboBox drp_EmployeeLocation;
    protected System.Web.UI.WebControls.DropDownList drp_MultiShiftGroup;
    protected System.Web.UI.WebControls.Label lbl_UID;
    protected System.Web.UI.WebControls.TextBox txt_UID_No;
    protected System.Web.UI.WebControls.Label lbl_VoterId;
    protected System.Web.UI.WebControls.TextBox txt_VoterId;
    protected System.Web.UI.WebControls.Label lbl_PANNo;
    protected System.Web.UI.WebControls.TextBox txt_PANNo;
    protected System.Web.UI.WebControls.CheckBox chk_IsReceiveNotification;
    protected System.Web.UI.WebControls.CheckBox chk_IsMarkAndroidWebAttendance;
    protected System.Web.UI.WebControls.TextBox txt_AndroidDeviceIMEINo;
    protected System.Web.UI.WebControls.CheckBox chk_CTakeUnlimitedLe;
    protected System.Web.UI.WebControls.CheckBox chk_IsSendApproveDeclineSMS;
    protected System.Web.UI.WebControls.TextBox txt_OfficialPhone;
    protected System.Web.UI.WebControls.TextBox txt_Extension;
    protected System.Web.UI.WebControls.TextBox txt_OfficialMobile;
    protected System.Web.UI.WebControls.TextBox txt_FatherNme;
    protected System.Web.UI.WebControls.TextBox txt_ContactNumber;
    protected System.Web.UI.WebControls.TextBox txt_MailId;
    protected System.Web.UI.WebControls.TextBox txt_BloodGroup;
    protected System.Web.UI.WebControls.TextBox txt_PersonalMailId;
    protected System.Web.UI.WebControls.TextBox txt_Nominee1;
    protected System.Web.UI.WebControls.TextBox txt_Nominee2;
    protected Telerik.Web.UI.RadDatePicker DTP_DOB;
    protected System.Web.UI.WebControls.TextBox txt_BirthPlace;
    protected System.Web.UI.WebControls.TextBox txt_ResidentialAddress;
    protected System.Web.UI.WebControls.TextBox txt_PermentAddress;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.DropDownList drp_Nationality;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.TextBox txt_DutiesAndResponsibilities;
    protected System.Web.UI.WebControls.CheckBox chk_IsContractEmployeeAtt;
    protected Telerik.Web.UI.RadDatePicker dtp_DurationOfEmpFromDate;
    protected Telerik.Web.UI.RadDatePicker dtp_DurationOfEmpToDate;
    protected Telerik.Web.UI.RadDatePicker dtp_PassportExpireOn;
    protected Telerik.Web.UI.RadDatePicker dtp_FRINExpireOn;
    protected Telerik.Web.UI.RadButton btn_Save;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    #endregion

    #region VARIABLES
    /// <summary>
    /// Static, so one instance is shared by every request and page instance; it is reassigned on
    /// each initial GET load and read by IsEmployeecode_DeviceCodeSame.
    /// </summary>
    private static MasterDetail objMasterSettingsDetail;
    /// <summary>
    /// An instance field starts empty on every request, so the save reloads it from ViewState,
    /// where LoadEmployeeDetails stored it.
    /// </summary>
    private string PreviousEmployeeCodeInDevive = "";
    #endregion

    #region Properties
    /// <summary>
    /// Typed access to the request's profile, cast from Context.Profile.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (global::System.Web.Profile.DefaultProfile)(this.Context.Profile);
        }
    }
    /// <summary>
    /// Typed access to the running application object, cast from Context.ApplicationInstance.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    #endregion

    #region LOADING DATA

    /// <summary>
    /// Requires an EmployeeId query-string value on the first GET, because Equals is called on it
    /// directly; "0" means add mode, any other value is parsed as an integer id.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip this block, so values the user changed survive and are not overwritten by
        // database values.
        if (!IsPostBack)
        {
            SettingsManagement ss = new SettingsManagement();
            // Must run before IsEmployeecode_DeviceCodeSame, which reads this static field.
            objMasterSettingsDetail=ss.GetMasterSettingsDetails();
            // Every list is filled before LoadEmployeeDetails, because that method selects items
            // by value or text and needs the items to be present.
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadStatus();
            LoadHolidayGroup();
            LoadShiftGroup();
            LoadMultiShiftGroup();
            LoadShiftRoster();
            LoadEmploymentType();
            LoadDesignation();
            LoadGrade();
            LoadTeam();
            LoadLocation();
            IsEmployeecode_DeviceCodeSame();
            if (!Request.QueryString["EmployeeId"].Equals("0"))//Update
            {
                LoadEmployeeDetails(Request.QueryString["EmployeeId"].ToString());               
            }
            // Runs last, replacing label captions with configured text in both add and edit mode.
            SetCustomText();
        }
    }

    /// <summary>
    /// Fills drp_Company; its selected value is later parsed as Int16 by btn_Generate_OnClick and
    /// saved as CompanyId.
    /// </summary>
    private void LoadCompany()
    {
        object systemuser = Session["objSystemUser"];
        ListManagement listmgr = new ListManagement();
        listmgr.GetItems_ComboBox("Company", drp_Company, "", false, "", false, false);
    }

    private void LoadDepartment()
    {
        ListManagement listmgr = new ListManagement();
        listmgr.GetItems_ComboBox("Department", drp_Department, "", false, "", false, false);
    }

    private void LoadCategory()
    {
        ListManagement listmgr = new ListManagement();
        listmgr.GetItems_ComboBox("Category", drp_Category, "", false, "", false, false);
    }

    /// <summary>
    /// Unlike company, department and category, this call and the shift lists pass true in the
    /// sixth argument of GetItems_ComboBox.
    /// </summary>
    private void LoadHolidayGroup()
    {
        ListManagement listmgr = new ListManagement();
        listmgr.GetItems_ComboBox("HolidayGroup", drp_HolidayGroup, "", false, "", true, false);
    }

    /// <summary>
    /// Uses the configured "EmploymentStatus" list, but falls back to the two fixed entries
    /// "Working" and "Resigned" when that list is empty or the lookup throws, since the save logic
    /// compares against exactly those texts.
    /// </summary>
    private void LoadStatus()
    {
        try
        {
            ListManagement listmgr = new ListManagement();
            drp_Status.Items.Clear();
            listmgr.GetItems_ComboBox("EmploymentStatus", drp_Status, "", false, "", false, false);
            if (drp_Status.Items.Count == 0)
            {
                drp_Status.Items.Clear();
                drp_Status.Items.Add("Working");
                drp_Status.Items.Add("Resigned");
            }
        }
        catch (Exception)
        {
            drp_Status.Items.Add("Working");
            drp_Status.Items.Add("Resigned");
        }
    }

    private void LoadShiftRoster()
    {
        ListManagement listmgr = new ListManagement();
        listmgr.GetItems_ComboBox("ShiftRoster", drp_ShiftRoster, "", false, "", true, false);
    }

    private void LoadShiftGroup()
    {
        ListManagement listmgr = new ListManagement();
        listmgr.GetItems_ComboBox("ShiftGroup", drp_ShiftGroup, "", false, "", true, false);
    }

    private void LoadMultiShiftGroup()
    {
        ListManagement listmgr = new ListManagement();
        listmgr.GetItems_ComboBox("MultiShiftGroup", drp_MultiShiftGroup, "", false, "", true, false);
    }

    /// <summary>
    /// Replaces whatever is in the code box with a code generated for the selected company;
    /// drp_Company's value must parse as Int16, or Convert throws.
    /// </summary>
    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        string empCode = txt_EmpCode.Text;
        EmployeeManagement empmngr = new EmployeeManagement();
        string code = empmngr.GenerateNewCode(Convert.ToInt16(drp_Company.SelectedValue));
        txt_EmpCode.Text = code;
    }

    /// <summary>
    /// Binds the first column of the returned table as item value and the second as display text;
    /// the save reads this combo's Text, not its value.
    /// </summary>
    private void LoadEmploymentType()
    {
        ListManagement listmgr = new ListManagement();
        DataTable dt = listmgr.GetItems_ListBox_DataTable("EmploymentType", false, "", "");
        drp_EmploymentType.DataValueField = dt.Columns[0].ColumnName;
        drp_EmploymentType.DataTextField = dt.Columns[1].ColumnName;
        drp_EmploymentType.DataSource = dt;
        drp_EmploymentType.DataBind();
    }

    private void LoadDesignation()
    {
        ListManagement listmgr = new ListManagement();
        DataTable dt = listmgr.GetItems_ListBox_DataTable("Designation", false, "", "");
        drp_Designation.DataValueField = dt.Columns[0].ColumnName;
        drp_Designation.DataTextField = dt.Columns[1].ColumnName;
        drp_Designation.DataSource = dt;
        drp_Designation.DataBind();
    }

    private void LoadGrade()
    {
        ListManagement listmgr = new ListManagement();
        DataTable dt = listmgr.GetItems_ListBox_DataTable("Grade", false, "", "");
        drp_Grade.DataValueField = dt.Columns[0].ColumnName;
        drp_Grade.DataTextField = dt.Columns[1].ColumnName;
        drp_Grade.DataSource = dt;
        drp_Grade.DataBind();
    }

    private void LoadTeam()
    {
        ListManagement listmgr = new ListManagement();
        DataTable dt = listmgr.GetItems_ListBox_DataTable("Team", false, "", "");
        drp_Team.DataValueField = dt.Columns[0].ColumnName;
        drp_Team.DataTextField = dt.Columns[1].ColumnName;
        drp_Team.DataSource = dt;
        drp_Team.DataBind(); 
    }

    private void LoadLocation()
    {
        ListManagement listmgr = new ListManagement();
        DataTable dt = listmgr.GetItems_ListBox_DataTable("Location", false, "", "");
        drp_EmployeeLocation.DataValueField = dt.Columns[0].ColumnName;
        drp_EmployeeLocation.DataTextField = dt.Columns[1].ColumnName;
        drp_EmployeeLocation.DataSource = dt;
        drp_EmployeeLocation.DataBind();
    }

    /// <summary>
    /// When master settings mark device code and employee code as the same, the device code box is
    /// disabled, and the save then sends txt_EmpCode as EmployeeCodeInDevice.
    /// </summary>
    private void IsEmployeecode_DeviceCodeSame()
    {
        if (Convert.ToBoolean(objMasterSettingsDetail.IsDeviceCodeSame))
        { txt_DeviceCode.Enabled = false; }
    }

    #endregion

    #region SAVE DATA

    /// <summary>
    /// EmployeeId 0 adds a record; any other value edits it. Each failed date check shows an alert
    /// and returns before anything is written.
    /// </summary>
    private void SaveEmployeeDetails(int EmployeeId)
    {
        string msg = "";
        // An empty leave-credit date is set to a far-future placeholder before validation, so the
        // leave-date check below passes in this case.
        if (!dtp_LeaveDate.SelectedDate.HasValue)
            dtp_LeaveDate.SelectedDate = Convert.ToDateTime("3000-01-01");

        if (DTP_DOB.SelectedDate == null)
        {
            MessageBox("Please enter valid Date of Birth.");
            return;
        }
        if (DTP_DOJ.SelectedDate == null)
        {
            MessageBox("Please enter valid Date of Joining.");
            return;
        }
        if (dtp_LeaveDate.SelectedDate == null)
        {
            MessageBox("Please enter valid Leave Credit From Date.");
            return;
        }
        // A leaving date is required only when the status text is exactly "Resigned".
        if (drp_Status.Text=="Resigned")
        {
            if (DTP_DOR.SelectedDate == null)
            {
                MessageBox("Please enter valid Date of Resigning.");
                return;
            }
        }
        if (DTP_DOC.SelectedDate == null)
        {
            MessageBox("Please enter valid Date of Confirmation.");
            return;
        }

        string desc = string.Empty;
        // Keys in this table are the field names passed to AddorEditEmployee; Hashtable.Add throws
        // on a duplicate key, so each name may be added only once.
        Hashtable htValues = new Hashtable();
        EmployeeManagement objEmp = new EmployeeManagement();

        htValues.Add("BloodGroup", txt_BloodGroup.Text.Trim());        
        htValues.Add("CategoryId", drp_Category.SelectedValue);
        htValues.Add("ContactNo", txt_ContactNumber.Text.Trim());
        htValues.Add("CompanyId", drp_Company.SelectedValue);
        htValues.Add("DepartmentId", drp_Department.SelectedValue);
        htValues.Add("Designation", drp_Designation.Text);
        htValues.Add("DOB", DTP_DOB.SelectedDate.Value.ToString("yyyy-MM-dd"));
        htValues.Add("DOC", DTP_DOC.SelectedDate.Value.ToString("yyyy-MM-dd"));
        htValues.Add("DOJ", DTP_DOJ.SelectedDate.Value.ToString("yyyy-MM-dd"));
        writeMessage("Save Data 1");
        // "Working" stores the far-future placeholder; any other status casts DTP_DOR, which the
        // checks above only guarantee for "Resigned".
        htValues.Add("DOR", drp_Status.Text == "Working" ? "3000-01-01" : ((DateTime)(DTP_DOR.SelectedDate)).ToString("yyyy-MM-dd"));
        htValues.Add("LeaveCreditFromDate", ((DateTime)(dtp_LeaveDate.SelectedDate)).ToString("yyyy-MM-dd"));
        htValues.Add("Email", txt_MailId.Text.Trim());
        htValues.Add("LoginName", txt_LoginName.Text.Trim());
        // The password is stored encrypted; on edit a blank box removes this entry again further
        // down.
        htValues.Add("LoginPassword", CommonFunction.Encrypt(txt_LoginPassword.Text));
        htValues.Add("IsRecieveNotification", Convert.ToInt16(chk_IsReceiveNotification.Checked));
        htValues.Add("IsMarkAndroidWebAttendance", Convert.ToInt16(chk_IsMarkAndroidWebAttendance.Checked));
        htValues.Add("EmployeeCode", txt_EmpCode.Text.Trim());
        writeMessage("Save Data 2");
        // Same choice as IsEmployeecode_DeviceCodeSame makes: a disabled device box means the
        // employee code is sent as the device code.
        htValues.Add("EmployeeCodeInDevice", txt_DeviceCode.Enabled ? txt_DeviceCode.Text.Trim() : txt_EmpCode.Text.Trim());
        htValues.Add("EmployementType", drp_EmploymentType.Text.Trim());
        htValues.Add("FatherName", txt_FatherNme.Text.Trim());
        htValues.Add("Nomenee1", txt_Nominee1.Text.Trim());
        htValues.Add("Nomenee2", txt_Nominee2.Text.Trim());
        writeMessage("Save Data 3");
        htValues.Add("OfficialPhone", txt_OfficialPhone.Text.Trim());
        htValues.Add("OfficialMobile", txt_OfficialMobile.Text.Trim());
        htValues.Add("PersonaleMailID", txt_PersonalMailId.Text.Trim());
        htValues.Add("ExtensionNo", txt_Extension.Text.Trim());
        writeMessage("Save Data 4");
        htValues.Add("PlaceOfBirth", txt_BirthPlace.Text.Trim());
        // Commas become spaces and '#' is removed, so "A,B#C" is stored as "A BC".
        htValues.Add("PermanentAddress", txt_PermentAddress.Text.Trim().Replace(",", " ").Replace("#", ""));
        htValues.Add("ResidentialAddress", txt_ResidentialAddress.Text.Trim().Replace(",", " ").Replace("#", ""));
        htValues.Add("Status", drp_Status.Text.Trim());
        htValues.Add("Team", drp_Team.Text.Trim());
        htValues.Add("Grade", drp_Grade.Text.Trim());
        htValues.Add("Location", drp_EmployeeLocation.Text.Trim());
        writeMessage("Save Data 5");
        htValues.Add("EmployeeName", txt_EmpName.Text.Trim());
        htValues.Add("EmployeeId", EmployeeId);
        htValues.Add("ShiftRotationMasterId", drp_ShiftRoster.SelectedValue);
        htValues.Add("ShiftGroupId", drp_ShiftGroup.SelectedValue);
        htValues.Add("MultiShiftGroupId", drp_MultiShiftGroup.SelectedValue);
        writeMessage("Save Data 6");
        htValues.Add("ShiftType", drp_ShiftType.Text.Trim());
        htValues.Add("RecordStatus", "1");
        htValues.Add("HolidayGroup", drp_HolidayGroup.SelectedValue);
        writeMessage("Save Data 7");
        htValues.Add("UIDNo", txt_UID_No.Text.Trim());
        htValues.Add("PANNo", txt_PANNo.Text.Trim());
        htValues.Add("VoterIdNo", txt_VoterId.Text.Trim());
        htValues.Add("AndroidDeviceIMEINo", txt_AndroidDeviceIMEINo.Text.Trim());
        htValues.Add("IsSendApproveDeclineSMS", Convert.ToInt16(chk_IsSendApproveDeclineSMS.Checked));
        htValues.Add("CTakeUnlimitedLe", Convert.ToInt16(chk_CTakeUnlimitedLe.Checked));
        writeMessage("Save Data 8");
        // SelectedItem is read without a null check, so the nationality list needs a selected item
        // here.
        htValues.Add("Nationality", drp_Nationality.SelectedItem.Text.Trim());
        htValues.Add("DutiesAndResponsibilities", txt_DutiesAndResponsibilities.Text.Trim());
        htValues.Add("IsContractEmployeeAtt", chk_IsContractEmployeeAtt.Checked ? 1 : 0);
        // Optional dates left empty are sent as an early placeholder date instead of null; the
        // same rule applies to the three lines below.
        htValues.Add("DurationOfEmpFromDate", dtp_DurationOfEmpFromDate.SelectedDate == null ? "1900-01-01" : ((DateTime)(dtp_DurationOfEmpFromDate.SelectedDate)).ToString("yyyy-MM-dd"));
        htValues.Add("DurationOfEmpToDate", dtp_DurationOfEmpToDate.SelectedDate == null ? "1900-01-01" : ((DateTime)(dtp_DurationOfEmpToDate.SelectedDate)).ToString("yyyy-MM-dd"));
        htValues.Add("PassportExpireOn", dtp_PassportExpireOn.SelectedDate == null ? "1900-01-01" : ((DateTime)(dtp_PassportExpireOn.SelectedDate)).ToString("yyyy-MM-dd"));
        htValues.Add("FRINExpireOn", dtp_FRINExpireOn.SelectedDate == null ? "1900-01-01" : ((DateTime)(dtp_FRINExpireOn.SelectedDate)).ToString("yyyy-MM-dd"));
        writeMessage("Save Data 9");

        // numberpart starts as "0", and an empty number part from the split is also forced to "0";
        // with a blank employee code neither StringCode nor NumericCode is added.
        string stringpart = ""; string numberpart = "0";
        if (txt_EmpCode.Text.Trim() != "")
        {
            CommonFunction.BreakStringIntoStringandNumber(txt_EmpCode.Text.Trim(), ref stringpart, ref numberpart);
            if (numberpart == "") numberpart = "0";
            htValues.Add("StringCode", stringpart);
            htValues.Add("NumericCode", numberpart);
        }
        writeMessage("Save Data 10");
        string Gender = string.Empty;
        // Only the first radio item counts as male; any other state, including no selection, is
        // saved as "Female".
        if (rbtnlst_Gender.Items[0].Selected)
        {
            Gender = "Male";
        }
        else
        {
            Gender = "Female";
        }
        htValues.Add("Gender", Gender);

        writeMessage("Save Data 11");
        // In edit mode, desc becomes " EmployeeId=" plus the id, for example " EmployeeId=42", and
        // a blank password box drops LoginPassword so no password value is sent. In add mode desc
        // stays empty.
        if (EmployeeId != 0)
        {
            desc = " EmployeeId=" + EmployeeId.ToString();
            if (txt_LoginPassword.Text == "")
            {
                htValues.Remove("LoginPassword");
            }
        }

        // Restores the device code loaded on the first GET; in add mode ViewState has no entry and
        // Convert.ToString yields an empty string.
        PreviousEmployeeCodeInDevive = Convert.ToString(ViewState["PreviousEmployeeCodeInDevive"]);
        msg = objEmp.AddorEditEmployee(htValues, desc, PreviousEmployeeCodeInDevive);
        // Runs after AddorEditEmployee whatever message it returned; any exception while queuing
        // device deletes is swallowed, so the save result is still handled.
        try
        {
            if (drp_Status.Text == "Resigned")
                DeleteEmployeeFromDevice(txt_DeviceCode.Enabled ? txt_DeviceCode.Text.Trim() : txt_EmpCode.Text.Trim());
        }
        catch (Exception)
        {
        }

        SettingsManagement objsm = new SettingsManagement();
        string imagePath = objsm.GetSettingsScaler("mastersettings", "EmployeePhotoRepository");
        // When the photo repository setting is blank, UpdatePhotoAndDocRepositary is called and
        // the setting is read again before the path is used.
        if (String.IsNullOrWhiteSpace(imagePath))
        {
            objEmp.UpdatePhotoAndDocRepositary();
            imagePath = objsm.GetSettingsScaler("mastersettings", "EmployeePhotoRepository");
        }

        // Success is recognised only by these two message texts; anything else is shown to the
        // user as an alert.
        if (msg.Contains("Employee Updated Successfully.") || msg.Contains("Employee Added Successfully."))
        {
            if (EmployeeId != 0)
            {
                // On edit, a changed device code is passed old then new to
                // UpdateEmployeeDeviceCode.
                if (lbl_OldDeviceCode.Text != txt_DeviceCode.Text)
                {
                    objEmp.UpdateEmployeeDeviceCode(lbl_OldDeviceCode.Text, txt_DeviceCode.Text);
                }
            }

            string FilePath = imagePath + "/" + txt_EmpCode.Text + ".jpg";
            // Path.GetFileName returns the code unchanged only if it has no directory part, so a
            // code such as "A/12" (GetFileName gives "12") skips the photo write and keeps the
            // file inside the repository.
            if (dlFileName.UploadedFiles.Count > 0 && Path.GetFileName(txt_EmpCode.Text) == txt_EmpCode.Text)
            {
                Stream filestream = dlFileName.UploadedFiles[0].InputStream;
                // Writes the photo at half size into the repository folder before copying it into
                // the site's own folder.
                GenerateThumbnails(0.5, filestream, FilePath);
                string str = Server.MapPath("Employee Photos/") + txt_EmpCode.Text + ".jpg";
                // When the repository is the site folder itself, the copy is skipped. Otherwise
                // any existing file is deleted first, because File.Copy without overwrite throws
                // when the target exists.
                if (!FilePath.Equals(str))
                {
                    if (File.Exists(str))
                    {
                        File.Delete(str);
                    }
                    File.Copy(FilePath, str);
                }
            }
            try
            {
                // The tick count in the query string changes on every request, so the browser
                // reloads the new photo instead of showing a cached one.
                PCB_Photo.ImageUrl = "~/Employee Photos/" + txt_EmpCode.Text + ".jpg?time=" + DateTime.Now.Ticks;
            }
            catch (Exception)
            {
                PCB_Photo.ImageUrl = "~/Employee Photos/" + txt_EmpCode.Text + ".jpg";
            }
            // Emits a call to the page's client function CloseAndRebind once the response loads.
            ClientScript.RegisterStartupScript(GetType(), "script", "CloseAndRebind();", true);
        }
        else
        {
            MessageBox(msg);
        }
    }

    /// <summary>
    /// Scales both sides by scaleFactor and truncates: an 801x600 image at 0.5 becomes 400x300.
    /// Image.FromStream throws if the stream does not contain a readable image.
    /// </summary>
    private void GenerateThumbnails(double scaleFactor, Stream sourcePath, string targetPath)
    {
        using (var image = System.Drawing.Image.FromStream(sourcePath))
        {
            var newWidth = (int)(image.Width * scaleFactor);
            var newHeight = (int)(image.Height * scaleFactor);
            var thumbnailImg = new Bitmap(newWidth, newHeight);
            var thumbGraph = Graphics.FromImage(thumbnailImg);
            thumbGraph.CompositingQuality = CompositingQuality.HighQuality;
            thumbGraph.SmoothingMode = SmoothingMode.HighQuality;
            thumbGraph.InterpolationMode = InterpolationMode.HighQualityBicubic;
            var imageRectangle = new Rectangle(0, 0, newWidth, newHeight);
            thumbGraph.DrawImage(image, imageRectangle);
            // The output keeps the source image's format, whatever extension targetPath carries.
            thumbnailImg.Save(targetPath, image.RawFormat);
        }
    }

    #endregion

    #region FETCH DATA

    /// <summary>
    /// Expects every lookup list already filled by Page_Load; DropDownList.SelectedValue throws
    /// ArgumentOutOfRangeException when the value is not among the items.
    /// </summary>
    private void LoadEmployeeDetails(string EmployeeId)
    {
        EmployeeManagement objEmp = new EmployeeManagement();
        // The id string is parsed with Convert.ToInt32, so a non-numeric query value throws here.
        Employee objEmployee = objEmp.GetEmployeeDetails(Convert.ToInt32(EmployeeId));

        txt_BloodGroup.Text = objEmployee.BloodGroup;
        txt_EmpName.Text = objEmployee.EmployeeName;
        drp_Category.SelectedValue = objEmployee.CategoryId.ToString();
        drp_HolidayGroup.SelectedValue = objEmployee.HolidayGroup.ToString();
		drp_ShiftGroup.SelectedValue = objEmployee.ShiftGroupId.ToString();
        drp_MultiShiftGroup.SelectedValue = objEmployee.MultiShiftGroupId.ToString();
        drp_Company.SelectedValue = objEmployee.CompanyId.ToString();
        txt_ContactNumber.Text = objEmployee.ContactNo;
        drp_Department.SelectedValue = objEmployee.DepartmentId.ToString();
        // Designation, employment type, status, location, grade and shift type are matched by
        // text, not by value, matching how the save stores them.
        drp_Designation.Text = objEmployee.Designation;
        writeMessage("Fetch Data 1");
        DTP_DOB.SelectedDate = Convert.ToDateTime(objEmployee.DOB);
        DTP_DOC.SelectedDate = Convert.ToDateTime(objEmployee.DOC);
        DTP_DOJ.SelectedDate = Convert.ToDateTime(objEmployee.DOJ);
        DTP_DOR.SelectedDate = Convert.ToDateTime(objEmployee.DOR);
        dtp_LeaveDate.SelectedDate = Convert.ToDateTime(objEmployee.LeaveCreditFromDate);
        writeMessage("Fetch Data 2");
        txt_MailId.Text = objEmployee.Email;
        txt_EmpCode.Text = objEmployee.EmployeeCode;
        txt_BirthPlace.Text = objEmployee.PlaceOfBirth;
        txt_LoginName.Text = objEmployee.LoginName;
        chk_IsReceiveNotification.Checked = Convert.ToBoolean(objEmployee.IsRecieveNotification);
        txt_DeviceCode.Text = objEmployee.EmployeeCodeInDevice;
        // The loaded device code is kept in three places: the label for the old-versus-new
        // comparison on save, the field for this request, and ViewState because the field resets
        // on the postback.
        lbl_OldDeviceCode.Text = objEmployee.EmployeeCodeInDevice;
        PreviousEmployeeCodeInDevive = objEmployee.EmployeeCodeInDevice;
        ViewState["PreviousEmployeeCodeInDevive"] = objEmployee.EmployeeCodeInDevice;
        objEmployee.EmployeeName = txt_EmpName.Text;
        drp_EmploymentType.Text = objEmployee.EmployementType;
        writeMessage("Fetch Data 3");
        txt_FatherNme.Text = objEmployee.FatherName;

        if (objEmployee.Gender == "Male")
        {
            rbtnlst_Gender.Items[0].Selected = true;
        }
        else
        {
            rbtnlst_Gender.Items[1].Selected = true;
        }

        chk_IsMarkAndroidWebAttendance.Checked = Convert.ToBoolean(objEmployee.IsMarkAndroidWebAttendance);
        drp_Status.Text = objEmployee.Status;
        // Team is selected by the index of the item whose text matches the stored team name.
        drp_Team.SelectedIndex = drp_Team.Items.FindItemIndexByText(objEmployee.Team);
        drp_EmployeeLocation.Text = objEmployee.Location;
        drp_Grade.Text = objEmployee.Grade;

        drp_ShiftRoster.SelectedValue = objEmployee.ShiftRotationMasterId.ToString();
        drp_ShiftType.Text = objEmployee.ShiftType;
        writeMessage("Fetch Data 4");
        txt_Nominee1.Text = objEmployee.Nomenee1;
        txt_Nominee2.Text = objEmployee.Nomenee2;
        txt_PermentAddress.Text = objEmployee.PermanentAddress;
        txt_ResidentialAddress.Text = objEmployee.ResidentialAddress;
        txt_OfficialPhone.Text = objEmployee.OfficialPhone;
        txt_Extension.Text = objEmployee.ExtensionNo;
        txt_OfficialMobile.Text = objEmployee.OfficialMobile;
        txt_PersonalMailId.Text = objEmployee.PersonaleMailID;
        writeMessage("Fetch Data 6");
        txt_UID_No.Text = objEmployee.UIDNo;
        txt_PANNo.Text = objEmployee.PANNo;
        txt_VoterId.Text = objEmployee.VoterIdNo;
        txt_AndroidDeviceIMEINo.Text = objEmployee.AndroidDeviceIMEINo;

        chk_IsMarkAndroidWebAttendance.Checked = Convert.ToBoolean(objEmployee.IsMarkAndroidWebAttendance);
        chk_IsSendApproveDeclineSMS.Checked = Convert.ToBoolean(objEmployee.IsSendApproveDeclineSMS);
        chk_CTakeUnlimitedLe.Checked = Convert.ToBoolean(objEmployee.CTakeUnlimitedLe);
        writeMessage("Fetch Data 5");        
        chk_IsContractEmployeeAtt.Checked = Convert.ToBoolean(objEmployee.IsContractEmployeeAtt);
        txt_DutiesAndResponsibilities.Text = objEmployee.DutiesAndResponsibilities;
        // FindByText returns null when nothing matches, IndexOf(null) then gives -1, and a
        // SelectedIndex of -1 leaves no nationality selected.
        drp_Nationality.SelectedIndex = drp_Nationality.Items.IndexOf(drp_Nationality.Items.FindByText(objEmployee.Nationality));
        writeMessage("Fetch Data 7");
        // The duration dates are set only when stored, while the passport and FRIN dates below
        // show the early placeholder date when null.
        if (objEmployee.DurationOfEmpFromDate != null)
        {
            dtp_DurationOfEmpFromDate.SelectedDate = Convert.ToDateTime(objEmployee.DurationOfEmpFromDate);
        }

        if (objEmployee.DurationOfEmpToDate != null)
        {
            dtp_DurationOfEmpToDate.SelectedDate = Convert.ToDateTime(objEmployee.DurationOfEmpToDate);
        }
        dtp_PassportExpireOn.SelectedDate = objEmployee.PassportExpireOn == null ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objEmployee.PassportExpireOn);
        dtp_FRINExpireOn.SelectedDate = objEmployee.FRINExpireOn == null ? Convert.ToDateTime("1900-01-01") : Convert.ToDateTime(objEmployee.FRINExpireOn);
        writeMessage("Fetch Data 6");
        // Starts with the no-photo image; the URL below then points at "<employee code>.jpg", with
        // a tick-count query so the browser does not serve a cached copy.
        PCB_Photo.ImageUrl = "~/Employee Photos/noPhoto.jpg";
        try
        {
            SettingsManagement objsm = new SettingsManagement();
            string imagePath = objsm.GetSettingsScaler("mastersettings", "EmployeePhotoRepository");
            PCB_Photo.ImageUrl = "~/Employee Photos/" + txt_EmpCode.Text + ".jpg?time=" + DateTime.Now.Ticks;
        }
        catch (Exception)
        {
            PCB_Photo.ImageUrl = "~/Employee Photos/noPhoto.jpg?time=" + DateTime.Now.ToString();
        }
        writeMessage("Fetch Data 7");
    }

    #endregion

    #region EXTRA

    /// <summary>
    /// Each label takes its caption from an appSettings key; a missing key returns null, which
    /// leaves the label with empty text.
    /// </summary>
    private void SetCustomText()
    {
        lbl_EmployeeName.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"];
        lbl_EmployeeCode.Text = System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_Company.Text = System.Configuration.ConfigurationManager.AppSettings["CompanyCustomText"];
        lbl_Department.Text = System.Configuration.ConfigurationManager.AppSettings["DepartmentCustomText"];
        lbl_Category.Text = System.Configuration.ConfigurationManager.AppSettings["CategoryCustomText"];
        lbl_Designation.Text = System.Configuration.ConfigurationManager.AppSettings["DesignationCustomText"];
        lbl_EmploymentType.Text = System.Configuration.ConfigurationManager.AppSettings["EmploymentTypeCustomText"];
        lbl_Grade.Text = System.Configuration.ConfigurationManager.AppSettings["GradeCustomText"];
        lbl_Team.Text = System.Configuration.ConfigurationManager.AppSettings["TeamCustomText"];
        lbl_PANNo.Text = System.Configuration.ConfigurationManager.AppSettings["PANNoCustomText"];
        lbl_UID.Text = System.Configuration.ConfigurationManager.AppSettings["UIDNoCustomText"];
        lbl_VoterId.Text = System.Configuration.ConfigurationManager.AppSettings["VoterIdNoCustomText"];
    }

    // Write Data to TextFile
    private void writeMessage(string strmsg)
    {
        // Logging is off unless the appSetting parses as true; a value that is not "true" or
        // "false" makes Convert.ToBoolean throw FormatException.
        bool DoNeedToLog = false;
        if (System.Configuration.ConfigurationManager.AppSettings["IsEnableLoggingAtLogin"] != null)
        {
            DoNeedToLog = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsEnableLoggingAtLogin"]);
        }
        if (DoNeedToLog)
        {
            // Appends to Log.txt in the site root, one line per call, prefixed with a timestamp in
            // braces.
            string path = Server.MapPath("~") + "\\Log.txt";
            File.AppendAllText(path, "{" + DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "}-" + strmsg + Environment.NewLine);
        }
    }

    /// <summary>
    /// Shows the text in a 400 by 40 Telerik alert window titled "Save Employee Details".
    /// </summary>
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Save Employee Details", "");
    }

    /// <summary>
    /// A setting value of "0" turns this off. Otherwise one pending delete command is queued for
    /// each serial number returned by the "DeleteEmployeesPushDeviceBio" grid query for this device
    /// code.
    /// </summary>
    private void DeleteEmployeeFromDevice(string EmployeeCodeInDevice)
    {
        SettingsManagement stmm = new SettingsManagement();
        string IsDeluserMaAsDeorResi = stmm.GetSettingsScaler("MasterSettings", "IsDeluserMaAsDeorResi");
        if (IsDeluserMaAsDeorResi != "0")
        {
            DataGridManagement dgvmgr = new DataGridManagement();
            DataTable dt = new System.Data.DataTable();
            // Single quotes are doubled inside the filter literal, so a code like 7'1 is matched
            // as '7''1'.
            dgvmgr.getDataGridRecords("DeleteEmployeesPushDeviceBio", "EmployeeCodeInDevice='" + EmployeeCodeInDevice.Replace("'", "''") + "'", ref dt);
            foreach (DataRow dr in dt.Rows)
            {
                Hashtable hshValues = new Hashtable();
                // The device command carries the code as given, without the quote doubling used in
                // the filter.
                string dvCommand = "Data DELETE USERINFO PIN=" + EmployeeCodeInDevice;
                hshValues.Add("Title", "Delete User " + EmployeeCodeInDevice);
                hshValues.Add("DeviceCommand", dvCommand);
                hshValues.Add("SerialNumber", dr["SerialNumber"].ToString());
                hshValues.Add("Status", "Pending");
                hshValues.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // A pending command gets the creation time now and an early placeholder execution
                // date.
                hshValues.Add("ExecutionDate", "1900-01-01");
                DeviceManagement objDev = new DeviceManagement();
                objDev.AddDeviceCommand(hshValues, "");
            }
        }
    }

    #endregion

    /// <summary>
    /// Convert.ToInt32 turns a missing query value into 0, so the save then runs in add mode.
    /// </summary>
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveEmployeeDetails(Convert.ToInt32(Request.QueryString["EmployeeId"]));
    }
}
