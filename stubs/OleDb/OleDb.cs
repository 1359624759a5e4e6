// Stand-in for System.Data.OleDb with the Excel (ACE) provider, which Mono does not implement:
// the connection, schema, command and adapter members the Teltedex workbook reads call. The workbook
// is read through ExcelDataReader: each worksheet is a table named "Name$"; HDR=Yes takes the first
// row as column names (else the columns are F1, F2, …); empty cells are DBNull; a column whose
// values are of mixed types comes back as text (IMEX=1).
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string Provider { get { return Get("Provider"); } set { this["Provider"] = value; } }
        public string DataSource { get { return Get("Data Source"); } set { this["Data Source"] = value; } }
        string Get(string key) { object v; return TryGetValue(key, out v) ? Convert.ToString(v) : ""; }
    }

    public sealed class OleDbConnection : IDisposable
    {
        readonly string _file;
        readonly bool _hdr;
        Dictionary<string, List<object[]>> _sheets;

        public OleDbConnection(string connectionString)
        {
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object v;
            _file = b.TryGetValue("Data Source", out v) ? Convert.ToString(v) : "";
            string ext = b.TryGetValue("Extended Properties", out v) ? Convert.ToString(v) : "";
            // The provider's default is HDR=Yes.
            Match m = Regex.Match(ext, @"HDR\s*=\s*(\w+)", RegexOptions.IgnoreCase);
            _hdr = !m.Success || !m.Groups[1].Value.Equals("No", StringComparison.OrdinalIgnoreCase);
        }

        internal bool Header { get { return _hdr; } }

        public void Open()
        {
            if (!File.Exists(_file)) throw new OleDbException("Die Datei '" + _file + "' wurde nicht gefunden.");
            var sheets = new Dictionary<string, List<object[]>>();
            using (var stream = File.Open(_file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = reader.GetValue(i);
                        rows.Add(row);
                    }
                    while (rows.Count > 0 && rows[rows.Count - 1].All(c => c == null || (c is string && (string)c == ""))) rows.RemoveAt(rows.Count - 1);
                    sheets[reader.Name + "$"] = rows;
                } while (reader.NextResult());
            }
            _sheets = sheets;
        }

        public void Close() { _sheets = null; }
        public void Dispose() { Close(); }

        /// <summary>The worksheets as the provider lists them: TABLE_NAME "Name$", TABLE_TYPE "TABLE", by name.</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // Both arguments are ignored here: any schema Guid yields the worksheet list,
            // unfiltered, with only the first four columns of the real Tables rowset.
            if (_sheets == null) throw new InvalidOperationException("The connection is not open.");
            var t = new DataTable("Tables");
            t.Columns.Add("TABLE_CATALOG", typeof(string));
            t.Columns.Add("TABLE_SCHEMA", typeof(string));
            t.Columns.Add("TABLE_NAME", typeof(string));
            t.Columns.Add("TABLE_TYPE", typeof(string));
            foreach (string name in _sheets.Keys.OrderBy(k => k, StringComparer.Ordinal))
                t.Rows.Add(DBNull.Value, DBNull.Value, name, "TABLE");
            return t;
        }

        internal List<object[]> Sheet(string name)
        {
            if (_sheets == null) throw new InvalidOperationException("The connection is not open.");
            List<object[]> rows;
            if (!_sheets.TryGetValue(name, out rows))
                throw new OleDbException("Das Microsoft Access-Datenbankmodul konnte das Objekt '" + name + "' nicht finden.");
            return rows;
        }
    }

    public sealed class OleDbCommand
    {
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }
        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public CommandType CommandType { get; set; } = CommandType.Text;

        /// <summary>The sheet of "SELECT * FROM [Name$]" (the only query the callers send).</summary>
        internal string SheetName()
        {
            // Any other SQL text throws here, where the real command hands full SQL to the
            // provider.
            Match m = Regex.Match(CommandText ?? "", @"^\s*SELECT\s+\*\s+FROM\s+\[([^\]]+)\]\s*$", RegexOptions.IgnoreCase);
            if (!m.Success) throw new OleDbException("Syntaxfehler in der Abfrage: " + CommandText);
            return m.Groups[1].Value;
        }
    }

    public sealed class OleDbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            // The connection must already be open here, unlike the real Fill, which opens a closed
            // connection itself and closes it again afterwards.
            OleDbConnection conn = SelectCommand.Connection;
            List<object[]> rows = conn.Sheet(SelectCommand.SheetName());
            int width = rows.Count == 0 ? 0 : rows.Max(r => r.Length);
            int first = conn.Header && rows.Count > 0 ? 1 : 0;

            var names = new List<string>();
            for (int c = 0; c < width; c++)
            {
                string n = conn.Header && rows.Count > 0 && c < rows[0].Length && rows[0][c] != null ? Convert.ToString(rows[0][c]) : "";
                if (n == "" || names.Contains(n)) n = "F" + (c + 1);
                names.Add(n);
            }
            for (int c = 0; c < width; c++)
            {
                var types = rows.Skip(first).Select(r => c < r.Length ? r[c] : null).Where(v => v != null).Select(v => v.GetType()).Distinct().ToList();
                Type t = types.Count == 1 ? types[0] : typeof(string);
                if (!dataTable.Columns.Contains(names[c])) dataTable.Columns.Add(names[c], t);
            }
            int added = 0;
            foreach (object[] r in rows.Skip(first))
            {
                DataRow dr = dataTable.NewRow();
                for (int c = 0; c < width; c++)
                {
                    object v = c < r.Length ? r[c] : null;
                    DataColumn col = dataTable.Columns[names[c]];
                    if (v == null) dr[col] = DBNull.Value;
                    else if (col.DataType == typeof(string)) dr[col] = v is double ? ((double)v).ToString(Globalization.CultureInfo.CurrentCulture) : Convert.ToString(v);
                    else dr[col] = v;
                }
                dataTable.Rows.Add(dr);
                added++;
            }
            return added;
        }
    }

    /// <summary>
    /// Derives straight from Exception, not from DbException as the real class does, so a handler
    /// that catches DbException misses it.
    /// </summary>
    public sealed class OleDbException : Exception
    {
        public OleDbException(string message) : base(message) { }
    }
}
