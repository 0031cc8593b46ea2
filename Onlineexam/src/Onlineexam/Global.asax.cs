/*
 * Sets a dd-MM-yyyy short date format on each request thread. When a session ends, it records a
 * logout time in India Standard Time for a student who was in an exam.
 */
using System;
using System.Web;
using BAL;

namespace Onlineexam
{
    public class Global : System.Web.HttpApplication
    {
        StudentHandler sh =new StudentHandler();
        MasterHandler mh =new MasterHandler();

        protected void Application_Start(object sender, EventArgs e)
        {
          
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {


            // The current culture is cloned because it may be read-only. The writable copy gets
            // the new pattern and is then installed on the thread.
            System.Globalization.CultureInfo ci = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            ci.DateTimeFormat.ShortDatePattern = "dd-MM-yyyy";
            ci.DateTimeFormat.DateSeparator = "-";
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {

        }

        protected void Session_End(object sender, EventArgs e)
        {
            DateTime time;
                        
            DateTime tStampUTCnow = DateTime.UtcNow;
            DateTime UTCDate = tStampUTCnow.Date;
            // Rebuilds the current UTC time to the minute, dropping seconds. For example, 10:47:33
            // UTC becomes 10:47:00, which converts to 16:17:00 IST at UTC+5:30.
            DateTime UtcnowDateandHrs = UTCDate.AddHours(DateTime.UtcNow.Hour);
            TimeZoneInfo TZConvert = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
            time = TimeZoneInfo.ConvertTimeFromUtc(UtcnowDateandHrs.AddMinutes(DateTime.UtcNow.Minute), TZConvert);

            // Both session keys must be present, so sessions of admins, or of students not in an
            // exam, record nothing.
            if (Session["ExamID"] != null && Session["AccessId_User"] != null)
            {
                mh.Mapp_Update_Status_4Off_Details_4_Chat(Session["AccessId_User"].ToString());
                // Because seconds were dropped, the seconds field in this string is always 00.
                sh.Add_LogOut_Time_Details(Session["ExamID"].ToString(), Session["AccessId_User"].ToString(), time.ToString("HH:mm:ss tt"));
            }
        }

        protected void Application_End(object sender, EventArgs e)
        {

        }
    }
}
