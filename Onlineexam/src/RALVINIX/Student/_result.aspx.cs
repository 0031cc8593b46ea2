/*
 * Builds a student's result sheet from the first marks row for the registration number in the
 * session. It fills student and exam details and a subject-wise marks grid, and decides qualified
 * or not by comparing the marks obtained with a pass mark. Export renders the result panel to HTML
 * and converts it into a downloadable PDF.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;
using BAL;

namespace RALVINIX.Student
{
    public partial class _result : System.Web.UI.Page
    {
        MasterHandler mh = new MasterHandler();
        string photonm = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["AccessId_user"] == null)
            {
                // Response.Redirect ends the response by default, so the code below does not run
                // without a session user.
                Response.Redirect("~/Default.aspx");
            }
            if (!IsPostBack)
            {
                string marks = "";
                string regno = Session["AccessId_User"].ToString();
                string examid = "";
                DataTable dt = mh.getmarks(regno);
                if (dt.Rows.Count > 0)
                {
                    // Only the first marks row is used, and its exam id selects the student
                    // details and the subject marks.
                    examid = dt.Rows[0]["ExamId"].ToString();
                    lblfmarks.Text = dt.Rows[0]["TotalMarks"].ToString();
                    lblmobtain.Text = dt.Rows[0]["FinalMarks"].ToString();
                    DataTable dt1 = mh.getstudentinfo4result(regno, examid);
                    if (dt1.Rows.Count > 0)
                    {
                        lblregno.Text = dt1.Rows[0]["regno"].ToString();
                        lblname.Text = dt1.Rows[0]["name"].ToString();
                        lblfname.Text = dt1.Rows[0]["fname"].ToString();
                        lbldob.Text = dt1.Rows[0]["dob"].ToString();
                        lblexdate.Text = Convert.ToDateTime(dt1.Rows[0]["ExamDate"]).ToShortDateString();
                        lblextime.Text = dt1.Rows[0]["ExamTime"].ToString();
                        lblcourse.Text = dt1.Rows[0]["Course"].ToString();
                        // The pass mark used for qualification comes from the student details row.
                        // If that row is missing, the mark stays empty and no result message is
                        // set.
                        marks = dt1.Rows[0]["mmarks"].ToString();
                    }
                }
                else
                {
                    Response.Redirect("default.aspx");
                }

                DataTable dt2 = mh.getsubjectwisemarks(regno,examid);
                GridView1.DataSource = dt2;
                GridView1.DataBind();

                if (marks != "")
                {
                    // Both values are parsed as decimals, and reaching the pass mark exactly
                    // counts as passing. For example, 40 obtained against a pass mark of 40 gives
                    // "You Are Qualified".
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
        /// This is left empty so that Panel1 can be rendered on its own during export without the
        /// runtime requiring a server form.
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
            Panel1.RenderControl(hw);
            StringReader sr = new StringReader(sw.ToString());
            // The page is A4, with margins of 10 points left and right, 100 points at the top and
            // 0 at the bottom.
            Document pdfDoc = new Document(PageSize.A4, 10f, 10f, 100f, 0f);
            HTMLWorker htmlparser = new HTMLWorker(pdfDoc);
            PdfWriter.GetInstance(pdfDoc, Response.OutputStream);
            pdfDoc.Open();
            htmlparser.Parse(sr);
            pdfDoc.Close();
            // Ending the response stops the normal page HTML from being appended after the PDF
            // bytes.
            Response.End();
        }
    }
}
