public partial class DeleteDeviceLogs
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected System.Web.UI.WebControls.DropDownList drp_Company;
    protected System.Web.UI.WebControls.Label lbl_Message;
    protected System.Web.UI.WebControls.Button btn_Generate;
    protected Telerik.Web.UI.RadWindow DailyDialog;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
