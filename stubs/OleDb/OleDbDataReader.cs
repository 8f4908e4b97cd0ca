// Stand-in for System.Data.OleDb.OleDbDataReader: reads SQLite rows and hands each column out as
// the .NET type the Access provider gives for its column type (Long and AutoNumber Int32,
// Double Double, Yes/No Boolean, Date DateTime, Text String).
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Wraps a SqliteDataReader and its command, and converts each value through OleDbSql by the
    /// column's declared SQLite type. When closeWith is given, closing the reader also closes that
    /// connection.
    /// </summary>
    public class OleDbDataReader : DbDataReader
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader reader;
        private readonly OleDbConnection closeWith;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader, OleDbConnection closeWith)
        {
            this.command = command;
            this.reader = reader;
            this.closeWith = closeWith;
        }

        /// <summary>
        /// The Access type of a column from its declared SQLite type; null for an expression or an
        /// unknown type, whose value is handed on as SQLite gives it.
        /// </summary>
        private Type AccessType(int ordinal)
        {
            string declared = "";
            try
            {
                declared = (reader.GetDataTypeName(ordinal) ?? "").ToUpperInvariant();
            }
            catch
            {
            }
            return OleDbSql.TypeOf(declared);
        }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return reader.FieldCount; } }
        public override bool HasRows { get { return reader.HasRows; } }
        public override bool IsClosed { get { return reader.IsClosed; } }
        public override int RecordsAffected { get { return reader.RecordsAffected; } }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

        public override bool Read() { return reader.Read(); }
        public override bool NextResult() { return reader.NextResult(); }
        public override string GetName(int ordinal) { return reader.GetName(ordinal); }
        public override int GetOrdinal(string name) { return reader.GetOrdinal(name); }
        /// <summary>
        /// Gives .NET type names such as Int32, where the library's reader gives provider names
        /// such as DBTYPE_I4.
        /// </summary>
        public override string GetDataTypeName(int ordinal) { return GetFieldType(ordinal).Name; }

        public override Type GetFieldType(int ordinal)
        {
            return AccessType(ordinal) ?? reader.GetFieldType(ordinal);
        }

        public override bool IsDBNull(int ordinal)
        {
            return reader.IsDBNull(ordinal);
        }

        public override object GetValue(int ordinal)
        {
            if (reader.IsDBNull(ordinal))
            {
                return DBNull.Value;
            }
            Type type = AccessType(ordinal);
            if (type == null)
            {
                return reader.GetValue(ordinal);
            }
            return OleDbSql.FromStored(reader.GetValue(ordinal), type);
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        /// <summary>
        /// These getters go through Convert, so GetInt32 on a Double column rounds; the library's
        /// reader throws InvalidCastException when the column's type does not match.
        /// </summary>
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return reader.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        public override DataTable GetSchemaTable()
        {
            // Returns SQLite's schema table, not the one the Access provider builds.
            return reader.GetSchemaTable();
        }

        public override void Close()
        {
            if (!reader.IsClosed)
            {
                reader.Close();
                command.Dispose();
                if (closeWith != null)
                {
                    closeWith.Close();
                }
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
    }
}
