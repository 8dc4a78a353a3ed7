/*
 * Lets a collection of DataSource items be looked up by name.
 */
using System.Collections.Generic;

namespace QuataRen.DataSourceConfig
{
    public class DataSourceCollection : Collection<DataSource>
    {
        /// <summary>
        /// Scans in order and returns the first item whose DataSourceName equals indexName by
        /// case-sensitive ordinal comparison, or null when none does.
        /// </summary>
        public DataSource this[string indexName]
        {
            get
            {
                for (int i = 0; i < List.Count; i++)
                {
                    if (((DataSource)List[i]).DataSourceName == indexName)
                    {
                        return (DataSource)List[i];
                    }
                }
                return null;
            }
        }
    }
}
