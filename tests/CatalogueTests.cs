/*
 * Drives the admin catalogue pages through a logged-in admin browser. Each section adds a record
 * with the page's save button, reads the status label, then finds the new row in the grid by its
 * unique text and edits or deletes it through that row's postback link. Refusals are checked both
 * by the message and by counting rows in the tables behind the pages. Several tests depend on page
 * state carried between requests: an edit loaded by one event is saved by the next post, and after
 * an update the same button adds again.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace OnlineExam.Tests
{
    /// <summary>The admin's catalogues: courses, subjects, paragraphs, notices, merit list, test schedule, enquiries.</summary>
    public class CatalogueTests
    {
        static Browser Open(string page)
        {
            // Every helper opens a fresh admin login, so tests do not share a session.
            var b = Browser.Login("admin", "admin123");
            b.Get(page);
            return b;
        }

        /// <summary>The __doPostBack target of a grid row's link (lnkedit/lnkdelete), the row found by its text.</summary>
        static string Link(Browser b, string row, string link)
        {
            // Takes the first table row whose HTML contains the text, so the text must be unique
            // to that row; First throws when no row matches.
            var tr = Regex.Matches(b.Html, "<tr>(.*?)</tr>", RegexOptions.Singleline).First(m => m.Value.Contains(row)).Value;
            // The link id must be the last segment after '$' inside the HTML-escaped __doPostBack
            // call; group 1 returns the whole target, which Event then raises.
            return Regex.Match(tr, "__doPostBack\\(&#39;([^&]*\\$" + link + ")&#39;").Groups[1].Value;
        }

        /// <summary>
        /// Reads the text of the first label whose id ends in lblsmsg, lblemsg or lblmmsg; it gives
        /// an empty string both when that label is empty and when no such label exists.
        /// </summary>
        static string Message(Browser b) => Regex.Match(b.Html, "lbl[sem]msg\">([^<]*)<").Groups[1].Value;

        /// <summary>
        /// Uses the same row search as Link but returns an empty string instead of throwing when no
        /// row holds the text, so a test can assert that a row is gone.
        /// </summary>
        static string Cells(Browser b, string row) =>
            Regex.Matches(b.Html, "<tr>(.*?)</tr>", RegexOptions.Singleline).FirstOrDefault(m => m.Value.Contains(row))?.Value ?? "";

        // Courses

        static Browser AddCourse(string name)
        {
            var b = Open("Admin/Add_Course.aspx");
            // The amount 150 is listed as 150.00, as the next test's pattern expects.
            b.Post("btn_save_sassion", ("txtcourse", name), ("txtamount", "150"), ("txtcoursefor", "Class 10"));
            return b;
        }

        [Fact]
        public void AddedCourseIsListed()
        {
            var name = Db.Unique("Crs");
            var b = AddCourse(name);
            Assert.Equal("Saved", Message(b));
            Assert.Matches("<td>" + name + "</td><td>150.00</td><td>Class 10</td>", b.Html);
        }

        [Fact]
        public void EditedCourseChanges()
        {
            var name = Db.Unique("Crs");
            var b = AddCourse(name);
            b.Event(Link(b, name, "lnkedit"));
            // The edit event has loaded the record, so this post updates it rather than adding a
            // second course.
            b.Post("btn_save_sassion", ("txtcourse", name + "x"), ("txtamount", "175"));
            Assert.Equal("Updated", Message(b));
            Assert.Matches("<td>" + name + "x</td><td>175.00</td>", b.Html);
        }

        [Fact]
        public void DeletedCourseGoes()
        {
            var name = Db.Unique("Crs");
            var b = AddCourse(name);
            b.Event(Link(b, name, "lnkdelete"));
            Assert.Equal("Deleted", Message(b));
            Assert.DoesNotContain(name, b.Html);
        }

        [Fact]
        public void DuplicateOrNamelessCourseIsRefused()
        {
            var name = Db.Unique("Crs");
            var b = AddCourse(name);
            // A repeated name and an empty name both show the Already Exists message; the counts
            // below confirm one row with the name and none with an empty name.
            b.Post("btn_save_sassion", ("txtcourse", name), ("txtamount", "150"));
            Assert.Equal("Already Exists!!...", Message(b));
            b.Post("btn_save_sassion", ("txtcourse", ""), ("txtamount", "150"));
            Assert.Equal("Already Exists!!...", Message(b));
            Assert.Equal("1", Db.Sql($"SELECT COUNT(*) FROM Master_tblCourse WHERE Course = '{name}'"));
            Assert.Equal("0", Db.Sql("SELECT COUNT(*) FROM Master_tblCourse WHERE Course = ''"));
        }

        // Subjects

        static Browser AddSubject(string name)
        {
            var b = Open("Admin/CreateSubject.aspx");
            b.Post("btn_save_sassion", ("txtintake", name));
            return b;
        }

        [Fact]
        public void AddedSubjectIsListed()
        {
            var name = Db.Unique("Sub");
            var b = AddSubject(name);
            Assert.Equal("Saved", Message(b));
            Assert.Contains("<td>" + name + "</td>", b.Html);
        }

        [Fact]
        public void EditedSubjectChanges()
        {
            var name = Db.Unique("Sub");
            var b = AddSubject(name);
            b.Event(Link(b, name, "lnkedit"));
            b.Post("btn_save_sassion", ("txtintake", name + "x"));
            Assert.Equal("Updated", Message(b));
            Assert.Contains("<td>" + name + "x</td>", b.Html);
        }

        [Fact]
        public void DeletedSubjectGoes()
        {
            var name = Db.Unique("Sub");
            var b = AddSubject(name);
            b.Event(Link(b, name, "lnkdelete"));
            Assert.Equal("Deleted", Message(b));
            Assert.DoesNotContain(name, b.Html);
        }

        [Fact]
        public void DuplicateOrEmptySubjectIsRefused()
        {
            var name = Db.Unique("Sub");
            var b = AddSubject(name);
            b.Post("btn_save_sassion", ("txtintake", name));
            Assert.Equal("Already Exists!!...", Message(b));
            // A single space is refused like a duplicate, and no subject whose trimmed name is
            // empty may exist.
            b.Post("btn_save_sassion", ("txtintake", " "));
            Assert.Equal("Already Exists!!...", Message(b));
            Assert.Equal("0", Db.Sql("SELECT COUNT(*) FROM Master_tblSubject WHERE TRIM(Subject) = ''"));
        }

        // Paragraphs

        static Browser AddParagraph(string text)
        {
            var b = Open("Admin/CreateParagraphQuestion.aspx");
            // Choosing Paragraph posts back first, so that the save posts the txtintake text.
            b.Event("ddlquestiontype", "", ("ddlquestiontype", "Paragraph"));
            b.Post("btn_save_sassion", ("txtintake", text));
            return b;
        }

        [Fact]
        public void AddedParagraphIsListedEditedAndDeleted()
        {
            var text = Db.Unique("Para");
            var b = AddParagraph(text);
            Assert.Equal("Saved", Message(b));
            b.Event(Link(b, text, "lnkedit"));
            b.Post("btn_save_sassion", ("txtintake", text + " changed"));
            Assert.Equal("Updated", Message(b));
            // The updated text is matched with its closing span tag, which is how the grid renders
            // it.
            Assert.Contains(text + " changed</span>", b.Html);
            b.Event(Link(b, text, "lnkdelete"));
            Assert.Equal("Deleted", Message(b));
            Assert.DoesNotContain(text, b.Html);
        }

        [Fact]
        public void ImageParagraphIsSavedUnderUploadsAndShown()
        {
            var file = Db.Unique("para") + ".png";
            // These bytes are decoded from a Base64 literal, uploaded as the image, and later
            // compared byte for byte with the file served from Uploads.
            var png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");
            var b = Open("Admin/CreateParagraphQuestion.aspx");
            b.Event("ddlquestiontype", "", ("ddlquestiontype", "Image"));
            b.Attach("FileUpload2", file, png);
            b.Post("btn_save_sassion");
            Assert.Equal("Saved", Message(b));
            // The grid's Image2 must point under Uploads/ at the uploaded file's own name.
            Assert.Matches("<img id=\"[^\"]*Image2\" src=\"[^\"]*Uploads/" + file + "\"", b.Html);
            b.Get("Uploads/" + file);
            Assert.Equal(png, b.Bytes);

            b.Get("Admin/CreateParagraphQuestion.aspx"); // an update with no new file keeps the image
            b.Event(Link(b, file, "lnkedit"));
            // An empty file name and empty content stand for submitting the form without choosing
            // a new file.
            b.Attach("FileUpload2", "", Array.Empty<byte>());
            b.Post("btn_save_sassion");
            Assert.Equal("Updated", Message(b));
            b.Get("Uploads/" + file);
            Assert.Equal(png, b.Bytes);
        }

        [Fact]
        public void NonImageUploadIsRefused()
        {
            var file = Db.Unique("para") + ".txt";
            var b = Open("Admin/CreateParagraphQuestion.aspx");
            b.Event("ddlquestiontype", "", ("ddlquestiontype", "Image"));
            b.Attach("FileUpload2", file, new byte[] { 1, 2, 3 });
            b.Post("btn_save_sassion");
            Assert.Equal("Invalid File!!...", Message(b));
            // The refused upload must leave no paragraph row whose Subject holds the file name.
            Assert.Equal("0", Db.Sql($"SELECT COUNT(*) FROM Master_tblParagraph WHERE Subject = '{file}'"));
        }

        // Notices

        [Fact]
        public void NoticeIsAddedEditedAndDeleted()
        {
            var text = Db.Unique("Notice");
            var b = Open("Admin/Message_Create.aspx");
            // The body is stored as posted and shown HTML-encoded in the grid, so its tags and
            // apostrophe appear as entities.
            b.Post("btn_save_sassion", ("ddlcourse", "Notice"), ("ckdesc", "<p>" + text + " isn't <b>late</b></p>"));
            Assert.Equal("Saved", Message(b));
            Assert.Contains("<td>Notice</td><td>&lt;p&gt;" + text + " isn&#39;t &lt;b&gt;late&lt;/b&gt;&lt;/p&gt;</td>", b.Html);
            b.Event(Link(b, text, "lnkedit"));
            b.Post("btn_save_sassion", ("ddlcourse", "News"), ("ckdesc", text + " changed"));
            Assert.Equal("Updated", Message(b));
            Assert.Contains("<td>News</td><td>" + text + " changed</td>", b.Html);
            b.Post("btn_save_sassion", ("ddlcourse", "Notice"), ("ckdesc", text + " next")); // after an update the button adds again
            Assert.Equal("Saved", Message(b));
            // The edited News row is unchanged, so the extra post added a row instead of updating.
            Assert.Contains("<td>News</td><td>" + text + " changed</td>", b.Html);
            b.Event(Link(b, text + " changed", "lnkdelete"));
            Assert.Equal("Deleted", Message(b));
            // Cells returns an empty string once no row holds the edited text.
            Assert.Equal("", Cells(b, text + " changed"));
        }

        // Merit list

        [Fact]
        public void MeritMarksAreAddedForACourse()
        {
            var course = Db.Unique("Crs");
            AddCourse(course);
            var b = Open("AdminPanel/WebForm5.aspx");
            // The course is chosen by its unique name, and the marks appear beside it after a
            // fresh load.
            b.Post("btn_save_sassion", ("ddlcourse", course), ("txtMarks", "72"));
            Assert.Equal("Saved", Message(b));
            b.Get("AdminPanel/WebForm5.aspx");
            Assert.Contains("<td>" + course + "</td><td>72</td>", b.Html);
        }

        // Online test schedule

        static Browser AddTest(string name, bool active)
        {
            var b = Open("AdminPanel/onlinetestinfo.aspx");
            // Dates go in day-first and the grid shows them back in the same form.
            b.Post("btn_save_sassion", ("txttestdt", "10-06-2025"), ("txttime", "10:00 AM"), ("txttime2", "2:00 PM"),
                ("txtlastdt", "01-06-2025"), ("txttestnm", name), ("txttestfee", "500"), ("txttestclass", "10"),
                ("CheckBox1", active ? "on" : null));
            return b;
        }

        [Fact]
        public void ScheduledTestIsListed()
        {
            var name = Db.Unique("Test");
            var b = AddTest(name, true);
            Assert.Equal("Saved", Message(b));
            b.Get("AdminPanel/onlinetestinfo.aspx");
            Assert.Matches("<td>" + name + "</td><td>10-06-2025</td><td>10:00 AM</td><td>2:00 PM</td><td>01-06-2025</td><td>500</td><td>10</td><td>Active</td>", b.Html);
        }

        [Fact]
        public void ScheduledTestLoadsForEditAndUpdates()
        {
            var name = Db.Unique("Test");
            var b = AddTest(name, true);
            b.Get("AdminPanel/onlinetestinfo.aspx");
            b.Event(Link(b, name, "lnkedit"));
            Assert.Matches("value=\"" + name + "\"", b.Html);
            // The loaded record's active flag must come back as a checked box.
            Assert.Matches("<input id=\"[^\"]*CheckBox1\" type=\"checkbox\" name=\"[^\"]*\" checked=\"checked\"", b.Html);
            b.Post("btn_save_sassion", ("txttestfee", "650"), ("CheckBox1", null));
            Assert.Equal("Updated", Message(b));
            b.Post("btn_save_sassion", ("txttestnm", name + " next"), ("txttestfee", "700")); // after an update the button adds again
            Assert.Equal("Saved", Message(b));
            // The LIKE prefix matches both the updated row and the new "name next" row; a count of
            // 2 shows the second post inserted.
            Assert.Equal("2", Db.Sql($"SELECT COUNT(*) FROM tbl_OnlineTestInfo WHERE testname LIKE '{name}%'"));
            b.Get("AdminPanel/onlinetestinfo.aspx");
            // The original row now has fee 650 and is deactive; the post with fee 700 went to the
            // new row.
            Assert.Matches("<td>" + name + "</td>.*<td>650</td><td>10</td><td>deactive</td>", Cells(b, name));
        }

        [Fact]
        public void ScheduledTestLoadsOnTheSecondPage()
        {
            var name = Db.Unique("Test");
            AddTest(name, false);
            var b = Open("AdminPanel/onlinetestinfo2.aspx");
            // The second page lists the same table, and its edit link loads the record and turns
            // the button into Update.
            b.Event(Link(b, name, "lnkedit"));
            Assert.Matches("value=\"" + name + "\"", b.Html);
            Assert.Matches("value=\"Update\"", b.Html);
        }

        // Enquiries

        [Fact]
        public void EnquiriesAreListed()
        {
            var name = Db.Unique("Enq");
            // The enquiry is inserted directly because only the admin listing is under test.
            Db.Sql($"INSERT INTO tbl_OnlineEnquiry (name, MobileNo, Course, Message, EnquiryDate) VALUES ('{name}', '9000000000', 'Class 10', 'Fees?', NOW())");
            var b = Open("AdminPanel/onlineenquiry.aspx");
            Assert.Contains("<td>" + name + "</td><td>9000000000</td>", b.Html);
        }
    }
}
