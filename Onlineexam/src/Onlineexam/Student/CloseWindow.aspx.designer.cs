namespace Onlineexam.Student
{
    public partial class CloseWindow
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
