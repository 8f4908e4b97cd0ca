using ClosedXML.Excel;
using FTD2XX_NET;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using static System.Net.Mime.MediaTypeNames;
using C1.Win.C1FlexGrid;
using C1.Win.C1TrueDBGrid;
using System.Media;
using System.Drawing;
using System.Drawing.Drawing2D;
using log4net;
using System.Reflection;

namespace VAr_Min_Companion_Software
{
    /// <summary>
    /// Writes titled, formatted table sections into ClosedXML worksheets.
    /// </summary>
    internal class ExcelFileHelpers
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Same as the full overload, with no row colors.
        /// </summary>
        public static void AddSection(IXLWorksheet ws, int rowStart, int columnStart, String title, string[] headers, int[] headerWidths, List<string[]> data)
        {
            AddSection(ws, rowStart, columnStart, title, headers, headerWidths, data, null);
        }

        /// <summary>
        /// Adds a section to and Excel worksheet.
        /// </summary>
        /// <param name="ws">ClosedXML.Excel.IXLWorksheet object representing the worksheet.</param>
        /// <param name="rowStart">Row number. This number is 1 based (i.e rowStart = 1 is the first row)</param>
        /// <param name="columnStart">Column number. This number is 1 based (i.e rowStart = 1 is the first column)</param>
        /// <param name="title">The section title.</param>
        /// <param name="headers">String array of header text including length of elements must match headerWidths length.</param>
        /// <param name="headerWidths">Integer array of header widths including length of elements must match headers length.</param>
        /// <param name="data">List of string arrays containing the section data to be inserted.</param>
        public static void AddSection(IXLWorksheet ws, int rowStart, int columnStart, String title, string[] headers, int[] headerWidths, List<string[]> data, List<XLColor[]> dataColors)
        {
            // Invalid positions are logged and nothing is written.
            if (rowStart < 1 || columnStart < 1)
            {
                log.Error("rowStart and columnStart must be greater than 0.");
                return;
            }
            int row = rowStart;
            
            if (ws == null)
            {
                log.Error("Worksheet cannot be null.");
                return;
            }

            // Insert Title if provided
            if (!string.IsNullOrWhiteSpace(title))
            {
                ws.Cell(row, columnStart).Value = title;
                ws.Cell(row, columnStart).Style.Font.SetBold();
                ws.Cell(row, columnStart).Style.Font.FontSize = 14;
                row++;
            }

            // This is the header row when headers exist, otherwise the first data row; the table
            // range starts here.
            int dataBegin = row;

            // Insert Headers
            if (headers != null && headers.Length > 0)
            {
                for (int i = 0; i < headers.Length; i++)
                {
                    ws.Cell(row, columnStart + i).Value = headers[i];
                    ws.Cell(row, columnStart + i).Style.Font.SetBold(); // Bold headers
                }
                row++; // Move to data rows
            }

            // Determine if row background colors are to be applied
            bool alternateRowColorsExist = false;
            int alternateRow = -1;
            // Colors are applied only when there is exactly one color array per data entry.
            // alternateRow starts at the first data row, below the headers.
            if (dataColors != null && data != null && dataColors.Count() == data.Count())
            {
                alternateRowColorsExist = true;
                alternateRow = row;
            }

            // Insert Data
            if (data != null && data.Count() > 0)
            {
                foreach (var rowData in data)
                {
                    // Null or empty entries are skipped and take no sheet row.
                    if (rowData != null && rowData.Length > 0)
                    {
                        for (int i = 0; i < rowData.Length; i++)
                        {
                            ws.Cell(row, columnStart + i).Value = rowData[i];
                        }
                        row++; // Move to the next row
                    }
                }
            }
            // Add background colors to rows if provided
            if(alternateRowColorsExist)
            {
                foreach (var rowData in dataColors)
                {
                    if (rowData != null && rowData.Length > 0)
                    {
                        for (int i = 0; i < rowData.Length; i++)
                        {
                            // A null entry keeps the cell's existing fill.
                            if (rowData[i] != null)
                            {                            
                                ws.Cell(alternateRow, columnStart + i).Style.Fill.BackgroundColor = rowData[i];
                            }
                        }
                        // As with data, empty color arrays don't advance the row.
                        alternateRow++;
                    }
                }
            }

            int dataEnd = row - 1;
            
            // Neither headers nor data rows were written. The title, if any, stays, but no table
            // or widths are set.
            if (dataEnd < dataBegin)
            {
                log.Warn("No data found for section: " + title);
                return;
            }

            // The table spans from the header row to the last data row and across headers.Length
            // columns (or the widest data row when there are no headers), so wider cells stay
            // outside it. Its name is the title without spaces, e.g.
            // "Bank Status" gives "TableBankStatus". Excel table names must be unique in a
            // workbook, so each section needs a distinct title.
            if (data != null && data.Count() > 0)
                ws.Range(ws.Cell(dataBegin, columnStart), ws.Cell(dataEnd, columnStart - 1 + (headers != null && headers.Length > 0 ? headers.Length : data.Max(d => d?.Length ?? 0))))
                .CreateTable("Table" + (title ?? "").Replace(" ", "")).Theme = XLTableTheme.TableStyleMedium15;
            row++; // Add spacing for next section

            // Adjust column widths
            if (headerWidths != null)
            {
                // On a length mismatch the table is kept but no widths are set.
                if(headerWidths.Length != headers.Length)
                {
                    log.Error("Header widths array length must match headers array length.");
                    return;
                }
                for (int i = 0; i < headers.Length; i++)
                {
                    // Widths are in Excel character units.
                    ws.Column(columnStart + i).Width = headerWidths[i];
                }
            }

        }
    }
}
