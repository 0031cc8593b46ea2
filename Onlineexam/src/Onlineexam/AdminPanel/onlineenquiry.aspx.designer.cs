namespace Onlineexam.AdminPanel
{
    public partial class onlineenquiry
    {
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
