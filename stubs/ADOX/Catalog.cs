// Stand-in for the ADOX COM library (ADO Extensions: Catalog, Table, Column, Index), as far as
// the program uses it to create its databases. It creates the file and the tables for real in a
// SQLite database (Mono.Data.Sqlite), the same file the program's OleDb stand-in then opens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace ADOX
{
    public enum DataTypeEnum
    {
        adInteger = 3,
        adDouble = 5,
        adDate = 7,
        adBoolean = 11,
        adVarWChar = 202
    }

    public class Catalog
    {
        private ADODB.Connection connection;
        private readonly Tables tables;

        public Catalog()
        {
            tables = new Tables(this);
        }

        public Tables Tables
        {
            get { return tables; }
        }

        public object ActiveConnection
        {
            get { return connection; }
        }

        /// <summary>
        /// The file named by the connection string's Data Source, with backslashes turned into
        /// this system's separator.
        /// </summary>
        private static string FilePath(string connectionString)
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

        private void Connect(string path)
        {
            if (connection != null)
            {
                connection.Close();
            }
            SqliteConnection sqlite = new SqliteConnection("Data Source=" + path + ";Version=3");
            sqlite.Open();
            connection = new ADODB.Connection(sqlite);
        }

        /// <summary>
        /// Creates a new, empty database file and makes it the catalog's connection.
        /// </summary>
        public object Create(string connectString)
        {
            string path = FilePath(connectString);
            if (File.Exists(path))
            {
                throw new IOException("Database already exists: " + path);
            }
            Connect(path);
            // SQLite writes the file lazily; the schema version bump makes it a database on disk.
            Execute("pragma user_version = 1");
            return connection;
        }

        /// <summary>
        /// The property-put accessor of ActiveConnection: opens the existing file named in the
        /// connection string.
        /// </summary>
        public void let_ActiveConnection(object connectString)
        {
            string path = FilePath(Convert.ToString(connectString));
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Could not find file '" + path + "'.", path);
            }
            Connect(path);
        }

        internal void Execute(string sql)
        {
            if (connection == null || connection.Sqlite == null)
            {
                throw new InvalidOperationException("The catalog has no open connection.");
            }
            using (SqliteCommand command = new SqliteCommand(sql, connection.Sqlite))
            {
                command.ExecuteNonQuery();
            }
        }

        internal bool TableExists(string name)
        {
            if (connection == null || connection.Sqlite == null)
            {
                throw new InvalidOperationException("The catalog has no open connection.");
            }
            using (SqliteCommand command = new SqliteCommand("select count(*) from sqlite_master where type = 'table' and name = ? collate nocase", connection.Sqlite))
            {
                command.Parameters.Add(new SqliteParameter { Value = name });
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        internal static string Name(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        internal static string Literal(object value)
        {
            if (value == null || value is DBNull) return "null";
            if (value is bool) return (bool)value ? "1" : "0";
            if (value is DateTime) return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            if (value is string) return "'" + ((string)value).Replace("'", "''") + "'";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public class CatalogClass : Catalog
    {
    }

    /// <summary>
    /// The catalog's tables: Append creates a table in the file, the indexer finds an existing one.
    /// </summary>
    public class Tables
    {
        private readonly Catalog catalog;
        private readonly List<Table> known = new List<Table>();

        internal Tables(Catalog catalog)
        {
            this.catalog = catalog;
        }

        public void Append(object item)
        {
            Table table = (Table)item;
            List<string> definitions = new List<string>();
            foreach (Column column in table.Columns.Items)
            {
                definitions.Add(column.Definition(true));
            }
            catalog.Execute("create table " + Catalog.Name(table.Name) + " (" + string.Join(", ", definitions) + ")");
            table.Attach(catalog);
            known.Add(table);
        }

        public Table this[object item]
        {
            get
            {
                string name = Convert.ToString(item);
                Table table = known.Find(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
                if (table != null)
                {
                    return table;
                }
                if (!catalog.TableExists(name))
                {
                    throw new ArgumentException("Item cannot be found in the collection corresponding to the requested name or ordinal.");
                }
                table = new Table();
                table.Name = name;
                table.Attach(catalog);
                known.Add(table);
                return table;
            }
        }
    }
}
