/*
 * Imports manual attendance entries from an uploaded comma-separated file and reports the result
 * in an alert window. The import handler saves the first uploaded file on the server, reads it
 * back and walks its lines. For each line it resolves the employee code to a device user id, then
 * writes a log record through DeviceManagement. Short rows and unknown employees are collected as
 * error text instead of stopping the run. The closing alert shows the import count followed by
 * those errors.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ralroNor.Data_Access_Layler ;
using ralroNor;
using System.Data.OleDb;
using System.IO;
using System.Text;

public partial class ImportEmployeeManualEntries : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void btn_Import_OnClick(object sender, EventArgs e)
    {
        ImportOutDoorEntries();
    }

    private void ImportOutDoorEntries()
    {
        // If nothing was uploaded, the method returns without showing any message; only the first
        // uploaded file is processed.
        if (this.fleup_Path.UploadedFiles.Count > 0)
        {
            Telerik.Web.UI.UploadedFile oFile = this.fleup_Path.UploadedFiles[0];
            // Saves under the client-supplied name with overwrite on, so a later upload with the
            // same name replaces the stored copy.
            oFile.SaveAs(Server.MapPath("FileUpload_PostedFile//" + oFile.GetName()), true);
            string content = File.ReadAllText(Server.MapPath("FileUpload_PostedFile//" + oFile.GetName()));

            string txt = content;
            // Windows line endings are turned into '\n' first, so the split handles both styles.
            string[] lines = txt.Replace("\r\n", "\n").Split('\n');

            StringBuilder strError = new StringBuilder();
            int countImport = 0;

            foreach (string line in lines)
            {
                // Any line containing "EmployeeCode," is taken as a header and skipped, as are
                // blank lines.
                if (!line.Contains("EmployeeCode,") && line.Trim() != "")
                {
                    string[] record = line.Split(',');
                    // Columns are read by position: code, date, time, direction and remarks; any
                    // columns after the fifth are ignored.
                    if (record.Length < 5)
                    {
                        strError.AppendLine("Row " + line.Trim() + " does not have all required columns");
                        continue;
                    }

                    EmployeeManagement objEmployee = new EmployeeManagement();
                    string sExist = objEmployee.GetEmployeeCodeInDeviceByEmployeeCode(Convert.ToString(record[0]));
                    // An empty result means the code has no device user id.
                    if (sExist == "")
                    {
                        strError.AppendLine("Employee " + Convert.ToString(record[0]) + " is not exists");
                    }
                    else
                    {
                        // The count rises before the insert call, so it counts rows passed to that
                        // call.
                        countImport = countImport + 1;
                        Hashtable htDeviceLogInfo = new Hashtable();
                        htDeviceLogInfo.Add("DeviceId", 5);
                        htDeviceLogInfo.Add("DownloadDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm"));
                        htDeviceLogInfo.Add("UserId", sExist);
                        // The converted date and the raw time column are joined by one space.
                        htDeviceLogInfo.Add("LogDate", CommonFunction.StrToDateTime(record[1]) + " " + record[2].ToString());
                        htDeviceLogInfo.Add("Direction", record[3].ToString());
                        htDeviceLogInfo.Add("AttDirection", record[3].ToString());
                        htDeviceLogInfo.Add("WorkCode", "0");
                        htDeviceLogInfo.Add("StatusCode", "0");
                        htDeviceLogInfo.Add("IsApproved", "1");
                        htDeviceLogInfo.Add("alternateattdirection", "");
                        htDeviceLogInfo.Add("Remarks", record[4].ToString());
                        DeviceManagement objDevice = new DeviceManagement();
                        objDevice.AddDeviceLogsManualEantry(htDeviceLogInfo);


                    }

                }

            }
            if (strError.ToString().Trim() != "")
            {
                MessageBox("Total " + countImport.ToString() + " Manual Entries Imported Successfully and below error occured for the remaining Entries" + System.Environment.NewLine + System.Environment.NewLine + strError.ToString().Trim());
            }
            else
            {
                MessageBox("Total " + countImport.ToString() + " Manual Entries Imported Successfully.");
            }
        }

    }

    private void MessageBox(string str)
    {
        // Each NewLine becomes ".</br>" so the HTML alert breaks lines; the two NewLines before
        // the error list give an empty line.
        str = str.Replace(System.Environment.NewLine, ".</br>");
        this.RadWindowManager1.RadAlert(str, 400, 40, "Import Employee OutDoor Entries", "");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        string js;
        // The handler removes itself after it runs, so the dialog is closed once on the next
        // client load.
        js = "function f(){$find(\"" + ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", js, true);


    }


}
