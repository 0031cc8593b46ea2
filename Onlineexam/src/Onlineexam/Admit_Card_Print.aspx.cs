/*
 * Prints an admit card for the id kept in Session["Admit_Card_ID"]. Page_Load shows the card panel
 * and fills it when that id exists, and otherwise shows the message panel instead. pop() loads one
 * row from MasterHandler and writes each value into two labels, one on the office copy and one on
 * the applicant copy, so both halves of the card carry the same data.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Onlineexam
{
    public class Admit_Card_Print : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Panel Panel1;
        protected Label lblophase;
        protected Label office_lblapplicantnm;
        protected Label office_lblfathername;
        protected Label office_lblfatheroccu;
        protected Label office_lblcoursenm;
        protected Label office_lbldob;
        protected Label office_lblexamdt;
        protected Label office_lblexamcentre;
        protected Label office_lblregno;
        protected Label office_lbltime;
        protected Label Label2;
        protected Label applicant_lblapplicantnm;
        protected Label applicant_lblfathername;
        protected Label applicant_lblfatheroccu;
        protected Label applicant_lblcoursenm;
        protected Label applicant_lbldob;
        protected Label applicant_lblexamdt;
        protected Label applicant_lblexamcentre;
        protected Label applicant_lblregno;
        protected Label applicant_lbltime;
        protected Panel pnlmsg;
        protected Button btmprint;

        #region " Page Load "

        /// <summary>
        ///Here Page Lode funcation Default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, System.EventArgs e)
        {    //this section represents the page load, When page open , this peice of code is apply within.....
            // Without the session id no lookup is made and only pnlmsg is shown.
            if (Session["Admit_Card_ID"] != null)
            {
                Panel1.Visible = true;
                pnlmsg.Visible = false;
                pop();
            }
            else {
                Panel1.Visible = false;
                pnlmsg.Visible = true;
            }
            
            
        }

        #endregion

        #region " User Define "
        /// <summary>
        /// One handler per page instance, used by pop() alone.
        /// </summary>
        BAL.MasterHandler mh = new BAL.MasterHandler();
        private void pop()
        {
            // Passes the session id with the fixed value "B"; only the first returned row is used,
            // and with no rows the labels keep their markup text.
            DataTable dt = mh._Get_Admit_Card_Details_By_Course(Session["Admit_Card_ID"].ToString(), "B");
            if (dt.Rows.Count > 0)
            {
                // Each chained assignment sets the applicant label first and then copies that
                // value to the office label.
                office_lblapplicantnm.Text = applicant_lblapplicantnm.Text = dt.Rows[0]["Name"].ToString();
                office_lblcoursenm.Text = applicant_lblcoursenm.Text = dt.Rows[0]["CourseNm"].ToString();
                office_lbldob.Text = applicant_lbldob.Text = dt.Rows[0]["Dob"].ToString();
                office_lblexamcentre.Text = applicant_lblexamcentre.Text = dt.Rows[0]["ExamCentre"].ToString();
                office_lblexamdt.Text = applicant_lblexamdt.Text = dt.Rows[0]["ExamDt"].ToString();
                office_lblfathername.Text = applicant_lblfathername.Text = dt.Rows[0]["FatherNm"].ToString();
                office_lblfatheroccu.Text = applicant_lblfatheroccu.Text = dt.Rows[0]["Occupation"].ToString();
                office_lblregno.Text = applicant_lblregno.Text = dt.Rows[0]["RegNo"].ToString();
                office_lbltime.Text = applicant_lbltime.Text = dt.Rows[0]["ExamTime"].ToString();
            }
        }
        #endregion

        /// <summary>
        /// Empty handler; the button's postback only reruns Page_Load, which fills the card again.
        /// </summary>
        protected void btmprint_Click(object sender, EventArgs e)
        {

        }
    }
}
