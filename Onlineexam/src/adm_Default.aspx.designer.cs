public partial class adm_Default
{
    protected global::System.Web.UI.WebControls.Label txttotque;
    protected global::System.Web.UI.WebControls.Label txttotsub;
    protected global::System.Web.UI.WebControls.Label txttotstu;
    protected global::System.Web.UI.WebControls.Label txttotexam;
}
