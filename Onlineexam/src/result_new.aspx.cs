/*
 * Lists every registration number that has a final result. For each one it binds a nested grid of
 * subject marks, a total row and a pass/fail row. Page_Load binds the repeater first so that its
 * items exist, then runs one parameterised query per item through display. display reuses the
 * shared connection and replaces the page's dt and da on each call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class result_new : System.Web.UI.Page
{
    SqlConnection con = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["OnlineExam"].ConnectionString);
    public SqlDataAdapter da;
    public SqlCommand cmd = new SqlCommand();
    public SqlCommandBuilder cb;
    private DataTable dt;
    protected void Page_Load(object sender, EventArgs e)
    {
        DataTable dt = display("select f.regno,e.name from tbl_finalresult f inner join o_e_log1 e on e.id=f.regno");
        if (dt.Rows.Count > 0)
        {
            rep.DataSource = dt;
            rep.DataBind();

            // The text of each repeater item's lblregno supplies the @regno parameter for that
            // item's grid.
            foreach (RepeaterItem item in rep.Items)
            {
                Label a = item.FindControl("lblregno") as Label;
                string query = "select * from (";

                // slno tags the row kind: 0 for per-subject marks, 1 for the summed total and 2
                // for the remark. Ordering by slno lists the subjects, then the total, then the
                // result.
                query += " select '0' as slno,R.REGNO,r.Examid AS 'EXAMID',e.Exam as 'EXAM NAME',r.Subjectnm AS 'SUBJECT NAME',CAST(r.TotalMark AS VARCHAR) AS MARK_OBTAINED,CAST(M.TotalMarks AS VARCHAR) AS 'TOTAL MARK' from result_subjectwise r ";
                query += "inner join Master_tblExam e on r.examid=e.ExamId  INNER JOIN Mapp_Subject_Question_Head M ON r.subjectid=M.SubjectId";
                query += "  UNION ALL";
                query += " SELECT '1',S.REGNO,'','','TOTAL',CAST(SUM(CAST(S.TOTALMARK AS DECIMAL(18,2))) AS VARCHAR),CAST(SUM(CAST(H.TotalMarks AS DECIMAL(18,2))) AS VARCHAR) FROM RESULT_SUBJECTWISE S INNER JOIN Mapp_Subject_Question_Head H ON S.SUBJECTID=H.SubjectId ";
                query += "			 group by S.REGNO ";
                query += "UNION  ALL";
                query += " select distinct '2',res.RegNo,'TOTAL QUESTIOINS-'+CAST(Total AS VARCHAR),'TOTAL ATTEMPT',CAST(Answered AS VARCHAR),'REMARK',";
                query += "case when ";
                // PASS needs a percent strictly above PassPercentage. For example, 150 of 200 is
                // 75.00, so a pass percentage of 40 gives PASS, while a score of exactly 40.00
                // would give FAIL.
                query += "CAST(((CAST((SELECT SUM(CAST (R.TOTALMARK AS DECIMAL(18,2))) FROM RESULT_SUBJECTWISE R WHERE R.RegNo=RES.RegNo AND R.EXAMID=RES.ExamId GROUP BY R.Regno,R.EXAMID) AS decimal(18,2))/CAST(Res.TotalMarks AS decimal(18,2)))*100) AS decimal(18,2))>CAST(Res.PassPercentage AS decimal(18,2))";
                query += "then 'PASS'";
                query += "else";
                query += "'FAIL'";
                query += "END AS Result ";
                query += "FROM tbl_FinalResult res inner join  RESULT_SUBJECTWISE r ON RES.REGNO=R.Regno";
                // The regno filter applies after the union, so each inner part is computed over
                // all students before the rows are narrowed.
                query += ") x where REGNO=@regno order by Regno,slno";
                DataTable dt1 = display(query, a.Text);
                GridView grdVw = item.FindControl("grdVw") as GridView;


                grdVw.DataSource = dt1;
                grdVw.DataBind();
            }
        }
    }

    public DataTable display(String query, string regno = null)
    {
        dt = new DataTable();
        da = new SqlDataAdapter(query, con);
        // The parameter is added only when a regno is passed. Fill opens the closed connection
        // itself and closes it again.
        if (regno != null) da.SelectCommand.Parameters.AddWithValue("@regno", regno);
        da.Fill(dt);
        return dt;
    }
}
