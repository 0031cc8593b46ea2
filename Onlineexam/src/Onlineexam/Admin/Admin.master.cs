/*
 * Master page for the admin area. Page_Load sends any request without an admin session id to the
 * public start page, then trims the menu for teachers and shows the signed-in name. The logout
 * link clears both session keys, so the next admin page load redirects away.
 */
using System;
using System.Data;
using BAL;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Onlineexam.Admin
{
    public class Admin : System.Web.UI.MasterPage
    {
        protected HtmlHead Head1;
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected Label lblnm;
        protected LinkButton LinkButton1;
        protected HtmlGenericControl mainul;
        protected HtmlAnchor Upload_Logins;
        protected HtmlAnchor Message_Create;
        protected HtmlAnchor Add_Course;
        protected HtmlAnchor CreateSubject;
        protected HtmlAnchor CreateParagraphQuestion;
        protected HtmlAnchor CreateQuestion;
        protected HtmlAnchor CreateExam;
        protected HtmlAnchor Map_Subject_Answer;
        protected HtmlAnchor A1;
        protected HtmlAnchor Mapp_Student_Exam;
        protected HtmlAnchor Publish_Result;
        protected ContentPlaceHolder ContentPlaceHolder1;

        #region " Objects "

        /// <summary>
        /// Supplies the lookup that turns the admin session id into a display name.
        /// </summary>
        LogHandler kh = new LogHandler();

        #endregion

        #region " Page Load "

        /// <summary>
        ///Here Page Lode funcation Default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {    //this section represents the page load, When page open , this peice of code is apply within.....
            if (Session["AccessId_Admin"] == null)
            {
                // Response.Redirect with only a URL ends the response, so popmenu and popdata
                // don't run without a session.
                Response.Redirect("~/Default.aspx");
            }
            popmenu();
            popdata();
        }
        #endregion

        #region " User Define "

        private void popdata()
        {
            // If no row comes back, lblnm keeps its markup text.
            DataTable dt = kh.Get_Student_Details_By_StudentId(Session["AccessId_Admin"].ToString());
            if (dt.Rows.Count > 0)
            {
                lblnm.Text = dt.Rows[0]["name"].ToString();
            }
        }

        private void popmenu()
        {
            // Only the "Teacher" value changes the menu; any other or missing user type keeps
            // every link visible.
            if (Session["user_type"] != null)
            {
                if (Session["user_type"].ToString() == "Teacher")
                {
                    Publish_Result.Visible = false;
                    Mapp_Student_Exam.Visible = false;
                    Add_Course.Visible = false;
                    Message_Create.Visible = false;
                    Upload_Logins.Visible = false;
                    CreateExam.Visible = false;
                    CreateParagraphQuestion.Visible = true;
                    CreateQuestion.Visible = true;
                    CreateSubject.Visible = true;
                    Map_Subject_Answer.Visible = true;
                    // The pages behind these hidden links refuse a teacher too.
                    foreach (HtmlAnchor link in new HtmlAnchor[] { Mapp_Student_Exam, Add_Course, Message_Create, Upload_Logins })
                    {
                        // AppRelativeCurrentExecutionFilePath has the form
                        // ~/Admin/Add_Course.aspx, so a match needs the anchor's HRef written in
                        // that same app-relative form; letter case is ignored.
                        if (string.Equals(link.HRef, Request.AppRelativeCurrentExecutionFilePath, StringComparison.OrdinalIgnoreCase))
                        {
                            Response.Redirect("~/Admin/Default.aspx");
                        }
                    }
                }
            }
        }

        #endregion

        protected void LinkButton1_Click(object sender, EventArgs e)
        {

            // Both keys are cleared so the check in Page_Load redirects any later admin request.
            Session["user_type"] = null;
            Session["AccessId_Admin"] = null;
            Response.Redirect("~/Default.aspx");
        }
    }
}
