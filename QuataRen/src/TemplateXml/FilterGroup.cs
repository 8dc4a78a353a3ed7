/*
 * Holds a named group of filters and maps it to and from a FilterGroup XML element. The Name
 * attribute carries the group name, and each Filter child goes through Filter.MappingFromNode or
 * Filter.MappingToNode. FilterGroupCollection lets callers look a group up by that name. Null
 * input or any exception while mapping gives null rather than a partial group.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>  
    /// 筛选器分组类  
    /// </summary>  
    public class FilterGroup
    {
        private string m_Name;
        private FilterCollection m_Filters = new FilterCollection();

        /// <summary>  
        /// 获取或设置分组名称  
        /// </summary>  
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>  
        /// 过滤器集合  
        /// </summary>  
        public FilterCollection FilterS
        {
            get { return m_Filters; }
            set { m_Filters = value; }
        }

        /// <summary>  
        /// 获取筛选器分组配置  
        /// </summary>  
        /// <param name="node"></param>  
        /// <returns></returns>  
        public static FilterGroup MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                FilterGroup Group = new FilterGroup();
                try
                {
                    // Filters are read from the Filter children that MappingToNode writes.
                    XmlNodeList xmlNodeList1 = node.SelectNodes("Filter");
                    if (xmlNodeList1 != null)
                    {
                        for (int i1 = 0; i1 < xmlNodeList1.Count; i1++)
                        {
                            Filter filter = Filter.MappingFromNode(xmlNodeList1[i1]);
                            // Filters that cannot be mapped are dropped, so the group may end up
                            // with fewer filters than the element has.
                            if (filter != null)
                            {
                                Group.FilterS.Add(filter);
                            }
                        }
                    }
                    string att = "";
                    // The name is read after the filters, so an exception here still throws away
                    // the filters already collected.
                    att = Common.GetNodeAttributes(node, "Name");
                    Group.Name = att;
                }
                catch (Exception)
                {
                    return null;
                }

                return Group;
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
                // Filters are appended directly under FilterGroup, where MappingFromNode reads
                // them.
                XmlNode Group = xmlDoc.CreateElement("FilterGroup");

                try
                {
                    #region  Attribute  

                    XmlAttribute Name = xmlDoc.CreateAttribute("Name");
                    // A null Name is written as an empty value, so the Name attribute is always
                    // present in the output.
                    Name.Value = (this.Name == null) ? "" : Convert.ToString(this.Name);

                    #endregion

                    Group.Attributes.Append(Name);
                    for (int i = 0; i < this.FilterS.Count; i++)
                    {
                        Group.AppendChild(this.FilterS[i].MappingToNode(xmlDoc));
                    }
                }


                catch (Exception)
                {
                    // Any failure, including in a child filter's mapping, drops the whole element;
                    // the caller receives null and must handle it.
                    return null;
                }
                return Group;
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
    public class FilterGroupCollection : Collection<FilterGroup>
    {
        /// <summary>  
        /// 按名称检索  
        /// </summary>  
        /// <param name="indexName"></param>  
        /// <returns></returns>  
        public FilterGroup this[string indexName]
        {
            get
            {
                
                // Linear scan using case-sensitive string equality; with duplicate names the first
                // group in list order is returned, and a null indexName matches a group whose Name
                // is null.
                for (int i = 0; i < this.List.Count; i++)
                {
                    
                    if (((FilterGroup)this.List[i]).Name == indexName)
                    {
                        return (FilterGroup)this.List[i];
                    }
                }

                
                // No match returns null rather than throwing, so callers must check the result.
                return null;
            }
        }
    }
}
