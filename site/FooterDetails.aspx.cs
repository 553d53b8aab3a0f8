/*
 * Code-behind for a dialog page that shows four company footer values from AppSettings in text
 * boxes, writes the edited values back on Save and closes the dialog on Close. Boxes are filled
 * only on first load, so postbacks keep what the user typed.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class FooterDetails : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling only on the first request stops a postback from overwriting typed values before
        // btn_Save_OnClick reads them.
        if (!IsPostBack)
        {
            LoadDetsils();
        }
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveSettings();
    }
  
    private void SaveSettings()
    {
        System.Configuration.ConfigurationManager.AppSettings["CompanyName"] = txt_CompanyName.Text;
        System.Configuration.ConfigurationManager.AppSettings["Address"] = txt_Address.Text; 
        System.Configuration.ConfigurationManager.AppSettings["WebsiteName"] = txt_CompanyWebsite.Text;
        System.Configuration.ConfigurationManager.AppSettings["ContactUs"] = txt_CompanyContactUs.Text;
        MessageBox("Vendor Details Changed Successfully.", "Success");
    }

    private void LoadDetsils()
    {
            txt_CompanyName.Text = System.Configuration.ConfigurationManager.AppSettings["CompanyName"] ;
            txt_Address.Text = System.Configuration.ConfigurationManager.AppSettings["Address"] ;
            txt_CompanyWebsite.Text = System.Configuration.ConfigurationManager.AppSettings["WebsiteName"];
            txt_CompanyContactUs.Text = System.Configuration.ConfigurationManager.AppSettings["ContactUs"];
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Only the exact string "Failure", also the default, shows the alert without an image; any
        // other value, such as "Success" from SaveSettings, adds the success image.
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Vendor Details", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Vendor Details", "", "Images//success.png");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The load handler closes the window, then removes itself so it runs only once.
        string closePopup = "function f(){$find(\"" + VendorDetailsDialog.ClientID + "\").close(); " +
                            "Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        System.Web.UI.ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow",
                                                          closePopup, true);
    }
}
