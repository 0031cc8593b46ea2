/*
 * End-to-end tests of a student taking an exam, driven through the Browser helper by posting
 * button names. MakeExam inserts, by SQL, a student, one subject with two questions, and an exam
 * mapped to both. ChooseExam logs that student in and reaches the exam notice. Each test then
 * walks one of the exam pages and reads the score from tbl_FinalResult. In most tests question 1
 * is answered right for 2 marks. Question 2 is answered wrong (minus 1) or left blank (0).
 */
using Xunit;

namespace OnlineExam.Tests
{
    public class TakeExamTests
    {
        /// <summary>A student (password "pw") and an exam of one subject with two questions, stored as the admin pages
        /// store them: Q1 single answer "4" of 3/4, Q2 multiple answers "2,4" of 2/3/4; 2 marks each, 1 negative mark;
        /// 4 marks in all, pass mark 20%. daysFromToday 0 is today in India time.</summary>
        static (string regno, string exam) MakeExam(int daysFromToday = 0)
        {
            // Every row MakeExam writes is keyed by these three values from Db.Unique.
            string regno = Db.Unique("stu"), exam = Db.Unique("EXT"), subject = Db.Unique("Sub");
            // The new question ids follow the highest numeric QID already stored; with QID41 the
            // highest, they are QID42 and QID43. ExamDate is the UTC date shifted by 330 minutes,
            // plus daysFromToday. The 30-minute Duration is what the timeout test passes.
            Db.Sql($@"INSERT INTO O_E_Log1 (id, name, _password, Course, Type, Status) VALUES ('{regno}', 'Student {regno}', 'pw', 'C1', 'user', 'Y');
INSERT INTO Master_tblSubject (Subject) VALUES ('{subject}'); SET @s = LAST_INSERT_ID();
SET @n = (SELECT IFNULL(MAX(CAST(SUBSTRING(QuestionId, 4) AS UNSIGNED)), 0) FROM Master_tblQuestion WHERE QuestionId REGEXP '^QID[0-9]+$');
SET @q1 = CONCAT('QID', CAST(@n + 1 AS UNSIGNED)), @q2 = CONCAT('QID', CAST(@n + 2 AS UNSIGNED));
INSERT INTO Master_tblQuestion (QuestionId, Question, NoofOption, Noofanswer, Marks, NegMarks, Status, Options, Answers, ParagraphId, Type, sid, qtype)
  VALUES (@q1, 'Two plus two?', 2, 1, 2, 1, 'Y', '3,4', '4', 0, 'Text', @s, '1'), (@q2, 'Even numbers?', 3, 2, 2, 1, 'Y', '2,3,4', '2,4', 0, 'Text', @s, '1');
INSERT INTO Master_tblOption (Qid, Opt) VALUES (@q1, '3'), (@q1, '4'), (@q2, '2'), (@q2, '3'), (@q2, '4');
INSERT INTO Mapp_Subject_Question_Details (SubjectId, QuestionId) VALUES (@s, @q1), (@s, @q2);
INSERT INTO Mapp_Subject_Question_Head (SubjectId, TotalQues, TotalMarks) VALUES (@s, 2, 4);
INSERT INTO Master_tblExam (ExamId, Exam, Noofqus, TotalMarks, PassMark, ExamDate, ExamTime, Duration, Noofattempts, Status, Validity, Notice, ExamCenter)
  VALUES ('{exam}', 'Exam {exam}', 2, 4, 20, DATE(UTC_TIMESTAMP() + INTERVAL 330 MINUTE) + INTERVAL {daysFromToday} DAY, '10:00', 30, 1, 'Y', 1, 'Read each question.', 'Hall 1');
INSERT INTO Mapp_Subject_Exam (ExamId, SubId) VALUES ('{exam}', @s);
INSERT INTO Mapp_Student_Exam (ExamId, RegNo) VALUES ('{exam}', '{regno}');");
            return (regno, exam);
        }

        /// <summary>Logs in, picks the exam on the landing page and lands on its notice (ExamNotice2).</summary>
        static Browser ChooseExam(string regno)
        {
            // A student with an exam today lands on Student/Default.aspx. There btnstart leads to
            // the notice.
            var b = Browser.Login(regno, "pw");
            Assert.EndsWith("/Student/Default.aspx", b.Url.AbsolutePath);
            b.Post("btnstart");
            Assert.EndsWith("/Student/ExamNotice2.aspx", b.Url.AbsolutePath);
            return b;
        }

        /// <summary>
        /// Returns one tab-separated row: answer marks, negative marks, final marks and result.
        /// </summary>
        static string Result(string regno, string exam) => Db.Sql($"SELECT AnsMarks, NegMarks, FinalMarks, Result FROM tbl_FinalResult WHERE RegNo = '{regno}' AND ExamId = '{exam}'");

        [Fact]
        public void StudentTakesAnExamThroughStartExamAndReadsTheReport()
        {
            var (regno, exam) = MakeExam();
            var b = ChooseExam(regno);
            Assert.Contains("Read each question.", b.Html);
            b.Post("Button1");
            Assert.EndsWith("/Student/StartExam.aspx", b.Url.AbsolutePath);
            // The subject's button opens its first question.
            b.Post("Button1");                                      // the subject
            Assert.Contains("Two plus two?", b.Html);
            b.Post("btnbmark", ("RadioButtonList1", "4"));          // right, marked for review
            Assert.Contains("Even numbers?", b.Html);
            Assert.Contains("background-color:OrangeRed", b.Html);  // the palette shows the mark
            Assert.Contains("width:50%", b.Html);                   // one of two answered
            b.Post("btnbprev");
            // Either attribute order is accepted, so the check only needs option "4" to be
            // rendered as checked.
            Assert.Matches("checked=\"checked\" value=\"4\"|value=\"4\" checked=\"checked\"", b.Html);
            b.Post("btnbnex");
            Assert.Contains("Even numbers?", b.Html);
            // Gives the same student marks in subjectwisemarks for a second exam. The final
            // assertion then proves that the report lists only the exam just taken.
            var (_, earlier) = MakeExam();                          // marks of an earlier exam of the same student
            Db.Sql($"INSERT INTO subjectwisemarks (examid, regno, subjectid, subjectnm, totalmarks) SELECT '{earlier}', '{regno}', SubId, '', '4' FROM Mapp_Subject_Exam WHERE ExamId = '{earlier}'");
            b.Post("btnfinish", ("CheckBoxList1$0", "2"));          // "2" alone: wrong
            Assert.EndsWith("/Student/Student_Report.aspx", b.Url.AbsolutePath);
            // Question 1 right gives 2.00. Question 2 with "2" alone is wrong, so 1.00 negative,
            // and 2 − 1 = 1.00 final. Since 1 is at least 20% of 4 (0.8), the result is PASS.
            Assert.Equal("2.00\t1.00\t1.00\tPASS", Result(regno, exam));
            Assert.Contains("PASS", b.Html);
            Assert.Contains(">1.00<", b.Html);
            Assert.DoesNotContain(earlier, b.Html);
        }

        /// <summary>
        /// The same walk on two pages. markedClass is the palette class each page gives a question
        /// marked for review.
        /// </summary>
        [Theory]
        [InlineData("Start_Exam_Ur2", "bg-gold review")]
        [InlineData("Start_Exam_Ur", "m-answered")]
        public void StudentTakesTheExamThroughExamNoticeAndAnOnlineexamPage(string page, string markedClass)
        {
            var (regno, exam) = MakeExam();
            var b = ChooseExam(regno);
            b.Get("Student/ExamNotice.aspx");
            // From ExamNotice the button always leads to Start_Exam_Ur2. For the other case the
            // test then opens Start_Exam_Ur directly.
            b.Post("ContentPlaceHolder1$Button1");
            Assert.EndsWith("/Student/Start_Exam_Ur2.aspx", b.Url.AbsolutePath);
            if (page != "Start_Exam_Ur2") b.Get("Student/" + page + ".aspx");
            b.Post("rep_subjects$ctl00$Button1");
            Assert.Contains("Two plus two?", b.Html);
            b.Post("btnbnex", ("RadioButtonList1", "4"));
            Assert.Contains("Even numbers?", b.Html);
            b.Post("btnbprev");
            Assert.Matches("checked=\"checked\" value=\"4\"|value=\"4\" checked=\"checked\"", b.Html);
            // On the first question, Previous must be rendered disabled.
            Assert.Matches("btnbprev\"[^>]*disabled", b.Html);
            // Marks question 2 for review without an answer; the palette must then carry
            // markedClass.
            b.Post("btnbmark");
            Assert.Contains("Even numbers?", b.Html);
            Assert.Contains(markedClass, b.Html);
            b.Post("btnfinish", ("CheckBoxList1$0", "2"));
            Assert.EndsWith("/Student/Student_Report.aspx", b.Url.AbsolutePath);
            Assert.Equal("2.00\t1.00\t1.00\tPASS", Result(regno, exam));
        }

        [Fact]
        public void AnExamWhoseTimeRunsOutIsFinishedAndScored()
        {
            var (regno, exam) = MakeExam();
            // A login time 31 minutes back is one minute past the exam's 30-minute Duration. The
            // next timer tick therefore finishes the exam.
            Db.Sql($"INSERT INTO Test_tblLoginTime (ExamId, RegNo, LoginTime, LoginAt) VALUES ('{exam}', '{regno}', '09:00:00 AM', NOW() - INTERVAL 31 MINUTE)");
            var b = ChooseExam(regno);
            b.Post("Button1");
            b.Post("Button1");
            // Fires the Timer1 postback with answer "4" posted. Question 2 stays blank, which
            // costs nothing, so the score is 2.00, 0.00, 2.00, PASS.
            b.Event("Timer1", "", ("RadioButtonList1", "4"));
            Assert.EndsWith("/Student/Student_Report.aspx", b.Url.AbsolutePath);
            Assert.Equal("2.00\t0.00\t2.00\tPASS", Result(regno, exam));
        }

        [Theory]
        [InlineData("StartExam")]
        [InlineData("Start_Exam_Ur2")]
        public void AnExamFinishedAfterItsPageIsReloadedIsScored(string page)
        {
            var (regno, exam) = MakeExam();
            var b = ChooseExam(regno);
            // StartExam is reached from the notice's Button1, and Start_Exam_Ur2 through
            // ExamNotice.
            if (page == "StartExam") b.Post("Button1");
            else { b.Get("Student/ExamNotice.aspx"); b.Post("ContentPlaceHolder1$Button1"); }
            b.Post("rep_subjects$ctl00$Button1");
            b.Post("btnbnex", ("RadioButtonList1", "4"));
            b.Get("Student/" + page + ".aspx");                    // the student reloads the page
            b.Post("btnfinish");
            Assert.EndsWith("/Student/Student_Report.aspx", b.Url.AbsolutePath);
            // The answer given before the reload still counts. Finishing right after the reload
            // scores 2.00 with no negative marks.
            Assert.Equal("2.00\t0.00\t2.00\tPASS", Result(regno, exam));
        }

        [Fact]
        public void ASubjectWithoutQuestionsOpensOnStartExamUr()
        {
            var (regno, exam) = MakeExam();
            // Adds a second subject that has no questions and maps it to the exam. It becomes the
            // repeater's second row.
            Db.Sql($"INSERT INTO Master_tblSubject (Subject) VALUES ('No questions'); INSERT INTO Mapp_Subject_Exam (ExamId, SubId) VALUES ('{exam}', LAST_INSERT_ID());");
            var b = ChooseExam(regno);
            b.Get("Student/Start_Exam_Ur.aspx");
            b.Post("rep_subjects$ctl01$Button1");                  // the subject without questions
            // An OK status after opening, and again after Next, shows that an empty subject raises
            // no error page.
            Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);
            b.Post("btnbnex");
            Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);
        }

        [Fact]
        public void TheQuestionPreviewStaysOnItsLastQuestion()
        {
            // Makes sure subject 1 has at least one mapped question. QPREVIEW is added and mapped
            // only when subject 1 has none, and INSERT IGNORE leaves an existing subject 1 as it
            // is.
            Db.Sql(@"INSERT IGNORE INTO Master_tblSubject (Srno, Subject) VALUES (1, 'Preview');
INSERT INTO Master_tblQuestion (QuestionId, Question, NoofOption, Noofanswer, Marks, NegMarks, Status, Options, Answers, ParagraphId, Type, sid, qtype)
  SELECT 'QPREVIEW', 'Preview?', 0, 1, 1, 0, 'Y', '', '', 0, 'Text', '1', '1' FROM DUAL
  WHERE NOT EXISTS (SELECT 1 FROM Mapp_Subject_Question_Details WHERE SubjectId = 1);
INSERT INTO Mapp_Subject_Question_Details (SubjectId, QuestionId) SELECT 1, 'QPREVIEW' FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Mapp_Subject_Question_Details WHERE SubjectId = 1);");
            // n counts subject 1's mapped questions that exist, so pressing Next n times goes one
            // press past the last question.
            int n = int.Parse(Db.Sql("SELECT COUNT(*) FROM Mapp_Subject_Question_Details m JOIN Master_tblQuestion q ON q.QuestionId = m.QuestionId WHERE m.SubjectId = 1"));
            var b = new Browser();
            // The preview is opened without a login.
            b.Get("Student/WebForm2_2.aspx");
            for (int i = 0; i < n; i++) b.Post("btnbnex");      // the last Next is pressed on the last question
            Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);
        }

        [Fact]
        public void ImageAndParagraphQuestionsAreShown()
        {
            var (regno, exam) = MakeExam();
            // Writes an image file named after the exam into the app's Uploads folder, where the
            // page's img src points.
            File.WriteAllBytes(Path.Combine(Folders.App, "Uploads", exam + ".png"), Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR42mP4//8/AAX+Av4zEpUUAAAAAElFTkSuQmCC"));
            // The single-answer question 1 becomes an Image question whose text is that file name.
            // Question 2 becomes a Paragraph question tied to the new paragraph.
            Db.Sql($@"INSERT INTO Master_tblParagraph (Subject) VALUES ('Read this paragraph.'); SET @p = LAST_INSERT_ID();
UPDATE Master_tblQuestion q JOIN Mapp_Subject_Exam x ON x.SubId = q.sid SET q.ParagraphId = @p,
  q.Type = IF(q.Noofanswer = 1, 'Image', 'Paragraph'), q.Question = IF(q.Noofanswer = 1, '{exam}.png', q.Question) WHERE x.ExamId = '{exam}'");
            var b = ChooseExam(regno);
            b.Post("Button1");
            b.Post("Button1");
            Assert.Contains($"src=\"../Uploads/{exam}.png\"", b.Html);
            // Clear is posted together with a chosen answer, and the returned page must still show
            // nothing checked.
            b.Post("btnclear", ("RadioButtonList1", "4"));
            Assert.DoesNotContain("checked", b.Html);
            b.Post("rep_question_pallete$ctl01$btnper");            // the palette's question 2
            Assert.Contains("Read this paragraph.", b.Html);
            Assert.Contains("Even numbers?", b.Html);
        }

        [Fact]
        public void AStudentWithNoExamTodaySeesNone()
        {
            // The exam is dated tomorrow, so the landing page offers no start button.
            var (regno, _) = MakeExam(1);
            var b = Browser.Login(regno, "pw");
            Assert.Contains("No exam today.", b.Html);
            Assert.DoesNotContain("btnstart", b.Html);
        }

        [Theory]
        [InlineData("Student/Default.aspx")]
        [InlineData("Student/ExamNotice2.aspx")]
        [InlineData("Student/StartExam.aspx")]
        [InlineData("Student/Start_Exam_Ur2.aspx")]
        [InlineData("Student/Student_Report.aspx")]
        public void APageOfTheFlowWithoutALoginGoesToTheLogin(string page)
        {
            // A fresh Browser has no login, and every page of the flow must redirect to
            // /Default.aspx.
            var b = new Browser();
            b.Get(page);
            Assert.Equal("/Default.aspx", b.Url.AbsolutePath);
        }
    }
}
