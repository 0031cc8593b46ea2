/*
 * Tests the admin question bank: adding, editing and deleting a question, refusing an incomplete
 * one, mapping questions to a subject with running totals, and copying one subject's mapped set to
 * another. Each test makes a fresh subject row in the database, adds questions through
 * Admin/CreateQuestion.aspx with AddQuestion, and finds grid controls with InRow. It then checks
 * the page text and the rows in Master_tblQuestion, its option and answer tables, and the mapping
 * tables.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace OnlineExam.Tests
{
    public class QuestionBankTests
    {
        /// <summary>
        /// Returns the new subject's Srno, read from the printed LAST_INSERT_ID() output.
        /// </summary>
        static string NewSubject() => Db.Sql($"INSERT INTO Master_tblSubject (Subject) VALUES ('{Db.Unique("Sub")}'); SELECT LAST_INSERT_ID();");

        /// <summary>
        /// The lowest existing question type is taken, so the tests don't depend on any particular
        /// type id.
        /// </summary>
        static string QuestionType() => Db.Sql("SELECT MIN(srno) FROM questiontype");

        /// <summary>Adds a question on the page; returns its id.</summary>
        static string AddQuestion(Browser b, string sid, string text, string marks = "2")
        {
            // Options are posted one per line, and the single answer "Green" is among them. The id
            // is then looked up by question text, which callers make unique.
            var type = QuestionType();
            b.Get("Admin/CreateQuestion.aspx");
            b.Post("btn_save_sassion", ("ddlsubject", sid), ("ddlqtype", type), ("txtquestion", text),
                ("txtoptions", "Red\r\nGreen\r\nBlue\r\nBlack"), ("txtanswers", "Green"), ("txtmarks", marks), ("txtnegmarks", "0.5"));
            return Db.Sql($"SELECT QuestionId FROM Master_tblQuestion WHERE Question='{text}'");
        }

        /// <summary>The form name of a control in the grid row that shows the given text.</summary>
        static string InRow(string html, string text, string control)
        {
            // Rows are matched lazily across line breaks, so each match is one <tr>; the first row
            // containing the text is used, and First throws if there is none.
            var row = Regex.Matches(html, "<tr>.*?</tr>", RegexOptions.Singleline).First(r => r.Value.Contains(text)).Value;
            // Group 1 matches an input's name and group 2 matches a link's post-back target.
            // Skip(1) drops the whole-match group, and the first successful group is whichever
            // form matched.
            return Regex.Match(row, "name=\"([^\"]*\\$" + control + ")\"|__doPostBack\\(&#39;([^&]*\\$" + control + ")&#39;").Groups.Values.Skip(1).First(g => g.Success).Value;
        }

        [Fact]
        public void AQuestionIsAddedListedEditedAndDeleted()
        {
            var b = Browser.Login("admin", "admin123");
            var sid = NewSubject();
            var text = Db.Unique("Which colour? ");
            var qid = AddQuestion(b, sid, text);
            Assert.Contains("Saved " + qid, b.Html);
            Assert.Contains(text, b.Html);
            // The four options are stored comma-joined, with NoofOption 4 and Noofanswer 1; Db.Sql
            // separates the columns with tabs.
            Assert.Equal($"4\t1\tRed,Green,Blue,Black\tGreen\t{sid}", Db.Sql($"SELECT NoofOption, Noofanswer, Options, Answers, sid FROM Master_tblQuestion WHERE QuestionId='{qid}'"));
            // One Master_tblOption row per option, in entry order; the rows come back
            // newline-separated.
            Assert.Equal("Red\nGreen\nBlue\nBlack", Db.Sql($"SELECT Opt FROM Master_tblOption WHERE Qid='{qid}' ORDER BY Srno"));

            // The edit link loads the question into the form and relabels the save button
            // "Update".
            b.Event(InRow(b.Html, text, "lnkedit"));
            Assert.Contains("value=\"Update\"", b.Html);
            // Only the text and the answers are overridden; every other field is posted back as
            // the edit form holds it.
            b.Post("btn_save_sassion", ("txtquestion", text + " (two)"), ("txtanswers", "Black\r\nRed"));
            Assert.Contains("Updated", b.Html);
            // Several answers are kept in option order, as the exam joins the ticked options.
            Assert.Equal("2\tRed,Black", Db.Sql($"SELECT Noofanswer, Answers FROM Master_tblQuestion WHERE QuestionId='{qid}'"));
            // The answer table gets one row per answer, in option order.
            Assert.Equal("Red\nBlack", Db.Sql($"SELECT Opt FROM Master_tblAnswer WHERE Qid='{qid}' ORDER BY Srno"));

            b.Event(InRow(b.Html, text + " (two)", "lnkdelete"));
            Assert.Contains("Deleted", b.Html);
            // Both counts are summed, so 0 proves the question row and its option rows were all
            // removed.
            Assert.Equal("0", Db.Sql($"SELECT (SELECT COUNT(*) FROM Master_tblQuestion WHERE QuestionId='{qid}') + (SELECT COUNT(*) FROM Master_tblOption WHERE Qid='{qid}')"));
        }

        [Theory]
        [InlineData("txtmarks", "")]
        [InlineData("txtquestion", "")]
        [InlineData("txtanswers", "Purple")]
        public void ASaveWithARequiredFieldEmptyOrAnAnswerNotAmongTheOptionsIsRefused(string field, string value)
        {
            var b = Browser.Login("admin", "admin123");
            var sid = NewSubject();
            var type = QuestionType();
            b.Get("Admin/CreateQuestion.aspx");
            // The case's field comes last and replaces the earlier value under the same name. This
            // leaves one empty required field, or the answer "Purple", which is not among Yes and
            // No.
            b.Post("btn_save_sassion", ("ddlsubject", sid), ("ddlqtype", type), ("txtquestion", "Refused?"),
                ("txtoptions", "Yes\r\nNo"), ("txtanswers", "Yes"), ("txtmarks", "1"), (field, value));
            Assert.Contains("Fill in the question", b.Html);
            // Nothing may be stored for the fresh subject.
            Assert.Equal("0", Db.Sql($"SELECT COUNT(*) FROM Master_tblQuestion WHERE sid='{sid}'"));
        }

        [Fact]
        public void TickedQuestionsAreMappedWithTotalsAndARemovedOneIsUnmapped()
        {
            var b = Browser.Login("admin", "admin123");
            var sid = NewSubject();
            var q1 = AddQuestion(b, sid, Db.Unique("First "), "2");
            var q2 = AddQuestion(b, sid, Db.Unique("Second "), "3");
            b.Get("Admin/Map_Subject_Answer.aspx");
            b.Event(b.Name("ddlsubject"), "", ("ddlsubject", sid));
            // The checkboxes are found by the row holding each question id, which the grid lists.
            b.Post("btn_save_sassion", (InRow(b.Html, q1, "chkselected"), "on"), (InRow(b.Html, q2, "chkselected"), "on"));
            Assert.Contains("Saved 2", b.Html);
            // Totals: 2 questions, 2 + 3 = 5.00 marks.
            Assert.Matches("lbltotalques\">2<[\\s\\S]*lbltotalmarks\">5.00<", b.Html);
            Assert.Equal("2\t5.00", Db.Sql($"SELECT TotalQues, TotalMarks FROM Mapp_Subject_Question_Head WHERE SubjectId={sid}"));

            var remove = InRow(b.Html, q1, "ImageButton1");
            // An image button posts its click point as name.x and name.y. The button argument is
            // null, so only these fields mark the click.
            b.Post(null, (remove + ".x", "1"), (remove + ".y", "1"));
            Assert.Equal(q2, Db.Sql($"SELECT QuestionId FROM Mapp_Subject_Question_Details WHERE SubjectId={sid}"));
            // After removing the 2-mark question, 1 question and 3.00 marks remain.
            Assert.Equal("1\t3.00", Db.Sql($"SELECT TotalQues, TotalMarks FROM Mapp_Subject_Question_Head WHERE SubjectId={sid}"));
        }

        [Fact]
        public void CopyingASubjectsSetPutsItsQuestionsInTheSecondSubject()
        {
            var b = Browser.Login("admin", "admin123");
            string s1 = NewSubject(), s2 = NewSubject();
            var q = AddQuestion(b, s1, Db.Unique("Copied "));
            // The mapping is inserted as (subject, question) without using the mapping page.
            Db.Sql($"INSERT INTO Mapp_Subject_Question_Details VALUES ({s1}, '{q}')");
            b.Get("AdminPanel/Map_2nd_set.aspx");
            b.Post("btn_save_sassion", ("ddlsubject", s1), ("ddlsubject2", s2));
            Assert.Contains("Saved 1", b.Html);
            Assert.Equal(q, Db.Sql($"SELECT QuestionId FROM Mapp_Subject_Question_Details WHERE SubjectId={s2}"));
            // The copy is a Master_tblQuestion row under s2 with the same QuestionId and the same
            // options and answer.
            Assert.Equal("Red,Green,Blue,Black\tGreen", Db.Sql($"SELECT Options, Answers FROM Master_tblQuestion WHERE sid='{s2}' AND QuestionId='{q}'"));

            // The second subject lists the copy as its own mapped question, with its totals.
            b.Event(b.Name("ddlsubject"), "", ("ddlsubject", s2));
            // 2.00 is AddQuestion's default mark for the one copied question.
            Assert.Matches("lbltotalques\">1<[\\s\\S]*lbltotalmarks\">2.00<", b.Html);
        }
    }
}
