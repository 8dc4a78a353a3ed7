// Stands in for the Word object model that the embedded Office control hands out (Application, Document,
// Window, Selection, Range, Bookmarks, Bookmark): the members that the designer's WordDocument.cs reaches by
// reflection, working on the OpenXml document held by AxOfficeControl. The selection is one whole paragraph.
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace OfficeControl.Word
{
    /// <summary>Word's Application object (named so because a member may not share its type's name).</summary>
    public class WordApplication
    {
        private readonly AxOfficeControl control;

        internal WordApplication(AxOfficeControl control)
        {
            this.control = control;
        }

        public object ActiveDocument
        {
            get { return control.ActiveDocument; }
        }

        public WordApplication Application
        {
            get { return this; }
        }

        public Selection Selection
        {
            get { return ((Document)control.ActiveDocument).ActiveWindow.Selection; }
        }
    }

    public class Document
    {
        internal readonly AxOfficeControl Control;
        internal readonly W.Document Dom;
        internal readonly List<W.Paragraph> Paragraphs;
        internal int SelectedParagraph = -1;

        internal Document(AxOfficeControl control, W.Document dom)
        {
            Control = control;
            Dom = dom;
            Paragraphs = dom.Body.Descendants<W.Paragraph>().ToList();
            ActiveWindow = new Window(this);
            Saved = true;
        }

        public Window ActiveWindow { get; private set; }

        public bool Saved { get; set; }

        public Bookmarks Bookmarks
        {
            get { return new Bookmarks(this, AllBookmarks()); }
        }

        public Bookmarks BookMarks
        {
            get { return Bookmarks; }
        }

        /// <summary>The document's bookmarks in the order of their starts; hidden ones ("_GoBack") are left out, as Word does.</summary>
        internal List<Bookmark> AllBookmarks()
        {
            var list = new List<Bookmark>();
            var ends = new Dictionary<string, int>();
            int paragraph = -1;
            foreach (OpenXmlElement e in Dom.Body.Descendants())
            {
                if (e is W.Paragraph)
                    paragraph++;
                else if (e is W.BookmarkStart start && start.Name != null && !start.Name.Value.StartsWith("_"))
                    list.Add(new Bookmark(this, start.Name, start.Id, e.Ancestors<W.Paragraph>().Any() ? paragraph : paragraph + 1));
                else if (e is W.BookmarkEnd end && end.Id != null)
                    ends[end.Id] = paragraph;
            }
            foreach (Bookmark b in list)
                b.LastParagraph = b.Id != null && ends.ContainsKey(b.Id) ? ends[b.Id] : b.FirstParagraph;
            return list;
        }

        internal Bookmark AddBookmark(string name, Range range)
        {
            W.Paragraph p = Paragraphs[range.Paragraph];
            // Word moves a bookmark whose name is already in use.
            foreach (W.BookmarkStart old in Dom.Body.Descendants<W.BookmarkStart>().Where(s => s.Name == name).ToList())
            {
                foreach (W.BookmarkEnd oldEnd in Dom.Body.Descendants<W.BookmarkEnd>().Where(x => x.Id == old.Id).ToList())
                    oldEnd.Remove();
                old.Remove();
            }
            int id = Dom.Body.Descendants<W.BookmarkStart>().Select(s => int.TryParse(s.Id, out int n) ? n : 0).DefaultIfEmpty(0).Max() + 1;
            var bookmarkStart = new W.BookmarkStart { Name = name, Id = id.ToString() };
            if (p.ParagraphProperties != null)
                p.InsertAfter(bookmarkStart, p.ParagraphProperties);
            else
                p.PrependChild(bookmarkStart);
            p.AppendChild(new W.BookmarkEnd { Id = id.ToString() });
            Saved = false;
            Control.RefreshList();
            return new Bookmark(this, name, id.ToString(), range.Paragraph) { LastParagraph = range.Paragraph };
        }
    }

    public class Window
    {
        internal Window(Document document)
        {
            Selection = new Selection(document);
        }

        public Selection Selection { get; private set; }
    }

    public class Selection
    {
        private readonly Document document;

        internal Selection(Document document)
        {
            this.document = document;
        }

        public Range Range
        {
            get { return new Range(document, document.SelectedParagraph); }
        }
    }

    public class Range
    {
        private readonly Document document;
        internal readonly int Paragraph;

        internal Range(Document document, int paragraph)
        {
            this.document = document;
            Paragraph = paragraph;
        }

        /// <summary>The bookmarks touching this range (its paragraph).</summary>
        public Bookmarks Bookmarks
        {
            get { return new Bookmarks(document, document.AllBookmarks().Where(b => b.Touches(Paragraph, Paragraph)).ToList()); }
        }
    }

    public class Bookmarks
    {
        private readonly Document document;
        private readonly List<Bookmark> items;

        internal Bookmarks(Document document, List<Bookmark> items)
        {
            this.document = document;
            this.items = items;
        }

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>1-based, as Word's collections.</summary>
        public Bookmark Item(int index)
        {
            // Only a number is taken; Word's Item also accepts a bookmark name.
            return items[index - 1];
        }

        public bool Exists(string name)
        {
            return items.Any(b => b.Name == name);
        }

        public Bookmark Add(string name, object range)
        {
            // The range is required here; Word uses the selection when it is omitted.
            return document.AddBookmark(name, (Range)range);
        }
    }

    public class Bookmark
    {
        private readonly Document document;
        internal readonly string Id;
        internal readonly int FirstParagraph;
        internal int LastParagraph;

        internal Bookmark(Document document, string name, string id, int firstParagraph)
        {
            this.document = document;
            Name = name;
            Id = id;
            FirstParagraph = firstParagraph;
        }

        public string Name { get; private set; }

        /// <summary>Selects the (first) paragraph of the bookmark.</summary>
        public void Select()
        {
            document.Control.SelectParagraph(FirstParagraph);
        }

        internal bool Touches(int first, int last)
        {
            return FirstParagraph <= last && LastParagraph >= first;
        }
    }
}
