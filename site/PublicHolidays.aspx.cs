/*
 * Lists holiday records in a Telerik RadGrid and lets users edit, add and delete them. When the
 * grid asks for data, PopulateDataGrid loads a DataTable through DataGridManagement and then shows
 * or hides the command bar and the edit and delete columns. This depends on the session's
 * SystemUser. When an edit form is bound, the company and holiday group lists are filled, and for
 * an existing row the stored holiday is copied into the form. Update and delete cancel the grid's
 * own handling and call HolidayManagement instead, and the returned text is shown in a RadAlert.
 * The code reads the session entries "objSystemUser" and "objMasterDetail" and expects both to be
 * set.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;




using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using ralroNor;

using Telerik.Web.UI;

public partial class PublicHolidays : System.Web.UI.Page
{
    #region [ Page Events ]
    /// <summary>
    /// Left empty because the grid gets its data from the NeedDataSource event, not from page load.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// RadGrid raises this whenever it needs data, including after Rebind, so the data and the
    /// permission layout are both reapplied each time.
    /// </summary>
    protected void Grid_Holiday_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }

    #endregion

    #region [ Grid Events ]
    public void PopulateDataGrid()
    {
        DataGridManagement objDG = new DataGridManagement();
        string MaxRecords = "0";
        // Passes the record kind "Holiday", empty strings for the other text arguments, and a
        // max-records value of 0.
        DataTable dt = objDG.getDataGridRecordsWithMaxRecords("Holiday", "", Convert.ToInt32(MaxRecords), "", "");
        Grid_Holiday.DataSource = dt;



        // Runs after the data source is set, on every data request, so the visibility settings are
        // recomputed each time.
        CheckLoginUserPermission();
    }
    /// <summary>
    /// Admins keep the grid as declared. Non-admins start with the command bar and the edit and
    /// delete columns hidden, and each permission id can then change them in list order. For ids
    /// {35, 34}, the command bar is set to Top and then back to None. For ids {34, 35}, it ends at
    /// Top.
    /// </summary>
    private void CheckLoginUserPermission()
    {
        SystemUser objSS = Session["objSystemUser"] as SystemUser;
        if (!Convert.ToBoolean(objSS.IsAdmin))
        {
            Grid_Holiday.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            Grid_Holiday.Columns.FindByUniqueName("EditColumn").Visible = false;
            Grid_Holiday.Columns.FindByUniqueName("DeleteColumn").Visible = false;

            foreach (short prm in objSS.PermissionIds)
            {
                if (prm == 34)
                {
                    Grid_Holiday.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
                    Grid_Holiday.Columns.FindByUniqueName("EditColumn").Visible = false;
                    Grid_Holiday.Columns.FindByUniqueName("DeleteColumn").Visible = false;
                }
                if (prm == 35)
                {
                    Grid_Holiday.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.Top;

                }
                if (prm == 36)
                {
                    Grid_Holiday.Columns.FindByUniqueName("EditColumn").Visible = true;

                }
                if (prm == 37)
                {
                    Grid_Holiday.Columns.FindByUniqueName("DeleteColumn").Visible = true;

                }


            }

        }
    }
    /// <summary>
    /// Acts only on an edit form in edit mode. When ItemIndex is negative, HolidayId stays "0" and
    /// the lists are filled without loading a record.
    /// </summary>
    protected void Grid_Holiday_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
    {
        if (e.Item is GridEditFormItem)
        {
            if (e.Item.IsInEditMode)
            {

                GridEditableItem eitem = e.Item as GridEditableItem;
                string HolidayId = "0";
                if (e.Item.ItemIndex >= 0)
                {

                    // The DataKeyValues entry for this row must contain a "HolidayId" key,
                    // otherwise ToString fails on null.
                    Hashtable ht =
                        (Hashtable)eitem.OwnerTableView.DataKeyValues[e.Item.ItemIndex];
                    HolidayId = ht["HolidayId"].ToString();


                }
                GridEditFormItem editform = (GridEditFormItem)e.Item;
                // Both lists are filled before LoadHolidayDetails runs, so the SelectedValue it
                // sets can match an existing item.
                LoadCompany(editform);
                LoadHolidayGroup(editform);


                HtmlTableRow tr_HolidayGroup = editform.FindControl("tr_HolidayGroup") as HtmlTableRow;

                RadioButtonList rbtn_HolidayType = editform.FindControl("rbtn_HolidayType") as RadioButtonList;
                MasterDetail ObjectMD =
                Session["objMasterDetail"] as MasterDetail;
                // With the "HolidayGroup" option, the group row is shown and the second radio item
                // is disabled. On save that item maps to "Restricted".
                if (ObjectMD.OptionalHolidayType == "HolidayGroup")
                {
                    tr_HolidayGroup.Visible = true;
                    rbtn_HolidayType.Items[1].Enabled = false;
                }
                if (HolidayId != "0")
                {
                    LoadHolidayDetails(editform, HolidayId);

                }

            }
        }
    }
    private void LoadCompany(GridEditFormItem editform)
    {

        ListManagement lm = new ListManagement();
        lm.GetItems_ComboBox("Company", editform.FindControl("drp_Company") as DropDownList, "", true, "", false, false);



    }
    /// <summary>
    /// The admin and non-admin calls differ only in their fourth argument, true or false.
    /// </summary>
    private void LoadHolidayGroup(GridEditFormItem editform)
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;
        ListManagement lm = new ListManagement();
        if (Convert.ToBoolean(objSystemUser.IsAdmin))
        {
            lm.GetItems_ComboBox("HolidayGroup", editform.FindControl("drp_HolidayGroup") as DropDownList, "", true, "", false, false);
        }
        else
        {
            lm.GetItems_ComboBox("HolidayGroup", editform.FindControl("drp_HolidayGroup") as DropDownList, "", false, "", false, false);
        }


    }
    /// <summary>
    /// Copies a stored holiday into the edit form's controls by their IDs.
    /// </summary>
    private void LoadHolidayDetails(GridEditFormItem editform, string HolidayId)
    {
        TextBox txt_Holiday = editform.FindControl("txt_Holiday") as TextBox;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;

        DropDownList drp_Company = editform.FindControl("drp_Company") as DropDownList;
        editform.FindControl("mtxt_YearlyLimit");

        RadioButtonList rbtn_HolidayType = editform.FindControl("rbtn_HolidayType") as RadioButtonList;

        RadDatePicker dtp_Date = editform.FindControl("dtp_Date") as RadDatePicker;
        DropDownList drp_HolidayGroup = editform.FindControl("drp_HolidayGroup") as DropDownList;




        HolidayManagement Hm = new HolidayManagement();
        Holiday objHoliday = Hm.GetHolidayDetails(Convert.ToInt32(HolidayId));
        drp_Company.SelectedValue = objHoliday.CompanyId.ToString();
        drp_HolidayGroup.SelectedValue = objHoliday.HolidayGroupId.ToString();
        txt_Description.Text = objHoliday.Description;
        dtp_Date.SelectedDate = Convert.ToDateTime(objHoliday.HolidayDate);
        txt_Holiday.Text = objHoliday.HolidayName;
        // Item 0 is selected for "Mandatory" and item 1 for "Restricted". Any other stored type
        // leaves both unselected.
        rbtn_HolidayType.Items[0].Selected = (objHoliday.HolidayType == "Mandatory");
        rbtn_HolidayType.Items[1].Selected = (objHoliday.HolidayType == "Restricted" ? true : false);

    }
    protected void Grid_Holiday_UpdateCommand(object source, GridCommandEventArgs e)
    {
        if (e.Item is GridEditFormItem)
        {
            if (e.Item.IsInEditMode)
            {
                // Cancelling stops RadGrid's default update, and SaveHolidayDetails does the write
                // instead.
                e.Canceled = true;

                GridEditableItem eitem = e.Item as GridEditableItem;
                string HolidayId = "0";
                if (e.Item.ItemIndex >= 0)
                {
                    Hashtable ht =
                        (Hashtable)eitem.OwnerTableView.DataKeyValues[e.Item.ItemIndex];
                    HolidayId = ht["HolidayId"].ToString();


                }
                GridEditFormItem editform = (GridEditFormItem)e.Item;
                SaveHolidayDetails(editform, Convert.ToInt32(HolidayId));

            }
        }
    }


    /// <summary>
    /// Builds a column-to-value Hashtable and passes it with a where clause. An id of 0 gives an
    /// empty clause, and an id of 7 gives " HolidayId=7".
    /// </summary>
    private void SaveHolidayDetails(GridEditFormItem editform, int HolidayId)
    {
        string StrWhereClause = string.Empty;
        Hashtable htDetailTable = new Hashtable();
        TextBox txt_Holiday = editform.FindControl("txt_Holiday") as TextBox;
        TextBox txt_Description = editform.FindControl("txt_Description") as TextBox;

        DropDownList drp_Company = editform.FindControl("drp_Company") as DropDownList;
        editform.FindControl("mtxt_YearlyLimit");
        RadDatePicker dtp_Date = editform.FindControl("dtp_Date") as RadDatePicker;
        RadioButtonList rbtn_HolidayType = editform.FindControl("rbtn_HolidayType") as RadioButtonList;
        DropDownList drp_HolidayGroup = editform.FindControl("drp_HolidayGroup") as DropDownList;
        // With no date chosen, the user is shown a message and nothing is saved.
        if (dtp_Date.SelectedDate == null)
        {
            MessageBox("Please select the Holiday Date");
            return;
        }
        if (HolidayId != 0)
        {
            StrWhereClause = " HolidayId=" + HolidayId;
        }

        htDetailTable.Add("HolidayId", HolidayId);
        htDetailTable.Add("CompanyId", drp_Company.SelectedValue);
        htDetailTable.Add("HolidayGroupId", drp_HolidayGroup.SelectedValue);

        htDetailTable.Add("Description", txt_Description.Text.Trim());
        // Sends the date as a four-digit year, two-digit month and two-digit day, separated by
        // hyphens.
        htDetailTable.Add("HolidayDate", dtp_Date.SelectedDate.Value.ToString("yyyy-MM-dd"));
        htDetailTable.Add("HolidayName", txt_Holiday.Text.Trim());
        // Any state other than item 0 selected, including no selection, is saved as "Restricted".
        htDetailTable.Add("HolidayType", (rbtn_HolidayType.Items[0].Selected ? "Mandatory" : "Restricted"));
        htDetailTable.Add("RecordStatus", "1");
        HolidayManagement objHoliday = new HolidayManagement();
        string SqlResult = objHoliday.AddorEditHoliday(htDetailTable, StrWhereClause);

        // The text returned by the data layer is shown as-is, and MessageBox picks the icon from
        // it.
        MessageBox(SqlResult);
    }
    protected void Grid_Holiday_OnDeleteCommand(object source, GridCommandEventArgs e)
    {
        e.Canceled = true;
        e.Item.Selected = true;
        // The delete command must come from an ImageButton inside a GridDataItem.
        GridDataItem dataItem = (e.CommandSource as ImageButton).NamingContainer as GridDataItem;
        // The id, date and type are read from the rendered cell text of the clicked row, and the
        // id text is converted to an int.
        string strItemindex = dataItem["HolidayId"].Text;
        string strHolidayDate = dataItem["HolidayDate"].Text;
        string HolidayType = dataItem["HolidayType"].Text;
        HolidayManagement obj = new HolidayManagement();
        string result = obj.DeleteHoliday(Convert.ToInt32(strItemindex), HolidayType, strHolidayDate);
        MessageBox(result);
        // Rebind raises NeedDataSource again, so the list and the permission layout are refreshed.
        Grid_Holiday.Rebind();
    }
    /// <summary>
    /// The icon defaults to "Failure" and every caller here passes only the message. Any text
    /// containing "Success", matched case-sensitively, switches to the success image.
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))

        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            // Shows a 400 by 40 alert titled "Public Holiday" with no custom image.
            RadWindowManager1.RadAlert(str, 400, 40, "Public Holiday", "");

        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Public Holiday", "", "Images//success.png");

        }


    }

    #endregion

}
