namespace Onlineexam.AdminPanel
{
    public partial class onlinetestinfo
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::System.Web.UI.WebControls.TextBox txttestdt;
        protected global::System.Web.UI.WebControls.TextBox txttime;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender2;
        protected global::System.Web.UI.WebControls.TextBox txtlastdt;
        protected global::System.Web.UI.WebControls.TextBox txttestnm;
        protected global::System.Web.UI.WebControls.TextBox txttestfee;
        protected global::System.Web.UI.WebControls.TextBox txttestclass;
        protected global::System.Web.UI.WebControls.TextBox txttime2;
        protected global::System.Web.UI.WebControls.CheckBox CheckBox1;
        protected global::System.Web.UI.WebControls.Button btn_save_sassion;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected MessageBox popmsg;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
