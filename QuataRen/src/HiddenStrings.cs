namespace QuataRen
{
    /// <summary>
    /// The code hides its own strings behind this call. Nothing is decoded here: every key gives
    /// string.Empty, only so that the callers compile.
    /// </summary>
    public static class HiddenStrings
    {
        public static string Get(int key)
        {
            return string.Empty;
        }
    }
}
