public partial class Reports_GenerateMemo
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected System.Web.UI.WebControls.DropDownList drp_Status;
    protected System.Web.UI.WebControls.DropDownList drp_Company;
    protected System.Web.UI.WebControls.DropDownList drp_Department;
    protected Telerik.Web.UI.RadDatePicker dtp_Date;
    protected System.Web.UI.WebControls.Button btn_ListEmployee;
    protected System.Web.UI.WebControls.TextBox txt_Subject;
    protected System.Web.UI.WebControls.TextBox txt_Signature;
    protected System.Web.UI.WebControls.TextBox txt_MemoText;
    protected Telerik.Web.UI.RadGrid Grid_Employee;
    protected System.Web.UI.WebControls.RadioButtonList rbtn_ReportFormat;
    protected System.Web.UI.WebControls.RadioButtonList rbtn_GenerateType;
    protected System.Web.UI.WebControls.Button btn_GenerateMemo;
    protected System.Web.UI.WebControls.Button btn_SendMail;
    protected System.Web.UI.WebControls.Label lbl_Message;
    protected Telerik.Web.UI.RadWindow DailyDialog;
    protected System.Web.UI.WebControls.TextBox txt_eMail;
    protected System.Web.UI.WebControls.Label lbl_SummaryMessage;
    protected Telerik.Web.UI.RadButton btn_Save;
    protected System.Web.UI.UpdatePanel UpdatePanel2;
    protected Telerik.Web.UI.RadWindow MailIdDialog;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
