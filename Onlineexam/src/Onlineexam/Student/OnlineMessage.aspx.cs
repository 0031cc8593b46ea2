/*
 * Lets a signed-in student send a message to the admin. Page_Load checks that chat details exist
 * for the user. If none are found, a browser alert appears and the browser goes to Default.aspx.
 * Sending writes a class message record first, then reads a serial number, then writes inbox and
 * outbox records that both carry that number.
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
namespace Onlineexam.Student
{
    public partial class OnlineMessage : System.Web.UI.Page
    {
        StudentHandler sh = new StudentHandler();
        MasterHandler mh = new MasterHandler();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AccessId_User"] != null)
            {
                DataTable dt = mh.Get_Combine_Details_4_Chat_By_RegNo(Session["AccessId_User"].ToString());
                if (dt.Rows.Count > 0)
                {
                }
                else
                {
                    // This redirect happens in the browser through script, so the server-side page
                    // still runs to the end.
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "scrError", "alert('Your are not an authenticate user. Please contact to administrator?');location.href='Default.aspx'", true);
                }
            }
        }

        protected void btnsend_Click(object sender, EventArgs e)
        {
            TimeZoneInfo INDIAN_ZONE = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
            DateTime indianTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, INDIAN_ZONE);

            // Nothing is sent unless both the subject and the question are non-empty and a user id
            // is in the session.
            if (txtquestion.Text != "" && txtsubject.Text != "" && Session["AccessId_User"] != null)
            {
                string sendid = Session["AccessId_User"].ToString();
                // The sender's display name is read from a label on the master page, not from the
                // session.
                Label sendname = (Label)Master.FindControl("lblnm");
                // Single quotes are doubled in the subject and question. The date appears both as
                // long text and as dd-MM-yyyy, for example 05-03-2024.
                if (sh.Add_Virtual_Class_Details(sendid, sendname.Text.Trim(), txtsubject.Text.Trim().Replace("'", "''"), txtquestion.Text.Trim().Replace("'", "''"), "ADMIN", lblteachernm.Text.Trim(), indianTime.ToLongDateString() + " " + indianTime.ToLongTimeString(), indianTime.ToString("dd-MM-yyyy"), "NA", "NA", "NA", "N"))
                {
                    // The serial number is read only after the class record is added. The same
                    // value is then passed to both the inbox and the outbox records.
                    int maxsrno = sh.Get_Max_Srno_from_Virtal_Class("@OutVal");
                    // Because of the && operator, the outbox record is attempted only if the inbox
                    // record succeeds. The "Sent" notice appears only when both succeed.
                    if (sh.Add_Virtual_Inbox_Details(maxsrno,sendid, sendname.Text.Trim(), txtsubject.Text.Trim().Replace("'", "''"), txtquestion.Text.Trim().Replace("'", "''"), "ADMIN", lblteachernm.Text.Trim(),  indianTime.ToLongDateString() + " " + indianTime.ToLongTimeString() ,indianTime.ToString("dd-MM-yyyy"), "NA","NA", "NA", "N") && sh.Add_Virtual_OutBox_Details(maxsrno, sendid, sendname.Text.Trim(), txtsubject.Text.Trim().Replace("'", "''"), txtquestion.Text.Trim().Replace("'", "''"), "ADMIN", lblteachernm.Text.Trim(), indianTime.ToLongDateString() + " " + indianTime.ToLongTimeString(), indianTime.ToString("dd-MM-yyyy"), "NA", "NA", "NA"))
                    {
                        popmsg.Pop("IconInfo",  "Sent");
                    }
                }
            }
        }
        
    }
}
