/*
 * Adds or edits one company record and its logo image. On the first request, a nonzero CompanyId
 * in the query string fills the form from the data layer, and the loaded short name is kept in a
 * hidden field. The save button sends the form values as a hashtable, with a key built from the
 * same CompanyId. The logo file is named after the short name, so it is renamed when the short
 * name changes. On success, a client script closes the window; otherwise the returned message is
 * shown in a RadAlert.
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
using Telerik.Web.UI;

public partial class AddEditCompanyDetails : System.Web.UI.Page
{

    private static ralroNor.ClassObj.MasterDetail objMasterSettingsDetail;
    private static string oldFromDate;
    private static string oldToDate;

    private string PreviousEmployeeCodeInDevive = "";

    /// <summary>
    /// Page Load
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        // Runs only on the first request, so a postback keeps the user's edits for the save
        // handler. An id of "0" means a new company and leaves the form empty.
        if (!IsPostBack && !Request.QueryString["CompanyId"].Equals("0"))
        {
            LoadCompanyDetails(Request.QueryString["CompanyId"].ToString());
        }
    }

    #region Methods

    #region SaveDetails

    /// <summary>
    /// Save Company Details
    /// </summary>
    private void SaveCompanyDetails(Int32 CompanyId)
    {
        Hashtable HshIn = new Hashtable();
        string strKey = "";
        Img_Company.ImageUrl = "";

        // A new company (id 0) sends an empty key. Otherwise the key is a condition such as "
        // CompanyId=12".
        if (CompanyId != 0)
        {
            strKey = " CompanyId=" + CompanyId.ToString();
        }
        HshIn.Add("CompanyId", CompanyId);
        HshIn.Add("CompanyAddress", txt_Address.Text.Trim());
        HshIn.Add("CompanyFName", txt_CompanyName.Text.Trim());
        HshIn.Add("CompanyeMail", txt_eMail.Text.Trim());
        HshIn.Add("CompanySName", txt_ShortName.Text.Trim());
        HshIn.Add("CompanyWebsite", txt_WebSite.Text.Trim());
        // The checkbox is sent as 0 or 1.
        HshIn.Add("IsAutoGenerateEmpCode", Convert.ToInt16(chk_IsAutoGenerateEmpCode.Checked));
        HshIn.Add("EmpCodePrefix", txt_EmpCodePrefix.Text);
        HshIn.Add("Prefix", txt_Prefix.Text);
        HshIn.Add("Length", txt_Length.Text);
        HshIn.Add("CompanyIsVisible", Convert.ToInt32(chk_CompanyIsVisible.Checked));
        HshIn.Add("RecordStatus", "1");

        // GetFileName drops any directory part, so the short name "ACME" maps to "Company
        // Logos/ACME.jpg".
        string strFilePath = Server.MapPath("Company Logos/" + System.IO.Path.GetFileName(txt_ShortName.Text) + ".jpg");
        string strOldFilePath = Server.MapPath("Company Logos/" + System.IO.Path.GetFileName(hdn_oldCompanySNme.Value) + ".jpg");

        // An uploaded file overwrites any logo already stored under the current short name.
        if (dlFileName.UploadedFiles.Count > 0)
        {
            dlFileName.UploadedFiles[0].SaveAs(strFilePath, true);
        }
        else
        {
            // With no upload and no logo under the new short name, the logo saved under the
            // previously loaded short name is moved, so it follows a renamed company.
            if (!System.IO.File.Exists(strFilePath))
            {
                if (System.IO.File.Exists(strOldFilePath))
                {
                    System.IO.File.Move(strOldFilePath, strFilePath);
                    System.IO.File.Delete(strOldFilePath);
                }
            }
        }

        ralroNor.Data_Access_Layler.CompanyManagement obj = new ralroNor.Data_Access_Layler.CompanyManagement();
        string ss = obj.AddorEditCompany(HshIn, strKey);
        // Success is judged by whether the returned text contains "success", ignoring case. Any
        // other text is shown as a failure.
        if (!ss.ToLower().Contains("success"))
        {
            MessageBox(ss, "Failure");
        }
        else
        {
            ClientScript.RegisterStartupScript(this.GetType(), "script", "CloseAndRebind();", true);
        }
    }

    #endregion


    #region LoadDetails

    /// <summary>
    ///  Load Details For Update
    /// </summary>
    private void LoadCompanyDetails(string CompanyId)
    {
        ralroNor.Data_Access_Layler.CompanyManagement obj = new ralroNor.Data_Access_Layler.CompanyManagement();
        ralroNor.ClassObj.Company ss = obj.GetCompanyDetails(Convert.ToInt32(CompanyId));

        txt_Address.Text = ss.CompanyAddress;
        txt_CompanyName.Text = ss.CompanyFName;
        txt_eMail.Text = ss.CompanyeMail;
        txt_ShortName.Text = ss.CompanySName;
        txt_WebSite.Text = ss.CompanyWebsite;
        chk_IsAutoGenerateEmpCode.Checked = Convert.ToBoolean(ss.IsAutoGenerateEmpCode);
        txt_EmpCodePrefix.Text = ss.EmpCodePrefix;
        txt_Prefix.Text = ss.Prefix;
        txt_Length.Text = ss.Length;
        // An empty value is treated as "0" so Convert.ToInt32 does not throw.
        if (ss.CompanyIsVisible == "")
        {
            ss.CompanyIsVisible = "0";
        }
        chk_CompanyIsVisible.Checked = Convert.ToBoolean(Convert.ToInt32(ss.CompanyIsVisible));
        // Keeps the short name as loaded, so a later save can still find the logo if the name is
        // edited.
        hdn_oldCompanySNme.Value = ss.CompanySName;
        try
        {
            // The time query string changes on each load, so the browser does not show a cached
            // image after the logo is replaced.
            Img_Company.ImageUrl = ResolveUrl("~/Company Logos/" + txt_ShortName.Text + ".jpg") + "?time=" + System.DateTime.Now.ToString();
        }
        catch (Exception)
        {
            Img_Company.ImageUrl = "~/Company Logos/" + txt_ShortName.Text + ".jpg";
        }

    }

    #endregion


    #region MessageBox



    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // This check is case-sensitive, unlike the one in SaveCompanyDetails. Any message
        // containing "Success" shows the success image, whatever icon was passed.
        if (str.Contains("Success"))
        {
            InformationIcon = "Success";
        }

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Company Details", "");
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "Company Details", "", "Images//success.png");

        }
    }

    #endregion


    #endregion

    #region ButtonClick

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        // A CompanyId of 0 creates a company; any other value updates that company.
        SaveCompanyDetails(Convert.ToInt32(Request.QueryString["CompanyId"]));
    }

    #endregion



}
