public partial class EmployeeBioDetails
{
    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected global::Telerik.Web.UI.RadFormDecorator RadFormDecorator1;
    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCodeInDevice;
    protected global::System.Web.UI.WebControls.Label lbl_SeriaNumber;
    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeDeviceName;
    protected global::System.Web.UI.WebControls.TextBox txt_Name;
    protected global::System.Web.UI.WebControls.DropDownList drp_Privilege;
    protected global::System.Web.UI.WebControls.TextBox txt_Password;
    protected global::System.Web.UI.WebControls.DropDownList drp_IssueTime;
    protected global::System.Web.UI.WebControls.TextBox txt_CardNumber;
    protected global::System.Web.UI.WebControls.Button btn_Save;
    protected global::System.Web.UI.WebControls.Label lbl_Error;
    protected global::Telerik.Web.UI.RadWindow ImportDialog;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
