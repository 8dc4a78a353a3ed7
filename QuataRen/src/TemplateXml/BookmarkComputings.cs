/*
 * Maps a group of bookmark computations to and from a BookmarkComputings XML element, which
 * carries an OperatorString attribute, an optional OnlyShowComputing attribute and one
 * BookmarkComputing child per computation. MappingFromNode builds a fresh object and fills its
 * collection from those children, and MappingToNode writes the same shape back, reading and
 * writing the children in collection order. Both methods return null on null input or when any
 * step throws, rather than a partial result.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    public class BookmarkComputings
    {

        /// <summary>
        /// 交出关系符 和，或， 
        /// </summary>
        private string mOperatorString;

        /// <summary>
        /// 仅显示计算出来的记录。满足任何一个计算条件只显示一次
        /// </summary>
        private bool mOnlyShowComputing;

        /// <summary>
        /// 数据格式
        /// </summary>
        private BookmarkComputingCollection mBookmarkComputingS;

        /// <summary>
        /// Only direct child elements named BookmarkComputing are read, each through
        /// BookmarkComputing.MappingFromNode.
        /// </summary>
        public static BookmarkComputings MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                BookmarkComputings tmBookmarkComputings = new BookmarkComputings();
                try
                {
                    XmlNodeList itemNodes = node.SelectNodes("BookmarkComputing");
                    for (int i = 0; i < itemNodes.Count; i++)
                    {
                        BookmarkComputing tmBookmarkComputing = BookmarkComputing.MappingFromNode(itemNodes[i]);
                        // A child that fails to map is skipped, so the collection can end up
                        // shorter than the child list.
                        if (tmBookmarkComputing != null)
                            tmBookmarkComputings.BookmarkComputingS.Add(tmBookmarkComputing);
                    }

                    #region 关系符
                    string data = "";
                    data = Common.GetNodeAttributes(node, "OperatorString");
                    tmBookmarkComputings.OperatorString = data;
                    #endregion

                    #region 仅显示计算出来的记录
                    data = Common.GetNodeAttributes(node, "OnlyShowComputing");
                    // A missing or empty attribute gives false, and "True" or "true" gives true;
                    // any other text throws and the whole method returns null.
                    tmBookmarkComputings.OnlyShowComputing = !string.IsNullOrEmpty(data) && Convert.ToBoolean(data);
                    #endregion
                }
                catch (Exception)
                {
                    return null;
                }

                return tmBookmarkComputings;
            }

            return null;
        }

        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode tmNode = xmlDoc.CreateElement("BookmarkComputings");
                try
                {
                    XmlAttribute attribute = xmlDoc.CreateAttribute("OperatorString");
                    // OperatorString is always written, with null stored as an empty attribute.
                    attribute.Value = OperatorString == null ? "" : Convert.ToString(OperatorString);
                    tmNode.Attributes.Append(attribute);

                    attribute = xmlDoc.CreateAttribute("OnlyShowComputing");
                    attribute.Value = Convert.ToString(OnlyShowComputing);
                    // The flag is written only when true, and reading treats its absence as false,
                    // so the value survives a round trip.
                    if (this.OnlyShowComputing)
                        tmNode.Attributes.Append(attribute);

                    for (int i = 0; i < this.BookmarkComputingS.Count; i++)
                        tmNode.AppendChild(this.BookmarkComputingS[i].MappingToNode(xmlDoc));
                }
                catch (Exception)
                {
                    return null;
                }

                return tmNode;
            }

            return null;
        }
        #region 属性
        /// <summary>
        /// 交出关系符 和，或， 
        /// </summary>
        public string OperatorString
        {
            get { return mOperatorString; }
            set { mOperatorString = value; }
        }

        /// <summary>
        /// 仅显示计算出来的记录。满足任何一个计算条件只显示一次
        /// </summary>
        public bool OnlyShowComputing
        {
            get { return mOnlyShowComputing; }
            set { mOnlyShowComputing = value; }
        }

        /// <summary>
        /// 数据格式
        /// </summary>
        public BookmarkComputingCollection BookmarkComputingS
        {
            get { return mBookmarkComputingS; }
            set { mBookmarkComputingS = value; }
        }
        #endregion
        public BookmarkComputings()
        {
            // The collection is created here so that MappingFromNode can add to it directly.
            this.mBookmarkComputingS = new BookmarkComputingCollection();
        }

    }
}
