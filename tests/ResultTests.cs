/*
 * Tests result publishing, the student's result card with its PDF download, the answer review,
 * admin recalculation and the result sheet. NewExam writes a student and a one-subject exam with
 * two 4-mark questions into the database and logs the student in. Finished adds what a finished
 * attempt stores: one right and one wrong answer, 4 − 1 = 3 of 8 marks, and FAIL. The tests then
 * drive admin and student pages and compare HTML, PDF bytes or database rows with those numbers.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace OnlineExam.Tests
{
    public class ResultTests
    {
        /// <summary>A student (logged in) and an exam of one subject with two 4-mark questions (1 negative).</summary>
        record Exam(string Reg, string Name, string ExamId, string ExamName, Browser Student);

        static Exam NewExam(string type = "user")
        {
            var reg = Db.Unique("r");
            var name = "Asha" + reg;
            var exam = Db.Unique("E");
            // The exam has 2 questions, 8 total marks and a pass mark of 40, which Finished's
            // 37.5% misses.
            Db.Sql($"INSERT INTO O_E_Log1 (id, _password, Type, name, fathernm, dob, Course, Status) VALUES ('{reg}', 'pw', '{type}', '{name}', 'Ravi', '01-01-2000', 'Science', 'Y');" +
                   $"INSERT INTO Master_tblExam (ExamId, Exam, Noofqus, TotalMarks, PassMark, ExamDate, ExamTime, Duration) VALUES ('{exam}', 'Test {exam}', 2, 8, 40, '2024-01-01', '10:00 AM', 30);");
            var sub = Db.Sql($"INSERT INTO Master_tblSubject (Subject) VALUES ('Maths {exam}'); SELECT LAST_INSERT_ID();");
            // The subject head records 2 questions and 8 marks. Each question gives 4 marks, takes
            // 1 negative mark and has one answer, "Four" or "Six", and the student is mapped to
            // the exam.
            Db.Sql($"INSERT INTO Mapp_Subject_Exam VALUES ('{exam}', {sub}); INSERT INTO Mapp_Subject_Question_Head VALUES ({sub}, 2, 8);" +
                   $"INSERT INTO Mapp_Subject_Question_Details VALUES ({sub}, '{exam}q1'), ({sub}, '{exam}q2');" +
                   $"INSERT INTO Master_tblQuestion (QuestionId, Question, NoofOption, Noofanswer, Marks, NegMarks, Answers, Type, sid, qtype) VALUES " +
                   $"('{exam}q1', 'What is two plus two', 4, 1, 4, 1, 'Four', 'Text', '{sub}', '1'), ('{exam}q2', 'What is three plus three', 4, 1, 4, 1, 'Six', 'Text', '{sub}', '1');" +
                   $"INSERT INTO Mapp_Student_Exam VALUES ('{exam}', '{reg}');");
            // Only a "user" account is logged in here; other types log in themselves.
            return new Exam(reg, name, exam, "Test " + exam, type == "user" ? Browser.Login(reg, "pw") : null);
        }

        /// <summary>What the exam stores at finish: one right (4) and one wrong answer (-1), 3 of 8, FAIL.</summary>
        static Exam Finished(string type = "user")
        {
            var e = NewExam(type);
            var sub = Db.Sql($"SELECT SubId FROM Mapp_Subject_Exam WHERE ExamId = '{e.ExamId}'");
            // The stored answers are "Four" on q1, which is right, and "Five" on q2, which is
            // wrong. That gives AnsMarks 4, NegMarks 1 and FinalMarks 3; 3 / 8 = 37.5%, under 40,
            // so the result is FAIL and Pulish is "N".
            Db.Sql($"INSERT INTO Test_tblTempStatus (QID, ExamId, StuRegNo, Opt, Status, Noofasn, subjectid) VALUES " +
                   $"('{e.ExamId}q1', '{e.ExamId}', '{e.Reg}', 'Four', 'A', 1, '{sub}'), ('{e.ExamId}q2', '{e.ExamId}', '{e.Reg}', 'Five', 'A', 1, '{sub}');" +
                   $"INSERT INTO tbl_FinalResult (ExamId, RegNo, Answered, Total, AnsMarks, NegMarks, TotalMarks, FinalMarks, PassPercentage, FinalPercentage, Result, Pulish, TotalTime, TimeTaken, TimeSave) " +
                   $"VALUES ('{e.ExamId}', '{e.Reg}', 2, 2, 4, 1, 8, 3, 40, 37.5, 'FAIL', 'N', '00:30:00', '00:10:00', '');" +
                   $"INSERT INTO subjectwisemarks (examid, regno, subjectid, subjectnm, totalmarks) VALUES ('{e.ExamId}', '{e.Reg}', '{sub}', 'Maths {e.ExamId}', '3');");
            return e;
        }

        static Browser Admin() => Browser.Login("admin", "admin123");

        [Fact]
        public void PublishingMarksTheTickedResultPublished()
        {
            var e = Finished();
            var b = Admin();
            b.Get("Admin/Publish_Result.aspx");
            // The exam is chosen by its display name through an AutoPostBack event, and the reply
            // lists its students.
            b.Event(b.Name("ddlsubject"), "", ("ddlsubject", e.ExamName));
            Assert.Contains(e.Name, b.Html);
            // "chkselected" resolves through Browser.Name to the row checkbox's full form name.
            b.Post("btn_save_sassion", ("chkselected", "on"));
            Assert.Contains("1 Saved", b.Html);
            // Either attribute order counts, so the check holds however the checkbox markup is
            // written.
            Assert.Matches("checked=\"checked\"[^>]*chkselected|chkselected[^>]*checked=\"checked\"", b.Html);
            // Publishing sets Pulish to "P".
            Assert.Equal("P", Db.Sql($"SELECT Pulish FROM tbl_FinalResult WHERE RegNo = '{e.Reg}'"));
        }

        [Fact]
        public void TeacherMayNotPublish()
        {
            // A Teacher account gets no student browser, so it logs in on its own.
            var e = NewExam("Teacher");
            var b = Browser.Login(e.Reg, "pw");
            b.Get("Admin/Publish_Result.aspx");
            // The page answers with an alert script that sends the user to Default.aspx, and none
            // of the form's content.
            Assert.Contains("alert('Not Allow ');location.href='Default.aspx'", b.Html);
            Assert.DoesNotContain("Please Select", b.Html);
        }

        [Theory]
        [InlineData("Student/_result.aspx")]
        [InlineData("Student/WebForm3.aspx")]
        public void ResultCardShowsTheMarksAndDownloadsAsPdf(string page)
        {
            var e = Finished();
            e.Student.Get(page);
            Assert.Contains(e.Name, e.Student.Html);
            Assert.Contains("Maths " + e.ExamId, e.Student.Html);
            // 3.00 is Finished's final mark; the verdict comes from its FAIL.
            Assert.Contains("3.00", e.Student.Html);
            Assert.Contains("You are Not Qualified", e.Student.Html);
            e.Student.Post("Button1");
            // Bytes holds the raw reply, and a PDF starts with "%PDF".
            Assert.Equal("%PDF", Encoding.ASCII.GetString(e.Student.Bytes, 0, 4));
            // Pdf.Text inflates the content streams, so the name is found even in compressed text.
            Assert.Contains(e.Name, Pdf.Text(e.Student.Bytes));
            // Html is the same bytes decoded as UTF-8, so the PDF trailer "%%EOF" ends it.
            Assert.EndsWith("%%EOF", e.Student.Html.TrimEnd());
        }

        [Theory]
        [InlineData("Student/_result.aspx")]
        [InlineData("Student/WebForm3.aspx")]
        public void ResultCardWithoutItsExamShowsTheMarksWithoutAVerdict(string page)
        {
            var e = Finished();
            // Without the exam row the marks still show, but no verdict text of either kind
            // appears.
            Db.Sql($"DELETE FROM Master_tblExam WHERE ExamId = '{e.ExamId}'");
            e.Student.Get(page);
            Assert.Contains("Maths " + e.ExamId, e.Student.Html);
            Assert.Contains("3.00", e.Student.Html);
            Assert.DoesNotContain("Qualified", e.Student.Html);
        }

        [Fact]
        public void StudentWithoutResultIsSentBack()
        {
            var e = NewExam();
            e.Student.Get("Student/_result.aspx");
            // AllowAutoRedirect is on, so Url is the final address after the server's redirect.
            Assert.EndsWith("/Student/default.aspx", e.Student.Url.AbsolutePath, StringComparison.OrdinalIgnoreCase);
            e.Student.Get("Student/WebForm3.2.aspx");
            Assert.Equal("/Default.aspx", e.Student.Url.AbsolutePath);
        }

        [Fact]
        public void ReviewListsTheStudentsAnswers()
        {
            var e = Finished();
            e.Student.Get("Student/WebForm3.2.aspx");
            Assert.Contains("What is two plus two", e.Student.Html);
            Assert.Contains("What is three plus three", e.Student.Html);
            // The q2 row shows the chosen "Five", status "A" and the right answer "Six".
            Assert.Contains("<td>Five</td><td>A</td><td>Six</td>", e.Student.Html);
        }

        [Theory]
        [InlineData("{0}")]
        [InlineData(" {0} ")]
        public void RecalculationGivesTheExamsMarks(string typed)
        {
            var e = Finished();
            // Both stored marks are zeroed so that the check can only pass if recalculation writes
            // them again.
            Db.Sql($"UPDATE tbl_FinalResult SET FinalMarks = 0 WHERE RegNo = '{e.Reg}'; UPDATE subjectwisemarks SET totalmarks = '0' WHERE regno = '{e.Reg}';");
            var b = Admin();
            b.Get("AdminPanel/recalculate.aspx");
            // The theory posts the reg number bare and padded with spaces; both must be found.
            b.Post("Button1", ("ddlexam", e.ExamId), ("txtregno", string.Format(typed, e.Reg)));
            Assert.Contains("Updated", b.Html);
            Assert.Contains(e.Name, b.Html);
            // Recalculated from the stored answers: 4 − 1 = 3.00 overall, and 3 for the one
            // subject.
            Assert.Equal("3.00\t3", Db.Sql($"SELECT r.FinalMarks, w.totalmarks FROM tbl_FinalResult r JOIN subjectwisemarks w ON w.regno = r.RegNo WHERE r.RegNo = '{e.Reg}'"));
        }

        [Fact]
        public void RecalculationOfAnUnknownRegNoSavesNothing()
        {
            var e = Finished();
            var b = Admin();
            b.Get("AdminPanel/recalculate.aspx");
            b.Post("Button1", ("ddlexam", e.ExamId), ("txtregno", e.Reg + "x"));
            Assert.Contains("Invalid Reg. No.", b.Html);
            // Nothing may be stored under the unknown number.
            Assert.Equal("0", Db.Sql($"SELECT COUNT(*) FROM tbl_FinalResult WHERE RegNo = '{e.Reg}x'"));
        }

        [Fact]
        public void RecalculationCountsAnExamOfTwentySubjects()
        {
            var e = Finished();
            // 19 more subjects make 20, each with one question answered right for 4 marks.
            for (int i = 0; i < 19; i++)
            {
                var sub = Db.Sql($"INSERT INTO Master_tblSubject (Subject) VALUES ('S{i} {e.ExamId}'); SELECT LAST_INSERT_ID();");
                Db.Sql($"INSERT INTO Mapp_Subject_Exam VALUES ('{e.ExamId}', {sub}); INSERT INTO Mapp_Subject_Question_Details VALUES ({sub}, '{e.ExamId}s{i}');" +
                       $"INSERT INTO Master_tblQuestion (QuestionId, Question, NoofOption, Noofanswer, Marks, NegMarks, Answers, Type, sid, qtype) VALUES ('{e.ExamId}s{i}', 'Q{i}', 4, 1, 4, 1, 'Four', 'Text', '{sub}', '1');" +
                       $"INSERT INTO Test_tblTempStatus (QID, ExamId, StuRegNo, Opt, Status, Noofasn, subjectid) VALUES ('{e.ExamId}s{i}', '{e.ExamId}', '{e.Reg}', 'Four', 'A', 1, '{sub}');");
            }
            var b = Admin();
            b.Get("AdminPanel/recalculate.aspx");
            b.Post("Button1", ("ddlexam", e.ExamId), ("txtregno", e.Reg));
            Assert.Contains("Updated", b.Html);
            // 3 + 19 × 4 = 79.00, and one subjectwisemarks row per subject gives 20.
            Assert.Equal("79.00\t20", Db.Sql($"SELECT FinalMarks, (SELECT COUNT(*) FROM subjectwisemarks WHERE regno = '{e.Reg}') FROM tbl_FinalResult WHERE RegNo = '{e.Reg}'"));
        }

        [Fact]
        public void SheetShowsEachStudentWithOnlyTheirOwnRows()
        {
            var one = Finished();
            var two = Finished();
            // The row takes the second exam's subject with 1 mark, so one student's data spans two
            // exams.
            Db.Sql($"INSERT INTO subjectwisemarks (examid, regno, subjectid, subjectnm, totalmarks) SELECT '{two.ExamId}', '{one.Reg}', SubId, 'Second', '1' FROM Mapp_Subject_Exam WHERE ExamId = '{two.ExamId}'"); // one also sat a second exam
            var b = Admin();
            b.Get("AdminPanel/result_new.aspx");
            // A section runs from the <h4> whose span holds the reg number up to the next <h4> or
            // </form>, so each check sees only that student's rows.
            string Section(Exam e) => Regex.Match(b.Html, "<h4>[^<]*<span[^>]*>" + e.Reg + "</span>.*?(?=<h4>|</form>)", RegexOptions.Singleline).Value;
            Assert.Contains("Test " + one.ExamId, Section(one));
            Assert.DoesNotContain(two.Reg, Section(one));
            Assert.Contains("Test " + two.ExamId, Section(two));
            Assert.DoesNotContain(one.Reg, Section(two));
        }
    }
}
