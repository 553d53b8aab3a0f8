// The project's lost AddEditRoleGroup.aspx pop-up (RoleGroups.aspx opens it), written in the form of AddEditHolidayGroupDetails on RoleGroupManagement.
using System;
using System.Linq;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

public partial class AddEditRoleGroup : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            LoadEmployees();
            if (!Request.QueryString["RoleGroupId"].Equals("0"))
            {
                LoadRoleGroupDetails(Request.QueryString["RoleGroupId"].ToString());
            }
        }
    }

    private void LoadEmployees()
    {
        ralroNor.Data_Access_Layler.ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();
        System.Data.DataTable dtblEmployee = objListManagement.GetItems_ListBox_DataTable("Employee", false, "", "");
        chk_Employees.DataValueField = dtblEmployee.Columns[0].ColumnName;
        chk_Employees.DataTextField = dtblEmployee.Columns[1].ColumnName;
        chk_Employees.DataSource = dtblEmployee;
        chk_Employees.DataBind();
    }

    private void SaveRoleGroupDetails(Int32 RoleGroupId)
    {
        string EmployeeIds = string.Join(",", chk_Employees.Items.Cast<ListItem>().Where(i => i.Selected).Select(i => i.Value));

        ralroNor.Data_Access_Layler.RoleGroupManagement objRoleGroup = new ralroNor.Data_Access_Layler.RoleGroupManagement();
        string strRet = objRoleGroup.AddRoleGroup(RoleGroupId.ToString(), txt_Name.Text.Trim(), txt_Description.Text.Trim(), EmployeeIds);
        if (!strRet.ToLower().Contains("success"))
        {
            MessageBox(strRet);
        }
        else
        {
            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
        }
    }

    private void LoadRoleGroupDetails(string RoleGroupId)
    {
        ralroNor.Data_Access_Layler.RoleGroupManagement objRoleGroup = new ralroNor.Data_Access_Layler.RoleGroupManagement();
        ralroNor.ClassObj.EmployeesRoleGroup objRg = objRoleGroup.GetRoleGroupDetails(Convert.ToInt32(RoleGroupId));
        txt_Name.Text = objRg.RoleGroupName;
        txt_Description.Text = objRg.Description;
        foreach (string EmpId in objRg.EmployeeIds.Split(','))
        {
            ListItem item = chk_Employees.Items.FindByValue(EmpId);
            if (item != null) item.Selected = true;
        }
    }

    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Role Group Details", "");
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveRoleGroupDetails(Convert.ToInt32(Request.QueryString["RoleGroupId"]));
    }
}
