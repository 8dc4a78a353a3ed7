/*
 * Typed collection of FilterParameter objects that adds no members of its own.
 */
namespace QuataRen.TemplateXml
{
    public class FilterParameterCollection : Collection<FilterParameter>
    {
       
    }
}
