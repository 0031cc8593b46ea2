namespace Onlineexam.Admin
{
    public partial class CreateSubject
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl span1;
        protected global::System.Web.UI.WebControls.TextBox txtintake;
        protected global::System.Web.UI.WebControls.Button btn_save_sassion;
        protected global::Onlineexam.MessageBox popmsg;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
