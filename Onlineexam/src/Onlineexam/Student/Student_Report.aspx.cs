/*
 * Shows one student's result for one exam, taking both ids from the session. On the first GET it
 * fills a grid from a SQL union and fills the summary labels from a handler call. It then clears
 * the exam id, so a later fresh request is sent to Default.aspx. Postbacks keep the session check
 * but do not rebind.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace Onlineexam.Student
{
    public partial class Student_Report : System.Web.UI.Page
    {
        BAL.MasterHandler mh = new BAL.MasterHandler();
        Function fn = new Function();

        protected void Page_Load(object sender, EventArgs e)
        {
            ClientScriptManager cs = Page.ClientScript;
            // The client-side load() call is registered on every request, postbacks included.
            cs.RegisterStartupScript(GetType(), "Javascript", "javascript:load(); ", true);

            if (Session["ExamId"] != null && Session["AccessId_User"] != null)
            {
                if (!IsPostBack)
                {
                    GetData();
                    // Clearing the exam id after the first bind makes the report show once;
                    // reloading it without the id redirects.
                    Session["ExamId"] = null;
                }

            }
            else
            {
                Response.Redirect("~/Default.aspx");
            }
            
        }
        private void popreport()
        {

        }
        private void GetData()
        {
            // Doubling single quotes keeps each value inside its quoted SQL literal.
            string Examid = Session["ExamId"].ToString().Replace("'", "''");
            string Regno = Session["AccessId_User"].ToString().Replace("'", "''");
            string query = "";
            // The first part returns one row per subject, with marks scored and the subject's
            // maximum. Every column is cast to VARCHAR so the three UNION ALL parts line up.
            query = query + " select R.REGNO,r.Examid AS 'EXAMID',e.Exam as 'EXAM NAME',r.Subjectnm AS 'SUBJECT NAME',CAST(r.TotalMark AS VARCHAR) AS MARK_OBTAINED,CAST(M.TotalMarks AS VARCHAR) AS 'TOTAL MARK' from result_subjectwise r ";
            query = query + " inner join Master_tblExam e on r.examid=e.ExamId  INNER JOIN Mapp_Subject_Question_Head M ON r.subjectid=M.SubjectId";
            query = query + " where r.regno='" + Regno + "' and r.examid='" + Examid + "'";
            query += " UNION ALL";
            // The second part adds a "TOTAL" row that sums the scored and maximum marks over all
            // subjects of this exam.
            query = query + " SELECT '','','','TOTAL',CAST(SUM(CAST(S.TOTALMARK AS DECIMAL(18,2))) AS VARCHAR),CAST(SUM(CAST(H.TotalMarks AS DECIMAL(18,2))) AS VARCHAR) FROM RESULT_SUBJECTWISE S INNER JOIN Mapp_Subject_Question_Head H ON S.SUBJECTID=H.SubjectId ";
            query = query + " WHERE S.REGNO='" + Regno + "' AND S.EXAMID='" + Examid + "'";
            query += " UNION  ALL";
            // The join gives one row per subject, so TOP 1 keeps a single summary row. It gives
            // question totals, attempts and PASS or FAIL: 45 of 60 marks is 75.00%, a PASS if
            // PassPercentage is 75 or less.
            query = query + " select  top 1 'TOTAL QUESTIOINS',CAST(Total AS VARCHAR),'TOTAL ATTEMPT',CAST(Answered AS VARCHAR),'REMARK',";
            query = query + " case when";
            query = query + " CAST(((CAST((SELECT SUM(CAST (R.TOTALMARK AS DECIMAL(18,2))) FROM RESULT_SUBJECTWISE R WHERE R.RegNo=RES.RegNo AND R.EXAMID=RES.ExamId GROUP BY R.Regno,R.EXAMID) AS decimal(18,2))/CAST(Res.TotalMarks AS decimal(18,2)))*100) AS decimal(18,2))>=CAST(Res.PassPercentage AS decimal(18,2))";
            query = query + " then 'PASS'";
            query = query + " else";
            query = query + " 'FAIL'";
            query = query + " END AS Result ";
            query = query + " FROM tbl_FinalResult res inner join  RESULT_SUBJECTWISE r ON RES.REGNO=R.Regno";
            query = query + " WHERE RES.RegNo='" + Regno + "' AND RES.ExamId='" + Examid + "' AND R.EXAMID=RES.ExamId";
            DataTable dttable = fn.display(query);

            if (dttable.Rows.Count > 0)
            {
                gv1.DataSource = dttable;
                gv1.DataBind();
            }
            DataTable dt = mh.Get_Report_Details_By_ExamId_RegNo(Session["ExamId"].ToString(), Session["AccessId_User"].ToString());

            if (dt.Rows.Count > 0)
            {
                lbltotalques.Text = dt.Rows[0]["Total"].ToString();
                lblanswerd.Text = dt.Rows[0]["Answered"].ToString();
                // Unanswered is found, not stored: Total 50 and Answered 42 give 8.
                lblnotans.Text = (Convert.ToInt32(dt.Rows[0]["Total"]) - Convert.ToInt32(dt.Rows[0]["Answered"])).ToString();
                lblfinalmark.Text = dt.Rows[0]["FinalMarks"].ToString();
                lbltotalmark.Text = dt.Rows[0]["TotalMarks"].ToString();
            }
        }
    }
}
