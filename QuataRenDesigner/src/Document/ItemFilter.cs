using QuataRen.TemplateXml;

namespace QuataRen.Designer.Document
{
    /// <summary>
    /// Adds no members of its own; all behaviour comes from Filter.
    /// </summary>
    public class ItemFilter : Filter
    {
        public ItemFilter()
        {

        }
    }
}
