// Stand-in for System.Data.OleDb with the Excel OLE DB providers, used because Mono has no OleDb and those providers are
// Windows-only: it reads the .xls/.xlsx file that the connection string's "Data Source" names with ExcelDataReader;
// each sheet is a table "Name$" whose first row gives the column names (HDR=YES, as the web.config strings say).
// Only the members the upload pages call. Compiled into the web library itself (Onlineexam/Onlineexam.csproj), where
// its types take precedence over the like-named ones of Mono's System.Data (warning CS0436, silenced there).
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbConnection : IDisposable
    {
        readonly string path;
        DataSet sheets;

        public OleDbConnection(string connectionString)
        {
            path = (string)new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"];
        }

        /// <summary>Reads every sheet of the workbook.</summary>
        public void Open()
        {
            sheets = new DataSet();
            using (var file = File.OpenRead(path))
            using (var reader = ExcelReaderFactory.CreateReader(file))
                do
                {
                    var t = sheets.Tables.Add(reader.Name + "$");
                    for (bool header = true; reader.Read(); header = false)
                    {
                        var values = new object[reader.FieldCount];
                        for (int i = 0; i < values.Length; i++)
                            if (header) t.Columns.Add(Convert.ToString(reader.GetValue(i)) is string s && s != "" ? s : "F" + (i + 1), typeof(object));
                            else values[i] = reader.GetValue(i) ?? DBNull.Value;
                        if (!header) t.Rows.Add(values);
                    }
                } while (reader.NextResult());
        }

        public void Close() => sheets = null;

        public void Dispose() => Close();

        /// <summary>The sheets' names in TABLE_NAME (the Tables schema only).</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema != OleDbSchemaGuid.Tables) throw new NotSupportedException("only OleDbSchemaGuid.Tables");
            var t = new DataTable();
            t.Columns.Add("TABLE_NAME");
            foreach (DataTable sheet in Sheets.Tables) t.Rows.Add(sheet.TableName);
            return t;
        }

        internal DataSet Sheets => sheets ?? throw new InvalidOperationException("The connection is not open.");
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        readonly string select;
        readonly OleDbConnection connection;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            select = selectCommandText;
            connection = selectConnection;
        }

        /// <summary>SELECT * FROM [sheet]: the sheet's rows into the table, by column name; columns it lacks are added.</summary>
        public int Fill(DataTable dataTable)
        {
            string name = Regex.Match(select, @"^\s*SELECT \* FROM \[(.+)\]\s*$", RegexOptions.IgnoreCase).Groups[1].Value;
            var sheet = connection.Sheets.Tables[name] ?? throw new InvalidOperationException("No sheet named '" + name + "'.");
            foreach (DataColumn c in sheet.Columns)
                if (!dataTable.Columns.Contains(c.ColumnName)) dataTable.Columns.Add(c.ColumnName, typeof(object));
            foreach (DataRow r in sheet.Rows)
            {
                var row = dataTable.NewRow();
                foreach (DataColumn c in sheet.Columns) row[c.ColumnName] = r[c];
                dataTable.Rows.Add(row);
            }
            return sheet.Rows.Count;
        }

        public void Dispose() { }
    }
}
