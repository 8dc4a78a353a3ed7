/*
 * Computes one string from a DataTable by turning a list of Filter objects into a DataTable.Select
 * expression, selecting the matching rows, and then counting them, aggregating one field as
 * decimals, or joining that field's values. Two entry points share this logic: GetListValue takes
 * a FilterCollection directly, and GetGroupListValue looks up a named FilterGroup in
 * FillTexts.TemplateConfig. Each has an overload that passes rowIndex -1. A compared value comes
 * from literal text, a parameter parsed by ToolCommon.AnalysisValue, a bookmark (GetListValue
 * only), or a field of another registered data source. The group variant rethrows selection and
 * aggregation errors with the table name added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using QuataRen.Data;
using QuataRen.TemplateXml;
using DataSource = QuataRen.Data.DataSource;

namespace QuataRen.Engine
{
    /// <summary>
    /// 列表统计：按过滤条件筛选记录后取值
    /// </summary>
    internal class ListCalculator
    {
        /// <summary>
        /// 按过滤条件集合取列表值
        /// </summary>
        internal static string GetListValue(ListType listType, DataTable table, string fieldName, FilterCollection filters)
        {
            // Passing -1 makes a data-source filter compare against the source's current field
            // value rather than a row read by index.
            return GetListValue(listType, table, fieldName, filters, -1);
        }

        /// <summary>
        /// 按过滤条件集合取列表值，rowIndex为数据源行号(-1表示取当前值)
        /// </summary>
        internal static string GetListValue(ListType listType, DataTable table, string fieldName, FilterCollection filters, int rowIndex)
        {
            string result = string.Empty;
            // A type handled by one of the aggregate cases below overwrites this seed. A type that
            // reaches the default branch, other than Value, keeps the seed in front of the joined
            // list.
            if (listType != ListType.Value)
            {
                result = HiddenStrings.Get(9094);
            }

            string filterExpression = string.Empty;
            // The counter only marks whether a connector must be written before the next clause.
            int filterCount = 0;
            foreach (Filter filter in filters)
            {
                // Each filter gets a new compared value, so a case that reads nothing leaves it
                // empty.
                string compareValue = string.Empty;
                switch (filter.ComparisonObjectType)
                {
                    case ComparisonObjectValueType.Text:
                        compareValue = filter.FilterText.Text;
                        break;
                    case ComparisonObjectValueType.Parameter:
                        compareValue = Utils.ToolCommon.AnalysisValue(filter.FilterParameter.Text);
                        break;
                    case ComparisonObjectValueType.Bookmark:
                        compareValue = FillTexts.GetBookmarkValue(filter.FilterBookmark.Text);
                        break;
                    case ComparisonObjectValueType.Datasource:
                        DataTable sourceTable = new DataTable();
                        // Because the argument is out, TryGetValue always replaces the placeholder
                        // table; when it yields null, compareValue stays empty.
                        DataSource.List().TryGetValue(filter.FilterDatasource.SourceName, out sourceTable);
                        if (sourceTable != null)
                        {
                            // -1 reads the current value through DataSourceValue.GetFieldValue.
                            // Any other index, negative ones included, goes straight to Rows and
                            // must be within the source table's row count.
                            if (rowIndex == -1)
                            {
                                compareValue = DataSourceValue.GetFieldValue(filter);
                            }
                            else
                            {
                                compareValue = sourceTable.Rows[rowIndex][filter.FilterDatasource.FieldName].ToString();
                            }
                        }
                        break;
                }
                // The value becomes a string literal of the Select expression, so a quote in it
                // is doubled to stay part of the value.
                compareValue = (compareValue ?? "").Replace("'", "''");

                // Every clause after the first is preceded by a fixed separator plus that filter's
                // LogicSymbol, so three filters produce two connectors.
                if (filterCount > 0)
                {
                    filterExpression = filterExpression + HiddenStrings.Get(9100) + filter.LogicSymbol;
                }
                filterCount++;

                // One Comparison value gets its own clause shape, with fixed text between the
                // field name and the value instead of the Comparison string. Every other
                // comparison writes Comparison itself between the field and the quoted value.
                // BeforeSign and AfterSign are written verbatim around each clause.
                if (filter.Comparison == HiddenStrings.Get(9106))
                {
                    filterExpression = filterExpression + HiddenStrings.Get(9116) + filter.BeforeSign + filter.FieldName + HiddenStrings.Get(9122) + compareValue + HiddenStrings.Get(9140) + filter.AfterSign;
                }
                else
                {
                    filterExpression = filterExpression + HiddenStrings.Get(9148) + filter.BeforeSign + filter.FieldName + filter.Comparison + HiddenStrings.Get(9154) + compareValue + HiddenStrings.Get(9160) + filter.AfterSign;
                }
            }

            // The expression is passed to DataTable.Select, so each compared value is spliced into
            // its syntax as text, its quotes doubled above. An empty filter collection leaves it
            // empty, and Select then returns every row.
            DataRow[] rows = table.Select(filterExpression);
            switch (listType)
            {
                case ListType.Count:
                    // Count ignores fieldName and reports only how many rows matched, so zero rows
                    // give "0".
                    result = rows.Count().ToString();
                    break;
                case ListType.Sum:
                    // Values are converted to decimal for Sum, Average, Max and Min. An empty row
                    // set sums to 0.
                    result = rows.Select(row => Convert.ToDecimal(row[fieldName])).Sum().ToString();
                    break;
                case ListType.Average:
                    // Average, Max and Min over no rows give 0, as Sum does.
                    result = rows.Select(row => Convert.ToDecimal(row[fieldName])).DefaultIfEmpty().Average().ToString();
                    break;
                case ListType.Max:
                    // Max and Min return the decimal bounds of the selected values; a DBNull field
                    // fails Convert.ToDecimal and throws.
                    result = rows.Select(row => Convert.ToDecimal(row[fieldName])).DefaultIfEmpty().Max().ToString();
                    break;
                case ListType.Min:
                    result = rows.Select(row => Convert.ToDecimal(row[fieldName])).DefaultIfEmpty().Min().ToString();
                    break;
                default:
                    // Each value is followed by a separator, so rows "a" and "b" first give "a" +
                    // separator + "b" + separator. A DBNull field adds an empty string.
                    foreach (DataRow row in rows)
                    {
                        result = result + row[fieldName].ToString() + HiddenStrings.Get(9166);
                    }
                    // Only the last single character is compared and removed, so the trailing
                    // separator is stripped only when that character equals the compared string.
                    if (result.Length > 0 && result.Substring(result.Length - 1, 1) == HiddenStrings.Get(9172))
                    {
                        result = result.Substring(0, result.Length - 1);
                    }
                    break;
            }
            // Value-type results are plain joined text, while aggregate results use
            // decimal.ToString with the current culture.
            return result;
        }

        /// <summary>
        /// 按过滤组取列表值
        /// </summary>
        internal static string GetGroupListValue(ListType listType, DataTable table, string fieldName, string groupName)
        {
            // Here -1 makes every data-source filter compare against an empty string, because the
            // group variant reads no current value.
            return GetGroupListValue(listType, table, fieldName, groupName, -1);
        }

        /// <summary>
        /// 按过滤组取列表值，rowIndex为数据源行号(小于0时不取数据源值)
        /// </summary>
        internal static string GetGroupListValue(ListType listType, DataTable table, string fieldName, string groupName, int rowIndex)
        {
            string result = string.Empty;
            string filterExpression = string.Empty;
            // The seed follows the same rule as in GetListValue: aggregate cases overwrite it, and
            // the default branch appends to it.
            if (listType != ListType.Value)
            {
                result = HiddenStrings.Get(9178);
            }

            // The group is looked up by name in the shared template configuration, so that
            // configuration must already be loaded when this runs.
            FilterGroup group = FillTexts.TemplateConfig.FilterGroups.FilterGroupS[groupName];
            int filterCount = 0;
            foreach (Filter filter in group.FilterS)
            {
                string compareValue = string.Empty;
                // There is no Bookmark case, so a bookmark-sourced filter in a group compares
                // against an empty string.
                switch (filter.ComparisonObjectType)
                {
                    case ComparisonObjectValueType.Text:
                        compareValue = filter.FilterText.Text;
                        break;
                    case ComparisonObjectValueType.Parameter:
                        compareValue = Utils.ToolCommon.AnalysisValue(filter.FilterParameter.Text);
                        break;
                    case ComparisonObjectValueType.Datasource:
                        // A negative rowIndex leaves the value empty instead of reading the
                        // source's current value.
                        if (rowIndex >= 0)
                        {
                            DataTable sourceTable = new DataTable();
                            DataSource.List().TryGetValue(filter.FilterDatasource.SourceName, out sourceTable);
                            if (sourceTable != null)
                            {
                                compareValue = sourceTable.Rows[rowIndex][filter.FilterDatasource.FieldName].ToString();
                            }
                        }
                        break;
                }
                // Quotes are doubled as in GetListValue, so the value stays inside its string
                // literal.
                compareValue = (compareValue ?? "").Replace("'", "''");

                // The expression is built exactly as in GetListValue, with its own set of fixed
                // fragments.
                if (filterCount > 0)
                {
                    filterExpression = filterExpression + HiddenStrings.Get(9184) + filter.LogicSymbol;
                }
                filterCount++;

                if (filter.Comparison == HiddenStrings.Get(9190))
                {
                    filterExpression = filterExpression + HiddenStrings.Get(9200) + filter.BeforeSign + filter.FieldName + HiddenStrings.Get(9206) + compareValue + HiddenStrings.Get(9224) + filter.AfterSign;
                }
                else
                {
                    filterExpression = filterExpression + HiddenStrings.Get(9232) + filter.BeforeSign + filter.FieldName + filter.Comparison + HiddenStrings.Get(9238) + compareValue + HiddenStrings.Get(9244) + filter.AfterSign;
                }
            }

            // Selection and aggregation errors, such as bad filter syntax or a type cast, are
            // rethrown with the table name added. Only the message of the inner exception is
            // kept.
            try
            {
                // Unlike GetListValue, a failing Select or Convert.ToDecimal is caught here and
                // rethrown below.
                DataRow[] rows = table.Select(filterExpression);
                switch (listType)
                {
                    case ListType.Count:
                        result = rows.Count().ToString();
                        break;
                    case ListType.Sum:
                        result = rows.Select(row => Convert.ToDecimal(row[fieldName])).Sum().ToString();
                        break;
                    case ListType.Average:
                        result = rows.Select(row => Convert.ToDecimal(row[fieldName])).DefaultIfEmpty().Average().ToString();
                        break;
                    case ListType.Max:
                        result = rows.Select(row => Convert.ToDecimal(row[fieldName])).DefaultIfEmpty().Max().ToString();
                        break;
                    case ListType.Min:
                        result = rows.Select(row => Convert.ToDecimal(row[fieldName])).DefaultIfEmpty().Min().ToString();
                        break;
                    default:
                        // The values are joined and trimmed by the same rule as in GetListValue.
                        foreach (DataRow row in rows)
                        {
                            result = result + row[fieldName].ToString() + HiddenStrings.Get(9250);
                        }
                        if (result.Length > 0 && result.Substring(result.Length - 1, 1) == HiddenStrings.Get(9256))
                        {
                            result = result.Substring(0, result.Length - 1);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The new exception carries no inner exception, so the original exception type is
                // not passed on to callers.
                throw new Exception(HiddenStrings.Get(9262) + table.TableName + HiddenStrings.Get(9274) + ex.Message);
            }
            return result;
        }
    }
}
