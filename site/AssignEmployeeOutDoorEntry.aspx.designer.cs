public partial class AssignEmployeeOutDoorEntry
{
    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected global::Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected global::Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected global::Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected global::Telerik.Web.UI.RadTimePicker dtp_BeginTime;
    protected global::Telerik.Web.UI.RadTimePicker Dtp_EndTime;
    protected global::System.Web.UI.WebControls.DropDownList drp_OutDoorType;
    protected global::System.Web.UI.WebControls.CheckBox chk_IsApproved;
    protected global::System.Web.UI.WebControls.TextBox txt_ApprovedBy;
    protected global::System.Web.UI.WebControls.TextBox txt_Remarks;
    protected global::System.Web.UI.WebControls.DropDownList drp_Session;
    protected global::Telerik.Web.UI.RadGrid Grid_Employee;
    protected global::Telerik.Web.UI.RadButton btn_AssignSpecialEntry;
    protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
