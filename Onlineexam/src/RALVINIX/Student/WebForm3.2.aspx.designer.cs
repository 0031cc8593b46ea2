namespace RALVINIX.Student
{
    public partial class WebForm3
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
