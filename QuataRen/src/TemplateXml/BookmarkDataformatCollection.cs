/*
 * Plain ordered list of BookmarkDataformat objects, adding nothing to Collection.
 */
using System.Collections.ObjectModel;
namespace QuataRen.TemplateXml
{
    public class BookmarkDataformatCollection : Collection<BookmarkDataformat>
    {
        public BookmarkDataformatCollection()
        {
        }
    }
}
