/*
 * Maps the DataSources element of a template XML configuration to and from a typed list of
 * DataSource entries, handing each child to DataSource.MappingFromNode and
 * DataSource.MappingToNode. Both directions return null on null input or when any step throws, so
 * callers get either a fully built object or null.
 */
using System;

using System.Xml;

namespace QuataRen.TemplateXml
{
    #region 数据源
    public class DataSources
    {
        private DataSourceCollection m_DataSources = new DataSourceCollection();
        #region   属性
        ///   <summary>
        ///   数据源配置集合
        ///   </summary>
        public DataSourceCollection DataSourceS
        {
            get { return m_DataSources; }
            set { m_DataSources = value; }
        }
        #endregion

        #region    读取xml
        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static DataSources MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                DataSources dataSources = new DataSources();
                try
                {
                    // As with Filters, the node passed in is the "DataSources" element itself, and
                    // its DataSource children are read directly; this matches the element
                    // MappingToNode writes.
                    XmlNodeList xmlNodeList1 = node.SelectNodes("DataSource");
                    if (xmlNodeList1 != null)
                    {
                        for (int i1 = 0; i1 < xmlNodeList1.Count; i1++)
                        {
                            DataSource dataSource = DataSource.MappingFromNode(xmlNodeList1[i1]);
                            // Children that DataSource cannot map are skipped rather than failing
                            // the whole list, so the result may hold fewer entries than the XML.
                            if (dataSource != null)
                            {
                                dataSources.DataSourceS.Add(dataSource);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception while reading throws away the partly filled list.
                    return null;
                }
                return dataSources;
            }
            else
            {
                return null;
            }
        }
        ///   <summary>
        ///   获取xml节点
        ///   </summary>
        ///   <param name="xmlDoc"></param>
        ///   <returns></returns>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                // The element is created by xmlDoc but not inserted; the caller must append the
                // returned node where it belongs.
                XmlNode dataSourcesNode = xmlDoc.CreateElement("DataSources");

                try
                {
                    for (int i = 0; i < this.DataSourceS.Count; i++)
                    {
                        dataSourcesNode.AppendChild(this.DataSourceS[i].MappingToNode(xmlDoc));
                    }
                }
                catch (Exception)
                {
                    // A failure while mapping or appending any child throws away the whole element
                    // instead of returning a partial one.
                    return null;
                }
                return dataSourcesNode;
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
    /// <summary>
    /// Typed collection of DataSources objects with no members of its own.
    /// </summary>
    public class DataSourcesCollection : Collection<DataSources>
    {

    }
    #endregion

}
