// Stand-in for the ComponentOne TrueDBGrid control (C1.Win.C1TrueDBGrid), only the members the
// program uses. It shows and edits the rows of its DataSource, in the source's order (a header
// click does not sort), through an ordinary DataGridView inside it: an edited cell is written to
// the bound row and raises AfterColEdit; the Delete key
// (with AllowDelete) raises BeforeDelete, removes the current row unless cancelled, then raises
// AfterDelete. Images, PreviewInfo, PrintInfo and PropBag (designer print/look settings) are only held.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
    public class CancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public delegate void CancelEventHandler(object sender, CancelEventArgs e);

    public class ColEventArgs : EventArgs
    {
    }

    public delegate void ColEventHandler(object sender, ColEventArgs e);

    public class C1TrueDBGrid : Control, ISupportInitialize
    {
        private readonly DataGridView view = new DataGridView();
        private object dataSource;
        private bool alternatingRows;
        private object valueBeforeEdit;

        public C1TrueDBGrid()
        {
            view.Dock = DockStyle.Fill;
            view.AllowUserToAddRows = false;
            view.AllowUserToDeleteRows = false;
            view.AllowUserToResizeRows = false;
            view.MultiSelect = false;
            view.SelectionMode = DataGridViewSelectionMode.CellSelect;
            // AfterColEdit follows an edit that changed the cell's value.
            view.CellBeginEdit += (s, e) => valueBeforeEdit = view[e.ColumnIndex, e.RowIndex].Value;
            view.CellEndEdit += (s, e) =>
            {
                if (!Equals(valueBeforeEdit, view[e.ColumnIndex, e.RowIndex].Value)) AfterColEdit?.Invoke(this, new ColEventArgs());
                (view.Rows[e.RowIndex].DataBoundItem as IEditableObject)?.EndEdit();
            };
            // Mono's DataGridView rebuilds its rows when the list reports a moved row (a sorted source
            // moves an edited row), even in the middle of committing a cell. So the cell is written to
            // its row in edit mode, the row is ended at CellEndEdit, and the grid hears of the change
            // once the commit is over.
            view.CellValidated += (s, e) =>
            {
                (view.Rows[e.RowIndex].DataBoundItem as IEditableObject)?.BeginEdit();
                BindingSource source = dataSource as BindingSource;
                if (source == null) return;
                source.RaiseListChangedEvents = false;
                BeginInvoke((Action)(() => { source.RaiseListChangedEvents = true; source.ResetBindings(false); }));
            };
            view.ColumnAdded += (s, e) => e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
            view.KeyDown += View_KeyDown;
            Controls.Add(view);
        }

        public bool AllowArrows { get; set; } = true;

        public bool AllowColMove { get { return view.AllowUserToOrderColumns; } set { view.AllowUserToOrderColumns = value; } }

        public bool AllowColSelect { get; set; } = true;

        public bool AllowDelete { get; set; }

        public bool AlternatingRows
        {
            get { return alternatingRows; }
            set
            {
                alternatingRows = value;
                view.AlternatingRowsDefaultCellStyle.BackColor = value ? Color.FromArgb(235, 240, 250) : Color.Empty;
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; view.DataSource = value; }
        }

        public string GroupByCaption { get; set; }

        public List<Image> Images { get; } = new List<Image>();

        public PrintPreviewInfo PreviewInfo { get; } = new PrintPreviewInfo();

        public GridPrintInfo PrintInfo { get; } = new GridPrintInfo();

        public string PropBag { get; set; }

        public override Color BackColor { get { return base.BackColor; } set { base.BackColor = value; view.BackgroundColor = value; } }

        public override Font Font { get { return base.Font; } set { base.Font = value; view.Font = value; } }

        /// <summary>The current row of the data source (-1 when there is none).</summary>
        public int Row
        {
            get
            {
                CurrencyManager cm = Manager();
                return cm != null ? cm.Position : -1;
            }
        }

        /// <summary>The bound value of a column of a row of the data source.</summary>
        public object this[int row, int col]
        {
            get
            {
                IList list = List();
                object item = list[row];
                if (item is System.Data.DataRowView dv) return dv[col];
                return TypeDescriptor.GetProperties(item)[col].GetValue(item);
            }
        }

        public event EventHandler AfterDelete;

        public event CancelEventHandler BeforeDelete;

        public event ColEventHandler AfterColEdit;

        private CurrencyManager Manager()
        {
            if (dataSource == null) return null;
            if (dataSource is ICurrencyManagerProvider p) return p.CurrencyManager;
            return (CurrencyManager)(view.BindingContext ?? BindingContext ?? new BindingContext())[dataSource];
        }

        private IList List()
        {
            CurrencyManager cm = Manager();
            if (cm != null) return cm.List;
            throw new InvalidOperationException("The grid has no DataSource.");
        }

        private void View_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete || !AllowDelete || view.IsCurrentCellInEditMode) return;
            e.Handled = true;
            DeleteCurrentRow();
        }

        /// <summary>Deletes the current row as the Delete key does.</summary>
        private void DeleteCurrentRow()
        {
            CurrencyManager cm = Manager();
            if (cm == null || cm.Position < 0 || cm.Count == 0) return;
            var args = new CancelEventArgs();
            BeforeDelete?.Invoke(this, args);
            if (args.Cancel) return;
            cm.RemoveAt(cm.Position);
            AfterDelete?.Invoke(this, EventArgs.Empty);
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class PrintPreviewInfo
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public double ZoomFactor { get; set; }
    }

    public class GridPrintInfo
    {
        public PageSettings PageSettings { get; set; }
    }
}
