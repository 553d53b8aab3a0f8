using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using Telerik.Web.UI;


public partial class EmployeesRestrictedHolidayEntry : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        //Convert Employee Code To Employee Custom Text Starts
        try
        {
            GridTableView myMasterTableView = Grid_EmployeeLeaveEntry.MasterTableView;
            LinkButton btn_InitInsert = myMasterTableView.GetItems(GridItemType.CommandItem)[0].FindControl("btnInitInsert") as LinkButton;
            string Employee = ConfigurationManager.AppSettings["EmployeeCustomText"];
            btn_InitInsert.Text = btn_InitInsert.Text.Replace("Employee", Employee);
        }
        catch (Exception)
        {

        }
        //Convert Employee Code To Employee Custom Text Ends
    }

    protected void Grid_EmployeeLeaveEntry_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
        SetCustomText();
    }

    private void SetCustomText()
    {
        string Employee = ConfigurationManager.AppSettings["EmployeeCustomText"];

        //Convert Employee into Custom text in Popup
        AssignEmployeeRestrictedHoliday.Title = AssignEmployeeRestrictedHoliday.Title.Replace("Employee", Employee);
        foreach (GridColumn gridCol in Grid_EmployeeLeaveEntry.Columns)
        {
            gridCol.HeaderText = gridCol.HeaderText.Replace("Employee Code", ConfigurationManager.AppSettings["EmployeeCodeCustomText"]);
            gridCol.HeaderText = gridCol.HeaderText.Replace("Employee Name", ConfigurationManager.AppSettings["EmployeeNameCustomText"]);
            gridCol.HeaderText = gridCol.HeaderText.Replace("Company", ConfigurationManager.AppSettings["CompanyCustomText"]);
            gridCol.HeaderText = gridCol.HeaderText.Replace("Department", ConfigurationManager.AppSettings["DepartmentCustomText"]);
            gridCol.HeaderText = gridCol.HeaderText.Replace("Category", ConfigurationManager.AppSettings["CategoryCustomText"]);
            gridCol.HeaderText = gridCol.HeaderText.Replace("Designation", ConfigurationManager.AppSettings["DesignationCustomText"]);
            gridCol.HeaderText = gridCol.HeaderText.Replace("Employment Type", ConfigurationManager.AppSettings["EmploymentTypeCustomText"]);
            gridCol.HeaderText = gridCol.HeaderText.Replace("Grade", ConfigurationManager.AppSettings["GradeCustomText"]);
            gridCol.HeaderText = gridCol.HeaderText.Replace("Team", ConfigurationManager.AppSettings["TeamCustomText"]);
        }
    }

    public void PopulateDataGrid()
    {
        DataGridManagement myDataGridManagement = new DataGridManagement();


        string Days = "0";
        string CondtionStr = "";

        CondtionStr += "  EmployeeLeaveEntries.LeaveTypeId=1";

        DataTable myDT = myDataGridManagement.getDataGridRecordsWithMaxRecords("EmployeeLeaveEntry", CondtionStr, Convert.ToInt32(Days), "", "");
        Grid_EmployeeLeaveEntry.DataSource = myDT;
        //Set Login User Grid Permission Start 

        CheckLoginUserPermission();
        //Set Login User Grid Permission Ends 
    }

    private void CheckLoginUserPermission()
    {
        SystemUser myUser = Session["objSystemUser"] as SystemUser;
        if (!Convert.ToBoolean(myUser.IsAdmin))
        {
            Grid_EmployeeLeaveEntry.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            foreach (short PermissionId in myUser.PermissionIds)
            {
                //View Action
                if (PermissionId == 59)
                {
                    Grid_EmployeeLeaveEntry.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = false;

                }//Add Action
                if (PermissionId == 60)
                {
                    Grid_EmployeeLeaveEntry.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }//Edit Action
                if (PermissionId == 61)
                {
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("EditColumn").Visible = true;
                }//Delete Action
                if (PermissionId == 62)
                {
                    Grid_EmployeeLeaveEntry.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }

    protected void Grid_EmployeeLeaveEntry_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item is Telerik.Web.UI.GridEditFormItem && e.Item.IsInEditMode)
        {
            Telerik.Web.UI.GridEditableItem item = e.Item as Telerik.Web.UI.GridEditableItem;
            string EmployeeLeaveEntryId = "0";
            //check whether Edit or Add Form Item
            if (e.Item.ItemIndex >= 0)
            {
                EmployeeLeaveEntryId = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeLeaveEntryId"].ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;

            string Employee = ConfigurationManager.AppSettings["EmployeeCustomText"];
            ((GridEditFormItem)e.Item).OwnerTableView.EditFormSettings.InsertCaption = "Add " + Employee + " CompOff Entry Entry";
            ((GridEditFormItem)e.Item).OwnerTableView.EditFormSettings.CaptionFormatString = "Update " + Employee + " CompOff Entry Entry";
            ((editform.FindControl("legend_title") as HtmlGenericControl)).InnerText = ((editform.FindControl("legend_title") as HtmlGenericControl)).InnerText.Replace("Employee", Employee);
            LoadRestrcitedHoliday((GridEditFormItem)editform);

            if (EmployeeLeaveEntryId != "0")
            {
                LoadEmployeeRestrictedHolidayEntryDetails(editform, EmployeeLeaveEntryId);
            }
        }
    }

    private void LoadEmployeeRestrictedHolidayEntryDetails(GridEditFormItem editform, string EmployeeRestrictedHolidayId)
    {
        TextBox txt_EmployeeName = editform.FindControl("txt_EmployeeName") as TextBox;
        DropDownList drp_Holiday = editform.FindControl("drp_Holiday") as DropDownList;
        CheckBox chk_IsApproved = editform.FindControl("chk_IsApproved") as CheckBox;
        TextBox txt_ApprovedBy = editform.FindControl("txt_ApprovedBy") as TextBox;
        TextBox txt_Remarks = editform.FindControl("txt_Remarks") as TextBox;
        Label lbl_EmployeeId = editform.FindControl("lbl_EmployeeId") as Label;

        EmployeeLeaveEntryManagement myEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
        EmployeeLeaveEntry myEmployeeLeaveEntry = myEmployeeLeaveEntryManagement.GetEmployeeLeaveEntryDetails(Convert.ToInt32(EmployeeRestrictedHolidayId));

        HolidayManagement myHolidayManagement = new HolidayManagement();
        Holiday myHoliday = myHolidayManagement.GetHolidayDetailsByHolidayDate(Convert.ToDateTime(myEmployeeLeaveEntry.LeaveDate).ToString("yyyy-MM-dd"));

        lbl_EmployeeId.Text = myEmployeeLeaveEntry.EmployeeId.ToString();
        drp_Holiday.SelectedValue = myHoliday.HolidayId.ToString();
        txt_EmployeeName.Text = myEmployeeLeaveEntry.EmployeeName + "(" + myEmployeeLeaveEntry.EmployeeCode + ")";
        chk_IsApproved.Checked = Convert.ToBoolean(myEmployeeLeaveEntry.IsApproved);
        txt_ApprovedBy.Text = myEmployeeLeaveEntry.ApprovedBy;
        txt_Remarks.Text = myEmployeeLeaveEntry.Remarks;

        SystemUser myUser = Session["objSystemUser"] as SystemUser;
        if (!chk_IsApproved.Checked)
        {
            txt_ApprovedBy.Text = myUser.LoginName;
        }

    }

    protected void Grid_EmployeeLeaveEntry_UpdateCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            e.Canceled = true;
            Telerik.Web.UI.GridEditableItem item = e.Item as Telerik.Web.UI.GridEditableItem;

            string EmployeeLeaveEntryId = "0";
            //check whether Edit or Add Form Item
            if (e.Item.ItemIndex >= 0)
            {
                EmployeeLeaveEntryId = item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["EmployeeLeaveEntryId"].ToString();
            }

            GridEditFormItem editform = (GridEditFormItem)e.Item;
            SaveEmployeeLeaveEntryDetails(editform, Convert.ToInt64(EmployeeLeaveEntryId));

        }
    }

    private void SaveEmployeeLeaveEntryDetails(GridEditFormItem editform, long EmployeeLeaveEntryId)
    {
        TextBox txt_EmployeeName = editform.FindControl("txt_EmployeeName") as TextBox;
        DropDownList drp_Holiday = editform.FindControl("drp_Holiday") as DropDownList;
        CheckBox chk_IsApproved = editform.FindControl("chk_IsApproved") as CheckBox;
        TextBox txt_ApprovedBy = editform.FindControl("txt_ApprovedBy") as TextBox;
        TextBox txt_Remarks = editform.FindControl("txt_Remarks") as TextBox;

        Label lbl_EmployeeId = editform.FindControl("lbl_EmployeeId") as Label;

        SystemUser myUser = Session["objSystemUser"] as SystemUser;

        string LeaveStatus = "1.00";
        EmployeeLeaveEntry myEmployeeLeaveEntry = new EmployeeLeaveEntry();
        myEmployeeLeaveEntry.EmployeeCodes = new ArrayList();
        myEmployeeLeaveEntry.EmployeeIds = new ArrayList();
        myEmployeeLeaveEntry.LeaveStatus = LeaveStatus;
        myEmployeeLeaveEntry.LeaveDuration = 0;

        string CommentStr = string.Empty;

        string Holiday = drp_Holiday.SelectedItem.ToString();
        DateTime HolidayDate = Convert.ToDateTime(Holiday.Split('(')[1].ToString().Replace(")", ""));

        string EmployeeId = lbl_EmployeeId.Text;
        string CodeName = txt_EmployeeName.Text; string EmployeeCode = CodeName.Split('(')[1].Replace(")", "");
        myEmployeeLeaveEntry.EmployeeCodes.Add(EmployeeCode);
        myEmployeeLeaveEntry.EmployeeIds.Add(EmployeeId.ToString());
        myEmployeeLeaveEntry.LeaveTypeId = 1;
        myEmployeeLeaveEntry.LeaveDate = HolidayDate.ToString("yyyy-MM-dd");
        myEmployeeLeaveEntry.ToDate = HolidayDate.ToString("yyyy-MM-dd");
        myEmployeeLeaveEntry.IsApproved = Convert.ToInt32(chk_IsApproved.Checked);
        myEmployeeLeaveEntry.ApprovedBy = chk_IsApproved.Checked ? txt_ApprovedBy.Text.Trim() : "";
        myEmployeeLeaveEntry.Remarks = txt_Remarks.Text;
        myEmployeeLeaveEntry.LastModifiedBy = myUser.LoginName;
        myEmployeeLeaveEntry.Reason = txt_Remarks.Text;
        myEmployeeLeaveEntry.ApplicableSession = "All";
        myEmployeeLeaveEntry.LastModifiedDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm");

        //Save Into database
        EmployeeLeaveEntryManagement myEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
        EmployeeLeaveEntry myOriginalEntry = EmployeeLeaveEntryId > 0 ? myEmployeeLeaveEntryManagement.GetEmployeeLeaveEntryToRestore(EmployeeLeaveEntryId) : null;
        myEmployeeLeaveEntryManagement.DeleteEmployeeLeaveEntry(EmployeeLeaveEntryId);
        string OutMessage = myEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(myEmployeeLeaveEntry, CommentStr);
        if (myOriginalEntry != null && !OutMessage.Contains("Success"))
        {
            //Restore the original entry when the new assignment is not saved
            myEmployeeLeaveEntryManagement.AssignEmployeeLeaveEntry(myOriginalEntry, CommentStr);
        }
        OutMessage = OutMessage.Replace(Environment.NewLine, ".</br>");
        OutMessage = OutMessage.Replace("No more leaves are available for this leave type", "does not have any restricted holiday balance");
        OutMessage = OutMessage.Replace("Leave Assigned Successfully", "Restricted Holiday Assigned Successfully");
        MessageBox(OutMessage, "Failure");
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        string Employee = ConfigurationManager.AppSettings["EmployeeCustomText"];
        if (str.Contains("Success"))
            InformationIcon = "Success";

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", Employee), 400, 40, "Employee Restrcited Holiday Entry".Replace("Employee", Employee), "");
        }
        else
        {
            RadWindowManager1.RadAlert(str.Replace("Employee", Employee), 400, 40, "Employee Restrcited Holiday Entry".Replace("Employee", Employee), "", "Images//success.png");

        }

    }

    private void LoadRestrcitedHoliday(GridEditFormItem editform)
    {
        ListManagement myListManagement = new ListManagement();
        DropDownList drp_Holiday = editform.FindControl("drp_Holiday") as DropDownList;
        myListManagement.GetItems_ComboBox("RestrcitedHoliday", drp_Holiday, "", false, "", false, false);

    }

    protected void Grid_EmployeeLeaveEntry_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;

        ImageButton btnDelete = (e.CommandSource as ImageButton);
        GridDataItem itemDelete = btnDelete.NamingContainer as GridDataItem;
        string EmployeeLeaveEntryId = (itemDelete)["EmployeeLeaveEntryId"].Text;
        string LeaveDate = (itemDelete)["LeaveDate"].Text;
        string EmployeeCode = (itemDelete)["EmployeeCodeInDevice"].Text;

        EmployeeLeaveEntryManagement myEmployeeLeaveEntryManagement = new EmployeeLeaveEntryManagement();
        myEmployeeLeaveEntryManagement.DeleteEmployeeLeaveEntry(Convert.ToInt64(EmployeeLeaveEntryId));

        MessageBox("Employee Restricted Holiday Entry Deleted Successfully.");

        Grid_EmployeeLeaveEntry.Rebind();
    }

    //Conterol page Size

    protected void RadGrid_ItemCreated(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item is Telerik.Web.UI.GridPagerItem)
        {
            RadComboBox PageSizeComboBox = (RadComboBox)e.Item.FindControl("PageSizeComboBox");
            int itemsCountInDB = ((GridPagerItem)e.Item).Paging.DataSourceCount;
            Dictionary<string, string> pagerValues = new Dictionary<string, string>() { { "10", "10" }, { "50", "50" }, { "100", "100" }, { "500", "500" } };
            PageSizeComboBox.Items.Clear();
            foreach (var value in pagerValues)
            {
                RadComboBoxItem item = new RadComboBoxItem() { Text = value.Key, Value = value.Value };
                item.Attributes.Add("ownerTableViewId", e.Item.OwnerTableView.ClientID);
                PageSizeComboBox.Items.Add(item);
            }
            PageSizeComboBox.FindItemByValue(e.Item.OwnerTableView.PageSize.ToString()).Selected = true;
        }
    }
    //End
}
