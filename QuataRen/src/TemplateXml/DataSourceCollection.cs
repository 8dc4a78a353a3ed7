/*
 * Typed list of DataSource entries with lookup and removal by Name.
 */
namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 数据源的集合信息
    /// </summary>
    public class DataSourceCollection : Collection<DataSource>
    {

        /// <summary>
        /// Returns the first entry whose Name equals indexName by ordinal comparison, or null when
        /// none does.
        /// </summary>
        public DataSource this[string indexName]
        {
            get
            {
                foreach (DataSource ds in List)
                {
                    if (ds.Name == indexName)
                    {
                        return ds;
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Only the first match is removed; an unknown name is ignored.
        /// </summary>
        public void Remove(string dsName)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Name == dsName)
                {
                    this.RemoveAt(i);
                    return;
                }
            }
        }
    }
}
