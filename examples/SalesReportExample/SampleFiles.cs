using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Mono.Data.Sqlite;

namespace SalesReportExample
{
    /// <summary>
    /// Makes the example's sample in the application folder: the SQLite file sales.db, the
    /// DataSource.xml that names it "sales_db" (the engine reads it from that folder), and the
    /// template SalesReport.docx (text lines, a Word table, a chart) whose bookmarks SalesReport.xml
    /// describes.
    /// </summary>
    internal static class SampleFiles
    {
        internal static void Make(string folder)
        {
            string db = Path.Combine(folder, "sales.db");
            // The database is recreated each run, so the create table below never meets an
            // existing table. File.Delete does not throw when the file is absent.
            File.Delete(db);
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + db))
            using (SqliteCommand command = connection.CreateCommand())
            {
                connection.Open();
                // For East these rows give 3 orders: 120.5 + 80 + 60 = 260.5. All regions sum to
                // 495.75, so the region's share is about 52.5% and its largest order is 120.5.
                command.CommandText = "create table orders(region text, product text, amount real);"
                    + "insert into orders values ('East', 'Tea', 120.5), ('East', 'Rice', 80), ('West', 'Tea', 200),"
                    + " ('North', 'Salt', 35.25), ('East', 'Salt', 60);";
                command.ExecuteNonQuery();
            }
            // The folder is joined without a separator, so it must end with one, as
            // ApplicationBase does.
            File.WriteAllText(folder + "DataSource.xml",
                "<DataSources>\n  <DataSource DataSourceName=\"sales_db\" DataSourceType=\"sqlite\">\n    <ConnectionString>Data Source="
                + db + "</ConnectionString>\n  </DataSource>\n</DataSources>\n");

            Body body = new Body();
            body.AppendChild(new Paragraph(new Run(new RunProperties(new Bold()), new Text("Sales report"))));
            // The bookmark ids 1 to 7 here, and 8 to 10 below, must all differ, because each
            // BookmarkEnd finds its start by Id.
            AddLine(body, 1, "Region: ", "bmRegion");
            AddLine(body, 2, "Orders in the region: ", "bmRegionCount");
            AddLine(body, 3, "Sales in the region: ", "bmRegionSales");
            AddLine(body, 4, "Sales of all regions: ", "bmTotalSales");
            AddLine(body, 5, "Average order: ", "bmAverage");
            AddLine(body, 6, "Largest order: ", "bmLargest");
            AddLine(body, 7, "Share of the region (%): ", "bmShare");
            // A Word table whose bookmark row gets one row per order of the region.
            body.AppendChild(new Paragraph(new Run(new Text("Orders of the region:"))));
            body.AppendChild(new Table(new TableProperties(new TableBorders(new TopBorder() { Val = BorderValues.Single }, new LeftBorder() { Val = BorderValues.Single },
                    new BottomBorder() { Val = BorderValues.Single }, new RightBorder() { Val = BorderValues.Single },
                    new InsideHorizontalBorder() { Val = BorderValues.Single }, new InsideVerticalBorder() { Val = BorderValues.Single })),
                new TableGrid(new GridColumn() { Width = "3000" }, new GridColumn() { Width = "3000" }), new TableRow(Cell(new Run(new Text("Product"))), Cell(new Run(new Text("Amount")))),
                new TableRow(Cell(new BookmarkStart() { Name = "bmOrderProduct", Id = "8" }, new Run(new Text("...")), new BookmarkEnd() { Id = "8" }),
                    Cell(new BookmarkStart() { Name = "bmOrderAmount", Id = "9" }, new Run(new Text("...")), new BookmarkEnd() { Id = "9" }))));
            using (WordprocessingDocument doc = WordprocessingDocument.Create(Path.Combine(folder, "SalesReport.docx"), WordprocessingDocumentType.Document))
            {
                // The main part must exist before the chart is made, since SampleChart.Make adds
                // its chart part to it.
                MainDocumentPart main = doc.AddMainDocumentPart();
                // A column chart whose bookmark gets one column per region.
                body.AppendChild(new Paragraph(new Run(new Text("Sales by region:"))));
                body.AppendChild(new Paragraph(new BookmarkStart() { Name = "bmRegionChart", Id = "10" },
                    new Run(SampleChart.Make(main, 1, "Region", "Sales")), new BookmarkEnd() { Id = "10" }));
                // SectionProperties has to stay the last child of the body, so it is added after
                // the chart paragraph.
                body.AppendChild(new SectionProperties());
                main.Document = new Document(body);
            }
        }

        private static TableCell Cell(params OpenXmlElement[] content)
        {
            // A table cell must contain at least one paragraph, so the content is wrapped in one.
            return new TableCell(new Paragraph(content));
        }

        /// <summary>
        /// A paragraph with a label and a bookmark around a placeholder run.
        /// </summary>
        private static void AddLine(Body body, int id, string label, string bookmark)
        {
            // Preserve keeps the label's trailing space, which Word would otherwise drop before
            // the filled-in value.
            body.AppendChild(new Paragraph(new Run(new Text(label) { Space = SpaceProcessingModeValues.Preserve }),
                new BookmarkStart() { Name = bookmark, Id = id.ToString() }, new Run(new Text("...")), new BookmarkEnd() { Id = id.ToString() }));
        }
    }
}
