/*
 * Code-behind for a page that adds or edits a holiday group's name, code and description. The
 * HolidayGroupId query value picks the mode: 0 means add, any other value means edit. In edit mode
 * the first load fills the three text boxes from the data layer. Save sends the trimmed values to
 * the data layer, then shows an alert or runs CloseAndRebind in the browser.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Configuration;
using Telerik.Web.UI;
using System.Data.OleDb;
using System.Data.SqlClient;

public partial class AddEditHolidayGroupDetails : System.Web.UI.Page
{
    #region variables
    private static ralroNor.ClassObj.MasterDetail objMasterSettingsDetail;
    private static string oldFromDate;
    private static string oldToDate;
    #endregion



    protected void Page_Load(object sender, EventArgs e)
    {
        // Only on the first request for an existing group; postbacks skip this so edits typed into
        // the boxes are not overwritten.
        if (!IsPostBack && !Request.QueryString["HolidayGroupId"].Equals("0"))
        {
            LoadHolidayGroupDetails(Request.QueryString["HolidayGroupId"].ToString());
        }
    }
    private void SaveHolidayGroupDetails(Int32 HolidayGroupId)
    {
        Hashtable ht = new Hashtable();
        string strWhr = "";
        ht.Add("HolidayGroupId", HolidayGroupId);
        // Id 0 leaves the where clause empty; id 7 gives " HolidayGroupId=7".
        if (HolidayGroupId != 0)
        {
            strWhr = " HolidayGroupId=" + HolidayGroupId.ToString();
        }
        ht.Add("HolidayGroupName", txt_Name.Text.Trim());
        ht.Add("HolidayGroupCode", txt_ShortName.Text.Trim());
        ht.Add("Description", txt_Description.Text.Trim());

        ralroNor.Data_Access_Layler.HolidayGroupManagement objHoliday = new ralroNor.Data_Access_Layler.HolidayGroupManagement();
        string strRet = objHoliday.AddorEditHolidayGroup(ht, strWhr);
        // A case-insensitive "success" anywhere in the returned text counts as success; any other
        // text is shown in an alert.
        if (!strRet.ToLower().Contains("success"))
        {
            MessageBox(strRet, "Failure");
        }
        else
        {
            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
        }
    }
    private void LoadHolidayGroupDetails(string HolidayGroupId)
    {
        ralroNor.Data_Access_Layler.HolidayGroupManagement objHoliday = new ralroNor.Data_Access_Layler.HolidayGroupManagement();
        ralroNor.ClassObj.HolidayGroup objHg = objHoliday.GetHolidayGroupDetails(Convert.ToInt32(HolidayGroupId));
        txt_Name.Text = objHg.HolidayGroupName;
        txt_ShortName.Text = objHg.HolidayGroupCode;
        txt_Description.Text = objHg.Description;
    }
    
   
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // This check is case-sensitive and overrides the passed icon, so the message gets the
        // success image.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }
        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "HolidayGroup Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "HolidayGroup Details", "", "Images//success.png");
        }
    }
    
    
    
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // A missing id converts to 0 and takes the add path.
        SaveHolidayGroupDetails(Convert.ToInt32(Request.QueryString["HolidayGroupId"]));    
    }
    
    
    private string PreviousEmployeeCodeInDevive = "";
   
   
     
   

}
