/*
 * Maps the students of one course for chat. Choosing a course lists its students in GridView2 and
 * pre-checks each one for which Get_Details_4_Chat_By_RegNo returns rows. Saving first calls
 * Mapp_Update_Details_4_Chat once for the course. It then calls Mapp_Add_Details_4_Chat for each
 * checked student and reports how many adds returned true.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BAL;
using System.Data;
using System.Data.SqlClient;

namespace Onlineexam.Admin
{
    public partial class Mapp_Chat_Student : System.Web.UI.Page
    {
        MasterHandler mh = new MasterHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                popcourse();
            }
        }
        void popcourse()
        {
            DataTable dt = mh.GetCourseDetails();
            ddlcourse.Items.Clear();
            // "Select" at index 0 is the placeholder that the save handler tests for.
            ddlcourse.Items.Add("Select");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddlcourse.Items.Add(dt.Rows[i]["Course"].ToString());
            }
        }
        void popgrid1()
        {
            DataTable dt = mh.Get_Student_Details_By_Course(mh.GetId_of_Course(ddlcourse.SelectedItem.Text, "@OutVal").ToString());
            if (dt.Rows.Count > 0)
            {
                GridView2.DataSource = dt;
                GridView2.DataBind();
            }
            else
            {
                GridView2.EmptyDataText = "No candidate found..!";
                GridView2.DataSource = null;
                GridView2.DataBind();
            }
        }

        protected void ddlcourse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid is bound before the loop because the rows it checks come from popgrid1. One
            // lookup is made per student row, and boxes with no match are left as bound.
            popgrid1();
            foreach (GridViewRow gr in GridView2.Rows)
            {
                Label lblstudent = (Label)gr.Cells[1].FindControl("lblprogram");
                CheckBox check = (CheckBox)gr.Cells[0].FindControl("chkselected");
                DataTable dt = mh.Get_Details_4_Chat_By_RegNo(lblstudent.Text.Trim());
                if (dt.Rows.Count > 0)
                {
                    check.Checked = true;
                }
            }
        }

        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            string course = string.Empty;
            // With the placeholder selected, course stays empty and is still passed to both calls
            // below.
            if (ddlcourse.SelectedIndex != 0)
            {
                course = mh.GetId_of_Course(ddlcourse.SelectedItem.Text.Trim(), "@OutVal").ToString();
            }
            int c = 0;
            // This runs once for the course before any add, whether or not any box is checked.
            mh.Mapp_Update_Details_4_Chat(course);
            foreach (GridViewRow gr in GridView2.Rows)
            {
                CheckBox ch = (CheckBox)gr.Cells[0].FindControl("chkselected");
                Label lbl = (Label)gr.Cells[1].FindControl("lblprogram");
                if (ch.Checked)
                {
                    if (mh.Mapp_Add_Details_4_Chat(course, lbl.Text.Trim()))
                    {
                        c++;
                    }
                }
            }
            popmsg.Visible = true;
            // The message shows the count of successful adds. For example, 5 checked rows with one
            // add returning false show "4 Saved".
            popmsg.Pop("IconInfo", c.ToString() + " Saved");

        }

        protected void checkall_CheckedChanged(object sender, EventArgs e)
        {
            // The header checkbox's state is copied to every row checkbox in GridView2.
            CheckBox ch = (CheckBox)GridView2.HeaderRow.FindControl("checkall");
            foreach (GridViewRow gr in GridView2.Rows)
            {
                CheckBox check = (CheckBox)gr.Cells[0].FindControl("chkselected");
                if (ch.Checked)
                {
                    check.Checked = true;
                }
                else
                {
                    check.Checked = false;
                }
            }
        }
    }
}
