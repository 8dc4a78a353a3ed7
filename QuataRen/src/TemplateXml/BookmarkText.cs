/*
 * Holds a single text value for a text-calculation bookmark and maps it to and from a
 * `BookmarkText` element. The value is stored as the element's inner text, with no attributes.
 * Both directions return null if the node or document is null, or if an exception is thrown.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 文本计算书签参数
    /// </summary>
    public class BookmarkText
    {
        /// <summary>
        /// 文本内容
        /// </summary>
        public String Text
        {
            get;
            set;
        }

        /// <summary>
        /// `InnerText` joins the text of all descendant nodes. Markup nested inside the element is
        /// therefore flattened into a single string.
        /// </summary>
        public static BookmarkText MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                BookmarkText Bookmarktext = new BookmarkText();
                try
                {

                    //文本内容
                    Bookmarktext.Text = node.InnerText;

                }
                catch (Exception ex)
                {

                    return null;
                }
                return Bookmarktext;
            }
            return null;

        }


        /// <summary>
        /// Assigning `InnerText` replaces any existing children with one text node, so the text is
        /// escaped rather than parsed as markup.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("BookmarkText");
                try
                {
                    //文本内容
                    node.InnerText = Text;

                }
                catch (Exception ex)
                {

                    return null;
                }
                return node;
            }
            return null;
        }
    }

    /// <summary>
    /// 文本计算书签参数
    /// </summary>
    public class BookmarkTextCollection : Collection<BookmarkText>
    {

    }

}
