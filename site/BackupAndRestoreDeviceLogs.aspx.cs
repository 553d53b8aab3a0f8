/*
 * Backs up device log records for a chosen date range to a comma-separated text file and sends it
 * to the browser as a download. On first load both date pickers are set to today. Clicking Export
 * builds a date-range filter, fetches rows through DataGridManagement, writes them to a .bck file
 * under FileUpload_PostedFile, and can then delete the same records through DeviceManagement.
 * Close injects client script that closes the ImportDialog window.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;
using Telerik.Web.UI;
using System.Net.NetworkInformation;
using System.Web.UI.WebControls.Expressions;

public class BackupAndRestoreDeviceLogs :System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState 
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected System.Web.UI.WebControls.CheckBox chk_ClearLogRecords;
    protected Telerik.Web.UI.RadButton btn_Export;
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

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
       
        // Only the first request sets the dates, so postbacks keep whatever range the user picked.
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now;
            dtp_ToDate.SelectedDate = DateTime.Now;
        }
    }


    protected void btn_Export_OnClick(object sender, EventArgs e)
    {
        ExportDeviceLogsDetails();
    }

    public void ExportDeviceLogsDetails()
    {
        ralroNor.Data_Access_Layler.DataGridManagement dgM = new ralroNor.Data_Access_Layler.DataGridManagement();
        DataTable dtResult;

        // The range covers whole days: the from-date starts at 00:00 and the to-date runs to
        // 23:59. Choosing the same day in both pickers selects that single day.
        string conditionStr = "LogDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") +
            " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# and Devices.DeviceId>4";

        dtResult = dgM.getDataGridRecords("BackupWebDeviceLog", conditionStr, dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd"), dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
       
        // Every value, including the last one in a row, is followed by a comma, so each data line
        // ends with a trailing comma that the header line lacks.
        string resultStr = "EmployeeCodeInDevice,LogDate, AttDirection, WorkCode,  DeviceSName\n";
        int count = 0;
        double percent;
        foreach (DataRow row in dtResult.Rows)
        {
            foreach (var item in row.ItemArray)
            {
                resultStr = resultStr + item + ",";
            }
            count++;
            percent = (double)((double)count / (double)dtResult.Rows.Count);
            resultStr += "\n";
        }
        // Strips the final newline so the file does not end with a blank line. With no rows, the
        // header's own newline is removed, leaving only the header text.
        if (resultStr.LastIndexOf('\n') > 0)
        {
            resultStr = resultStr.Remove(resultStr.LastIndexOf('\n'));
        }
      
        string[] dataStringArray = resultStr.Split('\n');
        // The name depends only on the two dates, so exporting the same range again replaces the
        // earlier file.
        string DeviceLogFileName = "DeviceLogs_" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "-" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd")+".bck";
        if (System.IO.File.Exists(Server.MapPath("FileUpload_PostedFile//") + DeviceLogFileName))
        {
            System.IO.File.Delete(Server.MapPath("FileUpload_PostedFile//") + DeviceLogFileName);
        }
        System.IO.File.WriteAllText(Server.MapPath("FileUpload_PostedFile//") + DeviceLogFileName, resultStr);
        // Deletion happens only after the backup file is written. The filter is reused with the
        // "Devices." prefix removed.
        if (this.chk_ClearLogRecords.Checked)
        {
            ralroNor.Data_Access_Layler.DeviceManagement dM = new ralroNor.Data_Access_Layler.DeviceManagement();
            dM.DeleteDeviceLogs(conditionStr.Replace("Devices.", ""),dtp_FromDate.SelectedDate.Value,dtp_ToDate.SelectedDate.Value);
        }


        // Response.End stops the rest of the page lifecycle, so the download is the whole
        // response.
        Response.Clear();
        Response.ContentType = "text/plain";
        Response.AddHeader("content-disposition", "attachment; filename=\"" + DeviceLogFileName + "\"");
        Response.TransmitFile(Server.MapPath("FileUpload_PostedFile//") + DeviceLogFileName);
        Response.Flush();
        Response.End();
        

    }
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Import Device Logs", "");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The script runs on the next client load, closes the dialog, and unregisters itself so it
        // fires only once.
        string callbackScript =@"function f(){$find("""+ImportDialog.ClientID+"\"" + ").close(); Sys.Application.remove_load(f);} Sys.Application.add_load(f);";       
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", callbackScript, true);

    }
}
