/*
 * Master page for student pages. It sends users without a session login to Default.aspx. Logging
 * out marks the user offline for chat, ends the session and returns to Default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BAL;

public partial class stu_MasterPage : System.Web.UI.MasterPage
{
    MasterHandler mh = new MasterHandler();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["AccessId_User"] == null)
        {
            Response.Redirect("~/Default.aspx");
        }
    }
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        // This must run before Session.Abandon, while the user id can still be read.
        mh.Mapp_Update_Status_4Off_Details_4_Chat(Session["AccessId_User"].ToString());
        Session.Abandon();
        Response.Redirect("~/Default.aspx");
    }
}
