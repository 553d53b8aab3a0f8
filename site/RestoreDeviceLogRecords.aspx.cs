/*
 * Imports device attendance logs from an uploaded comma-separated file and shows the result in an
 * alert. The import button's handler saves the first uploaded file to the server, reads it back
 * and splits it into lines. Each data line becomes a hashtable of log fields that DeviceManagement
 * stores. A separate close handler shuts the import dialog through a client startup script.
 */
using System;
using System.Collections;
using ralroNor;
using ralroNor.Data_Access_Layler;
using System.IO;
using Telerik.Web.UI;

public partial class RestoreDeviceLogRecords : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportEmployeeDeviceLogs();
    }
    #region functions
    private void ImportEmployeeDeviceLogs()
    {
        if (fleup_Path.UploadedFiles.Count > 0)
        {
            UploadedFile file = fleup_Path.UploadedFiles[0];
            // The file is saved with overwrite enabled and then read back from the same mapped
            // path.
            file.SaveAs(Server.MapPath("FileUpload_PostedFile//" + file.GetName()), true);
            string str = File.ReadAllText(Server.MapPath("FileUpload_PostedFile//" + file.GetName()));
            string[] lines = str.Split('\n');
            foreach (string line in lines)
            {

                // Skips the header row, recognised by its column name, and blank lines.
                if (!line.Contains("EmployeeCodeInDevice,") && line.Trim() != "")
                {
                    string deviceId = string.Empty;
                    string[] strValues = line.Split(',');
                    Hashtable htDeviceLogs = new Hashtable();
                    DeviceManagement DBDevice = new DeviceManagement();
                    // Column 4 holds the device short name, which is looked up to get the device
                    // id.
                    deviceId = DBDevice.GetDeviceIdByDeviceSName(strValues[4]);
                    htDeviceLogs.Add("DeviceId", deviceId);
                    // DownloadDate is the server's time at import, to the minute.
                    htDeviceLogs.Add("DownloadDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                    htDeviceLogs.Add("UserId", strValues[0]);
                    htDeviceLogs.Add("LogDate", Convert.ToDateTime(strValues[1]).ToString("yyyy-MM-dd HH:mm:ss"));
                    htDeviceLogs.Add("Direction", strValues[2]);
                    // The direction column feeds both Direction and AttDirection, and column 3
                    // feeds both WorkCode and StatusCode.
                    htDeviceLogs.Add("AttDirection", strValues[2]);
                    htDeviceLogs.Add("WorkCode", strValues[3]);
                    htDeviceLogs.Add("StatusCode", strValues[3]);
                    DBDevice.AddDeviceLogs(htDeviceLogs,true);

                }
            }
            this.MessageBox("Total " + (lines.Length - 1) + " Log Restored Successfully.");
        }
    }
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str,
                                    400,
                                    40,
                                    "Restore Device Logs", "");
    }
    #endregion
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // On the next client load, a handler closes the dialog and then removes itself, so later
        // loads do not close it again.
        string closeScript = "function f(){$find(\"" + ImportDialog.ClientID + "\").close();Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(),
          "ShowRadWindow", closeScript, true);
    }
}
