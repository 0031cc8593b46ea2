using System;
using System.Web.UI;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Onlineexam.AdminPanel
{
    /// <summary>
    /// Page holding a class-name box, a save button, a grid and a message label. Nothing is bound
    /// or read on load.
    /// </summary>
    public class WebForm4 : System.Web.UI.Page
    {
        protected HtmlGenericControl span1;
        protected TextBox txtClass;
        protected Button btn_save_sassion;
        protected GridView GridView1;
        protected Label lblMessage;
        protected MessageBox popmsg;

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

        #region " Control Events "

        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            if (txtClass.Text.Trim() != string.Empty || txtClass.Text.Trim() != null)
            {
              string query=  txtClass.Text.Trim();
            }

        }

        #endregion
}
}
