/*
 * An ASP.NET page that lists multi-shift records in a Telerik RadGrid and lets users add, edit and
 * delete them. The grid asks for rows through NeedDataSource, which loads the records and then
 * sets the add bar and the edit and delete columns from the session user's admin flag and
 * permission ids. When an edit form binds, the stored record is loaded into its controls. On
 * update the times are checked, a duration is derived and the fields go to MultiShiftManagement in
 * a hashtable; delete calls it by id and rebinds, and every returned message is shown through
 * MessageBox.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using Telerik.Web.UI;

public partial class MultiShift : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    #region Grid Methods
    protected void Grid_MultiShift_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        // Every rebind comes through here, including the Rebind after a delete, so the permission
        // layout is applied again each time.
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataGridManagement datagrid = new DataGridManagement();
        // The row limit is held as a string and converted to the integer 0 for the call.
        string MaxRowCount = "0";
        DataTable dt = datagrid.getDataGridRecordsWithMaxRecords("MultiShift", "", Convert.ToInt32(MaxRowCount), "", "");

            Grid_MultiShift.DataSource = dt;
            // Runs after the data source is set so that each bind leaves the grid matching the
            // current user's rights.
            CheckLoginUserPermission();
    }
    /// <summary>
    /// Admins keep the grid as it was built. For other users the add bar and the edit and delete
    /// columns are hidden first, then the user's permission ids turn parts back on: 25 puts the
    /// command bar on top, 26 shows Edit, 27 shows Delete, and 24 hides all three again. Ids are
    /// applied in list order, so [26, 24] ends with Edit hidden while [24, 26] ends with Edit
    /// shown.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        // Reads the signed-in user stored in session under "objSystemUser".
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        if (Convert.ToBoolean(objSystemUser.IsAdmin) == false)
        {

            Grid_MultiShift.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
            Grid_MultiShift.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_MultiShift.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            foreach (short item in objSystemUser.PermissionIds)
            {
                if (item == 24)
                {
                    Grid_MultiShift.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.None;
                    Grid_MultiShift.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_MultiShift.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (item == 25)
                {
                    Grid_MultiShift.MasterTableView.CommandItemDisplay = Telerik.Web.UI.GridCommandItemDisplay.Top;
                }
                if (item == 26)
                {
                    Grid_MultiShift.Columns.FindByUniqueName("EditColumn").Visible = true;
                }
                if (item == 27)
                {
                    Grid_MultiShift.Columns.FindByUniqueName("DeleteColumn").Visible = true;
                }
            }
        }
       
    }
    protected void Grid_MultiShift_ItemDataBound(object sender, GridItemEventArgs e)
    {
        // Acts only on edit forms that are open, either the insert form or an existing row's edit
        // form.
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
        {
            GridEditableItem item = e.Item as GridEditableItem;
            string MultiShiftId = "0";
            // A negative item index keeps the id at "0", so the form's controls are left empty
            // instead of loaded.
            if (e.Item.ItemIndex >= 0)
            {
                // The grid's data keys must include MultiShiftId, because the hashtable for this
                // row is indexed by that name.
                MultiShiftId = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["MultiShiftId"].ToString();
            }
            GridEditFormItem editform = (GridEditFormItem)e.Item;
            if (MultiShiftId != "0")
            {
                LoadMultiShiftDetails(editform, Convert.ToInt32(MultiShiftId));
            }
           
        }
    }
    protected void Grid_MultiShift_UpdateCommand(object source, GridCommandEventArgs e)
    { 
        if (e.Item is GridEditFormItem && e.Item.IsInEditMode)
       {
           // Cancelling stops the grid's own update handling, because the record is saved through
           // SaveShiftDetails.
           e.Canceled = true;
           GridEditableItem item = e.Item as GridEditableItem;
           string MultiShiftId = "0";
           if (e.Item.ItemIndex >= 0)
           {
               MultiShiftId = ((Hashtable)item.OwnerTableView.DataKeyValues[e.Item.ItemIndex])["MultiShiftId"].ToString();
           }
           GridEditFormItem editform = (GridEditFormItem)e.Item;
           // For the insert form the id stays 0, which SaveShiftDetails turns into an empty where
           // clause.
           SaveShiftDetails(editform, Convert.ToInt32(MultiShiftId));
        }
    }
    /// <summary>
    /// Reads the edit form's controls and requires both times. It derives the duration, packs every
    /// field into a hashtable and passes it with a where clause to AddorEditMultiShift. Whatever
    /// string comes back is shown to the user.
    /// </summary>
    private void SaveShiftDetails(GridEditFormItem editform, int MultiShiftId)
    { 
     string Where_Clause = string.Empty;
     Hashtable multishift_hashTable = new Hashtable();
     TextBox txt_multishiftname = editform.FindControl("txt_MultiShiftName") as TextBox;
     TextBox txt_multishiftcode = editform.FindControl("txt_MultiShiftCode") as TextBox;
     RadTimePicker dtp_MultiShiftBeginTime = editform.FindControl("dtp_MultiShiftBeginTime") as RadTimePicker;
     RadTimePicker Dtp_MultiShiftEndTime = editform.FindControl("Dtp_MultiShiftEndTime") as RadTimePicker;
     CheckBox chk_punchbeginbefore = editform.FindControl("chk_PunchBeginBefore") as CheckBox;
     CheckBox chk_punchendafter = editform.FindControl("chk_PunchEndAfter") as CheckBox;
     RadNumericTextBox mtxt_punchbeginbefore = editform.FindControl("mtxt_PunchBeginBefore") as RadNumericTextBox;
     RadNumericTextBox mtxt_punchendafter = editform.FindControl("mtxt_PunchEndAfter") as RadNumericTextBox;
     CheckBox chk_gralceTime = editform.FindControl("chk_GraceTime") as CheckBox;
     RadNumericTextBox mtxt_GraceTime = editform.FindControl("mtxt_GraceTime") as RadNumericTextBox;
    
     double ShiftDuration = 0;

     // Only an existing record gets a where clause; id 0 leaves it empty.
     if (MultiShiftId != 0)
         Where_Clause = " MultiShiftId=" + MultiShiftId.ToString();
   
     if (!dtp_MultiShiftBeginTime.SelectedDate.HasValue)
     {
         MessageBox("Please select Begin Time", "Failure");
         return;
     }
     if (!Dtp_MultiShiftEndTime.SelectedDate.HasValue)
     {
         MessageBox("Please select End Time", "Failure");
         return;
     }

     // A begin time later than the end time is treated as an overnight shift. The end time is
     // moved one day forward, so a 22:00 to 06:00 shift is measured to 06:00 on the next day.
     if (dtp_MultiShiftBeginTime.SelectedDate.Value > Dtp_MultiShiftEndTime.SelectedDate.Value)
     {


         ShiftDuration = CommonFunction.DateDiff(DateInterval.Minute, (Convert.ToDateTime(dtp_MultiShiftBeginTime.SelectedDate.Value)), Convert.ToDateTime(Dtp_MultiShiftEndTime.SelectedDate.Value.AddDays(1)));
         // Overnight shifts need a punch-end value. Only the exact text "0" is rejected here.
         if (mtxt_punchendafter.Text == "0")
         {
             MessageBox("If Shift Begin Time is greater than Shift End Time then Punch End After should be greater than 0", "Failure");
             return;
         }
     }
     else
     {
         ShiftDuration = CommonFunction.DateDiff(DateInterval.Minute, (Convert.ToDateTime(dtp_MultiShiftBeginTime.SelectedDate.Value)), Convert.ToDateTime(Dtp_MultiShiftEndTime.SelectedDate.Value));
     }

     multishift_hashTable.Add("MultiShiftId", MultiShiftId);
     multishift_hashTable.Add("MultiShiftName", txt_multishiftname.Text.Trim());
     multishift_hashTable.Add("MultiShiftCode", txt_multishiftcode.Text.Trim());
     // Times are stored as 24-hour "HH:mm" strings, so the date part of each picker is dropped.
     multishift_hashTable.Add("MultiShiftBeginTime", dtp_MultiShiftBeginTime.SelectedDate.Value.ToString("HH:mm"));
     multishift_hashTable.Add("MultiShiftEndTime", Dtp_MultiShiftEndTime.SelectedDate.Value.ToString("HH:mm"));
     multishift_hashTable.Add("MultiShiftDuration", ShiftDuration);
     multishift_hashTable.Add("IsPunchBeginDuration", Convert.ToInt32(chk_punchbeginbefore.Checked));
     // An unchecked box stores 0 whatever the text says. A checked box needs integer text, or
     // Convert.ToInt32 throws.
     multishift_hashTable.Add("PunchBeginDuration", (chk_punchbeginbefore.Checked) ? Convert.ToInt32(mtxt_punchbeginbefore.Text) : 0);
     multishift_hashTable.Add("IsPunchEndDuration", Convert.ToInt32(chk_punchendafter.Checked));
     multishift_hashTable.Add("PunchEndDuration", (chk_punchendafter.Checked) ? Convert.ToInt32(mtxt_punchendafter.Text) : 0);
     multishift_hashTable.Add("IsGraceTimeApplicable", Convert.ToInt32(chk_gralceTime.Checked));
     multishift_hashTable.Add("GraceTime", (chk_gralceTime.Checked) ? Convert.ToInt32(mtxt_GraceTime.Text) : 0);
     // Every save sends RecordStatus "1".
     multishift_hashTable.Add("RecordStatus", "1");
   
     MultiShiftManagement multishift_obj = new MultiShiftManagement();
     string str = multishift_obj.AddorEditMultiShift(multishift_hashTable,Where_Clause);
     // Passing "Failure" still gives the success icon when the returned text contains "Success".
     MessageBox(str, "Failure");
    }
    protected void Grid_MultiShift_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
      // The grid's own delete is cancelled, and the record is removed through MultiShiftManagement
      // instead.
      e.Canceled = true;
      e.Item.Selected = true;
      // The id is read from the MultiShiftId cell of the row that holds the clicked ImageButton,
      // so the delete command must come from an ImageButton.
      GridDataItem gridItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
      string MultiShiftId = gridItem["MultiShiftId"].Text;
      MultiShiftManagement multishift_object = new MultiShiftManagement();
      string str = multishift_object.DeleteMultiShift(Convert.ToInt32(MultiShiftId));
      MessageBox(str, "Failure");
      // Rebinding raises NeedDataSource, which reloads the rows without the deleted one.
      Grid_MultiShift.Rebind();

    }
    /// <summary>
    /// Fills the edit form's controls from the stored record, using the same control ids that
    /// SaveShiftDetails reads.
    /// </summary>
    private void LoadMultiShiftDetails(GridEditFormItem editform,int MultiShiftId)
    { 
        TextBox txt_multishiftname = editform.FindControl("txt_MultiShiftName") as TextBox;
        TextBox txt_multishiftcode = editform.FindControl("txt_MultiShiftCode") as TextBox;
        RadTimePicker dtp_MultiShiftBeginTime = editform.FindControl("dtp_MultiShiftBeginTime") as RadTimePicker;
        RadTimePicker Dtp_MultiShiftEndTime = editform.FindControl("Dtp_MultiShiftEndTime") as RadTimePicker;
        CheckBox chk_punchbeginbefore = editform.FindControl("chk_PunchBeginBefore") as CheckBox;
        CheckBox chk_punchendafter = editform.FindControl("chk_PunchEndAfter") as CheckBox;
        RadNumericTextBox mtxt_punchbeginbefore = editform.FindControl("mtxt_PunchBeginBefore") as RadNumericTextBox;
        RadNumericTextBox mtxt_punchendafter = editform.FindControl("mtxt_PunchEndAfter") as RadNumericTextBox;
        CheckBox chk_gralceTime = editform.FindControl("chk_GraceTime") as CheckBox;
        RadNumericTextBox mtxt_GraceTime = editform.FindControl("mtxt_GraceTime") as RadNumericTextBox;
        MultiShiftManagement Multishift_obj = new MultiShiftManagement();
        MultiShifts objMultishift = Multishift_obj.GetMultiShiftDetails(MultiShiftId);
       
        txt_multishiftname.Text = objMultishift.MultiShiftName;
        txt_multishiftcode.Text = objMultishift.MultiShiftCode;
        // The stored "HH:mm" strings are parsed onto the current date, which leaves only the time
        // part meaningful.
        dtp_MultiShiftBeginTime.SelectedDate = Convert.ToDateTime(objMultishift.MultiShiftBeginTime);
        Dtp_MultiShiftEndTime.SelectedDate = Convert.ToDateTime(objMultishift.MultiShiftEndTime);
        mtxt_punchbeginbefore.Text = objMultishift.PunchBeginDuration.ToString();
        mtxt_punchendafter.Text = objMultishift.PunchEndDuration.ToString();
        chk_gralceTime.Checked = Convert.ToBoolean(objMultishift.IsGraceTimeApplicable);

        mtxt_GraceTime.Text = objMultishift.GraceTime;
        chk_punchbeginbefore.Checked = Convert.ToBoolean(objMultishift.IsPunchBeginDuration);
        chk_punchendafter.Checked = Convert.ToBoolean(objMultishift.IsPunchEndDuration);        
    }
    #endregion
    
    #region Message Box
    /// <summary>
    /// The icon comes from the message text as well as from the argument: any text containing
    /// "Success" gets the success image. All other messages use the plain alert in a 400 by 40
    /// window.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        { 
            this.RadWindowManager1.RadAlert(str, 400, 40, "Multi Shift Details", "");
        }
        else
        { 
            this.RadWindowManager1.RadAlert(str, 400, 40, "Multi Shift Details", "", "Images//success.png");
        }
    }
    #endregion
}
