/*
 * Admin page for sending a subject and a message to recipients listed in a repeater. The list can
 * be narrowed by course. The first load fills the course list, binds the repeater and shows a
 * new-message count, and each timer tick rebinds the repeater and refreshes the count. Sending
 * goes to every checked row or, when no row is checked, to the one recipient last picked by
 * clicking a name. For each recipient a class record is added, a serial number is read, and that
 * same serial is passed to both the inbox and the outbox calls.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;



namespace Onlineexam.Admin
{
    public partial class TeachingDesk : System.Web.UI.Page
    {
        BAL.MasterHandler mh=new BAL.MasterHandler();
        BAL.StudentHandler sh = new BAL.StudentHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request, because popcourse clears the course items and
            // popdata rebinds the repeater; repeating them on a postback would lose the selected
            // course and the ticked boxes before the click handlers read them.
            if (!IsPostBack)
            {
                popcourse();
                popdata();
                popcount();
            }
        }
        /// <summary>
        /// Index 0 is always the "Select" entry, which ddlcourse_SelectedIndexChanged treats as
        /// "show everyone". Items get text only, so each value equals the course name, and the
        /// handler has to look the id up by that name.
        /// </summary>
        private void popcourse()
        {
            DataTable dt = mh.GetCourseDetails();
            ddlcourse.Items.Clear();
            ddlcourse.Items.Add("Select");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddlcourse.Items.Add(dt.Rows[i]["Course"].ToString());
            }
        }
        /// <summary>
        /// Expects a '#'-separated result and shows only its first field. For example, "3#10" sets
        /// lblnew to "3". An empty result, or one with no '#', leaves the label as it was.
        /// </summary>
        private void popcount()
        {
            if (mh.Get_New_Total_from_Inbox("ADMIN", "@OutVal") != string.Empty)
            {
                String[] all = mh.Get_New_Total_from_Inbox("ADMIN", "@OutVal").Split('#');
                if (all.Length > 1)
                {
                    lblnew.Text = all[0];
                }
            }
        }
        /// <summary>
        /// Binds the unfiltered recipient list. Because the timer tick also calls this, a tick
        /// replaces any course filter and recreates the repeater items, which drops boxes ticked
        /// before it.
        /// </summary>
        private void popdata()
        {
            DataTable dt = mh.Get_Details_4_Chat();
            Repeater1.DataSource = dt;
            Repeater1.DataBind();
        }
       

        protected void btnsend_Click(object sender, EventArgs e)
        {
            // Sends are stamped in India Standard Time converted from UTC. FindSystemTimeZoneById
            // throws TimeZoneNotFoundException if the host has no zone with this id.
            TimeZoneInfo INDIAN_ZONE = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
            DateTime indianTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, INDIAN_ZONE);
            // This first pass only counts ticked rows, to choose between sending to all checked
            // rows and sending to the single picked recipient.
            int count = 0;
            foreach (RepeaterItem it in Repeater1.Items)
            {
                CheckBox ch = (CheckBox)it.FindControl("CheckBox1");
                if (ch.Checked)
                {
                    count++;
                }
            }
            if (count > 0)
            {
                foreach (RepeaterItem it in Repeater1.Items)
                {
                    Label lblreg = (Label)it.FindControl("lblregno");
                    LinkButton lblname = (LinkButton)it.FindControl("lnknm");
                    CheckBox ch = (CheckBox)it.FindControl("CheckBox1");
                    if (ch.Checked)
                    {
                        // Subject and message are trimmed and their single quotes doubled, so
                        // "don't" is passed as "don''t". The first timestamp joins the long date
                        // and long time with no separator; the second uses the dd-MM-yyyy pattern.
                        if (sh.Add_Virtual_Class_Details("ADMIN", "ADMIN", txtsubject.Text.Trim().Replace("'","''"), txtquestion.Text.Trim().Replace("'", "''"), lblreg.Text.Trim(), lblname.Text.Trim(), indianTime.ToLongDateString()+indianTime.ToLongTimeString(), indianTime.ToString("dd-MM-yyyy"), "NA", "NA", "NA", "N"))
                        {
                            // The serial is read after the class record has been added, and the
                            // same value goes to both the inbox and the outbox calls below.
                            int srno = sh.Get_Max_Srno_from_Virtal_Class("@OutVal");
                            // With &&, the outbox entry is added only if the inbox call returned
                            // true, and the popup appears only when both succeed.
                            if (sh.Add_Virtual_Inbox_Details(srno, "ADMIN", "ADMIN", txtsubject.Text.Trim().Replace("'", "''"), txtquestion.Text.Trim().Replace("'", "''"), lblreg.Text.Trim(), lblname.Text.Trim(), indianTime.ToLongDateString() + indianTime.ToLongTimeString(), indianTime.ToString("dd-MM-yyyy"), "NA", "NA", "NA", "N") && sh.Add_Virtual_OutBox_Details(srno, "ADMIN", "ADMIN", txtsubject.Text.Trim().Replace("'", "''"), txtquestion.Text.Trim().Replace("'", "''"), lblreg.Text.Trim(), lblname.Text.Trim(), indianTime.ToLongDateString() + indianTime.ToLongTimeString(), indianTime.ToString("dd-MM-yyyy"), "NA", "NA", "NA"))
                            {
                                popmsg.Pop("IconInfo", "Successfully");

                            }

                         
                        }
                       
                    }
                }
            }
            else
            {

                // Unlike the checked-rows branch, this path needs both text boxes to be non-empty
                // and a recipient set by lnknm_Click. Otherwise nothing is sent and no message is
                // shown.
                if (txtquestion.Text != "" && txtsubject.Text != "")
                {
                    if (lblteacherid.Text.Trim()!="")
                    {
                        if (sh.Add_Virtual_Class_Details("ADMIN", "ADMIN", txtsubject.Text.Trim().Replace("'", "''"), txtquestion.Text.Trim().Replace("'", "''"), lblteacherid.Text.Trim(), lblteachernm.Text.Trim(), indianTime.ToLongDateString() + indianTime.ToLongTimeString(), indianTime.ToString("dd-MM-yyyy"), "NA", "NA", "NA", "N"))
                        {
                            int srno = sh.Get_Max_Srno_from_Virtal_Class("@OutVal");
                            if (sh.Add_Virtual_Inbox_Details(srno, "ADMIN", "ADMIN", txtsubject.Text.Trim().Replace("'", "''"), txtquestion.Text.Trim().Replace("'", "''"), lblteacherid.Text.Trim(), lblteachernm.Text.Trim(), indianTime.ToLongDateString() + indianTime.ToLongTimeString(), indianTime.ToString("dd-MM-yyyy"), "NA", "NA", "NA", "N") && sh.Add_Virtual_OutBox_Details(srno, "ADMIN", "ADMIN", txtsubject.Text.Trim().Replace("'", "''"), txtquestion.Text.Trim().Replace("'", "''"), lblteacherid.Text.Trim(), lblteachernm.Text.Trim(), indianTime.ToLongDateString() + indianTime.ToLongTimeString(), indianTime.ToString("dd-MM-yyyy"), "NA", "NA", "NA"))
                            {
                                popmsg.Pop("IconInfo", "Sent");

                            }

                         
                        }
                      
                    }
                }
            }

        }
        /// <summary>
        /// Index 0 ("Select") restores the full list. Any other choice maps the course name to its
        /// id, then binds only that course's recipients.
        /// </summary>
        protected void ddlcourse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(ddlcourse.SelectedIndex!=0)
            {

                DataTable dt = mh.Get_Details_4_Chat_By_Course(mh.GetId_of_Course(ddlcourse.SelectedItem.Text, "@OutVal").ToString());
              
                if (dt.Rows.Count > 0)
                {
                    Repeater1.DataSource = dt;
                    Repeater1.DataBind();
                }
                else
                {
                     // Binding null when no rows come back empties the repeater, so the previous
                     // course's recipients don't stay listed.
                     Repeater1.DataSource = null;
                    Repeater1.DataBind();
                }
            }
            else
            {
                popdata();
            }
            
        }
        /// <summary>
        /// Header, footer and separator items have none of these controls, so only data rows are
        /// handled.
        /// </summary>
        protected void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType != ListItemType.Item
                && e.Item.ItemType != ListItemType.AlternatingItem)
                return;

            Label lblreg = (Label)e.Item.FindControl("lblregno");
            Label lblstatus = (Label)e.Item.FindControl("lblstatus");
            Image imgstatus = (Image)e.Item.FindControl("Image1");
            Image photo = (Image)e.Item.FindControl("Image2");
            // One lookup runs per bound row, and it must return at least one row, because Rows[0]
            // throws when it returns none.
            DataTable dtname1 = mh.Get_Combine_Details_4_Chat_By_RegNo(lblreg.Text.Trim());
            LinkButton lnkname = (LinkButton)e.Item.FindControl("lnknm");

            // A status of "N" shows the offline icon and "Y" the online one. Any other value
            // leaves the image URL as the markup sets it.
            if (lblstatus.Text.Trim()=="N")
            {
                imgstatus.ImageUrl = "~/Images/offline.png";
            }
            else if(lblstatus.Text.Trim()=="Y")
            {
                imgstatus.ImageUrl = "~/Images/online.png";

            }
            photo.ImageUrl = "~/Uploads/" + dtname1.Rows[0]["Photo"].ToString();
            // Replaces the bound link text with the looked-up name, and lnknm_Click later copies
            // this text into lblteachernm.
            lnkname.Text = dtname1.Rows[0]["name"].ToString();
           
        }
        /// <summary>
        /// Sets every bound row's CheckBox1 to match CheckBox2. Only the items bound at that moment
        /// are affected.
        /// </summary>
        protected void CheckBox2_CheckedChanged(object sender, EventArgs e)
        {
            if(CheckBox2.Checked)
            {
                foreach(RepeaterItem it in Repeater1.Items)
                {
                    CheckBox ch = (CheckBox)it.FindControl("CheckBox1");
                    ch.Checked = true;

                }
            }
            else
            {
                foreach (RepeaterItem it in Repeater1.Items)
                {
                    CheckBox ch = (CheckBox)it.FindControl("CheckBox1");
                    ch.Checked = false;

                }
            }
        }

        /// <summary>
        /// The clicked link's NamingContainer is its own RepeaterItem, so FindControl returns the
        /// name and registration number from that same row. These are then stored for a
        /// single-recipient send.
        /// </summary>
        protected void lnknm_Click(object sender, EventArgs e)
        {

            string lblnm = ((sender as LinkButton).NamingContainer.FindControl("lnknm") as LinkButton).Text;
            string lblreg = ((sender as LinkButton).NamingContainer.FindControl("lblregno") as Label).Text;
            lblteachernm.Text = lblnm;
            lblteacherid.Text = lblreg;
        }
        /// <summary>
        /// Refreshes the recipient list and the new-message count on each timer interval.
        /// </summary>
        protected void Timer1_Tick(object sender, EventArgs e)
        {
            popdata();
            popcount();
        }
}
}
