// Attendance reports: each report page generated for an employee of the test's own (device, shift, punches),
// its recalculation run, and the figures read back from Reports/ReportViewer.aspx.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace eTimeMate.Tests
{
    // One employee in a copy of the Default category showing times as HH:mm: 09:00-18:00 shift; 3 Mar 2025 in 09:00
    // out 18:00, 4 Mar in 09:30 out 18:00, 5 Mar no punch.
    public class ReportsFixture
    {
        public readonly string Code = "R" + System.Random.Shared.Next(100000, 999999);

        public ReportsFixture()
        {
            Db.Execute("INSERT INTO Devices(DeviceFName, DeviceSName, SerialNumber, DeviceDirection, DeviceType, DeviceLocation, CompanyId) VALUES('Gate " + Code + "', 'G" + Code + "', 'SN" + Code + "', 'In Device', 'Attendance', 'Hall', 1)");
            var device = Db.Scalar("SELECT MAX(DeviceId) FROM Devices WHERE SerialNumber='SN" + Code + "'");
            Db.Execute("INSERT INTO Shifts(ShiftName, ShiftCode, BeginTime, EndTime, ShiftDuration, ShiftType, HalfDayDays, MarkHalfDayTime, FlexiShiftNextDayEndTime, ShiftScheduleType, HalfDayStartFrom, RecordStatus) VALUES('Day " + Code + "', '" + Code + "', '09:00', '18:00', 540, 'Fixed', '', '11:00', '00:00', 'Static', '14:30', 1)");
            var shift = Db.Scalar("SELECT MAX(ShiftId) FROM Shifts WHERE ShiftCode='" + Code + "'");
            Db.Execute("CREATE TEMPORARY TABLE tc AS SELECT * FROM Categories WHERE CategoryId=1; UPDATE tc SET CategoryId=0, CategoryName='Day " + Code + "', CategorySName='C" + Code + "', IsUseHHmmss=0; INSERT INTO Categories SELECT * FROM tc;" +
                "INSERT INTO Employees(EmployeeName, EmployeeCode, EmployeeCodeInDevice, StringCode, NumericCode, CompanyId, DepartmentId, CategoryId, DOJ, Status, RecordStatus, ShiftType, Email) VALUES('Asha " + Code + "', '" + Code + "', '" + Code + "', 'R', 1, 1, 1, LAST_INSERT_ID(), '2024-01-01', 'Working', 1, 'Single Shift in a Day', 'asha@example.com')");
            var employee = Db.Scalar("SELECT MAX(EmployeeId) FROM Employees WHERE EmployeeCode='" + Code + "'");
            Db.Execute("INSERT INTO EmployeeShift(EmployeeId, ShiftId, ShiftDate, ToDate, ShiftType) VALUES(" + employee + ", " + shift + ", '2025-03-01', '2025-03-31', 'Fixed')");
            Db.Execute("INSERT INTO DeviceLogs(UserId, LogDate, DeviceId, AttDirection, DownloadDate) VALUES" + string.Join(",",
                new[] { "03 09:00:in", "03 18:00:out", "04 09:30:in", "04 18:00:out" }.Select(p => p.Split(':')).Select(p => "('" + Code + "', '2025-03-" + p[0] + ":" + p[1] + "', " + device + ", '" + p[2] + "', NOW())")));
        }
    }

    [CollectionDefinition("ReportViewer")]
    public class ReportViewerCollection : ICollectionFixture<ReportsFixture>
    {
    }

    // The report pages hand their rows to ReportViewer.aspx through the session (GlobalReportViewerClass).
    [Collection("ReportViewer")]
    public class ReportsTests
    {
        private readonly string code;

        public ReportsTests(ReportsFixture fixture)
        {
            code = fixture.Code;
        }

        // Opens the page, posts Generate for the fixture's employee; returns the browser (on the viewer if it opened).
        private Browser Generate(string page, Dictionary<string, string> values, string button = "btn_Generate")
        {
            var b = Browser.Admin();
            b.Get("Reports/" + page);
            var posted = new Dictionary<string, string> { ["chk_FilterEmployee"] = "on", ["txt_EmployeeCode"] = code, ["chk_IsExcat"] = "on", ["rbtn_ReportFormat"] = "PDF", ["drp_Category"] = "0", ["drp_Designation"] = "0", ["drp_Location"] = "0", ["drp_EmploymentType"] = "0" };
            foreach (var kv in values) posted[kv.Key] = kv.Value;
            b.Post(posted, button: button);
            if (b.Html.Contains("window.open('ReportViewer.aspx'"))
                b.Get("Reports/ReportViewer.aspx");
            return b;
        }

        private static string Message(Browser b) => WebUtility.HtmlDecode(Regex.Match(b.Html, "id=\"lbl_Message\"[^>]*>([^<]*)").Groups[1].Value);

        // The rows of the viewer's table for a data source, as column -> value.
        private static List<Dictionary<string, string>> Rows(Browser b, string source)
        {
            var table = Regex.Match(b.Html, "(?s)<table[^>]*data-source=\"" + source + "\"[^>]*>(.*?)</table>").Groups[1].Value;
            var rows = Regex.Matches(table, "(?s)<tr>(.*?)</tr>").Select(r => Regex.Matches(r.Groups[1].Value, "<t[hd]>(.*?)</t[hd]>").Select(c => WebUtility.HtmlDecode(c.Groups[1].Value)).ToList()).ToList();
            Assert.NotEmpty(rows);
            return rows.Skip(1).Select(r => rows[0].Zip(r).ToDictionary(p => p.First, p => p.Second)).ToList();
        }

        private static Dictionary<string, string> Dates(string from, string to, bool recalculate = true) =>
            new Dictionary<string, string> { ["dtp_FromDate"] = from, ["dtp_ToDate"] = to, ["chk_IsRecalculateAttendance"] = recalculate ? "on" : "" };

        [Fact]
        public void DailyBasicReportRecalculatesThePunchesIntoStatusAndLateBy()
        {
            var b = Generate("DailyAttendanceReport.aspx?ReportType=Basic%20Report", new Dictionary<string, string>(Dates("2025-03-03", "2025-03-05")) { ["drp_ReportType"] = "Basic Report", ["drp_GroupBy2"] = "Date Wise", ["drp_GroupBy"] = "Department Wise" });
            var rows = Rows(b, "DailyAttendance").ToDictionary(r => r["AttendanceDate"]);
            Assert.Equal(new[] { "P", "09:00", "18:00", "00:00" }, new[] { rows["03-Mar-2025"]["StatusCode"], rows["03-Mar-2025"]["InTime"], rows["03-Mar-2025"]["OutTime"], rows["03-Mar-2025"]["LateBy"] });
            Assert.Equal("00:30", rows["04-Mar-2025"]["LateBy"]);
            Assert.Equal("A", rows["05-Mar-2025"]["StatusCode"]);
            Assert.Contains("Daily Basic Attendance Report", Rows(b, "ReportHeaderFooter")[0]["ReportName"]);
            Assert.Equal("510", Db.Scalar("SELECT Duration FROM AttendanceLogs_3_2025 a JOIN Employees e ON e.EmployeeId=a.EmployeeId WHERE e.EmployeeCode='" + code + "' AND AttendanceDate='2025-03-04'").ToString());
        }

        [Theory]
        [InlineData("2025-03-05", "2025-03-03", null, "From Date should not be greater than To Date.")]
        [InlineData("2025-03-03", "2099-01-01", null, "To Date should not be greater than Current Date.")]
        [InlineData("2025-01-01", "2025-03-05", null, "This report can be generated for maximum 31 days.")]
        [InlineData("2025-03-03", "2025-03-05", "NOBODY", "No Employee exists.")]
        public void DailyReportRefusesBadRangesAndUnknownEmployees(string from, string to, string employee, string message)
        {
            var values = new Dictionary<string, string>(Dates(from, to, false)) { ["drp_ReportType"] = "Basic Report", ["drp_GroupBy2"] = "Date Wise" };
            if (employee != null) values["txt_EmployeeCode"] = employee;
            Assert.Equal(message, Message(Generate("DailyAttendanceReport.aspx?ReportType=Basic%20Report", values)));
        }

        [Fact]
        public void MonthlyBasicReportCountsPresentAbsentLateAndWorkedHours()
        {
            var b = Generate("MonthlyAttendanceReport.aspx?ReportName=Monthly%20Basic%20Report&ReportType=Basic%20Report", new Dictionary<string, string>(Dates("2025-03-03", "2025-03-05")) { ["drp_ReportType"] = "Basic Report", ["drp_GroupBy"] = "Department Wise" });
            var row = Rows(b, "WorkDuration").Single();
            Assert.Equal(new[] { "2", "1", "1", "30", "17:30" }, new[] { row["PresentCount"], row["AbsentCount"], row["LateComingCount"], row["TotalLateByMins"], row["TotalWorkDuration"] });
            Assert.Equal("From Date should not be greater than To Date.", Message(Generate("MonthlyAttendanceReport.aspx?ReportName=Monthly%20Basic%20Report&ReportType=Basic%20Report", new Dictionary<string, string>(Dates("2025-03-05", "2025-03-03", false)) { ["drp_ReportType"] = "Basic Report" })));
            Assert.Equal("This report can be generated for maximum 31 days.", Message(Generate("MonthlyAttendanceReport.aspx?ReportName=Monthly%20Basic%20Report&ReportType=Basic%20Report", new Dictionary<string, string>(Dates("2025-03-01", "2025-04-01", false)) { ["drp_ReportType"] = "Basic Report" })));
        }

        [Fact]
        public void WeeklyReportShowsTheFirstWeekOfTheMonth()
        {
            var b = Generate("WeeklyAttendanceReport.aspx", new Dictionary<string, string> { ["RadMonthYearPicker1"] = "2025-03", ["drp_week"] = "1", ["drp_GroupBy"] = "Department Wise", ["chk_IsRecalculateAttendance"] = "on" });
            var row = Rows(b, "WorkDuration").Single();
            Assert.Equal(new[] { "2", "5", "03-Mon", "P", "A" }, new[] { row["PresentCount"], row["AbsentCount"], row["Day3"], row["Day3Status"], row["Day5Status"] });
            Assert.Equal("Month should not be greater than Current Date.", Message(Generate("WeeklyAttendanceReport.aspx", new Dictionary<string, string> { ["RadMonthYearPicker1"] = "2099-01", ["drp_week"] = "1" })));
            Assert.Equal("Selected week does not exist in this month.", Message(Generate("WeeklyAttendanceReport.aspx", new Dictionary<string, string> { ["RadMonthYearPicker1"] = "2025-02", ["drp_week"] = "5" })));
        }

        [Fact]
        public void YearlySummaryCountsTheMonthsPresentDays()
        {
            Generate("DailyAttendanceReport.aspx?ReportType=Basic%20Report", new Dictionary<string, string>(Dates("2025-03-03", "2025-03-05")) { ["drp_ReportType"] = "Basic Report", ["drp_GroupBy2"] = "Date Wise" });
            var rows = Rows(Generate("YearlySummaryReport.aspx", new Dictionary<string, string> { ["drp_Year"] = "2025" }), "EmployeeYearlySummary");
            Assert.Equal(12, rows.Count);
            Assert.Equal("2", rows.Single(r => r["MonthName"] == "March")["PresentCount"]);
            Assert.Equal("0", rows.Single(r => r["MonthName"] == "April")["PresentCount"]);
        }

        [Fact]
        public void DailyDetailedStatusReportNamesEachDaysStatus()
        {
            var rows = Rows(Generate("DailyDetailedStatusReport.aspx?ReportType=Daily%20Detailed%20Status%20Report", Dates("2025-03-03", "2025-03-05")), "DailyAttendance");
            Assert.Equal(new[] { "Present:540:0", "Present:510:30", "Did not come:0:0" }, rows.Select(r => r["DetailedStatus"] + ":" + r["Duration"] + ":" + r["LateBy"]));
        }

        // Lists only days worked on a weekly off or holiday (comp-off earned); ours has none.
        [Fact]
        public void WeeklyOffHolidayPresentReportListsOnlyCompOffDays()
        {
            Assert.Equal("No Attendance logs exists.", Message(Generate("WeeklyOffHolidayPresent.aspx", Dates("2025-03-03", "2025-03-05"))));
            Assert.Equal("From Date should not be greater than To Date.", Message(Generate("WeeklyOffHolidayPresent.aspx", Dates("2025-03-05", "2025-03-03", false))));
        }

        [Fact]
        public void EmployeeGraphReportGivesOneStatusPerDay()
        {
            var rows = Rows(Generate("GraphicalReport.aspx?ReportName=Employee%20Graph%20Report", Dates("2025-03-03", "2025-03-05")), "EmployeeGraphicalReport");
            Assert.Equal(new[] { "Absent", "Late Coming", "Present", "Present" }, rows.Select(r => r["Status"]).OrderBy(s => s));
            Assert.Equal("Please select ToDate.", Message(Generate("GraphicalReport.aspx?ReportName=Employee%20Graph%20Report", Dates("2025-03-03", "", false))));
        }

        [Fact]
        public void GenerateMemoListsTheDaysAbsenteesAndPreviewsTheMemo()
        {
            Generate("DailyAttendanceReport.aspx?ReportType=Basic%20Report", new Dictionary<string, string>(Dates("2025-03-03", "2025-03-05")) { ["drp_ReportType"] = "Basic Report", ["drp_GroupBy2"] = "Date Wise" });
            var b = Browser.Admin();
            b.Get("Reports/GenerateMemo.aspx");
            var values = new Dictionary<string, string> { ["drp_Status"] = "Absent", ["drp_Company"] = "0", ["drp_Department"] = "0", ["dtp_Date"] = "2025-03-05", ["rbtn_GenerateType"] = "Summary", ["rbtn_ReportFormat"] = "PDF", ["txt_Subject"] = "Absence " + code, ["txt_MemoText"] = "Absent without leave.", ["txt_Signature"] = "HR" };
            b.Post(values, button: "btn_ListEmployee");
            var rows = Regex.Matches(b.Html, "(?s)<tr[^>]*>(.*?)</tr>").Select(m => m.Groups[1].Value).Where(r => r.Contains("name=\"Grid_Employee$ctl00$i")).ToList();
            var row = rows.FindIndex(r => r.Contains(">" + code + "<"));
            Assert.True(row >= 0);
            b.Post(values, button: "btn_GenerateMemo");
            Assert.Equal("Please select at least one Employee.", Message(b));
            values["Grid_Employee$ctl00$i" + row + "$c0"] = "on";
            b.Post(values, button: "btn_GenerateMemo");
            b.Get("Reports/ReportViewer.aspx");
            Assert.Contains("GenerateMemoSummary", b.Html);
            Assert.Equal(code, Rows(b, "AttendanceLogs").Single()["EmployeeCode"]);
            Assert.Equal("Absence " + code, Rows(b, "MemoDetails").Single()["MemoSubject"]);
        }

        // No generate handler survives in the first commit for these two: they show the choosable fields and filters.
        [Theory]
        [InlineData("CustomizeReport.aspx")]
        [InlineData("ExportAttendanceLogsReport.aspx")]
        public void FieldChoicePagesListTheAttendanceFields(string page)
        {
            var b = Browser.Admin();
            b.Get("Reports/" + page);
            Assert.Contains("PunchRecords", b.Html);
            Assert.Contains("name=\"dg_SelectedFields$ctl00$i0$c0\"", b.Html);
        }
    }
}
