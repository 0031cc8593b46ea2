/*
 * Lets an admin pick a course, list its students through one of two link buttons, and view or edit
 * one student's full record. One link lists students with Get_Student_Details_By_Course and the
 * other with Get_Student_Details_Not_Confirm_By_Course. A row command loads the record into the
 * form through pop_student_data, which also keeps the registration number and the stored photo,
 * marksheet and signature file names in hidden fields. Submitting sends every field to
 * Update_Student_Details and reuses the stored file name for any upload left empty. Only after a
 * successful update are new files written to ~/Uploads, with the photo and signature then resized
 * in place.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using BAL;
using System.Data;
namespace Onlineexam.Admin
{
    public partial class EditStudent : System.Web.UI.Page
    {
        MasterHandler mh = new MasterHandler();
        LogHandler kh = new LogHandler();
        StudentHandler sh = new StudentHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                popcourse();
            }
        }

        /// <summary>
        /// Item text and value are both the course name, with "Select" at index 0 as a placeholder.
        /// </summary>
        void popcourse()
        {
            DataTable dt = mh.GetCourseDetails();
            ddlcourse.Items.Clear();
            ddlcourse.Items.Add("Select");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddlcourse.Items.Add(dt.Rows[i]["Course"].ToString());
            }
        }
        void popgrid1()
        {
            // Both grid fillers first resolve the selected course name to its id. They differ only
            // in which student query they call, and both bind into GridView2.
            DataTable dt = mh.Get_Student_Details_By_Course(mh.GetId_of_Course(ddlcourse.SelectedItem.Text, "@OutVal").ToString());
            if (dt.Rows.Count > 0)
            {
                GridView2.DataSource = dt;
                GridView2.DataBind();
            }
            else
            {
                GridView2.EmptyDataText = "No candidate found..!";
                GridView2.DataSource = null;
                GridView2.DataBind();
            }
        }
        void popgrid2()
        {
            DataTable dt = mh.Get_Student_Details_Not_Confirm_By_Course(mh.GetId_of_Course(ddlcourse.SelectedItem.Text, "@OutVal").ToString());
            if (dt.Rows.Count > 0)
            {
                GridView2.DataSource = dt;
                GridView2.DataBind();
            }
            else
            {
                GridView2.EmptyDataText = "No candidate found..!";
                GridView2.DataSource = null;
                GridView2.DataBind();
            }
        }
        protected void ddlcourse_SelectedIndexChanged(object sender, EventArgs e)
        {
            popgrid1();
        }
        void pop_student_data(string id)
        {
            // The registration number is kept in hdfreg so that a later submit postback can
            // identify the student and name the uploaded files.
            hdfreg.Value = id;
            DataTable dt = kh.Get_Student_Details_By_StudentId(id);
            if (dt.Rows.Count > 0)
            {
                // Rebuilding the course list leaves its first item, the placeholder, selected.
                popcourse();
                lblregno.Text = "Details Of " + dt.Rows[0]["name"].ToString() + " (Reg.No :" + id + ")";
                txteditcourse.Enabled = false;
                txtamount.Enabled = false;
                // The stored Course column holds a numeric id, which GetCourse_By_Id turns back
                // into the name shown in the read-only box.
                txteditcourse.Text = mh.GetCourse_By_Id(Convert.ToInt32(dt.Rows[0]["Course"]), "@OutVal");
                txtamount.Text = dt.Rows[0]["Amount"].ToString();
                txtstudentnm.Text = dt.Rows[0]["name"].ToString();
                // Setting SelectedValue needs the stored text to match an item value in the list;
                // an unmatched value makes the drop-down throw ArgumentOutOfRangeException.
                ddlcategory.SelectedValue = dt.Rows[0]["Category"].ToString();
                txtfathernm.Text = dt.Rows[0]["fathernm"].ToString();
                txtFaoccu.Text = dt.Rows[0]["fatheroccu"].ToString();
                txtmothernm.Text = dt.Rows[0]["mothernm"].ToString();
                txtmooccu.Text = dt.Rows[0]["motheroccu"].ToString();
                txtdob.Text = dt.Rows[0]["dob"].ToString();
                ddlsex.SelectedValue = dt.Rows[0]["gender"].ToString();
                txtschoolname.Text = dt.Rows[0]["schoolnm"].ToString();
                txtaffiliate.Text = dt.Rows[0]["affliateto"].ToString();
                txtstudentpreadd.Text = dt.Rows[0]["PresentAddress"].ToString();
                txtPinCode.Text = dt.Rows[0]["PinCode"].ToString();
                txtdistrict.Text = dt.Rows[0]["District"].ToString();
                txtstate.Text = dt.Rows[0]["State"].ToString();
                txtstudentpreresphone.Text = dt.Rows[0]["Landline"].ToString();
                txtstudentpremobno.Text = dt.Rows[0]["MobileNo"].ToString();
                txtstudentemail.Text = dt.Rows[0]["EmailID"].ToString();
                ddlhowtoknow.SelectedValue = dt.Rows[0]["knowaboutELROLIA"].ToString();
                txt10thcgpa.Text = dt.Rows[0]["CGPA"].ToString();
                txtntse.Text = dt.Rows[0]["NTSE"].ToString();
                txtanyother.Text = dt.Rows[0]["achievement"].ToString();
                imgphoto.ImageUrl = "~/Uploads/" + dt.Rows[0]["Photo"].ToString();
                imgmarkshhet.ImageUrl = "~/Uploads/" + dt.Rows[0]["Marksheet"].ToString();
                imgsign.ImageUrl = "~/Uploads/" + dt.Rows[0]["Signature"].ToString();
                // The stored file names go into hidden fields so that a submit without a new
                // upload keeps them.
                hdfphoto.Value = dt.Rows[0]["Photo"].ToString();
                hdfmarkshhet.Value = dt.Rows[0]["Marksheet"].ToString();
                hdfsign.Value = dt.Rows[0]["Signature"].ToString();
            }
        }
        /// <summary>
        /// Redraws the image at imgPath stretched to exactly thumb_width by thumb_height over a
        /// white background, and overwrites the same file. The aspect ratio is not kept, and the
        /// FileUpload argument is not read.
        /// </summary>
        void SaveAsThumbNail(int thumb_height, int thumb_width, FileUpload FileUpldCntrl, string imgPath)
        {
            // Any exception inside is caught and ignored, so a file that cannot be read as an
            // image stays as SaveAs wrote it.
            try
            {
                Bitmap sourceBitmap;
                // The source is copied into a Bitmap and the Image is disposed at once, which
                // releases the file so Save below can overwrite it.
                using (System.Drawing.Image sourceImage = System.Drawing.Image.FromFile(imgPath))
                {
                    sourceBitmap = new Bitmap(sourceImage);
                }
                using (sourceBitmap)
                using (Bitmap newImage = new Bitmap(thumb_width, thumb_height))
                {
                    using (Graphics g = Graphics.FromImage(newImage))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        // The white fill shows through wherever the source is transparent.
                        g.FillRectangle(Brushes.White, 0, 0, thumb_width, thumb_height);
                        g.DrawImage(sourceBitmap, 0, 0, thumb_width, thumb_height);
                    }
                    // The encoder is chosen by its position in the installed list, and quality is
                    // set to 100.
                    ImageCodecInfo info = ImageCodecInfo.GetImageEncoders()[1];
                    EncoderParameters param = new EncoderParameters(1);
                    param.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                    newImage.Save(imgPath, info, param);
                }
            }
            catch (Exception)
            { }


        }
        protected void btnsubmit_Click(object sender, EventArgs e)
        {
            // The log text carries the current time, converted from UTC to the India Standard Time
            // zone. FindSystemTimeZoneById throws if the server lacks that zone id.
            TimeZoneInfo INDIAN_ZONE = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
            DateTime indianTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, INDIAN_ZONE);
            string phphoto = string.Empty;
            string phsignature = string.Empty;
            string phmarksheet = string.Empty;
            string path_photo = string.Empty;
            string path_marksheet = string.Empty;
            string path_signature = string.Empty;
            // Photo and signature accept only these image extensions, while the marksheet also
            // accepts .pdf. Any failing check ends the request before anything is saved.
            string[] images = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };
            if (!Function.IsAllowedUpload(FileUpload1, images) || !Function.IsAllowedUpload(FileUpload3, images.Concat(new[] { ".pdf" }).ToArray()) || !Function.IsAllowedUpload(FileUpload4, images))
            {
                popmsg.Pop("IconError", "Invalid File!!...");
                return;
            }
            if (FileUpload1.HasFile)
            {
                // A new file is named from its kind, the registration number and the uploaded
                // extension. For example, reg 1021 with me.png gives Photo_Of1021.png. A later
                // upload with the same extension overwrites it.
                phphoto = "Photo_Of" + hdfreg.Value + System.IO.Path.GetExtension(FileUpload1.FileName);
                path_photo = Server.MapPath("~/Uploads/" + phphoto);
            }
            else
            {
                // Without a new upload, the name stored at load time is passed on unchanged.
                phphoto = hdfphoto.Value;
            }
            if (FileUpload3.HasFile)
            {
                phmarksheet = "Marksheet_Of" + hdfreg.Value + System.IO.Path.GetExtension(FileUpload3.FileName);
                path_marksheet = Server.MapPath("~/Uploads/" + phmarksheet);
            }
            else
            {
                phmarksheet = hdfmarkshhet.Value;
            }
            if (FileUpload4.HasFile)
            {
                phsignature = "Sign_Of" + hdfreg.Value + System.IO.Path.GetExtension(FileUpload4.FileName);
                path_signature = Server.MapPath("~/Uploads/" + phsignature);
            }
            else
            {
                phsignature = hdfsign.Value;
            }
            string logdesc = "Student Details Last Updated By Admin On " + indianTime + " ";
            // Text inputs are trimmed and have single quotes doubled; drop-downs pass their
            // selected text.
            bool updated = sh.Update_Student_Details(ddlcourse.SelectedItem.Text.Trim(), txtstudentnm.Text.Trim().Replace("'", "''"), ddlcategory.SelectedItem.Text, txtfathernm.Text.Trim().Replace("'", "''"), txtFaoccu.Text.Trim().Replace("'", "''"), txtmothernm.Text.Trim().Replace("'", "''"), txtmooccu.Text.Trim().Replace("'", "''"), txtdob.Text.Trim().Replace("'", "''"), ddlsex.SelectedItem.Text, txtschoolname.Text.Trim().Replace("'", "''"), txtaffiliate.Text.Trim().Replace("'", "''"), hdfreg.Value, txtstudentpreadd.Text.Trim().Replace("'", "''"), txtPinCode.Text.Trim().Replace("'", "''"), txtdistrict.Text.Trim().Replace("'", "''"), txtstate.Text.Trim().Replace("'", "''"), txtstudentpreresphone.Text.Trim().Replace("'", "''"), txtstudentpremobno.Text.Trim().Replace("'", "''"), txtstudentemail.Text.Trim().Replace("'", "''"), ddlhowtoknow.SelectedItem.Text, txt10thcgpa.Text.Trim().Replace("'", "''"), txtntse.Text.Trim().Replace("'", "''"), txtanyother.Text.Trim().Replace("'", "''"), phphoto, phmarksheet, phsignature, logdesc);
            if (updated == true)
            {
                // Files are written only after the update returns true, so a failed update leaves
                // the disk untouched. The marksheet is kept exactly as uploaded.
                if (FileUpload1.HasFile == true)
                {
                    FileUpload1.SaveAs(path_photo);
                    // Height comes first in the call, so the photo becomes 171 high by 132 wide.
                    SaveAsThumbNail(171, 132, FileUpload1, path_photo);
                }
                if (FileUpload3.HasFile == true)
                {
                    FileUpload3.SaveAs(path_marksheet);
                }
                if (FileUpload4.HasFile == true)
                {
                    FileUpload4.SaveAs(path_signature);
                    // The signature becomes 240 wide by 60 high.
                    SaveAsThumbNail(60, 240, FileUpload4, path_signature);
                }
            }
        }

        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {

        }

        protected void lnkconfirmfee_Click(object sender, EventArgs e)
        {
            // lnkconfirmfee rebinds GridView2 through popgrid1, and lnknotconfirmfee through
            // popgrid2, both for the currently selected course.
            popgrid1();
        }

        protected void lnknotconfirmfee_Click(object sender, EventArgs e)
        {
            popgrid2();
        }

        protected void GridView2_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // View only fills the form. Edit also enables the panel, the three uploads and the
            // submit link, and turns off the three required-file validators because the stored
            // files can be kept.
            if (e.CommandName == "View")
            {
                pop_student_data(e.CommandArgument.ToString());
            }
            if (e.CommandName == "edit")
            {
                pnltotal.Enabled = true;
                pop_student_data(e.CommandArgument.ToString());
                FileUpload1.Enabled = FileUpload3.Enabled = FileUpload4.Enabled = true;
                lnksubmit.Visible = true;
                RequiredFieldValidator1.Enabled = false;
                RequiredFieldValidator3.Enabled = false;
                RequiredFieldValidator4.Enabled = false;
            }
        }

        protected void GridView2_RowEditing(object sender, GridViewEditEventArgs e)
        {

        }

        protected void GridView2_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {

        }
    }
}
