/*
 * Lets an admin assign the students of a chosen course to a chosen exam. Picking a course binds
 * the student grid and marks each student from two lookups against the selected exam, as checked
 * or as checked and disabled. Saving calls Mapp_Update_Student_Exam for the exam, then adds one
 * record per checked row and reports how many adds succeeded. Exams and courses are both listed by
 * name, so ids are resolved from the selected text.
 */
using BAL;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;



namespace Onlineexam.Admin
{
    public class Mapp_Student_Exam : System.Web.UI.Page
    {
        protected HtmlGenericControl span1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected DropDownList ddlsubject;
        protected CompareValidator CompareValidator2;
        protected DropDownList ddlcourse;
        protected CompareValidator CompareValidator1;
        protected GridView GridView2;
        protected MessageBox popmsg;
        protected Button btn_save_sassion;

        MasterHandler mh = new MasterHandler();
        SmsHandler sms = new SmsHandler();

        private bool IsTeacher()
        {
            return string.Equals(Convert.ToString(Session["user_type"]), "Teacher", StringComparison.Ordinal);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The redirect happens in the browser, and postback events still fire after this
            // return, so the save click checks again.
            if (IsTeacher())
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "scrError", "alert('Not Allow ');location.href='Default.aspx'", true);
                return;
            }
            if (!IsPostBack)
            {
                popexam();
                popcourse();
            }
        }
        private void popcourse()
        {
            DataTable dt = mh.GetCourseDetails();
            // Cleared first so a rebind does not duplicate entries; item 0 is a placeholder.
            ddlcourse.Items.Clear();
            ddlcourse.Items.Add("Select");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddlcourse.Items.Add(dt.Rows[i]["coursename"].ToString());
            }
        }
        private void popexam()
        {
            DataTable dt = mh.GetExamDetails();
            ddlsubject.Items.Clear();
            ddlsubject.Items.Add("Please Select");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddlsubject.Items.Add(dt.Rows[i]["Exam"].ToString());
            }
        }
        private void popgrid1()
        {
            mh.GetId_of_Course(ddlcourse.SelectedItem.Text, "@OutVal");
            // ListItem.ToString returns the item's text, so students are fetched by course name.
            DataTable dt = mh.Get_Student_Details_By_Course(ddlcourse.SelectedItem.ToString());            
            if (dt.Rows.Count > 0)
            {
                GridView2.DataSource = dt;
                GridView2.DataBind(); //Using the datatable as the source for the gridview
            }
            else
            {
                GridView2.EmptyDataText = "No candidate found..!";
                GridView2.DataSource = null;
                GridView2.DataBind();
            }
        }
        /// <summary>
        /// Merges the footer into one cell spanning the full width and puts an empty pagination
        /// container in it. Cells are removed from the last toward index 1, so the remaining
        /// indexes stay valid. With 5 cells, 4 are removed and cell 0 spans 5. A footer with one
        /// cell skips the loop and keeps its span.
        /// </summary>
        protected void GridView1_RowCreated(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
        {
            if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.Footer)
            {
                int num = e.Row.Cells.Count;
                for (int i = e.Row.Cells.Count - 1; i >= 1; i--)
                {
                    e.Row.Cells.RemoveAt(i);
                    e.Row.Cells[0].ColumnSpan = num;
                }
                e.Row.Cells[0].Controls.Add(new LiteralControl(("<div class='pagination pagination-centered hide-if-no-paging'></div>")));
            }
        }
        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            if (IsTeacher())
                return;
            string Examid = mh.Get_ExamId_ByExam(ddlsubject.SelectedItem.Text, "@OutVal");
            DataTable dt = mh.Get_Exam_Details_By_Id(Examid);
            string examtime = string.Empty;
            string examcenter = string.Empty;
            if (dt.Rows.Count > 0)
            {
                DateTime test;
                // A value that does not parse leaves test at DateTime.MinValue, which formats as
                // "12:00 AM".
                DateTime.TryParse(dt.Rows[0]["ExamTime"].ToString(), out test);
                string examdate = Convert.ToDateTime(dt.Rows[0]["ExamDate"]).ToString("dd-MM-yyyy");
                examtime = test.ToString("hh:mm tt");
                examcenter = dt.Rows[0]["ExamCenter"].ToString();
                // Example: a time of 14:30 and center "Hall A" give "02:30 PM in Hall A".
                examtime = examtime + " in " + examcenter;
            }
            // Runs before the add loop and before anything checks the selection, so it runs even
            // when no row is checked.
            mh.Mapp_Update_Student_Exam(Examid);
            int NoOfRowAffected = 0;
            foreach (GridViewRow row in GridView2.Rows)
            {
                CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                Label regno = (Label)row.Cells[1].FindControl("lblprogram");
                // Only Checked is tested here, so checked rows that were disabled are added too.
                if (chkselected.Checked)
                {
                    if (mh.Mapp_Add_Exam_Student_Details(Examid, regno.Text.Trim()))
                        NoOfRowAffected++;
                }
            }
            popmsg.Pop("IconInfo", "Saved " + NoOfRowAffected);
        }
        /// <summary>
        /// Empty, so the calls from checkall_CheckedChanged only set the checkboxes.
        /// </summary>
        protected void chkselected_CheckedChanged(object sender, EventArgs e)
        {
        }
        protected void checkall_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)GridView2.HeaderRow.FindControl("checkall");
            foreach (GridViewRow row in GridView2.Rows)
            {
                CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                if (cb.Checked == true)
                {
                    chkselected.Checked = true;
                    chkselected_CheckedChanged(chkselected, null);
                }
                else
                {
                    chkselected.Checked = false;
                    chkselected_CheckedChanged(chkselected, null);
                }
            }
        }











        /// <summary>
        /// Empty: changing the exam does not re-mark the grid, and marks are refreshed only on a
        /// course change.
        /// </summary>
        protected void ddlsubject_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void ddlcourse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is rebound first, so the loop walks fresh, unchecked rows for the new
            // course.
            popgrid1();
            foreach (GridViewRow row in GridView2.Rows)
            {
                Label regno = (Label)row.Cells[1].FindControl("lblprogram");
                CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                // Only a count of exactly 1 checks the row; the exam id is resolved again from the
                // selected name for each lookup.
                int count = mh.Check_Student_Exist_In_Student_Exam_By_ExamId_RegNo(mh.Get_ExamId_ByExam(ddlsubject.SelectedItem.Text, "@OutVal"), regno.Text.Trim(), "OutVal");
                if (count == 1)
                {
                    chkselected.Checked = true;
                }
                int count2 = mh.Check_Student_Exist_By_ExamId_RegNo(mh.Get_ExamId_ByExam(ddlsubject.SelectedItem.Text, "@OutVal"), regno.Text.Trim(), "OutVal");
                // Applied after the first check, so a row matching both ends checked and disabled.
                if (count2 == 1)
                {
                    chkselected.Checked = true;
                    chkselected.Enabled = false;
                }
            }
        }

    }
}
