/*
 * Code-behind for a page that creates or edits one payroll attendance month record. On first load,
 * a PayrollMonthId query value other than "0" fills the month picker, the begin and end date
 * pickers and the lock checkbox from the stored record. Save reads the same query value, requires
 * all three dates, packs the fields into a Hashtable and passes it with a where condition to
 * AttMonthManagement.AddorEditAttMonth. A reply containing "success" closes the dialog through a
 * client script; any other reply is shown in an alert.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;

public partial class AddEditAttMonthDetails : System.Web.UI.Page
{
    #region "Declaration"

    #endregion

    private static MasterDetail objMasterSettingsDetail = null;
    private static string oldFromDate = "";
    private static string oldToDate = "";
    private string PreviousEmployeeCodeInDevive = "";

    #region "Events"

    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading only on the first request keeps postbacks from overwriting the user's edits with
        // stored values.
        if (!IsPostBack)
        {
            if (!(Request.QueryString["PayrollMonthId"].Equals("0")))
            {
                LoadAttMonthDetails(Request.QueryString["PayrollMonthId"].ToString());
            }
        }
    }
    #endregion

    #region "Functions"

    private void SaveAttMonthDetails(int PayrollMonthId)
    {
        Hashtable objHashtable = new Hashtable();
        AttMonthManagement objAttMonthManagement = new AttMonthManagement();

        string WhereCondition = "";

        objHashtable.Add("PayrollMonthId", PayrollMonthId);

        // An id of 0 leaves the where condition empty, while a nonzero id restricts it to that
        // record.
        if (PayrollMonthId != 0)
        {
            WhereCondition = " PayrollMonthId=" + PayrollMonthId.ToString();
        }

        if (!dtp_PayrollMonth.SelectedDate.HasValue || !dtp_PayrollBeginDate.SelectedDate.HasValue || !dtp_PayrollEndDate.SelectedDate.HasValue)
        {
            MessageBox("Please select all dates.", "Failure");
            return;
        }

        // All dates are sent as yyyy-MM-dd text.
        objHashtable.Add("PayrollMonth", dtp_PayrollMonth.SelectedDate.Value.ToString("yyyy-MM-dd"));

        objHashtable.Add("PayrollBeginDate", dtp_PayrollBeginDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        objHashtable.Add("PayrollEndDate", dtp_PayrollEndDate.SelectedDate.Value.ToString("yyyy-MM-dd"));
        // The checkbox is stored as 0 when unchecked and 1 when checked.
        objHashtable.Add("IsAttendanceLocked", Convert.ToInt16(chk_IsAttendanceLocked.Checked));
        objHashtable.Add("SalaryCalendayDays", 0);

        string Result = objAttMonthManagement.AddorEditAttMonth(objHashtable, WhereCondition);

        // The check ignores case, so a reply such as "Saved Successfully" counts as success.
        if (!(Result.ToLower().Contains("success")))
        {
            MessageBox(Result, "Failure");

            return;
        }

        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
    }

    private void LoadAttMonthDetails(string PayrollMonthId)
    {
        AttMonthManagement objAttMonthManagement = new AttMonthManagement();
        AttMonth objAttMonth = objAttMonthManagement.GetAttMonthDetails(Convert.ToInt32(PayrollMonthId));

        dtp_PayrollMonth.SelectedDate = Convert.ToDateTime(objAttMonth.PayrollMonth);
        dtp_PayrollBeginDate.SelectedDate = Convert.ToDateTime(objAttMonth.PayrollBeginDate);
        dtp_PayrollEndDate.SelectedDate = Convert.ToDateTime(objAttMonth.PayrollEndDate);
        chk_IsAttendanceLocked.Checked = Convert.ToBoolean(objAttMonth.IsAttendanceLocked);
    }
    /// <summary>
    /// Text containing "Success" (case-sensitive) always gets the success image. Otherwise
    /// "Failure" shows a plain alert, and any other icon value shows the image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "AttMonth Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "AttMonth Details", "", "Images//success.png");
        }
    }

    #endregion

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // Convert.ToInt32 turns a missing query value into 0, so the record is saved with an empty
        // where condition.
        SaveAttMonthDetails(Convert.ToInt32(Request.QueryString["PayrollMonthId"]));
    }
}
