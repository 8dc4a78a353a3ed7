/*
 * Wraps a list of Filter entries and maps it to and from a Filters XML element, passing each
 * Filter child through Filter.MappingFromNode and Filter.MappingToNode. Null input or any
 * exception while mapping gives null, so callers see either a complete Filters object or null.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>  
    /// 筛选器类  
    /// </summary>  
    public class Filters
    {
        private FilterCollection m_Filters = new FilterCollection();
        /// <summary>  
        /// 筛选器集合  
        /// </summary>  
        public FilterCollection FilterS
        {
            get { return m_Filters; }
            set { m_Filters = value; }
        }
        /// <summary>  
        /// 获取配置  
        /// </summary>  
        /// <param name="node"></param>  
        /// <returns></returns>  
        public static Filters MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                // Starts empty, so a Filters element with no Filter children maps to an empty list
                // rather than null.
                Filters filters = new Filters();
                try
                {
                    // The node passed in is the "Filters" element that MappingToNode returns.
                    XmlNodeList xmlNodeList1 = node.SelectNodes("Filter");
                    if (xmlNodeList1 != null)
                    {
                        for (int i1 = 0; i1 < xmlNodeList1.Count; i1++)
                        {
                            Filter filter = Filter.MappingFromNode(xmlNodeList1[i1]);
                            // Filter children that cannot be mapped are skipped, leaving a shorter
                            // list instead of a failure.
                            if (filter != null)
                            {
                                filters.FilterS.Add(filter);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // An exception while reading throws away the filters gathered so far.
                    return null;
                }
                return filters;
            }
            else
            {
                return null;
            }
        }
        /// <summary>  
        /// 获取xml节点  
        /// </summary>  
        /// <param name="xmlDoc"></param>  
        /// <returns></returns>  
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                // Created by xmlDoc but not attached; the caller appends the returned element.
                XmlNode filtersNode = xmlDoc.CreateElement("Filters");

                try
                {
                    // An empty FilterS still gives an empty Filters element.
                    for (int i = 0; i < this.FilterS.Count; i++)
                    {
                        filtersNode.AppendChild(this.FilterS[i].MappingToNode(xmlDoc));
                    }
                }


                catch (Exception)
                {
                    // A failure on any child throws away the whole element.
                    return null;
                }
                return filtersNode;
            }
            else
            {
                return null;
            }
        }
    }
    /// <summary>  
    /// 筛选器分配集合  
    /// </summary>  
    public class FiltersCollection : Collection<Filters>
    {
        
    }

    
}
