/*
 * Sets up the main page's title, top menu, main menu and toolbar for the logged-in user. Page_Load
 * marks the title as a trial when the application-level license flag reads "False". On first load
 * it calls CheckLoginUserPermission, which reads the SystemUser stored in session and disables
 * menu and toolbar entries for permission ids the user lacks, unless the user is an admin. It then
 * applies the stored master settings and application settings, which further disable, hide,
 * relabel or show items, and calls SetcustomText to rename entity-related items. Many steps touch
 * the same items, so the last assignment that runs decides an item's final state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Configuration;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.Web.SessionState;

public partial class Main : System.Web.UI.Page, IRequiresSessionState
{
    /// <summary>
    /// Runs on every request. The trial title is applied on postbacks too, but the permission and
    /// settings pass runs only when the page is not posting back.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The flag is compared by its string form, so a stored bool false or the string "False"
        // both match. A missing entry or any other value, including "false" in lower case, leaves
        // the title unchanged.
        if (Application["IsValidLicenseKey"] != null && Application["IsValidLicenseKey"].ToString() == "False")
        {
            pg_Title.Text = "Trial Version-torraNia Smart Office Suite";
        }
        // Menu and toolbar state is computed here only, not again on postbacks.
        if (!IsPostBack)
        {
            CheckLoginUserPermission();
        }
    }

    /// <summary>
    /// Applies rules to RadMenu_Top, RadMenu1 and mainToolBar in a fixed order: logo and login
    /// text, per-permission disabling, admin-only disabling, master-settings overrides, custom
    /// report labels and visibility, custom entity labels, provision flags, and finally the
    /// multi-approval switch. Most lookups by value are chained without a null check, so each
    /// referenced item must exist on the page or the call throws. Only the provision and
    /// multi-approval steps near the end skip missing child items.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        bool IsCloudApp = false;
        // A missing IsCloudApp key means false. A present value must parse as a boolean, such as
        // "true" or "False" in any case, or Convert.ToBoolean throws a FormatException.
        if (ConfigurationManager.AppSettings["IsCloudApp"] != null)
        {
            IsCloudApp = Convert.ToBoolean(ConfigurationManager.AppSettings["IsCloudApp"]);
        }
        // Only non-cloud deployments swap the logo. In cloud mode the image keeps the source the
        // page already gives it.
        if (IsCloudApp == false)
        {
            // ResolveUrl turns the ~ prefix into a path under the application root, so the image
            // path works whatever the page's folder depth.
            img_Logo.Src = this.Page.ResolveUrl("~/images/torraNiaAttendancelogo.png");
        }

        // The as cast yields null when the session has no entry under this key or holds another
        // type. Everything below reads the user's members, so a SystemUser must already be in
        // session when this page first loads.
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;


        // Exceptions while writing the login and welcome text are caught and ignored. The top menu
        // then keeps its existing text, for example when it has fewer than two items.
        try
        {
            // LastLogin is a string. It is shown only when it is non-null and not blank after
            // trimming, so a value of spaces leaves Items[0] untouched.
            if (objSystemUser.LastLogin != null)
            {
                if (objSystemUser.LastLogin.Trim() != "")
                {

                    RadMenu_Top.Items[0].Text = "Last Login- " + objSystemUser.LastLogin;
                }

            }
            // Items[1] is addressed by position, so the welcome text depends on the order of the
            // top menu's items.
            RadMenu_Top.Items[1].Text = "Welcome " + objSystemUser.LoginName;

        }
        catch (Exception ex)
        {

        }

        // This pattern repeats below: IndexOf returns -1 when the id is not in PermissionIds, and
        // the items are disabled only when the id is missing and the user is not an admin. For
        // example, a non-admin holding ids 9 and 14 but not 2 loses SystemUsers here but keeps
        // Company and Department at this stage. Convert.ToBoolean turns a null IsAdmin into false,
        // so such a user counts as a non-admin.
        if (objSystemUser.PermissionIds.IndexOf((short)2) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            // The main menu entry and the matching button under the toolbar's New split button are
            // both disabled, so the two entry points to the same screen stay consistent.
            RadMenu1.Items.FindItemByValue("Admin").Items.FindItemByValue("SystemUsers").Enabled = false;
            (mainToolBar.Items.FindItemByValue("New") as RadToolBarSplitButton).Buttons.FindButtonByValue("SystemUsers").Enabled = false;
        }

        if (objSystemUser.PermissionIds.IndexOf((short)9) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("Company").Enabled = false;
            (mainToolBar.Items.FindItemByValue("New") as RadToolBarSplitButton).Buttons.FindButtonByValue("Company").Enabled = false;

        }
        if (objSystemUser.PermissionIds.IndexOf((short)14) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("Department").Enabled = false;
            (mainToolBar.Items.FindItemByValue("New") as RadToolBarSplitButton).Buttons.FindButtonByValue("Department").Enabled = false;
        }

        if (objSystemUser.PermissionIds.IndexOf((short)19) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("Category").Enabled = false;
            (mainToolBar.Items.FindItemByValue("New") as RadToolBarSplitButton).Buttons.FindButtonByValue("Category").Enabled = false;
        }

        if (objSystemUser.PermissionIds.IndexOf((short)24) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("Shift").Enabled = false;
            (mainToolBar.Items.FindItemByValue("New") as RadToolBarSplitButton).Buttons.FindButtonByValue("Shift").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf((short)34) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("PublicHolidays").Enabled = false;
            (mainToolBar.Items.FindItemByValue("New") as RadToolBarSplitButton).Buttons.FindButtonByValue("PublicHolidays").Enabled = false;
        }

        if (objSystemUser.PermissionIds.IndexOf((short)39) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            // EmployeeDetails is a top-level toolbar item rather than a split-button child, so it
            // is disabled directly without the RadToolBarSplitButton cast.
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("EmployeeDetails").Enabled = false;
            (mainToolBar.Items.FindItemByValue("EmployeeDetails")).Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf((short)44) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("LeaveType").Enabled = false;
            (mainToolBar.Items.FindItemByValue("New") as RadToolBarSplitButton).Buttons.FindButtonByValue("LeaveType").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf((short)49) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            // Shift and leave assignment items live under the toolbar's Assign split button
            // instead of New.
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("DepartmentsShift").Enabled = false;
            (mainToolBar.Items.FindItemByValue("Assign") as RadToolBarSplitButton).Buttons.FindButtonByValue("DepartmentsShift").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf((short)54) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("EmployeesShift").Enabled = false;
            (mainToolBar.Items.FindItemByValue("Assign") as RadToolBarSplitButton).Buttons.FindButtonByValue("EmployeesShift").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf((short)59) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesLeaveEntries").Enabled = false;
            (mainToolBar.Items.FindItemByValue("Assign") as RadToolBarSplitButton).Buttons.FindButtonByValue("EmployeesLeaveEntries").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf((short)64) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesOutDoorEntry").Enabled = false;
            (mainToolBar.Items.FindItemByValue("Assign") as RadToolBarSplitButton).Buttons.FindButtonByValue("EmployeesOutDoorEntry").Enabled = false;
        }
        // Every permission block only sets Enabled to false, so the blocks give the same result in
        // any order. That is why the ids need not be checked in ascending order.
        if (objSystemUser.PermissionIds.IndexOf((short)97) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesRestrictedHolidayEntry").Enabled = false;
            (mainToolBar.Items.FindItemByValue("Assign") as RadToolBarSplitButton).Buttons.FindButtonByValue("EmployeesRestrictedHolidayEntry").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf((short)92) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesCompOffEntry").Enabled = false;
            (mainToolBar.Items.FindItemByValue("Assign") as RadToolBarSplitButton).Buttons.FindButtonByValue("EmployeesCompOffEntry").Enabled = false;
        }
        // MasterSettings is another top-level toolbar item, disabled without a cast.
        if (objSystemUser.PermissionIds.IndexOf((short)6) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("MasterSettings").Enabled = false;
            (mainToolBar.Items.FindItemByValue("MasterSettings")).Enabled = false;
        }
        // Mail settings have no toolbar counterpart, so only the Admin menu entry is disabled.
        if (objSystemUser.PermissionIds.IndexOf((short)7) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Admin").Items.FindItemByValue("MailSettings").Enabled = false;
        }

        if (objSystemUser.PermissionIds.IndexOf((short)73) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("EmployeeAttendanceRegister").Enabled = false;
            (mainToolBar.Items.FindItemByValue("EmployeeAttendanceRegister")).Enabled = false;
        }
        // The leave summary exists only in the menu, so there is no toolbar button to disable.
        if (objSystemUser.PermissionIds.IndexOf((short)74) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("EmployeeLeaveSummary").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf((short)75) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("EmployeeAttendanceLogs").Enabled = false;
            (mainToolBar.Items.FindItemByValue("EmployeeAttendanceLogs")).Enabled = false;
        }
        // Permission 76 disables the Devices and DeviceLogs children first and then the
        // DeviceManagement parent itself, in both the menu and the toolbar. The whole device
        // section is therefore greyed out, not just its two entries.
        if (objSystemUser.PermissionIds.IndexOf((short)76) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("DeviceManagement").Items.FindItemByValue("Devices").Enabled = false;
            (mainToolBar.Items.FindItemByValue("DeviceManagement") as RadToolBarSplitButton).Buttons.FindButtonByValue("Devices").Enabled = false;



            RadMenu1.Items.FindItemByValue("DeviceManagement").Items.FindItemByValue("DeviceLogs").Enabled = false;
            (mainToolBar.Items.FindItemByValue("DeviceManagement") as RadToolBarSplitButton).Buttons.FindButtonByValue("DeviceLogs").Enabled = false;
            RadMenu1.Items.FindItemByValue("DeviceManagement").Enabled = false;
            (mainToolBar.Items.FindItemByValue("DeviceManagement")).Enabled = false;
        }
        // The single permission 77 covers all three import items, in both the Utilities menu and
        // the Utilities split button.
        if (objSystemUser.PermissionIds.IndexOf((short)77) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ImportEmployeeDetails").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ImportEmployeeOtherDetails").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ImportEmployeeLeaveBalance").Enabled = false;

            (mainToolBar.Items.FindItemByValue("Utilities") as RadToolBarSplitButton).Buttons.FindButtonByValue("ImportEmployeeDetails").Enabled = false;
            (mainToolBar.Items.FindItemByValue("Utilities") as RadToolBarSplitButton).Buttons.FindButtonByValue("ImportEmployeeOtherDetails").Enabled = false;
            (mainToolBar.Items.FindItemByValue("Utilities") as RadToolBarSplitButton).Buttons.FindButtonByValue("ImportEmployeeLeaveBalance").Enabled = false;
        }

        // These items have no permission id and are enabled only for admins. This block runs after
        // the permission blocks, so EmployeesRestrictedHolidayEntry is disabled for a non-admin
        // even when permission 97 or 92 checks passed. HolidayGroup's final state is decided later
        // by the holiday-type setting.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("EmployeeAnnuallyLeaveAccrual").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ParallelDatabaseExport").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("CustomizeStatusCodeSettings").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("CustomHeaderText").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ImportEmployeeLeaveEntries").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ImportEmployeeOutDoorEntries").Enabled = false;
            RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeeLeaveCreditHistory").Enabled = false;
            (mainToolBar.Items.FindItemByValue("Utilities") as RadToolBarSplitButton).Buttons.FindButtonByValue("EmployeeAnnuallyLeaveAccrual").Enabled = false;
            (mainToolBar.Items.FindItemByValue("Utilities") as RadToolBarSplitButton).Buttons.FindButtonByValue("ParallelDatabaseExport").Enabled = false;
            // Memo settings are disabled both in the Admin menu and as a top-level toolbar item.
            RadMenu1.Items.FindItemByValue("Admin").Items.FindItemByValue("MemoSettings").Enabled = false;
            (mainToolBar.Items.FindItemByValue("MemoSettings")).Enabled = false;
            RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("AssignEmployeeCompOffAccrual").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("BackupLogRecordsfromDB").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("RestoreDeviceLogRecords").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("CheckMissedDeviceLogs").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("MigrationFromeTimeTrackLite").Enabled = false;
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("TriggerEmployeeManualSMS").Enabled = false;
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("DashBoard").Enabled = false;
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("ShiftGroup").Enabled = false;
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("HolidayGroup").Enabled = false;
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("OptionSettings").Enabled = false;
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("Location").Enabled = false;
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("EmployeeShiftRegister").Enabled = false;
            RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("OverrideEmployeeLeaveBalance").Enabled = false;
            RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesRestrictedHolidayEntry").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ImportEmployeeShift").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ImportEmployeeShiftMonthWise").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ImportEmployeeManualEntries").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("FetchControllerLogsPage").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("AttMonth").Enabled = false;
            // Deleting device logs is admin-only, separate from permission 76, which governs the
            // rest of the device section.
            RadMenu1.Items.FindItemByValue("DeviceManagement").Items.FindItemByValue("DeleteDeviceLogs").Enabled = false;

        }
        // The single permission 78 covers the three export items in both the menu and the
        // Utilities split button.
        if (objSystemUser.PermissionIds.IndexOf((short)78) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ExportEmployeeDetails").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ExportEmployeeOtherDetails").Enabled = false;
            RadMenu1.Items.FindItemByValue("Utilities").Items.FindItemByValue("ExportEmployeeLeaveBalance").Enabled = false;

            (mainToolBar.Items.FindItemByValue("Utilities") as RadToolBarSplitButton).Buttons.FindButtonByValue("ExportEmployeeDetails").Enabled = false;
            (mainToolBar.Items.FindItemByValue("Utilities") as RadToolBarSplitButton).Buttons.FindButtonByValue("ExportEmployeeOtherDetails").Enabled = false;
            (mainToolBar.Items.FindItemByValue("Utilities") as RadToolBarSplitButton).Buttons.FindButtonByValue("ExportEmployeeLeaveBalance").Enabled = false;
        }
        // Without permission 82, the Reports menu parent is disabled rather than each report
        // child, along with the Reports and RecalculateAttendance toolbar items.
        if (objSystemUser.PermissionIds.IndexOf((short)82) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Reports").Enabled = false;
            (mainToolBar.Items.FindItemByValue("RecalculateAttendance")).Enabled = false;
            (mainToolBar.Items.FindItemByValue("Reports")).Enabled = false;

        }
        // The About and license-key entries under Help are admin-only.
        if (!Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Help").Items.FindItemByValue("AboutUs").Enabled = false;
            RadMenu1.Items.FindItemByValue("Help").Items.FindItemByValue("EditLicenseKey").Enabled = false;
        }
        // ShiftRoster is menu-only. It can still be disabled later for everyone when fixed shifts
        // are on.
        if (objSystemUser.PermissionIds.IndexOf((short)86) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("ShiftRoster").Enabled = false;
        }

        if (objSystemUser.PermissionIds.IndexOf((short)92) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesCompOffEntry").Enabled = false;
        }

        if (objSystemUser.PermissionIds.IndexOf((short)97) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesRestrictedHolidayEntry").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf((short)101) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("MessageSettings").Enabled = false;
        }
        if (objSystemUser.PermissionIds.IndexOf((short)102) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("SMSLogs").Enabled = false;
        }

        // MultiShift can also be hidden later when the MultiShift setting is off. Hiding and
        // disabling are independent.
        if (objSystemUser.PermissionIds.IndexOf((short)90) < 0 && !Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("MultiShift").Enabled = false;
        }
        // Master settings are read once and used for the rest of this pass. The rules below run
        // after the permission rules, so they either restrict further or, for the holiday items,
        // set state from IsAdmin whatever the earlier steps decided.
        SettingsManagement objSettingsManagement = new SettingsManagement();
        MasterDetail objmasterdetail = objSettingsManagement.GetMasterSettingsDetails();
        // With fixed shifts, the four shift menu items are disabled for everyone, admins included,
        // which overrides the permission results above. Only menu entries change here. The
        // matching toolbar buttons keep whatever the permission blocks set.
        if (Convert.ToBoolean(objmasterdetail.IsFixedShift) == true)
        {
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("Shift").Enabled = false;
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("ShiftRoster").Enabled = false;
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("EmployeesShift").Enabled = false;
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("DepartmentsShift").Enabled = false;


        }
        // The holiday type is compared as exact, case-sensitive text. "HolidayGroup" leaves only
        // HolidayGroup usable, and only for admins. "RestrictedHoliday" does the reverse. Any
        // other value, including null, leaves both items as the earlier steps set them.
        if (objmasterdetail.OptionalHolidayType == "HolidayGroup")
        {
            RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesRestrictedHolidayEntry").Enabled = false;
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("HolidayGroup").Enabled = Convert.ToBoolean(objSystemUser.IsAdmin);


        }
        else if (objmasterdetail.OptionalHolidayType=="RestrictedHoliday")
        {
            // The restricted-holiday entry here follows IsAdmin alone, so permission 97 never
            // enables it for a non-admin.
            RadMenu1.Items.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesRestrictedHolidayEntry").Enabled = Convert.ToBoolean(objSystemUser.IsAdmin);
            RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("HolidayGroup").Enabled = false;

        }
        ((ControlItem)RadMenu1.Items.FindItemByValue("Reports")
            .Items.FindItemByValue("DailyAttendanceReports").Items.FindItemByValue("DailyCustomizeReport1Name")).Text = objmasterdetail.DailyCustomizeReport1Name;
        ((ControlItem)RadMenu1.Items.FindItemByValue("Reports")
            .Items.FindItemByValue("DailyAttendanceReports").Items.FindItemByValue("DailyCustomizeReport2Name")).Text = objmasterdetail.DailyCustomizeReport2Name;
        ((ControlItem)RadMenu1.Items.FindItemByValue("Reports")
            .Items.FindItemByValue("DailyAttendanceReports").Items.FindItemByValue("DailyCustomizeReport3Name")).Text = objmasterdetail.DailyCustomizeReport3Name;


        ((ControlItem)RadMenu1.Items.FindItemByValue("Reports")
            .Items.FindItemByValue("MonthlyAttendanceReports").Items.FindItemByValue("MonthlyCustomizeReport1Name")).Text = objmasterdetail.MonthlyCustomizeReport1Name;
        ((ControlItem)RadMenu1.Items.FindItemByValue("Reports")
            .Items.FindItemByValue("MonthlyAttendanceReports").Items.FindItemByValue("MonthlyCustomizeReport2Name")).Text = objmasterdetail.MonthlyCustomizeReport2Name;
        ((ControlItem)RadMenu1.Items.FindItemByValue("Reports")
           .Items.FindItemByValue("MonthlyAttendanceReports").Items.FindItemByValue("MonthlyCustomizeReport3Name")).Text = objmasterdetail.MonthlyCustomizeReport3Name;




        // Visible settings based on db settings
        RadMenu1.Items.FindItemByValue("Reports")
           .Items.FindItemByValue("DailyAttendanceReports").Items.FindItemByValue("DailyCustomizeReport1Name").Visible = Convert.ToBoolean(objmasterdetail.IsShowDailyCustomReport1);
        // Each custom daily or monthly report item is shown only when its IsShow flag converts to
        // true. A null flag converts to false and hides the item, even though its text was
        // assigned above.
        RadMenu1.Items.FindItemByValue("Reports")
           .Items.FindItemByValue("DailyAttendanceReports").Items.FindItemByValue("DailyCustomizeReport2Name").Visible = Convert.ToBoolean(objmasterdetail.IsShowDailyCustomReport2);
        RadMenu1.Items.FindItemByValue("Reports")
           .Items.FindItemByValue("DailyAttendanceReports").Items.FindItemByValue("DailyCustomizeReport3Name").Visible = Convert.ToBoolean(objmasterdetail.IsShowDailyCustomReport3);

        RadMenu1.Items.FindItemByValue("Reports")
           .Items.FindItemByValue("MonthlyAttendanceReports").Items.FindItemByValue("MonthlyCustomizeReport1Name").Visible = Convert.ToBoolean(objmasterdetail.IsShowMonthlyCustomReport1);
        RadMenu1.Items.FindItemByValue("Reports")
           .Items.FindItemByValue("MonthlyAttendanceReports").Items.FindItemByValue("MonthlyCustomizeReport2Name").Visible = Convert.ToBoolean(objmasterdetail.IsShowMonthlyCustomReport2);
        RadMenu1.Items.FindItemByValue("Reports")
            .Items.FindItemByValue("MonthlyAttendanceReports").Items.FindItemByValue("MonthlyCustomizeReport3Name").Visible = Convert.ToBoolean(objmasterdetail.IsShowMonthlyCustomReport3);





        // Relabelling runs after the permission and visibility steps. It changes only Text, so
        // Enabled and Visible stay as already set, and hidden or disabled items are renamed too.
        SetcustomText();


        // Provision flags hide items rather than disable them, so a feature switched off in master
        // settings disappears for every user, admins included. Each child is checked for null
        // first, so a missing child item is skipped instead of throwing.
        if (objmasterdetail.MultiShift == false)
        {
            if (RadMenu1.FindItemByValue("Master").Items.FindItemByValue("MultiShift") != null)
            {
                RadMenu1.FindItemByValue("Master").Items.FindItemByValue("MultiShift").Visible = false;
            }
        }
        // With SMS provision off, the SMS logs, message settings and manual SMS trigger items are
        // all hidden from the Master menu.
        if (objmasterdetail.SMSprovision == false)
        {
            if (RadMenu1.FindItemByValue("Master").Items.FindItemByValue("SMSLogs") != null)
            {
                RadMenu1.FindItemByValue("Master").Items.FindItemByValue("SMSLogs").Visible = false;

            }
            if (RadMenu1.FindItemByValue("Master").Items.FindItemByValue("MessageSettings") != null)
            {
                RadMenu1.FindItemByValue("Master").Items.FindItemByValue("MessageSettings").Visible = false;

            }
            if (RadMenu1.FindItemByValue("Master").Items.FindItemByValue("TriggerEmployeeManualSMS") != null)
            {
                RadMenu1.FindItemByValue("Master").Items.FindItemByValue("TriggerEmployeeManualSMS").Visible = false;

            }
        }
        // Only the menu entries are hidden here. The EmployeesCompOffEntry button under the
        // toolbar's Assign split button keeps the state the permission step gave it.
        if (objmasterdetail.CompOffprovision == false)
        {
            if (RadMenu1.FindItemByValue("LeaveManagement").Items.FindItemByValue("AssignEmployeeCompOffAccrual") != null)
            {
                RadMenu1.FindItemByValue("LeaveManagement").Items.FindItemByValue("AssignEmployeeCompOffAccrual").Visible = false;

            }
            if (RadMenu1.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesCompOffEntry") != null)
            {
                RadMenu1.FindItemByValue("LeaveManagement").Items.FindItemByValue("EmployeesCompOffEntry").Visible = false;

            }

        }

        bool IsMultiApproval = false;
        // IsMultiApproval follows the same parsing rule as IsCloudApp: a missing key means false,
        // and unparseable text throws.
        if (ConfigurationManager.AppSettings["IsMultiApproval"] != null)
        {
            IsMultiApproval = Convert.ToBoolean(ConfigurationManager.AppSettings["IsMultiApproval"]);
        }
        // Both branches set Visible explicitly, so RoleGroups and DefineWorkFlow are shown exactly
        // when the setting is true, whatever their starting visibility.
        if (IsMultiApproval == true)
        {
            if (RadMenu1.FindItemByValue("Master").Items.FindItemByValue("RoleGroups") != null)
            {
                RadMenu1.FindItemByValue("Master").Items.FindItemByValue("RoleGroups").Visible = true;

            }
            if (RadMenu1.FindItemByValue("Master").Items.FindItemByValue("DefineWorkFlow") != null)
            {
                RadMenu1.FindItemByValue("Master").Items.FindItemByValue("DefineWorkFlow").Visible = true;

            }
        }
        else
        {
            if (RadMenu1.FindItemByValue("Master").Items.FindItemByValue("RoleGroups") != null)
            {
                RadMenu1.FindItemByValue("Master").Items.FindItemByValue("RoleGroups").Visible = false;

            }
            if (RadMenu1.FindItemByValue("Master").Items.FindItemByValue("DefineWorkFlow") != null)
            {
                RadMenu1.FindItemByValue("Master").Items.FindItemByValue("DefineWorkFlow").Visible = false;

            }
        }

    }

    /// <summary>
    /// Relabels entity-related menu items from application settings, so a deployment can use its
    /// own words for employee, company, department and category. For example, with
    /// EmployeeCustomText set to "Staff", items read "Staff Shift", "Assign Staff CompOffAccrual"
    /// and "Carry Forward Staff Leave". Every lookup is chained without a null check, so each named
    /// item must exist on the page, including MultiShift's EmployeeMultiShift child and the
    /// GraphicReports children.
    /// </summary>
    private void SetcustomText()
    {

        // A missing key yields null. Concatenating null leaves only the fixed part, such as "
        // Shift", while items given the value directly are assigned null as their text.
        string EmployeeCustomText = ConfigurationManager.AppSettings["EmployeeCustomText"];

        string EmployeeNameCustomText = ConfigurationManager.AppSettings["EmployeeNameCustomText"];

        string EmployeeCodeCustomText = ConfigurationManager.AppSettings["EmployeeCodeCustomText"];

        // The company and department labels appear twice: alone in the Master menu and with "
        // Graph" appended under graphic reports.
        string CompanyCustomText = ConfigurationManager.AppSettings["CompanyCustomText"];

        string DepartmentCustomText = ConfigurationManager.AppSettings["DepartmentCustomText"];

        string CategoryCustomText = ConfigurationManager.AppSettings["CategoryCustomText"];

        string DesignationCustomText = ConfigurationManager.AppSettings["DesignationCustomText"];

        string EmploymentTypeCustomText = ConfigurationManager.AppSettings["EmploymentTypeCustomText"];



        ((ControlItem)RadMenu1.Items.FindItemByValue("Master")
            .Items.FindItemByValue("Company")).Text = CompanyCustomText;
        ((ControlItem)RadMenu1.Items.FindItemByValue("Master")
          .Items.FindItemByValue("Department")).Text = DepartmentCustomText;
        ((ControlItem)RadMenu1.Items.FindItemByValue("Master")
          .Items.FindItemByValue("Category")).Text = CategoryCustomText;
        ((ControlItem)RadMenu1.Items.FindItemByValue("Master")
          .Items.FindItemByValue("EmployeeDetails")).Text = EmployeeCustomText;

        ((ControlItem)RadMenu1.Items.FindItemByValue("Master")
        .Items.FindItemByValue("TriggerEmployeeManualSMS")).Text = EmployeeCustomText + " Manual SMS";

        ((ControlItem)RadMenu1.Items.FindItemByValue("Master").Items.FindItemByValue("MultiShift")
       .Items.FindItemByValue("EmployeeMultiShift")).Text = EmployeeCustomText + " Multi Shift";
        ((ControlItem)RadMenu1.Items.FindItemByValue("Master")
       .Items.FindItemByValue("EmployeesShift")).Text = EmployeeCustomText + " Shift";
        ((ControlItem)RadMenu1.Items.FindItemByValue("Master")
     .Items.FindItemByValue("EmployeeAttendanceRegister")).Text = EmployeeCustomText + " Attendance Register";
        ((ControlItem)RadMenu1.Items.FindItemByValue("Master")
          .Items.FindItemByValue("EmployeeAttendanceLogs")).Text = EmployeeCustomText + " Attendance Logs";
        ((ControlItem)RadMenu1.Items.FindItemByValue("Master")
       .Items.FindItemByValue("EmployeeLeaveSummary")).Text = EmployeeCustomText + " Leave Summary";

        ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement")
     .Items.FindItemByValue("EmployeesOutDoorEntry")).Text = EmployeeCustomText + " OutDoor Entry";

        ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement")
    .Items.FindItemByValue("EmployeesLeaveEntries")).Text = EmployeeCustomText + " Leave Entries";

        ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement")
    .Items.FindItemByValue("EmployeesRestrictedHolidayEntry")).Text = EmployeeCustomText + " Restricted Holiday Entry";

        ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement")
      .Items.FindItemByValue("AssignEmployeeCompOffAccrual")).Text = "Assign " + EmployeeCustomText + " CompOffAccrual";
        ((ControlItem)RadMenu1.Items.FindItemByValue("LeaveManagement")
      .Items.FindItemByValue("EmployeesCompOffEntry")).Text = EmployeeCustomText + " CompOffEntry";

        ((ControlItem)RadMenu1.Items.FindItemByValue("Utilities")
      .Items.FindItemByValue("EmployeeAnnuallyLeaveAccrual")).Text = "Carry Forward " + EmployeeCustomText + " Leave";


        ((ControlItem)RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("GraphicReports")
           .Items.FindItemByValue("EmployeeGraph")).Text = EmployeeCustomText + " Graph";

        ((ControlItem)RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("GraphicReports")
         .Items.FindItemByValue("DepartmentGraph")).Text = DepartmentCustomText + " Graph";

        ((ControlItem)RadMenu1.Items.FindItemByValue("Reports").Items.FindItemByValue("GraphicReports")
         .Items.FindItemByValue("CompanyGraph")).Text = CompanyCustomText + " Graph";



        ((ControlItem)RadMenu1.Items.FindItemByValue("Reports")
           .Items.FindItemByValue("EmployeeDetailsReport")).Text = EmployeeCustomText + " Details Report";


    }
}
