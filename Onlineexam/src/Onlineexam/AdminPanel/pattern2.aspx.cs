/*
 * Replaces the rows of the result2 table with the first sheet of an uploaded Excel workbook.
 * Page_Load empties the table whenever the request carries a file, and since page load runs before
 * the button's click handler, Upload then saves the file under ~/uploadexcelres/, reads the sheet
 * into a DataTable over OLE DB and bulk-copies it into dbo.result2, showing msg1 when done.
 */
using System;
using System.Data;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

namespace Onlineexam.AdminPanel
{
    public class pattern2 : System.Web.UI.Page
    {
        protected FileUpload FileUpload1;
        protected Button btnsubmit;
        protected HtmlGenericControl msg1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The sheet's rows replace the stored ones only when a sheet is uploaded.
            if (!FileUpload1.HasFile)
            {
                return;
            }
            // Uses the OnlineExam connection string, the same database the bulk copy in Upload
            // writes to.
            string connection = System.Configuration.ConfigurationManager.ConnectionStrings["OnlineExam"].ConnectionString;
            SqlConnection conn = new SqlConnection(connection);
            // TRUNCATE removes every row of result2 at once; the insert in Upload follows later in
            // the same request.
            string query = "truncate table result2";
            SqlCommand cmd = new SqlCommand(query, conn);
            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        protected void Upload(object sender, EventArgs e)
        {
            // GetFileName drops any client-side folder, so the file lands directly in
            // uploadexcelres, and SaveAs overwrites an earlier upload with the same name.
            string path = Server.MapPath("~/uploadexcelres/") + System.IO.Path.GetFileName(FileUpload1.PostedFile.FileName);

            string conString = string.Empty;
            string extension = System.IO.Path.GetExtension(FileUpload1.PostedFile.FileName);
            // The match is case-sensitive, so only ".xls" and ".xlsx" pick a connection string;
            // anything else, ".XLSX" included, leaves it empty and Upload returns before saving.
            switch (extension)
            {

                case ".xls": //Excel 97-03
                    conString = WebConfigurationManager.ConnectionStrings["Excel03ConString"].ConnectionString;
                    break;
                case ".xlsx": //Excel 07 and above
                    conString = WebConfigurationManager.ConnectionStrings["Excel07+ConString"].ConnectionString;
                    break;
            }
            if (string.IsNullOrEmpty(conString))
            {
                return;
            }
            FileUpload1.SaveAs(path);
            // string.Format puts the saved file path in place of {0} in the configured string.
            conString = string.Format(conString, path);

            using (System.Data.OleDb.OleDbConnection connExcel = new System.Data.OleDb.OleDbConnection(conString))
            {


                connExcel.Open();
                // The first row of the OLE DB tables schema names the sheet that is read; other
                // sheets are ignored.
                var sheet1 = connExcel.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null).Rows[0]["TABLE_NAME"].ToString();
                DataTable excelDataTable = new DataTable();
                excelDataTable.Columns.AddRange(new DataColumn[8] { new DataColumn("[candidateid]", typeof(string)),
                new DataColumn("dob", typeof(string)),
                new DataColumn("name",typeof(string)),new DataColumn("father_name",typeof(string)),
                new DataColumn("group", typeof(string)),
                new DataColumn("exname", typeof(string)),
                new DataColumn("clas",typeof(string)),new DataColumn("status",typeof(string))});


                // Fill matches the sheet's columns to the predeclared ones by name and adds any
                // others as new columns.
                using (System.Data.OleDb.OleDbDataAdapter oleAdpt = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM [" + sheet1 + "]", connExcel))
                {
                    oleAdpt.Fill(excelDataTable);
                }
                connExcel.Close();

                //SQL Connection   
                string consString = System.Configuration.ConfigurationManager.ConnectionStrings["OnlineExam"].ConnectionString;
                using (SqlConnection con = new SqlConnection(consString))
                {
                    using (SqlBulkCopy sqlBulkCopy = new SqlBulkCopy(con))
                    {
                        //Set the database table name  

                        //[OPTIONAL]: Map the Excel columns with that of the database table  
                        sqlBulkCopy.DestinationTableName = "dbo.result2";
                        // Once mappings are added, SqlBulkCopy copies only the mapped columns,
                        // pairing source and destination by name.
                        sqlBulkCopy.ColumnMappings.Add("candidateid", "candidateid");
                        sqlBulkCopy.ColumnMappings.Add("dob", "dob");
                        sqlBulkCopy.ColumnMappings.Add("name", "name");
                        sqlBulkCopy.ColumnMappings.Add("father_name", "father_name");
                        sqlBulkCopy.ColumnMappings.Add("group", "group");
                        sqlBulkCopy.ColumnMappings.Add("exname", "exname");
                        sqlBulkCopy.ColumnMappings.Add("clas", "clas");
                        sqlBulkCopy.ColumnMappings.Add("status", "status");
                        
                        

                        con.Open();
                        sqlBulkCopy.WriteToServer(excelDataTable);
                        con.Close();


                        // Shown only after WriteToServer returns; an exception there leaves it
                        // hidden.
                        msg1.Visible = true;
                    }
                }
            }
        }
    }
}
