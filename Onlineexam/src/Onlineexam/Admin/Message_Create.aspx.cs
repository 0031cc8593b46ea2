/*
 * Lets an admin create, edit and delete messages tied to a course, and lists them in a grid that
 * is reloaded from MasterHandler after each successful change. The save button's text is the mode
 * flag. A grid edit command sets it to Update and stores the record id in HiddenField1, and a
 * successful update sets it back to Save. Each save or update stamps the message with the current
 * time in India Standard Time.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;

namespace Onlineexam.Admin
{
    public partial class Message_Create : System.Web.UI.Page
    {
        BAL.MasterHandler mh = new BAL.MasterHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                popgrid();
            }
        }
        /// <summary>
        /// Binds the message table to the grid, or binds null so the grid shows its EmptyDataText
        /// when the table has no rows.
        /// </summary>
        private void popgrid()
        {
            DataTable dt = mh.GetMessageDetails();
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

        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            // FindSystemTimeZoneById throws if the server has no zone with this id. For example,
            // 06:30 UTC converts to 12:00, because the zone is five and a half hours ahead.
            TimeZoneInfo indianZone = TimeZoneInfo.FindSystemTimeZoneById("India Standard Time");
            DateTime indianTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, indianZone);
            if (btn_save_sassion.Text == "Save")
            {
                // A false result from AddMessage is reported to the user as a duplicate.
                if (mh.AddMessage(ddlcourse.SelectedItem.Text.Trim(), ckdesc.Text.Trim(), indianTime))
                {
                    popmsg.Pop(MessageBox.IconInfo, "Saved");
                    popgrid();
                }
                else
                {
                    popmsg.Pop(MessageBox.IconError, "Already Exists!!...");
                }
            }
            // This is a separate if rather than an else, yet one click still runs only one branch,
            // because the Save branch leaves the button text unchanged.
            if (btn_save_sassion.Text == "Update")
            {
                if (mh.UpdateMessage(ddlcourse.SelectedItem.Text.Trim(), ckdesc.Text.Trim(), indianTime,Convert.ToInt32(HiddenField1.Value)))
                {
                    popmsg.Pop(MessageBox.IconInfo, "Updated");
                    popgrid();
                    btn_save_sassion.Text = "Save";
                }
                else
                {
                    popmsg.Pop(MessageBox.IconError, "Error Occured!!...");
                }
            }
        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "edit")
            {
                btn_save_sassion.Text = "Update";
                this.HiddenField1.Value = e.CommandArgument.ToString();
                // Columns are read by position: column 1 selects the dropdown entry and column 2
                // fills the editor.
                DataTable dt = mh.GetMsgDetails_By_Id(Convert.ToInt32(e.CommandArgument));
                if (dt.Rows.Count > 0)
                {
                    ddlcourse.SelectedValue = dt.Rows[0][1].ToString();
                    ckdesc.Text = dt.Rows[0][2].ToString();
                }
            }
            if (e.CommandName == "delete")
            {
                if (mh.DeleteMessage(Convert.ToInt32(e.CommandArgument)))
                {
                    popmsg.Pop(MessageBox.IconInfo, "Deleted");
                    popgrid();
                }
                else
                {
                    popmsg.Pop(MessageBox.IconError, "Error Occured!!...");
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
