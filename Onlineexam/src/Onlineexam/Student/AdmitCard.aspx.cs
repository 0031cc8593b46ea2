/*
 * Produces a candidate's hall ticket as a PDF by two separate routes. Button1_Click renders
 * Panel1's HTML and has iTextSharp's HTMLWorker turn it into a PDF that is streamed straight to
 * the browser. GenerateApplicationPdf calls GetPdfContentsAsMemoryStream to lay out header,
 * personal, exam, payment/application and signature tables from a string dictionary, using the
 * cell helpers. It then saves the bytes under ~/AdmitCard and returns the file name or a message.
 * GetCandidateDetails holds a loop that turns DataTable rows into that kind of dictionary, keyed
 * by column name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;

namespace Onlineexam.Student
{
    public partial class AdmitCard : System.Web.UI.Page
    {
        /// <summary>
        /// Not used by this page; the PDF helpers are static and take their data as arguments.
        /// </summary>
        BAL.StudentHandler sh = new BAL.StudentHandler();
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Strokes a straight segment on the writer's direct content, in absolute page points
        /// measured from the bottom-left corner, so it ignores the flowing table layout; the stroke
        /// colour stays set on the shared content byte afterwards.
        /// </summary>
        private static void DrawLine(PdfWriter writer, float x1, float y1, float x2, float y2, BaseColor color)
        {
            PdfContentByte contentByte = writer.DirectContent;
            contentByte.SetColorStroke(color);
            contentByte.MoveTo(x1, y1);
            contentByte.LineTo(x2, y2);
            contentByte.Stroke();
        }
        /// <summary>
        /// Wraps an already styled phrase; the white border hides cell edges on the white page, and
        /// zero top padding lets the address block start flush with the top of its column.
        /// </summary>
        private static PdfPCell PhraseCell(Phrase phrase, int align)
        {
            PdfPCell cell = new PdfPCell(phrase);
            cell.BorderColor = iTextSharp.text.BaseColor.WHITE;
            cell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell.HorizontalAlignment = align;
            cell.PaddingBottom = 2f;
            cell.PaddingTop = 0f;
            return cell;
        }
        /// <summary>
        /// The text in black, in the given size, weight and family.
        /// </summary>
        private static PdfPCell CreateCell(string text, int fontSize, int align, int fontWeight, string fontFamily)
        {
            Phrase phrase = new Phrase();
            phrase.Add(new Chunk(text, iTextSharp.text.FontFactory.GetFont(fontFamily, fontSize, fontWeight, iTextSharp.text.BaseColor.BLACK)));
            PdfPCell cell = new PdfPCell(phrase);

            // White borders make these cells look borderless; callers that want a visible box,
            // like the signature cells, set BorderColor back to black afterwards.
            cell.BorderColor = iTextSharp.text.BaseColor.WHITE;
            cell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell.HorizontalAlignment = align;
            cell.PaddingBottom = 2f;
            cell.PaddingTop = 2f;
            return cell;
        }
        /// <summary>
        /// Same as CreateCell, in white on a dark background.
        /// </summary>
        private static PdfPCell CreateHeaderCell(string text, int fontSize, int align, int fontWeight, string fontFamily)
        {
            Phrase phrase = new Phrase();
            phrase.Add(new Chunk(text, iTextSharp.text.FontFactory.GetFont(fontFamily, fontSize, fontWeight, iTextSharp.text.BaseColor.WHITE)));
            PdfPCell cell = new PdfPCell(phrase);
            cell.BackgroundColor = iTextSharp.text.BaseColor.DARK_GRAY;
            cell.BorderColor = iTextSharp.text.BaseColor.WHITE;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            cell.HorizontalAlignment = align;
            cell.PaddingBottom = 3.5f;
            cell.PaddingTop = 3.5f;
            return cell;
        }
        /// <summary>
        /// Server.MapPath resolves the path against the current request, so this needs a live
        /// HttpContext; a "~/" path starts at the application root, while "Images/Logo.png" or
        /// "../Uploads/" start from the requesting page's folder. The scale is a percentage, so 35
        /// draws the picture at 35% of its natural size.
        /// </summary>
        private static PdfPCell ImageCell(string path, float scale, int align)
        {
            iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(System.Web.HttpContext.Current.Server.MapPath(path));
            image.ScalePercent(scale);
            PdfPCell cell = new PdfPCell(image);

            cell.BorderColor = iTextSharp.text.BaseColor.WHITE;
            cell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            cell.HorizontalAlignment = align;
            cell.PaddingBottom = 0f;
            cell.PaddingTop = 0f;
            return cell;
        }
        /// <summary>
        /// Builds the hall ticket PDF in memory; any exception is passed on to the caller rather
        /// than a partial or empty stream returned.
        /// </summary>
        public static System.IO.MemoryStream GetPdfContentsAsMemoryStream(Dictionary<string, string> CandidateData)
        {
            // Every key read below (Photo, id, name, fathernm, fatheroccu, Course, dob, ExamDate,
            // ExamCenter, ExamTime, Signature) must be in the dictionary; a missing one makes the
            // indexer throw KeyNotFoundException, which the rethrow passes on.
            System.IO.MemoryStream imemory = new System.IO.MemoryStream();

            try
            {
                // A4 is 595 by 842 points, so the 15-point margins give doc.Left 15, doc.Right
                // 580, doc.Top 827 and doc.Bottom 15, which the border lines at the end use.
                Document doc = new Document(PageSize.A4, 15, 15, 15, 15);
                PdfWriter writer = PdfWriter.GetInstance(doc, imemory);
                doc.Open();


                // The relative widths 0.1, 0.8 and 0.1 split 500 points into 50, 400 and 50: logo,
                // address block, candidate photo. LockedWidth makes TotalWidth absolute rather
                // than a page percentage, and 500 fits in the 565 points between the margins.
                PdfPTable headerTable = new PdfPTable(3);
                headerTable.TotalWidth = 500;
                headerTable.LockedWidth = true;
                headerTable.SetWidths(new float[] { 0.1f, 0.8f, 0.1f });

                PdfPCell imageCell = ImageCell("Images/Logo.png", 35f, PdfPCell.ALIGN_CENTER);
                imageCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                headerTable.AddCell(imageCell);

                Phrase phrase = new Phrase();
                phrase.Add(new Chunk("CASTLEFORD\n",
                    iTextSharp.text.FontFactory.GetFont("Arial", 14, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                phrase.Add(new Chunk("CASTLEFORD ACADEMY OF LEARNING\n",
                    iTextSharp.text.FontFactory.GetFont("Arial", 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                phrase.Add(new Chunk("12, Market Road, Block - 7\n",
                    iTextSharp.text.FontFactory.GetFont("Arial", 9, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                phrase.Add(new Chunk("RIVERTON\n",
                    iTextSharp.text.FontFactory.GetFont("Arial", 9, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK)));
                phrase.Add(new Chunk("(SAMPLE EDUCATION CO)\n",
                    iTextSharp.text.FontFactory.GetFont("Arial", 9, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)));
                phrase.Add(new Chunk("Website:www.castleford.example\n" +
                    "Email:info@castleford.example, Ph.No.:0000000000, 0000000001\n" +
                    "Hall Ticket",
                    iTextSharp.text.FontFactory.GetFont("Arial", 9, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK)));

                PdfPCell phraseCell = PhraseCell(phrase, PdfPCell.ALIGN_CENTER);
                phraseCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                headerTable.AddCell(phraseCell);

                PdfPCell imageCell1 = ImageCell("~/Uploads/" + CandidateData["Photo"], 35f, PdfPCell.ALIGN_CENTER);
                imageCell1.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                headerTable.AddCell(imageCell1);

                doc.Add(headerTable);
                // The rule under the header sits a fixed 82 points below the top margin, from x 15
                // to 580, rather than being measured from the table, so it stays under the header
                // only while the header is no taller than that.
                DrawLine(writer, 15f, doc.Top - 82, doc.PageSize.Width - 15f, doc.Top - 82, iTextSharp.text.BaseColor.BLACK);
                doc.Add(new Phrase("\n"));

                // Four equal 125-point columns hold label, value, label, value; after the
                // full-width section bar, the twelve cells below fill exactly three rows.
                PdfPTable table = new PdfPTable(4);
                table.TotalWidth = 500;
                table.LockedWidth = true;

                PdfPCell cell;



                cell = CreateHeaderCell("Personal Details", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                cell.Colspan = 4;
                table.AddCell(cell);

                cell = CreateCell("Registration Id:", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                table.AddCell(cell);

                cell = CreateCell(CandidateData["id"], 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                table.AddCell(cell);

                cell = CreateCell("Name of Applicant:", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                table.AddCell(cell);

                cell = CreateCell(CandidateData["name"], 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                table.AddCell(cell);

                cell = CreateCell("Name of Father/Guardian:", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                table.AddCell(cell);

                cell = CreateCell(CandidateData["fathernm"], 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                table.AddCell(cell);

                cell = CreateCell("Occupation:", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                table.AddCell(cell);

                cell = CreateCell(CandidateData["fatheroccu"], 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                table.AddCell(cell);

                cell = CreateCell("Course Name:", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                table.AddCell(cell);

                cell = CreateCell(CandidateData["Course"], 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                table.AddCell(cell);

                cell = CreateCell("Date of Birth:", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                table.AddCell(cell);

                cell = CreateCell(CandidateData["dob"], 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                table.AddCell(cell);

                doc.Add(table);

                // Date and centre share the first row; the timing value spans three columns, so
                // the label plus the value fill the second row's four slots.
                PdfPTable EXTable = new PdfPTable(4);
                EXTable.TotalWidth = 500;
                EXTable.LockedWidth = true;

                PdfPCell cell4;

                cell4 = CreateHeaderCell("Exam Details", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                cell4.Colspan = 4;
                EXTable.AddCell(cell4);

                cell4 = CreateCell("Date of the Examination:", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                EXTable.AddCell(cell4);

                cell4 = CreateCell(CandidateData["ExamDate"], 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                EXTable.AddCell(cell4);

                cell4 = CreateCell("Centre of Examination:", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                EXTable.AddCell(cell4);

                cell4 = CreateCell(CandidateData["ExamCenter"], 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                EXTable.AddCell(cell4);

                cell4 = CreateCell("Timing:", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                EXTable.AddCell(cell4);

                cell4 = CreateCell(CandidateData["ExamTime"], 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                cell4.Colspan = 3;
                EXTable.AddCell(cell4);

                doc.Add(EXTable);

                // Two 250-point columns: first the header row, then the signature image under
                // Payment Details and the barcode under Application Details.
                PdfPTable PDTable = new PdfPTable(2);
                PDTable.TotalWidth = 500;
                PDTable.LockedWidth = true;

                PdfPCell cell3;

                cell3 = CreateHeaderCell("Payment Details", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                PDTable.AddCell(cell3);


                cell3 = CreateHeaderCell("Application Details", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                PDTable.AddCell(cell3);

                // "../Uploads/" climbs from the page's Student folder to the same Uploads folder
                // the photo uses; the black border frames the signature, unlike ImageCell's white
                // default.
                PdfPCell cell5 = ImageCell("../Uploads/" + CandidateData["Signature"].ToString(), 35, PdfPCell.ALIGN_CENTER);
                cell5.BorderColor = iTextSharp.text.BaseColor.BLACK;


                PDTable.AddCell(cell5);


                PdfContentByte cb1 = writer.DirectContent;

                // Code 39 of the registration id, with no asterisks in the printed text. X is the
                // narrow bar width in points and N is the wide-to-narrow ratio, so one character
                // of six narrow and three wide elements takes (6 + 3 × 2.2) × 0.9 = 11.34 points
                // plus a 0.9-point gap.
                Barcode39 code39ext = new Barcode39();
                code39ext.TextAlignment = Element.ALIGN_LEFT;
                code39ext.Code = CandidateData["id"];
                code39ext.StartStopText = false;
                code39ext.Extended = false;
                code39ext.BarHeight = 28;
                code39ext.Size = 12;
                code39ext.N = 2.2f;
                code39ext.Baseline = 12;
                code39ext.X = 0.9f;
                code39ext.CodeType = Barcode.CODE39;

                iTextSharp.text.Image img2 = code39ext.CreateImageWithBarcode(cb1, BaseColor.BLACK, BaseColor.BLACK);

                PDTable.AddCell(new PdfPCell(img2) { Padding = 4, HorizontalAlignment = PdfPCell.ALIGN_CENTER });



                doc.Add(PDTable);



                PdfPTable SIGNTable = new PdfPTable(2);
                SIGNTable.TotalWidth = 500;
                SIGNTable.LockedWidth = true;



                // The four leading line breaks leave blank room above the caption for a
                // handwritten signature, and bottom alignment keeps the caption on the box's lower
                // edge.
                PdfPCell cell8 = CreateCell("\n\n\n\nCandidate's Signature", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                cell8.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
                cell8.BorderColor = iTextSharp.text.BaseColor.BLACK;
                cell8.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                SIGNTable.AddCell(cell8);

                cell8 = CreateCell("\n\n\n\nSignature of Invigilator", 9, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                cell8.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
                cell8.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                cell8.BorderColor = iTextSharp.text.BaseColor.BLACK;
                SIGNTable.AddCell(cell8);

                // hh is the 12-hour clock, so tt adds AM/PM to tell 09:00 from 21:00.
                PdfPCell cell10 = CreateCell(String.Format("{0:dd-MM-yyyy hh:mm:ss tt}", DateTime.Now), 7, PdfPCell.ALIGN_LEFT, fontWeight: iTextSharp.text.Font.NORMAL, fontFamily: "Arial");
                cell10.VerticalAlignment = PdfPCell.ALIGN_BOTTOM;
                cell10.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                cell10.BorderColor = iTextSharp.text.BaseColor.BLACK;
                cell10.Colspan = 2;
                SIGNTable.AddCell(cell10);

                doc.Add(SIGNTable);



                // These four lines box the margin area from (15, 15) to (580, 827), on whichever
                // page is current after the last table was added.
                DrawLine(writer, doc.Left, doc.Top, doc.Right, doc.Top, iTextSharp.text.BaseColor.BLACK);
                DrawLine(writer, doc.Left, doc.Top, doc.Left, doc.Bottom, iTextSharp.text.BaseColor.BLACK);
                DrawLine(writer, doc.Right, doc.Top, doc.Right, doc.Bottom, iTextSharp.text.BaseColor.BLACK);
                DrawLine(writer, doc.Left, doc.Bottom, doc.Right, doc.Bottom, iTextSharp.text.BaseColor.BLACK);


                // Close completes the PDF structure; only after this call does the memory stream
                // hold a whole file, so the caller reads the bytes afterwards.
                doc.Close();
            }
            catch (Exception ex)
            {
                throw;
            }
            return imemory;
        }

        /// <summary>
        /// The headers are set first so the browser saves the stream as AdmitCard.pdf instead of
        /// displaying the page.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            Response.ContentType = "application/pdf";
            Response.AddHeader("content-disposition", "attachment;filename=AdmitCard.pdf");
            Response.Cache.SetCacheability(HttpCacheability.NoCache);




            StringWriter sw = new StringWriter();
            HtmlTextWriter hw = new HtmlTextWriter(sw);


            // RenderControl writes the panel's current server-side markup, with whatever its
            // labels hold, into the string writer instead of the page output.
            Panel1.RenderControl(hw);



            StringReader sr = new StringReader(sw.ToString());
            // Side margins are 10 points, with 20 at the top and none at the bottom; the writer
            // must be attached to the output stream before Open.
            Document pdfDoc = new Document(PageSize.A4, 10f, 10f, 20f, 0f);
            HTMLWorker htmlparser = new HTMLWorker(pdfDoc);
            PdfWriter.GetInstance(pdfDoc, Response.OutputStream);
            pdfDoc.Open();
            htmlparser.Parse(sr);
            pdfDoc.Close();


            // Response.End stops the page, so its normal HTML is not appended after the PDF bytes.
            Response.End();
        }
        public static Dictionary<string, string> GetCandidateDetails(string candidateID, string candidateDOB)
        {
            Dictionary<string, string> CandidateData = new Dictionary<string, string>();
            DataTable dtCandidateDetails = new DataTable();
            try
            {
                if (dtCandidateDetails.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtCandidateDetails.Rows)
                    {
                        foreach (DataColumn col in dtCandidateDetails.Columns)
                        {
                            // Only the first row's value for a column is kept: later rows skip
                            // keys already present, so Add never meets a duplicate key.
                            if (!CandidateData.ContainsKey(col.ColumnName))
                            {
                                if (dr[col.ColumnName] != null)
                                {
                                    // DateTime columns become text with the day and month as two
                                    // digits and the year as four, split by slashes; other types
                                    // use ToString.
                                    if (col.DataType.Equals(typeof(System.DateTime)))
                                    {
                                        CandidateData.Add(col.ColumnName, string.Format("{0:dd/MM/yyyy}", @dr[col.ColumnName]));
                                    }
                                    else
                                    {
                                        CandidateData.Add(col.ColumnName, dr[col.ColumnName].ToString());
                                    }
                                }
                                else
                                {
                                    CandidateData.Add(col.ColumnName, "");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return CandidateData;
        }

        /// <summary>
        /// Returns either the saved file's name or a message, so callers must tell success from
        /// failure by the string itself. A PDF is built only when the dictionary has at least 77
        /// entries; with fewer, the message depends on whether an id key exists.
        /// </summary>
        public static string GenerateApplicationPdf(Dictionary<string, string> CandidateData)
        {
            string fileName;
            try
            {
                if (CandidateData.Count >= 77)
                {
                    byte[] bytes = AdmitCard.GetPdfContentsAsMemoryStream(CandidateData).ToArray();

                    // The ~/AdmitCard folder must already exist; if it does not, GetFiles throws
                    // and the catch turns that into the returned text.
                    string directoryPath = HttpContext.Current.Server.MapPath("~/AdmitCard");

                    //Delete the previous files older than an hour
                    DirectoryInfo di = new DirectoryInfo(directoryPath);

                    foreach (FileInfo fi in di.GetFiles("*.pdf"))
                    {
                        // A file created at 9:10 is removed by any call after 10:10, so saved
                        // tickets last about an hour.
                        if (fi.CreationTime.AddHours(1) < DateTime.Now)
                            fi.Delete();
                    }

                    //Creating File
                    fileName = CandidateData["id"] + "_" + String.Format("{0:yyyyMMddhhmmssfff}", DateTime.Now) + ".pdf";
                    // The name is the id, an underscore and a yyyyMMddhhmmssfff timestamp;
                    // WriteAllBytes replaces any file with the same name.
                    System.IO.File.WriteAllBytes(@directoryPath + @"\" + fileName, bytes);
                    return fileName;
                }
                else
                {
                    if (CandidateData.ContainsKey("id"))
                        return "Invalid  Registration Number  ";
                    else
                        return "Invalid Combination of Application Number & DOB";
                }
            }
            catch (Exception ex)
            {
                // Failures come back as the return string: the message, a backslash, then the
                // stack trace.
                return ex.Message + '\\' + ex.StackTrace;
            }
        }
    }
}
