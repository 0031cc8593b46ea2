/*
 * Admin page that lists, adds, edits and deletes courses through BAL.MasterHandler and shows them
 * in GridView1. The Save button's text doubles as the mode flag: "Save" adds a course, and a grid
 * "edit" command switches it to "Update" and stores the chosen row's id in HiddenField1 for the
 * next click. Each successful save, update or delete rebinds the grid from the handler, and
 * clear() returns the form to add mode.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Onlineexam.Admin
{
    public class Add_Course : System.Web.UI.Page
    {
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected HtmlGenericControl span1;
        protected TextBox txtcourse;
        protected TextBox txtamount;
        protected TextBox txtcoursefor;
        protected Button btn_save_sassion;
        protected MessageBox popmsg;
        protected HiddenField HiddenField1;
        protected GridView GridView1;

        #region " Page Load "

        /// <summary>
        ///Here Page Lode funcation Default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {    //this section represents the page load, When page open , this peice of code is apply within.....

            // The grid is bound only on the first request; on postbacks it comes back from view
            // state and is rebound explicitly after each change.
            if (IsPostBack == false)
            {
                popgrid();
            }
        }

        #endregion

        /// <summary>
        /// Created with the page, so one handler instance serves every call made during a single
        /// request.
        /// </summary>
        BAL.MasterHandler mh = new BAL.MasterHandler();

        #region " User Define "

        private void popgrid()    //Here put on Grid View Main and Allitem
        {
            DataTable dt = mh.GetCourseDetails();
            if (dt.Rows.Count > 0)
            {
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }
            else
            {
                // With no rows, binding a null source makes the grid render this text instead of a
                // table.
                GridView1.EmptyDataText = "No data available....";
                GridView1.DataSource = null;
                GridView1.DataBind();
            }
        }

        /// <summary>
        /// Returns the form to add mode; txtcoursefor keeps whatever was typed.
        /// </summary>
        private void clear()
        {
            txtcourse.Text = txtamount.Text = string.Empty;
            btn_save_sassion.Text = "Save";
        }

        #endregion

        #region " Control Events "

        protected void btn_save_sassion_Click(object sender, System.EventArgs e)
        {
            if (btn_save_sassion.Text == "Save")
            {
                // The amount must parse as a decimal under the current culture, otherwise
                // Convert.ToDecimal throws before AddCourse is called; a false return is reported
                // as a duplicate.
                if (mh.AddCourse(txtcourse.Text.Trim(),Convert.ToDecimal(txtamount.Text.Trim()), txtcoursefor.Text.Trim()) == true)
                {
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
                // Update sends the name, the amount and the id kept in HiddenField1; txtcoursefor
                // is not passed.
                if (mh.UpdateCourse(txtcourse.Text.Trim(),Convert.ToDecimal(txtamount.Text.Trim()), Convert.ToInt32(HiddenField1.Value)) == true)
                {
                    popmsg.Pop("IconInfo", "Updated");
                    popgrid();
                }
                else
                {
                    popmsg.Pop("IconError", "Error Occured!!...");
                }
            }
            // Runs after success and failure alike, so the button always goes back to "Save" and
            // the inputs are emptied.
            clear();
        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "edit")
            {
                btn_save_sassion.Text = "Update";
                // CommandArgument carries the row's course id; keeping it in the hidden field lets
                // the later Update click reach the same row.
                HiddenField1.Value = e.CommandArgument.ToString();
                DataTable dt = mh.GetCourseDetails_By_Id(Convert.ToInt32(e.CommandArgument));
                if (dt.Rows.Count > 0)
                {
                    // Columns are read by position: index 1 fills the name and index 2 the amount.
                    txtcourse.Text = dt.Rows[0][1].ToString();
                    txtamount.Text = dt.Rows[0][2].ToString();
                }
            }
            if (e.CommandName == "delete")
            {
                if (mh.DeleteCourse(Convert.ToInt32(e.CommandArgument)) == true)
                {
                    popmsg.Pop("IconInfo", "Deleted");
                    popgrid();
                    // Clearing after a delete drops any edit in progress, so a pending Update
                    // can't target the removed row.
                    clear();
                }
                else
                {
                    popmsg.Pop("IconError", "Error Occured!!...");
                }
            }
        }

        #endregion

        /// <summary>
        /// GridView raises RowDeleting and RowEditing for delete and edit commands and throws if
        /// they have no handler; these empty handlers let RowCommand do the work.
        /// </summary>
        protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {

        }
        protected void GridView1_RowEditing(object sender, GridViewEditEventArgs e)
        {

        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {

        }
}
}
