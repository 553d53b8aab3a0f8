public partial class MailSettings
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected global::Telerik.Web.UI.RadFormDecorator FormDecorator1;
    protected global::System.Web.UI.WebControls.TextBox txt_FromMailId;
    protected global::System.Web.UI.WebControls.TextBox txt_SMTPServer;
    protected global::System.Web.UI.WebControls.TextBox txt_SMTPort;
    protected global::System.Web.UI.WebControls.TextBox txt_UserName;
    protected global::System.Web.UI.WebControls.CheckBox chk_EnableSSL;
    protected global::System.Web.UI.WebControls.TextBox txt_Password;
    protected global::Telerik.Web.UI.RadButton btn_SendTestMail;
    protected global::Telerik.Web.UI.RadButton btn_Save;
    protected global::Telerik.Web.UI.RadButton btn_Close;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::Telerik.Web.UI.RadWindow MailSettingsDialog;
    protected global::System.Web.UI.WebControls.TextBox txt_ToeMailId;
    protected global::Telerik.Web.UI.RadButton btn_Send;
    protected global::Telerik.Web.UI.RadButton btn_SendClose;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected global::Telerik.Web.UI.RadWindow TestMailDialog;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
