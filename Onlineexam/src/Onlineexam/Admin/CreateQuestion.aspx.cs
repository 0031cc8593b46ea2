/*
 * Lets an admin add, edit and delete exam questions; the subject, question type and paragraph
 * lists and the question grid are filled from MasterHandler on the first load. One button both
 * adds and updates: its text, "Save" or "Update", picks the mode, and the grid's edit command
 * switches it to "Update" and puts the question id in HiddenField1. Options and answers are typed
 * one per line and checked against each other. They are then saved as comma-joined lists with the
 * question and as separate option and answer rows. For image questions the uploaded file name
 * becomes the question text, and the file goes to ~/Uploads, where the grid shows it from.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using BAL;
using System.Data;
using System.IO;

namespace Onlineexam.Admin
{
    public partial class CreateQuestion : System.Web.UI.Page
    {
        MasterHandler mh = new MasterHandler();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Lists and grid are bound only on the first request, because rebinding them on a
            // postback would reset the choices the admin made in the form.
            if (!Page.IsPostBack)
            {
                ddlsubject.DataSource = mh.Get_Subject_Details_4_Exam();
                ddlsubject.DataBind();
                ddlqtype.DataSource = mh.Get_question_type_4_Exam();
                ddlqtype.DataBind();
                ddlparagraph.DataSource = mh.GetPargraphDetails();
                ddlparagraph.DataBind();
                popgrid();
            }
        }
        private void popgrid()
        {
            GridView1.DataSource = mh.GetQuestionDetails();
            GridView1.DataBind();
        }
        /// <summary>
        /// Puts the button back to "Save", so the next submit adds a new question; the dropdowns
        /// and HiddenField1 keep their values.
        /// </summary>
        private void clear()
        {
            txtquestion.Text = txtoptions.Text = txtanswers.Text = txtexplanation.Text = txthint.Text = txtmarks.Text = txtnegmarks.Text = string.Empty;
            btn_save_sassion.Text = "Save";
        }
        /// <summary>
        /// Splits on line feeds and trims each part, which also drops a Windows carriage return,
        /// then skips blank lines: " A\r\n\r\nB" gives ["A", "B"]. Duplicate lines stay.
        /// </summary>
        private static string[] Lines(string text)
        {
            return text.Split('\n').Select(s => s.Trim()).Where(s => s != "").ToArray();
        }

        /// <summary>
        /// Gives null unless the name has no folder part and ends in .jpg, .jpeg or .png in any
        /// letter case: "q1.PNG" passes, while "../q1.png" and "q1.gif" do not.
        /// </summary>
        private string GetUploadPath(string fileName)
        {
            string ext = Path.GetExtension(fileName).ToLowerInvariant();
            if (Path.GetFileName(fileName) != fileName || (ext != ".jpg" && ext != ".jpeg" && ext != ".png"))
            {
                return null;
            }
            return Server.MapPath("~/Uploads/" + fileName);
        }

        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            // Without a new file, an edited image question keeps its stored file name as the
            // question text.
            if (ddltype.SelectedValue == "Image" && FileUpload1.HasFile)
            {
                txtquestion.Text = Path.GetFileName(FileUpload1.FileName);
            }
            // Options are shown in the exam as they are stored; the correct answers are kept in
            // option order and joined with commas, as the exam joins the student's ticks.
            string[] options = Lines(txtoptions.Text);
            string[] given = Lines(txtanswers.Text);
            // Answers are taken in option order with repeats removed: options A, B, C with answers
            // typed as C, A give A, C.
            string[] answers = options.Where(o => given.Contains(o)).Distinct().ToArray();
            decimal marks, negmarks;
            // The count test rejects any typed answer that is not one of the options: options A, B
            // with answers A, D give one answer against two distinct typed ones.
            if (txtquestion.Text.Trim() == "" || ddlsubject.SelectedValue == "" || ddlqtype.SelectedValue == "" || answers.Length == 0 || answers.Length != given.Distinct().Count()
                || !decimal.TryParse(txtmarks.Text, out marks) || !decimal.TryParse(txtnegmarks.Text, out negmarks))
            {
                popmsg.Pop("IconError", "Fill in the question, subject, type, options, answers (from the options) and marks!!...");
                return;
            }
            // The check runs on the question text, not only on uploads, so an image question
            // updated without a new file also needs a valid stored name.
            if (ddltype.SelectedValue == "Image" && GetUploadPath(txtquestion.Text.Trim()) == null)
            {
                popmsg.Pop("IconError", "Invalid File!!...");
                return;
            }
            bool save = btn_save_sassion.Text == "Save";
            // Edits reuse the id that the grid's edit command stored in HiddenField1.
            string qid = save ? mh.Get_Max_QuestionId("@OutVal") : HiddenField1.Value;
            bool done = save
                ? mh.AddQuestion(qid, txtquestion.Text.Trim(), options.Length, answers.Length, txtexplanation.Text.Trim(), txthint.Text.Trim(), marks, negmarks, ddllevel.SelectedValue, ddlstatus.SelectedValue, string.Join(",", options), string.Join(",", answers), Convert.ToInt32(ddlparagraph.SelectedValue), ddltype.SelectedValue, ddlsubject.SelectedValue, ddlqtype.SelectedValue)
                : mh.UpdateQuestion(qid, txtquestion.Text.Trim(), options.Length, answers.Length, txtexplanation.Text.Trim(), txthint.Text.Trim(), marks, negmarks, ddllevel.SelectedValue, ddlstatus.SelectedValue, string.Join(",", options), string.Join(",", answers), Convert.ToInt32(ddlparagraph.SelectedValue), ddltype.SelectedValue, ddlsubject.SelectedValue, ddlqtype.SelectedValue);
            if (done)
            {
                if (!save)
                {
                    // On update these run for the id before the current options and answers are
                    // added again below.
                    mh.UpdateOption(qid);
                    mh.UpdateAnswer(qid);
                }
                foreach (string o in options)
                    mh.AddOption(qid, o);
                foreach (string a in answers)
                    mh.AddAnswer(qid, a);
                if (ddltype.SelectedValue == "Image" && FileUpload1.HasFile)
                {
                    // The file is written only after the question row was stored; the path is not
                    // null here because the name passed the check above.
                    FileUpload1.SaveAs(GetUploadPath(txtquestion.Text.Trim()));
                }
                popmsg.Pop("IconInfo", save ? "Saved " + qid : "Updated");
                popgrid();
                clear();
            }
            else
            {
                popmsg.Pop("IconError", "Error Occured!!...");
            }
        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "edit")
            {
                DataTable dt = mh.Get_Question_Details_By_Id(e.CommandArgument.ToString());
                if (dt.Rows.Count > 0)
                {
                    DataRow r = dt.Rows[0];
                    btn_save_sassion.Text = "Update";
                    HiddenField1.Value = e.CommandArgument.ToString();
                    txtquestion.Text = r["Question"].ToString();
                    // Turns the stored comma list back into one option per line: "A,B" shows as A
                    // and B on two lines.
                    txtoptions.Text = string.Join("\n", r["Options"].ToString().Split(','));
                    txtanswers.Text = Convert.ToInt32(r["Noofanswer"]) == 1 ? r["Answers"].ToString() : string.Join("\n", r["Answers"].ToString().Split(','));
                    txtexplanation.Text = r["Explanation"].ToString();
                    txthint.Text = r["Hint"].ToString();
                    txtmarks.Text = r["Marks"].ToString();
                    txtnegmarks.Text = r["NegMarks"].ToString();
                    // Each SelectedValue assignment throws if the stored value is not an item of
                    // that list.
                    ddllevel.SelectedValue = r["DLevel"].ToString();
                    ddlstatus.SelectedValue = r["Status"].ToString();
                    ddlparagraph.SelectedValue = r["ParagraphId"].ToString();
                    ddltype.SelectedValue = r["Type"].ToString();
                    ddlsubject.SelectedValue = r["sid"].ToString();
                    ddlqtype.SelectedValue = r["qtype"].ToString();
                }
            }
            if (e.CommandName == "delete")
            {
                if (mh.Delete_Question_Option_Answer(e.CommandArgument.ToString()) == true)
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
        /// The grid raises RowDeleting and RowEditing for the delete and edit commands and throws
        /// if no handler is attached, so these stay empty and RowCommand does the work.
        /// </summary>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
        }
        protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
        {
        }
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblprogram = (Label)e.Row.FindControl("lblprogram");
                Image Image2 = (Image)e.Row.FindControl("Image2");
                // For image questions lblprogram holds the question text, which is the file name
                // under ~/Uploads.
                if (DataBinder.Eval(e.Row.DataItem, "Type").ToString() == "Image")
                {
                    Image2.Visible = true;
                    Image2.ImageUrl = "~/Uploads/" + lblprogram.Text.Trim();
                }
            }
        }
    }
}
