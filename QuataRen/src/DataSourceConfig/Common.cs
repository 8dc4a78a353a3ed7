/*
 * Reads strings out of parsed XML: an attribute value found by a case-insensitive name, or the
 * inner markup of the first node that an XPath selects under a root. The static methods keep no
 * state between calls and return an empty string when nothing is found.
 */
using System;
using System.Xml;

namespace QuataRen.DataSourceConfig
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
                // Only the requested name is trimmed. " Id " therefore matches id. Name includes
                // any prefix, so "id" does not match x:id, and the first attribute that matches
                // wins.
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
            if (rootNode != null && XPath != null && XPath != "")
            {
                // The XPath is evaluated relative to rootNode. InnerXml holds the children's
                // markup without the node's own tags: for example, "b" on <a><b><c/>x</b></a>
                // gives "<c />x".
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
