// Stand-in for System.Data.OleDb.OleDbDataAdapter: the framework's DbDataAdapter (Fill, Update)
// over the SQLite-backed OleDbCommand of this folder.
using System.Data;
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>
    /// Fill and Update reach the four command fields through the IDbDataAdapter members. Unlike the
    /// library, it has no RowUpdating or RowUpdated events and no constructor taking a connection
    /// string.
    /// </summary>
    public class OleDbDataAdapter : DbDataAdapter, IDbDataAdapter
    {
        private OleDbCommand selectCommand;
        private OleDbCommand insertCommand;
        private OleDbCommand updateCommand;
        private OleDbCommand deleteCommand;

        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            selectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public new OleDbCommand SelectCommand
        {
            get { return selectCommand; }
            set { selectCommand = value; }
        }

        public new OleDbCommand InsertCommand
        {
            get { return insertCommand; }
            set { insertCommand = value; }
        }

        public new OleDbCommand UpdateCommand
        {
            get { return updateCommand; }
            set { updateCommand = value; }
        }

        public new OleDbCommand DeleteCommand
        {
            get { return deleteCommand; }
            set { deleteCommand = value; }
        }

        IDbCommand IDbDataAdapter.SelectCommand
        {
            get { return selectCommand; }
            set { selectCommand = (OleDbCommand)value; }
        }

        IDbCommand IDbDataAdapter.InsertCommand
        {
            get { return insertCommand; }
            set { insertCommand = (OleDbCommand)value; }
        }

        IDbCommand IDbDataAdapter.UpdateCommand
        {
            get { return updateCommand; }
            set { updateCommand = (OleDbCommand)value; }
        }

        IDbCommand IDbDataAdapter.DeleteCommand
        {
            get { return deleteCommand; }
            set { deleteCommand = (OleDbCommand)value; }
        }
    }
}
