/*
 * On every request, rebinds the student grid filtered by the category dropdown's text. A row's
 * link click opens studentprint.aspx with that row's user id.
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
    public partial class WebForm8 : System.Web.UI.Page
    {
        BAL.MasterHandler mh = new BAL.MasterHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            DataTable dt = mh.studentdetails(ddlcategory.Text);
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            // The link sits in a cell inside the row, so its parent's parent is the GridViewRow,
            // and that row's index locates the lblUserid label.
            int i = ((GridViewRow)((LinkButton)sender).Parent.Parent).RowIndex;
            Label uid = (Label)GridView1.Rows[i].FindControl("lblUserid");
            Response.Redirect("studentprint.aspx?Userid=" + uid.Text);
        }
    }
}
