/*
 * Deletes device log entries for one company's employees, or every company's, within a date range.
 * First load fills the company drop-down. The button click turns the selection into employee
 * codes, builds a filter from them and the dates, and passes it with both dates to the delete
 * call.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using ralroNor;
using ralroNor.Data_Access_Layler;

public partial class DeleteDeviceLogs : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadCompany();
        }
    }

    private void LoadCompany()
    {
        ListManagement ListMgmt = new ListManagement();
        ListMgmt.GetItems_ComboBox("Company", drp_Company, "", false, "", false, false);
    }

    protected void btn_Generate_OnClick(object sender, EventArgs e)
    {
        EmployeeManagement EmpMgmt = new EmployeeManagement();

        string Filter = "";
        if (drp_Company.SelectedValue.ToString() != "0")
        {
            int CompanyId;
            // A value that isn't numeric stops the click with nothing deleted and no message.
            if (!int.TryParse(drp_Company.SelectedValue, out CompanyId))
            {
                return;
            }
            Filter = "CompanyId=" + CompanyId;
        }
        List<string> lstEmployees = EmpMgmt.GetDistinctEmployeeCodeInDeviceswithFilterIds(Filter);
        // The leading empty entry keeps the in-list valid when no employee codes come back.
        string Filter1 = "UserId in('',";
        foreach (string EmployeeCode in lstEmployees)
        {
            // Doubling single quotes keeps each code inside its quoted literal.
            Filter1 += "'" + (EmployeeCode ?? "").Replace("'", "''") + "',";
        }
        if (Filter1.EndsWith(","))
        {
            // Drops the trailing comma. With no codes, "in('','" becomes "in(''".
            Filter1 = Filter1.Remove(Filter1.LastIndexOf(","));
        }
        // The range covers whole days, from 00:00:00 on the start date to 23:59:59 on the end
        // date.
        Filter1 += ") and LogDate between #" + dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 00:00:00# and #" + dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + " 23:59:59#";

        DeviceManagement DeviceMgmt = new DeviceManagement();
        DeviceMgmt.DeleteDeviceLogs(Filter1, dtp_FromDate.SelectedDate.Value, dtp_ToDate.SelectedDate.Value);
        lbl_Message.Text = "Logs Deleted Successfully.";
    }
}
