public partial class MessageSettings
{
    protected global::System.Web.UI.ScriptManager ScriptManager1;
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsSMSRequired;
    protected global::System.Web.UI.WebControls.TextBox txt_SMSURL;
    protected global::System.Web.UI.WebControls.TextBox txt_SuccessStatus;
    protected global::System.Web.UI.WebControls.TextBox txt_FirstInText;
    protected global::System.Web.UI.WebControls.TextBox txt_LastOutText;
    protected global::System.Web.UI.WebControls.TextBox txt_AllInOutText;
    protected global::System.Web.UI.WebControls.TextBox txt_NoPunchesText;
    protected global::System.Web.UI.WebControls.TextBox txt_PresentText;
    protected global::System.Web.UI.WebControls.TextBox txt_AbsentText;
    protected global::System.Web.UI.WebControls.TextBox Tex_Note;
    protected global::Telerik.Web.UI.RadButton btn_SendTestMessage;
    protected global::Telerik.Web.UI.RadButton btn_Save;
    protected global::Telerik.Web.UI.RadButton btn_Close;
    protected global::System.Web.UI.UpdatePanel UpdatePanel1;
    protected global::Telerik.Web.UI.RadWindow SMSSettingsDialog;
    protected global::System.Web.UI.WebControls.TextBox txt_Number;
    protected global::Telerik.Web.UI.RadButton btn_Send;
    protected global::Telerik.Web.UI.RadButton btn_SendClose;
    protected global::System.Web.UI.WebControls.Label lbl_Status;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected global::Telerik.Web.UI.RadWindow TestMailDialog;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
