/*
 * Tests the admin Excel upload pages for students, admission-test results and result2. Xlsx builds
 * a small workbook in memory. Upload logs in as admin, attaches the bytes to FileUpload1, posts
 * btnsubmit and requires HTTP 200. Each test then compares the stored rows, read by SQL, with the
 * sheet's contents. The last test sends a .csv to each page and checks that nothing is reported or
 * saved.
 */
using System.IO.Compression;
using System.Net;
using Xunit;

namespace OnlineExam.Tests
{
    /// <summary>Excel uploads (students, admission-test results, results) and the several-files upload.</summary>
    public class UploadTests
    {
        /// <summary>A minimal .xlsx: one sheet of inline strings, the first row the column names.</summary>
        static byte[] Xlsx(params string[][] rows)
        {
            // The archive writes its central directory when disposed, so ms.ToArray runs only
            // after the using block ends.
            var ms = new MemoryStream();
            using (var zip = new ZipArchive(ms, ZipArchiveMode.Create))
            {
                // ZipArchive in Create mode allows one open entry at a time. Each entry's writer
                // is therefore disposed before the next Add.
                void Add(string name, string xml) { using var w = new StreamWriter(zip.CreateEntry(name).Open()); w.Write(xml); }
                const string ns = "http://schemas.openxmlformats.org/";
                Add("xl/workbook.xml", $"<workbook xmlns=\"{ns}spreadsheetml/2006/main\" xmlns:r=\"{ns}officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Add("xl/_rels/workbook.xml.rels", $"<Relationships xmlns=\"{ns}package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"{ns}officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                // Inline-string cells need no sharedStrings part, and HtmlEncode keeps characters
                // such as & and < valid in the XML. Cells carry no reference, so their order sets
                // their columns.
                Add("xl/worksheets/sheet1.xml", $"<worksheet xmlns=\"{ns}spreadsheetml/2006/main\"><sheetData>" + string.Concat(rows.Select(r => "<row>" +
                    string.Concat(r.Select(c => $"<c t=\"inlineStr\"><is><t>{WebUtility.HtmlEncode(c)}</t></is></c>")) + "</row>")) + "</sheetData></worksheet>");
            }
            return ms.ToArray();
        }

        static Browser Upload(string page, string file, byte[] data)
        {
            var b = Browser.Login("admin", "admin123");
            b.Get("AdminPanel/" + page);
            b.Attach("FileUpload1", file, data);
            b.Post("btnsubmit");
            Assert.Equal(HttpStatusCode.OK, b.Status);
            return b;
        }

        [Fact]
        public void StudentsFromAnXlsxSheetArriveAndCanLogIn()
        {
            string id1 = Db.Unique("x"), id2 = Db.Unique("x");
            var b = Upload("uploadstudentdetails.aspx", id1 + ".xlsx", Xlsx(
                new[] { "id", "_password", "name", "Type", "Status", "Amount", "MobileNo" },
                new[] { id1, "pw1", "First " + id1, "user", "Y", "500", "9800000001" },
                new[] { id2, "pw2", "Second " + id2, "user", "Y", "750.5", "9800000002" }));
            Assert.Contains("Students uploaded.", b.Html);
            // Amount comes back with two decimals: "500" is stored as 500.00 and "750.5" as
            // 750.50. Ordering by name puts "First" before "Second".
            Assert.Equal($"{id1}\tFirst {id1}\t500.00\t9800000001\n{id2}\tSecond {id2}\t750.50\t9800000002",
                Db.Sql($"SELECT id, name, Amount, MobileNo FROM O_E_Log1 WHERE id IN ('{id1}', '{id2}') ORDER BY name"));
            // The second uploaded student logs in with the sheet's password and reaches the
            // student landing page.
            Assert.EndsWith("/Student/Default.aspx", Browser.Login(id2, "pw2").Url.AbsolutePath);
        }

        [Fact]
        public void AnXlsSheetFillsTheAdmissionTestResults()
        {
            // The xls file carries fixed candidate ids, so earlier rows for them are deleted
            // before the upload.
            Db.Sql("DELETE FROM RESULT_ADMTEST WHERE CANDIDATE_ID IN ('XLSCAND1', 'XLSCAND2')");
            var b = Upload("WebForm9.aspx", Db.Unique("r") + ".xls", File.ReadAllBytes(Path.Combine(Folders.Repo, "tests", "data", "result.xls")));
            Assert.Contains("Result uploaded.", b.Html);
            // The expected father's name holds an accented letter, so the check also covers how
            // the text was read and stored.
            Assert.Equal("XLSCAND1\tAsha Rani\tJosé Lal\t40\t196\tYES\nXLSCAND2\tVikram Singh\tMohan Singh\t35\t170\tNO",
                Db.Sql("SELECT CANDIDATE_ID, CANDIDATE_NAME, FATHER_NAME, IQ, GRAND, SELECTED FROM RESULT_ADMTEST WHERE CANDIDATE_ID IN ('XLSCAND1', 'XLSCAND2') ORDER BY 1"));
        }

        [Fact]
        public void AResultSheetReplacesTheRowsOfResult2()
        {
            Db.Sql("INSERT INTO result2 (candidateid, name) VALUES ('old', 'Old row')");
            Browser.Login("admin", "admin123").Get("AdminPanel/pattern2.aspx"); // a visit alone keeps the stored rows
            Assert.Equal("Old row", Db.Sql("SELECT name FROM result2 WHERE candidateid = 'old'"));
            string c1 = Db.Unique("c"), c2 = Db.Unique("c");
            var b = Upload("pattern2.aspx", c1 + ".xlsx", Xlsx(
                new[] { "candidateid", "dob", "name", "father_name", "group", "exname", "clas", "status" },
                new[] { c1, "01-01-2008", "Asha", "Ram", "PCM", "Test 1", "11", "PASS" },
                new[] { c2, "02-02-2008", "Vikram", "Mohan", "PCB", "Test 1", "12", "FAIL" }));
            Assert.Contains("Result uploaded.", b.Html);
            // The table must hold only the two uploaded rows, and the old row is gone. The
            // expected lines are sorted ordinally to match ORDER BY candidateid.
            Assert.Equal(string.Join("\n", new[] { $"{c1}\tAsha\tPCM\tPASS", $"{c2}\tVikram\tPCB\tFAIL" }.OrderBy(s => s, StringComparer.Ordinal)),
                Db.Sql("SELECT candidateid, name, `group`, status FROM result2 ORDER BY candidateid"));
        }

        [Theory]
        [InlineData("uploadstudentdetails.aspx", "AdminPanel/studentregdata")]
        [InlineData("WebForm9.aspx", "uploadexcelres")]
        [InlineData("pattern2.aspx", "uploadexcelres")]
        public void AFileOfAnotherTypeIsIgnored(string page, string folder)
        {
            // A .csv file goes to each page. folder is where that page keeps uploads, and the file
            // must not appear there.
            var file = Db.Unique("o") + ".csv";
            var b = Upload(page, file, System.Text.Encoding.ASCII.GetBytes("id,name\nx1,Someone\n"));
            Assert.DoesNotContain("uploaded.", b.Html);
            Assert.False(File.Exists(Path.Combine(Folders.App, folder, file)));
        }
    }
}
