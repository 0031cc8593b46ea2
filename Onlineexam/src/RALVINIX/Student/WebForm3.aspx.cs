/*
 * Shows the logged-in student's final result. On first load it takes the first row from getmarks
 * for the exam id and totals, fills the student's details, binds subject-wise marks into the grid
 * and sets a qualified or not qualified message. The export button renders Panel1 to HTML and
 * turns it into a PDF download with iTextSharp's HTMLWorker.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;



namespace RALVINIX.Student
{
    public partial class _finalresult : System.Web.UI.Page
    {
        BAL.MasterHandler mh = new BAL.MasterHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Redirect ends the response, so the session lookups below never see a null.
            if (Session["AccessId_user"] == null)
            {
                Response.Redirect("~/Default.aspx");
            }
    
           

            // Runs only on the first request; labels set here keep their text in view state across
            // postbacks such as the export.
            if (!IsPostBack)
            {

              
                string marks = "";
                string regno = Session["AccessId_User"].ToString();
                string eid = "";
                // The first row of getmarks decides the exam id and both totals shown.
                DataTable dt4 = mh.getmarks(regno);

                if (dt4.Rows.Count>0)
                    {

                eid = dt4.Rows[0]["ExamId"].ToString();
                lblfmarks.Text =dt4.Rows[0]["TotalMarks"].ToString();
                lblmobtain.Text = dt4.Rows[0]["FinalMarks"].ToString();

                

                DataTable dt = mh.getstudentinfo4result(regno, eid);
                if (dt.Rows.Count > 0)
                {
                    lblregno.Text = dt.Rows[0]["regno"].ToString();
                    lblname.Text = dt.Rows[0]["name"].ToString();
                    lblfname.Text = dt.Rows[0]["fname"].ToString();
                    lbldob.Text = dt.Rows[0]["dob"].ToString();
                    lblexdate.Text = Convert.ToDateTime(dt.Rows[0]["ExamDate"]).ToShortDateString();
                    lblextime.Text = dt.Rows[0]["ExamTime"].ToString();
                    lblcourse.Text = dt.Rows[0]["Course"].ToString();
                    // mmarks is the qualifying threshold; it stays empty if no student row is
                    // found.
                    marks = dt.Rows[0]["mmarks"].ToString();               

                
                
                }

                    }

                    else
                    {
                        // Without a marks row, the student is sent away before the grid or the
                        // verdict is worked out.
                        Response.Redirect("default.aspx");   
                    }




                // Uses the exam id from the first getmarks row, so subject marks and totals come
                // from the same exam.
                DataTable dt1 =mh.getsubjectwisemarks(regno, eid);



                GridView1.DataSource = dt1;
                GridView1.DataBind();


                // Qualified when obtained marks reach the threshold, e.g. 40 against 40 qualifies;
                // without a threshold no verdict is shown.
                if (marks != "")
                {
                    if (Convert.ToDecimal(lblmobtain.Text) >= Convert.ToDecimal(marks))
                    {
                        lblresultmsg.Text = "You Are Qualified";
                    }
                    else
                    {
                        lblresultmsg.Text = "You are Not Qualified";
                    }
                }



            }

        }

        public void Button1_Click(object sender, EventArgs e)
        {

        }
    





           /// <summary>
           /// An empty override stops ASP.NET from throwing when btnExport_Click renders Panel1,
           /// with its grid, outside the page's own form rendering.
           /// </summary>
           public override void VerifyRenderingInServerForm(Control control)
           {
               return;
           }

           private string photonm = "";
           protected void btnExport_Click(object sender, EventArgs e)
           {

               
               // Headers are set before any output so the browser saves the PDF as Panel.pdf.
               Response.ContentType = "application/pdf";
               Response.AddHeader("content-disposition", "attachment;filename=Panel.pdf");
               Response.Cache.SetCacheability(HttpCacheability.NoCache);



               StringWriter sw = new StringWriter();
               HtmlTextWriter hw = new HtmlTextWriter(sw);


               // The panel's HTML is captured into a string, then read back for HTMLWorker to
               // parse.
               Panel1.RenderControl(hw);
               StringReader sr = new StringReader(sw.ToString());
               // Same margins as the admit card export: 100 top, zero bottom.
               Document pdfDoc = new Document(PageSize.A4, 10f, 10f, 100f, 0f);
               HTMLWorker htmlparser = new HTMLWorker(pdfDoc);
               // Binding the writer to the response stream must happen before Open, so the parsed
               // content goes straight into the download.
               PdfWriter.GetInstance(pdfDoc, Response.OutputStream);
               pdfDoc.Open();
               htmlparser.Parse(sr);
               pdfDoc.Close();


               // Ends the response so no page markup follows the PDF bytes.
               Response.End();

           }
    }
}
