using System;
using System.Collections.Generic;
using System.IO;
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
        private static int Main(string[] args)
        {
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
            using (WordprocessingDocument doc = WordprocessingDocument.Open(report.LocalPath, false))
            {
                foreach (Paragraph paragraph in doc.MainDocumentPart.Document.Body.Elements<Paragraph>())
                {
                    Console.WriteLine("  " + paragraph.InnerText);
                }
            }
            return 0;
        }
    }
}
