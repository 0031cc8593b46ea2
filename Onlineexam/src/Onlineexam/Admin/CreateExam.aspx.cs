/*
 * Lets a user who is not a Teacher list, add, edit and delete exams on one form. Page_Load turns
 * Teacher sessions away with a script alert, plus a server redirect on postback. For everyone
 * else, the first load shows the next exam id from the handler and fills the grid. The save
 * button's text selects the mode. "Save" adds a record under the shown id. The grid's edit command
 * loads a row into the form and switches the button to "Update". A successful save, update or
 * delete rebinds the grid through popgrid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BAL;

namespace Onlineexam.Admin
{
    public partial class CreateExam : System.Web.UI.Page
    {
        /// <summary>
        /// All exam reads and writes on this page go through this handler instance, created with
        /// each page object.
        /// </summary>
        MasterHandler mh = new MasterHandler();

        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing session value falls through, so only an explicit Teacher type is blocked.
            // The return keeps the id label and grid from loading for that user.
            if (Session["user_type"] != null && Session["user_type"].ToString() == "Teacher")
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "scrError", "alert('Not Allow ');location.href='Default.aspx'", true);
                // Response.Redirect ends the response, so on a postback the button and grid
                // handlers never run for a Teacher.
                if (Page.IsPostBack)
                {
                    Response.Redirect("Default.aspx");
                }
                return;
            }
            // Done only on the first request. On postbacks the label and grid keep their
            // view-state values.
            if (!Page.IsPostBack)
            {
                // The label holds the id that the next Save passes to AddExam.
                lblexid.Text = mh.Get_Max_ExamId("@OutVal");
                popgrid();
            }
        }

        /// <summary>
        /// Rebinds the grid from the handler's exam list. With zero rows it binds null so the grid
        /// renders its EmptyDataText message instead.
        /// </summary>
        private void popgrid()
        {
            DataTable dt = mh.GetExamDetails();
            if (dt.Rows.Count > 0)
            {
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }
            else
            {
                GridView1.EmptyDataText = "No exams found..!";
                GridView1.DataSource = null;
                GridView1.DataBind();
            }
        }
        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            // A blank validity box is stored as 0. Any other text must parse as an integer or
            // Convert.ToInt32 throws.
            int validity = 0;
            if (txtvalidity.Text.Trim() != string.Empty)
            {
                validity = Convert.ToInt32(txtvalidity.Text.Trim());
            }

            // Builds a time string from the picker and parses it with today's date. For example,
            // hour 2, minute 5 and PM give "2:5 PM", which becomes 14:05.
            DateTime dt = DateTime.Parse(string.Format("{0}:{1} {2}", TimeSelector1.Hour, TimeSelector1.Minute, TimeSelector1.AmPm));
            // The button text is the mode flag, set to Update by the grid's edit command.
            if (btn_save_sassion.Text == "Save")
            {
                // Single quotes in the free-text fields are doubled before they reach the handler.
                // Each numeric and date box is converted here, so a blank or malformed entry
                // throws before AddExam is called. "Y" is passed as a fixed value.
                if (mh.AddExam(lblexid.Text, txtexamnm.Text.Trim().Replace("'", "''"), Convert.ToInt32(txtnoofquestion.Text.Trim()), Convert.ToDecimal(txttotalmark.Text.Trim()), Convert.ToDecimal(txtpassper.Text.Trim()), Convert.ToDateTime(txtexamdt.Text.Trim()), dt, Convert.ToDecimal(txtduration.Text.Trim()), Convert.ToInt32(txtattempts.Text.Trim()), "Y", validity, ckdesc.Text.Trim().Replace("'", "''"), txtexamcenter.Text.Trim().Replace("'", "''")) == true)
                {
                    popmsg.Pop("IconInfo", "Saved");
                    popgrid();
                    // Refresh the shown id from the handler after a successful add.
                    lblexid.Text = mh.Get_Max_ExamId("@OutVal");
                }
            }
            else
            {
                // Updates the record whose id sits in lblexid, which the edit command filled.
                if (mh.UpdateExam(lblexid.Text, txtexamnm.Text.Trim(), Convert.ToInt32(txtnoofquestion.Text.Trim()), Convert.ToDecimal(txttotalmark.Text.Trim()), Convert.ToDecimal(txtpassper.Text.Trim()), Convert.ToDateTime(txtexamdt.Text.Trim()), dt, Convert.ToDecimal(txtduration.Text.Trim()), Convert.ToInt32(txtattempts.Text.Trim()), "Y", validity, ckdesc.Text.Trim().Replace("'", "''"), txtexamcenter.Text.Trim().Replace("'", "''")) == true)
                {
                    popmsg.Pop("IconInfo", "Updated");
                    popgrid();
                }
            }
        }

        /// <summary>
        /// CommandArgument carries the exam id for both the edit and delete commands.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "edit")
            {
                DataTable dt = mh.Get_Exam_Details_By_Id(e.CommandArgument.ToString());
                if (dt.Rows.Count > 0)
                {
                    btn_save_sassion.Text = "Update";
                    lblexid.Text = e.CommandArgument.ToString();
                    txtexamnm.Text = dt.Rows[0]["Exam"].ToString();
                    txtnoofquestion.Text = dt.Rows[0]["Noofqus"].ToString();
                    txttotalmark.Text = dt.Rows[0]["TotalMarks"].ToString();
                    txtpassper.Text = dt.Rows[0]["PassMark"].ToString();
                    // Shown as dd-MM-yyyy; on save, Convert.ToDateTime reads it back using the
                    // server culture.
                    txtexamdt.Text = Convert.ToDateTime(dt.Rows[0]["ExamDate"]).ToString("dd-MM-yyyy");
                    txtduration.Text = dt.Rows[0]["Duration"].ToString();
                    txtattempts.Text = dt.Rows[0]["Noofattempts"].ToString();

                    // ExamTime is read as text and split on ':'. For example, "14:05:00" gives
                    // hour 14 and minute 5.
                    string[] tmpTime = dt.Rows[0]["ExamTime"].ToString().Split(':');

                    // Maps 24-hour to 12-hour time. 0 gives (0+11)%12+1 = 12, 13 gives 1, and 12
                    // stays 12. Hours below 12 are AM.
                    TimeSelector1.Hour = (Convert.ToInt32(tmpTime[0]) + 11) % 12 + 1;
                    TimeSelector1.AmPm = Convert.ToInt32(tmpTime[0]) < 12 ? MKB.TimePicker.AmPm.AM : MKB.TimePicker.AmPm.PM;
                    TimeSelector1.Minute = Convert.ToInt32(tmpTime[1]);


                    txtvalidity.Text = dt.Rows[0]["Validity"].ToString();
                    ckdesc.Text = dt.Rows[0]["Notice"].ToString();
                    txtexamcenter.Text = dt.Rows[0]["ExamCenter"].ToString();
                }
            }
            // A delete that returns false shows no message and leaves the grid unchanged.
            if (e.CommandName == "delete")
            {
                if (mh.Delete_Exam(e.CommandArgument.ToString()) == true)
                {
                    popmsg.Pop("IconInfo", "Deleted");
                    popgrid();
                }
            }
        }
        /// <summary>
        /// Kept although empty. The edit and delete command names also make the GridView raise
        /// RowDeleting and RowEditing, which throw if no handler is attached.
        /// </summary>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
        }
        protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
        {

        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {

        }
    }
}
