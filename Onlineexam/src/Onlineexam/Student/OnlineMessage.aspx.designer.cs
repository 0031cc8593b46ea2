namespace Onlineexam.Student
{
    public partial class OnlineMessage
    {
        protected global::System.Web.UI.WebControls.HyperLink quickcompose;
        protected global::System.Web.UI.WebControls.Label lblnew;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected MessageBox popmsg;
        protected global::System.Web.UI.WebControls.Label lblteachernm;
        protected global::System.Web.UI.WebControls.Label lblteacherid;
        protected global::System.Web.UI.WebControls.TextBox txtsubject;
        protected global::System.Web.UI.WebControls.TextBox txtquestion;
        protected global::System.Web.UI.WebControls.Button btnsend;
    }
}
