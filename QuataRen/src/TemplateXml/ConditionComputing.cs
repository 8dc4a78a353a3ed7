using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 条件计算: one operand of a condition's computing, read and written as BookmarkComputing is
    /// </summary>
    public class ConditionComputing
    {
        /// <summary>
        /// 计算数值类型
        /// </summary>
        public ComputingValueType ComputingValueType { get; set; }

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
        /// Read as BookmarkComputing reads its node (the operator is not kept): a missing child, or
        /// one that fails to read, keeps the default from the constructor.
        /// </summary>
        public static ConditionComputing MappingFromNode(XmlNode node)
        {
            // Reading reuses BookmarkComputing's parser, so both must keep the same XML layout.
            BookmarkComputing bookmark_computing = BookmarkComputing.MappingFromNode(node);
            if (bookmark_computing == null)
            {
                // Unreadable node: null is passed on to the caller.
                return null;
            }
            return new ConditionComputing
            {
                ComputingValueType = bookmark_computing.ComputingValueType,
                ComputingText = bookmark_computing.ComputingText,
                ComputingParameter = bookmark_computing.ComputingParameter,
                ComputingDataSource = bookmark_computing.ComputingDataSource,
                ComputingBookmark = bookmark_computing.ComputingBookmark,
                ComputingGlobalValue = bookmark_computing.ComputingGlobalValue
            };
        }

        /// <summary>
        /// Only the child that matches ComputingValueType is written.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("ConditionComputing");
                try
                {
                    XmlAttribute attribute = xmlDoc.CreateAttribute("computingvaluetype");
                    // Stored as the enum's number through Int16, so enum values must fit a short
                    // and must not be renumbered, or saved templates read back as another type.
                    attribute.Value = Convert.ToInt16(this.ComputingValueType).ToString();
                    node.Attributes.Append(attribute);

                    // Only the active operand is saved; the others read back as the constructor's
                    // fresh defaults. A type with no case here writes just the attribute.
                    switch (this.ComputingValueType)
                    {
                        case ComputingValueType.Text:
                            node.AppendChild(ComputingText.MappingToNode(xmlDoc));
                            break;
                        case ComputingValueType.Parameter:
                            node.AppendChild(ComputingParameter.MappingToNode(xmlDoc));
                            break;
                        case ComputingValueType.Bookmark:
                            node.AppendChild(ComputingBookmark.MappingToNode(xmlDoc));
                            break;
                        case ComputingValueType.Datasource:
                            node.AppendChild(ComputingDataSource.MappingToNode(xmlDoc));
                            break;
                        case ComputingValueType.GlobalValue:
                            node.AppendChild(ComputingGlobalValue.MappingToNode(xmlDoc));
                            break;
                    }
                }
                catch (Exception)
                {
                    // A failing child gives null rather than a half-built node.
                    return null;
                }
                return node;
            }
            return null;
        }

        /// <summary>
        /// 新建ConditionComputing对象
        /// </summary>
        public ConditionComputing()
        {
            // Every operand starts non-null, so MappingToNode can call the member for whichever
            // type is set.
            ComputingText = new ComputingText();
            ComputingParameter = new ComputingParameter();
            ComputingDataSource = new ComputingDataSource();
            ComputingBookmark = new ComputingBookmark();
            ComputingGlobalValue = new ComputingGlobalValue();
        }
    }

    /// <summary>
    /// 条件计算集合
    /// </summary>
    public class ConditionComputingCollection : Collection<ConditionComputing>
    {
    }
}
