/*
 * Shows the details of the exam stored in the session and, when the student confirms, records a
 * login time for that exam and student, then opens the exam start page. Without an exam in the
 * session, the page sends the visitor back to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BAL;

namespace Onlineexam.Student
{
    public partial class ExamNotice : System.Web.UI.Page
    {
        MasterHandler mh = new MasterHandler();
        StudentHandler sh = new StudentHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["ExamID"] != null)
            {
                Repeater1.DataSource = mh.Get_Exam_Details_By_Id(Session["ExamID"].ToString());
                Repeater1.DataBind();
            }
            else
            {
                Response.Redirect("Default.aspx");
            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            TimeZoneInfo INDIAN_ZONE = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
            // Seconds are dropped before converting to India Standard Time. For example, 10:07:45
            // UTC becomes 10:07:00 and then 15:37:00 in that zone.
            DateTime indianTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour).AddMinutes(DateTime.UtcNow.Minute), INDIAN_ZONE);

            if (Session["ExamID"] != null && Session["AccessId_User"] != null)
            {
                // The time is stored as text, such as "15:37:00 PM".
                sh.Add_Login_Time_Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString(), indianTime.ToString("HH:mm:ss tt"));
                Response.Redirect("Start_Exam_Ur2.aspx");
            }
        }
    }
}
