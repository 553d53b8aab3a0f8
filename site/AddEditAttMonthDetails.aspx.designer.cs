public partial class AddEditAttMonthDetails
{
    protected global::Telerik.Web.UI.RadScriptManager RadScriptManager1;

    protected global::Telerik.Web.UI.RadWindowManager RadWindowManager1;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl legend_title;

    protected global::Telerik.Web.UI.RadMonthYearPicker dtp_PayrollMonth;

    protected global::Telerik.Web.UI.RadDatePicker dtp_PayrollBeginDate;

    protected global::Telerik.Web.UI.RadDatePicker dtp_PayrollEndDate;

    protected global::System.Web.UI.WebControls.CheckBox chk_IsAttendanceLocked;

    protected global::Telerik.Web.UI.RadButton btn_Save;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
