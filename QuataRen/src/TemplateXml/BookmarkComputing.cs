/*
 * Maps one bookmark calculation to and from a `BookmarkComputing` XML element. The element's
 * `computingvaluetype` attribute selects which of five calculation kinds applies, and `operator`
 * holds an optional operator string. Reading fills every child kind that is present, but writing
 * emits only the child matching `ComputingValueType`, so a round trip drops the others. Each
 * mapping step either builds a complete object or returns null when any step throws.
 * `BookmarkComputingCollection` holds a list of these objects and removes entries by equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 书签计算
    /// </summary>
    public class BookmarkComputing
    {
        /// <summary>
        /// 书签计算数值类型，包含数据源计算、文本计算、书签计算
        /// </summary>
        public ComputingValueType ComputingValueType { get; set; }
        /// <summary>
        /// 运算符
        /// </summary>
        public String Operator { get; set; }

        /// <summary>
        /// 文本计算
        /// </summary>
        public ComputingText ComputingText { get; set; }

        /// <summary>
        /// 参数计算
        /// </summary>
        public ComputingParameter ComputingParameter { get; set; }

        /// <summary>
        /// 数据源计算
        /// </summary>
        public ComputingDataSource ComputingDataSource { get; set; }

        /// <summary>
        /// 书签计算
        /// </summary>
        public ComputingBookmark ComputingBookmark { get; set; }

        /// <summary>
        /// 全局参数计算
        /// </summary>
        public ComputingGlobalValue ComputingGlobalValue { get; set; }

        /// <summary>
        /// Each child element is looked up by name and mapped on its own. A missing child, or one
        /// that maps to null, leaves the default instance from the constructor in place, so the
        /// properties stay non-null after reading.
        /// </summary>
        public static BookmarkComputing MappingFromNode(XmlNode node)
        {
            // A null node gives null, the same result as a parse failure, so callers cannot tell
            // the two apart.
            if (node != null)
            {
                BookmarkComputing bookmark_computing = new BookmarkComputing();
                try
                {
                    //文本计算
                    XmlNode node_Computing_text = node.SelectSingleNode("ComputingText");
                    if (node_Computing_text != null)
                    {
                        ComputingText computing_text = ComputingText.MappingFromNode(node_Computing_text);
                        if (computing_text != null)
                        {
                            bookmark_computing.ComputingText = computing_text;
                        }
                    }

                    //参数计算
                    XmlNode node_Computing_parameter = node.SelectSingleNode("ComputingParameter");
                    if (node_Computing_parameter != null)
                    {
                        ComputingParameter computing_parameter = ComputingParameter.MappingFromNode(node_Computing_parameter);
                        if (computing_parameter != null)
                        {
                            bookmark_computing.ComputingParameter = computing_parameter;
                        }
                    }

                    //数据源计算
                    XmlNode node_Computing_datasource = node.SelectSingleNode("ComputingDataSource");
                    if (node_Computing_datasource != null)
                    {
                        ComputingDataSource computing_datasource = ComputingDataSource.MappingFromNode(node_Computing_datasource);
                        if (computing_datasource != null)
                        {
                            bookmark_computing.ComputingDataSource = computing_datasource;
                        }
                    }

                    //书签计算
                    XmlNode node_Computing_bookmark = node.SelectSingleNode("ComputingBookmark");
                    if (node_Computing_bookmark != null)
                    {
                        ComputingBookmark computing_bookmark = ComputingBookmark.MappingFromNode(node_Computing_bookmark);
                        if (computing_bookmark != null)
                        {
                            bookmark_computing.ComputingBookmark = computing_bookmark;
                        }
                    }

                    //全局参数计算
                    XmlNode node_Computing_params = node.SelectSingleNode("ComputingGlobalValue");
                    if (node_Computing_params != null)
                    {
                        ComputingGlobalValue computing_params = ComputingGlobalValue.MappingFromNode(node_Computing_params);
                        if (computing_params != null)
                        {
                            bookmark_computing.ComputingGlobalValue = computing_params;
                        }
                    }

                    // The two attributes are read after the children. If the type attribute fails
                    // to parse, the work already done on the children is discarded, because the
                    // catch returns null for the whole object.
                    String attributes_text = "";
                    //书签计算数值类型
                    attributes_text = Common.GetNodeAttributes(node, "computingvaluetype");
                    // `Convert.ToInt16` throws on text that is not an integer in the Int16 range,
                    // such as "abc" or "40000". The catch then turns that into a null result. The
                    // enum cast does not check membership, so a number such as 7 that names no
                    // member is kept as is.
                    bookmark_computing.ComputingValueType = (ComputingValueType)Convert.ToInt16(attributes_text);

                    // 运算符号
                    attributes_text = Common.GetNodeAttributes(node, "operator");
                    bookmark_computing.Operator = attributes_text;

                }
                catch (Exception ex)
                {

                    return null;
                }
                return bookmark_computing;
            }
            return null;

        }


        /// <summary>
        /// Builds a new element owned by `xmlDoc` without attaching it anywhere; appending it to a
        /// parent is left to the caller. Any exception along the way makes the method return null
        /// rather than a partial node.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("BookmarkComputing");

                try
                {
                    //书签计算数值类型
                    XmlAttribute attribute = xmlDoc.CreateAttribute("computingvaluetype");
                    // The enum is written as its Int16 number, which is the form `MappingFromNode`
                    // parses back.
                    attribute.Value = Convert.ToInt16(this.ComputingValueType).ToString();
                    node.Attributes.Append(attribute);

                    //运算符号
                    attribute = xmlDoc.CreateAttribute("operator");
                    attribute.Value = Operator;
                    // An empty operator leaves the attribute off entirely. Reading it back then
                    // depends on what `Common.GetNodeAttributes` returns for a missing attribute.
                    // If `Operator` was set to null, `Length` throws here, and the whole node
                    // comes back null.
                    if (Operator.Length > 0)
                    {
                        node.Attributes.Append(attribute);
                    }

                    // Only the child for the current value type is serialized. A value that
                    // matches no case produces a node with attributes but no child element.
                    switch (this.ComputingValueType)
                    {
                        case ComputingValueType.Text:
                            XmlElement node_Computing_Text = xmlDoc.CreateElement("ComputingText");
                            node_Computing_Text = (XmlElement)ComputingText.MappingToNode(xmlDoc);
                            node.AppendChild(node_Computing_Text);
                            break;
                        case ComputingValueType.Parameter:
                            XmlElement node_Computing_Param = xmlDoc.CreateElement("ComputingParameter");
                            node_Computing_Param = (XmlElement)ComputingParameter.MappingToNode(xmlDoc);
                            node.AppendChild(node_Computing_Param);
                            break;
                        case ComputingValueType.Bookmark:
                            XmlElement node_Computing_Bookmark = xmlDoc.CreateElement("ComputingBookmark");
                            node_Computing_Bookmark = (XmlElement)ComputingBookmark.MappingToNode(xmlDoc);
                            node.AppendChild(node_Computing_Bookmark);
                            break;
                        case ComputingValueType.Datasource:
                            XmlElement node_Computing_dataS = xmlDoc.CreateElement("ComputingDataSource");
                            node_Computing_dataS = (XmlElement)ComputingDataSource.MappingToNode(xmlDoc);
                            node.AppendChild(node_Computing_dataS);
                            break;
                        case ComputingValueType.GlobalValue:
                            XmlElement node_Computing_global_params = xmlDoc.CreateElement("ComputingGlobalValue");
                            node_Computing_global_params = (XmlElement)ComputingGlobalValue.MappingToNode(xmlDoc);
                            node.AppendChild(node_Computing_global_params);
                            break;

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
        /// 新建BookmarkComputing对象
        /// </summary>
        public BookmarkComputing()
        {
            // Every member starts non-null, so `MappingToNode` can call the chosen child's mapping
            // without a null check. Child elements missing from the XML also keep these defaults.
            Operator = String.Empty;
            ComputingText = new ComputingText();
            ComputingParameter = new ComputingParameter();
            ComputingDataSource = new ComputingDataSource();
            ComputingBookmark = new ComputingBookmark();
            ComputingGlobalValue = new ComputingGlobalValue();
        }


    }

    /// <summary>
    /// 书签计算集合
    /// </summary>
    public class BookmarkComputingCollection : Collection<BookmarkComputing>
    {
        /// <summary>
        /// 移除一个书签计算
        /// </summary>
        /// <param name="bookc"></param>
        public void Remove(BookmarkComputing bookc)
        {
            // Compares with Equals, so matching is by reference unless BookmarkComputing overrides
            // it.
            for (int i = List.Count - 1; i >= 0; i--)
            {
                // The loop walks from the end, so `RemoveAt` only shifts items that were already
                // checked. Every matching entry is removed, not just the first.
                if (List[i].Equals(bookc))
                {
                    List.RemoveAt(i);
                }
            }
        }

    }
}
