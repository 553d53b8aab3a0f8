/*
 * Lets the user view and replace the stored license key. On first load it fills two text boxes
 * from the MasterDetail object held in session. Save checks the entered key through
 * LicenseManagement before writing it to the "MasterSettings" settings. Close sends script to shut
 * the client dialog.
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
using ralroNor.Data_Access_Layler;

public partial class EditLicenseKey : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Fill the boxes only on the first request, so a postback does not overwrite what the user
        // typed.
        if (!IsPostBack)
        {
            // If the session entry is missing or another type, the cast gives null and this line
            // throws.
            txt_ActivationCode.Text = (Session["objMasterDetail"] as ralroNor.ClassObj.MasterDetail).Activationcode;
            txt_LicenseKey.Text = (Session["objMasterDetail"] as ralroNor.ClassObj.MasterDetail).EncryptedLiecenceKey;
        }
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveSettings();
    }

    private void SaveSettings()
    {
        Hashtable htUpdate = new Hashtable();
        htUpdate.Add("LiecenceKey", txt_LicenseKey.Text);
        LicenseManagement objLicense = new LicenseManagement();
        // An invalid key returns here, before the update, so the stored settings stay unchanged.
        if (!objLicense.ValidateLicenseKey(txt_LicenseKey.Text))
        {
            MessageBox("License Key is not valid.");
            return;
        }

        SettingsManagement objSettings = new SettingsManagement();
        objSettings.UpdateSettings(htUpdate, "MasterSettings");

        MessageBox("License Key Updated Successfully.");

    }


    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The handler removes itself after running, so the dialog closes once rather than on every
        // later load.
        string strScript = "function f(){$find(\"" + EditLicenseDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", strScript, true);
    }

    private void MessageBox(string str)
    {
        // Any message containing "Success" gets the success icon; all others show a plain alert.
        if (!str.Contains("Success"))
            RadWindowManager1.RadAlert(str, 400, 40, "Edit License Key", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Edit License Key", "", "Images//success.png");
    }

}
