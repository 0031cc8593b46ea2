/*
 * Manages paragraph entries that hold either text or the file name of an uploaded image, with a
 * grid to edit and delete them. The drop-down index picks the kind: 2 shows the image panel and 1
 * shows the text panel. On save, an uploaded file's name replaces the text and is checked by
 * GetUploadPath. The file is written under ~/Uploads only after the handler accepts the record.
 * Edit puts the record id in HiddenField1 and switches the button to Update. clear resets the text
 * and button after every save attempt.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BAL;
using System.Data;
using System.IO;

namespace Onlineexam.Admin
{
    public partial class CreateParagraphQuestion : System.Web.UI.Page
    {
        MasterHandler mh = new MasterHandler();

        /// <summary>
        /// Physical path set just before each SaveAs; it carries nothing between requests.
        /// </summary>
        string targetpath;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                popgrid();
            }
        }
        /// <summary>
        /// Rebinds the grid from the handler. With zero rows it binds null so EmptyDataText is
        /// shown.
        /// </summary>
        private void popgrid()
        {
            DataTable dt = mh.GetPargraphDetails();
            if (dt.Rows.Count > 0)
            {
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }
            else
            {
                GridView1.EmptyDataText = "No data available....";
                GridView1.DataSource = null;
                GridView1.DataBind();
            }
        }
        /// <summary>
        /// Resets only the text box and the mode. The drop-down, panels and hidden id keep their
        /// values.
        /// </summary>
        private void clear()
        {
            txtintake.Text = string.Empty;
            btn_save_sassion.Text = "Save";
        }

        /// <summary>
        /// Returns the physical path under ~/Uploads for a bare image file name, or null.
        /// Path.GetFileName can throw ArgumentException on illegal characters. A result that
        /// differs from the input means there was a directory part: "a/b.png" gives "b.png" and is
        /// refused. The extension test ignores case, so "Photo.PNG" passes and "notes.txt" returns
        /// null.
        /// </summary>
        private string GetUploadPath(string fileName)
        {
            string name;
            try
            {
                name = Path.GetFileName(fileName);
            }
            catch (ArgumentException)
            {
                return null;
            }
            if (string.IsNullOrEmpty(name) || name != fileName)
            {
                return null;
            }
            string ext = Path.GetExtension(name).ToLowerInvariant();
            if (ext != ".jpg" && ext != ".jpeg" && ext != ".png")
            {
                return null;
            }
            return Server.MapPath("~/Uploads/" + name);
        }
       

        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            // With the image type chosen, the upload's bare file name becomes the stored text. The
            // record and the saved file therefore share one name.
            if (ddlquestiontype.SelectedIndex == 2 && FileUpload2.HasFile)
            {
                txtintake.Text = Path.GetFileName(FileUpload2.FileName);
            }

            if (btn_save_sassion.Text == "Save")
            {
                // The name is validated before adding, so an invalid name never creates a record.
                // A false from AddPargraph is reported as already existing.
                if (FileUpload2.HasFile && GetUploadPath(txtintake.Text.Trim()) == null)
                {
                    popmsg.Pop("IconError", "Invalid File!!...");
                }
                else if (mh.AddPargraph(txtintake.Text.Trim()) == true)
                {
                    // The file is written only after the record is added, replacing any file with
                    // the same name.
                    if (FileUpload2.HasFile)
                    {
                        targetpath = GetUploadPath(txtintake.Text.Trim());
                        FileUpload2.SaveAs(targetpath);
                    }
                    popmsg.Pop("IconInfo", "Saved");
                    popgrid();
                }
                else
                {
                    popmsg.Pop("IconError", "Already Exists!!...");
                }

            }
            else if (btn_save_sassion.Text == "Update")
            {

                // For an image record the name is checked even without a new upload, so a stored
                // name must still pass GetUploadPath.
                if (ddlquestiontype.SelectedIndex == 2 && GetUploadPath(txtintake.Text.Trim()) == null)
                {
                    popmsg.Pop("IconError", "Invalid File!!...");
                }
                else if (mh.UpdateParagraph(txtintake.Text.Trim(), Convert.ToInt32(HiddenField1.Value)) == true)
                {
                    // Only a new upload is written; otherwise the file already on disk stays.
                    if (ddlquestiontype.SelectedIndex == 2 && FileUpload2.HasFile)
                    {
                        targetpath = GetUploadPath(txtintake.Text.Trim());
                        FileUpload2.SaveAs(targetpath);
                    }
                    popmsg.Pop("IconInfo", "Updated");
                    popgrid();
                }
                else
                {
                    popmsg.Pop("IconError", "Error Occured!!...");
                }
            }
            // Runs after every branch, including errors, so the text empties and the button
            // returns to Save.
            clear();
        }

       
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Fills the form from column 1 of the first row. The panel is chosen by whether that
            // text contains an image extension.
            if (e.CommandName == "edit")
            {
                btn_save_sassion.Text = "Update";
                HiddenField1.Value = e.CommandArgument.ToString();
                DataTable dt = mh.GetParagraphDetails_By_Id(Convert.ToInt32(e.CommandArgument));
                if (dt.Rows.Count > 0)
                {
                    txtintake.Text = dt.Rows[0][1].ToString();
                    // Contains is case-sensitive, so a stored "PIC.PNG" is shown as text here.
                    if (txtintake.Text.Contains(".jpg") || txtintake.Text.Contains(".jpeg") || txtintake.Text.Contains(".png"))
                    {
                        pnlimage.Visible = true;
                        pnlparagraph.Visible = false;
                        ddlquestiontype.SelectedIndex = 2;
                        Image1.ImageUrl = "~/Uploads/" + txtintake.Text.Trim();
                    }
                    else
                    {
                        ddlquestiontype.SelectedIndex = 1;
                        pnlimage.Visible = false;
                        pnlparagraph.Visible = true;
                    }
                }

            }
            // A successful delete also calls clear, so an edit in progress returns to Save mode.
            if (e.CommandName == "delete")
            {
                if (mh.DeleteParagraph(Convert.ToInt32(e.CommandArgument)) == true)
                {
                    popmsg.Pop("IconInfo", "Deleted");
                    popgrid();
                    clear();
                }
                else
                {
                    popmsg.Pop("IconError", "Error Occured!!...");
                }
            }
        }
        /// <summary>
        /// Kept although empty. The edit and delete command names also make the GridView raise
        /// these events, which throw if unhandled.
        /// </summary>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
        }
        protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
        {

        }
        /// <summary>
        /// For each data row, shows Image2 only when the label text contains a lowercase image
        /// extension, and points it at that file in ~/Uploads.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblprgph = (Label)e.Row.FindControl("lblprogram");
                Image Image2 = (Image)e.Row.FindControl("Image2");
                if (lblprgph.Text.Contains(".jpg") || lblprgph.Text.Contains(".jpeg") || lblprgph.Text.Contains(".png"))
                {
                    Image2.Visible = true;
                    Image2.ImageUrl = "~/Uploads/" + lblprgph.Text.Trim();
                }
            }
        }
        /// <summary>
        /// Index 0 changes nothing, leaving the panels as they were.
        /// </summary>
        protected void ddlquestiontype_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlquestiontype.SelectedIndex != 0)
            {
                if (ddlquestiontype.SelectedIndex == 2)
                {
                    pnlimage.Visible = true;
                    pnlparagraph.Visible = false;
                }
                else
                {
                    pnlparagraph.Visible = true;
                    pnlimage.Visible = false;
                }
                
            }
        }
    }
}
