/*
 * Runs one student's timed exam attempt across postbacks, keyed by the ExamId and AccessId_User
 * session entries. Page_Load binds the subject list and keeps a CountDown in session. The
 * CountDown's background thread shortens TimeLeft, while Timer1_Tick displays it and, at zero,
 * finishes the attempt. Choosing a subject loads its questions into ViewState["Allquestion"];
 * Next, Previous, Mark and the palette buttons each first save the shown answer through
 * insert_status, then bind another row and restore its stored answer with get_current_status.
 * ViewState["currentquestion"] and hdf_total both hold the 1-based position of the shown question,
 * and finishing, by button or timeout, grades stored answers in Fianl_Result_Save, records logout
 * and expiry, and redirects to the report page.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Threading;
using AjaxControlToolkit;
namespace Onlineexam.Student
{
    public partial class Start_Exam_Ur2 : System.Web.UI.Page
    {
        /// <summary>
        /// A new page instance is built for every request, so sh, mh and j start fresh each time;
        /// state that must survive between postbacks lives in Session, ViewState and hdf_total
        /// instead.
        /// </summary>
        BAL.StudentHandler sh = new BAL.StudentHandler();
        BAL.MasterHandler mh = new BAL.MasterHandler();
        /// <summary>
        /// j is scratch storage for a row index; each handler that uses it for navigation sets it
        /// first, from zero or from ViewState["currentquestion"], so its initial value of 1 is not
        /// used for that.
        /// </summary>
        int j = 1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // ViewState carries whole question DataTables for this page, so it is encrypted rather
            // than only encoded.
            ViewStateEncryptionMode = ViewStateEncryptionMode.Always;
            // The master page's LinkButton1 stays hidden for the whole attempt and is shown again
            // only right before the redirect to Student_Report.aspx; the cast assumes the master
            // contains that control, otherwise FindControl returns null and the next line throws.
            LinkButton lnkreport = (LinkButton)Master.FindControl("LinkButton1");
            lnkreport.Visible = false;
          
                // Subjects are bound only on the first request; on postbacks the repeater rebuilds
                // its items from view state, which keeps the subject buttons and their hidden
                // labels available to Button1_Click.
                if (!IsPostBack)
                {
                    popsubjects();

                }

                // Both session values are required; without either the visitor goes to
                // Default.aspx, and Response.Redirect(string) ends the response there, so no exam
                // state is created.
                if (Session["ExamId"] != null && Session["AccessId_User"] != null)
                {
                    // Progress is re-read on every request, including each Timer1 tick, so it
                    // follows answers saved by insert_status.
                    PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");



                    // The CountDown is created only once per session, so later postbacks reuse the
                    // running object and time keeps falling between requests. Its start value is
                    // the text from GetElaspedTime_ByExamiId_Rego parsed by TimeSpan.Parse, for
                    // example "00:45:00" giving 45 minutes; text that is not a time span makes
                    // Parse throw FormatException.
                    if (Session["CountdownTimer"] == null)
                    {
                        Session["CountdownTimer"] = new CountDown(TimeSpan.Parse(sh.GetElaspedTime_ByExamiId_Rego(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal")));
                        (Session["CountdownTimer"] as CountDown).Start();
                    }
                }
                else
                {
                    Response.Redirect("Default.aspx");
                }
          
             


        }
        /// <summary>
        /// Each tick reads the shared CountDown: while time remains it shows it, and at zero it
        /// runs the same finish sequence as btnfinish_Click and leaves the page.
        /// </summary>
        protected void Timer1_Tick(object sender, EventArgs e)
        {
            if (Session["CountdownTimer"] != null)
            {

                // Only a strictly positive remainder counts as time left; exactly zero goes to the
                // finish branch. TimeSpan.ToString shows a value such as "00:44:59".
                if (TimeSpan.Compare((Session["CountdownTimer"] as CountDown).TimeLeft, TimeSpan.Zero) > 0)
                {
                    Label3.ForeColor = System.Drawing.Color.Black;
                    Label3.Text = (Session["CountdownTimer"] as CountDown).TimeLeft.ToString();
                }
                else
                {
                	 // Clearing the timer before finishing means a further tick finds no CountDown
                	 // and skips this block, so the finish steps do not repeat.
                	 Session["CountdownTimer"] = null;
                	 // The answer currently on screen is saved before grading because
                	 // Fianl_Result_Save reads only stored statuses.
                	 insert_status("N");
                     TimeZoneInfo timeZone1 = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
                     // Date plus the current UTC hour and minute drops the seconds, and the result
                     // is converted to the "India Standard Time" zone; for example 10:15:42 UTC
                     // becomes 10:15:00 and then 15:45:00. The "HH:mm:ss tt" format prints 24-hour
                     // time followed by the AM/PM designator, and the seconds are always 00.
                     DateTime indianTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour).AddMinutes(DateTime.UtcNow.Minute), timeZone1);




                     // Session keys are case-insensitive, so "ExamID" reads the same entry as
                     // "ExamId".
                     if (Session["ExamID"] != null && Session["AccessId_User"] != null)
                     {
                         sh.Add_LogOut_Time_Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString(), indianTime.ToString("HH:mm:ss tt"));

                     }
                        
                    // Grading runs after the logout time is stored and before the expiry record,
                    // the same order as btnfinish_Click.
                    Fianl_Result_Save();
                
                    if (Session["ExamID"] != null && Session["AccessId_User"] != null)
                    {
                        mh.Add_Expires__Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString());

                    }

                    LinkButton lnkreport = (LinkButton)Master.FindControl("LinkButton1");
                    lnkreport.Visible = true;
                    Response.Redirect("Student_Report.aspx");

                }
            }
        }

        /// <summary>
        /// Binds the subject list for the session's exam; with no ExamId nothing is bound, and
        /// Page_Load redirects anyway.
        /// </summary>
        private void popsubjects()
        {
            if (Session["ExamId"] != null)
            {
                rep_subjects.DataSource = sh.Get_Subjects_Details_By_ExamId(Session["ExamId"].ToString());
                rep_subjects.DataBind();
            }

        }
       
        /// <summary>
        /// The clicked button lives in a rep_subjects item, so Label1 and Label3 are looked up
        /// inside that item; this Label3 is the item's own label, not the page's timer label.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string subjectid = (((sender as Button).NamingContainer as RepeaterItem).FindControl("Label1") as Label).Text;
            string subjectname = (((sender as Button).NamingContainer as RepeaterItem).FindControl("Label3") as Label).Text;
            // Once a subject has been opened hdf_total holds the shown position. This block then
            // compares that position with the question count of the subject still in lblsubid,
            // which is the one being left, and saves the shown answer only when its last question
            // is on screen.
            if (hdf_total.Value != "")
            {

                int total;
                hdf_total.Value = ViewState["currentquestion"].ToString();
                total = sh.GetTotalQuestion_BySubId(Convert.ToInt32(lblsubid.Text), "@OutVal");
                if (total == Convert.ToInt32(hdf_total.Value))
                {
                    insert_status("N");
                }
            }
            lblsubject.Text = subjectname;

            // Setting lblsubid here makes every later count and status call apply to the new
            // subject.
            lblsubid.Text = subjectid;

            lblqno.Text = "QID1";
            // Order matters: popquestion fills ViewState["Allquestion"] and shows row 0,
            // q_selection_display adds the qsno column, get_current_status restores the stored
            // answer, and the palette then binds the table that now contains qsno.
            popquestion(lblsubid.Text);
            q_selection_display();
            get_current_status();
            // This is the same DataTable instance q_selection_display changed, so the palette rows
            // carry their qsno numbers.
            DataTable allquestion = (DataTable)ViewState["Allquestion"];
            rep_question_pallete.DataSource = allquestion;
            rep_question_pallete.DataBind();
            rep_question.Visible = true;
            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
        }
        /// <summary>
        /// Numbers the loaded questions 1, 2, 3... in row order in a new qsno column, then splits
        /// them into three lists. Columns.Add throws DuplicateNameException if qsno already exists,
        /// so this runs only right after popquestion stores a fresh table; other handlers call
        /// q_selection_display2.
        /// </summary>
        public void q_selection_display()
        {
            DataTable allquestion = (DataTable)ViewState["Allquestion"];
            allquestion.Columns.Add("qsno", typeof(Int32));
            int h = 1;
            foreach (DataRow row1 in allquestion.Rows)
            {
                row1["qsno"] = h++;
            }
            // Clone copies only the schema, and rows are added from ItemArray because a DataRow
            // cannot belong to two tables.
            DataTable Single_table = allquestion.Clone();
            DataTable tableInt = allquestion.Clone();
            DataTable Multi_table = allquestion.Clone();
            foreach (DataRow r in allquestion.Rows)
            {
                // One answer with fewer than 10 options goes to the single list, one answer with
                // exactly 10 options to rep_int, and more than one answer to the multi list; for
                // example Noofanswer 1 and NoofOption 4 is single. Rows with one answer and more
                // than 10 options, or with fewer than one answer, appear in none of the lists.
                if (Convert.ToInt32(r["Noofanswer"]) == 1 && Convert.ToInt32(r["NoofOption"]) < 10)
                {
                    Single_table.Rows.Add(r.ItemArray);
                }
                if (Convert.ToInt32(r["Noofanswer"]) == 1 && Convert.ToInt32(r["NoofOption"]) == 10)
                {
                    tableInt.Rows.Add(r.ItemArray);
                }
                if (Convert.ToInt32(r["Noofanswer"]) > 1)
                {
                    Multi_table.Rows.Add(r.ItemArray);
                }
            }

            rep_int.DataSource = tableInt;
            rep_int.DataBind();
            rep_multi.DataSource = Multi_table;
            rep_multi.DataBind();
            rep_single.DataSource = Single_table;
            rep_single.DataBind();
        }
        /// <summary>
        /// Same split as q_selection_display without adding qsno, since the table kept in ViewState
        /// already has that column and its numbers.
        /// </summary>
        public void q_selection_display2()
        {
            DataTable allquestion = (DataTable)ViewState["Allquestion"];
            DataTable Single_table = allquestion.Clone();
            DataTable tableInt = allquestion.Clone();
            DataTable Multi_table = allquestion.Clone();
            foreach (DataRow r in allquestion.Rows)
            {
                if (Convert.ToInt32(r["Noofanswer"]) == 1 && Convert.ToInt32(r["NoofOption"]) < 10)
                {
                    Single_table.Rows.Add(r.ItemArray);
                }
                if (Convert.ToInt32(r["Noofanswer"]) == 1 && Convert.ToInt32(r["NoofOption"]) == 10)
                {
                    tableInt.Rows.Add(r.ItemArray);
                }
                if (Convert.ToInt32(r["Noofanswer"]) > 1)
                {
                    Multi_table.Rows.Add(r.ItemArray);
                }
            }
            rep_int.DataSource = tableInt;
            rep_int.DataBind();
            rep_multi.DataSource = Multi_table;
            rep_multi.DataBind();
            rep_single.DataSource = Single_table;
            rep_single.DataBind();
        }
        /// <summary>
        /// Loads every question mapped to the subject, stores the table in ViewState and shows the
        /// first row. Afterwards ViewState["currentquestion"] is "1", the 1-based position of the
        /// shown row, which is also the 0-based index of the next row.
        /// </summary>
        public void popquestion(string subjectid)
        {
            j = 0;
            Function f = new Function();
            DataTable option = f.display("select * from Master_tblOption");
            ViewState["q_option"] = option;
            // subjectid is converted to an int before being placed in the query, so non-numeric
            // text throws FormatException before any query runs.
            DataTable ques = f.display("select  Ques.*,Mapp.SubjectId from Master_tblQuestion Ques inner join Mapp_Subject_Question_Details Mapp on Ques.QuestionId=Mapp.QuestionId where Mapp.SubjectId ='" + Convert.ToInt32(subjectid.Trim()) + "'");
            ViewState["Allquestion"] = ques;
            int i = j + 1;
            ViewState["currentquestion"] = i.ToString();
            // Where with an index keeps only the row at position j. CopyToDataTable throws
            // InvalidOperationException when nothing is left, which happens for a subject with no
            // questions.
            int[] allowedIndices = { j };
            DataTable pageOfData = ques.AsEnumerable()
            .Where((r, ix) => allowedIndices.Contains(ix))
            .CopyToDataTable();
            rep_question.DataSource = pageOfData;
            rep_question.DataBind();
            // hdf_total is reset to "1" to match the first shown question.
            hdf_total.Value = "0";
            hdf_total.Value = (Convert.ToInt32(hdf_total.Value) + 1).ToString();


            lblquestionno.Text = hdf_total.Value;

            enable_disable_next_prev();
        }
        protected void btnnext_Click(object sender, EventArgs e)
        {
        }

        private void popquestion_for_firsttime(string qid)
        {
            int i = 0;
            string cid = qid;
            string letterval = System.Text.RegularExpressions.Regex.Replace(cid, "[^0-9]+", string.Empty);
            i = Convert.ToInt32(letterval);
            qid = "";
            qid = "QID" + i;
            lblqno.Text = qid;
            while (i > 0)
            {
                DataTable ques = sh.Get_Question_Details_By__ExamId_SubjectId_QuesId(Session["ExamId"].ToString(), Convert.ToInt32(lblsubid.Text), lblqno.Text);
                if (ques.Rows.Count > 0)
                {
                    rep_question.DataSource = ques;
                    rep_question.DataBind();
                    break;

                }
                else
                {

                    letterval = System.Text.RegularExpressions.Regex.Replace(cid, "[^0-9]+", string.Empty);
                    i = Convert.ToInt32(letterval) + 1;
                    qid = "";
                    qid = "QID" + i;
                    lblqno.Text = qid;


                }
            }
            hdf_total.Value = "0";
            hdf_total.Value = (Convert.ToInt32(hdf_total.Value) + 1).ToString();
         

            lblquestionno.Text = hdf_total.Value;

            enable_disable_next_prev();
        }
        private void popquestion_byid_next(string qid)
        {
            int i = 0;
            string cid = qid;
            string letterval = System.Text.RegularExpressions.Regex.Replace(cid, "[^0-9]+", string.Empty);
            i = Convert.ToInt32(letterval) + 1;
            qid = "";
            qid = "QID" + i;
            lblqno.Text = qid;
            Boolean next = false;
            while (!next)
            {
                DataTable ques = sh.Get_Question_Details_By__ExamId_SubjectId_QuesId(Session["ExamId"].ToString(), Convert.ToInt32(lblsubid.Text), lblqno.Text);
                if (ques.Rows.Count > 0)
                {
                    rep_question.DataSource = ques;
                    rep_question.DataBind();
                    next = true;
                  
                 
                        hdf_total.Value = (Convert.ToInt32(hdf_total.Value) + 1).ToString();
                        lblquestionno.Text = hdf_total.Value;
                        if (sh.GetTotalQuestion_BySubId(Convert.ToInt32(lblsubid.Text), "@OutVal") == Convert.ToInt32(hdf_total.Value))
                        {
                            next = true;
                            btnbnex.Enabled = false;
                            btnbmark.Enabled = false;

                        }
                        else
                        {
                            btnbnex.Enabled = true;
                            btnbmark.Enabled = true;
                        }
                  

                }
                else
                {

                    cid = lblqno.Text;
                    letterval = System.Text.RegularExpressions.Regex.Replace(cid, "[^0-9]+", string.Empty);
                    i = Convert.ToInt32(letterval) + 1;
                    qid = "";
                    qid = "QID" + i;
                    lblqno.Text = qid;
                    if (sh.GetTotalQuestion_BySubId(Convert.ToInt32(lblsubid.Text), "@OutVal") == Convert.ToInt32(hdf_total.Value))
                    {
                        next = true;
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
        /// hdf_total is the 1-based position of the shown question. Next and Mark are disabled when
        /// it equals the subject's question count and Previous when it is 1; for example with 20
        /// questions, position 20 disables Next and Mark, and position 1 disables Previous.
        /// </summary>
        private void enable_disable_next_prev()
        {
            int total;
            total = sh.GetTotalQuestion_BySubId(Convert.ToInt32(lblsubid.Text), "@OutVal");
            if (total == Convert.ToInt32(hdf_total.Value))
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
        private void popquestion_byid_prev(string qid)
        {
            int i = 0;
            string cid = qid;
            string letterval = System.Text.RegularExpressions.Regex.Replace(cid, "[^0-9]+", string.Empty);
            i = Convert.ToInt32(letterval) - 1;
            qid = "";
            qid = "QID" + i;
            lblqno.Text = qid;
            Boolean next = false;
            while (!next)
            {
                DataTable ques = sh.Get_Question_Details_By__ExamId_SubjectId_QuesId(Session["ExamId"].ToString(), Convert.ToInt32(lblsubid.Text), lblqno.Text);
                if (ques.Rows.Count > 0)
                {
                    rep_question.DataSource = ques;
                    rep_question.DataBind();
                    next = true;
                    hdf_total.Value = (Convert.ToInt32(hdf_total.Value) - 1).ToString();

                    lblquestionno.Text = hdf_total.Value;
                    if (Convert.ToInt32(hdf_total.Value) == 1)
                    {
                        next = true;
                        btnbprev.Enabled = false;

                    }
                    else { btnbprev.Enabled = true; }
                }
                else
                {

                    cid = lblqno.Text;
                    letterval = System.Text.RegularExpressions.Regex.Replace(cid, "[^0-9]+", string.Empty);
                    i = Convert.ToInt32(letterval) - 1;
                    qid = "";
                    qid = "QID" + i;
                    lblqno.Text = qid;
                    if (Convert.ToInt32(hdf_total.Value) == 0)
                    {
                        next = true;
                        btnbprev.Enabled = false;

                    }
                    else { btnbprev.Enabled = true; }

                }
            }
        }
        /// <summary>
        /// Saves the shown answer, then shows the row whose index equals the stored position; for
        /// example with currentquestion 3 (third question shown, index 2) it shows index 3 and
        /// stores 4. Past the last row CopyToDataTable throws, so Next has to be disabled on the
        /// last question, which the button checks below do.
        /// </summary>
        protected void btnbext_Click(object sender, EventArgs e)
        {
            insert_status("N");
            DataTable ques = (DataTable)ViewState["Allquestion"];
            j = Convert.ToInt32(ViewState["currentquestion"].ToString());
            int[] allowedIndices = { j };
            DataTable pageOfData = ques.AsEnumerable()
            .Where((r, ix) => allowedIndices.Contains(ix))
            .CopyToDataTable();
            rep_question.DataSource = pageOfData;
            rep_question.DataBind();
            j++;
            ViewState["currentquestion"] = j;
            // This call runs before hdf_total is incremented, so its result is replaced by the
            // calls after the increment.
            enable_disable_next_prev();
            // Runs after the new row is bound, so it restores that question's stored answer into
            // the fresh lists.
            get_current_status();
            DataTable allquestion = (DataTable)ViewState["Allquestion"];
            q_selection_display2();
            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
            // hdf_total moves with ViewState["currentquestion"] so both keep naming the same
            // 1-based position.
            hdf_total.Value = (Convert.ToInt32(hdf_total.Value) + 1).ToString();


                lblquestionno.Text = hdf_total.Value;

                enable_disable_next_prev();
                // The loaded table holds only the current subject's questions, so this count
                // equals its row count, and this last check sets Next and Mark from the loaded
                // table rather than from GetTotalQuestion_BySubId.
                int allquestionscount = allquestion.Select("subjectid = '" + lblsubid.Text + "'").Length; 
                 if (allquestionscount == Convert.ToInt32(hdf_total.Value))
                {
                    btnbnex.Enabled = false;
                    btnbmark.Enabled = false;

                }
                else
                {
                    btnbnex.Enabled = true;
                    btnbmark.Enabled = true;
                }
            }
        

        /// <summary>
        /// Runs for each bound question row; header, footer and separator items are skipped. The
        /// question type decides what is shown: for "Image" the question text is used as a file
        /// name under ~/Uploads/, for "Text" the question label is shown, and for "Paragraph" the
        /// passage is loaded by lblparaid and its Subject column shown with the question. Other
        /// types set neither.
        /// </summary>
        protected void rep_question_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem)
            {
                return;
            }
            Label qid = (Label)e.Item.FindControl("Label2");
            Label noans = (Label)e.Item.FindControl("lblnoofans");
            Label quesoption = (Label)e.Item.FindControl("lblquesoption");
            Label qtype = (Label)e.Item.FindControl("lblquestype");
            Label lblq = (Label)e.Item.FindControl("lblques");
            Label paraid = (Label)e.Item.FindControl("lblparaid");
            Label paragraph = (Label)e.Item.FindControl("lblparagraph");
            Image img = (Image)e.Item.FindControl("Image1");

            CheckBoxList cbl = (CheckBoxList)e.Item.FindControl("CheckBoxList1");
            RadioButtonList rb = (RadioButtonList)e.Item.FindControl("RadioButtonList1");
            // lblnoofans must hold an integer, or Convert.ToInt32 throws and the item is not
            // bound.
            int noofans = Convert.ToInt32(noans.Text);
            if (qtype.Text.Trim() == "Image")
            {
                img.Visible = true;
                img.ImageUrl = "~/Uploads/" + lblq.Text.Trim();
            }

            else if (qtype.Text.Trim() == "Text")
            {

                lblq.Visible = true;
            }
            else if (qtype.Text.Trim() == "Paragraph")
            {
                DataTable dtp = mh.GetParagraphDetails_By_Id(Convert.ToInt32(paraid.Text.Trim()));
                if (dtp.Rows.Count > 0)
                {
                    paragraph.Visible = true;
                    lblq.Visible = true;
                    paragraph.Text = dtp.Rows[0]["Subject"].ToString();
                }
            }



            DataTable dt = sh.Get_Options_By_QuestionId(qid.Text);

            // One answer binds the options to the radio list and more than one to the checkbox
            // list. Only DataTextField is set, so each item's value falls back to its text, and
            // the saved answer is therefore the option text from the Opt column.
            if (noofans == 1)
            {
                quesoption.Text = "Single Answer";
                if (dt.Rows.Count > 0)
                {

                    rb.DataSource = dt;
                    rb.DataMember = "Opt";
                    rb.DataTextField = "Opt";
                    rb.DataBind();
                }

            }
            else
            {
                quesoption.Text = "Multiple Answer";
                if (dt.Rows.Count > 0)
                {
                    cbl.DataSource = dt;
                    cbl.DataMember = "Opt";
                    cbl.DataTextField = "Opt";
                    cbl.DataBind();

                }

            }


        }
        protected void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void rep_question_ItemCreated(object sender, RepeaterItemEventArgs e)
        {

        }
        private void get_status_of_question_pallete()
        {
        }
        protected void btnbprev_Click(object sender, EventArgs e)
        {
            insert_status("N");
            DataTable ques = (DataTable)ViewState["Allquestion"];
            j = Convert.ToInt32(ViewState["currentquestion"].ToString()) - 2;
            int[] allowedIndices = { j };
            DataTable pageOfData = ques.AsEnumerable()
            .Where((r, ix) => allowedIndices.Contains(ix))
            .CopyToDataTable();
            rep_question.DataSource = pageOfData;
            rep_question.DataBind();
            j++;
            ViewState["currentquestion"] = j;
            enable_disable_next_prev();
            get_current_status();
            q_selection_display2();
            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
            hdf_total.Value = (Convert.ToInt32(hdf_total.Value) - 1).ToString();
            lblquestionno.Text = hdf_total.Value;

            enable_disable_next_prev();
            if (Convert.ToInt32(hdf_total.Value) <= 1)
            {
                btnbprev.Enabled = false;

            }
            else { btnbprev.Enabled = true; }
        }
        /// <summary>
        /// Marks the shown question for review and moves on like Next. It first requires a choice:
        /// if the radio list is visible and nothing is selected, or the checkbox list is visible
        /// with nothing checked, it shows a message and returns without saving or moving.
        /// </summary>
        protected void btnbmark_Click(object sender, EventArgs e)
        {
            int count = 0;
            popmsg.Visible = false;
            foreach (RepeaterItem item in rep_question.Items)
            {
                RadioButtonList rbl = (RadioButtonList)item.FindControl("RadioButtonList1");
                string rv = rbl.SelectedValue;
                CheckBoxList cb = (CheckBoxList)item.FindControl("CheckBoxList1");


                if (rbl.Visible == true)
                {

                    if (rv == string.Empty)
                    {
                        popmsg.Visible = true;
                        popmsg.Pop("IconExc", "Select one option please...");
                        return;
                    }
                }
                else if (cb.Visible == true)
                {
                    for (int i = 0; i < cb.Items.Count; i++)
                    {

                        if (cb.Items[i].Selected == true)
                        {
                            count++;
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

            // Status "M" is stored as is; insert_status only turns "N" into "A", so a marked
            // answer stays marked.
            insert_status("M");
            DataTable ques = (DataTable)ViewState["Allquestion"];
            j = Convert.ToInt32(ViewState["currentquestion"].ToString());
            int[] allowedIndices = { j };
            DataTable pageOfData = ques.AsEnumerable().Where((r, ix) => allowedIndices.Contains(ix)).CopyToDataTable();
            rep_question.DataSource = pageOfData;
            rep_question.DataBind();
            // Same advance as btnbext_Click: the row at index currentquestion is shown and the
            // position grows by one.
            ViewState["currentquestion"] = j + 1;
            enable_disable_next_prev();
            get_current_status();
            DataTable allquestion = (DataTable)ViewState["Allquestion"];
            // The palette is rebound here so its colours show the new "M" status.
            rep_question_pallete.DataSource = allquestion;
            rep_question_pallete.DataBind();
            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
            hdf_total.Value = (Convert.ToInt32(hdf_total.Value) + 1).ToString();


            lblquestionno.Text = hdf_total.Value;

            enable_disable_next_prev();

        }
        /// <summary>
        /// Restores the stored response for each shown question. A stored count of zero selects the
        /// stored text in the radio list; any other count clears the checkboxes and checks every
        /// item whose text appears in the comma-separated stored value, for example "A,C" checks A
        /// and C. With no stored row the controls keep whatever they had.
        /// </summary>
        private void get_current_status()
        {
            foreach (RepeaterItem item in rep_question.Items)
            {
                RadioButtonList rbl = (RadioButtonList)item.FindControl("RadioButtonList1");
                string rv = rbl.SelectedValue;
                CheckBoxList cb = (CheckBoxList)item.FindControl("CheckBoxList1");

                DataTable dt = sh.Get_Status_Details_By__ExamId_RegNo_QuesId(Session["ExamId"].ToString(), ((Label)item.FindControl("Label2")).Text.Trim(), Session["AccessId_User"].ToString());
                int count = 0;
                if (dt.Rows.Count > 0)
                {
                    count = Convert.ToInt32(dt.Rows[0]["Noofasn"]);
                    string stored = dt.Rows[0]["Opt"].ToString();
                    if (count == 0)
                    {
                        if (rv != string.Empty)
                        {
                            rbl.ClearSelection();
                        }
                        if (stored != string.Empty)
                        {
                            // The stored text must match one of the bound option texts;
                            // ListControl.SelectedValue throws when no item has that value.
                            rbl.SelectedValue = stored;
                        }
                    }
                    else
                    {
                        cb.ClearSelection();
                        for (int cb_count = 0; cb_count < cb.Items.Count; cb_count++)
                        {
                            string[] alloptions = stored.Split(',');

                            foreach (string str in alloptions)
                            {
                                if (cb.Items[cb_count].Text == str)
                                {
                                    cb.Items[cb_count].Selected = true;
                                }
                            }


                        }
                    }
                }
            }
        }
        /// <summary>
        /// Saves the shown question's response. The answer starts as the radio list's selected
        /// value; if the checkbox list is visible, the checked texts are joined with commas and
        /// counted, so B and D checked gives "B,D" with count 2. With several repeater items, the
        /// last one's values are the ones saved.
        /// </summary>
        private void insert_status(string status)
        {
            int count = 1;
            string str = "";
            string qid = "";


            foreach (RepeaterItem item in rep_question.Items)
            {
                Label Qid = (Label)item.FindControl("Label2");
                RadioButtonList rbl = (RadioButtonList)item.FindControl("RadioButtonList1");
                str = rbl.SelectedValue;
                CheckBoxList cb = (CheckBoxList)item.FindControl("CheckBoxList1");
                qid = Qid.Text;
                if (cb.Visible == true)
                {
                    count = 0;
                    for (int cb_count = 0; cb_count < cb.Items.Count; cb_count++)
                    {

                        if (cb.Items[cb_count].Selected == true)
                        {
                            count++;
                            str = str + cb.Items[cb_count].Text + ",";
                        }
                    }
                    str = str.TrimEnd(',');
                }
            }
            // An "N" with a non-empty answer becomes "A" (answered); "N" with an empty answer and
            // "M" are kept. These are the codes the palette colours read.
            if ((status == "N") && (str != string.Empty))
            {
                status = "A";
            }
            // With no repeater items, qid and the answer are still empty strings when passed on;
            // only the session values are checked here.
            if (Session["AccessId_User"] != null && Session["ExamId"] != null)
            {
                sh.Add_Status_Details(qid, Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), str, status, count, lblsubid.Text);

            }
        }
        /// <summary>
        /// Palette jump: saves the shown answer, then takes the question id from HiddenField1 and
        /// the position from the button's text, which becomes both ViewState["currentquestion"] and
        /// hdf_total, so Next and Previous continue from that position. CopyToDataTable throws if
        /// no row has that id.
        /// </summary>
        protected void btnper_Click(object sender, EventArgs e)
        {
            insert_status("N");
            lblqno.Text = (((sender as Button).NamingContainer as RepeaterItem).FindControl("HiddenField1") as HiddenField).Value;
            hdf_total.Value = (((sender as Button).NamingContainer as RepeaterItem).FindControl("btnper") as Button).Text;
            ViewState["currentquestion"] = hdf_total.Value;
            DataTable dt2 = (DataTable)ViewState["Allquestion"];
            DataTable dt1 = dt2.Select("Questionid='" + lblqno.Text + "'").CopyToDataTable();
            if (dt1.Rows.Count > 0)
            {
                rep_question.DataSource = dt1;
                rep_question.DataBind();


            }

            lblquestionno.Text = hdf_total.Value;
            get_current_status();
            enable_disable_next_prev();
            q_selection_display2();
            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
        }
        /// <summary>
        /// Colours each palette button from the stored status: "A" green answered, "N" red not
        /// answered, "M" gold review, any other non-empty value not visited. With no status row, or
        /// a null or empty status, the button keeps its markup class. Each item makes its own
        /// status query.
        /// </summary>
        protected void rep_question_pallete_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem)
            {
                return;
            }
            HiddenField hidpall = (HiddenField)e.Item.FindControl("HiddenField1");
            Button btn = (Button)e.Item.FindControl("btnper");
            DataTable dtstatus = sh.Get_Status_Details_By__ExamId_RegNo_QuesId(Session["ExamId"].ToString(), hidpall.Value, Session["AccessId_User"].ToString());
            if (dtstatus.Rows.Count > 0)
            {
                if (dtstatus.Rows[0]["Status"] != DBNull.Value && dtstatus.Rows[0]["Status"].ToString() != string.Empty)
                {

                    if (dtstatus.Rows[0]["Status"].ToString() == "A")
                    {
                        btn.Attributes["Class"] = "btn bg-green answered mar-lgn";

                    }
                    else if (dtstatus.Rows[0]["Status"].ToString() == "N")
                    {
                        btn.Attributes["Class"] = "btn bg-red not-answered mar-lgn";
                    }
                    else if (dtstatus.Rows[0]["Status"].ToString() == "M")
                    {
                        btn.Attributes["Class"] = "btn bg-gold review mar-lgn";
                    }
                    else
                    {
                        btn.Attributes["Class"] = "btn bg-primary not-visited mar-lgn";
                    }
                }
            }
        }
        /// <summary>
        /// Grades the attempt from stored responses. Each status row is matched to its question by
        /// QID; after removing line breaks the stored answer and the key must be exactly equal, so
        /// case, spaces and option order count. Equal adds Marks to pmark, otherwise NegMarks is
        /// added to nmark; an empty response differs from any non-empty key and so adds NegMarks.
        /// Status rows with no matching question are skipped.
        /// </summary>
        private void Fianl_Result_Save()
        {
            DataTable resultcount = sh.Get_Status_Details_By__ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString());
            decimal pmark = 0, nmark = 0, tnmark = 0, pass_m = 0, final_mark = 0, passMarks = 0;
            string fres = "";

            decimal finalPercent = 0;
            string strtime = string.Empty;
            string timeTaken = string.Empty;
            string timeLeft = string.Empty;
            int td = 0;
            int fd = 0;
            // sub holds one row per subject seen, with its id in column 0 and its running score as
            // text in column 1; td is the number of rows used, and one spare row beyond the status
            // count keeps index td in range.
            string[,] sub = new string[resultcount.Rows.Count + 1, 2];
            string sid = "";
            string m = "";
            double wrong = 0;
            DataTable tablefinal = sh.Get_Question_Details_By_ExamId(Session["ExamId"].ToString());
            int i;
            for (i = 0; i < resultcount.Rows.Count; i++)
            {

                DataRow[] row;
                row = tablefinal.Select("QuestionId='" + resultcount.Rows[i]["QID"].ToString() + "'");
                if (row.Length > 0)
                {

                    sid = row[0]["subjectid"].ToString();
                    string Dansw = row[0]["Answers"].ToString();
                    Dansw = Dansw.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
                    string Ruser = resultcount.Rows[i]["Opt"].ToString();
                    Ruser = Ruser.Replace("\r\n", "").Replace("\r", "").Replace("\n", "");
                    if (Dansw == Ruser)
                    {
                        pmark += Convert.ToDecimal(row[0]["Marks"]);
                        m = row[0]["Marks"].ToString();
                        wrong = 0;


                    }
                    else
                    {
                        nmark += Convert.ToDecimal(row[0]["NegMarks"]);
                        m = row[0]["NegMarks"].ToString();
                        wrong = 1;
                    }
                    int found = 0;
                    int flg;
                    // Searches used rows for the subject and adjusts its score, subtracting the
                    // NegMarks value for a wrong answer; for example "2" then a wrong answer with
                    // NegMarks 0.5 gives "1.5". The loop also reaches row td, which is still null
                    // and never matches.
                    for (flg = 0; flg <= td; flg++)
                    {



                        if (sub[flg, 0] == sid)
                        {

                            if (wrong == 0)
                            {
                                sub[flg, 1] = Convert.ToString(Convert.ToDouble(sub[flg, 1]) + Convert.ToDouble(m));
                            }
                            else
                            {
                                sub[flg, 1] = Convert.ToString(Convert.ToDouble(sub[flg, 1]) - Convert.ToDouble(m));
                            }

                            found = 1;
                            break;

                        }

                        if (sub[flg, 0] == " ")
                        {
                            break;
                        }
                    }
                    // A subject not found is added at row td with Marks, or with "-" put in front
                    // of NegMarks for a wrong first answer, for example "-0.5".
                    if (found == 0)
                    {
                        sub[td, 0] = sid;

                        if (wrong == 0)
                        {

                            sub[td, 1] = m;
                        }
                        else
                        {

                            sub[td, 1] = "-" + m;
                        }
                        td = td + 1;
                    }
                }
            }
            DataTable totalmarks = mh.Get_Exam_Details_By_Id(Session["ExamId"].ToString());

            if (totalmarks.Rows.Count > 0)
            {
                fd = Convert.ToInt32(totalmarks.Rows[0]["Noofqus"]);
                tnmark = Convert.ToDecimal(totalmarks.Rows[0]["TotalMarks"]);
                pass_m = Convert.ToDecimal(totalmarks.Rows[0]["PassMark"]);
                strtime = TimeSpan.FromMinutes(Convert.ToInt32(totalmarks.Rows[0]["Duration"])).ToString(@"hh\:mm\:ss");
                // PassMark is a percentage of TotalMarks. For example TotalMarks 100, PassMark 40,
                // pmark 50 and nmark 5 give passMarks 40, final_mark 45, finalPercent 45 and PASS.
                // Duration is in minutes, so 90 becomes "01:30:00". A TotalMarks of zero makes the
                // decimal division throw DivideByZeroException.
                passMarks = tnmark * pass_m / 100;
                
                  final_mark = pmark - nmark;
                   finalPercent = (final_mark * 100) / tnmark;
                timeTaken = sh.GetTimeTaken_ByExamiId_Rego(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
                // The time left is the timer label's text as last shown, not a fresh reading of
                // the CountDown.
                timeLeft = Label3.Text.Trim();
                if (final_mark >= passMarks)
                {

                    fres = "PASS";
                }
                else
                {

                    fres = "FAIL";
                }

            }
            // Runs even when no exam row is found, then with zeros and an empty result. The
            // attempted count passed is the number of status rows, and fd is the exam's question
            // count.
            sh.Add_Final_Result_Details(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), resultcount.Rows.Count, fd, pmark, nmark, tnmark, final_mark, pass_m, finalPercent, fres, "N", strtime, timeTaken, timeLeft);
            // Writes one subject-wise score per used sub row; row td is null and skipped.
            for (int t = 0; t <= td; t++)
            {
                if (sub[t, 0] != null)
                {
                    sh.insert_subjectwisemarks(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), sub[t,0], "0", sub[t, 1]);
                }
            }
        }
        /// <summary>
        /// Manual finish: the same sequence as the timeout branch of Timer1_Tick, except the
        /// session CountDown is cleared after grading rather than before.
        /// </summary>
        protected void btnfinish_Click(object sender, EventArgs e)
        {

            insert_status("N");
            TimeZoneInfo timeZone1 = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
            DateTime indianTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour).AddMinutes(DateTime.UtcNow.Minute), timeZone1);
           

           

            if (Session["ExamID"] != null && Session["AccessId_User"] != null)
            {
                sh.Add_LogOut_Time_Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString(), indianTime.ToString("HH:mm:ss tt"));

            }
            Fianl_Result_Save();
            // Clearing the timer makes a later Timer1 tick in this session skip the finish branch,
            // and the next Page_Load with exam session values starts a new CountDown.
            Session["CountdownTimer"] = null;

            if (Session["ExamID"] != null && Session["AccessId_User"] != null)
            {
                mh.Add_Expires__Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString());

            }
            LinkButton lnkreport = (LinkButton)Master.FindControl("LinkButton1");
            lnkreport.Visible = true;
            Response.Redirect("Student_Report.aspx");

        }
        /// <summary>
        /// Counts down TimeLeft on its own background thread, one second per loop, until it reaches
        /// zero; a start value of zero or less ends at once and the next Timer1 tick finishes the
        /// attempt. Being a background thread, it does not keep the process alive. Keeping it in
        /// Session needs in-process session state, as the class is not marked serializable.
        /// </summary>
        public class CountDown
        {
            Thread thread;
            public TimeSpan TimeLeft = new TimeSpan();
            public CountDown(TimeSpan original)
            {
                TimeLeft = original;
            }
            public void Start()
            {
                ThreadStart start = delegate
                {
                    while (TimeLeft > TimeSpan.Zero)
                    {
                        Thread.Sleep(1000);
                        // Each pass waits about a second and subtracts one second, so 00:00:03
                        // reaches zero after three passes and the loop ends; sleep and scheduling
                        // delays make it run slightly slower than the wall clock.
                        TimeLeft = TimeLeft.Subtract(TimeSpan.Parse("00:00:01"));
                    }
                };
                thread = new Thread(start);
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
