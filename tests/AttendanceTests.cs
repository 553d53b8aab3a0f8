using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace eTimeMate.Tests
{
    // Attendance: recalculation and its rules, attendance logs and register, punches (manual entries, import,
    // backup/restore, delete, missed-log check), status code settings and the product's progress test page.
    public class AttendanceTests
    {
        /// <summary>
        /// A six-digit suffix on every name and code, so runs don't collide with rows left by
        /// earlier runs.
        /// </summary>
        private static readonly string Run = new Random().Next(100000, 999999).ToString();
        // A week of its own in a month two months back: Monday..Sunday, all in one month.
        private static readonly DateTime Mon = FirstMonday(DateTime.Today.AddMonths(-2));
        /// <summary>
        /// Lazy runs Setup once for all tests in the class. If Setup throws, the cached exception
        /// fails every test that reads Value.
        /// </summary>
        private static readonly Lazy<string> Dept = new Lazy<string>(Setup);

        /// <summary>
        /// The first Monday always falls on day 1 to 7, so Monday..Sunday ends by day 13 and stays
        /// in one month, along with one monthly table. A month starting on Sunday gives Monday the
        /// 2nd.
        /// </summary>
        private static DateTime FirstMonday(DateTime d)
        {
            d = new DateTime(d.Year, d.Month, 1);
            while (d.DayOfWeek != DayOfWeek.Monday) d = d.AddDays(1);
            return d;
        }

        /// <summary>
        /// Trim drops the trailing space when no time is given. Negative i reaches back before the
        /// week.
        /// </summary>
        private static string Day(int i, string time = "") => (Mon.AddDays(i).ToString("yyyy-MM-dd") + " " + time).Trim();
        /// <summary>
        /// The month is not zero-padded, e.g. AttendanceLogs_3_2024; the same pattern names the
        /// DeviceLogs_ monthly tables.
        /// </summary>
        private static string Att => "AttendanceLogs_" + Mon.Month + "_" + Mon.Year;
        private static string Code(int n) => "T" + n + "A" + Run;
        private static long Id(int n) => Convert.ToInt64(Db.Scalar("SELECT EmployeeId FROM Employees WHERE EmployeeCode='" + Code(n) + "'"));

        /// <summary>
        /// Pairs are read as key, value. An odd last element is ignored, and a repeated key throws
        /// in ToDictionary.
        /// </summary>
        private static Dictionary<string, string> Values(params string[] pairs) =>
            Enumerable.Range(0, pairs.Length / 2).ToDictionary(i => pairs[2 * i], i => pairs[2 * i + 1]);

        /// <summary>
        /// Ends with a semicolon so several can be joined into one Execute.
        /// </summary>
        private static string Punch(int n, string logDate, int device) =>
            "INSERT INTO DeviceLogs (DeviceId,UserId,LogDate,AttDirection,IsApproved,DownloadDate) VALUES (" + device + ",'" + Code(n) + "','" + logDate + "','" + (logDate.EndsWith("in") ? "in" : "out") + "',1,NOW());";

        // Employees in a department of their own on a 09:00-18:00 shift of their own, in copies of the Default
        // category showing times as HH:mm and counting early-in and late-out punches: employees 1 and 4 with Default's
        // rules (single punch: in + 1 min), employee 2 taking first and last punch, single punch without a system entry,
        // Sunday off; employee 4 (late on day 1) is the register test's own. Punches on their own device. Returns the department id.
        private static string Setup()
        {
            // One batch, so each SET reads LAST_INSERT_ID right after its own insert; reordering
            // the inserts would bind the wrong ids. The second category is built from tc after the
            // first UPDATE, so it keeps IsUseHHmmss=0 and the early/late punch flags. CategoryId=0
            // lets MySQL hand out a new auto-increment id on insert. The shift rows run from
            // Day(-7) to Day(14), which covers the whole test week.
            Db.Execute("INSERT INTO Departments (DepartmentFName,DepartmentSName,RecordStatus) VALUES ('Att " + Run + "','AT" + Run + "',1);" +
                "SET @d=LAST_INSERT_ID();" +
                "INSERT INTO Shifts (ShiftName,ShiftCode,BeginTime,EndTime,ShiftDuration,ShiftType,IsPunchBeginDuration,PunchBeginDuration,IsPunchEndDuration,PunchEndDuration,RecordStatus,HalfDayDays,MarkHalfDayTime,FlexiShiftNextDayEndTime,ShiftScheduleType,HalfDayStartFrom) VALUES ('Att " + Run + "','S" + Run + "','09:00','18:00',540,'Fixed',1,240,1,360,1,'','11:00','00:00','Static','14:30');" +
                "SET @s=LAST_INSERT_ID();" +
                "INSERT INTO Devices (DeviceFName,DeviceSName,DeviceDirection,SerialNumber,CompanyId) VALUES ('Gate " + Run + "','G" + Run + "','In Device','G" + Run + "',1);" +
                "SET @v=LAST_INSERT_ID();" +
                "CREATE TEMPORARY TABLE tc AS SELECT * FROM Categories WHERE CategoryId=1;" +
                "UPDATE tc SET CategoryId=0, CategoryName='Att1 " + Run + "', CategorySName='C1" + Run + "', IsUseHHmmss=0, IsConsiderEarlyComingPunch=1, IsConsiderLateGoingPunch=1;" +
                "INSERT INTO Categories SELECT * FROM tc; SET @c1=LAST_INSERT_ID();" +
                "UPDATE tc SET CategoryName='Att " + Run + "', CategorySName='C" + Run + "', IsConsiderFirstAndLastPunch=1, ForSinglePunch='No System Entry (S.E) +Absent', IsWeeklyOff1=1, WeeklyOff1Day='Sunday';" +
                "INSERT INTO Categories SELECT * FROM tc; SET @c=LAST_INSERT_ID();" +
                "INSERT INTO Employees (EmployeeName,EmployeeCode,EmployeeCodeInDevice,CompanyId,DepartmentId,CategoryId,DOJ,DOR,Status,RecordStatus,HolidayGroup,ShiftGroupId,ShiftRotationMasterId,ShiftType,Gender) VALUES " +
                "('Asha " + Run + "','" + Code(1) + "','" + Code(1) + "',1,@d,@c1,'2020-01-01','3000-01-01','Working',1,0,0,0,'Single Shift in a Day','Female')," +
                "('Bala " + Run + "','" + Code(2) + "','" + Code(2) + "',1,@d,@c,'2020-01-01','3000-01-01','Working',1,0,0,0,'Single Shift in a Day','Male')," +
                "('Devi " + Run + "','" + Code(4) + "','" + Code(4) + "',1,@d,@c1,'2020-01-01','3000-01-01','Working',1,0,0,0,'Single Shift in a Day','Female');" +
                "INSERT INTO EmployeeShift (EmployeeId,ShiftId,ShiftDate,ToDate,ShiftType) SELECT EmployeeId,@s,'" + Day(-7) + "','" + Day(14) + "','Fixed' FROM Employees WHERE DepartmentId=@d;" +
                "INSERT INTO DeviceLogs (DeviceId,UserId,LogDate,AttDirection,IsApproved,DownloadDate) VALUES " +
                "(@v,'" + Code(1) + "','" + Day(0, "08:55") + "','in',1,NOW()),(@v,'" + Code(1) + "','" + Day(0, "18:05") + "','out',1,NOW())," +
                "(@v,'" + Code(1) + "','" + Day(1, "09:40") + "','in',1,NOW()),(@v,'" + Code(1) + "','" + Day(1, "18:00") + "','out',1,NOW())," +
                "(@v,'" + Code(2) + "','" + Day(0, "09:05") + "','in',1,NOW()),(@v,'" + Code(2) + "','" + Day(0, "17:30") + "','out',1,NOW())," +
                "(@v,'" + Code(2) + "','" + Day(1, "09:00") + "','in',1,NOW())," +
                "(@v,'" + Code(4) + "','" + Day(1, "09:40") + "','in',1,NOW()),(@v,'" + Code(4) + "','" + Day(1, "18:00") + "','out',1,NOW());");
            // @d exists only in the connection that ran the batch, so the id is read back by the
            // run's short name.
            string dept = Db.Scalar("SELECT DepartmentId FROM Departments WHERE DepartmentSName='AT" + Run + "'").ToString();
            Assert.Contains("Attendance Recalculated Successfully.", Recalculate(dept, Day(0), Day(6)));
            return dept;
        }

        private static string Recalculate(string dept, string from, string to)
        {
            var b = Browser.Admin();
            b.Get("Reports/RecalculateAttendance.aspx");
            return b.Post(Values("dtp_FromDate", from, "dtp_ToDate", to, "hdn_Companies", "1", "hdn_Departments", dept), eventTarget: "btn_Calculate");
        }

        // The day's attendance row of employee n: the given columns joined with |.
        private static string Log(int n, int day, string columns) =>
            Db.Scalar("SELECT CONCAT_WS('|'," + columns + ") FROM " + Att + " WHERE EmployeeId=" + Id(n) + " AND AttendanceDate='" + Day(day) + "'")?.ToString();

        // The item index of the grid row holding the given cells in this order.
        private static string Item(Browser b, string grid, params string[] cells) =>
            Regex.Match(b.Html, "<tr id=\"" + grid + "_ctl00_i(\\d+)\"" + string.Concat(cells.Select(c => "(?:(?!</tr>).)*<td[^>]*>" + Regex.Escape(c) + "</td>")), RegexOptions.Singleline).Groups[1].Value;

        // Posts a page with a file (multipart) after opening it; returns the answer.
        private static string Upload(string url, string file, string content, params string[] values)
        {
            // A client of its own with a cookie container, so the login cookie from TestLogin.ashx
            // goes with the later GET and POST.
            var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            client.GetAsync(Browser.Root + "TestLogin.ashx").Result.Dispose();
            var html = client.GetStringAsync(Browser.Root + url).Result;
            var form = new MultipartFormDataContent();
            // Hidden fields are posted back HTML-decoded, because attribute values are encoded in
            // the page. The regex relies on the attribute order type, name, id, value.
            foreach (Match m in Regex.Matches(html, "type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            foreach (var kv in Values(values)) form.Add(new StringContent(kv.Value), kv.Key);
            form.Add(new ByteArrayContent(Encoding.UTF8.GetBytes(content)), "fleup_Path", file);
            return client.PostAsync(Browser.Root + url, form).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void RecalculationMarksPresentLateAbsentMissedOutPunchAndWeeklyOff()
        {
            _ = Dept.Value;
            // Employee 1 on Monday punched 08:55 to 18:05, a 550-minute span, and the expected
            // Duration is 540.
            Assert.Equal("08:55|18:05|540|0|0|Present|0", Log(1, 0, "InTime,OutTime,Duration,LateBy,EarlyBy,Status,MissedOutPunch"));
            // 09:40 against a 09:00 start gives LateBy 40. 09:40 to 18:00 is 500 minutes.
            Assert.Equal("09:40|18:00|500|40|Present", Log(1, 1, "InTime,OutTime,Duration,LateBy,Status"));
            Assert.Equal("00:00|00:00|0|Absent|A", Log(1, 2, "InTime,OutTime,Duration,Status,StatusCode"));
            // 17:30 against an 18:00 end gives EarlyBy 30. 09:05 to 17:30 is 505 minutes.
            Assert.Equal("09:05|17:30|505|0|30|Present", Log(2, 0, "InTime,OutTime,Duration,LateBy,EarlyBy,Status"));
            // A single punch under the "No System Entry +Absent" rule leaves OutTime empty and
            // flags MissedOutPunch.
            Assert.Equal("09:00|00:00|1|Absent", Log(2, 1, "InTime,OutTime,MissedOutPunch,Status"));
            // Day 6 is the Sunday, which is the weekly off of employee 2's category.
            Assert.Equal("On WeeklyOff|WO|1", Log(2, 6, "Status,StatusCode,WeeklyOff"));
            Assert.Contains("From Date should not be greater than To Date.", Recalculate(Dept.Value, Day(1), Day(0)));
            Assert.Contains("To Date should not be greater than Current Date.", Recalculate(Dept.Value, Day(0), DateTime.Today.AddDays(1).ToString("yyyy-MM-dd")));
        }

        [Fact]
        public void AttendanceLogsListTheDaySaveRemarksAndRecalculateTheSelectedRow()
        {
            _ = Dept.Value;
            const string grid = "Grid_EmployeeAttendanceLogs";
            var b = Browser.Admin();
            b.Get("EmployeeAttendanceLogs.aspx");
            var dates = Values("dtp_AttendanceDate", Day(1), "dtp_ToDate", Day(1));
            b.Post(dates, button: "btn_Filter");
            // Newlines are removed because the pattern runs without Singleline, and "." would not
            // cross them.
            Assert.Matches(Code(1) + "</td>(?:(?!</tr>).)*<td>09:40</td><td>18:00</td><td>500</td><td>40</td>", b.Html.Replace("\n", ""));
            string row = grid + "$ctl00$i" + Item(b, grid, Code(1)) + "$c0";
            b.Post(new Dictionary<string, string>(dates) { [row] = "on", ["txt_Remarks"] = "Bus strike " + Run }, button: "btn_Save");
            Assert.Equal("Bus strike " + Run, Log(1, 1, "Remarks"));
            // Status is spoiled so the recalculation below is visible, while Remarks must survive
            // it.
            Db.Execute("UPDATE " + Att + " SET Status='x' WHERE EmployeeId=" + Id(1) + " AND AttendanceDate='" + Day(1) + "'");
            b.Post(new Dictionary<string, string>(dates) { [row] = "on" }, button: "btn_CalculateAttendance");
            Assert.Contains("Employee Attendance Calculated Successfully.", b.Html);
            Assert.Equal("Present|Bus strike " + Run, Log(1, 1, "Status,Remarks"));
            Assert.Contains("Please select at least one record.", b.Post(dates, button: "btn_CalculateAttendance"));
            Assert.Contains("<td>" + Code(2) + "</td>", b.Post(dates, eventTarget: grid + "$ctl00$cmd$lnk_ExportExcel"));
        }

        [Fact]
        public void RegisterShowsTheMonthAndAPreservedOverrideSurvivesRecalculation()
        {
            const string grid = "Grid_EmployeeAttendanceRegister";
            // The register's column for day 1, e.g. Day3Status when Monday is the 2nd.
            string d = Dept.Value, day = "Day" + Mon.AddDays(1).Day + "Status";
            var month = Values("drp_Month", Mon.ToString("MM"), "drp_Year", Mon.Year.ToString());
            var b = Browser.Admin();
            b.Get("EmployeeAttendanceRegister.aspx");
            b.Post(month, button: "btn_Go");
            Assert.Matches(">" + Code(2) + "</td>(?:(?!</tr>).)*>P</td><td[^>]*>A</td>", b.Html);
            // The selected cell is posted as "item index:column".
            var cell = new Dictionary<string, string>(month) { [grid + "$cells"] = Item(b, grid, Code(4)) + ":" + day };
            b.Post(cell, eventTarget: "RadContextMenu_AttendanceOverride", eventArgument: "0");
            // The override form opens with employee 4's recalculated 40 minutes late.
            Assert.Contains("value=\"40\" name=\"txt_LateBy\"", b.Html);
            b.Post(new Dictionary<string, string>(cell) { ["dtp_InTime"] = "09:00", ["dtp_OutTime"] = "18:00", ["txt_LateBy"] = "0", ["txt_EarlyBy"] = "0", ["txt_WorkDuration"] = "540", ["txt_OverTime"] = "0", ["drp_AttStatus"] = "P", ["chk_IsPreserveAttendance"] = "on", ["txt_Remarks"] = "Traffic " + Run }, button: "btn_Save");
            Assert.Contains("Employee Attendance Updated Successfully.", b.Html);
            // Recalculating over the overridden day must keep the preserved 09:00 / 0 late.
            Recalculate(d, Day(0), Day(2));
            Assert.Equal("09:00:00|0|Present", Log(4, 1, "InTime,LateBy,Status"));
            Assert.Equal("Traffic " + Run, Db.Scalar("SELECT Remarks FROM PreserveEmployeeAttendance WHERE EmployeeId=" + Id(4)));
            Assert.Contains("please select only one cell.", b.Post(month, eventTarget: "RadContextMenu_AttendanceOverride", eventArgument: "0"));
            b.Post(month, eventTarget: "ExportToExcel");
            Assert.Contains(Code(2) + ",Bala " + Run + ",Default,AT" + Run + ",", b.Html);
        }

        [Fact]
        public void ManualEntriesAreImportedAssignedListedAndOnlyTheyCanBeDeleted()
        {
            _ = Dept.Value;
            // The third row names an unknown employee, so it should be reported while the two
            // valid rows are imported.
            string csv = "EmployeeCode,Date,Time,Direction,Remarks\n" + Code(1) + "," + Mon.AddDays(3).ToString("MM/dd/yyyy") + ",09:02,in,card\n"
                + Code(1) + "," + Mon.AddDays(3).ToString("MM/dd/yyyy") + ",18:10,out,card\nNOPE" + Run + ",01/01/2020,09:00,in,x\n";
            Assert.Contains("Total 2 Manual Entries Imported Successfully and below error occured for the remaining Entries..Employee NOPE" + Run + " is not exists", Upload("ImportEmployeeManualEntries.aspx", "manual.csv", csv, "btn_Import", "Import"));
            Recalculate(Dept.Value, Day(3), Day(3));
            Assert.Equal("09:02|18:10|Present", Log(1, 3, "InTime,OutTime,Status"));

            var b = Browser.Admin();
            b.Get("AssignEmployeesDeviceLogs.aspx");
            var form = Values("dtp_FromDate", Day(4), "dtp_ToDate", Day(4), "dtp_Time", "09:10", "drp_Device", "5", "drp_Direction", "in", "mtxt_Workcode", "0", "txt_Remarks", "site " + Run);
            form["Grid_Employee$ctl00$i" + Item(b, "Grid_Employee", Code(2)) + "$c0"] = "on";
            Assert.Contains("Employee Manual Entry Assigned Successfully.", b.Post(form, button: "btn_AssignEmployeeManualEntry"));
            // Manual entries go to the monthly DeviceLogs table, not to DeviceLogs.
            Assert.Equal("site " + Run, Db.Scalar("SELECT Remarks FROM DeviceLogs_" + Mon.Month + "_" + Mon.Year + " WHERE UserId='" + Code(2) + "' AND LogDate='" + Day(4, "09:10") + "'"));
            form["dtp_FromDate"] = Day(5);
            Assert.Contains("From Date cannot be greater than ToDate", b.Post(form, button: "btn_AssignEmployeeManualEntry"));

            const string grid = "Grid_EmployeeDeviceLogs";
            // A device punch (not a manual entry), written straight into the monthly table so the
            // delete below is refused.
            Db.Execute("INSERT INTO DeviceLogs_" + Mon.Month + "_" + Mon.Year + " (DeviceId,UserId,LogDate,AttDirection,Direction,DownloadDate,IsApproved) SELECT DeviceId,'" + Code(1) + "','" + Day(5, "08:00") + "','in','in',NOW(),1 FROM Devices WHERE DeviceSName='G" + Run + "'");
            var month = Values("drp_Month", Mon.ToString("MM"), "drp_Year", Mon.Year.ToString());
            b.Get("EmployeesDeviceLogsWithAttPhoto.aspx");
            b.Post(month, button: "btn_Go");
            Assert.Contains("ShowEditForm(&#39;" + Code(2) + "&#39;", b.Html);
            // An image button is posted as its .x/.y click coordinates.
            string Delete(string code, string logDate)
            {
                var name = grid + "$ctl00$i" + Item(b, grid, code, logDate) + "$btn_Delete";
                return b.Post(new Dictionary<string, string>(month) { [name + ".x"] = "1", [name + ".y"] = "1" });
            }
            Assert.Contains("Only Manual Entry can be get deleted.", Delete(Code(1), Day(5, "08:00:00")));
            Assert.Contains("Employee Manual Entry Deleted Successfully.", Delete(Code(2), Day(4, "09:10:00")));
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM DeviceLogs_" + Mon.Month + "_" + Mon.Year + " WHERE UserId='" + Code(2) + "'")));
        }

        [Fact]
        public void BackupWithClearRemovesTheLogsAndRestoreBringsThemBack()
        {
            _ = Dept.Value;
            // A far-future day derived from Run, so each run gets its own monthly log table and
            // day. For example, Run 123456 gives 2093-02-24: 2090+123456%9=2093, month
            // 1+13717%12=2, day 1+1143%28=24. Day stays at or below 28, so it is valid in every
            // month.
            var day = new DateTime(2090 + int.Parse(Run) % 9, 1 + int.Parse(Run) / 9 % 12, 1 + int.Parse(Run) / 108 % 28);
            string table = "DeviceLogs_" + day.Month + "_" + day.Year, d = day.ToString("MM/dd/yyyy");
            Upload("ImportEmployeeManualEntries.aspx", "m.csv", "EmployeeCode,Date,Time,Direction,Remarks\n" + Code(1) + "," + d + ",09:00,in,r\n" + Code(1) + "," + d + ",17:00,out,r\n", "btn_Import", "Import");
            var b = Browser.Admin();
            b.Get("BackupAndRestoreDeviceLogs.aspx");
            // chk_ClearLogRecords removes the exported rows, which the count below checks.
            string backup = b.Post(Values("dtp_FromDate", day.ToString("yyyy-MM-dd"), "dtp_ToDate", day.ToString("yyyy-MM-dd"), "chk_ClearLogRecords", "on"), button: "btn_Export");
            Assert.Contains(Code(1) + "," + d + " 09:00:00,in,0,ME,", backup);
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM " + table + " WHERE UserId='" + Code(1) + "'")));
            Assert.Contains("Log Restored Successfully.", Upload("RestoreDeviceLogRecords.aspx", "logs.bck", backup, "btn_Import", "Restore"));
            Assert.Equal("09:00:00,17:00:00", Db.Scalar("SELECT GROUP_CONCAT(TIME(LogDate) ORDER BY LogDate) FROM " + table + " WHERE UserId='" + Code(1) + "' AND DeviceId=5"));
        }

        [Fact]
        public void CheckMissedLogsListsOnlyPunchesTheDatabaseLacks()
        {
            _ = Dept.Value;
            // The 08:55 punch is stored first, so of the two file lines only 13:00 is missing from
            // the database.
            Upload("ImportEmployeeManualEntries.aspx", "m.csv", "EmployeeCode,Date,Time,Direction,Remarks\n" + Code(1) + "," + Mon.AddDays(6).ToString("MM/dd/yyyy") + ",08:55,in,r\n", "btn_Import", "Import");
            // The header is comma-separated, while the data lines use a tab between code and time.
            string file = "EmployeeCodeInDevice,LogDate\n" + Code(1) + "\t" + Day(6, "08:55") + "\n" + Code(1) + "\t" + Day(6, "13:00") + "\n";
            string answer = Upload("CheckMissedDeviceLogs.aspx", "device.txt", file, "drp_Device", "0", "btn_Import", "Check");
            Assert.Contains("EmployeeCode-" + Code(1) + ",LogDate=" + Day(6, "13:00"), answer);
            Assert.DoesNotContain("LogDate=" + Day(6, "08:55"), answer);
        }

        [Fact]
        public void DeleteDeviceLogsRemovesOnlyTheCompanysLogsWithinTheDates()
        {
            // A company of its own, so only this employee's punches fall under the deletion.
            // LAST_INSERT_ID is the new company's id.
            Db.Execute("INSERT INTO Companies (CompanyFName,CompanySName,CompanyIsVisible,RecordStatus) VALUES ('Del " + Run + "','D" + Run + "',1,1);" +
                "INSERT INTO Employees (EmployeeName,EmployeeCode,EmployeeCodeInDevice,CompanyId,DepartmentId,CategoryId,DOJ,DOR,Status,RecordStatus,ShiftType) VALUES ('Del " + Run + "','" + Code(3) + "','" + Code(3) + "',LAST_INSERT_ID(),1,1,'2020-01-01','3000-01-01','Working',1,'Single Shift in a Day');" +
                Punch(3, Day(0, "09:00"), 5) + Punch(3, Day(2, "09:00"), 5));
            var b = Browser.Admin();
            b.Get("DeleteDeviceLogs.aspx");
            string company = Db.Scalar("SELECT CompanyId FROM Companies WHERE CompanySName='D" + Run + "'").ToString();
            Assert.Contains("Logs Deleted Successfully.", b.Post(Values("drp_Company", company, "dtp_FromDate", Day(0), "dtp_ToDate", Day(1)), button: "btn_Generate"));
            // Only the day-2 punch, outside the Day(0)..Day(1) range, may remain.
            Assert.Equal(Day(2, "09:00:00"), Db.Scalar("SELECT GROUP_CONCAT(LogDate) FROM DeviceLogs WHERE UserId='" + Code(3) + "'").ToString());
        }

        [Fact]
        public void StatusCodeSettingsSaveAddedRowsAndSkipEmptyOnes()
        {
            const string g = "dg_CustomizeStatusCode$ctl00$i";
            var b = Browser.Admin();
            b.Get("CustomizeStatusCodeSettings.aspx");
            b.Post(Values(), button: "btn_AddRow");
            // Counts the rows after the first added row. The second added row (index n) stays
            // empty and must not be saved.
            int n = Regex.Matches(b.Html, "name=\"[^\"]*txt_MainStatusCode\"").Count;
            b.Post(Values(), button: "btn_AddRow");
            var rows = Values(g + (n - 1) + "$txt_MainStatusCode", "Z" + Run, g + (n - 1) + "$txt_CustomStatusCode", "Zed");
            Assert.Contains("Settings Saved Successfully.", b.Post(rows, button: "btn_Save"));
            Assert.Equal("Zed", Db.Scalar("SELECT CustomStatusCode FROM CustomizeStatusCode WHERE MainStatusCode='Z" + Run + "'"));
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM CustomizeStatusCode WHERE MainStatusCode=''")));
            // The status-code table is not tied to the run's department, so the row is removed
            // here.
            Db.Execute("DELETE FROM CustomizeStatusCode WHERE MainStatusCode='Z" + Run + "'");
        }

        [Fact]
        public void ProgressTestPageCompletesItsSimulatedCalculation()
        {
            var b = Browser.Admin();
            b.Get("progessbar.aspx");
            Assert.Contains("lbl_Process\">completed<", b.Post(Values(), button: "btn_Process"));
        }
    }
}
