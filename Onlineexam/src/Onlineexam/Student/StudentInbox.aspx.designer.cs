namespace Onlineexam.Student
{
    public partial class StudentInbox
    {
        protected global::System.Web.UI.WebControls.HyperLink quickcompose;
        protected global::System.Web.UI.WebControls.Label lblnew;
        protected global::System.Web.UI.WebControls.Panel pnlinbox;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.Panel pnlreply;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblsenderid;
        protected global::System.Web.UI.WebControls.Label lblsubjectid;
        protected global::System.Web.UI.WebControls.Label lblfrom;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label lblsubject;
        protected global::System.Web.UI.WebControls.Repeater Repeater2;
        protected global::System.Web.UI.WebControls.TextBox txtreply;
        protected global::System.Web.UI.WebControls.Button btnreply;
        protected global::Onlineexam.MessageBox popmsg;
    }
}
