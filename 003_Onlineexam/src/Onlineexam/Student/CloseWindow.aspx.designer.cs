namespace Onlineexam.Student
{
    public partial class TeStkEYa
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
