using System;
using System.Collections.ObjectModel;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 書籤設定-書籤設定
    /// </summary>
    public class BookmarkBookmark
    {
        /// <summary>
        /// Text starts empty rather than null, so MappingToNode on a fresh object writes an empty
        /// BookmarkBookmark element.
        /// </summary>
        public BookmarkBookmark()
        {
            this.Text = string.Empty;
        }
        /// <summary>
        /// 書籤設定-書籤設定-內容
        /// </summary>
        public string Text;

        /// <summary>
        /// 自XmlNode轉換至"書籤設定-書籤設定"
        /// </summary>
        /// <param name="node"></param>
        public static BookmarkBookmark MappingFromNode(XmlNode node)
        {
            // A null node yields null instead of an object, so callers must check the result
            // before adding it to a collection.
            if (node != null)
            {
                BookmarkBookmark bookmarkBookmark = new BookmarkBookmark();

                // Any exception while reading the text also yields null, so a null result does not
                // say whether the node was missing or unreadable.
                try
                {
                    bookmarkBookmark.Text = node.InnerText;

                }
                catch (Exception ex)
                {
                    return null;
                }

                return bookmarkBookmark;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 轉換成xmlNode格式資料
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            // A null document yields null because the element must be created by the document that
            // will own it.
            if (xmlDoc != null)
            {
                // The element is created but not appended; the caller must insert it into the
                // document tree.
                XmlNode node = xmlDoc.CreateElement("BookmarkBookmark");

                try
                {
                    // Setting InnerText escapes markup, so a Text of "<a>" is stored as text and
                    // read back unchanged by MappingFromNode.
                    node.InnerText = this.Text;
                }
                catch (Exception e)
                {
                    return null;
                }
                return node;
            }
            return null;
        }
    }
    /// <summary>
    /// 書籤設定-書籤設定集合
    /// </summary>
    public class BookmarkBookmarkCollection : Collection<BookmarkBookmark>
    {

    }
}
