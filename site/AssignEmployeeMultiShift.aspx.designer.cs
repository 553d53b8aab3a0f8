public partial class AssignEmployeeMultiShift
{
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected Telerik.Web.UI.RadDatePicker dtp_FromDate;
    protected Telerik.Web.UI.RadDatePicker dtp_ToDate;
    protected System.Web.UI.WebControls.DropDownList drp_Shift1;
    protected System.Web.UI.WebControls.DropDownList drp_Shift2;
    protected System.Web.UI.WebControls.DropDownList drp_Shift3;
    protected System.Web.UI.WebControls.DropDownList drp_Shift4;
    protected System.Web.UI.WebControls.DropDownList drp_Shift5;
    protected System.Web.UI.WebControls.DropDownList drp_Shift6;
    protected System.Web.UI.WebControls.DropDownList drp_Shift7;
    protected System.Web.UI.WebControls.DropDownList drp_Shift8;
    protected System.Web.UI.WebControls.DropDownList drp_Shift9;
    protected Telerik.Web.UI.RadGrid Grid_Employee;
    protected Telerik.Web.UI.RadButton btn_AssignEmployeeShift;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
