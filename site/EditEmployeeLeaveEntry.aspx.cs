/*
 * Edits one employee leave entry. On first load it fills the leave-type list and then the form
 * from the entry named by the EmployeeLeaveEntryId query value. On save it checks the dates and an
 * attendance lock cutoff, then replaces the stored entry: it deletes the entry and assigns a new
 * one built from the form. If the result message lacks "success", a copy fetched before the delete
 * is assigned back and the message is shown; otherwise a client script closes the window. Both
 * loading and saving read a SystemUser from the session key "objSystemUser".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

public partial class EditEmployeeLeaveEntry : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // An id of "0" loads nothing. Leave types load before the details so the saved
            // LeaveTypeId can be selected at 145.
            if (!Request.QueryString["EmployeeLeaveEntryId"].Equals("0"))
            {
                LoadLeaveType();
                LoadEmployeeLeaveentryDetails(Request.QueryString["EmployeeLeaveEntryId"].ToString());

            }
        }
    }
    #region spSaveEmployeeLeaveEntryData
    private void SaveEmployeeLeaveEntryDetails(int EmployeeLeaveEntryId)
    {
        SystemUser ObjSystemUser = Session["objSystemUser"] as SystemUser;

        // Each failed check shows an alert and returns before anything is deleted or saved.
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

        if (DTP_FromDate.SelectedDate > DTP_ToDate.SelectedDate)
        {
            MessageBox("From Date cannot be greater than ToDate");
            return;

        }

        SettingsManagement objSettignsManagemnet = new SettingsManagement();

        int lockOn = objSettignsManagemnet.GetAttendanceLockOnDay();
        bool IsLock = objSettignsManagemnet.IsLockAttendance();
        string AttendanceYearSaveOn = objSettignsManagemnet.GetSettingsScaler("MasterSettings", "AttendanceYearStartOn");
        DateTime startMonth = Convert.ToDateTime(AttendanceYearSaveOn);

        if (IsLock)
        {
            DateTime Finaldate = DateTime.MinValue;
            // The cutoff is lockOn in the current month once today reaches it, else lockOn in the
            // previous month, capped at that month's length. With lockOn 10, 15 March gives 10
            // March and 5 March gives 10 February; with lockOn 31 in a non-leap February the cap
            // gives 28 February.
            if (DateTime.Now.Day >= lockOn)
            {
                Finaldate = Convert.ToDateTime(DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + lockOn);
            }
            else
            {
                DateTime previousMonth = DateTime.Now.AddMonths(-1);
                Finaldate = Convert.ToDateTime(previousMonth.Year + "-" + previousMonth.Month + "-" + Math.Min(lockOn, DateTime.DaysInMonth(previousMonth.Year, previousMonth.Month)));
            }
            // Only the From date is compared, so a leave starting on or before the cutoff is
            // refused even if it ends later.
            if (DTP_FromDate.SelectedDate <= Finaldate)
            {
                MessageBox("Attendance has been locked for this Month.");
                return;
            }
        }

        EmployeeLeaveEntryManagement objEmployeeLeaveentryManagement = new EmployeeLeaveEntryManagement();

        EmployeeLeaveEntry objEmployeeLeaveentry = new EmployeeLeaveEntry();
        objEmployeeLeaveentry.EmployeeCodes = new System.Collections.ArrayList();
        objEmployeeLeaveentry.EmployeeIds = new System.Collections.ArrayList();
         objEmployeeLeaveentry.LeaveStatus = rbtnlist_DayType.SelectedValue;
       
        objEmployeeLeaveentry.LeaveDuration = 0;

        string EmployeeId = lbl_EmployeeId.Text;
        // The name box must hold "Name(Code)" as written at 141. The text after the first '(' has
        // ')' removed, so "Name(E12)" gives "E12"; text without '(' throws here.
        string EmployeeCode = txt_EmployeeName.Text.Split('(')[1].Replace(")", "");
        objEmployeeLeaveentry.EmployeeCodes.Add(EmployeeCode);
        objEmployeeLeaveentry.EmployeeIds.Add(EmployeeId.ToString());
        objEmployeeLeaveentry.LeaveTypeId = Convert.ToInt16(drp_LeaveType.SelectedValue);
        
        objEmployeeLeaveentry.LeaveDate = DTP_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        objEmployeeLeaveentry.ToDate = DTP_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd");
        objEmployeeLeaveentry.EmployeeLeaveEntryId = EmployeeLeaveEntryId;
        // Convert.ToInt16 on the checkbox state gives 1 when checked and 0 when not.
        objEmployeeLeaveentry.IsApproved = Convert.ToInt16(chk_IsApproved.Checked);
        objEmployeeLeaveentry.ApprovedBy = chk_IsApproved.Checked ? ObjSystemUser.LoginName : "";
        objEmployeeLeaveentry.Remarks = txt_Remarks.Text;
        objEmployeeLeaveentry.LastModifiedBy = ObjSystemUser.LoginName;
        objEmployeeLeaveentry.Reason = txt_Remarks.Text;
        // The "1.00" day type maps to "All"; any other type takes the chosen session.
        objEmployeeLeaveentry.ApplicableSession = rbtnlist_DayType.SelectedValue == "1.00" ? "All" : drp_Session.SelectedItem.Value;
        objEmployeeLeaveentry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        // The original is read before the delete so it can be restored if the new assignment
        // fails. Id 0 has no original and restores nothing.
        EmployeeLeaveEntry objOriginalEntry = EmployeeLeaveEntryId > 0 ? objEmployeeLeaveentryManagement.GetEmployeeLeaveEntryToRestore(EmployeeLeaveEntryId) : null;
        objEmployeeLeaveentryManagement.DeleteEmployeeLeaveEntry(EmployeeLeaveEntryId);

        string msg = "";
        // A year start month after January uses the financial-year assignment; January uses the
        // plain one. The restore below follows the same choice.
        if (startMonth.Month > 1)
        {
            msg = objEmployeeLeaveentryManagement.AssignEmployeeLeaveEntryForFinalcialYear(objEmployeeLeaveentry, "");
        }
        else
        {
            msg = objEmployeeLeaveentryManagement.AssignEmployeeLeaveEntry(objEmployeeLeaveentry, "");
        }
       
        // Line breaks become HTML breaks so a multi-line message displays in the alert.
        msg = msg.Replace(Environment.NewLine, ".</br>");
        // The check ignores case, so any message containing "success" in any casing counts as
        // saved.
        if (!msg.ToLower().Contains("success"))
        {
            if (objOriginalEntry != null)
            {
                //Restore the original entry when the new assignment is not saved
                if (startMonth.Month > 1)
                    objEmployeeLeaveentryManagement.AssignEmployeeLeaveEntryForFinalcialYear(objOriginalEntry, "");
                else
                    objEmployeeLeaveentryManagement.AssignEmployeeLeaveEntry(objOriginalEntry, "");
            }
            MessageBox(msg);
            return;
        }

        // Only a successful save reaches this script, which closes the window and rebinds.
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
    }
    #endregion
    #region PopulateComboBox
    private void LoadEmployeeLeaveentryDetails(string EmployeeLeaveEntryId)
    {

        EmployeeLeaveEntryManagement objEmployeeLeaveentryManagement = new EmployeeLeaveEntryManagement();
        EmployeeLeaveEntry objEmployeeLeaveentry = objEmployeeLeaveentryManagement.GetEmployeeLeaveEntryDetails(Convert.ToInt32(EmployeeLeaveEntryId));

        txt_EmployeeName.Text = objEmployeeLeaveentry.EmployeeName +"(" +objEmployeeLeaveentry.EmployeeCode + ")";
        DTP_FromDate.SelectedDate = Convert.ToDateTime(objEmployeeLeaveentry.LeaveDate);
        DTP_ToDate.SelectedDate = Convert.ToDateTime(objEmployeeLeaveentry.ToDate);

        drp_LeaveType.SelectedValue = objEmployeeLeaveentry.LeaveTypeId.ToString();
        chk_IsApproved.Checked = Convert.ToBoolean(objEmployeeLeaveentry.IsApproved);
        txt_ApprovedBy.Text = objEmployeeLeaveentry.ApprovedBy;
        rbtnlist_DayType.SelectedValue = objEmployeeLeaveentry.LeaveStatus;
        lbl_EmployeeId.Text = objEmployeeLeaveentry.EmployeeId.ToString();
        txt_Remarks.Text = objEmployeeLeaveentry.Remarks;
        drp_Session.SelectedValue = objEmployeeLeaveentry.ApplicableSession.ToString();
      

        SystemUser ObjSystemUser = Session["objSystemUser"] as SystemUser;

        // For an unapproved entry the Approved By box shows the current login. Saving sets
        // ApprovedBy from the session login, not from this box.
        if (chk_IsApproved.Checked == false)
        {
            txt_ApprovedBy.Text = ObjSystemUser.LoginName;
        }
        // An entry whose IsAutoDeduct is 1 can be viewed, but the update button is disabled.
        if (objEmployeeLeaveentry.IsAutoDeduct == 1)
        {
            btn_Update.Enabled = false;
        }
    }

    private void LoadLeaveType()
    {
         ListManagement objListManagemnet = new ListManagement();

        // Fills drp_LeaveType from the "LeaveType" list.
        objListManagemnet.GetItems_ComboBox("LeaveType", drp_LeaveType, "", false, "", false, false);
    }
    #endregion
    private void MessageBox(string str)
    {
        // Every message here shows in a 400 by 40 alert under the same fixed title.
        RadWindowManager1.RadAlert(str, 400, 40, "Save Employee OD Details", "");
    }
    private string PreviousEmployeeCodeInDevive = "";
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {

        // The query id is parsed to int and passed on, so "0" saves with id 0.
        SaveEmployeeLeaveEntryDetails(Convert.ToInt32(Request.QueryString["EmployeeLeaveEntryId"]));
        

    }


    static MasterDetail objMasterSettingsDetail;
    static string oldFromDate;
    static string oldToDate;
}
