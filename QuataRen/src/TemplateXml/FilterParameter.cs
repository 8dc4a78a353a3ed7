/*
 * FilterParameter holds one filter parameter as plain text and maps it to and from a
 * "FilterParameter" XML element whose content is that text. Both mappings return null for null
 * input or when an exception is thrown.
 */
using System.Xml;
using System;
namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 筛选参数
    /// </summary>
    public class FilterParameter
    {

        string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        /// <summary>
        /// 从原创建
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static FilterParameter MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                FilterParameter filterParameter = new FilterParameter();
                try
                {
                    // InnerText joins the text of all descendant nodes, so any child markup inside
                    // the element is flattened into one string.
                    filterParameter.Text = node.InnerText;
                }
                catch (System.Exception e)
                {
                    return null;
                }
                return filterParameter;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 转换到XmlNode
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("FilterParameter");
                try
                {
                    // Setting InnerText replaces all children with one text node, and characters
                    // such as < are escaped when the document is written.
                    node.InnerText = this.Text;
                }
                catch (System.Exception e)
                {
                    return null;
                }
                return node;
            }
            else
            {
                return null;
            }
        }

    }
}
