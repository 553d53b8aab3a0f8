/*
 * Creates or edits a shift group, picked by the ShiftGroupId query value, where "0" means a new
 * group. On first load the available list is filled with every shift; for an existing group its
 * text fields are filled, and its shift ids are moved from the available list into the allowed
 * list. Saving packs the text fields and the comma-separated ids from the hidden field into a
 * Hashtable for ShiftGroupManagement. A reply without "success" shows an alert; otherwise a client
 * script closes the window and rebinds.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Configuration;
using System.Web.Services;
using System.Web.Script.Services;
using System.Web.Script.Serialization;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using ralroNor;
using System.Collections.Generic;
using Telerik.Web.UI;

public partial class AddEditShiftGroupDetails : System.Web.UI.Page
{
#region "Global Declaration"


    private static MasterDetail objMasterSettingsDetail;
    private static string oldFromDate, oldToDate;
    private string PreviousEmployeeCodeInDevive = "";

    #endregion

    #region Page_Load
    protected void Page_Load(object sender, EventArgs e)
    {

        if (!IsPostBack)
        {
            LoadShift();
            // A value of "0" marks a new group, so there is nothing to preload.
            if (!Request.QueryString["ShiftGroupId"].Equals("0"))
            {
                LoadShiftGroupDetails(Request.QueryString["ShiftGroupId"].ToString());
            }
        }
    }
    #endregion
    #region  Load Shift
    private void LoadShift()
    {
        ListManagement objlistManagement = new ListManagement();
        objlistManagement.GetItems_ListBox("Shift", lst_AvailableShift, false, "");
    }
    #endregion
#region "SaveShiftGroupDetails"
    private void SaveShiftGroupDetails(int ShiftGroupId)
    {

      
        Hashtable HshinRow = new Hashtable();
        string strWhere = "";
        HshinRow.Add("ShiftGroupId", ShiftGroupId);
        
        // The where clause is set only for an existing group; for zero it stays empty, which sets
        // this save apart as a new record.
        if(ShiftGroupId!=0)
        {
            strWhere=" ShiftGroupId=" + ShiftGroupId.ToString(); 
        }
        HshinRow.Add("ShiftGroupName", txt_Name.Text.Trim());
        HshinRow.Add("ShiftGroupCode", txt_ShortName.Text.Trim());
        HshinRow.Add("Description", txt_Description.Text.Trim());
        // The hidden field's text is stored as ShiftIds as it is, with no check against the lists.
        string strExportValueName = Hdn_ExportValueName.Value;
        HshinRow.Add("ShiftIds", strExportValueName);

        ShiftGroupManagement objShift = new ShiftGroupManagement();
        string strValidation = objShift.AddorEditShiftGroup(HshinRow,strWhere);
        // The check ignores case, so "Success" and "success" both count.
        if (!strValidation.ToLower().Contains("success"))
        {
            MessageBox(strValidation,"Failure");
            return;
        }
        ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
    }
    #endregion
#region"Edit ShiftGroup"
    private void LoadShiftGroupDetails(string ShiftGroupId)
    {

        ShiftGroupManagement objShiftGroup = new ShiftGroupManagement();
        ralroNor.ClassObj.ShiftGroup objShiftGroupGet = objShiftGroup.GetShiftGroupDetails(Convert.ToInt32(ShiftGroupId));
        txt_Name.Text = objShiftGroupGet.ShiftGroupName;
        txt_ShortName.Text = objShiftGroupGet.ShiftGroupCode;
        txt_Description.Text = objShiftGroupGet.Description;
        if(objShiftGroupGet.ShiftIds!=null)
        {
            ListManagement objlistManagement = new ListManagement();
            // The allowed list starts with every shift, and the steps below cut it down to the
            // group's ids. For example, with shifts 1, 2 and 3 and ShiftIds "1,3", the allowed
            // list keeps 1 and 3, and the available list keeps only 2.
            objlistManagement.GetItems_ListBox("Shift", lst_AllowedShift, false, "");
            string s= objShiftGroupGet.ShiftIds;
            foreach ( string item in s.Split( ',' ) ) {
             
                if(lst_AllowedShift.Items.FindByValue(item)!=null)
                {
                    lst_AllowedShift.Items.FindByValue(item).Selected=true;
                }
            }
            // Unselected values are gathered as "v," pieces, so the split below ends with an empty
            // item, which the test skips.
            string strLogin = "";
            foreach (ListItem item in lst_AllowedShift.Items)
            {
                if (!item.Selected)
                {
                    strLogin += item.Value + ",";
                }
            }
            foreach (string item in strLogin.Split(','))
            {
                if (item != "")
                {
                    ListItem item2 = lst_AllowedShift.Items.FindByValue(item);
                    lst_AllowedShift.Items.Remove(item2);
                }
            }

            
            string AllowedShift=objShiftGroupGet.ShiftIds;
            // The lookup is null for ids that are not in the available list, so unknown ids are
            // passed over.
            foreach (string item in AllowedShift.Split(','))
            {
                if (lst_AvailableShift.Items.FindByValue(item)!=null)
                {
                    ListItem item2 = lst_AvailableShift.Items.FindByValue(item);
                     lst_AvailableShift.Items.Remove(item2);
                }
            }
        }
    }
    #endregion

    #region MessageBox

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // The check on "Success" is case-sensitive and overrides the icon the caller passed.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "ShiftGroup Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "ShiftGroup Details", "", "Images//success.png");
        }
    }
    #endregion
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {

        // The query id decides the save: zero gives a new group, and any other value updates that
        // group.
        SaveShiftGroupDetails(Convert.ToInt32(Request.QueryString["ShiftGroupId"]));
    }
}
