namespace RALVINIX.AdminPanel
{
    public partial class recalculate
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlexam;
        protected global::System.Web.UI.WebControls.TextBox txtregno;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::Onlineexam.MessageBox popmsg;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.GridView GridView2;
    }
}
