/*
 * Code-behind for a page with a form and a grid view; its load handler is empty, so no data is
 * bound here.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace RALVINIX.AdminPanel
{
    public class printquestion : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected GridView GridView1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
