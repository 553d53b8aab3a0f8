/*
 * Sends attendance SMS messages to employees picked in a Telerik grid, for each day in a chosen
 * date range. The send button checks that at least one message type is ticked and one employee is
 * selected, then builds an employee filter into a page field. SendSMS() loops over the days once
 * for each ticked type; the per-day methods compare device or attendance logs with the selected
 * employees and pass any unflagged record to one of two senders. Each sender builds a gateway URL
 * from the SMS settings template, calls it, logs the reply and writes back a sent flag. Errors
 * collect in a shared StringBuilder that the button handler shows at the end.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Net;
using System.Net.Security;
using ralroNor.ClassObj;
using ralroNor;
using ralroNor.Data_Access_Layler;
using Telerik;
using Telerik.Web.UI;

public partial class TriggerEmployeeManualSMS : System.Web.UI.Page
{
    /// <summary>
    /// SQL-style filter of the form "EmployeeId in(...)". The click handler builds it, and every
    /// per-day method except the manual one passes it as the Employee record filter.
    /// </summary>
    string EmployeeIds = "";
    private MessageLogManagement objMessageLogManagement;
    /// <summary>
    /// Collects error lines for one send request. SendSMS() creates it new, so it must run before
    /// any per-day method or sender appends to it and before the click handler reads it.
    /// </summary>
    private StringBuilder objErrorStringBuilder;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Both pickers default to today only on the first load, so postbacks keep the range the
        // user chose. SendSMS reads SelectedDate.Value, which needs both pickers to hold a date.
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
        }
    }
    /// <summary>
    /// Telerik raises this whenever the grid needs rows, for example on first bind, paging or
    /// sorting. The column headers are therefore relabelled on each rebind.
    /// </summary>
    protected void Grid_Employee_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    /// <summary>
    /// Loads the Employee records through DataGridManagement with an empty filter and a record
    /// limit of 0, binds them to the grid, and then applies the configured header labels.
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridManagement objResourceRequest = new DataGridManagement();
        string MaxRecords = "0";
        DataTable dtbl = objResourceRequest.getDataGridRecordsWithMaxRecords("Employee", "", Convert.ToInt32(MaxRecords), "", "");
        Grid_Employee.DataSource = dtbl;

        SetCustomText();
    }
    /// <summary>
    /// Swaps the default words in each column header for the labels set in appSettings.
    /// String.Replace removes the matched text when the setting is missing (null). Replacements run
    /// in sequence, so a label that contains a later keyword, such as "Team", is replaced again.
    /// </summary>
    private void SetCustomText()
    {
        string strCompany = ConfigurationManager.AppSettings["EmployeeCustomText"];

        foreach (GridColumn column in Grid_Employee.Columns)
        {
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
    protected void btn_SendSMS_OnClick(object sender, EventArgs e)
    {
        // Reset on every click because the field is reused across the whole request.
        EmployeeIds = "EmployeeId in(";
        string SelectedEmployeeIds = "";
        int EmployeeCount = 0;

        // Rejects the click before reading the grid when none of the seven message types is
        // ticked.
        if (!chk_Absent.Checked && !chk_Present.Checked && !chk_FirstIn.Checked && !chk_LastOut.Checked && !chk_AllInOut.Checked && !chk_NoPunch.Checked && !chk_Manual.Checked)
        {
            MessageBox("Please select at least one checkbox (FirstIn,LastOut,AllInOut,NoPunch,Present,Absent,Manual).", "Failure");
            return;
        }


        // Builds a comma-separated list of IDs. For example, selecting employees 5 and 12 gives
        // "5,12," and EmployeeCount becomes 2.
        foreach (GridDataItem item in Grid_Employee.SelectedItems)
        {
            int EmployeeId = Convert.ToInt32(((GridDataItem)item)["EmployeeId"].Text);
            SelectedEmployeeIds = SelectedEmployeeIds + EmployeeId.ToString() + ",";
            EmployeeCount = EmployeeCount + 1;

        }

        // With no selection the list stays empty, and LastIndexOf(',') below would return -1, so
        // the method stops here.
        if (EmployeeCount == 0)
        {
            MessageBox("Please select at least one Employee.", "Failure");
            return;
        }
        // Drops the trailing comma, so "5,12," becomes "5,12" and the field becomes "EmployeeId
        // in(5,12)".
        SelectedEmployeeIds = SelectedEmployeeIds.Remove(SelectedEmployeeIds.LastIndexOf(','));
        EmployeeIds = EmployeeIds + SelectedEmployeeIds + ")";
        SendSMS();
        // An empty error buffer means no sender reported a problem. MessageBox changes the icon to
        // Success because the text contains "success", even though "Failure" is passed.
        if (objErrorStringBuilder.ToString() == "")
        {
            MessageBox("Employee SMS sent successfully.", "Failure");

        }
        else
        {
            // Turns each newline-terminated error into its own HTML line break and strips any
            // leftover bare "\n" before the alert shows.
            MessageBox(objErrorStringBuilder.ToString().Replace(System.Environment.NewLine, ".</br>").Replace("\n", ""), "Failure");
        }


    }
    /// <summary>
    /// Loads the SMS and master settings once, then runs each ticked type over every day from the
    /// From date to the To date inclusive. For example, a three-day range with FirstIn and Absent
    /// ticked makes three FirstIn calls and then three Absent calls.
    /// </summary>
    private void SendSMS()
    {
        SettingsManagement objSettingsManagement = new SettingsManagement();
        SMSSettings objSMSSettings = objSettingsManagement.GetSMSSettingsDetails();
        MasterDetail objMasterDetail = objSettingsManagement.GetMasterSettingsDetails();
        DateTime FromDate, ToDate;
        ToDate = dtp_ToDate.SelectedDate.Value.Date;
        FromDate = dtp_FromDate.SelectedDate.Value.Date;
        // A fresh buffer per request, so errors from earlier clicks do not carry over.
        objErrorStringBuilder = new StringBuilder();

        //FirstIn 
        if (chk_FirstIn.Checked && objSMSSettings.FirstInText == "")
        {
            // A ticked type whose template is blank only records an error; that type is skipped
            // while the other ticked types still send.
            objErrorStringBuilder.AppendLine("FirstInText text is blank");
        }

        if (chk_FirstIn.Checked && objSMSSettings.FirstInText != "")
        {
            // The loop moves FromDate forward, so later blocks reset it from the picker before
            // they loop.
            for (; FromDate <= ToDate; FromDate = FromDate.AddDays(1))
            {
                SendSMSAsPerDateForFirstIn(FromDate, objSMSSettings, objMasterDetail);
            }
        }

        //LastOut
        if (chk_LastOut.Checked && objSMSSettings.LastOutText == "")
        {
            objErrorStringBuilder.AppendLine("LastOutText text is blank");
        }
        // Restores the start date that the FirstIn loop moved past the end.
        FromDate = dtp_FromDate.SelectedDate.Value.Date;
        if (chk_LastOut.Checked && objSMSSettings.LastOutText != "")
        {
            for (; FromDate <= ToDate; FromDate = FromDate.AddDays(1))
            {
                SendSMSAsPerDateForLastOut(FromDate, objSMSSettings, objMasterDetail);
            }
        }


        //AllInOut
        if (chk_AllInOut.Checked && objSMSSettings.AllInOutText == "")
        {
            objErrorStringBuilder.AppendLine("AllInOutText text is blank");
        }
        // Same reset as above, needed before each type's own day loop.
        FromDate = dtp_FromDate.SelectedDate.Value.Date;
        if (chk_AllInOut.Checked && objSMSSettings.AllInOutText != "")
        {
            for (; FromDate <= ToDate; FromDate = FromDate.AddDays(1))
            {
                SendSMSAsPerDateForAllInOut(FromDate, objSMSSettings, objMasterDetail);
            }
        }


        //NoPunch
        if (chk_NoPunch.Checked && objSMSSettings.NoPunchesText == "")
        {
            objErrorStringBuilder.AppendLine("NoPunchesText text is blank");
        }
        FromDate = dtp_FromDate.SelectedDate.Value.Date;
        if (chk_NoPunch.Checked && objSMSSettings.NoPunchesText != "")
        {
            for (; FromDate <= ToDate; FromDate = FromDate.AddDays(1))
            {
                SendSMSAsPerDateForNoPunch(FromDate, objSMSSettings, objMasterDetail);
            }
        }

        //Present
        if (chk_Present.Checked && objSMSSettings.PresentText == "")
        {
            objErrorStringBuilder.AppendLine("PresentText text is blank");
        }
        FromDate = dtp_FromDate.SelectedDate.Value.Date;
        if (chk_Present.Checked && objSMSSettings.PresentText != "")
        {
            for (; FromDate <= ToDate; FromDate = FromDate.AddDays(1))
            {
                SendSMSAsPerDateForPresent(FromDate, objSMSSettings, objMasterDetail);
            }
        }


        //Absent
        if (chk_Absent.Checked && objSMSSettings.AbsentText == "")
        {
            objErrorStringBuilder.AppendLine("AbsentText text is blank");
        }
        FromDate = dtp_FromDate.SelectedDate.Value.Date;
        if (chk_Absent.Checked && objSMSSettings.AbsentText != "")
        {
            for (; FromDate <= ToDate; FromDate = FromDate.AddDays(1))
            {
                SendSMSAsPerDateForAbsent(FromDate, objSMSSettings, objMasterDetail);
            }
        }


        //Manual
        if (chk_Manual.Checked && txt_ManualSMS.Text.Trim() == "")
        {
            // Manual checks the page's text box instead of a template in the settings, and trims
            // it, so a message of only spaces counts as blank.
            objErrorStringBuilder.AppendLine("ManulText text is blank");
        }
        FromDate = dtp_FromDate.SelectedDate.Value.Date;
        if (chk_Manual.Checked && txt_ManualSMS.Text.Trim() != "")
        {
            for (; FromDate <= ToDate; FromDate = FromDate.AddDays(1))
            {
                SendSMSAsPerDateForManual(FromDate, objSMSSettings, objMasterDetail);
            }
        }


    }
    /// <summary>
    /// For each selected employee, picks the earliest device log of the day and sends a FirstIn SMS
    /// unless that punch is already flagged as sent.
    /// </summary>
    private void SendSMSAsPerDateForFirstIn(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        DataTable dtEmployee = new DataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();
        // A whole-day window from 00:00 to 23:59 for the one date being processed, in DataTable
        // date literal syntax with # delimiters.
        string DeviceLogFilter = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
        string EmployeeFilter = EmployeeIds;
        DataTable dt_DeviceLogs = objDataGridManagement.getDataGridRecords("DeviceLog", DeviceLogFilter, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"));
        DataTable dt_Employee = objDataGridManagement.getDataGridRecords("Employee", EmployeeFilter, "", "");
        foreach (DataRow dr in dt_Employee.Rows)
        {
            // DataTable.Select with an ascending LogDate sort, so drs[0] is the employee's first
            // punch that day.
            DataRow[] drs = dt_DeviceLogs.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'", "LogDate asc");

            if (drs.Length > 0)
            {
                // A blank SMSFlag counts as not yet sent, the same as an explicit false.
                if (drs[0]["SMSFlag"].ToString() == "" || drs[0]["SMSFlag"] == null || Convert.ToBoolean(drs[0]["SMSFlag"]) == false)
                {
                    SendSMS("FirstIn", objSMSSettings, drs[0]["DeviceLogId"].ToString(), dr["ContactNo"].ToString(), dr["EmployeeId"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeCodeInDevice"].ToString(), dr["EmployeeName"].ToString(), drs[0]["LogDate"].ToString());
                }
            }

        }

    }
    /// <summary>
    /// Mirrors the FirstIn method but sorts descending, so the first row is the employee's latest
    /// punch of the day.
    /// </summary>
    private void SendSMSAsPerDateForLastOut(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        DataTable dtEmployee = new DataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();
        string DeviceLogFilter = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
        string EmployeeFilter = EmployeeIds;
        DataTable dt_DeviceLogs = objDataGridManagement.getDataGridRecords("DeviceLog", DeviceLogFilter, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"));
        DataTable dt_Employee = objDataGridManagement.getDataGridRecords("Employee", EmployeeFilter, "", "");
        foreach (DataRow dr in dt_Employee.Rows)
        {
            DataRow[] drs = dt_DeviceLogs.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'", "LogDate desc");

            DataRow dr_Last = drs.FirstOrDefault();

            // When drs is empty, dr_Last is null; this length check keeps it from being used in
            // that case.
            if (drs.Length > 0)
            {
                if (dr_Last["SMSFlag"].ToString() == "" || dr_Last["SMSFlag"] == null || Convert.ToBoolean(dr_Last["SMSFlag"]) == false)
                {
                    SendSMS("LastOut", objSMSSettings, dr_Last["DeviceLogId"].ToString(), dr["ContactNo"].ToString(), dr["EmployeeId"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeCodeInDevice"].ToString(), dr["EmployeeName"].ToString(), dr_Last["LogDate"].ToString());
                }
            }
        }
    }
    /// <summary>
    /// Sends one AllInOut SMS for every unflagged punch of the day, in time order. An employee with
    /// three unsent punches gets three messages.
    /// </summary>
    private void SendSMSAsPerDateForAllInOut(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        DataTable dtEmployee = new DataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();
        string DeviceLogFilter = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
        string EmployeeFilter = EmployeeIds;
        DataTable dt_DeviceLogs = objDataGridManagement.getDataGridRecords("DeviceLog", DeviceLogFilter, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"));
        DataTable dt_Employee = objDataGridManagement.getDataGridRecords("Employee", EmployeeFilter, "", "");
        foreach (DataRow dr in dt_Employee.Rows)
        {
            DataRow[] drs = dt_DeviceLogs.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'", "LogDate asc");

            if (drs.Length > 0)
            {
                foreach (DataRow drLog in drs)
                {
                    if (drLog["SMSFlag"].ToString() == "" || drLog["SMSFlag"] == null || Convert.ToBoolean(drLog["SMSFlag"]) == false)
                    {
                        SendSMS("AllInOut", objSMSSettings, drLog["DeviceLogId"].ToString(), dr["ContactNo"].ToString(), dr["EmployeeId"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeCodeInDevice"].ToString(), dr["EmployeeName"].ToString(), drLog["LogDate"].ToString());
                    }
                }
            }
        }
    }
    /// <summary>
    /// Targets selected employees with no device log at all on the day. The NoPunch history table,
    /// keyed by EmployeeId and date, takes the place of the per-log flag that the other types use.
    /// </summary>
    private void SendSMSAsPerDateForNoPunch(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        DataTable dtEmployee = new DataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();
        string DeviceLogFilter = "LogDate>=#" + FromDate.ToString("yyyy-MM-dd") + " 00:00# and LogDate<=#" + FromDate.ToString("yyyy-MM-dd") + " 23:59#";
        string EmployeeFilter = EmployeeIds;
        DataTable dt_DeviceLogs = objDataGridManagement.getDataGridRecords("DeviceLog", DeviceLogFilter, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"));
        DataTable dt_Employee = objDataGridManagement.getDataGridRecords("Employee", EmployeeFilter, "", "");
        foreach (DataRow dr in dt_Employee.Rows)
        {
            DataRow[] drs = dt_DeviceLogs.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'", "LogDate asc");
            // This lookup runs for every employee, even those that have punches and are therefore
            // skipped below.
            DataTable dt_EmployeeNoPunchSMSDetails = objDataGridManagement.getDataGridRecords("EmployeeNoPunchSMSDetails", "LogDate=#" + FromDate.ToString("yyyy-MM-dd") + "# and EmployeeId=" + dr["EmployeeId"].ToString(), "", "");

            // Only employees with zero punches on this date qualify.
            if (drs.Length == 0)
            {
                if (dt_EmployeeNoPunchSMSDetails.Rows.Count > 0)
                {
                    if (dt_EmployeeNoPunchSMSDetails.Rows[0]["SMSFlag"].ToString() == "" || dt_EmployeeNoPunchSMSDetails.Rows[0]["SMSFlag"] == null || Convert.ToBoolean(dt_EmployeeNoPunchSMSDetails.Rows[0]["SMSFlag"]) == false)
                    {
                        // With no device log, "0" is passed as the log ID and the bare date string
                        // as LogDateTime, so the sender reads the time as midnight.
                        SendSMS("NoPunches", objSMSSettings, "0", dr["ContactNo"].ToString(), dr["EmployeeId"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeCodeInDevice"].ToString(), dr["EmployeeName"].ToString(), FromDate.ToString("yyyy-MM-dd"));
                    }
                }
                else
                {

                    // No history row for this employee and date means no NoPunch SMS has been
                    // recorded yet, so it is sent without a flag check.
                    SendSMS("NoPunches", objSMSSettings, "0", dr["ContactNo"].ToString(), dr["EmployeeId"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeCodeInDevice"].ToString(), dr["EmployeeName"].ToString(), FromDate.ToString("yyyy-MM-dd"));
                }

            }
        }
    }
    /// <summary>
    /// Uses the processed attendance records instead of raw punches, and sends a Present SMS when
    /// the employee's status code for the day is "P" and that record is not yet flagged.
    /// </summary>
    private void SendSMSAsPerDateForPresent(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        DataTable dtEmployee = new DataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();
        string AttendanceLogFilter = "AttendanceDate=#" + FromDate.ToString("yyyy-MM-dd") + "#";
        string EmployeeFilter = EmployeeIds;
        DataTable dt_Employee = objDataGridManagement.getDataGridRecords("Employee", EmployeeFilter, "", "");
        DataTable dt_AttendanceLogs = objDataGridManagement.getDataGridRecords("AttendanceLogs", AttendanceLogFilter, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"));
        foreach (DataRow dr in dt_Employee.Rows)
        {
            // Takes only the first attendance row that matches the employee code. An employee with
            // no row is skipped through the null check below.
            DataRow drLog = dt_AttendanceLogs.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'").FirstOrDefault();
            if (drLog != null && drLog["StatusCode"].ToString() == "P")
            {
                if (drLog["SMSFlag"].ToString() == "" || drLog["SMSFlag"] == null || Convert.ToBoolean(drLog["SMSFlag"]) == false)
                {
                    SendSMSAttendanceLog("Present", objSMSSettings, drLog["AttendanceLogId"].ToString(), dr["ContactNo"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeName"].ToString(), drLog["AttendanceDate"].ToString());
                }
            }


        }

    }
    /// <summary>
    /// Same as the Present method but for status code "A", using the Absent template.
    /// </summary>
    private void SendSMSAsPerDateForAbsent(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        DataTable dtEmployee = new DataTable();
        DataGridManagement objDataGridManagement = new DataGridManagement();
        string AttendanceLogFilter = "AttendanceDate=#" + FromDate.ToString("yyyy-MM-dd") + "#";
        string EmployeeFilter = EmployeeIds;
        DataTable dt_Employee = objDataGridManagement.getDataGridRecords("Employee", EmployeeFilter, "", "");
        DataTable dt_AttendanceLogs = objDataGridManagement.getDataGridRecords("AttendanceLogs", AttendanceLogFilter, FromDate.ToString("yyyy-MM-dd"), FromDate.ToString("yyyy-MM-dd"));
        foreach (DataRow dr in dt_Employee.Rows)
        {
            DataRow drLog = dt_AttendanceLogs.Select("EmployeeCode='" + dr["EmployeeCode"].ToString() + "'").FirstOrDefault();
            if (drLog != null && drLog["StatusCode"].ToString() == "A")
            {
                if (drLog["SMSFlag"].ToString() == "" || drLog["SMSFlag"] == null || Convert.ToBoolean(drLog["SMSFlag"]) == false)
                {
                    SendSMSAttendanceLog("Absent", objSMSSettings, drLog["AttendanceLogId"].ToString(), dr["ContactNo"].ToString(), dr["EmployeeCode"].ToString(), dr["EmployeeName"].ToString(), drLog["AttendanceDate"].ToString());
                }
            }


        }

    }
    /// <summary>
    /// Reads employee details straight from the grid's selected rows instead of the database and
    /// fills the typed text's placeholders, using the processed date as $$LogDate$$. It sends once
    /// per selected employee per day, so a three-day range sends three messages each. The gateway
    /// reply is not checked, logged or flagged; only exceptions reach the error buffer.
    /// </summary>
    private void SendSMSAsPerDateForManual(DateTime FromDate, SMSSettings objSMSSettings, MasterDetail objMasterDetail)
    {
        foreach (GridDataItem item in Grid_Employee.SelectedItems)
        {
            int EmployeeId = Convert.ToInt32(((GridDataItem)item)["EmployeeId"].Text);
            string EmployeeCode = Convert.ToString(((GridDataItem)item)["EmployeeCode"].Text);
            string EmployeeName = Convert.ToString(((GridDataItem)item)["EmployeeName"].Text);
            string CompanyName = Convert.ToString(((GridDataItem)item)["CompanySName"].Text);
            string DepartmentName = Convert.ToString(((GridDataItem)item)["DepartmentSName"].Text);
            string MobileNumber = Convert.ToString(((GridDataItem)item)["ContactNo"].Text);
            var message = txt_ManualSMS.Text.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", FromDate.ToString("dd-MMM-yyyy"));
            // The stored URL template keeps its parameter separators as "##" and they become "&"
            // last. The message is escaped first, so a "#" in the text becomes %23 and never turns
            // into a separator.
            string MessageQuery = objSMSSettings.SMSURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", CommonFunction.Decrypt(objSMSSettings.SMSPassword)).Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", MobileNumber).Replace("$$MessageText$$", Uri.EscapeDataString(message)).Replace("##", "&");
            try
            {
                using (WebClient client = new WebClient())
                {
                    string str = client.DownloadString(MessageQuery);
                }
            }
            catch (Exception ex)
            {
                objErrorStringBuilder.AppendLine("Error occured-" + ex.Message + " for Employee-" + EmployeeCode);
            }
        }
    }
    /// <summary>
    /// Shared sender for the punch-based types. It formats the log time into the template, sends to
    /// each comma-separated number, sorts the gateway reply into success or failure, writes a
    /// message log entry, and then marks the source record with the status. A blank number only
    /// adds an error line.
    /// </summary>
    public void SendSMS(string MessageType, SMSSettings objSMSSettings, string DeviceLogId, string MobileNumber, string EmployeeId, string EmployeeCode, string EmployeeDeviceCode, string EmployeeName, string LogDateTime)
    {
        // Keeps the unformatted value, because LogDateTime is rewritten below and
        // UpdateDeviceLogSMSFlag needs the value as it came from the log row.
        string LogDateTimeOriginal = LogDateTime;
        if (MobileNumber != "")
        {
            objMessageLogManagement = new MessageLogManagement();
            string Payload = "";
            DateTime SendDateTime = Convert.ToDateTime(LogDateTime);
            string LogTime = "";
            string LogDate = "";
            string Status = "0";
            if (LogDateTime != "")
            {
                LogTime = Convert.ToDateTime(LogDateTime).ToString("HH:mm:ss");
                LogDate = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy");
                // Three forms of the same moment fill the $$LogDate$$, $$LogTime$$ and
                // $$LogDateTime$$ placeholders in the templates.
                LogDateTime = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy-HH:mm:ss");
            }

            string SMSPassword = CommonFunction.Decrypt(objSMSSettings.SMSPassword);
            string message = string.Empty;

            // Only these four types choose a template; any other value leaves the message empty.
            if (MessageType == "FirstIn")
            {
                message = objSMSSettings.FirstInText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
            }
            else if (MessageType == "LastOut")
            {
                message = objSMSSettings.LastOutText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
            }
            else if (MessageType == "AllInOut")
            {
                message = objSMSSettings.AllInOutText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
            }
            else if (MessageType == "NoPunches")
            {
                message = objSMSSettings.NoPunchesText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
            }

            // A contact field such as "a,b" sends two separate requests, and each one gets its own
            // log entry and flag update.
            foreach (var item in MobileNumber.Split(','))
            {
                try
                {
                    

                    string MessageQuery = objSMSSettings.SMSURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", SMSPassword).Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", item).Replace("$$MessageText$$", Uri.EscapeDataString(message)).Replace("##", "&");


                    using (WebClient client = new WebClient())
                    {
                        Payload = client.DownloadString(MessageQuery);

                        int issmssuccess = 0;

                        // The order of checks matters: a reply containing "invalid" counts as a
                        // failure even if it also contains the configured success value or the
                        // word "success".
                        if (Payload.ToLower().Contains("invalid"))
                        {
                            Status = "0";
                            issmssuccess = 0;
                        }
                        else if (Payload.Contains(objSMSSettings.SuccessStatusValue))
                        {
                            Status = "1";
                            issmssuccess = 1;
                        }
                        else if (Payload.Contains("Status=0,"))
                        {
                            Status = "1";
                            issmssuccess = 1;
                        }
                        else if (Payload.ToLower().Contains("success"))
                        {
                            Status = "1";
                            issmssuccess = 1;
                        }

                        else
                        {
                            // A reply that matches no known pattern is kept as a failure, with its
                            // line breaks removed so it fits on one alert line.
                            objErrorStringBuilder.AppendLine(Payload.Replace("\r\n", "") + " for Employee-" + EmployeeCode);
                        }
                        objMessageLogManagement.AddMessageLog(EmployeeCode, SendDateTime.ToString("yyyy-MM-dd HH:mm:ss"), message, Payload, issmssuccess, item);

                    }


                    // The flag is written after each number's request, so a later number's status
                    // overwrites an earlier one for the same log.
                    DeviceManagement objDeviceManagement = new DeviceManagement();
                    if (MessageType == "NoPunches")
                    {
                        // NoPunch has no device log row to flag, so a history row keyed by
                        // employee and date is inserted instead. This row is what the NoPunch
                        // method reads on later runs.
                        objDeviceManagement.InsertEmployeeNoPunchSMSDetails(EmployeeId, SendDateTime.ToString("yyyy-MM-dd"), Status);
                    }
                    else
                    {
                        objDeviceManagement.UpdateDeviceLogSMSFlag(EmployeeDeviceCode, LogDateTimeOriginal, Status);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged with the formatted date-time and the exception text as
                    // the message, with a success value of 0.
                    objMessageLogManagement.AddMessageLog(EmployeeCode, LogDateTime, ex.Message, Payload, 0, item);

                    objErrorStringBuilder.AppendLine("Error occured-" + ex.Message + " for Employee-" + EmployeeCode);
                }
            }


        }
        else
        {
            objErrorStringBuilder.AppendLine("Mobile Number is blank for Employee-" + EmployeeCode);
        }
    }
    /// <summary>
    /// Counterpart of SendSMS for attendance records. It fills the Present or Absent template,
    /// sends to each number, and flags the attendance record by its ID. Unlike SendSMS it formats
    /// the date before checking the number, and it logs the send date without a time.
    /// </summary>
    public void SendSMSAttendanceLog(string MessageType, SMSSettings objSMSSettings, string AttendanceLogId, string MobileNumber, string EmployeeCode, string EmployeeName, string LogDateTime)
    {
        objMessageLogManagement = new MessageLogManagement();
        string Payload = "";
        // The date string comes from the attendance row and must parse as a date, or the exception
        // here goes up to the caller, outside the per-number try block.
        DateTime SendDateTime = Convert.ToDateTime(LogDateTime);
        string LogTime = "";
        string LogDate = "";

        LogTime = Convert.ToDateTime(LogDateTime).ToString("HH:mm:ss");
        LogDate = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy");
        LogDateTime = Convert.ToDateTime(LogDateTime).ToString("dd-MMM-yyyy-HH:mm:ss");


        string SMSPassword = CommonFunction.Decrypt(objSMSSettings.SMSPassword);
        string Status = "0";
        string message = string.Empty;

        if (MessageType == "Present")
        {
            message = objSMSSettings.PresentText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
        }
        else if (MessageType == "Absent")
        {
            message = objSMSSettings.AbsentText.Replace("$$EmployeeCode$$", EmployeeCode).Replace("$$EmployeeName$$", EmployeeName).Replace("$$LogDate$$", LogDate).Replace("$$LogTime$$", LogTime).Replace("$$LogDateTime$$", LogDateTime);
        }
        if (MobileNumber != "")
        {
            foreach (var item in MobileNumber.Split(','))
            {
                try
                {


                    string MessageQuery = objSMSSettings.SMSURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", SMSPassword).Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", item).Replace("$$MessageText$$", Uri.EscapeDataString(message)).Replace("##", "&");


                    using (WebClient client = new WebClient())
                    {
                        Payload = client.DownloadString(MessageQuery);

                        int issmssuccess = 0;

                        // Same reply sorting as in SendSMS: "invalid" first, then the configured
                        // success value, then "Status=0,", then the word "success".
                        if (Payload.ToLower().Contains("invalid"))
                        {
                            Status = "0";
                            issmssuccess = 0;
                        }
                        else if (Payload.Contains(objSMSSettings.SuccessStatusValue))
                        {
                            Status = "1";
                            issmssuccess = 1;
                        }
                        else if (Payload.Contains("Status=0,"))
                        {
                            Status = "1";
                            issmssuccess = 1;
                        }
                        else if (Payload.ToLower().Contains("success"))
                        {
                            Status = "1";
                            issmssuccess = 1;
                        }

                        else
                        {
                            objErrorStringBuilder.AppendLine(Payload.Replace("\r\n", "") + " for Employee-" + EmployeeCode);
                        }
                        objMessageLogManagement.AddMessageLog(EmployeeCode, SendDateTime.ToString("yyyy-MM-dd"), message, Payload, issmssuccess, item);

                    }

                    DeviceManagement objDeviceManagement = new DeviceManagement();
                    // Runs only if the request and logging did not throw. After an exception the
                    // record stays unflagged and can be picked up again on a later send.
                    objDeviceManagement.UpdateAttendanceLogSMSFlag(AttendanceLogId, Status);
                }
                catch (Exception ex)
                {
                    objMessageLogManagement.AddMessageLog(EmployeeCode, LogDateTime, ex.Message, Payload, 0, item);
                    objErrorStringBuilder.AppendLine("Error occured-" + ex.Message + " for Employee-" + EmployeeCode);
                }
            }


        }
        else
        {
            objErrorStringBuilder.AppendLine("Mobile Number is blank for Employee-" + EmployeeCode);
        }
    }
    /// <summary>
    /// Rebuilds the pager's page-size drop-down with five fixed sizes each time a pager item is
    /// created. The owner table's client ID is tagged on each item for client-side handling.
    /// </summary>
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {

            RadComboBox combo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int count = (int)((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> items = new Dictionary<string, string>();
            items.Add("10", "10");
            items.Add("50", "50");
            items.Add("100", "100");
            items.Add("500", "500");
            items.Add("800", "800");


            //Databind the combobox manually			
            combo.Items.Clear();
            foreach (KeyValuePair<string, string> entry in items)
            {
                RadComboBoxItem comboItem = new RadComboBoxItem();
                comboItem.Text = entry.Key;
                comboItem.Value = entry.Value;
                comboItem.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                combo.Items.Add(comboItem);
            }

            // Marks the grid's current page size as selected, which works only when that size is
            // one of the five listed values.
            combo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    /// <summary>
    /// The word "success" anywhere in the text, in any letter case, forces the success style
    /// whatever icon is passed. Failures use a wider 900-pixel alert; successes use a 500-pixel
    /// alert with the success image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.ToLower().Contains("success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 900, 40, "Employee Manual SMS", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 500, 40, "Employee Manual SMS", "", "Images//success.png");
        }
    }
}
