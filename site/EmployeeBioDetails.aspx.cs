/*
 * Shows one employee's biometric record on a device, chosen by the EmployeeCodeInDevice
 * query-string value, and lets the password, card number and card issue count be edited. On first
 * load LoadDetails builds filter strings and reads device, bio and employee rows through
 * DataGridManagement, then fills the form. btn_Save_OnClick writes the edited values back through
 * DeviceManagement and reports in lbl_Error.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ralroNor.Data_Access_Layler;

public partial class EmployeeBioDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling only on the first request keeps a postback save from overwriting the user's
        // edits with stored values.
        if (!IsPostBack)
        {
            LoadDetails();
        }
    }
    private void LoadDetails()
    {
        string EmployeeCodeInDevice = Request.QueryString["EmployeeCodeInDevice"];
        // Single quotes are doubled so the code can sit inside the quoted SQL literals built
        // below; a missing parameter becomes an empty string.
        string EmployeeCodeInDeviceSql = (EmployeeCodeInDevice ?? "").Replace("'", "''");

        DataGridManagement ds = new DataGridManagement();

        DataTable dataTable = ds.getDataGridRecords("Device", "MasterDeviceId=0 and DeviceId>5", "", "");
        string DeviceIds = ""; string whereclause = "EmployeesBio.EmployeeCodeInDevice='" + EmployeeCodeInDeviceSql + "'";
        // Builds a comma list of the matching device ids, for example rows 6 and 8 give "6,8,",
        // trimmed to "6,8", then "DeviceId in (1,6,8)"; with no rows only the employee-code filter
        // is used.
        foreach (DataRow row in dataTable.Rows)
        {
            DeviceIds = DeviceIds + row["DeviceId"].ToString() + ",";
        }
        if (DeviceIds != "")
        {
            DeviceIds = DeviceIds.Remove(DeviceIds.LastIndexOf(","));
            DeviceIds = "DeviceId in (1," + DeviceIds + ")";
            whereclause = whereclause + " and " + DeviceIds;
        }
        DataTable EBDT = ds.getDataGridRecords("EmployeesPushDeviceBio", whereclause, "", "");
        DataTable EBDTFP2 = ds.getDataGridRecords("EmployeesPushUsersFP", "UsersFP.EmployeeCodeInDevice='" + EmployeeCodeInDeviceSql + "'", "", "");

        DataTable dt = ds.getDataGridRecords("Employees", "EmployeeCodeInDevice='" + EmployeeCodeInDeviceSql + "'", "", "");
        // Only the first matching bio row is shown; with none, the form stays empty.
        if (EBDT.Rows.Count > 0)
        {
            string EmployeeDeviceName = EBDT.Rows[0]["EmployeeDeviceName"].ToString();
            string Privilege = EBDT.Rows[0]["Privilege"].ToString();
            string RFIDIssuedNoOfTimes = EBDT.Rows[0]["RFIDIssuedNoOfTimes"].ToString();
            string PrivilegeString = "";
            // Any privilege value other than 0, 1, 2, 3 or 14 leaves an empty label; 3 and 14 both
            // read Super Administrator.
            if (Privilege == "0")
            {
                PrivilegeString = "Common User";
            }
            else if (Privilege == "1")
            {
                PrivilegeString = "Administrator";
            }
            else if (Privilege == "2")
            {
                PrivilegeString = "Enroller";
            }
            else if (Privilege == "3")
            {
                PrivilegeString = "Super Administrator";
            }
            else if (Privilege == "14")
            {
                PrivilegeString = "Super Administrator";
            }
            string CardNumder = EBDT.Rows[0]["CardNumber"].ToString();
            string BioPassword = EBDT.Rows[0]["BioPassword"].ToString();
            txt_EmployeeCodeInDevice.Text = EmployeeCodeInDevice;
            txt_EmployeeDeviceName.Text = EmployeeDeviceName;
            // The name is filled only when an Employees row exists for the code.
            if (dt.Rows.Count > 0)
            {
                txt_Name.Text = dt.Rows[0]["EmployeeName"].ToString();
            }
            drp_Privilege.Text = PrivilegeString;
            drp_IssueTime.Text = RFIDIssuedNoOfTimes;
            txt_CardNumber.Text = CardNumder;
            txt_Password.Text = BioPassword;
        }
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        DeviceManagement ds = new DeviceManagement();
        // The save is keyed by the EmployeeCode query-string value, not EmployeeCodeInDevice.
        ds.AddEmployeeBioPasswordandCardDetails(Request.QueryString["EmployeeCode"], txt_Password.Text, txt_CardNumber.Text,drp_IssueTime.Text);
        MessageBox("Employee Biometrics Details Saved Successfully.", "Failure");
    }
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        lbl_Error.Text = str;
    }
}
