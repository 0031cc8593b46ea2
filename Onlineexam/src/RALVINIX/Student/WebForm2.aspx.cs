/*
 * Shows the questions of subject 1 one at a time. On first load it stores every option and every
 * mapped question in ViewState, along with the current index, and binds the repeater to the row at
 * that index. ItemDataBound shows each question as an image or as text. It then binds that
 * question's options to radio buttons for single-answer questions, or to check boxes otherwise.
 * The next button reads the index back, advances it unless on the last row, and rebinds.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

namespace RALVINIX.Student
{
    public partial class WebForm2 : System.Web.UI.Page
    {
        BAL.StudentHandler sh = new BAL.StudentHandler();
        /// <summary>
        /// The page object is new on every request, so j starts at 0 each time; the index survives
        /// postbacks only through ViewState["currentquestion"].
        /// </summary>
        int j;
        protected void Page_Load(object sender, EventArgs e)
        {
            Function fn = new Function();
            DataTable dtoption, dtallquestion;
            if (!IsPostBack)
            {

                dtoption = fn.display("select * from Master_tblOption");
                this.ViewState["q_option"] = dtoption;
                DataTable dt = fn.display("select  Ques.*,Mapp.SubjectId from Master_tblQuestion Ques inner join Mapp_Subject_Question_Details Mapp on Ques.QuestionId=Mapp.QuestionId where Mapp.SubjectId ='1'");
                this.ViewState["Allquestion"] = dt;
                this.ViewState["currentquestion"] = j;
                int[] allowedIndices = { j };
                // Rows are picked by position; CopyToDataTable throws when nothing matches, for
                // example when subject 1 has no questions.
                dtallquestion = dt.AsEnumerable().Where((r, i) => allowedIndices.Contains(i)).CopyToDataTable();
                rep_question.DataSource = dtallquestion;
                rep_question.DataBind();
            }
        }
        protected void rep_question_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                Label lblquestionid = (Label)e.Item.FindControl("Label2");
                Label lblnoofans = (Label)e.Item.FindControl("lblnoofans");
                Label lblquesoption = (Label)e.Item.FindControl("lblquesoption");
                Label lblquestype = (Label)e.Item.FindControl("lblquestype");
                Label lblques = (Label)e.Item.FindControl("lblques");
                Label lblparaid = (Label)e.Item.FindControl("lblparaid");
                Label lblparagraph = (Label)e.Item.FindControl("lblparagraph");
                Image quesimg = (Image)e.Item.FindControl("Image1");
                CheckBoxList cbl = (CheckBoxList)e.Item.FindControl("CheckBoxList1");
                RadioButtonList rbl = (RadioButtonList)e.Item.FindControl("RadioButtonList1");
                // Exactly 1 answer gives the radio-button list; any other count gives the
                // check-box list.
                int noofans = Convert.ToInt32(lblnoofans.Text);

                if (lblquestype.Text.Trim() == "Image")
                {
                    quesimg.Visible = true;
                    quesimg.ImageUrl = "~/Uploads/" + lblques.Text.Trim();
                }
                else if (lblquestype.Text.Trim() == "Text")
                {
                    lblques.Visible = true;
                   
                }
                DataTable dtoptiondata = (DataTable)this.ViewState["q_option"];
                DataRow[] optionrows = dtoptiondata.Select("Qid='" + lblquestionid.Text + "'");
                // Clone yields an empty table with the same columns, because CopyToDataTable
                // cannot be called on zero rows.
                DataTable dt = optionrows.Length > 0 ? optionrows.CopyToDataTable() : dtoptiondata.Clone();
                if (noofans == 1)
                {
                    lblquesoption.Text = "Single Answer";
                    if (dt.Rows.Count > 0)
                    {
                        rbl.DataSource = dt;
                        rbl.DataMember = "Opt";
                        rbl.DataTextField = "Opt";
                        rbl.DataBind();
                    }
                }
                else
                {
                    lblquesoption.Text = "Multiple Answer";
                    if (dt.Rows.Count > 0)
                    {
                        cbl.DataSource = dt;
                        cbl.DataMember = "Opt";
                        cbl.DataTextField = "Opt";
                        cbl.DataBind();

                    }


                }
            }
        }
        protected void btnbnex_Click(object sender, EventArgs e)
        {
            DataTable dt1 = (DataTable)this.ViewState["Allquestion"];
            j = (int)(this.ViewState["currentquestion"]);
            // The index stops at the last row: with 5 questions and j = 4, 5 < 5 is false, so j
            // stays 4 and the last question is shown again.
            if (j + 1 < dt1.Rows.Count)
            {
                j++;
            }
            int[] allowedIndices = { j };
            DataTable dt2 = dt1.AsEnumerable().Where((r, i) => allowedIndices.Contains(i)).CopyToDataTable();
            rep_question.DataSource = dt2;
            rep_question.DataBind();
            this.ViewState["currentquestion"] = j;
        }
    }
}
