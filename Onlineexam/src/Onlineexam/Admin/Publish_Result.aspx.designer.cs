namespace Onlineexam.Admin
{
    public partial class Publish_Result
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl span1;
        protected global::System.Web.UI.WebControls.DropDownList ddlsubject;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Button btn_save_sassion;
        protected MessageBox popmsg;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
    }
}
