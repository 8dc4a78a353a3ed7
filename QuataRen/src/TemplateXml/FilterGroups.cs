/*
 * Maps a `FilterGroups` element to and from a collection of `FilterGroup` objects, one per child
 * element, in document order. Reading skips any group whose own mapping returns null, while an
 * exception anywhere discards the whole result. Writing appends each group's element in list
 * order. Both directions return null when their input is null.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 过滤器分组集合
    /// </summary>
    public class FilterGroups
    {
        /// <summary>
        /// 过滤器分组集合
        /// </summary>
        public FilterGroupCollection FilterGroupS
        {
            get;
            set;
        }

        /// <summary>
        /// Only direct children named `FilterGroup` are matched, because a relative name in
        /// `SelectNodes` does not search deeper descendants.
        /// </summary>
        public static FilterGroups MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                FilterGroups filtergroups = new FilterGroups();
                try
                {
                    XmlNodeList nodelist = node.SelectNodes("FilterGroup");
                    if (nodelist != null)
                    {
                        for (int i = 0; i < nodelist.Count; i++)
                        {
                            // A group that maps to null is left out, so the resulting count can be
                            // lower than the number of `FilterGroup` elements in the source.
                            FilterGroup filtergroup = FilterGroup.MappingFromNode(nodelist[i]);
                            if (filtergroup != null)
                            {
                                filtergroups.FilterGroupS.Add(filtergroup);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {

                    return null;
                }
                return filtergroups;
            }
            return null;

        }


        /// <summary>
        /// A group whose mapping throws aborts the whole element. An empty collection still yields
        /// an empty `FilterGroups` element.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("FilterGroups");
                try
                {
                    for (int i = 0; i < FilterGroupS.Count; i++)
                    {
                        node.AppendChild(FilterGroupS[i].MappingToNode(xmlDoc));
                    }
                }
                catch (Exception ex)
                {

                    return null;
                }
                return node;
            }
            return null;
        }

        /// <summary>
        /// 新建过滤器分组对象
        /// </summary>
        public FilterGroups()
        {
            // The collection starts empty here, so reading can add to it and writing an unloaded
            // object yields an empty element.
            FilterGroupS = new FilterGroupCollection();
        }

    }
}
