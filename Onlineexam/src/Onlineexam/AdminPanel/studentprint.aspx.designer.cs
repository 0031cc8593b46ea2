namespace Onlineexam.AdminPanel
{
    public partial class studentprint
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label lbltest;
        protected global::System.Web.UI.WebControls.Label lblreg;
        protected global::System.Web.UI.WebControls.Label lbldt;
        protected global::System.Web.UI.WebControls.Label lblstname;
        protected global::System.Web.UI.WebControls.Label lblfathname;
        protected global::System.Web.UI.WebControls.Label lblcon;
        protected global::System.Web.UI.WebControls.Label lbladd;
        protected global::System.Web.UI.WebControls.Label lblschool;
        protected global::System.Web.UI.WebControls.Label lblcgpa;
        protected global::System.Web.UI.WebControls.Label lblclass;
        protected global::System.Web.UI.WebControls.Label lblcrs;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
    }
}
