using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using QuataRen.Engine;

namespace SalesReportExample
{
    /// <summary>
    /// Fills the sample template SalesReport.docx as SalesReport.xml describes, for the region given
    /// as the first argument (East when none), and prints where the report went and its text.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Exit code 1 means no report was made, with the reason printed; 0 means a report was
        /// written and printed.
        /// </summary>
        private static int Main(string[] args)
        {
            // The sample files are rebuilt here on every run, so edits to them in this folder do
            // not last.
            string folder = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
            SampleFiles.Make(folder);

            Dictionary<string, string> parameters = new Dictionary<string, string>() { { "REGION", args.Length > 0 ? args[0] : "East" } };
            CreateAnalysisReport report = new CreateAnalysisReport();
            if (!report.Create("SalesReport.docx", Path.Combine(folder, "SalesReport.xml"), parameters))
            {
                Console.WriteLine("No report: " + report.ErrMessage);
                return 1;
            }

            Console.WriteLine("Report written to " + Path.GetFullPath(report.LocalPath));
            // Opened read-only, only to print what the engine wrote.
            using (WordprocessingDocument doc = WordprocessingDocument.Open(report.LocalPath, false))
            {
                // Only top-level body elements are walked. A table prints one line per row, with
                // its cells joined by " | ".
                foreach (OpenXmlElement element in doc.MainDocumentPart.Document.Body.Elements())
                {
                    if (element is Table)
                    {
                        foreach (TableRow row in element.Elements<TableRow>())
                        {
                            Console.WriteLine("  | " + string.Join(" | ", row.Elements<TableCell>().Select(c => c.InnerText)) + " |");
                        }
                    }
                    else if (element is Paragraph)
                    {
                        Console.WriteLine("  " + element.InnerText);
                    }
                    // A chart prints its points as "category=value" from the chart's cached data.
                    foreach (ChartReference reference in element.Descendants<ChartReference>())
                    {
                        // This reads the chart's cached points, not its embedded workbook. So it
                        // shows what the engine put into the cache.
                        ChartSpace chart = ((ChartPart)doc.MainDocumentPart.GetPartById(reference.Id)).ChartSpace;
                        // Only the first series is printed. Categories and values are paired by
                        // index, so they must have the same count.
                        List<NumericValue> values = chart.Descendants<Values>().First().Descendants<NumericValue>().ToList();
                        Console.WriteLine("  [chart] " + string.Join(", ", chart.Descendants<CategoryAxisData>().First().Descendants<NumericValue>().Select((c, i) => c.Text + "=" + values[i].Text)));
                    }
                }
            }
            return 0;
        }
    }
}
