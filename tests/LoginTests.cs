using System.Collections.Generic;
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
            Assert.Contains("alert('" + message, browser.Html);
            Assert.EndsWith("Default.aspx", browser.Url);
        }
    }
}
