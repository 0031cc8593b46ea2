/*
 * Master page for the student pages. On every load it sends a visitor with no "AccessId_User"
 * session value back to Default.aspx, and otherwise shows the student's name. LinkButton1 marks
 * the user offline, ends the session and redirects. Button1 marks the user offline and records
 * expiry for the current exam when both session keys are present.
 */
using BAL;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Onlineexam.Admin.Student
{
    public partial class Student : System.Web.UI.MasterPage
    {
        MasterHandler mh = new MasterHandler();
        LogHandler kh = new LogHandler();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect(url) ends the response, so popdata below is not reached without a
            // logged-in user.
            if (Session["AccessId_User"] == null)
            {
                Response.Redirect("~/Default.aspx");
            }
            popdata();
        }

        private void popdata()
        {
            DataTable dt1 = kh.Get_Student_Details_By_StudentId(Session["AccessId_User"].ToString());
            // An unknown id leaves the label with its markup text.
            if (dt1.Rows.Count > 0)
            {
                lblnm.Text = dt1.Rows[0]["name"].ToString();
            }
        }

        [System.Web.Services.WebMethod]
        public static void AbandonSession()
        {
        }
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            mh.Mapp_Update_Status_4Off_Details_4_Chat(Session["AccessId_User"].ToString());
            Session.Abandon();
            Response.Redirect("~/Default.aspx");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // Both keys are required because both values are passed to the expiry record.
            if (Session["ExamID"] != null && Session["AccessId_User"] != null)
            {
                mh.Mapp_Update_Status_4Off_Details_4_Chat(Session["AccessId_User"].ToString());
                mh.Add_Expires__Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString());
            }
        }
    }
}
