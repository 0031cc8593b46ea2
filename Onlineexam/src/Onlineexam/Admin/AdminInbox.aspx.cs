/*
 * Admin inbox that lists message threads addressed to "ADMIN", shows the unread count, opens a
 * thread and sends replies. Page_Load rebinds the list and count on every request, and
 * Repeater1_ItemDataBound asks the handler again for each thread to style it and count its
 * messages. Clicking a sender swaps the list panel for the reply panel, marks the thread read, and
 * keeps the sender and subject ids in labels that btnreply_Click later reads to write the reply to
 * both inbox and outbox.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Onlineexam.Admin
{
    public class AdminInbox : System.Web.UI.Page
    {
        protected ScriptManager ScriptManager1;
        protected HyperLink quickcompose;
        protected Label lblnew;
        protected Panel pnlinbox;
        protected UpdatePanel UpdatePanel1;
        protected Repeater Repeater1;
        protected UpdatePanel UpdatePanel3;
        protected Panel pnlreply;
        protected Label Label1;
        protected Label lblsenderid;
        protected Label lblsubjectid;
        protected Label lblfrom;
        protected Label Label2;
        protected Label lblsubject;
        protected Repeater Repeater2;
        protected TextBox txtreply;
        protected Button btnreply;
        protected MessageBox popmsg;

        #region " Page Load "

        /// <summary>
        ///Here Page Lode funcation Default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {    //this section represents the page load, When page open , this peice of code is apply within.....

            // Runs on postbacks as well, so the list is rebuilt from the handler before any click
            // handler runs.
            popinbox();
            popcount();
        }

        #endregion

        #region " User Define "
        BAL.StudentHandler sh = new BAL.StudentHandler();
        BAL.MasterHandler mh = new BAL.MasterHandler();
        private void popcount()
        {
            // The result is text split on '#', and only the part before the first '#' is shown, so
            // 3#7 displays 3; an empty result leaves lblnew unchanged.
            if (mh.Get_New_Total_from_Inbox("ADMIN", "@OutVal") != string.Empty)
            {
                string[] spl = mh.Get_New_Total_from_Inbox("ADMIN", "@OutVal").Split('#');
                if (spl.Length > 0)
                {
                    lblnew.Text = spl[0];
                }
            }

        }

        private void popinbox()
        {
            Repeater1.DataSource = sh.Get_Inbox_Details("ADMIN");
            Repeater1.DataBind();
        }

        #endregion

        protected void lnkbtnsendernm_Click(object sender, EventArgs e)
        {
            pnlinbox.Visible = false;
            pnlreply.Visible = true;
            // The sender is the clicked LinkButton; its NamingContainer is the repeater row, which
            // holds the sibling controls carrying that thread's ids and subject.
            LinkButton lnk = (sender as LinkButton);
            RepeaterItem itm = lnk.NamingContainer as RepeaterItem;
            LinkButton lnksubid = itm.FindControl("lnksubid") as LinkButton;
            LinkButton lblformid = itm.FindControl("lnksenderid") as LinkButton;
            LinkButton lblformnm = itm.FindControl("lnkbtnsendernm") as LinkButton;
            Label lblsub = itm.FindControl("lblsubject") as Label;
            lblfrom.Text = lblformnm.Text;
            lblsubject.Text = lblsub.Text;
            lblsenderid.Text = lblformid.Text;
            lblsubjectid.Text = lnksubid.Text;
            // The thread is marked read before popcount runs, so the total shown already leaves it
            // out.
            sh.Update_Inbox_Status(lblformid.Text, Convert.ToInt32(lnksubid.Text));
            popcount();
            // Repeater2 receives every message of the thread named by the subject id.
            Repeater2.DataSource = sh.Get_Message_Details_by_SubId(Convert.ToInt32(lnksubid.Text));
            Repeater2.DataBind();
        }

        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator items lack these controls, so only data items are
            // processed.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Label lblstatus = (Label)e.Item.FindControl("lblstatus");
                Label lbldata = (Label)e.Item.FindControl("lbldatetime");
                LinkButton lnk = (LinkButton)e.Item.FindControl("lnkbtnsendernm");
                Label lblcnt = (Label)e.Item.FindControl("lblcnt");
                LinkButton lblsubid = (LinkButton)e.Item.FindControl("lnksubid");
                // The subject id is read back from the row's own link text and used to fetch that
                // thread's messages.
                DataTable dt = sh.Get_Inbox_Details_By_SubId("ADMIN", Convert.ToInt32(lblsubid.Text.Trim()));
                // With two or more messages the count is shown, e.g. three rows give ",me(3)"; the
                // first row decides the date and the bold styling either way.
                if (dt.Rows.Count > 1)
                {
                    lbldata.Text = dt.Rows[0]["Date_Time"].ToString();
                    // Status "N" on the first row renders the sender and count in bold.
                    if (dt.Rows[0]["Status"].ToString() == "N")
                    {
                        lnk.CssClass = "forlnkbold";
                        lblcnt.CssClass = "forlnkbold";
                    }
                    else
                    {
                        lnk.CssClass = "forlnk";
                        lblcnt.CssClass = "forlnk";
                    }
                    lblcnt.Visible = true;
                    lblcnt.Text = ",me(" + dt.Rows.Count + ")";
                }
                else
                {
                    if (dt.Rows[0]["Status"].ToString() == "N")
                    {
                        lnk.CssClass = "forlnkbold";
                        lblcnt.CssClass = "forlnkbold";
                    }
                    else
                    {
                        lnk.CssClass = "forlnk";
                        lblcnt.CssClass = "forlnk";
                    }
                    lbldata.Text = dt.Rows[0]["Date_Time"].ToString();
                    lblcnt.Visible = false;
                }
            }
        }
        protected void Timer1_Tick(object sender, EventArgs e)
        {

        }
        protected void btnreply_Click(object sender, EventArgs e)
        {
            // The time is taken from UTC and converted to the India Standard Time zone id, so it
            // does not depend on the server's own zone.
            TimeZoneInfo indianZone = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
            DateTime indianTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, indianZone);
            // Blank or whitespace-only replies are ignored and no message is shown.
            if (txtreply.Text.Trim() != "")
            {
                sh.Get_Max_Srno_from_Virtal_Class("@OutVal");
                // Single quotes are doubled, so don't becomes don''t. Because of &&, the outbox
                // insert runs only when the inbox insert returns true, and "Sent" appears only
                // when both do; each record gets the long date and time text plus a dd-MM-yyyy
                // date.
                if (sh.Add_Virtual_Inbox_Details(Convert.ToInt32(lblsubjectid.Text.Trim()), "ADMIN", "ADMIN", lblsubject.Text.Trim().Replace("'", "''"), txtreply.Text.Trim().Replace("'", "''"), lblsenderid.Text.Trim(), lblfrom.Text.Trim(), indianTime.ToLongDateString() + " " + indianTime.ToLongTimeString(), indianTime.ToString("dd-MM-yyyy"), "NA", "NA", "NA", "N") == true && sh.Add_Virtual_OutBox_Details(Convert.ToInt32(lblsubjectid.Text.Trim()), "ADMIN", "ADMIN", lblsubject.Text.Trim().Replace("'", "''"), txtreply.Text.Trim().Replace("'", "''"), lblsenderid.Text.Trim(), lblfrom.Text.Trim(), indianTime.ToLongDateString() + " " + indianTime.ToLongTimeString(), indianTime.ToString("dd-MM-yyyy"), "NA", "NA", "NA") == true)
                {
                    popmsg.Pop("IconInfo", "Sent");
                }
            }
        }
    }
}
