namespace Onlineexam.Admin
{
    public partial class CreateParagraphQuestion
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl span1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.DropDownList ddlquestiontype;
        protected global::System.Web.UI.WebControls.Panel pnlimage;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload2;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator rfvimage;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.WebControls.Panel pnlparagraph;
        protected global::System.Web.UI.WebControls.TextBox txtintake;
        protected global::System.Web.UI.WebControls.Button btn_save_sassion;
        protected MessageBox popmsg;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
