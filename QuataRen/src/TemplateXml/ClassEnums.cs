namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 数据类型枚举数据
    /// </summary>
    public enum DataFormatType
    {
        /// <summary>
        /// 字符型
        /// </summary>
        String=1,

        /// <summary>
        /// 数值型
        /// </summary>
        Number=2,

        /// <summary>
        /// 百分比型
        /// </summary>
        Percentage=3,

        /// <summary>
        /// 货币型
        /// </summary>
        Money = 4,

        /// <summary>
        /// 日期型
        /// </summary>
        Date = 5,

        /// <summary>
        /// 时间
        /// </summary>
        Time = 6,

        /// <summary>
        /// 字符型 (the name the designer uses)
        /// </summary>
        Text = String,

        /// <summary>
        /// 百分比型 (the name the designer uses)
        /// </summary>
        Precent = Percentage
    }

    /// <summary>
    /// GDS取值作用类型枚举
    /// </summary>
    public enum ListType
    {
        /// <summary>
        /// 单个值
        /// </summary>
        Value=1,

        /// <summary>
        /// 求和
        /// </summary>
        Sum=2,

        /// <summary>
        /// 计数
        /// </summary>
        Count=3,

        /// <summary>
        /// 求平均
        /// </summary>
        Average=4,

        /// <summary>
        /// 求最大
        /// </summary>
        Max = 5,

        /// <summary>
        /// 求最小
        /// </summary>
        Min = 6,

        /// <summary>
        /// The default when nothing else is set or read: a single value, as Value
        /// </summary>
        List = Value,
        第一条 = Value,
        默认 = Value,
        Complete = Value,
        UnKown = Value,
        Label = Value
    }

    /// <summary>
    /// 书签值类型枚举
    /// </summary>
    public enum BookmarkValueType
    {
        /// <summary>
        /// 文本
        /// </summary>
        Text=1,

        /// <summary>
        /// 参数
        /// </summary>
        Parameter=2,

        /// <summary>
        /// 数据源
        /// </summary>
        Datasource=3,

        /// <summary>
        /// 书签
        /// </summary>
        Bookmark=4,

        /// <summary>
        /// 计算
        /// </summary>
        Computing=5,

        /// <summary>
        /// 全局配置
        /// </summary>
        GlobalValue=6,

        /// <summary>
        /// 数据源 (as the designer spells it)
        /// </summary>
        DataSource = Datasource
    }

    /// <summary>
    /// 全局配置取值类型枚举
    /// </summary>
    public enum GlobalValueType
    {
        /// <summary>
        /// 文本
        /// </summary>
        Text=1,

        /// <summary>
        /// 参数
        /// </summary>
        Parameter = 2,

        /// <summary>
        /// 数据源
        /// </summary>
        Datasource = 3,

        /// <summary>
        /// 书签
        /// </summary>
        Bookmark = 4,

        /// <summary>
        /// 计算
        /// </summary>
        Computing = 5
    }

    /// <summary>
    /// 计算取值类型枚举
    /// </summary>
    public enum ComputingValueType
    {
        /// <summary>
        /// 文本
        /// </summary>
        Text = 1,

        /// <summary>
        /// 参数
        /// </summary>
        Parameter = 2,

        /// <summary>
        /// 数据源
        /// </summary>
        Datasource = 3,

        /// <summary>
        /// 书签
        /// </summary>
        Bookmark = 4,

        /// <summary>
        /// 全局配置
        /// </summary>
        GlobalValue = 6,

        // The names the designer's code writes, same numbers
        字符 = Text,
        参数 = Parameter,
        数据源 = Datasource,
        书签 = Bookmark,
        全局值 = GlobalValue
    }

    /// <summary>
    /// 扩展方向枚举
    /// </summary>
    public enum ExtensionDirection
    {
        /// <summary>
        /// 向上
        /// </summary>
        Up=1,

        /// <summary>
        /// 向右
        /// </summary>
        Right=2,

        /// <summary>
        /// 未设置 (written as an empty attribute)
        /// </summary>
        Default = 0
    }

    /// <summary>
    /// 书签输出类型枚举
    /// </summary>
    public enum BookmarkShowType
    {
        /// <summary>
        /// 文本
        /// </summary>
        Text=1,

        /// <summary>
        /// 图表
        /// </summary>
        Chart=2,

        /// <summary>
        /// 表格(Excel)
        /// </summary>
        ExcelTable=3,

        /// <summary>
        /// 表格(Word)
        /// </summary>
        WordTable=4
    }

    /// <summary>
    /// 比较组值类型
    /// </summary>
    public enum ComparisonObjectValueType
    {
        /// <summary>
        /// 文本
        /// </summary>
        Text=1,

        /// <summary>
        /// 参数
        /// </summary>
        Parameter=2,

        /// <summary>
        /// 数据源
        /// </summary>
        Datasource=3,

        /// <summary>
        /// 书签
        /// </summary>
        Bookmark=4,

        /// <summary>
        /// 计算
        /// </summary>
        Computing=5,

        // The names the designer's code writes, same numbers
        字符 = Text,
        参数 = Parameter,
        数据源 = Datasource,
        书签 = Bookmark
    }
}
