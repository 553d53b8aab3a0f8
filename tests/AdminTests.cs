using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace eTimeMate.Tests
{
    // Administration and settings: system users, role groups, work-flows, password, settings pages, SMS, licence key,
    // parallel database, migration, issues and document template. Settings rows are shared: each test puts back what it changes.
    public class AdminTests
    {
        /// <summary>
        /// A six-digit suffix such as 482913, shared by every test in the class. It keeps logins
        /// and names from colliding with rows left by other runs.
        /// </summary>
        private static readonly string Run = new Random().Next(100000, 999999).ToString();
        // The SMS gateway and SMTP server scripts/web.sh runs: nginx answers /sms with "OK" and logs it, aiosmtpd prints mail to smtp.log.
        private static readonly string Gateway = Browser.Root + "sms?to=$$MobileNumber$$&msg=$$MessageText$$";
        /// <summary>
        /// Must match the port the SMTP server listens on. The mail test posts it into the
        /// settings.
        /// </summary>
        private static readonly string SmtpPort = Environment.GetEnvironmentVariable("SMTP_PORT") ?? "2525";
        /// <summary>
        /// Without RUN_DIR, the log is read from .run four folders above the test binaries.
        /// BaseDirectory ends in a separator, so the relative part is appended directly.
        /// </summary>
        private static string Log(string file) => System.IO.File.ReadAllText(System.IO.Path.Combine(Environment.GetEnvironmentVariable("RUN_DIR") ?? AppContext.BaseDirectory + "../../../../.run", file));

        /// <summary>
        /// COUNT comes back as a 64-bit number, which is why the assertions compare against 1L and
        /// 0L.
        /// </summary>
        private static long Count(string sql) => Convert.ToInt64(Db.Scalar(sql));

        private static string Alert(Browser b) => WebUtility.HtmlDecode(Regex.Match(b.Html, "class=\"rwAlert\"[^>]*>(.*?)</div>", RegexOptions.Singleline).Groups[1].Value);

        // The page's visible fields as a browser posts them (text, checked boxes and radios, selected options, text areas).
        private static Dictionary<string, string> Fields(Browser b)
        {
            var f = new Dictionary<string, string>();
            // Gives the decoded attribute value, or null when the tag has no such attribute.
            string A(string tag, string name) { var m = Regex.Match(tag, name + "=\"([^\"]*)\""); return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null; }
            foreach (Match m in Regex.Matches(b.Html, "<input[^>]*>"))
            {
                // An input without a type counts as text, as in a browser.
                string name = A(m.Value, "name"), type = A(m.Value, "type") ?? "text";
                if (name != null && (type == "text" || type == "password")) f[name] = A(m.Value, "value") ?? "";
                // Unticked boxes and radios are left out, and a box without a value posts "on",
                // both as a browser does.
                if (name != null && (type == "checkbox" || type == "radio") && m.Value.Contains("checked")) f[name] = A(m.Value, "value") ?? "on";
            }
            foreach (Match m in Regex.Matches(b.Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                // Only a selected attribute written before value is recognised. With none
                // selected, the first option is posted, and an empty select posts "".
                var o = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                f[m.Groups[1].Value] = WebUtility.HtmlDecode((o.Success ? o : Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\"")).Groups[1].Value);
            }
            // One newline right after the opening tag is dropped, as HTML parsing does.
            foreach (Match m in Regex.Matches(b.Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>\r?\n?(.*?)</textarea>", RegexOptions.Singleline))
                f[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            return f;
        }

        private static Dictionary<string, string> With(Dictionary<string, string> f, params string[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2) f[pairs[i]] = pairs[i + 1];
            return f;
        }

        // Runs a job against a single-row settings table and puts the given columns back afterwards.
        internal static void Restoring(string table, string columns, Action job)
        {
            var names = columns.Split(',');
            // The SELECT has no WHERE, so the table must hold a single row.
            var values = names.Select(c => Db.Scalar("SELECT " + c + " FROM " + table)).ToList();
            try { job(); }
            finally
            {
                // Runs even when the job's assertions fail. Every value goes back as quoted text,
                // with quotes doubled, DateTime as yyyy-MM-dd HH:mm:ss, and DBNull or null as
                // NULL.
                Db.Execute("UPDATE " + table + " SET " + string.Join(",", names.Select((c, i) => c + "=" + (values[i] is DBNull || values[i] == null ? "NULL"
                    : "'" + (values[i] is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss") : values[i].ToString()).Replace("'", "''") + "'"))));
            }
        }

        /// <summary>
        /// Each call starts a new admin session, so the page state never carries over from an
        /// earlier Open.
        /// </summary>
        private static Browser Open(string page) { var b = Browser.Admin(); b.Get(page); return b; }

        /// <summary>
        /// Gives the row key, e.g. "i3", of the first row with a cell exactly equal to the text.
        /// The lookahead keeps the match inside one row, and the result is "" when no row matches.
        /// </summary>
        private static string Row(Browser b, string grid, string cell) =>
            Regex.Match(b.Html, "<tr id=\"" + grid + "_ctl00_(i\\d+)\"(?:(?!</tr>).)*<td[^>]*>" + Regex.Escape(cell) + "</td>", RegexOptions.Singleline).Groups[1].Value;

        /// <summary>
        /// Posts .x and .y coordinates, the way a browser submits an image button. The column picks
        /// which button in the row is pressed.
        /// </summary>
        private static void Delete(Browser b, string grid, string row, int column) =>
            b.Post(new Dictionary<string, string> { [grid + "$ctl00$" + row + "$c" + column + ".x"] = "1", [grid + "$ctl00$" + row + "$c" + column + ".y"] = "1" });

        // Adds a system user through the grid's insert form (company Default, the ViewSystemUsers permission).
        private static Browser AddUser(string login, string password, string company = "1")
        {
            var b = Open("SystemUsers.aspx");
            // Opens the insert form first; its fields only exist after this postback.
            b.Post(new Dictionary<string, string>(), eventTarget: "Grid_SystemUser$ctl00$cmd$btnInitInsert");
            const string p = "Grid_SystemUser$ctl00$ins$";
            // Ticks the first permission node, which the test below expects to be stored as
            // PermissionId 2.
            var values = new Dictionary<string, string> { [p + "txt_LoginName"] = login, [p + "txt_Password"] = password, [p + "txt_RoleName"] = "Clerk", [p + "TV_Permissions$0:0:0"] = "on" };
            if (company != null) values[p + "lst_Companies"] = company;
            b.Post(values, button: p + "btnUpdate");
            return b;
        }

        [Fact]
        public void SystemUserAddedInTheGridIsStoredWithCompanyAndPermissionEditedAndDeleted()
        {
            var b = AddUser("clerk" + Run, "pw" + Run);
            Assert.Equal("User Saved Successfully.", Alert(b));
            var id = Db.Scalar("SELECT UserId FROM SystemUsers WHERE LoginName='clerk" + Run + "' AND RoleName='Clerk' AND IsAdmin=0 AND RecordStatus=1");
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM UserCompanies WHERE UserId=" + id + " AND CompanyId=1"));
            Assert.Equal("2", Db.Scalar("SELECT GROUP_CONCAT(PermissionId) FROM UserPermissions WHERE UserId=" + id).ToString());

            b.Get("SystemUsers.aspx");
            var row = Row(b, "Grid_SystemUser", "clerk" + Run);
            b.Post(new Dictionary<string, string>(), eventTarget: "Grid_SystemUser$ctl00$" + row + "$c0");
            // The edit form's prefix comes from the row key: row "i3" gives
            // "Grid_SystemUser$ctl00$e3$".
            var e = "Grid_SystemUser$ctl00$e" + row.Substring(1) + "$";
            Assert.Contains("value=\"clerk" + Run + "\"", b.Html);
            Assert.Matches("name=\"" + Regex.Escape(e) + "TV_Permissions\\$0:0:0\" value=\"2\" checked", b.Html);
            // The first node is not posted and node 0:1 is, so the stored permissions are replaced
            // (2 becomes 6). No password is posted.
            b.Post(new Dictionary<string, string> { [e + "txt_LoginName"] = "clerk" + Run, [e + "txt_RoleName"] = "Senior Clerk", [e + "lst_Companies"] = "1", [e + "TV_Permissions$0:1"] = "on" }, button: e + "btnUpdate");
            Assert.Equal("User Saved Successfully.", Alert(b));
            Assert.Equal("Senior Clerk", Db.Scalar("SELECT RoleName FROM SystemUsers WHERE UserId=" + id));
            Assert.Equal("6", Db.Scalar("SELECT GROUP_CONCAT(PermissionId) FROM UserPermissions WHERE UserId=" + id).ToString());

            b.Get("SystemUsers.aspx");
            Delete(b, "Grid_SystemUser", Row(b, "Grid_SystemUser", "clerk" + Run), 5);
            Assert.Equal("User Deleted Successfully.", Alert(b));
            Assert.DoesNotContain("clerk" + Run, b.Html);
        }

        [Fact]
        public void SystemUserFormRefusesNoCompanyADuplicateLoginAndTheAdminChangingOrDeletingHimself()
        {
            // Leaving lst_Companies out posts no company at all.
            Assert.Equal("Please select at least one company.", Alert(AddUser("nocomp" + Run, "x", company: null)));
            // The login "admin" already exists, so this is the duplicate case.
            Assert.Equal("The specified Login name is not valid, because user name cannot be blank or duplicate.", Alert(AddUser("admin", "x")));
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM SystemUsers WHERE LoginName='nocomp" + Run + "'"));

            var b = Open("SystemUsers.aspx");
            var row = Row(b, "Grid_SystemUser", "admin");
            Delete(b, "Grid_SystemUser", row, 5);
            Assert.Equal("You cannot delete yourself.", Alert(b));
            // Opens the signed-in admin's own row for editing.
            b.Post(new Dictionary<string, string>(), eventTarget: "Grid_SystemUser$ctl00$" + row + "$c0");
            var e = "Grid_SystemUser$ctl00$e" + row.Substring(1) + "$";
            b.Post(new Dictionary<string, string> { [e + "txt_LoginName"] = "admin", [e + "lst_Companies"] = "1" }, button: e + "btnUpdate");
            Assert.Equal("User can not update himself.", Alert(b));
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM SystemUsers WHERE LoginName='admin' AND IsAdmin=1 AND RecordStatus=1"));
        }

        [Fact]
        public void ChangePasswordChecksTheOldAndNewPasswordsAndTheNewOneLogsIn()
        {
            AddUser("pwd" + Run, "old" + Run);
            var b = new Browser();
            b.Get("Default.aspx");
            b.Post(new Dictionary<string, string> { ["txt_Login"] = "pwd" + Run, ["txt_Password"] = "old" + Run }, button: "btn_Login");
            b.Get("ChangePassword.aspx");
            // The cases run in order on one page. Only the last one succeeds, so the earlier ones
            // must leave the old password valid.
            foreach (var (old, pw, confirm, message) in new[] { ("wrong", "a", "a", "Old Password is wrong."), ("old" + Run, "", "", "New Password cannot be blank."),
                ("old" + Run, "a", "", "Confirm Password cannot be blank."), ("old" + Run, "a", "b", "New Password and Confirm Password does not match ."), ("old" + Run, "new" + Run, "new" + Run, "Password Changed Successfully.") })
            {
                b.Post(new Dictionary<string, string> { ["txt_OldPassword"] = old, ["txt_NewPassword"] = pw, ["txt_ConfirmPassword"] = confirm }, button: "btn_Save");
                Assert.Equal(message, Alert(b));
            }
            // A new Browser has no session, so this proves that the new password logs in.
            var again = new Browser();
            again.Get("Default.aspx");
            again.Post(new Dictionary<string, string> { ["txt_Login"] = "pwd" + Run, ["txt_Password"] = "new" + Run }, button: "btn_Login");
            Assert.EndsWith("Main.aspx", again.Url);
            // Child rows are removed before the user row.
            Db.Execute("DELETE FROM UserCompanies WHERE UserId IN (SELECT UserId FROM SystemUsers WHERE LoginName='pwd" + Run + "'); DELETE FROM UserPermissions WHERE UserId IN (SELECT UserId FROM SystemUsers WHERE LoginName='pwd" + Run + "'); DELETE FROM SystemUsers WHERE LoginName='pwd" + Run + "'");
        }

        [Fact]
        public void RoleGroupsAreAddedWithTheirEmployeesInThePopupEditedListedAndDeleted()
        {
            Db.Execute("INSERT INTO Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CategoryId, CompanyId, DepartmentId, RecordStatus, Status) VALUES ('Member " + Run + "', 'RG" + Run + "', 'RG" + Run + "', 1, 1, 1, 1, 'Working')");
            var emp = Db.Scalar("SELECT EmployeeId FROM Employees WHERE EmployeeCode='RG" + Run + "'").ToString();
            // The second entry repeats the first name. A success shows no alert and writes
            // CloseAndRebind into the page; a refusal writes no CloseAndRebind.
            foreach (var (name, message) in new[] { ("Approvers " + Run, null), ("Approvers " + Run, "RoleGroupName is already exists"), ("Checkers " + Run, null) })
            {
                var add = Open("AddEditRoleGroup.aspx?RoleGroupId=0");
                // The checkbox is found by its value, the employee id, because its index depends
                // on the list.
                var tick = Regex.Match(add.Html, "name=\"(chk_Employees\\$\\d+)\" value=\"" + emp + "\"").Groups[1].Value;
                add.Post(new Dictionary<string, string> { ["txt_Name"] = name, ["txt_Description"] = "first level", [tick] = emp }, button: "btn_Save");
                Assert.Equal(message ?? "", Alert(add));
                Assert.Equal(message == null, add.Html.Contains("CloseAndRebind();"));
            }
            var id = Db.Scalar("SELECT RoleGroupId FROM RoleGroup WHERE RoleGroupName='Approvers " + Run + "' AND Description='first level'");
            // Two memberships, since "Approvers" and "Checkers" both end in "ers" plus Run. The
            // refused duplicate adds none.
            Assert.Equal(2L, Count("SELECT COUNT(*) FROM RoleGroupEmployees e JOIN RoleGroup g ON g.RoleGroupId=e.RoleGroupId WHERE EmployeeId=" + emp + " AND RoleGroupName LIKE '%ers " + Run + "'"));

            var b = Open("AddEditRoleGroup.aspx?RoleGroupId=" + id);
            var f = Fields(b);
            Assert.Equal(("Approvers " + Run, emp), (f["txt_Name"], f.Single(kv => kv.Key.StartsWith("chk_Employees")).Value));
            // Posting no chk_ fields unticks the employee, so the group keeps 0 members.
            b.Post(With(f.Where(kv => !kv.Key.StartsWith("chk_")).ToDictionary(kv => kv.Key, kv => kv.Value), "txt_Name", "Leads " + Run), button: "btn_Save");
            Assert.Contains("CloseAndRebind();", b.Html);
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM RoleGroupEmployees WHERE RoleGroupId=" + id));

            b = Open("RoleGroups.aspx");
            Assert.Contains("<td>Leads " + Run + "</td><td>first level</td>", b.Html);
            Assert.Contains("<td>Checkers " + Run + "</td><td>first level</td>", b.Html);
            Assert.Contains("ShowEditForm(&#39;" + id + "&#39;", b.Html);
            // New groups open the same popup with id 0.
            Assert.Contains("return ShowEditForm(&#39;0&#39;", b.Html);
            Delete(b, "Grid_EmployeeRoleGroups", Row(b, "Grid_EmployeeRoleGroups", "Leads " + Run), 4);
            Assert.Equal("RoleGroup Deleted Successfully.", Alert(b));
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM RoleGroup WHERE RoleGroupId=" + id));
            var checkers = Db.Scalar("SELECT RoleGroupId FROM RoleGroup WHERE RoleGroupName='Checkers " + Run + "'");
            b = Open("AddEditRoleGroup.aspx?RoleGroupId=" + checkers);
            b.Post(With(Fields(b), "txt_Description", "second level"), button: "btn_Save");
            Assert.Equal("second level", Db.Scalar("SELECT Description FROM RoleGroup WHERE RoleGroupId=" + checkers));
            Db.Execute("DELETE FROM RoleGroupEmployees WHERE EmployeeId=" + emp + "; DELETE FROM RoleGroup WHERE RoleGroupName='Checkers " + Run + "'");
        }

        [Fact]
        public void WorkFlowAddedThroughThePopupIsStoredEditedListedAndDeleted()
        {
            Db.Execute("INSERT INTO RoleGroup(RoleGroupName, Description) VALUES ('Leads " + Run + "', ''), ('Heads " + Run + "', '')");
            var lead = Db.Scalar("SELECT RoleGroupId FROM RoleGroup WHERE RoleGroupName='Leads " + Run + "'").ToString();
            var head = Db.Scalar("SELECT RoleGroupId FROM RoleGroup WHERE RoleGroupName='Heads " + Run + "'").ToString();
            var b = Open("AddEditWorkFlow.aspx?ApprovalWorkFlowId=0");
            b.Post(new Dictionary<string, string> { ["drp_EntityType"] = "Out Door", ["txt_WorkFlowName"] = "OD " + Run, ["txt_WorkFlowDescription"] = "two levels", ["drp_RoleGroup1Id"] = lead, ["drp_RoleGroup2Id"] = head }, button: "btn_Save");
            Assert.Contains("CloseAndRebind();", b.Html);
            // A third group that is never chosen is stored as 0.
            var id = Db.Scalar("SELECT ApprovalWorkFlowId FROM ApprovalWorkFlow WHERE WorkFlowName='OD " + Run + "' AND EntityType='Out Door' AND RoleGroup1Id=" + lead + " AND RoleGroup2Id=" + head + " AND RoleGroup3Id=0");

            b.Get("AddEditWorkFlow.aspx?ApprovalWorkFlowId=" + id);
            Assert.Contains("<option selected=\"selected\" value=\"Out Door\">Out Door</option>", b.Html);
            Assert.Contains("<option value=\"Leave\">Leave</option>", b.Html);
            // "-1" is posted for the third group and stored as given.
            b.Post(With(Fields(b), "drp_EntityType", "Leave", "drp_RoleGroup3Id", "-1"), button: "btn_Save");
            Assert.Contains("CloseAndRebind();", b.Html);
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM ApprovalWorkFlow WHERE ApprovalWorkFlowId=" + id + " AND EntityType='Leave' AND RoleGroup3Id=-1 AND WorkFlowDescription='two levels'"));

            b.Get("DefineWorkFlow.aspx");
            Assert.Contains("<td>OD " + Run + "</td><td>two levels</td><td>Leave</td>", b.Html);
            Assert.Contains("ShowEditForm(&#39;" + id + "&#39;", b.Html);
            Delete(b, "Grid_DefineWorkFlow", Row(b, "Grid_DefineWorkFlow", "OD " + Run), 5);
            Assert.Equal("Work Flow Deleted Successfully.", Alert(b));
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM ApprovalWorkFlow WHERE ApprovalWorkFlowId=" + id));
            Db.Execute("DELETE FROM RoleGroup WHERE RoleGroupId IN (" + lead + "," + head + ")");
        }

        [Fact]
        public void WorkFlowPopupRefusesAnEmptyAndADuplicateName()
        {
            Db.Execute("INSERT INTO ApprovalWorkFlow(WorkFlowName, WorkFlowDescription, EntityType) VALUES ('Dup " + Run + "', '', 'Leave')");
            foreach (var (name, message) in new[] { ("", "Please enter the WorkFlowName."), ("Dup " + Run, "WorkFlowName is already exists") })
            {
                var b = Open("AddEditWorkFlow.aspx?ApprovalWorkFlowId=0");
                b.Post(new Dictionary<string, string> { ["txt_WorkFlowName"] = name }, button: "btn_Save");
                Assert.Equal(message, Alert(b));
            }
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM ApprovalWorkFlow WHERE WorkFlowName='Dup " + Run + "'"));
            Db.Execute("DELETE FROM ApprovalWorkFlow WHERE WorkFlowName='Dup " + Run + "'");
        }

        [Fact]
        public void MasterSettingsAreSavedAndShownAgain()
        {
            Restoring("MasterSettings", "IsFixedShift,ShiftBeginTime,ShiftEndTime,AttendanceYearStartOn,AttendanceLockOn,DailyCustomizeReport1Name,IsDeluserMaAsDeorResi,IsResignEmpNotPFor,EmpCodePrefix,Prefix", () =>
            {
                var b = Open("MasterSettings.aspx");
                // The year start is posted as "2026-04" and stored as '01-Apr'.
                b.Post(With(Fields(b), "chk_IsFixedShift", "on", "dtp_BeginTime", "08:30", "Dtp_EndTime", "17:30", "dtp_AttyearStartOn", "2026-04", "drp_AttendanceLockOn", "5", "txt_DailyCustomizeReport1Name", "Gate " + Run), button: "btn_Save");
                Assert.Contains("Master Settings Saved Successfully.", b.Html);
                Assert.Equal(1L, Count("SELECT COUNT(*) FROM MasterSettings WHERE IsFixedShift=1 AND ShiftBeginTime='08:30' AND ShiftEndTime='17:30' AND AttendanceYearStartOn='01-Apr' AND AttendanceLockOn=5 AND DailyCustomizeReport1Name='Gate " + Run + "'"));
                var f = Fields(Open("MasterSettings.aspx"));
                Assert.Equal(("on", "08:30", "5", "Gate " + Run), (f["chk_IsFixedShift"], f["dtp_BeginTime"], f["drp_AttendanceLockOn"], f["txt_DailyCustomizeReport1Name"]));
            });
        }

        [Fact]
        public void OptionSettingsStoreEachModulesCheckbox()
        {
            Restoring("MasterSettings", "SMSprovision,RestrictedHolidayprovision,CompOffprovision,MultiShift,ShiftRoster", () =>
            {
                var b = Open("OptionSettings.aspx");
                var f = Fields(b);
                // The option grid's rows follow the column order in the assertion below. Dropping
                // rows 0 and 3 clears SMSprovision and MultiShift.
                f.Remove("dg_CustomHeaderText$ctl00$i0$chk_IsAplicable");
                f.Remove("dg_CustomHeaderText$ctl00$i3$chk_IsAplicable");
                b.Post(f, button: "btn_Save");
                Assert.Contains("alert('Settings Saved Successfully.')", b.Html);
                Assert.Equal("0,1,1,0,1", Db.Scalar("SELECT CONCAT_WS(',', SMSprovision, RestrictedHolidayprovision, CompOffprovision, MultiShift, ShiftRoster) FROM MasterSettings"));
                // Three posted fields remain on reload, so the two cleared boxes stay unticked.
                Assert.Equal(3, Fields(Open("OptionSettings.aspx")).Count);
            });
        }

        [Fact]
        public void MailSettingsAreSavedAndATestMailReachesTheSmtpServer()
        {
            Restoring("MailDetails", "email,SMTPHost,Port,SMTPUserName,SMTPPassword,EnableSSL", () =>
            {
                var b = Open("MailSettings.aspx");
                b.Post(With(Fields(b), "txt_FromMailId", "hr" + Run + "@example.test", "txt_SMTPServer", "127.0.0.1", "txt_SMTPort", SmtpPort, "txt_UserName", "mailer", "txt_Password", "secret"), button: "btn_Save");
                Assert.Equal("Mail Settings Updated Successfully.", Alert(b));
                // The password must be stored neither as the plain text nor empty.
                Assert.Equal(1L, Count("SELECT COUNT(*) FROM MailDetails WHERE email='hr" + Run + "@example.test' AND SMTPHost='127.0.0.1' AND Port='" + SmtpPort + "' AND SMTPUserName='mailer' AND SMTPPassword<>'secret' AND SMTPPassword<>''"));
                b.Post(new Dictionary<string, string>(), button: "btn_SendTestMail");
                // The send button only opens the dialog; the address is posted in a second
                // request.
                Assert.Contains("$find(\"TestMailDialog\").show()", b.Html);
                b.Post(new Dictionary<string, string> { ["txt_ToeMailId"] = "boss" + Run + "@example.test" }, button: "btn_Send");
                Assert.Equal("Test Mail Sent Successfully.", Alert(b));
                // Checked in the SMTP server's output rather than on the page, so the mail really
                // went out through the saved settings.
                Assert.Contains("From: hr" + Run + "@example.test\nTo: boss" + Run + "@example.test\nSubject: Smart Office text Mail", Log("smtp.log"));
            });
        }

        [Fact]
        public void MessageSettingsAreSavedAndTheTestSmsReachesTheGateway()
        {
            Restoring("SMSSettings", "IsSMSRequired,SMSURL,SMSPassword,FirstInText,AbsentText,SuccessStatusValue", () =>
            {
                var b = Open("MessageSettings.aspx");
                b.Post(With(Fields(b), "chk_IsSMSRequired", "on", "txt_SMSURL", Gateway, "txt_FirstInText", "In at $$LogTime$$ " + Run, "txt_AbsentText", "Absent", "txt_SuccessStatus", "OK"), button: "btn_Save");
                Assert.Equal("SMS Settings Updated Successfully.", Alert(b));
                // Text fields left empty are stored as '' rather than NULL.
                Assert.Equal(1L, Count("SELECT COUNT(*) FROM SMSSettings WHERE IsSMSRequired=1 AND SMSURL='" + Gateway + "' AND FirstInText='In at $$LogTime$$ " + Run + "' AND AbsentText='Absent' AND LastOutText='' AND SuccessStatusValue='OK'"));
                b.Get("MessageSettings.aspx");
                Assert.Equal("In at $$LogTime$$ " + Run, Fields(b)["txt_FirstInText"]);
                b.Post(new Dictionary<string, string> { ["txt_Number"] = "8" + Run }, button: "btn_Send");
                // One "OK" line per configured text (first-in and absent), each from the gateway.
                // The $$LogTime$$ placeholder is sent literally in the test message.
                Assert.Equal("OK\nOK\n", Alert(b));
                Assert.Contains("GET /sms?to=8" + Run + "&msg=In%20at%20$$LogTime$$%20" + Run + " ", Log("nginx/sms.log"));
                Assert.Contains("GET /sms?to=8" + Run + "&msg=Absent ", Log("nginx/sms.log"));
            });
        }

        [Fact]
        public void WebSmsSettingsAreSavedAndShownAgain()
        {
            Restoring("WebSMSSettings", "IsAllInOut,AllInOutLastRun,IsPresent,PresentScheduleTime,PresentLastRun,IsAbsent,AbsentScheduleTime,AbsenttLastRun", () =>
            {
                var b = Open("WebSMSSettingsPage.aspx");
                b.Post(With(Fields(b), "chk_IsPresent", "on", "dtp_PresentScheduleTime", "10:30", "chk_IsAbsent", "on", "dtp_AbsenttScheduleTime", "11:45"), button: "btn_Save");
                Assert.Equal("Web SMS Settings Updated Successfully.", Alert(b));
                Assert.Equal(1L, Count("SELECT COUNT(*) FROM WebSMSSettings WHERE IsAllInOut=0 AND IsPresent=1 AND PresentScheduleTime='10:30' AND IsAbsent=1 AND AbsentScheduleTime='11:45'"));
                var f = Fields(Open("WebSMSSettingsPage.aspx"));
                Assert.Equal(("on", "11:45"), (f["chk_IsAbsent"], f["dtp_AbsenttScheduleTime"]));
            });
        }

        [Fact]
        public void MemoSettingsAreSavedAndReloadUnchanged()
        {
            Restoring("MasterSettings", "MemoAbsentSubject,MemoAbsentText,MemoLateEarlySubject,MemoLateEarlyText,MemoMissedPunchSubject,MemoMissedPunchText,MemoSignature", () =>
            {
                var b = Open("MemoSettings.aspx");
                b.Post(With(Fields(b), "txt_LateEarlySubject", "Late " + Run, "txt_LateEarlyBody", "You came late.", "txt_MemoSignature", "HR"), button: "btn_Save");
                Assert.Equal("Memo Settings Updated Successfully.", Alert(b));
                b = Open("MemoSettings.aspx");
                b.Post(Fields(b), button: "btn_Save");
                Assert.Equal(1L, Count("SELECT COUNT(*) FROM MasterSettings WHERE MemoLateEarlySubject='Late " + Run + "' AND MemoLateEarlyText='You came late.' AND MemoSignature='HR' AND MemoAbsentText=''"));
            });
        }

        [Fact]
        public void ManualSmsRejectedByTheGatewayIsLoggedAsFailedThenSentAndListedInSmsLogs()
        {
            Db.Execute("INSERT INTO Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, CategoryId, CompanyId, DepartmentId, ContactNo, RecordStatus, Status) VALUES ('Meena " + Run + "', 'SM" + Run + "', 'SM" + Run + "', 1, 1, 1, '9000" + Run + "', 1, 'Working'), ('Kiran " + Run + "', 'SN" + Run + "', 'SN" + Run + "', 1, 1, 1, '', 1, 'Working')");
            Restoring("SMSSettings", "SMSURL,NoPunchesText,SuccessStatusValue", () =>
            {
                Db.Execute("UPDATE SMSSettings SET SMSURL='" + Gateway + "', NoPunchesText='No punch for $$EmployeeName$$', SuccessStatusValue='ACCEPTED'");
                var b = Open("TriggerEmployeeManualSMS.aspx");
                // A page size of 500 keeps both new employees on one page, so Row finds them.
                b.Post(new Dictionary<string, string> { ["Grid_Employee$ctl00$pgr$PageSizeComboBox"] = "500" }, eventTarget: "Grid_Employee$ctl00$pgr$PageSizeComboBox");
                string meena = "Grid_Employee$ctl00$" + Row(b, "Grid_Employee", "SM" + Run) + "$c0", kiran = "Grid_Employee$ctl00$" + Row(b, "Grid_Employee", "SN" + Run) + "$c0";
                b.Post(new Dictionary<string, string> { [meena] = "on" }, button: "btn_SendSMS");
                Assert.Equal("Please select at least one checkbox (FirstIn,LastOut,AllInOut,NoPunch,Present,Absent,Manual).", Alert(b));
                b.Post(new Dictionary<string, string> { ["chk_NoPunch"] = "on" }, button: "btn_SendSMS");
                Assert.Equal("Please select at least one Employee.", Alert(b));
                b.Post(new Dictionary<string, string> { ["chk_NoPunch"] = "on", [meena] = "on", [kiran] = "on" }, button: "btn_SendSMS");
                // SuccessStatusValue is still 'ACCEPTED', so the gateway's "OK" counts as a
                // failure. The blank number is reported but never sent.
                Assert.Matches("^OK for Employee-SM" + Run + ".*Mobile Number is blank for Employee-SN" + Run, Alert(b));
                Db.Execute("UPDATE SMSSettings SET SuccessStatusValue='OK'");
                b.Post(new Dictionary<string, string> { ["chk_NoPunch"] = "on", ["chk_Manual"] = "on", ["txt_ManualSMS"] = "Hello $$EmployeeName$$", [meena] = "on" }, button: "btn_SendSMS");
                Assert.Equal("Employee SMS sent successfully.", Alert(b));
                b.Post(new Dictionary<string, string> { ["chk_Manual"] = "on", ["txt_ManualSMS"] = "Tea & snacks $$EmployeeName$$", [meena] = "on" }, button: "btn_SendSMS");
                Assert.Equal("Employee SMS sent successfully.", Alert(b));
            });
            var sms = Log("nginx/sms.log");
            // Two no-punch requests: the rejected one and the later accepted one.
            Assert.Equal(2, Regex.Matches(sms, Regex.Escape("GET /sms?to=9000" + Run + "&msg=No%20punch%20for%20Meena%20" + Run + " ")).Count);
            Assert.Contains("GET /sms?to=9000" + Run + "&msg=Hello%20Meena%20" + Run + " ", sms);
            // The ampersand is sent encoded as %26, so it cannot split the query.
            Assert.Contains("GET /sms?to=9000" + Run + "&msg=Tea%20%26%20snacks%20Meena%20" + Run + " ", sms);
            // Exactly two log rows: the rejected send (0) and an accepted one (1).
            Assert.Equal("0,1", Db.Scalar("SELECT GROUP_CONCAT(IsSuccess ORDER BY IsSuccess) FROM MessageLogs WHERE EmployeeCode='SM" + Run + "' AND SMSLogMobileNumber='9000" + Run + "'").ToString());
            // An employee with a blank number gets no log row.
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM MessageLogs WHERE EmployeeCode='SN" + Run + "'"));

            var logs = Open("SMSLogs.aspx");
            Assert.Contains("<td>SM" + Run + "</td><td>Meena " + Run + "</td><td>9000" + Run + "</td>", logs.Html);
            logs.Post(new Dictionary<string, string> { ["txt_EmployeeCode"] = "SM" + Run, ["drp_MessageStatus"] = "Success" }, button: "btn_Filter");
            Assert.Contains("<td>SM" + Run + "</td>", logs.Html);
            Db.Execute("DELETE FROM MessageLogs WHERE EmployeeCode IN ('SM" + Run + "','SN" + Run + "'); DELETE FROM EmployeeNoPunchSMSDetails WHERE EmployeeId IN (SELECT EmployeeId FROM Employees WHERE EmployeeCode='SM" + Run + "'); DELETE FROM Employees WHERE EmployeeCode IN ('SM" + Run + "','SN" + Run + "')");
        }

        [Fact]
        public void EditLicenseKeyRefusesAWrongKey()
        {
            var key = Db.Scalar("SELECT LiecenceKey FROM MasterSettings");
            var b = Open("EditLicenseKey.aspx");
            // Either attribute order is accepted.
            Assert.Matches("name=\"txt_ActivationCode\"[^>]*readonly|readonly[^>]*name=\"txt_ActivationCode\"", b.Html);
            b.Post(new Dictionary<string, string> { ["txt_LicenseKey"] = "1111-2222-3333-4444-5555" }, button: "btn_Save");
            Assert.Equal("License Key is not valid.", Alert(b));
            Assert.Equal(key, Db.Scalar("SELECT LiecenceKey FROM MasterSettings"));
        }

        [Fact]
        public void ParallelDatabaseExportTestsItsConnectionRefusesALongPrefixAndSaves()
        {
            Restoring("ParallelDatabaseExportDetails", "IsParallelDatabaseExport,Authentication,DatabaseServer,DatabaseName,UserName,DatabasePassword,TableNameMappedField,EmployeeCodeMappedField,LogDateTimeMappedField,DeviceIdPrefixText", () =>
            {
                var b = Open("ParallelDatabaseExport.aspx");
                // Host and port are given as "host,port". f keeps every later With change, so the
                // right password set at 599 is still in place at 601.
                var f = With(Fields(b), "drp_AuthenticationType", "SQL Server Authentication", "txt_DatabaseServer", "127.0.0.1,3307", "txt_DatabaseName", "etimemate", "txt_UserName", "etimemate", "txt_Password", "wrong");
                b.Post(f, button: "btn_TestConnection");
                Assert.Contains("Access denied", Alert(b));
                b.Post(With(f, "txt_Password", "etimemate"), button: "btn_TestConnection");
                Assert.Equal("Connection established successfully.", Alert(b));
                b.Post(With(f, "txt_TableName", "Logs" + Run, "txt_EmployeeCodeInDevice", "UserId", "txt_LogDateTime", "LogDate", "txt_DeviceIdPrefixText", "DV"), button: "btn_Save");
                // The prefix may be at most one character, so "DV" is refused and nothing is
                // saved.
                Assert.Equal("DeviceId Prefix Text cannot be more than 1 character long.", Alert(b));
                b.Post(With(f, "txt_DeviceIdPrefixText", "D"), button: "btn_Save");
                Assert.Equal("Parallel Database Export Settings Saved Successfully.", Alert(b));
                // IsParallelDatabaseExport stays 0 because its box is never ticked.
                Assert.Equal(1L, Count("SELECT COUNT(*) FROM ParallelDatabaseExportDetails WHERE IsParallelDatabaseExport=0 AND Authentication='SQL Server Authentication' AND DatabaseServer='127.0.0.1,3307' AND TableNameMappedField='Logs" + Run + "' AND EmployeeCodeMappedField='UserId' AND DeviceIdPrefixText='D'"));
            });
        }

        [Fact]
        public void MigrationTestsTheConnectionAndImportsTheSourceDatabase()
        {
            // All source dates fall in month 04 of the current year, matching the DeviceLogs_4_
            // and year table read below.
            string y = DateTime.Now.Year + "-04-", u1 = "M1" + Run, u2 = "M2" + Run;
            // The eTimeTrackLite database scripts/db.sh makes (stubs/Databases/etimetracklite.sql), filled as eTimeTrackLite would.
            Db.Execute("USE etimetracklite; INSERT INTO Companies (CompanyFName, CompanySName, CompanyIsVisible) VALUES ('Mig Co', 'MC" + Run + "', 1); SET @c=LAST_INSERT_ID();"
                + " INSERT INTO Departments (DepartmentFName, DepartmentSName) VALUES ('Mig Dept', 'MD" + Run + "'); SET @d=LAST_INSERT_ID();"
                + " INSERT INTO Categories (CategoryFName, CategorySName, GraceTime) VALUES ('Mig Cat', 'MK" + Run + "', 10); SET @k=LAST_INSERT_ID();"
                + " INSERT INTO Employees (EmployeeName, EmployeeCode, CompanyId, DepartmentId, CategoryId, DOJ, DOB, EmployeeCodeInDevice, Status) VALUES"
                + " ('Mig One', '" + u1 + "', @c, @d, @k, '2023-04-01', '1990-05-06', '" + u1 + "', 'Working'), ('Mig Two', '" + u2 + "', @c, @d, @k, '2022-02-03', '1991-07-08', '" + u2 + "', 'Working');"
                + " INSERT INTO Devices (DeviceFName, DeviceSName, DeviceDirection, SerialNumber) VALUES ('Mig Dev', 'MV" + Run + "', 'altinout', 'MSN" + Run + "');"
                + " INSERT INTO DeviceLogs (DownloadDate, DeviceId, UserId, LogDate, Direction, AttDirection) VALUES ('" + y + "05 06:00', LAST_INSERT_ID(), '" + u1 + "', '" + y + "02 09:01', 'in', 'in');"
                + " INSERT INTO SpecialEntries (EmployeeId, FromDate, ToDate, BeginTime, EndTime, Duration, IsApproved, Remarks) SELECT EmployeeId, '" + y + "03', '" + y + "04', '10:00', '12:00', 120, 1, '" + Run + "' FROM Employees WHERE EmployeeCode='" + u1 + "';"
                + " INSERT INTO LeaveTypes (LeaveTypeFName, LeaveTypeSName) VALUES ('Casual " + Run + "', 'CL');"
                + " INSERT INTO LeaveEntries (LeaveTypeId, EmployeeId, LeaveStatus, FromDate, ToDate, IsApproved, Remarks) SELECT LAST_INSERT_ID(), EmployeeId, 'FullDay', '" + y + "07', '" + y + "07', 1, '" + Run + "' FROM Employees WHERE EmployeeCode='" + u2 + "'");
            try
            {
                var b = Open("MigrationFromeTimeTrackLite.aspx");
                // A database that does not exist is reported as access denied by the server.
                var f = With(Fields(b), "txt_DatabaseServer", "127.0.0.1,3307", "txt_DatabaseName", "nosuchdb" + Run, "txt_SQLUser", "etimemate", "txt_SQLPass", "etimemate");
                b.Post(f, button: "btn_TestConnection");
                Assert.Contains("Access denied", Alert(b));
                b.Post(With(f, "txt_DatabaseName", "etimetracklite"), button: "btn_TestConnection");
                Assert.Equal("Connection established successfully.", Alert(b));
                // Only employees are imported first, so the leave balance can be uploaded before
                // the leave entries.
                b.Post(With(f, "chk_Employee", "on"), button: "btn_Import");
                Assert.Contains("Completed Successfully", Alert(b));
                Assert.Equal(u1 + " 2023-04-01 1990-05-06 MC" + Run + " MD" + Run + " MK" + Run + "," + u2 + " 2022-02-03 1991-07-08 MC" + Run + " MD" + Run + " MK" + Run,
                    Db.Scalar("SELECT GROUP_CONCAT(CONCAT_WS(' ', EmployeeCode, DATE(DOJ), DATE(DOB), CompanySName, DepartmentSName, CategorySName) ORDER BY EmployeeCode) FROM Employees e"
                    + " JOIN Companies c ON c.CompanyId=e.CompanyId JOIN Departments d ON d.DepartmentId=e.DepartmentId JOIN Categories k ON k.CategoryId=e.CategoryId WHERE EmployeeCode IN ('" + u1 + "', '" + u2 + "')"));
                // A leave entry lands for an employee holding a balance of its leave type (by code): given here before the entries are imported.
                LeaveTests.Upload("ImportEmployeeLeaveBalance.aspx", "EmployeeCode,CL\r\n" + u2 + ",2\r\n", "drp_Year", DateTime.Now.Year.ToString(), "chk_IsOverride", "on");
                b.Post(With(f, "chk_DeviceLogs", "on", "chk_OutDoorEntries", "on", "chk_EmployeeLeaveEntries", "on"), button: "btn_Import");
                Assert.Equal(y + "02 09:01:00 " + y + "05 06:00:00 in", Db.Scalar("SELECT CONCAT_WS(' ', LogDate, DownloadDate, Direction) FROM DeviceLogs_4_" + DateTime.Now.Year
                    + " WHERE UserId='" + u1 + "' AND DeviceId=(SELECT DeviceId FROM Devices WHERE SerialNumber='MSN" + Run + "')"));
                // A two-day special entry (03 to 04) is stored as one row per day, each with its
                // own date as ToDate.
                Assert.Equal(y + "03 " + y + "03 10:00 12:00," + y + "04 " + y + "04 10:00 12:00", Db.Scalar("SELECT GROUP_CONCAT(CONCAT_WS(' ', DATE(SpecialEntryDate), DATE(ToDate), BeginTime, EndTime)"
                    + " ORDER BY SpecialEntryDate) FROM EmployeeSpecialEntries s JOIN Employees e ON e.EmployeeId=s.EmployeeId WHERE EmployeeCode='" + u1 + "'"));
                // A full day is stored as 1.00 with approval 1. The uploaded balance of 2 drops to
                // 1.
                Assert.Equal(y + "07 " + y + "07 1.00 1 1", Db.Scalar("SELECT CONCAT_WS(' ', DATE(LeaveDate), DATE(ToDate), LeaveStatus, IsApproved, LeaveBalance) FROM EmployeeLeaveEntries l JOIN Employees e ON e.EmployeeId=l.EmployeeId"
                    + " JOIN EmployeesLeavesBalance b ON b.EmployeeId=e.EmployeeId AND b.LeaveTypeId=l.LeaveTypeId AND b.LeaveYear=YEAR(LeaveDate) WHERE EmployeeCode='" + u2 + "'"));
            }
            finally
            {
                // The page imports every row of the source: this run's rows are taken out again (and its masters here, whose lists page).
                string masters = "DELETE FROM Companies WHERE CompanySName='MC" + Run + "'; DELETE FROM Departments WHERE DepartmentSName='MD" + Run + "'; DELETE FROM Categories WHERE CategorySName='MK" + Run + "';";
                Db.Execute(masters + " USE etimetracklite; " + masters
                    + " DELETE FROM Employees WHERE EmployeeCode IN ('" + u1 + "', '" + u2 + "'); DELETE FROM Devices WHERE SerialNumber='MSN" + Run + "'; DELETE FROM DeviceLogs WHERE UserId='" + u1 + "';"
                    + " DELETE FROM SpecialEntries WHERE Remarks='" + Run + "'; DELETE FROM LeaveTypes WHERE LeaveTypeFName='Casual " + Run + "'; DELETE FROM LeaveEntries WHERE Remarks='" + Run + "'");
            }
        }

        [Fact]
        public void IssueReportedInTheGridIsStoredForThisInstallationListedAndDeleted()
        {
            var b = Open("ReportIssue.aspx");
            b.Post(new Dictionary<string, string>(), eventTarget: "Grid_ClientIssue$ctl00$cmd$btnInitInsert");
            b.Post(new Dictionary<string, string> { ["Grid_ClientIssue$ctl00$ins$txt_Description"] = "Totals wrong " + Run }, button: "Grid_ClientIssue$ctl00$ins$btnUpdate");
            Assert.Equal("Issue Reported Succesfully. We will get back to you with 48 Hrs.", Alert(b));
            // The installation's activation code must be stored with the issue.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM ClientIssues WHERE Description='Totals wrong " + Run + "' AND Status='Open' AND ActivationCode<>''"));
            Assert.Contains("<td>Totals wrong " + Run + "</td><td>Open</td>", b.Html);
            Delete(b, "Grid_ClientIssue", Row(b, "Grid_ClientIssue", "Totals wrong " + Run), 4);
            Assert.Equal("Record Deleted Succesfully.", Alert(b));
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM ClientIssues WHERE Description='Totals wrong " + Run + "'"));
        }

        [Fact]
        public void DocumentTemplateKeepsTheEditedContentOnSubmit()
        {
            var b = Open("DocumentTemplate.aspx");
            b.Post(new Dictionary<string, string> { ["txt_DocumentName"] = "Offer " + Run, ["RadEditor1"] = "<p>Dear $$EmployeeName$$</p>" }, button: "btn_Submit");
            // Both values are read back from the returned page, the editor's content as its text
            // area.
            Assert.Equal(("Offer " + Run, "<p>Dear $$EmployeeName$$</p>"), (Fields(b)["txt_DocumentName"], Fields(b)["RadEditor1"]));
        }
    }
}
