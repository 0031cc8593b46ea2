namespace Onlineexam.Admin
{
    public partial class TeachingDesk
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.DropDownList ddlcourse;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox2;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::System.Web.UI.Timer Timer1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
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
