// Stand-in for the ACE/Jet OLE DB provider for Excel, which can't be had off Windows (Mono's System.Data.OleDb
// throws NotImplementedException). Only the System.Data.OleDb members that ExcelClass calls; it reads the
// workbook named by Data Source with ExcelDataReader, and honours the Extended Properties HDR and IMEX.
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

    public class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string DataSource
        {
            get { return ContainsKey("Data Source") ? (string)this["Data Source"] : ""; }
            set { this["Data Source"] = value; }
        }

        public string Provider
        {
            get { return ContainsKey("Provider") ? (string)this["Provider"] : ""; }
            set { this["Provider"] = value; }
        }
    }

    public class OleDbConnection : IDisposable
    {
        readonly OleDbConnectionStringBuilder settings = new OleDbConnectionStringBuilder();
        // Each sheet's rows as the workbook holds them, while the connection is open.
        Dictionary<string, List<object[]>> sheets;

        public OleDbConnection(string connectionString)
        {
            settings.ConnectionString = connectionString;
        }

        internal bool IsOpen => sheets != null;

        string Property(string name)
        {
            object extended;
            settings.TryGetValue("Extended Properties", out extended);
            Match m = Regex.Match(Convert.ToString(extended), @"(^|;)\s*" + name + @"\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[2].Value.Trim() : "";
        }

        internal bool Header => !Property("HDR").Equals("No", StringComparison.OrdinalIgnoreCase);

        internal bool AsText => Property("IMEX") == "1";

        /// <summary>
        /// The whole workbook is read into memory here, sheet by sheet, whereas the real provider
        /// only opens the connection and reads rows when a command runs.
        /// </summary>
        public void Open()
        {
            var read = new Dictionary<string, List<object[]>>(StringComparer.OrdinalIgnoreCase);
            using (FileStream stream = File.Open(settings.DataSource, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = reader.GetValue(i);
                        if (row.Any(v => v != null && v.ToString() != ""))
                            rows.Add(row);
                    }
                    read[reader.Name] = rows;
                } while (reader.NextResult());
            }
            sheets = read;
        }

        public void Close()
        {
            sheets = null;
        }

        public void Dispose()
        {
            Close();
        }

        // The provider names each sheet as a table "Name$", quoted where the name holds a space.
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // The schema and restrictions arguments are ignored and only TABLE_NAME is returned,
            // unlike the real provider, which returns several schema columns chosen by the Guid; a
            // closed connection fails on null sheets rather than with InvalidOperationException.
            var table = new DataTable();
            table.Columns.Add("TABLE_NAME", typeof(string));
            foreach (string name in sheets.Keys)
                table.Rows.Add(name.Contains(" ") ? "'" + name + "$'" : name + "$");
            return table;
        }

        // The rows of the table named in a query's "from [Name$]"; with HDR=Yes the first row holds the column names.
        internal List<object[]> Rows(string sql, out object[] heading)
        {
            Match m = Regex.Match(sql, @"\bfrom\s+\[?'?(.+?)\$'?\]?\s*$", RegexOptions.IgnoreCase);
            List<object[]> rows;
            if (!m.Success || !sheets.TryGetValue(m.Groups[1].Value, out rows))
                throw new InvalidOperationException("The Microsoft Office Access database engine could not find the object '" + (m.Success ? m.Groups[1].Value + "$" : sql) + "'.");
            heading = Header && rows.Count > 0 ? rows[0] : null;
            return heading == null ? rows : rows.Skip(1).ToList();
        }
    }

    public class OleDbCommand
    {
        readonly string sql;
        readonly OleDbConnection connection;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            sql = cmdText;
            this.connection = connection;
        }

        internal OleDbConnection Connection => connection;

        internal string CommandText => sql;

        // Only "select count(*) from [Name$]": the count of the sheet's data rows.
        public object ExecuteScalar()
        {
            // Only count queries work; any other text throws NotSupportedException, whereas the
            // real command runs whatever SQL the provider accepts.
            if (!Regex.IsMatch(sql, @"^\s*select\s+count\(\*\)", RegexOptions.IgnoreCase))
                throw new NotSupportedException(sql);
            object[] heading;
            return connection.Rows(sql, out heading).Count;
        }
    }

    public class OleDbDataAdapter
    {
        readonly OleDbCommand command;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            command = selectCommand;
        }

        // "select * from [Name$]": columns named by the heading row (HDR=Yes) or F1, F2, ...; text with IMEX=1.
        public int Fill(DataTable dataTable)
        {
            OleDbConnection connection = command.Connection;
            bool opened = !connection.IsOpen;
            if (opened)
                connection.Open();
            try
            {
                object[] heading;
                List<object[]> rows = connection.Rows(command.CommandText, out heading);
                int width = Math.Max(heading?.Length ?? 0, rows.Count > 0 ? rows.Max(r => r.Length) : 0);
                // New columns are always added, and a taken name becomes F1, F2 and so on, whereas
                // the real adapter maps rows onto columns the table already has with the same
                // names.
                for (int i = 0; i < width; i++)
                {
                    string name = Convert.ToString(heading != null && i < heading.Length ? heading[i] : null);
                    dataTable.Columns.Add(name == "" || dataTable.Columns.Contains(name) ? "F" + (i + 1) : name,
                        connection.AsText ? typeof(string) : typeof(object));
                }
                foreach (object[] row in rows)
                    dataTable.Rows.Add(row.Select(v => connection.AsText && v != null ? Convert.ToString(v) : v ?? DBNull.Value).ToArray());
                return rows.Count;
            }
            finally
            {
                if (opened)
                    connection.Close();
            }
        }
    }
}
