namespace Onlineexam.AdminPanel
{
    public partial class WebForm10
    {
        protected global::System.Web.UI.WebControls.FileUpload fileuplaod1;
        protected global::System.Web.UI.WebControls.Button button1;
        protected global::System.Web.UI.WebControls.Label label1;
        protected global::System.Web.UI.WebControls.Label labbel2;
        protected global::System.Web.UI.WebControls.Label label3;
    }
}
