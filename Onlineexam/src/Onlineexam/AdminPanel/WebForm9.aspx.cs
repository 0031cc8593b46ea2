/*
 * Imports an Excel sheet of admission test results into SQL Server. Upload saves the posted
 * workbook under ~/uploadexcelres/ and opens it through OLE DB with a config connection string
 * chosen by extension. It reads the first table the provider lists into a DataTable with twenty
 * preset string columns, then bulk-copies those rows into dbo.RESULT_ADMTEST with same-name column
 * mappings. The msg control becomes visible only after the bulk copy returns. A failure in any
 * step propagates out of the handler.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient; 
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BAL;
namespace Onlineexam.AdminPanel
{
    public partial class WebForm9 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void Upload(object sender, EventArgs e)
        {
            // The check is case-sensitive. A file ending in .XLSX returns silently, as does any
            // non-Excel file, and no message is shown.
            string extension = Path.GetExtension(FileUpload1.PostedFile.FileName);
            if (extension != ".xls" && extension != ".xlsx")
            {
                return;
            }

            // Only the file name is kept, so a second upload with the same name targets the same
            // path.
            string filePath = Server.MapPath("~/uploadexcelres/") +  Path.GetFileName(FileUpload1.PostedFile.FileName);
            FileUpload1.SaveAs(filePath);

            string conString = string.Empty;
            switch (extension)
            {
                case ".xls": //For Excel 97-03.
                    conString = ConfigurationManager.ConnectionStrings["Excel03ConString"].ConnectionString;
                    break;
                case ".xlsx": //For Excel 07 and above.
                    conString = ConfigurationManager.ConnectionStrings["Excel07+ConString"].ConnectionString;
                    break;
            }

            // The chosen connection string is used as a format string, and a {0} placeholder in it
            // receives the saved file path.
            conString = string.Format(conString, filePath);
            using (OleDbConnection connExcel = new OleDbConnection(conString))
            {
                connExcel.Open();
                // The sheet to read is the TABLE_NAME in the first row of the provider's table
                // schema. A workbook reported with no tables would make Rows[0] throw.
                string sheetName = connExcel.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null).Rows[0]["TABLE_NAME"].ToString();
                DataTable dt = new DataTable();

                // Predefining these columns as strings makes Fill store every cell as text under
                // these names, which the bulk-copy mappings below rely on. Sheet columns with
                // other headers do not land in these columns.
                dt.Columns.AddRange(new DataColumn[20] { new DataColumn("CANDIDATE_ID", typeof(string)),
                    new DataColumn("DOB", typeof(string)),
 new DataColumn("CANDIDATE_NAME",typeof(string)),
 new DataColumn("FATHER_NAME",typeof(string)),
 new DataColumn("GROUP",typeof(string)),
new DataColumn("ExNm",typeof(string)),
 new DataColumn("CLS",typeof(string)),
new DataColumn("IQ",typeof(string)),
new DataColumn("PHY",typeof(string)),
new DataColumn("CHE",typeof(string)),
new DataColumn("MATH",typeof(string)),
new DataColumn("PCM",typeof(string)),
new DataColumn("TOTAL1",typeof(string)),
new DataColumn("PHY2",typeof(string)),
new DataColumn("CHE2",typeof(string)),
 new DataColumn("MATH2",typeof(string)),
new DataColumn("TOTAL2",typeof(string)),
  new DataColumn("GRAND",typeof(string)),
  
 new DataColumn("SELECTED",typeof(string)),
 new DataColumn("REPORT",typeof(string))
                        
                    
                    
                    });


                // Reads every row of that sheet into dt.
                using (OleDbDataAdapter oda = new OleDbDataAdapter("SELECT * FROM [" + sheetName + "]", connExcel))
                {
                    oda.Fill(dt);
                }
                // The Excel connection is closed before the database work begins. The using block
                // would also dispose it.
                connExcel.Close();

                //Insert the Data read from the Excel file to Database Table.
                string constr = System.Configuration.ConfigurationManager.ConnectionStrings["OnlineExam"].ConnectionString;
                using (SqlConnection con = new SqlConnection(constr))
                {
                    using (SqlBulkCopy sqlBulkCopy = new SqlBulkCopy(con))
                    {
                        //Set the database table name.
                        sqlBulkCopy.DestinationTableName = "dbo.RESULT_ADMTEST";

                        //[OPTIONAL]: Map the Excel columns with that of the database table
                        sqlBulkCopy.ColumnMappings.Add("CANDIDATE_ID", "CANDIDATE_ID");
                        sqlBulkCopy.ColumnMappings.Add("DOB", "DOB");
                        sqlBulkCopy.ColumnMappings.Add("CANDIDATE_NAME", "CANDIDATE_NAME");
                        sqlBulkCopy.ColumnMappings.Add("FATHER_NAME", "FATHER_NAME");
                        sqlBulkCopy.ColumnMappings.Add("GROUP", "GROUP");
                        sqlBulkCopy.ColumnMappings.Add("ExNm", "ExNm");
                        sqlBulkCopy.ColumnMappings.Add("CLS", "CLS");
                        sqlBulkCopy.ColumnMappings.Add("IQ", "IQ");
                        sqlBulkCopy.ColumnMappings.Add("PHY", "PHY");
                        sqlBulkCopy.ColumnMappings.Add("CHE", "CHE");
                        sqlBulkCopy.ColumnMappings.Add("MATH", "MATH");
                        sqlBulkCopy.ColumnMappings.Add("PCM", "PCM");
                        sqlBulkCopy.ColumnMappings.Add("TOTAL1", "TOTAL1");
                        sqlBulkCopy.ColumnMappings.Add("PHY2", "PHY2");
                        sqlBulkCopy.ColumnMappings.Add("CHE2", "CHE2");
                        sqlBulkCopy.ColumnMappings.Add("MATH2", "MATH2");
                        sqlBulkCopy.ColumnMappings.Add("TOTAL2", "TOTAL2");
                        sqlBulkCopy.ColumnMappings.Add("GRAND", "GRAND");
                        sqlBulkCopy.ColumnMappings.Add("SELECTED", "SELECTED");
                        sqlBulkCopy.ColumnMappings.Add("REPORT", "REPORT");
                        


                        // A SqlBulkCopy built on an existing SqlConnection needs that connection
                        // to be open before WriteToServer.
                        con.Open();
                        sqlBulkCopy.WriteToServer(dt);
                        con.Close();
                        // This line is reached only when the whole copy has succeeded.
                        msg.Visible = true;
                    }
                }
            }
        }
    }
}
