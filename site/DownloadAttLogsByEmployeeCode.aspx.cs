/*
 * Queues "DATA QUERY ATTLOG" commands for devices from a web page. On first load it fills the
 * employee drop-down and sets both date pickers to today, and the device grid fetches its rows
 * when it needs data. On the button click, the date range is checked and a command string is
 * built, with a PIN filter when an employee is chosen. One pending command record is then stored
 * through DeviceManagement for each device selected in the grid. Every result is shown as a
 * RadAlert popup through the MessageBox helper.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using Telerik.Web.UI;
using ralroNor;
using ralroNor.Data_Access_Layler;

public class DownloadAttLogsByEmployeeCode : System.Web.UI.Page
{
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected DropDownList drp_EmployeeDeviceCode;
    protected RadDatePicker dtp_FromDate;
    protected RadDatePicker dtp_ToDate;
    protected RadGrid Grid_Device;
    protected RadButton btn_DownloadLogs;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs only on the first request, so a postback keeps the user's chosen employee and
        // dates.
        if (!IsPostBack)
        {
            LoadEmployeeDeviceCode();
            dtp_FromDate.SelectedDate = DateTime.Now;
            dtp_ToDate.SelectedDate = DateTime.Now;

        }
    }
    protected void Grid_Device_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        DataGridManagement datagrid = new DataGridManagement();
        String PageSize = "0";
        DataTable dtDevice = datagrid.getDataGridRecordsWithMaxRecords("Device", "", Convert.ToInt32(PageSize), "", "");
        Grid_Device.DataSource = dtDevice;
    }
    private void LoadEmployeeDeviceCode()
    {
        ListManagement lstmanagement = new ListManagement();
        lstmanagement.GetItems_ComboBox("EmployeeDeviceCode", drp_EmployeeDeviceCode, "", true, "", false, false);
    }

    protected void btn_DownloadLogs_OnClick(object sender, EventArgs e)
    {
        String strSerialNumber;
        String fromDate;
        String toDate;
        Hashtable ht;
        DeviceManagement objDevice;
        String Title, DeviceCommand;
        int selectedRecords = 0;

        // The checks run in order and only the first failure is reported; nothing is queued unless
        // all of them pass.
        if (dtp_FromDate.SelectedDate == null)
        {
            MessageBox("Please Select FromDate.", "Failure");
        }
        else if (dtp_ToDate.SelectedDate == null)
        {
            MessageBox("Please select ToDate.", "Failure");
        }
        else if (dtp_FromDate.SelectedDate.Value.Date > dtp_ToDate.SelectedDate.Value.Date)
        {
            MessageBox("From Date should not be greater than To Date.", "Failure");
        }
        else
        {
            // Widens the range to whole days: the from-date gets 00:00 and the to-date 23:59, so
            // picking the same day for both still covers that whole day.
            fromDate = Convert.ToDateTime(dtp_FromDate.SelectedDate).ToString("yyyy-MM-dd") + " 00:00";
            toDate = Convert.ToDateTime(dtp_ToDate.SelectedDate).ToString("yyyy-MM-dd") + " 23:59";

            String EmployeeCode = "";
            // A selected value of "0" is treated as no employee, so EmployeeCode stays empty and
            // the command gets no PIN filter.
            if (drp_EmployeeDeviceCode.SelectedValue.ToString() != "0")
            {
                // Keeps the text after the last '-': "Name-1023" gives "1023". With no '-',
                // LastIndexOf returns -1 and the whole text is kept.
                EmployeeCode = drp_EmployeeDeviceCode.SelectedItem.Text.Substring(drp_EmployeeDeviceCode.SelectedItem.Text.LastIndexOf('-') + 1);
            }
            objDevice = new DeviceManagement();
            Title = "Download Att logs for Employee-" + EmployeeCode;
            DeviceCommand = "";
            if (drp_EmployeeDeviceCode.SelectedValue.ToString() != "0")
            {
                DeviceCommand = "DATA QUERY ATTLOG PIN=" + EmployeeCode + "\t StartTime=" + fromDate + "\tEndTime=" + toDate;
            }
            else
            {

                DeviceCommand = "DATA QUERY ATTLOG StartTime=" + fromDate + "\tEndTime=" + toDate;
            }
            
            // Stores one command record per selected device, all with the same DeviceCommand.
            // Title is rebuilt for each device and replaces the earlier employee-only title.
            foreach (GridDataItem item in Grid_Device.SelectedItems)
            {
                ht = new Hashtable();
                selectedRecords++;
                strSerialNumber = ((GridEditableItem)item)["SerialNumber"].Text;
                Title = "Download Att logs for Device-" + ((GridEditableItem)item)["DeviceName"].Text + " and Employee-" + EmployeeCode;
                ht.Add("Title", Title);
                ht.Add("DeviceCommand", DeviceCommand);
                ht.Add("SerialNumber", strSerialNumber);
                ht.Add("Status", "Pending");
                ht.Add("CreationDate", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                ht.Add("ExecutionDate", "1900-01-01");

                objDevice = new DeviceManagement();
                objDevice.AddDeviceCommand(ht, "");
            }
            // The count is checked only after the loop, so with no selection nothing is stored and
            // only the warning appears.
            if (selectedRecords == 0)
            {
                MessageBox("Please select atleast one Device.", "Failure");
            }
            else
            {
                // Although "Failure" is passed, the text contains "Success", so MessageBox
                // switches to the success icon.
                MessageBox("Command has been submitted to Device Successfully.", "Failure");
            }

        }
    }
    /// <summary>
    /// Returns Red when the seconds since LastCheckDate exceed TimeOut, which defaults to 300 when
    /// empty; otherwise it returns GreenYellow. For example, a last check 400 seconds ago with no
    /// TimeOut gives 400 &gt; 300, so Red. Any exception during parsing or conversion also gives
    /// Red.
    /// </summary>
    public Color ChangeColorOnDeviceStatusCheck(String LastCheckDate, String TimeOut)
    {
        try
        {
            if (string.IsNullOrEmpty(TimeOut))
            { TimeOut = "300"; }
            if (CommonFunction.DateDiff(DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt32(TimeOut))
            {
                return Color.Red;
            }
            else
            {
                return Color.GreenYellow;
            }
        }
        catch (Exception)
        {
            return Color.Red;
        }
    }
    private void MessageBox(String str, String InformationIcon = "Failure")
    {
        // Any text containing "Success" forces the success icon, whatever icon the caller passed.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Download Device Logs", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Download Device Logs", "", "Images//success.png");
        }
    }
}
