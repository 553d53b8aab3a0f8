using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace eTimeMate.Tests
{
    public class LoginTests
    {
        [Theory]
        [InlineData("", "admin", "Please enter Login Name")]
        [InlineData("admin", "", "Please enter Login Password")]
        [InlineData("admin", "wrong", "Please enter valid LoginName and Password")]
        public void LoginPageAnswersWithTheCodesMessage(string login, string password, string message)
        {
            var browser = new Browser();
            browser.Get("Default.aspx");
            browser.Post(new Dictionary<string, string> { ["txt_Login"] = login, ["txt_Password"] = password }, button: "btn_Login");
            // Matching from "alert('" ties the text to the alert call, so the same words elsewhere
            // in the page do not pass.
            Assert.Contains("alert('" + message, browser.Html);
            Assert.EndsWith("Default.aspx", browser.Url);
        }

        // Four clients at once, 50 times each: log in (the page redirects), then reopen a monthly roster, whose page
        // catches the exception of its day loop; no answer may be an error page.
        [Fact]
        public void ClientsLoggingInAtOnceAndOpeningPagesGetNoServerError()
        {
            // Ticks make the roster name unique, so the lookup below returns only this run's row.
            var name = "Load " + System.DateTime.Now.Ticks;
            Db.Execute("INSERT INTO ShiftRoster (ShiftRotationMasterName, SHIFTROTATIONTYPE, BeginDay, EndDay, ShiftId1) VALUES ('" + name + "', 'Monthly', '2026-04-01', '2026-04-30', 1)");
            var id = Db.Scalar("SELECT ShiftRotationMasterId FROM ShiftRoster WHERE ShiftRotationMasterName='" + name + "'");
            // .Result waits for all four clients, and their lists of wrong pages are flattened
            // into one.
            var failures = Task.WhenAll(Enumerable.Range(0, 4).Select(_ => Task.Run(() =>
            {
                var wrong = new List<string>();
                for (int i = 0; i < 50; i++)
                {
                    // Each pass starts from a new Browser and so goes through the login again.
                    var browser = new Browser();
                    browser.Get("Default.aspx");
                    browser.Post(new Dictionary<string, string> { ["txt_Login"] = "admin", ["txt_Password"] = "admin" }, button: "btn_Login");
                    if (!browser.Url.EndsWith("Main.aspx")) wrong.Add(browser.Html);
                    if (!browser.Get("AddEditShiftRoster.aspx?ShiftRotationMasterId=" + id).Contains(name)) wrong.Add(browser.Html);
                }
                return wrong;
            }))).Result.SelectMany(w => w).ToList();
            // Cleanup runs before the assertion, so a failed Assert.Empty still removes the roster
            // row.
            Db.Execute("DELETE FROM ShiftRoster WHERE ShiftRotationMasterId=" + id);
            Assert.Empty(failures);
        }
    }
}
