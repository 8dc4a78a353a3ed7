// Stands in for ICSharpCode.TextEditor.Document (DefaultDocument, HighlightingStrategyFactory) of the
// ICSharpCode.TextEditor library, not served here: the strategy is only kept by name; highlighting does nothing.
namespace ICSharpCode.TextEditor.Document
{
    public class DefaultHighlightingStrategy
    {
        public DefaultHighlightingStrategy(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class DefaultDocument
    {
        public DefaultHighlightingStrategy HighlightingStrategy { get; set; }
    }

    public static class HighlightingStrategyFactory
    {
        public static DefaultHighlightingStrategy CreateHighlightingStrategy(string name)
        {
            return new DefaultHighlightingStrategy(name);
        }
    }
}
