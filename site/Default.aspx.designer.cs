namespace eTimeMate_Online
{

    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
        protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel ralp;
        protected global::System.Web.UI.WebControls.TextBox txt_Login;
        protected global::System.Web.UI.WebControls.TextBox txt_Password;
        protected global::Telerik.Web.UI.RadButton btn_Login;
        protected global::System.Web.UI.WebControls.HyperLink lnk_DatabaseSettings;
        protected global::System.Web.UI.WebControls.Label lbl_error2;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div_Login;
        protected global::System.Web.UI.WebControls.TextBox txt_ActivationCode;
        protected global::System.Web.UI.WebControls.TextBox txt_LicenseKey;
        protected global::System.Web.UI.WebControls.Label lbl_LicenseMessage;
        protected global::Telerik.Web.UI.RadButton btn_EditLicenseKey;
        protected global::System.Web.UI.WebControls.Label lbl_Error;
        protected global::Telerik.Web.UI.RadWindow LicenseDialog;
        protected global::System.Web.UI.WebControls.TextBox txt_DropBoxUserName;
        protected global::System.Web.UI.WebControls.TextBox txt_DropBoxPassword;
        protected global::Telerik.Web.UI.RadButton btn_DropBox;
        protected global::System.Web.UI.WebControls.Label lbl_DropBoxError;
        protected global::Telerik.Web.UI.RadWindow radwindowDropBoxAccount;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
