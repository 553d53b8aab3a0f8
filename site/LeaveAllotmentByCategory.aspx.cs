/*
 * Edits, for one leave type taken from the LeaveTypeId query string, the allotment settings of
 * every employee category. When the grid asks for data, each category row is merged with its saved
 * allotment row for that leave type, or shown with zeros when none exists. On save, each grid
 * row's checkboxes and numeric boxes are read back into LeaveType objects, and only rows with a
 * non-zero yearly limit go to the data layer. Leave balances are then credited, either by starting
 * a separate console program or directly through the data layer, and a browser alert confirms the
 * save.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Telerik.Web.UI;
using ralroNor.ClassObj;
using System.Diagnostics;
using System.Data.OleDb;
using System.Net.Mail;
public partial class LeaveAllotmentByCategory : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// The grid raises this event whenever it needs rows, so PopulateDataGrid only assigns
    /// DataSource and leaves binding to the grid.
    /// </summary>
    protected void dg_LeaveAllotmentByCategory_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    private void PopulateDataGrid()
    {
        ralroNor.Data_Access_Layler.DataGridManagement objDataGridMgmt = new ralroNor.Data_Access_Layler.DataGridManagement();

        string MaxRecords = "0"; 
        // Round-tripping through Convert.ToInt32 throws if the parameter is missing or not an
        // integer, so only integer text reaches the Select filter below.
        string LeaveTypeId = Convert.ToInt32(Request.QueryString["LeaveTypeId"].ToString()).ToString(System.Globalization.CultureInfo.InvariantCulture);

        // Columns added by name alone are string-typed, which is why every value below is
        // converted with ToString.
        DataTable dt_temp = new DataTable();
        dt_temp.Columns.Add("CategoryId");
        dt_temp.Columns.Add("CategorySName");
        dt_temp.Columns.Add("IsLeaveEncashment");
        dt_temp.Columns.Add("LeaveEncashmentMinBalance");
        dt_temp.Columns.Add("IsLossOfPay");
        dt_temp.Columns.Add("IncreaseLeaveBy");
        dt_temp.Columns.Add("EmploymentCompleted");
        dt_temp.Columns.Add("YearlyLimit");
        dt_temp.Columns.Add("CarryForwardLimit");

        // Both tables are read whole, across all leave types, and narrowed to this leave type in
        // memory at the Select call.
        DataTable dt_1 = objDataGridMgmt.getDataGridRecordsWithMaxRecords("Category", "", Convert.ToInt32(MaxRecords), "", "");
        DataTable dt_2 = objDataGridMgmt.getDataGridRecordsWithMaxRecords("LeaveAllotmentByCategory", "", Convert.ToInt32(MaxRecords), "", "");

        foreach (DataRow dr_1 in dt_1.Rows)
        {
            // For LeaveTypeId 3 and CategoryId 7 the filter is "LeaveTypeId=3 and CategoryId=7";
            // FirstOrDefault yields null when the category has no saved allotment.
            DataRow dr_2 = dt_2.Select("LeaveTypeId=" + LeaveTypeId + " and CategoryId=" + Convert.ToInt64(dr_1["CategoryId"]).ToString(System.Globalization.CultureInfo.InvariantCulture)).FirstOrDefault();
            if (dr_2 == null)
                dt_temp.Rows.Add(dr_1["CategoryId"].ToString(),
                                    dr_1["CategorySName"].ToString(),
                                    "0",
                                    "0",
                                    "0",
                                    "0",
                                    "0",
                                    "0");
            else
                dt_temp.Rows.Add(dr_1["CategoryId"].ToString(),
                                    dr_1["CategorySName"].ToString(),
                                    dr_2["IsLeaveEncashment"].ToString(),
                                    dr_2["LeaveEncashmentMinBalance"].ToString(),
                                    dr_2["IsLossOfPay"].ToString(),
                                    dr_2["IncreaseLeaveBy"].ToString(),
                                    dr_2["EmploymentCompleted"].ToString(),
                                    dr_2["YearlyLimit"].ToString(),
                                    dr_2["CarryForwardLimit"].ToString());
        }

        dg_LeaveAllotmentByCategory.DataSource = dt_temp;
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        List<LeaveType> obj_LeaveAllotmentByCategories = new List<LeaveType>();

        string LeaveTypeId = Convert.ToInt32(Request.QueryString["LeaveTypeId"].ToString()).ToString(System.Globalization.CultureInfo.InvariantCulture);

        // Each cell's input is taken as Controls[1] of its template column, so a changed template
        // layout makes these casts throw InvalidCastException.
        foreach (GridDataItem item in dg_LeaveAllotmentByCategory.Items)
        {
            LeaveType objLeaveType = new LeaveType();

            RadNumericTextBox txt_LeaveEncashmentMinBalance = (RadNumericTextBox)((GridEditableItem)item)["LeaveEncashmentMinBalance"].Controls[1];
            RadNumericTextBox txt_IncreaseLeaveBy = (RadNumericTextBox)((GridEditableItem)item)["IncreaseLeaveBy"].Controls[1];
            RadNumericTextBox txt_EmploymentCompleted = (RadNumericTextBox)((GridEditableItem)item)["EmploymentCompleted"].Controls[1];
            RadNumericTextBox txt_YearlyLimit = (RadNumericTextBox)((GridEditableItem)item)["YearlyLimit"].Controls[1];
            RadNumericTextBox txt_CarryForwardLimit = (RadNumericTextBox)((GridEditableItem)item)["CarryForwardLimit"].Controls[1];

            objLeaveType.CategoryId = Convert.ToInt32(((GridEditableItem)item)["CategoryId"].Text);
            objLeaveType.IsLeaveEncashment = Convert.ToInt32(((CheckBox)((GridEditableItem)item)["IsLeaveEncashment"].Controls[1]).Checked);
            objLeaveType.IsLossOfPay = Convert.ToInt32(((CheckBox)((GridEditableItem)item)["IsLossOfPay"].Controls[1]).Checked);
            // An empty box counts as 0; otherwise the text is parsed in the current culture, so
            // "2.5" gives 2.5.
            objLeaveType.LeaveEncashmentMinBalance = txt_LeaveEncashmentMinBalance.Text == "" ? 0 : Convert.ToDouble(txt_LeaveEncashmentMinBalance.Text);
            objLeaveType.IncreaseLeaveBy = txt_IncreaseLeaveBy.Text == "" ? 0 : Convert.ToDouble(txt_IncreaseLeaveBy.Text);
            objLeaveType.EmploymentCompleted = txt_EmploymentCompleted.Text == "" ? 0 : Convert.ToInt32(txt_EmploymentCompleted.Text);
            // YearlyLimit stays a string, with an empty box turned into "0" so the check below can
            // drop the row.
            objLeaveType.YearlyLimit = txt_YearlyLimit.Text == "" ? "0" : Convert.ToString(txt_YearlyLimit.Text);
            objLeaveType.CarryForwardLimit = txt_CarryForwardLimit.Text == "" ? 0 : Convert.ToInt16(txt_CarryForwardLimit.Text);

            // Only the exact text "0" is excluded, so categories left empty or at zero are not
            // passed to UpdateLeaveAllotmentByCateGory.
            if (objLeaveType.YearlyLimit != "0")
            {
                obj_LeaveAllotmentByCategories.Add(objLeaveType);
            }
        }

        ralroNor.Data_Access_Layler.LeaveTypeManagement objLeaveTypeMgmt = new ralroNor.Data_Access_Layler.LeaveTypeManagement();
        objLeaveTypeMgmt.UpdateLeaveAllotmentByCateGory(obj_LeaveAllotmentByCategories, LeaveTypeId);

        #region LeaveAutoCredit console app
        // The console program starts only when no process with that name is running and the
        // executable sits in the application's base directory; otherwise this leave type's
        // balances are credited in the request itself.
        if(Process.GetProcessesByName("ConsoleAppLeaveAutoCredit").Length == 0 && System.IO.File.Exists(AppDomain.CurrentDomain.BaseDirectory + "ConsoleAppLeaveAutoCredit.exe"))
        { 
            ProcessStartInfo startInfo = new ProcessStartInfo(AppDomain.CurrentDomain.BaseDirectory + "ConsoleAppLeaveAutoCredit.exe");
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = true;
            Process.Start(startInfo);
        }
        else
        {
            new ralroNor.Data_Access_Layler.EmployeeLeaveEntryManagement().CreditEmployeeLeaveBalance(Convert.ToInt32(LeaveTypeId));
        }
    #endregion
            // Runs after either branch above, once the allotments have been written.
            MessageBox("Settings Saved Successfully.");
    }

    private void MessageBox(string str)
    {
        // The text goes inside single quotes unescaped, so it must contain no apostrophe or line
        // break.
        string sAlert = @"alert('" + str + "')";
        // A second block registered with the same type and key "Login" in one request is ignored;
        // true makes the framework wrap the alert in script tags.
        System.Web.UI.ScriptManager.RegisterClientScriptBlock(Page, GetType(), "Login", sAlert, true);
    }
}
