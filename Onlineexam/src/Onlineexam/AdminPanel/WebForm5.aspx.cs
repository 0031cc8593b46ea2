/*
 * On first load, fills a course dropdown and binds the merit list grid. When the button reads
 * Save, it stores a merit entry made of the chosen course and a marks value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;

namespace Onlineexam.AdminPanel
{
    public partial class WebForm5 : System.Web.UI.Page
    {
        BAL.MasterHandler mh = new BAL.MasterHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                popgrid();
            }
        }
        private void popgrid()
        {

            DataTable dt = mh.GetCourseDetails();
            // Items are appended without clearing, which relies on this method running only on the
            // first request. Each item is added by text alone, so its value equals its text, and
            // SelectedValue in the save handler is the course name.
            ddlcourse.Items.Add("Select");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddlcourse.Items.Add(dt.Rows[i]["Coursename"].ToString());
            }
            DataTable dt1 = mh.getmeritlist();
            if (dt1.Rows.Count > 0)
            {
                GridView1.DataSource = dt1;
                GridView1.DataBind();
            }
            else
            {
                GridView1.EmptyDataText = "No data available....";
                GridView1.DataSource = null;
                GridView1.DataBind();
            }
        }

        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            if (btn_save_sassion.Text == "Save")
            {
                // Only a true result from AddMeritList produces a message.
                if (mh.AddMeritList(ddlcourse.SelectedValue, txtMarks.Text))
                {
                    popmsg.Pop(MessageBox.IconInfo, "Saved");
                }
            }
               
           
        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }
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
