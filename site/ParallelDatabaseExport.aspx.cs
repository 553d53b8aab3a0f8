/*
 * Loads, edits, checks and saves the settings for exporting to a parallel SQL Server or Oracle
 * database. On the first request the page reads a ParallelDatabaseExport object from
 * SettingsManagement and copies each of its properties into a form control. Saving checks the
 * prefix lengths, packs the controls into a Hashtable whose keys are the same property names, and
 * hands it to UpdateSettings, so a load followed by a save round-trips every value. The test
 * button builds an OLE DB connection string from the form and opens a connection. Every result is
 * reported through MessageBox.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;
using System.Data.SqlClient;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;

public partial class ParallelDatabaseExportDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Page_Load runs before the click handlers, so reloading on a postback would overwrite the
        // user's edits before Save or Test Connection could read them.
        if (!IsPostBack)
        {
            LoadParallelDatabaseSettings();
        }
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // No checks happen here; SaveParallelDatabaseSettings does its own checks and shows the
        // message when one fails.
        SaveParallelDatabaseSettings();
    }

    protected void btn_TestConnection_OnClick(object sender, EventArgs e)
    {
        try
        {
            // ConnectToDB opens the connection itself and throws if it cannot, so reaching the
            // next line means the database was reachable.
            OleDbConnection myconn = ConnectToDB();
            // The connection is only a reachability probe, so it is closed at once.
            myconn.Close();
            // The "Failure" argument has no effect here: MessageBox finds "success" in
            // "successfully" and shows the success icon.
            MessageBox("Connection established successfully.", "Failure");
        }
        catch (Exception ex)
        {
            // Any error from building or opening the connection, such as a bad server name or bad
            // login, is shown as its exception message.
            MessageBox(ex.Message, "Failure");
        }
    }

    public OleDbConnection ConnectToDB()
    {
        // These defaults apply only when drp_DatabaseType is neither "SQL Server" nor "Oracle". In
        // that case the code builds a Windows-authentication SQLOLEDB string for Localhost with an
        // empty catalog.
        string ConnectionString = string.Empty;
        string DatabaseType = "SQL Server";
        string DatabaseServer = "Localhost";
        string DatabaseName = "";
        string UserName = "";
        string Password = "";
        string Authentication = "Windows Authentication";
        string ServiceName = "XE";
        string PortNumber = "";


        // Both branches read the same controls and differ only in the DatabaseType they set. Which
        // fields matter is decided by the connection-string code below.
        if (drp_DatabaseType.Text.Equals("SQL Server"))
        {
            DatabaseType = "SQL Server";
            DatabaseServer = txt_DatabaseServer.Text;
            DatabaseName = txt_DatabaseName.Text;
            UserName = txt_UserName.Text;
            Password = txt_Password.Text;
            Authentication = drp_AuthenticationType.Text;
            ServiceName = txt_ServiceName.Text;
            PortNumber = txt_PortNumber.Text;
        }
        else if (drp_DatabaseType.Text.Equals("Oracle"))
        {
            DatabaseType = "Oracle";
            DatabaseServer = txt_DatabaseServer.Text;
            DatabaseName = txt_DatabaseName.Text;
            UserName = txt_UserName.Text;
            Password = txt_Password.Text;
            Authentication = drp_AuthenticationType.Text;
            ServiceName = txt_ServiceName.Text;
            PortNumber = txt_PortNumber.Text;
        }

        // Any type other than "SQL Server" takes the Oracle branch, including the default path
        // above.
        if (DatabaseType.ToString() == "SQL Server")
        {
            // If the authentication text matches neither case, ConnectionString stays empty, Open
            // below fails, and the test button shows that error.
            switch (Authentication)
            {
                case "Windows Authentication":
                    // SSPI connects as the Windows identity of the running process, so the user
                    // name and password fields are ignored.
                    ConnectionString = "Provider=SQLOLEDB;Data Source=" + DatabaseServer + ";" + "Initial Catalog=" + DatabaseName + ";Integrated Security=SSPI;";
                    break;
                case "SQL Server Authentication":
                    ConnectionString = "Provider=SQLOLEDB;Data Source=" + DatabaseServer + ";" + "Initial Catalog=" + DatabaseName + ";User ID=" + UserName + ";Password=" + Password + ";";
                    break;
            }
        }

        else
        {
            string hostname = DatabaseServer;
            string port = PortNumber;
            string sid = ServiceName;
            // The Oracle string uses an inline descriptor instead of a named alias. For example,
            // server "dbhost", port "1521" and service "XE" give HOST = dbhost, PORT = 1521,
            // SERVICE_NAME = XE. DatabaseName and the authentication choice play no part.
            ConnectionString = "Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " + hostname + ")(PORT = " + port + ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " + sid + "))); User Id =" + UserName + "; Password = " + Password + ";";
         
        }

        // The caller owns the returned open connection and must close it.
        OleDbConnection connection = new OleDbConnection(ConnectionString);

        connection.Open();
        return connection;
    }

    private void SaveParallelDatabaseSettings()
    {
        // The length rule applies only while the prefix checkbox is ticked, so an empty or
        // one-character prefix always passes.
        if (chk_EmployeeCodePrefixText.Checked && txt_EmployeeCodePrefixText.Text.Length > 1)
        {
            MessageBox("Prefix Text cannot be more than 1 character long for EmployeeCode.", "Failure");
            // Returning here saves nothing. Because the checks run in order, only the first
            // failing check is reported.
            return;
        }


        if (chk_EmployeeCodeInDevicePrefixText.Checked && txt_EmployeeCodeInDevicePrefixText.Text.Length > 1)
        {
            MessageBox("Prefix Text cannot be more than 1 character long for Employee Device Code.", "Failure");
            return;
        }

        // The device ID prefix has no checkbox, so its one-character limit is always enforced.
        if (txt_DeviceIdPrefixText.Text.Length > 1)
        {
            MessageBox("DeviceId Prefix Text cannot be more than 1 character long.", "Failure");
            return;
        }

        // Each key matches a ParallelDatabaseExport property name that
        // LoadParallelDatabaseSettings reads back, so any new setting must be added on both sides.
        // Checkbox states are stored as 0 or 1, and length fields go in as raw text without being
        // parsed.
        Hashtable HT = new Hashtable();
        HT.Add("IsParallelDatabaseExport", Convert.ToInt32(chk_IsParallelDatabaseExport.Checked));
        HT.Add("DatabaseType", drp_DatabaseType.Text);
        HT.Add("Authentication", drp_AuthenticationType.Text);
        HT.Add("DatabaseServer", txt_DatabaseServer.Text);
        HT.Add("DatabaseName", txt_DatabaseName.Text);
        HT.Add("UserName", txt_UserName.Text);
        HT.Add("DatabasePassword", txt_Password.Text);
        HT.Add("ServiceName", txt_ServiceName.Text);
        HT.Add("PortNumber", txt_PortNumber.Text);
        HT.Add("TableNameMappedField", txt_TableName.Text);
        HT.Add("EmployeeCodeMappedField", txt_EmployeeCodeInDevice.Text);
        HT.Add("EmployeeCodeLength", txt_EmployeeCodeInDeviceLength.Text);
        HT.Add("IsEmployeeCodePrefix", Convert.ToInt32(chk_EmployeeCodeInDevicePrefixText.Checked));
        HT.Add("EmployeeCodePrefixText", txt_EmployeeCodeInDevicePrefixText.Text);
        HT.Add("EmpCodeFieldName", txt_EmployeeCode.Text);
        HT.Add("EmpCodePrefixLength", txt_EmployeeCodePrefixLength.Text);
        HT.Add("IsEmpCodePrefixText", Convert.ToInt32(chk_EmployeeCodePrefixText.Checked));
        HT.Add("EmpCodePrefixText", txt_EmployeeCodePrefixText.Text);
        HT.Add("LogDateMappedField", txt_LogDate.Text);
        HT.Add("LogDateFormat", txt_LogDateFormat.Text);
        HT.Add("LogTimeMappedField", txt_LogTime.Text);
        HT.Add("LogTimeFormat", txt_LogTimeFormat.Text);
        HT.Add("RFIDMappedField", txt_RFID.Text);
        HT.Add("LogDateTimeMappedField", txt_LogDateTime.Text);
        HT.Add("LogDateTimeFormat", txt_LogDateTimeFormat.Text);
        HT.Add("DeviceNameMappedField", txt_DeviceName.Text);
        HT.Add("DeviceIdMappedField", txt_DeviceId.Text);
        HT.Add("RFIDNoWithIssueNoMappedField", txt_RFIDNoWithIssueNoMappedField.Text);
        HT.Add("RFIDIssueNoMappedField", txt_RFIDIssueNoMappedField.Text);
        HT.Add("PunchDirectionMappedField", txt_PunchDirection.Text);
        HT.Add("PunchDirectionInName", txt_In.Text);
        HT.Add("PunchDirectionOutName", txt_Out.Text);
        HT.Add("WorkCodeMappedField", txt_WorkCode.Text);
        HT.Add("DownloadDateMappedField", txt_DownloadDate.Text);
        HT.Add("DownloadDateFormat", txt_DownloadDateFormat.Text);
        HT.Add("ReservedField1MappedField", txt_ReservedField1.Text);
        HT.Add("ReservedField1MappedFieldValue", txt_ReservedField1Value.Text);
        HT.Add("ReservedField2MappedField", txt_ReservedField2.Text);
        HT.Add("ReservedField2MappedFieldValue", txt_ReservedField2Value.Text);
        HT.Add("ReservedField3MappedField", txt_ReservedField3.Text);
        HT.Add("ReservedField3MappedFieldValue", txt_ReservedField3Value.Text);
        HT.Add("DeviceIdPrefixLength", txt_DeviceIdPrefixLength.Text);
        HT.Add("DeviceIdPrefixText", txt_DeviceIdPrefixText.Text);
        HT.Add("IsEmpDeviceCodeUnique", Convert.ToInt32(chk_IsEmpDeviceCodeUnique.Checked));
        HT.Add("IsEmpCodeUnique", Convert.ToInt32(chk_IsEmpCodeUnique.Checked));
        HT.Add("IsLogDateUnique", Convert.ToInt32(chk_IsLogDateUnique.Checked));
        HT.Add("IsLogTimeUnique", Convert.ToInt32(chk_IsLogTimeUnique.Checked));
        HT.Add("IsLogDateTimeUnique", Convert.ToInt32(chk_IsLogDateTimeUnique.Checked));
        HT.Add("IsRFIDUnique", Convert.ToInt32(chk_IsRFIDUnique.Checked));
        HT.Add("IsRFIDNoWithIssueNoUnique", Convert.ToInt32(chk_IsRFIDNoWithIssueNoUnique.Checked));

        SettingsManagement SettingsMgmt = new SettingsManagement();
        // The Hashtable is passed along with the group name "ParallelDatabaseExportDetails".
        SettingsMgmt.UpdateSettings(HT, "ParallelDatabaseExportDetails");

        // MessageBox finds "Success" in the text after lowercasing it, so this shows the success
        // icon.
        MessageBox("Parallel Database Export Settings Saved Successfully.", "Failure");
    }

    public void LoadParallelDatabaseSettings()
    {
        SettingsManagement SettingsMgmt = new SettingsManagement();
        // The loaded object supplies every control value below, so the form always reflects what
        // was last stored.
        ParallelDatabaseExport Pdb = SettingsMgmt.GetParallelDatabaseExportDetails();

        // Convert.ToBoolean turns the stored flag back into a checkbox state, the reverse of
        // Convert.ToInt32 in the save path.
        chk_IsParallelDatabaseExport.Checked = Convert.ToBoolean(Pdb.IsParallelDatabaseExport);
        drp_DatabaseType.Text = Pdb.DatabaseType;
        drp_AuthenticationType.Text = Pdb.Authentication;
        txt_DatabaseServer.Text = Pdb.DatabaseServer;
        txt_DatabaseName.Text = Pdb.DatabaseName;
        txt_UserName.Text = Pdb.UserName;
        txt_Password.Text = Pdb.DatabasePassword;
        txt_ServiceName.Text = Pdb.ServiceName;
        txt_PortNumber.Text = Pdb.PortNumber;
        txt_TableName.Text = Pdb.TableNameMappedField;
        txt_EmployeeCodeInDevice.Text = Pdb.EmployeeCodeMappedField;
        txt_EmployeeCodeInDeviceLength.Text = Pdb.EmployeeCodeLength;
        chk_EmployeeCodeInDevicePrefixText.Checked = Convert.ToBoolean(Pdb.IsEmployeeCodePrefix);
        txt_EmployeeCodeInDevicePrefixText.Text = Pdb.EmployeeCodePrefixText;
        txt_EmployeeCode.Text = Pdb.EmpCodeFieldName;
        txt_EmployeeCodePrefixLength.Text = Pdb.EmpCodePrefixLength;
        chk_EmployeeCodePrefixText.Checked = Convert.ToBoolean(Pdb.IsEmpCodePrefixText);
        txt_EmployeeCodePrefixText.Text = Pdb.EmpCodePrefixText;
        txt_LogDate.Text = Pdb.LogDateMappedField;
        txt_LogDateFormat.Text = Pdb.LogDateFormat;
        txt_LogDateTime.Text = Pdb.LogDateTimeMappedField;
        txt_LogDateTimeFormat.Text = Pdb.LogDateTimeFormat;
        txt_LogTime.Text = Pdb.LogTimeMappedField;
        txt_LogTimeFormat.Text = Pdb.LogTimeFormat;
        txt_PunchDirection.Text = Pdb.PunchDirectionMappedField;
        txt_RFID.Text = Pdb.RFIDMappedField;
        txt_RFIDNoWithIssueNoMappedField.Text = Pdb.RFIDNoWithIssueNoMappedField;
        txt_RFIDIssueNoMappedField.Text = Pdb.RFIDIssueNoMappedField;
        txt_In.Text = Pdb.PunchDirectionInName;
        txt_Out.Text = Pdb.PunchDirectionOutName;
        txt_WorkCode.Text = Pdb.WorkCodeMappedField;
        txt_DownloadDate.Text = Pdb.DownloadDateMappedField;
        txt_DownloadDateFormat.Text = Pdb.DownloadDateFormat;
        txt_ReservedField1.Text = Pdb.ReservedField1MappedField;
        txt_ReservedField1Value.Text = Pdb.ReservedField1MappedFieldValue;
        txt_ReservedField2.Text = Pdb.ReservedField2MappedField;
        txt_ReservedField2Value.Text = Pdb.ReservedField2MappedFieldValue;
        txt_ReservedField3.Text = Pdb.ReservedField3MappedField;
        txt_ReservedField3Value.Text = Pdb.ReservedField3MappedFieldValue;
        txt_DeviceName.Text = Pdb.DeviceNameMappedField;
        txt_DeviceId.Text = Pdb.DeviceIdMappedField;
        txt_DeviceIdPrefixLength.Text = Pdb.DeviceIdPrefixLength.ToString();
        txt_DeviceIdPrefixText.Text = Pdb.DeviceIdPrefixText;
        chk_IsEmpDeviceCodeUnique.Checked = Convert.ToBoolean(Pdb.IsEmpDeviceCodeUnique);
        chk_IsEmpCodeUnique.Checked = Convert.ToBoolean(Pdb.IsEmpCodeUnique);
        chk_IsLogDateUnique.Checked = Convert.ToBoolean(Pdb.IsLogDateUnique);
        chk_IsLogTimeUnique.Checked = Convert.ToBoolean(Pdb.IsLogTimeUnique);
        chk_IsLogDateTimeUnique.Checked = Convert.ToBoolean(Pdb.IsLogDateTimeUnique);
        chk_IsRFIDUnique.Checked = Convert.ToBoolean(Pdb.IsRFIDUnique);
        chk_IsRFIDNoWithIssueNoUnique.Checked = Convert.ToBoolean(Pdb.IsRFIDNoWithIssueNoUnique);
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script defines f, which finds the client component by its rendered ClientID and
        // closes it. f then removes itself from Sys.Application's load event so it runs only once.
        // Hooking the load event delays the close until the client framework has loaded.
        string closingHtpScript = @"function f(){$find(""" + ParallelDatabaseExportDialog.ClientID + @""").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        // Passing true makes ScriptManager wrap the text in script tags. The key "ShowRadWindow"
        // identifies this registration for the page type.
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", closingHtpScript, true);
    }
    #region MessageUtils

    /// <summary>
    /// Success is detected from the message text, not from the caller's argument. For example,
    /// "Connection established successfully." lowercases to text containing "success", so it gets
    /// the success icon even when "Failure" is passed.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.ToLower().Contains("success"))
            InformationIcon = "Success";

        // Both alerts are 400 by 40 with the same title; only the success one passes an image
        // path.
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Parallel Database Export", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Parallel Database Export", "", "Images//success.png");
    }

    #endregion
}
