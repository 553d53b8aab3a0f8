// The project's lost EmployeesOutDoorEntry.aspx list (Main.aspx's menu value, the opener EditEmployeeODEntry rebinds), written in the form of EmployeesLeaveEntry on EmployeeSpecialEntryManagement.
using System;
using System.Data;
using Telerik.Web.UI;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using System.Configuration;
using System.Linq;
using System.Collections.Generic;

public partial class EmployeesOutDoorEntry : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void Grid_EmployeeODEntry_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        SetCustomText();
    }

    protected void RadGrid_PreRender(object sender, System.EventArgs e)
    {
        GridTableView view = Grid_EmployeeODEntry.MasterTableView;
        if (view.GetItems(GridItemType.CommandItem).Count() > 0)
        {
            System.Web.UI.WebControls.LinkButton btn = view.GetItems(GridItemType.CommandItem)[0].FindControl("btnInitInsert") as System.Web.UI.WebControls.LinkButton;
            string EmpCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
            btn.Text = btn.Text.Replace("Employee", EmpCustomText);
        }
    }

    private void SetCustomText()
    {
        string EmpCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        AssignEmployeeOutDoorEntry.Title = AssignEmployeeOutDoorEntry.Title.Replace("Employee", EmpCustomText);
        foreach (GridColumn dataColumn in Grid_EmployeeODEntry.Columns)
        {
            dataColumn.HeaderText = dataColumn.HeaderText.Replace("Employee Code", System.Configuration.ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            dataColumn.HeaderText = dataColumn.HeaderText.Replace("Employee Name", System.Configuration.ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
        }
    }

    public void PopulateDataGrid()
    {
        DataGridManagement objDataGridMgmt = new DataGridManagement();
        string filterExpr = Grid_EmployeeODEntry.MasterTableView.FilterExpression;

        DataTable AllReocrds1 = objDataGridMgmt.getDataGridRecords("EmployeeSpecialEntry", filterExpr, "", "");

        Grid_EmployeeODEntry.DataSource = AllReocrds1;

        CheckLoginUserPermission();
    }

    private void CheckLoginUserPermission()
    {
        SystemUser objLoggedinUser = Session["objSystemUser"] as SystemUser;
        if (Convert.ToBoolean(objLoggedinUser.IsAdmin) == false)
        {
            Grid_EmployeeODEntry.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_EmployeeODEntry.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_EmployeeODEntry.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            foreach (short PermissionId in objLoggedinUser.PermissionIds)
            {
                if (PermissionId == 64)
                {
                    Grid_EmployeeODEntry.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_EmployeeODEntry.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_EmployeeODEntry.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (PermissionId == 65)
                { Grid_EmployeeODEntry.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top; }
                if (PermissionId == 66)
                { Grid_EmployeeODEntry.Columns.FindByUniqueName("EditColumn").Visible = true; }
                if (PermissionId == 67)
                { Grid_EmployeeODEntry.Columns.FindByUniqueName("DeleteColumn").Visible = true; }
            }
        }
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string EmpCustomText = System.Configuration.ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmpCustomText), 400, 40, "Employee OutDoor Entry".Replace("Employee", EmpCustomText), "", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", EmpCustomText), 400, 40, "Employee OutDoor Entry".Replace("Employee", EmpCustomText), "", "Images//success.png");
        }
    }

    protected void Grid_EmployeeODEntry_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        GridDataItem item = (e.CommandSource as System.Web.UI.WebControls.ImageButton).NamingContainer as GridDataItem;

        string EmployeeSpecialEntryId = item["EmployeeSpecialEntryId"].Text;

        EmployeeSpecialEntryManagement objManagement = new EmployeeSpecialEntryManagement();
        string result = objManagement.DeleteEmployeeSpecialEntry(Convert.ToInt64(EmployeeSpecialEntryId), item["SpecialEntryDate"].Text, item["ToDate"].Text,
            item["BeginTime"].Text, item["EndTime"].Text, item["EmployeeCodeInDevice"].Text);
        if (result.Contains("been locked"))
        {
            MessageBox(result);
            return;
        }
        MessageBox("Employee OutDoor Entry Deleted Successfully.");

        Grid_EmployeeODEntry.Rebind();
    }

    protected void RadGrid_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridPagerItem)
        {
            RadComboBox PageSizeCombo = (RadComboBox)e.Item.FindControl("PageSizeComboBox");

            Dictionary<string, string> opt = new Dictionary<string, string>();
            opt.Add("10", "10");
            opt.Add("50", "50");
            opt.Add("100", "100");
            opt.Add("500", "500");
            PageSizeCombo.Items.Clear();
            foreach (KeyValuePair<string, string> pageopt in opt)
            {
                RadComboBoxItem item = new RadComboBoxItem();
                item.Text = pageopt.Key;
                item.Value = pageopt.Value;
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeCombo.Items.Add(item);
            }

            // set the selected value
            PageSizeCombo.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }

        if (e.Item is GridDataItem)
        {
            System.Web.UI.WebControls.HyperLink EditLink = (System.Web.UI.WebControls.HyperLink)e.Item.FindControl("EditLink");

            EditLink.Attributes["href"] = "javascript:void(0);";
            EditLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');",
                e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeSpecialEntryId"], e.Item.ItemIndex);
        }
    }
}
