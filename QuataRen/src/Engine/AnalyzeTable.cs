using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml.Wordprocessing;
using QuataRen.TemplateXml;

namespace QuataRen.Engine
{
    /// <summary>
    /// A computing column of a Word table: an operand that names a bookmark of the table takes the
    /// text of this row's cell in that bookmark's column; other operands take their value as in a
    /// text bookmark (AnalyCalValue).
    /// </summary>
    internal static class AnalyzeTable
    {
        internal static string AnalyzeSumData(BookmarkComputings computings, Table table, TableRow row)
        {
            List<TableCell> cells = row.Elements<TableCell>().ToList();
            List<string> values = new List<string>();
            foreach (BookmarkComputing com in computings.BookmarkComputingS)
            {
                int column = com.ComputingValueType == ComputingValueType.Bookmark ? GetBookmarkColumn(table, com.ComputingBookmark.Text) : -1;
                values.Add(column >= 0 && column < cells.Count ? cells[column].InnerText : AnalyCalValue.GetOperandValue(com));
            }
            return AnalyCalValue.Calculate(computings.OperatorString, values);
        }

        private static int GetBookmarkColumn(Table table, string bookmarkName)
        {
            foreach (TableRow row in table.Elements<TableRow>())
            {
                List<TableCell> cells = row.Elements<TableCell>().ToList();
                for (int i = 0; i < cells.Count; i++)
                {
                    if (cells[i].Descendants<BookmarkStart>().Any(b => b.Name == bookmarkName))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
    }
}
