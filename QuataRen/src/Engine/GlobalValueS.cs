namespace QuataRen.Engine
{
    /// <summary>
    /// Messages and separators that the data-set values use (DataSourceValue).
    /// </summary>
    internal static class GlobalValueS
    {
        internal static class Config
        {
            internal static class ErrorInfo
            {
                internal const string ErrorValueSource = "数据源不存在:";
                internal const string ErrorDS = "请检查数据源名称及其SQL";
                internal const string ErrorXGNValueSource = "XGN书签的数据源不存在";
                internal const string valueNodeShowMutiData = "计算节点的数据源只能取一行数据";
            }

            internal static class BookmarkSeparate
            {
                /// <summary>
                /// Put before subtotals and totals.
                /// </summary>
                internal const string NewLine = "\r\n";
                /// <summary>
                /// Put between the values of several rows.
                /// </summary>
                internal const string Split = ",";
            }

            internal static class BookmarkIds
            {
                internal const string XGN = "XGN";
            }

            internal static class XValue
            {
                /// <summary>
                /// An empty operand counts as 0, so the formula still evaluates.
                /// </summary>
                internal const string DefaultTextComputingMsg = "0";
                internal const string DefaultFilterListMsg = "0";
            }
        }
    }
}
