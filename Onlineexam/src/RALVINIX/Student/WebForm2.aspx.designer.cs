namespace RALVINIX.Student
{
    public partial class WebForm2
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater rep_question;
        protected global::System.Web.UI.WebControls.Button btnbprev;
        protected global::System.Web.UI.WebControls.Button btnbmark;
        protected global::System.Web.UI.WebControls.Button btnbnex;
        protected global::System.Web.UI.WebControls.Button btnfinish;
    }
}
