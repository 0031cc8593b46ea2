namespace Onlineexam.AdminPanel
{
    public partial class WebForm9
    {
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.Button btnsubmit;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl msg;
    }
}
