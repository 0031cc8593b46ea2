/*
 * Manages online test records. A form holding dates, times, name, fee, class and an Active
 * checkbox either saves a new record or updates the one picked from the grid. The grid's edit
 * command loads a record into the form, keeps its id in HiddenField1 and switches the button text
 * to Update. A successful save or update clears the form, restores Save and reloads the grid.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;

namespace Onlineexam.AdminPanel
{
    public partial class onlinetestinfo : System.Web.UI.Page
    {
        BAL.MasterHandler mh = new BAL.MasterHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            // This also runs on postbacks, and Load comes before control events. So the grid is
            // rebound before any edit command or save is handled, and again after a change
            // succeeds.
            display();
        }
        public void display()
        {
            DataTable dt = mh.getallonlinetest_info();
            GridView1.DataSource = dt;
            GridView1.DataBind();
        }

        protected void btn_save_sassion_Click(object sender, EventArgs e)
        {
            string dt = "";
            string lastdt = "";
            string sta = "";
            string tnm = "";
            string tfee = "";
            string tclass="";
            string ttime2 = "";
            dt = txttestdt.Text;
            lastdt = txtlastdt.Text;
            tnm = txttestnm.Text;
            tfee = txttestfee.Text;
            tclass = txttestclass.Text;
            ttime2 = txttime2.Text;
            // The checkbox maps to the status text Active or deactive, the same text the edit
            // command compares with Active.
            if (CheckBox1.Checked)
            {
                sta = "Active";
            }
            else
            {
                sta = "deactive";
            }
            if (btn_save_sassion.Text == "Save")
            {
                // A false result leaves the form filled and shows no message.
                if (mh.addonlinetestinfo(dt, lastdt, txttime.Text.Trim(), sta, tnm, tfee, tclass,ttime2))
                {
                    popmsg.Pop(MessageBox.IconInfo, "Saved");
                    resetitem();
                    display();
                }
            }
            else if (btn_save_sassion.Text == "Update")
            {
                // HiddenField1 holds the id loaded by the last edit command. resetitem does not
                // clear it, but only that command sets the button to Update, and that command also
                // sets the id.
                if (mh.updateonlinetestinfo(HiddenField1.Value,dt,lastdt,txttime.Text.Trim(),sta, tnm, tfee, tclass,ttime2))
                {
                    popmsg.Pop(MessageBox.IconInfo, "Updated");
                    resetitem();
                    display();
                }
            }

        }
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if (e.CommandName == "edit")
            {
                 DataTable dt=mh.getonlinetest_info(e.CommandArgument.ToString());
                if (dt.Rows.Count > 0)
                {
                    HiddenField1.Value=e.CommandArgument.ToString();
                        txttestdt.Text = dt.Rows[0]["tdate"].ToString();
                        txttime.Text = dt.Rows[0]["ttime"].ToString();
                        txtlastdt.Text = dt.Rows[0]["ldate"].ToString();
                        txttestnm.Text = dt.Rows[0]["testname"].ToString();
                        txttestfee.Text = dt.Rows[0]["testfee"].ToString();
                        txttestclass.Text = dt.Rows[0]["forclass"].ToString();
                        txttime2.Text = dt.Rows[0]["ttime2"].ToString();
                        // The comparison is exact and case-sensitive, so only Active ticks the
                        // box.
                        if (Convert.ToString(dt.Rows[0]["status"]) == "Active")
                        {
                            CheckBox1.Checked = true;
                        }
                        else
                        {
                            CheckBox1.Checked = false;
                        }
                        btn_save_sassion.Text = "Update";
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
        /// <summary>
        /// Returns the form to its empty Save state after a successful save or update.
        /// </summary>
        public void resetitem()
        {
            txttestdt.Text = "";
            txttime.Text = "";
            txtlastdt.Text = "";
            txttestnm.Text = "";
            txttestfee.Text = "";
            txttestclass.Text = "";
            txttime2.Text = "";
            CheckBox1.Checked = false;
            btn_save_sassion.Text = "Save";
        }

    }
}
