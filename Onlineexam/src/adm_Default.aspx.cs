/*
 * Fills four labels with totals of questions, exams, subjects and students on every request,
 * postbacks included. Each total is read from the "total" column of the first row, so each query
 * must return at least one row.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BAL;
using System.Security.Cryptography;
using System.Data;
using System.Net.Mail;
using System.Web.Services;
using System.Data.SqlClient;

public partial class adm_Default : System.Web.UI.Page
{
    MasterHandler mh = new MasterHandler();

    protected void Page_Load(object sender, EventArgs e)
    {
        DataTable dt3 = mh.get_total_question();
        txttotque.Text = dt3.Rows[0]["total"].ToString();

        DataTable dt4 = mh.get_total_exam();
        txttotexam.Text = dt4.Rows[0]["total"].ToString();

        DataTable dt1 = mh.get_total_sub();
        txttotsub.Text = dt1.Rows[0]["total"].ToString();

        DataTable dt2 = mh.get_total_stu();
        txttotstu.Text = dt2.Rows[0]["total"].ToString();
    }
}
