// Stand-in for the ADODB COM library (ADO connection), as far as the program uses it:
// the connection an ADOX catalog works through, which the program closes when done.
// It holds an open SQLite connection (Mono.Data.Sqlite) to the database file.
using Mono.Data.Sqlite;

namespace ADODB
{
    public class Connection
    {
        internal SqliteConnection Sqlite;

        internal Connection(SqliteConnection sqlite)
        {
            Sqlite = sqlite;
        }

        public void Close()
        {
            if (Sqlite != null)
            {
                Sqlite.Close();
                Sqlite.Dispose();
                Sqlite = null;
            }
        }
    }
}
