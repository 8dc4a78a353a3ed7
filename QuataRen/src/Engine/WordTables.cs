using System.Collections.Generic;
using DocumentFormat.OpenXml.Wordprocessing;

namespace QuataRen.Engine
{
    /// <summary>
    /// The Word tables of the current report whose rows were already expanded; cleared for each
    /// report.
    /// </summary>
    internal static class WordTables
    {
        internal static List<Table> List = new List<Table>();
    }
}
