/*
 * Lists configured header labels in a Telerik grid, one row per label pairing an appSettings key
 * name with the text stored under that key. Whenever the grid raises NeedDataSource, the handler
 * rebuilds the table from configuration. A private helper can show a browser alert after a
 * postback.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using Telerik.Web.UI;
using System.Data;

public partial class CustomHeaderText : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Assigning DataSource here without calling DataBind lets the grid bind at the point it
    /// chooses, including after paging or sorting.
    /// </summary>
    protected void dg_CustomHeaderText_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();

    }

    private void PopulateDataGrid()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("MainStatusCode");
        dt.Columns.Add("CustomStatusCode");
        // When a key is absent from appSettings, its value is null and that row's second cell
        // shows empty.
        dt.Rows.Add("EmployeeCustomText", ConfigurationManager.AppSettings["EmployeeCustomText"]);
        dt.Rows.Add("EmployeeCodeCustomText", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
        dt.Rows.Add("EmployeeNameCustomText", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        dt.Rows.Add("CompanyCustomText", ConfigurationManager.AppSettings["CompanyCustomText"]);
        dt.Rows.Add("DepartmentCustomText", ConfigurationManager.AppSettings["DepartmentCustomText"]);
        dt.Rows.Add("CategoryCustomText", ConfigurationManager.AppSettings["CategoryCustomText"]);
        dt.Rows.Add("DesignationCustomText", ConfigurationManager.AppSettings["DesignationCustomText"]);
        dt.Rows.Add("EmploymentTypeCustomText", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
        dt.Rows.Add("GradeCustomText", ConfigurationManager.AppSettings["GradeCustomText"]);
        dt.Rows.Add("TeamCustomText", ConfigurationManager.AppSettings["TeamCustomText"]);
        dt.Rows.Add("UIDNoCustomText", ConfigurationManager.AppSettings["UIDNoCustomText"]);
        dt.Rows.Add("PANNoCustomText", ConfigurationManager.AppSettings["PANNoCustomText"]);
        dt.Rows.Add("VoterIdNoCustomText", ConfigurationManager.AppSettings["VoterIdNoCustomText"]);
        dg_CustomHeaderText.DataSource = dt;
    }

    private void MessageBox(string str)
    {
        // JavaScriptStringEncode escapes quotes so the message cannot close the alert's string
        // literal early.
        string strJavaScript = "alert('" + HttpUtility.JavaScriptStringEncode(str) + "')";
        // The fixed key "Login" means only the first alert registered in a request is emitted.
        ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "Login", strJavaScript, true);
    }
}
