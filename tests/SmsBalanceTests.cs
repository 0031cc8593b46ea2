/*
 * Tests the admin page AdminPanel/Default16.aspx, which shows a balance. With the account in
 * web.config, the page shows 1000. With the password in web.config replaced, it shows a 401
 * refusal. The second test rewrites web.config and restores it in a finally block, then waits for
 * the app to serve logins again.
 */
using Xunit;

namespace OnlineExam.Tests
{
    public class SmsBalanceTests
    {
        /// <summary>
        /// The application's own web.config. The refusal test edits it in place and writes back the
        /// text it read.
        /// </summary>
        static readonly string WebConfig = Path.Combine(Folders.App, "web.config");

        [Fact]
        public void AdminSeesTheBalance()
        {
            var b = Browser.Login("admin", "admin123");
            b.Get("AdminPanel/Default16.aspx");
            Assert.Matches("<span id=\"[^\"]*Label2\">1000</span>", b.Html);
        }

        [Fact]
        public void AWrongAccountShowsTheRefusal()
        {
            var config = File.ReadAllText(WebConfig);
            try
            {
                File.WriteAllText(WebConfig, config.Replace("pass=demo123", "pass=wrong"));
                var b = new Browser();
                // After web.config changes the test cannot load the page just once. It polls, at
                // most 30 times one second apart, until the page shows "(401)".
                for (var i = 0; i < 30 && !b.Html.Contains("(401)"); i++)
                {
                    Thread.Sleep(1000);
                    b = Browser.Login("admin", "admin123");
                    b.Get("AdminPanel/Default16.aspx");
                }
                Assert.Contains("(401) Unauthorized", b.Html);
                Assert.DoesNotMatch("Label2\">1000<", b.Html);
            }
            finally
            {
                File.WriteAllText(WebConfig, config);
                // Waits until an admin login again reaches a page containing "txttotstu", so that
                // later tests meet a running app.
                for (var i = 0; i < 30 && !Browser.Login("admin", "admin123").Html.Contains("txttotstu"); i++) Thread.Sleep(1000);
                Thread.Sleep(1000);
            }
        }
    }
}
