/*
 * Lets a user view and edit the memo templates: subject and body text for absent, late/early and
 * missed-punch memos, plus a shared signature. On the first request the current values are read
 * through SettingsManagement.GetMemoSettingsDetails and copied into the text boxes. Save gathers
 * the boxes into a Hashtable keyed by setting name, passes it to UpdateSettings and then shows an
 * alert through RadWindowManager1. Close sends client script that closes the MemoSettingsDialog
 * window.
 */
using System;
using System.Collections;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ralroNor.Data_Access_Layler;

public class MemoSettings : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    #region Controls

    protected RadScriptManager RadScriptManager1;
    protected RadWindowManager RadWindowManager1;
    protected RadFormDecorator FormDecorator1;
    protected TextBox Tex_Note;
    protected TextBox txt_MemoSignature;
    protected TextBox txt_LateEarlySubject;
    protected TextBox txt_LateEarlyBody;
    protected TextBox txt_absentSubject;
    protected TextBox txt_AbsentBody;
    protected TextBox txt_MissedPunchSubject;
    protected TextBox txt_MissedPunchBody;
    protected RadButton btn_Save;
    protected RadButton btn_Close;
    protected UpdatePanel UpdatePanel1;
    protected RadWindow MemoSettingsDialog;
    protected HtmlForm form1;

    #endregion

    #region Page Properties

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    #endregion

    #region Page Event
    protected void Page_Load(object sender, EventArgs e)
    {


        // Loading only on the first request keeps the user's edits: Page_Load runs before
        // btn_Save_OnClick, so reloading on postback would overwrite the typed text with the
        // stored values before it could be saved.
        if (!IsPostBack)
        {
            LoadSettings();
        }
    }

    #endregion

    #region Control Event

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveSettings();
    }

    #endregion
    #region Methods

    private void LoadSettings()
    {
        ralroNor.Data_Access_Layler.SettingsManagement obj = new ralroNor.Data_Access_Layler.SettingsManagement();

        // Each property fills exactly one text box; SaveSettings writes the same seven values
        // back.
        ralroNor.ClassObj.MemoDetails MemoDetails = obj.GetMemoSettingsDetails();
        txt_AbsentBody.Text = MemoDetails.MemoAbsentText;
        txt_absentSubject.Text = MemoDetails.MemoAbsentSubject;
        txt_LateEarlyBody.Text = MemoDetails.MemoLateEarlyText;
        txt_LateEarlySubject.Text = MemoDetails.MemoLateEarlySubject;
        txt_MissedPunchBody.Text = MemoDetails.MemoMissedPunchText;
        txt_MissedPunchSubject.Text = MemoDetails.MemoMissedPunchSubject;
        txt_MemoSignature.Text = MemoDetails.MemoSignature;
    }

    private void SaveSettings()
    {
        ralroNor.Data_Access_Layler.SettingsManagement obj = new ralroNor.Data_Access_Layler.SettingsManagement();

        // The keys are the same names as the MemoDetails properties read in LoadSettings, so each
        // box saves to the setting it was loaded from.
        Hashtable map = new Hashtable();

        map.Add("MemoAbsentSubject", txt_absentSubject.Text);
        map.Add("MemoAbsentText", txt_AbsentBody.Text);
        map.Add("MemoLateEarlySubject", txt_LateEarlySubject.Text);
        map.Add("MemoLateEarlyText", txt_LateEarlyBody.Text);
        map.Add("MemoMissedPunchSubject", txt_MissedPunchSubject.Text);
        map.Add("MemoMissedPunchText", txt_MissedPunchBody.Text);
        map.Add("MemoSignature", txt_MemoSignature.Text);

        // The success alert follows unconditionally; if UpdateSettings throws, the alert is
        // skipped.
        obj.UpdateSettings(map, "MasterSettings");
        MessageBox("Memo Settings Updated Successfully.", "Success");
    }
    #endregion

    #region Office Methods

    /// <summary>
    /// To Show Message Box Properly from Updatepanel using RadWindowManager
    /// </summary>
    /// <param name="str"></param>
    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Only the exact string "Failure" (the default) gives the plain alert; any other value
        // adds the success image. Both alerts are 400 by 40.
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Memo Settings", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Memo Settings", "", "Images//success.png");
    }
    #endregion


    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // f runs on the client's next Sys.Application load, finds the RadWindow by its ClientID,
        // closes it, then removes itself so it runs only once.
        String script = "function f(){$find(\"" + MemoSettingsDialog.ClientID +
            "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        // Registering through ScriptManager lets the script be emitted on partial postbacks as
        // well as full ones.
        ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "ShowRadWindow", script, true);

    }
}
