/*
 * Shows the logged-in student's admit card in a DetailsView with exam date and time labels, and
 * exports the pnlPerson panel as a downloadable PDF. Page_Load sends visitors without an
 * AccessId_User session to the home page, then binds the card data on the first request only.
 * btnExport_Click renders the panel to HTML and converts it with iTextSharp's HTMLWorker.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;

namespace  Onlineexam.Student
{
    public partial class WebForm2 : System.Web.UI.Page
    {
        BAL.MasterHandler mh = new BAL.MasterHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AccessId_User"] == null)
            {
                // Response.Redirect with one argument ends the response, so the session read below
                // never runs for such visitors.
                Response.Redirect("~/Default.aspx");
            }

            if (!IsPostBack)
            {
                string regno = Session["AccessId_User"].ToString();
                DataTable dt = mh.getadmitcard(regno);
                // A student with no exam has no admit card row; the labels stay empty.
                if (dt.Rows.Count > 0)
                {
                    lblexamdate.Text = dt.Rows[0]["ExamDate"].ToString();
                    lblexamtime.Text = dt.Rows[0]["ExamTime"].ToString();
                }
                
                DetailsView1.DataSource = dt;
                DetailsView1.DataBind();


                
            
            
            
            }


        }

        /// <summary>
        /// The empty override skips the check that server controls are rendered inside a server
        /// form; without it, RenderControl on the panel would fail for controls such as the
        /// DetailsView.
        /// </summary>
        public override void VerifyRenderingInServerForm(Control control)
        {
        }

        protected void btnExport_Click(object sender, EventArgs e)
        {
            Response.ContentType = "application/pdf";
            Response.AddHeader("content-disposition", "attachment;filename=Panel.pdf");
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            
            
            
            StringWriter sw = new StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(sw);

            
            pnlPerson.RenderControl(hw);
            
            
            StringReader sr = new StringReader(sw.ToString());
            // The 100-point top margin pushes the converted HTML well down the first page.
            Document pdfDoc = new Document(PageSize.A4, 10f, 10f, 100f, 0f);
            HTMLWorker htmlparser = new HTMLWorker(pdfDoc);
            PdfWriter.GetInstance(pdfDoc, Response.OutputStream);
            pdfDoc.Open();
            htmlparser.Parse(sr);
            pdfDoc.Close();


            Response.End();


            DetailsView1.AllowPaging = true;
                                                 
            string regno = Session["AccessId_User"].ToString();
            DataTable dt = mh.getadmitcard(regno);
            DetailsView1.DataSource = dt;
            DetailsView1.DataBind();
                   
           
        }
    }
}
