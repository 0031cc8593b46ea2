namespace RALVINIX
{
    public partial class Login
    {
        protected global::System.Web.UI.HtmlControls.HtmlLink theme;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox txtusername;
        protected global::System.Web.UI.WebControls.TextBox txtpassword;
        protected global::System.Web.UI.WebControls.Button btnlogin;
    }
}
