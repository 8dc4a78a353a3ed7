using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace QuataRen.Designer.Interface
{
    /// <summary>
    /// A format plugin: gives the result shown for a bookmark's formatted text (PluginValue).
    /// </summary>
    public interface IPlugin
    {
        object GetResult(string text);
    }

    /// <summary>
    /// A data plugin: gives a bookmark's value from all data sets, the bookmark's data set, its name
    /// and the parameters; the Hashtable holds [0] = success (bool) and [1] = the text or the error.
    /// </summary>
    public interface IDataPlugin
    {
        Hashtable GetValue(Dictionary<string, DataTable> dataSources, DataTable dataSource, string bookmarkName, Dictionary<string, string> paras);
    }
}
