/*
 * Handles a multi-file upload. After checking that files were chosen and that no more than ten
 * were picked, it accepts a file only if its extension is .xls, .xlsx, .pdf or .txt and it is
 * under 1 MB. Each accepted file is saved under a folder chosen by its extension. Accepted files
 * are listed in label1, rejected ones are listed with the reason in labbel2, and label3 sums up
 * the counts. Any exception replaces labbel2's text with the exception message and leaves label3
 * as it was.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;

namespace Onlineexam.AdminPanel
{
    public partial class WebForm10 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void button1_Click(object sender, EventArgs e)
        {
            // Both label headers are reset on every click, so the lines appended below list only
            // the files from this request.
            label1.Text = "<b>Following File Uploaded Successfully<b/><br/>";
            label1.Font.Size = 10;
            labbel2.Text = "<b>Not uploaded file<b/><br/>";
            labbel2.Font.Size = 10;
            label1.Visible = true;


            try
            {
                
                // HasFiles is false when nothing was chosen, which leads to the prompt branch at
                // the end.
                if (fileuplaod1.HasFiles)
                {
                    int filerecount = 0;
                    int uplodedfiles = 0;
                    filerecount = fileuplaod1.PostedFiles.Count();
                    // Ten is the cap. With eleven or more files, none is saved and only the count
                    // message is shown.
                    if (filerecount <= 10)
                    {

                        foreach (var uploadedfiles1 in fileuplaod1.PostedFiles)
                        {
                            string ext = Path.GetExtension(uploadedfiles1.FileName);
                            // The extension is lower-cased before comparing, so .PDF passes too. A
                            // name without an extension gives an empty string and is rejected.
                            if (ext.ToLower() == ".xls" || ext.ToLower() == ".pdf" || ext.ToLower() == ".xlsx" || ext.ToLower() == ".txt")
                            {
                                double len1 = uploadedfiles1.ContentLength;
                                // ContentLength is in bytes and 1048576 is 1024 × 1024, so a file
                                // must be strictly smaller than 1 MB. A file of exactly 1048576
                                // bytes is rejected.
                                if (len1 < 1048576)
                                {
                                    // The count rises before SaveAs. If saving throws, the catch
                                    // block runs and the summary in label3 is never written.
                                    uplodedfiles = uplodedfiles + 1;
                                    string folderpath = string.Empty;
                                    string filepath = string.Empty;
                                    switch (ext.ToLower())
                                    {

                                        // Both Excel formats and PDF go to the same pdf folder,
                                        // resolved relative to the page with ../. Text files use
                                        // an app-root ~/ path instead.
                                        case ".xlsx":
                                            folderpath = Server.MapPath("../uplaodfiles/pdf/");
                                            // The folder is created on first use so that SaveAs
                                            // has a target.
                                            if (!Directory.Exists(folderpath))
                                            {
                                                Directory.CreateDirectory(folderpath);
                                            }
                                            // Path.GetFileName keeps only the name part, even if a
                                            // full client path was sent.
                                            filepath = folderpath + Path.GetFileName(uploadedfiles1.FileName);
                                            uploadedfiles1.SaveAs(filepath);
                                            label1.Text += "[" + uploadedfiles1.FileName + "]- document file uploaded  successfully<br/>";
                                            break;
                                        case ".xls":
                                            folderpath = Server.MapPath("../uplaodfiles/pdf/");
                                            if (!Directory.Exists(folderpath))
                                            {
                                                Directory.CreateDirectory(folderpath);
                                            }
                                            filepath = folderpath + Path.GetFileName(uploadedfiles1.FileName);
                                            uploadedfiles1.SaveAs(filepath);
                                            label1.Text += "[" + uploadedfiles1.FileName + "]- document file uploaded  successfully<br/>";

                                            break;


                                        case ".pdf":

                                            folderpath = Server.MapPath("../uplaodfiles/pdf/");
                                            if (!Directory.Exists(folderpath))
                                            {
                                                Directory.CreateDirectory(folderpath);
                                            }
                                            filepath = folderpath + Path.GetFileName(uploadedfiles1.FileName);
                                            uploadedfiles1.SaveAs(filepath);

                                            label1.Text += "[" + uploadedfiles1.FileName + "]- pdf file uploaded  successfully<br/>";

                                            break;
                                        case ".txt":
                                            folderpath = Server.MapPath("~/uplaodfiles/text_document/");
                                            if (!Directory.Exists(folderpath))
                                            {
                                                Directory.CreateDirectory(folderpath);
                                            }
                                            filepath = folderpath + Path.GetFileName(uploadedfiles1.FileName);
                                            uploadedfiles1.SaveAs(filepath);
                                            label1.Text += "[" + uploadedfiles1.FileName + "]- text_document file uploaded  successfully <br/>";
                                            break;

                                    }

                                }
                                else
                                {
                                    // The size is shown in MB as a double. For example, 1572864
                                    // bytes gives 1.5.
                                    labbel2.Text += "[" + uploadedfiles1.FileName + "]- files not uploded size is greater then(1)MB." + "<br/>" + "Your File Size is(" + len1 / (1024 * 1024) + ") MB " + "</br>";
                                }
                            }
                            else
                            {
                                labbel2.Text += "[" + uploadedfiles1.FileName + "]- file type must be .doc or pdf and other" + "<br/>";
                            }
                        }

                    }
                    else
                    {
                        // The success list is hidden because nothing is saved in this branch.
                        label1.Visible = false;
                        labbel2.Text = "you are select(" + filerecount + ")" + "files <br/>";
                        labbel2.Text += "please select Maximum Ten(10) files !!!";
                    }
                    label3.Visible = true;
                    // In the over-ten branch uplodedfiles stays 0, so Not Uploaded equals the
                    // total. Otherwise it counts the files rejected for type or size.
                    label3.Text = "ToTal File =(" + filerecount + ")" + "<br/>" + " Uploded file =(" + uplodedfiles + ")" + "<br/>" + " Not Uploaded=(" + (filerecount - uplodedfiles) + ")";
                    label3.Font.Size = 10;
                }
                else
                {
                    label1.Visible = false;
                    label3.Visible = false;
                    labbel2.Text = "<b>" + "please select the file for upload !!!" + "</b></br>";
                }
            }
            catch (Exception ex)
            {
                // This overwrites the whole labbel2 text, dropping any rejection lines already
                // added.
                labbel2.Text = ex.Message;
            }
        }
    }
}
