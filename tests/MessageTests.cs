/*
 * Tests the chat feature end to end over HTTP. Each test builds a course and its student logins
 * directly in the database with Course, enables chat for chosen students through the admin mapping
 * page, then drives the teaching desk, the inbox pages and the message page with Browser. It
 * checks both the returned HTML and the rows in the inbox tables. Item, Target and Box cut out the
 * part of a page that belongs to one student or subject, then read the container-prefixed form
 * name or post-back target from it. Every name comes from Db.Unique, so lookups never match
 * another test's rows.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace OnlineExam.Tests
{
    public class MessageTests
    {
        // A course and its student logins, stored as Admin/Upload_Logins stores them (Course = the course's Srno).
        static (string name, string[] students) Course(int students)
        {
            var name = Db.Unique("chat");
            // Db.Sql returns the printed output, so the trailing LAST_INSERT_ID() yields the new
            // course's Srno as text, which each student row then stores.
            var srno = Db.Sql($"INSERT INTO Master_tblCourse (Course) VALUES ('{name}'); SELECT LAST_INSERT_ID();");
            // Each student gets a fresh login with password "pw" and display name "N" + id; the
            // tests look for that display name on the desk.
            var ids = Enumerable.Range(0, students).Select(_ => Db.Unique("st")).ToArray();
            foreach (var id in ids)
                Db.Sql($"INSERT INTO O_E_Log1 (id, name, _password, Course, Type, Status) VALUES ('{id}', 'N{id}', 'pw', '{srno}', 'user', 'Y')");
            return (name, ids);
        }

        static Browser Admin() => Browser.Login("admin", "admin123");

        // The part of the page for one repeater/grid item: from the <div> or <tr> that holds the marker.
        static string Item(Browser b, string marker) => Regex.Split(b.Html, "<div>|<tr").First(s => s.Contains(marker));

        /// <summary>
        /// Item throws when no chunk holds the marker. A failed match here gives "" rather than
        /// throwing. Quotes may come as &amp;#39; or ', which is why both are accepted.
        /// </summary>
        static string Target(Browser b, string marker, string id) =>
            Regex.Match(Item(b, marker), "__doPostBack\\((?:&#39;|')([^&']*\\$" + id + ")").Groups[1].Value;

        /// <summary>
        /// Box finds the input whose name ends in "$" + id inside the marker's item. For example,
        /// with id "chkselected" it returns the full prefixed name of that row's checkbox.
        /// </summary>
        static string Box(Browser b, string marker, string id) =>
            Regex.Match(Item(b, marker), "name=\"([^\"]*\\$" + id + ")\"").Groups[1].Value;

        // Admin/Mapp_Chat_Student: choose the course, tick the given students, save.
        static Browser EnableChat(string course, params string[] students)
        {
            var b = Admin();
            b.Get("Admin/Mapp_Chat_Student.aspx");
            // Choosing the course is an AutoPostBack: it posts __EVENTTARGET set to the dropdown's
            // form name, with ddlcourse set to the course name, and the reply lists that course's
            // students.
            b.Event(b.Name("ddlcourse"), "", ("ddlcourse", course));
            // Only the listed students' boxes are posted as "on". Browser.Fields leaves out
            // unchecked boxes, so every other student stays unticked, as a browser would send it.
            b.Post("btn_save_sassion", students.Select(s => (Box(b, s, "chkselected"), "on")).ToArray());
            return b;
        }

        /// <summary>
        /// The desk needs the same course post-back as the mapping page before it lists any
        /// students.
        /// </summary>
        static Browser Desk(string course)
        {
            var b = Admin();
            b.Get("Admin/TeachingDesk.aspx");
            b.Event(b.Name("ddlcourse"), "", ("ddlcourse", course));
            return b;
        }

        [Fact]
        public void ChatIsSavedForTheTickedStudentsAndOnlyTheyAreOnTheDesk()
        {
            // Three students but only two ticked, so the third one shows that unticked students
            // are kept out.
            var (course, s) = Course(3);
            var b = EnableChat(course, s[0], s[1]);
            // "2 Saved" counts exactly the two ticked rows.
            Assert.Contains("2 Saved", b.Html);
            // Reloading and choosing the course again shows the stored state rather than the state
            // just posted.
            b.Get("Admin/Mapp_Chat_Student.aspx");
            b.Event(b.Name("ddlcourse"), "", ("ddlcourse", course));
            Assert.Contains("checked", Item(b, s[0]));
            Assert.DoesNotContain("checked", Item(b, s[2]));

            var d = Desk(course);
            Assert.Contains("N" + s[0], d.Html);
            Assert.Contains("N" + s[1], d.Html);
            // The unticked student's login id must not appear anywhere on the desk, not just in
            // one row.
            Assert.DoesNotContain(s[2], d.Html);
        }

        [Fact]
        public void DeskMessageToTwoTickedStudentsIsUnreadInBothInboxesThenRead()
        {
            var (course, s) = Course(2);
            EnableChat(course, s);
            var d = Desk(course);
            var subject = Db.Unique("sub");
            // One send with both rows' CheckBox1 ticked must deliver to both students.
            d.Post("btnsend", (Box(d, s[0], "CheckBox1"), "on"), (Box(d, s[1], "CheckBox1"), "on"), ("txtsubject", subject), ("txtquestion", "Hello both"));
            Assert.Contains("Successfully", d.Html);

            foreach (var st in s)
            {
                var b = Browser.Login(st, "pw");
                b.Get("Student/StudentInbox.aspx");
                // forlnkbold marks an unread row, and lblnew carries the unread count, 1 here.
                Assert.Contains("forlnkbold", Item(b, subject));
                Assert.Matches("id=\"[^\"]*lblnew\">1<", b.Html);
                // Opening the message through the sender-name link shows its text, and the unread
                // count drops to 0.
                b.Event(Target(b, subject, "lnkbtnsendernm"));
                Assert.Contains("Hello both", b.Html);
                Assert.Matches("id=\"[^\"]*lblnew\">0<", b.Html);
                // A fresh load confirms the read state was stored and is not only shown in the
                // post-back reply.
                b.Get("Student/StudentInbox.aspx");
                Assert.DoesNotContain("forlnkbold", Item(b, subject));
            }
        }

        [Fact]
        public void DeskMessageToOneTickedOrOneClickedStudent()
        {
            var (course, s) = Course(2);
            EnableChat(course, s);
            var d = Desk(course);
            d.Post("btnsend", (Box(d, s[0], "CheckBox1"), "on"), ("txtsubject", "ticked"), ("txtquestion", "To one ticked"));
            // Reloading the desk gives a form without the earlier ticked box, so the next send
            // cannot reach s[0] again.
            d = Desk(course);
            // Clicking a student's name link selects that student alone as recipient; the page
            // then shows their display name.
            d.Event(Target(d, s[1], "lnknm"));
            Assert.Contains("N" + s[1], d.Html);
            // No box is ticked here, so the recipient can only come from the clicked name.
            d.Post("btnsend", ("txtsubject", "clicked"), ("txtquestion", "To one clicked"));
            Assert.Contains("Sent", d.Html);

            // Db.Sql prints every row on its own line, so comparing with a single value also
            // proves each receiver got exactly one message.
            Assert.Equal("To one ticked", Db.Sql($"SELECT Message FROM tbl_VirtualInbox WHERE ReceiverID='{s[0]}'"));
            Assert.Equal("To one clicked", Db.Sql($"SELECT Message FROM tbl_VirtualInbox WHERE ReceiverID='{s[1]}'"));
        }

        [Fact]
        public void StudentMessageReachesTheAdminInboxAndTheReplyComesBack()
        {
            var (course, s) = Course(1);
            EnableChat(course, s);
            var b = Browser.Login(s[0], "pw");
            b.Get("Student/OnlineMessage.aspx");
            var subject = Db.Unique("ask");
            b.Post("btnsend", ("txtsubject", subject), ("txtquestion", "A question"));
            Assert.Contains("Sent", b.Html);

            var a = Admin();
            a.Get("Admin/AdminInbox.aspx");
            // The student's message shows in the admin inbox as unread, with the student's display
            // name in its row.
            Assert.Contains("forlnkbold", Item(a, subject));
            Assert.Contains("N" + s[0], Item(a, subject));
            a.Event(Target(a, subject, "lnkbtnsendernm"));
            Assert.Contains("A question", a.Html);
            // Opening the message sets its stored Status to "Y".
            Assert.Equal("Y", Db.Sql($"SELECT Status FROM tbl_VirtualInbox WHERE Subject='{subject}'"));
            // The reply goes from the opened message's page, so no recipient field is posted.
            a.Post("btnreply", ("txtreply", "An answer"));
            Assert.Contains("Sent", a.Html);

            b.Get("Student/StudentInbox.aspx");
            // The admin's reply arrives unread in the student's inbox, in the thread that has the
            // original subject.
            Assert.Contains("forlnkbold", Item(b, subject));
            b.Event(Target(b, subject, "lnkbtnsendernm"));
            Assert.Contains("A question", b.Html);
            Assert.Contains("An answer", b.Html);
            b.Post("btnreply", ("txtreply", "Thanks"));
            // Db.Sql separates columns with a tab, hence "ADMIN\tThanks". ORDER BY Id DESC LIMIT 1
            // picks the student's newest row in this thread, which is the reply just sent.
            Assert.Equal("ADMIN\tThanks", Db.Sql($"SELECT ReceiverID, Message FROM tbl_VirtualInbox WHERE Subject='{subject}' AND SenderID='{s[0]}' ORDER BY Id DESC LIMIT 1"));
        }

        [Fact]
        public void StudentShowsOnlineOnTheDeskAfterLoginAndOfflineAfterLogout()
        {
            var (course, s) = Course(1);
            EnableChat(course, s);
            // Before the student logs in, their desk row shows the offline image.
            Assert.Contains("offline.png", Item(Desk(course), s[0]));
            var b = Browser.Login(s[0], "pw");
            Assert.Contains("online.png", Item(Desk(course), s[0]));
            b.Get("Student/StudentInbox.aspx");
            // ctl00$LinkButton1 is posted as an event from the inbox page to log the student out;
            // the desk row must switch back to offline.
            b.Event("ctl00$LinkButton1");
            Assert.Contains("offline.png", Item(Desk(course), s[0]));
        }

        [Fact]
        public void EmptyMessagesAreNotSent()
        {
            var (course, s) = Course(1);
            EnableChat(course, s);
            var b = Browser.Login(s[0], "pw");
            b.Get("Student/OnlineMessage.aspx");
            // A message with an empty body must not produce "Sent".
            b.Post("btnsend", ("txtsubject", "no text"), ("txtquestion", ""));
            Assert.DoesNotContain("Sent", b.Html);
            var d = Desk(course);
            d.Event(Target(d, s[0], "lnknm"));
            // From the desk, after clicking the student's name, an empty subject is refused.
            d.Post("btnsend", ("txtsubject", ""), ("txtquestion", "no subject"));
            Assert.DoesNotContain("Sent", d.Html);
            // Counts tbl_VirtualClass rows in either direction for the student; 0 means neither
            // attempt was stored.
            Assert.Equal("0", Db.Sql($"SELECT COUNT(*) FROM tbl_VirtualClass WHERE SenderID='{s[0]}' OR ReceiverID='{s[0]}'"));
        }

        [Fact]
        public void StudentWithoutChatIsSentAway()
        {
            // The course and login exist, but chat is never enabled for this student, so the
            // message page turns them away.
            var (_, s) = Course(1);
            var b = Browser.Login(s[0], "pw");
            b.Get("Student/OnlineMessage.aspx");
            Assert.Contains("not an authenticate user", b.Html);
        }
    }
}
