/*
 * Shows status code settings in a Telerik grid, lets the user add blank rows, and saves them. The
 * table is loaded from the data access layer once and then kept in ViewState, so every rebind and
 * added row works on the same copy. Saving calls SaveCustomizeSettings, clears CommonFunction's
 * static table and shows an alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using System.Data.SqlClient;
using ralroNor;
using System.Data.OleDb;
using System.Web.Configuration;

public partial class CustomizeStatusCodeSettings : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void dg_CustomizeStatusCode_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        ralroNor.Data_Access_Layler.CustomizeStatusCodeManagement objCustomizeStatusCodeManagement = new ralroNor.Data_Access_Layler.CustomizeStatusCodeManagement();
        DataTable objCustomizeStatusCodeDataTable = new DataTable();
        // Only the first bind queries the database. Later binds reuse the ViewState copy, so rows
        // added before saving survive postbacks.
        if (ViewState["objCustomizeStatusCodeDataTable"] == null)
            objCustomizeStatusCodeDataTable = objCustomizeStatusCodeManagement.getCustomizeStatusCode();
        else
            objCustomizeStatusCodeDataTable = ViewState["objCustomizeStatusCodeDataTable"] as DataTable;
        
        dg_CustomizeStatusCode.DataSource = objCustomizeStatusCodeDataTable;
        ViewState["objCustomizeStatusCodeDataTable"] = objCustomizeStatusCodeDataTable;
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveCustomizeSettings();
        CommonFunction.objCustomizeStatusCodeDataTable = null;
        MessageBox("Settings Saved Successfully.");
    }

    protected void btn_AddRow_OnClick(object sender, EventArgs e)
    {
        DataTable _objCustomizeStatusCodeDataTable = ViewState["objCustomizeStatusCodeDataTable"] as DataTable;
        // The two empty strings fill the table's first two columns. This needs NeedDataSource to
        // have already stored the table in ViewState.
        _objCustomizeStatusCodeDataTable.Rows.Add("", "");
        ViewState["objCustomizeStatusCodeDataTable"] = _objCustomizeStatusCodeDataTable;
        dg_CustomizeStatusCode.Rebind();
    }

    #region Message Box

    private void MessageBox(string str)
    {
        // The message is placed between single quotes inside a JavaScript alert call.
        string s = "alert('" + str + "')";

        ScriptManager.RegisterClientScriptBlock(this.Page,
          this.GetType(), "Login", s, true);
    }
    #endregion
}
