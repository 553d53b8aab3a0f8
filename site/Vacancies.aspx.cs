/*
 * Code-behind for a page that lists vacancies in a Telerik RadGrid and lets users add, edit and
 * delete them. On each load, the page first adjusts the grid's add bar and Edit/Delete columns
 * from the session user's admin flag and permission ids. The grid pulls its rows through
 * NeedDataSource. When an edit form binds, its job-title and hiring-manager lists are filled
 * first, and then an existing vacancy's values are loaded into it. Update and delete go through
 * the data-access layer, and each result string is shown in a RadAlert window.
 */
using System;

public partial class Vacancies : System.Web.UI.Page
{
    /// <summary>
    /// Control fields wired to the page markup by ID; Grid_Vacancy and RadWindowManager1 are the
    /// ones this code uses.
    /// </summary>
    protected Telerik.Web.UI.RadScriptManager RadScriptManager1;
    protected Telerik.Web.UI.RadWindowManager RadWindowManager1;
    protected Telerik.Web.UI.RadAjaxManager RadAjaxManager1;
    protected Telerik.Web.UI.RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected Telerik.Web.UI.RadFormDecorator FormDecorator1;
    protected Telerik.Web.UI.RadGrid Grid_Vacancy;
    protected System.Web.UI.WebControls.ObjectDataSource Objectdatasource1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so column visibility is set again each time
        // rather than kept in view state.
        CheckLoginUserPermission();
    }
    protected void Grid_Vacancy_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        // The grid raises this whenever it needs rows, including after the Rebind in the delete
        // handler, so a delete is reflected at once.
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        ralroNor.Data_Access_Layler.DataGridManagement objDataGridManagement = new ralroNor.Data_Access_Layler.DataGridManagement();
        string strNoOfRecordsAtATime = "0";
        // Asks the grid manager for "Vacancy" records, passing the string "0" converted to the
        // integer 0 as the max-records argument and empty strings for the other arguments.
        System.Data.DataTable resultTable = objDataGridManagement.getDataGridRecordsWithMaxRecords("Vacancy", "", Convert.ToInt32(strNoOfRecordsAtATime), "", "");
        Grid_Vacancy.DataSource = resultTable;
    }
    #region User Permission
    /// <summary>
    /// Admins skip the whole block and keep the grid as the markup defines it; everyone else starts
    /// with add, edit and delete hidden and gets each back only through a matching permission id.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        ralroNor.ClassObj.SystemUser objSystemUser = Session["objSystemUser"] as ralroNor.ClassObj.SystemUser;
        if (Convert.ToBoolean(objSystemUser.IsAdmin) == false)
        {
            Grid_Vacancy.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
            Grid_Vacancy.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Vacancy.Columns.FindByUniqueName("DeleteColumn").Visible = false;
            // Ids are checked in list order, and id 14 hides all three again, so the outcome
            // depends on order: [15, 14] ends with the add bar hidden, while [14, 15] ends with it
            // shown at the top.
            foreach (short int_PermissionId in objSystemUser.PermissionIds)
            {
                if (int_PermissionId == 14)//View Vacancy
                {
                    Grid_Vacancy.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
                    Grid_Vacancy.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Vacancy.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (int_PermissionId == 15)//ADD Vacancy
                {
                    Grid_Vacancy.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.Top;

                }
                if (int_PermissionId == 16)//Edit Vacancy
                {
                    Grid_Vacancy.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (int_PermissionId == 17)//Delete Vacancy
                {
                    Grid_Vacancy.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }

            }
        }
    }
    #endregion
    #region Add/Edit
    protected void Grid_Vacancy_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        // Acts only on the edit form while it is open in edit mode, not on normal data rows.
        if (e.Item is Telerik.Web.UI.GridEditFormItem && e.Item.IsInEditMode)
        {
            Telerik.Web.UI.GridEditableItem editedItem = e.Item as Telerik.Web.UI.GridEditableItem;
            string strEmployeeId = "0";
            // A new-record form has a negative ItemIndex, so the id stays "0" and nothing is
            // looked up by key.
            if (e.Item.ItemIndex >= 0)
            {
                strEmployeeId = editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["VacancyId"].ToString();
            }
            Telerik.Web.UI.GridEditFormItem editform = (Telerik.Web.UI.GridEditFormItem)e.Item;
            // Both lists are filled before LoadVacancyDetails, because setting a selected value
            // needs the items to be present already.
            LoadJobTitle(editform);
            LoadReportTo(editform);
            if (strEmployeeId != "0")
            {
                LoadVacancyDetails(editform, strEmployeeId);
            }
            
        }
    }


    private void LoadJobTitle(Telerik.Web.UI.GridEditFormItem editform)
    {
        ralroNor.Data_Access_Layler.ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();
        objListManagement.GetItems_ComboBox("JobTitles", editform.FindControl("drp_JobTitle") as System.Web.UI.WebControls.DropDownList, "", false, "", false, false);
    }
    private void LoadReportTo(Telerik.Web.UI.GridEditFormItem editform)
    {
        ralroNor.Data_Access_Layler.ListManagement objListManagement = new ralroNor.Data_Access_Layler.ListManagement();
        // The code takes the first column of the employee table as the value and the second as the
        // display text, whatever those columns are named.
        System.Data.DataTable dtblEmployee = objListManagement.GetItems_ListBox_DataTable("Employee", false,"","");
        Telerik.Web.UI.RadComboBox comboBox = editform.FindControl("drp_HiringManager") as Telerik.Web.UI.RadComboBox;
        comboBox.DataValueField = dtblEmployee.Columns[0].ColumnName;
        comboBox.DataTextField = dtblEmployee.Columns[1].ColumnName;
        comboBox.DataSource = dtblEmployee;
        comboBox.DataBind();
    }
    protected void Grid_Vacancy_UpdateCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        if (e.Item is Telerik.Web.UI.GridEditFormItem && e.Item.IsInEditMode)
        {
            // Cancelling stops the grid's built-in update handling, so the save below is the only
            // update that happens.
            e.Canceled = true;
            Telerik.Web.UI.GridEditableItem editedItem = e.Item as Telerik.Web.UI.GridEditableItem;
            string EmployeeId = "0";
            if (e.Item.ItemIndex >= 0)
            {
                EmployeeId = editedItem.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["VacancyId"].ToString();
            }
            Telerik.Web.UI.GridEditFormItem editform = (Telerik.Web.UI.GridEditFormItem)e.Item;
            // An id of 0 is passed for a new-record form; SaveVacancyDetails then builds no where
            // clause.
            SaveVacancyDetails(editform, Convert.ToInt32(EmployeeId));
        }
    }
    private void SaveVacancyDetails(Telerik.Web.UI.GridEditFormItem editform, int VacancyId)
    {
        System.Web.UI.WebControls.TextBox txt_Name = editform.FindControl("txt_Name") as System.Web.UI.WebControls.TextBox;
        System.Web.UI.WebControls.DropDownList drpJob = editform.FindControl("drp_JobTitle") as System.Web.UI.WebControls.DropDownList;
        Telerik.Web.UI.RadComboBox drpManager = editform.FindControl("drp_HiringManager") as Telerik.Web.UI.RadComboBox;
        Telerik.Web.UI.RadNumericTextBox txt_NumberOfPosition = editform.FindControl("txt_NumberOfPosition") as Telerik.Web.UI.RadNumericTextBox;
        System.Web.UI.WebControls.TextBox txt_Description = editform.FindControl("txt_Description") as System.Web.UI.WebControls.TextBox;
        System.Web.UI.WebControls.RadioButtonList rbtn_Active = editform.FindControl("rbtn_Active") as System.Web.UI.WebControls.RadioButtonList;
        string strWhereCond = string.Empty;
     
        System.Collections.Hashtable hshValues = new System.Collections.Hashtable();
        // VacancyId goes into the values even when it is 0. The where clause is only set for a
        // real id, so id 5 gives " VacancyId=5".
        hshValues.Add("VacancyId", VacancyId);
         if (VacancyId != 0)
        {
            strWhereCond = " VacancyId=" + VacancyId.ToString();
        }
        // The check runs before any other value is collected, so an empty hiring manager shows an
        // alert and nothing is sent to the data layer.
        if (drpManager.Text == "")
        {
            MessageBox("Please select the Hiring Manager");
            return;
        }
        hshValues.Add("VacancyName", txt_Name.Text.Trim());
        hshValues.Add("JobTitleId", drpJob.SelectedValue);
        // Typed text that matches no item leaves SelectedValue empty, and in that case
        // HiringManagerId is left out of the values entirely.
        if (drpManager.SelectedValue != "")
            hshValues.Add("HiringManagerId", drpManager.SelectedValue);
        hshValues.Add("NumberOfPosition", txt_NumberOfPosition.Text.Trim());
        hshValues.Add("Description", txt_Description.Text.Trim());
      
        // The first radio item stands for active: if it is selected the value is 1, otherwise 0.
        hshValues.Add("IsActive", (Convert.ToInt32(rbtn_Active.Items[0].Selected)));
        ralroNor.Data_Access_Layler.VacancyManagement objVacancyManagement = new ralroNor.Data_Access_Layler.VacancyManagement();
        // The data layer's reply string is shown as-is, whether the save succeeded or not.
        string strResult = objVacancyManagement.AddorEditVacancy(hshValues, strWhereCond);
        MessageBox(strResult);
    }
    #endregion
    #region Delete
    protected void Grid_Vacancy_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        // The clicked ImageButton's naming container is the grid row, and the vacancy id is read
        // from that row's VacancyId cell text.
        Telerik.Web.UI.GridDataItem dataItem = (e.CommandSource as System.Web.UI.WebControls.ImageButton).NamingContainer as  Telerik.Web.UI.GridDataItem;
        
        string strVacancyId = dataItem["VacancyId"].Text;
        ralroNor.Data_Access_Layler.VacancyManagement objVacancyManagement = new ralroNor.Data_Access_Layler.VacancyManagement();
        string strResult = objVacancyManagement.DeleteVacancy(Convert.ToInt32(strVacancyId));
        MessageBox(strResult);
        Grid_Vacancy.Rebind();
    }
    #endregion
    #region Load Record for Edit
    private void LoadVacancyDetails(Telerik.Web.UI.GridEditFormItem editform, string VacancyId)
    {
        System.Web.UI.WebControls.TextBox txt_Name = editform.FindControl("txt_Name") as System.Web.UI.WebControls.TextBox;
        System.Web.UI.WebControls.DropDownList drpJob = editform.FindControl("drp_JobTitle") as System.Web.UI.WebControls.DropDownList;
        Telerik.Web.UI.RadComboBox drpManager = editform.FindControl("drp_HiringManager") as Telerik.Web.UI.RadComboBox;
        Telerik.Web.UI.RadNumericTextBox txt_NumberOfPosition = editform.FindControl("txt_NumberOfPosition") as Telerik.Web.UI.RadNumericTextBox;
        System.Web.UI.WebControls.TextBox txt_Description = editform.FindControl("txt_Description") as System.Web.UI.WebControls.TextBox;
        System.Web.UI.WebControls.RadioButtonList rbtn_Active = editform.FindControl("rbtn_Active") as System.Web.UI.WebControls.RadioButtonList;
      
        ralroNor.Data_Access_Layler.VacancyManagement objVacancyManagement = new ralroNor.Data_Access_Layler.VacancyManagement();
        ralroNor.ClassObj.Vacancy objVacancyClass = objVacancyManagement.GetVacancyDetails(Convert.ToInt32(VacancyId));
        txt_Name.Text = objVacancyClass.VacancyName;
        drpJob.SelectedValue = objVacancyClass.JobTitleId.ToString();
        ralroNor.Data_Access_Layler.EmployeeManagement objEmployeeManagement = new ralroNor.Data_Access_Layler.EmployeeManagement();
        ralroNor.ClassObj.Employee empyee = objEmployeeManagement.GetEmployeeDetails(objVacancyClass.HiringManagerId);
        // The hiring manager is shown as text in the form name-code rather than chosen by value.
        // On save, SelectedValue may therefore be empty, and HiringManagerId is then left out.
        drpManager.Text = empyee.EmployeeName + "-" + empyee.EmployeeCode;
        txt_NumberOfPosition.Text = objVacancyClass.NumberOfPosition.ToString();
        txt_Description.Text = objVacancyClass.Description;      
        // This mirrors the save logic: an active vacancy selects the first radio item.
        rbtn_Active.Items[0].Selected = Convert.ToBoolean(objVacancyClass.IsActive);

        }
    #endregion
    #region MessageBox
    private void MessageBox(string str)
    {
          // Every message in the page appears in the same 400 by 40 alert, titled "Vacancy".
          RadWindowManager1.RadAlert(str, 400, 40, "Vacancy","");
    }
    #endregion
}
