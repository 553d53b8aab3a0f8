public partial class DefineWorkFlow
{
    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    protected global::Telerik.Web.UI.RadWindow UserListDialog;
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected global::Telerik.Web.UI.RadGrid Grid_DefineWorkFlow;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
