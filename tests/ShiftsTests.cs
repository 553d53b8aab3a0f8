using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace eTimeMate.Tests
{
    // Shifts, shift groups, rosters, department/employee shift assignments, imports, the shift register and multi-shifts.
    public class ShiftsTests
    {
        /// <summary>
        /// Six digits every run, since Next excludes its upper bound. Codes built from it have a
        /// fixed length, which the 'M_' pattern in the multi-shift test relies on.
        /// </summary>
        private static readonly string Run = new Random().Next(100000, 999999).ToString();
        /// <summary>
        /// All test dates fall in this year, so the year-scoped cleanups below touch only rows the
        /// tests create.
        /// </summary>
        private const string Y = "2031";

        // One shift and two employees of this run (the previous runs' test rows retired so the lists stay on their first page).
        private static readonly Lazy<(string Shift, string Emp1, string Emp2, string Multi)> Fixture = new Lazy<(string, string, string, string)>(() =>
        {
            // Runs once per test process, on first use of Fixture.Value. Earlier runs' shifts are
            // retired by status rather than deleted.
            Db.Execute("UPDATE Shifts SET RecordStatus=0 WHERE ShiftCode LIKE 'T8%'");
            // Assignments go first because they are found through the employee codes, and these
            // employees are retired next.
            Db.Execute("DELETE FROM EmployeeShift WHERE EmployeeId IN (SELECT EmployeeId FROM Employees WHERE EmployeeCode LIKE 'SHT%')");
            Db.Execute("UPDATE Employees SET RecordStatus=0 WHERE EmployeeCode LIKE 'SHT%'");
            // 07:00 to 15:00 gives the 480-minute duration stored alongside.
            Db.Execute("INSERT INTO Shifts(ShiftName, ShiftCode, BeginTime, EndTime, ShiftDuration, RecordStatus) VALUES('Test " + Run + "', 'T8" + Run + "', '07:00', '15:00', 480, 1)");
            // The third employee works multiple shifts a day and is used only by the multi-shift
            // tests.
            Db.Execute("INSERT INTO Employees(EmployeeName, EmployeeCode, CompanyId, DepartmentId, CategoryId, RecordStatus, Status, ShiftType, NumericCode) VALUES"
                + "('One " + Run + "', 'SHT1" + Run + "', 1, 1, 1, 1, 'Working', 'Single Shift in a Day', -1), ('Two " + Run + "', 'SHT2" + Run + "', 1, 1, 1, 1, 'Working', 'Single Shift in a Day', -1),"
                + "('Multi " + Run + "', 'SHTM" + Run + "', 1, 1, 1, 1, 'Working', 'Multiple Shifts in a Day', -1)");
            // Ids are kept as strings so they drop straight into SQL text and form values.
            return (Id("ShiftId FROM Shifts WHERE ShiftCode='T8" + Run + "'"), Id("EmployeeId FROM Employees WHERE EmployeeCode='SHT1" + Run + "'"),
                Id("EmployeeId FROM Employees WHERE EmployeeCode='SHT2" + Run + "'"), Id("EmployeeId FROM Employees WHERE EmployeeCode='SHTM" + Run + "'"));
        });

        /// <summary>
        /// The caller supplies everything after SELECT. With no matching row ExecuteScalar returns
        /// null and ToString throws, so a missing row fails the test.
        /// </summary>
        private static string Id(string sql) => Db.Scalar("SELECT " + sql).ToString();
        /// <summary>
        /// The caller supplies the table and WHERE clause.
        /// </summary>
        private static long Count(string sql) => Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM " + sql));
        /// <summary>
        /// The script the grid pages emit to show a message, e.g. Alert("Saved") is alert("Saved").
        /// </summary>
        private static string Alert(string text) => "alert(\"" + text + "\")";

        /// <summary>
        /// Alternating key and value: V("a", "1", "b", "2") gives {a: 1, b: 2}. An odd last item is
        /// dropped, and a repeated key throws.
        /// </summary>
        private static Dictionary<string, string> V(params string[] kv) =>
            Enumerable.Range(0, kv.Length / 2).ToDictionary(i => kv[2 * i], i => kv[2 * i + 1]);

        /// <summary>
        /// Each call logs in a fresh session with its own cookie jar.
        /// </summary>
        private static Browser Open(string page)
        {
            var b = Browser.Admin();
            b.Get(page);
            return b;
        }

        /// <summary>
        /// The page is loaded first so the post carries its hidden state fields.
        /// </summary>
        private static Browser Save(string page, Dictionary<string, string> values, string button = "btn_Save")
        {
            var b = Open(page);
            b.Post(values, button: button);
            return b;
        }

        // Opens a grid's insert form (or the edit form of the row holding the given key) and saves the fields given by control id.
        private static Browser GridSave(Browser b, string grid, string key, Dictionary<string, string> fields)
        {
            // The first postback opens the form. It uses either the grid's insert command or the
            // c0 control of the row holding the key.
            b.Post(V(), eventTarget: grid + "$ctl00$" + (key == null ? "cmd$btnInitInsert" : Row(b, grid, key) + "$c0"));
            // Field names are looked up only now, because the form's controls exist only in the
            // response to the first postback.
            b.Post(fields.ToDictionary(f => b.Name(f.Key), f => f.Value), button: b.Name("btnUpdate"));
            return b;
        }

        /// <summary>
        /// The row's item id, e.g. "i3", of the first row with a cell exactly equal to the given
        /// text. The lookahead keeps the match inside one row, and the result is empty when no row
        /// matches.
        /// </summary>
        private static string Row(Browser b, string grid, string cell) =>
            Regex.Match(b.Html, "<tr id=\"" + grid + "_ctl00_(i\\d+)\"(?:(?!</tr>).)*<td[^>]*>" + Regex.Escape(cell) + "</td>", RegexOptions.Singleline).Groups[1].Value;

        /// <summary>
        /// The column index is where the grid's delete image button sits, and it differs per grid.
        /// </summary>
        private static Browser Delete(string page, string grid, string key, int column)
        {
            var b = Open(page);
            var name = grid + "$ctl00$" + Row(b, grid, key) + "$c" + column;
            // An image button reports itself through its click coordinates.
            b.Post(V(name + ".x", "1", name + ".y", "1"));
            return b;
        }

        /// <summary>
        /// The import pages need a file upload, which the url-encoded posts of Browser cannot
        /// carry, so a separate logged-in client posts multipart form data.
        /// </summary>
        private static string Upload(string page, string csv, params string[] fields)
        {
            var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            client.GetAsync(Browser.Root + "TestLogin.ashx").Result.Dispose();
            var html = client.GetStringAsync(Browser.Root + page).Result;
            var form = new MultipartFormDataContent();
            // Only matches hidden inputs whose attributes come in the order type, name, id, value.
            foreach (Match m in Regex.Matches(html, "type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            }
            // Extra fields are given as pairs, and the Import button is appended as the submitting
            // control.
            foreach (var f in V(fields.Concat(new[] { "btn_Import", "Import" }).ToArray()))
            {
                form.Add(new StringContent(f.Value), f.Key);
            }
            form.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(csv)), "fleup_Path", "shifts.csv");
            return client.PostAsync(Browser.Root + page, form).Result.Content.ReadAsStringAsync().Result;
        }

        // The employee's assigned shifts (of one month, if given): shift:from..to, by date.
        private static string Assigned(string employee, int month = 0) =>
            Db.Scalar("SELECT GROUP_CONCAT(CONCAT(ShiftId, ':', DATE_FORMAT(ShiftDate, '%m-%d'), '..', DATE_FORMAT(ToDate, '%m-%d')) ORDER BY ShiftDate) FROM EmployeeShift WHERE EmployeeId=" + employee + (month > 0 ? " AND MONTH(ShiftDate)=" + month : ""))?.ToString();

        /// <summary>
        /// Returns null when the employee has no rows. Otherwise it gives comma-separated entries
        /// such as "12:06-01..06-09", ordered by start date.
        /// </summary>
        [Fact]
        public void ShiftAddedThroughThePopupIsStoredListedReloadedAndDeleted()
        {
            // 06:00 to 14:00 is 480 minutes, and the 10:00 to 10:30 break is 30.
            var values = V("txt_ShiftName", "Morning " + Run, "txt_ShiftCode", "T8M" + Run, "Schedule", "rbtn_ShiftScheduleStatic",
                "dtp_BeginTime", "06:00", "Dtp_EndTime", "14:00", "chk_IsBreak1", "on", "dtp_Break1BeginTime", "10:00", "dtp_Break1EndTime", "10:30", "chk_GraceTime", "on", "mtxt_GraceTime", "10");
            var save = Save("AddEditshiftDetails.aspx?ShiftId=0", values);
            Assert.Contains("CloseAndRebind();", save.Html);
            // Only the name changes, so the code is now the duplicate.
            values["txt_ShiftName"] = "Again " + Run;
            Assert.Contains("Shift Code is already exists", Save("AddEditshiftDetails.aspx?ShiftId=0", values).Html);
            // Grace time is still checked but now empty.
            values["mtxt_GraceTime"] = "";
            Assert.Contains("Grace Time must be whole numbers when selected.", Save("AddEditshiftDetails.aspx?ShiftId=0", values).Html);
            // The two refused saves left no further row.
            Assert.Equal(1L, Count("Shifts WHERE ShiftCode='T8M" + Run + "'"));
            var id = Id("ShiftId FROM Shifts WHERE ShiftCode='T8M" + Run + "' AND BeginTime='06:00' AND EndTime='14:00' AND ShiftDuration=480 AND Break1=1 AND Break1Duration=30 AND GraceTime=10 AND ShiftScheduleType='Static' AND RecordStatus=1");
            Assert.Contains("value=\"Morning " + Run + "\"", Open("AddEditshiftDetails.aspx?ShiftId=" + id).Html);
            Assert.Contains("<td>Morning " + Run + "</td><td>T8M" + Run + "</td><td>06:00</td><td>14:00</td><td>480</td>", Open("Shifts.aspx").Html);
            // Deletion is by status: the row stays with RecordStatus 0.
            Assert.Contains("Shift Deleted Successfully.", Delete("Shifts.aspx", "Grid_Shift", id, 7).Html);
            Assert.Equal(1L, Count("Shifts WHERE ShiftId=" + id + " AND RecordStatus=0"));
        }

        [Theory]
        [InlineData("T8X", "22:00", "If Shift Begin Time is greater than Shift End Time then Punch End After should be selected and greater than 0")]
        [InlineData("T8", "06:00", "Shift Code is already exists")]
        public void ShiftPopupRefusesANightShiftWithoutPunchEndAfterAndADuplicateCode(string code, string begin, string message)
        {
            // The fixture shift must exist so that code "T8" + Run is already taken in the
            // duplicate case.
            Assert.NotNull(Fixture.Value.Shift);
            var b = Save("AddEditshiftDetails.aspx?ShiftId=0", V("txt_ShiftName", "Other " + Run, "txt_ShiftCode", code + Run, "Schedule", "rbtn_ShiftScheduleStatic", "dtp_BeginTime", begin, "Dtp_EndTime", "14:00"));
            Assert.Contains(message, b.Html);
            // The duplicate case counts the fixture's own row. The night shift (begin after end)
            // must not be stored at all.
            Assert.Equal(code == "T8" ? 1L : 0L, Count("Shifts WHERE ShiftCode='" + code + Run + "'"));
        }

        [Fact]
        public void ShiftInUseCannotBeDeleted()
        {
            // This December row stays in place and keeps the shift in use. The import test strips
            // it from its expected list.
            Db.Execute("INSERT INTO EmployeeShift(EmployeeId, ShiftId, ShiftDate, ToDate, ShiftType) VALUES(" + Fixture.Value.Emp2 + ", " + Fixture.Value.Shift + ", '" + Y + "-12-01', '" + Y + "-12-01', 'Shift')");
            Assert.Contains("Employee Shift exists for this shift, You can not delete", Delete("Shifts.aspx", "Grid_Shift", Fixture.Value.Shift, 7).Html);
            Assert.Equal(1L, Count("Shifts WHERE ShiftId=" + Fixture.Value.Shift + " AND RecordStatus=1"));
        }

        [Fact]
        public void ShiftGroupSavedWithItsAllowedShiftsIsListedReloadedAndDeletedDuplicatesRefused()
        {
            var shift = Fixture.Value.Shift;
            // The allowed shifts travel as ids in this hidden field. With one shift the stored
            // ShiftIds is just that id.
            var values = V("txt_Name", "Ops " + Run, "txt_ShortName", "SG" + Run, "txt_Description", "rotating", "Hdn_ExportValueName", shift);
            Assert.Contains("CloseAndRebind();", Save("AddEditShiftGroupDetails.aspx?ShiftGroupId=0", values).Html);
            Assert.Contains("ShiftGroup Name is already exists", Save("AddEditShiftGroupDetails.aspx?ShiftGroupId=0", values).Html);
            var id = Id("ShiftGroupId FROM ShiftGroups WHERE ShiftGroupName='Ops " + Run + "' AND ShiftGroupCode='SG" + Run + "' AND ShiftIds='" + shift + "'");
            var edit = Open("AddEditShiftGroupDetails.aspx?ShiftGroupId=" + id).Html;
            Assert.Matches("id=\"lst_AllowedShift\">\\s*<option selected=\"selected\" value=\"" + shift + "\">T8" + Run + "</option>", edit);
            Assert.DoesNotContain("value=\"" + shift + "\">", Regex.Match(edit, "id=\"lst_AvailableShift\">.*?</select>", RegexOptions.Singleline).Value);
            Assert.Contains("<td>Ops " + Run + "</td><td>SG" + Run + "</td>", Open("ShiftGroup.aspx").Html);
            // An employee in the group blocks its deletion, and resetting to 0 releases it.
            Db.Execute("UPDATE Employees SET ShiftGroupId=" + id + " WHERE EmployeeId=" + Fixture.Value.Emp1);
            Assert.Contains("Employees exists in this ShiftGroup, You can not delete", Delete("ShiftGroup.aspx", "Grid_ShiftGroup", id, 5).Html);
            Assert.Equal(1L, Count("ShiftGroups WHERE ShiftGroupId=" + id));
            Db.Execute("UPDATE Employees SET ShiftGroupId=0 WHERE EmployeeId=" + Fixture.Value.Emp1);
            Assert.Contains("ShiftGroup Deleted Successfully.", Delete("ShiftGroup.aspx", "Grid_ShiftGroup", id, 5).Html);
            Assert.Equal(0L, Count("ShiftGroups WHERE ShiftGroupId=" + id));
        }

        [Fact]
        public void WeeklyRosterExpandsItsDayPatternAndWeeklyOffsIntoDatedShifts()
        {
            var shift = Fixture.Value.Shift;
            // Sunday's "0" means no shift on that day. The second weekly off applies to alternate
            // Saturdays.
            var values = V("txt_RotationName", "Week " + Run, "dtp_BeginDay", Y + "-03-03", "dtp_EndDay", Y + "-03-16", "RotationType", "rbtn_Weekly", "chk_WeeklyOff1", "on", "drp_WeeklyOff1", "Sunday",
                "chk_WeeklyOff2", "on", "drp_WeeklyOff2", "Saturday", "drp_WeeklyOff2Occurence", "Alt(2,4)", "drp_Monday", shift, "drp_Tuesday", shift, "drp_Wednesday", shift, "drp_Thursday", shift,
                "drp_Friday", shift, "drp_Saturday", shift, "drp_Sunday", "0");
            Assert.Contains("Shift Roster Saved Successfully.", Save("AddEditShiftRoster.aspx?ShiftRotationMasterId=0", values).Html);
            // The expansion check maps ShiftId 1, which off days carry, to W and the test shift to
            // S. Any other id shows as-is, so a stray shift appears in the failure.
            var id = Id("ShiftRotationMasterId FROM ShiftRoster WHERE ShiftRotationMasterName='Week " + Run + "' AND SHIFTROTATIONTYPE='Weekly' AND MondayShiftId=" + shift + " AND WeeklyOff1Day='Sunday' AND WeeklyOff2Occurrence='Alt(2,4)'");
            // 2031-03-03 is a Monday; Saturday 8th is the 2nd Saturday (off), Saturday 15th the 3rd (worked); Sundays off.
            Assert.Equal("03:S 04:S 05:S 06:S 07:S 08:W 09:W 10:S 11:S 12:S 13:S 14:S 15:S 16:W",
                Db.Scalar("SELECT GROUP_CONCAT(CONCAT(DATE_FORMAT(ShiftDate, '%d'), ':', IF(ShiftId=1, 'W', IF(ShiftId=" + shift + ", 'S', ShiftId))) ORDER BY ShiftDate SEPARATOR ' ') FROM ShiftRosterShifts WHERE ShiftRotationMasterId=" + id));
            Assert.Contains("<td>Week " + Run + "</td><td>Weekly</td><td>03-Mar-" + Y + "</td><td>16-Mar-" + Y + "</td>", Open("ShiftRoster.aspx").Html);
            // The roster row is removed outright, not by status.
            Delete("ShiftRoster.aspx", "Grid_EmployeeShiftRoster", id, 6);
            Assert.Equal(0L, Count("ShiftRoster WHERE ShiftRotationMasterId=" + id));
        }

        [Fact]
        public void MonthlyRosterTakesTheShiftsPickedOnCalendarDaysAndRefusesABeginAfterItsEnd()
        {
            var shift = Fixture.Value.Shift;
            var b = Open("AddEditShiftRoster.aspx?ShiftRotationMasterId=0");
            // The context-menu item index for the fixture shift, whose label starts with its id
            // and a colon.
            var item = Regex.Match(b.Html, "__doPostBack\\('RadContextMenu_Shift','(\\d+)'\\)\">" + shift + ":").Groups[1].Value;
            // Cells are picked as row:weekday before any dates are set.
            b.Post(V("dg_Monthly$cells", "0:Mon,0:Tue,2:Wed"), eventTarget: "RadContextMenu_Shift", eventArgument: item);
            // Picked cells show the day of month with the shift code.
            Assert.Contains(">02-T8" + Run + "</td>", b.Html);
            var values = V("txt_RotationName", "Month " + Run, "dtp_BeginDay", Y + "-04-01", "dtp_EndDay", Y + "-04-30", "RotationType", "rbtn_Monthly");
            b.Post(values, button: "btn_Save");
            Assert.Contains("Shift Roster Saved Successfully.", b.Html);
            // The roster keeps the shift per day of month in ShiftId1..ShiftId31. The 3rd was left
            // empty, so it stores 0.
            var id = Id("ShiftRotationMasterId FROM ShiftRoster WHERE ShiftRotationMasterName='Month " + Run + "' AND SHIFTROTATIONTYPE='Monthly' AND ShiftId1=ShiftId17 AND ShiftId3=0");
            Assert.Equal("01,02,17", Db.Scalar("SELECT GROUP_CONCAT(DATE_FORMAT(ShiftDate, '%d') ORDER BY ShiftDate) FROM ShiftRosterShifts WHERE ShiftRotationMasterId=" + id + " AND ShiftId=" + shift));
            Assert.Contains(">17-T8" + Run + "</td>", Open("AddEditShiftRoster.aspx?ShiftRotationMasterId=" + id).Html);
            values["txt_RotationName"] = "Late " + Run;
            values["dtp_BeginDay"] = Y + "-05-01";
            // May 1 begins after the April 30 end.
            Assert.Contains("Begin Date should not be greater than End Date.", Save("AddEditShiftRoster.aspx?ShiftRotationMasterId=0", values).Html);
            Assert.Equal(0L, Count("ShiftRoster WHERE ShiftRotationMasterName='Late " + Run + "'"));
            Db.Execute("DELETE FROM ShiftRoster WHERE ShiftRotationMasterId=" + id);
        }

        [Fact]
        public void DepartmentShiftIsStoredPerDayAnOverlapReplacesTheDayAndAMissingDateIsRefused()
        {
            var shift = Fixture.Value.Shift;
            // Clears earlier runs so the concatenated day list below is exact.
            Db.Execute("DELETE FROM DepartmentShifts WHERE DepartmentId=1 AND YEAR(ShiftDate)=" + Y);
            var b = GridSave(Open("DepartmentsShift.aspx"), "Grid_DepartmentShift", null, V("drp_Department", "1", "drp_Shift", shift, "DTP_FromDate", Y + "-05-05", "DTP_ToDate", Y + "-05-07"));
            Assert.Contains(Alert("Department Shift Assigned Successfully."), b.Html);
            // A one-day assignment over an already assigned day replaces only that day's row.
            GridSave(b, "Grid_DepartmentShift", null, V("drp_Department", "1", "drp_Shift", "1", "DTP_FromDate", Y + "-05-07", "DTP_ToDate", Y + "-05-07"));
            Assert.Equal("05:" + shift + ",06:" + shift + ",07:1", Db.Scalar("SELECT GROUP_CONCAT(CONCAT(DATE_FORMAT(ShiftDate, '%d'), ':', ShiftId) ORDER BY ShiftDate) FROM DepartmentShifts WHERE DepartmentId=1 AND YEAR(ShiftDate)=" + Y));
            Assert.Contains(Alert("Please select From Date"), GridSave(b, "Grid_DepartmentShift", null, V("drp_Department", "1", "drp_Shift", shift, "DTP_FromDate", "", "DTP_ToDate", Y + "-05-09")).Html);
            var id = Id("DepartmentShiftId FROM DepartmentShifts WHERE DepartmentId=1 AND ShiftDate='" + Y + "-05-05'");
            // The edit has from after to, and the row survives.
            Assert.Contains(Alert("From Date cannot be later than To Date"), GridSave(Open("DepartmentsShift.aspx"), "Grid_DepartmentShift", id, V("DTP_FromDate", Y + "-05-09", "DTP_ToDate", Y + "-05-08")).Html);
            Assert.Equal(1L, Count("DepartmentShifts WHERE DepartmentShiftId=" + id));
            Assert.Contains(Alert("Department Shift Deleted Successfully."), Delete("DepartmentsShift.aspx", "Grid_DepartmentShift", id, 7).Html);
            // After deleting the 5th, the 6th and 7th remain.
            Assert.Equal(2L, Count("DepartmentShifts WHERE DepartmentId=1 AND YEAR(ShiftDate)=" + Y));
        }

        [Fact]
        public void EmployeeShiftAssignedInBulkSplitsAnOverlappedRangeIsEditedAndDeleted()
        {
            var (shift, emp1, emp2, _) = Fixture.Value;
            var b = Open("AssignEmployeeShift.aspx");
            // Date pickers have composite names, hence b.Name. The filter on column 1 narrows the
            // grid to the first employee, so row i0 is that employee.
            var dates = V(b.Name("dtp_FromDate"), Y + "-06-01", b.Name("dtp_ToDate"), Y + "-06-30", "drp_Shift", shift, "Grid_Employee$ctl00$flt$c1", "SHT1" + Run);
            b.Post(dates, eventTarget: "Grid_Employee$ctl00$flt$c1");
            Assert.DoesNotContain("SHT2" + Run, b.Html);
            b.Post(dates, button: "btn_AssignEmployeeShift");
            Assert.Contains("Please select at least one Employee.", b.Html);
            dates["Grid_Employee$ctl00$i0$c0"] = "on";
            b.Post(dates, button: "btn_AssignEmployeeShift");
            Assert.Contains("Employee shift Assigned Successfully.", b.Html);
            dates[b.Name("dtp_FromDate")] = Y + "-06-10";
            dates[b.Name("dtp_ToDate")] = Y + "-06-12";
            dates["drp_Shift"] = "1";
            // Assigning the 10th to the 12th inside the 1st to the 30th splits the range into
            // 01..09, 10..12 and 13..30.
            b.Post(dates, button: "btn_AssignEmployeeShift");
            Assert.Equal(shift + ":06-01..06-09,1:06-10..06-12," + shift + ":06-13..06-30", Assigned(emp1, 6));

            var id = Id("EmployeeShiftId FROM EmployeeShift WHERE EmployeeId=" + emp1 + " AND ShiftId=1");
            var list = Open("EmployeesShift.aspx");
            // ShiftId 1 is listed as WO.
            Assert.Contains("<td>SHT1" + Run + "</td><td>One " + Run + "</td><td>Default</td><td>WO</td><td>10-Jun-" + Y + "</td><td>12-Jun-" + Y + "</td>", list.Html);
            Assert.Contains(Alert("Employee Shift Updated Successfully."), GridSave(list, "Grid_EmployeeShift", id, V("drp_Shift", shift, "DTP_FromDate", Y + "-06-10", "DTP_ToDate", Y + "-06-11")).Html);
            // Only the first two ranges are checked, because the 12th's fate after shortening is
            // not asserted.
            Assert.StartsWith(shift + ":06-01..06-09," + shift + ":06-10..06-11,", Assigned(emp1, 6));
            var edited = Id("EmployeeShiftId FROM EmployeeShift WHERE EmployeeId=" + emp1 + " AND ShiftDate='" + Y + "-06-10'");
            Assert.Contains(Alert("Employee Shift Deleted Successfully."), Delete("EmployeesShift.aspx", "Grid_EmployeeShift", edited, 8).Html);
            Assert.Equal(0L, Count("EmployeeShift WHERE EmployeeShiftId=" + edited));
        }

        [Fact]
        public void ImportsAssignTheCsvShiftsByEmployeeAndShiftCodeSkippingUnknownCodes()
        {
            var (shift, _, emp2, _) = Fixture.Value;
            // Of three rows, one has an unknown shift code and one an unknown employee, so only
            // one is imported.
            var html = Upload("ImportEmployeeShift.aspx", "EmployeeCode,ShiftCode,FromDate,ToDate\r\nSHT2" + Run + ",T8" + Run + "," + Y + "-07-01," + Y + "-07-10\r\nSHT2" + Run + ",NONE," + Y + "-07-01," + Y + "-07-10\r\nNOBODY,T8" + Run + "," + Y + "-07-01," + Y + "-07-02\r\n");
            Assert.Contains("Total 1 Records Imported Successfully.", html);
            // Day columns are day-weekday. WO assigns ShiftId 1, and a blank cell leaves the day's
            // existing shift, as the expected list shows. The count is one per employee row.
            html = Upload("ImportEmployeeShiftMonthWise.aspx", "EmployeeCode,01-Tue,02-Wed,03-Thu\r\nSHT2" + Run + ",WO,,T8" + Run + "\r\nSHTM" + Run + ",WO\r\n", "drp_Month", "07", "drp_Year", Y);
            Assert.Contains("Total 2 Records Imported Successfully.", html);
            // Removes the December row that the in-use test adds when it runs first. If it is
            // absent, only the trailing comma is trimmed.
            Assert.Equal("1:07-01..07-01," + shift + ":07-02..07-02," + shift + ":07-03..07-03," + shift + ":07-04..07-10", Assigned(emp2).Replace(shift + ":12-01..12-01", "").TrimEnd(','));
        }

        [Fact]
        public void ShiftRegisterShowsEachDaysShiftAndChangesTheSelectedDays()
        {
            var (shift, emp1, _, _) = Fixture.Value;
            Db.Execute("INSERT INTO EmployeeShift(EmployeeId, ShiftId, ShiftDate, ToDate, ShiftType) VALUES(" + emp1 + ", " + shift + ", '" + Y + "-08-01', '" + Y + "-08-05', 'Shift')");
            var b = Open("EmployeeShiftRegister.aspx");
            b.Post(V("drp_Month", "08", "drp_Year", Y, "txt_EmployeeCode", "SHT1" + Run), button: "btn_Go");
            var cells = "<td[^>]*>";
            // The shift shows on the 1st to the 5th, and the 6th shows NS.
            Assert.Matches("<td[^>]*>SHT1" + Run + "</td>" + cells + "One " + Run + "</td>" + cells + "Default</td>" + cells + "Default</td>(" + cells + "T8" + Run + "</td>){5}" + cells + "NS</td>", b.Html);
            Assert.Contains(">1-Fri</th>", b.Html);
            // Row 0's day 3 set to ShiftId 1 splits 1 to 5 into 01..02, 03 and 04..05.
            b.Post(V("Grid_EmployeeShiftRegister$cells", "0:Day3Status", b.Name("drp_Shift"), "1"), button: b.Name("btn_Save"));
            Assert.Contains("Employee Shift Details Updated Successfully.", b.Html);
            Assert.Equal(shift + ":08-01..08-02,1:08-03..08-03," + shift + ":08-04..08-05", Assigned(emp1, 8));
            b.Post(V("drp_Month", "08", "drp_Year", Y, "txt_EmployeeCode", "NOBODY" + Run), button: "btn_Go");
            Assert.DoesNotContain("SHT1" + Run, b.Html);
            // Cleared so the next row is the employee's only one.
            Db.Execute("DELETE FROM EmployeeShift WHERE EmployeeId=" + emp1);

            // A shift assigned from the previous month on covers the month's first days.
            Db.Execute("INSERT INTO EmployeeShift(EmployeeId, ShiftId, ShiftDate, ToDate, ShiftType) VALUES(" + emp1 + ", " + shift + ", '" + Y + "-07-30', '" + Y + "-08-02', 'Shift')");
            b.Post(V("drp_Month", "08", "drp_Year", Y, "txt_EmployeeCode", "SHT1" + Run), button: "btn_Go");
            // A row from July 30 to August 2 shows on the 1st and 2nd, and the 3rd shows NS.
            Assert.Matches("<td[^>]*>SHT1" + Run + "</td>(" + cells + "[^<]*</td>){3}(" + cells + "T8" + Run + "</td>){2}" + cells + "NS</td>", b.Html);
            Db.Execute("DELETE FROM EmployeeShift WHERE EmployeeId=" + emp1);
        }

        [Fact]
        public void MultiShiftAddedInTheGridIsStoredListedAndItsRulesChecked()
        {
            // 08:00 to 12:00 is 240 minutes.
            var b = GridSave(Open("MultiShifts.aspx"), "Grid_MultiShift", null, V("txt_MultiShiftName", "AM " + Run, "txt_MultiShiftCode", "MA" + Run, "dtp_MultiShiftBeginTime", "08:00", "Dtp_MultiShiftEndTime", "12:00", "chk_GraceTime", "on", "mtxt_GraceTime", "5"));
            Assert.Contains(Alert("MultiShift Added Successfully."), b.Html);
            Assert.Contains(Alert("MultiShiftCode is already exists"), GridSave(b, "Grid_MultiShift", null, V("txt_MultiShiftName", "AM2 " + Run, "txt_MultiShiftCode", "MA" + Run, "dtp_MultiShiftBeginTime", "08:00", "Dtp_MultiShiftEndTime", "12:00")).Html);
            Assert.Contains(Alert("If Shift Begin Time is greater than Shift End Time then Punch End After should be greater than 0"),
                GridSave(b, "Grid_MultiShift", null, V("txt_MultiShiftName", "NT " + Run, "txt_MultiShiftCode", "MN" + Run, "dtp_MultiShiftBeginTime", "22:00", "Dtp_MultiShiftEndTime", "02:00", "mtxt_PunchEndAfter", "0")).Html);
            // 'M_' matches both MA and MN, so a count of 1 means only the valid multi-shift was
            // stored.
            Assert.Equal(1L, Count("MultiShifts WHERE MultiShiftCode LIKE 'M_" + Run + "' AND MultiShiftDuration=240 AND GraceTime='5' AND IsGraceTimeApplicable=1"));
            Assert.Contains("<td>AM " + Run + "</td><td>MA" + Run + "</td><td>08:00</td><td>12:00</td><td>240</td>", Open("MultiShifts.aspx").Html);
            var id = Id("MultiShiftId FROM MultiShifts WHERE MultiShiftCode='MA" + Run + "'");
            Delete("MultiShifts.aspx", "Grid_MultiShift", id, 7);
            // Passes whether deletion removes the row or only retires it.
            Assert.Equal(0L, Count("MultiShifts WHERE MultiShiftId=" + id + " AND RecordStatus=1"));
        }

        [Fact]
        public void MultiShiftGroupKeepsTheCheckedMultiShiftsAndIsListedAndDeleted()
        {
            Db.Execute("INSERT INTO MultiShifts(MultiShiftName, MultiShiftCode, MultiShiftBeginTime, MultiShiftEndTime, MultiShiftDuration, RecordStatus) VALUES('G1 " + Run + "', 'G1" + Run + "', '08:00', '12:00', 240, 1), ('G2 " + Run + "', 'G2" + Run + "', '16:00', '20:00', 240, 1)");
            var b = Open("AddEditMultiShiftGroup.aspx?MultiShiftGroupId=0");
            b.Post(V("txt_MultiShiftGroupFullName", "Split " + Run, "txt_MultiShiftGroupCode", "SP" + Run, "Grid_MultiShift$ctl00$" + Row(b, "Grid_MultiShift", "G1" + Run) + "$c0", "on",
                "Grid_MultiShift$ctl00$" + Row(b, "Grid_MultiShift", "G2" + Run) + "$c0", "on"), button: "btn_Save");
            Assert.Contains("MultiShiftGroup Saved Successfully.", b.Html);
            // The group stores its multi-shift ids in ascending order with a comma at each end,
            // e.g. ",41,42,".
            var ids = "," + Id("GROUP_CONCAT(MultiShiftId ORDER BY MultiShiftId) FROM MultiShifts WHERE MultiShiftCode IN ('G1" + Run + "', 'G2" + Run + "')") + ",";
            var id = Id("MultiShiftGroupId FROM MultiShiftGroups WHERE MultiShiftGroupFName='Split " + Run + "' AND MultiShiftGroupSName='SP" + Run + "' AND ShiftIds='" + ids + "'");
            // Both rows come back checked on reload.
            Assert.Equal(2, Regex.Matches(Open("AddEditMultiShiftGroup.aspx?MultiShiftGroupId=" + id).Html, "checked=\"checked\" class=\"rgSel\"").Count);
            Assert.Contains("MultiShiftGroup Name is already exists", Save("AddEditMultiShiftGroup.aspx?MultiShiftGroupId=0", V("txt_MultiShiftGroupFullName", "Split " + Run, "txt_MultiShiftGroupCode", "SP" + Run)).Html);
            Assert.Contains("<td>Split " + Run + "</td><td>SP" + Run + "</td>", Open("MultiShiftShiftGroup.aspx").Html);
            Delete("MultiShiftShiftGroup.aspx", "Grid_EmployeeShiftGroup", id, 4);
            Assert.Equal(0L, Count("MultiShiftGroups WHERE MultiShiftGroupId=" + id));
            Db.Execute("DELETE FROM MultiShifts WHERE MultiShiftCode IN ('G1" + Run + "', 'G2" + Run + "')");
        }

        [Fact]
        public void DepartmentAndEmployeeMultiShiftsAreAssignedForTheDateRangeEditedAndDeleted()
        {
            var emp = Fixture.Value.Multi;
            Db.Execute("INSERT INTO MultiShifts(MultiShiftName, MultiShiftCode, MultiShiftBeginTime, MultiShiftEndTime, MultiShiftDuration, RecordStatus) VALUES('D " + Run + "', 'D" + Run + "', '08:00', '12:00', 240, 1)");
            var multi = Id("MultiShiftId FROM MultiShifts WHERE MultiShiftCode='D" + Run + "'");
            // Nine slot pairs, drp_Shift1 to drp_Shift9. Slot 2 holds the test multi-shift and
            // every other slot holds 1.
            var nine = Enumerable.Range(1, 9).SelectMany(i => new[] { "drp_Shift" + i, i == 2 ? multi : "1" }).ToArray();
            // Clears earlier runs so the day list below is exact.
            Db.Execute("DELETE FROM MultiShiftDepartmentShift WHERE DepartmentId=1 AND YEAR(Shiftdate)=" + Y);
            var b = GridSave(Open("DepartmentsMultiShift.aspx"), "Grid_DepartmentMultiShift", null, V(nine.Concat(new[] { "drp_Department", "1", "DTP_FromDate", Y + "-08-04", "DTP_ToDate", Y + "-08-05" }).ToArray()));
            Assert.Contains(Alert("Department Multi Shift Assigned Successfully."), b.Html);
            // One row per day, the 4th and 5th.
            Assert.Equal(2L, Count("MultiShiftDepartmentShift WHERE DepartmentId=1 AND YEAR(Shiftdate)=" + Y + " AND MultiShiftId1=1 AND MultiShiftId2=" + multi + " AND MultiShiftId9=1"));
            Assert.Contains("04-Aug-" + Y + "</td><td>NS</td><td>D" + Run + "</td><td>NS</td>", Open("DepartmentsMultiShift.aspx").Html);
            var day = Id("MultiShiftDepartmentShiftId FROM MultiShiftDepartmentShift WHERE DepartmentId=1 AND Shiftdate='" + Y + "-08-04'");
            // Moving the 4th's row to the 6th leaves days 05 and 06.
            Assert.Contains(Alert("Department Multi Shift Assigned Successfully."), GridSave(Open("DepartmentsMultiShift.aspx"), "Grid_DepartmentMultiShift", day, V("DTP_FromDate", Y + "-08-06", "DTP_ToDate", Y + "-08-06")).Html);
            Assert.Equal("05,06", Id("GROUP_CONCAT(DATE_FORMAT(Shiftdate, '%d') ORDER BY Shiftdate) FROM MultiShiftDepartmentShift WHERE DepartmentId=1 AND YEAR(Shiftdate)=" + Y));

            var a = Open("AssignEmployeeMultiShift.aspx");
            a.Post(V(nine.Concat(new[] { a.Name("dtp_FromDate"), Y + "-09-01", a.Name("dtp_ToDate"), Y + "-09-30", "Grid_Employee$ctl00$" + Row(a, "Grid_Employee", "SHTM" + Run) + "$c0", "on" }).ToArray()), button: "btn_AssignEmployeeShift");
            Assert.Contains("Employee Multi Shift Assigned Successfully.", a.Html);
            var id = Id("MultiShiftEmployeeShiftId FROM MultiShiftEmployeeShift WHERE EmployeeId=" + emp + " AND Shiftdate='" + Y + "-09-01' AND ToDate='" + Y + "-09-30' AND MultiShiftId2=" + multi);
            var list = Open("EmployeesMultiShift.aspx");
            Assert.Contains(Alert("Employee multi shift updated Successfully."), GridSave(list, "Grid_EmployeeMultiShift", id, V("DTP_FromDate", Y + "-09-10", "drp_Shift2", "1")).Html);
            var edited = Id("MultiShiftEmployeeShiftId FROM MultiShiftEmployeeShift WHERE EmployeeId=" + emp + " AND Shiftdate='" + Y + "-09-10' AND MultiShiftId2=1");
            Assert.Contains(Alert("Employee Multi Shift Deleted Successfully."), Delete("EmployeesMultiShift.aspx", "Grid_EmployeeMultiShift", edited, 15).Html);
            // After deleting the edited row, the employee has no multi-shift rows left.
            Assert.Equal(0L, Count("MultiShiftEmployeeShift WHERE EmployeeId=" + emp));
            // Department rows that reference the multi-shift go before the multi-shift itself.
            Db.Execute("DELETE FROM MultiShiftDepartmentShift WHERE MultiShiftId2=" + multi);
            Db.Execute("DELETE FROM MultiShifts WHERE MultiShiftId=" + multi);
        }
    }
}
