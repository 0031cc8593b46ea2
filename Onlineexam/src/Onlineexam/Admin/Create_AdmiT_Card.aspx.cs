/*
 * Records a document with a title, a date and an uploaded file, addressed to a course and a chosen
 * set of students, and lists, edits and deletes these records. Choosing a course fills GridView2
 * with that course's students; each row has a checkbox and a label whose text is the student key.
 * Saving joins the checked keys into one comma list. The button caption switches between Save and
 * Update. The edit command sets it, fills the form, stores the record id in HiddenField1, reloads
 * the student grid and re-checks the stored students.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BAL;
using System.Data;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Data.SqlClient;
namespace Onlineexam.Admin
{
    public partial class Create_AdmiT_Card : System.Web.UI.Page
    {
        MasterHandler mh = new MasterHandler();
        StudentHandler sh = new StudentHandler();
        LogHandler kh = new LogHandler();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                popcourse();
                popgrid2();
            }
        }
        void popgrid1()
        {
            // The selected course text is turned into an id by GetId_of_Course, and the students
            // are fetched by that id passed as a string.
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
            DataTable dt = sh.Get_Corespondance_Details();
            if (dt.Rows.Count > 0)
            {
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }
            else
            {
                GridView1.EmptyDataText = "No data found..!";
                GridView1.DataSource = null;
                GridView1.DataBind();
            }
        }
        void popcourse()
        {
            DataTable dt = mh.GetCourseDetails();
            ddlcourse.Items.Clear();
            // "Select" sits at index 0 as a placeholder. Add(string) makes each item's value equal
            // to its text, so values here are course names.
            ddlcourse.Items.Add("Select");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                ddlcourse.Items.Add(dt.Rows[i]["Course"].ToString());
            }
        }
        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            string course = string.Empty;
            // When the placeholder is selected, course stays an empty string and is still passed
            // on.
            if (ddlcourse.SelectedIndex != 0)
            {
                course = mh.GetId_of_Course(ddlcourse.SelectedItem.Text.Trim(), "@OutVal").ToString();
            }
            string studentid = string.Empty;
            foreach (GridViewRow gr in GridView2.Rows)
            {
                CheckBox ch = (CheckBox)gr.Cells[0].FindControl("chkselected");
                Label lbl = (Label)gr.Cells[1].FindControl("lblprogram");
                if (ch.Checked)
                {
                    // Keys are joined with a trailing comma, which TrimEnd then strips. For
                    // example, checked rows 101 and 105 give "101,105," and then "101,105". With
                    // no box checked the string stays empty.
                    studentid = studentid + lbl.Text.Trim() + ",";
                }
            }
            if (studentid != string.Empty)
            {
                studentid = studentid.TrimEnd(',');
            }
            // The upload is checked against the listed extensions before either branch, so a
            // rejected file stops both saving and updating.
            if (!Function.IsAllowedUpload(FileUpload2, ".pdf", ".doc", ".docx", ".xls", ".xlsx", ".txt", ".jpg", ".jpeg", ".png", ".gif"))
            {
                popmsg.Visible = true;
                popmsg.Pop("IconError", "Invalid File!!...");
                return;
            }
            if (btn_save_sassion.Text == "Save")
            {
                // Single quotes in the title are doubled. The file is written to ~/Uploads under
                // its client file name only after the record is added.
                if (sh.Add_Corespondance_Details(txttitle.Text.Trim().Replace("'", "''"), txtdate.Text.Trim(), FileUpload2.FileName, course, studentid))
                {
                    FileUpload2.SaveAs(Server.MapPath("~/Uploads/" + FileUpload2.FileName));
                    popmsg.Visible = true;
                    popmsg.Pop("IconInfo", "Saved");
                    popgrid2();
                }
            }
            else if (btn_save_sassion.Text == "Update")
            {
                // When no new file is chosen, Label1 still holds the stored file name set by the
                // edit command, so the record keeps its old file.
                if (FileUpload2.HasFile)
                {
                    Label1.Text = FileUpload2.FileName;
                }
                if (sh.Update_Corespondance_Details(txttitle.Text.Trim().Replace("'", "''"), txtdate.Text.Trim(), Label1.Text, course, studentid, Convert.ToInt32(HiddenField1.Value)))
                {
                    if (FileUpload2.HasFile)
                    {
                        FileUpload2.SaveAs(Server.MapPath("~/Uploads/" + FileUpload2.FileName));
                    }
                    popmsg.Visible = true;
                    popmsg.Pop("IconInfo", "Updated");
                    popgrid2();
                }
                // The mode and the file validator are reset after any update attempt, whether it
                // succeeded or not.
                btn_save_sassion.Text = "Save";
                rfvimage.Enabled = true;
            }
        }

        protected void checkall_CheckedChanged(object sender, EventArgs e)
        {
            // The header checkbox's state is copied to every row checkbox in GridView2.
            CheckBox ch = (CheckBox)GridView2.HeaderRow.FindControl("checkall");
            foreach (GridViewRow gr in GridView2.Rows)
            {
                CheckBox check = (CheckBox)gr.Cells[0].FindControl("chkselected");
                if (ch.Checked)
                {
                    check.Checked = true;
                }
                else
                {
                    check.Checked = false;
                }
            }
        }

        protected void ddlcourse_SelectedIndexChanged(object sender, EventArgs e)
        {
            popgrid1();
        }

        protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
        {

        }

        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

        }

        protected void GridView1_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {

        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "delete")
            {
                if (sh.delete_Details_of_corespondance_ById(Convert.ToInt32(e.CommandArgument)))
                {
                    popmsg.Visible = true;
                    popmsg.Pop("IconInfo", "Deleted");
                    popgrid2();
                }
            }
            if (e.CommandName == "edit")
            {
                btn_save_sassion.Text = "Update";
                // The file validator is turned off in edit mode because the stored file can be
                // kept. IsValid is reset so that an earlier failure does not block the update.
                rfvimage.Enabled = false;
                rfvimage.IsValid = true;
                DataTable dt = sh.Get_Corespondance_Details_ById(Convert.ToInt32(e.CommandArgument));
                if (dt.Rows.Count > 0)
                {
                    txttitle.Text = dt.Rows[0]["Title"].ToString();
                    txtdate.Text = dt.Rows[0]["DateUpload"].ToString();
                    Label1.Text = dt.Rows[0]["FileName"].ToString();
                    // FindByValue matches against item values, which are course names. When
                    // nothing matches, IndexOf returns -1.
                    ddlcourse.SelectedIndex = ddlcourse.Items.IndexOf(ddlcourse.Items.FindByValue(dt.Rows[0]["Course"].ToString()));
                    HiddenField1.Value = e.CommandArgument.ToString();
                    // popgrid1 runs after the course is selected, so GridView2 holds that course's
                    // students before their boxes are checked below.
                    popgrid1();
                    // RegNo holds the comma list written on save. Each row whose label equals one
                    // entry gets its box checked; no box is unchecked here.
                    string[] regno = dt.Rows[0]["RegNo"].ToString().Split(',');
                    foreach (GridViewRow gr in GridView2.Rows)
                    {
                        Label lblreg = (Label)gr.Cells[1].FindControl("lblprogram");
                        CheckBox check = (CheckBox)gr.Cells[0].FindControl("chkselected");
                        foreach (string st in regno)
                        {
                            if (st == lblreg.Text)
                            {
                                check.Checked = true;
                            }
                        }
                    }
                }
            }
        }        
    }
}
