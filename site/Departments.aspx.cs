/*
 * Loads department rows into a Telerik grid, swaps the word "Department" for a configured custom
 * term in headers, the insert button and alerts, and trims grid commands by the signed-in user's
 * permissions. The grid's NeedDataSource event runs PopulateDataGrid, which also applies
 * permissions and header text. PreRender relabels the insert button. Row edit links call client
 * script. Deletes are handled on the server, refuse id "1", and then rebind the grid.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Telerik.Web.UI;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.Data.SqlClient;
public partial class Departments : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void Grid_Department_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataGridManagement dmg_mgmt = new DataGridManagement();
        string _searchText = "0";
        // The text "0" becomes 0 as the third argument; getDataGridRecordsWithMaxRecords decides
        // what that means.
        DataTable dSource = dmg_mgmt.getDataGridRecordsWithMaxRecords("Department", "", Convert.ToInt32(_searchText), "", "");
        Grid_Department.DataSource = dSource;
        // This runs on every data request, so column visibility is set again on each rebind.
        CheckLoginUserPermission();
        string DepartmentText = ConfigurationManager.AppSettings["DepartmentCustomText"];

        // Columns 1 and 2 must exist. If the setting is absent, Replace gets null and strips the
        // word.
        Grid_Department.Columns[1].HeaderText = Grid_Department.Columns[1].HeaderText.Replace("Department", DepartmentText);
        Grid_Department.Columns[2].HeaderText = Grid_Department.Columns[2].HeaderText.Replace("Department", DepartmentText);
    }
    protected void Page_PreRender(object sender, EventArgs e)
    {
        try
        {
            GridTableView tableView = Grid_Department.MasterTableView;
            // If the command row is hidden or lacks the button, this throws and the empty catch
            // skips the relabel.
            LinkButton lbutton = tableView.GetItems(GridItemType.CommandItem)[0].FindControl("btnInitInsert") as LinkButton;
            
            string DepartmentText = ConfigurationManager.AppSettings["DepartmentCustomText"];
            lbutton.Text = lbutton.Text.Replace("Department", DepartmentText);
        }
        catch (Exception)
        { }
    }
    private void CheckLoginUserPermission()
    {
        // The session must hold a SystemUser; otherwise sysobj is null and the next line throws.
        SystemUser sysobj = Session["objSystemUser"] as SystemUser;
        // Non-admins start with insert, edit and delete hidden, and each permission id turns one
        // back on.
        if (!Convert.ToBoolean(sysobj.IsAdmin))
        {
            Grid_Department.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Department.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Department.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            //14	View Department
            //15	Add Department
            //16	Edit Department
            //17	Delete Department
            foreach (Int16 item in sysobj.PermissionIds)
            {
                // Id 14 hides everything again, so order matters: ids {15, 14} end with the
                // command row hidden.
                if (item == 14)
                {
                    Grid_Department.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Department.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Department.Columns.FindByUniqueName("DeleteColumn").Visible = false;

                }
                if (item == 15)
                {
                    Grid_Department.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (item == 16)
                {

                    Grid_Department.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (item == 17)
                {
                    Grid_Department.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }
    protected void Grid_Department_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            HyperLink editLink = (HyperLink)e.Item.FindControl("EditLink");
            editLink.Attributes["href"] = "javascript:void(0);";
            // A row with index 3 and key 42 gets "return ShowEditForm('42','3');", and the void
            // href stops navigation.
            editLink.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');", ((Hashtable)e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["DepartmentId"], e.Item.ItemIndex);
        }
    }
    protected void Grid_Department_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        // Cancelling skips the grid's own delete, because DepartmentManagement deletes the row
        // instead.
        e.Canceled = true;
        e.Item.Selected = true;

        GridDataItem item = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        // The id is read from the DepartmentId cell's text, so that column must be in the grid.
        string DepartmentId = item["DepartmentId"].Text.ToString();

          if (DepartmentId == "1")
            {
                MessageBox("Default Department cannot be deleted.", "Failure");
                return;
            }

        DepartmentManagement dmgt = new DepartmentManagement();
        string response = dmgt.DeleteDepartment(Convert.ToInt32(DepartmentId));
        // "Failure" is overridden by MessageBox whenever the response contains "Success".
        MessageBox(response, "Failure");
        // Rebind raises NeedDataSource, reloading rows and reapplying permissions.
        Grid_Department.Rebind();
    }
      private void MessageBox(string str,string InformationIcon = "Failure")
    {
        string DepartmentText = ConfigurationManager.AppSettings["DepartmentCustomText"];

        // Contains is case-sensitive, so a lower-case "success" keeps the failure style.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            // The title reduces to the configured text alone, and the alert is 400 by 40.
            RadWindowManager1.RadAlert(str.Replace("Department", DepartmentText), 400, 40, "Department".Replace("Department", DepartmentText), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Department", DepartmentText), 400, 40, "Department".Replace("Department", DepartmentText), "", "Images//success.png");
        }
    }
}
