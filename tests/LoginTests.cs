using Xunit;

namespace OnlineExam.Tests
{
    public class LoginTests
    {
        [Fact]
        public void LoginPageShowsTheForm()
        {
            var b = new Browser();
            b.Get("Default.aspx");
            Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);
            Assert.Contains("txtusername", b.Html);
            Assert.Contains("txtpassword", b.Html);
            Assert.Contains("name=\"btn\"", b.Html);
        }
    }
}
