/*
 * Code-behind for a device edit form. On the first request it fills the master-device, location
 * and company lists and shows or hides the master-device controls from a setting. When the query
 * string DeviceId is not "0", it then loads that device into the form. Saving packs the form into
 * a Hashtable for DeviceManagement.AddorEditDevice, including a ten-character flag string built
 * from checkboxes. On success it closes the window through a client script; on failure it shows
 * the returned text in an alert.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;


using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;


public partial class EditDeviceDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            try
            {
                // The lists are filled before LoadDeviceDetails so that the selections it sets
                // have items to refer to.
                LoadMasterDevices();
                LoadDeviceLocation();
                LoadCompany();
                IsCheckMasterClient();
                if (!Request.QueryString["DeviceId"].Equals("0"))
                {
                    LoadDeviceDetails(Request.QueryString["DeviceId"].ToString());
                }
            }
            catch (Exception ex)
            {
                // Any failure during the first load is appended to Log.txt at the site root as a
                // date and the stack trace; the exception message is not written, and the page
                // still renders.
                System.IO.File.AppendAllText(Server.MapPath("~") + "\\Log.txt", "{" + DateTime.Now.ToString("dd-MMM-yyyy") + "}-" + ex.StackTrace + Environment.NewLine);
            }
        }
    }
    private void IsCheckMasterClient()
    {
       
        SettingsManagement SysManagement = new SettingsManagement();
        Object IsMasterClient = SysManagement.GetSettingsScaler("MasterSettings", "IsMasterClient");

        // Only the exact text "1" shows the master cell and dropdown. SaveDeviceDetails rereads
        // the same setting, so the value of a hidden dropdown is never used.
        if (IsMasterClient.ToString() == "1")
        {
            td_Master.Visible = true;
            drp_MasterDevice.Visible = true;
        }
        else
        {
            td_Master.Visible = false;
            drp_MasterDevice.Visible = false;
        }
    }
    private void LoadDeviceLocation()
    {
        ListManagement DeviceLocation = new ListManagement();
        System.Data.DataTable DeviceLocations = DeviceLocation.GetItems_ListBox_DataTable("DeviceLocation", false, "", "");
        // Relies on column order: the first column supplies values and the second supplies display
        // text.
        drp_DeviceLocation.DataValueField = DeviceLocations.Columns[0].ColumnName;
        drp_DeviceLocation.DataTextField = DeviceLocations.Columns[1].ColumnName;
        drp_DeviceLocation.DataSource = DeviceLocations;
        drp_DeviceLocation.DataBind();
    }

    private void LoadCompany()
    {
        try
        {
            SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
            ListManagement DeviceLocation = new ListManagement();
            // The admin and non-admin calls differ only in the fourth argument, true versus false.
            if (Convert.ToBoolean(objSystemUser.IsAdmin))
            {
                DeviceLocation.GetItems_ComboBox("Company", drp_Company, "",true,"",false, false);                
            }
            else
            {
                DeviceLocation.GetItems_ComboBox("Company", drp_Company, "", false, "", false, false);               
            }
        }
        catch (Exception )
        {           
            // If anything above throws, for example because the session holds no SystemUser, the
            // list falls back to a single "All" item with value "0".
            drp_Company.Items.Add(new System.Web.UI.WebControls.ListItem("All", "0"));
        }
    }

    private void LoadMasterDevices()
    {       
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        ListManagement DeviceLocation = new ListManagement();
        DeviceLocation.GetItems_ComboBox("Device_withoutME", drp_MasterDevice, "", false, "", true, false);       
    }
    private void SaveDeviceDetails(int DeviceId)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        // Builds one character per checkbox in a fixed order. For example, only AttLog and FACE
        // checked gives "1000000010". LoadDeviceDetails reads the characters back by the same
        // positions, so both orders must change together.
        String TransactionFlag = "";
        TransactionFlag += chk_AttLog.Checked ? "1" : "0";
        TransactionFlag += chk_OpLog.Checked ? "1" : "0";
        TransactionFlag += chk_AttPhoto.Checked ? "1" : "0";
        TransactionFlag += chk_EnrollFP.Checked ? "1" : "0";
        TransactionFlag += chk_EnrollUser.Checked ? "1" : "0";
        TransactionFlag += chk_FPImag.Checked ? "1" : "0";
        TransactionFlag += chk_ChgUser.Checked ? "1" : "0";
        TransactionFlag += chk_ChgFP.Checked ? "1" : "0";
        TransactionFlag += chk_FACE.Checked ? "1" : "0";
        TransactionFlag += chk_UserPic.Checked ? "1" : "0";

        SettingsManagement SysManagement = new SettingsManagement();
        Object IsMasterClient = SysManagement.GetSettingsScaler("MasterSettings", "IsMasterClient");

        int MasterDeviceId = 0;
        if (IsMasterClient.ToString() == "1")
        {
            // The value is parsed as a 16-bit integer, so it must be numeric and within -32768 to
            // 32767, or Convert throws.
            MasterDeviceId = Convert.ToInt16(drp_MasterDevice.SelectedValue);
        }

        string Filter = string.Empty;
        Hashtable ht_DeviceDetail = new Hashtable();
        ht_DeviceDetail.Add("DeviceId", DeviceId);

        // DeviceId 0 means a new device and leaves Filter empty. For id 5 the filter is "
        // DeviceId=5".
        if (DeviceId != 0)
            Filter = " DeviceId=" + DeviceId.ToString();

        ht_DeviceDetail.Add("DeviceFName", txt_Name.Text.Trim());
        ht_DeviceDetail.Add("DeviceSName", txt_ShortName.Text.Trim());
        ht_DeviceDetail.Add("DeviceDirection", drp_Direction.Text.Trim());
        ht_DeviceDetail.Add("SerialNumber", txt_SerialNumber.Text.Trim());
        ht_DeviceDetail.Add("ConnectionType", drp_ConnectionType.Text.Trim());
        ht_DeviceDetail.Add("CompanyId", drp_Company.SelectedValue);
        ht_DeviceDetail.Add("MasterDeviceId", MasterDeviceId);

        ht_DeviceDetail.Add("IpAddress", txt_IPAddress.Text.Trim());
        ht_DeviceDetail.Add("DeviceLocation", drp_DeviceLocation.Text.Trim());
        ht_DeviceDetail.Add("DeviceVendor", "torrania");
        ht_DeviceDetail.Add("DeviceType", rbtn_DeviveType.SelectedItem.Text);
        ht_DeviceDetail.Add("IsRealTime", chk_IsRealTime.Checked ? 1 : 0);
        ht_DeviceDetail.Add("TransTimes", txt_TransTimes.Text.Trim());
        ht_DeviceDetail.Add("Timezone", txt_TimeZone.Text.Trim());
        ht_DeviceDetail.Add("TransInterval", txt_TransInterval.Text.Trim());
        ht_DeviceDetail.Add("TransFlag", TransactionFlag);
        ht_DeviceDetail.Add("AdminId", txt_AdminId.Text.Trim());
        // Only new devices get the starting stamps and base download date; an edit leaves these
        // keys out of the Hashtable.
        if (DeviceId == 0)
        {
            ht_DeviceDetail.Add("TransactionStamp", "0");
            ht_DeviceDetail.Add("OpStamp", "0");
            ht_DeviceDetail.Add("LastLogDownloadDate", "1900-01-01 00:00");
        }

        DeviceManagement objDevice = new DeviceManagement();
        // Passes the direction as it was when loaded, from the hidden field, together with the new
        // values.
        String RetVal = objDevice.AddorEditDevice(ht_DeviceDetail, hdn_OldDeviceDirection.Value, Filter);
        // Any result not containing "success" (case-insensitive) is shown to the user, and the
        // window stays open.
        if (!RetVal.ToLower().Contains("success"))
        {
            MessageBox(RetVal);
            return;
        }
        else
        {
            // Registers CloseAndRebind to run in the browser once the response loads.
            Page.ClientScript.RegisterStartupScript(GetType(), "script", "CloseAndRebind();", true);
        }

    }
    private void LoadDeviceDetails(string DeviceId)
    {
        DeviceManagement objDevice = new DeviceManagement();
        ralroNor.ClassObj.Device DeviceDetail = objDevice.GetDeviceDetails(Convert.ToInt32(DeviceId));

        txt_Name.Text = DeviceDetail.DeviceFName;
        txt_ShortName.Text = DeviceDetail.DeviceSName;
        drp_Direction.Text = DeviceDetail.DeviceDirection;
        drp_ConnectionType.Text = DeviceDetail.ConnectionType;
        txt_IPAddress.Text = DeviceDetail.IpAddress;
        drp_DeviceLocation.Text = DeviceDetail.DeviceLocation;
        txt_SerialNumber.Text = DeviceDetail.SerialNumber;
        drp_Company.SelectedValue = DeviceDetail.CompanyId.ToString();
        drp_MasterDevice.SelectedValue = DeviceDetail.MasterDeviceId.ToString();
        txt_TransInterval.Text = DeviceDetail.TransInterval;
        txt_TransTimes.Text = DeviceDetail.TransTimes;
        txt_TimeZone.Text = DeviceDetail.Timezone;
        txt_AdminId.Text = DeviceDetail.AdminId.ToString();
        // Keeps the direction as loaded across the postback so the save can pass it as the old
        // direction.
        hdn_OldDeviceDirection.Value = drp_Direction.Text;
        // Defaults to the first option; index 1 is chosen only when DeviceType is exactly
        // "Access".
        rbtn_DeviveType.SelectedIndex = 0;

        if (DeviceDetail.DeviceType.Trim() != "" && DeviceDetail.DeviceType == "Access")
            rbtn_DeviveType.SelectedIndex = 1;

        if (DeviceDetail.IsRealTime == 1)
        {
            chk_IsRealTime.Checked = true;
        }
        else
        {
            chk_IsRealTime.Checked = false;
        }

        // TransFlag needs at least ten characters, or indexing below throws. Position i maps to
        // the same checkbox as position i in SaveDeviceDetails.
        char[] TransFlag = DeviceDetail.TransFlag.ToCharArray();
        chk_AttLog.Checked = TransFlag[0] == '1';
        chk_OpLog.Checked =  TransFlag[1] == '1';
        chk_AttPhoto.Checked = TransFlag[2] == '1';
        chk_EnrollFP.Checked = TransFlag[3] == '1';
        chk_EnrollUser.Checked = TransFlag[4] == '1';
        chk_FPImag.Checked = TransFlag[5] == '1';
        chk_ChgUser.Checked = TransFlag[6] == '1';
        chk_ChgFP.Checked = TransFlag[7] == '1';
        chk_FACE.Checked = TransFlag[8] == '1';
        chk_UserPic.Checked = TransFlag[9] == '1';
    }
    private void MessageBox(string str)
    {
        // Shows a Telerik alert 400 wide and 40 high with a fixed title.
        RadWindowManager1.RadAlert(str, 400, 40, "Save Device Details", "");
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // Convert.ToInt32 returns 0 for a missing DeviceId, so the save then takes the new-device
        // path.
        SaveDeviceDetails(Convert.ToInt32(Request.QueryString["DeviceId"])); 
    }


    #region Variable
    string PreviousEmployeeCodeInDevive = "";
    #endregion

    #region Variable Declaration
    /// <summary>
    /// These fields are static, so one value is shared by every request and user of this page in
    /// the application.
    /// </summary>
    private static MasterDetail objMasterSettingsDetail;
    private static string oldFromDate;
    private static string oldToDate;
    #endregion
}
