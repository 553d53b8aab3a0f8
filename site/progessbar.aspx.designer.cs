public partial class progessbar
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected global::System.Web.UI.WebControls.Button btn_Process;
    protected global::System.Web.UI.WebControls.Label lbl_Process;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::Telerik.Web.UI.RadWindow AbnormalitdDialog;
    protected global::Telerik.Web.UI.RadProgressManager RadProgressManager1;
    protected global::Telerik.Web.UI.RadProgressArea RadProgressArea1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl RadProgess;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
