// Stand-in for the ComponentOne Excel library (C1.C1Excel), only the members the program uses.
// A book holds sheets of cell values and column widths; Save hands them on to ClosedXML, which
// writes a real .xlsx. Row and column indexes are 0-based (cell [0, 0] is A1); widths are twips.
using System.Collections.Generic;
using ClosedXML.Excel;

namespace C1.C1Excel
{
    public class C1XLBook
    {
        public XLSheetCollection Sheets { get; } = new XLSheetCollection();

        /// <summary>Writes the book as an .xlsx file.</summary>
        public void Save(string fileName)
        {
            using (var wb = new XLWorkbook())
            {
                for (int i = 0; i < Sheets.Count; i++)
                {
                    XLSheet sheet = Sheets[i];
                    IXLWorksheet ws = wb.Worksheets.Add(sheet.Name);
                    foreach (KeyValuePair<int, XLColumn> c in sheet.Columns.Items)
                    {
                        // twips -> points (/20) -> pixels (96/72) -> character widths of about 7 pixels
                        if (c.Value.Width > 0) ws.Column(c.Key + 1).Width = c.Value.Width / 20.0 * 96 / 72 / 7;
                    }
                    foreach (KeyValuePair<long, XLCell> cell in sheet.Cells)
                    {
                        int row = (int)(cell.Key >> 32), col = (int)(cell.Key & 0xFFFFFFFF);
                        ws.Cell(row + 1, col + 1).Value = XLCellValue.FromObject(cell.Value.Value);
                    }
                }
                wb.SaveAs(fileName);
            }
        }
    }

    /// <summary>The sheets of a book; a new book has one sheet.</summary>
    public class XLSheetCollection
    {
        private readonly List<XLSheet> sheets = new List<XLSheet> { new XLSheet("Sheet1") };
        internal int Count { get { return sheets.Count; } }
        public XLSheet this[int index] { get { return sheets[index]; } }
    }

    public class XLSheet
    {
        internal XLSheet(string name) { Name = name; }
        internal readonly Dictionary<long, XLCell> Cells = new Dictionary<long, XLCell>();
        internal string Name { get; }
        public XLColumnCollection Columns { get; } = new XLColumnCollection();

        public XLCell this[int row, int col]
        {
            get
            {
                long key = ((long)row << 32) | (uint)col;
                XLCell c;
                if (!Cells.TryGetValue(key, out c)) Cells[key] = c = new XLCell();
                return c;
            }
        }
    }

    public class XLColumnCollection
    {
        internal readonly Dictionary<int, XLColumn> Items = new Dictionary<int, XLColumn>();

        public XLColumn this[int index]
        {
            get
            {
                XLColumn c;
                if (!Items.TryGetValue(index, out c)) Items[index] = c = new XLColumn();
                return c;
            }
        }
    }

    public class XLColumn
    {
        public int Width { get; set; }
    }

    public class XLCell
    {
        public object Value { get; set; }
    }
}
