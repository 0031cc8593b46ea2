/*
 * Covers logging in and sessions for the account types stored in O_E_Log1. The tests check where
 * each type lands, that a wrong password or an empty id is refused, that logout ends access to
 * guarded pages, and that a password can be changed. NewLogin seeds an account of the given Type
 * with password pw1, and each test uses its own Browser.
 */
using Xunit;

namespace OnlineExam.Tests
{
    public class LoginTests
    {
        /// <summary>A login of the given type ("admin", "Teacher", "user") with password pw1.</summary>
        public static string NewLogin(string type)
        {
            var id = Db.Unique("t");
            Db.Sql($"INSERT INTO O_E_Log1(id, _password, Type, name, Status) VALUES('{id}', 'pw1', '{type}', 'Name {id}', 'Y')");
            return id;
        }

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

        [Fact]
        public void AdminLandsOnTheDashboardWithTotals()
        {
            // Counting students first gives a lower bound, and the dashboard total is compared
            // with >= because other rows of Type user may be added meanwhile.
            var before = int.Parse(Db.Sql("SELECT COUNT(*) FROM O_E_Log1 WHERE Type='user'"));
            NewLogin("user");
            var b = Browser.Login("admin", "admin123");
            Assert.EndsWith("/AdminPanel/Default.aspx", b.Url.AbsolutePath);
            // Reads the number shown in the txttotstu element.
            var students = int.Parse(System.Text.RegularExpressions.Regex.Match(b.Html, "txttotstu\">(\\d+)<").Groups[1].Value);
            Assert.True(students >= before + 1);
            Assert.Contains("Upload_Logins.aspx", b.Html);
        }

        [Fact]
        public void TeacherLandsOnTheDashboardWithoutTheAdminLinks()
        {
            var b = Browser.Login(NewLogin("Teacher"), "pw1");
            Assert.EndsWith("/AdminPanel/Default.aspx", b.Url.AbsolutePath);
            // A teacher sees the question link but not the upload-logins or publish-result links
            // that the admin dashboard shows.
            Assert.Contains("CreateQuestion.aspx", b.Html);
            Assert.DoesNotContain("Upload_Logins.aspx", b.Html);
            Assert.DoesNotContain("Publish_Result.aspx", b.Html);
        }

        [Fact]
        public void StudentLandsOnTheStudentPageFromEitherPairOfBoxes()
        {
            var id = NewLogin("user");
            var b = new Browser();
            b.Get("Default.aspx");
            // Default.aspx has a second pair of boxes posted by Button1; both that pair and the
            // usual login must land a student on the student page.
            b.Post("Button1", ("txtusername2", id), ("txtpassword2", "pw1"));
            Assert.EndsWith("/Student/Default.aspx", b.Url.AbsolutePath);
            Assert.EndsWith("/Student/Default.aspx", Browser.Login(id, "pw1").Url.AbsolutePath);
        }

        [Theory]
        [InlineData("admin", "wrong")]
        [InlineData("", "admin123")]
        public void AWrongPasswordOrAnEmptyIdIsRefused(string id, string password)
        {
            var b = Browser.Login(id, password);
            Assert.EndsWith("/Default.aspx", b.Url.AbsolutePath);
            Assert.DoesNotContain("/AdminPanel/", b.Url.AbsolutePath);
            // The empty id is refused with the same message as the wrong password.
            Assert.Contains("Id And/Or Password may be Incorrect !", b.Html);
        }

        [Theory]
        [InlineData("admin", "AdminPanel/Default.aspx")]
        [InlineData("user", "Student/Change_Password.aspx")]
        [InlineData("user", "Student/StudentInbox.aspx")]
        public void LogoutEndsTheSession(string type, string guardedPage)
        {
            var b = Browser.Login(NewLogin(type), "pw1");
            b.Get(guardedPage);
            Assert.EndsWith(guardedPage, b.Url.AbsolutePath);
            // LinkButton1 is the logout link; after it the same guarded page sends the browser
            // back to the login page.
            b.Event(b.Name("LinkButton1"));
            Assert.Equal("/Default.aspx", b.Url.AbsolutePath);
            b.Get(guardedPage);
            Assert.Equal("/Default.aspx", b.Url.AbsolutePath);
        }

        [Theory]
        [InlineData("admin", "Admin/ChangePassword.aspx")]
        [InlineData("user", "Student/Change_Password.aspx")]
        public void AChangedPasswordLogsInAndTheOldOneNoLonger(string type, string page)
        {
            var id = NewLogin(type);
            var b = Browser.Login(id, "pw1");
            b.Get(page);
            // The wrong current password is refused first, which leaves pw1 valid for the second
            // post.
            b.Post("ChangePasswordPushButton", ("CurrentPassword", "nope"), ("NewPassword", "pw2"), ("ConfirmNewPassword", "pw2"));
            Assert.Contains("Password does not match with our database records.", b.Html);
            b.Post("ChangePasswordPushButton", ("CurrentPassword", "pw1"), ("NewPassword", "pw2"), ("ConfirmNewPassword", "pw2"));
            Assert.Contains("Password has been changed successfully.", b.Html);
            // After the change, pw1 shows the refusal message and pw2 does not.
            Assert.Contains("Id And/Or Password may be Incorrect !", Browser.Login(id, "pw1").Html);
            Assert.DoesNotContain("Id And/Or Password may be Incorrect !", Browser.Login(id, "pw2").Html);
        }
    }
}
