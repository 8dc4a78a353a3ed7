namespace QuataRen.DataSourceConfig
{
    /// <summary>
    /// Base of the connection collections: the same as the template model's collection base.
    /// </summary>
    public class Collection<T> : TemplateXml.Collection<T>
    {
    }
}
