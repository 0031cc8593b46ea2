namespace Onlineexam.Admin
{
    public partial class Message_Create
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl span1;
        protected global::System.Web.UI.WebControls.DropDownList ddlcourse;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::CKEditor.NET.CKEditorControl ckdesc;
        protected global::System.Web.UI.WebControls.Button btn_save_sassion;
        protected MessageBox popmsg;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
