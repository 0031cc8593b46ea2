/*
 * Shows the logged-in student's admit card and exports it as a PDF. Page_Load sends visitors
 * without a session id to Default.aspx. On first load it fills the labels and photo from the first
 * row getadmitcard returns. btnExport_Click renders Panel1 to HTML and turns it into a
 * downloadable PDF with iTextSharp's HTMLWorker.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BAL;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using System.Drawing.Imaging;
namespace Onlineexam
{
    public partial class admitcard : System.Web.UI.Page
    {
        MasterHandler mh = new MasterHandler();
        string photonm = "";

        protected void Page_Load(object sender, EventArgs e)
        {


            // Response.Redirect with its default arguments ends the request, so a visitor without
            // a session never reaches the code below.
            if (Session["AccessId_user"] == null)
            {
                Response.Redirect("~/Default.aspx");
            }
            if (!IsPostBack)
            {

                string regno = Session["AccessId_User"].ToString();
                DataTable dt1 = mh.getadmitcard(regno);
                // With no row, the labels and photo keep their markup defaults.
                if (dt1.Rows.Count > 0)
                {
                    lblregno.Text = dt1.Rows[0]["regno"].ToString();
                    lblname.Text = dt1.Rows[0]["name"].ToString();
                    lblfname.Text = dt1.Rows[0]["fname"].ToString();
                    lbldob.Text = dt1.Rows[0]["dob"].ToString();
                    // Only the date part is shown, in the server culture's short format; a DBNull
                    // or unparsable value throws.
                    lblexdate.Text = Convert.ToDateTime(dt1.Rows[0]["ExamDate"]).ToShortDateString();
                    lblextime.Text = dt1.Rows[0]["ExamTime"].ToString();
                    photo.Height = 150;
                    photo.Width = 150;
                    // The URL is the StudPhotoUrl setting followed directly by the stored file
                    // name, so any separator must be part of the setting.
                    photo.ImageUrl = System.Configuration.ConfigurationManager.AppSettings["StudPhotoUrl"] + dt1.Rows[0]["Photo"].ToString();
                }

            }
        }

        
        public void Button1_Click(object sender, EventArgs e)
        {


        }

       
        public override void VerifyRenderingInServerForm(Control control)
        {
            //required to avoid the runtime error: "  
            //Control 'GridView1' of type 'GridView' must be placed inside a form tag with runat=server."  
        }


        protected void btnExport_Click(object sender, EventArgs e)
        {
        
                
             
                Response.ContentType = "application/pdf";
                Response.AddHeader("content-disposition", "attachment;filename=Panel.pdf");
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                StringWriter sw = new StringWriter();
                HtmlTextWriter hw = new HtmlTextWriter(sw);
                Panel1.RenderControl(hw);
                StringReader sr = new StringReader(sw.ToString());
                iTextSharp.text.Document pdfDoc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 10f, 10f, 100f, 0f);
                iTextSharp.text.html.simpleparser.HTMLWorker htmlparser = new iTextSharp.text.html.simpleparser.HTMLWorker(pdfDoc);
                // The PDF streams into the response, and Response.End then keeps the page's own
                // HTML from being appended after it.
                iTextSharp.text.pdf.PdfWriter.GetInstance(pdfDoc, Response.OutputStream);
                pdfDoc.Open();
                htmlparser.Parse(sr);
                pdfDoc.Close();
                Response.End();
            

        }
        
    }
}
