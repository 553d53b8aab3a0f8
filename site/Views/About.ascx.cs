/*
 * Fills five labels with license details from the MasterDetail object held in session under
 * "objMasterDetail".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


public partial class Views_About : System.Web.UI.UserControl
{
    /// <summary>
    /// Typed access to the request profile; any other profile type throws InvalidCastException.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// Same cast for the application object, typed as the site's global_asax class.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }

    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Needs the session entry set beforehand: if absent or of another type, the as-cast gives
        // null and this throws NullReferenceException.
        string activationkey = (Session["objMasterDetail"] as ralroNor.ClassObj.MasterDetail).EncryptedLiecenceKey;


        lbl_LicenseKey.Text = "License Key=" + activationkey;
        // Removes every occurrence of the literal marker before display.
        lbl_Version.Text = (Session["objMasterDetail"] as ralroNor.ClassObj.MasterDetail).Version.Replace("torraNia", "");
        lbl_ActivationCode.Text = "ActivationCode=" + (Session["objMasterDetail"] as ralroNor.ClassObj.MasterDetail).Activationcode;
        lbl_DeviceCount.Text = "Devices Allowed:-" + (Session["objMasterDetail"] as ralroNor.ClassObj.MasterDetail).LicensedDeviceCount;
        lbl_EmployeeCount.Text = "Employees Allowed:-" + (Session["objMasterDetail"] as ralroNor.ClassObj.MasterDetail).LicensedEmployeeCount;
    }

}
