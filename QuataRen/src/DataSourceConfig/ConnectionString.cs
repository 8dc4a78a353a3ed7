namespace QuataRen.DataSourceConfig
{
    /// <summary>
    /// 连接字符串, held as the inner text of a ConnectionString element
    /// </summary>
    public class ConnectionString : TemplateXml.TextNode<ConnectionString>
    {
    }
}
