/*
 * Code-behind for the login page. A login click runs a chain of gates in order: input checks, the
 * credential check through LoginManagement.UserLogin, an optional remote block check, the stored
 * block status, and the trial, license, count and expiry flags. Each gate that fails shows a
 * message, often opens the license dialog, and returns. Only when every gate passes are the user
 * and master details put into Session. The handler then records the site URL, runs the periodic
 * database shrink and leave crediting, stamps the last login and redirects to Main.aspx. Page_Load
 * reads the same Session master detail back to refill the activation code, and the license dialog
 * lets a key be validated and saved.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using ralroNor;
using ralroNor.Data_Access_Layler;
using ralroNor.ClassObj;
using DownloadUpdate;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace eTimeMate_Online
{
    public partial class _Default : System.Web.UI.Page
    {
        /// <summary>
        /// Runs on every request, postbacks included. It refills the activation code box from the
        /// master detail a successful login stored in Session. Only on the first request does it
        /// read HideDatabaseSettings; a value of "true" hides the database settings link.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MasterDetail masterDetail = Session["objMasterDetail"] as MasterDetail;

            if (masterDetail != null)
            {
                txt_ActivationCode.Text = masterDetail.Activationcode;
            }
            if (!IsPostBack)
            {
                string strHideDatabaseSettings = System.Web.Configuration.WebConfigurationManager.AppSettings["HideDatabaseSettings"].ToString();
                lnk_DatabaseSettings.Visible = !(Convert.ToBoolean(strHideDatabaseSettings));
            }
        }


        /// <summary>
        /// The steps run in a fixed order and each failing step returns early. Session is therefore
        /// filled, and the redirect reached, only after every check has passed. Any exception
        /// outside the inner try blocks ends the handler and shows its message in lbl_error2
        /// instead of an alert.
        /// </summary>
        protected void btn_Login_Click(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(txt_Login.Text))
                {
                    MessageBox("Please enter Login Name.");
                    txt_Login.Focus();
                    return;
                }
                else if (string.IsNullOrWhiteSpace(txt_Password.Text))
                {
                    MessageBox("Please enter Login Password.");
                    txt_Password.Focus();
                    return;
                }

                else
                {
                    // Rejects login names containing "--", "delete from" or "update ", ignoring
                    // case for the last two. For example, "Admin--" is turned away before any
                    // database call.
                    if (txt_Login.Text.Contains("--") || txt_Login.Text.ToLower().Contains("delete from") || txt_Login.Text.ToLower().Contains("update "))
                    {
                        MessageBox("Please enter valid LoginName and Password.");
                        return;
                    }


                    writeMessage( "Get all the data.");
                    LoginManagement LginMngmnt = new LoginManagement();
                    SystemUser SysUsr = new SystemUser();
                    MasterDetail masterdetail = new MasterDetail();
                    SysUsr.LoginName = txt_Login.Text;
                    // Only the encrypted form of the password is placed on the SystemUser passed
                    // to UserLogin.
                    SysUsr.LoginPassword = CommonFunction.Encrypt(txt_Password.Text);
                    writeMessage("Get the Encrypt password.");
                    // UserLogin fills SysUsr and masterdetail through ref. Any non-empty return
                    // string is treated as a failure and shown to the user as is.
                    string returnMessage = LginMngmnt.UserLogin(ref SysUsr, ref masterdetail, true, false);

                    writeMessage( "after UserLogin.");
                    if (returnMessage != "")
                    {
                        MessageBox(returnMessage);
                        return;
                    }

                     // Because SysUsr is passed by ref, UserLogin can replace it. A null result
                     // falls to the else branch, which reports invalid credentials.
                     if (SysUsr != null)
                     {
                         try
                         {
                             WebService1 ws = new WebService1();
                             // The Version text is rewritten by substring replacement before
                             // masterdetail is later stored in Session.
                             masterdetail.Version = masterdetail.Version.Replace("Pelvalio", "torraNia");
                             ws.Url = "http://license-server.example/elicense/webservice1.asmx";
                             SettingsManagement sttmngmnt = new SettingsManagement();
                             
                             // The remote check runs only above 200 employees or above 5 devices.
                             // For example, 150 employees with 6 devices triggers it, while
                             // exactly 200 and 5 does not. The answer is saved as AppStatus "1"
                             // (blocked) or "0" in SMSSettings.
                             if (masterdetail.TotalEmployeeCount > 200 || masterdetail.TotalDeviceCount > 5)
                             {
                                 string blockStatus = "";
                                 // The service receives the activation code and license key joined
                                 // by ':'.
                                 blockStatus = ws.GetLatestVersionWithBlockStatus(masterdetail.Activationcode + ":" + masterdetail.LiecenceKey);
                                 // The reply is split on '$' and its second part is compared with
                                 // "true". A reply without '$' makes index 1 throw; the catch
                                 // below handles it and leaves the stored AppStatus unchanged.
                                 string _blockedStatus = blockStatus.Split('$')[1];
                                 if (_blockedStatus == "true")
                                 {
                                     sttmngmnt.UpdateSettingsScaler("SMSSettings", "AppStatus", "1");
                                    
                                 }
                                 else
                                 {
                                     sttmngmnt.UpdateSettingsScaler("SMSSettings", "AppStatus", "0");
                                 }
                             }

                         }
                         catch (Exception ex)  
                         {
                             // A failing remote call is only logged. Login then continues with
                             // whatever AppStatus was stored earlier.
                             writeMessage(ex.Message);
                         }
                         writeMessage( "after checking block status.");
                         SettingsManagement SettingsManagementObj = new SettingsManagement();
                         // The stored status is read whether or not the remote check ran. A value
                         // of "1" stops the login and opens the license dialog with the code and
                         // key filled in.
                         string AppStatus = SettingsManagementObj.GetBlockAppStatus();
                         if (AppStatus == "1")
                         {
                             txt_ActivationCode.Text =masterdetail.Activationcode;
                             txt_LicenseKey.Text = masterdetail.LiecenceKey;
                             MessageBox("The ActivationCode has been blocked.");
                             LicenseDialog.VisibleOnPageLoad = true;
                             return;
                         }


                        writeMessage( "after checking block status in database.");
                        txt_ActivationCode.Text = masterdetail.Activationcode;
                        txt_LicenseKey.Text = masterdetail.LiecenceKey;
                        SysUsr.strLogedInUserCompanyIds = "";

                        // Application state is shared by every session, so these entries hold the
                        // values from the most recent login that got this far.
                        Application["IsValidLicenseKey"] = masterdetail.IsValidLicenseKey;
                        Application["IsTrialVersion"] = masterdetail.IsTrialVersion;
                        // For a trial, the three validity flags are forced true, so the license,
                        // employee and device checks below cannot stop it. The trial-day window
                        // and the expiry check still can.
                        if (masterdetail.IsTrialVersion)
                        {
                            masterdetail.IsValidLicenseKey = true;
                            masterdetail.IsValidEmployeeCount = true;
                            masterdetail.IsValidDeviceCount = true;
                        }
                        int NoOfDays = 0;
                        // Math.Abs keeps the day count non-negative whichever way round DateDiff
                        // measures. A trial passes only with a count from 1 to 14: for example, 10
                        // passes, while 0 or 15 opens the license dialog.
                        NoOfDays = Math.Abs(Convert.ToInt32(CommonFunction.DateDiff(DateInterval.Day, System.DateTime.Now, Convert.ToDateTime(masterdetail.TrialStartDate))));


                        if (masterdetail.IsTrialVersion)
                        {
                            if (NoOfDays <= 0 || NoOfDays > 14)
                            {
                                Application["IsTriledVersion"] = true;
                                MessageBox("You are using trial version. Please update the license key.");
                                LicenseDialog.VisibleOnPageLoad = true;
                                return;
                            }
                        }
                        // The else-if chain reports only the first failing check, in the order
                        // license key, employee count, device count, expiry.
                        if (masterdetail.IsValidLicenseKey == false)
                        {
                            Application["IsValidLicenseKey"] = false;
                            MessageBox("License key is not valid. Please update the genuine license key.");
                            LicenseDialog.VisibleOnPageLoad = true;
                            return;
                        }
                        else if (masterdetail.IsValidEmployeeCount == false)
                        {
                            Application["IsValidEmployeeCount"] = false;
                            MessageBox("Employee count is exceeding then number of licensed employee.");
                            LicenseDialog.VisibleOnPageLoad = true;
                            return;
                        }
                        else if (masterdetail.IsValidDeviceCount == false)
                        {
                            Application["IsValidDeviceCount"] = false;
                            MessageBox("Device count is exceeding then number of licensed employee.");
                            LicenseDialog.VisibleOnPageLoad = true;
                            return;
                        }
                        else if (masterdetail.IsAttendanceLicenseExpired)
                        {
                            MessageBox("Your License has been expired. Please renew it.");
                            LicenseDialog.VisibleOnPageLoad = true;
                            return;
                        }

                        // A non-admin user with company ids gets them copied into
                        // strLogedInUserCompanyIds. Admins keep the empty string set above.
                        if (Convert.ToBoolean(SysUsr.IsAdmin) == false)
                        {
                            if (SysUsr.strCompanyIds != "")
                            {
                                SysUsr.strLogedInUserCompanyIds = SysUsr.strCompanyIds;
                            }
                        }
                        // Page_Load later reads objMasterDetail back from Session to refill the
                        // activation code.
                        Session["objSystemUser"] = SysUsr;
                        masterdetail.OptionalHolidayType = LginMngmnt.GetOptionalHolidayType();
                        Session["objMasterDetail"] = masterdetail;
                        writeMessage( "Begin checking  Leave Run .");
                        // Stores the current URL with "Default.aspx" removed as WEBURL. For
                        // example, a request ending in /app/Default.aspx is stored ending in
                        // /app/.
                        SettingsManagementObj.UpdateSettingsScaler("MasterSettings", "WEBURL", HttpContext.Current.Request.Url.AbsoluteUri.ToString().Replace("Default.aspx", ""));
                        // Shrinking and leave crediting sit in a catch that swallows every
                        // exception, so a failure here never blocks the login.
                        try
                        {
                            TakeDatabaseBackup();
                            object lastLeaveRunOn = SettingsManagementObj.GetSettingsScaler("MasterSettings", "LastLeaveRunOn");
                            Boolean IsCheckleaveRun = true;
                            int DayCount = CommonFunction.DateDiff_int(DateInterval.Day, Convert.ToDateTime(lastLeaveRunOn).ToString("yyyy-MM-dd"), System.DateTime.Now.Date.ToString("yyyy-MM-dd"));
                            // Without the IsCreditLeaveAtLogin key, leave crediting stays on by
                            // default.
                            if (System.Configuration.ConfigurationManager.AppSettings["IsCreditLeaveAtLogin"] != null)
                            {
                                IsCheckleaveRun = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsCreditLeaveAtLogin"]);
                            }

                            if (IsCheckleaveRun)
                            {
                                // Above 13000 employees, crediting runs in a separate executable,
                                // started only when no process of that name is running. Otherwise
                                // it runs as a background task. That task keeps running after this
                                // handler returns, and the catch below does not see its
                                // exceptions.
                                if(masterdetail.TotalEmployeeCount > 13000)
                                {

                                    var processes = Process.GetProcessesByName("ConsoleAppLeaveAutoCredit");
                                    if (processes.Length == 0)
                                    {
                                        ProcessStartInfo startinfo = new ProcessStartInfo();
                                        // The executable is looked up in the application's base
                                        // directory.
                                        startinfo.FileName = AppDomain.CurrentDomain.BaseDirectory + "ConsoleAppLeaveAutoCredit.exe";
                                        startinfo.CreateNoWindow = true;
                                        startinfo.UseShellExecute = true;
                                        Process.Start(startinfo);
                                    }
                                }
                                else 
                                {
                                    Task.Factory.StartNew(() =>
                                    {
                                        DeviceManagement dmObj = new DeviceManagement();
                                        dmObj.AllotLeaveForEmployeeAddedFromService();
                                        EmployeeLeaveEntryManagement empSLObj = new EmployeeLeaveEntryManagement();
                                        empSLObj.CreditEmployeeLeaveBalance(0);
                                        SettingsManagement sttmngmnt = new SettingsManagement();
                                        // LastLeaveRunOn is written only after both allotment and
                                        // crediting finish without throwing.
                                        sttmngmnt.UpdateSettingsScaler("MasterSettings", "LastLeaveRunOn", System.DateTime.Now.ToString("yyyy-MM-dd"));
                                    });
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        writeMessage( "after checking  Leave Run .");
                        UserManagement usrmngmnt = new UserManagement();
                        // The timestamp is passed as text in dd-MMM-yyyy form with 12-hour time
                        // and AM/PM.
                        usrmngmnt.UpdateUserLastLogin(System.DateTime.Now.ToString("dd-MMM-yyyy hh:mm:ss tt"), SysUsr.UserId.ToString());
                        writeMessage("after UpdateUserLastLogin.");
                        Response.Redirect("Main.aspx");
                    }
                    else
                    {
                        MessageBox("Please enter valid LoginName and Password");
                    }
                }
            }
            catch (Exception ex)
            {
                lbl_error2.Text = ex.Message;
            }
        }

        /// <summary>
        /// Works from freshly loaded master settings rather than the login's master detail. When
        /// auto backup is on and the number of days since LastBackUpDate reaches BackupDays, it
        /// shrinks a SQL Server database and stamps today as the new LastBackUpDate. Other database
        /// types are left untouched and keep the old date.
        /// </summary>
        private void TakeDatabaseBackup()
        {
            SettingsManagement sttmngmnt = new SettingsManagement();
            MasterDetail masterDetail = sttmngmnt.GetMasterSettingsDetails();
            if (Convert.ToBoolean(masterDetail.IsAutoBackUp))
            {
                // An empty date counts as seven days ago. For example, with BackupDays set to 7,
                // the first login after enabling runs the shrink.
                if (masterDetail.LastBackUpDate == "")
                    masterDetail.LastBackUpDate = System.DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd");
                if (CommonFunction.DateDiff_int(DateInterval.Day, masterDetail.LastBackUpDate, System.DateTime.Now.ToString("yyyy-MMM-dd")) >= Convert.ToInt16(masterDetail.BackupDays))
                {
                    DatabaseSettingsManagement dsmngt = new DatabaseSettingsManagement();
                    if (dsmngt.GetDatabaseType() == "SQL Server")
                    {
                        dsmngt.ShrinkDatabase();
                        System.Collections.Hashtable ht = new System.Collections.Hashtable();
                        ht.Add("LastBackUpDate", System.DateTime.Now.ToString("yyyy-MMM-dd"));
                        sttmngmnt.UpdateSettings(ht, "MasterSettings");

                    }
                }
            }
        }

        /// <summary>
        /// Appends a line to Log.txt in the application root only when IsEnableLoggingAtLogin is
        /// true; a missing key means no logging. Each entry looks like "{dd-MMM-yyyy
        /// HH:mm:ss}-message".
        /// </summary>
        private void writeMessage(string strmsg)
        {
            bool IsLog = false;
            if (System.Configuration.ConfigurationManager.AppSettings["IsEnableLoggingAtLogin"] != null)
            {
                IsLog = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings["IsEnableLoggingAtLogin"]);
            }
            if (IsLog)
            {
                System.IO.File.AppendAllText(Server.MapPath("~") + "\\Log.txt", "{" + System.DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss") + "}-" + strmsg + Environment.NewLine);
            }
        }


        /// <summary>
        /// Saves the entered key to MasterSettings only if LicenseManagement accepts it. Both
        /// outcomes appear inside the license dialog, which stays open.
        /// </summary>
        protected void btn_EditLicenseKey_OnClick(object sender, EventArgs e)
        {

            System.Collections.Hashtable ht = new System.Collections.Hashtable();
            ht.Add("LiecenceKey", txt_LicenseKey.Text);
            LicenseManagement licenseMngmnt = new LicenseManagement();
            if (licenseMngmnt.ValidateLicenseKey(txt_LicenseKey.Text) == false)
            {
                LicenseMessageBox("License Key is not valid.");
                return;
            }

            SettingsManagement Settingsmngmnt = new SettingsManagement();
            Settingsmngmnt.UpdateSettings(ht, "MasterSettings");
            LicenseMessageBox("License Key Updated Successfully.");
        }
        protected void btn_DropBox_OnClick(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Each run of characters other than letters and digits becomes one space, so no quote can
        /// end the JavaScript string literal. For example, "Please enter Login Name." becomes
        /// "Please enter Login Name ". Every call uses the key "Login", so a page registers only
        /// one alert per request.
        /// </summary>
        private void MessageBox(string str)
        {
            str = Regex.Replace(str, "[^0-9a-zA-Z]+", " ");
            string ScriptString = "alert(" + "'" + str + "'" + ")";
            ScriptManager.RegisterClientScriptBlock(this.Page, this.GetType(), "Login", ScriptString, true);
        }
        /// <summary>
        /// Shows the text inside the license dialog rather than as an alert, and keeps the dialog
        /// open on the next load.
        /// </summary>
        private void LicenseMessageBox(string str)
        {
            LicenseDialog.VisibleOnPageLoad = true;
            lbl_LicenseMessage.Text = str;
        }

    }
}
