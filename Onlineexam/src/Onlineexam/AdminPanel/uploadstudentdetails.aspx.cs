/*
 * Appends student registration rows from an uploaded Excel workbook to the O_E_Log1 table. Upload
 * picks an OLE DB connection string by file extension, saves the file under
 * ~/AdminPanel/studentregdata/, reads the first sheet into a DataTable whose 38 columns are
 * declared in advance, and bulk-copies those columns into the table by name. Nothing is deleted
 * first, so each upload adds to the rows already stored.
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
    public class uploadstudentdetails : System.Web.UI.Page
    {
        protected FileUpload FileUpload1;
        protected Button btnsubmit;
        protected HtmlGenericControl msg;

        /// <summary>
        /// Loading the page does nothing; all work happens in Upload.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Upload(object sender, EventArgs e)
        {
            // GetFileName keeps only the file's own name, so uploads sharing a name overwrite one
            // another in studentregdata.
            string path = Server.MapPath("~/AdminPanel/studentregdata/") + System.IO.Path.GetFileName(FileUpload1.PostedFile.FileName);

            string conString = string.Empty;
            string extension = System.IO.Path.GetExtension(FileUpload1.PostedFile.FileName);
            // Matching is case-sensitive; only ".xls" and ".xlsx" select a configured connection
            // string.
            switch (extension)
            {

                case ".xls": //Excel 97-03
                    conString = WebConfigurationManager.ConnectionStrings["Excel03ConString"].ConnectionString;
                    break;
                case ".xlsx": //Excel 07 and above
                    conString = WebConfigurationManager.ConnectionStrings["Excel07+ConString"].ConnectionString;
                    break;
            }
            // Any other extension ends the handler here, before the file is saved or any message
            // shown.
            if (string.IsNullOrEmpty(conString))
            {
                return;
            }
            FileUpload1.SaveAs(path);
            // string.Format puts the saved file path in place of {0} in the configured string,
            // pointing OLE DB at the file just written.
            conString = string.Format(conString, path);

            using (System.Data.OleDb.OleDbConnection connExcel = new System.Data.OleDb.OleDbConnection(conString))
            {
                //Get the name of First Sheet
                connExcel.Open();
                // The schema table's first row names the sheet that is read; a workbook with
                // several sheets contributes only that one.
                var sheet1 = connExcel.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, null).Rows[0]["TABLE_NAME"].ToString();
                DataTable excelDataTable = new DataTable();
                // Declaring the columns before filling fixes each one's type: all are strings
                // except Amount, a decimal. A sheet heading with the same name fills the declared
                // column; a heading that matches none becomes an extra column, which the mappings
                // below leave out.
                excelDataTable.Columns.AddRange(new System.Data.DataColumn[38] {
                new DataColumn("Course", typeof(string))  ,
                new DataColumn("name", typeof(string))  ,
                new DataColumn("category",typeof(string)),
                new DataColumn("fathernm",typeof(string)),
                new DataColumn("fatheroccu",typeof(string)),
                new DataColumn("mothernm",typeof(string)),
                new DataColumn("motheroccu",typeof(string)),
                new DataColumn("dob",typeof(string)),
                new DataColumn("gender",typeof(string)),
                new DataColumn("schoolnm",typeof(string)),
                new DataColumn("affliateto",typeof(string)),
                new DataColumn("id",typeof(string)),
                new DataColumn("_password",typeof(string)),
                new DataColumn("PresentAddress",typeof(string)),
                new DataColumn("PinCode",typeof(string)),
                new DataColumn("District",typeof(string)),
                new DataColumn("State",typeof(string)),
                new DataColumn("Landline",typeof(string)),
                new DataColumn("MobileNo",typeof(string)),
                new DataColumn("EmailID",typeof(string)),
                new DataColumn("knowaboutELROLIA",typeof(string)),
                new DataColumn("CGPA",typeof(string)),
                new DataColumn("NTSE",typeof(string)),
                new DataColumn("achievement",typeof(string)),
                new DataColumn("Photo",typeof(string)),
                new DataColumn("Marksheet",typeof(string)),
                new DataColumn("Signature",typeof(string)),
                new DataColumn("Amount",typeof(decimal)),
                new DataColumn("Status",typeof(string)),
                new DataColumn("Type",typeof(string)),
                new DataColumn("PIN",typeof(string)),
                new DataColumn("TxNId",typeof(string)),
                new DataColumn("FeeFullStatus",typeof(string)),
                new DataColumn("clas",typeof(string)),
                new DataColumn("test",typeof(string)),
                new DataColumn("icard",typeof(string)),
                new DataColumn("ApplyDate",typeof(string)),
                new DataColumn("PaymentDate",typeof(string))
                });
                // The bracketed sheet name comes from the schema lookup above.
                using (System.Data.OleDb.OleDbDataAdapter oleAdpt = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM [" + sheet1 + "]", connExcel))
                {
                    // Values under the Amount heading are stored as decimal as they are loaded;
                    // other columns are kept as text.
                    oleAdpt.Fill(excelDataTable);
                }
                // The workbook connection is closed before the database connection opens; the
                // using block would close it as well.
                connExcel.Close();

                //SQL Connection   
                string consString = System.Configuration.ConfigurationManager.ConnectionStrings["OnlineExam"].ConnectionString;
                using (SqlConnection con = new SqlConnection(consString))
                {
                    using (SqlBulkCopy sqlBulkCopy = new SqlBulkCopy(con))
                    {
                        //Set the database table name  

                        //[OPTIONAL]: Map the Excel columns with that of the database table  
                        sqlBulkCopy.DestinationTableName = "O_E_Log1";
                        // Each declared column maps to the same-named column in O_E_Log1; with
                        // mappings present, extra columns from the sheet are not copied.
                        sqlBulkCopy.ColumnMappings.Add("Course", "Course");
                        sqlBulkCopy.ColumnMappings.Add("name", "name");
                        sqlBulkCopy.ColumnMappings.Add("category", "category");
                        sqlBulkCopy.ColumnMappings.Add("fathernm", "fathernm");
                        sqlBulkCopy.ColumnMappings.Add("fatheroccu", "fatheroccu");
                        sqlBulkCopy.ColumnMappings.Add("mothernm", "mothernm");
                        sqlBulkCopy.ColumnMappings.Add("motheroccu", "motheroccu");
                        sqlBulkCopy.ColumnMappings.Add("dob", "dob");
                        sqlBulkCopy.ColumnMappings.Add("gender", "gender");
                        sqlBulkCopy.ColumnMappings.Add("schoolnm", "schoolnm");
                        sqlBulkCopy.ColumnMappings.Add("affliateto", "affliateto");
                        sqlBulkCopy.ColumnMappings.Add("id", "id");
                        sqlBulkCopy.ColumnMappings.Add("_password", "_password");
                        sqlBulkCopy.ColumnMappings.Add("PresentAddress", "PresentAddress");
                        sqlBulkCopy.ColumnMappings.Add("PinCode", "PinCode");
                        sqlBulkCopy.ColumnMappings.Add("District", "District");
                        sqlBulkCopy.ColumnMappings.Add("State", "State");
                        sqlBulkCopy.ColumnMappings.Add("Landline", "Landline");
                        sqlBulkCopy.ColumnMappings.Add("MobileNo", "MobileNo");
                        sqlBulkCopy.ColumnMappings.Add("EmailID", "EmailID");
                        sqlBulkCopy.ColumnMappings.Add("knowaboutELROLIA", "knowaboutELROLIA");
                        sqlBulkCopy.ColumnMappings.Add("CGPA", "CGPA");
                        sqlBulkCopy.ColumnMappings.Add("NTSE", "NTSE");
                        sqlBulkCopy.ColumnMappings.Add("achievement", "achievement");
                        sqlBulkCopy.ColumnMappings.Add("Photo", "Photo");
                        sqlBulkCopy.ColumnMappings.Add("Marksheet", "Marksheet");
                        sqlBulkCopy.ColumnMappings.Add("Signature", "Signature");
                        sqlBulkCopy.ColumnMappings.Add("Amount", "Amount");
                        sqlBulkCopy.ColumnMappings.Add("Status", "Status");
                        sqlBulkCopy.ColumnMappings.Add("Type", "Type");
                        sqlBulkCopy.ColumnMappings.Add("PIN", "PIN");
                        sqlBulkCopy.ColumnMappings.Add("TxNId", "TxNId");
                        sqlBulkCopy.ColumnMappings.Add("FeeFullStatus", "FeeFullStatus");
                        sqlBulkCopy.ColumnMappings.Add("clas", "clas");
                        sqlBulkCopy.ColumnMappings.Add("test", "test");
                        sqlBulkCopy.ColumnMappings.Add("icard", "icard");
                        sqlBulkCopy.ColumnMappings.Add("ApplyDate", "ApplyDate");
                        sqlBulkCopy.ColumnMappings.Add("PaymentDate", "PaymentDate");

                        // The connection is opened just for WriteToServer, which sends all rows
                        // read from the sheet in one bulk operation.
                        con.Open();
                        sqlBulkCopy.WriteToServer(excelDataTable);
                        con.Close();


                        // Made visible only after the copy returns without an exception.
                        msg.Visible = true;
                    }
                }
            }
        }

    }
}
