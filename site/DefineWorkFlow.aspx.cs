/*
 * Lists approval workflows in a Telerik RadGrid and lets the user delete them. The grid's
 * NeedDataSource event calls PopulateDataGrid, which loads "ApprovalWorkFlow" records through
 * DataGridManagement. ItemCreated wires each row's edit link to the client-side ShowEditForm
 * function. Delete calls DefineWorkFlowManagement, shows the returned text through MessageBox,
 * then rebinds so NeedDataSource reloads the rows.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using ralroNor.Data_Access_Layler;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;

using System.Net.Mail;


using Telerik.Web.UI;
public partial class DefineWorkFlow : System.Web.UI.Page
{  
    
    protected void Page_Load(object sender, EventArgs e)
    {
       
    }
    protected void Grid_DefineWorkFlow_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataGridManagement _DataGridManagement = new DataGridManagement();
        string MaxUserCount = "0";
        // The max-record argument comes from the string "0", so 0 is passed.
        DataTable Dt_ExpenseClaim = _DataGridManagement.getDataGridRecordsWithMaxRecords("ApprovalWorkFlow", "", Convert.ToInt32(MaxUserCount), "", "");
        Grid_DefineWorkFlow.DataSource = Dt_ExpenseClaim;
    }
    protected void Grid_DefineWorkFlow_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink hlk = (HyperLink)e.Item.FindControl("EditLink");
            // With a void href the link does not navigate, and the onclick handler runs
            // ShowEditForm with the row's ApprovalWorkFlowId key and its item index.
            hlk.Attributes["href"] = "javascript:void(0);";
            hlk.Attributes["onclick"] = string.Format("return ShowEditForm('{0}','{1}');",
                e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["ApprovalWorkFlowId"], e.Item.ItemIndex);
        }
    }
    protected void Grid_DefineWorkFlow_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's own delete handling, so DeleteWorkFlow below is what removes
        // the record.
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem grdItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        // The id is read from the cell text, so that column must be rendered, and Convert.ToInt32
        // throws if the text is not numeric.
        string ApprovalWorkFlowId = grdItem["ApprovalWorkFlowId"].Text;
        DefineWorkFlowManagement _ObjMasterManagement = new DefineWorkFlowManagement();
        string DeleteResult = _ObjMasterManagement.DeleteWorkFlow(Convert.ToInt32(ApprovalWorkFlowId));
        // "Failure" is only the default; MessageBox switches to the success icon when the result
        // contains "Success".
        MessageBox(DeleteResult, "Failure");
        // Rebind raises NeedDataSource, so PopulateDataGrid reloads the rows without the deleted
        // one.
        Grid_DefineWorkFlow.Rebind();
    }  
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string CustomeTextInformationMessage = System.Configuration.ConfigurationManager.AppSettings["DefineWorkFlowCustomText"];
        // For example, a result of "Delete Success" gets the success image.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            // Each "DefineWorkFlow" in the message is replaced by the configured text, and the
            // title is exactly that text.
            RadWindowManager1.RadAlert(str.Replace("DefineWorkFlow", CustomeTextInformationMessage),
                                400,
                                40,
                                "DefineWorkFlow".Replace("DefineWorkFlow", CustomeTextInformationMessage),
                                "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("DefineWorkFlow", CustomeTextInformationMessage),
                                400,
                                40,
                                "DefineWorkFlow".Replace("DefineWorkFlow", CustomeTextInformationMessage),
                                "",
                                "Images//success.png");           
        }
    }
}
