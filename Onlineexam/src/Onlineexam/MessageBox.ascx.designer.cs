namespace Onlineexam
{
    public partial class MessageBox
    {
        protected global::System.Web.UI.WebControls.Panel pnlsuccess;
        protected global::System.Web.UI.WebControls.Label lblsmsg;
        protected global::System.Web.UI.WebControls.Panel pnlwaning;
        protected global::System.Web.UI.WebControls.Label lblwmsg;
        protected global::System.Web.UI.WebControls.Panel pnlerror;
        protected global::System.Web.UI.WebControls.Label lblemsg;
    }
}
