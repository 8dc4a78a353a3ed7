namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 参数集合
    /// </summary>
    public class ParametersCollection : Collection<Parameters>
    {
    }
}
