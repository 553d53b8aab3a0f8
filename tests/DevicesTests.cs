using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace eTimeMate.Tests
{
    // Biometric devices: the pages queue DeviceCommands rows for devices to collect; no device answers here.
    public class DevicesTests
    {
        /// <summary>
        /// Six-digit suffix in 100000..999998, since Next excludes its upper bound. It tags every
        /// device, serial and employee code this class makes, so parallel tests and earlier runs
        /// never share a row.
        /// </summary>
        private static readonly string Run = new Random().Next(100000, 999999).ToString();

        // Earlier runs' devices (serial TSN...) and employees (code TDU...) go, so the grids stay on one page.
        static DevicesTests()
        {
            // The rows that point at TSN devices go first: their subqueries find the devices
            // through Devices, so deleting Devices first would leave them behind.
            Db.Execute("DELETE FROM EmployeesBio WHERE DeviceId IN (SELECT DeviceId FROM Devices WHERE SerialNumber LIKE 'TSN%');"
                + "DELETE FROM UsersFP WHERE DeviceId IN (SELECT DeviceId FROM Devices WHERE SerialNumber LIKE 'TSN%');"
                + "DELETE FROM DeviceCommands WHERE SerialNumber LIKE 'TSN%'; DELETE FROM Devices WHERE SerialNumber LIKE 'TSN%';"
                + "DELETE FROM Employees WHERE EmployeeCode LIKE 'TDU%'");
        }

        /// <summary>
        /// Convert.ToInt64 takes the COUNT result whatever integer type the driver boxes it as.
        /// </summary>
        private static long Count(string sql) => Convert.ToInt64(Db.Scalar(sql));

        // A device row as EditDeviceDetails stores it; returns its id. Online: pinged now.
        private static string Device(string tag, bool online = false)
        {
            // Names follow one scheme that Commands and the assertions rebuild. For tag "A" and
            // Run 123456: full name Reader A123456, short name TA123456, serial TSNA123456. A NULL
            // LastPing shows the device as offline.
            Db.Execute("INSERT INTO Devices (DeviceFName, DeviceSName, DeviceDirection, SerialNumber, ConnectionType, IpAddress, DeviceType, CompanyId, TransFlag, AdminId, LastPing)"
                + " VALUES ('Reader " + tag + Run + "', 'T" + tag + Run + "', 'In Device', 'TSN" + tag + Run + "', 'TCP/IP', '10.1.1.1', 'Attendance', 1, '0000000000', 14, "
                + (online ? "NOW()" : "NULL") + ")");
            // The id is read back by serial, which is unique because it carries both the tag and
            // Run.
            return Db.Scalar("SELECT DeviceId FROM Devices WHERE SerialNumber='TSN" + tag + Run + "'").ToString();
        }

        // An employee enrolled in a device (EmployeesBio) with its fingerprints (UsersFP); returns the code in device.
        private static string Enrolled(string n, string name, string deviceId, string password, string card, params string[] fingerprints)
        {
            // For n "71" and Run 123456 the device code is 71123456 and the employee code
            // TDU71123456, so the static cleanup's TDU pattern finds it.
            string code = n + Run;
            Db.Execute("INSERT INTO Employees (EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, DepartmentId, CategoryId, Status, RecordStatus) VALUES ('" + name + "', 'TDU" + code + "', '" + code + "', 1, 1, 1, 'Working', 1);"
                + "INSERT INTO EmployeesBio (EmployeeCodeInDevice, EmployeeName, Privilege, BioPassword, CardNumber, DeviceId) VALUES ('" + code + "', '" + name + "', 0, '" + password + "', '" + card + "', " + deviceId + ")");
            // Fingerprints get FID 0, 5, 10 and so on; the upload test expects FID=0 and FID=5 for
            // two templates.
            for (int i = 0; i < fingerprints.Length; i++)
                Db.Execute("INSERT INTO UsersFP (EmployeeCodeInDevice, BioVersion, FID, FingerPrint, DeviceId) VALUES ('" + code + "', '10', " + (i * 5) + ", '" + fingerprints[i] + "', " + deviceId + ")");
            return code;
        }

        // The device's queued commands, one a line, tabs shown as '|'.
        private static string Commands(string tag) =>
            Db.Scalar("SELECT GROUP_CONCAT(CONCAT(Title, ' : ', REPLACE(DeviceCommand, CHAR(9), '|')) ORDER BY DeviceCommandId SEPARATOR '\\n') FROM DeviceCommands WHERE Status='Pending' AND SerialNumber='TSN" + tag + Run + "'")?.ToString();

        /// <summary>
        /// Gives the grid item index such as "i3" for the row that has a cell exactly equal to
        /// cell. The lookahead keeps the match inside one row. It is empty when no row matches.
        /// </summary>
        private static string Row(Browser b, string grid, string cell) =>
            Regex.Match(b.Html, "<tr id=\"" + grid + "_ctl00_(i\\d+)\"(?:(?!</tr>).)*<td[^>]*>" + Regex.Escape(cell) + "</td>", RegexOptions.Singleline).Groups[1].Value;

        // The posted select check boxes of the grid rows holding the given cells.
        private static Dictionary<string, string> Select(Browser b, string grid, params string[] cells) =>
            cells.ToDictionary(c => grid + "$ctl00$" + Row(b, grid, c) + "$c0", c => "on");

        /// <summary>
        /// ToDictionary throws on a repeated key, so the parts must not post the same field twice.
        /// </summary>
        private static Dictionary<string, string> Join(params Dictionary<string, string>[] parts) =>
            parts.SelectMany(p => p).ToDictionary(p => p.Key, p => p.Value);

        /// <summary>
        /// Each call starts a new admin Browser, so no page state carries over from an earlier
        /// page.
        /// </summary>
        private static Browser Open(string page)
        {
            var b = Browser.Admin();
            b.Get(page);
            return b;
        }

        // Devices.aspx shows 20 devices a page, the other classes' devices included: show 50, as the other device grids do.
        private static Browser DeviceList()
        {
            var b = Open("Devices.aspx");
            // Posting with the combo as event target runs the page-size change as a postback.
            b.Post(new() { ["Grid_Device$ctl00$pgr$PageSizeComboBox"] = "50" }, eventTarget: "Grid_Device$ctl00$pgr$PageSizeComboBox");
            return b;
        }

        /// <summary>
        /// Id "0" adds a device. The required drop-downs get defaults, and the caller's values
        /// override them.
        /// </summary>
        private static Browser SaveDevice(string id, Dictionary<string, string> values)
        {
            var b = Open("EditDeviceDetails.aspx?DeviceId=" + id);
            var form = new Dictionary<string, string> { ["drp_Direction"] = "In Device", ["drp_ConnectionType"] = "TCP/IP", ["rbtn_DeviveType"] = "Attendance", ["drp_Company"] = "1", ["drp_DeviceLocation"] = "" };
            foreach (var v in values) form[v.Key] = v.Value;
            b.Post(form, button: "btn_Save");
            return b;
        }

        [Fact]
        public void DeviceAddedThroughThePopupIsCheckedListedAndEdited()
        {
            // AttLog and FACE checked give TransFlag 1000000010: AttLog is the first of ten
            // positions and FACE the ninth.
            var add = SaveDevice("0", new() { ["txt_Name"] = "Gate " + Run, ["txt_ShortName"] = "TG" + Run, ["txt_SerialNumber"] = "TSNG" + Run, ["txt_IPAddress"] = "10.2.0.5", ["rbtn_DeviveType"] = "Access", ["chk_AttLog"] = "on", ["chk_FACE"] = "on" });
            Assert.Contains("CloseAndRebind();", add.Html);
            var id = Db.Scalar("SELECT DeviceId FROM Devices WHERE SerialNumber='TSNG" + Run + "' AND DeviceFName='Gate " + Run + "' AND DeviceSName='TG" + Run + "' AND IpAddress='10.2.0.5' AND DeviceType='Access' AND TransFlag='1000000010' AND TransactionStamp='0' AND CompanyId=1").ToString();

            // The serial is the one just saved, so only the duplicate check can refuse this save.
            Assert.Contains("Device SerialNumber is already exists", SaveDevice("0", new() { ["txt_Name"] = "Copy", ["txt_ShortName"] = "TCopy" + Run, ["txt_SerialNumber"] = "TSNG" + Run, ["txt_IPAddress"] = "10.2.0.6" }).Html);
            Assert.Contains("Please enter the IP Address.", SaveDevice("0", new() { ["txt_Name"] = "Canteen", ["txt_ShortName"] = "TN" + Run, ["txt_SerialNumber"] = "TSNN" + Run }).Html);
            // Only the Gate row counts, so neither refused save may add a row.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM Devices WHERE SerialNumber IN ('TSNG" + Run + "', 'TSNN" + Run + "')"));

            var edit = Open("EditDeviceDetails.aspx?DeviceId=" + id);
            Assert.Contains("value=\"Gate " + Run + "\"", edit.Html);
            // Only AttLog is sent, so FACE drops and the ninth position returns to 0.
            edit.Post(new() { ["drp_Direction"] = "Out Device", ["txt_AdminId"] = "14", ["chk_AttLog"] = "on" }, button: "btn_Save");
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM Devices WHERE DeviceId=" + id + " AND DeviceDirection='Out Device' AND AdminId=14 AND TransFlag='1000000000'"));

            var list = DeviceList();
            // &#39; is the HTML-encoded quote around the id in the onclick handler.
            Assert.Contains("ShowEditForm(&#39;" + id + "&#39;", list.Html);
            Assert.Contains("href=\"DeviceUsers.aspx?DeviceId=" + id + "&amp;SerialNumber=TSNG" + Run + "\"", list.Html);
        }

        [Fact]
        public void DeviceWithLogsThisMonthIsNotDeleted()
        {
            var id = Device("D");
            // The month is not zero-padded: March 2024 gives DeviceLogs_3_2024.
            string logs = "DeviceLogs_" + DateTime.Now.Month + "_" + DateTime.Now.Year;
            Db.Execute("CREATE TABLE IF NOT EXISTS " + logs + " LIKE DeviceLogs; INSERT INTO " + logs + " (DeviceId, UserId, LogDate) VALUES (" + id + ", '1', NOW())");
            var b = DeviceList();
            // Column c9 holds the delete image button, posted as the .x/.y click coordinates.
            string delete = "Grid_Device$ctl00$" + Row(b, "Grid_Device", "TSND" + Run) + "$c9";
            b.Post(new() { [delete + ".x"] = "1", [delete + ".y"] = "1" });
            Assert.Contains("Device Logs exists for this device, You can not delete", b.Html);

            // The name found on the first listing is posted again, so the device must keep its row
            // position in the new listing.
            Db.Execute("DELETE FROM " + logs + " WHERE DeviceId=" + id);
            b = DeviceList();
            b.Post(new() { [delete + ".x"] = "1", [delete + ".y"] = "1" });
            Assert.Contains("Device Deleted Successfully.", b.Html);
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM Devices WHERE DeviceId=" + id));
        }

        [Fact]
        public void DevicesMenuAndDialogsQueueCommandsForTheSelectedDevices()
        {
            Device("A", online: true);
            Device("B");
            var b = DeviceList();
            // Only the device pinged now, A, shows its last ping in green.
            Assert.Matches("style=\"color:Green;\">Last ping: \\d\\d-", b.Html);
            var both = Select(b, "Grid_Device", "TSNA" + Run, "TSNB" + Run);
            // Menu item 0 queues REBOOT, item 2 queues CHECK and resets the stamp, and item 7
            // opens the set-option dialog.
            b.Post(both, eventTarget: "RadMenu1", eventArgument: "0");
            Assert.Contains("Command Submitted for Execution Successfully.", b.Html);
            b.Post(both, eventTarget: "RadMenu1", eventArgument: "2");
            b.Post(both, eventTarget: "RadMenu1", eventArgument: "7");
            Assert.Contains("Wnd_DeviceSetOption\").show()", b.Html);
            // A single space counts as blank, so no command is queued for it.
            b.Post(Join(both, new() { ["txt_Value"] = " " }), button: "btn_ChangeValue");
            Assert.Contains("Value cannot be blank.", b.Html);
            b.Post(Join(both, new() { ["txt_Value"] = "192.168.7.20" }), button: "btn_ChangeValue");
            foreach (var t in new[] { "A", "B" })
                Assert.Equal("Restart  Device-T" + t + Run + " : REBOOT\nReset Transaction Stamp for Device-T" + t + Run + " : CHECK\nChange IpAddress for Device-T" + t + Run + " : SET OPTION IPAddress=192.168.7.20", Commands(t));
            // Reset Transaction Stamp also sets LastLogDownloadDate to 1900-01-01 on both devices.
            Assert.Equal(2L, Count("SELECT COUNT(*) FROM Devices WHERE SerialNumber IN ('TSNA" + Run + "', 'TSNB" + Run + "') AND TransactionStamp='0' AND LastLogDownloadDate='1900-01-01'"));

            // No device is posted, so the push details are refused before any dialog.
            b.Post(new(), button: "btn_DevicePushDetails");
            Assert.Contains("Please select atleast one device.", b.Html);
            // OpLog alone gives TransFlag 0100000000, its second position; the times are separated
            // by ';'.
            b.Post(Join(Select(b, "Grid_Device", "TSNB" + Run), new() { ["chk_IsRealTime"] = "on", ["txt_TransTimes"] = "00:00;14:05", ["txt_TimeZone"] = "8", ["txt_TransInterval"] = "2", ["chk_OpLog"] = "on" }), button: "btn_Save");
            Assert.Contains("Device Push Details Updated Successfully.", b.Html);
            Assert.Equal("0100000000|1|00:00;14:05|8|2", Db.Scalar("SELECT CONCAT_WS('|', TransFlag, IsRealTime, TransTimes, Timezone, TransInterval) FROM Devices WHERE SerialNumber='TSNB" + Run + "'"));
        }

        [Fact]
        public void DeviceUsersPageQueuesEditBlockAndDeleteOfItsUsers()
        {
            var id = Device("U");
            var kiran = Enrolled("71", "Kiran " + Run, id, "1234", "12345678", "TPLA", "TPLB");
            var lata = Enrolled("72", "Lata " + Run, id, "", "");
            var b = Open("DeviceUsers.aspx?DeviceId=" + id + "&SerialNumber=TSNU" + Run);
            // This is a regex, which holds because Run has only digits. The columns are: 2
            // fingerprints, "Yes" for a set password, then the card.
            Assert.Matches("<td>" + kiran + "</td><td>TDU" + kiran + "</td><td>Kiran " + Run + "</td><td>Default</td><td>Default</td><td>Common User</td><td>2</td><td>Yes</td><td>12345678</td>", b.Html);
            Assert.Contains("<td>" + lata + "</td><td>TDU" + lata + "</td><td>Lata " + Run + "</td><td>Default</td><td>Default</td><td>Common User</td><td>0</td><td>No</td><td>&nbsp;</td>", b.Html);

            // Column c1 opens the edit form for that user.
            b.Post(new(), eventTarget: "Grid_Users$ctl00$" + Row(b, "Grid_Users", kiran) + "$c1");
            // Privilege 2 is queued as Pri=14 in the USERINFO command.
            b.Post(new() { [b.Name("txt_Name")] = "Kiran D", [b.Name("txt_Password")] = "5678", [b.Name("drp_Privilege")] = "2", [b.Name("txt_CardNumber")] = "12345678", [b.Name("txt_EmployeeCodeInDevice")] = kiran }, button: b.Name("btnUpdate"));
            Assert.Contains("Device Command Added Successfully.", b.Html);

            b.Get("DeviceUsers.aspx?DeviceId=" + id + "&SerialNumber=TSNU" + Run);
            b.Post(new(), eventTarget: "lnk_BlockUsers");
            // Nothing is selected, so blocking is refused and nothing is queued.
            Assert.Contains("Please select atleast one Employee.", b.Html);
            b.Post(Select(b, "Grid_Users", kiran, lata), eventTarget: "lnk_BlockUsers");
            b.Post(Select(b, "Grid_Users", lata), eventTarget: "Grid_Users$ctl00$cmd$btnDelete");
            Assert.Contains("Command has been submitted to Device Successfully.", b.Html);
            // Commands come in DeviceCommandId order: the update, one Grp=5 block per selected
            // user, then the delete.
            Assert.Equal("Update User " + kiran + " : DATA UPDATE USERINFO PIN=" + kiran + "|Name=Kiran D|Pri=14|Passwd=5678|Card=12345678\n"
                + "Block User " + kiran + " : DATA UPDATE USERINFO PIN=" + kiran + "|Grp=5\nBlock User " + lata + " : DATA UPDATE USERINFO PIN=" + lata + "|Grp=5\n"
                + "DELETE USER PIN=" + lata + " : Data DELETE USERINFO PIN=" + lata, Commands("U"));

            b.Post(new(), eventTarget: "Grid_Users$ctl00$cmd$btnExport");
            Assert.Contains("<td>Kiran " + Run + "</td>", b.Html);
            // The export answers with the grid content and no form, so it is a file rather than
            // the page.
            Assert.DoesNotContain("<form", b.Html);
        }

        [Fact]
        public void DeviceCommandsPageDeletesOneOrTheSelectedCommands()
        {
            Device("C");
            var devices = DeviceList();
            // Items 0, 3 and 5 each queue one command; item 5 is the CLEAR LOG checked below.
            devices.Post(Select(devices, "Grid_Device", "TSNC" + Run), eventTarget: "RadMenu1", eventArgument: "0");
            devices.Post(Select(devices, "Grid_Device", "TSNC" + Run), eventTarget: "RadMenu1", eventArgument: "3");
            devices.Post(Select(devices, "Grid_Device", "TSNC" + Run), eventTarget: "RadMenu1", eventArgument: "5");
            var rows = Db.Scalar("SELECT GROUP_CONCAT(DeviceCommandId ORDER BY DeviceCommandId) FROM DeviceCommands WHERE SerialNumber='TSNC" + Run + "'").ToString().Split(',');
            Assert.Equal(3, rows.Length);

            var b = Open("DeviceCommands.aspx");
            Assert.Contains("<td>" + rows[2] + "</td><td>TC" + Run + "</td><td>TSNC" + Run + "</td><td>CLEAR Att LOG for Device-TC" + Run + "</td><td>CLEAR LOG</td><td>Pending</td>", b.Html);
            string delete = "Grid_DeviceCommand$ctl00$" + Row(b, "Grid_DeviceCommand", rows[0]) + "$c9";
            b.Post(new() { [delete + ".x"] = "1", [delete + ".y"] = "1" });
            Assert.Contains("Device Command Deleted Successfully.", b.Html);
            // With nothing selected the page reports 0 deleted instead of refusing.
            b.Post(new(), eventTarget: "Grid_DeviceCommand$ctl00$cmd$btn_DeleteSelected");
            Assert.Contains("0 Device Commands Deleted Successfully.", b.Html);
            b.Post(Select(b, "Grid_DeviceCommand", rows[1], rows[2]), eventTarget: "Grid_DeviceCommand$ctl00$cmd$btn_DeleteSelected");
            Assert.Contains("2 Device Commands Deleted Successfully.", b.Html);
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM DeviceCommands WHERE SerialNumber='TSNC" + Run + "'"));
        }

        [Fact]
        public void UploadUserstoDeviceQueuesTheUserAndEachOfItsFingerprints()
        {
            // The user is enrolled on F, while the commands must be queued on T, the selected
            // target.
            var from = Device("F");
            Device("T");
            var kiran = Enrolled("73", "Kiran " + Run, from, "1234", "12345678", "TPLA", "TPLB");
            var b = Open("UploadUserstoDevice.aspx");
            b.Post(Select(b, "Grid_Users", kiran), button: "btn_Upload");
            Assert.Contains("Please select atleast one Device.", b.Html);
            // With card and finger checked, one USERINFO line with Card is queued, then one
            // FINGERTMP line per stored template.
            b.Post(Join(Select(b, "Grid_Device", "TSNT" + Run), Select(b, "Grid_Users", kiran), new() { ["chk_IsCard"] = "on", ["chk_IsFinger"] = "on" }), button: "btn_Upload");
            Assert.Contains("Command has been submitted to Device Successfully.", b.Html);
            Assert.Equal("Upload User Kiran " + Run + " : DATA UPDATE USERINFO PIN=" + kiran + "|Name=Kiran " + Run + "|Passwd=1234|Card=12345678\n"
                + "Upload User Kiran " + Run + " Fingerprint : DATA UPDATE FINGERTMP PIN=" + kiran + "|FID=0|TMP=TPLA\n"
                + "Upload User Kiran " + Run + " Fingerprint : DATA UPDATE FINGERTMP PIN=" + kiran + "|FID=5|TMP=TPLB", Commands("T"));
        }

        [Theory]
        [InlineData("DeleteUserstoDevice.aspx", "btn_Delete", "Delete User {0} : Data DELETE USERINFO PIN={0}")]
        [InlineData("BlockUnblockUsersInDevice.aspx", "btn_Block", "Block User Lata {1} : DATA UPDATE USERINFO PIN={0}|Grp=5")]
        [InlineData("BlockUnblockUsersInDevice.aspx", "btn_UnBlock", "Un Block User Lata {1} : DATA UPDATE USERINFO PIN={0}|Grp=1")]
        public void UserPagesQueueTheCommandForTheSelectedUsersAndDevices(string page, string button, string command)
        {
            // "btn_Delete" gives tag "Delete", so each case has its own serial, such as
            // TSNDelete123456.
            string tag = button.Substring(4);
            var id = Device(tag);
            // The button name length keeps codes apart: btn_Delete gives 710, btn_Block 79 and
            // btn_UnBlock 711.
            var lata = Enrolled("7" + button.Length, "Lata " + Run, id, "", "");
            var b = Open(page);
            b.Post(Select(b, "Grid_Users", lata), button: button);
            Assert.Contains("Please select atleast one Device.", b.Html);
            b.Post(Select(b, "Grid_Device", "TSN" + tag + Run), button: button);
            Assert.Contains("Please select atleast one Employee.", b.Html);
            b.Post(Join(Select(b, "Grid_Device", "TSN" + tag + Run), Select(b, "Grid_Users", lata)), button: button);
            Assert.Contains("Command has been submitted to Device Successfully.", b.Html);
            // {0} is Lata's device code and {1} is Run.
            Assert.Equal(string.Format(command, lata, Run), Commands(tag));
        }

        [Fact]
        public void SearchUserInDevicesListsTheDevicesHoldingTheUser()
        {
            var id = Device("S", online: true);
            var kiran = Enrolled("74", "Kiran " + Run, id, "", "");
            // This employee has no EmployeesBio row, so no device holds them.
            Db.Execute("INSERT INTO Employees (EmployeeName, EmployeeCode, EmployeeCodeInDevice, CompanyId, DepartmentId, Status, RecordStatus) VALUES ('Nobody " + Run + "', 'TDU75" + Run + "', '75" + Run + "', 1, 1, 'Working', 1)");
            var b = Open("SearchUserInDevices.aspx");
            // Option text is "name-device code"; the posted value is the option's numeric value.
            string option(string text) => Regex.Match(b.Html, "<option (?:selected=\"selected\" )?value=\"(\\d+)\">" + text + "</option>").Groups[1].Value;
            b.Post(new() { ["drp_EmployeeDeviceCode"] = option("Kiran " + Run + "-" + kiran) }, button: "btn_Filter");
            // The online device's status shows in GreenYellow.
            Assert.Matches("<td>TS" + Run + "</td><td>TSNS" + Run + "</td><td>&nbsp;</td><td>" + kiran + "</td><td><span [^>]*style=\"color:GreenYellow;\"", b.Html);
            b.Post(new() { ["drp_EmployeeDeviceCode"] = option("Nobody " + Run + "-75" + Run) }, button: "btn_Filter");
            Assert.Contains("The user is not enrolled in any device.", b.Html);
        }

        [Fact]
        public void DownloadAttLogsByEmployeeCodeQueuesALogQueryForTheDates()
        {
            Device("L");
            // Enrolled under DeviceId 0, so the user is in no test device but appears in the
            // employee list.
            var kiran = Enrolled("76", "Kiran " + Run, "0", "", "");
            var b = Open("DownloadAttLogsByEmployeeCode.aspx");
            // From the 10th to the 1st is refused as a reversed range.
            var form = Join(Select(b, "Grid_Device", "TSNL" + Run), new() { ["drp_EmployeeDeviceCode"] = Regex.Match(b.Html, "<option (?:selected=\"selected\" )?value=\"(\\d+)\">Kiran " + Run + "-" + kiran + "</option>").Groups[1].Value, ["dtp_FromDate"] = "2024-03-10", ["dtp_ToDate"] = "2024-03-01" });
            b.Post(form, button: "btn_DownloadLogs");
            Assert.Contains("From Date should not be greater than To Date.", b.Html);
            form["dtp_ToDate"] = "2024-03-12";
            b.Post(form, button: "btn_DownloadLogs");
            Assert.Contains("Command has been submitted to Device Successfully.", b.Html);
            // Whole days are asked for: 00:00 on the first date to 23:59 on the last.
            Assert.Equal("Download Att logs for Device-TL" + Run + " and Employee-" + kiran + " : DATA QUERY ATTLOG PIN=" + kiran + "| StartTime=2024-03-10 00:00|EndTime=2024-03-12 23:59", Commands("L"));
        }

        [Fact]
        public void ExportDeviceDetailsAndDashboardShowTheDevices()
        {
            Device("O", online: true);
            Device("X");
            var b = Open("ExportDeviceDetails.aspx");
            Assert.StartsWith("DeviceFName,DeviceSName,DeviceDirection,SerialNumber,IpAddress,DeviceLocation", b.Html);
            // The empty DeviceLocation gives the empty field after the IP.
            Assert.Contains("\nReader O" + Run + ",TO" + Run + ",In Device,TSNO" + Run + ",10.1.1.1,,", b.Html);

            b.Get("DashBoardWithDeviceStatus.aspx");
            var connected = Regex.Match(b.Html, "<table id=\"Grid_Device_ctl00\".*?</table>", RegexOptions.Singleline).Value;
            var disconnected = Regex.Match(b.Html, "<table id=\"dg_DeviceDisconnected_ctl00\".*?</table>", RegexOptions.Singleline).Value;
            Assert.Contains("<td>TSNO" + Run + "</td>", connected);
            Assert.Contains("<td>TSNX" + Run + "</td>", disconnected);
            Assert.DoesNotContain("TSNX" + Run, connected);
        }

        [Fact]
        public void FetchControllerLogsReadsTheControllerDatabaseIntoDeviceLogs()
        {
            Device("P");
            // Today's date, so the fetched rows land in this month's DeviceLogs_M_YYYY table.
            string day = DateTime.Now.ToString("yyyy-MM-dd"), pin = "8" + Run;
            // The controller's database scripts/db.sh makes (stubs/Databases/smartoffice.sql), filled as the controller would.
            Db.Execute("INSERT INTO smartoffice.acc_monitor_log (time, pin, state, event_point_name) VALUES ('" + day + " 09:02', '" + pin + "', 0, 'TP" + Run + "'), ('" + day + " 18:10', '" + pin + "', 1, 'TP" + Run + "'),"
                + " ('" + day + " 09:30', '" + pin + "', 0, 'Unknown door'), ('2020-01-01 09:00', '" + pin + "', 0, 'TP" + Run + "')");
            var b = Open("FetchControllerLogsPage.aspx");
            var form = new Dictionary<string, string> { ["drp_DatabaseType"] = "SQL Server", ["drp_AuthenticationType"] = "SQL Server Authentication", ["txt_DatabaseServer"] = "127.0.0.1,3307",
                ["txt_DatabaseName"] = "smartoffice", ["txt_UserName"] = "etimemate", ["txt_Password"] = "wrong", ["dtp_FromDate"] = day, ["dtp_ToDate"] = day };
            // The database's own access error is shown on the page.
            b.Post(form, button: "btn_TestConnection");
            Assert.Contains("Access denied for user", b.Html);
            form["txt_Password"] = "etimemate";
            b.Post(form, button: "btn_TestConnection");
            Assert.Contains("Connection established successfully.", b.Html);
            b.Post(form, button: "btn_Save");
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM FetchControllerLogs WHERE DatabaseServer='127.0.0.1,3307' AND DatabaseName='smartoffice' AND Authentication='SQL Server Authentication'"));
            // Only two rows match: the Unknown door row has no device with that short name, and
            // the 2020 row is outside the range. State 0 becomes in and 1 becomes out.
            b.Post(form, button: "btn_Fetch");
            Assert.Contains("Data uploaded successfully.", b.Html);
            Assert.Equal(day + " 09:02 in, " + day + " 18:10 out", Db.Scalar("SELECT GROUP_CONCAT(CONCAT(DATE_FORMAT(LogDate, '%Y-%m-%d %H:%i'), ' ', Direction) ORDER BY LogDate SEPARATOR ', ') FROM DeviceLogs_" + DateTime.Now.Month + "_" + DateTime.Now.Year
                + " WHERE UserId='" + pin + "' AND DeviceId=(SELECT DeviceId FROM Devices WHERE SerialNumber='TSNP" + Run + "')"));
            // The class's static cleanup covers neither the smartoffice table nor employees found
            // by device code, so they are removed here.
            Db.Execute("DELETE FROM smartoffice.acc_monitor_log WHERE pin='" + pin + "'; DELETE FROM Employees WHERE EmployeeCodeInDevice='" + pin + "'");
        }
    }
}
