// Stand-in for System.Data.OleDb.OleDbConnection (Access files through the ACE OLE DB provider).
// It opens the file named by the connection string's Data Source as a SQLite database through
// Mono.Data.Sqlite; the program's .accdb files are SQLite files here.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Keeps a Mono.Data.Sqlite connection in Sqlite while open; State reports only whether it is
    /// set, and Close disposes and clears it so Open can run again. Unlike the library, it reads
    /// only Data Source from the connection string, ignoring Provider, and has no transactions.
    /// </summary>
    public class OleDbConnection : DbConnection
    {
        private string connectionString;
        internal SqliteConnection Sqlite;

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; }
        }

        public override string Database
        {
            get { return ""; }
        }

        public override string DataSource
        {
            get { return FilePath(connectionString); }
        }

        public override string ServerVersion
        {
            get { return Sqlite == null ? "" : Sqlite.ServerVersion; }
        }

        public override ConnectionState State
        {
            get { return Sqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        /// <summary>
        /// The Data Source of an OLE DB connection string, with the code's backslashes turned
        /// into the separator of this system.
        /// </summary>
        internal static string FilePath(string connectionString)
        {
            string path = "";
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    path = part.Substring(eq + 1).Trim();
                }
            }
            if (Path.DirectorySeparatorChar != '\\')
            {
                path = path.Replace('\\', Path.DirectorySeparatorChar);
            }
            return path;
        }

        /// <summary>
        /// Opens the database file; like the Access provider it does not create a missing file.
        /// </summary>
        public override void Open()
        {
            if (Sqlite != null)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            string path = FilePath(connectionString);
            if (!File.Exists(path))
            {
                // The Access provider reports a missing file as an OleDbException with this
                // message; here it is a FileNotFoundException.
                throw new FileNotFoundException("Could not find file '" + path + "'.", path);
            }
            SqliteConnection sqlite = new SqliteConnection("Data Source=" + path + ";Version=3");
            sqlite.Open();
            Sqlite = sqlite;
        }

        public override void Close()
        {
            if (Sqlite != null)
            {
                Sqlite.Close();
                Sqlite.Dispose();
                Sqlite = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OleDbCommand("", this);
        }

        public new OleDbCommand CreateCommand()
        {
            return new OleDbCommand("", this);
        }

        /// <summary>
        /// "Tables": one row per user table (TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, TABLE_TYPE),
        /// restricted by restrictionValues[2] (name) and [3] (type) where given.
        /// </summary>
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            if (!string.Equals(collectionName, "Tables", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Schema collection " + collectionName);
            }
            if (Sqlite == null)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            // Only these four columns, and only user tables and views, come back; the library's
            // Tables collection has more columns, such as TABLE_GUID and DATE_CREATED, and also
            // lists system tables.
            DataTable tables = new DataTable("Tables");
            tables.Columns.Add("TABLE_CATALOG", typeof(string));
            tables.Columns.Add("TABLE_SCHEMA", typeof(string));
            tables.Columns.Add("TABLE_NAME", typeof(string));
            tables.Columns.Add("TABLE_TYPE", typeof(string));
            string name = (restrictionValues != null && restrictionValues.Length > 2) ? restrictionValues[2] : null;
            string type = (restrictionValues != null && restrictionValues.Length > 3) ? restrictionValues[3] : null;
            using (SqliteCommand command = new SqliteCommand("select name, type from sqlite_master where type in ('table', 'view') and name not like 'sqlite\\_%' escape '\\' order by name", Sqlite))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    string table = reader.GetString(0);
                    string kind = reader.GetString(1) == "view" ? "VIEW" : "TABLE";
                    if (name != null && !string.Equals(name, table, StringComparison.OrdinalIgnoreCase)) continue;
                    if (type != null && !string.Equals(type, kind, StringComparison.OrdinalIgnoreCase)) continue;
                    tables.Rows.Add(null, null, table, kind);
                }
            }
            return tables;
        }

        public override DataTable GetSchema(string collectionName)
        {
            return GetSchema(collectionName, null);
        }
    }
}
