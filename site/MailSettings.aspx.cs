/*
 * Code-behind for a page that edits outgoing mail settings. On the first load it fills the form
 * from the stored settings, and Save writes the form back through SettingsManagement under
 * "MailDetails". A test send reads the stored settings again rather than the form, so unsaved
 * edits are not used. Dialogs open and close through client script that runs once after the AJAX
 * load.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;
using System.Collections;

public partial class MailSettings : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Fill the form only on the first request, because refilling on a postback would overwrite
        // the user's edits before the click handlers read them.
        if (!IsPostBack)
        {
            LoadMailSettingsDetails();
        }
    }

    private void LoadMailSettingsDetails()
    {
         SettingsManagement objSettingsManagement = new SettingsManagement();
         Maildetail objMaildetail = objSettingsManagement.GetMailSettingsDetails();
         txt_FromMailId.Text = objMaildetail.email;
         txt_SMTPServer.Text = objMaildetail.SMTPHost;
         txt_SMTPort.Text = objMaildetail.Port;
         // The password box is never filled back, so it starts empty.
         txt_UserName.Text = objMaildetail.SMTPUserName;
         chk_EnableSSL.Checked = System.Convert.ToBoolean(objMaildetail.EnableSSL);
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SettingsManagement objSettingsManagement = new SettingsManagement();
         
        Hashtable htParameter = new Hashtable();
        htParameter.Add("email", txt_FromMailId.Text);
        htParameter.Add("SMTPHost", txt_SMTPServer.Text);
        htParameter.Add("Port", txt_SMTPort.Text);
        // The checkbox is stored as an integer, for example checked gives 1 and unchecked gives 0.
        htParameter.Add("EnableSSL", System.Convert.ToInt32(chk_EnableSSL.Checked));
        htParameter.Add("SMTPUserName", txt_UserName.Text);
        // A blank or whitespace password adds no SMTPPassword entry; any other password is
        // encrypted before it is passed on.
        if(!string.IsNullOrWhiteSpace(txt_Password.Text))
             htParameter.Add("SMTPPassword", CommonFunction.Encrypt(txt_Password.Text));

        objSettingsManagement.UpdateSettings(htParameter, "MailDetails");
        MessageBox("Mail Settings Updated Successfully.", "Success");
    }



    protected void btn_SendTestMail_OnClick(object sender, EventArgs e)
    {
        // f shows the dialog and then unregisters itself, so it runs after this one load and not
        // after later partial postbacks.
        String radwindow_show = "function f(){$find(\"" + TestMailDialog.ClientID + "\").show(); Sys.Application.remove_load(f);}" +
                               "Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "key", radwindow_show, true);
    }


    protected void btn_Send_OnClick(object sender, EventArgs e)
    {
        SettingsManagement objSettingsManagement = new SettingsManagement();
        Maildetail objMaildetail = objSettingsManagement.GetMailSettingsDetails();


        // Convert.ToInt32 on the stored port text throws a FormatException if that text is not
        // numeric.
        string Result =  CommonFunction.SendmailString(objMaildetail.email, objMaildetail.SMTPHost,
            System.Convert.ToInt32(objMaildetail.Port),
            System.Convert.ToBoolean(objMaildetail.EnableSSL),
            objMaildetail.SMTPUserName, objMaildetail.SMTPPassword,
            txt_ToeMailId.Text, "Smart Office text Mail",
            "This is an e-mail message sent automatically by Smart Office while testing the settings for your account. ", true, false);

        MessageBox(Result);
    }

    /// <summary>
    /// Any message containing "Success" gets the success icon whatever icon is passed; the plain
    /// alert is shown only when the icon value stays "Failure".
    /// </summary>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
            InformationIcon = "success";

        if (InformationIcon == "Failure")
        {
            RadWindowManager1.RadAlert(str, 400, 40, "eMail Settings", "");
            return;
        }
        else
        {
            RadWindowManager1.RadAlert(str, 400, 40, "eMail Settings", "", @"Images//success.png");
        }
    }



    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        String closeWindow = "function f(){$find(\"" + MailSettingsDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" +
                             "Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", closeWindow, true);
    }

    protected void btn_SendClose_OnClick(object sender, EventArgs e)
    {
        // This uses the same script key as the main dialog's close handler but targets the test
        // dialog.
        String closeWindow = "function f(){$find(\"" + TestMailDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}" +
                             "Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", closeWindow, true);
    }
}
