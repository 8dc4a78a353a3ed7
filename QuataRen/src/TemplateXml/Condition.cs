/*
 * Holds one comparison inside an attribute condition: a comparison expression, a logic symbol, a
 * HaveResult flag, a result range, and five comparison objects (text, parameter, datasource,
 * bookmark, computing), of which ComparisonObjectType picks the one that applies. MappingFromNode
 * builds a condition from an XML element by reading its comparison children and then its
 * attributes. MappingToNode writes it back to a new element. Both return null on null input or on
 * any exception, so a caller gets either a complete object or null. The ConditionAtt
 * back-reference comes only from MappingFromNode's argument or the setter, and is never written to
 * XML.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>  
    /// 附加才属性值的条件  
    /// </summary>  
    public class Condition
    {
        /// <summary>
        /// Comparison and LogicSymbol stay null until set; MappingToNode writes null as an empty
        /// attribute, so a saved and reloaded condition holds "" instead of null.
        /// </summary>
        private string m_Comparison;
        private ComparisonObjectValueType m_ComparisonObjectType;
        private bool m_HaveResult;
        /// <summary>
        /// Null for a condition built directly in code; it is filled only by the setter or by the
        /// att argument of MappingFromNode.
        /// </summary>
        private ConditionAtt m_ConditionAtt;
        private string m_LogicSymbol;
        /// <summary>
        /// Each comparison object starts as an empty instance, so its getter returns non-null
        /// unless a setter assigns null; if the object selected by ComparisonObjectType is null,
        /// MappingToNode throws inside its try and returns null for the whole condition.
        /// </summary>
        private ConditionText m_Comparison_Text = new ConditionText();
        private ConditionBookmark m_Comparison_Bookmark = new ConditionBookmark();
        private ConditionComputings m_Comparison_Computing = new ConditionComputings();
        private double m_ResultMin = 0;
        private double m_ResultMax = 0;
        private ConditionDatasource m_Comparison_Datasource = new ConditionDatasource();
        private ConditionParameter m_Comparison_Parameter = new ConditionParameter();
        /// <summary>  
        /// 比较式  
        /// </summary>  
        public string Comparison
        {
            get { return m_Comparison; }
            set { m_Comparison = value; }
        }
        /// <summary>  
        /// 比较对象值类型  
        /// </summary>  
        public ComparisonObjectValueType ComparisonObjectType
        {
            get { return m_ComparisonObjectType; }
            set { m_ComparisonObjectType = value; }
        }
        /// <summary>  
        /// 是否有结果  
        /// </summary>  
        public bool HaveResult
        {
            get { return m_HaveResult; }
            set { m_HaveResult = value; }
        }
        /// <summary>  
        /// 附加属性  
        /// </summary>  
        public ConditionAtt ConditionAtt
        {
            get { return m_ConditionAtt; }
            set { m_ConditionAtt = value; }
        }
        /// <summary>  
        /// 逻辑符号  
        /// </summary>  
        public string LogicSymbol
        {
            get { return m_LogicSymbol; }
            set { m_LogicSymbol = value; }
        }
        /// <summary>  
        /// 比较对象——文本  
        /// </summary>  
        public ConditionText ConditionText
        {
            get { return m_Comparison_Text; }
            set { m_Comparison_Text = value; }
        }
        /// <summary>  
        /// 比较对象——书签  
        /// </summary>  
        public ConditionBookmark ConditionBookmark
        {
            get { return m_Comparison_Bookmark; }
            set { m_Comparison_Bookmark = value; }
        }
        /// <summary>  
        /// 比较对象——计算集合表达式  
        /// </summary>  
        public ConditionComputings ConditionComputings
        {
            get { return m_Comparison_Computing; }
            set { m_Comparison_Computing = value; }
        }
        /// <summary>  
        /// 比较对象——筛选器结果比较下限  
        /// </summary>  
        public double ResultMin
        {
            get { return m_ResultMin; }
            set { m_ResultMin = value; }
        }
        /// <summary>  
        /// 比较对象——筛选器结果比较上限  
        /// </summary>  
        public double ResultMax
        {
            get { return m_ResultMax; }
            set { m_ResultMax = value; }
        }
        /// <summary>  
        /// 比较对象——筛选器  
        /// </summary>  
        public ConditionDatasource ConditionDatasource
        {
            get { return m_Comparison_Datasource; }
            set { m_Comparison_Datasource = value; }
        }
        /// <summary>  
        /// 比较对象——参数  
        /// </summary>  
        public ConditionParameter ConditionParameter
        {
            get { return m_Comparison_Parameter; }
            set { m_Comparison_Parameter = value; }
        }
        /// <summary>  
        /// 附加属性值条件  
        /// </summary>  
        /// <param name="node"></param>  
        /// <returns></returns>  
        public static Condition MappingFromNode(XmlNode node, ConditionAtt att)
        {
            // A null node returns null without an exception, the same result as a parse failure,
            // so callers can't tell the two apart.
            if (node != null)
            {
                Condition condition = new Condition();
                try
                {
                    // Back-reference to the owning attribute, set before parsing so it is kept
                    // even when child elements are missing.
                    condition.ConditionAtt = att;
                    // SelectSingleNode with a bare name looks only at direct children and takes
                    // the first match, so any repeated Text element after the first is ignored;
                    // the same holds for the other four comparison children.
                    XmlNode textNode = node.SelectSingleNode("Text");
                    if (textNode != null)
                    {
                        ConditionText text = ConditionText.MappingFromNode(textNode);
                        if (text != null)
                        {
                            condition.ConditionText = text;
                        }
                    }
                    XmlNode parameterNode = node.SelectSingleNode("Parameter");
                    if (parameterNode != null)
                    {
                        ConditionParameter parameter = ConditionParameter.MappingFromNode(parameterNode);
                        if (parameter != null)
                        {
                            condition.ConditionParameter = parameter;
                        }
                    }
                    XmlNode datasourceNode = node.SelectSingleNode("Datasource");
                    if (datasourceNode != null)
                    {
                        ConditionDatasource datasource = ConditionDatasource.MappingFromNode(datasourceNode);
                        if (datasource != null)
                        {
                            condition.ConditionDatasource = datasource;
                        }
                    }
                    // The bookmark comparison is read from a nested child named Condition, the
                    // same element name MappingToNode uses for the condition itself.
                    XmlNode bookmarkNode = node.SelectSingleNode("Condition");
                    if (bookmarkNode != null)
                    {
                        ConditionBookmark bookmark = ConditionBookmark.MappingFromNode(bookmarkNode);
                        if (bookmark != null)
                        {
                            // Only a comparison element that parses to non-null replaces the
                            // default empty object created in the field initialiser.
                            condition.m_Comparison_Bookmark = bookmark;
                        }
                    }
                    XmlNode computingsNode = node.SelectSingleNode("ConditionComputings");
                    if (computingsNode != null)
                    {
                        ConditionComputings computing = ConditionComputings.MappingFromNode(computingsNode);
                        if (computing != null)
                        {
                            condition.m_Comparison_Computing = computing;
                        }
                    }


                    string value = "";
                    #region  Attribute  
                    value = Common.GetNodeAttributes(node, "LogicSymbol");
                    // LogicSymbol and Comparison are stored exactly as read, with no check on
                    // their content.
                    condition.LogicSymbol = value;
                    value = Common.GetNodeAttributes(node, "Comparison");
                    condition.Comparison = value;
                    value = Common.GetNodeAttributes(node, "ComparisonObjectType");
                    // A missing or non-numeric attribute throws and the whole condition returns
                    // null. Conversion needs a value that fits Int16.
                    condition.ComparisonObjectType = (ComparisonObjectValueType)Convert.ToInt16(value);
                    value = Common.GetNodeAttributes(node, "HaveResult");
                    // HaveResult is only written when true, so an absent attribute reads as false.
                    condition.HaveResult = value != "" && Convert.ToBoolean(value);
                    value = Common.GetNodeAttributes(node, "ResultMin");
                    // An empty ResultMin or ResultMax keeps the default of 0. Conversion uses the
                    // current culture, the same as the writer, so a file read under a different
                    // decimal separator can fail.
                    if (value != "")
                    {
                        // For example "2.5" under a culture that uses a dot as the decimal
                        // separator gives 2.5, while "abc" throws and discards the condition.
                        condition.ResultMin = Convert.ToDouble(value);
                    }
                    value = Common.GetNodeAttributes(node, "ResultMax");
                    if (value != "")
                    {
                        condition.ResultMax = Convert.ToDouble(value);
                    }
                    #endregion
                }
                catch (Exception)
                {
                    
                    // Child objects that were already parsed are thrown away with the condition,
                    // and the exception is not kept, so the caller sees only null.
                    return null;
                }

                return condition;
            }
            else
            {
                return null;
            }
        }
        /// <summary>  
        /// 返回xml节点  
        /// </summary>  
        /// <param name="xmlDoc"></param>  
        /// <returns></returns>  
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {

            // A null document returns null. Otherwise every node is created through xmlDoc, so it
            // belongs to that document.
            if (xmlDoc != null)
            {
                XmlNode condition = xmlDoc.CreateElement("Condition");



                try
                {
                    // Only the comparison element matching ComparisonObjectType is written; the
                    // others are lost on save even though they are read back if present. An enum
                    // value with no case writes no comparison element.
                    switch (this.ComparisonObjectType)
                    {
                        case ComparisonObjectValueType.Text:
                            XmlElement xmlComparison_Text = xmlDoc.CreateElement("Comparison_Text");
                            // The element created just above is replaced, so the child's own
                            // element name is what gets written; a null from the child makes the
                            // cast give null and AppendChild throws, returning null for the whole
                            // condition.
                            xmlComparison_Text = (XmlElement)this.ConditionText.MappingToNode(xmlDoc);
                            condition.AppendChild(xmlComparison_Text);
                            break;
                        case ComparisonObjectValueType.Parameter:
                            XmlElement xmlComparison_Para = xmlDoc.CreateElement("Comparison_Parameter");
                            xmlComparison_Para = (XmlElement)this.ConditionParameter.MappingToNode(xmlDoc);
                            condition.AppendChild(xmlComparison_Para);
                            break;
                        case ComparisonObjectValueType.Datasource:
                            XmlElement xmlComparison_Datasource = xmlDoc.CreateElement("Comparison_Datasource");
                            xmlComparison_Datasource = (XmlElement)this.ConditionDatasource.MappingToNode(xmlDoc);
                            condition.AppendChild(xmlComparison_Datasource);
                            break;
                        case ComparisonObjectValueType.Bookmark:
                            XmlElement xmlComparison_Bookmark = xmlDoc.CreateElement("Comparison_Bookmark");
                            xmlComparison_Bookmark = (XmlElement)this.ConditionBookmark.MappingToNode(xmlDoc);
                            condition.AppendChild(xmlComparison_Bookmark);
                            break;
                        case ComparisonObjectValueType.Computing:
                            XmlElement xmlComparison_Computing = xmlDoc.CreateElement("Comparison_Computing");
                            xmlComparison_Computing = (XmlElement)this.ConditionComputings.MappingToNode(xmlDoc);
                            condition.AppendChild(xmlComparison_Computing);
                            break;
                    }
                    #region  Attribute  
                    // Attributes are added after the comparison child in a fixed order;
                    // MappingFromNode reads them by name, so their order does not matter when
                    // reading.
                    XmlAttribute logicSymbolAttr = xmlDoc.CreateAttribute("LogicSymbol");
                    logicSymbolAttr.Value = (this.LogicSymbol == null) ? "" : Convert.ToString(this.LogicSymbol);
                    condition.Attributes.Append(logicSymbolAttr);

                    XmlAttribute comparisonAttr = xmlDoc.CreateAttribute("Comparison");
                    comparisonAttr.Value = (this.Comparison == null) ? "" : Convert.ToString(this.Comparison);
                    condition.Attributes.Append(comparisonAttr);
                    XmlAttribute comparisonObjectTypeAttr = xmlDoc.CreateAttribute("ComparisonObjectType");
                    // The enum is written as its number, for example a member whose value is 1
                    // becomes "1", which MappingFromNode turns back with Convert.ToInt16; an
                    // underlying value outside Int16 range throws here and returns null.
                    comparisonObjectTypeAttr.Value = Convert.ToInt16(this.ComparisonObjectType).ToString();
                    condition.Attributes.Append(comparisonObjectTypeAttr);

                    XmlAttribute haveResultAttr = xmlDoc.CreateAttribute("HaveResult");
                    // Convert.ToString gives "True" or "False", the forms Convert.ToBoolean reads
                    // back; the attribute is created even when it is not appended.
                    haveResultAttr.Value = Convert.ToString(this.HaveResult);
                    // False is written by leaving the attribute out.
                    if (this.HaveResult)
                    {
                        condition.Attributes.Append(haveResultAttr);
                    }

                    XmlAttribute resultMinAttr = xmlDoc.CreateAttribute("ResultMin");
                    // ResultMin and ResultMax are always written, including the default 0,
                    // formatted with the current culture.
                    resultMinAttr.Value = Convert.ToString(this.ResultMin);
                    condition.Attributes.Append(resultMinAttr);
                    XmlAttribute resultMaxAttr = xmlDoc.CreateAttribute("ResultMax");
                    resultMaxAttr.Value = Convert.ToString(this.ResultMax);
                    condition.Attributes.Append(resultMaxAttr);
                    #endregion


                }
                catch (Exception)
                {
                    // The element created for this condition is never attached, so a failed write
                    // adds nothing to the document.
                    return null;
                }

                // The element is not yet attached to xmlDoc; the caller has to append it to a
                // parent for it to be saved.
                return condition;
            }
            else
            {
                return null;
            }
        }
    }
    /// <summary>  
    /// 条件集合  
    /// </summary>  
    public class ConditionCollection : Collection<Condition>
    {
    }
}
