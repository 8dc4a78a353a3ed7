/*
 * Enumerations that classify document value sources and list aggregations; where enums share a
 * member name, they give it the same number.
 */
using System.Runtime.CompilerServices;

namespace QuataRen.Designer.Document
{
	internal enum ShowType
	{
		文本 = 1,
		图表,
		Excel表格,
		Word表格
	}

	public enum GlobalValueType
	{
		字符 = 1,
		参数,
		数据源,
		/// <summary>
		/// Explicit 5 skips 4, keeping 公式 aligned with the other value-type enums.
		/// </summary>
		公式 = 5
	}

	internal enum ComparisonObjectValueType
	{
		字符 = 1,
		参数,
		数据源,
		书签,
		公式 = 5
	}

	public enum ListType
	{
		取值 = 1,
		合计,
		个数,
		平均数,
		最大值,
		最小值
	}

	internal enum BookmarkValueType
	{
		无 = 0,
		字符,
		参数,
		数据源,
		书签,
		公式,
		全局值 = 6
	}

	public enum NewValueValueType
	{
		字符 = 1,
		参数,
		数据源
	}

	public enum ComputingValueType
	{
		字符 = 1,
		参数,
		数据源,
		书签,
		全局值 = 6
	}
}
