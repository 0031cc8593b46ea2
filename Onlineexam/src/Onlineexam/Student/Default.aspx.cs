/*
 * Lists the signed-in student's exams from getexam_details_by_currentdate; Start stores the chosen
 * exam id in Session["ExamID"] and moves to ExamNotice2.aspx.
 */
using System;
using System.Web.UI.WebControls;

namespace Onlineexam.Student
{
    public partial class Default : System.Web.UI.Page
    {
        BAL.StudentHandler sh = new BAL.StudentHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AccessId_User"] == null)
            {
                // Response.Redirect ends the request here, so the session value below is never
                // read as null.
                Response.Redirect("~/Default.aspx");
            }
            if (!IsPostBack)
            {
                GridView1.DataSource = sh.getexam_details_by_currentdate(Session["AccessId_User"].ToString());
                GridView1.DataBind();
            }
        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "Start")
            {
                Session["ExamID"] = e.CommandArgument.ToString();
                Response.Redirect("ExamNotice2.aspx");
            }
        }
    }
}
