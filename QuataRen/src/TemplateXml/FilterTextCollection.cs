namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 文本信息集合
    /// </summary>
    public class FilterTextCollection : Collection<FilterText>
    {
    }
}
