/*
 * Plain ordered list of BookmarkComputings, adding nothing to Collection behaviour.
 */
using System.Collections.ObjectModel;
namespace QuataRen.TemplateXml
{
    public class BookmarkComputingsCollection : Collection<BookmarkComputings>
    {
        public BookmarkComputingsCollection()
        {
        }
    }
}
