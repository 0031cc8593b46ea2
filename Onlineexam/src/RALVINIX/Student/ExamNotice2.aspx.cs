/*
 * Shows an exam's details for the ExamID held in session, or redirects to Default.aspx when there
 * is none. On the button, it records the student's start time, then sends them to StartExam.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace RALVINIX.Student
{
    public partial class ExamNotice2 : System.Web.UI.Page
    {
        BAL.MasterHandler mh = new BAL.MasterHandler();
        BAL.StudentHandler sh = new BAL.StudentHandler();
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
            TimeZoneInfo indianZone = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
            // The UTC time is cut to whole minutes, then shifted to India time: 10:47:33 UTC
            // becomes 16:17:00, which is stored as "16:17:00 PM".
            DateTime Time1 = TimeZoneInfo.ConvertTimeFromUtc((DateTime.UtcNow.Date.AddHours(DateTime.UtcNow.Hour)).AddMinutes(DateTime.UtcNow.Minute), indianZone);
          
                
             

            // Nothing is recorded and no redirect happens unless both ExamID and AccessId_User are
            // in session.
            if (Session["ExamID"] != null)
                if (Session["AccessId_User"] != null) 
                {

                    sh.Add_Login_Time_Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString(),Time1.ToString("HH:mm:ss tt"));
                    Response.Redirect("StartExam.aspx");
                }
        }
    }
}
