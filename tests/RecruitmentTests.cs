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
    // Recruitment, training and time-sheet pages, and the employee picker of the reports.
    public class RecruitmentTests
    {
        /// <summary>
        /// Random six-digit suffix for every name and code this class stores.
        /// </summary>
        private static readonly string Run = new Random().Next(100000, 999999).ToString();

        /// <summary>
        /// Convert.ToString lets ids compare as text with option values and with each other. Null
        /// or DBNull gives an empty string.
        /// </summary>
        private static string Q(string sql) => Convert.ToString(Db.Scalar(sql));

        // A new employee saved through the EditEmployeeDetails.aspx pop-up; returns its id.
        private static string Employee(string code)
        {
            var b = Browser.Admin();
            b.Get("EditEmployeeDetails.aspx?EmployeeId=0");
            b.Post(new Dictionary<string, string> { ["txt_EmpName"] = "Emp " + code, ["txt_EmpCode"] = code, ["DTP_DOJ"] = "2024-01-01", ["DTP_DOC"] = "2024-06-01", ["DTP_DOB"] = "1990-05-05" }, button: "btn_Save");
            // Q yields an empty string when the save stored no employee with the code.
            return Q("SELECT EmployeeId FROM Employees WHERE EmployeeCode='" + code + "'");
        }

        // The posted name prefix ({grid}$ctl00$i{n}) of the grid row showing the text.
        private static string Row(Browser b, string grid, string text) =>
            Regex.Matches(b.Html, "<tr[^>]*>((?:(?!</tr>).)*)</tr>", RegexOptions.Singleline).Select(m => m.Groups[1].Value)
                .Where(r => r.Contains(text)).Select(r => Regex.Match(r, Regex.Escape(grid) + "\\$ctl00\\$i\\d+").Value).FirstOrDefault();

        // Opens the grid's insert form, fills it and saves; returns the page's answer.
        private static string Insert(Browser b, string grid, Dictionary<string, string> values)
        {
            // The insert form's controls post under grid$ctl00$ins$, e.g.
            // Grid_Vacancy$ctl00$ins$txt_Name, and its save button is ins$btnUpdate.
            b.Post(new Dictionary<string, string>(), eventTarget: grid + "$ctl00$cmd$btnInitInsert");
            b.Post(values.ToDictionary(kv => grid + "$ctl00$ins$" + kv.Key, kv => kv.Value), button: grid + "$ctl00$ins$btnUpdate");
            return b.Html;
        }

        private static Dictionary<string, string> Vacancy(string name, string manager) =>
            new() { ["drp_JobTitle"] = JobTitle(), ["txt_Name"] = name, ["drp_HiringManager"] = manager, ["txt_NumberOfPosition"] = "2", ["txt_Description"] = "d", ["rbtn_Active"] = "1" };

        private static string JobTitle()
        {
            // Inserts the job title only when absent, so every call in a run returns the same id.
            Db.Execute("INSERT INTO JobTitles(JobTitleName) SELECT 'Clerk" + Run + "' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM JobTitles WHERE JobTitleName='Clerk" + Run + "')");
            return Q("SELECT JobTitleId FROM JobTitles WHERE JobTitleName='Clerk" + Run + "'");
        }

        /// <summary>
        /// Here row is already the full prefix from Row, e.g. Grid_Vacancy$ctl00$i2, so no grid
        /// name is added.
        /// </summary>
        private static void Delete(Browser b, string row, int column) =>
            b.Post(new Dictionary<string, string> { [row + "$c" + column + ".x"] = "1", [row + "$c" + column + ".y"] = "1" });

        [Fact]
        public void VacancyAddedInTheGridFormIsListedEditedAndDeleted()
        {
            var manager = Employee("VM" + Run);
            var b = Browser.Admin();
            b.Get("Vacancies.aspx");
            Assert.Contains("Vacancy Added Successfully.", Insert(b, "Grid_Vacancy", Vacancy("Driver " + Run, manager)));
            Assert.Equal(manager, Q("SELECT HiringManagerId FROM Vacancies WHERE VacancyName='Driver " + Run + "'"));

            b.Get("Vacancies.aspx");
            // Row returns the first row whose markup holds the text, or null when none does.
            var row = Row(b, "Grid_Vacancy", "Driver " + Run);
            b.Post(new Dictionary<string, string>(), eventTarget: row + "$c0");
            // Edit controls post under the row's e prefix: Grid_Vacancy$ctl00$i2 becomes
            // Grid_Vacancy$ctl00$e2$.
            var edit = row.Replace("$i", "$e") + "$";
            Assert.Contains("value=\"Driver " + Run + "\"", b.Html);
            // The hiring manager drop-down must come back preselected with the stored employee id.
            Assert.Matches("<option value=\"" + manager + "\" selected", b.Html);
            b.Post(new Dictionary<string, string> { [edit + "txt_NumberOfPosition"] = "5", [edit + "rbtn_Active"] = "0" }, button: edit + "btnUpdate");
            Assert.Contains("Vacancy Updated Successfully.", b.Html);
            // rbtn_Active 0 is stored as IsActive 0, next to the new position count.
            Assert.Equal("5 0", Q("SELECT CONCAT(NumberOfPosition,' ',IsActive) FROM Vacancies WHERE VacancyName='Driver " + Run + "'"));

            b.Get("Vacancies.aspx");
            Delete(b, Row(b, "Grid_Vacancy", "Driver " + Run), 6);
            Assert.Contains("Vacancy Deleted Successfully.", b.Html);
            Assert.DoesNotContain("Driver " + Run, b.Html);
        }

        [Theory]
        [InlineData("", "Please enter the Vacancy name.")]
        [InlineData("Cook", "Vacancy Name is already exists")]
        public void VacancyNeedsAUniqueName(string name, string answer)
        {
            // The code includes the case name, so each case saves its own manager.
            var manager = Employee("VN" + Run + name);
            Db.Execute("INSERT INTO Vacancies(JobTitleId,VacancyName,HiringManagerId,NumberOfPosition,IsActive) VALUES(" + JobTitle() + ",'Cook" + Run + "'," + manager + ",1,1)");
            var b = Browser.Admin();
            b.Get("Vacancies.aspx");
            // An empty name stays empty. Any other name gets the run suffix and so meets the Cook
            // row inserted above.
            Assert.Contains(answer, Insert(b, "Grid_Vacancy", Vacancy(name == "" ? "" : name + Run, manager)));
        }

        [Fact]
        public void CandidateWithResumeIsFilteredDownloadedAndDeletedAndHoldsItsVacancy()
        {
            var manager = Employee("VC" + Run);
            Db.Execute("INSERT INTO Vacancies(JobTitleId,VacancyName,HiringManagerId,NumberOfPosition,IsActive) VALUES(" + JobTitle() + ",'Welder" + Run + "'," + manager + ",1,1)");
            var vacancy = Q("SELECT VacancyId FROM Vacancies WHERE VacancyName='Welder" + Run + "'");
            var fields = new Dictionary<string, string> { ["drp_Vacancy"] = vacancy, ["txt_Name"] = "Anil" + Run, ["drp_Status"] = "Applied", ["txt_Address"] = "1 Road", ["txt_City"] = "Pune", ["txt_State"] = "MH", ["txt_PostalCode"] = "411001", ["txt_Country"] = "IN", ["txt_MobileNumber"] = "999", ["txt_eMail"] = "", ["rbtn_MaritalStatus"] = "Married", ["txt_Keywords"] = "welding" + Run, ["txt_Comment"] = "c", ["DTP_DateOfApplication"] = "2025-02-01" };
            var b = Browser.Admin();
            b.Get("Candidates.aspx");
            // The first save, with an empty eMail, is refused.
            Assert.Contains("Please enter the eMail.", Insert(b, "Grid_Candidate", fields));

            // Saved with a resume through the multipart form, as the browser posts a file.
            fields["txt_eMail"] = "anil@example.com";
            // A separate client keeps its own cookies, so the session TestLogin.ashx sets goes
            // with every later request of this client.
            var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            client.GetAsync(Browser.Root + "TestLogin.ashx").Result.Dispose();
            var html = client.GetStringAsync(Browser.Root + "Candidates.aspx").Result;
            // Reads the name and value of each hidden field from the latest html, decoding
            // entities. It expects attributes in the order type, name, id, value.
            Dictionary<string, string> Hidden() => Regex.Matches(html, "type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            var init = Hidden();
            init["__EVENTTARGET"] = "Grid_Candidate$ctl00$cmd$btnInitInsert";
            // The insert form is opened first and Hidden() is read again from its answer, so the
            // upload carries that page's state.
            html = client.PostAsync(Browser.Root + "Candidates.aspx", new FormUrlEncodedContent(init)).Result.Content.ReadAsStringAsync().Result;
            var form = new MultipartFormDataContent();
            foreach (var kv in Hidden().Concat(fields.ToDictionary(f => "Grid_Candidate$ctl00$ins$" + f.Key, f => f.Value)))
            {
                form.Add(new StringContent(kv.Value), kv.Key);
            }
            // The pressed button travels as an ordinary name and value pair, which is how the page
            // tells which button posted.
            form.Add(new StringContent("Save"), "Grid_Candidate$ctl00$ins$btnUpdate");
            // The file goes under the upload control's name with a filename, and its bytes come
            // back from the download further down.
            form.Add(new ByteArrayContent(Encoding.ASCII.GetBytes("resume of Anil")), "Grid_Candidate$ctl00$ins$dlFileName", "cv.doc");
            Assert.Contains("Candidate Added Successfully.", client.PostAsync(Browser.Root + "Candidates.aspx", form).Result.Content.ReadAsStringAsync().Result);
            Assert.Equal(vacancy, Q("SELECT VacancyId FROM Candidates WHERE CandidateName='Anil" + Run + "'"));

            b.Get("Candidates.aspx");
            b.Post(new Dictionary<string, string> { ["txt_Keywords"] = "welding" + Run }, button: "btn_Filter");
            Assert.Contains("Anil" + Run, b.Html);
            // A date range after the application date hides the candidate even with the keywords
            // cleared.
            b.Post(new Dictionary<string, string> { ["txt_Keywords"] = "", ["dtp_FromDate"] = "2025-03-01", ["dtp_ToDate"] = "2025-03-31" }, button: "btn_Filter");
            Assert.DoesNotContain("Anil" + Run, b.Html);
            // Clearing the dates lists the candidate again so its row can be found.
            b.Post(new Dictionary<string, string> { ["dtp_FromDate"] = "", ["dtp_ToDate"] = "" }, button: "btn_Filter");
            var row = Row(b, "Grid_Candidate", "Anil" + Run);
            // Post returns the response body, and the row's download link streams the stored
            // resume back.
            Assert.Equal("resume of Anil", b.Post(new Dictionary<string, string>(), eventTarget: row + "$btnlnk"));

            b.Get("Vacancies.aspx");
            // The vacancy still has a candidate, so its delete is refused; the candidate is
            // deleted only afterwards.
            Delete(b, Row(b, "Grid_Vacancy", "Welder" + Run), 6);
            Assert.Contains("Candidates exists in this Vacancy, You can not delete", b.Html);

            b.Get("Candidates.aspx");
            Delete(b, Row(b, "Grid_Candidate", "Anil" + Run), 9);
            Assert.Contains("Candidate Deleted Successfully.", b.Html);
            Assert.Equal("0", Q("SELECT COUNT(*) FROM Candidates WHERE CandidateName='Anil" + Run + "'"));
        }

        private static Dictionary<string, string> Training(string name, string coordinator, string date, string time) =>
            new() { ["txt_CourseName"] = name, ["drp_Company"] = "1", ["drp_Coordinator"] = coordinator, ["DTP_DateScheduled"] = date, ["dtp_BeginTime"] = time, ["txt_Location"] = "Hall A", ["drp_Status"] = "Scheduled", ["txt_Description"] = "d" };

        [Fact]
        public void TrainingAddedInTheGridFormIsListedEditedAndDeleted()
        {
            var coordinator = Employee("TC" + Run);
            var b = Browser.Admin();
            b.Get("Training.aspx");
            Assert.Contains("Training Saved Successfully.", Insert(b, "Grid_Training", Training("Safety " + Run, coordinator, "2025-03-04", "09:30")));
            // DateSchedule and TrainingTime are stored apart, and DATE() drops the time part of
            // DateSchedule.
            Assert.Equal("2025-03-04 09:30", Q("SELECT CONCAT(DATE(DateSchedule),' ',TrainingTime) FROM Training WHERE CourseName='Safety " + Run + "'"));

            b.Get("Training.aspx");
            var row = Row(b, "Grid_Training", "Safety " + Run);
            b.Post(new Dictionary<string, string>(), eventTarget: row + "$c0");
            var edit = row.Replace("$i", "$e") + "$";
            Assert.Contains("value=\"2025-03-04\"", b.Html);
            b.Post(new Dictionary<string, string> { [edit + "DTP_DateScheduled"] = "2025-03-07", [edit + "dtp_BeginTime"] = "14:00", [edit + "drp_Status"] = "Completed" }, button: edit + "btnUpdate");
            Assert.Contains("Training Saved Successfully.", b.Html);
            Assert.Equal("2025-03-07 14:00 Completed", Q("SELECT CONCAT(DATE(DateSchedule),' ',TrainingTime,' ',Status) FROM Training WHERE CourseName='Safety " + Run + "'"));

            b.Get("Training.aspx");
            Delete(b, Row(b, "Grid_Training", "Safety " + Run), 9);
            Assert.Contains("Training Deleted Successfully.", b.Html);
            Assert.DoesNotContain("Safety " + Run, b.Html);
        }

        [Theory]
        [InlineData("", "2025-03-04", "Please enter the CourseName.")]
        [InlineData("Fire", "2025-03-04", "Training Name is already exists on the Schedule Date.")]
        [InlineData("Fire", "2025-03-05", "Training Saved Successfully.")]
        public void TrainingNeedsANameUniqueOnItsDate(string name, string date, string answer)
        {
            // Substring(9) keeps the last digit of the day, e.g. a date ending in 04 gives 4. This
            // keeps each case's coordinator code distinct.
            var coordinator = Employee("TN" + Run + name + date.Substring(9));
            var b = Browser.Admin();
            b.Get("Training.aspx");
            // A Fire course on the first date is saved first. The same name is refused on that
            // date and accepted on another.
            Insert(b, "Grid_Training", Training("Fire" + Run, coordinator, "2025-03-04", "10:00"));
            Assert.Contains(answer, Insert(b, "Grid_Training", Training(name == "" ? "" : name + Run, coordinator, date, "10:00")));
        }

        [Fact]
        public void ParticipantsAreListedAndDeletingOneDeletesItsTraining()
        {
            var employee = Employee("TP" + Run);
            Db.Execute("INSERT INTO Training(CourseName,CompanyId,DateSchedule,CoordinatorId,Status,TrainingTime,Location) VALUES('Drill " + Run + "',1,'2025-04-01'," + employee + ",'Scheduled','10:00','Hall')");
            var training = Q("SELECT TrainingId FROM Training WHERE CourseName='Drill " + Run + "'");
            Db.Execute("INSERT INTO EmployeeTraining(TrainingId,EmployeeId,Status) VALUES(" + training + "," + employee + ",'Enrolled')");
            var b = Browser.Admin();
            b.Get("HRMS/ManageTrainingParticipant.aspx");
            Assert.Contains("TP" + Run, b.Html);
            // Deleting the participant row removes the training as well as the enrolment, as the
            // two zero counts show.
            Delete(b, Row(b, "Grid_EmployeeTraining", "Drill " + Run), 5);
            Assert.Contains("Training Deleted Successfully.", b.Html);
            Assert.Equal("0 0", Q("SELECT CONCAT((SELECT COUNT(*) FROM EmployeeTraining WHERE TrainingId=" + training + "),' ',(SELECT COUNT(*) FROM Training WHERE TrainingId=" + training + "))"));
        }

        [Fact]
        public void TimeSheetsAreListedAndHoursRowsAreAddedAndRemovedOnThePageOnly()
        {
            var employee = Employee("TS" + Run);
            Db.Execute("INSERT INTO EmployeesTimeSheet(EmployeeId,StartDate,EndDate) VALUES(" + employee + ",'2025-05-05','2025-05-11')");
            Db.Execute("INSERT INTO Projects(CustomerId,ProjectName) VALUES(0,'Proj" + Run + "')");
            var project = Q("SELECT ProjectId FROM Projects WHERE ProjectName='Proj" + Run + "'");
            Db.Execute("INSERT INTO ProjectActivity(ProjectId,ActivityName) VALUES(" + project + ",'Act" + Run + "')");
            // MAX(EmployeesTimeSheetId) picks the highest id, which is the sheet inserted just
            // above.
            Db.Execute("INSERT INTO TimeSheetHours(EmployeesTimeSheetId,ProjectId,ProjectActivityId,MondayHour,TuesdayHour,WednesdayHour,ThursdayHour,FridayHour,SaturdayHour,SundayHour) SELECT MAX(EmployeesTimeSheetId)," + project + ",(SELECT ProjectActivityId FROM ProjectActivity WHERE ActivityName='Act" + Run + "'),8,7,6,5,4,0,0 FROM EmployeesTimeSheet");
            var b = Browser.Admin();
            b.Get("HRMS/EmployeeTimeSheets.aspx");
            // Code, start date and end date must sit in one row, in that order.
            Assert.Matches("TS" + Run + "(?:(?!</tr>).)*2025-05-05(?:(?!</tr>).)*2025-05-11", b.Html);

            b.Get("HRMS/EmployeeTimeSheetsHours.aspx");
            // Counts item rows by their c0 checkbox, reading b.Html at each call.
            int Rows() => Regex.Matches(b.Html, "Grid_EmployeeTimeSheetHour\\$ctl00\\$i\\d+\\$c0\"").Count;
            var before = Rows();
            Assert.Contains("Proj" + Run, b.Html);
            b.Post(new Dictionary<string, string>(), button: "btn_AddRow");
            Assert.Equal(before + 1, Rows());
            // Removing works on the row whose c0 box is checked, here the project's row.
            b.Post(new Dictionary<string, string> { [Row(b, "Grid_EmployeeTimeSheetHour", "Proj" + Run) + "$c0"] = "on" }, button: "btn_RemoveRow");
            Assert.Equal(before, Rows());
            Assert.DoesNotContain("Proj" + Run, b.Html);
            // The stored hours row is untouched, because adding and removing rows only changes the
            // page.
            Assert.Equal("1", Q("SELECT COUNT(*) FROM TimeSheetHours WHERE ProjectId=" + project));
        }

        [Fact]
        public void EmployeesPickedForAReportAreTransferredBackToIt()
        {
            var first = Employee("FA" + Run);
            var second = Employee("FB" + Run);
            var b = Browser.Admin();
            b.Get("Reports/MonthlyAttendanceReport.aspx?ReportType=Attendance");
            b.Post(new Dictionary<string, string>(), eventTarget: "lnk_SelectMultipleEmployee");
            b.Post(new Dictionary<string, string>(), button: "btn_FilterEmployee");
            Assert.Contains("Please select at least one Employee.", b.Html);

            const string pageSize = "Grid_Employee$ctl00$pgr$PageSizeComboBox";
            // A page size of 800 brings both new employees onto one page before their rows are
            // looked up.
            b.Post(new Dictionary<string, string> { [pageSize] = "800" }, eventTarget: pageSize);
            // The > and < around the code stop it matching a longer code that contains it.
            b.Post(new Dictionary<string, string> { [Row(b, "Grid_Employee", ">FA" + Run + "<") + "$c0"] = "on", [Row(b, "Grid_Employee", ">FB" + Run + "<") + "$c0"] = "on" }, button: "btn_FilterEmployee");
            // The picked ids go into the form action as EmployeeIds, joined by commas; &amp; is
            // the encoded ampersand of the attribute.
            Assert.Contains("action=\"/Reports/MonthlyAttendanceReport.aspx?ReportType=Attendance&amp;EmployeeIds=" + first + "," + second + "\"", b.Html);
            Assert.Contains("lnk_SelectMultipleEmployee", b.Html);

            // Openers passing ReportName (and WindowAndLabelTitle): Employee Graph and the leave-entry reports.
            foreach (var report in new[] { "GraphicalReport.aspx?ReportName=Employee%20Graph%20Report", "LeaveEntryReport.aspx?ReportName=Leave&WindowAndLabelTitle=Leave", "LeaveEntryReportIxlaDex.aspx?ReportName=Leave&WindowAndLabelTitle=Leave" })
            {
                b.Get("Reports/" + report);
                b.Post(new Dictionary<string, string>(), eventTarget: "lnk_SelectMultipleEmployee");
                b.Post(new Dictionary<string, string> { [pageSize] = "800" }, eventTarget: pageSize);
                b.Post(new Dictionary<string, string> { [Row(b, "Grid_Employee", ">FA" + Run + "<") + "$c0"] = "on" }, button: "btn_FilterEmployee");
                // The opener's ReportName stays in front of EmployeeIds.
                Assert.Matches("action=\"/Reports/\\w+\\.aspx\\?ReportName=[^\"]*&amp;EmployeeIds=" + first + "\"", b.Html);
            }
        }
    }
}
