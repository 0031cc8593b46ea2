/*
 * Guards every page that uses this master: a request with no admin access id in session goes to
 * the start page, and the logout link ends the session and goes there too.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public class adm_MasterPage : System.Web.UI.MasterPage
{
    protected HtmlLink theme;
    protected ContentPlaceHolder head;
    protected HtmlForm frm1;
    protected LinkButton LinkButton1;
    protected ContentPlaceHolder ContentPlaceHolder1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["AccessId_Admin"] == null)
        {
            Response.Redirect("~/Default.aspx");
        }
    }
    protected void LinkButton1_click(object sender, EventArgs e)
    {
        // The session is abandoned first, so the next load finds no access id and redirects again.
        Session.Abandon();
        Response.Redirect("~/Default.aspx");
    }
}
