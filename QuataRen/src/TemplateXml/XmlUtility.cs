using System;
using System.Xml;

namespace QuataRen.TemplateXml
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
            // Name includes any prefix, so "x:Id" matches only "x:Id", not "Id". Attributes is
            // null for non-element nodes, which throws here.
            for (int s = 0; s < element.Attributes.Count; s++)
            {
                // Only the requested name is trimmed; " ID " matches an attribute named "id" or
                // "Id", and the first match in document order wins.
                if (element.Attributes[s].Name.ToLower() == attributeName.Trim().ToLower())
                {
                    return Convert.ToString(element.Attributes[s].Value);
                }
            }
            // A missing attribute and an attribute with an empty value both return "", so callers
            // cannot tell them apart.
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
            // Same lookup as GetElementAttributes, but for any XmlNode; a node whose Attributes is
            // null, such as a text node, throws.
            for (int s = 0; s < node.Attributes.Count; s++)
            {
                if (node.Attributes[s].Name.ToLower() == attributeName.ToLower().Trim())
                {
                    // Value is returned as is; a present attribute's value is never null, so no
                    // conversion is needed.
                    return node.Attributes[s].Value;
                }
            }
            return "";
        }

        /// <summary>
        /// The node that xPath selects in the XML file fileName; null when the file cannot be read.
        /// </summary>
        public static XmlNode LoadNode(string fileName, string xPath)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(fileName);
                return xmlDoc.SelectSingleNode(xPath);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
