using System;
using System.Collections.ObjectModel;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 报表参数
    /// </summary>
    public class BookmarkParameter
    {
        /// <summary>
        /// 参数值
        /// </summary>
        public string Text = string.Empty;

        /// <summary>
        /// 从节点映射成对象
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>结果对象</returns>
        public static BookmarkParameter MappingFromNode(XmlNode node)
        {
            // Returns null for a null node or a failed read; otherwise Text holds the node's full
            // inner text.
            if (node != null)
            {
                BookmarkParameter result = new BookmarkParameter();
                try
                {
                    result.Text = node.InnerText;
                }
                catch (Exception)
                {
                    return null;
                }
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 将对象映射成节点
        /// </summary>
        /// <param name="xmlDoc">要映射的文档</param>
        /// <returns>结果节点</returns>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                // Writes the text as the inner text of a "BookmarkParameter" element, so
                // MappingFromNode reading InnerText gives the same string back.
                XmlNode result = xmlDoc.CreateElement("BookmarkParameter");
                try
                {
                    result.InnerText = this.Text;
                }
                catch (Exception)
                {
                    return null;
                }
                return result;
            }
            else
            {
                return null;
            }
        }
    }
}

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 参数集合
    /// </summary>
    public class BookmarkParameterCollection : Collection<BookmarkParameter>
    {
    }
}
