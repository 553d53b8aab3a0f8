using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace eTimeMate.Tests
{
    // Organisation masters: categories, departments, company, locations, employment statuses, job titles.
    public class MastersTests
    {
        /// <summary>
        /// Six digits, because the upper bound is exclusive. It is drawn once per class and
        /// appended to every name and code a test stores, so runs against the same database do not
        /// collide.
        /// </summary>
        private static readonly string Run = new Random().Next(100000, 999999).ToString();

        /// <summary>
        /// Turns whatever numeric scalar comes back into a long, so asserts can compare with 1L or
        /// 0L.
        /// </summary>
        private static long Count(string sql) => Convert.ToInt64(Db.Scalar(sql));

        // Opens a pop-up add/edit page and saves the given values with its Save button.
        private static Browser Popup(string page, Dictionary<string, string> values)
        {
            var b = Browser.Admin();
            // The page is loaded first so the save posts back to it.
            b.Get(page);
            b.Post(values, button: "btn_Save");
            return b;
        }

        // Opens a grid page, its insert form (command item "Add ..."), and saves the form's fields given by control id.
        private static Browser GridAdd(string page, string grid, Dictionary<string, string> fields, Browser b = null)
        {
            // When a browser is passed in, its page is already open and page is not used, so
            // callers pass null.
            if (b == null)
            {
                b = Browser.Admin();
                b.Get(page);
            }
            // Firing the command item's insert button opens the form. b.Name must be called after
            // it, because it resolves control ids against the form that post returned.
            b.Post(new Dictionary<string, string>(), eventTarget: grid + "$ctl00$cmd$btnInitInsert");
            b.Post(fields.ToDictionary(f => b.Name(f.Key), f => f.Value), button: b.Name("btnUpdate"));
            return b;
        }

        // The item id (i0, i1...) of the grid row holding the given cell text.
        private static string Row(Browser b, string grid, string cell) =>
            Regex.Match(b.Html, "<tr id=\"" + grid + "_ctl00_(i\\d+)\"(?:(?!</tr>).)*<td[^>]*>" + Regex.Escape(cell) + "</td>", RegexOptions.Singleline).Groups[1].Value;

        /// <summary>
        /// An image button is pressed by posting its click point as name.x and name.y. For example,
        /// row i3, column 4 of Grid_Category posts Grid_Category$ctl00$i3$c4.x and .y.
        /// </summary>
        private static void Delete(Browser b, string grid, string row, int column) =>
            b.Post(new Dictionary<string, string> { [grid + "$ctl00$" + row + "$c" + column + ".x"] = "1", [grid + "$ctl00$" + row + "$c" + column + ".y"] = "1" });

        [Fact]
        public void CategoriesAspxListsTheSeededDefaultCategory()
        {
            var b = Browser.Admin();
            b.Get("Categories.aspx");
            // Id 1 is the seeded Default category, which the grid lists with its id in a hidden
            // last cell.
            Assert.Equal("Default", Db.Scalar("SELECT CategorySName FROM Categories WHERE CategoryId=1"));
            Assert.Contains("ShowEditForm(&#39;1&#39;", b.Html);
            Assert.Matches("<td>Default</td><td>Default</td><td style=\"display:none;\">1</td>", b.Html);
        }

        [Fact]
        public void CategoryAddedThroughThePopupIsStoredListedEditedAndDeleted()
        {
            var save = Popup("AddEditCategoryDetails.aspx?CategoryId=0", new Dictionary<string, string>
            {
                ["txt_CategotyName"] = "Staff " + Run, ["txt_ShortName"] = "ST" + Run, ["txt_MinOT"] = "15",
                ["chk_IsWeeklyOff1"] = "on", ["drp_WeeklyOff1"] = "Sunday", ["drp_OTFormula"] = "Out Punch - Shift End Time",
            });
            Assert.Contains("CloseAndRebind();", save.Html);
            var id = Db.Scalar("SELECT CategoryId FROM Categories WHERE CategorySName='ST" + Run + "'");
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM Categories WHERE CategoryId=" + id + " AND MinOT=15 AND IsWeeklyOff1=1 AND WeeklyOff1Day='Sunday' AND OTFormula='Out Punch - Shift End Time' AND RecordStatus=1"));

            // Only MinOT is posted on the edit, and only MinOT is checked afterwards.
            var edit = Popup("AddEditCategoryDetails.aspx?CategoryId=" + id, new Dictionary<string, string> { ["txt_MinOT"] = "30" });
            Assert.Contains("CloseAndRebind();", edit.Html);
            Assert.Equal(30L, Count("SELECT MinOT FROM Categories WHERE CategoryId=" + id));

            var b = Browser.Admin();
            b.Get("Categories.aspx");
            Assert.Contains("ShowEditForm(&#39;" + id + "&#39;", b.Html);
            // Row matches the whole cell text, so id 5 does not pick a row showing 15. The hidden
            // id cell lets the id serve as the row key, and an unmatched text gives an empty row
            // id.
            Delete(b, "Grid_Category", Row(b, "Grid_Category", id.ToString()), 4);
            Assert.DoesNotContain("ST" + Run, b.Html);
            // Deletion is soft: the row stays with RecordStatus 0 and its short name gains a Del_
            // prefix, while the grid stops listing it.
            Assert.Equal("Del_ST" + Run, Db.Scalar("SELECT CategorySName FROM Categories WHERE CategoryId=" + id + " AND RecordStatus=0"));
        }

        [Fact]
        public void DepartmentAddedThroughThePopupIsStoredListedAndDeleted()
        {
            var save = Popup("AddEditDepartmentDetails.aspx?DepartmentId=0", new Dictionary<string, string>
            {
                ["txt_Name"] = "Production " + Run, ["txt_ShortName"] = "PR" + Run, ["txt_Description"] = "Shop floor",
            });
            Assert.Contains("CloseAndRebind();", save.Html);
            var id = Db.Scalar("SELECT DepartmentId FROM Departments WHERE DepartmentSName='PR" + Run + "' AND DepartmentFName='Production " + Run + "' AND Description='Shop floor'");

            var b = Browser.Admin();
            b.Get("Departments.aspx");
            Assert.Contains("<td>Production " + Run + "</td>", b.Html);
            Assert.Contains("ShowEditForm(&#39;" + id + "&#39;", b.Html);
            Delete(b, "Grid_Department", Row(b, "Grid_Department", id.ToString()), 5);
            Assert.Contains("Department Deleted Successfully.", b.Html);
            Assert.DoesNotContain("Production " + Run, b.Html);
            // Departments are soft-deleted too, and Count reads the RecordStatus of the kept row.
            Assert.Equal(0L, Count("SELECT RecordStatus FROM Departments WHERE DepartmentId=" + id));

            // An apostrophe in the name and a # in the description must come back unchanged.
            // CONCAT_WS joins both columns with '|' so one comparison covers them.
            Assert.Contains("CloseAndRebind();", Popup("AddEditDepartmentDetails.aspx?DepartmentId=0", new Dictionary<string, string> { ["txt_Name"] = "Men's Wear " + Run, ["txt_ShortName"] = "MW" + Run, ["txt_Description"] = "Gate #2" }).Html);
            Assert.Equal("Men's Wear " + Run + "|Gate #2", Db.Scalar("SELECT CONCAT_WS('|', DepartmentFName, Description) FROM Departments WHERE DepartmentSName='MW" + Run + "'"));
            // This row is removed directly, unlike the one deleted through the grid above.
            Db.Execute("DELETE FROM Departments WHERE DepartmentSName='MW" + Run + "'");
        }

        [Fact]
        public void CompanySavedThroughThePopupIsStoredAndReloadedForEdit()
        {
            var save = Popup("AddEditCompanyDetails.aspx?CompanyId=0", new Dictionary<string, string>
            {
                ["txt_CompanyName"] = "Acme " + Run, ["txt_ShortName"] = "AC" + Run, ["txt_eMail"] = "info@acme.test",
                ["txt_WebSite"] = "acme.test", ["chk_CompanyIsVisible"] = "on", ["txt_Length"] = "4",
            });
            Assert.Contains("CloseAndRebind();", save.Html);
            var id = Db.Scalar("SELECT CompanyId FROM Companies WHERE CompanySName='AC" + Run + "' AND CompanyFName='Acme " + Run + "' AND CompanyeMail='info@acme.test' AND CompanyIsVisible=1 AND Length='4'");

            var b = Browser.Admin();
            b.Get("AddEditCompanyDetails.aspx?CompanyId=" + id);
            Assert.Contains("value=\"Acme " + Run + "\"", b.Html);
            // The logo path is built from the short name, with a time query string after it. For
            // example, AC123456 gives /Company Logos/AC123456.jpg.
            Assert.Contains("src=\"/Company Logos/AC" + Run + ".jpg?time=", b.Html);
        }

        [Fact]
        public void LocationAddedInTheGridIsStoredAndListed()
        {
            var b = GridAdd("Location.aspx", "Grid_LocationsName", new Dictionary<string, string> { ["txt_LocationName"] = "Pune " + Run, ["txt_LocationCode"] = "P" + Run });
            Assert.Contains("Location Saved Successfully.", b.Html);
            // A location added in the grid with no workflow chosen is stored with
            // LeaveApprovalWorkFlowId 0.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM Locations WHERE LocationName='Pune " + Run + "' AND LocationCode='P" + Run + "' AND LeaveApprovalWorkFlowId=0"));
            // After the save the insert form is closed, so its textbox is no longer rendered.
            Assert.DoesNotContain("txt_LocationName", b.Html);
            b.Get("Location.aspx");
            Assert.Contains("<td>Pune " + Run + "</td><td>P" + Run + "</td>", b.Html);
            Db.Execute("DELETE FROM Locations WHERE LocationCode='P" + Run + "'");
        }

        [Fact]
        public void EmploymentStatusAddedInTheGridIsStoredListedAndDeleted()
        {
            var b = GridAdd("EmploymentStatus.aspx", "Grid_EmploymentStatus", new Dictionary<string, string> { ["txt_Name"] = "Probation " + Run });
            Assert.Contains("EmploymentStatus Saved Successfully.", b.Html);
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM EmploymentStatus WHERE Status='Probation " + Run + "'"));
            b.Get("EmploymentStatus.aspx");
            Delete(b, "Grid_EmploymentStatus", Row(b, "Grid_EmploymentStatus", "Probation " + Run), 2);
            Assert.Contains("EmploymentStatus Deleted Successfully.", b.Html);
            Assert.Equal(0L, Count("SELECT COUNT(*) FROM EmploymentStatus WHERE Status='Probation " + Run + "'"));
        }

        [Fact]
        public void JobTitleAddedInTheGridIsStoredAndListedDuplicatesAndEmptyNamesRefused()
        {
            var fields = new Dictionary<string, string> { ["txt_Name"] = "Operator " + Run, ["txt_Description"] = "Runs the line" };
            var b = GridAdd("JobTitles.aspx", "Grid_JobTitle", fields);
            Assert.Contains("JobTitle Added Successfully.", b.Html);
            // Passing b with no page saves again from the page the first save returned, and the
            // same name is refused.
            Assert.Contains("JobTitle Name is already exists", GridAdd(null, "Grid_JobTitle", fields, b).Html);
            fields["txt_Name"] = " ";
            // A name of one space counts as empty. The count below shows neither refused save
            // stored a row.
            Assert.Contains("Please enter the JobTitle name.", GridAdd(null, "Grid_JobTitle", fields, b).Html);
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM JobTitles WHERE JobTitleName='Operator " + Run + "' AND Description='Runs the line'"));
            b.Get("JobTitles.aspx");
            Assert.Contains("<td>Operator " + Run + "</td><td>Runs the line</td>", b.Html);
            Db.Execute("DELETE FROM JobTitles WHERE JobTitleName='Operator " + Run + "'");
        }

        [Theory]
        [InlineData("Categories.aspx", "Grid_Category", 4, "Default Category cannot be deleted.", "Categories WHERE CategoryId=1 AND CategorySName='Default'")]
        [InlineData("Departments.aspx", "Grid_Department", 5, "Default Department cannot be deleted.", "Departments WHERE DepartmentId=1 AND DepartmentSName='Default'")]
        public void DefaultRowCannotBeDeleted(string page, string grid, int deleteColumn, string message, string row)
        {
            var b = Browser.Admin();
            b.Get(page);
            // Row(b, grid, "1") finds the default row by its id cell. Columns 4 and 5 are the
            // delete columns of the two grids, as in the tests above.
            Delete(b, grid, Row(b, grid, "1"), deleteColumn);
            Assert.Contains(message, b.Html);
            // The default row must still be active after the refused delete.
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM " + row + " AND RecordStatus=1"));
        }

        [Theory]
        [InlineData("AddEditCategoryDetails.aspx?CategoryId=0", "txt_CategotyName", "Category Name is already exists", "Categories WHERE CategorySName")]
        [InlineData("AddEditDepartmentDetails.aspx?DepartmentId=0", "txt_Name", "Department Name is already exists", "Departments WHERE DepartmentSName")]
        [InlineData("AddEditCompanyDetails.aspx?CompanyId=0", "txt_CompanyName", "Company Name is already exists", "Companies WHERE CompanySName")]
        public void PopupRefusesADuplicateShortName(string page, string nameField, string message, string where)
        {
            // txt_eMail goes to every pop-up because the company page refuses a save without it.
            var values = new Dictionary<string, string> { [nameField] = "Dup " + Run, ["txt_ShortName"] = "D" + Run, ["txt_eMail"] = "a@b.test" };
            Assert.Contains("CloseAndRebind();", Popup(page, values).Html);
            // The second save keeps the short name and changes only the full name, so the refusal
            // rests on the short name. The count of 1 shows nothing more was stored.
            values[nameField] = "Other " + Run;
            var b = Popup(page, values);
            Assert.Contains(message, b.Html);
            Assert.DoesNotContain("CloseAndRebind();", b.Html);
            Assert.Equal(1L, Count("SELECT COUNT(*) FROM " + where + "='D" + Run + "'"));
            Db.Execute("DELETE FROM " + where + "='D" + Run + "'");
        }

        [Theory]
        [InlineData("AddEditCategoryDetails.aspx?CategoryId=0", "txt_CategotyName", "txt_ShortName", "", "Please enter the Category name.")]
        [InlineData("AddEditCategoryDetails.aspx?CategoryId=0", "txt_CategotyName", "txt_DeductLateByLeaveLateFor", "ten", "Please enter Deduct Leave if Late by as a valid numeric value.")]
        [InlineData("AddEditDepartmentDetails.aspx?DepartmentId=0", "txt_Name", "txt_Name", "", "Please enter the Department Full Name.")]
        [InlineData("AddEditCompanyDetails.aspx?CompanyId=0", "txt_CompanyName", "txt_eMail", "", "Please enter the Company eMail.")]
        public void PopupRefusesAMissingOrWrongField(string page, string nameField, string field, string value, string message)
        {
            // The [field] entry is assigned last, so when field repeats a key above, its test
            // value replaces the default. For example, field txt_Name with "" blanks the
            // department name.
            var values = new Dictionary<string, string> { [nameField] = "Bad " + Run, ["txt_ShortName"] = "B" + Run, ["txt_eMail"] = "a@b.test", [field] = value };
            if (field == "txt_DeductLateByLeaveLateFor")
            {
                // Selects the deduct-by-leave option of the LateBy group together with the
                // non-numeric value.
                values["LateBy"] = "rbtn_IsDeductLateByLeave";
            }
            var b = Popup(page, values);
            Assert.Contains(message, b.Html);
            Assert.DoesNotContain("CloseAndRebind();", b.Html);
        }

        // An edit opened and cancelled must not turn the next add into a rename of the edited row.
        [Theory]
        [InlineData("Location.aspx", "Grid_LocationsName", "txt_LocationName", "Locations WHERE LocationName")]
        [InlineData("EmploymentStatus.aspx", "Grid_EmploymentStatus", "txt_Name", "EmploymentStatus WHERE Status")]
        public void AddAfterACancelledEditKeepsTheEditedRow(string page, string grid, string field, string where)
        {
            var b = GridAdd(page, grid, new Dictionary<string, string> { [field] = "First " + Run });
            b.Get(page);
            // Posting the row's c0 cell opens its edit form, which is then cancelled. The add that
            // follows runs on the same browser.
            b.Post(new Dictionary<string, string>(), eventTarget: grid + "$ctl00$" + Row(b, grid, "First " + Run) + "$c0");
            b.Post(new Dictionary<string, string>(), button: b.Name("btnCancel"));
            GridAdd(page, grid, new Dictionary<string, string> { [field] = "Second " + Run }, b);
            // Two rows means the cancelled edit left First unchanged and Second was added beside
            // it.
            Assert.Equal(2L, Count("SELECT COUNT(*) FROM " + where + " IN ('First " + Run + "', 'Second " + Run + "')"));
            Db.Execute("DELETE FROM " + where + " IN ('First " + Run + "', 'Second " + Run + "')");
        }
    }
}
