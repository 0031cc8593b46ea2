/*
 * Lets any user whose session type is not Teacher pick an exam and mark which students' results
 * are published. Choosing an exam reloads the grid from MasterHandler and ticks each row whose
 * stored flag is P. Saving writes P for every ticked row and N for every other row. It then
 * reloads the grid, so the boxes show what was stored.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;


namespace Onlineexam.Admin
{
    public partial class Publish_Result : System.Web.UI.Page
    {
        BAL.MasterHandler mh = new BAL.MasterHandler();
        Function fn = new Function();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Teachers get a client alert that sends them to Default.aspx. If they still post
            // back, the server redirects them directly.
            if (Session["user_type"] != null && Convert.ToString(Session["user_type"]) == "Teacher")
            {
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "scrError", "alert('Not Allow ');location.href='Default.aspx'", true);
                if (Page.IsPostBack)
                {
                    Response.Redirect("Default.aspx");
                }
            }
            else
            {
                if (!Page.IsPostBack)
                {
                    popexam();
                }
            }

        }
        private void popexam()
        {
            DataTable dt = mh.GetExamDetails();
            // Clearing first stops repeated calls from duplicating entries. Please Select stays at
            // index 0, ahead of the exam names.
            ddlsubject.Items.Clear();
            ddlsubject.Items.Add("Please Select");

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddlsubject.Items.Add(dt.Rows[i]["Exam"].ToString());
            }
        }
        /*----------------------POP GRID---------------------------*/
        private void popgrid()
        {
            updaeexam();
            // The exam id is looked up from the selected item's text, so the dropdown text must
            // match an exam name exactly.
            GridView1.DataSource = mh.Get_Results_Details_By_ExamId(mh.Get_ExamId_ByExam(ddlsubject.SelectedItem.Text, "@OutVal"));
            GridView1.DataBind();
            foreach (GridViewRow row in GridView1.Rows)
            {
                Label lblY = (Label)row.Cells[0].FindControl("lblprogram953");
                CheckBox chk = (CheckBox)row.Cells[0].FindControl("chkselected");

                // The hidden label holds the stored publish flag. Only P ticks the box; any other
                // value leaves the box as it was bound.
                if (lblY.Text == "P")
                {
                    chk.Checked = true;

                }
            }
        }
        private void updaeexam()
        {
            // Single quotes in the exam name are doubled before it goes into the SQL text, so
            // O'Level becomes O''Level.
            fn.display("select * from Master_tblexam where exam='" + ddlsubject.SelectedItem.Text.Replace("'", "''") + "'");
        }

        // CheckBox click event to select all rows
        protected void checkall_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox ckbHeader = (CheckBox)GridView1.HeaderRow.FindControl("checkall");

            foreach (GridViewRow gr in GridView1.Rows)
            {
                CheckBox ckb = (CheckBox)gr.Cells[0].FindControl("chkselected");
                if (ckbHeader.Checked == true)
                {
                    ckb.Checked = true;
                    // The row handler is called directly with null event arguments, so it must not
                    // read e.
                    chkselected_CheckedChanged(ckb, null);
                }
                else
                {
                    ckb.Checked = false;
                    chkselected_CheckedChanged(ckb, null);

                }
            }
        }

        protected void chkselected_CheckedChanged(object sender, EventArgs e)
        {

        }
        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            // cnt grows for every row, ticked or not, so it counts the rows written. With 5 rows
            // and 2 ticked, 2 get P, 3 get N, and the message reads 5 Saved.
            int cnt = 0;
            foreach (GridViewRow gr in GridView1.Rows)
            {
                Label lblsrno = (Label)gr.Cells[1].FindControl("lblsrno");
                Label lblstudentid = (Label)gr.Cells[2].FindControl("lblstudentid");
                CheckBox chkSel = (CheckBox)gr.Cells[0].FindControl("chkselected");

                if (chkSel.Checked == true)
                {
                    mh.Update_Result_Publish_By_ExamId(lblsrno.Text, lblstudentid.Text, "P");
                    cnt++;
                }
                else
                {
                    mh.Update_Result_Publish_By_ExamId(lblsrno.Text, lblstudentid.Text, "N");
                    cnt++;
                }

            }
            popgrid();
            popmsg.Pop(MessageBox.IconInfo, cnt + " Saved");
        }
        protected void ddlsubject_SelectedIndexChanged(object sender, EventArgs e)
        {
            popgrid();
        }


        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {

        }
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
        }
    }
}
