public partial class ImportEmployeeOutDoorEntries
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected System.Web.UI.WebControls.HyperLink lnk_FileFormat;
    protected Telerik.Web.UI.RadAsyncUpload fleup_Path;
    protected System.Web.UI.WebControls.Label Label1;
    protected Telerik.Web.UI.RadButton btn_Import;
    protected Telerik.Web.UI.RadButton btn_Close;
    protected Telerik.Web.UI.RadWindow ImportDialog;
    protected Telerik.Web.UI.RadProgressManager RadProgressManager1;
    protected Telerik.Web.UI.RadProgressArea RadProgressArea1;
    protected System.Web.UI.HtmlControls.HtmlGenericControl RadProgess;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
