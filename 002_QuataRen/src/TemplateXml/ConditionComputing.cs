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
        /// A missing child, or one that fails to read, keeps the default from the constructor.
        /// </summary>
        public static ConditionComputing MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                ConditionComputing condition_computing = new ConditionComputing();
                try
                {
                    ComputingText computing_text = ComputingText.MappingFromNode(node.SelectSingleNode("ComputingText"));
                    if (computing_text != null)
                    {
                        condition_computing.ComputingText = computing_text;
                    }
                    ComputingParameter computing_parameter = ComputingParameter.MappingFromNode(node.SelectSingleNode("ComputingParameter"));
                    if (computing_parameter != null)
                    {
                        condition_computing.ComputingParameter = computing_parameter;
                    }
                    ComputingDataSource computing_datasource = ComputingDataSource.MappingFromNode(node.SelectSingleNode("ComputingDataSource"));
                    if (computing_datasource != null)
                    {
                        condition_computing.ComputingDataSource = computing_datasource;
                    }
                    ComputingBookmark computing_bookmark = ComputingBookmark.MappingFromNode(node.SelectSingleNode("ComputingBookmark"));
                    if (computing_bookmark != null)
                    {
                        condition_computing.ComputingBookmark = computing_bookmark;
                    }
                    ComputingGlobalValue computing_global = ComputingGlobalValue.MappingFromNode(node.SelectSingleNode("ComputingGlobalValue"));
                    if (computing_global != null)
                    {
                        condition_computing.ComputingGlobalValue = computing_global;
                    }

                    String attributes_text = Common.GetNodeAttributes(node, "computingvaluetype");
                    condition_computing.ComputingValueType = (ComputingValueType)Convert.ToInt16(attributes_text);
                }
                catch (Exception)
                {
                    return null;
                }
                return condition_computing;
            }
            return null;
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
                    attribute.Value = Convert.ToInt16(this.ComputingValueType).ToString();
                    node.Attributes.Append(attribute);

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
