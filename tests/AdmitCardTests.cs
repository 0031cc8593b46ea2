/*
 * Checks the student admit card on its three pages. NewStudent seeds a student, a photo and,
 * optionally, an exam mapped to that student. Each test logs in with the seeded password and
 * drives pages through the returned Browser. The tests cover that a mapped exam shows its date,
 * time and the student's name, that each page's button returns a PDF, that a student with no
 * mapped exam sees an empty card, and that anonymous visits go to the login page.
 */
using Xunit;

namespace OnlineExam.Tests
{
    public class AdmitCardTests
    {
        /// <summary>A student (password "pw"), with a photo in ~/Uploads/ named as Admin/EditStudent names it and, if asked, an exam on 17-05-2031 at 10:30 AM.</summary>
        static string NewStudent(bool withExam = true)
        {
            string regno = Db.Unique("adm"), exam = Db.Unique("EXA");
            Db.Sql($"INSERT INTO O_E_Log1 (id, name, fathernm, dob, _password, Type, Status, Photo) VALUES ('{regno}', 'Card {regno}', 'Father {regno}', '01-02-2005', 'pw', 'user', 'Y', 'Photo_Of{regno}.png')");
            // Without this exam row and its Mapp_Student_Exam link the student has no card, which
            // AStudentWithoutAnExamSeesNoCard relies on.
            if (withExam)
                Db.Sql($@"INSERT INTO Master_tblExam (ExamId, Exam, ExamDate, ExamTime, Duration, ExamCenter) VALUES ('{exam}', 'Exam {exam}', '2031-05-17', '10:30 AM', 60, 'Hall A');
INSERT INTO Mapp_Student_Exam (ExamId, RegNo) VALUES ('{exam}', '{regno}');");
            // The copy's name must equal the Photo column value Photo_Of{regno}.png; true
            // overwrites any file already there.
            File.Copy(Path.Combine(Folders.App, "Images/Logo.png"), Path.Combine(Folders.App, "Uploads", "Photo_Of" + regno + ".png"), true);
            return regno;
        }

        [Fact]
        public void AStudentWithAnExamSeesTheCardWithItsDateAndTime()
        {
            var regno = NewStudent();
            var b = Browser.Login(regno, "pw");
            // Both pages must show the stored date 2031-05-17 written day-first as 17-05-2031, and
            // the stored time text unchanged.
            foreach (var page in new[] { "Student/WebForm2.aspx", "admitcard.aspx" })
            {
                b.Get(page);
                Assert.Contains("17-05-2031", b.Html);
                Assert.Contains("10:30 AM", b.Html);
                Assert.Contains("Card " + regno, b.Html);
            }
        }

        [Theory]
        [InlineData("Student/WebForm2.aspx", "btnExport", true)]
        [InlineData("admitcard.aspx", "Button1", true)]
        [InlineData("Student/AdmitCard.aspx", "ContentPlaceHolder1$Button1", false)]
        public void TheCardDownloadsAsAPdf(string page, string button, bool holdsTheName)
        {
            var regno = NewStudent();
            var b = Browser.Login(regno, "pw");
            b.Get(page);
            b.Post(button);
            // The body must open with the PDF header, so the button sends a document rather than
            // the page's HTML.
            Assert.StartsWith("%PDF", b.Html);
            Assert.Contains("Admit Card", Pdf.Text(b.Bytes));
            Assert.Equal(holdsTheName, Pdf.Text(b.Bytes).Contains("(Card " + regno + ")"));
        }

        [Theory]
        [InlineData("Student/WebForm2.aspx", "btnExport")]
        [InlineData("admitcard.aspx", "Button1")]
        [InlineData("Student/AdmitCard.aspx", "ContentPlaceHolder1$Button1")]
        public void TheCardPdfEndsWithThePdf(string page, string button)
        {
            var b = Browser.Login(NewStudent(), "pw");
            b.Get(page);
            b.Post(button);
            // TrimEnd tolerates trailing whitespace only; any page HTML after the end-of-file
            // marker fails the test.
            Assert.EndsWith("%%EOF", b.Html.TrimEnd());
        }

        [Fact]
        public void AStudentWithoutAnExamSeesNoCard()
        {
            var regno = NewStudent(withExam: false);
            var b = Browser.Login(regno, "pw");
            b.Get("admitcard.aspx");
            // With no mapped exam the registration-number label renders empty.
            Assert.Contains("<span id=\"lblregno\"></span>", b.Html);
            Assert.DoesNotContain("Card " + regno, b.Html);
            b.Get("Admit_Card_Print.aspx");
            Assert.Contains("No admit card to show.", b.Html);
            Assert.DoesNotContain("office_lblregno", b.Html);
            b.Get("Student/WebForm2.aspx");
            Assert.Contains("<h3>Admit Card</h3>", b.Html);
        }

        [Theory]
        [InlineData("admitcard.aspx")]
        [InlineData("Student/AdmitCard.aspx")]
        [InlineData("Student/WebForm2.aspx")]
        public void WithoutALoginTheCardGoesToTheLogin(string page)
        {
            var b = new Browser();
            b.Get(page);
            // Each card page sends an anonymous visitor to the login page at the site root.
            Assert.Equal("/Default.aspx", b.Url.AbsolutePath);
        }
    }
}
