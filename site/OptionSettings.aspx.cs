/*
 * Shows five on/off master settings in a Telerik grid and saves them back. When the grid asks for
 * data, a two-column table is built from the settings manager's master details, with one row per
 * option name and its flag. Saving reads each grid row's checkbox as "1" or "0" and stores it
 * under that row's option name in "MasterSettings", then shows a browser alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Data;
using ralroNor.Data_Access_Layler;

public partial class OptionSettings : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void dg_CustomHeaderText_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // The grid raises this whenever it needs rows, so the table is rebuilt from stored
        // settings on each rebind.
        PopulateDataGrid();
    }

    //Method to populate the Option Settings Grid
    private void PopulateDataGrid()
    {
        DataTable dt=new DataTable();
        dt.Columns.Add("OptionName", typeof(string));
        dt.Columns.Add("IsAplicable", typeof(Boolean));

        ralroNor.Data_Access_Layler.SettingsManagement objSettingsManagement = new ralroNor.Data_Access_Layler.SettingsManagement();
       ralroNor.ClassObj.MasterDetail MasterSettings= objSettingsManagement.GetMasterSettingsDetails();

        // These names become the OptionName cell text, which the save handler passes back as the
        // setting key.
        dt.Rows.Add("SMSprovision", MasterSettings.SMSprovision);
        dt.Rows.Add("RestrictedHolidayprovision", MasterSettings.RestrictedHolidayprovision);
        dt.Rows.Add("CompOffprovision", MasterSettings.CompOffprovision);
        dt.Rows.Add("MultiShift", MasterSettings.MultiShift);
        dt.Rows.Add("ShiftRoster", MasterSettings.ShiftRoster);
        dg_CustomHeaderText.DataSource = dt;
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        ralroNor.Data_Access_Layler.SettingsManagement objSettingsManagement = new SettingsManagement();

        foreach (GridDataItem item in dg_CustomHeaderText.Items)
        {
            string ApplicableValue = "0";
            // Controls[1] expects the checkbox to be the second control in the template cell.
            if ((item["IsAplicable"].Controls[1] as CheckBox).Checked)
            {
                ApplicableValue  = "1";
            }
            objSettingsManagement.UpdateSettingsScaler("MasterSettings", item["OptionName"].Text, ApplicableValue);
        }
        MessageBox("Settings Saved Successfully.");
    }

    void MessageBox(string str)
    {
        string js = "alert('" + str + "')";
        // A block with the same type and key is registered only once per request.
        ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "Login", js, true);
    }
}
