/*
 * Lets a user pick an employee device code from a dropdown and lists the matching device records
 * in a Telerik grid. The dropdown is filled only on the first request. The filter button rebinds
 * the grid, which raises NeedDataSource, and that handler builds its query filter from the
 * dropdown's selected text. A separate helper picks a status color from how long ago a device last
 * checked in.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.Data.SqlClient;

public partial class SearchUserInDevices : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if(!IsPostBack)
        {
            LoadEmployeeDeviceCode();
        }
    }

    protected void Grid_Device_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        DataGridManagement objMnnt = new DataGridManagement();
        string EmpMax = "0";
        string EmpDevice = drp_EmployeeDeviceCode.SelectedItem.Text;

        // Keeps only the part after the last '-', so "Smith-1042" gives "1042". With no '-',
        // LastIndexOf returns -1, so the whole text is used.
        string EmpDeviceCode = EmpDevice.Substring(EmpDevice.LastIndexOf('-') + 1);
        // Single quotes are doubled so the code stays inside the SQL string literal.
        string Filter = "EmployeeCodeInDevice='" + EmpDeviceCode.Replace("'", "''") + "' and Devices.DeviceId>5";
        DataTable dtr = objMnnt.getDataGridRecordsWithMaxRecords("SearchDeviceUser", Filter, Convert.ToInt32(EmpMax), "", "");
        Grid_Device.DataSource = dtr;
    }

    private void LoadEmployeeDeviceCode()
    {
        SystemUser objSystemUser;
        objSystemUser = HttpContext.Current.Session["objSystemUser"] as SystemUser;
        String filterCompany = "CompanyId in (";
        foreach (object o in objSystemUser.CompanyIds)
        {
            filterCompany += o.ToString() + ",";
        }
        filterCompany += "0)";

        ListManagement objList = new ListManagement();
        DataTable dtr = objList.GetItems_ListBox_DataTable("EmployeeDeviceCode", false, "", "");

        // Set field name to bind to list
        drp_EmployeeDeviceCode.DataValueField = dtr.Columns[0].ColumnName;
        // The grid filter later parses this display text, not the value field, so the text must
        // end with the device code.
        drp_EmployeeDeviceCode.DataTextField = dtr.Columns[1].ColumnName;
        drp_EmployeeDeviceCode.DataSource = dtr;
        drp_EmployeeDeviceCode.DataBind();

    }

    public System.Drawing.Color ChangeColorOnDeviceStatusCheck(string LastCheckDate, string TimeOut)
    {
        System.Drawing.Color color;
        try
        {
            // With no timeout given, the limit is 300 seconds.
            if(String.IsNullOrEmpty(TimeOut)) TimeOut = "300";

            // If the last check was 400 seconds ago and the timeout is 300, the device shows Red.
            if (ralroNor.CommonFunction.DateDiff(ralroNor.DateInterval.Second,
            Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"),
                DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss")) > Convert.ToInt32(TimeOut))
            {

                color = System.Drawing.Color.Red;
            }
            else
            {
                color = System.Drawing.Color.GreenYellow;

            }
        }
        catch (Exception)
        {
            // A date or number that fails to parse also gives Red.
            color = System.Drawing.Color.Red;

        }
        return color;
    }

    protected void btn_Filter_OnClick(object sender, EventArgs e)
    {
        Grid_Device.Rebind();
    }

    #region Message Box

    private void MessageBox(String str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Search User In Device", "");
    }
    #endregion
}
