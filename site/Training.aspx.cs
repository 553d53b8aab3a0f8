/*
 * Shows training records in a RadGrid and lets users add, edit and delete them according to the
 * session user's permissions. Every request first runs CheckLoginUserPermission, which sets the
 * grid's toolbar and edit and delete columns. The grid asks for rows through NeedDataSource, and
 * Rebind starts that event again. Edit forms are filled in ItemDataBound, saved in UpdateCommand
 * and removed in DeleteCommand. Each outcome string from TrainingManagement is shown in a
 * RadAlert.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web;
 
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using System.Collections.Generic;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
 
public class Trainings : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadAjaxLoadingPanel RadAjaxLoadingPanel1;
    protected RadFormDecorator FormDecorator1;
    protected RadGrid Grid_Training;
    protected HtmlForm form1;
 
    /// <summary>
    /// Runs on every request, postbacks included, so the column visibility set here is already in
    /// place when the delete handler checks it.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        CheckLoginUserPermission();
    }
 
    #region =============Grid Events===============

    protected void Grid_Training_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    protected void btn_Filter_OnClick(object sender, EventArgs e)
    {
        Grid_Training.Rebind();
    }


    /// <summary>
    /// Loads the "Training" list with an empty where condition and template 0, so the grid gets all
    /// rows that getDataGridRecordsWithMaxRecords returns for that list.
    /// </summary>
    public void PopulateDataGrid()
    {
        DataGridManagement CalendarMgmt = new DataGridManagement();
        string Template = "0";

        string WhereCondition = "";

        DataTable dt = CalendarMgmt.getDataGridRecordsWithMaxRecords("Training", WhereCondition, Convert.ToInt32(Template), "", "");
        Grid_Training.DataSource = dt;
    }

    /// <summary>
    /// Admins are left untouched and keep the grid's defaults. Other users start with the command
    /// item and both action columns hidden, then get them back one permission ID at a time. The
    /// loop runs in list order, so a 14 that comes after 16 or 17 hides the columns again. For
    /// example, IDs {16, 14} end with Edit hidden, while {14, 16} end with Edit shown.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        SystemUser LoginUser = Session["objSystemUser"] as SystemUser;
        if (Convert.ToBoolean(LoginUser.IsAdmin)==false)
        {
            Grid_Training.MasterTableView.CommandItemDisplay=GridCommandItemDisplay.None;
            Grid_Training.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Training.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            foreach (short permission in LoginUser.PermissionIds)
            {

                if (permission == 14)
                {
                    Grid_Training.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Training.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Training.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (permission == 15)
                {
                    Grid_Training.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;
                }
                if (permission == 16)
                {
                    Grid_Training.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (permission == 17)
                {
                    Grid_Training.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
    }

    /// <summary>
    /// Only acts on edit forms. An insert form has a negative ItemIndex, so keyID stays "0". Its
    /// dropdowns are filled, but no record is loaded.
    /// </summary>
    protected void Grid_Training_ItemDataBound(object sender, GridItemEventArgs e)
    {

        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            string keyID = "0";
            if (e.Item.ItemIndex >= 0)
            {
                keyID = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["TrainingId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;

            // The dropdowns must be filled before LoadTrainingDetails sets their SelectedValue,
            // because that value has to match an item that is already listed.
            LoadCordinator(editform);
            if (keyID != "0")
            {
                LoadTrainingDetails(editform, keyID);
            }

        }
    }

    private void LoadCordinator(GridEditFormItem editform)
    {
        ListManagement List = new ListManagement();
        List.GetItems_ComboBox("Employee", editform.FindControl("drp_Coordinator") as DropDownList, "", false, "", false, false);
        List.GetItems_ComboBox("Company", editform.FindControl("drp_Company") as DropDownList, "", false, "", false, false);

    }

    /// <summary>
    /// Reads TrainingId from the grid's data keys for an existing row. Otherwise it passes 0, which
    /// SaveTrainingDetails treats as a new record.
    /// </summary>
    protected void Grid_Training_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            e.Canceled = true;
            GridEditableItem item = e.Item as GridEditableItem;
            String keyID = "0";
            if (e.Item.ItemIndex >= 0)
            {
                keyID = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["TrainingId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            SaveTrainingDetails(editform, Convert.ToInt32(keyID));
        }

    }
    /// <summary>
    /// Builds the parameter table that AddorEditTraining uses. TrainingId is always included.
    /// RecordCondition stays empty when TrainingId is 0 and becomes " TrainingId=7" when the ID is
    /// 7.
    /// </summary>
    private void SaveTrainingDetails(GridEditFormItem editform, int TrainingId)
    {
        TextBox txt_CourseName = editform.FindControl("txt_CourseName") as TextBox;
        DropDownList drp_Company = editform.FindControl("drp_Company") as DropDownList;
        DropDownList drp_Status = editform.FindControl("drp_Status") as DropDownList;
        RadDatePicker DTP_DateScheduled = editform.FindControl("DTP_DateScheduled") as RadDatePicker;
        RadTimePicker dtp_BeginTime = editform.FindControl("dtp_BeginTime") as RadTimePicker;
        DropDownList drp_Coordinator = editform.FindControl("drp_Coordinator") as DropDownList;
        TextBox txt_Location = editform.FindControl("txt_Location") as TextBox;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;


        string RecordCondition = string.Empty;

        Hashtable parameters = new Hashtable();
        parameters.Add("TrainingId", TrainingId);


        if (TrainingId != 0) //Update
        {
            RecordCondition = " TrainingId=" + TrainingId.ToString();
        }

        parameters.Add("CourseName", txt_CourseName.Text.Trim());
        parameters.Add("CompanyId", drp_Company.SelectedValue);
        parameters.Add("Status", drp_Status.Text);
        parameters.Add("DateSchedule", DTP_DateScheduled.SelectedDate);
        // Stores only the time of day, in 24-hour form, so 2:30 PM is saved as "14:30".
        parameters.Add("TrainingTime", dtp_BeginTime.SelectedDate.Value.ToString("HH:mm"));
        parameters.Add("CoordinatorId", drp_Coordinator.SelectedValue);
        parameters.Add("Location", txt_Location.Text.Trim());
        parameters.Add("Description", txt_Description.Text.Trim());

        TrainingManagement tmgmt = new TrainingManagement();

        string returnStr = tmgmt.AddorEditTraining(parameters, RecordCondition);
        MessageBox(returnStr);
    }
    /// <summary>
    /// Does nothing when the Delete column is hidden, so a user without that permission cannot
    /// delete by posting the command. The row's ID is read as text from the "TrainingId" cell. The
    /// cast to ImageButton expects the command to come from an ImageButton in the row.
    /// </summary>
    protected void Grid_Training_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        if (!Grid_Training.Columns.FindByUniqueName("DeleteColumn").Visible) return;
        e.Item.Selected = true;
        GridDataItem selectedItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        string TrainingId = selectedItem["TrainingId"].Text;
        TrainingManagement tmgmt = new TrainingManagement();
        string returnStr = tmgmt.DeleteTraining(Convert.ToInt32(TrainingId));
        MessageBox(returnStr);
        // Rebinds so that NeedDataSource reloads the grid and the deleted row no longer appears.
        Grid_Training.Rebind();
    }

    /// <summary>
    /// Reverses SaveTrainingDetails. The stored IDs are turned back into strings to select the
    /// dropdown items, and DateSchedule and TrainingTime go through Convert.ToDateTime before they
    /// reach the pickers.
    /// </summary>
    private void LoadTrainingDetails(GridEditFormItem editform, string TrainingId)
    {
        TextBox txt_CourseName = editform.FindControl("txt_CourseName") as TextBox;
        DropDownList drp_Company = editform.FindControl("drp_Company") as DropDownList;
        DropDownList drp_Status = editform.FindControl("drp_Status") as DropDownList;
        RadDatePicker DTP_DateScheduled = editform.FindControl("DTP_DateScheduled") as RadDatePicker;
        RadTimePicker dtp_BeginTime = editform.FindControl("dtp_BeginTime") as RadTimePicker;
        DropDownList drp_Coordinator = editform.FindControl("drp_Coordinator") as DropDownList;
        TextBox txt_Location = editform.FindControl("txt_Location") as TextBox;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;
        

        TrainingManagement ManageTraining = new TrainingManagement();
        Training training = ManageTraining.GetTrainingDetails(Convert.ToInt32(TrainingId));

        txt_CourseName.Text = training.CourseName;
        drp_Company.SelectedValue = training.CompanyId.ToString();
        drp_Status.Text = training.Status;
        DTP_DateScheduled.SelectedDate = Convert.ToDateTime(training.DateSchedule);
        dtp_BeginTime.SelectedDate = Convert.ToDateTime(training.TrainingTime);
        drp_Coordinator.SelectedValue = training.CoordinatorId.ToString();
        txt_Location.Text = training.Location;
        txt_Description.Text = training.Description;


       
    }

    /// <summary>
    /// Opens a 400 by 40 alert titled "Training" with no callback function.
    /// </summary>
    private void MessageBox(string str)
    {
        RadWindowManager1.RadAlert(str, 400, 40, "Training", "");
    }
    #endregion 
}
