/*
 * Handles the password-change control by doing the change through StudentHandler and reporting the
 * outcome in lblMessage, and always cancels the control's built-in change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Onlineexam.Student
{
    public partial class Change_Password : System.Web.UI.Page
    {
        BAL.StudentHandler sh = new BAL.StudentHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void ChangePassword1_ChangingPassword(object sender, System.Web.UI.WebControls.LoginCancelEventArgs e)
        {
            // The comparison ignores case, so "Secret1" and "secret1" count as the same password
            // and are rejected.
            if (!(ChangePassword1.CurrentPassword.Equals(ChangePassword1.NewPassword, StringComparison.CurrentCultureIgnoreCase)))
            {

                // Requires AccessId_User in session; without it, ToString throws before any change
                // is tried.
                if (sh.Change_password(Session["AccessId_User"].ToString(),ChangePassword1.CurrentPassword,ChangePassword1.NewPassword))
                {
                    lblMessage.ForeColor = System.Drawing.Color.Green;
                    lblMessage.Text = "Password has been changed successfully.";
                
                }
                else
                {
                    lblMessage.ForeColor = System.Drawing.Color.Red;
                    lblMessage.Text = "Password does not match with our database records.";
                    
                }
            }
            else
            {
                lblMessage.ForeColor = System.Drawing.Color.Red;
                lblMessage.Text = "Old Password and New Password must not be equal.";
            }
            //Stop default process / change password.
            e.Cancel = true;


        }
    }
}
