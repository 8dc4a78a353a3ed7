namespace QuataRen.Engine
{
    /// <summary>
    /// The code hides its own strings behind this call. Nothing is decoded here: every key gives
    /// string.Empty, only so that the callers compile.
    /// </summary>
    internal static class I18n
    {
        internal static string GetText(string key)
        {
            return string.Empty;
        }
    }
}
