namespace Onlineexam.Admin
{
    public partial class Create_AdmiT_Card
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl span1;
        protected global::System.Web.UI.WebControls.TextBox txttitle;
        protected global::System.Web.UI.WebControls.TextBox txtdate;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::System.Web.UI.WebControls.Panel pnlimage;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvimage;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList ddlcourse;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.GridView GridView2;
        protected global::Onlineexam.MessageBox popmsg;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.Button btn_save_sassion;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
