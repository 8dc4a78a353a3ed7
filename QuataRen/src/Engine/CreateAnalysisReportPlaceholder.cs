using System;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;
using Text = DocumentFormat.OpenXml.Wordprocessing.Text;

namespace QuataRen.Engine
{
    public partial class CreateAnalysisReport
    {
        /// <summary>
        /// A user plugin's text holds "$user_placeholder$" where a new paragraph begins: the first
        /// part replaces the run's text at index, each later part goes into a new paragraph after
        /// the bookmark's one, in the run's format.
        /// </summary>
        private void ReplaceText(OpenXmlElement newElement, Text text, Run run, int index, RunProperties runProperties, Body body)
        {
            string[] parts = text.Text.Split(new string[] { "$user_placeholder$" }, StringSplitOptions.None);
            text.Text = parts[0];
            run.ReplaceChild(newElement, run.ChildElements[index]);
            OpenXmlElement paragraph = run.Parent;
            for (int i = 1; i < parts.Length; i++)
            {
                Run newRun = new Run();
                if (runProperties != null)
                {
                    newRun.AppendChild((RunProperties)runProperties.CloneNode(true));
                }
                newRun.AppendChild(new Text(parts[i]) { Space = SpaceProcessingModeValues.Preserve });
                paragraph = paragraph.InsertAfterSelf(new Paragraph(newRun));
            }
        }
    }
}
