namespace Onlineexam.Student
{
    public partial class Student_Report
    {
        protected global::System.Web.UI.WebControls.GridView gv1;
        protected global::System.Web.UI.WebControls.Label lbltotalques;
        protected global::System.Web.UI.WebControls.Label lblanswerd;
        protected global::System.Web.UI.WebControls.Label lblnotans;
        protected global::System.Web.UI.WebControls.Label lblfinalmark;
        protected global::System.Web.UI.WebControls.Label lbltotalmark;
    }
}
