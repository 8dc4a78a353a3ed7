using System.Collections.Generic;
using QuataRen.TemplateXml;
using GlobalValues = QuataRen.Data.GlobalValues;

namespace QuataRen.Engine
{
    /// <summary>
    /// 计算值: a computing formula (OperatorString) names its operands &lt;cal1&gt;, &lt;cal2&gt;, ...
    /// in the order of its computings; each is replaced by its value and the formula is evaluated.
    /// A formula that names an operand it does not have keeps its "&lt;cal" text unevaluated.
    /// </summary>
    internal static class AnalyCalValue
    {
        internal static string CalValue(BookmarkComputings computings)
        {
            List<string> values = new List<string>();
            foreach (BookmarkComputing com in computings.BookmarkComputingS)
            {
                values.Add(GetOperandValue(com));
            }
            return Calculate(computings.OperatorString, values);
        }

        /// <summary>
        /// Puts the values into the formula; an empty value counts as 0.
        /// </summary>
        internal static string Calculate(string formula, List<string> values)
        {
            for (int i = 0; i < values.Count; i++)
            {
                formula = formula.Replace("<cal" + (i + 1) + ">", string.IsNullOrEmpty(values[i]) ? "0" : values[i]);
            }
            if (formula.IndexOf("<cal") != -1)
            {
                return formula;
            }
            return Evaluator.Eval(formula).ToString();
        }

        /// <summary>
        /// 计算的操作数
        /// </summary>
        internal static string GetOperandValue(BookmarkComputing com)
        {
            if (com.ComputingValueType == ComputingValueType.Datasource)
            {
                return DataSourceValue.GetFieldValue(com);
            }
            return GetOperandValue(com.ComputingValueType, com.ComputingText, com.ComputingParameter, com.ComputingBookmark, com.ComputingGlobalValue);
        }

        internal static string GetOperandValue(ComputingValueType type, ComputingText text, ComputingParameter parameter, ComputingBookmark bookmark, ComputingGlobalValue globalValue)
        {
            string value = string.Empty;
            switch (type)
            {
                case ComputingValueType.Text:
                    value = text.Text;
                    break;
                case ComputingValueType.Parameter:
                    value = Utils.ToolCommon.AnalysisValue(parameter.Text);
                    break;
                case ComputingValueType.Bookmark:
                    value = FillTexts.GetBookmarkValue(bookmark.Text);
                    break;
                case ComputingValueType.GlobalValue:
                    GlobalValues.List().TryGetValue(globalValue.Text, out value);
                    break;
            }
            return value;
        }
    }
}
