namespace Onlineexam.AdminPanel
{
    public partial class WebForm8
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlcategory;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
