// Stand-in for System.Data.OleDb.OleDbParameter and OleDbParameterCollection: positional
// parameters (the `?` marks of the SQL), bound in order to the SQLite command.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace System.Data.OleDb
{
    /// <summary>
    /// Holds parameter values for binding; names serve only the by-name lookups. Unlike the
    /// library, DbType stays Object until set rather than being inferred from Value, and there is
    /// no OleDbType property.
    /// </summary>
    public class OleDbParameter : DbParameter
    {
        private DbType dbType = DbType.Object;

        public OleDbParameter()
        {
            Direction = ParameterDirection.Input;
            SourceVersion = DataRowVersion.Current;
            ParameterName = "";
            SourceColumn = "";
        }

        public OleDbParameter(string name, object value) : this()
        {
            ParameterName = name;
            Value = value;
        }

        public override DbType DbType
        {
            get { return dbType; }
            set { dbType = value; }
        }

        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            dbType = DbType.Object;
        }
    }

    public class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        /// <summary>
        /// Accepts null, and a parameter already in another collection; the library's collection
        /// throws for both.
        /// </summary>
        public OleDbParameter Add(OleDbParameter value)
        {
            items.Add(value);
            return value;
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            return Add(new OleDbParameter(parameterName, value));
        }

        public new OleDbParameter this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return ((ICollection)items).SyncRoot; } }

        public override int Add(object value)
        {
            items.Add((OleDbParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add(value);
        }

        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as OleDbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf(value as OleDbParameter); }

        public override int IndexOf(string parameterName)
        {
            return items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value) { items.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { items.Remove(value as OleDbParameter); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        /// <summary>
        /// A name not in the collection gives ArgumentOutOfRangeException from the list here, where
        /// the library throws IndexOutOfRangeException.
        /// </summary>
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (OleDbParameter)value; }
    }
}
