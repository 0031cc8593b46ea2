/*
 * Runs a timed exam for the student held in session. Page_Load keeps one CountDown per session,
 * seeded with a time string fetched for the exam and student, and Timer1_Tick reads it either to
 * show the clock or, at zero, to finish the exam. Picking a subject shows its first question, and
 * the Next, Previous, Mark and palette buttons move between questions. Next, Previous and Mark
 * first save the current answer through insert_status. Across postbacks the current question id is
 * kept in lblqno, the subject in lblsubid and the 1-based position in hdf_total, and the handlers
 * read them from there. Finishing, by button or by timeout, saves the last answer, logs the time,
 * scores the exam and redirects to the report page.
 */
using BAL;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Threading;
namespace Onlineexam.Student
{
    public partial class Start_Exam_Ur : System.Web.UI.Page
    {
        StudentHandler sh = new StudentHandler();
        MasterHandler mh = new MasterHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The master page's logout link is hidden while the exam runs. The finish paths set it
            // visible again before redirecting.
            LinkButton LinkButton1 = (LinkButton)Master.FindControl("LinkButton1");
            LinkButton1.Visible = false;
            // Subjects are bound only on the first request, and the repeater's items are rebuilt
            // from view state on postbacks.
            if (!IsPostBack)
            {
                popsubjects();
            }
            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                // Progress is refreshed on every request, including timer postbacks.
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
                // The countdown is created once per session, so reloading the page reuses the
                // running clock instead of restarting it. The seed is parsed as a TimeSpan, so
                // "00:45:00" gives 45 minutes.
                if (Session["CountdownTimer"] == null)
                {
                    Session["CountdownTimer"] = new CountDown(TimeSpan.Parse(sh.GetElaspedTime_ByExamiId_Rego(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal")));
                    (Session["CountdownTimer"] as CountDown).Start();
                }
            }
            else
            {
                // A request without both exam and user in session leaves the page here, because
                // Redirect ends the response.
                Response.Redirect("Default.aspx");
            }
        }
      
        /// <summary>
        /// Holds the remaining time and lets a background thread count it down while the object
        /// sits in session, where Timer1_Tick reads TimeLeft on later requests.
        /// </summary>
        public class CountDown
        {
            /// <summary>
            /// Public field, written by the counting thread and read by request threads.
            /// </summary>
            public TimeSpan TimeLeft;
            Thread thread;

            public CountDown(TimeSpan original)
            {
                this.TimeLeft = original;
            }

            /// <summary>
            /// Page_Load calls Start once, right after construction. The loop subtracts one second
            /// after each one-second sleep and stops once TimeLeft is zero or less: "00:00:03"
            /// reaches 00:00:00 after three passes, about three seconds.
            /// </summary>
            public void Start()
            {
                ThreadStart tst = delegate
                {
                    while (this.TimeLeft > TimeSpan.Zero)
                    {
                       
                        Thread.Sleep(1000);
                        this.TimeLeft = this.TimeLeft.Subtract(TimeSpan.Parse("00:00:01"));
                    }
                };
                thread = new Thread(tst);
                // A background thread does not keep the process alive when the application shuts
                // down.
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Each tick shows the remaining time while it is above zero. At exactly zero or below it
        /// runs the same finish sequence as btnfinish_Click.
        /// </summary>
        protected void Timer1_Tick(object sender, EventArgs e)
        {
            if (Session["CountdownTimer"] != null)
            {
                if (TimeSpan.Compare((Session["CountdownTimer"] as CountDown).TimeLeft, TimeSpan.Zero) > 0)
                {
                    Label3.ForeColor = System.Drawing.Color.Black;
                    Label3.Text = (Session["CountdownTimer"] as CountDown).TimeLeft.ToString();
                }
                else
                {
                    // The countdown is cleared first, so ticks that arrive later fail the null
                    // check above and do nothing.
                    Session["CountdownTimer"] = null;
                    // The answer on screen is saved before scoring so that it is counted.
                    insert_status("N");
                    TimeZoneInfo IST = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
                    // The UTC time is rebuilt from its date, hour and minute, so seconds are
                    // dropped before conversion to India Standard Time. For example, 10:07:42 UTC
                    // becomes 10:07:00 and then 15:37:00, formatted as "15:37:00 PM".
                    DateTime DateStandardTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour).AddMinutes(DateTime.UtcNow.Minute), IST);
                    if (Session["ExamID"] != null && Session["AccessId_User"] != null)
                    {
                        sh.Add_LogOut_Time_Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString(), DateStandardTime.ToString("HH:mm:ss tt"));
                    }
                    // Scoring reads the saved status rows, so it has to follow insert_status
                    // above.
                    Fianl_Result_Save();
                    if (Session["ExamID"] != null && Session["AccessId_User"] != null)
                    {
                        mh.Add_Expires__Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString());
                    }
                    LinkButton LinkButton1 = (LinkButton)Master.FindControl("LinkButton1");
                    LinkButton1.Visible = true;
                    Response.Redirect("Student_Report.aspx");
                }
            }
        }
        #region subject Popup
        private void popsubjects()
        {
            if (Session["ExamId"] != null)
            {
                rep_subjects.DataSource = sh.Get_Subjects_Details_By_ExamId(Session["ExamId"].ToString());
                rep_subjects.DataBind();
            }
        }

        /// <summary>
        /// Handles a subject button inside rep_subjects. The subject id and name come from labels
        /// in the clicked button's own repeater item, reached through NamingContainer.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string subid = ((((sender as Button).NamingContainer as RepeaterItem).FindControl("Label1")) as Label).Text;
            string subjects = ((((sender as Button).NamingContainer as RepeaterItem).FindControl("Label3")) as Label).Text;
            lblsubject.Text = subjects;
            lblsubid.Text = subid;
            // Question ids are "QID" followed by a number, and every subject starts its search at
            // 1.
            lblqno.Text = "QID1";
            popquestion_for_firsttime(lblqno.Text);
            // This must run after the question is bound, because it restores the saved answer into
            // controls inside rep_question's items.
            get_current_status();
            rep_question_pallete.DataSource = sh.Get_Question_Details_By_SubjectId(Convert.ToInt32(subid));
            rep_question_pallete.DataBind();
            rep_question.Visible = true;
            rep_question_pallete.Visible = true;
            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
        }
        #endregion
        protected void btnnext_Click(object sender, EventArgs e)
        {

        }
        #region question datas
        /// <summary>
        /// Strips non-digits from the id ("QID1" gives 1) and queries that question. If no row
        /// comes back it tries the next number (QID2, QID3 and so on) until one exists, which skips
        /// gaps in the numbering. The loop runs only when the number is positive and the subject
        /// has questions.
        /// </summary>
        private void popquestion_for_firsttime(string qid)
        {
            String myString = qid;
            int count = 0;


            String result = System.Text.RegularExpressions.Regex.Replace(myString, "[^0-9]+", string.Empty);
            count = Convert.ToInt32(result);
            qid = "";
            qid = "QID" + count;
            lblqno.Text = qid;

            int total = sh.GetTotalQuestion_BySubId(Convert.ToInt32(lblsubid.Text), "@OutVal");
            while (count > 0 && total > 0)
            {
                DataTable data = sh.Get_Question_Details_By__ExamId_SubjectId_QuesId(Session["ExamId"].ToString(), Convert.ToInt32(lblsubid.Text), lblqno.Text);
                if (data.Rows.Count > 0)
                {
                    rep_question.DataSource = data;
                    rep_question.DataBind();
                    break;
                }
                else
                {
                    myString = lblqno.Text;
                    result = System.Text.RegularExpressions.Regex.Replace(myString, "[^0-9]+", string.Empty);
                    count = Convert.ToInt32(result) + 1;
                    qid = "";
                    qid = "QID" + count;
                    lblqno.Text = qid;
                }
            }

            // Position is reset to 1 whatever id was found, because hdf_total counts questions
            // shown, not id numbers.
            hdf_total.Value = "0";
            hdf_total.Value = (Convert.ToInt32(hdf_total.Value) + 1).ToString();
            lblquestionno.Text = hdf_total.Value;
            enable_disable_next_prev();
        }
        /// <summary>
        /// Moves forward from the given id: "QID4" tries "QID5", then "QID6" and so on while rows
        /// are missing. A hit binds the question and advances the position. A miss stops the search
        /// once the position has already reached the subject's total, with Next and Mark disabled.
        /// </summary>
        private void popquestion_byid_next(string qid)
        {
            String myString = qid;
            int count = 0;


            String result = System.Text.RegularExpressions.Regex.Replace(myString, "[^0-9]+", string.Empty);
            count = Convert.ToInt32(result) + 1;
            qid = "";
            qid = "QID" + count;
            lblqno.Text = qid;
            bool found = false;
            while (!found)
            {
                DataTable data = sh.Get_Question_Details_By__ExamId_SubjectId_QuesId(Session["ExamId"].ToString(), Convert.ToInt32(lblsubid.Text), lblqno.Text);
                if (data.Rows.Count > 0)
                {
                    found = true;
                    rep_question.DataSource = data;
                    rep_question.DataBind();

                    // The position grows by one per question actually shown, so gaps in the ids
                    // don't affect the count compared with the total.
                    hdf_total.Value = (Convert.ToInt32(hdf_total.Value) + 1).ToString();
                    lblquestionno.Text = hdf_total.Value;


                    // With 10 questions in the subject, reaching position 10 disables Next and
                    // Mark.
                    if (sh.GetTotalQuestion_BySubId(Convert.ToInt32(lblsubid.Text), "@OutVal") == Convert.ToInt32(hdf_total.Value))
                    {
                        found = true;
                        btnbnex.Enabled = false;
                        btnbmark.Enabled = false;
                    }
                    else
                    {
                        btnbnex.Enabled = true;
                        btnbmark.Enabled = true;
                    }
                    break;
                }
                else
                {

                    myString = lblqno.Text;
                    result = System.Text.RegularExpressions.Regex.Replace(myString, "[^0-9]+", string.Empty);
                    count = Convert.ToInt32(result) + 1;
                    qid = "";
                    qid = "QID" + count;
                    lblqno.Text = qid;
                    // This check uses <= because on a miss the position has not advanced.
                    if (sh.GetTotalQuestion_BySubId(Convert.ToInt32(lblsubid.Text), "@OutVal") <= Convert.ToInt32(hdf_total.Value))
                    {
                        found = true;
                        btnbnex.Enabled = false;
                        btnbmark.Enabled = false;
                    }
                    else
                    {
                        btnbnex.Enabled = true;
                        btnbmark.Enabled = true;
                    }
                }
            }


        }
        /// <summary>
        /// Sets the navigation buttons from the position alone. Next and Mark are off at the last
        /// position and Previous is off at position 1. With 5 questions at position 5, Next is off
        /// and Previous is on.
        /// </summary>
        private void enable_disable_next_prev()
        {
            int maxqno = sh.GetTotalQuestion_BySubId(Convert.ToInt32(lblsubid.Text), "@OutVal");
            if (maxqno == Convert.ToInt32(hdf_total.Value))
            {
                btnbnex.Enabled = false;
                btnbmark.Enabled = false;
            }
            else
            {
                btnbnex.Enabled = true;
                btnbmark.Enabled = true;
            }
            if (Convert.ToInt32(hdf_total.Value) == 1)
            {
                btnbprev.Enabled = false;
            }
            else
            {
                btnbprev.Enabled = true;
            }
        }
        /// <summary>
        /// Mirrors popquestion_byid_next going backwards: "QID5" tries "QID4", then lower numbers
        /// while rows are missing. On a hit the position drops by one and Previous is disabled once
        /// it reaches 1.
        /// </summary>
        private void popquestion_byid_prev(string qid)
        {
            String myString = qid;
            int count = 0;


            String result = System.Text.RegularExpressions.Regex.Replace(myString, "[^0-9]+", string.Empty);
            count = Convert.ToInt32(result) - 1;
            qid = "";
            qid = "QID" + count;
            lblqno.Text = qid;
            bool found = false;
            while (!found)
            {
                DataTable data = sh.Get_Question_Details_By__ExamId_SubjectId_QuesId(Session["ExamId"].ToString(), Convert.ToInt32(lblsubid.Text), lblqno.Text);
                if (data.Rows.Count > 0)
                {
                    found = true;
                    rep_question.DataSource = data;
                    rep_question.DataBind();

                    hdf_total.Value = (Convert.ToInt32(hdf_total.Value) - 1).ToString();
                    lblquestionno.Text = hdf_total.Value;
                    if (Convert.ToInt32(hdf_total.Value) == 1)
                    {
                        found = true;
                        btnbprev.Enabled = false;


                    }
                    else
                    {
                        btnbprev.Enabled = true;
                    }
                    break;
                }
                else
                {
                    myString = lblqno.Text;
                    result = System.Text.RegularExpressions.Regex.Replace(myString, "[^0-9]+", string.Empty);
                    count = Convert.ToInt32(result) - 1;
                    qid = "";
                    qid = "QID" + count;
                    lblqno.Text = qid;
                    // The position is not changed on a miss, so this stop applies only when it is
                    // already 0.
                    if (Convert.ToInt32(hdf_total.Value) == 0)
                    {
                        found = true;
                        btnbprev.Enabled = false;

                    }
                    else
                    {
                        btnbprev.Enabled = true;
                    }
                }
            }


        }
        /// <summary>
        /// The order matters: the answer is saved under the current lblqno before the move changes
        /// it, and the saved answer for the new question is restored afterwards.
        /// </summary>
        protected void btnbext_Click(object sender, EventArgs e)
        {
            // "N" is promoted to "A" inside insert_status when an answer is selected.
            insert_status("N");
            popquestion_byid_next(lblqno.Text);
            enable_disable_next_prev();
            get_current_status();
            rep_question_pallete.DataSource = sh.Get_Question_Details_By_SubjectId(Convert.ToInt32(lblsubid.Text));
            rep_question_pallete.DataBind();
            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
        }


        /// <summary>
        /// Per bound question, shows the image, the text, or the paragraph plus text according to
        /// the type label, then fills the option list. One correct answer uses the radio list and
        /// more than one uses the checkbox list.
        /// </summary>
        protected void rep_question_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Label lblquesid = (Label)e.Item.FindControl("Label2");
                Label lblnoofa = (Label)e.Item.FindControl("lblnoofans");
                Label lblquesoption = (Label)e.Item.FindControl("lblquesoption");


                Label lblquestiontype = (Label)e.Item.FindControl("lblquestype");

                Label lblques = (Label)e.Item.FindControl("lblques");

                Label lblparaid = (Label)e.Item.FindControl("lblparaid");
                Label lblparagraph = (Label)e.Item.FindControl("lblparagraph");
                Image imageques = (Image)e.Item.FindControl("Image1");

                CheckBoxList chklist = (CheckBoxList)e.Item.FindControl("CheckBoxList1");
                RadioButtonList radiobtnlist = (RadioButtonList)e.Item.FindControl("RadioButtonList1");

                // lblnoofans must hold an integer, or Convert.ToInt32 throws a FormatException.
                int noofans = Convert.ToInt32(lblnoofa.Text);

                if (lblquestiontype.Text.Trim() == "Image")
                {
                    imageques.Visible = true;
                    // Image questions store a file name relative to ~/Uploads/.
                    imageques.ImageUrl = "~/Uploads/" + lblques.Text.Trim();
                }
                else if (lblquestiontype.Text.Trim() == "Text")
                {


                    lblques.Visible = true;
                }
                else if (lblquestiontype.Text.Trim() == "Paragraph")
                {

                    DataTable dt = mh.GetParagraphDetails_By_Id(Convert.ToInt32(lblparaid.Text.Trim()));
                    if (dt.Rows.Count > 0)
                    {
                        lblparagraph.Visible = true;
                        lblques.Visible = true;
                        // The paragraph text is taken from the paragraph row's "Subject" column.
                        lblparagraph.Text = dt.Rows[0]["Subject"].ToString();
                    }
                }

                DataTable dataopt = sh.Get_Options_By_QuestionId(lblquesid.Text);
                if (noofans == 1)
                {
                    lblquesoption.Text = "Single Answer";
                    if (dataopt.Rows.Count > 0)
                    {
                        radiobtnlist.DataSource = dataopt;

                        radiobtnlist.DataMember = "Opt";
                        // With no DataValueField set, each item's value equals its text. That is
                        // why SelectedValue holds the option text that is saved and later compared
                        // with the answer.
                        radiobtnlist.DataTextField = "Opt";
                        radiobtnlist.DataBind();
                    }
                }
                else
                {

                    lblquesoption.Text = "Multiple Answer";
                    if (dataopt.Rows.Count > 0)
                    {
                        chklist.DataSource = dataopt;
                        chklist.DataMember = "Opt";
                        chklist.DataTextField = "Opt";
                        chklist.DataBind();
                    }
                }

            }
        }

        protected void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void rep_question_ItemCreated(object sender, RepeaterItemEventArgs e)
        {

        }
        #endregion
        private void get_status_of_question_pallete()
        {

        }
        protected void btnbprev_Click(object sender, EventArgs e)
        {
            // Same save, move and restore order as Next, so the current answer is stored before
            // lblqno changes.
            insert_status("N");
            popquestion_byid_prev(lblqno.Text);
            get_current_status();
            enable_disable_next_prev();
            rep_question_pallete.DataSource = sh.Get_Question_Details_By_SubjectId(Convert.ToInt32(lblsubid.Text));
            rep_question_pallete.DataBind();
            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
        }

        /// <summary>
        /// Marking needs an answer: a visible radio list must have a selection, otherwise a visible
        /// checkbox list needs at least one box checked. Failing that, the popup shows and nothing
        /// is saved or moved.
        /// </summary>
        protected void btnbmark_Click(object sender, EventArgs e)
        {
            int count = 0;
            popmsg.Visible = false;
            foreach (RepeaterItem i in rep_question.Items)
            {

                RadioButtonList rl = (RadioButtonList)i.FindControl("RadioButtonList1");
                String selected = rl.SelectedValue;

                CheckBoxList chk = (CheckBoxList)i.FindControl("CheckBoxList1");
                // The radio list is checked first, so the checkbox count is used only when the
                // radio list is hidden.
                if (rl.Visible == true)
                {
                    if (selected == string.Empty)
                    {
                        popmsg.Visible = true;
                        popmsg.Pop("IconExc", "Select one option please...");
                        return;
                    }

                }
                else if (chk.Visible == true)
                {
                    for (int j = 0; j < chk.Items.Count; j++)
                    {
                        if (chk.Items[j].Selected == true)
                        {
                            count = count + 1;
                        }
                    }
                    if (count == 0)
                    {
                        popmsg.Visible = true;
                        popmsg.Pop("IconExc", "Select one option please...");
                        return;
                    }
                }
            }
            // "M" is saved as given, since insert_status promotes only "N".
            insert_status("M");

            popquestion_byid_next(lblqno.Text);
            enable_disable_next_prev();
            rep_question_pallete.DataSource = sh.Get_Question_Details_By_SubjectId(Convert.ToInt32(lblsubid.Text));
            rep_question_pallete.DataBind();
            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
        }
        /// <summary>
        /// Reloads the saved answer for lblqno. A stored answer count of 0 restores the radio
        /// selection. Any other count clears the checkboxes and re-checks each item whose text
        /// appears in the comma-separated option string, so "Red,Blue" checks the "Red" and "Blue"
        /// items.
        /// </summary>
        private void get_current_status()
        {
            foreach (RepeaterItem i in rep_question.Items)
            {
                RadioButtonList rl = (RadioButtonList)i.FindControl("RadioButtonList1");
                String selected = rl.SelectedValue;
                CheckBoxList chk = (CheckBoxList)i.FindControl("CheckBoxList1");
                DataTable data = sh.Get_Status_Details_By__ExamId_RegNo_QuesId(Session["ExamId"].ToString(), lblqno.Text.Trim(), Session["AccessId_User"].ToString());
                int count = 0;
                if (data.Rows.Count > 0)
                {
                    count = Convert.ToInt32(data.Rows[0]["Noofasn"]);
                    String opt = data.Rows[0]["Opt"].ToString();

                    if (count == 0)
                    {
                        if (selected != string.Empty)
                        {
                            // A selection left from the previous question is cleared before the
                            // stored one is applied.
                            rl.ClearSelection();

                        }
                        if (opt != string.Empty)
                        {
                            rl.SelectedValue = opt;
                        }
                    }
                    else
                    {
                        chk.ClearSelection();
                        for (int j = 0; j < chk.Items.Count; j++)
                        {
                            string[] words = opt.Split(',');
                            foreach (string word in words)
                            {
                                if (chk.Items[j].Text == word)
                                {
                                    chk.Items[j].Selected = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        #region Status
        /// <summary>
        /// Builds the answer text from the question item: the radio selection, with the texts of
        /// any checked boxes appended and comma-joined when the checkbox list is visible (two boxes
        /// give "Red,Blue"). count stays 1 when the checkbox list is hidden and becomes the number
        /// of checked boxes otherwise.
        /// </summary>
        private void insert_status(string status)
        {
            int count = 1;
            string str = "";
            foreach (RepeaterItem i in rep_question.Items)
            {
                RadioButtonList rl = (RadioButtonList)i.FindControl("RadioButtonList1");
                str = rl.SelectedValue;
                CheckBoxList chk = (CheckBoxList)i.FindControl("CheckBoxList1");

                if (chk.Visible == true)
                {
                    count = 0;
                    for (int j = 0; j < chk.Items.Count; j++)
                    {
                        if (chk.Items[j].Selected == true)
                        {
                            count = count + 1;
                            str = str + chk.Items[j].Text + ",";
                        }
                    }

                    // This removes the trailing comma left by the loop, so "Red,Blue," becomes
                    // "Red,Blue".
                    str = str.TrimEnd(',');
                }
            }
            // A plain visit is recorded as "A" when any answer text exists. With str "" the status
            // stays "N", and with str "B" it becomes "A".
            if (status == "N")
            {
                if (str != string.Empty)
                {
                    status = "A";
                }
            }
            if (Session["AccessId_User"] != null && Session["ExamId"] != null)
            {
                // The row is keyed by the current lblqno, so callers must run this before changing
                // the question.
                sh.Add_Status_Details(lblqno.Text.Trim(), Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), str, status, count, lblsubid.Text);
            }
        }


        #endregion

        /// <summary>
        /// Jumps straight to a palette question. Its id comes from the hidden field and its
        /// position from the button's own text in the same repeater item.
        /// </summary>
        protected void btnper_Click(object sender, EventArgs e)
        {
            string qid = ((((sender as Button).NamingContainer as RepeaterItem).FindControl("HiddenField1")) as HiddenField).Value;
            DataTable data = sh.Get_Question_Details_By__ExamId_SubjectId_QuesId(Session["ExamId"].ToString(), Convert.ToInt32(lblsubid.Text), qid);
            if (data.Rows.Count > 0)
            {
                lblqno.Text = qid;
                hdf_total.Value = ((((sender as Button).NamingContainer as RepeaterItem).FindControl("btnper")) as Button).Text;
                rep_question.DataSource = data;
                rep_question.DataBind();
            }
            // When no row is found, lblqno and the question stay as they were, and only the label
            // is refreshed from hdf_total.
            lblquestionno.Text = hdf_total.Value;
            get_current_status();
            enable_disable_next_prev();
            rep_question_pallete.DataSource = sh.Get_Question_Details_By_SubjectId(Convert.ToInt32(lblsubid.Text));
            rep_question_pallete.DataBind();
            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
        }
        /// <summary>
        /// Colours each palette button from the saved status: "A" gives q-answered, "N" gives
        /// n-answered, "M" gives m-answered and any other non-empty value gives z-answered. With no
        /// row, or an empty status, the markup's class is left.
        /// </summary>
        protected void rep_question_pallete_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                HiddenField hdnid = (HiddenField)e.Item.FindControl("HiddenField1");
                Button btnb = (Button)e.Item.FindControl("btnper");
                DataTable data = sh.Get_Status_Details_By__ExamId_RegNo_QuesId(Session["ExamId"].ToString(), hdnid.Value, Session["AccessId_User"].ToString());
                if (data.Rows.Count > 0 && data.Rows[0]["Status"] != DBNull.Value && data.Rows[0]["Status"].ToString() != string.Empty)
                {
                    if (data.Rows[0]["Status"].ToString() == "A")
                    {
                        btnb.Attributes["Class"] = "btn bg-primary numbers q-answered";
                        return;

                    }
                    if (data.Rows[0]["Status"].ToString() == "N")
                    {
                        btnb.Attributes["Class"] = "btn bg-primary numbers n-answered";
                        return;

                    }
                    if (data.Rows[0]["Status"].ToString() == "M")
                    {
                        btnb.Attributes["Class"] = "btn bg-primary numbers m-answered";
                        return;

                    }
                    else
                    {
                        btnb.Attributes["Class"] = "btn bg-primary numbers z-answered";
                        return;

                    }
                }
            }
        }



        #region Final Result Save
        /// <summary>
        /// Scores every saved status row. An exact string match between the question's stored
        /// answer and the saved option text adds Marks, and any other row, including one saved with
        /// no answer, adds NegMarks. Comma-joined multi-answers must match in order, so "A,B" does
        /// not equal "B,A".
        /// </summary>
        private void Fianl_Result_Save()
        {
            DataTable dt = sh.Get_Status_Details_By__ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString());
            decimal Magt = new decimal(0.00);
            decimal Mneg = new decimal(0.00);
            decimal Maf = new decimal(0.00);
            decimal Mpa = new decimal(0.00);
            decimal Mar = new decimal(0.00);
            decimal Mper = new decimal(0.00);
            String sta = "";
            decimal passMarks = new decimal(0.00);
            string ttime2 = string.Empty;
            string timeLeft = string.Empty;
            string timeTaken = string.Empty;

            int noofquesion = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataTable quesDt = mh.Get_Question_Details_By_Id(dt.Rows[i]["QID"].ToString());
                string answer = quesDt.Rows[0]["Answers"].ToString();
                string uopt = dt.Rows[i]["Opt"].ToString();
                if (answer == uopt)
                {
                    Magt = Magt + Convert.ToDecimal(quesDt.Rows[0]["Marks"]);
                }
                else
                {
                    Mneg = Mneg + Convert.ToDecimal(quesDt.Rows[0]["NegMarks"]);
                }
            }
            DataTable dt1 = mh.Get_Exam_Details_By_Id(Session["ExamId"].ToString());

            if (dt1.Rows.Count > 0)
            {
                noofquesion = Convert.ToInt32(dt1.Rows[0]["Noofqus"]);
                Maf = Convert.ToDecimal(dt1.Rows[0]["TotalMarks"]);
                Mpa = Convert.ToDecimal(dt1.Rows[0]["PassMark"]);
                // Duration is in minutes, so 90 becomes "01:30:00".
                ttime2 = TimeSpan.FromMinutes(Convert.ToInt32(dt1.Rows[0]["Duration"])).ToString(@"hh\:mm\:ss");
                // PassMark is a percentage of TotalMarks. With TotalMarks 50 and PassMark 40 the
                // threshold is 20. Awarded 30 with deductions 5 gives 25, which is 50 percent and
                // a PASS.
                passMarks = (Maf * Mpa) / 100;
                Mar = Magt - Mneg;
                Mper = (Mar * 100) / Maf;
                timeTaken = sh.GetTimeTaken_ByExamiId_Rego(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
                // The time left is whatever the timer last wrote into Label3.
                timeLeft = Label3.Text.Trim();
                if (Mar >= passMarks)
                {
                    sta = "PASS";
                }
                else
                {
                    sta = "FAIL";
                }
            }
            // The number of status rows is passed as the attempted count. With no exam row, the
            // totals, times and status go in as zeros and empty strings.
            sh.Add_Final_Result_Details(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), dt.Rows.Count, noofquesion, Magt, Mneg, Maf, Mar, Mpa, Mper, sta, "N", ttime2, timeTaken, timeLeft);

        }
        #endregion

        /// <summary>
        /// Runs the same finish sequence as the timer's timeout. The last answer is saved before
        /// scoring, and the countdown is cleared so later ticks do nothing.
        /// </summary>
        protected void btnfinish_Click(object sender, EventArgs e)
        {
            insert_status("N");
            TimeZoneInfo IST = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
            // Seconds are dropped before conversion, as in Timer1_Tick.
            DateTime DateStandardTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour).AddMinutes(DateTime.UtcNow.Minute), IST);
            if (Session["ExamID"] != null && Session["AccessId_User"] != null)
            {
                sh.Add_LogOut_Time_Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString(), DateStandardTime.ToString("HH:mm:ss tt"));
            }
            Fianl_Result_Save();
            Session["CountdownTimer"] = null;
            if (Session["ExamID"] != null && Session["AccessId_User"] != null)
            {
                mh.Add_Expires__Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString());
            }
            LinkButton LinkButton1 = (LinkButton)Master.FindControl("LinkButton1");
            LinkButton1.Visible = true;
            Response.Redirect("Student_Report.aspx");
        }
    }
}
