// Stands in for ICSharpCode.TextEditor.Document (DefaultDocument, HighlightingStrategyFactory) of the
// ICSharpCode.TextEditor library, not served here: the strategy holds nothing; highlighting does nothing.
namespace ICSharpCode.TextEditor.Document
{
    public class DefaultHighlightingStrategy
    {
    }

    public class DefaultDocument
    {
        public DefaultHighlightingStrategy HighlightingStrategy { get; set; }
    }

    public static class HighlightingStrategyFactory
    {
        public static DefaultHighlightingStrategy CreateHighlightingStrategy(string name)
        {
            return new DefaultHighlightingStrategy();
        }
    }
}
