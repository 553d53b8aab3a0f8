/*
 * Code-behind for a page that adds or edits one department. On first load, a nonzero DepartmentId
 * in the query string fills the three text boxes from the data layer. Saving rereads that value,
 * packs the trimmed fields into a hashtable with a row condition and hands both to the data layer.
 * A result lacking "success" shows an alert and keeps the page open; otherwise a startup script
 * calls CloseAndRebind on the client.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using Telerik.Web.UI;
using ralroNor;

public partial class AddEditDepartmentDetails : System.Web.UI.Page
{
    private static ralroNor.ClassObj.MasterDetail objMasterSettingsDetail;
    private static string oldFromDate;
    private static string oldToDate;
    private string PreviousEmployeeCodeInDevive = "";

    #region "Page Events"


    protected void Page_Load(object sender, EventArgs e)
    {

        if ((!IsPostBack))
        {
            // The DepartmentId query value must be present here; "0" means a new department, so
            // nothing is loaded.
            if (!(Request.QueryString["DepartmentId"].Equals("0")))
            {
                LoadDepartmentDetails(Request.QueryString["DepartmentId"].ToString());
            }

        }
    }


    #endregion

    #region "Non Page Events"


    private void SaveDepartmentDetails(int DepartmentId)
    {
        System.Collections.Hashtable HT_ID = new System.Collections.Hashtable();
        String NewActionCondition = "";
        HT_ID.Add("DepartmentId", DepartmentId);
        // For Id 0 the condition stays empty; for Id 5 it becomes " DepartmentId=5".
        if ((DepartmentId != 0))
        {
            NewActionCondition = " DepartmentId=" + DepartmentId.ToString();
        }

        HT_ID.Add("DepartmentFName", txt_Name.Text.Trim());
        HT_ID.Add("DepartmentSName", txt_ShortName.Text.Trim());
        HT_ID.Add("Description", txt_Description.Text.Trim());
        HT_ID.Add("RecordStatus", "1");

        ralroNor.Data_Access_Layler.DepartmentManagement objDepartment = new ralroNor.Data_Access_Layler.DepartmentManagement();

        //* saving the Department

        string result_str = objDepartment.AddorEditDepartment(HT_ID, NewActionCondition);
        // The lower-casing makes "Saved Successfully" count as success; the early return skips the
        // close script, so the window stays open after a failure.
        if (!(result_str.ToLower().Contains("success")))
        {
            MessageBox(result_str, "Failure");
            return;
        }


            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);

    }

    private void LoadDepartmentDetails(string DepartmentId)
    {
        ralroNor.Data_Access_Layler.DepartmentManagement objDepartment = new ralroNor.Data_Access_Layler.DepartmentManagement();

        ralroNor.ClassObj.Department objResult = new ralroNor.ClassObj.Department();

        objResult = objDepartment.GetDepartmentDetails(System.Convert.ToInt32(DepartmentId));

        txt_Name.Text = objResult.DepartmentFName;
        txt_ShortName.Text = objResult.DepartmentSName;
        txt_Description.Text = objResult.Description;

    }


    private void MessageBox(String str, String InformationIcon = "Failure")
    {
        // This check is case-sensitive: "Success" in the text forces the success icon whatever
        // icon was passed.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if ((InformationIcon == "Failure"))
        {

            RadWindowManager1.RadAlert(str, 400, 40, "Department Details", "");
        }
        else
        {

            RadWindowManager1.RadAlert(str, 400, 40, "Department Details", "", "Images//success.png");
        }



    }


    #endregion

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // Convert.ToInt32 turns a missing query value into 0, which saves as a new department.
        SaveDepartmentDetails(System.Convert.ToInt32(Request.QueryString["DepartmentId"]));
    }
}
