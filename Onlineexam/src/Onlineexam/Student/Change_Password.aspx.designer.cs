namespace Onlineexam.Student
{
    public partial class Change_Password
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl span1;
        protected global::System.Web.UI.WebControls.ChangePassword ChangePassword1;
        protected global::System.Web.UI.WebControls.Label lblMessage;
    }
}
