// Stand-in for System.Data.OleDb.OleDbCommand: runs the program's Access SQL on the SQLite file
// of its connection, after OleDbSql has rewritten the Access-only syntax.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand : DbCommand
    {
        private string commandText;
        private OleDbConnection connection;
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
            commandText = "";
            CommandType = CommandType.Text;
            UpdatedRowSource = UpdateRowSource.Both;
            CommandTimeout = 30;
        }

        public OleDbCommand(string cmdText) : this()
        {
            commandText = cmdText;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection) : this(cmdText)
        {
            this.connection = connection;
        }

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value; }
        }

        /// <summary>
        /// Stored only: SQLite commands built here never get it, where the real command passes the
        /// timeout to the provider.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new OleDbConnection Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (OleDbConnection)value; }
        }

        public new OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        /// <summary>
        /// Stored but never attached to the SQLite command, and unlike the real OleDbCommand, a
        /// missing transaction does not throw while the connection has one pending.
        /// </summary>
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// Empty here, while the real command tries to stop a running query.
        /// </summary>
        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new OleDbParameter();
        }

        /// <summary>
        /// The SQLite command for this text on the open connection, with the parameters bound
        /// in order to the `?` marks.
        /// </summary>
        private SqliteCommand Build()
        {
            if (connection == null || connection.Sqlite == null)
            {
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            }
            SqliteCommand command = new SqliteCommand(OleDbSql.Translate(commandText, connection.Sqlite), connection.Sqlite);
            foreach (OleDbParameter parameter in parameters)
            {
                SqliteParameter bound = new SqliteParameter();
                bound.Value = OleDbSql.ToStored(parameter.Value);
                command.Parameters.Add(bound);
            }
            return command;
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand command = Build())
            {
                return command.ExecuteNonQuery();
            }
        }

        public override object ExecuteScalar()
        {
            using (DbDataReader reader = ExecuteDbDataReader(CommandBehavior.Default))
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        public new OleDbDataReader ExecuteReader()
        {
            return (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default);
        }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return (OleDbDataReader)ExecuteDbDataReader(behavior);
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteCommand command = Build();
            SqliteDataReader reader = command.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
            return new OleDbDataReader(command, reader, (behavior & CommandBehavior.CloseConnection) != 0 ? connection : null);
        }
    }
}
