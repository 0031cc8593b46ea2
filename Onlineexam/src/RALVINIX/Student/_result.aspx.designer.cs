namespace RALVINIX.Student
{
    public partial class _result
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Label lblexname;
        protected global::System.Web.UI.WebControls.Label lblexdate;
        protected global::System.Web.UI.WebControls.Label lblextime;
        protected global::System.Web.UI.WebControls.Label lblcourse;
        protected global::System.Web.UI.WebControls.Label lblregno;
        protected global::System.Web.UI.WebControls.Label lblname;
        protected global::System.Web.UI.WebControls.Label lblfname;
        protected global::System.Web.UI.WebControls.Label lbldob;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Label lblfmarks;
        protected global::System.Web.UI.WebControls.Label lblmobtain;
        protected global::System.Web.UI.WebControls.Label lblresultmsg;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
    }
}
