/*
 * Code-behind for an ASP.NET page that lists devices in a Telerik grid and lets the user act on
 * the selected rows. Available actions include queuing device commands, changing network settings,
 * editing push settings and deleting a device. The grid gets its rows through NeedDataSource, and
 * Rebind calls after changes refill it the same way. Menu clicks either queue a pending command
 * for each selected row at once, or store the chosen action in hdn_ActionName and open a window.
 * On a later postback, btn_ChangeValue_OnClick reads that hidden field and the still-selected rows
 * to queue the matching SET OPTION commands. The other handlers depend on the grid selection kept
 * between postbacks in the same way.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Collections;
using System.Collections.Generic;
using Telerik.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using System.Drawing;
using ralroNor;
using ralroNor.ClassObj;
using ralroNor.Data_Access_Layler;



public partial class Devices : System.Web.UI.Page
{
    private String OldDeviceDirection = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SystemUser objSU = Session["objSystemUser"] as SystemUser;
            if (Convert.ToBoolean(objSU.IsAdmin) == false)
            {
            }
        }
    }

    /// <summary>
    /// Telerik raises this whenever the grid needs data, including after the Rebind calls in this
    /// page, so every refill goes through PopulateDataGrid.
    /// </summary>
    protected void Grid_Device_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        PopulateDataGrid();
    }
    public void PopulateDataGrid()
    {
        DataGridManagement objDataGridManagement = new DataGridManagement();
        String lbl_Value = Convert.ToString("0");
        // The record-limit argument is built from the string "0", so it is always 0 here.
        DataTable dtTemp = objDataGridManagement.getDataGridRecordsWithMaxRecords("Device", "", Convert.ToInt32(lbl_Value), "", "");
        Grid_Device.DataSource = dtTemp;

    }
    /// <summary>
    /// Runs for every grid item, but only data rows are changed, so the grid's DataKeyNames must
    /// include DeviceId and SerialNumber or GetDataKeyValue fails. For a row with DeviceId 7 at
    /// index 2, the edit link's click runs "return ShowEditForm('7','2');", and the href of
    /// javascript:void(0) keeps the link itself from navigating.
    /// </summary>
    protected void Grid_Device_ItemCreated(object sender, GridItemEventArgs e)
    {
        if (e.Item is GridDataItem)
        {
            GridDataItem item = (GridDataItem)e.Item;

            // Assumes the ViewUsersInDevice column holds a HyperLink as its first control; the
            // cast throws otherwise.
            HyperLink link = (HyperLink)item["ViewUsersInDevice"].Controls[0];
            String DeviceId = ((GridEditableItem)item).GetDataKeyValue("DeviceId").ToString();
            String SerialNumber = ((GridEditableItem)item).GetDataKeyValue("SerialNumber").ToString();

            link.NavigateUrl = "DeviceUsers.aspx?DeviceId=" + DeviceId + "&SerialNumber=" + SerialNumber;


            HyperLink lnk;
            lnk = (HyperLink)e.Item.FindControl("EditLink");

            lnk.Attributes["href"] = "javascript:void(0);";

            lnk.Attributes["onclick"] = String.Format("return ShowEditForm('{0}','{1}');",
            e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["DeviceId"],
            e.Item.ItemIndex);
        }
    }
    /// <summary>
    /// Cancels the grid's own delete handling and deletes through DeviceManagement, reading
    /// DeviceId from the text of the DeviceId column cell, so that column must be rendered. The
    /// returned text is shown as is, and its icon depends on whether it contains "Success".
    /// </summary>
    protected void Grid_Device_OnDeleteCommand(object source, Telerik.Web.UI.GridCommandEventArgs e)
    {
        e.Canceled = true;

        e.Item.Selected = true;

        // The clicked ImageButton's naming container is its grid row; a delete button of another
        // control type would make this cast throw.
        GridDataItem dataItem = (GridDataItem)(((ImageButton)e.CommandSource).NamingContainer);

        String DeviceId = ((GridEditableItem)dataItem)["DeviceId"].Text;

        DeviceManagement objDevice = new DeviceManagement();

        String Response = objDevice.DeleteDevice(Convert.ToInt32(DeviceId));

        // Rebind refetches the data through NeedDataSource so the deleted row disappears.
        Grid_Device.Rebind();

        MessageBox(Response, "Failure");
    }
    /// <summary>
    /// Works in two stages: the loop queues an immediate command for each selected row, then the
    /// second switch handles items that need a value first. Menu texts must match the case labels
    /// exactly, including the double space in "Restart  Device". Menu texts without a case leave
    /// Command empty, so nothing is queued for them.
    /// </summary>
    protected void RadMenu1_ItemClick(object sender, RadMenuEventArgs e)
    {
        String Heading = "";
        String Command = "";
        foreach (GridDataItem dataItem in Grid_Device.SelectedItems)
        {
            String DeviceId = ((GridEditableItem)dataItem)["DeviceId"].Text;
            String DeviceSName = ((GridEditableItem)dataItem)["DeviceSName"].Text;
            String SerialNumber = ((GridEditableItem)dataItem)["SerialNumber"].Text;
            switch (e.Item.Text)
            {
                case "Restart  Device":
                    Heading = "Restart  Device-" + DeviceSName;
                    Command = "REBOOT";
                    break;
                // Before queuing the CHECK command, the stored OP stamp for this serial number is
                // set to "0".
                case "Reset OP Stamp":
                    Heading = "Reset OP Stamp for Device-" + DeviceSName;
                    Command = "CHECK";
                    DeviceManagement objDevice = new DeviceManagement();
                    objDevice.UpdatePushDeviceOPStamp(SerialNumber, "0");
                    break;
                // Resets both the transaction stamp and the device's last log download date to the
                // fixed 1900-01-01 value before queuing CHECK.
                case "Reset Transaction Stamp":
                    Heading = "Reset Transaction Stamp for Device-" + DeviceSName;
                    Command = "CHECK";
                    DeviceManagement objDevice1 = new DeviceManagement();
                    objDevice1.UpdatePushDeviceTransactionStamp(SerialNumber, "0");
                    objDevice1.UpdateDeviceLastLogDownloadDate(DeviceId, "1900-01-01 00:00");
                    break;
                case "Sync Time with Server":
                    Heading = "Sync Time with Server for Device-" + DeviceSName;
                    Command = "CHECK";
                    break;
                case "Clear Admin Privilege":
                    Heading = "Clear Admin Privilege for Device-" + DeviceSName;
                    Command = "Clear Admin Privilege";
                    break;
                case "CLEAR Att LOG":
                    Heading = "CLEAR Att LOG for Device-" + DeviceSName;
                    Command = "CLEAR LOG";
                    break;
            }
            // The five network-setting items match no case in the loop, so they leave Command
            // empty and queue nothing here; their commands are queued later by
            // btn_ChangeValue_OnClick.
            if (Command != "")
            {
                // Each queued command is stored with status Pending, a creation time from the
                // server's local clock, and the fixed ExecutionDate 1900-01-01.
                Hashtable hshIn = new Hashtable();
                hshIn.Add("Title", Heading);
                hshIn.Add("DeviceCommand", Command);
                hshIn.Add("SerialNumber", SerialNumber);
                hshIn.Add("Status", "Pending");
                hshIn.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                hshIn.Add("ExecutionDate", "1900-01-01");
                DeviceManagement objDevice = new DeviceManagement();
                objDevice.AddDeviceCommand(hshIn, "");
            }
        }

        #region Device Push Commands
        // For value-needing actions, the action name is kept in hdn_ActionName so
        // btn_ChangeValue_OnClick can read it on the next postback. The window is opened by a
        // script that registers itself on the client load event and removes itself after the first
        // run, so it shows once, after the client controls exist for $find. The return skips the
        // success message.
        switch (e.Item.Text)
        {
            case "Change GateWay":
                hdn_ActionName.Value = "Change GateWay";
                Wnd_DeviceSetOption.Title = "Change GateWay";
                string script = "function f(){$find(\"" + Wnd_DeviceSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
                return;
            case "Change IpAddress":
                hdn_ActionName.Value = "Change IpAddress";
                Wnd_DeviceSetOption.Title = "Change IpAddress";
                script = "function f(){$find(\"" + Wnd_DeviceSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
                return;
            case "Change SubNetMask":
                hdn_ActionName.Value = "Change SubNetMask";
                Wnd_DeviceSetOption.Title = "Change SubNetMask";
                script = "function f(){$find(\"" + Wnd_DeviceSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
                return;
            case "Change WebServerIP":
                hdn_ActionName.Value = "Change WebServerIP";
                Wnd_DeviceSetOption.Title = "Change WebServerIP";
                script = "function f(){$find(\"" + Wnd_DeviceSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
                return;
            case "Change WebServerPort":
                hdn_ActionName.Value = "Change WebServerPort";
                Wnd_DeviceSetOption.Title = "Change WebServerPort";
                script = "function f(){$find(\"" + Wnd_DeviceSetOption.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
                System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
                return;
        }
        #endregion
        #region Messages
        // Shown for every other menu item, even when no rows were selected or the text matched no
        // case. The "Failure" argument is overridden because the text contains "Success".
        MessageBox("Command Submitted for Execution Successfully.", "Failure");
        int RadButtonIndex = Convert.ToInt32(Request.Form["radGridClickedRowIndex"]);
        #endregion
    }
    /// <summary>
    /// Builds the ID list only to check that at least one row is selected before opening
    /// DevicePushDialog; saving happens in btn_Save_OnClick, which reads the selection again.
    /// </summary>
    protected void btn_DevicePushDetails_OnClick(object sender, EventArgs e)
    {
        string DeviceIds = "";
        foreach (GridDataItem dataItem in Grid_Device.SelectedItems)
        {
            String DeviceId = ((GridEditableItem)dataItem)["DeviceId"].Text;
            DeviceIds += DeviceId + ",";
        }
        if (DeviceIds == "")
        {
            MessageBox("Please select atleast one device.", "Failure");
            return;
        }
        string script = "function f(){$find(\"" + DevicePushDialog.ClientID + "\").show(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "ShowRadWindow", script, true);
    }
    protected void btn_Close_OnClick(object sender, EventArgs e)
    {
        // Uses the same run-once load handler as the open script, but a different script key, so
        // it does not collide with the "ShowRadWindow" registration.
        string script = "function f(){$find(\"" + DevicePushDialog.ClientID + "\").close(); Sys.Application.remove_load(f);}Sys.Application.add_load(f);";
        System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "CloseRadWindow", script, true);
    }
    protected void btn_Save_OnClick(object sender, EventArgs e)
    {
        UpdateDevicePushDetails();
    }
    protected void btn_ChangeValue_OnClick(object sender, EventArgs e)
    {
        String Value = txt_Value.Text.Trim();
        if (Value == "")
        {
            MessageBox("Value cannot be blank.", "Failure");
            return;
        }
        foreach (GridDataItem dataItem in Grid_Device.SelectedItems)
        {
            String DeviceId = ((GridEditableItem)dataItem)["DeviceId"].Text;
            String DeviceSName = ((GridEditableItem)dataItem)["DeviceSName"].Text;
            String SerialNumber = ((GridEditableItem)dataItem)["SerialNumber"].Text;
            String ActionName = hdn_ActionName.Value;
            String heading = "";
            string command = "";
            if (ActionName == "Change GateWay")
            {
                heading = "Change GateWay for Device-" + DeviceSName;
                command = "SET OPTION GATEIPAddress=" + Value;
            }
            else if (ActionName == "Change IpAddress")
            {
                heading = "Change IpAddress for Device-" + DeviceSName;
                command = "SET OPTION IPAddress=" + Value;
            }
            else if (ActionName == "Change SubNetMask")
            {
                heading = "Change SubNetMask for Device-" + DeviceSName;
                command = "SET OPTION NetMask=" + Value;
            }
            else if (ActionName == "Change WebServerIP")
            {
                heading = "Change WebServerIP for Device-" + DeviceSName;
                command = "SET OPTION WebServerIP=" + Value;
            }
            else if (ActionName == "Change WebServerPort")
            {
                heading = "Change WebServerPort for Device-" + DeviceSName;
                command = "SET OPTION WebServerPort=" + Value;
            }
            Hashtable hshIn = new Hashtable();
            hshIn.Add("Title", heading);
            hshIn.Add("DeviceCommand", command);
            hshIn.Add("SerialNumber", SerialNumber);
            hshIn.Add("Status", "Pending");
            hshIn.Add("CreationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            hshIn.Add("ExecutionDate", "1900-01-01");
            DeviceManagement objDevice = new DeviceManagement();
            objDevice.AddDeviceCommand(hshIn, "");
        }
        #region Messages
        MessageBox("Command Submitted for Execution Successfully.", "Failure");
        #endregion
    }
    /// <summary>
    /// Writes one set of push settings to every selected device with a single UPDATE statement. If
    /// no row is selected, nothing is written and no message is shown.
    /// </summary>
    private void UpdateDevicePushDetails()
    {
        String DeviceIds = "";
        foreach (GridDataItem dataItem in Grid_Device.SelectedItems)
        {
            String DeviceId = ((GridEditableItem)dataItem)["DeviceId"].Text;
            DeviceIds += DeviceId + ",";
        }
        string IsRealTime = chk_IsRealTime.Checked == true ? "1" : "0";
        // Single quotes are doubled so the entered text stays inside the SQL string literals built
        // below.
        string TransTimes = txt_TransTimes.Text.Trim().Replace("'", "''");
        string TimeZone = txt_TimeZone.Text.Trim().Replace("'", "''");
        string TransInterval = txt_TransInterval.Text.Trim().Replace("'", "''");
        if (DeviceIds != "")
        {
            // Drops the trailing comma, so "3,8," becomes "3,8" for the IN list.
            DeviceIds = DeviceIds.Remove(DeviceIds.LastIndexOf(','));

            // TransFlag is a ten-character string of 0s and 1s, in the fixed order AttLog, OpLog,
            // AttPhoto, EnrollFP, EnrollUser, FPImag, ChgUser, ChgFP, FACE, UserPic. For example,
            // with only AttLog and OpLog checked it becomes "1100000000", so changing the order
            // changes what each position means.
            string TransFlag = "";
            TransFlag += chk_AttLog.Checked == true ? "1" : "0";
            TransFlag += chk_OpLog.Checked == true ? "1" : "0";
            TransFlag += chk_AttPhoto.Checked == true ? "1" : "0";
            TransFlag += chk_EnrollFP.Checked == true ? "1" : "0";
            TransFlag += chk_EnrollUser.Checked == true ? "1" : "0";
            TransFlag += chk_FPImag.Checked == true ? "1" : "0";
            TransFlag += chk_ChgUser.Checked == true ? "1" : "0";
            TransFlag += chk_ChgFP.Checked == true ? "1" : "0";
            TransFlag += chk_FACE.Checked == true ? "1" : "0";
            TransFlag += chk_UserPic.Checked == true ? "1" : "0";

            string strQuery = "Update Devices set TransFlag='" + TransFlag + "',IsRealTime='" + IsRealTime + "',TransTimes='" + TransTimes + "',Timezone='" + TimeZone + "',TransInterval='" + TransInterval + "' where DeviceId in (" + DeviceIds + ")";
            DeviceManagement objDevice = new DeviceManagement();
            objDevice.UpdateDevicePushDetails(strQuery);
            MessageBox("Device Push Details Updated Successfully.", "Failure");
        }
    }
    /// <summary>
    /// Returns an empty string for an empty value or for any date before 1910-01-01, which covers
    /// the 1900-01-01 value this page writes. Other dates are formatted as day, short month name,
    /// year, hours and minutes, and non-date text makes Convert.ToDateTime throw.
    /// </summary>
    public String ParseLastPing(String LastCheckDate)
    {
        if (LastCheckDate != "")
        {
            if (Convert.ToDateTime(LastCheckDate) < Convert.ToDateTime("1910-01-01"))
                return "";
            else
                return Convert.ToDateTime(LastCheckDate).ToString("dd-MMM-yyyy HH:mm");
        }
        return "";

    }
    /// <summary>
    /// An empty last-check date becomes 1900-01-01 and an empty timeout becomes 300, so a device
    /// with no check date reports "offline". The comparison is a strict "greater than": with a
    /// timeout of 300, a gap of 300 seconds is still "online" and 301 is "offline".
    /// </summary>
    public String DeviceStatus(String LastCheckDate, String TimeOut)
    {
        if (LastCheckDate == "")
            LastCheckDate = "1900-01-01";
        if (TimeOut == "")
            TimeOut = "300";

        int seconds = CommonFunction.DateDiff_int(DateInterval.Second, LastCheckDate, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        if (seconds > Convert.ToInt32(TimeOut))
        {
            return "offline";
        }
        else
        {
            return "online";
        }

    }
    /// <summary>
    /// Gives the same online/offline split as colours, Green or Red, using 300 when TimeOut is null
    /// or empty. Any exception, such as an unparsable or empty LastCheckDate, yields Red.
    /// </summary>
    public Color ChangeColorOnDeviceStatusCheck(String LastCheckDate, String TimeOut)
    {
        Color color = new Color();
        try
        {
            if (String.IsNullOrEmpty(TimeOut))
                TimeOut = "300";

            int seconds = CommonFunction.DateDiff_int(DateInterval.Second, Convert.ToDateTime(LastCheckDate).ToString("yyyy-MM-dd HH:mm:ss"), DateTime.Now.ToString("dd-MMM-yyyy HH:mm:ss"));
            if (seconds > Convert.ToInt32(TimeOut))
                color = System.Drawing.Color.Red;
            else
                color = System.Drawing.Color.Green;
        }
        catch (Exception)
        {
            color = System.Drawing.Color.Red;
        }

        return color;
    }
    /// <summary>
    /// A message containing "Success" (case-sensitive) always gets the success image, whatever icon
    /// was passed. Only "Failure" gives the plain alert, and any other value also gets the image.
    /// Alerts are 400 by 40 and titled "Device".
    /// </summary>
    private void MessageBox(string str, String InformationIcon = "Failure")
    {
        if (str.Contains("Success"))
            InformationIcon = "Success";

        if (InformationIcon == "Failure")
            RadWindowManager1.RadAlert(str, 400, 40, "Device", "");
        else
            RadWindowManager1.RadAlert(str, 400, 40, "Device", "", "Images//success.png");
    }
}
