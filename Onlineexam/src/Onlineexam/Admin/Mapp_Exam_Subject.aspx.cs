/*
 * Lets an admin choose which subjects make up an exam, showing the exam's planned question count
 * and marks beside the running totals of the selected subjects. Exams are listed by name, and
 * every handler resolves the exam id from the selected text. pop_previous_data marks subject rows
 * from the stored mapping and sets the save button to Save or Update; the save click reads that
 * text back to choose its mode. Teachers are turned away on load, and the two handlers that change
 * data check again.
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
    public class Mapp_Exam_Subject : System.Web.UI.Page
    {
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected HtmlGenericControl span1;
        protected DropDownList ddlsubject;
        protected CompareValidator CompareValidator2;
        protected TextBox txttotalques;
        protected TextBox txttotalmarks;
        protected GridView GridView1;
        protected TextBox txtselectedques;
        protected TextBox txtselectedmarks;
        protected Button btn_save_sassion;
        protected MessageBox popmsg;
        protected HiddenField HiddenField1;

        MasterHandler mh = new MasterHandler();
        /// <summary>
        /// The comparison is ordinal and case-sensitive; a missing session value does not match, so
        /// the result is false.
        /// </summary>
        private bool IsTeacher()
        {
            return string.Equals(Convert.ToString(Session["user_type"]), "Teacher", StringComparison.Ordinal);
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // The alert and redirect run in the browser while the server finishes the request. On
            // postback, event handlers still fire after Page_Load returns, which is why RowCommand
            // and the save click repeat this check.
            if (IsTeacher())
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "scrError", "alert('Not Allow ');location.href='Default.aspx'", true);
                return;
            }
            if (!IsPostBack)
            {
                popexam();
                popsubjects();
            }
        }
        private void popexam()
        {
            DataTable dt = mh.GetExamDetails();
            // Cleared first so a rebind does not duplicate entries. Item 0 is a placeholder, and
            // each exam item carries its name as both text and value.
            ddlsubject.Items.Clear();
            ddlsubject.Items.Add("Please Select");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddlsubject.Items.Add(dt.Rows[i]["Exam"].ToString());
            }
        }
        private void popsubjects()
        {
            DataTable dt = mh.Get_Subject_Details_4_Exam_R();
            if (dt.Rows.Count > 0)
            {
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }
            else
            {
                GridView1.EmptyDataText = "Mapping with Subject and Question Not Done....";
                GridView1.DataSource = null;
                GridView1.DataBind();
            }
        }
        private void Popexamdetails()
        {
            // Resolves the exam id from the selected name, then copies planned marks and question
            // count from the first row. With no row, the text boxes keep their previous values.
            DataTable dt = mh.Get_Exam_Details_By_Id(mh.Get_ExamId_ByExam(ddlsubject.SelectedItem.Text, "@OutVal"));
            if (dt.Rows.Count > 0)
            {
                txttotalmarks.Text = dt.Rows[0]["TotalMarks"].ToString();
                txttotalques.Text = dt.Rows[0]["Noofqus"].ToString();
            }
        }
        protected void ddlsubject_SelectedIndexChanged(object sender, EventArgs e)
        {
            Popexamdetails();
            // Totals are filled before the rows are marked; both steps look up the id from the
            // same selected text.
            pop_previous_data(mh.Get_ExamId_ByExam(ddlsubject.SelectedItem.Text, "@OutVal"));
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
        }
        /// <summary>
        /// GridView raises RowDeleting for a command named delete and throws when that event has no
        /// handler and no data source control, so this empty handler keeps the request from
        /// failing.
        /// </summary>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (IsTeacher())
                return;
            if (e.CommandName == "delete")
            {
                // The command argument is a subject id and must parse as an int. The exam id is
                // fetched before removal and used to refresh the marks afterward.
                string Examid = mh.Get_ExamId_by_SubId(Convert.ToInt32(e.CommandArgument.ToString()), "@OutVal");
                mh.Remove_Subject_BySubId(Convert.ToInt32(e.CommandArgument));
                pop_previous_data(Examid);
            }
        }
        private bool Check_Existing_Of_Exam(string ExamId)
        {
            bool ifExist = false;
            int count = mh.Check_Exam_Exist_In_Mapp(ExamId, "@OutVal");
            if (count > 0)
                ifExist = true;
            return ifExist;
        }
        /// <summary>
        /// This helper and the next turn a count into a bool, true for any value above zero.
        /// </summary>
        private bool Check_Existing_Of_Subject_Exam(string ExamId, int subjectid)
        {
            bool ifExist = false;
            int count = mh.Check_Subject_Exist_In_Exam(ExamId, subjectid, "@OutVal");
            if (count > 0)
                ifExist = true;
            return ifExist;
        }
        private bool Check_Not_Existing_Of_Subject_Exam(string ExamId, int subjectid)
        {
            bool ifExist = false;
            int count = mh.Check_Subject_Not_Exist_In_Exam(ExamId, subjectid, "@OutVal");
            if (count > 0)
                ifExist = true;
            return ifExist;
        }
        /// <summary>
        /// Each row is reset, then set checked and enabled when ifExist holds, then checked and
        /// disabled when ifNotExist holds; the second wins if both are true. lblsrno holds the
        /// subject id and must parse as an int. Two lookups are made per row.
        /// </summary>
        private void pop_previous_data(string ExamID)
        {
            foreach (GridViewRow row in GridView1.Rows)
            {
                Label lblsrno = (Label)row.Cells[1].FindControl("lblsrno");
                ImageButton ImageButton1 = (ImageButton)row.Cells[0].FindControl("ImageButton1");
                bool ifExist = Check_Existing_Of_Subject_Exam(ExamID, Convert.ToInt32(lblsrno.Text.Trim()));
                bool ifNotExist = Check_Not_Existing_Of_Subject_Exam(ExamID, Convert.ToInt32(lblsrno.Text.Trim()));
                CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                chkselected.Enabled = true;
                chkselected.Checked = false;
                ImageButton1.Visible = false;
                if (ifExist)
                {
                    ImageButton1.Visible = true;
                    chkselected.Enabled = true;
                    chkselected.Checked = true;
                }
                if (ifNotExist)
                {
                    ImageButton1.Visible = true;
                    chkselected.Checked = true;
                    chkselected.Enabled = false;
                }
            }
            // No stored mapping for the exam means a first save; any count switches the button to
            // Update.
            if (mh.Check_Exam_Exist_In_Mapp(ExamID, "@OutVal") == 0)
                btn_save_sassion.Text = "Save";
            else
                btn_save_sassion.Text = "Update";
            // Here lblprogram2 holds a subject's question count and lblprogram3 its marks, and
            // both are summed. Example: two checked enabled subjects with 10 and 15 questions
            // worth 20 and 30 marks give 25 questions and 50 marks.
            int quescount = 0;
            decimal totalmarks = new Decimal(0);
            foreach (GridViewRow row in GridView1.Rows)
            {
                Label lblprogram2 = (Label)row.Cells[3].FindControl("lblprogram2");
                CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                if (chkselected.Checked && chkselected.Enabled == true)
                {
                    quescount += Convert.ToInt32(lblprogram2.Text.Trim());
                    totalmarks = totalmarks + Convert.ToDecimal(((Label)row.Cells[3].FindControl("lblprogram3")).Text);
                }
            }
            txtselectedques.Text = quescount.ToString();
            txtselectedmarks.Text = totalmarks.ToString();
        }
        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            if (IsTeacher())
                return;
            int count = 0;
            // This count includes disabled checked rows, so it only confirms that some box is
            // ticked.
            foreach (GridViewRow row in GridView1.Rows)
            {
                CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                if (chkselected.Checked)
                    count++;
            }
            if (count == 0)
            {
                popmsg.Pop("IconExc", "Please Select At Least One Subject..!!");
            }
            else
            {
                int quescount = 0;
                decimal totalmarks = new Decimal(0);
                foreach (GridViewRow row in GridView1.Rows)
                {
                    Label lblprogram2 = (Label)row.Cells[3].FindControl("lblprogram2");
                    CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                    if (chkselected.Checked && chkselected.Enabled == true)
                    {
                        quescount += Convert.ToInt32(lblprogram2.Text.Trim());
                        totalmarks = totalmarks + Convert.ToDecimal(((Label)row.Cells[3].FindControl("lblprogram3")).Text);
                    }
                }
                txtselectedques.Text = quescount.ToString();
                txtselectedmarks.Text = totalmarks.ToString();
                string pid = mh.Get_ExamId_ByExam(ddlsubject.SelectedItem.Text, "@OutVal");
                // In update mode the details call runs before the add loop, so it sees the mapping
                // as it stood before this save.
                if (btn_save_sassion.Text == "Update")
                {
                    mh.Mapp_Update_Subject_Exam_Details(pid);
                }
                int NoOfRowAffected = 0;
                foreach (GridViewRow row in GridView1.Rows)
                {
                    Label lblsrno = (Label)row.Cells[1].FindControl("lblsrno");
                    CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                    if (chkselected.Checked && chkselected.Enabled == true)
                    {
                       // Only adds that return true are counted for the message.
                       if( mh.Mapp_Add_Subject_Exam_Details(Convert.ToInt32(lblsrno.Text), pid))
                        NoOfRowAffected++;
                    }
                }
                popmsg.Pop("IconInfo", "Saved " + NoOfRowAffected);
                // Reset; pop_previous_data then recomputes the mode from the stored mapping.
                btn_save_sassion.Text = "Save";
                pop_previous_data(pid);
            }
        }
        protected void checkall_CheckedChanged(object sender, EventArgs e)
        {
            // Sets every row, disabled ones included; each call below sums the whole grid, so the
            // last call's totals stand.
            CheckBox cb = (CheckBox)GridView1.HeaderRow.FindControl("checkall");
            foreach (GridViewRow row in GridView1.Rows)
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
        /// Recomputes both totals over the whole grid on each call, so the arguments are not read
        /// and the header handler can pass null.
        /// </summary>
        protected void chkselected_CheckedChanged(object sender, EventArgs e)
        {
            int quescount = 0;
            decimal totalmarks = new Decimal(0);
            foreach (GridViewRow row in GridView1.Rows)
            {
                Label lblprogram2 = (Label)row.Cells[3].FindControl("lblprogram2");
                Label lblprogram3 = (Label)row.Cells[3].FindControl("lblprogram3");
                CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                if (chkselected.Checked && chkselected.Enabled == true)
                {
                    quescount += Convert.ToInt32(lblprogram2.Text.Trim());
                    totalmarks = totalmarks + Convert.ToDecimal(lblprogram3.Text);
                }
            }
            txtselectedques.Text = quescount.ToString();
            txtselectedmarks.Text = totalmarks.ToString();
        }
    }
}
