/*
 * Lets the user held in session under "objSystemUser" change their password. Saving checks the
 * typed old password against the stored one, then validates the new and confirm fields, saves
 * through UserManagement, and reports each outcome in a RadAlert. A separate close button sends
 * client script that shuts the dialog.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Telerik.Web.UI;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using ralroNor;
using System.Web.Security;

public partial class ChangePassword : System.Web.UI.Page
{
    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        SaveSettings();
    }

    #endregion

    #region Function

    private void SaveSettings()
    {
        SystemUser objSystemUser = Session["objSystemUser"] as SystemUser;

        // The stored password is decrypted and compared exactly with the typed old password.
        if (CommonFunction.Decrypt(objSystemUser.LoginPassword) != txt_OldPassword.Text)
        {
            MessageBox("Old Password is wrong.", "Failure");
            return;
        }

        // Checks run in order and each returns after its message, so only the first failing check
        // is shown. A password of spaces passes, since only the empty string is rejected.
        if (txt_NewPassword.Text == "")
        {
            MessageBox("New Password cannot be blank.", "Failure");
            return;
        }
        if (txt_ConfirmPassword.Text == "")
        {
            MessageBox("Confirm Password cannot be blank.", "Failure");
            return;
        }
        if (txt_NewPassword.Text != txt_ConfirmPassword.Text)
        {
            MessageBox("New Password and Confirm Password does not match .", "Failure");
            return;
        }

        UserManagement objeUsers = new UserManagement();
        objeUsers.ChangePassword(txt_NewPassword.Text, objSystemUser.UserId.ToString());
        MessageBox("Password Changed Successfully.", "Success");
    }

    private void MessageBox(string str, string InformationIcon = "Failure")
    {
        // Any icon value other than "Failure" shows the success image.
        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Change Password", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Change Password", "", "Images//success.png");
    }

    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // The function closes the dialog on the next client load, then unhooks itself so it runs
        // only once.
        var script = "function f(){$find(\"" + ChangePasswordDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        ScriptManager.RegisterStartupScript(this.Page, Page.GetType(), "ShowRadWindow", script, true);
    }

    #endregion
}
