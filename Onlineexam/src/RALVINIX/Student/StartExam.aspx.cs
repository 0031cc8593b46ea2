/*
 * Runs one student's timed exam on a single page. It lists the exam's subjects, loads the chosen
 * subject's questions into ViewState and shows one question at a time. Before moving to another
 * question or subject, it saves the shown answer through insert_status. A CountDown kept in
 * Session runs on its own thread, and Timer1_Tick polls it; on timeout or Finish the page saves
 * the last answer, records the logout time, scores every saved answer in Fianl_Result_Save and
 * redirects to the report. ViewState holds the question table and the 1-based position
 * currentquestion, hdf_total holds the number shown to the student, and saved statuses "A", "N"
 * and "M" drive the palette colours.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Onlineexam;
using BAL;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Linq;
using System.Data.SqlClient;


namespace RALVINIX.Student
{
    /// <summary>
    /// A new page object is built for each request, so per-question state lives in ViewState,
    /// hdf_total and the labels rather than in fields; the handlers below run after Page_Load on
    /// each postback.
    /// </summary>
    public class StartExam : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.WebControls.Label lblusr;
        protected System.Web.UI.WebControls.Label lblqno;
        protected System.Web.UI.WebControls.Label lblsubid;
        protected System.Web.UI.WebControls.Label lblInfo;
        protected System.Web.UI.WebControls.Repeater rep_subjects;
        protected System.Web.UI.WebControls.Label lblquestionno;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Repeater rep_question;
        /// <summary>
        /// Holds the 1-based number of the question on screen as a string; lblquestionno mirrors it
        /// and enable_disable_next_prev compares it with the subject's question total.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hdf_total;
        protected System.Web.UI.WebControls.Button btnbprev;
        protected System.Web.UI.WebControls.Button btnbmark;
        protected System.Web.UI.WebControls.Button btnbnex;
        protected System.Web.UI.WebControls.Button btnfinish;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        /// <summary>
        /// Its ticks post back to Timer1_Tick, which writes the time left into Label3;
        /// Fianl_Result_Save later stores Label3's text as the time remaining.
        /// </summary>
        protected System.Web.UI.Timer Timer1;
        protected System.Web.UI.WebControls.Label Label3;
        protected Tittle.PercentageComplete PercentageComplete1;
        protected System.Web.UI.WebControls.Label lblsubject;
        protected System.Web.UI.WebControls.Repeater Mainrepeater;
        protected System.Web.UI.WebControls.Repeater rep_question_pallete;
        protected System.Web.UI.WebControls.Repeater rep_single;
        protected System.Web.UI.WebControls.Repeater rep_multi;
        protected System.Web.UI.WebControls.Repeater rep_int;
        /// <summary>
        /// Shown by btnbmark_Click when no option is picked, and hidden again at the start of each
        /// Mark click.
        /// </summary>
        protected Onlineexam.MessageBox popmsg;

        BAL.StudentHandler sh = new BAL.StudentHandler();
        BAL.MasterHandler mh = new BAL.MasterHandler();

        /// <summary>
        /// Starts at 1 on every request because the page object is new each time; Button1_Click
        /// uses it to form "QID1", popquestion sets it to 0, and Next, Previous and Mark reload it
        /// from ViewState["currentquestion"].
        /// </summary>
        int j = 1;
        Function fn = new Function();

        /// <summary>
        /// Counts the remaining exam time down on a background thread, one second per loop, until
        /// the time is up. It is kept in Session so that Timer1_Tick can read TimeLeft on each
        /// postback.
        /// </summary>
        public class CountDown
        {
            public TimeSpan TimeLeft;
            /// <summary>
            /// Each Start call launches another thread subtracting from the same TimeLeft, so
            /// Page_Load calls Start only once, right after creating the countdown.
            /// </summary>
            System.Threading.Thread thread;
            public CountDown(TimeSpan original)
            {
                TimeLeft = original;
            }
            public void Start()
            {
                // A start value of zero or less skips the loop, so the thread ends at once and
                // Timer1_Tick treats the exam as expired on its next tick.
                System.Threading.ThreadStart ts = delegate()
                {
                    while (TimeLeft > TimeSpan.Zero)
                    {
                        System.Threading.Thread.Sleep(1000);
                        // The loop ends once TimeLeft reaches zero or below. Timer1_Tick treats
                        // any value not above zero as expired.
                        TimeLeft = TimeLeft.Subtract(TimeSpan.Parse("00:00:01"));
                    }
                };
                thread = new System.Threading.Thread(ts);
                // A background thread does not keep the process alive, so it stops with the
                // process even if time is left.
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Runs on every request, postbacks included, before any button or timer handler, so each
        /// handler below runs only when both ExamId and AccessId_User are in Session.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            LinkButton1.Visible = false;

            // Subjects are bound only on the first load; on postbacks view state rebuilds the
            // subject buttons, which lets their Button1_Click events fire.
            if (!IsPostBack)
            {
                popsubjects();              
            }

            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                lblusr.Text = Session["AccessId_User"].ToString();

                // The student id has its quotes doubled before it goes into the SQL text; if no
                // row matches, lblusr keeps the bare id.
                DataTable dt = fn.display("select Name,Course from O_E_Log1 where id='" + lblusr.Text.Replace("'", "''") + "'");
                if (dt.Rows.Count > 0)
                {
                    string studentName = dt.Rows[0]["Name"].ToString();                   
                    // Because lblusr is reset from the session id first, the prefix is not stacked
                    // up on later postbacks; for id S12 and name N it reads "[Student ID - S12 |
                    // Name- N ]".
                    lblusr.Text = "[Student ID - " + lblusr.Text + " | Name- " + studentName + " ]";
                }

              
                // Refreshed on every request; the question handlers refresh it again after saving,
                // so the bar includes the answer just saved.
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");

                // One countdown per exam: Finish and the timeout clear it. Its start value comes from the stored
                // elapsed-time string, which must parse as a TimeSpan such as "01:30:00".
                if (Session["CountdownTimer"] == null)
                {
                    Session["CountdownTimer"] = new CountDown(TimeSpan.Parse(sh.GetElaspedTime_ByExamiId_Rego(Session["ExamId"].ToString(),Session["AccessId_User"].ToString(), "@OutVal")));
                    (Session["CountdownTimer"] as CountDown).Start();
                }
            }
            else
            {
                // Response.Redirect ends the request here, so no handler runs without both session
                // values.
                Response.Redirect("Default.aspx");
            }
        }

        /// <summary>
        /// Logs the student off: the id is read from Session before Session.Abandon, and the
        /// redirect goes to Default.aspx at the application root.
        /// </summary>
        protected void LinkButton1_Click(object sender, EventArgs e)
        {          

            mh.Mapp_Update_Status_4Off_Details_4_Chat(Session["AccessId_User"].ToString());
            Session.Abandon();
            Response.Redirect("~/Default.aspx");
        }

        /// <summary>
        /// Polls the session countdown on each timer postback. While time remains it only updates
        /// Label3. Once TimeLeft is zero or less it runs the same closing steps as btnfinish_Click,
        /// but removes the countdown first.
        /// </summary>
        protected void Timer1_Tick(object sender, EventArgs e)
        {
            if (Session["CountdownTimer"] != null)
            {
                if (TimeSpan.Compare((Session["CountdownTimer"] as CountDown).TimeLeft, TimeSpan.Zero) > 0)
                {                    
                    Label3.ForeColor = System.Drawing.Color.White;                  
                    // TimeSpan.ToString gives the constant format, for example 01:29:58 for 1 h 29
                    // min 58 s left; a day or more adds a "d." prefix.
                    Label3.Text = (Session["CountdownTimer"] as CountDown).TimeLeft.ToString();
                }
                else
                {
                    // After this, the next load of this page with the same session builds a fresh
                    // countdown in Page_Load.
                    Session["CountdownTimer"] = null;
                    // Saves whatever is selected on the shown question so the scoring below counts
                    // it.
                    insert_status("N");


                    TimeZoneInfo INDIAN_ZONE = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
                    // The time is cut to whole minutes before conversion: 10:47:33 UTC becomes
                    // 10:47:00 UTC, which is 16:17:00 in India Standard Time (UTC+5:30). HH is
                    // 24-hour and tt adds the AM/PM mark, so it is stored as "16:17:00 PM".
                    DateTime indianTime = TimeZoneInfo.ConvertTimeFromUtc((DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour)).AddMinutes(DateTime.UtcNow.Minute), INDIAN_ZONE);

                    if (Session["ExamID"] != null && Session["AccessId_User"] != null)
                    {
                        sh.Add_LogOut_Time_Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString(), indianTime.ToString("HH:mm:ss tt"));
                    }

                    // Scoring reads every saved status row, so it must come after insert_status
                    // above.
                    Fianl_Result_Save();

                    if (Session["ExamID"] != null && Session["AccessId_User"] != null)
                    {
                        mh.Add_Expires__Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString());
                    }

                    Response.Redirect("Student_Report.aspx");
                }
            }
        }

        /// <summary>
        /// Binds the exam's subjects to rep_subjects; Button1_Click reads each item's Button1,
        /// Label1 and Label3 back from it.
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
        /// Switches to another subject. It saves the current answer, then loads and shows that
        /// subject's questions.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {                        
            // Label1 and Label3 are looked up in the clicked button's own repeater item, so they
            // give that subject's id and name; if either control is missing, the cast yields null
            // and .Text throws.
            string subjectid = (((sender as Button).NamingContainer as Control).FindControl("Label1") as Label).Text;
            string subjectname = (((sender as Button).NamingContainer as Control).FindControl("Label3") as Label).Text;

            //Set rep button bordercolor
            Button btnrepsub = ((sender as Button).NamingContainer as Control).FindControl("Button1") as Button;
            btnrepsub.BorderColor = Color.Gainsboro;
            btnrepsub.BorderWidth = 4;
                
                       
            // Saving is skipped while hdf_total is empty; popquestion sets it to "1" once a
            // subject has been opened.
            if (hdf_total.Value != string.Empty)
            {
                // hdf_total is set to the 1-based position before saving. Both outcomes of the
                // total check below save with "N", which insert_status turns into "A" when an
                // option is picked.
                hdf_total.Value = ViewState["currentquestion"].ToString();
                               
                int totalque = sh.GetTotalQuestion_BySubId(Convert.ToInt32(lblsubid.Text), "@OutVal");

                if (totalque == Convert.ToInt32(hdf_total.Value))
                {
                    insert_status("N");                    
                }
                else
                {
                    insert_status("N");
                }
            }
                      
            lblsubject.Text = subjectname;
            // lblsubid must be set before popquestion, because enable_disable_next_prev and
            // insert_status read the subject id from it.
            lblsubid.Text = subjectid;
            // j is still 1 at this point of the request, so lblqno becomes "QID1".
            lblqno.Text = "QID" + j;
            
            // Order matters: popquestion replaces the ViewState table and binds the first
            // question, q_selection_display then adds qsno to that new table, and
            // get_current_status needs the bound question to restore its saved answer.
            popquestion(lblsubid.Text);
            
            q_selection_display();
            get_current_status();
                     
            DataTable dt2 = (DataTable)ViewState["Allquestion"];   
            
            // Distinct qtype and questiontype pairs give one Mainrepeater row per question type,
            // and MainRepeater_ItemDataBound fills each row's child list; questions of types 1, 1
            // and 2 give two rows.
            DataTable distinctTable = dt2.DefaultView.ToTable( /*distinct*/true,"qtype","questiontype");
            
            Mainrepeater.DataSource = distinctTable;
            Mainrepeater.DataBind();

            // The palette gets every question of the subject, and
            // rep_question_pallete_ItemDataBound colours each button from its saved status.
            rep_question_pallete.DataSource = dt2;            
            rep_question_pallete.DataBind();
            rep_question.Visible = true;

            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
        }   

        /// <summary>
        /// Numbers the subject's questions 1, 2, 3 and so on in a new qsno column, then splits them
        /// by answer count and option count into three repeaters. It must run on a fresh table from
        /// popquestion, because adding qsno to a table that already has it throws
        /// DuplicateNameException.
        /// </summary>
        public void q_selection_display()
        {
            DataTable dt = (DataTable)ViewState["Allquestion"];

            // dt is the same object held in ViewState, so the new column is saved with it and
            // later handlers see qsno too.
            dt.Columns.Add("qsno", typeof(int));
            int i = 1;
            foreach (DataRow row in dt.Rows)
            {
                row["qsno"] = i++;
            }

            DataTable dtsingle = dt.Clone();
            DataTable dtint = dt.Clone();
            DataTable dtmulti = dt.Clone();
            foreach (DataRow row in dt.Rows)
            {
                // Noofanswer 1 with NoofOption 4 goes to the single table, Noofanswer 1 with
                // NoofOption 10 to rep_int's table, and Noofanswer 3 to the multi table.
                // Noofanswer 1 with more than 10 options, or Noofanswer 0 or less, lands in none
                // of them.
                if (Convert.ToInt32(row["Noofanswer"]) == 1 && Convert.ToInt32(row["NoofOption"]) < 10)
                {
                    // ItemArray copies the values into the clone, which shares the schema, qsno
                    // included.
                    dtsingle.Rows.Add(row.ItemArray);
                }

                if (Convert.ToInt32(row["Noofanswer"]) == 1 && Convert.ToInt32(row["NoofOption"]) == 10)
                {
                    dtint.Rows.Add(row.ItemArray);
                }

                if (Convert.ToInt32(row["Noofanswer"]) > 1)
                {
                    dtmulti.Rows.Add(row.ItemArray);
                }
            }
            rep_int.DataSource = dtint;
            rep_int.DataBind();

            rep_multi.DataSource = dtmulti;
            rep_multi.DataBind();

            rep_single.DataSource = dtsingle;
            rep_single.DataBind();
        }

        /// <summary>
        /// Runs once per Mainrepeater row, one row per question type, and binds Repeater2 inside it
        /// to the ViewState questions of that qtype. CopyToDataTable throws on an empty selection,
        /// which is why an empty table is used when Select finds nothing.
        /// </summary>
        protected void MainRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            Repeater childRepeater = (Repeater)e.Item.FindControl("Repeater2");

            int qtype1 = Convert.ToInt32(DataBinder.Eval(e.Item.DataItem, "qtype"));
            DataTable dt1 = (DataTable)ViewState["Allquestion"];
            DataRow[] result1 = dt1.Select("qtype = '" + qtype1 + "'");
            DataTable dt2 = new DataTable();
            if (result1.Length != 0)
            { 
                dt2 = result1.CopyToDataTable();
            }
            childRepeater.DataSource = dt2;
            childRepeater.DataBind();
        }

        /// <summary>
        /// Does the same three-way split as q_selection_display but adds no qsno column, so it can
        /// run again on a table that already has one.
        /// </summary>
        public void q_selection_display2()
        {
            DataTable dt = (DataTable)ViewState["Allquestion"];
            DataTable dtsingle = dt.Clone();
            DataTable dtint = dt.Clone();
            DataTable dtmulti = dt.Clone();
            foreach (DataRow row in dt.Rows)
            {
                if (Convert.ToInt32(row["Noofanswer"]) == 1 && Convert.ToInt32(row["NoofOption"]) < 10)
                {
                    dtsingle.Rows.Add(row.ItemArray);
                }

                if (Convert.ToInt32(row["Noofanswer"]) == 1 && Convert.ToInt32(row["NoofOption"]) == 10)
                {
                    dtint.Rows.Add(row.ItemArray);
                }

                if (Convert.ToInt32(row["Noofanswer"]) > 1)
                {
                    dtmulti.Rows.Add(row.ItemArray);
                }
            }
            rep_int.DataSource = dtint;
            rep_int.DataBind();
            rep_multi.DataSource = dtmulti;
            rep_multi.DataBind();
            rep_single.DataSource = dtsingle;
            rep_single.DataBind(); 
        }

        /// <summary>
        /// On a command from a Mainrepeater item, colours that item's btnper from the student's
        /// saved status for the question in HiddenField1. "A" gives green, "N" red, "M" orange-red
        /// and any other non-empty value blue; no row, null or empty leaves sky blue.
        /// </summary>
        protected void Mainrepeater_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                HiddenField HiddenField1 = (HiddenField)e.Item.FindControl("HiddenField1");

                Button btnper = (Button)e.Item.FindControl("btnper");
                btnper.BackColor = System.Drawing.Color.SkyBlue;

                DataTable dt = sh.Get_Status_Details_By__ExamId_RegNo_QuesId(Session["ExamId"].ToString(), HiddenField1.Value, Session["AccessId_User"].ToString());

                if (dt.Rows.Count > 0 && dt.Rows[0]["Status"] != DBNull.Value && dt.Rows[0]["Status"].ToString() != string.Empty)
                {
                    if (dt.Rows[0]["Status"].ToString() == "A")
                    {
                        btnper.BackColor = System.Drawing.Color.Green;
                    }
                    else if (dt.Rows[0]["Status"].ToString() == "N")
                    {
                        btnper.BackColor = System.Drawing.Color.Red;
                    }
                    else if (dt.Rows[0]["Status"].ToString() == "M")
                    {
                        btnper.BackColor = System.Drawing.Color.OrangeRed;
                    }
                    else
                    {
                        btnper.BackColor = System.Drawing.Color.Blue;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the option and question tables for one subject into ViewState, shows the first
        /// question and resets the position state to j 0, currentquestion "1" and hdf_total "1".
        /// Questions come in slno order, and Next and Previous step through that order by row
        /// index.
        /// </summary>
        public void popquestion(string subjectid)
        {          
            Function fn = new Function();
            j = 0;

            // The whole option table is kept in ViewState as q_option, so it is carried in the
            // page with every postback.
            DataTable qfillanswer11 = fn.display("select * from Master_tblOption");
            ViewState["q_option"] = qfillanswer11;

            // The subject id is trimmed and quote-doubled; the sid = SubjectId test keeps only
            // questions whose own sid matches the mapped subject.
            DataTable dt = fn.display("select  Ques.*,(select questiontype from questiontype where srno=Ques.qtype)as questiontype,Mapp.SubjectId from Master_tblQuestion Ques inner join Mapp_Subject_Question_Details Mapp on Ques.QuestionId=Mapp.QuestionId where Mapp.SubjectId ='" + subjectid.Trim().Replace("'", "''") + "' AND Ques.sid=Mapp.SubjectId  order by slno");
            ViewState["Allquestion"] = dt;

            int currentque = j + 1;
            ViewState["currentquestion"] = currentque.ToString();

            // Only the row at index 0 is kept; if the subject has no questions, the selection is
            // empty and CopyToDataTable throws InvalidOperationException.
            int[] allowedIndices = new int[] { j };
            var dt2 = dt.AsEnumerable()
                    .Where((r, i) => allowedIndices.Contains(i))
                    .CopyToDataTable();

            rep_question.DataSource =dt2;
            rep_question.DataBind();

            // hdf_total always ends as "1" here, whatever it held before.
            hdf_total.Value = "0";
            hdf_total.Value = (Convert.ToInt32(hdf_total.Value) + 1).ToString();
            lblquestionno.Text = hdf_total.Value;

            enable_disable_next_prev();
        }

           
        protected void btnnext_Click(object sender, EventArgs e)
        { }


        /// <summary>
        /// Shows the question whose id is "QID" followed by the digits in qid, fetched by exam,
        /// subject and id. Non-digits are stripped, so "QID12" gives 12; a qid with no digits makes
        /// Convert.ToInt32 throw FormatException, and a number of 0 skips the lookup. Each retry
        /// after a miss is built from the qid argument plus one, so "QID12" retries "QID13".
        /// hdf_total is then set to "1".
        /// </summary>
        private void popquestion_for_firsttime(string qid)
        {
            int a = 0;
            string qidTxt = qid;
            string stid = System.Text.RegularExpressions.Regex.Replace(qidTxt, "[^0-9]+", string.Empty);
            a = Convert.ToInt32(stid);

            //first clear qid and then set it.
            qid = "";
            qid = "QID" + a;
            lblqno.Text = qid;
            while (a > 0)
            {
                DataTable dt = sh.Get_Question_Details_By__ExamId_SubjectId_QuesId(Session["ExamId"].ToString(), Convert.ToInt32(lblsubid.Text), lblqno.Text);
                if (dt.Rows.Count > 0)
                {
                    rep_question.DataSource = dt;
                    rep_question.DataBind();
                    break;
                }
                else
                {
                    stid = System.Text.RegularExpressions.Regex.Replace(qidTxt, "[^0-9]+", string.Empty);
                    a = Convert.ToInt32(stid) + 1;

                    //first clear qid and then set it.
                    qid = "";
                    qid = "QID" + a;
                    lblqno.Text = qid;
                }
            }
            hdf_total.Value = "0";
            hdf_total.Value = (Convert.ToInt32(hdf_total.Value) + 1).ToString();
            lblquestionno.Text = hdf_total.Value;
            enable_disable_next_prev();
        }

        /// <summary>
        /// Looks for the next existing question id above the number in qid: from "QID4" it asks for
        /// QID5, then QID6 and so on, each retry built from the id last tried in lblqno. On a hit
        /// it shows the question, adds one to hdf_total and turns Next and Mark off when hdf_total
        /// reaches the subject's total. On a miss it stops without showing anything once hdf_total
        /// already equals that total.
        /// </summary>
        private void popquestion_byid_next(string qid)
        {
            int a = 0;
            string qidTxt = qid;
            string stid = System.Text.RegularExpressions.Regex.Replace(qidTxt, "[^0-9]+", string.Empty);
            a = Convert.ToInt32(stid) + 1;
            //first clear qid and then set it.
            qid = "";
            qid = "QID" + a;
            lblqno.Text = qid;          
            Boolean bool1 = false;

            while (bool1 == false)
            {
                DataTable dt = sh.Get_Question_Details_By__ExamId_SubjectId_QuesId(Session["ExamId"].ToString(), Convert.ToInt32(lblsubid.Text), lblqno.Text);
                if (dt.Rows.Count > 0)
                {
                    rep_question.DataSource = dt;
                    rep_question.DataBind();
                    bool1 = true;

                    hdf_total.Value = (Convert.ToInt32(hdf_total.Value) + 1).ToString();
                    lblquestionno.Text = hdf_total.Value;

                    int totalque = sh.GetTotalQuestion_BySubId(Convert.ToInt32(lblsubid.Text), "@OutVal");

                    if (totalque == Convert.ToInt32(hdf_total.Value))
                    {
                        bool1 = true;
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
                    qidTxt = lblqno.Text;
                    stid = System.Text.RegularExpressions.Regex.Replace(qidTxt, "[^0-9]+", string.Empty);
                    a = Convert.ToInt32(stid) + 1;


                    //first clear qid and then set it.
                    qid = "";
                    qid = "QID" + a;
                    lblqno.Text = qid;

                    int totalque = sh.GetTotalQuestion_BySubId(Convert.ToInt32(lblsubid.Text), "@OutVal");

                    if (totalque == Convert.ToInt32(hdf_total.Value))
                    {
                        bool1 = true;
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
        /// Sets the buttons from hdf_total alone. Next and Mark are off when it equals the
        /// subject's total from GetTotalQuestion_BySubId, and Previous is off when it is 1. With 10
        /// questions, 1 gives Previous off and Next on, and 10 gives Next and Mark off. Since the
        /// test is equality, a value above the total leaves Next on.
        /// </summary>
        private void enable_disable_next_prev()
        {
            int totalque = sh.GetTotalQuestion_BySubId(Convert.ToInt32(lblsubid.Text), "@OutVal");

            if (totalque == Convert.ToInt32(hdf_total.Value))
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
        /// Mirrors popquestion_byid_next downward: from "QID4" it asks for QID3, then QID2 and so
        /// on. On a hit hdf_total drops by one and Previous turns off at 1. On a miss the search
        /// stops without showing anything only when hdf_total is 0.
        /// </summary>
        private void popquestion_byid_prev(string qid)
        {
            int a = 0;
            string qidTxt = qid;
            string stid = System.Text.RegularExpressions.Regex.Replace(qidTxt, "[^0-9]+", string.Empty);
            a = Convert.ToInt32(stid) - 1;
            //first clear qid and then set it.
            qid = "";
            qid = "QID" + a;
            lblqno.Text = qid;           
            Boolean bool1 = false;

            while (bool1 == false)
            {
                DataTable dt = sh.Get_Question_Details_By__ExamId_SubjectId_QuesId(Session["ExamId"].ToString(), Convert.ToInt32(lblsubid.Text), lblqno.Text);
                if (dt.Rows.Count > 0)
                {
                    rep_question.DataSource = dt;
                    rep_question.DataBind();
                    bool1 = true;

                    hdf_total.Value = (Convert.ToInt32(hdf_total.Value) - 1).ToString();
                    lblquestionno.Text = hdf_total.Value;

                    if (Convert.ToInt32(hdf_total.Value) == 1)
                    {
                        bool1 = true;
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
                    qidTxt = lblqno.Text;
                    stid = System.Text.RegularExpressions.Regex.Replace(qidTxt, "[^0-9]+", string.Empty);
                    a = Convert.ToInt32(stid) - 1;
                    
                    //first clear qid and then set it.
                    qid = "";
                    qid = "QID" + a;
                    lblqno.Text = qid;

                    if (Convert.ToInt32(hdf_total.Value) == 0)
                    {
                        bool1 = true;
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
        /// Saves the shown answer and moves one row forward in the ViewState questions.
        /// currentquestion is the 1-based position of the shown question, so as a 0-based index it
        /// points at the next row: at position 2 it shows row index 2, the third question, and
        /// stores 3.
        /// </summary>
        protected void btnbext_Click(object sender, EventArgs e)
        {
            insert_status("N");
            DataTable dt = (DataTable)ViewState["Allquestion"];

            j = Convert.ToInt32(ViewState["currentquestion"].ToString());
            int[] allowedIndices = new int[] { j };

            // The row is shown only when index j exists; on the last question the display and
            // currentquestion stay as they are.
            if (j < dt.Rows.Count)
            {
                DataTable dt2 = dt.AsEnumerable()
                    .Where((r, i) => allowedIndices.Contains(i))
                    .CopyToDataTable();
                rep_question.DataSource = dt2;
                rep_question.DataBind();
                if (j < dt.Rows.Count)
                {
                    j++;
                }
                ViewState["currentquestion"] = j;
            }

            // This first call still sees the old hdf_total; get_current_status then restores any
            // answer already saved for the question now shown.
            enable_disable_next_prev();
            get_current_status();

            DataTable dt3 = (DataTable)ViewState["Allquestion"];

            DataTable distinctTable = dt3.DefaultView.ToTable( /*distinct*/true, "qtype","questiontype");

            Mainrepeater.DataSource = distinctTable;
            Mainrepeater.DataBind();

            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
                       
            hdf_total.Value = (Convert.ToInt32(hdf_total.Value) + 1).ToString();
            lblquestionno.Text = hdf_total.Value;
            // This second call uses the raised hdf_total, and the row count check below then
            // replaces its Next and Mark settings.
            enable_disable_next_prev();

            // Counts the loaded rows whose subjectid equals lblsubid; with 5 such rows and
            // hdf_total at 5, Next and Mark turn off.
            int totalque = dt3.Select("subjectid = '" + lblsubid.Text + "'").Length;
            if (totalque == Convert.ToInt32(hdf_total.Value))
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
        /// Fills the shown question. It chooses how to display it from lblquestype ("Image", "Text"
        /// or "Paragraph"), sizes Panel1 for images and fetches the options by Label2's question
        /// id. The options go to RadioButtonList1 when lblnoofans is 1 and to CheckBoxList1
        /// otherwise; lblnoofans must hold an integer.
        /// </summary>
        protected void rep_question_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {               
                Label Label2 = (Label)e.Item.FindControl("Label2");
                Label lblnoofans = (Label)e.Item.FindControl("lblnoofans");
                Label lblquesoption = (Label)e.Item.FindControl("lblquesoption");
                Label lblquestype = (Label)e.Item.FindControl("lblquestype");
                Label lblques = (Label)e.Item.FindControl("lblques");
                
                Label lblparaid = (Label)e.Item.FindControl("lblparaid");
                Label lblparagraph = (Label)e.Item.FindControl("lblparagraph");

                System.Web.UI.WebControls.Image Image1 = (System.Web.UI.WebControls.Image)e.Item.FindControl("Image1");
                System.Web.UI.WebControls.Image img_para = (System.Web.UI.WebControls.Image)e.Item.FindControl("img_para");

                CheckBoxList CheckBoxList1 = (CheckBoxList)e.Item.FindControl("CheckBoxList1");
                RadioButtonList RadioButtonList1 = (RadioButtonList)e.Item.FindControl("RadioButtonList1");
                
                int noofans = Convert.ToInt32(lblnoofans.Text);
                string heightimg = "";
                DataTable dtq_opt = sh.Get_Options_By_QuestionId(Label2.Text);

                if (lblquestype.Text.Trim() == "Image")
                {
                    Image1.Visible = true;
                    Image1.ImageUrl = "~/Uploads/" + lblques.Text.Trim();
                     string path = Server.MapPath("~/Uploads/") + lblques.Text.Trim();
                    // The file is opened only to read its pixel height; Dispose releases it, since
                    // a Bitmap keeps its file locked while open. A missing or non-image file makes
                    // the constructor throw.
                    System.Drawing.Bitmap myBitmap = new System.Drawing.Bitmap(path);
                    heightimg = myBitmap.Height.ToString();
                    myBitmap.Dispose();

                    // First pass: a 10-option question with an image 200 px or taller gets a 690
                    // px panel; anything else gets 550 px.
                    if (Convert.ToInt32(heightimg) >= 200 && dtq_opt.Rows.Count == 10)
                    {
                        Panel1.Height = 690;
                    } 
                    else
                    {
                        Panel1.Height = 550;
                    }


                    // The second pass applies only to 4-option questions and overrides the first,
                    // shrinking the image by a fixed amount per height band. 400 px gives a 690 px
                    // panel and a 350 px image, 1000 px gives 790 px and 800 px, and 1400 px gives
                    // 790 px and 450 px. Below 250 px the image keeps its own height.
                    if (Convert.ToInt32(heightimg) >= 250 && Convert.ToInt32(heightimg) <= 320 && dtq_opt.Rows.Count == 4)
                    {
                        Panel1.Height = 690;
                        Image1.Height = Convert.ToInt32(Convert.ToDouble(heightimg) - 40);
                    }
                    else if (Convert.ToInt32(heightimg) > 320 && Convert.ToInt32(heightimg) <= 500 && dtq_opt.Rows.Count==4)
                    {
                        Panel1.Height = 690;
                        Image1.Height = Convert.ToInt32(Convert.ToDouble(heightimg) - 50);
                    }
                    else if (Convert.ToInt32(heightimg) > 500 && Convert.ToInt32(heightimg) <= 700 && dtq_opt.Rows.Count == 4)
                    {
                        Panel1.Height = 790;
                        Image1.Height = Convert.ToInt32(Convert.ToDouble(heightimg) - 100);
                    }
                    else if (Convert.ToInt32(heightimg) > 700 && Convert.ToInt32(heightimg) <= 900 && dtq_opt.Rows.Count==4)
                    {
                        Panel1.Height = 790;
                        Image1.Height = Convert.ToInt32(Convert.ToDouble(heightimg) - 150);
                    }
                    else if (Convert.ToInt32(heightimg) > 900 && Convert.ToInt32(heightimg) <= 1100 && dtq_opt.Rows.Count == 4)
                    {
                        Panel1.Height = 790;
                        Image1.Height = Convert.ToInt32(Convert.ToDouble(heightimg) - 200);
                    }
                    else if (Convert.ToInt32(heightimg) > 1100 && Convert.ToInt32(heightimg) <= 1300 && dtq_opt.Rows.Count == 4)
                    {
                        Panel1.Height = 790;
                        Image1.Height = Convert.ToInt32(Convert.ToDouble(heightimg) - 600);
                    }
                    else if (Convert.ToInt32(heightimg) > 1300 && Convert.ToInt32(heightimg) <= 1500 && dtq_opt.Rows.Count == 4)
                    {
                        Panel1.Height = 790;
                        Image1.Height = Convert.ToInt32(Convert.ToDouble(heightimg) - 950);
                    }
                    else if (Convert.ToInt32(heightimg) > 1500 && Convert.ToInt32(heightimg) <= 1900 && dtq_opt.Rows.Count == 4)
                    {
                        Panel1.Height = 790;
                        Image1.Height = Convert.ToInt32(Convert.ToDouble(heightimg) - 1300);
                    }
                    else if (Convert.ToInt32(heightimg) > 1900 && dtq_opt.Rows.Count == 4)
                    {
                        Panel1.Height = 790;
                        Image1.Height = Convert.ToInt32(Convert.ToDouble(heightimg) - 1600);
                    }
                }
                else if (lblquestype.Text.Trim() == "Text")
                {
                    lblques.Visible = true;
                }
                else if (lblquestype.Text.Trim() == "Paragraph")
                {
                    // lblparaid must hold an integer; when no paragraph row comes back, nothing
                    // extra is shown, not even lblques.
                    DataTable dt_para = mh.GetParagraphDetails_By_Id(Convert.ToInt32(lblparaid.Text.Trim()));
                    if (dt_para.Rows.Count > 0)
                    {
                        lblparagraph.Visible = true;
                        lblques.Visible = true;

                        lblparagraph.Text = dt_para.Rows[0]["Subject"].ToString();
                        // The Subject text must be at least 4 characters long or Substring throws.
                        // Only .JPG, .jpg, .jpeg and .JPEG switch to img_para; names such as .Jpg
                        // or .png stay as text.
                        if (lblparagraph.Text.Substring(lblparagraph.Text.Length - 4, 4) == ".JPG" || lblparagraph.Text.Substring(lblparagraph.Text.Length - 4, 4) == ".jpg" ||
                            lblparagraph.Text.EndsWith(".jpeg") || lblparagraph.Text.EndsWith(".JPEG"))
                        {
                            img_para.Visible = true;
                            img_para.ImageUrl = "~/Uploads/" + lblparagraph.Text.Trim();
                            lblparagraph.Visible = false;
                        }
                    }
                }

                   
                // Only DataTextField is set, so the option text is also each item's value;
                // insert_status saves that text, and Fianl_Result_Save compares it with the stored
                // answer. With no options the list stays empty.
                if (noofans == 1)
                {
                    lblquesoption.Text = "Single Answer";
                    if (dtq_opt.Rows.Count > 0)
                    {
                        RadioButtonList1.DataSource =dtq_opt;
                        RadioButtonList1.DataMember = "Opt";
                        RadioButtonList1.DataTextField = "Opt";
                        RadioButtonList1.DataBind();
                    }
                }
                else
                {
                    lblquesoption.Text = "Multiple Answer";
                    if (dtq_opt.Rows.Count > 0)
                    {
                        CheckBoxList1.DataSource = dtq_opt;
                        CheckBoxList1.DataMember = "Opt";
                        CheckBoxList1.DataTextField = "Opt";
                        CheckBoxList1.DataBind();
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

        private void get_status_of_question_pallete()
        { 
        }       

        /// <summary>
        /// Saves the shown answer and steps back one row. From position 3, j becomes 2 and row
        /// index 1, the second question, is shown; from position 1, j stays 1 and row index 0 is
        /// shown again. hdf_total drops by one.
        /// </summary>
        protected void btnbprev_Click(object sender, EventArgs e)
        {
            insert_status("N");
            DataTable dt = (DataTable)ViewState["Allquestion"];

            j = Convert.ToInt32(ViewState["currentquestion"].ToString());

            if (j > 1)
            {
                j--;
            }

            int[] allowedIndices = new int[] { j - 1 };

            if ((j - 1) >= 0)
            {
                DataTable dt2 = dt.AsEnumerable()
                     .Where((r, i) => allowedIndices.Contains(i))                    
                     .CopyToDataTable();
                rep_question.DataSource = dt2;
                rep_question.DataBind();
            }
            
            ViewState["currentquestion"] = j; 
            
            enable_disable_next_prev();
            get_current_status();

            DataTable dt3 = (DataTable)ViewState["Allquestion"];
            DataTable distinctTable = dt3.DefaultView.ToTable( /*distinct*/true, "qtype","questiontype");

            Mainrepeater.DataSource = distinctTable;
            Mainrepeater.DataBind();

            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
                       
            hdf_total.Value = (Convert.ToInt32(hdf_total.Value) - 1).ToString();

            // A drop to "0" is put back to "1", so the shown number stays 1 on the first question.
            if (hdf_total.Value == "0")
            {
                hdf_total.Value = "1";
            }

            lblquestionno.Text = hdf_total.Value;
            enable_disable_next_prev();

            if (Convert.ToInt32(hdf_total.Value) == 0 || Convert.ToInt32(hdf_total.Value) == 1)
            {
                btnbprev.Enabled = false;
            }
            else
            {
                btnbprev.Enabled = true;
            }            
        }
                  
        /// <summary>
        /// Marks the shown question for review, but only when an answer is picked, then moves
        /// forward as Next does. A visible RadioButtonList1 with nothing selected, or a visible
        /// CheckBoxList1 with no ticked box, shows popmsg and returns with nothing saved.
        /// insert_status keeps "M" even when an option is picked, so the palette shows the question
        /// orange-red.
        /// </summary>
        protected void btnbmark_Click(object sender, EventArgs e)
        {
            int f = 0;

            popmsg.Visible = false;

            foreach (RepeaterItem item in rep_question.Items)
            {
                
                RadioButtonList optionList = (RadioButtonList)item.FindControl("RadioButtonList1");

                string ansSel = optionList.SelectedValue;

                CheckBoxList optionList1 = (CheckBoxList)item.FindControl("CheckBoxList1");

                // The radio list is checked first; the checkbox list is tested only when the radio
                // list is hidden.
                if (optionList.Visible == true)
                {
                    if (ansSel == string.Empty)
                    {
                        popmsg.Visible = true;
                        popmsg.Pop("IconExc", "Select one option please...");
                        return;
                    }
                }
                else if (optionList1.Visible == true)
                {
                    // f is shared by all items of rep_question, so ticks in one item count toward
                    // the next.
                    for (int i = 0; i < optionList1.Items.Count; i++)
                    {
                        if (optionList1.Items[i].Selected)
                        {
                            f++;
                        }
                    }
                    if (f == 0)
                    {
                        popmsg.Visible = true;
                        popmsg.Pop("IconExc", "Select one option please...");
                        return;
                    }
                }               
            }           

            insert_status("M");

            DataTable dt = (DataTable)ViewState["Allquestion"];

            // currentquestion is 1-based, so as a 0-based index it already points at the next row,
            // as in Next.
            j = Convert.ToInt32(ViewState["currentquestion"].ToString());
            int[] allowedIndices = new int[] { j };
            // This step expects a row at index j; CopyToDataTable throws when the selection is
            // empty.
            DataTable dt2 = dt.AsEnumerable()
                .Where((r, i) => allowedIndices.Contains(i))
                .CopyToDataTable();
            rep_question.DataSource = dt2;
            rep_question.DataBind();
            // Adding one keeps currentquestion at the 1-based position of the question now shown.
            ViewState["currentquestion"] = j + 1;

            enable_disable_next_prev();
            get_current_status();
            
            DataTable dt3 = (DataTable)ViewState["Allquestion"];
            // Here the palette is rebound, not Mainrepeater, so the palette colours pick up the
            // new "M".
            rep_question_pallete.DataSource = dt3;
            rep_question_pallete.DataBind();

            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(),Session["AccessId_User"].ToString(), "@OutVal");
            }
                        
            hdf_total.Value = (Convert.ToInt32(hdf_total.Value) + 1).ToString();
            lblquestionno.Text = hdf_total.Value;
            enable_disable_next_prev();
        }

        /// <summary>
        /// Restores the saved selection of each question in rep_question from its status row.
        /// Noofasn 0 means a radio answer: Opt becomes the selected value and must match an option
        /// text, or setting SelectedValue throws. Otherwise Opt is split on commas and each box
        /// whose text equals a part is ticked, so "B,D" ticks B and D. Without a status row the
        /// controls are left as they are.
        /// </summary>
        private void get_current_status()
        {
            foreach (RepeaterItem item in rep_question.Items)
            {
                RadioButtonList optionList = (RadioButtonList)item.FindControl("RadioButtonList1");
                string ansSel = optionList.SelectedValue;
                CheckBoxList optionList1 = (CheckBoxList)item.FindControl("CheckBoxList1");
                Label Label2 = (Label)item.FindControl("Label2");
                DataTable dt = sh.Get_Status_Details_By__ExamId_RegNo_QuesId(Session["ExamId"].ToString(), Label2.Text.Trim(), Session["AccessId_User"].ToString());
               
                int noofasn = 0;

                if (dt.Rows.Count > 0)
                {
                    noofasn = Convert.ToInt32(dt.Rows[0]["Noofasn"]);
                    string opt = dt.Rows[0]["Opt"].ToString();

                    if (noofasn == 0)
                    {
                        if (ansSel != string.Empty)
                        {
                            optionList.ClearSelection();
                        }
                        if (opt != string.Empty)
                        {
                            optionList.SelectedValue = opt;
                        }
                    }
                    else
                    {
                        optionList1.ClearSelection();
                        for (int i = 0; i < optionList1.Items.Count; i++)
                        {
                            string[] words = opt.Split(',');
                            foreach (string word1 in words)
                            {
                                if (optionList1.Items[i].Text == word1)
                                {
                                    optionList1.Items[i].Selected = true;
                                }                              
                            }
                        }
                    }
                }
            }
        }
            

        /// <summary>
        /// Saves the shown question's answer with the given status. The answer is the radio
        /// selection followed by any ticked box texts joined with commas, so ticking B and D gives
        /// "B,D". With several items, only the last item's question id and answer are kept. "N"
        /// becomes "A" whenever the answer text is not empty, and other statuses pass as given.
        /// </summary>
        private void insert_status(string status)
        {
            // noofsel becomes the number of ticked boxes. CheckBoxList1 is always visible on this
            // page, so a radio question saves 0.
            int noofsel = 1;
            string ansSel = "";
            string quesid = "";
            foreach (RepeaterItem item in rep_question.Items)
            {                

                Label Label2 = (Label)item.FindControl("Label2");

                RadioButtonList optionList = (RadioButtonList)item.FindControl("RadioButtonList1");
                ansSel = optionList.SelectedValue;

                CheckBoxList optionList1 = (CheckBoxList)item.FindControl("CheckBoxList1");

                quesid = Label2.Text;
                if (optionList1.Visible == true)
                {
                    noofsel = 0;
                    for (int i = 0; i < optionList1.Items.Count; i++)
                    {
                        if (optionList1.Items[i].Selected)
                        {
                            noofsel++;
                            ansSel = ansSel + optionList1.Items[i].Text + ",";
                        }
                    }
                    // TrimEnd removes the trailing comma, so "B,D," becomes "B,D".
                    ansSel = ansSel.TrimEnd(',');
                }
            }

            if (status == "N" && ansSel != string.Empty)
            {
                status = "A";
            }

            // Nothing is saved when either session id is missing; with no repeater items, the
            // question id and answer go out empty.
            if (Session["AccessId_User"] != null && Session["ExamId"] != null)
            {
                sh.Add_Status_Details(quesid, Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), ansSel, status, noofsel, lblsubid.Text);
            }           
        }
        
        
        /// <summary>
        /// Jumps to the palette question the student clicked. It saves the shown answer, takes the
        /// question id from the item's HiddenField1 and the position from the button text, which
        /// becomes both hdf_total and currentquestion. Next and Previous then step from that
        /// position, so the button text must be the 1-based row position.
        /// </summary>
        protected void btnper_Click(object sender, EventArgs e)
        {
            insert_status("N");
            Button Button1 = ((sender as Button).NamingContainer as Control).FindControl("btnper") as Button;
            HiddenField HiddenField1 = ((sender as Button).NamingContainer as Control).FindControl("HiddenField1") as HiddenField;

            lblqno.Text = HiddenField1.Value;
            hdf_total.Value = Button1.Text;
            ViewState["currentquestion"] = hdf_total.Value;
            DataTable dt = (DataTable)ViewState["Allquestion"];

            // The id must be among the loaded subject's questions; with no match CopyToDataTable
            // throws InvalidOperationException.
            DataTable dt1 = dt.Select("Questionid='" + lblqno.Text + "'").CopyToDataTable();
            if (dt1.Rows.Count > 0)
            {
                rep_question.DataSource = dt1;
                rep_question.DataBind();
            }

            lblquestionno.Text = hdf_total.Value;
            get_current_status();

            enable_disable_next_prev();
            DataTable dt2 = (DataTable)ViewState["Allquestion"];
            DataTable distinctTable = dt2.DefaultView.ToTable( /*distinct*/true,"qtype","questiontype");

            Mainrepeater.DataSource = distinctTable;
            Mainrepeater.DataBind();

            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                PercentageComplete1.Count = sh.Get_Percentage_Complete_by_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");
            }
                   
        }
            
        /// <summary>
        /// Colours each palette button with one status lookup per question: "A" gives green, "N"
        /// red, "M" orange-red, other values blue, and no status sky blue. A subject of 30
        /// questions therefore makes 30 lookups per bind.
        /// </summary>
        protected void rep_question_pallete_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                 HiddenField HiddenField1 = (HiddenField)e.Item.FindControl("HiddenField1");

                Button btnper = (Button)e.Item.FindControl("btnper");
                btnper.BackColor = System.Drawing.Color.SkyBlue;

                DataTable dt=sh.Get_Status_Details_By__ExamId_RegNo_QuesId(Session["ExamId"].ToString(),HiddenField1.Value, Session["AccessId_User"].ToString());
                
                if (dt.Rows.Count > 0 && dt.Rows[0]["Status"] != DBNull.Value && dt.Rows[0]["Status"].ToString() != string.Empty)
                {
                    if (dt.Rows[0]["Status"].ToString() == "A")
                    {
                        btnper.BackColor = System.Drawing.Color.Green;
                    }
                    else if (dt.Rows[0]["Status"].ToString() == "N")
                    {
                        btnper.BackColor = System.Drawing.Color.Red;
                    }
                    else if (dt.Rows[0]["Status"].ToString() == "M")
                    {
                        btnper.BackColor = System.Drawing.Color.OrangeRed;
                    }
                    else
                    {
                        btnper.BackColor = System.Drawing.Color.Blue;
                    }
                }
            }
        }

        /// <summary>
        /// Scores every saved answer for this exam and student, then stores the overall result and
        /// one total per subject. The questions are read from the exam's subjects, so the answers
        /// of every subject count, whichever this page instance has opened.
        /// </summary>
        private void Fianl_Result_Save()
        {
            DataTable dt = sh.Get_Status_Details_By__ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString());

            // crct sums the Marks of matching answers and incrct the NegMarks of the rest; the net
            // score is crct minus incrct.
            decimal crct = new decimal(0);
            decimal incrct = new decimal(0);
            decimal totalmarks = new decimal(0);
            decimal passmark = new decimal(0);
            decimal fmark = new decimal(0);
            decimal totalmarksng = new decimal(0);
            string sta = "";
            decimal percentage = new decimal(0);

            string duration = string.Empty;
            string timetaken = string.Empty;
            string timeback = string.Empty;

            int totalamount = 0;
            int totalqus = 0;

            // Holds a row per subject answered (at most one per answer, plus the empty end row):
            // column 0 is the subject id and column 1 its running mark as a string. The first null
            // id marks the end of the used rows.
            string[,] subjectwisemarks = new string[dt.Rows.Count + 1, 2];
            string subjectid = "";
            string negmarks1 = "";
            // Every question of the exam, across all subjects, with the subjectid, Answers, Marks
            // and NegMarks read below.
            DataTable dt2 = sh.Get_Question_Details_By_ExamId(Session["ExamId"].ToString());
            // flag1 is 0 for a correct answer and 1 for a wrong one; it tells the subject loop
            // whether negmarks1 is added or subtracted.
            int flag1 = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // The status row's QID is matched against the exam's questions. A saved answer
                // whose question is not in the exam is skipped entirely.
                DataRow[] result = dt2.Select("QuestionId='" + dt.Rows[i]["QID"].ToString() + "'");
                if (result.Length > 0)
                {
                    subjectid = result[0]["subjectid"].ToString();

                    string value1 = result[0]["Answers"].ToString();
                    // Carriage returns, line feeds and tabs are stripped from both sides before an
                    // exact, case-sensitive comparison, so "B,D" with a trailing line break
                    // matches "B,D" but "D,B" does not. An unanswered question with an empty Opt
                    // counts as wrong and costs its NegMarks unless its Answers is empty too.
                    value1 = value1.Replace("\r\n\t", "").Replace("\r", "").Replace("\n", "").Replace("\t", "");
                    string value2 = dt.Rows[i]["Opt"].ToString();
                    value2 = value2.Replace("\r\n\t", "").Replace("\r", "").Replace("\n", "").Replace("\t", "");

                    if (value1 == value2)
                    {
                        crct = crct + Convert.ToDecimal(result[0]["Marks"]);
                        negmarks1 = result[0]["Marks"].ToString();
                        flag1 = 0;
                    }
                    else
                    {
                        incrct = incrct + Convert.ToDecimal(result[0]["NegMarks"]);
                        negmarks1 = result[0]["NegMarks"].ToString();
                        flag1 = 1;
                    }

                    int flag = 0;
                    // A linear search over the used rows: a matching subject id adjusts that row,
                    // and the first null id ends the search. The loop's j is local and hides the
                    // page field j.
                    for (int j = 0; j <= totalamount; j++)
                    {
                        if (subjectwisemarks[j, 0] == subjectid)
                        {
                            if (flag1 == 0)
                            {
                                subjectwisemarks[j, 1] = Convert.ToString(Convert.ToDouble(subjectwisemarks[j, 1]) + Convert.ToDouble(negmarks1));
                            }
                            else
                            {
                                subjectwisemarks[j, 1] = Convert.ToString(Convert.ToDouble(subjectwisemarks[j, 1]) - Convert.ToDouble(negmarks1));
                            }
                            flag = 1;
                            break;
                        }
                        else if (subjectwisemarks[j, 0] == null)
                        {
                            flag = 0;
                            break;
                        }
                    }

                    // A new subject takes the first unused row. If S1 is right for 4, S2 wrong
                    // with NegMarks 1 and then S1 wrong with NegMarks 1, S1 goes "4" then "3", and
                    // S2 gets "-1".
                    if (flag == 0)
                    {
                        subjectwisemarks[totalamount, 0] = subjectid;
                        if (flag1 == 0)
                        {
                            subjectwisemarks[totalamount, 1] = negmarks1;
                        }
                        else
                        {
                            subjectwisemarks[totalamount, 1] = "-" + negmarks1;
                        }
                        totalamount++;
                    }

                }
            }           

            DataTable dte = mh.Get_Exam_Details_By_Id(Session["ExamId"].ToString());
            // Without an exam row, the totals stay zero and sta stays empty, but the result below
            // is still written.
            if (dte.Rows.Count > 0)
            {
                totalqus = Convert.ToInt32(dte.Rows[0]["Noofqus"]);
                totalmarks = Convert.ToDecimal(dte.Rows[0]["TotalMarks"]);
                passmark = Convert.ToDecimal(dte.Rows[0]["PassMark"]);
                // Duration is in minutes, so 90 gives "01:30:00"; the hh part holds only 0 to 23
                // hours, so 1500 minutes gives "01:00:00".
                duration = TimeSpan.FromMinutes(Convert.ToInt32(dte.Rows[0]["Duration"])).ToString(@"hh\:mm\:ss");
                // PassMark is a percentage of TotalMarks: a total of 100 and a pass mark of 40
                // give fmark 40, and a net of 52 - 6 = 46 gives percentage 46 and PASS. A
                // TotalMarks of 0 makes the division throw DivideByZeroException.
                fmark = totalmarks * passmark / 100;
                totalmarksng = crct - incrct;
                percentage = totalmarksng * 100 / totalmarks;
                timetaken = sh.GetTimeTaken_ByExamiId_Rego(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), "@OutVal");

                // Label3 holds the time left as Timer1_Tick last showed it.
                timeback = Label3.Text.Trim();

                if (totalmarksng >= fmark)
                {
                    sta = "PASS";
                }
                else
                {
                    sta = "FAIL";
                }
            }
            // dt.Rows.Count goes in as the number of saved statuses, whether or not each one
            // matched an exam question.
            sh.Add_Final_Result_Details(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), dt.Rows.Count, totalqus, crct, incrct, totalmarks, totalmarksng, passmark, percentage, sta, "N", duration, timetaken, timeback);

            for (int i = 0; i <= totalamount; i++)
            {
                if (subjectwisemarks[i, 0] != null)
                {
                    // Each recorded subject gets one row. "0" goes in as subjectnm.
                    sh.insert_subjectwisemarks(Session["ExamId"].ToString(), Session["AccessId_User"].ToString(), subjectwisemarks[i, 0], "0", subjectwisemarks[i, 1]);
                }
            }
        }

        /// <summary>
        /// Ends the exam on request, with the same steps as the timeout in Timer1_Tick. It saves
        /// the shown answer, records the logout time in India Standard Time cut to whole minutes,
        /// scores, records the expiry and goes to Student_Report.aspx. Here the countdown is
        /// removed after scoring rather than before.
        /// </summary>
        protected void btnfinish_Click(object sender, EventArgs e)
        {
            insert_status("N");
            TimeZoneInfo INDIAN_ZONE = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
            DateTime indianTime = TimeZoneInfo.ConvertTimeFromUtc((DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour)).AddMinutes(DateTime.UtcNow.Minute), INDIAN_ZONE);

            if (Session["ExamID"] != null && Session["AccessId_User"] != null)
            {
                sh.Add_LogOut_Time_Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString(), indianTime.ToString("HH:mm:ss tt"));
            }

            Fianl_Result_Save();
            Session["CountdownTimer"] = null;
            
            if (Session["ExamID"] != null && Session["AccessId_User"] != null)
            {
                mh.Add_Expires__Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString());
            }
            
             Response.Redirect("Student_Report.aspx");
        }

        /// <summary>
        /// Clears only the selection on screen; the saved status stays until the next insert_status
        /// call, which then saves the empty answer as "N" on Next, Previous, a palette jump or
        /// Finish.
        /// </summary>
        protected void ClearAnswer_Click(object sender, EventArgs e)
        {
            foreach (RepeaterItem item in rep_question.Items)
            {
                RadioButtonList optionList = (RadioButtonList)item.FindControl("RadioButtonList1");
                CheckBoxList optionList1 = (CheckBoxList)item.FindControl("CheckBoxList1");
                if (optionList.Visible == true)
                {
                    optionList.SelectedIndex = -1;
                }
                if (optionList1.Visible == true)
                {
                    optionList1.ClearSelection();
                }     
            }         
        }
    }
}
