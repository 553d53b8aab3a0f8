/// <summary>
/// Checks an uploaded tab-separated log file against device log records stored for one year back
/// through two months ahead, and writes every file entry with no matching record to the response.
/// On the first request the device drop-down is filled. The import button saves the first uploaded
/// file, reads it back and looks up each line by user code and log time to the minute. The close
/// button closes the import dialog through a client startup script.
/// </summary>
public class CheckMissedDeviceLogs : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected System.Web.UI.WebControls.DropDownList drp_Device;
    protected Telerik.Web.UI.RadAsyncUpload fleup_Path;
    protected Telerik.Web.UI.RadButton btn_Import;
    protected Telerik.Web.UI.RadButton btn_Close;
    protected Telerik.Web.UI.RadWindow ImportDialog;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The device list is loaded only on the first request, so postbacks keep the user's
        // selection.
        if ((this.IsPostBack == false))
        {
            LoadDevice();
        }
    }
    protected void btn_Import_OnClick(object sender, System.EventArgs e)
    {
        CheckMissedLogs();
    }
    private void LoadDevice()
    {
        ralroNor.Data_Access_Layler.ListManagement objList = new ralroNor.Data_Access_Layler.ListManagement();
        objList.GetItems_ComboBox("Device", drp_Device, "", true, "", false, false);
    }
    private void CheckMissedLogs()
    {
        // Without an uploaded file nothing is checked or written.
        if ((this.fleup_Path.UploadedFiles.Count > 0))
        {
            ralroNor.Data_Access_Layler.DataGridManagement gridMgt = new ralroNor.Data_Access_Layler.DataGridManagement();
            string filter = "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // A selected value of "0" leaves the filter empty, so records for all devices are
            // fetched.
            if ((drp_Device.SelectedValue.ToString() != "0"))
            {
                filter = ("Devices.DeviceId=" + drp_Device.SelectedValue.ToString());
            }
            System.Data.DataTable dtRecords = gridMgt.getDataGridRecords("WebDeviceLog", filter, System.DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd"), System.DateTime.Now.AddMonths(+2).ToString("yyyy-MM-dd"));
            Telerik.Web.UI.UploadedFile file = fleup_Path.UploadedFiles[0];
            // The file is saved with overwrite on, so an upload with the same name replaces the
            // earlier copy.
            file.SaveAs(Server.MapPath(("FileUpload_PostedFile//" + file.GetName())), true);
            string filepath = System.IO.File.ReadAllText(Server.MapPath(("FileUpload_PostedFile//" + file.GetName())));
            // Splitting on '\n' leaves a trailing '\r' on CRLF lines, which is stripped from each
            // field below.
            string[] lines = filepath.Split('\n');
            foreach (string line in lines)
            {
                // The header row is recognised by this column text and skipped.
                if ((line.Contains("EmployeeCodeInDevice,") == true))
                {
                    continue;
                }
                if ((line.Trim() == ""))
                {
                    continue;
                }
                string record = line;
                string[] values = record.Split('\t');
                string logdt = values[1].Replace("\r", "").Trim();
                // Single quotes in the code are doubled so it fits inside the Select string
                // literal. The time is cut to minutes, so 08:05:59 in the file is matched as
                // 08:05.
                System.Data.DataRow[] rws = dtRecords.Select((("UserId='" + values[0].Replace("\r", "").Trim().Replace("'", "''")) 
                                + ("' and LogDate='" 
                                + (System.Convert.ToDateTime(logdt).ToString("yyyy-MM-dd HH:mm") + "'"))));
                // A null result and an empty result are both reported as a missed log.
                if ((rws == null))
                {
                    sb.AppendLine(string.Format("EmployeeCode-{0},LogDate={1}", values[0].Replace("\r", "").Trim(), values[1].Replace("\r", "").Trim()));
                }
                else
                {
                    if ((rws.Length == 0))
                    {
                        sb.AppendLine(string.Format("EmployeeCode-{0},LogDate={1}", values[0].Replace("\r", "").Trim(), values[1].Replace("\r", "").Trim()));
                    }
                }
            }
            // Each missed entry is one "EmployeeCode-x,LogDate=y" line in the plain response.
            this.Response.Write(sb.ToString());
        }
    }
    private void MessageBox(string str)
    {
        this.RadWindowManager1.RadAlert(str, 400, 40, "Check Missed Device Logs", "");
    }
    protected void btn_Close_OnClick(object sender, System.EventArgs e)
    {
        // The load handler closes the dialog and then removes itself, so it runs only once.
        string script = ("function f(){$find(\"" + (this.ImportDialog.ClientID + "\").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);"));
        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
    public CheckMissedDeviceLogs()
    {
    }
}
