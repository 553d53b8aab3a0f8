/*
 * Edits one outdoor-duty special entry for an employee, chosen by the EmployeeSpecialEntryId
 * query-string value. On the first request the form is filled from the stored entry, and the
 * original dates go into hidden fields while the original times and device code go into ViewState.
 * On save the inputs and the attendance lock date are checked. The old entry is then deleted using
 * those saved originals, and a new one is assigned from the form values. A result containing "been
 * locked" from either step stops the flow and is shown as an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using ralroNor;
using System.Collections;
using Telerik.Web.UI;

public class EditEmployeeODEntry : System.Web.UI.Page
{
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected HtmlGenericControl legend_title;
    protected TextBox txt_EmployeeName;
    protected Label lbl_EmployeeId;
    protected RadDatePicker DTP_FromDate;
    protected RadDatePicker DTP_ToDate;
    protected RadTimePicker dtp_BeginTime;
    protected RadTimePicker Dtp_EndTime;
    protected DropDownList drp_Session;
    protected DropDownList drp_OutDoorType;
    protected CheckBox chk_IsApproved;
    protected TextBox txt_ApprovedBy;
    protected TextBox txt_Remarks;
    protected RadButton btn_Update;
    protected HiddenField hdn_OldFromDate;
    protected HiddenField hdn_OldToDate;
    protected HiddenField hdn_EmployeeCodeInDevice;
    protected HtmlForm form1;

    #region Page Events .........\

    private string PreviousEmployeeCodeInDevive = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading runs only on the first request so that postbacks keep the user's edits; an id of
        // "0" leaves the form empty.
        if (!IsPostBack)
        {
            if (!Request.QueryString["EmployeeSpecialEntryId"].Equals("0"))
            {
                LoadEmployeeODDetails(Request.QueryString["EmployeeSpecialEntryId"].ToString());
            }
        }
    }

    /// <summary>
    /// Checks run in a fixed order, and the first failure shows an alert and returns without
    /// saving.
    /// </summary>
    private void SaveEmployeeODDetails(int EmployeeSpecialEntryId)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        if (DTP_FromDate.SelectedDate == null)
        {
            MessageBox("Please select From Date");
            return;
        }

        if (DTP_ToDate.SelectedDate == null)
        {
            MessageBox("Please select To Date");
            return;
        }

        // Begin and end times are required for every outdoor type except "Out of Station".
        if (dtp_BeginTime.SelectedDate == null && drp_OutDoorType.Text!= "Out of Station")
        {
            MessageBox("Please select BeginTime");
            return;
        }

        if (Dtp_EndTime.SelectedDate==null && drp_OutDoorType.Text != "Out of Station")
        {
            MessageBox("Please select EndTime");
            return;
        }
        if (string.IsNullOrWhiteSpace(txt_Remarks.Text))
        {
            MessageBox("Please Enter Remarks.");
            return;
        }
        if (DTP_FromDate.SelectedDate > DTP_ToDate.SelectedDate)
        {
            MessageBox("From Date cannot be greater than ToDate");
            return;
        }




        #region Lock Month Restriction....


        SettingsManagement objSettingsManagement = new SettingsManagement();
        int attendanceLockOnDay = objSettingsManagement.GetAttendanceLockOnDay();
        bool isLockAttendance = objSettingsManagement.IsLockAttendance();
        // The lock date is the lock day of this month once today has reached it, otherwise of last
        // month. Example: with lock day 5, on the 12th it is day 5 of this month; on the 3rd it is
        // day 5 of last month.
        if (isLockAttendance)
        {
            DateTime dateToSet = DateTime.MinValue;

            if (DateTime.Now.Day >= attendanceLockOnDay)
            {
                dateToSet = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + attendanceLockOnDay);
            }
            else
            {
                DateTime previousMonth = DateTime.Now.AddMonths(-1);
                // The day is capped at the length of last month, so a lock day of 31 becomes the
                // 28th, 29th or 30th where needed.
                dateToSet = new DateTime(previousMonth.Year, previousMonth.Month, Math.Min(attendanceLockOnDay, DateTime.DaysInMonth(previousMonth.Year, previousMonth.Month)));
            }

            // A From Date on or before the lock date is rejected, so locked periods cannot be
            // edited.
            if (DTP_FromDate.SelectedDate <= dateToSet)
            {
                MessageBox("Attendance has been locked for this Month.");
                return;
            }

        }
        #endregion

        //validate noofbeginTime and EndTime-----------
        double Duration = (dtp_BeginTime.SelectedDate.HasValue && Dtp_EndTime.SelectedDate.HasValue) ? CommonFunction.DateDiff(ralroNor.DateInterval.Minute, dtp_BeginTime.SelectedDate.Value, Dtp_EndTime.SelectedDate.Value) : 0;
        // Duration is in minutes and is 0 when either time is empty, so an entry without times
        // passes only as "Out of Station".
        if (Duration < 1 && drp_OutDoorType.Text != "Out of Station")
        {
            MessageBox("Duration between BeginTime and EndTime should be greater than 0.");
            return;
        }
        //-----------------End----------------------------------------------
        string Logport = string.Empty;
        //For Updating Employee Spl. Entry
        Hashtable htSpecialEntry = new Hashtable();
        EmployeeSpecialEntryManagement objSpecialEntryManagement = new EmployeeSpecialEntryManagement();

        // Both dates were checked for null above, so Value is read directly.
        DateTime DateFrom = DTP_FromDate.SelectedDate.Value;
        DateTime DateTo = DTP_ToDate.SelectedDate.Value;

        htSpecialEntry = new Hashtable();
        // An empty time is stored as TimeSpan.Zero, which gives "00:00:00".
        htSpecialEntry.Add("BeginTime", (dtp_BeginTime.SelectedTime ?? TimeSpan.Zero).ToString());
        htSpecialEntry.Add("EndTime", (Dtp_EndTime.SelectedTime ?? TimeSpan.Zero).ToString());
        htSpecialEntry.Add("Duration", Duration.ToString());
        htSpecialEntry.Add("EmployeeId", lbl_EmployeeId.Text);
        htSpecialEntry.Add("SpecialEntryDate", DateFrom.ToString("yyyy-MM-dd"));
        htSpecialEntry.Add("ToDate", DateTo.ToString("yyyy-MM-dd"));
        // Approval is stored as 1 or 0, and ApprovedBy is blanked when the box is unchecked.
        htSpecialEntry.Add("IsApproved", Convert.ToInt32(chk_IsApproved.Checked));
        htSpecialEntry.Add("ApprovedBy", chk_IsApproved.Checked ? txt_ApprovedBy.Text.Trim() : "");
        htSpecialEntry.Add("Remarks", txt_Remarks.Text);
        htSpecialEntry.Add("LastModifiedBy", objSystemUser.LoginName);
        htSpecialEntry.Add("ApplicableSession", drp_Session.SelectedItem.Value);
        htSpecialEntry.Add("OutDoorType", drp_OutDoorType.Text);
        htSpecialEntry.Add("LastModifiedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));


        objSpecialEntryManagement = new EmployeeSpecialEntryManagement();
        // The old entry is found by the dates and times saved in LoadEmployeeODDetails, not by the
        // edited values. These ViewState keys are set only when the page was loaded with a nonzero
        // id.
        string result = objSpecialEntryManagement.DeleteEmployeeSpecialEntry((long)EmployeeSpecialEntryId, hdn_OldFromDate.Value, hdn_OldToDate.Value, ViewState["OldBeginTime"].ToString(), ViewState["OldEndTime"].ToString(), ViewState["EmployeeCodeInDevice"].ToString());

        // Lock refusals come back as text, so the check looks for that substring in the result.
        if (result.Contains("been locked"))
        {
            MessageBox(result);
            return;
        }

        // The new entry is added only after the delete step returned no lock message.
        result = objSpecialEntryManagement.AssignEmployeeSpecialEntry(htSpecialEntry, Logport);

        if (result.Contains("been locked"))
        {
            MessageBox(result);
            return;
        }


        // After both steps, a startup script calls the client function CloseAndRebind.
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);

    }

    /// <summary>
    /// Fills the form from the stored entry and records the original values that
    /// SaveEmployeeODDetails needs to delete it.
    /// </summary>
    private void LoadEmployeeODDetails(string EmployeeSpecialEntryId)
    {
        EmployeeSpecialEntryManagement objSpecialEntryManagement = new EmployeeSpecialEntryManagement();
        EmployeeSpecialEntry objEmployeeSpecialEntry = objSpecialEntryManagement.GetEmployeeSpecialEntryDetails(Convert.ToInt32(EmployeeSpecialEntryId));

        // The name is shown as "Name(Code)".
        txt_EmployeeName.Text = objEmployeeSpecialEntry.EmployeeName + "(" + objEmployeeSpecialEntry.EmployeeCode + ")";
        DTP_FromDate.SelectedDate = Convert.ToDateTime(objEmployeeSpecialEntry.SpecialEntryDate);
        DTP_ToDate.SelectedDate = Convert.ToDateTime(objEmployeeSpecialEntry.ToDate);
        dtp_BeginTime.SelectedDate = Convert.ToDateTime(objEmployeeSpecialEntry.BeginTime);
        Dtp_EndTime.SelectedDate = Convert.ToDateTime(objEmployeeSpecialEntry.EndTime);
        chk_IsApproved.Checked = Convert.ToBoolean(objEmployeeSpecialEntry.IsApproved);
        txt_ApprovedBy.Text = objEmployeeSpecialEntry.ApprovedBy;
        lbl_EmployeeId.Text = objEmployeeSpecialEntry.EmployeeId.ToString();
        txt_Remarks.Text = objEmployeeSpecialEntry.Remarks;
        drp_Session.SelectedValue = objEmployeeSpecialEntry.ApplicableSession;
        drp_OutDoorType.SelectedValue = objEmployeeSpecialEntry.OutDoorType;
        // Dates are kept as yyyy-MM-dd and times as HH:mm, and these strings are passed to
        // DeleteEmployeeSpecialEntry on save.
        this.hdn_OldFromDate.Value = DTP_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        this.hdn_OldToDate.Value = DTP_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        oldFromDate = this.hdn_OldFromDate.Value;
        oldToDate = this.hdn_OldToDate.Value;
        ViewState["EmployeeCodeInDevice"] = objEmployeeSpecialEntry.EmployeeCodeInDevice;
        ViewState["OldBeginTime"] = dtp_BeginTime.SelectedDate.Value.ToString("HH:mm");
        ViewState["OldEndTime"] = Dtp_EndTime.SelectedDate.Value.ToString("HH:mm");

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        // For an entry that is not approved, the approver box is pre-filled with the current
        // user's login name.
        if (chk_IsApproved.Checked != true)
        {
            txt_ApprovedBy.Text = objSystemUser.LoginName;
        }
    }

    /// <summary>
    /// Shows the text in a 400 by 40 Telerik alert that carries a fixed title.
    /// </summary>
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Save Employee OD Details", "");
    }

    #endregion

    /// <summary>
    /// Saves with the same query-string id that Page_Load used to load the entry.
    /// </summary>
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveEmployeeODDetails(Convert.ToInt32(Request.QueryString["EmployeeSpecialEntryId"]));
    }

    private static ralroNor.ClassObj.MasterDetail objMasterSettingsDetail;
    private static string oldFromDate;
    private static string oldToDate;
}
