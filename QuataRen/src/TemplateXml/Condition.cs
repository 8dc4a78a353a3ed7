using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>  
    /// 附加才属性值的条件  
    /// </summary>  
    public class Condition
    {
        private string m_Comparison;
        private ComparisonObjectValueType m_ComparisonObjectType;
        private bool m_HaveResult;
        private ConditionAtt m_ConditionAtt;
        private string m_LogicSymbol;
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
            if (node != null)
            {
                Condition condition = new Condition();
                try
                {
                    // Back-reference to the owning attribute, set before parsing so it is kept
                    // even when child elements are missing.
                    condition.ConditionAtt = att;
                    XmlNode xmlNode01 = node.SelectSingleNode("Text");
                    if (xmlNode01 != null)
                    {
                        ConditionText text = ConditionText.MappingFromNode(xmlNode01);
                        if (text != null)
                        {
                            condition.ConditionText = text;
                        }
                    }
                    XmlNode xmlNode03 = node.SelectSingleNode("Parameter");
                    if (xmlNode03 != null)
                    {
                        ConditionParameter parameter = ConditionParameter.MappingFromNode(xmlNode03);
                        if (parameter != null)
                        {
                            condition.ConditionParameter = parameter;
                        }
                    }
                    XmlNode xmlNode04 = node.SelectSingleNode("Datasource");
                    if (xmlNode04 != null)
                    {
                        ConditionDatasource datasource = ConditionDatasource.MappingFromNode(xmlNode04);
                        if (datasource != null)
                        {
                            condition.ConditionDatasource = datasource;
                        }
                    }
                    XmlNode xmlNode05 = node.SelectSingleNode("Condition");
                    if (xmlNode05 != null)
                    {
                        ConditionBookmark book = ConditionBookmark.MappingFromNode(xmlNode05);
                        if (book != null)
                        {
                            // Only a comparison element that parses to non-null replaces the
                            // default empty object created in the field initialiser.
                            condition.m_Comparison_Bookmark = book;
                        }
                    }
                    XmlNode xmlNode06 = node.SelectSingleNode("ConditionComputings");
                    if (xmlNode06 != null)
                    {
                        ConditionComputings computing = ConditionComputings.MappingFromNode(xmlNode06);
                        if (computing != null)
                        {
                            condition.m_Comparison_Computing = computing;
                        }
                    }


                    string att1 = "";
                    #region  Attribute  
                    att1 = Common.GetNodeAttributes(node, "LogicSymbol");
                    condition.LogicSymbol = att1;
                    att1 = Common.GetNodeAttributes(node, "Comparison");
                    condition.Comparison = att1;
                    att1 = Common.GetNodeAttributes(node, "ComparisonObjectType");
                    // A missing or non-numeric attribute throws and the whole condition returns
                    // null. Conversion needs a value that fits Int16.
                    condition.ComparisonObjectType = (ComparisonObjectValueType)Convert.ToInt16(att1);
                    att1 = Common.GetNodeAttributes(node, "HaveResult");
                    // HaveResult is only written when true, so an absent attribute reads as false.
                    condition.HaveResult = att1 != "" && Convert.ToBoolean(att1);
                    att1 = Common.GetNodeAttributes(node, "ResultMin");
                    // An empty ResultMin or ResultMax keeps the default of 0. Conversion uses the
                    // current culture, the same as the writer, so a file read under a different
                    // decimal separator can fail.
                    if (att1 != "")
                    {
                        condition.ResultMin = Convert.ToDouble(att1);
                    }
                    att1 = Common.GetNodeAttributes(node, "ResultMax");
                    if (att1 != "")
                    {
                        condition.ResultMax = Convert.ToDouble(att1);
                    }
                    #endregion
                }
                catch (Exception)
                {
                    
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
                    XmlAttribute xmlAtt = xmlDoc.CreateAttribute("LogicSymbol");
                    xmlAtt.Value = (this.LogicSymbol == null) ? "" : Convert.ToString(this.LogicSymbol);
                    condition.Attributes.Append(xmlAtt);

                    XmlAttribute xmlAtt01 = xmlDoc.CreateAttribute("Comparison");
                    xmlAtt01.Value = (this.Comparison == null) ? "" : Convert.ToString(this.Comparison);
                    condition.Attributes.Append(xmlAtt01);
                    XmlAttribute xmlAtt02 = xmlDoc.CreateAttribute("ComparisonObjectType");
                    xmlAtt02.Value = Convert.ToInt16(this.ComparisonObjectType).ToString();
                    condition.Attributes.Append(xmlAtt02);

                    XmlAttribute xmlAtt05 = xmlDoc.CreateAttribute("HaveResult");
                    xmlAtt05.Value = Convert.ToString(this.HaveResult);
                    // False is written by leaving the attribute out.
                    if (this.HaveResult)
                    {
                        condition.Attributes.Append(xmlAtt05);
                    }

                    XmlAttribute xmlAtt08 = xmlDoc.CreateAttribute("ResultMin");
                    // ResultMin and ResultMax are always written, including the default 0,
                    // formatted with the current culture.
                    xmlAtt08.Value = Convert.ToString(this.ResultMin);
                    condition.Attributes.Append(xmlAtt08);
                    XmlAttribute xmlAtt09 = xmlDoc.CreateAttribute("ResultMax");
                    xmlAtt09.Value = Convert.ToString(this.ResultMax);
                    condition.Attributes.Append(xmlAtt09);
                    #endregion


                }
                catch (Exception)
                {
                    return null;
                }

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
