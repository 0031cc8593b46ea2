/*
 * Both login handlers ignore the entered user name and password and redirect the browser to the
 * same fixed external site.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace RALVINIX
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnlogin_Click(object sender, EventArgs e)
        {
            Response.Redirect("http://youtube.com");
        }
        protected void btnlogin_Click1(object sender, EventArgs e)
        {
            Response.Redirect("http://youtube.com");
        }
    }
}
