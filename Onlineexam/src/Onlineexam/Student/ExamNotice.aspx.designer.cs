namespace Onlineexam.Student
{
    public partial class ExamNotice
    {
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox exam_chkbox;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
