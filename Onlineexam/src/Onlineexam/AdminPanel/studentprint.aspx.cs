/*
 * Fills a printable sheet of labels with one student's record, looked up by the userid query value
 * that WebForm8 links to.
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
    public partial class studentprint : System.Web.UI.Page
    {
        BAL.MasterHandler mh = new BAL.MasterHandler();
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Query keys match without regard to case, so the Userid key sent from the student
                // list is found. If the key is absent, ToString throws and the catch below
                // redirects.
                string uid = Request.QueryString["userid"].ToString();
                if (uid != null)
                {
                    DataTable dt = mh.studentbyid(uid);
                    // With no matching row, the labels keep their markup text.
                    if (dt.Rows.Count > 0)
                    {
                        lbltest.Text = dt.Rows[0]["test"].ToString();
                        lblreg.Text = dt.Rows[0]["id"].ToString();
                        lbldt.Text = dt.Rows[0]["Applydate"].ToString();
                        lblstname.Text = dt.Rows[0]["name"].ToString();
                        lblfathname.Text = dt.Rows[0]["fathernm"].ToString();
                        lblcon.Text = dt.Rows[0]["MobileNo"].ToString();
                        lbladd.Text = dt.Rows[0]["PresentAddress"].ToString();
                        lblschool.Text = dt.Rows[0]["schoolnm"].ToString();
                        lblcgpa.Text = dt.Rows[0]["cgpa"].ToString();
                        lblclass.Text = dt.Rows[0]["clas"].ToString();
                        lblcrs.Text = dt.Rows[0]["course"].ToString();
                    }
                }
               
            }
            catch
            {
                // Any failure in the lookup, including a missing column, sends the browser to
                // Studentdetails.aspx.
                Response.Redirect("Studentdetails.aspx");
            }
        }
        protected void btmprint_Click(object sender, EventArgs e)
        {

        }
        public void Button1_Click(object sender, EventArgs e)
        {

        }
    }
}
