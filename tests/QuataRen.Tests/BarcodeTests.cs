using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using QuataRen.Engine;
using QuataRen.TemplateXml;
using QuataRen.UserConfig;
using Xunit;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;

namespace QuataRen.Tests
{
    /// <summary>
    /// Trial mode draws one barcode per process (Reg.iBarCodeCount); each test sets the counter to the
    /// state it needs, and the "Engine" collection keeps the tests from running side by side.
    /// </summary>
    [Collection("Engine")]
    public class BarcodeTests
    {
        /// <summary>
        /// A text bookmark formatted as a barcode. Every test draws it at 240 by 80, so only the
        /// type, the value and the caption differ between tests.
        /// </summary>
        private static void AddBarcode(ReportSample sample, string name, string value, string type, bool showText)
        {
            Bookmark bm = sample.AddBookmark(name, BookmarkValueType.Text);
            bm.BookmarkText.Text = value;
            bm.BookmarkDataformat.IsBarCode = true;
            bm.BookmarkDataformat.BarCodeType = type;
            bm.BookmarkDataformat.IsShowBarCodeText = showText;
            bm.BookmarkDataformat.BarCodeWidth = 240;
            bm.BookmarkDataformat.BarCodeHeight = 80;
        }

        /// <summary>The report of a saved config, made as the first barcode of the process.</summary>
        private static string Create(string config)
        {
            // Counting from zero makes this report's first barcode the first of the process.
            // Otherwise a barcode drawn by an earlier test would turn it into the trial notice.
            Reg.iBarCodeCount = 0;
            CreateAnalysisReport report = new CreateAnalysisReport();
            // The report is named after the config file without its extension, plus .docx. The
            // empty dictionary passes no parameters, and ErrMessage explains a failure.
            Assert.True(report.Create(Path.GetFileNameWithoutExtension(config) + ".docx", config, new Dictionary<string, string>()), report.ErrMessage);
            return report.LocalPath;
        }

        /// <summary>The images of the report's pictures.</summary>
        private static List<Bitmap> Pictures(string report)
        {
            // ToList runs the query before the package closes. Each Bitmap is copied from its
            // part's stream, so the images outlive the document.
            using (WordprocessingDocument doc = WordprocessingDocument.Open(report, false))
            {
                return doc.MainDocumentPart.Document.Descendants<A.Blip>()
                    .Select(b => new Bitmap(Image.FromStream(doc.MainDocumentPart.GetPartById(b.Embed).GetStream()))).ToList();
            }
        }

        private static string Decode(Bitmap image)
        {
            // The reader returns null when it finds no code, so an unreadable picture fails the
            // assertion as a null instead of throwing.
            return new ZXing.BarcodeReader().Decode(image)?.Text;
        }

        [Fact]
        public void ACode128BookmarkBecomesAPictureOfItsValue()
        {
            ReportSample sample = new ReportSample();
            AddBarcode(sample, "bmCode", "QR-2026-0042", "Code128", true);

            Assert.Equal("QR-2026-0042", Decode(Pictures(Create(sample.Save("code128"))).Single()));
        }

        [Fact]
        public void AQRCodeBookmarkBecomesAPictureOfItsValue()
        {
            ReportSample sample = new ReportSample();
            AddBarcode(sample, "bmQR", "https://example.org/订单/42", "QRCode", false);

            Assert.Equal("https://example.org/订单/42", Decode(Pictures(Create(sample.Save("qr"))).Single()));
        }

        [Fact]
        public void InTrialModeTheSecondBarcodeGivesTheNotice()
        {
            ReportSample sample = new ReportSample();
            AddBarcode(sample, "bm1", "first", "Code128", false);
            AddBarcode(sample, "bm2", "second", "Code128", false);

            string report = Create(sample.Save("twobarcodes"));

            // Only the first barcode becomes a picture.
            Assert.Equal("first", Decode(Pictures(report).Single()));
            // The second bookmark's paragraph holds the trial notice in place of a picture.
            Assert.Equal("要生成条码，请联系作者购买软件:qq 10000001 QQ群:10000002", ReportSample.BodyTexts(report)[1]);
        }

        [Fact]
        public void ABarcodeGetsADrawingIdNotTakenByTheTemplatesPictures()
        {
            ReportSample sample = new ReportSample();
            AddBarcode(sample, "bmCode", "42", "Code128", false);
            string config = sample.Save("ids");
            // Opened writable, so the edit is saved on dispose: the template beside the config
            // changes before the report is made.
            using (WordprocessingDocument doc = WordprocessingDocument.Open(Path.ChangeExtension(config, ".docx"), true))
            {
                // A picture that already holds id 1 sits ahead of the bookmark, so the barcode
                // must take 2 rather than reuse 1.
                doc.MainDocumentPart.Document.Body.PrependChild(new Paragraph(new Run(new Drawing(new DW.Inline(new DW.DocProperties() { Id = 1U, Name = "logo" })))));
            }

            using (WordprocessingDocument doc = WordprocessingDocument.Open(Create(config), false))
            {
                Assert.Equal(new uint[] { 1, 2 }, doc.MainDocumentPart.Document.Descendants<DW.DocProperties>().Select(p => p.Id.Value));
            }
        }
    }
}
