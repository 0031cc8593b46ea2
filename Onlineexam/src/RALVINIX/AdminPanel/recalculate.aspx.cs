/*
 * Recomputes one student's exam result. On first load the exam list is bound. The button checks
 * the registration number and gathers every question of each subject mapped to the chosen exam
 * into one table kept in ViewState. Fianl_Result_Save then marks the student's stored responses
 * against that table and writes the overall and per-subject results, and display shows them.
 * Button1_Click must fill ViewState before Fianl_Result_Save reads it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BAL;


namespace RALVINIX.AdminPanel
{
    public partial class recalculate : System.Web.UI.Page
    {
        StudentHandler sh = new StudentHandler();
        MasterHandler mh = new MasterHandler();
        Function fn = new Function();

        protected void Page_Load(object sender, EventArgs e)

        {
            // Binding only on the first request keeps the user's selection across postbacks.
            if (!IsPostBack)
            {
                DataTable dt2 = fn.display("select * from Master_tblExam");
                if (dt2.Rows.Count > 0)
                {
                    ddlexam.DataSource = dt2;
                    ddlexam.DataTextField = dt2.Columns["Exam"].ToString();
                    ddlexam.DataValueField = dt2.Columns["ExamId"].ToString();
                    ddlexam.DataBind();
                    
                }
            }
        }

       

        protected void Button1_Click(object sender, EventArgs e)
        {
            txtregno.Text = txtregno.Text.Trim();
            // An unknown registration number stops here with an error message, before any result
            // is written.
            if (new BAL.LogHandler().Get_Student_Details_By_StudentId(txtregno.Text).Rows.Count == 0)
            {
                popmsg.Pop(Onlineexam.MessageBox.IconError, "Invalid Reg. No.");
                return;
            }
            DataTable dt = fn.display("select * from Mapp_Subject_Exam where ExamId='"+ddlexam.SelectedValue.Replace("'", "''")+"'");
           
            DataTable dt2 = new DataTable();
            DataTable dt1= new DataTable();
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                 dt1 = fn.display("select  Ques.*,(select questiontype from questiontype where srno=Ques.qtype)as questiontype,Mapp.SubjectId from Master_tblQuestion Ques inner join Mapp_Subject_Question_Details Mapp on Ques.QuestionId=Mapp.QuestionId where Mapp.SubjectId ='" + (dt.Rows[i]["SubId"]) + "' order by cast(qtype as int)");

                // Merge appends each subject's questions to dt2, so one table holds the questions
                // for the whole exam.
                dt2.Merge(dt1);
            }
            // ViewState carries the table to Fianl_Result_Save within this same request.
            ViewState["totalquestion"] = dt2;
            Fianl_Result_Save();
            popmsg.Pop(Onlineexam.MessageBox.IconInfo, "Updated");
            display();
        }
        void display()
        {
            DataTable dt = fn.display("select name from O_E_Log1 where id='" + txtregno.Text.Replace("'", "''") + "'");
            Label1.Text = dt.Rows[0]["name"].ToString();
            DataTable dt1 = fn.display("select * from [tbl_FinalResult] where Regno='" + txtregno.Text.Replace("'", "''") + "'");
            GridView1.DataSource = dt1;
            GridView1.DataBind();
            DataTable dt2 = fn.display("select (select Subject from Master_tblSubject where Srno=s.subjectid) as Subject,totalmarks from subjectwisemarks s  where regno='" + txtregno.Text.Replace("'", "''") + "'");
            GridView2.DataSource = dt2;
            GridView2.DataBind();
        }

        void Fianl_Result_Save()
        {
            // Holds one row per stored response, each with at least QID and the chosen option Opt.
            DataTable dt1 = sh.Get_Status_Details_By__ExamId_RegNo(ddlexam.SelectedValue, txtregno.Text.Trim());

            decimal TotalMarkObtained = 0;
            decimal TotalNegativeMark = 0;
            decimal TotalMark = 0;
            decimal PassMark = 0;
            decimal PassMarkInPercent = 0;
            decimal NetMarkObtained = 0;
            decimal MarkInPercent = 0;
            string Result = "";
            string TimeTaken = string.Empty;
            string timeSaved = string.Empty;
            string TimeTankInHourMinSec = string.Empty;
            int NoOfQuestion = 0;
            

            // Holds each subject id with its running marks as strings. There is one slot per
            // response plus one, so it cannot run out even if every response comes from a
            // different subject.
            string[,] subjectwisemarks = new string[dt1.Rows.Count + 1, 2];
            string subject="";
            string marks = "";
            int p = 0;

            DataTable dt = (DataTable)ViewState["totalquestion"];
            int f = 0;

            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                // A response whose question is not in the exam's question table is skipped and
                // adds no marks.
                DataRow[] foundRow = dt.Select("QuestionId='" + dt1.Rows[i]["QID"].ToString() + "'");

                if (foundRow.Length > 0)
                {
                    
                    subject=foundRow[0]["subjectid"].ToString();
                    string ans = foundRow[0]["Answers"].ToString();
                    // Tabs and line breaks are removed from both the answer and the response, so
                    // formatting differences do not cause a mismatch.
                    ans = ans.Replace("\r\n\t", "").Replace("\r", "").Replace("\n", "").Replace("\t", "");
                    string res = dt1.Rows[i]["Opt"].ToString();
                    res = res.Replace("\r\n\t", "").Replace("\r", "").Replace("\n", "").Replace("\t", "");
                    if (ans == res)
                    {
                        TotalMarkObtained += Convert.ToDecimal(foundRow[0]["Marks"]);
                        marks = foundRow[0]["Marks"].ToString();
                        f = 0;

                    }
                    else
                    {
                        // A wrong answer adds the question's NegMarks to the negative total. marks
                        // holds that amount, and f records which case applied.
                        TotalNegativeMark += Convert.ToDecimal(foundRow[0]["NegMarks"]);
                        marks = foundRow[0]["NegMarks"].ToString();
                        f = 1;

                    }
                    int o1 = 0;
                    // Scans the used slots for this subject and stops at the first empty slot. If
                    // the subject is found, the marks are added or subtracted there. Example: a
                    // correct 2-mark answer followed by a wrong one with 0.5 NegMarks in the same
                    // subject leaves 1.5.
                    for (int j = 0; j <= p; j++)
                    {
                        if (subjectwisemarks[j, 0] == subject)
                        {
                            if (f == 0)
                                subjectwisemarks[j, 1] = Convert.ToString(Convert.ToDouble(subjectwisemarks[j, 1]) + Convert.ToDouble(marks));
                            else
                            {
                                subjectwisemarks[j, 1] = Convert.ToString(Convert.ToDouble(subjectwisemarks[j, 1]) - Convert.ToDouble(marks));

                            }
                             
                            o1 = 1;
                            break;
                        }
                        else if (subjectwisemarks[j, 0] == null)
                        {
                            o1 = 0;
                            break;
                        }
                    }
                    // A subject not seen before takes slot p. A wrong first answer is stored as a
                    // negative string, such as -0.5.
                    if (o1 == 0)
                    {
                        subjectwisemarks[p, 0] = subject;
                        if (f == 0)
                        {
                            subjectwisemarks[p, 1] = marks;
                        }
                        else
                        {

                            subjectwisemarks[p, 1] = "-" + marks;
                        }

                        p++;
                    }


                }
            }

            DataTable dt2 = mh.Get_Exam_Details_By_Id(ddlexam.SelectedValue);
            if (dt2.Rows.Count > 0)
            {
                NoOfQuestion = Convert.ToInt32(dt2.Rows[0]["Noofqus"]);
                TotalMark = Convert.ToDecimal(dt2.Rows[0]["TotalMarks"]);
                PassMark = Convert.ToDecimal(dt2.Rows[0]["PassMark"]);
                // Duration is in minutes and is shown as hh:mm:ss; for example, 90 gives 01:30:00.
                TimeTaken = TimeSpan.FromMinutes(Convert.ToInt32(dt2.Rows[0]["Duration"])).ToString(@"hh\:mm\:ss");

                // PassMark is treated as a percent of TotalMark. With 200 total and 40, 80 marks
                // are needed.
                PassMarkInPercent = TotalMark * PassMark / 100;

                NetMarkObtained = TotalMarkObtained - TotalNegativeMark;
                // A TotalMark of zero would make this division throw.
                MarkInPercent = (NetMarkObtained * 100) / TotalMark;
                TimeTankInHourMinSec = sh.GetTimeTaken_ByExamiId_Rego(ddlexam.SelectedValue, txtregno.Text, "@OutVal");
                // A net mark equal to the threshold passes. If no exam row was found, every figure
                // stays zero and Result stays empty, but the record is still written below.
                if (NetMarkObtained >= PassMarkInPercent)
                {
                    Result = "PASS";
                }
                else
                {
                    Result = "FAIL";
                }
            }

            sh.Add_Final_Result_Details(ddlexam.SelectedValue, txtregno.Text,dt1.Rows.Count, NoOfQuestion,TotalMarkObtained, TotalNegativeMark,TotalMark,NetMarkObtained,PassMark,MarkInPercent,Result,"N", TimeTaken,TimeTankInHourMinSec, timeSaved);

             // Walks slots 0 to p. Slot p is always empty after the loop above, so the null check
             // skips it.
             for(int k=0;k<=p;k++)

            {
                if (subjectwisemarks[k, 0] != null)
                {
                    sh.insert_subjectwisemarks(ddlexam.SelectedValue, txtregno.Text,subjectwisemarks[k, 0], "0", subjectwisemarks[k,1]);
                }
            }

        }

        protected void ddlexam_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
