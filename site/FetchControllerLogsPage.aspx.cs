/*
 * Lets a user enter connection details for an external SQL Server or Oracle database, test them,
 * and store them through SettingsManagement under the "FetchControllerLogs" group. Stored values
 * are loaded into the form on the first request only. The fetch button reads access-controller
 * rows for a chosen date range from acc_monitor_log, matches each row to a known device by its
 * event point name, and writes a device log for each match through DeviceManagement. Results and
 * errors are written to lbl_Message.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

public class FetchControllerLogsPage : System.Web.UI.Page
{
    protected System.Web.UI.ScriptManager ScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected System.Web.UI.WebControls.DropDownList drp_DatabaseType;
    protected System.Web.UI.WebControls.DropDownList drp_AuthenticationType;
    protected System.Web.UI.WebControls.TextBox txt_DatabaseServer;
    protected System.Web.UI.WebControls.TextBox txt_DatabaseName;
    protected System.Web.UI.WebControls.TextBox txt_UserName;
    protected System.Web.UI.WebControls.TextBox txt_Password;
    protected System.Web.UI.WebControls.TextBox txt_ServiceName;
    protected System.Web.UI.WebControls.TextBox txt_PortNumber;
    protected Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected Telerik.Web.UI.RadButton btn_Fetch;
    protected Telerik.Web.UI.RadButton btn_TestConnection;
    protected Telerik.Web.UI.RadButton btn_Save;
    protected Telerik.Web.UI.RadButton btn_Close;
    protected System.Web.UI.WebControls.Label lbl_Message;
    /// <summary>
    /// Its client ID is put into the script built by btn_Close_OnClick, which closes this window in
    /// the browser.
    /// </summary>
    protected Telerik.Web.UI.RadWindow ParallelDatabaseExportDialog;
    protected Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading only on the first request keeps values typed before a postback from being
        // replaced by the stored ones.
        if (!IsPostBack)
        {
            LoadParallelDatabaseSettings();
        }
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveParallelDatabaseSettings();
    }

    protected void btn_TestConnection_OnClick(object sender, EventArgs e)
    {
        try
        {
            ConnectToDB();
            MessageBox("Connection established successfully.");
        }
        catch (Exception ex)
        {
            // Failures from Open, such as a bad server or an empty connection string, are shown as
            // their exception text.
            MessageBox(ex.Message);
        }
    }

    /// <summary>
    /// Connects to the external database based on the settings entered on the page.
    /// </summary>
    /// <returns>An <see cref="OleDbConnection"/> to the external database.</returns>
    public OleDbConnection ConnectToDB()
    {
        // Builds an OLE DB connection string from the form and returns an opened connection, which
        // the caller must close. If the database type is neither "SQL Server" nor "Oracle", the
        // defaults are kept, so it tries Windows authentication against "Localhost" with an empty
        // catalog.
        string conn_str = string.Empty;

        var databaseType = "SQL Server";
        var databaseServer = "Localhost";
        var databaseName = "";
        var userName = "";
        var password = "";
        var authenticationType = "Windows Authentication";
        var serviceName = "XE";

        if (drp_DatabaseType.Text.Equals("SQL Server"))
        {
            databaseType = "SQL Server";
            databaseServer = txt_DatabaseServer.Text;
            databaseName = txt_DatabaseName.Text;
            userName = txt_UserName.Text;
            password = txt_Password.Text;
            authenticationType = drp_AuthenticationType.Text;
            serviceName = txt_ServiceName.Text;
            var portNumber = txt_PortNumber.Text;
        }
        else if (drp_DatabaseType.Text.Equals("Oracle"))
        {
            databaseType = "Oracle";
            databaseServer = txt_DatabaseServer.Text;
            databaseName = txt_DatabaseName.Text;
            userName = txt_UserName.Text;
            password = txt_Password.Text;
            authenticationType = drp_AuthenticationType.Text;
            serviceName = txt_ServiceName.Text;
            var portNumber = txt_PortNumber.Text;
        }

        if (databaseType == "SQL Server")
        {
            // An authentication value matching neither case leaves conn_str empty, so Open below
            // throws.
            switch (authenticationType)
            {
                case "Windows Authentication":
                    conn_str = "Provider=SQLOLEDB;Data Source=" + databaseServer + ";Initial Catalog=" +
                               databaseName + ";Integrated Security=SSPI;";

                    break;
                case "SQL Server Authentication":
                    conn_str = "Provider=SQLOLEDB;Data Source=" + databaseServer + ";Initial Catalog=" +
                               databaseName + ";User ID=" + userName + ";Password=" + password + ";";

                    break;
            }
        }
        else
        {
            // Any type other than "SQL Server" here is Oracle. It uses a TNS-style descriptor that
            // joins the server as host, the port box and the service name, so no tnsnames entry is
            // needed.
            string strIP = databaseServer;
            string strPort = txt_PortNumber.Text;
            conn_str = "Provider=MSDAORA.1;Data Source=(DESCRIPTION = (ADDRESS_LIST = (ADDRESS = (PROTOCOL = TCP)(HOST = " +
                       strIP + ")(PORT = " + strPort +
                       ")))(CONNECT_DATA = (SERVER = DEDICATED)(SERVICE_NAME = " +
                       serviceName + "))); User Id =" + userName + "; Password = " + password + ";";
        }

        var myconnection = new OleDbConnection(conn_str);
        myconnection.Open();
        return myconnection;
    }

    /// <summary>
    /// Save Parallel Database Export settings to the database.
    /// </summary>
    private void SaveParallelDatabaseSettings()
    {
        // Six values are saved. Service name and port number are not in this collection, so
        // loading does not fill those boxes.
        var settingsColtn = new Hashtable
        {
            {"DatabaseType", drp_DatabaseType.Text},
            {"Authentication", drp_AuthenticationType.Text},
            {"DatabaseServer", txt_DatabaseServer.Text},
            {"DatabaseName", txt_DatabaseName.Text},
            {"UserName", txt_UserName.Text},
            {"DatabasePassword", txt_Password.Text}
        };

        var objSettings = new SettingsManagement();
        // Saves the six values under the "FetchControllerLogs" group, which
        // LoadParallelDatabaseSettings reads back through GetFetchControllerLogs.
        objSettings.UpdateSettings(settingsColtn, "FetchControllerLogs");
        MessageBox("Parallel Database Export Settings Saved Successfully.");
    }

    /// <summary>
    /// Load Parallel Database Export settings from the database.
    /// </summary>
    private void LoadParallelDatabaseSettings()
    {
        var settingsManagement = new SettingsManagement();
        var fetchConfigSettings = settingsManagement.GetFetchControllerLogs();

        drp_DatabaseType.Text = fetchConfigSettings.DatabaseType;
        drp_AuthenticationType.Text = fetchConfigSettings.Authentication;
        txt_DatabaseServer.Text = fetchConfigSettings.DatabaseServer;
        txt_DatabaseName.Text = fetchConfigSettings.DatabaseName;
        txt_UserName.Text = fetchConfigSettings.UserName;
        txt_Password.Text = fetchConfigSettings.DatabasePassword;
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Runs once after the client page loads. It finds the RadWindow by its client ID, closes
        // it, and removes its own load handler so a later partial load does not close it again.
        var str = "function f(){$find(\"" + ParallelDatabaseExportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", str, true);
    }

    private void InsertControllerLogs()
    {
        var settingsManagement = new SettingsManagement();
        var resFetchConfigSettings = settingsManagement.GetFetchControllerLogs();

        // Server, catalog and credentials come from the stored settings, but the database type and
        // authentication mode come from the dropdowns on the page. Only the SQL Server branch sets
        // a string.
        string MyConString = "";
        if (drp_DatabaseType.Text == "SQL Server")
        {
            if (drp_AuthenticationType.Text == "Windows Authentication")
            {
                MyConString = "Provider=SQLOLEDB;Data Source=" + resFetchConfigSettings.DatabaseServer + ";Initial Catalog=" +
                    resFetchConfigSettings.DatabaseName + ";Integrated Security=SSPI;";
            }
            else
            {
                MyConString = "Provider=SQLOLEDB;Data Source=" + resFetchConfigSettings.DatabaseServer + ";Initial Catalog=" +
                 resFetchConfigSettings.DatabaseName + ";User ID=" + resFetchConfigSettings.UserName + ";Password=" + resFetchConfigSettings.DatabasePassword + ";";
            }
        }

        OleDbConnection connectionAcc = new OleDbConnection(MyConString);
        connectionAcc.Open();
        // OLE DB binds "?" placeholders by position, so the two parameters must be added in this
        // order. Their "@" names are not used for matching.
        var selectQy = "Select * from acc_monitor_log where time between ? and ?";
        OleDbCommand selectCmd = new OleDbCommand(selectQy, connectionAcc);
        // A date with no time part is stretched to 00:00:00 and 23:59:59, so the range includes
        // both end days in full. If a picker has no date, .Value throws before any row is read.
        selectCmd.Parameters.AddWithValue("@FromDate", dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00:00");
        selectCmd.Parameters.AddWithValue("@ToDate", dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59:59");

        OleDbDataAdapter da = new OleDbDataAdapter(selectCmd);
        DataTable dt = new DataTable();
        da.Fill(dt);
        foreach (DataRow drr in dt.Rows)
        {
            // Null columns keep these defaults: state 0, which maps to "in" below, and empty
            // strings for the device name, time and user id.
            var state = 0;
            var event_point_name = "";
            var pin = "";
            var dtime = "";
            if (drr["state"] != DBNull.Value)
            {
                state = Convert.ToInt16(drr["state"]);
            }

            if (drr["event_point_name"] != DBNull.Value)
            {
                event_point_name = drr["event_point_name"].ToString();
            }

            if (drr["time"] != DBNull.Value)
            {
                var enrollDate = Convert.ToDateTime(drr["time"]);
                dtime = enrollDate.ToString("yyyy-MM-dd HH:mm:ss");
            }

            if (drr["pin"] != DBNull.Value)
            {
                // A pin containing "-" is left empty. Any other pin goes through Int64, which
                // drops leading zeros: "0042" becomes "42".
                if (!drr["pin"].ToString().Contains("-"))
                {
                    pin = Convert.ToInt64(drr["pin"]).ToString();
                }
            }

            var devMgmt = new DeviceManagement();
            var resDevice = devMgmt.GetDeviceDetailsByDeviceSName(event_point_name);
            // Rows whose event point name does not resolve to a device id above zero are skipped
            // without a message.
            if (resDevice.DeviceId > 0)
            {
                    var direction = "";
                    // Controller state 0, 3 and 4 become "in", while 1, 2 and 5 become "out". Any
                    // other value leaves the direction empty. For example, state 4 gives "in".
                    if (state.Equals(0))
                    {
                        direction = "in";
                    }
                    else if (state.Equals(1))
                    {
                        direction = "out";
                    }
                    else if (state.Equals(2))
                    {
                        direction = "out";
                    }
                    else if (state.Equals(3))
                    {
                        direction = "in";
                    }
                    else if (state.Equals(4))
                    {
                        direction = "in";
                    }
                    else if (state.Equals(5))
                    {
                        direction = "out";
                    }

                var logColtn = new Hashtable();
                var attDirection = direction;
                // The device's own direction setting can override the state-based value. Fixed in
                // and out devices force "in" or "out", the system-direction device keeps the state
                // value, and the alternate device clears it. An unrecognised setting keeps the
                // state value. In these literals "\\" is a single backslash.
                if (resDevice.DeviceDirection == "In Device")
                {
                    attDirection = "in";
                }
                else if (resDevice.DeviceDirection == "Out Device")
                {
                    attDirection = "out";
                }
                else if (resDevice.DeviceDirection == "System Direction(In\\Out Device)")
                {
                    attDirection = direction;
                }
                else if (resDevice.DeviceDirection == "Alternate In\\Out Device")
                {
                    attDirection = "";
                }

                logColtn.Add("DeviceId", resDevice.DeviceId);
                // The download stamp is the server's current time to the minute, while LogDate
                // keeps the controller's time to the second.
                logColtn.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                logColtn.Add("UserId", pin);
                logColtn.Add("LogDate", dtime);
                // Direction stores the state-derived value and AttDirection stores the
                // device-adjusted value, so both are saved for each log.
                logColtn.Add("Direction", direction);
                logColtn.Add("AttDirection", attDirection);
                logColtn.Add("WorkCode", "0");
                logColtn.Add("StatusCode", "0");
                logColtn.Add("VerificationMode", "0");
                logColtn.Add("IsApproved", "1");

                devMgmt.AddDeviceLogs(logColtn, true);
            }
        }

        // This is reached only if every row was processed without an exception. An exception skips
        // this message and the cleanup below.
        MessageBox("Data uploaded successfully.");
        da.Dispose();
        connectionAcc.Close();
    }

    protected void btn_Fetch_Click(object sender, EventArgs e)
    {
        InsertControllerLogs();
    }

    /// <summary>
    /// Shows the text in lbl_Message on the page instead of in a dialog.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        lbl_Message.Text = str;
    }
}
