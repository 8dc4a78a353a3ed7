using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// A part held as the inner text of one element named after the class (as Field is).
    /// </summary>
    public class TextNode<T> where T : TextNode<T>, new()
    {
        public string Text;

        public static T MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                T result = new T();
                try
                {
                    result.Text = node.InnerText;
                }
                catch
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

        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode textNode = xmlDoc.CreateElement(typeof(T).Name);
                try
                {
                    textNode.InnerText = Text;
                }
                catch
                {
                    return null;
                }
                return textNode;
            }
            else
            {
                return null;
            }
        }

        public TextNode()
        {
            Text = string.Empty;
        }
    }

    /// <summary>
    /// 脚本代码
    /// </summary>
    public class ScriptCode : TextNode<ScriptCode>
    {
    }

    /// <summary>
    /// 格式字符串
    /// </summary>
    public class FormatString : TextNode<FormatString>
    {
    }

    /// <summary>
    /// 插件名称
    /// </summary>
    public class PlugName : TextNode<PlugName>
    {
    }

    /// <summary>
    /// SQL语句
    /// </summary>
    public class Sql : TextNode<Sql>
    {
    }

    /// <summary>
    /// 书签计算
    /// </summary>
    public class ComputingBookmark : TextNode<ComputingBookmark>
    {
    }

    /// <summary>
    /// 书签全局值
    /// </summary>
    public class BookmarkGlobalValue : TextNode<BookmarkGlobalValue>
    {
    }

    /// <summary>
    /// 筛选书签
    /// </summary>
    public class FilterBookmark : TextNode<FilterBookmark>
    {
    }
}
