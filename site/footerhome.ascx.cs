/*
 * Fills a footer user control from appSettings each time it loads: the company-name and address
 * labels, a hyperlink that uses the WebsiteName value as both its address and its visible text,
 * and a contact anchor's href.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class footerhome : System.Web.UI.UserControl
{
    protected System.Web.UI.WebControls.Label lbl_CompanyName;
    protected System.Web.UI.WebControls.Label lbl_Address;
    protected System.Web.UI.WebControls.HyperLink lnk_website;
    protected System.Web.UI.HtmlControls.HtmlAnchor lnk_ContactUs;

    /// <summary>
    /// Runs on every request, postbacks included, so the controls are reassigned each time. Each
    /// key must exist, or ToString throws.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        this.lbl_CompanyName.Text = System.Configuration.ConfigurationManager.AppSettings["CompanyName"].ToString();
        this.lbl_Address.Text = System.Configuration.ConfigurationManager.AppSettings["Address"].ToString();
        this.lnk_website.NavigateUrl = System.Configuration.ConfigurationManager.AppSettings["WebsiteName"].ToString();
        this.lnk_website.Text= System.Configuration.ConfigurationManager.AppSettings["WebsiteName"].ToString();
        this.lnk_ContactUs.HRef = System.Configuration.ConfigurationManager.AppSettings["ContactUs"].ToString();
    }
}
