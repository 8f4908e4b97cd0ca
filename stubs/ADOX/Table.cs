// Stand-in for ADOX Table, Columns, Column, Properties, Property, Indexes and Index (see
// Catalog.cs). Until a table is appended to a catalog its columns are only collected; on a table
// of the file, Columns.Append adds the column (ALTER TABLE) and Indexes.Append creates the index.
using System;
using System.Collections.Generic;

namespace ADOX
{
    public class Table
    {
        private readonly Columns columns;
        private readonly Indexes indexes;
        internal Catalog Catalog;

        public Table()
        {
            columns = new Columns(this);
            indexes = new Indexes(this);
        }

        public string Name { get; set; }

        public Columns Columns
        {
            get { return columns; }
        }

        public Indexes Indexes
        {
            get { return indexes; }
        }

        internal void Attach(Catalog catalog)
        {
            Catalog = catalog;
        }
    }

    public class TableClass : Table
    {
    }

    public class Columns
    {
        private readonly Table table;
        internal readonly List<Column> Items = new List<Column>();

        internal Columns(Table table)
        {
            this.table = table;
        }

        public void Append(object item, DataTypeEnum type = DataTypeEnum.adVarWChar, int definedSize = 0)
        {
            Column column = item as Column ?? new Column { Name = Convert.ToString(item), Type = type };
            column.Table = table;
            if (table != null && table.Catalog != null)
            {
                table.Catalog.Execute("alter table " + Catalog.Name(table.Name) + " add column " + column.Definition(false));
                column.InFile = true;
            }
            Items.Add(column);
        }

        public Column this[object item]
        {
            get
            {
                if (item is int)
                {
                    return Items[(int)item];
                }
                string name = Convert.ToString(item);
                Column column = Items.Find(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
                if (column == null)
                {
                    throw new ArgumentException("Item cannot be found in the collection corresponding to the requested name or ordinal.");
                }
                return column;
            }
        }
    }

    public class Column
    {
        private readonly Properties properties;

        public Column()
        {
            properties = new Properties(this);
        }

        public string Name { get; set; }
        public DataTypeEnum Type { get; set; }
        public Catalog ParentCatalog { get; set; }

        public Properties Properties
        {
            get { return properties; }
        }

        internal Table Table;
        internal bool InFile;
        internal bool Autoincrement;
        internal object Default;

        /// <summary>
        /// The SQLite column definition. An AutoNumber column is the table's integer primary key.
        /// A Yes/No column holds 0 unless written, as in Access.
        /// </summary>
        internal string Definition(bool creating)
        {
            string sql = Catalog.Name(Name) + " ";
            switch (Type)
            {
                case DataTypeEnum.adInteger:
                    sql += (Autoincrement && creating) ? "INTEGER PRIMARY KEY AUTOINCREMENT" : "INTEGER";
                    break;
                case DataTypeEnum.adDouble:
                    sql += "DOUBLE";
                    break;
                case DataTypeEnum.adBoolean:
                    sql += "BIT NOT NULL";
                    break;
                case DataTypeEnum.adDate:
                    sql += "DATETIME";
                    break;
                default:
                    sql += "TEXT COLLATE NOCASE";
                    break;
            }
            if (Default != null)
            {
                sql += " DEFAULT " + Catalog.Literal(Default);
            }
            else if (Type == DataTypeEnum.adBoolean)
            {
                sql += " DEFAULT 0";
            }
            return sql;
        }

        /// <summary>
        /// A provider property was set. On a column just added to a table of the file, a new
        /// default is applied by adding the column again with it (its rows then hold the default).
        /// </summary>
        internal void Set(string property, object value)
        {
            if (string.Equals(property, "Autoincrement", StringComparison.OrdinalIgnoreCase))
            {
                if (InFile)
                {
                    throw new NotSupportedException("Autoincrement on an existing column");
                }
                Autoincrement = Convert.ToBoolean(value);
            }
            else if (string.Equals(property, "Default", StringComparison.OrdinalIgnoreCase))
            {
                Default = value;
                if (InFile)
                {
                    Catalog catalog = Table.Catalog;
                    catalog.Execute("alter table " + Catalog.Name(Table.Name) + " drop column " + Catalog.Name(Name));
                    catalog.Execute("alter table " + Catalog.Name(Table.Name) + " add column " + Definition(false));
                }
            }
            else
            {
                throw new NotSupportedException("Column property " + property);
            }
        }
    }

    public class Properties
    {
        private readonly Column column;

        internal Properties(Column column)
        {
            this.column = column;
        }

        public Property this[object item]
        {
            get { return new Property(column, Convert.ToString(item)); }
        }
    }

    public class Property
    {
        private readonly Column column;
        private readonly string name;
        private object value;

        internal Property(Column column, string name)
        {
            this.column = column;
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public object Value
        {
            get { return value; }
            set
            {
                column.Set(name, value);
                this.value = value;
            }
        }
    }

    public class Indexes
    {
        private readonly Table table;

        internal Indexes(Table table)
        {
            this.table = table;
        }

        /// <summary>
        /// Creates the index on a table of the file. A primary key on the AutoNumber column is
        /// that column's own key already.
        /// </summary>
        public void Append(object item, object columns)
        {
            Index index = (Index)item;
            if (table.Catalog == null)
            {
                throw new InvalidOperationException("The table is not in a catalog.");
            }
            List<string> names = new List<string>();
            foreach (Column column in index.Columns.Items)
            {
                names.Add(column.Name);
            }
            if (index.PrimaryKey && names.Count == 1)
            {
                Column own = table.Columns.Items.Find(c => string.Equals(c.Name, names[0], StringComparison.OrdinalIgnoreCase));
                if (own != null && own.Autoincrement)
                {
                    return;
                }
            }
            List<string> quoted = names.ConvertAll(Catalog.Name);
            table.Catalog.Execute("create " + ((index.Unique || index.PrimaryKey) ? "unique " : "") + "index " +
                Catalog.Name(table.Name + "_" + index.Name) + " on " + Catalog.Name(table.Name) + " (" + string.Join(", ", quoted) + ")");
        }
    }

    public class Index
    {
        private readonly Columns columns = new Columns(null);

        public string Name { get; set; }
        public bool Unique { get; set; }
        public bool PrimaryKey { get; set; }

        public Columns Columns
        {
            get { return columns; }
        }
    }

    public class IndexClass : Index
    {
    }
}
