/*
 * Lets an admin pick a subject, choose which questions belong to it, and see a running count of
 * the selected questions and their total marks. On first load the subject list is bound, then the
 * question grid for the selected subject, then pop_previous_data marks the rows already linked.
 * Each step reads what the step before it bound, so the order matters. A row checkbox ends up
 * unchecked, checked and editable, or checked and disabled; only checked editable rows count
 * toward the totals and get saved. The save button's text, set by pop_previous_data and kept in
 * view state, chooses between a first save and an update.
 */
using BAL;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace Onlineexam.Admin
{
    public class Map_Subject_Answer : System.Web.UI.Page
    {
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected HtmlGenericControl span1;
        protected DropDownList ddlsubject;
        protected CompareValidator CompareValidator2;
        protected GridView GridView1;
        protected Label lbltotalques;
        protected Label lbltotalmarks;
        protected Button btn_save_sassion;
        protected MessageBox popmsg;
        protected HiddenField HiddenField1;

        MasterHandler mh = new MasterHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                popsubjects();
                popquestion();
                // Guarded because with no subjects there is no selected value to convert.
                if (ddlsubject.Items.Count > 0) pop_previous_data(Convert.ToInt32(ddlsubject.SelectedValue));
            }
        }
        private void popsubjects()
        {
            DataTable dt = mh.Get_Subject_Details_4_Exam();
            // When the table is empty the dropdown is not rebound and keeps whatever items it
            // already had.
            if (dt.Rows.Count > 0)
            {
                ddlsubject.DataSource = dt;
                // DataColumn.ToString gives the column name, so the text and value fields are the
                // Subject and SubjectId columns.
                ddlsubject.DataTextField = dt.Columns["Subject"].ToString();
                ddlsubject.DataValueField = dt.Columns["SubjectId"].ToString();
                ddlsubject.DataBind();
            }
        }
        private void popquestion()
        {
            // Loads questions for the currently selected subject, so the dropdown must already be
            // bound.
            DataTable dt = mh.Get_Question_Details_By_sId(ddlsubject.SelectedValue);
            if (dt.Rows.Count > 0)
            {
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }
            else
            {
                // Binding null with EmptyDataText clears the rows of a previous subject and shows
                // the message instead.
                GridView1.EmptyDataText = "No question found..!!";
                GridView1.DataSource = null;
                GridView1.DataBind();
            }
        }
        /// <summary>
        /// Applies the header checkbox to every row, disabled rows included, and reruns the total
        /// calculation after each row. Only the last run matters, because each run sums the whole
        /// grid. Unchecking the header also unchecks rows that pop_previous_data checked and
        /// disabled; those rows were never in the totals.
        /// </summary>
        protected void chkstuall_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)GridView1.HeaderRow.FindControl("checkall");
            foreach (GridViewRow row in GridView1.Rows)
            {
                CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                if (cb.Checked == true)
                {
                    chkselected.Checked = true;
                    chkstu_CheckedChanged(chkselected, null);
                }
                else
                {
                    chkselected.Checked = false;
                    chkstu_CheckedChanged(chkselected, null);
                }
            }
        }
        /// <summary>
        /// Recomputes the totals from scratch on each call instead of adjusting for the changed
        /// row, so sender and e are not read and passing null is fine. Only rows that are both
        /// checked and enabled count, and their marks come from lblprogram2 in cell 3. Example:
        /// enabled checked rows worth 2, 3 and 5, plus a disabled checked row worth 4, give 3
        /// questions and 10 marks. Non-numeric label text makes Convert.ToDecimal throw.
        /// </summary>
        protected void chkstu_CheckedChanged(object sender, EventArgs e)
        {
            int quescount = 0;
            decimal totalmarks = new Decimal(0);
            foreach (GridViewRow row in GridView1.Rows)
            {
                Label lblprogram2 = (Label)row.Cells[3].FindControl("lblprogram2");
                CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                if (chkselected.Checked && chkselected.Enabled == true)
                {
                    quescount++;
                    totalmarks = totalmarks + Convert.ToDecimal(lblprogram2.Text);
                }
            }
            lbltotalques.Text = quescount.ToString();
            lbltotalmarks.Text = totalmarks.ToString();
        }
        /// <summary>
        /// This helper and the two after it turn a count returned by the lookup into a bool: any
        /// value above zero means true.
        /// </summary>
        private bool Check_Existing_Of_Question(string Qid)
        {
            bool ifExist = false;
            int count = mh.Check_Question_Exist_In_Mapp(Qid, "@OutVal");
            if (count > 0)
                ifExist = true;
            return ifExist;
        }
        private bool Check_Existing_Of_Question_Subject(string Qid, int subjectid)
        {
            bool ifExist = false;
            int count = mh.Check_Question_Exist_In_Subject(Qid, subjectid, "@OutVal");
            if (count > 0)
                ifExist = true;
            return ifExist;
        }
        private bool Check_Not_Existing_Of_Question_Subject(string Qid, int subjectid)
        {
            bool ifExist = false;
            int count = mh.Check_Question_Not_Exist_In_Subject(Qid, subjectid, "@OutVal");
            if (count > 0)
                ifExist = true;
            return ifExist;
        }
        /// <summary>
        /// Rejects an empty selection, recomputes the totals and resolves the subject id. It then
        /// runs the update-mode details call, adds one detail row per checked editable question,
        /// writes the head row with the totals and reloads the marks.
        /// </summary>
        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            int count = 0;
            // This first count includes disabled checked rows, so it only confirms that some box
            // is ticked.
            foreach (GridViewRow row in GridView1.Rows)
            {
                Label lblsrno = (Label)row.Cells[1].FindControl("lblsrno");
                CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                if (chkselected.Checked)
                    count++;
                bool exists = Check_Existing_Of_Question(lblsrno.Text.Trim());
            }
            if (count == 0)
            {
                popmsg.Pop("IconExc", "Please Select At Least One Question..!!");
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
                        quescount++;
                        totalmarks = totalmarks + Convert.ToDecimal(lblprogram2.Text);
                    }
                }
                lbltotalques.Text = quescount.ToString();
                lbltotalmarks.Text = totalmarks.ToString();

                // The subject id is resolved from the dropdown's display text here.
                int pid = mh.GetId_of_subject(ddlsubject.SelectedItem.Text, "@OutVal");
                // In update mode this call runs before the add loop, so it sees the mapping as it
                // stood before this save.
                if (btn_save_sassion.Text == "Update")
                {
                    mh.Mapp_Update_Subject_Question_Details(pid);
                }
                int NoOfRowAffected = 0;
                foreach (GridViewRow row in GridView1.Rows)
                {
                    Label lblsrno = (Label)row.Cells[1].FindControl("lblsrno");
                    CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                    if (chkselected.Checked && chkselected.Enabled == true)
                    {
                        // NoOfRowAffected counts only adds that returned true, so the message can
                        // show fewer than the number of questions checked.
                        if (mh.Mapp_Add_Subject_Question_Details(pid, lblsrno.Text))
                            NoOfRowAffected++;
                    }
                }
                if (btn_save_sassion.Text == "Update")
                {
                    mh.Mapp_Update_Subject_Question_Head(pid, quescount, totalmarks);
                }
                else
                {
                    // These labels were just set from quescount and totalmarks, so both branches
                    // write the same totals.
                    mh.Mapp_Add_Subject_Question_Head(pid, Convert.ToInt32(lbltotalques.Text), Convert.ToDecimal(lbltotalmarks.Text));
                }
                popmsg.Pop("IconInfo", "Saved " + NoOfRowAffected);
                // Reset here; pop_previous_data then sets Save or Update again from the stored
                // mapping.
                btn_save_sassion.Text = "Save";
                pop_previous_data(pid);
            }
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows hold these controls; header and footer rows are skipped.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblprogram = (Label)e.Row.FindControl("lblprogram");
                Image Image1 = (Image)e.Row.FindControl("Image1");

                // string.Contains is an ordinal, case-sensitive test, so ".JPG" does not match. A
                // matching name is shown from the Uploads folder; any other row leaves the image
                // as declared in markup.
                if (lblprogram.Text.Contains(".jpg") || lblprogram.Text.Contains(".jpeg") || lblprogram.Text.Contains(".png"))
                { Image1.Visible = true; Image1.ImageUrl = "~/Uploads/" + lblprogram.Text.Trim(); }
            }
        }
        /// <summary>
        /// Marks each grid row from the stored mapping for subid, then refreshes the totals and the
        /// button mode. Each row is first reset to unchecked, enabled, with the delete button
        /// hidden, so nothing carries over from the previous subject. The not-exist check is
        /// applied second, so when both checks are true the row ends checked and disabled. Trace:
        /// ifExist only gives checked, enabled and counted; ifNotExist gives checked, disabled and
        /// not counted; neither gives unchecked.
        /// </summary>
        private void pop_previous_data(int subid)
        {
            foreach (GridViewRow row in GridView1.Rows)
            {
                Label lblsrno = (Label)row.Cells[1].FindControl("lblsrno");
                ImageButton ImageButton1 = (ImageButton)row.Cells[0].FindControl("ImageButton1");
                bool ifExist = Check_Existing_Of_Question_Subject(lblsrno.Text.Trim(), subid);
                bool ifNotExist = Check_Not_Existing_Of_Question_Subject(lblsrno.Text.Trim(), subid);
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
            // Zero mappings for the subject means a first save; any other count switches the
            // button to Update.
            if (mh.Check_Subject_Exist_In_Mapp(subid, "@OutVal") == 0)
                btn_save_sassion.Text = "Save";
            else
                btn_save_sassion.Text = "Update";
            // Same sum as chkstu_CheckedChanged, repeated so the totals match the marks just set.
            int quescount = 0;
            decimal totalmarks = new Decimal(0);
            foreach (GridViewRow row in GridView1.Rows)
            {
                Label lblprogram2 = (Label)row.Cells[3].FindControl("lblprogram2");
                CheckBox chkselected = (CheckBox)row.Cells[0].FindControl("chkselected");
                if (chkselected.Checked && chkselected.Enabled == true)
                {
                    quescount++;
                    totalmarks = totalmarks + Convert.ToDecimal(lblprogram2.Text);
                }
            }
            lbltotalques.Text = quescount.ToString();
            lbltotalmarks.Text = totalmarks.ToString();
        }
        protected void ddlsubject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the list has no items, and then nothing runs.
            if (ddlsubject.SelectedIndex >= 0)
            {
                int subid = mh.GetId_of_subject(ddlsubject.SelectedItem.Text, "@OutVal");
                // The grid is rebound before marking because pop_previous_data walks the current
                // rows.
                popquestion();
                pop_previous_data(Convert.ToInt32(ddlsubject.SelectedValue));
            }
        }
        /// <summary>
        /// GridView raises RowDeleting for a command named delete, compared without case, and
        /// throws when no handler exists and no data source control does the delete. This empty
        /// handler keeps that command from failing the request.
        /// </summary>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

        }
        string @question = "";
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Case-sensitive, so only the exact lowercase command name runs this block.
            if (e.CommandName == "delete")
            {
                // The subject id is looked up before the removal call and reused for the totals
                // and the refresh.
                int SubId = mh.Get_SubjectId_by_QuestionId(e.CommandArgument.ToString(), "@OutVal");
                if (mh.Remove_Question_ByQuestionId(e.CommandArgument.ToString()))
                {
                    // The result is read as a count and marks joined by '#'. For example "12#30.5"
                    // gives 12 questions and 30.5 marks, written to the head row and the labels. A
                    // result without '#' leaves both unchanged.
                    string data = mh.Get_Total_Ques_Marks_By_SubId(SubId, "@Outval");
                    if (data.Contains('#'))
                    {
                        string[] totquesandmarks = data.Split('#');
                        int NoOfQues = Convert.ToInt32(totquesandmarks[0]);
                        decimal totalmarks = Convert.ToDecimal(totquesandmarks[1]);
                        mh.Mapp_Update_Subject_Question_Head(SubId, NoOfQues, totalmarks);
                        lbltotalmarks.Text = totalmarks.ToString();
                        lbltotalques.Text = NoOfQues.ToString();
                    }
                }
                // Runs even when removal returns false, and it only re-marks existing rows; the
                // grid itself is not rebound.
                pop_previous_data(SubId);
            }
        }
  }
}
