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
    /// <summary>
    /// Employee pages driven through an admin Browser. Every code carries this class's Run, so
    /// tests and runs stay apart.
    /// </summary>
    public class EmployeesTests
    {
        private static readonly string Run = new Random().Next(100000, 999999).ToString();

        // Fills the pop-up EditEmployeeDetails.aspx?EmployeeId=0 (new) or =id (edit) and saves it.
        private static Browser Save(string code, string name, int id = 0)
        {
            // Id 0 creates an employee and also sends the code and the join and confirmation
            // dates. An edit sends only name and birth date, so code is ignored there.
            var b = Browser.Admin();
            b.Get("EditEmployeeDetails.aspx?EmployeeId=" + id);
            var values = new Dictionary<string, string> { ["txt_EmpName"] = name, ["DTP_DOB"] = "1990-05-05" };
            if (id == 0)
            {
                values["txt_EmpCode"] = code;
                values["DTP_DOJ"] = "2024-01-01";
                values["DTP_DOC"] = "2024-06-01";
            }
            b.Post(values, button: "btn_Save");
            return b;
        }

        private static int IdOf(string code) => Convert.ToInt32(Db.Scalar("SELECT EmployeeId FROM Employees WHERE EmployeeCode='" + code + "'"));

        // The list pages show 50 rows a page; their pager's size box shows every employee on one page.
        private static void ShowAll(Browser b, string size = "3000")
        {
            // 3000 rows puts every employee on one page, so RowOf can find any code.
            const string pageSize = "Grid_Employee$ctl00$pgr$PageSizeComboBox";
            b.Post(new Dictionary<string, string> { [pageSize] = size }, eventTarget: pageSize);
        }

        /// <summary>
        /// Gives the row's name prefix, such as Grid_Employee$ctl00$i4, from its select box c0. The
        /// code must be a cell's whole text.
        /// </summary>
        private static string RowOf(Browser b, string code) =>
            Regex.Match(b.Html, "name=\"(Grid_Employee\\$ctl00\\$i\\d+)\\$c0\"(?:(?!</tr>).)*>" + code + "<", RegexOptions.Singleline).Groups[1].Value;

        [Fact]
        public void EmployeeAddedThroughThePopupIsListedAndCanBeDeleted()
        {
            Assert.Contains("CloseAndRebind();", Save("ED" + Run, "Asha " + Run).Html);
            var b = Browser.Admin();
            b.Get("EmployeeDetails.aspx");
            const string filter = "Grid_Employee$ctl00$flt$c3";
            // "sha " matches inside "Asha ", so the filter on column c3 matches part of a name.
            b.Post(new Dictionary<string, string> { [filter] = "sha " + Run }, eventTarget: filter);
            Assert.Single(Regex.Matches(b.Html, "<tr id=\"Grid_Employee_ctl00_i\\d+\""));
            Assert.Contains("ShowEditForm(&#39;" + IdOf("ED" + Run) + "&#39;", b.Html);

            var row = RowOf(b, "ED" + Run);
            b.Post(new Dictionary<string, string> { [row + "$btn_Delete.x"] = "1", [row + "$btn_Delete.y"] = "1" });
            Assert.Contains("Employee Deleted Successfully.", b.Html);
            Assert.DoesNotContain("Asha " + Run, b.Html);
            // Only active rows (RecordStatus=1) are counted; a deleted employee may keep its row
            // with another status.
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM Employees WHERE EmployeeCode='ED" + Run + "' AND RecordStatus=1")));
        }

        [Fact]
        public void PhotoSavedWithTheEmployeeIsServedAndShown()
        {
            // A 2x2 PNG: the page halves it (System.Drawing) and keeps it as Employee Photos/<code>.jpg.
            var png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAIAAAD91JpzAAAAEElEQVR4nGM4kWIERAwQCgAorgV5QuEn7gAAAABJRU5ErkJggg==");
            // In a multipart post the button name must be a field, or the page does not run the
            // save.
            var values = new Dictionary<string, string> { ["txt_EmpName"] = "Photo " + Run, ["txt_EmpCode"] = "EP" + Run, ["DTP_DOJ"] = "2024-01-01", ["DTP_DOC"] = "2024-06-01", ["DTP_DOB"] = "1990-05-05", ["btn_Save"] = "Save" };
            Assert.Contains("CloseAndRebind();", Upload("EditEmployeeDetails.aspx?EmployeeId=0", null, values, "dlFileName", "me.png", png));
            // The space in the photo folder is sent as %20.
            Assert.Equal(HttpStatusCode.OK, new HttpClient().GetAsync(Browser.Root + "Employee%20Photos/EP" + Run + ".jpg").Result.StatusCode);
            var b = Browser.Admin();
            b.Get("EditEmployeeDetails.aspx?EmployeeId=" + IdOf("EP" + Run));
            Assert.Contains("src=\"Employee Photos/EP" + Run + ".jpg?time=", b.Html);
        }

        [Fact]
        public void EditWritesAHistoryRowShownOnTheHistoryPage()
        {
            Save("EH" + Run, "Ravi " + Run);
            var id = IdOf("EH" + Run);
            // An edit writes exactly one history row.
            Assert.Contains("CloseAndRebind();", Save(null, "Ravi Kumar " + Run, id).Html);
            Assert.Equal("Ravi Kumar " + Run, Db.Scalar("SELECT EmployeeName FROM Employees WHERE EmployeeId=" + id));
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM EmployeeHistory WHERE EmployeeId=" + id)));

            // Main list: select the row, menu "View Employee History" transfers to EmployeeHistory.aspx.
            var b = Browser.Admin();
            b.Get("EmployeeDetails.aspx");
            ShowAll(b);
            // Menu item 1 opens the selected employee's history.
            b.Post(new Dictionary<string, string> { [RowOf(b, "EH" + Run) + "$c0"] = "on" }, eventTarget: "RadMenu1", eventArgument: "1");
            Assert.Contains("EmployeeName -Ravi Kumar " + Run, b.Html);

            // The apostrophe in the name must save and read back unchanged.
            Assert.Contains("CloseAndRebind();", Save(null, "Anil D'Souza " + Run, id).Html);
            Assert.Equal("Anil D'Souza " + Run, Db.Scalar("SELECT EmployeeName FROM Employees WHERE EmployeeId=" + id));
        }

        [Fact]
        public void BulkUpdateSetsTheChosenValueOnSelectedEmployees()
        {
            Save("EB" + Run, "Bulk " + Run);
            var b = Browser.Admin();
            b.Get("EmployeeDetails.aspx");
            ShowAll(b);
            var select = new Dictionary<string, string> { [RowOf(b, "EB" + Run) + "$c0"] = "on" };
            // "0:12" is item 12 under menu item 0, which asks for the value to set.
            b.Post(select, eventTarget: "RadMenu1", eventArgument: "0:12");
            select["drp_SetOptions"] = "Multiple Shifts in a Day";
            b.Post(select, button: "btn_ChangeValue");
            Assert.Contains("Updated Successfully.", b.Html);
            Assert.Equal("Multiple Shifts in a Day", Db.Scalar("SELECT ShiftType FROM Employees WHERE EmployeeCode='EB" + Run + "'"));
        }

        [Theory]
        [InlineData("EN", "", "Please enter the Employee Name.")]
        [InlineData("EC", "Dup", "Employee Code is already exists")]
        public void SaveIsRefusedForAnEmptyNameOrADuplicateCode(string prefix, string name, string message)
        {
            Save(prefix + Run + "U", "Unique " + Run);
            // The code repeats the first save's code: an empty name must fail on the name and
            // "Dup" on the code.
            var b = Save(prefix + Run + "U", name);
            Assert.Contains(message, b.Html);
            Assert.DoesNotContain("CloseAndRebind();", b.Html);
            // Neither refused save may add a second row with this code.
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM Employees WHERE EmployeeCode='" + prefix + Run + "U'")));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CodeIsSplitIntoStringCodeAndNumericCode(bool withDigits)
        {
            // Each digit d becomes letter 'A'+d, so Run 123456 gives QZBCDEFG. Such a code keeps
            // all of itself as StringCode and 0 as NumericCode, while SP123456 splits into SP and
            // 123456.
            var code = withDigits ? "SP" + Run : "QZ" + Regex.Replace(Run, "\\d", m => ((char)('A' + m.Value[0] - '0')).ToString());
            Save(code, "Split " + Run);
            Assert.Equal(withDigits ? "SP" : code, Db.Scalar("SELECT StringCode FROM Employees WHERE EmployeeCode='" + code + "'"));
            Assert.Equal(withDigits ? long.Parse(Run) : 0L, Convert.ToInt64(Db.Scalar("SELECT NumericCode FROM Employees WHERE EmployeeCode='" + code + "'")));
        }

        [Theory]
        [InlineData("ExportEmployeeDetails", "EmployeeCode,EmployeeName,DeviceCode,Company")]
        [InlineData("ExportEmployeeOtherDetails", "EmployeeCode,FatherName,MotherName")]
        public void ExportStreamsTheEmployeesAsCsv(string action, string header)
        {
            Save("EX" + Run, "Export " + Run);
            var b = Browser.Admin();
            b.Get("ExportEmployeeDetails.aspx?ActionName=" + action);
            // The export answers with CSV text, so the header starts the body.
            Assert.StartsWith(header, b.Html);
            Assert.Contains("\nEX" + Run + ",", b.Html);
        }

        // Posts a page with a file (multipart): opens it, optionally raises a postback first (the grid's
        // insert form), then posts its hidden fields, the given values and the file.
        private static string Upload(string url, string firstTarget, Dictionary<string, string> values, string fileField, string fileName, byte[] content)
        {
            // Its own cookie container keeps the login cookie set by TestLogin.ashx for the later
            // requests.
            var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            client.GetAsync(Browser.Root + "TestLogin.ashx").Result.Dispose();
            url = Browser.Root + url;
            var html = client.GetStringAsync(url).Result;
            // Hidden fields are read from the latest response, so after the first postback they
            // belong to the insert form. The values are HTML-decoded from the attributes. The
            // regex needs the type, name, id, value attribute order.
            Dictionary<string, string> Hidden() => Regex.Matches(html, "type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            // Opening the grid's insert form first is what puts its file field on the page.
            if (firstTarget != null)
            {
                var fields = Hidden();
                fields["__EVENTTARGET"] = firstTarget;
                html = client.PostAsync(url, new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
            }
            var form = new MultipartFormDataContent();
            foreach (var kv in Hidden().Concat(values))
            {
                form.Add(new StringContent(kv.Value), kv.Key);
            }
            form.Add(new ByteArrayContent(content), fileField, fileName);
            return client.PostAsync(url, form).Result.Content.ReadAsStringAsync().Result;
        }

        private static string Import(string action, string csv) =>
            Upload("ImportEmployeeDetails.aspx?ActionName=" + action, null, new Dictionary<string, string> { ["btn_Import"] = "Import" }, "fleup_Path", "employees.csv", Encoding.UTF8.GetBytes(csv));

        [Fact]
        public void ImportAddsEmployeesThenUpdatesThemByDeviceCode()
        {
            const string header = "EmployeeCode,EmployeeName,DeviceCode,Company,Department,Location,Designation,Grade,Team,Category,EmploymentType,Gender,DOJ,DOC,DOB\r\n";
            // The device code equals the employee code, and the department name is new for each
            // run.
            string Row(string code, string name) => code + "," + name + "," + code + ",Default,Stores " + Run + ",,Clerk,,,Default,,Female,2024-02-01,2024-08-01,1992-03-04\r\n";
            Assert.Contains("Total 2 Employees Imported Successfully.", Import("ImportEmployeeDetails", header + Row("IA" + Run, "Meena") + Row("IB" + Run, "Arun")));
            Assert.Equal("Stores " + Run, Db.Scalar("SELECT DepartmentSName FROM Employees e JOIN Departments d ON d.DepartmentId=e.DepartmentId WHERE EmployeeCode='IB" + Run + "'"));
            // IA plus Run splits into NumericCode Run.
            Assert.Equal(long.Parse(Run), Convert.ToInt64(Db.Scalar("SELECT NumericCode FROM Employees WHERE EmployeeCode='IA" + Run + "'")));

            // The same code again must update the one active row; a second row would show both
            // names here.
            Import("ImportEmployeeDetails", header + Row("IA" + Run, "Meena K"));
            Assert.Equal("Meena K", Db.Scalar("SELECT GROUP_CONCAT(EmployeeName) FROM Employees WHERE EmployeeCode='IA" + Run + "' AND RecordStatus=1"));

            var other = "EmployeeCode,FatherName,MotherName,ResidentialAddress,PermanentAddress,ContactNo,Email,DOB,PlaceOfBirth,Nominee1,Nominee2,Remarks,BloodGroup\n";
            // The second line names no existing code, so only 1 is imported. Lines end in \n here
            // and \r\n above.
            var html = Import("ImportEmployeeOtherDetails", other + "IA" + Run + ",Kumar,Latha,Lake Rd,Village,98450,m@x.in,1992-03-04,Mysore,Latha,,ok,O+\nNONE" + Run + ",A,B,C,D,E,F,1990-01-01,G,H,I,J,K\n");
            Assert.Contains("Total 1 Employees Imported Successfully.", html);
            Assert.Equal("Kumar", Db.Scalar("SELECT FatherName FROM Employees WHERE EmployeeCode='IA" + Run + "'"));
        }

        [Fact]
        public void BioDetailsSaveThePasswordCardAndIssueCount()
        {
            Save("EBIO" + Run, "Bio " + Run);
            var b = Browser.Admin();
            b.Get("EmployeeBioDetails.aspx?EmployeeCode=EBIO" + Run + "&EmployeeCodeInDevice=EBIO" + Run);
            b.Post(new Dictionary<string, string> { ["txt_Password"] = "4321", ["txt_CardNumber"] = "99" + Run, ["drp_IssueTime"] = "2" }, button: "btn_Save");
            Assert.Contains("Employee Biometrics Details Saved Successfully.", b.Html);
            Assert.Equal("4321|99" + Run + "|2", Db.Scalar("SELECT CONCAT(BioPassword,'|',CardNumber,'|',RFIDIssuedNoOfTimes) FROM EmployeesBio WHERE EmployeeCodeInDevice='EBIO" + Run + "'"));
        }

        [Fact]
        public void ReportingManagerIsAssignedToSelectedEmployeesAndRemovedFromTheirList()
        {
            Save("ERA" + Run, "Staff " + Run);
            Save("ERM" + Run, "Manager " + Run);
            Save("ERN" + Run, "Second " + Run);
            var b = Browser.Admin();
            b.Get("EmployeeDetails.aspx");
            ShowAll(b);
            // The command button moves to AssignReportingManager.aspx with the selected ids in the
            // query.
            b.Post(new Dictionary<string, string> { [RowOf(b, "ERA" + Run) + "$c0"] = "on" }, eventTarget: "Grid_Employee$ctl00$cmd$btn_AssignReportingManager");
            Assert.Contains("AssignReportingManager.aspx?EmployeesIds=" + IdOf("ERA" + Run), b.Url);
            ShowAll(b, "800");
            // Managers are kept as ids with commas on both sides, ",m,n,", which is what the later
            // checks compare.
            b.Post(new Dictionary<string, string> { [RowOf(b, "ERM" + Run) + "$c0"] = "on", [RowOf(b, "ERN" + Run) + "$c0"] = "on" }, button: "btn_AssignReportingManager");
            Assert.Contains("Employees Reporting Manager Assigned Successfully.", b.Html);
            // Assigning ERN again must leave ReportTo unchanged, with no repeated id.
            b.Post(new Dictionary<string, string> { [RowOf(b, "ERN" + Run) + "$c0"] = "on" }, button: "btn_AssignReportingManager");
            string managers = "," + IdOf("ERM" + Run) + "," + IdOf("ERN" + Run) + ",";
            Assert.Equal(managers, Db.Scalar("SELECT ReportTo FROM Employees WHERE EmployeeCode='ERA" + Run + "'"));

            b.Get("ReportingManagerList.aspx?EmployeeId=" + IdOf("ERA" + Run) + "&EmployeeName=" + WebUtility.UrlEncode("Staff " + Run) + "&ReportTo=" + WebUtility.UrlEncode(managers));
            Assert.Contains(">ERN" + Run + "<", b.Html);
            // Row i0 is the first listed manager, ERM, which must disappear below.
            var row = Regex.Match(b.Html, "name=\"([^\"]*i0\\$btn_Delete)\"").Groups[1].Value;
            b.Post(new Dictionary<string, string> { [row + ".x"] = "1", [row + ".y"] = "1" });
            Assert.Contains("Employee Reporting Manager deleted successfully.", b.Html);
            Assert.DoesNotContain(">ERM" + Run + "<", b.Html);
            Assert.Equal("," + IdOf("ERN" + Run) + ",", Db.Scalar("SELECT ReportTo FROM Employees WHERE EmployeeCode='ERA" + Run + "'"));
        }

        [Fact]
        public void FamilyMembersAreAddedEditedInPlaceAndNeedADateOfBirth()
        {
            Save("EF" + Run, "Family " + Run);
            const string grid = "Grid_EmployeeFamilyDetails$ctl00$";
            var b = Browser.Admin();
            b.Get("EmployeeFamailyDetails.aspx?EmployeeId=" + IdOf("EF" + Run));
            // Each pass opens the insert form, saves, then cancels to close it. A missing birth
            // date is refused, so only two members are stored.
            foreach (var (name, dob, message) in new[] { ("Latha", "1965-04-04", "Saved Successfully."), ("Kumar", "1960-01-01", "Saved Successfully."), ("NoDob", "", "Please enter valid Date of Birth.") })
            {
                b.Post(new Dictionary<string, string>(), eventTarget: grid + "cmd$btnInitInsert");
                b.Post(new Dictionary<string, string> { [grid + "ins$txt_FamilyName"] = name, [grid + "ins$drp_Relationship"] = "Mother", [grid + "ins$DTP_FamilyMemberDOB"] = dob }, button: grid + "ins$btn_Save");
                Assert.Contains(message, b.Html);
                b.Post(new Dictionary<string, string>(), button: grid + "ins$btn_Cancel");
            }
            var member = "(SELECT GROUP_CONCAT(Name ORDER BY EmployeeFamilyMemberId) FROM EmployeeFamilyMember WHERE EmployeeId=" + IdOf("EF" + Run) + ")";
            Assert.Equal("Latha,Kumar", Db.Scalar("SELECT " + member));

            // Column c6 opens row i0 for in-place edit as e0; only the name is posted.
            b.Post(new Dictionary<string, string>(), eventTarget: grid + "i0$c6");
            b.Post(new Dictionary<string, string> { [grid + "e0$txt_FamilyName"] = "Latha Devi" }, button: grid + "e0$btn_Save");
            Assert.Equal("Latha Devi,Kumar", Db.Scalar("SELECT " + member));
        }

        [Fact]
        public void DocumentIsUploadedDownloadedAndDeleted()
        {
            Save("EDOC" + Run, "Docs " + Run);
            var id = IdOf("EDOC" + Run);
            var page = "EmployeeDocuments.aspx?EmployeeId=" + id + "&EmployeeCode=EDOC" + Run;
            const string grid = "Grid_EmployeeDocuments$ctl00$";
            var html = Upload(page, grid + "cmd$btnInitInsert", new Dictionary<string, string> { [grid + "ins$txt_DocumentTitle"] = "Offer " + Run, [grid + "ins$btn_Save"] = "Save" }, grid + "ins$fld_EmployeeDocument", "offer.txt", Encoding.UTF8.GetBytes("offer letter " + Run));
            Assert.Contains("Document Saved Successfully.", html);
            Assert.Contains("Please enter DocumentTitle.", Upload(page, grid + "cmd$btnInitInsert", new Dictionary<string, string> { [grid + "ins$btn_Save"] = "Save" }, grid + "ins$fld_EmployeeDocument", "x.txt", new byte[] { 1 }));

            var b = Browser.Admin();
            b.Get(page);
            Assert.Contains("Offer " + Run, b.Html);
            // The link answers with the stored file itself, so the body equals the uploaded text.
            b.Post(new Dictionary<string, string>(), eventTarget: grid + "i0$btnlnk");
            Assert.Equal("offer letter " + Run, b.Html);
            b.Get(page);
            // The page is reloaded first so that i0 is the document row again before its delete
            // button is posted.
            b.Post(new Dictionary<string, string> { [grid + "i0$btn_Delete.x"] = "1", [grid + "i0$btn_Delete.y"] = "1" });
            Assert.DoesNotContain("Offer " + Run, b.Html);
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM EmployeeDocuments WHERE EmployeeId=" + id)));
        }
    }
}
