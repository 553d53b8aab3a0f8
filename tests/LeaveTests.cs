using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace eTimeMate.Tests
{
    // Leave types, leave / comp-off / restricted-holiday / out-door entries, their imports and the balance pages.
    public class LeaveTests : IClassFixture<LeaveTests.Cleanup>
    {
        // The summary page shows at most 15 leave types: the run's leave type is retired when the class is done.
        public class Cleanup : IDisposable
        {
            public void Dispose() => Db.Execute("UPDATE LeaveTypes SET RecordStatus=0 WHERE LeaveTypeCode='TL" + Run + "'");
        }

        /// <summary>
        /// The upper bound of Next is exclusive, so Run always has six digits. The LIKE 'AA_' + Run
        /// count then matches only the three fixture codes.
        /// </summary>
        internal static readonly string Run = new Random().Next(100000, 999999).ToString();
        private static readonly int Y = DateTime.Now.Year;
        // Three employees (codes sorting first; AAC is the balance test's own) and a leave type of 3 days a year (carry forward 2),
        // credited to all employees in the background. Each test that uses them asks for Type.Value first.
        private static readonly Lazy<string> Type = new Lazy<string>(() =>
        {
            var b = Browser.Admin();
            foreach (var code in new[] { "AAA" + Run, "AAB" + Run, "AAC" + Run })
            {
                b.Get("EditEmployeeDetails.aspx?EmployeeId=0");
                b.Post(V("txt_EmpCode", code, "txt_EmpName", "Emp " + code, "DTP_DOB", "1990-05-05", "DTP_DOJ", "2024-01-01", "DTP_DOC", "2024-06-01"), button: "btn_Save");
            }
            Assert.Contains("LeaveType Added Successfully.", GridAdd("LeaveTypes.aspx", "Grid_LeaveType", "txt_Code", "TL" + Run, "txt_Name", "Trip " + Run, "mtxt_YearlyLimit", "3", "mtxt_CarryForwardLimit", "2").Html);
            var type = Db.Scalar("SELECT LeaveTypeId FROM LeaveTypes WHERE LeaveTypeCode='TL" + Run + "'").ToString();
            // Settles before returning, so every test that asks for Type.Value sees the credited
            // balances.
            Settle(type);
            return type;
        });

        // Waits for the background leave credit of a new leave type to finish.
        private static void Settle(string type)
        {
            // Stops once two reads 1.5 s apart give the same row count, or after 60 reads (about
            // 90 s). The first read never equals the -1 start, so there is always at least one
            // wait. A timeout returns without failing, so a slow credit shows up later as a wrong
            // balance.
            long last = -1, count;
            for (int i = 0; i < 60 && (count = Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM EmployeesLeavesBalance WHERE LeaveTypeId=" + type))) != last; i++)
            {
                last = count;
                System.Threading.Thread.Sleep(1500);
            }
        }

        /// <summary>
        /// Takes the arguments in key, value pairs. An odd last argument is dropped, and a repeated
        /// key throws.
        /// </summary>
        private static Dictionary<string, string> V(params string[] kv) =>
            Enumerable.Range(0, kv.Length / 2).ToDictionary(i => kv[2 * i], i => kv[2 * i + 1]);

        /// <summary>
        /// Callers pass the code without the run suffix, which is added here.
        /// </summary>
        private static string Id(string code) => Db.Scalar("SELECT EmployeeId FROM Employees WHERE EmployeeCode='" + code + Run + "'").ToString();

        /// <summary>
        /// Year 0 means the current year Y.
        /// </summary>
        private static double Balance(string code, string type, int year = 0) =>
            Convert.ToDouble(Db.Scalar("SELECT LeaveBalance FROM EmployeesLeavesBalance WHERE EmployeeId=" + Id(code) + " AND LeaveTypeId=" + type + " AND LeaveYear=" + (year == 0 ? Y : year)));

        private static Browser Open(string page)
        {
            var b = Browser.Admin();
            b.Get(page);
            return b;
        }

        // Opens a grid's insert form (or the edit form of the given row) and saves the form's fields given by control id.
        private static Browser GridAdd(string page, string grid, params string[] fields) => GridSave(Open(page), grid, "cmd$btnInitInsert", fields);

        private static Browser GridSave(Browser b, string grid, string target, params string[] fields)
        {
            // The first postback opens the form: the grid's insert command, or for a row item such
            // as "i3" the command in that row's c0 cell. The second postback fills the fields and
            // presses btnUpdate.
            b.Post(V(), eventTarget: grid + "$ctl00$" + target + (target.StartsWith("i") ? "$c0" : ""));
            b.Post(V(fields).ToDictionary(f => b.Name(f.Key), f => f.Value), button: b.Name("btnUpdate"));
            return b;
        }

        // The item (i0, i1...) of the grid row holding the given cell text, after showing 500 rows a page.
        private static string Row(Browser b, string grid, string cell, string after = "")
        {
            // The page size postback is skipped when 500 is already selected anywhere on the page.
            if (!b.Html.Contains("<option selected=\"selected\" value=\"500\">"))
            {
                b.Post(V(grid + "$ctl00$pgr$PageSizeComboBox", "500"), eventTarget: grid + "$ctl00$pgr$PageSizeComboBox");
            }
            // Matches the first row, in page order, with a cell whose text is exactly the given
            // text and, later in the same row, the after text. The lookaheads keep both inside one
            // <tr>. With no such row the result is the empty string, not an exception.
            return Regex.Match(b.Html, "<tr id=\"" + grid + "_ctl00_(i\\d+)\"(?:(?!</tr>).)*>" + Regex.Escape(cell) + "<(?:(?!</tr>).)*" + Regex.Escape(after), RegexOptions.Singleline).Groups[1].Value;
        }

        private static Browser Delete(string page, string grid, string cell, string after, string button)
        {
            var b = Open(page);
            var name = grid + "$ctl00$" + Row(b, grid, cell, after) + "$" + button;
            // An image button click is posted as its name with .x and .y coordinates; the values
            // only need to be present.
            b.Post(V(name + ".x", "1", name + ".y", "1"));
            return b;
        }

        // Posts an assign page with the given employees ticked in Grid_Employee.
        private static Browser Assign(string page, string button, string[] codes, params string[] values)
        {
            var b = Open(page);
            var form = V(values);
            foreach (var code in codes)
            {
                // Row gives the row item, and $c0 is its check box cell.
                form[Row(b, "Grid_Employee", code + Run) + "$c0"] = "on";
            }
            // Every key starting with "i" is taken as a grid row key and moved under
            // Grid_Employee$ctl00$, so the caller's own field ids must not start with a lowercase
            // i. An employee that is not found leaves a "$c0" key that is not moved, and nobody is
            // ticked.
            foreach (var key in form.Keys.Where(k => k.StartsWith("i")).ToList())
            {
                form["Grid_Employee$ctl00$" + key] = form[key];
                form.Remove(key);
            }
            b.Post(form, button: button);
            return b;
        }

        private static Browser AssignLeave(string from, string to, string day, params string[] codes) =>
            Assign("AssignEmployeeLeaveEntry.aspx", "btn_AssignLeaveEntryEntry", codes, "drp_LeaveType", Type.Value, "dtp_FromDate", from, "dtp_ToDate", to,
                "rbtnlist_DayType", day, "drp_Session", "First", "chk_IsApproved", "on", "txt_Remarks", "trip");

        internal static string Upload(string page, string csv, params string[] values)
        {
            // This client has its own cookie container, so its session comes only from the
            // TestLogin.ashx request.
            var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            // Only the cookie is kept; the response is dropped.
            client.GetAsync(Browser.Root + "TestLogin.ashx").Result.Dispose();
            var html = client.GetStringAsync(Browser.Root + page).Result;
            var form = new MultipartFormDataContent();
            // Copies every hidden field with its value HTML-decoded. The pattern needs the
            // attributes in the order type, name, id, value; fields written otherwise are not
            // sent.
            foreach (Match m in Regex.Matches(html, "type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            }
            // btn_Import is sent as if the button were clicked. The file goes last as fleup_Path,
            // UTF-8 encoded.
            foreach (var kv in V(values).Append(new KeyValuePair<string, string>("btn_Import", "Import")))
            {
                form.Add(new StringContent(kv.Value), kv.Key);
            }
            form.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(csv)), "fleup_Path", "import.csv");
            return client.PostAsync(Browser.Root + page, form).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void LeaveTypesAreAddedEditedWithHistoryAndTheDefaultsKept()
        {
            // One balance row this year for each fixture employee: the _ wildcard takes exactly
            // one character.
            Assert.Equal(3L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM EmployeesLeavesBalance b JOIN Employees e ON e.EmployeeId=b.EmployeeId WHERE EmployeeCode LIKE 'AA_" + Run + "' AND LeaveYear=" + Y + " AND LeaveTypeId=" + Type.Value)));
            Assert.Contains("Leave Type Name is already exists", GridAdd("LeaveTypes.aspx", "Grid_LeaveType", "txt_Code", "TL" + Run, "txt_Name", "Trip " + Run, "mtxt_YearlyLimit", "3").Html);
            Assert.Contains("Please enter the LeaveType Name.", GridAdd("LeaveTypes.aspx", "Grid_LeaveType", "txt_Code", "", "txt_Name", "", "mtxt_YearlyLimit", "3").Html);
            Assert.Contains("LeaveType Added Successfully.", GridAdd("LeaveTypes.aspx", "Grid_LeaveType", "txt_Code", "TZ" + Run, "txt_Name", "Zero " + Run, "mtxt_YearlyLimit", "1").Html);
            var zero = Db.Scalar("SELECT LeaveTypeId FROM LeaveTypes WHERE LeaveTypeCode='TZ" + Run + "'").ToString();
            Settle(zero);
            var z = Open("LeaveTypes.aspx");
            // A blank yearly limit is saved as 0, as the next assertion checks.
            Assert.Contains("LeaveType Updated Successfully.", GridSave(z, "Grid_LeaveType", Row(z, "Grid_LeaveType", "TZ" + Run), "mtxt_YearlyLimit", "").Html);
            Assert.Equal(0.0, Convert.ToDouble(Db.Scalar("SELECT YearlyLimit FROM LeaveTypes WHERE LeaveTypeId=" + zero)));
            // Waits again for the balance rows to stop changing before the type is deleted.
            Settle(zero);
            Assert.Contains("Leave Type Deleted Successfully.", Delete("LeaveTypes.aspx", "Grid_LeaveType", "TZ" + Run, "", "c11").Html);

            var b = Open("LeaveTypes.aspx");
            Assert.Contains("LeaveType Updated Successfully.", GridSave(b, "Grid_LeaveType", Row(b, "Grid_LeaveType", "TL" + Run), "txt_Description", "edited").Html);
            Assert.Equal("edited", Db.Scalar("SELECT Description FROM LeaveTypes WHERE LeaveTypeId=" + Type.Value));
            Assert.Contains("ShowHistory(" + Type.Value + ")", b.Html);
            Assert.Contains("CarryForwardLimit -2", Open("LeaveTypeHistory.aspx?LeaveTypeId=" + Type.Value).Html);

            Assert.Contains("Default LeaveTypes can not be deleted.", Delete("LeaveTypes.aspx", "Grid_LeaveType", "CL", "", "c11").Html);
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT RecordStatus FROM LeaveTypes WHERE LeaveTypeCode='CL'")));
        }

        [Fact]
        public void AllotmentByCategoryRecreditsTheLeaveTypesBalances()
        {
            Assert.Contains("LeaveType Added Successfully.", GridAdd("LeaveTypes.aspx", "Grid_LeaveType", "txt_Code", "TC" + Run, "txt_Name", "Cat " + Run, "mtxt_YearlyLimit", "1").Html);
            var type = Db.Scalar("SELECT LeaveTypeId FROM LeaveTypes WHERE LeaveTypeCode='TC" + Run + "'").ToString();
            // Makes sure the fixture employees exist before AAA's category is looked up. Settle
            // then waits for the TC credit.
            _ = Type.Value;
            Settle(type);
            var category = Db.Scalar("SELECT CategorySName FROM Categories c JOIN Employees e ON e.CategoryId=c.CategoryId WHERE EmployeeId=" + Id("AAA")).ToString();
            var b = Open("LeaveAllotmentByCategory.aspx?LeaveTypeId=" + type);
            var row = Row(b, "dg_LeaveAllotmentByCategory", category);
            b.Post(V("dg_LeaveAllotmentByCategory$ctl00$" + row + "$txt_YearlyLimit", "8", "dg_LeaveAllotmentByCategory$ctl00$" + row + "$txt_CarryForwardLimit", "4"), button: "btn_Save");
            Assert.Contains("Settings Saved Successfully.", b.Html);
            Assert.Equal(8.0, Balance("AAA", type));
            Assert.Contains("value=\"4\"", Open("LeaveAllotmentByCategory.aspx?LeaveTypeId=" + type).Html);
            // Deleting a leave type only retires it: the row stays, with RecordStatus 0.
            Assert.Contains("Leave Type Deleted Successfully.", Delete("LeaveTypes.aspx", "Grid_LeaveType", "TC" + Run, "", "c11").Html);
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT RecordStatus FROM LeaveTypes WHERE LeaveTypeId=" + type)));
        }

        [Fact]
        public void LeaveEntriesSpendTheBalanceAndAreRefusedBeyondItOrInALockedMonth()
        {
            // 3 days a year less 2 days each leaves AAA and AAB with 1.
            Assert.Contains("Leave Assigned Successfully for Employee-AAB" + Run, AssignLeave(Y + "-03-02", Y + "-03-03", "1.00", "AAA", "AAB").Html);
            // A half day brings AAA to 0.5, so the full day below is refused.
            Assert.Contains("Leave Assigned Successfully", AssignLeave(Y + "-03-04", Y + "-03-04", "0.50", "AAA").Html);
            Assert.Equal(0.5, Balance("AAA", Type.Value));
            Assert.Contains("No more leaves are available for this leave type for Employee-AAA" + Run, AssignLeave(Y + "-03-05", Y + "-03-05", "1.00", "AAA").Html);
            Assert.Contains("Leave " + Y + "-03-03 is already exists for EmployeeCode-AAB" + Run, AssignLeave(Y + "-03-03", Y + "-03-03", "0.50", "AAB").Html);
            Assert.Contains("From Date cannot be greater than ToDate", AssignLeave(Y + "-03-09", Y + "-03-08", "1.00", "AAB").Html);
            Assert.Contains("Please select at least one Employee.", AssignLeave(Y + "-03-09", Y + "-03-09", "1.00").Html);

            // Last year's February, locked. The row is added only when that month has none, so an
            // existing row keeps its own lock flag.
            var month = (Y - 1) + "-02-";
            Db.Execute("INSERT INTO PRoll_Month(PayrollMonth, PayrollBeginDate, PayrollEndDate, IsAttendanceLocked) SELECT '" + month + "01', '" + month + "01', '" + month + "28', 1 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM PRoll_Month WHERE PayrollMonth='" + month + "01')");
            Assert.Contains("Attendance has been locked for the given date range.", AssignLeave(month + "10", month + "10", "1.00", "AAB").Html);
            var open = (Y - 1) + "-01-";
            Db.Execute("INSERT INTO PRoll_Month(PayrollMonth, PayrollBeginDate, PayrollEndDate, IsAttendanceLocked) SELECT '" + open + "01', '" + open + "01', '" + open + "31', 0 FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM PRoll_Month WHERE PayrollMonth='" + open + "01')");
            // The range starts in an open month but reaches the locked one, and is still refused.
            Assert.Contains("Attendance has been locked for the given date range.", AssignLeave(open + "31", month + "01", "1.00", "AAB").Html);
            // 3 less the 2 days above, so none of the refused entries spent AAB's balance.
            Assert.Equal(1.0, Balance("AAB", Type.Value));
        }

        [Fact]
        public void LeaveEntryListedIsEditedInThePopupAndDeletedGivingTheBalanceBack()
        {
            Assert.Contains("Leave Assigned Successfully", AssignLeave(Y + "-06-01", Y + "-06-01", "1.00", "AAB").Html);
            var id = Db.Scalar("SELECT MAX(EmployeeLeaveEntryId) FROM EmployeeLeaveEntries WHERE EmployeeId=" + Id("AAB")).ToString();
            var list = Open("EmployeesLeaveEntry.aspx");
            // Called only to show 500 rows so the new entry is on the page; the row item is not
            // used.
            Row(list, "Grid_EmployeeLeaveEntry", "AAB" + Run);
            // &#39; is the page's encoding of the apostrophe around the id.
            Assert.Contains("ShowEditForm(&#39;" + id + "&#39;", list.Html);

            var b = Open("EditEmployeeLeaveEntry.aspx?EmployeeLeaveEntryId=" + id);
            b.Post(V("DTP_FromDate", Y + "-06-03", "DTP_ToDate", Y + "-06-02", "rbtnlist_DayType", "1.00", "chk_IsApproved", "on"), button: "btn_Update");
            Assert.Contains("From Date cannot be greater than ToDate", b.Html);
            b.Post(V("DTP_FromDate", Y + "-06-03", "DTP_ToDate", Y + "-06-03", "rbtnlist_DayType", "0.50", "drp_Session", "Second", "chk_IsApproved", "on", "txt_Remarks", "moved"), button: "btn_Update");
            Assert.Contains("CloseAndRebind();", b.Html);
            Assert.Equal("0.50 Second moved", Db.Scalar("SELECT CONCAT_WS(' ', LeaveStatus, ApplicableSession, Remarks) FROM EmployeeLeaveEntries WHERE EmployeeId=" + Id("AAB") + " AND LeaveDate='" + Y + "-06-03'"));
            string Edit(string from, string to, string day, string remarks)
            {
                // Finds the entry by its 06-03 date on each call.
                var e = Open("EditEmployeeLeaveEntry.aspx?EmployeeLeaveEntryId=" + Db.Scalar("SELECT EmployeeLeaveEntryId FROM EmployeeLeaveEntries WHERE EmployeeId=" + Id("AAB") + " AND LeaveDate='" + Y + "-06-03'"));
                return e.Post(V("DTP_FromDate", from, "DTP_ToDate", to, "rbtnlist_DayType", day, "drp_Session", "Second", "chk_IsApproved", "on", "txt_Remarks", remarks), button: "btn_Update");
            }
            // An apostrophe in the remarks must be saved intact.
            Assert.Contains("CloseAndRebind();", Edit(Y + "-06-03", Y + "-06-03", "0.50", "doctor's note"));
            // Ten full days exceed the balance. The assertion below shows the entry is left as it
            // was.
            Assert.Contains("No more leaves are available for this leave type", Edit(Y + "-06-03", Y + "-06-12", "1.00", "longer"));
            Assert.Equal("0.50 Second doctor's note", Db.Scalar("SELECT CONCAT_WS(' ', LeaveStatus, ApplicableSession, Remarks) FROM EmployeeLeaveEntries WHERE EmployeeId=" + Id("AAB") + " AND LeaveDate>='" + Y + "-06-03'"));

            var before = Balance("AAB", Type.Value);
            Assert.Contains("Employee Leave Entry Deleted Successfully.", Delete("EmployeesLeaveEntry.aspx", "Grid_EmployeeLeaveEntry", "AAB" + Run, Y + "-06-03", "btn_Delete").Html);
            // Deleting the half day gives 0.5 back.
            Assert.Equal(before + 0.5, Balance("AAB", Type.Value));
        }

        [Fact]
        public void ImportedLeaveEntriesAreStoredAndUnknownCodesReported()
        {
            _ = Type.Value;
            // Dates are day/month/year, so 10/07 is stored as 07-10. Only the first row is
            // imported: the second has an unknown employee, the third an unknown leave type, and
            // the fourth lacks the Session column.
            var html = Upload("ImportEmployeeLeaveEntries.aspx", "EmployeeCode,LeaveStatus,LeaveTypeCode,FromDate,ToDate,IsApproved,ApprovedBy,Remarks,Reason,Session\r\n" +
                "AAA" + Run + ",0.50,TL" + Run + ",10/07/" + Y + ",10/07/" + Y + ",false,admin,csv,csv,First\r\n" +
                "NO" + Run + ",1.00,TL" + Run + ",10/07/" + Y + ",10/07/" + Y + ",true,admin,csv,csv,All\r\n" +
                "AAB" + Run + ",1.00,XX" + Run + ",10/07/" + Y + ",10/07/" + Y + ",true,admin,csv,csv,All\r\n" +
                "AAB" + Run + ",1.00,TL" + Run + ",11/07/" + Y + ",11/07/" + Y + ",true,admin,csv,csv\r\n");
            Assert.Contains("Total 1 Leaves Imported Successfully", html);
            Assert.Contains("does not have all required columns", html);
            Assert.Contains("Employee NO" + Run + " is not exists", html);
            Assert.Contains("Leave Type XX" + Run + " is not exists", html);
            // The first row was not approved, so it is stored as Applied.
            Assert.Equal("0.50 First Applied", Db.Scalar("SELECT CONCAT_WS(' ', LeaveStatus, ApplicableSession, LeaveApplicationStatus) FROM EmployeeLeaveEntries WHERE EmployeeId=" + Id("AAA") + " AND LeaveDate='" + Y + "-07-10'"));
        }

        [Fact]
        public void CompOffAccrualCreditsTheBalanceThatCompOffEntriesSpend()
        {
            _ = Type.Value;
            var table = "AttendanceLogs_4_" + Y;
            // LIKE copies the structure of AttendanceLogs.
            Db.Execute("CREATE TABLE IF NOT EXISTS " + table + " LIKE AttendanceLogs");
            // Only 04-05 is marked comp off and weekly off, so only it may be credited; 04-06 is
            // refused below.
            Db.Execute("INSERT INTO " + table + "(AttendanceDate, EmployeeId, CompOff, WeeklyOff, InDeviceId, OutDeviceId, ShiftId) VALUES('" + Y + "-04-05', " + Id("AAA") + ", 1, 1, 3, 3, 2), ('" + Y + "-04-06', " + Id("AAA") + ", 0, 0, 3, 3, 2)");
            var b = Assign("AssignEmployeeCompOffAccrual.aspx", "btn_CreditCompOff", new[] { "AAA" }, "dtp_FromDate", Y + "-04-05", "dtp_ToDate", Y + "-04-06", "chk_IsApproved", "on", "txt_Remarks", "sunday");
            Assert.Contains("Comp Off Grant Request Applied Successfully on 05-Apr-" + Y, b.Html);
            Assert.Contains("is not present on 06-Apr-" + Y + " or Not a Holiday/WeeklyOff", b.Html);
            Assert.Equal(1.0, Balance("AAA", "2"));

            // AAB had no accrual, so its half day is refused, while AAA spends 0.5 of its 1.
            b = Assign("AssignEmployeeCompOffEntry.aspx", "btn_AssignCompOff", new[] { "AAA", "AAB" }, "dtp_FromDate", Y + "-04-08", "dtp_ToDate", Y + "-04-08", "rbtnlist_DayType", "0.50", "chk_IsApproved", "on");
            Assert.Contains("Compoff Assigned Successfully for Employee-AAA" + Run, b.Html);
            Assert.Contains("No more CompOff are available for Employee-AAB" + Run, b.Html);
            Assert.Equal(0.5, Balance("AAA", "2"));

            b = Open("EmployeesCompOffEntry.aspx");
            // Raising the entry to a full day takes AAA to 0. Deleting it gives the whole day
            // back.
            Assert.Contains("Compoff Assigned Successfully", GridSave(b, "Grid_EmployeeLeaveEntry", Row(b, "Grid_EmployeeLeaveEntry", "AAA" + Run), "rbtnlist_DayType", "1.00", "chk_IsApproved", "on").Html);
            Assert.Equal(0.0, Balance("AAA", "2"));
            Assert.Contains("Employee CompOff Entry Deleted Successfully.", Delete("EmployeesCompOffEntry.aspx", "Grid_EmployeeLeaveEntry", "AAA" + Run, "", "btn_Delete").Html);
            Assert.Equal(1.0, Balance("AAA", "2"));
        }

        [Fact]
        public void RestrictedHolidayIsAssignedEditedAndDeletedAgainstItsBalance()
        {
            _ = Type.Value;
            Db.Execute("INSERT INTO Holidays(HolidayName, HolidayDate, CompanyId, RecordStatus, HolidayType, HolidayGroupId) VALUES('Feast " + Run + "', '" + Y + "-05-11', 0, 1, 'Restricted', 0)");
            var holiday = Db.Scalar("SELECT HolidayId FROM Holidays WHERE HolidayName='Feast " + Run + "'").ToString();
            // AAB's balance of type 1 falls by one day, to 4.
            var b = Assign("AssignEmployeeRestrictedHoliday.aspx", "btn_AssignRestrictedHoliday", new[] { "AAA", "AAB" }, "drp_Holiday", holiday, "chk_IsApproved", "on", "txt_Remarks", "fest");
            Assert.Contains("Restricted Holiday Assigned Successfully for Employee-AAB" + Run, b.Html);
            Assert.Equal(4.0, Balance("AAB", "1"));

            b = Open("EmployeesRestrictedHolidayEntry.aspx");
            // Clearing approval gives the day back, so the balance is 5 again.
            Assert.Contains("Restricted Holiday Assigned Successfully", GridSave(b, "Grid_EmployeeLeaveEntry", Row(b, "Grid_EmployeeLeaveEntry", "AAB" + Run), "chk_IsApproved", "", "txt_Remarks", "pending").Html);
            Assert.Equal(5.0, Balance("AAB", "1"));
            Assert.Equal("0 pending", Db.Scalar("SELECT CONCAT_WS(' ', IsApproved, Remarks) FROM EmployeeLeaveEntries WHERE LeaveTypeId=1 AND EmployeeId=" + Id("AAB")));
            Assert.Contains("Employee Restricted Holiday Entry Deleted Successfully.", Delete("EmployeesRestrictedHolidayEntry.aspx", "Grid_EmployeeLeaveEntry", "AAA" + Run, "", "btn_Delete").Html);
            // Deleting AAA's entry likewise leaves it at 5.
            Assert.Equal(5.0, Balance("AAA", "1"));
        }

        [Fact]
        public void OutDoorEntriesAreAssignedListedEditedDeletedAndImported()
        {
            _ = Type.Value;
            Browser Od(string remarks, string end) => Assign("AssignEmployeeOutDoorEntry.aspx", "btn_AssignSpecialEntry", new[] { "AAA", "AAB" }, "dtp_FromDate", Y + "-08-03", "dtp_ToDate", Y + "-08-03",
                "dtp_BeginTime", "10:00", "Dtp_EndTime", end, "drp_OutDoorType", "Official", "drp_Session", "All", "chk_IsApproved", "on", "txt_Remarks", remarks);
            Assert.Contains("Please Enter Remarks.", Od("", "13:30").Html);
            // An end of 09:00 is before the 10:00 begin.
            Assert.Contains("Duration between BeginTime and EndTime should be greater than 0.", Od("visit", "09:00").Html);
            Assert.Contains("Employee OutDoor Entry Assigned Successfully.", Od("visit", "13:30").Html);
            // 10:00 to 13:30 is 210 minutes, which picks out this entry.
            var id = Db.Scalar("SELECT EmployeeSpecialEntryId FROM EmployeeSpecialEntries WHERE Duration=210 AND EmployeeId=" + Id("AAB")).ToString();
            // Out of station entries are accepted over two days with no begin or end time.
            Assert.Contains("Employee OutDoor Entry Assigned Successfully.", Assign("AssignEmployeeOutDoorEntry.aspx", "btn_AssignSpecialEntry", new[] { "AAA" }, "dtp_FromDate", Y + "-08-20", "dtp_ToDate", Y + "-08-21",
                "dtp_BeginTime", "", "Dtp_EndTime", "", "drp_OutDoorType", "Out of Station", "drp_Session", "All", "chk_IsApproved", "on", "txt_Remarks", "tour").Html);
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM EmployeeSpecialEntries WHERE OutDoorType='Out of Station' AND Remarks='tour' AND EmployeeId=" + Id("AAA"))));

            var b = Open("EditEmployeeODEntry.aspx?EmployeeSpecialEntryId=" + id);
            b.Post(V("DTP_FromDate", Y + "-08-03", "DTP_ToDate", Y + "-08-04", "dtp_BeginTime", "09:00", "Dtp_EndTime", "12:00", "drp_OutDoorType", "Training", "drp_Session", "All", "chk_IsApproved", "on", "txt_Remarks", "course"), button: "btn_Update");
            Assert.Contains("CloseAndRebind();", b.Html);
            // 09:00 to 12:00 is 180 minutes; the edit also moved ToDate to 08-04.
            Assert.Equal("180 Training course", Db.Scalar("SELECT CONCAT_WS(' ', Duration, OutDoorType, Remarks) FROM EmployeeSpecialEntries WHERE EmployeeId=" + Id("AAB") + " AND ToDate='" + Y + "-08-04'"));

            var list = Open("EmployeesOutDoorEntry.aspx");
            // The after text picks the AAB row whose remarks are "course".
            Row(list, "Grid_EmployeeODEntry", "AAB" + Run, "course");
            Assert.Contains("ShowEditForm(&#39;" + Db.Scalar("SELECT EmployeeSpecialEntryId FROM EmployeeSpecialEntries WHERE Remarks='course' AND EmployeeId=" + Id("AAB")) + "&#39;", list.Html);
            Assert.Contains("Employee OutDoor Entry Deleted Successfully.", Delete("EmployeesOutDoorEntry.aspx", "Grid_EmployeeODEntry", "AAB" + Run, "course", "btn_Delete").Html);
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM EmployeeSpecialEntries WHERE EmployeeId=" + Id("AAB") + " AND ToDate='" + Y + "-08-04'")));
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM DeviceLogs WHERE DeviceId=2 AND UserId='AAB" + Run + "' AND LogDate>='" + Y + "-08-03'")));

            // 09:30 to 11:00 is stored as 90 minutes, and the unknown employee row is reported.
            var html = Upload("ImportEmployeeOutDoorEntries.aspx", "EmployeeCode,FromDate,ToDate,BeginTime,EndTime,IsApproved,ApprovedBy,Remarks,LastModifiedBy,Session\r\n" +
                "AAA" + Run + ",14/08/" + Y + ",14/08/" + Y + ",09:30,11:00,true,admin,bank,admin,All\r\nNO" + Run + ",14/08/" + Y + ",14/08/" + Y + ",09:30,11:00,true,admin,bank,admin,All\r\n");
            Assert.Contains("Total 1 OutDoor Entries Imported Successfully", html);
            Assert.Contains("Employee NO" + Run + " is not exists", html);
            Assert.Equal("bank 90 All", Db.Scalar("SELECT CONCAT_WS(' ', Remarks, Duration, ApplicableSession) FROM EmployeeSpecialEntries WHERE EmployeeId=" + Id("AAA") + " AND SpecialEntryDate='" + Y + "-08-14'"));
        }

        [Fact]
        public void BalancesAreImportedExportedSummarisedOverriddenAndCarriedForward()
        {
            _ = Type.Value;
            // The header names the column by leave type code. With override on, the imported 2.5
            // replaces the balance.
            Assert.Contains("Total 1 Employees Leave Balance Imported Successfully.", Upload("ImportEmployeeLeaveBalance.aspx", "EmployeeCode,TL" + Run + "\r\nAAC" + Run + ",2.5\r\n", "drp_Year", Y.ToString(), "chk_IsOverride", "on"));
            Assert.Equal(2.5, Balance("AAC", Type.Value));
            Assert.Contains("AAC" + Run + ",", Open("ExportEmployeeLeaveBalance.aspx").Html);

            var b = Open("EmployeeLeaveSummary.aspx");
            b.Post(V("txt_EmployeeCode", "AAC" + Run), button: "btn_Filter");
            Assert.Contains("TL" + Run + "-Balance", b.Html);
            // Summary columns are numbered by position among active leave types in id order. With
            // 4 active types of lower id, the run's type is LeaveType5.
            var column = "LeaveType" + (1 + Convert.ToInt32(Db.Scalar("SELECT COUNT(*) FROM LeaveTypes WHERE RecordStatus=1 AND LeaveTypeId<" + Type.Value)));
            // The cells field names the edited cell as row 0 and a column. The Taken column is
            // refused; only Balance takes the value.
            b.Post(V("Grid_EmployeeLeaveSummary$cells", "0:" + column + "Taken", "txt_ActualLeave", "1"), button: "btn_Save");
            Assert.Contains("Only Leave Balance can be updated.", b.Html);
            b.Post(V("Grid_EmployeeLeaveSummary$cells", "0:" + column + "Balance", "txt_ActualLeave", "2"), button: "btn_Save");
            Assert.Contains("Employee Actual Leave Balance Updated Successfully.", b.Html);
            Assert.Equal(2.0, Balance("AAC", Type.Value));

            Assert.Contains("Saved Successfully.", GridAdd("OverrideEmployeeLeaveBalance.aspx", "Grid_OverrideLeaveBalance", "drp_EmployeeDeviceCode", Id("AAC"), "drp_LeaveType", Type.Value,
                "dtp_CreditedCycle", Y + "-11", "txt_LeaveBalance", "4", "txt_Remarks", "audit " + Run).Html);
            // A cycle given as year and month is stored as its first day.
            Assert.Equal("4 " + Y + "-11-01", Db.Scalar("SELECT CONCAT_WS(' ', LeaveBalance, DATE(CreditedCycle)) FROM OveEmpLeavesBalance WHERE Remarks='audit " + Run + "'"));
            Assert.Contains("Deleted Successfully.", Delete("OverrideEmployeeLeaveBalance.aspx", "Grid_OverrideLeaveBalance", "AAC" + Run, "audit " + Run, "c8").Html);
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM OveEmpLeavesBalance WHERE Remarks='audit " + Run + "'")));

            b = Open("EmployeeAnnualLeaveAccrual.aspx");
            // Changing the year posts back to fill the grid.
            b.Post(V("drp_LeaveType", Type.Value, "drp_Year", Y.ToString()), eventTarget: "drp_Year");
            var row = Row(b, "Grid_Employee", "AAC" + Run);
            // Reads the row's last cell, since the lazy match stops at the first cell followed
            // straight by </tr>. The carry forward must leave that value as next year's balance.
            var opening = Convert.ToDouble(Regex.Match(b.Html, "<tr id=\"Grid_Employee_ctl00_" + row + "\".*?<td[^>]*>([^<]*)</td>\\s*</tr>", RegexOptions.Singleline).Groups[1].Value);
            b.Post(V("Grid_Employee$ctl00$" + row + "$c0", "on"), button: "btn_CreditEmployeeLeaveEntry");
            Assert.Contains("Employee Leave Carry Forwarded successfully.", b.Html);
            // A carried-forward employee no longer appears in the list.
            Assert.DoesNotContain(">AAC" + Run + "<", b.Html);
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT IsLeaveCarryForwarded FROM EmployeesLeavesBalance WHERE EmployeeId=" + Id("AAC") + " AND LeaveTypeId=" + Type.Value + " AND LeaveYear=" + Y)));
            Assert.Equal(opening, Balance("AAC", Type.Value, Y + 1));

            b = Open("EmployeeLeaveCreditHistory.aspx");
            b.Post(V("dtp_FromDate", Y + "-01-01", "dtp_ToDate", (Y + 1) + "-12-31", "txt_EmployeeCode", "AAC" + Run), button: "btn_Filter");
            Assert.Contains("<td>TL" + Run + "</td>", b.Html);
        }
    }
}
