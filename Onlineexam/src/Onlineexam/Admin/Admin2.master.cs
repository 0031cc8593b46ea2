using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Onlineexam.Admin
{
    /// <summary>
    /// Bare master page for admin screens. It supplies a theme link and content placeholders and
    /// runs no code on load.
    /// </summary>
    public class Admin2 : System.Web.UI.MasterPage
    {
        protected HtmlLink theme;
        protected ContentPlaceHolder head;
        protected ContentPlaceHolder ContentPlaceHolder1;

        #region " Page Load "

        /// <summary>
        ///Here Page Lode funcation Default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {    //this section represents the page load, When page open , this peice of code is apply within.....
        }

        #endregion

    }
}
