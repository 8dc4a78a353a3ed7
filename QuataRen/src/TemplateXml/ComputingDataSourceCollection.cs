/*
 * Typed collection of ComputingDataSource items; it adds no members.
 */
namespace QuataRen.TemplateXml
{
    public class ComputingDataSourceCollection:Collection<ComputingDataSource>
    {
    }
}
