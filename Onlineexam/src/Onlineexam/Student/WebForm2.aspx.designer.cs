namespace Onlineexam.Student
{
    public partial class WebForm2
    {
        protected global::System.Web.UI.WebControls.Panel pnlPerson;
        protected global::System.Web.UI.WebControls.Label lblexamdate;
        protected global::System.Web.UI.WebControls.Label lblexamtime;
        protected global::System.Web.UI.WebControls.DetailsView DetailsView1;
        protected global::System.Web.UI.WebControls.Button btnExport;
    }
}
