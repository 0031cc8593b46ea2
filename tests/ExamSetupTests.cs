/*
 * Exercises the admin exam setup pages against rows seeded by SQL: Course, Student and Exam insert
 * records and return their keys. Each test then drives a page through a logged-in admin browser.
 * Row finds a grid row by unique text. Target and Input pull from that row the postback target of
 * a link or the posted form name of a control, so a test can fire row commands or tick row
 * checkboxes. Outcomes are checked both in the status label and by querying the tables the pages
 * write.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace OnlineExam.Tests
{
    /// <summary>Exams, subjects in an exam, CSV logins, students to an exam, student records, correspondence, slips.</summary>
    public class ExamSetupTests
    {
        /// <summary>
        /// Bytes decoded from a Base64 literal and uploaded as a student photo.
        /// </summary>
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

        static Browser Admin() => Browser.Login("admin", "admin123");

        // the grid row holding text, the postback target of its link id, the form name of its input id
        static string Row(Browser b, string text) =>
            Regex.Matches(b.Html, "<tr.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).First(r => r.Contains(text));
        /// <summary>
        /// Group 1 captures the whole postback target ending in $id, which Event needs to raise
        /// that row's command.
        /// </summary>
        static string Target(string row, string id) => Regex.Match(row, @"__doPostBack\(&#39;([^&]*\$" + id + ")&#39;").Groups[1].Value;
        /// <summary>
        /// Gives the posted name of a control in the row, ending in $id, to be used as a form key
        /// when posting.
        /// </summary>
        static string Input(string row, string id) => Regex.Match(row, "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;
        /// <summary>
        /// Reads only labels whose ids end in lblsmsg or lblwmsg; EditStudent's lblemsg is matched
        /// separately in its own test.
        /// </summary>
        static string Message(Browser b) => Regex.Match(b.Html, "id=\"[^\"]*lbl[sw]msg\">([^<]*)").Groups[1].Value;

        static (string name, string id) Course()
        {
            var c = Db.Unique("Crs");
            // The key comes from LAST_INSERT_ID in the same batch. Student rows and the CSV upload
            // refer to the course by this id, while the course dropdowns select it by name.
            return (c, Db.Sql($"INSERT INTO Master_tblCourse (Course, Amount, coursefor) VALUES ('{c}', 100, 'XI'); SELECT LAST_INSERT_ID();"));
        }

        static string Student(string courseId, string name = "Stu")
        {
            var id = Db.Unique("st");
            Db.Sql($"INSERT INTO O_E_Log1 (id, _password, name, Course, Type, Status, category, MobileNo) VALUES ('{id}', 'pw', '{name} {id}', '{courseId}', 'user', 'Y', 'General', '9876543210')");
            return id;
        }

        static string Exam()
        {
            var id = Db.Unique("EXT");
            // The exam is named "Exam " plus its id, which is the text later tests select in
            // ddlsubject.
            Db.Sql($"INSERT INTO Master_tblExam (ExamId, Exam, Noofqus, TotalMarks, PassMark, ExamDate, ExamTime, Duration, Noofattempts, Status) VALUES ('{id}', 'Exam {id}', 10, 40, 16, '2030-11-20', '10:00', 60, 1, 'Y')");
            return id;
        }

        [Fact]
        public void CreatedExamIsListedAndEditingKeepsItsPmTime()
        {
            var b = Admin();
            b.Get("Admin/CreateExam.aspx");
            // The page shows the id it will give the next exam before saving; the test reads it to
            // find the saved row.
            var id = Regex.Match(b.Html, "lblexid\">([^<]*)").Groups[1].Value;
            var name = Db.Unique("Exam ");
            // The time 2:30 PM is entered as TimeSelector1's hour, minute and AM/PM fields.
            b.Post("btn_save_sassion", ("txtexamnm", name), ("txtnoofquestion", "10"), ("txttotalmark", "40"), ("txtpassper", "16"),
                ("txtexamdt", "20-11-2030"), ("TimeSelector1", "2"), ("TimeSelector1$m", "30"), ("TimeSelector1$ap", "PM"),
                ("txtduration", "60"), ("txtattempts", "1"), ("txtexamcenter", "Hall 1"), ("ckdesc", "Bring a pen"));
            Assert.Contains(name, Row(b, ">" + id + "<"));
            Assert.NotEqual(id, Regex.Match(b.Html, "lblexid\">([^<]*)").Groups[1].Value); // the next exam gets a new id

            b.Event(Target(Row(b, ">" + id + "<"), "lnkedit"));
            Assert.Equal(name, Browser.Fields(b.Html)[b.Name("txtexamnm")]);
            b.Post("btn_save_sassion", ("txtexamnm", name + " B"));
            // Changing only the name must keep the time as 14:30, the 24-hour form of 2:30 PM, and
            // the date entered day-first as 20-11-2030.
            Assert.Equal($"{name} B\t14:30\t2030-11-20 00:00:00", Db.Sql($"SELECT Exam, ExamTime, ExamDate FROM Master_tblExam WHERE ExamId = '{id}'"));
        }

        [Fact]
        public void ExamIsDeleted()
        {
            var id = Exam();
            var b = Admin();
            b.Get("Admin/CreateExam.aspx");
            b.Event(Target(Row(b, id), "lnkdelete"));
            Assert.Equal("Deleted", Message(b));
            Assert.Equal("0", Db.Sql($"SELECT COUNT(*) FROM Master_tblExam WHERE ExamId = '{id}'"));
        }

        [Fact]
        public void SecondExamPageSavesAnExam()
        {
            var b = Admin();
            b.Get("AdminPanel/CreateExam2.aspx");
            var name = Db.Unique("Exam ");
            b.Post("btn_save_sassion", ("txtexamnm", name), ("txtnoofquestion", "5"), ("txttotalmark", "20"), ("txtpassper", "8"),
                ("txtexamdt", "21-11-2030"), ("txtduration", "30"), ("txtattempts", "1"));
            Assert.Equal("Saved", Message(b));
            Assert.Contains(name, b.Html);
        }

        [Fact]
        public void TeacherIsRefusedOnAdminOnlyPage()
        {
            var id = Db.Unique("tch");
            // A Teacher account is inserted directly with Type Teacher.
            Db.Sql($"INSERT INTO O_E_Log1 (id, _password, name, Type, Status) VALUES ('{id}', 'pw', 'Teacher', 'Teacher', 'Y')");
            var b = Browser.Login(id, "pw");
            b.Get("Admin/CreateExam.aspx");
            // The refused page still renders the alert script that sends the browser to
            // Default.aspx, and it shows no grid edit links.
            Assert.Contains("alert('Not Allow ');location.href='Default.aspx'", b.Html);
            Assert.DoesNotContain("lnkedit", b.Html);

            // a post from the refused page, or a visit to a page whose link is hidden, ends on the admin start page
            var name = Db.Unique("Exam ");
            foreach (var (page, start) in new[] { ("Admin/CreateExam.aspx", "/Admin/Default.aspx"), ("AdminPanel/CreateExam2.aspx", "/AdminPanel/Default.aspx") })
            {
                b.Get(page);
                b.Post("btn_save_sassion", ("txtexamnm", name), ("txtnoofquestion", "5"), ("txttotalmark", "20"), ("txtpassper", "8"),
                    ("txtexamdt", "21-11-2030"), ("txtduration", "30"), ("txtattempts", "1"));
                // Each post ends on its own folder's Default.aspx; the count below confirms that
                // neither post saved the exam.
                Assert.Equal(start, b.Url.AbsolutePath);
            }
            Assert.Equal("0", Db.Sql($"SELECT COUNT(*) FROM Master_tblExam WHERE Exam = '{name}'"));
            b.Get("Admin/Add_Course.aspx");
            Assert.EndsWith("/Admin/Default.aspx", b.Url.AbsolutePath);
        }

        [Fact]
        public void SubjectIsPutIntoAndTakenOutOfAnExam()
        {
            var exam = Exam();
            var subject = Db.Unique("Sub");
            // One batch adds the subject, adds a question head row of 5 questions and 20 marks for
            // it, and returns the subject's new id.
            var sid = Db.Sql($"INSERT INTO Master_tblSubject (Subject) VALUES ('{subject}'); SET @s = LAST_INSERT_ID(); INSERT INTO Mapp_Subject_Question_Head VALUES (@s, 5, 20); SELECT @s;");
            var b = Admin();
            b.Get("Admin/Mapp_Exam_Subject.aspx");
            // Choosing the exam posts back and fills txttotalques with the exam's Noofqus of 10.
            b.Event(b.Name("ddlsubject"), "", ("ddlsubject", "Exam " + exam));
            Assert.Equal("10", Browser.Fields(b.Html)[b.Name("txttotalques")]);
            // Ticking the subject's chkselected box and saving maps it to the exam; the message
            // counts the mapped subjects.
            b.Post("btn_save_sassion", (Input(Row(b, subject), "chkselected"), "on"));
            Assert.Equal("Saved 1", Message(b));
            Assert.Equal(sid, Db.Sql($"SELECT SubId FROM Mapp_Subject_Exam WHERE ExamId = '{exam}'"));
            var f = Browser.Fields(b.Html);
            // The selected totals come from the subject's question head: 5 questions and 20 marks,
            // shown as 20.00.
            Assert.Equal(("5", "20.00"), (f[b.Name("txtselectedques")], f[b.Name("txtselectedmarks")]));

            var remove = Input(Row(b, subject), "ImageButton1");
            // An image button posts its click coordinates as name.x and name.y and no submit
            // button, which fires the removal.
            b.Post(null, (remove + ".x", "1"), (remove + ".y", "1"));
            // An empty result means no mapping row is left for the exam.
            Assert.Equal("", Db.Sql($"SELECT SubId FROM Mapp_Subject_Exam WHERE ExamId = '{exam}'"));
        }

        [Fact]
        public void CsvLoginsAreListedCanLogInAndAreDeleted()
        {
            var course = Course();
            string s1 = Db.Unique("cs"), s2 = Db.Unique("cs");
            var b = Admin();
            b.Get("Admin/Upload_Logins.aspx");
            // Each line is id, name, password and type; both ids are new, so the message reports 2
            // inserted and 0 updated.
            b.Attach("fileupload_tc", s1 + ".csv", System.Text.Encoding.ASCII.GetBytes($"{s1},One {s1},pw1,user\r\n{s2},Two {s2},pw2,user\r\n"));
            // The course chosen in ddlclass is stored on every uploaded login, as the query on s2
            // checks.
            b.Post("btnsave", ("ddlquestiontype", "Student"), ("ddlclass", course.id));
            Assert.Equal("INSERTED  2 DATA AND UPDATED  0 DATA", Message(b));
            Assert.Equal($"{course.id}\tuser", Db.Sql($"SELECT Course, Type FROM O_E_Log1 WHERE id = '{s2}'"));

            b.Post("btnview", ("ddlquestiontype", "Student"));
            Assert.Contains("One " + s1, Row(b, s1));
            b.Event(Target(Row(b, s2), "lnkdelete"));
            Assert.Equal("Deleted", Message(b));
            Assert.DoesNotContain(s2, b.Html);

            // A CSV login logs in with its listed password and lands on the student page.
            Assert.EndsWith("/Student/Default.aspx", Browser.Login(s1, "pw1").Url.AbsolutePath);
            b.Get("Uploads/" + s1 + ".csv"); // the list of passwords is not kept under its own name
            Assert.Equal(System.Net.HttpStatusCode.NotFound, b.Status);
        }

        [Fact]
        public void UploadThatIsNotCsvIsRefused()
        {
            var b = Admin();
            b.Get("Admin/Upload_Logins.aspx");
            var f = Db.Unique("bad");
            b.Attach("fileupload_tc", f + ".xlsx", System.Text.Encoding.ASCII.GetBytes($"PK\u0003\u0004{f},a,b,c,d,e\n"));
            b.Post("btnsave", ("ddlquestiontype", "Student"));
            // The page reports the upload as a message starting with the exception type name, and
            // the count shows no login was created.
            Assert.StartsWith("System.IndexOutOfRangeException", Message(b));
            Assert.Equal("0", Db.Sql($"SELECT COUNT(*) FROM O_E_Log1 WHERE id LIKE '%{f}%'"));
        }

        [Fact]
        public void CourseStudentsAreAssignedToAnExam()
        {
            var course = Course();
            string exam = Exam(), s1 = Student(course.id), s2 = Student(course.id);
            var b = Admin();
            b.Get("Admin/Mapp_Student_Exam.aspx");
            // Choosing the course lists its students, and the exam goes in the same postback, so
            // the next post can tick both rows.
            b.Event(b.Name("ddlcourse"), "", ("ddlcourse", course.name), ("ddlsubject", "Exam " + exam));
            b.Post("btn_save_sassion", (Input(Row(b, s1), "chkselected"), "on"), (Input(Row(b, s2), "chkselected"), "on"));
            Assert.Equal("Saved 2", Message(b));
            Assert.Equal("2", Db.Sql($"SELECT COUNT(*) FROM Mapp_Student_Exam WHERE ExamId = '{exam}' AND RegNo IN ('{s1}', '{s2}')"));
        }

        [Fact]
        public void StudentRecordIsEditedAndSavedWithPhoto()
        {
            var course = Course();
            var s = Student(course.id);
            var b = Admin();
            b.Get("Admin/EditStudent.aspx");
            b.Event(b.Name("ddlcourse"), "", ("ddlcourse", course.name));
            b.Event(Target(Row(b, s), "lnkedit"));
            Assert.Contains("Details Of Stu " + s, b.Html);
            // The edit form shows the course by name although the student row stores its id.
            Assert.Equal(course.name, Browser.Fields(b.Html)[b.Name("txteditcourse")]);
            b.Attach("FileUpload1", "me.png", Png);
            // The save is a link button raised as a postback with the upload attached; the photo
            // is stored as Photo_Of plus the id plus .png, whatever the uploaded file was called.
            b.Event(b.Name("lnksubmit"), "", ("txtstudentnm", "Edited " + s), ("ddlsex", "Female"), ("ddlhowtoknow", "Internet"));
            Assert.Equal($"Edited {s}\tFemale\t{course.id}\tPhoto_Of{s}.png",
                Db.Sql($"SELECT name, gender, Course, Photo FROM O_E_Log1 WHERE id = '{s}'"));
            b.Get($"Uploads/Photo_Of{s}.png");
            Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);

            b.Get("Admin/EditStudent.aspx"); // a photo that is not an image is refused
            b.Event(b.Name("ddlcourse"), "", ("ddlcourse", course.name));
            b.Event(Target(Row(b, s), "lnkedit"));
            b.Attach("FileUpload1", "me.txt", new byte[] { 1, 2, 3 });
            b.Event(b.Name("lnksubmit"), "", ("ddlsex", "Female"), ("ddlhowtoknow", "Internet"));
            // Only lblemsg holds the refusal, and the Photo column keeps the earlier file name.
            Assert.Equal("Invalid File!!...", Regex.Match(b.Html, "lblemsg\">([^<]*)").Groups[1].Value);
            Assert.Equal($"Photo_Of{s}.png", Db.Sql($"SELECT Photo FROM O_E_Log1 WHERE id = '{s}'"));
        }

        [Fact]
        public void CorrespondenceIsSavedListedEditedAndDeleted()
        {
            var course = Course();
            var s = Student(course.id);
            var title = Db.Unique("Note ");
            var b = Admin();
            b.Get("Admin/Create_AdmiT_Card.aspx");
            b.Event(b.Name("ddlcourse"), "", ("ddlcourse", course.name));
            b.Attach("FileUpload2", title.Replace(' ', '_') + ".pdf", new byte[] { 37, 80, 68, 70 });
            // Title, date and the ticked student go in one post, and the saved row lists the
            // student's id under the title.
            b.Post("btn_save_sassion", ("txttitle", title), ("txtdate", "01-01-2031"), (Input(Row(b, s), "chkselected"), "on"));
            Assert.Equal("Saved", Message(b));
            Assert.Contains(s, Row(b, title));

            b.Event(Target(Row(b, title), "lnkedit"));
            // Loading the record for edit selects its course again in ddlcourse.
            Assert.Equal(course.name, Browser.Fields(b.Html)[b.Name("ddlcourse")]);
            b.Post("btn_save_sassion", ("txttitle", title + " B"));
            Assert.Equal("Updated", Message(b));
            // Course is stored as the course id and RegNo as the ticked student's id.
            Assert.Equal($"{course.id}\t{s}", Db.Sql($"SELECT Course, RegNo FROM tbl_Correspondence WHERE Title = '{title} B'"));

            b.Event(Target(Row(b, title + " B"), "lnkdelete"));
            Assert.Equal("Deleted", Message(b));
            // The LIKE prefix checks that neither the original row nor the renamed row remains.
            Assert.Equal("0", Db.Sql($"SELECT COUNT(*) FROM tbl_Correspondence WHERE Title LIKE '{title}%'"));
        }

        [Fact]
        public void SlipShowsTheStudentChosenByCategory()
        {
            var course = Course();
            var s = Student(course.id, "Slip");
            var b = Admin();
            b.Get("AdminPanel/WebForm8.aspx");
            // The row's LinkButton1 sends the browser to studentprint.aspx with the student id in
            // the query string.
            b.Event(Target(Row(b, s), "LinkButton1"));
            Assert.EndsWith("studentprint.aspx?Userid=" + s, b.Url.PathAndQuery);
            Assert.Contains("lblstname\">Slip " + s, b.Html);
            Assert.Contains("lblcrs\">" + course.name, b.Html);
        }
    }
}
