/*
 * Holds the VArMin table in a data set built in code, with ID as its primary key, and moves it to
 * and from the database through a new OleDb connection on dBase.connVArMin for each call. Fill
 * reads every row of [VArMin]. Update writes added, changed and deleted rows back with insert,
 * update and delete commands built from the fields list. Inserts never write ID; updates and
 * deletes find their row by the ID as first read.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;

namespace VAr_Min_Companion_Software
{
    /// <summary>
    /// Typed data set over the VArMin table of varmin.accdb, as the database window binds it.
    /// </summary>
    public class varminDataSet : DataSet
    {
        private VArMinDataTable tableVArMin;

        public varminDataSet()
        {
            DataSetName = "varminDataSet";
            tableVArMin = new VArMinDataTable();
            Tables.Add(tableVArMin);
        }

        public VArMinDataTable VArMin
        {
            get { return tableVArMin; }
        }

        /// <summary>
        /// The unit table: ID (AutoNumber), serial, unit_id, version, rev_code, location,
        /// service_date, modbus, dnp, in the order of the database columns.
        /// </summary>
        public class VArMinDataTable : DataTable
        {
            public VArMinDataTable() : base("VArMin")
            {
                DataColumn id = Columns.Add("ID", typeof(int));
                id.AutoIncrement = true;
                // New rows get -1, -2, -3 in turn. The value never reaches the database, because
                // ID is not in the insert command.
                id.AutoIncrementSeed = -1;
                id.AutoIncrementStep = -1;
                id.AllowDBNull = false;
                id.Unique = true;
                Columns.Add("serial", typeof(string));
                Columns.Add("unit_id", typeof(int));
                Columns.Add("version", typeof(double));
                Columns.Add("rev_code", typeof(string));
                Columns.Add("location", typeof(string));
                Columns.Add("service_date", typeof(DateTime));
                Columns.Add("modbus", typeof(int));
                Columns.Add("dnp", typeof(int));
                PrimaryKey = new DataColumn[] { id };
            }
        }
    }
}

namespace VAr_Min_Companion_Software.varminDataSetTableAdapters
{
    /// <summary>
    /// Reads and writes the VArMin table of varmin.accdb (dBase.connVArMin); rows are keyed on ID.
    /// </summary>
    public class VArMinTableAdapter : Component
    {
        /// <summary>
        /// All columns except ID. One list gives both the SQL column order and the parameter order,
        /// and OleDb binds "?" marks by position, so the two stay aligned.
        /// </summary>
        private static readonly string[] fields = { "serial", "unit_id", "version", "rev_code", "location", "service_date", "modbus", "dnp" };

        public bool ClearBeforeFill { get; set; }

        public VArMinTableAdapter()
        {
            ClearBeforeFill = true;
        }

        public int Fill(varminDataSet.VArMinDataTable dataTable)
        {
            // When this is true (the default), Fill replaces the table's rows. When it is false,
            // rows read with an existing ID are merged into that row through the primary key.
            if (ClearBeforeFill)
            {
                dataTable.Clear();
            }
            using (OleDbConnection connection = new OleDbConnection(dBase.connVArMin))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter("select * from [VArMin]", connection))
            {
                // Returns the number of rows read.
                return adapter.Fill(dataTable);
            }
        }

        public int Update(varminDataSet.VArMinDataTable dataTable)
        {
            using (OleDbConnection connection = new OleDbConnection(dBase.connVArMin))
            using (OleDbDataAdapter adapter = new OleDbDataAdapter())
            {
                string names = "";
                string marks = "";
                string sets = "";
                foreach (string field in fields)
                {
                    // For the first two fields this builds "[serial], [unit_id]", "?, ?" and
                    // "[serial] = ?, [unit_id] = ?".
                    names += (names == "" ? "" : ", ") + "[" + field + "]";
                    marks += (marks == "" ? "" : ", ") + "?";
                    sets += (sets == "" ? "" : ", ") + "[" + field + "] = ?";
                }
                adapter.InsertCommand = new OleDbCommand("insert into [VArMin] (" + names + ") values (" + marks + ")", connection);
                adapter.UpdateCommand = new OleDbCommand("update [VArMin] set " + sets + " where [ID] = ?", connection);
                adapter.DeleteCommand = new OleDbCommand("delete from [VArMin] where [ID] = ?", connection);
                foreach (string field in fields)
                {
                    adapter.InsertCommand.Parameters.Add(new OleDbParameter { ParameterName = field, SourceColumn = field });
                    adapter.UpdateCommand.Parameters.Add(new OleDbParameter { ParameterName = field, SourceColumn = field });
                }
                // Added last, to match the "where [ID] = ?" mark that follows the eight set marks.
                // It uses the Original version, so a row whose ID was edited still finds its
                // stored row.
                adapter.UpdateCommand.Parameters.Add(new OleDbParameter { ParameterName = "Original_ID", SourceColumn = "ID", SourceVersion = DataRowVersion.Original });
                adapter.DeleteCommand.Parameters.Add(new OleDbParameter { ParameterName = "Original_ID", SourceColumn = "ID", SourceVersion = DataRowVersion.Original });
                // Nothing is read back after the commands run, so an added row keeps its negative
                // ID until the table is filled again.
                adapter.InsertCommand.UpdatedRowSource = UpdateRowSource.None;
                adapter.UpdateCommand.UpdatedRowSource = UpdateRowSource.None;
                adapter.DeleteCommand.UpdatedRowSource = UpdateRowSource.None;
                // Runs the matching command for each added, modified or deleted row and returns
                // the count of rows updated.
                return adapter.Update(dataTable);
            }
        }
    }
}
