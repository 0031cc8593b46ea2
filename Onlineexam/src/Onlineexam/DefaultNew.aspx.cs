/*
 * Signs a user in from either of two credential box pairs and routes the user by role. Page_Load
 * copies the trimmed id and password into fields before btn_Click runs, so the click handler reads
 * those fields rather than the boxes. A successful admin or Teacher login stores the role and id
 * in session and goes to the admin panel. A user login stores the id, updates a chat status,
 * clears that id's earlier result rows and goes to the student area.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BAL;

namespace Onlineexam
{
    public partial class DefaultNew : System.Web.UI.Page
    {
        LogHandler kh = new LogHandler();
        Function fn = new Function();
        MasterHandler mh = new MasterHandler();

        string txtidentity = "";
        string txtpass = "";

        bool c = false;
        System.Web.SessionState.HttpSessionState objSession;
        System.Web.HttpResponse objResponse;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The first pair is used whenever its user name box is filled; otherwise the second
            // pair is used.
            if (txtusername.Text != "")
            {
                txtidentity = txtusername.Text.Trim();
                txtpass = txtpassword.Text.Trim();
            }
            else
            {
                txtidentity = txtusername2.Text.Trim();
                txtpass = txtpassword2.Text.Trim();
            }
        }

        protected void btn_Click(object sender, EventArgs e)
        {
            
            // The role is looked up first. Each branch below also needs Check_Login to return
            // nonzero, and the role text must match exactly, including case.
            string role = kh.Get_Log_Access_Role(txtidentity.Trim(), txtpass.Trim(), "@OutVal");
            if (Authenticate(txtidentity.Trim(), txtpass.Trim()) && role == "admin")
            {
                Session["user_type"] = "admin";
                Session["AccessId_Admin"] = txtidentity;
                Response.Redirect("~/AdminPanel/Default.aspx");
            }
            else if (Authenticate(txtidentity, txtpass) && role == "Teacher")
            {
                Session["user_type"] = "Teacher";
                Session["AccessId_Admin"] = txtidentity;
                Response.Redirect("~/AdminPanel/Default.aspx");
            }
            else if (Authenticate(txtidentity, txtpass) && role == "user")
            {

                Session["AccessId_User"] = txtidentity;
                mh.Mapp_Update_Status_Details_4_Chat(txtidentity.Trim());
                // Single quotes are doubled so that the id stays inside the SQL string literal.
                fn.ExecuteNonQuery("delete from tbl_FinalResult where regno='" + txtidentity.Trim().Replace("'", "''") + "'");
                fn.ExecuteNonQuery("delete from subjectwisemarks where regno='" + txtidentity.Trim().Replace("'", "''") + "'");
                Response.Redirect("~/Student/Default.aspx");
            }

            else
            {
                Label1.Text = "Id And/Or Password may be Incorrect !";
            }

        }

        /// <summary>
        /// Returns true for any nonzero payment status and false only for zero.
        /// </summary>
        private bool Status(string p1, string p2)
        {
            int test = kh.Check_Payment_Status(p1, p2, "@outVal");
            if (test != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Any nonzero result from Check_Login counts as a valid login.
        /// </summary>
        private bool Authenticate(string p1, string p2)
        {
            int test = kh.Check_Login(p1, p2, "@outVal");
            if (test != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
