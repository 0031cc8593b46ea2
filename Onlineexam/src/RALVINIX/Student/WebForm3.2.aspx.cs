/*
 * Shows a student the questions of their latest exam, with their recorded option and status, in a
 * grid. Page_Load finds the newest exam id for the session's registration number, joins
 * Test_tblTempStatus rows to Master_tblQuestion rows, and binds the result to GridView1.
 * Gridview1_RowBound then shows each question either as an uploaded image or as text.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using BAL;

namespace RALVINIX.Student
{
    public partial class WebForm3 : System.Web.UI.Page
    {
        Function fn = new Function();
        StudentHandler sh = new StudentHandler();
        MasterHandler mh = new MasterHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            DataTable dt;
            try
            {
                // Single quotes are doubled so the value can sit inside the SQL string literal. A
                // missing session value throws here and ends up in the catch.
                string regno = Session["AccessId_User"].ToString().Replace("'", "''");
                // Ordering by srno descending with top 1 takes the most recently stored result
                // row.
                dt = fn.display("select top 1 ExamId from tbl_FinalResult where regno='" + regno + "' order by srno desc");
                // If the student has no result row, Rows[0] throws and the user is redirected.
                string examid = dt.Rows[0]["ExamId"].ToString().Replace("'", "''");
                dt = fn.display("select r.QID, q.Question,q.Type,r.Opt,r.Status ,q.Answers, q.NoofOption,q.Noofanswer from Test_tblTempStatus r inner join Master_tblQuestion q on q.QuestionId=r.QID where StuRegNo='" + regno + "'  and examid='" + examid + "'");
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }
            catch (Exception)
            {
                // Any failure above, whether from the session, the queries or the binding, sends
                // the user to the default page.
                Response.Redirect("~/Default.aspx");
            }
        }

        protected void Gridview1_RowBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows hold these templated controls, so header and footer rows are skipped.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lbltype = (Label)e.Row.FindControl("lbltype");
                Label lblQuestion = (Label)e.Row.FindControl("lblQuestion");
                Image image = (Image)e.Row.FindControl("Image1");
                Label lblno = (Label)e.Row.FindControl("lblnoofoption");
                Label lblnoans = (Label)e.Row.FindControl("lblNoofanswer");
                // For image questions, the Question text holds a file name under ~/Uploads. Type
                // values other than Image or Text leave visibility as set in markup.
                if (lbltype.Text.Trim() == "Image")
                {
                    image.Visible = true;
                    image.ImageUrl = "~/Uploads/" + lblQuestion.Text.Trim();
                    lblQuestion.Visible = false;
                }
                else if (lbltype.Text.Trim() == "Text")
                {
                    lblQuestion.Visible = true;
                    image.Visible = false;
                }
                // Convert.ToInt32 throws on non-numeric text, and this handler has no catch.
                int noans = Convert.ToInt32(lblnoans.Text);
                if (noans == 1)
                {
                    int noofoption = Convert.ToInt32(lblno.Text);
                }
            }
        }
    }
}
