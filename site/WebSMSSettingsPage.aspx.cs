/*
 * Shows and edits the Web SMS scheduling settings. On first load it reads one WebSMSSettings
 * object from SettingsManagement and copies its flags, schedule times, last-run dates and running
 * statuses into checkboxes, labels and date pickers. On save it collects those controls into a
 * Hashtable keyed by setting name and passes it, with the name "WebSMSSettings", to
 * UpdateSettings, then shows a Telerik alert.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.SqlClient;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;

public partial class WebSMSSettingsPage : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling the controls only on the first request keeps a postback from overwriting the
        // user's edits before btn_Save_OnClick reads them.
        if (!IsPostBack)
        {
            LoadWebSMSSettingsDetails();

        }
    }

    private void LoadWebSMSSettingsDetails()
    {
        SettingsManagement manager = new SettingsManagement();
        WebSMSSettings objSettings = manager.GetWebSMSSettings();
        chk_IsAllInOut.Checked = Convert.ToBoolean(objSettings.IsAllInOut);
        chk_IsPresent.Checked = Convert.ToBoolean(objSettings.IsPresent);
        chk_IsAbsent.Checked = Convert.ToBoolean(objSettings.IsAbsent);
        lbl_AllInOutLastRun.Text = objSettings.AllInOutLastRun;
        lbl_PresentLastRun.Text = objSettings.PresentLastRun;
        dtp_PresentScheduleTime.SelectedDate = Convert.ToDateTime(objSettings.PresentScheduleTime);
        lbl_AbsentLastRun.Text = objSettings.AbsenttLastRun;
        dtp_AbsenttScheduleTime.SelectedDate = Convert.ToDateTime(objSettings.AbsentScheduleTime);
        lbl_AllInOutRunningStatus.Text = objSettings.AllInOutStatus;
        lbl_PresentRunningStatus.Text = objSettings.PresentCurrentStatus;
        lbl_AbsentRunningStatus.Text = objSettings.AbsentCurrentStatus;
        // The match is exact and case-sensitive, so any other text, including an empty status,
        // shows red.
        lbl_AllInOutRunningStatus.ForeColor = lbl_AllInOutRunningStatus.Text == "Running" ? System.Drawing.Color.Green : System.Drawing.Color.Red;
        lbl_PresentRunningStatus.ForeColor = lbl_PresentRunningStatus.Text == "Running" ? System.Drawing.Color.Green : System.Drawing.Color.Red;
        lbl_AbsentRunningStatus.ForeColor = lbl_AbsentRunningStatus.Text == "Running" ? System.Drawing.Color.Green : System.Drawing.Color.Red;
        // The same last-run text shown in the label above is parsed here so the picker can be
        // edited and saved back.
        dtp_AllInOutLastRun.SelectedDate = Convert.ToDateTime(objSettings.AllInOutLastRun);
        dtp_PresentLastRun.SelectedDate = Convert.ToDateTime(objSettings.PresentLastRun);
        dtp_AbsentLastRun.SelectedDate = Convert.ToDateTime(objSettings.AbsenttLastRun);
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SettingsManagement Management = new SettingsManagement();
        Hashtable htSettingsItems = new Hashtable();
        // Convert.ToInt32 turns a checked box into 1 and an unchecked one into 0.
        htSettingsItems.Add("IsAllInOut", Convert.ToInt32(chk_IsAllInOut.Checked));
        htSettingsItems.Add("IsPresent", Convert.ToInt32(chk_IsPresent.Checked));
        htSettingsItems.Add("IsAbsent", Convert.ToInt32(chk_IsAbsent.Checked));
        // Only hour and minute are kept, so 2:30 PM is saved as "14:30". Each picker must hold a
        // date, since SelectedDate.Value is read directly.
        htSettingsItems.Add("PresentScheduleTime", dtp_PresentScheduleTime.SelectedDate.Value.ToString("HH:mm"));
        htSettingsItems.Add("AbsentScheduleTime", dtp_AbsenttScheduleTime.SelectedDate.Value.ToString("HH:mm"));
        // Only the day is kept, as in "2024-01-05", so any time of day is dropped.
        htSettingsItems.Add("AllInOutLastRun", dtp_AllInOutLastRun.SelectedDate.Value.ToString("yyyy-MM-dd"));
        htSettingsItems.Add("PresentLastRun", dtp_PresentLastRun.SelectedDate.Value.ToString("yyyy-MM-dd"));
        htSettingsItems.Add("AbsenttLastRun", dtp_AbsentLastRun.SelectedDate.Value.ToString("yyyy-MM-dd"));
        Management.UpdateSettings(htSettingsItems, "WebSMSSettings");

        // This is reached only after UpdateSettings returns without throwing.
        MessageBox("Web SMS Settings Updated Successfully.");
    }

    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Web SMS", "");
    }

}
