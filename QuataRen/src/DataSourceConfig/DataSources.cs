using System;
using System.Xml;

namespace QuataRen.DataSourceConfig
{
    /// <summary>
    /// The connections of DataSource.xml: a DataSources element with one DataSource child each.
    /// </summary>
    public class DataSources
    {
        private DataSourceCollection m_DataSources = new DataSourceCollection();

        /// <summary>
        /// 数据源连接集合
        /// </summary>
        public DataSourceCollection DataSourceS
        {
            get { return m_DataSources; }
        }

        /// <summary>
        /// Reads the file's root DataSources element; null when the file cannot be read.
        /// </summary>
        public static DataSources MappingFromFileName(string fileName)
        {
            return MappingFromNode(TemplateXml.XmlUtility.LoadNode(fileName, "DataSources"));
        }

        /// <summary>
        /// Takes the DataSources element itself; entries that fail to read are skipped.
        /// </summary>
        public static DataSources MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                DataSources dataSources = new DataSources();
                try
                {
                    XmlNodeList xmlNodeList1 = node.SelectNodes("DataSource");
                    for (int i1 = 0; i1 < xmlNodeList1.Count; i1++)
                    {
                        DataSource dataSource = DataSource.MappingFromNode(xmlNodeList1[i1]);
                        if (dataSource != null)
                        {
                            dataSources.DataSourceS.Add(dataSource);
                        }
                    }
                }
                catch (Exception)
                {
                    return null;
                }
                return dataSources;
            }
            else
            {
                return null;
            }
        }
    }
}
