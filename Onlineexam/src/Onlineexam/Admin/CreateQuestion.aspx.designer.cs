namespace Onlineexam.Admin
{
    public partial class CreateQuestion
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlsubject;
        protected global::System.Web.UI.WebControls.DropDownList ddlqtype;
        protected global::System.Web.UI.WebControls.DropDownList ddltype;
        protected global::System.Web.UI.WebControls.DropDownList ddlparagraph;
        protected global::System.Web.UI.WebControls.TextBox txtquestion;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.TextBox txtoptions;
        protected global::System.Web.UI.WebControls.TextBox txtanswers;
        protected global::System.Web.UI.WebControls.TextBox txtexplanation;
        protected global::System.Web.UI.WebControls.TextBox txthint;
        protected global::System.Web.UI.WebControls.TextBox txtmarks;
        protected global::System.Web.UI.WebControls.TextBox txtnegmarks;
        protected global::System.Web.UI.WebControls.DropDownList ddllevel;
        protected global::System.Web.UI.WebControls.DropDownList ddlstatus;
        protected global::System.Web.UI.WebControls.Button btn_save_sassion;
        protected MessageBox popmsg;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
