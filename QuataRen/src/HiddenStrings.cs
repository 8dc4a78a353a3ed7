namespace A0NugDQtVbaZ4v4smZ
{
    /// <summary>
    /// The code hides its own strings behind this call. Nothing is decoded here: every key gives
    /// string.Empty, only so that the callers compile.
    /// </summary>
    public static class WHQp5SZl6yB9bmxY5m
    {
        public static string SqbQpdPKDn(int key)
        {
            return string.Empty;
        }
    }
}
