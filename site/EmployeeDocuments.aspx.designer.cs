public partial class EmployeeDocuments
{
    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::Telerik.Web.UI.RadFormDecorator FormDecorator1;

    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeDocuments;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
