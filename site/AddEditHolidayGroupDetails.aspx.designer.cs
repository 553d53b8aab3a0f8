public partial class AddEditHolidayGroupDetails
{
    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl legend_title;
    protected global::System.Web.UI.WebControls.TextBox txt_Name;
    protected global::System.Web.UI.WebControls.TextBox txt_ShortName;
    protected global::System.Web.UI.WebControls.TextBox txt_Description;
    protected global::Telerik.Web.UI.RadButton btn_Save;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
