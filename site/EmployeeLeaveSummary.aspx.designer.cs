public partial class EmployeeLeaveSummary
{
    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected global::Telerik.Web.UI.RadCodeBlock RadCodeBlock1;
    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected global::Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected global::Telerik.Web.UI.RadAjaxLoadingPanel ralp;
    protected global::System.Web.UI.WebControls.DropDownList drp_Year;
    protected global::System.Web.UI.WebControls.RadioButtonList rbtnlst_ShowLeaves;
    protected global::Telerik.Web.UI.RadButton btn_Import;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeCode;
    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeCode;
    protected global::System.Web.UI.WebControls.Label lbl_EmployeeName;
    protected global::System.Web.UI.WebControls.TextBox txt_EmployeeName;
    protected global::System.Web.UI.WebControls.Label lbl_Company;
    protected global::System.Web.UI.WebControls.DropDownList drp_Company;
    protected global::System.Web.UI.WebControls.Label lbl_Department;
    protected global::System.Web.UI.WebControls.DropDownList drp_Department;
    protected global::Telerik.Web.UI.RadButton btn_Filter;
    protected global::Telerik.Web.UI.RadGrid Grid_EmployeeLeaveSummary;
    protected global::Telerik.Web.UI.RadContextMenu RadContextMenu_EmployeeLeaveSummary;
    protected global::System.Web.UI.WebControls.Label lbl_RunningMessage;
    protected global::Telerik.Web.UI.RadWindow ImportEmployeeLeaveBalance;
    protected global::Telerik.Web.UI.RadNumericTextBox txt_ActualLeave;
    protected global::Telerik.Web.UI.RadButton btn_Save;
    protected global::Telerik.Web.UI.RadButton btn_Close;
    protected global::System.Web.UI.UpdatePanel UpdatePanel2;
    protected global::Telerik.Web.UI.RadWindow EditLeaveBalanceDialog;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
