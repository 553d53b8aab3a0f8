/*
 * Lists SMS message log records in a Telerik grid, filtered by date range, employee code, employee
 * name and success status, and lets the user resend selected messages. On the first request,
 * Page_Load sets the default filters. Binding happens only through the grid's NeedDataSource
 * event, which calls PopulateDataGrid. That method builds a filter string with
 * GenerateFilterExpression and loads the "MessageLogs" rows. The filter button and the resend
 * handler both call Rebind, which raises NeedDataSource again and rereads the current filter
 * controls. The resend handler fills placeholders in a configured SMS URL for each selected row,
 * classifies the gateway's reply, and writes the result back to that row's log.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using ralroNor;

using Telerik.Web.UI;

public partial class SMSLogs : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Defaults are set only on the first request, so later postbacks keep whatever filter
        // values the user chose.
        if (!IsPostBack)
        {
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
            drp_MessageStatus.SelectedIndex = 0;
        }
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // PreRender runs after the event handlers, so these labels are refreshed from app settings
        // on every request.
        lbl_EmployeeCode.Text = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];
        lbl_EmployeeName.Text = ConfigurationManager.AppSettings["EmployeeNameCustomText"];
    }
    protected void Grid_SMSLogs_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        // Column headers are relabelled on every bind, because this event runs on the first bind
        // and after each Rebind.
        this.PopulateDataGrid();
        SetCustomText();
    }

    private void SetCustomText()
    {
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];
        foreach (GridColumn Column in this.Grid_SMSLogs.Columns)
        {
            // Each Replace changes only matching substrings, so a header containing none of these
            // words keeps its text.
            Column.HeaderText = Column.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            Column.HeaderText = Column.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);            
        }
    }
    public void PopulateDataGrid()
    {
        DataGridManagement objDataGridMgt = new DataGridManagement();
        string defValue = "0";
        string strFinalFilterExpression = GenerateFilterExpression();
        DataTable dt_LogData = objDataGridMgt.getDataGridRecordsWithMaxRecords("MessageLogs", strFinalFilterExpression, Convert.ToInt32(defValue), "", "");
        Grid_SMSLogs.DataSource = dt_LogData;
    }

    protected void btn_Filter_OnClick(object sender, EventArgs e)
    {
        this.Grid_SMSLogs.Rebind();
    }

    public string GenerateFilterExpression()
    {
        string strFinalFilterExpression = "";
        // The date clause is added only when both pickers have a value. It spans 00:00 of the
        // from-date to 23:59 of the to-date, with dates formatted yyyy-MM-dd inside # delimiters.
        if (dtp_FromDate.SelectedDate.HasValue && dtp_ToDate.SelectedDate.HasValue)
            strFinalFilterExpression = " DownloadDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59# and ";
        if (txt_EmployeeCode.Text.Trim() != "")
        {
            // Single quotes are doubled so the typed text stays inside the quoted literal; for
            // example, a'b becomes a''b.
            strFinalFilterExpression = strFinalFilterExpression + " Employees.EmployeeCode like '%" + txt_EmployeeCode.Text.Trim().Replace("'", "''") + "%' and ";
        }
        if (txt_EmployeeName.Text.Trim() != "")
        {
            strFinalFilterExpression = strFinalFilterExpression + " EmployeeName like '%" + txt_EmployeeName.Text.Trim().Replace("'", "''") + "%' and ";
        }
        // Any selection other than "All" adds a status clause, and every status except "Success"
        // maps to 0.
        if (drp_MessageStatus.Text != "All")
        {
            string status = "0";
            if (drp_MessageStatus.Text == "Success")
                status = "1";  
            strFinalFilterExpression = strFinalFilterExpression + " IsSuccess=" + status + " and ";
        }
        // Every earlier clause ends with " and ", so this term closes the expression. With no
        // filters set, the whole result is just " MessageLogId>0 ".
        strFinalFilterExpression = strFinalFilterExpression + " MessageLogId>0 ";
        return strFinalFilterExpression;
    }

    protected void RadMenu1_ItemClick(object sender, RadMenuEventArgs e)
    {
        SettingsManagement objSettingsMgt = new SettingsManagement();
        SMSSettings objSMSSetting = objSettingsMgt.GetSMSSettingsDetails();
        // The stored password is decrypted once, before the loop, and reused for every selected
        // row.
        string password = CommonFunction.Decrypt(objSMSSetting.SMSPassword);

        string htmlOutput = "";
        foreach (GridDataItem SelectedItem in Grid_SMSLogs.SelectedItems)
        {
            // Cells are read by column unique name from each selected grid row.
            string empcode = ((GridEditableItem)(SelectedItem))["EmployeeCode"].Text;
            string msg = ((GridEditableItem)(SelectedItem))["MessageText"].Text;
            string logId = ((GridEditableItem)(SelectedItem))["MessageLogId"].Text;

            EmployeeManagement objEmpMgt = new EmployeeManagement();
            string contactNumber = objEmpMgt.GetEmployeeContactNumberByEmployeeCode(empcode);

            // Only the message text is URL-escaped. The "##" to "&" replacement runs last, over
            // the whole URL including the values already substituted.
            string url = objSMSSetting.SMSURL.Replace("$$UserName$$", objSMSSetting.UserName).Replace("$$Password$$", password).Replace("$$SenderId$$", objSMSSetting.SenderId).Replace("$$MobileNumber$$", contactNumber).Replace("$$MessageText$$", Uri.EscapeDataString(msg)).Replace("##", "&");

            using (WebClient client = new WebClient())
            {
                string htmlCode;
                // If the download throws a WebException, its message becomes the response text, so
                // classification still runs and the log is still updated.
                try { htmlCode = client.DownloadString(url); } catch (WebException ex) { htmlCode = ex.Message; }
                int isSuccess = 0;
                // The checks run in order. Any "invalid" in the reply, in any case, gives 0;
                // otherwise "Status=0,", "success" in any case, or the configured
                // SuccessStatusValue gives 1, and anything else stays 0. For example, "Message
                // Success" gives 1, but "Invalid number, success" gives 0.
                if (htmlCode.ToLower().Contains("invalid"))
                {
                    isSuccess = 0;
                }
                else if (htmlCode.Contains("Status=0,"))
                {
                    isSuccess = 1;
                }
                else if (htmlCode.ToLower().Contains("success"))
                {
                    isSuccess = 1;
                }
                else if (htmlCode.Contains(objSMSSetting.SuccessStatusValue))
                {
                    isSuccess = 1;
                }
                
                MessageLogManagement objMessageLogMgt = new MessageLogManagement();
                // Each row's log is updated right after its own send, before the next selected row
                // is processed.
                objMessageLogMgt.UpdateMessageLog(logId, isSuccess);

                htmlOutput = htmlOutput + htmlCode + ".</br>";
            }
        }
        // Rebinding reloads the grid so the updated statuses are shown.
        this.Grid_SMSLogs.Rebind();
    }
    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            // For pager items, the page-size combo's items are replaced with 10, 50, 100 and 500,
            // each tagged with the owning table view's client ID.
            RadComboBox pageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int totalItems = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> ItemsPerRequestPages = new Dictionary<string, string>();
            ItemsPerRequestPages.Add("10", "10");
            ItemsPerRequestPages.Add("50", "50");
            ItemsPerRequestPages.Add("100", "100");
            ItemsPerRequestPages.Add("500", "500");


            pageSizeCombo.Items.Clear();

            foreach (var pair in ItemsPerRequestPages)
            {
                RadComboBoxItem item = new RadComboBoxItem { Text = pair.Key, Value = pair.Value };
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                pageSizeCombo.Items.Add(item);
            }

            // The entry whose value equals the table view's current page size is marked as
            // selected.
            pageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Shows the text in a RadAlert dialog, 400 wide and 40 high, titled "SMS Logs".
        RadWindowManager1.RadAlert(str, 400, 40, "SMS Logs", "");
    }
}
