using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using QuataRen.Designer;
using QuataRen.Designer.Document;
using QuataRen.TemplateXml;
using W = DocumentFormat.OpenXml.Wordprocessing;
using Xunit;

// The windows share Mono's one X11 connection and the engine's DataSource.xml beside the tests (the
// main window reads it at start while engine tests write it): test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuataRen.Tests
{
    /// <summary>
    /// The designer's windows under Xvfb. A message box would wait for a click: a timer closes every
    /// one and keeps its text in messages.
    /// </summary>
    [Collection("Designer")]
    public class DesignerTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qr-designer-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// A Forms timer ticks only from the message loop, which a modal message box keeps running.
        /// The 50 ms interval keeps each wait short.
        /// </summary>
        private readonly Timer boxCloser = new Timer { Interval = 50 };

        public DesignerTests()
        {
            Directory.CreateDirectory(dir);
            boxCloser.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    // This is Mono's message box form; its text is read from the private
                    // msgbox_text field.
                    if (f.GetType().Name != "MessageBoxForm") continue;
                    messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                    // Closing a form changes OpenForms during the loop, so only one box is closed
                    // per tick.
                    break;
                }
            };
            boxCloser.Start();
        }

        public void Dispose()
        {
            // The timer stops with the test, so it never closes the next test's boxes.
            boxCloser.Dispose();
        }

        private static object Member(object o, string name)
        {
            // Designer controls are non-public fields; this reads one by its name.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        private static void Call(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        private static void Click(object form, string handler)
        {
            // Handlers take (sender, EventArgs), and the sender is passed as null.
            Call(form, handler, null, EventArgs.Empty);
        }

        private string NewDocx(params string[] paragraphs)
        {
            // The docx is named after its unique folder, which keeps each report's file name in
            // "mo" apart from the others.
            string path = Path.Combine(dir, Path.GetFileName(dir) + ".docx");
            using (WordprocessingDocument doc = WordprocessingDocument.Create(path, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
            {
                doc.AddMainDocumentPart().Document = new W.Document(new W.Body(
                    paragraphs.Select(t => new W.Paragraph(new W.Run(new W.Text(t))))));
            }
            return path;
        }

        private static TemplateXml.DataSource NewDataSet(string name, params string[] fields)
        {
            // "db" is the connection named by NewConnection and by the engine sample's
            // DataSource.xml.
            var ds = new TemplateXml.DataSource { Name = name, SourceName = "db" };
            ds.Sql.Text = "select * from t";
            foreach (string f in fields)
            {
                ds.Fields.FieldS.Add(new Field { Text = f });
            }
            return ds;
        }

        [Fact]
        public void OpeningATemplateFillsTheDataSetListFromItsConfig()
        {
            string docx = NewDocx("Sales report", "Total");
            var main = new frmMain();
            main.Show();
            frmDocument frm = main.OpenDocument(docx);
            // These are added to the open config and written by SaveDocument. The lists checked
            // below come from reading them back on reopening.
            Global.curConfig.DataSources.DataSourceS.Add(NewDataSet("sales", "amount"));
            Global.curConfig.DataSources.DataSourceS.Add(NewDataSet("regions", "region"));
            Assert.True(main.SaveDocument());
            frm.Close();

            frm = main.OpenDocument(docx);
            // Saved order is kept, and the first data set's first field is selected.
            Assert.Equal(new[] { "sales", "regions" }, frm.cbDs.Items.Cast<string>());
            Assert.Equal("amount", frm.cbFields.Text);
            main.Close();
        }

        [Fact]
        public void ABookmarkSetOnAParagraphIsSavedInTheDocxAndTheConfig()
        {
            string docx = NewDocx("Sales report", "Total");
            var main = new frmMain();
            main.Show();
            frmDocument frm = main.OpenDocument(docx);
            Global.curConfig.DataSources.DataSourceS.Add(NewDataSet("sales", "region", "amount"));
            // The list was filled when the document opened, before this data set existed.
            frm.cbDs.Items.Add("sales");
            frm.cbDs.SelectedIndex = 0;
            frm.cbFields.SelectedItem = "amount";
            // Paragraph 1 is "Total". Bookmarks are named in the order they are set, so this one
            // becomes bm1.
            frm.axOffice.SelectParagraph(1);
            Click(frm, "btnSetBookmark_Click");
            frm.axOffice.SelectParagraph(0);
            frm.cbShowType.SelectedItem = "Word表格";
            Click(frm, "btnSetBookmark_Click");
            Assert.True(main.SaveDocument());
            // Read while the main window is still open.
            string configPath = Global.DocumentConfig;
            main.Close();

            using (WordprocessingDocument doc = WordprocessingDocument.Open(docx, false))
            {
                var starts = doc.MainDocumentPart.Document.Body.Descendants<W.BookmarkStart>().ToDictionary(b => b.Name.Value);
                // bm2 comes first in the document, so the names are sorted before comparing.
                Assert.Equal(new[] { "bm1", "bm2" }, starts.Keys.OrderBy(k => k));
                Assert.Equal("Total", starts["bm1"].Ancestors<W.Paragraph>().Single().InnerText);
            }
            BookmarkCollection books = Config.MappingFromFileName(configPath).Bookmarks.BookmarkS;
            Bookmark bm = books["bm1"];
            Assert.Equal(TemplateXml.BookmarkValueType.Datasource, bm.ValueType);
            Assert.Equal("sales", bm.BookmarkDatasource.SourceName);
            Assert.Equal("amount", bm.BookmarkDatasource.FieldName);
            Assert.Equal(BookmarkShowType.WordTable, books["bm2"].ShowType);
        }

        [Fact]
        public void AConfigsGlobalValuesAreListedAndAFormatSetInTheirDialogIsSaved()
        {
            string docx = NewDocx("Total");
            var main = new frmMain();
            main.Show();
            frmDocument frm = main.OpenDocument(docx);
            Global.curConfig.GlobalValues.GlobalValueS.Add(new GlobalValue { Name = "rate" });
            Global.curConfig.GlobalValues.GlobalValueS.Add(new GlobalValue { Name = "year" });
            Assert.True(main.SaveDocument());
            frm.Close();

            frm = main.OpenDocument(docx);
            Assert.Equal(new[] { "rate", "year" }, frm.cbGlobalValues.Items.Cast<string>());
            using (var f = new frmDataformat(null, Global.curConfig.GlobalValues.GlobalValueS["year"]))
            {
                f.Show();
                ((RadioButton)Member(f, "rbNumber")).Checked = true;
                ((TextBox)Member(f, "txtValue")).Text = "0.00";
                Click(f, "btnOk_Click");
            }
            Assert.True(main.SaveDocument());
            string configPath = Global.DocumentConfig;
            main.Close();

            GlobalValue year = Config.MappingFromFileName(configPath).GlobalValues.GlobalValueS["year"];
            Assert.Equal(DataFormatType.Number, year.Dataformat.DataFormatType);
            Assert.Equal("0.00", year.Dataformat.FormatString.Text);
        }

        [Fact]
        public void TheParameterFormGeneratesTheReportFromTheOpenTemplate()
        {
            new ReportSample(); // the engine sample: sales rows and DataSource.xml naming "db"
            var main = new frmMain();
            main.Show();
            string docx = NewDocx("Total");
            frmDocument frm = main.OpenDocument(docx);
            TemplateXml.DataSource ds = NewDataSet("sales", "amount");
            ds.Sql.Text = "select amount from sales where region = '[REGION]'";
            Global.curConfig.DataSources.DataSourceS.Add(ds);
            frm.cbDs.Items.Add("sales");
            frm.cbDs.SelectedIndex = 0;
            frm.axOffice.SelectParagraph(0);
            Click(frm, "btnSetBookmark_Click");
            Assert.True(main.SaveDocument());

            var form = new frmParameterSet();
            form.Show();
            // The form makes one text box for each [NAME] in the open template's SQL, named "txt"
            // plus the name.
            form.Controls.OfType<TextBox>().Single(t => t.Name == "txtREGION").Text = "West";
            Click(form, "btnOK_Click");
            main.Close();

            // The report goes to "mo" under the application base, with the template's file name.
            string report = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "mo", Path.GetFileName(docx));
            using (WordprocessingDocument doc = WordprocessingDocument.Open(report, false))
            {
                // The sample rows are 10, 20 and 30, with East holding 10 and 30, so West sums to
                // 20.
                Assert.StartsWith("20", doc.MainDocumentPart.Document.Body.InnerText);
            }
        }

        private void NewConnection()
        {
            string db = Path.Combine(dir, "sample.db");
            var conn = new DataSourceConfig.DataSource { DataSourceName = "db", DataSourceType = "sqlite" };
            conn.ConnectionString.Text = "Data Source=" + db;
            // Creates the database file with table t holding one row, (1, 'a').
            var source = PelmevelDataProvider.DataSourceFactory.CreateInstance(conn.ConnectionString.Text, "sqlite");
            source.Open();
            source.FillDataset("create table t(id integer, name text); insert into t values (1, 'a');", new DataSet());
            source.Close();
            // Replaces the designer's connections so that "db" points only at this file.
            QuataRen.Designer.DataSource.Global.gDataSources = new DataSourceConfig.DataSources();
            QuataRen.Designer.DataSource.Global.gDataSources.DataSourceS.Add(conn);
        }

        private frmDatabaseManager NewDatabaseManager()
        {
            NewConnection();
            // A fresh config makes the next data set name db_1.
            Global.curConfig = new Config();

            var f = new frmDatabaseManager("");
            f.Show();
            ((ComboBox)Member(f, "cbList")).SelectedItem = "db";
            return f;
        }

        [Fact]
        public void OkOnANewDataSetPutsItWithSqlAndParametersIntoTheConfig()
        {
            frmDatabaseManager f = NewDatabaseManager();
            ((Control)Member(f, "txtSql")).Text = "select * from t where id=[id]";
            // Refresh reads the tables into the tree and turns [id] into a row of the parameter
            // grid; column 1 holds its value.
            Click(f, "toolMenuRefresh_Click");
            ((DataGridView)Member(f, "gridParas")).Rows[0].Cells[1].Value = "1";
            Click(f, "btnOK_Click");

            Assert.Empty(messages);
            Assert.Equal("t", ((TreeView)Member(f, "tvTables")).Nodes[0].Nodes[0].Text);
            TemplateXml.DataSource ds = Global.curConfig.DataSources.DataSourceS["db_1"];
            Assert.Equal("select * from t where id=[id]", ds.Sql.Text);
            Assert.Equal("db", ds.SourceName);
            Assert.Equal("1", ds.Parameters.ParameterS["id"].Text);

            // With db_1 and db_3 taken, the next name is db_4: one past the highest number, not
            // the first gap.
            Global.curConfig.DataSources.DataSourceS.Add(NewDataSet("db_3"));
            using (var next = new frmDatabaseManager(""))
            {
                next.Show();
                Assert.Equal("db_4", ((TextBox)Member(next, "txtDsName")).Text);
            }
        }

        [Fact]
        public void RefreshReadsTheFieldsOfADataSetThroughItsParameters()
        {
            var main = new frmMain();
            main.Show();
            NewConnection();
            frmDocument frm = main.OpenDocument(NewDocx("Orders"));
            TemplateXml.DataSource ds = NewDataSet("orders");
            ds.Sql.Text = "select id, name from t where id=[id]";
            ds.Parameters.ParameterS.Add(new Parameter { Name = "id", Text = "1" });
            Global.curConfig.DataSources.DataSourceS.Add(ds);
            var f = new frmDataSet();
            f.Show();
            // Fills the tree from the config, where "orders" is the only data set.
            Call(f, "RefreshConfig");
            var tree = (TreeView)Member(f, "tvDs");
            tree.SelectedNode = tree.Nodes[0];
            // Runs the SQL with id = 1 and keeps the result's column names as the fields.
            Click(f, "dsbtnRefrash_Click");

            Assert.Empty(messages);
            Assert.Equal(new[] { "id", "name" }, ds.Fields.FieldS.Select(x => x.Text));
            // The open document's field list follows the change.
            Assert.Equal(new[] { "id", "name" }, frm.cbFields.Items.Cast<string>());
            main.Close();
        }

        [Fact]
        public void APreviewOfAnUnknownTableShowsTheProvidersError()
        {
            frmDatabaseManager f = NewDatabaseManager();
            ((Control)Member(f, "txtSql")).Text = "select * from nosuch";
            Click(f, "toolMenuSelect_Click");
            f.Close();

            // Only the provider's own wording is matched, not the whole message.
            Assert.Contains(messages, m => m.Contains("no such table"));
        }
    }
}
