/*
 * Backs an ASP.NET page that edits SMS notification settings and sends test messages through an
 * HTTP gateway whose URL is a stored template. On first load the settings are read from
 * SettingsManagement into the form controls, and Save gathers those controls into a Hashtable and
 * writes them back. Dialog buttons register one-shot client scripts that open or close Telerik
 * RadWindows after the partial postback. Send reloads the stored settings rather than the unsaved
 * form, fills the URL template once for each non-empty message text, calls it with WebClient and
 * shows all the responses.
 */
using ralroNor;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class MessageSettings : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Loading only on the first request keeps postbacks from overwriting what the user typed
        // before the click handlers read the controls.
        if (!IsPostBack)
        {
            LoadMailSettingsDetails();
        }
    }
    private void LoadMailSettingsDetails()
    {
        ralroNor.Data_Access_Layler.SettingsManagement objSettings = new ralroNor.Data_Access_Layler.SettingsManagement();
        ralroNor.ClassObj.SMSSettings objSMSSettings = objSettings.GetSMSSettingsDetails();
        // Save stores this flag as 1 or 0 through Convert.ToInt32, and Convert.ToBoolean turns it
        // back into the checkbox state.
        chk_IsSMSRequired.Checked = Convert.ToBoolean(objSMSSettings.IsSMSRequired);
        txt_SMSURL.Text = objSMSSettings.SMSURL;
        txt_FirstInText.Text = objSMSSettings.FirstInText;
        txt_LastOutText.Text = objSMSSettings.LastOutText;
        txt_AllInOutText.Text = objSMSSettings.AllInOutText;
        txt_NoPunchesText.Text = objSMSSettings.NoPunchesText;
        txt_PresentText.Text = objSMSSettings.PresentText;
        txt_AbsentText.Text = objSMSSettings.AbsentText;
        txt_SuccessStatus.Text = objSMSSettings.SuccessStatusValue;
    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        ralroNor.Data_Access_Layler.SettingsManagement objSettings = new ralroNor.Data_Access_Layler.SettingsManagement();
        // Each key is added once, so Hashtable.Add cannot throw on a duplicate; the keys mirror
        // the SMSSettings properties read back on load.
        System.Collections.Hashtable HtblSettings = new System.Collections.Hashtable();
        HtblSettings.Add("IsSMSRequired", Convert.ToInt32(chk_IsSMSRequired.Checked));
        // Unlike the message texts, the URL and the success status value are stored without
        // trimming.
        HtblSettings.Add("SMSURL", txt_SMSURL.Text.ToString());
        HtblSettings.Add("FirstInText", txt_FirstInText.Text.Trim());
        HtblSettings.Add("LastOutText", txt_LastOutText.Text.Trim());
        HtblSettings.Add("AllInOutText", txt_AllInOutText.Text.Trim());
        HtblSettings.Add("NoPunchesText", txt_NoPunchesText.Text.Trim());
        HtblSettings.Add("PresentText", txt_PresentText.Text.Trim());
        HtblSettings.Add("AbsentText", txt_AbsentText.Text.Trim());
        // The password does not come from any control on the page; it is encrypted before storage,
        // and the Send handler decrypts it to fill $$Password$$.
        HtblSettings.Add("SMSPassword", ralroNor.CommonFunction.Encrypt("<SMS_PASSWORD>"));
        HtblSettings.Add("SuccessStatusValue", txt_SuccessStatus.Text);
        objSettings.UpdateSMSSettings(HtblSettings, "SMSSettings");
        // Any value other than "Failure" makes MessageBox show the success image.
        MessageBox("SMS Settings Updated Successfully.", "Success");

    }

    protected void btn_SendTestSMS_OnClick(object sender, EventArgs e)
    {
        //Open the Rad Window using JavaScript
        string script = "function f(){$find(\"" + TestMailDialog.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "key", script, true);
    }

    protected void btn_Send_OnClick(object sender, EventArgs e)
    {
        ralroNor.Data_Access_Layler.SettingsManagement objSettings = new ralroNor.Data_Access_Layler.SettingsManagement();

        // Settings come from storage, so edits that have not been saved are not used in the test.
        ralroNor.ClassObj.SMSSettings objSMSSettings = objSettings.GetSMSSettingsDetails();
        string strPassword = ralroNor.CommonFunction.Decrypt(objSMSSettings.SMSPassword);
        string strUserName = objSMSSettings.UserName;
        string strPasswordEnc = ralroNor.CommonFunction.Decrypt(objSMSSettings.SMSPassword);
        string strSenderId = objSMSSettings.SenderId;
        string strURL = objSMSSettings.SMSURL;
        string strResult = "";
        using (System.Net.WebClient client = new System.Net.WebClient()) // WebClient class inherits IDisposable
        {
            // Each non-empty text sends its own request, so with only FirstInText and AbsentText
            // set, two requests go out and strResult ends up with two lines.
            if (objSMSSettings.FirstInText != "")
            {
                strURL = objSMSSettings.SMSURL;
                // Placeholders are plain text replacements on a fresh copy of the template; for
                // example "...?to=$$MobileNumber$$&msg=$$MessageText$$" with 12345 typed in
                // txt_Number becomes "...?to=12345&msg=" followed by the message text.
                strURL = strURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", strPassword)
                                                  .Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", txt_Number.Text)
                                                  .Replace("$$MessageText$$", objSMSSettings.FirstInText);

                // DownloadString issues a GET and returns the response body; an exception here
                // leaves the handler before lbl_Status is set.
                strResult = strResult + client.DownloadString(strURL) + System.Environment.NewLine;
            }

            if (objSMSSettings.LastOutText != "")
            {
                strURL = objSMSSettings.SMSURL;
                strURL = strURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", strPassword)
                                                  .Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", txt_Number.Text)
                                                  .Replace("$$MessageText$$", objSMSSettings.LastOutText);

                strResult = strResult + client.DownloadString(strURL) + System.Environment.NewLine;
            }

            if (objSMSSettings.AllInOutText != "")
            {
                strURL = objSMSSettings.SMSURL;
                strURL = strURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", strPassword)
                                                  .Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", txt_Number.Text)
                                                  .Replace("$$MessageText$$", objSMSSettings.AllInOutText);

                strResult = strResult + client.DownloadString(strURL) + System.Environment.NewLine;
            }

            if (objSMSSettings.NoPunchesText != "")
            {
                strURL = objSMSSettings.SMSURL;
                strURL = strURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", strPassword)
                                                  .Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", txt_Number.Text)
                                                  .Replace("$$MessageText$$", objSMSSettings.NoPunchesText);

                strResult = strResult + client.DownloadString(strURL) + System.Environment.NewLine;
            }

            if (objSMSSettings.PresentText != "")
            {
                strURL = objSMSSettings.SMSURL;
                strURL = strURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", strPassword)
                                                  .Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", txt_Number.Text)
                                                  .Replace("$$MessageText$$", objSMSSettings.PresentText);

                strResult = strResult + client.DownloadString(strURL) + System.Environment.NewLine;
            }

            if (objSMSSettings.AbsentText != "")
            {
                strURL = objSMSSettings.SMSURL;
                strURL = strURL.Replace("$$UserName$$", objSMSSettings.UserName).Replace("$$Password$$", strPassword)
                                                  .Replace("$$SenderId$$", objSMSSettings.SenderId).Replace("$$MobileNumber$$", txt_Number.Text)
                                                  .Replace("$$MessageText$$", objSMSSettings.AbsentText);

                strResult = strResult + client.DownloadString(strURL) + System.Environment.NewLine;
            }

        }
        lbl_Status.Text = strResult;
        // Passing "Failure" selects the plain alert without the success image.
        MessageBox(strResult, "Failure");
    }

    /// <summary>
    /// The alert is 400 by 40 and titled "SMS Settings"; the empty argument is the client callback.
    /// </summary>
    private void MessageBox(String str, String InformationIcon = "Failure")
    {
        if(InformationIcon=="Failure")
         RadWindowManager1.RadAlert(str, 400, 40, "SMS Settings", "");
        else
         RadWindowManager1.RadAlert(str, 400, 40, "SMS Settings", "", "Images//success.png");
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        //Close the Rad Window using JavaScript
        string script = "function f(){$find(\"" + SMSSettingsDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        // This closes the settings dialog itself, using the same self-removing load handler as the
        // open script.
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", script, true);
    }

    protected void btn_SendClose_OnClick(object sender, EventArgs e)
    {
        //Close the Rad Window using JavaScript
        string script = "function f(){$find(\"" + TestMailDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        // Closes the test dialog opened by btn_SendTestSMS_OnClick; each registration happens in
        // its own request, so sharing a key with the settings-close script does not collide.
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "CloseRadWindow", script, true);
    }
}
