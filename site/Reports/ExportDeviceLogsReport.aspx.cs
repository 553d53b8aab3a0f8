using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using Telerik.Web.UI;

public partial class Reports_ExportDeviceLogsReport : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected ScriptManager ScriptManager1;
    protected RadComboBox drp_FileFormat;
    protected TextBox txt_FilePrefixText;
    protected TextBox txt_FileExtension;
    protected RadComboBox drp_FieldSeprator;
    protected Label Literal_EmpCodePrefix;
    protected DropDownList drp_Prefix;
    protected TextBox txt_Prefix;
    protected System.Web.UI.HtmlControls.HtmlGenericControl legend_MonthlyDialog;
    protected HiddenField hdn_Companies;
    protected HiddenField hdn_Departments;
    protected RadDatePicker dtp_FromDate;
    protected RadDatePicker dtp_ToDate;
    protected CheckBox chk_FilterEmployee;
    protected Label lbl_EmployeeCode;
    protected TextBox txt_EmployeeCode;
    protected CheckBox chk_IsExcat;
    protected Label lbl_EmployeeName;
    protected TextBox txt_EmployeeName;
    protected Label lbl_EmployeeCategory;
    protected DropDownList drp_Category;
    protected Label lbl_EmployeeDesignation;
    protected DropDownList drp_Designation;
    protected Label lbl_EmployeeLocation;
    protected DropDownList drp_Location;
    protected Label lbl_EmploymentType;
    protected DropDownList drp_EmploymentType;
    protected CheckBox chk_IsFilterCompany;
    protected ListBox lst_company;
    protected LinkButton lnk_CompanySelectAll;
    protected LinkButton lnk_CompanyDeSelectAll;
    protected CheckBox chk_IsFilterDepartment;
    protected ListBox lst_Department;
    protected LinkButton lnk_DepartmentSelectAll;
    protected LinkButton lnk_DepartmentDeSelectAll;
    protected RadGrid dg_SelectedFields;
    protected Label lbl_Message;
    protected Button btn_Generate;
    protected RadButton btn_Close;
    protected UpdatePanel UpdatePanel1;
    protected RadWindow MonthlyDialog;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Lists and default dates are set only on the first request, so postbacks keep the user's
        // selections.
        if (!IsPostBack)
        {
            LoadCompany();
            LoadDepartment();
            LoadCategory();
            LoadEmploymentType();
            LoadDesignation();
            LoadEmployeeLocation();
            // Both dates default to today, giving a one-day range.
            dtp_FromDate.SelectedDate = DateTime.Now.Date;
            dtp_ToDate.SelectedDate = DateTime.Now.Date;
        }
    }
    /// <summary>
    /// Rebuilds the ten grid rows from the saved settings on every rebind. The rows always keep the
    /// order Field1 to Field10.
    /// </summary>
    protected void dg_SelectedFields_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        SettingsManagement objSettingsManagement = new SettingsManagement();
        ExcelDeviceLogs_Report Obj = objSettingsManagement.GetDeviceLogsCustomizeReportSettingsDetails();

        DataTable tbl = new DataTable();
        tbl.Columns.Add("chk_Check", typeof(bool));
        tbl.Columns.Add("ReportValue", typeof(string));
        tbl.Columns.Add("ReportHeader", typeof(string));
        tbl.Columns.Add("Format", typeof(string));
        tbl.Columns.Add("PrefixText", typeof(string));

        // Each setting string is split on '$' into five parts: checked flag, report value, header,
        // format and prefix text. For example "true$EmployeeCode$Code$$" gives five parts, the
        // last two empty. Fewer than five parts throws IndexOutOfRangeException, and a first part
        // that is not "true" or "false" throws FormatException.
        tbl.Rows.Add(Convert.ToBoolean(Obj.Field1.Split('$')[0]), Obj.Field1.Split('$')[1].ToString(), Obj.Field1.Split('$')[2].ToString(), Obj.Field1.Split('$')[3].ToString(), Obj.Field1.Split('$')[4].ToString());

        tbl.Rows.Add(Convert.ToBoolean(Obj.Field2.Split('$')[0]), Obj.Field2.Split('$')[1].ToString(), Obj.Field2.Split('$')[2].ToString(), Obj.Field2.Split('$')[3].ToString(), Obj.Field2.Split('$')[4].ToString());

        tbl.Rows.Add(Convert.ToBoolean(Obj.Field3.Split('$')[0]), Obj.Field3.Split('$')[1].ToString(), Obj.Field3.Split('$')[2].ToString(), Obj.Field3.Split('$')[3].ToString(), Obj.Field3.Split('$')[4].ToString());

        tbl.Rows.Add(Convert.ToBoolean(Obj.Field4.Split('$')[0]), Obj.Field4.Split('$')[1].ToString(), Obj.Field4.Split('$')[2].ToString(), Obj.Field4.Split('$')[3].ToString(), Obj.Field4.Split('$')[4].ToString());

        tbl.Rows.Add(Convert.ToBoolean(Obj.Field5.Split('$')[0]), Obj.Field5.Split('$')[1].ToString(), Obj.Field5.Split('$')[2].ToString(), Obj.Field5.Split('$')[3].ToString(), Obj.Field5.Split('$')[4].ToString());

        tbl.Rows.Add(Convert.ToBoolean(Obj.Field6.Split('$')[0]), Obj.Field6.Split('$')[1].ToString(), Obj.Field6.Split('$')[2].ToString(), Obj.Field6.Split('$')[3].ToString(), Obj.Field6.Split('$')[4].ToString());

        tbl.Rows.Add(Convert.ToBoolean(Obj.Field7.Split('$')[0]), Obj.Field7.Split('$')[1].ToString(), Obj.Field7.Split('$')[2].ToString(), Obj.Field7.Split('$')[3].ToString(), Obj.Field7.Split('$')[4].ToString());

        tbl.Rows.Add(Convert.ToBoolean(Obj.Field8.Split('$')[0]), Obj.Field8.Split('$')[1].ToString(), Obj.Field8.Split('$')[2].ToString(), Obj.Field8.Split('$')[3].ToString(), Obj.Field8.Split('$')[4].ToString());

        tbl.Rows.Add(Convert.ToBoolean(Obj.Field9.Split('$')[0]), Obj.Field9.Split('$')[1].ToString(), Obj.Field9.Split('$')[2].ToString(), Obj.Field9.Split('$')[3].ToString(), Obj.Field9.Split('$')[4].ToString());

        tbl.Rows.Add(Convert.ToBoolean(Obj.Field10.Split('$')[0]), Obj.Field10.Split('$')[1].ToString(), Obj.Field10.Split('$')[2].ToString(), Obj.Field10.Split('$')[3].ToString(), Obj.Field10.Split('$')[4].ToString());

        dg_SelectedFields.DataSource = tbl;
    }
    /// <summary>
    /// A row whose select-field checkbox is checked also gets its check column ticked and is marked
    /// selected, so saved choices show as selected.
    /// </summary>
    protected void dg_SelectedFields_ItemDataBound(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            GridDataItem item = e.Item as GridDataItem;
            CheckBox Chk_SelectField = (CheckBox)item["chk_SelectField"].Controls[0];

            if (Chk_SelectField.Checked)
            {
                CheckBox chk_Check = (CheckBox)item["chk_Check"].Controls[0];
                chk_Check.Checked = true;
                item.Selected = true;
            }
        }
    }
    /// <summary>
    /// Builds a WHERE fragment from the filter controls and returns the matching employee ids in
    /// slot 0 and department ids in slot 1. Slot 2 is never assigned and stays null.
    /// </summary>
    public string [] GetEmployeesIdsDepartmentIds()
    {
        string[] SelectedIds = new string[3];
      
        string strCond = "";
        string Ids = "";
        string DeptIds = "";
        if (chk_FilterEmployee.Checked)
        {
            // The employee filters share one bracketed group. It always ends with "EmployeeId>0",
            // so the group stays valid even when no employee field is filled.
            strCond += "(";
            if (txt_EmployeeCode.Text.Trim() != "")
            {
                if (chk_IsExcat.Checked)
                {
                    strCond += " EmployeeCode='" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "' and ";
                }
                else
                {
                    strCond += " EmployeeCode like '%" + EscapeSqlText(txt_EmployeeCode.Text.Trim()) + "%' and ";
                }
            }
            if (txt_EmployeeName.Text.Trim() != "")
            {
                strCond += " EmployeeName like '%" + EscapeSqlText(txt_EmployeeName.Text.Trim()) + "%' and ";
            }
            // Category value 0 means no category filter. A non-numeric value throws
            // FormatException.
            if (Convert.ToInt32(drp_Category.SelectedValue) != 0)
            {
                strCond += " CategoryId=" + Convert.ToInt32(drp_Category.SelectedValue).ToString() + " and ";
            }

            // The item text "All" means no filter. The control's Text is used as the compared
            // value.
            if (drp_Designation.SelectedItem.Text != "All")
            {
                strCond += " Designation='" + EscapeSqlText(drp_Designation.Text) + "' and ";
            }

            if (drp_Location.SelectedItem.Text != "All")
            {
                strCond += " Location='" + EscapeSqlText(drp_Location.Text) + "' and ";
            }

            if (drp_EmploymentType.SelectedItem.Text != "All")
            {
                strCond += " EmployementType='" + EscapeSqlText(drp_EmploymentType.Text) + "' and ";
            }
            strCond += " EmployeeId>0) and ";
        }
        if (chk_IsFilterDepartment.Checked)
        {
            // The literal "0)" closes the list, so the hidden value is expected to end with a
            // comma. For example "3,7," becomes "DepartmentId in (3,7,0)", and an empty value
            // gives "in (0)".
            strCond += "DepartmentId in (";
            strCond += SanitizeIdList(hdn_Departments.Value);
            strCond += "0) and ";
        }
        // The "as" cast gives null when the session has no user, which then fails at the IsAdmin
        // check below.
        SystemUser objSysUser = System.Web.HttpContext.Current.Session["objSystemUser"] as SystemUser;

        if (chk_IsFilterCompany.Checked)
        {
            strCond += "CompanyId in (";
            strCond += SanitizeIdList(hdn_Companies.Value);
            strCond += "0) and ";
        }
        // Non-admin users are limited to their own company list when that list is non-empty.
        if (!Convert.ToBoolean(objSysUser.IsAdmin))
        {
            if (objSysUser.strCompanyIds != "")
            {
                strCond += " (CompanyId in (" + objSysUser.strCompanyIds + ")) and ";
            }
        }

        // Removes the trailing "and " left by the last clause. For example "CompanyId in (2,0) and
        // " becomes "CompanyId in (2,0) ". An empty condition is passed on unchanged.
        if (strCond != "")
        {
            if (strCond.EndsWith("and "))
            {
                strCond = strCond.Remove(strCond.LastIndexOf("and"));
            }
        }
        EmployeeManagement objEmployeeManagement = new EmployeeManagement();
        objEmployeeManagement.GetEmployeeIdsDepartmentIds(strCond, ref Ids, ref DeptIds);
        // The employee call leaves a trailing comma, which is removed here. For example "5,9,"
        // becomes "5,9".
        if (DeptIds != "")
        {
            if (DeptIds.EndsWith(","))
            {
                DeptIds = DeptIds.Remove(DeptIds.LastIndexOf(","));
            }
        }
        if (Ids != "")
        {
            if (Ids.EndsWith(","))
            {
                Ids = Ids.Remove(Ids.LastIndexOf(","));
            }
        }

        SelectedIds[0] = Ids;
        SelectedIds[1] = DeptIds;

        return SelectedIds;
    }
    /// <summary>
    /// Doubles single quotes so the value stays inside its quoted literal, for example O'Neil
    /// becomes O''Neil. Null gives "".
    /// </summary>
    private static string EscapeSqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }
    /// <summary>
    /// Keeps only digits and commas, so "12,a5," becomes "12,5,". Null or empty input gives "".
    /// </summary>
    private static string SanitizeIdList(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return "";
        }
        StringBuilder sb = new StringBuilder();
        foreach (char ch in value)
        {
            if (char.IsDigit(ch) || ch == ',')
            {
                sb.Append(ch);
            }
        }
        return sb.ToString();
    }
    /// <summary>
    /// Every list loader limits its items to the current user's company ids.
    /// </summary>
    private void LoadCompany()
    {
        ListManagement objBindDropDownLists = new ListManagement();

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        objBindDropDownLists.GetItems_ListBox("Company", lst_company, false, objSystemUser.strCompanyIds);
    }
    private void LoadDepartment()
    {
        ListManagement objBindDropDownLists = new ListManagement();

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        objBindDropDownLists.GetItems_ListBox("Department", lst_Department, false, objSystemUser.strCompanyIds);
    }
    private void LoadCategory()
    {
        ListManagement objBindDropDownLists = new ListManagement();

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        objBindDropDownLists.GetItems_ComboBox("Category", drp_Category, "", true, objSystemUser.strCompanyIds, false, false);
    }
    private void LoadEmploymentType()
    {
        ListManagement objBindDropDownLists = new ListManagement();

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        objBindDropDownLists.GetItems_ComboBox("EmploymentType", drp_EmploymentType, "", true, objSystemUser.strCompanyIds, false, false);
    }
    private void LoadDesignation()
    {
        ListManagement objBindDropDownLists = new ListManagement();

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        objBindDropDownLists.GetItems_ComboBox("Designation", drp_Designation, "", true, objSystemUser.strCompanyIds, false, false);
    }
    private void LoadEmployeeLocation()
    {
        ListManagement objBindDropDownLists = new ListManagement();

        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        objBindDropDownLists.GetItems_ComboBox("Location", drp_Location, "", true, objSystemUser.strCompanyIds, false, false);
    }
    private void MessageBox(string str)
    {
        lbl_Message.Text = str;
    }
    protected void btn_Close_OnClick(object sender, System.EventArgs e)
    {
        // The handler removes itself after running, so the dialog is closed once after the partial
        // postback finishes loading.
        string script = "function f(){$find(\"" + MonthlyDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);
    }
}
