public partial class EmployeeHistory
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;

    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;

    protected Telerik.Web.UI.RadGrid Grid_EmployeeHistory;

    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
