/*
 * Converts a chart bookmark between an XML element and an object holding a longitudinal dataset, a
 * cross dataset, preview data and a cross flag. MappingFromNode reads the "cross" attribute and
 * the LongitudinalDs, CrossDs and DataList child elements, passing each one to that component's
 * own MappingFromNode. MappingToNode does the reverse under a new "BookmarkChart" element, calling
 * each component's MappingToNode. Both methods return null on null input or on any exception, so a
 * caller gets a whole result or nothing.
 */
using System;
using System.Linq;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 图形成分
    /// </summary>
    public class BookmarkChart
    {
        private LongitudinalDs _longitudinalDs;
        private CrossDs _crossDs;
        /// <summary>
        /// Starts as an empty list rather than null, so a chart read from a node with no DataList
        /// child still has a DataList, and MappingToNode still writes one.
        /// </summary>
        private DataList _dataList = new DataList();
        /// <summary>
        /// Set only from the "cross" attribute; nothing here ties it to whether CrossDs is null.
        /// </summary>
        private bool _isHaveCrossDs = false;

        /// <summary>
        /// 纵向数据集
        /// </summary>
        public LongitudinalDs LongitudinalDs
        {
            get { return _longitudinalDs; }
            set { _longitudinalDs = value; }
        }

        /// <summary>
        /// 交叉数据
        /// </summary>
        public CrossDs CrossDs
        {
            get { return _crossDs; }
            set { _crossDs = value; }
        }

        /// <summary>
        /// 预览时显示的数据
        /// </summary>
        public DataList DataList
        {
            get { return _dataList; }
            set { _dataList = value; }
        }

        /// <summary>
        /// 是否含有交叉数据
        /// </summary>
        public bool IsHaveCrossDs
        {
            get { return _isHaveCrossDs; }
            set { _isHaveCrossDs = value; }
        }

        /// <summary>
        /// 从节点映射成对象
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>结果对象</returns>
        public static BookmarkChart MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                BookmarkChart chart = new BookmarkChart();
                try
                {
                    string strIsHaveCrossDs = "";
                    strIsHaveCrossDs = Common.GetNodeAttributes(node, "cross");
                    // A missing or empty attribute means false. Any other text goes through
                    // Convert.ToBoolean, which accepts only "true" or "false" in any case, so a
                    // value like "1" throws and the catch below makes the whole method return
                    // null.
                    chart.IsHaveCrossDs = string.IsNullOrEmpty(strIsHaveCrossDs) ? false : Convert.ToBoolean(strIsHaveCrossDs);

                    // SelectSingleNode with a bare name matches only a direct child element of
                    // that name; when none exists, LongitudinalDs stays null, and CrossDs below
                    // behaves the same way.
                    XmlNode longitudinalDsNode = node.SelectSingleNode("LongitudinalDs");
                    LongitudinalDs longitudinalDs;
                    if (longitudinalDsNode != null)
                    {
                        longitudinalDs = TemplateXml.LongitudinalDs.MappingFromNode(longitudinalDsNode);
                        if (longitudinalDs != null)
                        {
                            chart.LongitudinalDs = longitudinalDs;
                        }
                    }

                    XmlNode crossDsNode = node.SelectSingleNode("CrossDs");
                    CrossDs crossDs;
                    if (crossDsNode != null)
                    {
                        crossDs = TemplateXml.CrossDs.MappingFromNode(crossDsNode);
                        if (crossDs != null)
                        {
                            chart.CrossDs = crossDs;
                        }
                    }

                    XmlNode dataListNode = node.SelectSingleNode("DataList");
                    if (dataListNode != null)
                    {
                        DataList dataList = TemplateXml.DataList.MappingFromNode(dataListNode);
                        // A null result from DataList.MappingFromNode keeps the empty default list
                        // instead of replacing it with null.
                        if (dataList != null)
                        {
                            chart.DataList = dataList;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure, including one thrown inside a component's own mapping, discards
                    // the partly filled chart.
                    return null;
                }
                return chart;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 将对象映射成节点
        /// </summary>
        /// <param name="xmlDoc">要映射的文档</param>
        /// <returns>结果节点</returns>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode result = xmlDoc.CreateElement("BookmarkChart");
                try
                {
                    XmlAttribute crossAttr = xmlDoc.CreateAttribute("cross");
                    crossAttr.Value = Convert.ToString(this.IsHaveCrossDs);
                    // The attribute is written only when the flag is true; a false flag leaves it
                    // off, which MappingFromNode reads back as false, so both states round-trip.
                    if (this.IsHaveCrossDs)
                    {
                        result.Attributes.Append(crossAttr);
                    }

                    XmlElement longitudinalDsNode = xmlDoc.CreateElement("LongitudinalDs");
                    if (this.LongitudinalDs != null)
                    {
                        // The appended child is the element returned by the component's own
                        // MappingToNode, so its name and content are decided there.
                        longitudinalDsNode = (XmlElement)this.LongitudinalDs.MappingToNode(xmlDoc);
                        result.AppendChild(longitudinalDsNode);
                    }

                    if (this.CrossDs != null)
                    {
                        XmlElement crossDsNode = xmlDoc.CreateElement("CrossDs");
                        crossDsNode = (XmlElement)this.CrossDs.MappingToNode(xmlDoc);
                        result.AppendChild(crossDsNode);
                    }

                    if (this.DataList != null)
                    {
                        XmlElement dataListNode = xmlDoc.CreateElement("DataPlay");
                        dataListNode = (XmlElement)this.DataList.MappingToNode(xmlDoc);
                        result.AppendChild(dataListNode);
                    }
                }
                catch (Exception)
                {
                    return null;
                }
                return result;
            }
            else
            {
                return null;
            }
        }
    }
}
