namespace RALVINIX.AdminPanel
{
    public partial class Map_2nd_set
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl span1;
        protected global::System.Web.UI.WebControls.DropDownList ddlsubject;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.Label lblsubid_1;
        protected global::System.Web.UI.WebControls.DropDownList ddlsubject2;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected global::System.Web.UI.WebControls.Label lblsubid_2;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        protected global::System.Web.UI.WebControls.Label lbltotalques;
        protected global::System.Web.UI.WebControls.Label lbltotalmarks;
        protected global::System.Web.UI.WebControls.Button btn_save_sassion;
        protected global::Onlineexam.MessageBox popmsg;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
    }
}
