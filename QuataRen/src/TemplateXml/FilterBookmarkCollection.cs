/*
 * Plain ordered list of FilterBookmark items; it adds nothing to Collection behaviour.
 */
using System.Collections.ObjectModel;
namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 过滤的原始数据集合
    /// </summary>
    public class FilterBookmarkCollection : Collection<FilterBookmark>
    {
        public FilterBookmarkCollection()
        {
        }
    }
}
