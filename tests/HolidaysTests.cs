using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace eTimeMate.Tests
{
    // Holiday groups, public holidays and their import, customers, projects, attendance months, captions, vendor and about pages.
    public class HolidaysTests
    {
        /// <summary>
        /// A six-digit suffix, 100000 to 999999 exclusive, that keeps names, codes and years of
        /// this run apart from rows left by earlier runs in the shared database.
        /// </summary>
        private static readonly string Run = new Random().Next(100000, 999999).ToString();
        // A year of its own for each run: holidays are unique per date and company.
        private static readonly int Year = 3000 + int.Parse(Run) % 6000;

        /// <summary>
        /// Pairs are name, value; a trailing odd name is dropped, and a repeated name throws.
        /// </summary>
        private static Dictionary<string, string> Values(params string[] pairs) =>
            Enumerable.Range(0, pairs.Length / 2).ToDictionary(i => pairs[2 * i], i => pairs[2 * i + 1]);

        private static Browser Open(string page)
        {
            var b = Browser.Admin();
            b.Get(page);
            return b;
        }

        private static Browser Popup(string page, params string[] values)
        {
            var b = Open(page);
            b.Post(Values(values), button: "btn_Save");
            return b;
        }

        // A grid page on its last page, where the newest rows are.
        private static Browser List(string page, string grid)
        {
            var b = Open(page);
            // A disabled Last pager button means the grid already shows its last page.
            if (!b.Html.Contains("id=\"" + grid + "_ctl00_pgr_Last\" class=\"aspNetDisabled\""))
            {
                b.Post(Values(), eventTarget: grid + "$ctl00$pgr$Last");
            }
            return b;
        }

        // Opens the grid's insert form (or the edit form of the row holding the given cell) and saves the given fields by control id.
        private static Browser GridSave(string page, string grid, string cell, params string[] fields)
        {
            var b = cell == null ? Open(page) : List(page, grid);
            // Editing clicks the row's first cell, so the row must be on the rendered page, which
            // is why List is opened first.
            b.Post(Values(), eventTarget: grid + "$ctl00$" + (cell == null ? "cmd$btnInitInsert" : Row(b, grid, cell) + "$c0"));
            // Fields are given by control id; b.Name turns each into the posted name, which
            // differs inside the grid's edit form.
            b.Post(Values(fields).ToDictionary(f => b.Name(f.Key), f => f.Value), button: b.Name("btn_Update"));
            return b;
        }

        // The item id (i0, i1...) of the grid row holding the given cell text.
        private static string Row(Browser b, string grid, string cell) =>
            Regex.Match(b.Html, "<tr id=\"" + grid + "_ctl00_(i\\d+)\"(?:(?!</tr>).)*<td[^>]*>" + Regex.Escape(cell) + "</td>", RegexOptions.Singleline).Groups[1].Value;

        private static Browser Delete(string page, string grid, string cell, int column)
        {
            var b = List(page, grid);
            string name = grid + "$ctl00$" + Row(b, grid, cell) + "$c" + column;
            // The delete control is an image button, which posts its click coordinates as name.x
            // and name.y; column is the grid's delete column.
            b.Post(Values(name + ".x", "1", name + ".y", "1"));
            return b;
        }

        /// <summary>
        /// Only the start of the alert is matched, so the closing quote and anything after the text
        /// don't matter.
        /// </summary>
        private static string Alert(string text) => "alert(\"" + text;

        [Fact]
        public void HolidayGroupAddedThroughThePopupIsListedEditedAndDeleted()
        {
            // CloseAndRebind() in the reply is the popup's sign of a successful save.
            Assert.Contains("CloseAndRebind();", Popup("AddEditHolidayGroupDetails.aspx?HolidayGroupId=0", "txt_Name", "South " + Run, "txt_ShortName", "HG" + Run, "txt_Description", "south").Html);
            var id = Db.Scalar("SELECT HolidayGroupId FROM HolidayGroups WHERE HolidayGroupCode='HG" + Run + "'");
            Assert.Contains("CloseAndRebind();", Popup("AddEditHolidayGroupDetails.aspx?HolidayGroupId=" + id, "txt_Name", "South West " + Run).Html);
            Assert.Equal("South West " + Run, Db.Scalar("SELECT HolidayGroupName FROM HolidayGroups WHERE HolidayGroupId=" + id));
            // The quotes around the id are HTML-encoded in the onclick attribute.
            Assert.Contains("ShowEditForm(&#39;" + id + "&#39;", List("HolidayGroup.aspx", "Grid_HolidayGroup").Html);
            var b = Delete("HolidayGroup.aspx", "Grid_HolidayGroup", id.ToString(), 5);
            Assert.Contains(Alert("HolidayGroup Deleted Successfully."), b.Html);
            Assert.DoesNotContain("HG" + Run, b.Html);
        }

        [Theory]
        [InlineData("", "Please enter the Holiday Group Name.")]
        [InlineData("dup", "HolidayGroup Name is already exists")]
        public void HolidayGroupWithoutNameOrWithAUsedCodeIsRefused(string name, string message)
        {
            // Added only if absent, so both cases share one group with code HD+Run; the duplicate
            // case needs it, and the count below proves neither case added another.
            Db.Execute("INSERT INTO HolidayGroups(HolidayGroupCode, HolidayGroupName) SELECT 'HD" + Run + "', 'x' FROM DUAL WHERE NOT EXISTS(SELECT 1 FROM HolidayGroups WHERE HolidayGroupCode='HD" + Run + "')");
            var b = Popup("AddEditHolidayGroupDetails.aspx?HolidayGroupId=0", "txt_Name", name, "txt_ShortName", "HD" + Run);
            Assert.Contains(Alert(message), b.Html);
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM HolidayGroups WHERE HolidayGroupCode='HD" + Run + "'")));
        }

        [Fact]
        public void PublicHolidayIsAddedEditedAndDeletedThroughTheGridForm()
        {
            var add = GridSave("PublicHolidays.aspx", "Grid_Holiday", null, "dtp_Date", Year + "-01-26", "txt_Holiday", "Republic " + Run, "drp_Company", "1", "rbtn_HolidayType", "Restricted", "txt_Description", "parade");
            Assert.Contains(Alert("Holiday Added Successfully."), add.Html);
            var id = Db.Scalar("SELECT HolidayId FROM Holidays WHERE HolidayName='Republic " + Run + "' AND HolidayDate='" + Year + "-01-26' AND CompanyId=1 AND HolidayType='Restricted' AND RecordStatus=1");
            Assert.NotNull(id);

            Assert.Contains("<td>" + Year + "-01-26</td><td>Republic " + Run + "</td><td>Restricted</td><td>Default</td>", List("PublicHolidays.aspx", "Grid_Holiday").Html);
            var edit = GridSave("PublicHolidays.aspx", "Grid_Holiday", id.ToString(), "txt_Holiday", "Republic Day " + Run, "rbtn_HolidayType", "Mandatory");
            Assert.Contains(Alert("Holiday Updated Successfully."), edit.Html);
            Assert.Equal("Mandatory", Db.Scalar("SELECT HolidayType FROM Holidays WHERE HolidayId=" + id));

            Assert.Contains(Alert("Holiday Deleted Successfully."), Delete("PublicHolidays.aspx", "Grid_Holiday", id.ToString(), 7).Html);
            // Deletion keeps the row: RecordStatus becomes 0 and the name gets a Del_ prefix.
            Assert.Equal("Del_Republic Day " + Run, Db.Scalar("SELECT HolidayName FROM Holidays WHERE HolidayId=" + id + " AND RecordStatus=0"));
        }

        [Theory]
        [InlineData("", "Diwali", "Please select the Holiday Date")]
        [InlineData("-11-01", "", "Please enter the HolidayName.")]
        [InlineData("-10-02", "Other", "Holiday is already exists on this date for this company.")]
        public void PublicHolidayWithoutDateOrNameOrOnAnAllCompaniesHolidayIsRefused(string date, string name, string message)
        {
            // An all-companies holiday (CompanyId 0), added once per year however many cases run;
            // the third case shows it also blocks company 1 on that date.
            Db.Execute("INSERT INTO Holidays(HolidayName, HolidayDate, CompanyId, HolidayType, RecordStatus) SELECT 'Gandhi', '" + Year + "-10-02', 0, 'Mandatory', 1 FROM DUAL WHERE NOT EXISTS(SELECT 1 FROM Holidays WHERE HolidayDate='" + Year + "-10-02')");
            var b = GridSave("PublicHolidays.aspx", "Grid_Holiday", null, "dtp_Date", date.Length > 0 ? Year + date : "", "txt_Holiday", name, "drp_Company", "1");
            Assert.Contains(Alert(message), b.Html);
            // No refused case may have stored a row, whether with an empty date or in this run's
            // year.
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM Holidays WHERE HolidayName IN ('Diwali', '', 'Other') AND (HolidayDate IS NULL OR YEAR(HolidayDate)=" + Year + ")")));
        }

        [Fact]
        public void HolidayGroupHoldingHolidaysCannotBeDeleted()
        {
            Db.Execute("INSERT INTO HolidayGroups(HolidayGroupCode, HolidayGroupName) VALUES('HK" + Run + "', 'Kept " + Run + "')");
            var id = Db.Scalar("SELECT HolidayGroupId FROM HolidayGroups WHERE HolidayGroupCode='HK" + Run + "'");
            // The holiday refers to the group, which is what makes the group's deletion refused.
            Db.Execute("INSERT INTO Holidays(HolidayName, HolidayDate, CompanyId, HolidayGroupId, HolidayType, RecordStatus) VALUES('Onam', '" + Year + "-09-05', 1, " + id + ", 'Mandatory', 1)");
            Assert.Contains(Alert("Holidays exists in this HolidayGroup, You can not delete"), Delete("HolidayGroup.aspx", "Grid_HolidayGroup", id.ToString(), 5).Html);
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM HolidayGroups WHERE HolidayGroupId=" + id)));
        }

        [Fact]
        public void ImportHolidayListStoresTheCsvRowsAndNamesUnknownCompanies()
        {
            // The upload is multipart, so it is posted with a client of its own that keeps the
            // login cookie from TestLogin.ashx.
            var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
            client.GetAsync(Browser.Root + "TestLogin.ashx").Result.Dispose();
            var html = client.GetStringAsync(Browser.Root + "ImportHolidayList.aspx").Result;
            var form = new MultipartFormDataContent();
            // Hidden fields such as the view state go back with the post; the pattern expects
            // attributes in the order type, name, id, value.
            foreach (Match m in Regex.Matches(html, "type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            }
            form.Add(new StringContent("Import"), "btn_Import");
            // Dates are dd/MM/yyyy. The third row names an unknown company and is refused, so two
            // of the three rows are imported.
            var csv = "CompanySName,HolidayDate,HolidayName,HolidayType,HolidayGroupCode,Description\r\nAll,01/05/" + Year + ",May Day,M,HI" + Run + ",labour\r\nDefault,25/12/" + Year + ",Christmas,R,,\r\nNo" + Run + ",01/06/" + Year + ",Lost,M,,\r\n";
            form.Add(new ByteArrayContent(System.Text.Encoding.UTF8.GetBytes(csv)), "fleup_Path", "holidays.csv");
            html = client.PostAsync(Browser.Root + "ImportHolidayList.aspx", form).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("Total 2 Holiday Details Imported Successfully.", html);
            Assert.Contains("Company - No" + Run + " is no exists", html);
            // GROUP_CONCAT takes names in date order; June is included only to show the refused
            // row was not stored.
            Assert.Equal("May Day,Christmas", Db.Scalar("SELECT GROUP_CONCAT(HolidayName ORDER BY HolidayDate) FROM Holidays WHERE YEAR(HolidayDate)=" + Year + " AND MONTH(HolidayDate) IN (5,6,12)"));
            // "All" is stored as CompanyId 0 and type M as Mandatory, linked to the group named in
            // the CSV.
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM Holidays h JOIN HolidayGroups g ON g.HolidayGroupId=h.HolidayGroupId WHERE g.HolidayGroupCode='HI" + Run + "' AND h.CompanyId=0 AND h.HolidayType='Mandatory'")));
        }

        [Fact]
        public void CustomersAndTheirProjectsAreAddedEditedAndDeletedThroughTheGridForms()
        {
            Assert.Contains(Alert("Customer Added Successfully."), GridSave("Customers.aspx", "Grid_Customer", null, "txt_Name", "Acme " + Run, "txt_Description", "wholesale").Html);
            var customer = Db.Scalar("SELECT CustomerId FROM Customers WHERE CustomerName='Acme " + Run + "'").ToString();
            Assert.Contains(Alert("Customer Updated Successfully."), GridSave("Customers.aspx", "Grid_Customer", customer, "txt_Description", "retail").Html);
            Assert.Equal("retail", Db.Scalar("SELECT Description FROM Customers WHERE CustomerId=" + customer));

            // A project admin must be an employee, so one is added for the project form.
            Db.Execute("INSERT INTO Employees(EmployeeName, EmployeeCode, CompanyId, RecordStatus) VALUES('Admin " + Run + "', 'PA" + Run + "', 1, 1)");
            var admin = Db.Scalar("SELECT EmployeeId FROM Employees WHERE EmployeeCode='PA" + Run + "'").ToString();
            Assert.Contains(Alert("Project Added Successfully."), GridSave("Projects.aspx", "Grid_Project", null, "drp_CustomerName", customer, "txt_Name", "Shop " + Run, "drp_ProjectAdmin", admin, "txt_Description", "web").Html);
            var project = Db.Scalar("SELECT ProjectId FROM Projects WHERE ProjectName='Shop " + Run + "' AND CustomerId=" + customer + " AND ProjectAdminId=" + admin).ToString();
            Assert.Contains("<td>Shop " + Run + "</td><td>Acme " + Run + "</td><td>Admin " + Run + "</td>", List("Projects.aspx", "Grid_Project").Html);
            Assert.Contains(Alert("Project Updated Successfully."), GridSave("Projects.aspx", "Grid_Project", project, "txt_Name", "Shop v2 " + Run).Html);
            Assert.Equal("Shop v2 " + Run, Db.Scalar("SELECT ProjectName FROM Projects WHERE ProjectId=" + project));

            // A customer holding a project can't be deleted, so the project goes first and the
            // customer after it.
            Assert.Contains(Alert("Customer Projects exixts, You can not delete"), Delete("Customers.aspx", "Grid_Customer", customer, 4).Html);
            Assert.Contains(Alert("Project Deleted Successfully."), Delete("Projects.aspx", "Grid_Project", project, 6).Html);
            Assert.Contains(Alert("Customer Deleted Successfully."), Delete("Customers.aspx", "Grid_Customer", customer, 4).Html);
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM Customers WHERE CustomerId=" + customer)));
        }

        [Fact]
        public void CustomerAndProjectNamesAreRequiredAndUnique()
        {
            Db.Execute("INSERT INTO Customers(CustomerName) VALUES('Dup " + Run + "')");
            var customer = Db.Scalar("SELECT CustomerId FROM Customers WHERE CustomerName='Dup " + Run + "'").ToString();
            Db.Execute("INSERT INTO Projects(CustomerId, ProjectName) VALUES(" + customer + ", 'Dup " + Run + "')");
            // A name of only a space counts as empty.
            Assert.Contains(Alert("Please enter the Customer name."), GridSave("Customers.aspx", "Grid_Customer", null, "txt_Name", " ").Html);
            Assert.Contains(Alert("Customer Name is already exists"), GridSave("Customers.aspx", "Grid_Customer", null, "txt_Name", "Dup " + Run).Html);
            Assert.Contains(Alert("Please enter the Project name."), GridSave("Projects.aspx", "Grid_Project", null, "drp_CustomerName", customer, "txt_Name", "").Html);
            Assert.Contains(Alert("Project Name is already exists for this Customer"), GridSave("Projects.aspx", "Grid_Project", null, "drp_CustomerName", customer, "txt_Name", "Dup " + Run).Html);
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM Customers WHERE CustomerName='Dup " + Run + "'")));
            Assert.Equal(1L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM Projects WHERE ProjectName='Dup " + Run + "'")));
        }

        [Fact]
        public void AttendanceMonthAddedThroughThePopupIsListedEditedAndDeleted()
        {
            // The month is posted as yyyy-MM and stored as its first day.
            Assert.Contains("CloseAndRebind();", Popup("AddEditAttMonthDetails.aspx?PayrollMonthId=0", "dtp_PayrollMonth", Year + "-03", "dtp_PayrollBeginDate", Year + "-02-26", "dtp_PayrollEndDate", Year + "-03-25", "chk_IsAttendanceLocked", "on").Html);
            var id = Db.Scalar("SELECT PayrollMonthId FROM PRoll_Month WHERE PayrollMonth='" + Year + "-03-01' AND PayrollBeginDate='" + Year + "-02-26' AND PayrollEndDate='" + Year + "-03-25' AND IsAttendanceLocked=1");
            Assert.NotNull(id);
            // The lock box is not posted here and an unticked box sends nothing, so the edit
            // clears the lock; the count below checks both the end date and the lock.
            var b = Popup("AddEditAttMonthDetails.aspx?PayrollMonthId=" + id, "dtp_PayrollEndDate", Year + "-03-24");
            Assert.Contains("CloseAndRebind();", b.Html);
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM PRoll_Month WHERE PayrollMonthId=" + id + " AND (PayrollEndDate<>'" + Year + "-03-24' OR IsAttendanceLocked<>0)")));

            b = List("AttendanceMonth.aspx", "Grid_AttMonth");
            Assert.Contains(">Attendance Month Begin Date</a></th>", b.Html);
            Assert.Contains("<td>Mar-" + Year + "</td><td>" + Year + "-02-26</td><td>" + Year + "-03-24</td>", b.Html);
            Assert.Contains(Alert("Month Deleted Successfully."), Delete("AttendanceMonth.aspx", "Grid_AttMonth", id.ToString(), 6).Html);
            Assert.Equal(0L, Convert.ToInt64(Db.Scalar("SELECT COUNT(*) FROM PRoll_Month WHERE PayrollMonthId=" + id)));
        }

        [Fact]
        public void CustomHeaderTextListsTheCaptionsFromWebConfig()
        {
            var b = Open("CustomHeaderText.aspx");
            Assert.Contains("<td>EmployeeCustomText</td><td>Employee</td>", b.Html);
            // The page lists exactly 13 captions ending in CustomText.
            Assert.Equal(13, Regex.Matches(b.Html, "<td>\\w+CustomText</td>").Count);
        }

        [Fact]
        public void FooterDetailsShowsAndKeepsTheVendorDetailsForTheRunningSite()
        {
            var b = Open("FooterDetails.aspx");
            var name = Regex.Match(b.Html, "value=\"([^\"]*)\" name=\"txt_CompanyName\"").Groups[1].Value;
            Assert.Equal("torraNia Smart Office", name);
            b.Post(Values("txt_CompanyName", "Vendor " + Run), button: "btn_Save");
            Assert.Contains(Alert("Vendor Details Changed Successfully."), b.Html);
            Assert.Contains("value=\"Vendor " + Run + "\" name=\"txt_CompanyName\"", Open("FooterDetails.aspx").Html);
            // Saves the original name back from a fresh page, so later runs still find the
            // expected vendor name.
            Popup("FooterDetails.aspx", "txt_CompanyName", name);
        }

        [Fact]
        public void AboutUsShowsTheVersionAndActivationCodeOfTheSession()
        {
            var b = Open("AboutUs.aspx");
            Assert.Matches("<span id=\"About1_lbl_Version\">[^<]*\\d", b.Html);
            // The activation code is shown as ActivationCode= followed by digits.
            Assert.Matches("<span id=\"About1_lbl_ActivationCode\">ActivationCode=\\d+</span>", b.Html);
        }
    }
}
