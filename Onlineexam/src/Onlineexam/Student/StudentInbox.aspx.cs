/*
 * Shows the signed-in student's inbox and lets them answer one message thread. Page_Load checks
 * the session id against the chat details and binds the thread list. Each row's ItemDataBound
 * looks up that thread to set its bold or plain style, its time and its message count. Clicking a
 * sender hides the list, shows the reply panel and binds the thread's messages. The click also
 * marks the thread read, after which the new-message count is refreshed. The reply button saves
 * the answer to both the inbox and the outbox.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace Onlineexam.Student
{
    public partial class StudentInbox : System.Web.UI.Page
    {
        BAL.StudentHandler sh = new BAL.StudentHandler();
        BAL.MasterHandler mh = new BAL.MasterHandler();
        /// <summary>
        /// With no session id nothing is bound and the page renders empty; nothing redirects here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AccessId_User"] != null)
            {
                DataTable dt = mh.Get_Combine_Details_4_Chat_By_RegNo(Session["AccessId_User"].ToString());
                if (dt.Rows.Count <= 0)
                {
                    // The script shows an alert and then moves the browser to Default.aspx; the
                    // return keeps the inbox from loading for an unknown user.
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "scrError", "alert('Your are not an authenticate user. Please contact to administrator?');location.href='Default.aspx'", true);
                    return;
                }

                popinbox();
                popcount();
            }
        }
        /// <summary>
        /// Fills the new-message label with the first '#'-separated part of the value the handler
        /// returns, e.g. "3#..." shows "3"; an empty value leaves the label as it was.
        /// </summary>
        private void popcount()
        {
            if (mh.Get_New_Total_from_Inbox(Session["AccessId_User"].ToString(), "@OutVal").ToString() != string.Empty)
            {
                
                string[] str = mh.Get_New_Total_from_Inbox(Session["AccessId_User"].ToString(), "@OutVal").ToString().Split('#');
                
                if (str.Length > 0)
                {
                    lblnew.Text = str[0]; 
                }
            }
        }
        private void popinbox()
        {
            if (Session["AccessId_User"] != null)
            {
                Repeater1.DataSource = sh.Get_Inbox_Details(Session["AccessId_User"].ToString());
                Repeater1.DataBind();
            }
        }
        protected void lnkbtnsendernm_Click(object sender, EventArgs e)
        {
            pnlinbox.Visible = false;
            pnlreply.Visible = true;
            // NamingContainer is the repeater item that was clicked, so these lookups find the
            // hidden id and subject controls of that same row.
            LinkButton lnksubid = ((LinkButton)(sender as LinkButton).NamingContainer.FindControl("lnksubid"));
            LinkButton lnksenderid = ((LinkButton)(sender as LinkButton).NamingContainer.FindControl("lnksenderid"));
            LinkButton lnkbtnsendernm = ((LinkButton)(sender as LinkButton).NamingContainer.FindControl("lnkbtnsendernm"));
            Label subject = ((Label)(sender as LinkButton).NamingContainer.FindControl("lblsubject"));
            lblfrom.Text = lnkbtnsendernm.Text;
            lblsubject.Text = subject.Text;
            lblsenderid.Text = lnksenderid.Text;
            lblsubjectid.Text = lnksubid.Text;
            // The status is updated before popcount runs, so the refreshed count already leaves
            // out the thread just opened.
            sh.Update_Inbox_Status(lnksenderid.Text,Convert.ToInt32(lnksubid.Text));
            popcount();
            Repeater2.DataSource = sh.Get_Message_Details_by_SubId(Convert.ToInt32(lnksubid.Text));
            Repeater2.DataBind();
        }
        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                Label lblstatus = (Label)e.Item.FindControl("lblstatus");
                Label lbldatetime = (Label)e.Item.FindControl("lbldatetime");
                LinkButton lnkbtnsendernm = (LinkButton)e.Item.FindControl("lnkbtnsendernm");
                Label lblcnt = (Label)e.Item.FindControl("lblcnt");
                LinkButton lnksubid = (LinkButton)e.Item.FindControl("lnksubid");
                // Each bound row makes its own call to the handler, fetching every message of this
                // thread for the current student.
                DataTable dtstat = sh.Get_Inbox_Details_By_SubId(Session["AccessId_User"].ToString(),Convert.ToInt32(lnksubid.Text.Trim()));
                // Rows are used in returned order, and row 0 gives the shown time and read state.
                // "N" makes the sender bold. With two or more messages the count is shown, e.g. 3
                // rows give ",me(3)".
                if (dtstat.Rows.Count > 1)
                {
                    lbldatetime.Text = dtstat.Rows[0]["Date_Time"].ToString();
                    if (dtstat.Rows[0]["Status"].ToString() == "N")
                    {
                        lnkbtnsendernm.CssClass = "forlnkbold";
                        lblcnt.CssClass = "forlnkbold";
                    }
                    else
                    {
                        lnkbtnsendernm.CssClass = "forlnk";
                        lblcnt.CssClass = "forlnk";
                    }
                    lblcnt.Visible = true;
                    lblcnt.Text = ",me(" + dtstat.Rows.Count + ")";
                }
                else
                {
                    if (dtstat.Rows[0]["Status"].ToString() == "N")
                    {
                        lnkbtnsendernm.CssClass = "forlnkbold";
                        lblcnt.CssClass = "forlnkbold";
                    }
                    else
                    {
                        lnkbtnsendernm.CssClass = "forlnk";
                        lblcnt.CssClass = "forlnk";
                    }
                    lbldatetime.Text = dtstat.Rows[0]["Date_Time"].ToString();
                    lblcnt.Visible = false;
                }
            }
        }
        protected void Timer1_Tick(object sender, EventArgs e)
        {
        }
        protected void btnreply_Click(object sender, EventArgs e)
        {
            // "India Standard Time" is a Windows time zone id; the current UTC time is shifted
            // into it for the stored timestamp.
            TimeZoneInfo INDIAN_ZONE = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
            DateTime indianTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, INDIAN_ZONE);
            // An empty or all-space reply is ignored, with no message shown.
            if (txtreply.Text.Trim() != "")
            {
                // The sender name shown on the reply is read from the master page's lblnm label.
                Label lblnm = (Label)Master.FindControl("lblnm");
                sh.Get_Max_Srno_from_Virtal_Class("@OutVal");
                // Single quotes are doubled before saving. Because of &&, the outbox row is
                // written only if the inbox insert returns true. Both timestamp fields come from
                // the same IST time: the long date and time joined, and a dd-MM-yyyy date.
                if (sh.Add_Virtual_Inbox_Details(Convert.ToInt32(lblsubjectid.Text.Trim()), Session["AccessId_User"].ToString(), lblnm.Text.Trim(), lblsubject.Text.Trim().Replace("'", "''"), txtreply.Text.Trim().Replace("'", "''"), "ADMIN", "ADMIN", indianTime.ToLongDateString() + indianTime.ToLongTimeString(), indianTime.ToString("dd-MM-yyyy"), "NA", "NA", "NA", "N") && sh.Add_Virtual_OutBox_Details(Convert.ToInt32(lblsubjectid.Text.Trim()), Session["AccessId_User"].ToString(), lblnm.Text.Trim(), lblsubject.Text.Trim().Replace("'", "''"), txtreply.Text.Trim().Replace("'", "''"), "ADMIN", "ADMIN", indianTime.ToLongDateString() + indianTime.ToLongTimeString(), indianTime.ToString("dd-MM-yyyy"), "NA", "NA", "NA"))
                {
                    // The "Sent" popup appears only when both inserts succeed; a failure gives no
                    // message.
                    popmsg.Pop("IconInfo", "Sent");
                }
            }
        }
    }
}
