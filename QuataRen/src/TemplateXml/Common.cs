/*
 * Pulls strings from parsed XML for template handling: an attribute value matched by name
 * regardless of case, or the inner markup of the first node that an XPath selects below a root.
 * Nothing is kept between calls, and a miss yields an empty string rather than null.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    public class Common
    {
        /// <summary>
        /// 取得XmlElement內指定之屬性值(有包含CDATA的文字)
        /// </summary>
        /// <param name="element">檢查的element</param>
        /// <param name="attributeName">指定的屬性名稱</param>
        /// <returns></returns>
        public static string GetElementAttributes(XmlElement element, string attributeName)
        {
            for (int s = 0; s < element.Attributes.Count; s++)
            {
                // The requested name is trimmed but the stored name is not, and both are
                // lowercased, so " Title " finds both title and TITLE.
                if (element.Attributes[s].Name.ToLower() == attributeName.Trim().ToLower())
                {
                    return Convert.ToString(element.Attributes[s].Value);
                }
            }
            return "";
        }

        /// <summary>
        /// 取得XmlNode內指定之屬性值(有包含CDATA的文字)
        /// </summary>
        /// <param name="node">檢查的node</param>
        /// <param name="attributeName">指定的屬性名稱</param>
        /// <returns></returns>
        public static string GetNodeAttributes(XmlNode node, string attributeName)
        {
            for (int s = 0; s < node.Attributes.Count; s++)
            {
                if (node.Attributes[s].Name.ToLower() == attributeName.ToLower().Trim())
                {
                    return node.Attributes[s].Value;
                }
            }
            return "";
        }

        #region GetChildNodeValue
        /// <summary>
        /// 得到指定XPath下子node的InnerXml資料
        /// </summary>
        /// <param name="rootNode">XmlNode</param>
        /// <param name="XPath">指定的XPath</param>
        /// <returns></returns>
        public static string GetChildNodeInnerXml(XmlNode rootNode, string XPath)
        {
            string rtnStr = "";
            XmlNode node;
            // A null root, or a null or empty XPath, returns the empty string before
            // SelectSingleNode is called.
            if (rootNode != null && XPath != null && XPath != "")
            {
                node = rootNode.SelectSingleNode(XPath);
                if (node != null)
                {
                    rtnStr = node.InnerXml;
                }
            }
            return rtnStr;
        }
        #endregion
    }
}
