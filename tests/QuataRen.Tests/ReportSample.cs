using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Mono.Data.Sqlite;
using QuataRen.TemplateXml;

namespace QuataRen.Tests
{
    /// <summary>
    /// The engine's sample for tests: a temp folder with a SQLite file (sales: East 10, West 20,
    /// East 30; an empty table "blank"; prices: one REAL 1234567.891), DataSource.xml in the application base naming it "db"
    /// (the engine reads it only there), and Word templates whose bookmarks wrap one run "old".
    /// The engine keeps its state in statics: test classes that run it share the "Engine" collection.
    /// </summary>
    internal class ReportSample
    {
        internal readonly string Folder = Path.Combine(Path.GetTempPath(), "QuataRenTests", Guid.NewGuid().ToString("N"));
        internal readonly Config Config = new Config();

        internal ReportSample()
        {
            Directory.CreateDirectory(Folder);
            string db = Path.Combine(Folder, "sample.db");
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + db))
            using (SqliteCommand command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = "create table sales(region text, amount integer);"
                    + "insert into sales values('East', 10), ('West', 20), ('East', 30); create table blank(name text);"
                    + "create table prices(price real); insert into prices values(1234567.891);";
                command.ExecuteNonQuery();
            }
            File.WriteAllText(AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "DataSource.xml",
                "<DataSources><DataSource DataSourceName=\"db\" DataSourceType=\"sqlite\"><ConnectionString>Data Source="
                + db + "</ConnectionString></DataSource></DataSources>");
        }

        internal void AddDataSet(string name, string connection, string sql)
        {
            TemplateXml.DataSource ds = new TemplateXml.DataSource() { Name = name, SourceName = connection };
            ds.Sql.Text = sql;
            Config.DataSources.DataSourceS.Add(ds);
        }

        internal Bookmark AddBookmark(string name, BookmarkValueType valueType)
        {
            Bookmark bm = new Bookmark() { Name = name, ValueType = valueType, ShowType = BookmarkShowType.Text };
            Config.Bookmarks.BookmarkS.Add(bm);
            return bm;
        }

        internal Bookmark AddDataBookmark(string name, string dataSet, string field, ListType listType)
        {
            Bookmark bm = AddBookmark(name, BookmarkValueType.Datasource);
            bm.BookmarkDatasource.SourceName = dataSet;
            bm.BookmarkDatasource.FieldName = field;
            bm.BookmarkDatasource.ListType = listType;
            return bm;
        }

        /// <summary>
        /// Writes name.docx, one paragraph per config bookmark, and the config beside it as name.xml
        /// (the path the designer passes); returns the config path. Chart bookmarks wrap a
        /// SampleChart; Word-table bookmarks sit in the cells of a one-row table after the paragraphs.
        /// </summary>
        internal string Save(string name)
        {
            Body body = new Body();
            TableRow row = new TableRow();
            using (WordprocessingDocument doc = WordprocessingDocument.Create(Path.Combine(Folder, name + ".docx"), DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = doc.AddMainDocumentPart();
                for (int i = 0; i < Config.Bookmarks.BookmarkS.Count; i++)
                {
                    Bookmark bm = Config.Bookmarks.BookmarkS[i];
                    Paragraph p = new Paragraph(new BookmarkStart() { Name = bm.Name, Id = i.ToString() },
                        bm.ShowType == BookmarkShowType.Chart ? new Run(SalesReportExample.SampleChart.Make(main, (uint)i + 1, "category", "series")) : new Run(new Text("old")),
                        new BookmarkEnd() { Id = i.ToString() });
                    if (bm.ShowType == BookmarkShowType.WordTable) row.AppendChild(new TableCell(p)); else body.AppendChild(p);
                }
                if (row.HasChildren) body.AppendChild(new Table(row));
                body.AppendChild(new SectionProperties());
                main.Document = new Document(body);
            }
            string configPath = Path.Combine(Folder, name + ".xml");
            Config.Save(configPath);
            return configPath;
        }

        /// <summary>
        /// The texts of a report's body children in order (paragraphs and the sectPr's empty text).
        /// </summary>
        internal static List<string> BodyTexts(string report)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Open(report, false))
            {
                return doc.MainDocumentPart.Document.Body.ChildElements.Select(e => e.InnerText).ToList();
            }
        }
    }
}
