/// <summary>
/// Serves a Telerik grid page for listing, filtering, editing and deleting candidate records and
/// for downloading their resume files. On each request the grid's toolbar and edit and delete
/// columns are first set from the session user's admin flag and permission ids. The grid pulls its
/// rows through NeedDataSource, which builds a SQL where clause from the keyword box and date
/// range, so the filter button only has to rebind. ItemDataBound fills edit forms, UpdateCommand
/// saves them, and an uploaded resume is stored under the candidate's name, which is the name the
/// download link later searches for.
/// </summary>
public class Candidates : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
    
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    
    protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    
    protected global::Telerik.Web.UI.RadFormDecorator FormDecorator1;
    
    protected global::System.Web.UI.WebControls.Label Label1;
    
    protected global::System.Web.UI.WebControls.TextBox txt_Keywords;
    
    protected global::System.Web.UI.WebControls.Label Label2;
    
    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;
    
    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;
    
    protected global::System.Web.UI.WebControls.Label Label3;
    
    protected global::System.Web.UI.WebControls.TextBox txt_ResumeSearch;
    
    protected global::Telerik.Web.UI.RadButton btn_Filter;
    
    protected global::Telerik.Web.UI.RadGrid Grid_Candidate;
    
    protected global::System.Web.UI.WebControls.ObjectDataSource Objectdatasource1;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Gives typed access to the request's profile object by casting Context.Profile.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Gives typed access to the running application object by casting Context.ApplicationInstance.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Runs on every request, postbacks included, so the grid's command bar and edit and delete
    /// columns are set again before any grid event is handled.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
        this.CheckLoginUserPermission();
    }
    
    /// <summary>
    /// The grid raises this whenever it needs rows, such as on first load, paging, sorting or
    /// Rebind, so the filter boxes are read fresh each time.
    /// </summary>
    protected void Grid_Candidate_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e) {
        PopulateDataGrid();
    }
    
    /// <summary>
    /// Rebind makes the grid raise NeedDataSource again, so the current filter values take effect
    /// through PopulateDataGrid.
    /// </summary>
    protected void btn_Filter_OnClick(object sender, System.EventArgs e) {
        Grid_Candidate.Rebind();
    }
    
    /// <summary>
    /// Builds the where clause as a chain of conditions that each end in "and", and the chain
    /// always closes with "CandidateId&gt;0". For example, the keyword O'Neil alone gives "
    /// Keywords like '%O''Neil%' and  CandidateId&gt;0".
    /// </summary>
    public void PopulateDataGrid() {
        ralroNor.Data_Access_Layler.DataGridManagement DataGridManagement = new ralroNor.Data_Access_Layler.DataGridManagement();
        // Converted to the integer 0 and passed as the maximum-record argument of the grid query.
        string StrMaxRecords = "0";
        string strwhere = "";
        if ((this.txt_Keywords.Text != "")) {
            // Doubling each single quote keeps the keyword inside its SQL string literal.
            strwhere = (strwhere + (" Keywords like \'%" + (this.txt_Keywords.Text.Replace("\'", "\'\'") + "%\' and ")));
        }
        // The date filter applies only when both pickers have a date; with only one picked, no
        // date condition is added.
        if (((this.dtp_FromDate.SelectedDate != null) 
                    && (this.dtp_ToDate.SelectedDate != null))) {
            // Both dates are written as yyyy-MM-dd text. The trailing "and" has no space after it,
            // and the leading space of " CandidateId>0" separates the two.
            strwhere = (strwhere + (" DateOfApplication between \'" + (this.dtp_FromDate.SelectedDate.Value.ToString("yyyy-MM-dd") + ("\' and \'" + (this.dtp_ToDate.SelectedDate.Value.ToString("yyyy-MM-dd") + "\' and")))));
        }
        strwhere = (strwhere 
                    + " CandidateId>0");
        System.Data.DataTable Candidate_dt = DataGridManagement.getDataGridRecordsWithMaxRecords("Candidate", strwhere, System.Convert.ToInt32(StrMaxRecords), "", "");
        // Only the data source is set here; NeedDataSource binds it afterwards, so calling
        // DataBind here is not needed.
        this.Grid_Candidate.DataSource = Candidate_dt;
    }
    
    /// <summary>
    /// Requires a SystemUser in session under "objSystemUser". Admins get the grid as the markup
    /// defines it. Other users start with the command bar and the edit and delete columns hidden,
    /// and each permission id then changes them in list order.
    /// </summary>
    private void CheckLoginUserPermission() {
        ralroNor.ClassObj.SystemUser objSystemUser = (this.Session["objSystemUser"] as ralroNor.ClassObj.SystemUser);
        if ((System.Convert.ToBoolean(objSystemUser.IsAdmin) == false)) {
            this.Grid_Candidate.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
            this.Grid_Candidate.Columns.FindByUniqueName("EditColumn").Visible = false;
            this.Grid_Candidate.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            // PermissionIds is read as a list of shorts; the cast to short[] fails if it holds any
            // other element type.
            short[] permissionIds = (short[])objSystemUser.PermissionIds.ToArray(typeof(short));
            // Order matters because later ids override earlier ones. With ids {15, 16}, the
            // command bar is shown at the top and the edit column is visible. With {15, 14}, id 14
            // hides the command bar again.
            for (int cnt = 0; (cnt < permissionIds.Length); cnt = (cnt + 1)) {
                short permissionId = permissionIds[cnt];
                if ((permissionId == 14)) {
                    this.Grid_Candidate.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
                    this.Grid_Candidate.Columns.FindByUniqueName("EditColumn").Visible = false;
                    this.Grid_Candidate.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if ((permissionId == 15)) {
                    this.Grid_Candidate.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.Top;
                }
                if ((permissionId == 16)) {
                    this.Grid_Candidate.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if ((permissionId == 17)) {
                    this.Grid_Candidate.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }
    
    /// <summary>
    /// Fills the edit form each time it is bound in edit mode. A form whose ItemIndex is negative
    /// keeps CandidateId "0" and gets only the vacancy list, so its fields start empty.
    /// </summary>
    protected void Grid_Candidate_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e) {
        if (((e.Item is Telerik.Web.UI.GridEditFormItem) 
                    && e.Item.IsInEditMode)) {
            Telerik.Web.UI.GridEditableItem _insertElement = (e.Item as Telerik.Web.UI.GridEditableItem);
            string CandidateId = "0";
            if ((e.Item.ItemIndex >= 0)) {
                // The row's CandidateId comes from the grid's stored data keys, so CandidateId
                // must be listed among the table view's DataKeyNames.
                CandidateId = (((System.Collections.Hashtable)(_insertElement.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["CandidateId"].ToString());
            }
            Telerik.Web.UI.GridEditFormItem editform = ((Telerik.Web.UI.GridEditFormItem)(e.Item));
            // The vacancy items must be loaded before LoadCandidateDetails sets
            // drp_Vacancy.SelectedValue, so that the stored vacancy id finds its item.
            this.LoadVacancy(editform);
            if ((CandidateId != "0")) {
                this.LoadCandidateDetails(editform, CandidateId);
            }
        }
    }
    
    /// <summary>
    /// Fills the form's drp_Vacancy list from the Vacancy list source.
    /// </summary>
    private void LoadVacancy(Telerik.Web.UI.GridEditFormItem editform) {
        ralroNor.Data_Access_Layler.ListManagement ListManagement = new ralroNor.Data_Access_Layler.ListManagement();
        ListManagement.GetItems_ComboBox("Vacancy", (editform.FindControl("drp_Vacancy") as System.Web.UI.WebControls.DropDownList), "", false, "", false, false);
    }
    
    /// <summary>
    /// Handles the edit form's submit. CandidateId is read from the data keys as in ItemDataBound;
    /// it stays 0 for a form whose ItemIndex is negative.
    /// </summary>
    protected void Grid_Candidate_UpdateCommand(object source, Telerik.Web.UI.GridCommandEventArgs e) {
        if (((e.Item is Telerik.Web.UI.GridEditFormItem) 
                    && e.Item.IsInEditMode)) {
            // Cancelling stops the grid's own update handling, so SaveCandidateDetails alone
            // writes the record.
            e.Canceled = true;
            Telerik.Web.UI.GridEditableItem _insertElement = (e.Item as Telerik.Web.UI.GridEditableItem);
            string CandidateId = "0";
            if ((e.Item.ItemIndex >= 0)) {
                CandidateId = (((System.Collections.Hashtable)(_insertElement.OwnerTableView.DataKeyValues[e.Item.ItemIndex]))["CandidateId"].ToString());
            }
            Telerik.Web.UI.GridEditFormItem editform = ((Telerik.Web.UI.GridEditFormItem)(e.Item));
            this.SaveCandidateDetails(editform, System.Convert.ToInt32(CandidateId));
        }
    }
    
    /// <summary>
    /// Gathers the form's values into a hashtable keyed by column name and passes it to
    /// AddorEditCandidate with a where clause. The where clause is empty for CandidateId 0; for
    /// CandidateId 7 it is " CandidateId=7".
    /// </summary>
    private void SaveCandidateDetails(Telerik.Web.UI.GridEditFormItem editform, int CandidateId) {
        System.Web.UI.WebControls.TextBox txt_CandidateName = (editform.FindControl("txt_Name") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_City = (editform.FindControl("txt_City") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_State = (editform.FindControl("txt_State") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_PostalCode = (editform.FindControl("txt_PostalCode") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_Country = (editform.FindControl("txt_Country") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_MobileNumber = (editform.FindControl("txt_MobileNumber") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_eMail = (editform.FindControl("txt_eMail") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_Address = (editform.FindControl("txt_Address") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.RadioButtonList rbtn_MaritalStatus = (editform.FindControl("rbtn_MaritalStatus") as System.Web.UI.WebControls.RadioButtonList);
        System.Web.UI.WebControls.TextBox txt_Keywords = (editform.FindControl("txt_Keywords") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_Comment = (editform.FindControl("txt_Comment") as System.Web.UI.WebControls.TextBox);
        Telerik.Web.UI.RadDatePicker DTP_DateOfApplication = (editform.FindControl("DTP_DateOfApplication") as Telerik.Web.UI.RadDatePicker);
        Telerik.Web.UI.RadAsyncUpload RadAsyncUpload = (editform.FindControl("dlFileName") as Telerik.Web.UI.RadAsyncUpload);
        System.Web.UI.WebControls.DropDownList drp_Vacancy = (editform.FindControl("drp_Vacancy") as System.Web.UI.WebControls.DropDownList);
        System.Web.UI.WebControls.DropDownList drp_Status = (editform.FindControl("drp_Status") as System.Web.UI.WebControls.DropDownList);
        string strWhere = string.Empty;
        System.Collections.Hashtable htInput = new System.Collections.Hashtable();
        htInput.Add("CandidateId", CandidateId);
        if ((CandidateId != 0)) {
            strWhere = (" CandidateId=" + CandidateId.ToString());
        }
        htInput.Add("CandidateName", txt_CandidateName.Text.Trim());
        // On a list control, Text gets and sets SelectedValue, so the status is stored by value.
        htInput.Add("CandidateStatus", drp_Status.Text.Trim());
        htInput.Add("Address", txt_Address.Text.Trim());
        htInput.Add("City", txt_City.Text.Trim());
        htInput.Add("State", txt_State.Text.Trim());
        htInput.Add("ZipCode", txt_PostalCode.Text.Trim());
        htInput.Add("Country", txt_Country.Text.Trim());
        htInput.Add("MobileNumber", txt_MobileNumber.Text.Trim());
        htInput.Add("eMail", txt_eMail.Text.Trim());
        htInput.Add("Keywords", txt_Keywords.Text.Trim());
        htInput.Add("Comment", txt_Comment.Text.Trim());
        // Requires a date to be picked, since Value is read without a check.
        htInput.Add("DateOfApplication", DTP_DateOfApplication.SelectedDate.Value.ToString("yyyy-MM-dd"));
        // Stores the selected item's text, and LoadCandidateDetails compares this text with
        // "Single". A radio item must be selected here.
        htInput.Add("MaritialStatus", rbtn_MaritalStatus.SelectedItem.Text);
        htInput.Add("VacancyId", drp_Vacancy.SelectedValue);
        // Only the first uploaded file is kept. It is saved as the untrimmed candidate name plus
        // the upload's extension and replaces any file with that name. The file is written before
        // the database call runs.
        if ((RadAsyncUpload.UploadedFiles.Count > 0)) {
            string strCandidateResumeServerPath = Server.MapPath(("~/CandidateResumes/" + (txt_CandidateName.Text + RadAsyncUpload.UploadedFiles[0].GetExtension())));
            RadAsyncUpload.UploadedFiles[0].SaveAs(strCandidateResumeServerPath, true);
        }
        ralroNor.Data_Access_Layler.CandidateManagement CandidateManagement = new ralroNor.Data_Access_Layler.CandidateManagement();
        string result = CandidateManagement.AddorEditCandidate(htInput, strWhere);
        // Shows whatever message text AddorEditCandidate returns.
        this.MessageBox(result);
    }
    
    /// <summary>
    /// Streams a resume named after the row's CandidateName data key. The lookup tries name.doc,
    /// then name.docx, then the first file matching name.*; for example, a folder holding only
    /// abc.pdf yields abc.pdf. If nothing matches, it returns without writing a response.
    /// </summary>
    protected void btnlnk_Click(object sender, System.EventArgs e) {
        System.Web.UI.WebControls.LinkButton lnkdownload = (sender as System.Web.UI.WebControls.LinkButton);
        Telerik.Web.UI.GridDataItem dataItem = (lnkdownload.NamingContainer as Telerik.Web.UI.GridDataItem);
        string CandidateName = dataItem.GetDataKeyValue("CandidateName").ToString();
        // Registering the link for a full postback lets the file download bypass the partial AJAX
        // update.
        System.Web.UI.ScriptManager.GetCurrent(this.Page).RegisterPostBackControl(lnkdownload);
        string strExtn = ".doc";
        string CandidateResumeServerPath = Server.MapPath(("~/CandidateResumes/" + (CandidateName + ".doc")));
        if ((System.IO.File.Exists(CandidateResumeServerPath) == false)) {
            strExtn = ".docx";
            CandidateResumeServerPath = Server.MapPath(("~/CandidateResumes/" + (CandidateName + ".docx")));
        }
        if ((System.IO.File.Exists(CandidateResumeServerPath) == false)) {
            // Directory.GetFiles does not promise any order, so with several matches the first one
            // returned is sent.
            string[] resumeFiles = System.IO.Directory.GetFiles(Server.MapPath("~/CandidateResumes/"), (CandidateName + ".*"));
            if ((resumeFiles.Length == 0)) {
                return;
            }
            CandidateResumeServerPath = resumeFiles[0];
            strExtn = System.IO.Path.GetExtension(CandidateResumeServerPath);
        }
        // The page output is cleared so the response body holds only the file, and Response.End
        // stops the rest of the page from rendering.
        Response.Clear();
        Response.ContentType = "application/octet-stream";
        Response.AddHeader("Content-Disposition", ("attachment; filename=" + (CandidateName + strExtn)));
        Response.WriteFile(CandidateResumeServerPath);
        Response.End();
    }
    
    /// <summary>
    /// Cancelling skips the grid's own delete. The id is read from the row's CandidateId cell text,
    /// so that column must render the plain number.
    /// </summary>
    protected void Grid_Candidate_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e) {
        e.Canceled = true;
        e.Item.Selected = true;
        System.Web.UI.WebControls.ImageButton imgdelete = (e.CommandSource as System.Web.UI.WebControls.ImageButton);
        Telerik.Web.UI.GridDataItem item = (imgdelete.NamingContainer as Telerik.Web.UI.GridDataItem);
        string CandidateId = item["CandidateId"].Text;
        ralroNor.Data_Access_Layler.CandidateManagement CandidateManagement = new ralroNor.Data_Access_Layler.CandidateManagement();
        string result = CandidateManagement.DeleteCandidate(System.Convert.ToInt32(CandidateId));
        this.MessageBox(result);
        // Rebinding refreshes the grid through NeedDataSource so the deleted row disappears.
        Grid_Candidate.Rebind();
    }

    /// <summary>
    /// Copies the stored candidate's values into the edit form's controls; the controls are found
    /// by the same ids that SaveCandidateDetails reads.
    /// </summary>
    private void LoadCandidateDetails(Telerik.Web.UI.GridEditFormItem editform, string CandidateId) {
        System.Web.UI.WebControls.TextBox txt_CandidateName = (editform.FindControl("txt_Name") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_City = (editform.FindControl("txt_City") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_State = (editform.FindControl("txt_State") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_PostalCode = (editform.FindControl("txt_PostalCode") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_Country = (editform.FindControl("txt_Country") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_MobileNumber = (editform.FindControl("txt_MobileNumber") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_eMail = (editform.FindControl("txt_eMail") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_Address = (editform.FindControl("txt_Address") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.RadioButtonList rbtn_MaritalStatus = (editform.FindControl("rbtn_MaritalStatus") as System.Web.UI.WebControls.RadioButtonList);
        System.Web.UI.WebControls.TextBox txt_Keywords = (editform.FindControl("txt_Keywords") as System.Web.UI.WebControls.TextBox);
        System.Web.UI.WebControls.TextBox txt_Comment = (editform.FindControl("txt_Comment") as System.Web.UI.WebControls.TextBox);
        Telerik.Web.UI.RadDatePicker DTP_DateOfApplication = (editform.FindControl("DTP_DateOfApplication") as Telerik.Web.UI.RadDatePicker);
        Telerik.Web.UI.RadAsyncUpload RadAsyncUpload = (editform.FindControl("dlFileName") as Telerik.Web.UI.RadAsyncUpload);
        System.Web.UI.WebControls.DropDownList drp_Vacancy = (editform.FindControl("drp_Vacancy") as System.Web.UI.WebControls.DropDownList);
        System.Web.UI.WebControls.DropDownList drp_Status = (editform.FindControl("drp_Status") as System.Web.UI.WebControls.DropDownList);
        ralroNor.Data_Access_Layler.CandidateManagement objCandidateManagement = new ralroNor.Data_Access_Layler.CandidateManagement();
        ralroNor.ClassObj.Candidate objCandidate = objCandidateManagement.GetCandidateDetails(System.Convert.ToInt32(CandidateId));
        txt_CandidateName.Text = objCandidate.CandidateName;

        drp_Status.Text = objCandidate.CandidateStatus;
        txt_Address.Text = objCandidate.Address;
        txt_City.Text = objCandidate.City;
        txt_State.Text = objCandidate.State;
        txt_PostalCode.Text = objCandidate.ZipCode;
        txt_Country.Text = objCandidate.Country;
        txt_MobileNumber.Text = objCandidate.MobileNumber;
        txt_eMail.Text = objCandidate.eMail;
        txt_Keywords.Text = objCandidate.Keywords;
        txt_Comment.Text = objCandidate.Comment;
        // DateOfApplication goes through Convert.ToDateTime, so it must hold a parseable date.
        DTP_DateOfApplication.SelectedDate = System.Convert.ToDateTime(objCandidate.DateOfApplication);
        // Assumes the radio list's first item is the "Single" option and the second is the
        // alternative; any value other than "Single" selects the second item.
        if ((objCandidate.MaritialStatus == "Single")) {
            rbtn_MaritalStatus.Items[0].Selected = true;
        }
        else {
            rbtn_MaritalStatus.Items[1].Selected = true;
        }
        drp_Vacancy.SelectedValue = objCandidate.VacancyId.ToString();
    }
    
    /// <summary>
    /// Shows the text in a 400 by 40 Telerik alert window titled "Candidate".
    /// </summary>
    private void MessageBox(string str) {
        RadWindowManager1.RadAlert(str, 400, 40, "Candidate", "");
    }
}
