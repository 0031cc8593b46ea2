/*
 * Admin password change: handles the ChangePassword control's ChangingPassword event, checks that
 * the new password differs from the current one, and asks StudentHandler to change it for the
 * admin id in session, reporting the outcome in lblMessage.
 */
using System;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Onlineexam.Admin
{
    public class ChangePassword : System.Web.UI.Page
    {
        protected HtmlGenericControl span1;
        protected System.Web.UI.WebControls.ChangePassword ChangePassword1;
        protected Label lblMessage;

        #region " Page Load "
        BAL.StudentHandler sh = new BAL.StudentHandler();
        /// <summary>
        ///Here Page Lode funcation Default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {    //this section represents the page load, When page open , this peice of code is apply within.....


        }

        #endregion

        #region " User Define "
        protected void ChangePassword1_ChangingPassword(object sender, LoginCancelEventArgs e)
        {
            // The comparison ignores case under the current culture, so "abc" and "ABC" count as
            // the same password and are rejected.
            if (!ChangePassword1.CurrentPassword.Equals(ChangePassword1.NewPassword, StringComparison.CurrentCultureIgnoreCase))
            {
                // Without an admin session nothing is changed and no message is shown.
                if (Session["AccessId_Admin"] != null)
                {

                    if (sh.Change_password(Session["AccessId_Admin"].ToString(), ChangePassword1.CurrentPassword, ChangePassword1.NewPassword) == true)
                    {
                        lblMessage.ForeColor = System.Drawing.Color.Green;
                        lblMessage.Text = "Password has been changed successfully.";
                    }
                    else {
                        lblMessage.ForeColor = System.Drawing.Color.Red;
                        lblMessage.Text = "Password does not match with our database records.";
                    }

                }
            }
            else
            {
                lblMessage.ForeColor = System.Drawing.Color.Red;
                lblMessage.Text = "Old Password and New Password must not be equal.";
            }
            // Always cancelled, so the control's own membership change never runs; the handler
            // call above is the only change made.
            e.Cancel = true;

        }

        #endregion 
    }
}
