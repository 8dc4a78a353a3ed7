using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Formula = DocumentFormat.OpenXml.Drawing.Charts.Formula;
using OrientationValues = DocumentFormat.OpenXml.Drawing.Charts.OrientationValues;
using Values = DocumentFormat.OpenXml.Drawing.Charts.Values;

namespace SalesReportExample
{
    /// <summary>
    /// A minimal column chart for a template, of the shape Word saves: a chart part holding one
    /// series with one point ("old", 0) and its embedded workbook (Sheet1: header row, that point's
    /// row, a table over both; two cell formats). The engine's chart bookmarks fill such charts.
    /// The tests use it too.
    /// </summary>
    internal static class SampleChart
    {
        /// <summary>
        /// The id names the workbook table ("Table" + id) and the drawing's DocProperties. It must
        /// be unique among the charts of one document.
        /// </summary>
        internal static W.Drawing Make(MainDocumentPart main, uint id, string category, string series)
        {
            ChartPart chartPart = main.AddNewPart<ChartPart>();
            EmbeddedPackagePart package = chartPart.AddEmbeddedPackagePart(EmbeddedPackagePartType.Xlsx);
            using (MemoryStream stream = new MemoryStream())
            {
                using (SpreadsheetDocument book = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook))
                {
                    WorkbookPart workbookPart = book.AddWorkbookPart();
                    WorksheetPart sheetPart = workbookPart.AddNewPart<WorksheetPart>();
                    sheetPart.Worksheet = new Worksheet(new SheetData(
                        new Row(TextCell("A1", category), TextCell("B1", series)) { RowIndex = 1 },
                        new Row(TextCell("A2", "old"), new Cell() { CellReference = "B2", CellValue = new CellValue("0") }) { RowIndex = 2 }));
                    TableDefinitionPart tablePart = sheetPart.AddNewPart<TableDefinitionPart>();
                    // A1:B2 covers the header row and the one data row. Count must equal the
                    // number of TableColumn children, and the column names must equal the header
                    // cells.
                    tablePart.Table = new Table(new TableColumns(new TableColumn() { Id = 1, Name = category }, new TableColumn() { Id = 2, Name = series }) { Count = 2 })
                    { Id = id, Name = "Table" + id, DisplayName = "Table" + id, Reference = "A1:B2" };
                    // The schema puts tableParts after sheetData, so it is appended once the sheet
                    // data is in place.
                    sheetPart.Worksheet.Append(new TableParts(new TablePart() { Id = sheetPart.GetIdOfPart(tablePart) }) { Count = 1 });
                    // Two cell formats: the engine writes its cells with style 1.
                    workbookPart.AddNewPart<WorkbookStylesPart>().Stylesheet = new Stylesheet(new Fonts(new Font()) { Count = 1 },
                        new Fills(new Fill(new PatternFill() { PatternType = PatternValues.None })) { Count = 1 }, new Borders(new Border()) { Count = 1 },
                        new CellFormats(new CellFormat(), new CellFormat()) { Count = 2 });
                    // Sheet1 must match the "Sheet1!" prefix of the chart formulas below.
                    workbookPart.Workbook = new Workbook(new Sheets(new Sheet() { Name = "Sheet1", SheetId = 1, Id = workbookPart.GetIdOfPart(sheetPart) }));
                }
                // The workbook is written to the stream only when the inner using closes it. The
                // stream is then rewound, because FeedData reads from the current position.
                stream.Position = 0;
                package.FeedData(stream);
            }

            // The formulas point at cells B1, A2 and B2 of the workbook. The caches repeat those
            // cells' contents ("old", 0), and Word shows the caches until the data is edited. The
            // SDK class for c:v is NumericValue even when it holds text.
            chartPart.ChartSpace = new ChartSpace(new Chart(new PlotArea(new Layout(),
                new BarChart(new BarDirection() { Val = BarDirectionValues.Column }, new BarGrouping() { Val = BarGroupingValues.Clustered },
                    new BarChartSeries(new Index() { Val = 0 }, new Order() { Val = 0 },
                        new SeriesText(new StringReference(new Formula("Sheet1!$B$1"), new StringCache(new PointCount() { Val = 1 }, new StringPoint(new NumericValue(series)) { Index = 0 }))),
                        new CategoryAxisData(new StringReference(new Formula("Sheet1!$A$2:$A$2"), new StringCache(new PointCount() { Val = 1 }, new StringPoint(new NumericValue("old")) { Index = 0 }))),
                        new Values(new NumberReference(new Formula("Sheet1!$B$2:$B$2"), new NumberingCache(new FormatCode("General"), new PointCount() { Val = 1 }, new NumericPoint(new NumericValue("0")) { Index = 0 })))),
                    new AxisId() { Val = 1 }, new AxisId() { Val = 2 }),
                new CategoryAxis(new AxisId() { Val = 1 }, new Scaling(new Orientation() { Val = OrientationValues.MinMax }), new Delete() { Val = false },
                    new AxisPosition() { Val = AxisPositionValues.Bottom }, new CrossingAxis() { Val = 2 }),
                new ValueAxis(new AxisId() { Val = 2 }, new Scaling(new Orientation() { Val = OrientationValues.MinMax }), new Delete() { Val = false },
                    new AxisPosition() { Val = AxisPositionValues.Left }, new CrossingAxis() { Val = 1 })),
                new PlotVisibleOnly() { Val = true }),
                new ExternalData(new AutoUpdate() { Val = false }) { Id = chartPart.GetIdOfPart(package) });

            // Extents are in EMUs at 914400 per inch, so 4572000 by 2743200 is a 5 by 3 inch
            // chart.
            return new W.Drawing(new DW.Inline(new DW.Extent() { Cx = 4572000, Cy = 2743200 }, new DW.DocProperties() { Id = id, Name = "Chart " + id },
                new A.Graphic(new A.GraphicData(new ChartReference() { Id = main.GetIdOfPart(chartPart) }) { Uri = "http://schemas.openxmlformats.org/drawingml/2006/chart" })));
        }

        private static Cell TextCell(string reference, string text)
        {
            // The text is stored in the cell itself, so the workbook needs no shared string table.
            return new Cell() { CellReference = reference, CellValue = new CellValue(text), DataType = CellValues.String };
        }
    }
}
