/*
 * Shows and edits one record of system-wide attendance, shift, holiday, report-name and
 * employee-code settings on a single page. On the first request Page_Load calls LoadSettings,
 * which reads the record through SettingsManagement, copies each value into a control and keeps
 * the restricted holiday limit in view state. On Save, SaveSettings builds a Hashtable from the
 * controls, keyed by the same names the record uses, and passes it to UpdateSettings under the
 * "MasterSettings" group. If the restricted holiday limit differs from the one kept in view state,
 * leave-type and leave-balance work starts on a background task before the success message is
 * shown.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Threading.Tasks;

/// <summary>
/// Implementing IRequiresSessionState gives each request to this page read-write access to session
/// state.
/// </summary>
public class MasterSettings : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlHead Head1;
    protected ScriptManager ScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected CheckBox chk_IsEmployeeCodeandEmployeeCodeinDeviceSame;
    protected CheckBox chk_IsFixedShift;
    protected RadTimePicker dtp_BeginTime;
    protected RadTimePicker Dtp_EndTime;
    protected RadMonthYearPicker dtp_AttyearStartOn;
    protected RadNumericTextBox mtxt_minDifference;
    protected RadNumericTextBox mtxt_PunchBeginBefore;
    protected DropDownList drp_NoShiftAssign;
    protected DropDownList drp_CalcAutoShiftAsPer;
    protected RadNumericTextBox txt_RestrictedHolidayLimit;
    protected RadNumericTextBox txt_QuarterDayLeaveDuration;
    protected RadNumericTextBox txt_ODAppliedBeforeDays;
    protected DropDownList drp_AttendanceLockOn;
    protected CheckBox chk_IsUsePushDataCollectorService;
    protected CheckBox chk_IsAutoGenerateEmpCode;
    protected TextBox txt_EmpCodePrefix;
    protected TextBox txt_Prefix;
    protected TextBox txt_Length;
    protected RadioButton rbtn_HolidayGroup;
    protected RadioButton rbtn_RestrictedHoliday;
    protected TextBox txt_DailyCustomizeReport1Name;
    protected TextBox txt_DailyCustomizeReport2Name;
    protected TextBox txt_DailyCustomizeReport3Name;
    protected TextBox txt_MonthlyCustomizeReport1Name;
    protected TextBox txt_MonthlyCustomizeReport2Name;
    protected TextBox txt_MonthlyCustomizeReport3Name;
    protected CheckBox chk_IsDeluserMaAsDeorResi;
    protected CheckBox chk_IsNewUserInDefault;
    protected CheckBox chk_IsAddUserInDevice;
    protected CheckBox chk_IsResignEmpNotPFor;
    protected TextBox txt_NotPresentDays;
    protected Label lbl_message;
    protected RadButton btn_Save;
    protected RadButton btn_Close;
    protected RadWindow MasterSettingsDialog;
    protected HtmlForm form1;

    /// <summary>
    /// Casts Context.Profile to DefaultProfile, so the cast throws InvalidCastException if a
    /// different profile type is configured.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// Casts the running application object to the site's global_asax type for typed access to it.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading only on the first request matters because on a postback the controls carry the
        // user's edits through view state, and reloading here would overwrite them before
        // btn_Save_OnClick reads them.
        if (!IsPostBack)
        {
            LoadSettings();
        }
    }

    private void LoadSettings()
    {
        ralroNor.Data_Access_Layler.SettingsManagement objSettingsManagement = new ralroNor.Data_Access_Layler.SettingsManagement();
        ralroNor.ClassObj.MasterDetail objMasterDetail = objSettingsManagement.GetMasterSettingsDetails();
        chk_IsEmployeeCodeandEmployeeCodeinDeviceSame.Checked = Convert.ToBoolean(objMasterDetail.IsDeviceCodeSame);
        chk_IsFixedShift.Checked = Convert.ToBoolean(objMasterDetail.IsFixedShift);
        chk_IsAutoGenerateEmpCode.Checked = Convert.ToBoolean(objMasterDetail.IsAutoGenerateEmpCode);
        chk_IsEmployeeCodeandEmployeeCodeinDeviceSame.Checked = Convert.ToBoolean(objMasterDetail.IsDeviceCodeSame);
        chk_IsFixedShift.Checked = Convert.ToBoolean(objMasterDetail.IsFixedShift);
        // When the stored value is a time string such as "09:30", Convert.ToDateTime gives today's
        // date at 09:30, and only the time part is written back by SaveSettings as "HH:mm".
        dtp_BeginTime.SelectedDate = Convert.ToDateTime(objMasterDetail.ShiftBeginTime);
        Dtp_EndTime.SelectedDate = Convert.ToDateTime(objMasterDetail.ShiftEndTime);
        // SaveSettings stores this value as "dd-MMM", for example "01-Apr", so parsing it under an
        // English culture gives 1 April of the current year and only day and month round-trip.
        dtp_AttyearStartOn.SelectedDate = Convert.ToDateTime(objMasterDetail.AttendanceYearStartOn);
        mtxt_PunchBeginBefore.Text = objMasterDetail.PunchBeginDuration.ToString();
        mtxt_minDifference.Text = objMasterDetail.MinDiffBetweenTwoPunch.ToString();
        // The dropdown is changed only when auto shift is on; otherwise it keeps its markup
        // default. Setting Text selects the item whose value matches and throws
        // ArgumentOutOfRangeException if none does.
        if (Convert.ToBoolean(objMasterDetail.IsAutoShift))
            drp_NoShiftAssign.Text = "Auto Shift";

        // 28 JUL 2016
        txt_RestrictedHolidayLimit.Text = objMasterDetail.RestrictedHolidayLimit.ToString();
        // The loaded limit is kept as a string so SaveSettings can compare the posted text against
        // it; it persists across postbacks because this method runs only on the first request.
        ViewState.Add("RestrictedHolidayLimit", objMasterDetail.RestrictedHolidayLimit.ToString());

        chk_IsUsePushDataCollectorService.Checked = Convert.ToBoolean(objMasterDetail.IsUsePushDataCollectorService);
        txt_ODAppliedBeforeDays.Text = objMasterDetail.ODAppliedBeforeDays.ToString();
        txt_QuarterDayLeaveDuration.Text = objMasterDetail.QuarterDayLeaveDuration.ToString();
        // SelectedValue must match an item in the list, or the assignment throws
        // ArgumentOutOfRangeException.
        drp_AttendanceLockOn.SelectedValue = objMasterDetail.AttendanceLockOn.ToString();

        // Any value other than exactly "RestrictedHoliday", including null, selects HolidayGroup,
        // which covers both values SaveSettings writes.
        if (objMasterDetail.OptionalHolidayType != null && objMasterDetail.OptionalHolidayType.Equals("RestrictedHoliday"))
        {
            rbtn_RestrictedHoliday.Checked = true;
        }
        else
        {
            rbtn_HolidayGroup.Checked = true;
        }

        // A null report name becomes empty text, so the box is blank rather than failing on
        // ToString.
        txt_DailyCustomizeReport1Name.Text = objMasterDetail.DailyCustomizeReport1Name == null ? "" : objMasterDetail.DailyCustomizeReport1Name.ToString();
        txt_DailyCustomizeReport2Name.Text = objMasterDetail.DailyCustomizeReport2Name == null ? "" : objMasterDetail.DailyCustomizeReport2Name.ToString();
        txt_DailyCustomizeReport3Name.Text = objMasterDetail.DailyCustomizeReport3Name == null ? "" : objMasterDetail.DailyCustomizeReport3Name.ToString();

        txt_MonthlyCustomizeReport1Name.Text = objMasterDetail.MonthlyCustomizeReport1Name == null ? "" : objMasterDetail.MonthlyCustomizeReport1Name.ToString();
        txt_MonthlyCustomizeReport2Name.Text = objMasterDetail.MonthlyCustomizeReport2Name == null ? "" : objMasterDetail.MonthlyCustomizeReport2Name.ToString();
        txt_MonthlyCustomizeReport3Name.Text = objMasterDetail.MonthlyCustomizeReport3Name == null ? "" : objMasterDetail.MonthlyCustomizeReport3Name.ToString();

        // As with drp_NoShiftAssign, setting Text selects the list item with that value.
        drp_CalcAutoShiftAsPer.Text = objMasterDetail.CalcAutoShiftAsPer;
        chk_IsDeluserMaAsDeorResi.Checked = objMasterDetail.IsDeluserMaAsDeorResi;
        chk_IsNewUserInDefault.Checked = objMasterDetail.IsNewUserInDefault;

        chk_IsAddUserInDevice.Checked = objMasterDetail.IsAddUserInDevice;
        chk_IsResignEmpNotPFor.Checked = objMasterDetail.IsResignEmpNotPFor;
        txt_NotPresentDays.Text = objMasterDetail.NotPresentDays.ToString();

        //Auto Genrated ECode
        chk_IsAutoGenerateEmpCode.Checked = objMasterDetail.IsAutoGenerateEmpCode;
        txt_EmpCodePrefix.Text = objMasterDetail.EmpCodePrefix;
        txt_Prefix.Text = objMasterDetail.Prefix;
        txt_Length.Text = objMasterDetail.Length;
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveSettings();
    }

    /// <summary>
    /// Flags go in as Int16 0 or 1 for some keys and as the strings "1" or "0" for others; every
    /// key name matches a property read in LoadSettings.
    /// </summary>
    private void SaveSettings()
    {
        Hashtable htSettings = new Hashtable();
        htSettings.Add("IsDeviceCodeSame", Convert.ToInt16(chk_IsEmployeeCodeandEmployeeCodeinDeviceSame.Checked));
        htSettings.Add("IsFixedShift", Convert.ToInt16(chk_IsFixedShift.Checked));
        // SelectedDate.Value throws InvalidOperationException when a picker is empty, so both time
        // pickers and the month picker must have a value before saving.
        htSettings.Add("ShiftBeginTime", dtp_BeginTime.SelectedDate.Value.ToString("HH:mm"));
        htSettings.Add("ShiftEndTime", Dtp_EndTime.SelectedDate.Value.ToString("HH:mm"));
        // Only day and month are kept: 1 April of any year becomes "01-Apr" under an English
        // culture.
        htSettings.Add("AttendanceYearStartOn", dtp_AttyearStartOn.SelectedDate.Value.ToString("dd-MMM"));
        // A blank box is stored as "0", and other text is passed through trimmed.
        htSettings.Add("PunchBeginDuration", (mtxt_PunchBeginBefore.Text.Trim() == "" ? "0" : mtxt_PunchBeginBefore.Text.Trim()));
        htSettings.Add("MinDiffBetweenTwoPunch", (mtxt_minDifference.Text.Trim() == "" ? "0" : mtxt_minDifference.Text.Trim()));
        // Stored as 1 only when the selected item's text is exactly "Auto Shift", otherwise 0.
        htSettings.Add("IsAutoShift", (drp_NoShiftAssign.SelectedItem.ToString() == "Auto Shift" ? 1 : 0));

        // 28 JUL 2016
        htSettings.Add("RestrictedHolidayLimit", Convert.ToInt16(txt_RestrictedHolidayLimit.Text));

        htSettings.Add("IsUsePushDataCollectorService", Convert.ToInt16(chk_IsUsePushDataCollectorService.Checked));
        // This value is passed through as raw, untrimmed text, the same as QuarterDayLeaveDuration
        // and NotPresentDays.
        htSettings.Add("ODAppliedBeforeDays", txt_ODAppliedBeforeDays.Text);
        htSettings.Add("AttendanceLockOn", drp_AttendanceLockOn.SelectedValue.ToString());
        htSettings.Add("QuarterDayLeaveDuration", txt_QuarterDayLeaveDuration.Text);

        htSettings.Add("OptionalHolidayType", rbtn_RestrictedHoliday.Checked ? "RestrictedHoliday" : "HolidayGroup");
        
        htSettings.Add("DailyCustomizeReport1Name", txt_DailyCustomizeReport1Name.Text);
        htSettings.Add("DailyCustomizeReport2Name", txt_DailyCustomizeReport2Name.Text);
        htSettings.Add("DailyCustomizeReport3Name", txt_DailyCustomizeReport3Name.Text);

        htSettings.Add("MonthlyCustomizeReport1Name", txt_MonthlyCustomizeReport1Name.Text);
        htSettings.Add("MonthlyCustomizeReport2Name", txt_MonthlyCustomizeReport2Name.Text);
        htSettings.Add("MonthlyCustomizeReport3Name", txt_MonthlyCustomizeReport3Name.Text);

        htSettings.Add("CalcAutoShiftAsPer", drp_CalcAutoShiftAsPer.Text);
        htSettings.Add("IsDeluserMaAsDeorResi", chk_IsDeluserMaAsDeorResi.Checked ? "1" : "0");
        htSettings.Add("IsNewUserInDefault", chk_IsNewUserInDefault.Checked ? "1" : "0");

        htSettings.Add("IsAddUserInDevice", chk_IsAddUserInDevice.Checked ? "1" : "0");
        htSettings.Add("IsResignEmpNotPFor", chk_IsResignEmpNotPFor.Checked ? "1" : "0");
        htSettings.Add("NotPresentDays", txt_NotPresentDays.Text);

        //Auto Genrated ECode
        htSettings.Add("IsAutoGenerateEmpCode", Convert.ToInt16(chk_IsAutoGenerateEmpCode.Checked));
        htSettings.Add("EmpCodePrefix", txt_EmpCodePrefix.Text);
        htSettings.Add("Prefix", txt_Prefix.Text);
        htSettings.Add("Length", txt_Length.Text);

        ralroNor.Data_Access_Layler.SettingsManagement objSettingsManagement = new ralroNor.Data_Access_Layler.SettingsManagement();
        // The settings are written before the limit comparison below, so the background work
        // starts only after UpdateSettings has returned.
        objSettingsManagement.UpdateSettings(htSettings, "MasterSettings");

        //28 JUL 2016
        var oldRestrictedHolidayLimit = ViewState["RestrictedHolidayLimit"].ToString();
        if (txt_RestrictedHolidayLimit.Text != oldRestrictedHolidayLimit)
        {
            // The work runs on the thread pool and the request does not wait for it, so the
            // message below appears whether or not it has finished.
            Task.Factory.StartNew(() =>
            {
                ralroNor.Data_Access_Layler.LeaveTypeManagement objLeaveTypeManagement = new ralroNor.Data_Access_Layler.LeaveTypeManagement();
                objLeaveTypeManagement.AddorEditLeaveTypeForLeaveCycleForRestrictedHoliday("1");
                ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement objEmployeeLeaveEntryManagement = new ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement();
                objEmployeeLeaveEntryManagement.CreditEmployeeLeaveBalance(1);
            });
        }
        MessageBox("Master Settings Saved Successfully.");
    }

    /// <summary>
    /// Shows the text in the page's label.
    /// </summary>
    private void MessageBox(string str)
    {
        lbl_message.Text = str;
    }

    /// <summary>
    /// Clearing VisibleOnPageLoad stops the dialog from opening when the page is rendered again.
    /// </summary>
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        MasterSettingsDialog.VisibleOnPageLoad = false;
    }
}
