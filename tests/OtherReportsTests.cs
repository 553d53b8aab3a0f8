using System;
using System.Collections.Generic;
using Xunit;

namespace eTimeMate.Tests
{
    // Device-log, leave, employee and multi-shift reports. Their data goes to Reports/ReportViewer.aspx
    // through the session (GlobalReportViewerClass); report tests share one collection.
    [Collection("ReportViewer")]
    public class OtherReportsTests
    {
        private static readonly string Run = new Random().Next(100000, 999999).ToString();
        private static readonly string Single = "OR" + Run, Multi = "OM" + Run;
        private static readonly Lazy<bool> Data = new Lazy<bool>(() =>
        {
            // A device, a single-shift employee punching on 10 March 2025 with a comp-off (11-12) and an
            // out-door entry (13); a multi-shift employee with a 06-10 and a 17-21 shift on 10 and 11 March.
            Db.Execute("CREATE TABLE IF NOT EXISTS DeviceLogs_3_2025 LIKE DeviceLogs;" +
                $"INSERT INTO Devices(DeviceFName,DeviceSName,SerialNumber,DeviceLocation) VALUES('Gate {Run}','G{Run}','S{Run}','Front');SET @d=LAST_INSERT_ID();" +
                $"INSERT INTO MultiShifts(MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration,MultiShiftGroupId) VALUES('Morning','A{Run}','06:00','10:00',240,1,60,60,0,0,1,1,0);SET @a=LAST_INSERT_ID();" +
                $"INSERT INTO MultiShifts(MultiShiftName,MultiShiftCode,MultiShiftBeginTime,MultiShiftEndTime,MultiShiftDuration,RecordStatus,PunchBeginDuration,PunchEndDuration,IsGraceTimeApplicable,GraceTime,IsPunchBeginDuration,IsPunchEndDuration,MultiShiftGroupId) VALUES('Evening','P{Run}','17:00','21:00',240,1,60,60,0,0,1,1,0);SET @p=LAST_INSERT_ID();" +
                $"INSERT INTO MultiShiftGroups(MultiShiftGroupSName,MultiShiftGroupFName,Description,ShiftIds) VALUES('G{Run}','Group {Run}','',CONCAT(',',@a,',',@p,','));SET @g=LAST_INSERT_ID();" +
                "INSERT INTO Employees(EmployeeName,EmployeeCode,StringCode,NumericCode,EmployeeCodeInDevice,CompanyId,DepartmentId,CategoryId,DOJ,DOR,Status,RecordStatus,EmployementType,Designation,Location,Gender,ShiftType,MultiShiftGroupId,ContactNo) VALUES" +
                $"('Meera {Run}','{Single}','OR',{Run},'{Single}',1,1,1,'2024-01-01','3000-01-01','Working',1,'Permanent','Clerk','Pune','Female','Single Shift in a Day',0,'')," +
                $"('Ravi {Run}','{Multi}','OM',{Run},'{Multi}',1,1,1,'2024-01-01','3000-01-01','Working',1,'Permanent','Driver','Pune','Male','Multiple Shifts in a Day',@g,'9800000000');" +
                $"SET @s=(SELECT EmployeeId FROM Employees WHERE EmployeeCode='{Single}');SET @m=(SELECT EmployeeId FROM Employees WHERE EmployeeCode='{Multi}');" +
                "INSERT INTO EmployeeLeaveEntries(EmployeeId,LeaveTypeId,LeaveDate,ToDate,LeaveDuration,LeaveStatus,IsApproved,ApprovedBy,Remarks,ApprovedDeclinedDate) VALUES(@s,2,'2025-03-11','2025-03-12',2,'1',1,'admin','comp off','2025-03-05');" +
                "INSERT INTO EmployeeSpecialEntries(EmployeeId,SpecialEntryDate,ToDate,BeginTime,EndTime,Duration,IsApproved,ApprovedBy,Remarks,OutDoorType) VALUES(@s,'2025-03-13','2025-03-13','10:00','14:00',240,0,'admin','client visit','Official');" +
                "INSERT INTO MultiShiftEmployeeShift(MultiShiftId1,MultiShiftId2,MultiShiftId3,MultiShiftId4,MultiShiftId5,MultiShiftId6,MultiShiftId7,MultiShiftId8,MultiShiftId9,EmployeeId,Shiftdate,ToDate) VALUES" +
                "(@a,@p,1,1,1,1,1,1,1,@m,'2025-03-10','2025-03-10'),(@a,@p,1,1,1,1,1,1,1,@m,'2025-03-11','2025-03-11');" +
                "INSERT INTO DeviceLogs_3_2025(DownloadDate,DeviceId,UserId,LogDate,Direction,AttDirection) VALUES" +
                $"(NOW(),@d,'{Single}','2025-03-10 09:02','in','in'),(NOW(),@d,'{Single}','2025-03-10 18:05','out','out')," +
                $"(NOW(),@d,'{Multi}','2025-03-10 06:05','in','in'),(NOW(),@d,'{Multi}','2025-03-10 09:50','out','out'),(NOW(),@d,'{Multi}','2025-03-10 17:20','in','in'),(NOW(),@d,'{Multi}','2025-03-10 21:00','out','out')," +
                $"(NOW(),@d,'{Multi}','2025-03-11 06:10','in','in'),(NOW(),@d,'{Multi}','2025-03-11 10:05','out','out');");
            return true;
        });

        // Opens a report page, posts its filter for one employee and the given values with a button,
        // and returns the browser (the page's answer, or the CSV it streams).
        private static Browser Report(string page, string code, Dictionary<string, string> values = null, string button = "btn_Generate")
        {
            _ = Data.Value;
            var b = Browser.Admin();
            b.Get("Reports/" + page);
            var all = new Dictionary<string, string> { ["chk_FilterEmployee"] = "on", ["txt_EmployeeCode"] = code, ["chk_IsExcat"] = "on", ["dtp_FromDate"] = "2025-03-10", ["dtp_ToDate"] = "2025-03-13" };
            foreach (var kv in values ?? new Dictionary<string, string>()) all[kv.Key] = kv.Value;
            b.Post(all, button: button);
            return b;
        }

        private static string Viewer(Browser b)
        {
            Assert.Contains("window.open('ReportViewer.aspx', 'popup_window')", b.Html);
            return b.Get("Reports/ReportViewer.aspx");
        }

        private static Dictionary<string, string> V(params string[] kv)
        {
            var d = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2) d[kv[i]] = kv[i + 1];
            return d;
        }

        [Fact]
        public void DeviceLogsReportShowsTheEmployeesPunches()
        {
            var html = Viewer(Report("DeviceLogsReport.aspx?ReportName=Log%20Report", Single, V("dtp_ToDate", "2025-03-10")));
            Assert.Contains("Log Report", html);
            Assert.Contains("09:02", html);
            Assert.Contains("18:05", html);
            Assert.Contains("G" + Run, html);
            Assert.Contains("No Device Logs exists.", Report("DeviceLogsReport.aspx?ReportName=Log%20Report", Single, V("dtp_FromDate", "2025-03-12", "dtp_ToDate", "2025-03-12")).Html);
            Assert.Contains("Please select ToDate.", Report("DeviceLogsReport.aspx?ReportName=Log%20Report", Single, V("dtp_ToDate", "")).Html);
        }

        [Fact]
        public void DeviceLogsMatrixIsACsvOfInAndOutTimesAndRefusesALongPrefix()
        {
            var csv = Report("DeviceLogsMatrixReport.aspx", Single).Html;
            Assert.StartsWith("Depatment,Employee Code,EmployeeName,Date,Present/Absent,In,Out,Work Duration", csv);
            Assert.Contains(Single + ",Meera " + Run + ",2025-03-10,,09:02:00,18:05:00,", csv);
            Assert.Contains("Prefix text should be exactly one character long.", Report("DeviceLogsMatrixReport.aspx", Single, V("txt_Prefix", "AB")).Html);
        }

        [Fact]
        public void ExportDeviceLogsPageListsTheConfigurableFields()
        {
            var b = Browser.Admin();
            b.Get("Reports/ExportDeviceLogsReport.aspx");
            Assert.Contains(">Employee Code<", b.Html);
            Assert.Contains(">VerificationMode<", b.Html);
        }

        [Fact]
        public void EmployeeDetailsReportListsWorkingEmployeesInTheViewerAndAsCsv()
        {
            Db.Execute("UPDATE Employees SET BloodGroup='O+' WHERE EmployeeCode='" + Single + "'");
            var html = Viewer(Report("EmployeeDetailsReport.aspx?Status=Working", Single));
            Assert.Contains("Employee Details Report(Working)", html);
            Assert.Contains("<td>O+</td>", html);
            Assert.Contains("Meera " + Run, html);
            Db.Execute("INSERT INTO EmployeeShift(EmployeeId,ShiftId,ShiftDate,ToDate) SELECT EmployeeId,1,'2099-01-01','2099-01-31' FROM Employees WHERE EmployeeCode='" + Single + "'");
            var csv = Report("EmployeeDetailsReport.aspx?Status=Working", Single, button: "btn_GenerateExcel").Html;
            Assert.Contains("Default," + Single + ",Meera " + Run + ",Female,", csv);
            Assert.Contains(",01-Jan-2024,,00,00,0,0,", csv);
            Assert.Contains("No Employee exists", Report("EmployeeDetailsReport.aspx?Status=Working", Single, V("drp_Status", "Resigned")).Html);
        }

        [Theory]
        [InlineData("Employee%20Leave%20Entries", "All", "12-Mar-2025", "client visit")]
        [InlineData("Employee%20Leave%20Entries", "Not Approved", null, "comp off")]
        [InlineData("Employee%20Out%20Door%20Entries", "All", "client visit(10:00,14:00)", "comp off")]
        public void LeaveEntryReportShowsEntriesByKindAndApproval(string name, string status, string shown, string hidden)
        {
            var html = Viewer(Report($"LeaveEntryReport.aspx?ReportName={name}&WindowAndLabelTitle={name}", Single, V("drp_LeaveStatus", status)));
            if (shown != null) Assert.Contains(shown, html);
            Assert.DoesNotContain(hidden, html);
        }

        [Fact]
        public void LeaveDetailsCsvCountsTheDaysOfTheLeave()
        {
            var csv = Report("LeaveEntryReportIxlaDex.aspx?ReportName=Employee%20Leave%20Entries&WindowAndLabelTitle=Leave", Single).Html;
            Assert.Contains(Single + ",Meera " + Run + ",,,2025-03-11,2025-03-12,2,", csv);
            Assert.Contains("From Date should not be greater than To Date.", Report("LeaveEntryReportIxlaDex.aspx?ReportName=Employee%20Leave%20Entries&WindowAndLabelTitle=Leave", Single, V("dtp_FromDate", "2025-03-14")).Html);
        }

        [Fact]
        public void LeaveSummaryCountsTheLeaveTakenInTheYear()
        {
            var html = Viewer(Report("LeaveSummaryReport.aspx?LeaveTypeId=2", Single, V("drp_Year", "2025")));
            Assert.Matches("<td>COFF</td>(<td>[^<]*</td>){2}<td>2</td>", html);
            Assert.DoesNotContain("<td>RHO</td>", html);
        }

        [Theory]
        [InlineData("OD format", "1," + "{0},Meera {1},WDAY,13/Mar/2025,13/Mar/2025,10:00,14:00,client visit,")]
        [InlineData("leave uploading format", "{0},")]
        public void OdFormatReportExportsEntriesAsCsv(string format, string line)
        {
            var csv = Report("Leave/ODFormatReport.aspx?ReportName=OD", Single, V("drp_LeaveType", format)).Html;
            Assert.Contains(string.Format(line, Single, Run), csv);
            if (format != "OD format") Assert.Contains(",COFF,,11/Mar/2025,12/Mar/2025,WDAY,WDAY,8,16,2,DAYS,16,,AUTH,", csv);
        }

        [Fact]
        public void MultiShiftDailyReportPairsPunchesPerShift()
        {
            var html = Viewer(Report("MultiShiftDailyAttendanceReport.aspx", Multi, V("dtp_ToDate", "2025-03-11", "chk_IsRecalculateAttendance", "on", "drp_ReportType", "Daily Attendance Basic Report")));
            var id = Db.Scalar($"SELECT EmployeeId FROM Employees WHERE EmployeeCode='{Multi}'");
            Assert.Equal("06:05|09:50|17:20|21:00|20", Db.Scalar($"SELECT CONCAT_WS('|',MultiShiftId1InTime,MultiShiftId1OutTime,MultiShiftId2InTime,MultiShiftId2OutTime,MultiShiftId2LateBy) FROM MultiShiftAttendanceLogs WHERE EmployeeId={id} AND AttendanceDate='2025-03-10'"));
            Assert.Equal("06:10|10:05|P|A", Db.Scalar($"SELECT CONCAT_WS('|',MultiShiftId1InTime,MultiShiftId1OutTime,MultiShift1StatusCode,MultiShift2StatusCode) FROM MultiShiftAttendanceLogs WHERE EmployeeId={id} AND AttendanceDate='2025-03-11'"));
            Assert.Contains("Daily Attendance Multi Shift Basic Report", html);
            Assert.Contains("(InTime)17:20", html);
            Assert.Contains("(LateBy)20", html);
            Assert.Contains("No Employee exists", Report("MultiShiftDailyAttendanceReport.aspx", Single).Html);
        }

        [Theory]
        [InlineData("Daily", "<td>{0}</td><td>Ravi {1}</td><td>Permanent</td><td></td><td>Pune</td><td>2</td><td></td><td>2</td>")]
        [InlineData("Weekly", "<td>Pune</td><td></td><td>4</td><td>3</td>")]
        [InlineData("Monthly", "<td>Pune</td><td></td><td>4</td><td>3</td>")]
        public void PresentAbsentCountCountsPresentShifts(string type, string present)
        {
            var q = "MultiShiftPresentAbsentCountReport.aspx?ReportName=x&ReportType=Present%5CAbsent%20Count%20%E2%80%93%20" + type;
            var html = Viewer(Report(q, Multi, V("dtp_ToDate", "2025-03-11", "chk_IsRecalculateAttendance", "on", "chk_IsFilterDepartment", "on", "hdn_Departments", "1,")));
            Assert.Contains("Present\\Absent Count – " + type + " Report", html);
            Assert.Contains(string.Format(present, Multi, Run), html);
            if (type == "Weekly") Assert.Contains("This report can be generated for maximum 7 days.", Report(q, Multi, V("dtp_FromDate", "2025-03-01", "dtp_ToDate", "2025-03-11")).Html);
        }

        [Fact]
        public void ShiftRosterWiseReportShowsPresencePerShiftOfTheGroup()
        {
            var html = Viewer(Report("ShiftRosterWiseMultiShiftReport.aspx", Multi, V("dtp_ToDate", "2025-03-11", "chk_IsRecalculateAttendance", "on", "chk_PresentPercetage", "on", "txt_PresentPercent", "80")));
            Assert.Contains("Shift Group Wise Report", html);
            Assert.Contains("G" + Run, html);
            Assert.Contains("100%", html);
            Assert.Contains("50%", html);
            Assert.Contains("No Employee exists", Report("ShiftRosterWiseMultiShiftReport.aspx", Single).Html);
        }
    }
}
