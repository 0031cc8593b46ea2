namespace RALVINIX.AdminPanel
{
    public partial class CreateExam2
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl span1;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender3;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender4;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender5;
        protected global::System.Web.UI.WebControls.Label lblexid;
        protected global::System.Web.UI.WebControls.TextBox txtexamnm;
        protected global::System.Web.UI.WebControls.TextBox txtnoofquestion;
        protected global::System.Web.UI.WebControls.TextBox txttotalmark;
        protected global::System.Web.UI.WebControls.TextBox txtpassper;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::System.Web.UI.WebControls.TextBox txtexamdt;
        protected global::MKB.TimePicker.TimeSelector TimeSelector1;
        protected global::System.Web.UI.WebControls.TextBox txtduration;
        protected global::System.Web.UI.WebControls.TextBox txtattempts;
        protected global::System.Web.UI.WebControls.TextBox txtvalidity;
        protected global::System.Web.UI.WebControls.TextBox txtexamcenter;
        protected global::System.Web.UI.WebControls.Panel pnlparagraph;
        protected global::CKEditor.NET.CKEditorControl ckdesc;
        protected global::System.Web.UI.WebControls.Button btn_save_sassion;
        protected global::Onlineexam.MessageBox popmsg;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
