namespace Onlineexam.Student
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
