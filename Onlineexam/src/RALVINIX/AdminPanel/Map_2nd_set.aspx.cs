/*
 * Admin page that copies one subject's questions into another subject. Choosing the source subject
 * (ddlsubject) lists its questions and sets each row's checkbox and delete button from its mapping
 * state. The checkbox handlers total the count and marks of the checked, enabled rows. Saving
 * reads only the two dropdowns, not the checkboxes. It copies the source subject's mapping rows
 * and question rows into the target subject (ddlsubject2), skipping any question id already there,
 * and reports how many question rows it inserted.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BAL;
using System.Data;
using System.Web.Security;
using System.Data.SqlClient;
using System.Data.OleDb;


        namespace RALVINIX.AdminPanel
        {
    public partial class Map_2nd_set : System.Web.UI.Page
    {
        MasterHandler mh = new MasterHandler();
        Function fn = new Function();
        string question = "";
       
        protected void Page_Load(object sender, EventArgs e)
        {
            // After both lists are filled, the selection handler is called directly so the grid
            // shows the first subject's questions on first load; with no subjects it is skipped.
            if(!IsPostBack)
            {
                popsubjects();
                popexam();
                popsubject2();
                if (ddlsubject.Items.Count > 0) ddlsubject_SelectedIndexChanged(sender, e);
            }
        }
        private void popsubject2()
        {

        }
        private void popexam()
        {
        }
        private void popsubject()
        {
            
           
        }
        /// <summary>
        /// The same table feeds both lists, with Subject as text and SubjectId as value;
        /// dt.Columns[...].ToString() yields the column name. There is no placeholder entry, so the
        /// first subject starts selected. An empty table leaves both lists unbound.
        /// </summary>
        private void popsubjects()
        {
            DataTable dt = mh.Get_Subject_Details_4_Exam();
            if(dt.Rows.Count>0)
            {
                ddlsubject.DataSource = dt;
                ddlsubject.DataTextField = dt.Columns["Subject"].ToString();
                ddlsubject.DataValueField = dt.Columns["SubjectId"].ToString();
                ddlsubject.DataBind();

                ddlsubject2.DataSource = dt;
                ddlsubject2.DataTextField = dt.Columns["Subject"].ToString();
                ddlsubject2.DataValueField = dt.Columns["SubjectId"].ToString();
                ddlsubject2.DataBind();
            }
        }
        private void popquestion()
        {
            DataTable dt1 = mh.Get_Question_Details_By_sId(ddlsubject.SelectedValue);
            if(dt1.Rows.Count>0)
            {
                GridView1.DataSource = dt1;
                GridView1.DataBind();
            }
            else
            {
                // EmptyDataText is set only on this branch, so the grid shows the message only
                // after a subject with no questions.
                GridView1.EmptyDataText = "No question found..!!";
                GridView1.DataSource = null;
                GridView1.DataBind();
            }
            
        }

        /// <summary>
        /// Sets each row's box to the header box's state and calls chkstu_CheckedChanged after
        /// every row. Each call re-totals the whole grid, so the totals after the last row are the
        /// ones shown.
        /// </summary>
        protected void chkstuall_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chkall = (CheckBox)this.GridView1.HeaderRow.FindControl("checkall");

            foreach (GridViewRow gvrow in GridView1.Rows)
            {
                CheckBox chkbox = (CheckBox)gvrow.Cells[0].FindControl("chkselected");
                if (chkall.Checked)
                {

                    chkbox.Checked = true;
                    chkstu_CheckedChanged(chkbox, null);
                }
                else
                {
                    chkbox.Checked = false;
                    chkstu_CheckedChanged(chkbox, null);
                }
            }
        }

        /// <summary>
        /// Counts only rows that are both checked and enabled, so disabled rows are left out. For
        /// example, checked rows worth 2 and 3 plus a checked but disabled row worth 1.5 give 2
        /// questions and 5 marks.
        /// </summary>
        protected void chkstu_CheckedChanged(object sender, EventArgs e)
        {
            int countques = 0;
            decimal mark = 0;
            foreach (GridViewRow gvrow in GridView1.Rows)
            {
                Label lblmarks = (Label)gvrow.Cells[3].FindControl("lblprogram2");
                CheckBox chkbox = (CheckBox)gvrow.Cells[0].FindControl("chkselected");
                if (chkbox.Checked)
                {
                    if (chkbox.Enabled)
                    {
                        countques++;
                        mark = mark + Convert.ToDecimal(lblmarks.Text);
                    }
                }
            }

            lbltotalques.Text = countques.ToString();
            lbltotalmarks.Text = mark.ToString();
        }
        private bool Check_Existing_Of_Question(string Qid)
        {
            bool chk = false;
            int value = mh.Check_Question_Exist_In_Mapp(Qid, "@OutVal");

            if (value > 0)
            {

                chk = true;
            }

            return chk;
        }
        /// <summary>
        /// True when the lookup returns a positive count; pop_previous_data uses it to mark a row
        /// as checked while keeping it editable.
        /// </summary>
        private bool Check_Existing_Of_Question_Subject(string Qid,int subjectid)
        {
            bool chk = false;
            int value = mh.Check_Question_Exist_In_Subject(Qid,subjectid, "@OutVal");

            if (value > 0)
            {

                chk = true;
            }

            return chk;
        }
        /// <summary>
        /// True when the lookup returns a positive count; pop_previous_data uses it to mark a row
        /// as checked and locked.
        /// </summary>
        private bool Check_Not_Existing_Of_Question_Subject(string Qid, int subjectid)
        {
            bool chk = false;
            int value = mh.Check_Question_Not_Exist_In_Subject(Qid, subjectid, "@OutVal");

            if (value > 0)
            {

                chk = true;
            }

            return chk;
        }
        /// <summary>
        /// Turns a cell or selected value into text with its single quotes doubled, so O'Neil stays
        /// inside the quoted SQL literal. Convert.ToString gives "" for null and for DBNull.
        /// </summary>
        private static string Esc(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            int no = 0;
             // First pass: for each mapping row of the source subject, a target mapping row with
             // the same question id is added unless one already exists.
             DataTable dt2nd = fn.display("select * from Mapp_Subject_Question_Details where SubjectId='" + Esc(ddlsubject.SelectedValue) + "'");
            int rowcount = dt2nd.Rows.Count;
            if(rowcount>0)
            {
               
                for (int i = dt2nd.Rows.Count - 1; i >= 0; i--)
                {
                    DataTable dtexist = fn.display("select * from Mapp_Subject_Question_Details where SubjectId='" + Esc(ddlsubject2.SelectedValue) + "' and QuestionId='"+Esc(dt2nd.Rows[i]["QuestionId"])+"'");
                    if(dtexist.Rows.Count>0)
                    {
                    }
                    else
                    { 
                     // The insert names no columns, so its values must follow the table's column
                     // order: subject id, then question id.
                     fn.ExecuteNonQuery("insert into Mapp_Subject_Question_Details values('" + Esc(ddlsubject2.SelectedValue) + "','" + Esc(dt2nd.Rows[i]["QuestionId"]) + "')");
                    }
                }
            }
            // Second pass: question rows of the source subject are copied unless the target
            // subject already has a row with that QuestionId.
            DataTable dt = fn.display("select * from Master_tblQuestion where sid='" + Esc(ddlsubject.SelectedValue) + "'");
            int rcount = dt.Rows.Count;
            if (rcount > 0)
            {
               
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    DataTable dtexist = fn.display("select * from Master_tblQuestion where sid='" + Esc(ddlsubject2.SelectedValue) + "' and QuestionId='" + Esc(dt.Rows[i]["QuestionId"]) + "'");
                    if (dtexist.Rows.Count > 0)
                    {
                    }
                    else
                    {
                        string qnew = "";
                        // All sixteen values are copied positionally in the table's column order.
                        // Only sid is replaced by the target subject, so each copy keeps its
                        // source QuestionId.
                        qnew = "'" + Esc(dt.Rows[i]["QuestionId"]) + "','" + Esc(dt.Rows[i]["Question"]) + "','" + Esc(dt.Rows[i]["NoofOption"]) + "','" + Esc(dt.Rows[i]["Noofanswer"]) + "',";
                        qnew = qnew + "'" + Esc(dt.Rows[i]["Explanation"]) + "','" + Esc(dt.Rows[i]["Hint"]) + "','" + Esc(dt.Rows[i]["Marks"]) + "','" + Esc(dt.Rows[i]["NegMarks"]) + "',";
                        qnew = qnew + "'" + Esc(dt.Rows[i]["DLevel"]) + "','" + Esc(dt.Rows[i]["Status"]) + "','" + Esc(dt.Rows[i]["Options"]) + "','" + Esc(dt.Rows[i]["Answers"]) + "',";
                        qnew = qnew + "'" + Esc(dt.Rows[i]["ParagraphId"]) + "','" + Esc(dt.Rows[i]["Type"]) + "','" + Esc(ddlsubject2.SelectedValue) + "','" + Esc(dt.Rows[i]["qtype"]) + "'";
                        fn.ExecuteNonQuery("insert into Master_tblQuestion values(" + qnew + ")");
                        no++;
                    }
                    
                }
            }
            // Counts only question rows inserted. For example, a source of 10 questions with 4
            // already in the target reports "Saved 6". Choosing the same subject twice reports
            // "Saved 0".
            popmsg.Pop("IconInfo", "Saved " + no + "");
            btn_save_sassion.Text = "Save";
        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
               
                Label lblmessage1 = (Label)e.Row.FindControl("lblprogram");
              
                
                Image imgimage = (Image)e.Row.FindControl("Image1");
               
                

                // Question text containing ".jpg", ".jpeg" or ".png" is taken as an uploaded file
                // name and shown as an image. The check is case-sensitive, so ".JPG" is not
                // matched.
                if (lblmessage1.Text.Contains(".jpg") || lblmessage1.Text.Contains(".jpeg") || lblmessage1.Text.Contains(".png"))
                {
                    imgimage.Visible = true;
                    imgimage.ImageUrl = "~/Uploads/" + lblmessage1.Text.Trim();
                }

            }

           
        }
        /// <summary>
        /// Each row is reset to unchecked, enabled and without a delete button before two lookups
        /// per row. When both lookups are true, the second block runs last and leaves the box
        /// checked and disabled. The totals are then recomputed with the same rule as
        /// chkstu_CheckedChanged.
        /// </summary>
        private void pop_previous_data(int subid)
        {
            foreach (GridViewRow gvrow in GridView1.Rows)
            {

                Label lblsrno = (Label)gvrow.Cells[1].FindControl("lblsrno");
                ImageButton btn = (ImageButton)gvrow.Cells[0].FindControl("ImageButton1");
                bool exist= Check_Existing_Of_Question_Subject(lblsrno.Text.Trim(),subid);
                bool notexist = Check_Not_Existing_Of_Question_Subject(lblsrno.Text.Trim(), subid);
                CheckBox chk = (CheckBox)gvrow.Cells[0].FindControl("chkselected");
                chk.Enabled = true;
                chk.Checked = false;
                btn.Visible = false;
                if (exist == true)
                {
                    btn.Visible = true;
                    chk.Enabled = true;
                    chk.Checked = true;
                }
                if (notexist == true)
                {
                    btn.Visible = true;
                    chk.Checked = true;
                    chk.Enabled = false;
                }
                

            }
            if (mh.Check_Subject_Exist_In_Mapp(subid, "@OutVal") == 0)
            {
                btn_save_sassion.Text = "Save";
            }
            else
            {
                btn_save_sassion.Text = "Save";
            }
            int countques = 0;
            decimal mark = 0;
            foreach (GridViewRow gvrow in GridView1.Rows)
            {
                Label lblmarks = (Label)gvrow.Cells[3].FindControl("lblprogram2");
                CheckBox chkbox = (CheckBox)gvrow.Cells[0].FindControl("chkselected");
                if (chkbox.Checked)
                {
                    if (chkbox.Enabled)
                    {
                        countques++;
                        mark = mark + Convert.ToDecimal(lblmarks.Text);
                    }
                }
            }

            lbltotalques.Text = countques.ToString();
            lbltotalmarks.Text = mark.ToString();
        }

        protected void ddlsubject_SelectedIndexChanged(object sender, EventArgs e)
        {
            // True whenever the list has any items. popquestion must run before pop_previous_data,
            // because the latter walks the rows it binds.
            if (ddlsubject.SelectedIndex >= 0)
            {
                mh.GetId_of_subject(ddlsubject.SelectedItem.Text, "@OutVal");
                popquestion();
                pop_previous_data(Convert.ToInt32(ddlsubject.SelectedValue));
            }
        }

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
          
        }

        /// <summary>
        /// The subject id is fetched before the removal call and is used afterwards both to refresh
        /// the stored totals and to redo the row states. The rows are redone even if removal
        /// returns false.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "delete")
            {
                int subidnew = mh.Get_SubjectId_by_QuestionId(e.CommandArgument.ToString(), "@OutVal");
                bool chkdel = mh.Remove_Question_ByQuestionId(e.CommandArgument.ToString());
                if (chkdel == true)
                {
                    string oldmarks = mh.Get_Total_Ques_Marks_By_SubId(subidnew, "@Outval");
                    // The totals come back as "count#marks". For example, "12#30.5" gives 12
                    // questions and 30.5 marks, which go to the subject head and the two labels.
                    if (oldmarks.Contains('#'))
                    {
                        String[] spearator = { "#" };
                        String[] strlist = oldmarks.Split(spearator, StringSplitOptions.None);
                        int totalquesold = Convert.ToInt32(strlist[0]);
                        decimal totalmarksold = Convert.ToDecimal(strlist[1]);
                        mh.Mapp_Update_Subject_Question_Head(subidnew, totalquesold, totalmarksold);
                        lbltotalmarks.Text = totalmarksold.ToString();
                        lbltotalques.Text = totalquesold.ToString();
                    }
                }
                  pop_previous_data(subidnew);
            }
        }

        /// <summary>
        /// Shows the selected source subject id whenever the list's selection changes.
        /// </summary>
        protected void ddlsubject_TextChanged(object sender, EventArgs e)
        {
            lblsubid_1.Text = ddlsubject.SelectedValue;
        }

        /// <summary>
        /// Shows the selected target subject id whenever that list's selection changes.
        /// </summary>
        protected void ddlsubject2_TextChanged(object sender, EventArgs e)
        {
            lblsubid_2.Text = ddlsubject2.SelectedValue;
        }
    }
}
