/*
 * Code-behind for a page that lists one employee's documents in a RadGrid and lets the user
 * download, save and delete them. The grid asks for data through NeedDataSource, which filters by
 * the EmployeeId query-string value. A download link reads the row's id and extension, fetches the
 * file from the configured repository and streams it back as an attachment named with the
 * EmployeeCode query-string value. Saving and deleting go through EmployeeManagement; a delete
 * then rebinds the grid, which runs NeedDataSource again.
 */
#region Using Directives

using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts; 

using Telerik.Web.UI;

using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using System.Net;
using System.IO;
#endregion

public partial class EmployeeDocuments : System.Web.UI.Page
{
    #region Grid EmployeeDocuments

    protected void Grid_EmployeeDocuments_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataGridManagement datamanagenet = new DataGridManagement();
        string result = "0";
        string employeeId = Request.QueryString["EmployeeId"];
        int parsedEmployeeId;
        // Only a parsed integer reaches the filter, so "42" gives "EmployeeId=42" while a missing
        // or non-numeric id gives "1=0", which matches no row and leaves the grid empty.
        string filter = int.TryParse(employeeId, out parsedEmployeeId) ? "EmployeeId=" + parsedEmployeeId : "1=0";
        DataTable getDatable = datamanagenet.getDataGridRecordsWithMaxRecords("EmployeeDocuments", filter, Convert.ToInt32(result), "", "");
        // Only the DataSource is set; RadGrid binds itself after NeedDataSource, so no DataBind
        // call is made here.
        Grid_EmployeeDocuments.DataSource = getDatable;
    }

    protected void btnlnk_Click(object sender, EventArgs e)
    {
        LinkButton button = sender as LinkButton;
        // The link's NamingContainer is its grid row, so cells can be read by column unique name.
        GridDataItem item = button.NamingContainer as GridDataItem;
        string extension = item["Extension"].Text;
        string employeeDocumentId = item["EmployeeDocumentId"].Text;
        string employeeCode = Request.QueryString["EmployeeCode"];

        // Code "E01", link text "Passport" and extension ".pdf" give the download name
        // "E01_Passport.pdf", while the stored file is named by document id, such as "17.pdf".
        string filename = employeeCode + "_" + button.Text + extension;
        SettingsManagement objManagement = new SettingsManagement();
        MasterDetail objMasterDetail = objManagement.GetMasterSettingsDetails();
        string filepath = objMasterDetail.EmployeeDocumentRepository + "/" + employeeDocumentId + extension;
        WebClient User = new WebClient();
        HttpResponse Response = HttpContext.Current.Response;

        // The response is cleared so that only the file bytes and the attachment header are sent.
        Response.Clear();
        Response.ClearContent();
        Response.ClearHeaders();
        Response.Buffer = true;
        Response.AddHeader("Content-Disposition", "attachment;filename=\"" + filename + "\"");
        // The whole file is read into memory; a failed fetch throws before any bytes are written.
        byte[] data = User.DownloadData(filepath);
        Response.BinaryWrite(data);
        // Ending the response stops page processing, so no page markup follows the file bytes.
        Response.End();
    }
    #endregion

    #region Edit And Update Document

    protected void Grid_Document_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if ((e.Item is GridEditFormItem) && (e.Item.IsInEditMode))
        {
            // Cancelling stops RadGrid's own update handling, because the save is done by
            // SaveDocumentDetails instead.
            e.Canceled = true;
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            SaveDocumentDetails(editform);
        }
    }

    private void SaveDocumentDetails(GridEditFormItem editform)
    {
        System.Collections.Hashtable editedValues = new System.Collections.Hashtable();
        TextBox txt_DocumentTitle = editform.FindControl("txt_DocumentTitle") as TextBox;
        FileUpload fld_EmployeeDocument = editform.FindControl("fld_EmployeeDocument") as FileUpload;
        SystemUser objUser = Session["objSystemUser"] as SystemUser;
        Label lbl_Message = editform.FindControl("lbl_Message") as Label;
        string employeeId = Request.QueryString["EmployeeId"];

        // A blank or whitespace-only title stops the save before anything is stored.
        if (txt_DocumentTitle.Text.Trim() == "")
        {
            lbl_Message.Text = "Please enter DocumentTitle.";
            return;
        }
        else
        {
            editedValues.Add("DocumentTitle", txt_DocumentTitle.Text.Trim());
        }
        editedValues.Add("EmployeeId", employeeId);
        editedValues.Add("UploadedDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        // A missing session user makes this line throw.
        editedValues.Add("LastModifiedBy", objUser.LoginName);

        // A record is stored only when a file is posted; a title alone only shows a message.
        if (fld_EmployeeDocument.HasFile)
        {
            string Extension = System.IO.Path.GetExtension(fld_EmployeeDocument.PostedFile.FileName);
            editedValues.Add("Extension", Extension);
            EmployeeManagement objEmployeeManagement = new EmployeeManagement();
            // The record is written first because the id it returns names the file, for example
            // "17" plus ".docx" gives "EmployeesDocuments/17.docx".
            string documentid = objEmployeeManagement.AddEditDocument(editedValues);
            fld_EmployeeDocument.PostedFile.SaveAs(Server.MapPath("~/EmployeesDocuments") + "/" + documentid + Extension);

            lbl_Message.Text = "Document Saved Successfully.";
        }
        else
        {
            lbl_Message.Text = "Please select the Document.";
        }
    }


    #endregion

    #region Delete Document

    protected void Grid_Document_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling stops the grid's own delete, which is done by DeleteDocument instead.
        e.Canceled = true;
        e.Item.Selected = true;
        ImageButton btnDelete = e.CommandSource as ImageButton;
        GridDataItem item = btnDelete.NamingContainer as GridDataItem;
        string gEmpDocumentId = item["EmployeeDocumentId"].Text;
       

        EmployeeManagement objEmp = new EmployeeManagement();
        objEmp.DeleteDocument(gEmpDocumentId);
        RadWindowManager1.RadAlert("Employee Document Successfully.", 400, 40, "Employee Document", "");
        // Rebind raises NeedDataSource, so PopulateDataGrid reloads the rows without the deleted
        // one.
        Grid_EmployeeDocuments.Rebind();
    }
    #endregion
}
