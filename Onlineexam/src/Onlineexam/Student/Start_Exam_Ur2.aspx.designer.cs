namespace Onlineexam.Student
{
    public partial class Start_Exam_Ur2
    {
        protected global::System.Web.UI.WebControls.Label lblqno;
        protected global::System.Web.UI.WebControls.Label lblsubid;
        protected global::System.Web.UI.WebControls.Label lblInfo;
        protected global::System.Web.UI.WebControls.Repeater rep_subjects;
        protected global::System.Web.UI.WebControls.Label lblquestionno;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Repeater rep_question;
        protected global::System.Web.UI.WebControls.HiddenField hdf_total;
        protected global::System.Web.UI.WebControls.Button btnbprev;
        protected global::System.Web.UI.WebControls.Button btnbmark;
        protected global::System.Web.UI.WebControls.Button btnbnex;
        protected global::System.Web.UI.WebControls.Button btnfinish;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.Timer Timer1;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::Tittle.PercentageComplete PercentageComplete1;
        protected global::System.Web.UI.WebControls.Label lblsubject;
        protected global::System.Web.UI.WebControls.Repeater rep_question_pallete;
        protected global::System.Web.UI.WebControls.Repeater rep_single;
        protected global::System.Web.UI.WebControls.Repeater rep_multi;
        protected global::System.Web.UI.WebControls.Repeater rep_int;
        protected global::AjaxControlToolkit.AnimationExtender ae;
        protected MessageBox popmsg;
    }
}
