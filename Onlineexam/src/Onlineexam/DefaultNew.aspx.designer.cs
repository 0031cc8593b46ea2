namespace Onlineexam
{
    public partial class DefaultNew
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txtusername;
        protected global::System.Web.UI.WebControls.TextBox txtpassword;
        protected global::System.Web.UI.WebControls.Button btn;
        protected global::System.Web.UI.WebControls.TextBox txtusername2;
        protected global::System.Web.UI.WebControls.TextBox txtpassword2;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
