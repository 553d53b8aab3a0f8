public class EmploymentStatus : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
    
    protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    
    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    
    protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    
    protected global::Telerik.Web.UI.RadGrid Grid_EmploymentStatus;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
    }
    
    protected void Grid_EmploymentStatus_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e) {
        
        PopulateDataGrid();
        
    }
    
    public void PopulateDataGrid() {
        ralroNor.Data_Access_Layler.DataGridManagement _objDGM = new ralroNor.Data_Access_Layler.DataGridManagement();
        System.Data.DataTable dt = _objDGM.getDataGridRecordsWithMaxRecords("EmploymentStatus", "Status Not in('Working','Resigned')", 0, "", "");
        this.Grid_EmploymentStatus.DataSource = dt;
    }
    
    protected void Grid_EmploymentStatus_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e) {
        if ((e.Item is Telerik.Web.UI.GridEditFormItem) && e.Item.IsInEditMode) {
            Telerik.Web.UI.GridEditableItem item = e.Item as Telerik.Web.UI.GridEditableItem;
            if ((e.Item.ItemIndex >= 0)) {
                Telerik.Web.UI.GridEditFormItem edititem = ((Telerik.Web.UI.GridEditFormItem)(e.Item));
                System.Web.UI.WebControls.TextBox txt_Name = edititem.FindControl("txt_Name") as System.Web.UI.WebControls.TextBox;
                txt_Name.Text = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["Status"].ToString();
                this.ViewState["OldStatus"] = txt_Name.Text;
            }
        }
    }
    
    protected void Grid_EmploymentStatus_UpdateCommand(object source, Telerik.Web.UI.GridCommandEventArgs e) {
        if ((e.Item is Telerik.Web.UI.GridEditFormItem) && e.Item.IsInEditMode) {
            e.Canceled = true;
            Telerik.Web.UI.GridEditFormItem item = ((Telerik.Web.UI.GridEditFormItem)(e.Item));
            ralroNor.Data_Access_Layler.EmployeeManagement _objEmployee = new ralroNor.Data_Access_Layler.EmployeeManagement();
            System.Web.UI.WebControls.TextBox txt_Name = item.FindControl("txt_Name") as System.Web.UI.WebControls.TextBox;
            string oldValue = ((e.Item.ItemIndex < 0 || this.ViewState["OldStatus"] == null)
                        ? ""
                        : this.ViewState["OldStatus"].ToString());
            _objEmployee.AddEmploymentStatus(txt_Name.Text, oldValue);
            this.MessageBox("EmploymentStatus Saved Successfully.", "Failure");
        }
    }
    
    protected void Grid_EmploymentStatus_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e) {
        e.Canceled = true;
        e.Item.Selected = true;
        Telerik.Web.UI.GridDataItem dataItem = (e.CommandSource as System.Web.UI.WebControls.ImageButton).NamingContainer as Telerik.Web.UI.GridDataItem;
        string strID = dataItem["Status"].Text;
        ralroNor.Data_Access_Layler.EmployeeManagement _objEmployee = new ralroNor.Data_Access_Layler.EmployeeManagement();
        string ERMsg = _objEmployee.DeleteEmploymentStatus(strID);
        this.MessageBox(ERMsg, "Failure");
        Grid_EmploymentStatus.Rebind();
    }
    
    private void MessageBox(string str, string InformationIcon = "Failure") {
        if (str.Contains("Success")) {
            InformationIcon = "Success";
        }
        if ((InformationIcon == "Failure")) {
            this.RadWindowManager1.RadAlert(str, 400, 40, "EmploymentStatus", "");
        } else {
            this.RadWindowManager1.RadAlert(str, 400, 40, "EmploymentStatus", "", "Images//success.png");
        }
    }
}
