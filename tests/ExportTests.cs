// Export jobs: the report pages write a file and Reports/ExcelExportReport.aspx streams it; the customize report goes to the viewer.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace eTimeMate.Tests
{
    [Collection("ReportViewer")]
    public class ExportTests
    {
        private readonly string code;

        public ExportTests(ReportsFixture fixture)
        {
            code = fixture.Code;
        }

        // Posts Generate for the fixture's employee over 3-5 Mar 2025 with the fields already ticked plus the given values;
        // returns the downloaded file, the viewer or the page.
        private Browser Generate(string page, params string[] values)
        {
            var b = Browser.Admin();
            b.Get("Reports/" + page);
            var posted = Regex.Matches(b.Html, "name=\"(dg_SelectedFields\\$ctl00\\$i\\d+\\$c0)\"[^>]*checked").ToDictionary(m => m.Groups[1].Value, m => "on");
            foreach (var kv in new Dictionary<string, string> { ["chk_FilterEmployee"] = "on", ["txt_EmployeeCode"] = code, ["chk_IsExcat"] = "on", ["drp_Category"] = "0", ["drp_Designation"] = "0", ["drp_Location"] = "0", ["drp_EmploymentType"] = "0", ["rbtn_ReportFormat"] = "PDF", ["dtp_FromDate"] = "2025-03-03", ["dtp_ToDate"] = "2025-03-05", ["chk_IsRecalculateAttendance"] = "on" })
                posted.TryAdd(kv.Key, kv.Value);
            for (int i = 0; i < values.Length; i += 2) posted[values[i]] = values[i + 1];
            b.Post(posted, button: "btn_Generate");
            var opened = Regex.Match(b.Html, "window.open\\('([^']*)'");
            if (opened.Success) b.Get("Reports/" + opened.Groups[1].Value);
            return b;
        }

        private static string[] Lines(Browser b) => b.Html.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();

        [Fact]
        public void AttendanceLogsExportWritesTheTickedFieldsOfEachDay()
        {
            var lines = Lines(Generate("ExportAttendanceLogsReport.aspx"));
            Assert.StartsWith("Attendance Date,Employee Code,Employee Name,Department,Shift Code,Begin Time,End Time,In Time,Out Time,Duration,LateBy", lines[0]);
            Assert.StartsWith($"04-Mar-2025,{code},Asha {code},Default,{code},09:00,18:00,09:30,18:00,08:30,00:30,", lines[2]);
            Assert.Contains(",Absent,A,", lines[3]);
        }

        [Fact]
        public void DeviceLogsExportWritesEachPunchWithItsDevice()
        {
            var b = Generate("ExportDeviceLogsReport.aspx");
            Generate("ExportAttendanceLogsReport.aspx"); // another user's export in between
            b.Get("Reports/ExcelExportReport.aspx");
            var lines = Lines(b);
            Assert.Equal("Sl No,Download Date,Employee Code,Employee Name,Device,LogDate,AttDirection", lines[0]);
            Assert.Equal(new[] { "1:in", "2:out", "3:in", "4:out" }, lines.Skip(1).Where(l => l.Contains($",{code},Asha {code},G{code},")).Select(l => l.Split(',')[0] + ":" + l.Split(',')[6]));
        }

        [Fact]
        public void CustomizeReportShowsOnlyTheTickedFieldsUnderTheirHeaders()
        {
            var b = Generate("CustomizeReport.aspx", "dg_SelectedFields$ctl00$i0$c0", "on", "dg_SelectedFields$ctl00$i1$c0", "on", "dg_SelectedFields$ctl00$i15$c0", "on", "drp_Group1", "DepartmentSName");
            Assert.Contains("DailyAttendance_CustomizeReport", b.Html);
            Assert.Contains("Group1: DepartmentSName", b.Html);
            var table = Regex.Match(b.Html, "(?s)data-source=\"DailyAttendance\".*?</table>").Value;
            Assert.Contains("<tr><th>Attendance Date</th><th>Employee Code</th><th>In Time</th></tr>", table);
            Assert.Contains($"<tr><td>04-Mar-2025</td><td>{code}</td><td>09:30</td></tr>", table);
        }

        [Fact]
        public void DailyAttendanceWithBreakIsDownloadedAsCsv()
        {
            var lines = Lines(Generate("DailyAttendanceReport.aspx?ReportType=Basic%20Report", "drp_ReportType", "Daily Attendance With Break", "drp_GroupBy2", "Date Wise", "drp_GroupBy", "Department Wise"));
            Assert.Equal("badgeno,badgename,empno,dept,date,weekday,daytype,in,break,resume,out,leavetype,remarks", lines[0]);
            Assert.Contains($"{code},Asha {code},{code},Default,04-03-25,Tuesday,WORKDAY,09:30,,,18:00,,", lines);
        }

        [Theory]
        [InlineData("ExportAttendanceLogsReport.aspx")]
        [InlineData("ExportDeviceLogsReport.aspx")]
        [InlineData("CustomizeReport.aspx")]
        public void ExportRefusesAnEndBeforeTheStart(string page)
        {
            var b = Generate(page, "dtp_FromDate", "2025-03-05", "dtp_ToDate", "2025-03-03");
            Assert.Equal("From Date should not be greater than To Date.", WebUtility.HtmlDecode(Regex.Match(b.Html, "id=\"lbl_Message\"[^>]*>([^<]*)").Groups[1].Value));
        }
    }
}
