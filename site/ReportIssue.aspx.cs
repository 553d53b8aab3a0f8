/*
 * Shows, adds and deletes rows of the ClientIssues table through an OleDb connection named
 * "ReportIssue", limited to the activation code of the MasterDetail held in
 * Session["objMasterDetail"]. The grid's NeedDataSource handler loads rows through
 * PopulateDataGrid. The update and delete handlers write to the table, then call Rebind, which
 * raises NeedDataSource again so the grid reloads. Each result is reported in a RadAlert popup.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using System.Data.OleDb;
using System.IO;
using ralroNor.ClassObj;

public partial class ReportIssue : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
    protected void Grid_ClientIssue_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // Runs whenever the grid needs rows, including after each Rebind call below.
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataTable tblClientIssue = new DataTable();
        string ssql = "Select * from ClientIssues where ActivationCode=@ActivationCode";
        OleDbConnection conn = new OleDbConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ReportIssue"].ConnectionString);
        conn.Open();
        OleDbCommand cmd = new OleDbCommand(ssql, conn);
        // The session must hold a MasterDetail, since the as-cast otherwise yields null and the
        // member access throws; appending "" turns a null code into an empty string.
        cmd.Parameters.AddWithValue("@ActivationCode", (Session["objMasterDetail"] as MasterDetail).Activationcode + "");
        OleDbDataAdapter adp = new OleDbDataAdapter(cmd);
        adp.Fill(tblClientIssue);
        // Only DataSource is set: within NeedDataSource the grid binds itself, so no DataBind call
        // is needed.
        Grid_ClientIssue.DataSource = tblClientIssue;

    }
    protected void Grid_ClientIssue_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancelling stops the grid's own update handling; the row is written by
            // SaveClientIssueDetails instead.
            e.Canceled = true;
            GridEditableItem editedItem = e.Item as GridEditableItem;
            string ClientIssueId = "0";

            // A negative ItemIndex has no data key entry, so the id stays "0" in that case.
            if (e.Item.ItemIndex >= 0)
            {
                // DataKeyValues holds a Hashtable per row keyed by the grid's data key names, so
                // "ClientIssueId" must be one of them or ToString is called on null.
                ClientIssueId = ((Hashtable)(editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["ClientIssueId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            SaveClientIssueDetails(editform, Convert.ToInt32(ClientIssueId));
        }
    }
    private void SaveClientIssueDetails(GridEditFormItem editform, int ClientIssueId)
    {
        TextBox txtAssigneeContactNo = editform.FindControl("txt_Description") as TextBox;
        RadAsyncUpload dlFileName = editform.FindControl("dlFileName") as RadAsyncUpload;
        // Text timestamp to the minute in server local time; this format sorts correctly as a
        // string.
        string OpenTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        // With no upload, a zero-length array is stored in AttachedFile.
        byte[] data = new byte[0];
        if (dlFileName.UploadedFiles.Count > 0)
        {
            // Only the first uploaded file is read, whole into memory, so its length must fit in
            // an int.
            Stream stream = dlFileName.UploadedFiles[0].InputStream;
            BinaryReader reader = new BinaryReader(stream);
            data = reader.ReadBytes((int)stream.Length);
        }
        // OleDb binds parameters by position, not name, so the AddWithValue calls below must stay
        // in this column order.
        string ssql = "Insert into ClientIssues(AssigneName,AssigneeContactNo,OpenTime,Status,ActivationCode,Description,AttachedFile) values(@AssigneName,@AssigneeContactNo,@OpenTime,@Status,@ActivationCode,@Description,@AttachedFile)";
        OleDbConnection conn = new OleDbConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ReportIssue"].ConnectionString);
        conn.Open();
        OleDbCommand cmd = new OleDbCommand(ssql, conn);
        cmd.Parameters.AddWithValue("@AssigneName", "ss");
        cmd.Parameters.AddWithValue("@AssigneeContactNo", "ss");
        cmd.Parameters.AddWithValue("@OpenTime", OpenTime);
        cmd.Parameters.AddWithValue("@Status", "Open");
        cmd.Parameters.AddWithValue("@ActivationCode", (Session["objMasterDetail"] as MasterDetail).Activationcode);
        cmd.Parameters.AddWithValue("@Description", txtAssigneeContactNo.Text);
        cmd.Parameters.AddWithValue("@AttachedFile", data);
        cmd.ExecuteNonQuery();
        // Raises NeedDataSource so the new row appears.
        Grid_ClientIssue.Rebind();
        MessageBox("Issue Reported Succesfully. We will get back to you with 48 Hrs.");
    }

    protected void Grid_ClientIssue_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelled so the grid skips its own delete; the row is removed by the SQL below.
        e.Canceled = true;
        e.Item.Selected = true;
        // The delete command must come from an ImageButton inside a data row, whose
        // NamingContainer is that row.
        GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        // Cell text of the ClientIssueId column; it must be numeric for Convert.ToInt32 below.
        string ClientIssueId = dataItem["ClientIssueId"].Text;
        string ssql = "Delete from ClientIssues where ClientIssueId=@ClientIssueId";
        OleDbConnection conn = new OleDbConnection(System.Configuration.ConfigurationManager.ConnectionStrings["ReportIssue"].ConnectionString);
        conn.Open();
        OleDbCommand cmd = new OleDbCommand(ssql, conn);
        cmd.Parameters.AddWithValue("@ClientIssueId", Convert.ToInt32(ClientIssueId));
        cmd.ExecuteNonQuery();
        Grid_ClientIssue.Rebind();
        MessageBox("Record Deleted Succesfully.");
    }
    private void MessageBox(string str)
    {
        // Client alert 400 by 40 pixels with a fixed title; the empty last argument means no
        // callback function.
        RadWindowManager1.RadAlert(str, 400, 40, "Reported Issue", "");
    }
    #region Controls

    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
    
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;

    protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;

    protected global::Telerik.Web.UI.RadGrid Grid_ClientIssue;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    #endregion
}
