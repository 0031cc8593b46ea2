/*
 * Loads the online enquiry table from MasterHandler and binds it to the grid on every request,
 * postbacks included.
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
    public partial class onlineenquiry : System.Web.UI.Page
    {
        BAL.MasterHandler mh = new BAL.MasterHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            DataTable dt = mh.get_online_enquiry();
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }
    }
}
