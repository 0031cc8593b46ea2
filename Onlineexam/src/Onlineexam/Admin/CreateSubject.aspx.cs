/*
 * Lets an admin add, rename and delete subjects on one page, using the button caption as the
 * switch between adding and updating. The grid is filled from GetSubjectDetails on the first
 * request and refilled after each successful change. The edit row command loads a subject into the
 * text box, stores its id in HiddenField1 and changes the caption to Update. The save handler
 * reads the caption and the id back, then clear returns the page to add mode.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BAL;
using System.Data.SqlClient;
using System.Data;
using System.Web.Security;

namespace Onlineexam.Admin
{
    public partial class CreateSubject : System.Web.UI.Page
    {
        MasterHandler mh = new MasterHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The grid is bound only on the first request, so postbacks keep the rows from view
            // state and row commands can still reach them.
            if (!IsPostBack)
            {
                popgrid();
            }
        }
        void popgrid()
        {
            DataTable dt = mh.GetSubjectDetails();
            if (dt.Rows.Count > 0)
            {
                GridView1.DataSource = dt;
                GridView1.DataBind();
            }
            else
            {
                // With no rows, the grid is rebound to null so it renders the EmptyDataText
                // message.
                GridView1.EmptyDataText = "No data available....";
                GridView1.DataSource = null;
                GridView1.DataBind();
            }
        }
        void clear()
        {
            txtintake.Text = string.Empty;
            btn_save_sassion.Text = "Save";
        }

        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            // The caption is the mode: Save adds a new subject, and Update renames the one whose
            // id is in HiddenField1. A false result from AddSubject is reported as a duplicate.
            if (btn_save_sassion.Text == "Save")
            {
                if (mh.AddSubject(txtintake.Text.Trim()))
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
                // HiddenField1 must hold the id stored by the edit command; an empty value makes
                // Convert.ToInt32 throw FormatException.
                if (mh.UpdateSubject(txtintake.Text.Trim(), Convert.ToInt32(HiddenField1.Value)))
                {
                    popmsg.Pop("IconInfo", "Updated");
                    popgrid();
                }
                else
                {
                    popmsg.Pop("IconError", "Error Occured!!...");
                }
            }
            // clear runs after either branch, whether it succeeded or not, so the box empties and
            // the next click adds again.
            clear();
        }

        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "edit")
            {
                btn_save_sassion.Text = "Update";
                HiddenField1.Value = e.CommandArgument.ToString();
                DataTable dt = mh.GetSubjectDetails_By_Id(Convert.ToInt32(e.CommandArgument));
                if (dt.Rows.Count > 0)
                {
                    // The name is read by position, from column 1 of the first row, so the query's
                    // column order matters here.
                    txtintake.Text = dt.Rows[0][1].ToString();
                }
            }
            if (e.CommandName == "delete")
            {
                if (mh.DeleteSubject(Convert.ToInt32(e.CommandArgument)))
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
