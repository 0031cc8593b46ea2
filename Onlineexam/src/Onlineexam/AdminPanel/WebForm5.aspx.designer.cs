namespace Onlineexam.AdminPanel
{
    public partial class WebForm5
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl span1;
        protected global::System.Web.UI.WebControls.DropDownList ddlcourse;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.TextBox txtMarks;
        protected global::System.Web.UI.WebControls.Button btn_save_sassion;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected MessageBox popmsg;
    }
}
