namespace Onlineexam.Admin
{
    public partial class EditStudent
    {
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.Panel pnltotal;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Label lblregno;
        protected global::System.Web.UI.WebControls.HiddenField hdfreg;
        protected global::System.Web.UI.WebControls.TextBox txteditcourse;
        protected global::System.Web.UI.WebControls.TextBox txtamount;
        protected global::System.Web.UI.WebControls.TextBox txtstudentnm;
        protected global::System.Web.UI.WebControls.DropDownList ddlcategory;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator3;
        protected global::System.Web.UI.WebControls.TextBox txtfathernm;
        protected global::System.Web.UI.WebControls.TextBox txtFaoccu;
        protected global::System.Web.UI.WebControls.TextBox txtmothernm;
        protected global::System.Web.UI.WebControls.TextBox txtmooccu;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected global::System.Web.UI.WebControls.TextBox txtdob;
        protected global::System.Web.UI.WebControls.DropDownList ddlsex;
        protected global::System.Web.UI.WebControls.TextBox txtschoolname;
        protected global::System.Web.UI.WebControls.TextBox txtaffiliate;
        protected global::System.Web.UI.WebControls.TextBox txtstudentpreadd;
        protected global::System.Web.UI.WebControls.TextBox txtPinCode;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender4;
        protected global::System.Web.UI.WebControls.TextBox txtdistrict;
        protected global::System.Web.UI.WebControls.TextBox txtstate;
        protected global::System.Web.UI.WebControls.TextBox txtstudentpreresphone;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender6;
        protected global::System.Web.UI.WebControls.TextBox txtstudentpremobno;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender5;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator rfvMobil1;
        protected global::System.Web.UI.WebControls.TextBox txtstudentemail;
        protected global::System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
        protected global::System.Web.UI.WebControls.DropDownList ddlhowtoknow;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator4;
        protected global::System.Web.UI.WebControls.TextBox txt10thcgpa;
        protected global::System.Web.UI.WebControls.TextBox txtntse;
        protected global::System.Web.UI.WebControls.TextBox txtanyother;
        protected global::System.Web.UI.WebControls.HiddenField hdfphoto;
        protected global::System.Web.UI.WebControls.HiddenField hdfmarkshhet;
        protected global::System.Web.UI.WebControls.HiddenField hdfsign;
        protected global::System.Web.UI.WebControls.Panel pnlupload;
        protected global::System.Web.UI.WebControls.Image imgphoto;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Image imgmarkshhet;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload4;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
        protected global::System.Web.UI.WebControls.Panel pnlcaste;
        protected global::System.Web.UI.WebControls.Image imgsign;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload3;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected global::System.Web.UI.WebControls.LinkButton lnksubmit;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl span1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList ddlcourse;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected global::System.Web.UI.WebControls.LinkButton lnkconfirmfee;
        protected global::System.Web.UI.WebControls.LinkButton lnknotconfirmfee;
        protected global::System.Web.UI.WebControls.GridView GridView2;
        protected global::Onlineexam.MessageBox popmsg;
        protected global::System.Web.UI.WebControls.HiddenField HiddenField1;
        protected global::System.Web.UI.WebControls.Button btn_save_sassion;
    }
}
