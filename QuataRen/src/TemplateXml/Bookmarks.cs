/*
 * Reads and writes a `Bookmarks` element as a list of `Bookmark` children, keeping the `Config`
 * passed in while reading. During reading, the parent `Bookmarks` object is handed to each
 * `Bookmark.MappingFromNode` call. `Config` is private and is never written back, so after a round
 * trip it exists only in memory.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 书签列表
    /// </summary>
    public class Bookmarks
    {
        /// <summary>
        /// 获取或设置初始化配置
        /// </summary>
        private Config Config
        {
            get;
            set;
        }

        /// <summary>
        /// 书签集合
        /// </summary>
        public BookmarkCollection BookmarkS
        {
            get;
            set;
        }

        /// <summary>
        /// `Config` is assigned before the loop, so it is already set on the parent object when
        /// that parent is handed to each bookmark's mapping.
        /// </summary>
        public static Bookmarks MappingFromNode(XmlNode node, Config con)
        {
            if (node != null)
            {
                Bookmarks bookmarks = new Bookmarks();
                try
                {
                    bookmarks.Config = con;

                    XmlNodeList nodelist = node.SelectNodes("Bookmark");
                    if (nodelist != null)
                    {
                        for (int i = 0; i < nodelist.Count; i++)
                        {
                            // A bookmark that maps to null is skipped and the rest are still
                            // loaded. An exception, by contrast, discards the whole list and the
                            // method returns null.
                            Bookmark bookmark = Bookmark.MappingFromNode(nodelist[i],bookmarks);
                            if (bookmark != null)
                            {
                                bookmarks.BookmarkS.Add(bookmark);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {

                    return null;
                }
                return bookmarks;
            }
            return null;

        }


        /// <summary>
        /// Bookmarks are written in list order. Any exception, including one from a single
        /// bookmark's mapping, makes the method return null instead of a partial list.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("Bookmarks");
                try
                {
                    for (int i = 0; i < BookmarkS.Count; i++)
                    {
                        node.AppendChild(BookmarkS[i].MappingToNode(xmlDoc));
                    }
                }
                catch (Exception ex)
                {

                    return null;
                }
                return node;
            }
            return null;
        }


        /// <summary>
        /// 新建BookmarkS列表对象
        /// </summary>
        public Bookmarks()
        {
            // The collection is created here so that `MappingFromNode` can add to it straight
            // away.
            BookmarkS = new BookmarkCollection();
        }



   
    }
    /// <summary>
    /// 书签列表集合
    /// </summary>
    public class BookmarksCollection : Collection<Bookmarks>
    {

    }
}
