/*
 * Admin page that creates or updates logins in bulk from an uploaded comma-separated file, for a
 * course chosen in ddlclass and a user type chosen in ddlquestiontype. Saving stores the file,
 * parses it into a table and shows it in GridView1. It then reads each grid row's labels back and
 * passes them to Upload_Login_Details, counting "S" and "U" results. popgrid lists the stored
 * logins for the selected type, and the row delete command removes one by id. Type index 1 maps to
 * "Teacher" and index 2 to "user".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BAL;
using System.IO;
namespace Onlineexam.Admin
{
    public partial class Upload_Logins : System.Web.UI.Page
    {
        MasterHandler mh = new MasterHandler();
        StudentHandler sh = new StudentHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                popClass();
                popgrid();
            }
          
        }
        protected void btnupload_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Puts a "Select" row at position 0. Its Srno is null, so that item's value is empty. With
        /// no courses, nothing is inserted and the list is left unbound.
        /// </summary>
        private void popClass()
        {
            DataTable dt = mh.GetCourseDetails();
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.NewRow();
                dr["Course"] = "Select";
                dt.Rows.InsertAt(dr, 0);

                ddlclass.DataSource = dt;
                ddlclass.DataValueField = "Srno";
                ddlclass.DataTextField = "Course";
                ddlclass.DataBind();
            }
        }
        protected void btnsave_Click(object sender, EventArgs e)
        {
            // Hides any earlier popup so an old message doesn't stay on screen when this click
            // produces none.
            popmsg.Visible = false;
            if (fileupload_tc.HasFile)
            {
                try
                {
                    // Kept under a name of its own, as a .csv: never a name the server runs, another upload's, or one to guess.
                    string name = Guid.NewGuid().ToString("N") + ".csv";
                    fileupload_tc.SaveAs(Server.MapPath("~/Uploads/") + name);

                    // The app-relative path is kept in the hidden field and mapped back to a
                    // physical path just below to read the saved file.
                    HiddenField1.Value = "~/Uploads/" + name;

                    DataTable dt = new DataTable();
                    dt.Columns.Add("id");
                    dt.Columns.Add("name");
                    dt.Columns.Add("_password");
                    dt.Columns.Add("Type");

                    string path = Server.MapPath(HiddenField1.Value);
                    string csvText = File.ReadAllText(path);

                    // Splits on '\n' only, so in a file with CRLF line endings each last cell
                    // keeps its '\r'. Blank lines are skipped, and every other line, including any
                    // header line, becomes a row.
                    foreach (string row in csvText.Split('\n'))
                    {
                        if (!string.IsNullOrEmpty(row))
                        {
                            dt.Rows.Add();
                            int i = 0;
                            // Cells fill columns id, name, _password and Type in order. A line
                            // with more than four cells makes the index run past the columns and
                            // throws, which the catch below reports. A line with fewer cells
                            // leaves the rest empty.
                            foreach (string cell in row.Split(','))
                            {
                                dt.Rows[dt.Rows.Count - 1][i] = cell;
                                i++;
                            }
                        }
                    }

                    // The grid is bound before the loop because login values are read from each
                    // grid row's template labels, not from the table, so which data each label
                    // shows depends on the grid's templates.
                    GridView1.DataSource = dt;
                    GridView1.DataBind();
                    {
                        string msg_key = string.Empty;
                        {
                            string userType = string.Empty;
                            {
                                // With type index 0, userType stays empty and is passed as is.
                                if (ddlquestiontype.SelectedIndex != 0)
                                {
                                    if (ddlquestiontype.SelectedIndex == 1)
                                    {
                                        userType = "Teacher";
                                    }
                                    else if (ddlquestiontype.SelectedIndex == 2)
                                    {
                                        userType = "user";
                                    }
                                }
                                int inserted = 0, updated = 0;
                                {
                                    foreach (GridViewRow row in GridView1.Rows)
                                    {
                                        string sno = ((Label)row.Cells[1].FindControl("lblsrno")).Text.Trim();
                                        string password = ((Label)row.Cells[2].FindControl("lblprogram")).Text.Trim();
                                        string loginName = ((Label)row.Cells[2].FindControl("lblprogram23")).Text.Trim();

                                        // Only "S" and "U" are counted; any other result counts as
                                        // neither. For example, five rows returning S, S, S, U and
                                        // something else report "INSERTED  3 DATA AND UPDATED  1
                                        // DATA".
                                        msg_key = sh.Upload_Login_Details(sno, loginName, password, ddlclass.SelectedValue, userType, "Y", "@OutVal");
                                        if (msg_key == "S")
                                        {
                                            inserted = inserted + 1;
                                        }
                                        if (msg_key == "U")
                                        {
                                            updated = updated + 1;
                                        }
                                    }
                                    popmsg.Visible = true;
                                    popmsg.Pop("IconInfo", "INSERTED  " + inserted + " DATA AND UPDATED  " + updated + " DATA");
                                    // Replaces the preview of the parsed file with the stored
                                    // logins for the selected type.
                                    popgrid();
                                }

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    popmsg.Visible = true;
                    // Shows the whole exception text, message and stack trace, for failures while
                    // saving, reading or parsing the file.
                    popmsg.Pop("IconExc", ex.ToString());
                }
            }
        }
        /// <summary>
        /// The grid is cleared first, so with type index 0 it stays empty rather than keeping old
        /// rows.
        /// </summary>
        private void popgrid()
        {
            GridView1.DataSource = null;
            GridView1.DataBind();
            string userType = string.Empty;
            {
                if (ddlquestiontype.SelectedIndex != 0)
                {
                    if (ddlquestiontype.SelectedIndex == 1)
                    {
                        userType = "Teacher";
                    }
                    else if (ddlquestiontype.SelectedIndex == 2)
                    {
                        userType = "user";
                    }
                    GridView1.DataSource = mh.Get_Upload_Login_Details(userType);
                    GridView1.DataBind();
                }

            }
        }
        /// <summary>
        /// Requires a type to be chosen before listing; index 0 shows an error popup and leaves the
        /// grid as it is.
        /// </summary>
        protected void btnview_Click(object sender, EventArgs e)
        {
            popmsg.Visible = false;
            if (ddlquestiontype.SelectedIndex == 0)
            {
                popmsg.Visible = true;
                popmsg.Pop("IconExc", "Select Type");
                return;
            }
            popgrid();
        }
        /// <summary>
        /// CommandArgument carries the login's id. The grid is refreshed only when the delete call
        /// returns true.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            popmsg.Visible = false;
            if (e.CommandName == "delete")
            {
                if (mh.Delete_Uploaded_Login_Details_By_Id(e.CommandArgument.ToString()))
                {
                    popmsg.Visible = true;
                    popmsg.Pop("IconInfo", "Deleted");
                    popgrid();
                }
            }
        }
        /// <summary>
        /// A command named "delete" also makes the GridView raise RowDeleting, which throws when
        /// unhandled on a grid not bound through a data source control, so this empty handler lets
        /// RowCommand do the deletion.
        /// </summary>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

        }
        /// <summary>
        /// Like RowDeleting, this gives the built-in edit command a handler so the GridView doesn't
        /// throw when one is raised.
        /// </summary>
        protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
        {

        }
    }
}
