/*
 * Lists payroll month records in a Telerik grid, wires each row's edit link to a client-side
 * ShowEditForm call, and deletes a record by its id. The grid gets its rows through
 * NeedDataSource, which calls PopulateDataGrid. The delete handler cancels the grid's own delete,
 * calls the data layer, shows the returned message, and rebinds so NeedDataSource runs again. A
 * configured label replaces the token "AttMonth" in the column headers and the alert text.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ralroNor;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;

public partial class AttendanceMonth : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }

    protected void Grid_AttMonth_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    public void PopulateDataGrid()
    {
        DataGridManagement DG_Mgmt = new DataGridManagement();

        string WhereClause = "0";


        DataTable dt = DG_Mgmt.getDataGridRecordsWithMaxRecords("PRoll_Month", "", Convert.ToInt32(WhereClause), "", "");

        Grid_AttMonth.DataSource = dt;

        ///
        /// The period label can be customized through configuration
        ///         
        string AttMonthCustomText = ConfigurationManager.AppSettings["AttMonthCustomText"];
        // Columns are picked by position, so reordering the grid's columns changes which headers
        // get the label; if the setting is absent, Replace with a null value just removes the
        // token.
        Grid_AttMonth.Columns[1].HeaderText = Grid_AttMonth.Columns[1].HeaderText.Replace("AttMonth", AttMonthCustomText);
        Grid_AttMonth.Columns[2].HeaderText = Grid_AttMonth.Columns[2].HeaderText.Replace("AttMonth", AttMonthCustomText);


    }

    protected void Grid_AttMonth_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink EditLink = (HyperLink)e.Item.FindControl("EditLink");            
            EditLink.Attributes["href"] = "javascript:void(0);";
            // For a row at index 3 with id 12, this gives return ShowEditForm('12','3'); the key
            // lookup needs PayrollMonthId among the grid's data keys.
            EditLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["PayrollMonthId"], e.Item.ItemIndex);
        }        
    }   

    protected void Grid_AttMonth_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's built-in delete, since the record is removed through
        // AttMonthManagement instead.
        e.Canceled = true;
        e.Item.Selected = true;

        ImageButton imgBtn = e.CommandSource as ImageButton;
        GridDataItem item = imgBtn.NamingContainer as GridDataItem;

        // Convert.ToInt32 below throws if this cell text is not numeric.
        string Id = item["PayrollMonthId"].Text;

        AttMonthManagement AttMgmt = new AttMonthManagement();
        string RowsAffected = AttMgmt.DeleteAttMonth(Convert.ToInt32(Id));
        
        // MessageBox swaps the "Failure" icon for the success image when the returned text
        // contains "Success".
        MessageBox(RowsAffected, "Failure");

        Grid_AttMonth.Rebind();

    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string AttMonthCustomText = ConfigurationManager.AppSettings["AttMonthCustomText"];
        // The check is case-sensitive, so "success" in lower case still shows the failure alert.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("AttMonth", AttMonthCustomText), 400, 40, "AttMonth".Replace("AttMonth", AttMonthCustomText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("AttMonth", AttMonthCustomText), 400, 40, "AttMonth".Replace("AttMonth", AttMonthCustomText), "", "Images//success.png");
        }
    }
}
