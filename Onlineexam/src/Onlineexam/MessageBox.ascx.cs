/*
 * A message user control with success, warning and error panels. Pop shows one of these panels
 * with the given text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Onlineexam
{
    public partial class MessageBox : System.Web.UI.UserControl
    {
        /// <summary>
        /// These strings serve as mode keys, which Pop compares by value.
        /// </summary>
        public static string IconInfo = "IconInfo";
        public static string IconExc = "IconExc";
        public static string IconQues = "IconQues";
        public static string IconError = "IconError";

        public MessageBox()
        {
            this.Load += new EventHandler(Page_Load);
        }

        protected void Page_Load(object sender, EventArgs e)
        {


        }
        public void Pop(string Mode, string msg)
        {
            // All three panels are hidden first so that at most one shows. IconQues and any
            // unknown mode leave all three hidden.
            pnlsuccess.Visible = pnlwaning.Visible = pnlerror.Visible = false;
            if (Mode == IconInfo)
            {
                lblsmsg.Text = msg;
                pnlsuccess.Visible = true;
            }
            else if (Mode == IconExc)
            {
                lblwmsg.Text = msg;
                pnlwaning.Visible = true;
            }
            else if (Mode == IconError)
            {
                lblemsg.Text = msg;
                pnlerror.Visible = true;
            }
        }
    }
}
