namespace Onlineexam.Student
{
    public partial class AdmitCard
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label lblexamdt;
        protected global::System.Web.UI.WebControls.Label lblexamtime;
        protected global::System.Web.UI.WebControls.Label lblRegid;
        protected global::System.Web.UI.WebControls.Label lblnm;
        protected global::System.Web.UI.WebControls.Label lblfathernm;
        protected global::System.Web.UI.WebControls.Label lbldob;
        protected global::System.Web.UI.WebControls.Label lbladdress;
        protected global::System.Web.UI.WebControls.Label lblsubject1;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
