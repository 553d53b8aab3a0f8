using Xunit;

namespace eTimeMate.Tests
{
    public class MainTests
    {
        [Fact]
        public void MainGreetsTheAdministratorAndLinksTheMasterPages()
        {
            var browser = Browser.Admin();
            Assert.EndsWith("Main.aspx", browser.Url);
            Assert.Contains("Welcome admin", browser.Html);
            // The master links target the ContentFrame frame, so those pages open inside
            // Main.aspx.
            Assert.Contains("href=\"/Categories.aspx\" target=\"ContentFrame\"", browser.Html);
            Assert.Contains("href=\"/Departments.aspx\" target=\"ContentFrame\"", browser.Html);
        }
    }
}
