/*
 * Looks up an attribute value on an XML element or node by name, ignoring case and any spaces
 * around the requested name. It returns an empty string when the node has no such attribute.
 */
using System;
using System.Xml;

namespace QuataRen.DataSourceConfig
{
    public class XmlUtility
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
                // Attribute names are compared with their prefix, so "id" does not match x:id. If
                // two names differ only in case, the earlier attribute is returned.
                if (node.Attributes[s].Name.ToLower() == attributeName.ToLower().Trim())
                {
                    return node.Attributes[s].Value;
                }
            }
            return "";
        }
    }
}
