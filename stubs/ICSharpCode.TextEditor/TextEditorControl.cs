// Stands in for ICSharpCode.TextEditor.TextEditorControl (the ICSharpCode.TextEditor library, not served here):
// a plain multi-line text box with the members the designer's forms call.
using System.Windows.Forms;

namespace ICSharpCode.TextEditor
{
    public class TextEditorControl : TextBox
    {
        public TextEditorControl()
        {
            Multiline = true;
            AcceptsTab = true;
            WordWrap = false;
            ScrollBars = ScrollBars.Both;
            Document = new Document.DefaultDocument();
        }

        public Document.DefaultDocument Document { get; private set; }

        public bool IsReadOnly
        {
            get { return ReadOnly; }
            set { ReadOnly = value; }
        }
    }
}
