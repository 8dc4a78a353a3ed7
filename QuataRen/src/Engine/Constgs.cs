namespace QuataRen.Engine
{
    /// <summary>
    /// Keys of the Hashtable that WordBookMark gives back (the ones CreateAnalysisReport reads) and
    /// the local names of Word's bookmark tags.
    /// </summary>
    internal static class Constgs
    {
        internal const string WORD_LENGTH = "fill range";
        internal const string WORD_ELEMENT = "run";
        internal const string WORD_BOOKMARK_START = "bookmarkStart";
        internal const string WORD_BOOKMARK_END = "bookmarkEnd";
    }
}
