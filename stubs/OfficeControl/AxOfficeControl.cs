// Stands in for the embedded Office (Word) ActiveX control (axOffice), which needs Word, a host program these
// machines lack: opens a .docx with OpenXml, lists its paragraphs (with the bookmarks on each) so a user can
// select one, exposes the late-bound Word objects of OfficeControl.Word, and saves the .docx with added bookmarks.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace OfficeControl
{
    public class AxOfficeControl : UserControl
    {
        private readonly ListBox lstParagraphs = new ListBox();
        private readonly Word.WordApplication application;
        private Word.Document document;

        public AxOfficeControl()
        {
            application = new Word.WordApplication(this);
            lstParagraphs.Dock = DockStyle.Fill;
            lstParagraphs.IntegralHeight = false;
            lstParagraphs.SelectedIndexChanged += (s, e) =>
            {
                if (lstParagraphs.SelectedIndex >= 0)
                    SelectParagraph(lstParagraphs.SelectedIndex);
            };
            Controls.Add(lstParagraphs);
        }

        /// <summary>Path of the open .docx; null when no file is open.</summary>
        public string DocFileName { get; private set; }

        public object ActiveDocument
        {
            get { return document; }
        }

        public object Application
        {
            get { return application; }
        }

        public void Open(string path)
        {
            Close();
            W.Document dom;
            using (WordprocessingDocument pkg = WordprocessingDocument.Open(path, false))
            {
                dom = (W.Document)pkg.MainDocumentPart.Document.CloneNode(true);
            }
            document = new Word.Document(this, dom);
            DocFileName = path;
            RefreshList();
            if (document.Paragraphs.Count > 0)
                SelectParagraph(0);
        }

        /// <summary>Writes the document, with the bookmarks added since it was opened, back to DocFileName.</summary>
        public void Save()
        {
            using (WordprocessingDocument pkg = WordprocessingDocument.Open(DocFileName, true))
            {
                document.Dom.Save(pkg.MainDocumentPart);
            }
            document.Saved = true;
        }

        public void Close()
        {
            document = null;
            DocFileName = null;
            lstParagraphs.Items.Clear();
        }

        public void SelectParagraph(int index)
        {
            document.SelectedParagraph = index;
            if (lstParagraphs.SelectedIndex != index)
                lstParagraphs.SelectedIndex = index;
        }

        internal void RefreshList()
        {
            List<Word.Bookmark> bookmarks = document.AllBookmarks();
            lstParagraphs.BeginUpdate();
            lstParagraphs.Items.Clear();
            for (int i = 0; i < document.Paragraphs.Count; i++)
            {
                string names = string.Join(", ", bookmarks.Where(b => b.Touches(i, i)).Select(b => b.Name));
                lstParagraphs.Items.Add((names.Length > 0 ? "[" + names + "] " : "") + document.Paragraphs[i].InnerText);
            }
            if (document.SelectedParagraph >= 0 && document.SelectedParagraph < lstParagraphs.Items.Count)
                lstParagraphs.SelectedIndex = document.SelectedParagraph;
            lstParagraphs.EndUpdate();
        }
    }
}
