/*
 * Reads values for template nodes from the named DataTables in DataSource.List(). It handles plain
 * bookmarks, condition data sources, bookmark and condition computings, and filters. Each overload
 * looks up its table by source name and throws with a configured error text when the table is
 * missing. For a non-empty table, a filter group name goes to ListCalculator.GetGroupListValue.
 * Failing that, a non-empty filter list goes to ListCalculator.GetListValue, and only with neither
 * does the overload itself count the rows, aggregate the field with DataTable.Compute, or join the
 * field's values. The computing and filter overloads substitute a configured default text when the
 * result is empty.
 */
using QuataRen.Data;
using QuataRen.TemplateXml;
using System;
using System.Collections.Generic;
using System.Data;
using DataSource = QuataRen.Data.DataSource;

namespace QuataRen.Engine
{
    public static class DataSourceValue
    {
        /// <summary>
        /// 获得表单数据
        /// </summary>
        /// <param name="RsName"></param>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public static string GetFieldValue(string RsName, string FieldName)
        {
            // Joins the FieldName column of every row with commas, with no filtering or
            // aggregation; an empty table returns the empty string.
            string sReturn = string.Empty;
            DataTable dt = new DataTable();
            // TryGetValue sets dt to null when the name is absent, discarding the new DataTable,
            // which is why the following null check detects a missing source.
            DataSource.List().TryGetValue(RsName, out dt);   //TryGetValue 找到字典的值
            if (dt == null)
            {
                throw new Exception(GlobalValueS.Config.ErrorInfo.ErrorValueSource + RsName);
            }
            else if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)   //多行
                {
                    // Indexing by FieldName throws if the table has no such column; a DBNull cell
                    // adds an empty item, so rows "a", null, "b" give "a,,b,".
                    sReturn = sReturn + dr[FieldName].ToString() + ",";
                }
                // Reached only after at least one row was appended, so the string ends in a comma
                // and dropping one character gives "a,,b".
                sReturn = sReturn.Substring(0, sReturn.Length - 1);
            }
            return sReturn;
        }
        /// <summary>
        /// 获得表单数据
        /// </summary>
        /// <param name="cd"></param>
        /// <returns></returns>
        public static string GetFieldValue(ConditionDatasource cd)
        {
            string sReturn = string.Empty; //String.Empty 连接字符
            // For any list type other than Value the result starts as the configured NewLine. The
            // prefix survives only when the table is empty or the default branch appends to it.
            // The filter and aggregate branches replace it.
            if (cd.ListType != ListType.Value)
            {
                sReturn = GlobalValueS.Config.BookmarkSeparate.NewLine;
            }
            DataTable dt = new DataTable();  //声明datatable 
            // As in the first overload, a missing source leaves dt null and is reported together
            // with the ErrorDS text.
            DataSource.List().TryGetValue(cd.SourceName, out dt);  //datasource.list 外部数据源  
            if (dt == null)   //判断表格是否存在
            {
                throw new Exception(GlobalValueS.Config.ErrorInfo.ErrorValueSource + cd.SourceName + "-" + GlobalValueS.Config.ErrorInfo.ErrorDS);
            }
            else if (dt.Rows.Count > 0)  //如果存在大于一行数据进行筛选
            {
                // A filter group name takes precedence over individual filters; ListCalculator
                // gets the whole table, the list type and the field, and its result replaces
                // sReturn.
                if (cd.FilterGroupName.Length > 0)
                {
                    sReturn = ListCalculator.GetGroupListValue(cd.ListType, dt, cd.FieldName, cd.FilterGroupName);
                }
                else if (cd.Filters.FilterS.Count > 0)
                {
                    sReturn = ListCalculator.GetListValue(cd.ListType, dt, cd.FieldName, cd.Filters.FilterS);

                }
                else
                {
                    // With no filters, every row is used: Count ignores FieldName, while Sum,
                    // Average, Max and Min build a Compute expression such as "sum(Price)" with an
                    // empty filter, so FieldName must be a column name Compute accepts.
                    switch (cd.ListType)
                    {
                        case ListType.Count: sReturn = dt.Rows.Count.ToString(); break;
                        case ListType.Sum: sReturn = dt.Compute("sum(" + cd.FieldName + ")", "").ToString(); break;
                        case ListType.Average: sReturn = dt.Compute("avg(" + cd.FieldName + ")", "").ToString(); break;
                        case ListType.Max: sReturn = dt.Compute("max(" + cd.FieldName + ")", "").ToString(); break;
                        case ListType.Min: sReturn = dt.Compute("min(" + cd.FieldName + ")", "").ToString(); break;
                        default:
                            // Value and any list type not named above join the column of every row
                            // with the configured Split separator.
                            foreach (DataRow dr in dt.Rows)
                            {
                                sReturn = sReturn + dr[cd.FieldName] + GlobalValueS.Config.BookmarkSeparate.Split;
                            }
                            //去掉最后的默认分隔符
                            if (sReturn.Length > 0 && sReturn.Substring(sReturn.Length - 1, 1) == GlobalValueS.Config.BookmarkSeparate.Split)
                            {
                                // The check compares only the last character with Split, so one
                                // trailing separator character is removed; values 3 and 5 with
                                // Split "," give "3,5," and then "3,5".
                                sReturn = sReturn.Substring(0, sReturn.Length - 1);
                            }
                            break;
                    }
                }
            }
            return sReturn;
        }
        /// <summary>
        /// 获得表单数据
        /// </summary>
        /// <param name="xmlBookMarkNode"></param>
        /// <returns></returns>
        public static string GetFieldValue(Bookmark xmlBookMarkNode)
        {
            // Follows the same lookup, filter and aggregate path as the ConditionDatasource
            // overload, taking source and field from the bookmark's BookmarkDatasource; only the
            // missing-source message differs.
            string FiledName = xmlBookMarkNode.BookmarkDatasource.FieldName;
            string DataSourceName = xmlBookMarkNode.BookmarkDatasource.SourceName;
            string sReturn = string.Empty;
            //小计和合计换行
            if (xmlBookMarkNode.BookmarkDatasource.ListType != ListType.Value)
            {
                // The NewLine prefix is kept for non-Value list types only when the table is empty
                // or the default join runs.
                sReturn = GlobalValueS.Config.BookmarkSeparate.NewLine;
            }
            DataTable dt = new DataTable();
            DataSource.List().TryGetValue(DataSourceName, out dt);
            if (dt == null)
            {
                // The message names the source and the ErrorDS text. A bookmark whose Name equals
                // the configured XGN id gets the ErrorXGNValueSource text, and any other bookmark
                // gets its own name.
                string message = GlobalValueS.Config.ErrorInfo.ErrorValueSource + DataSourceName + "(" + GlobalValueS.Config.ErrorInfo.ErrorDS + "),";
                if (xmlBookMarkNode.Name == GlobalValueS.Config.BookmarkIds.XGN)
                {
                    message = message + GlobalValueS.Config.ErrorInfo.ErrorXGNValueSource;
                }
                else
                {
                    message = message + "bookmark:" + xmlBookMarkNode.Name + ",";
                }
                throw new Exception(message);
            }
            else if (dt.Rows.Count > 0)
            {
                // A filter group again wins over the filter list, and either one hands the full
                // table to ListCalculator.
                if (xmlBookMarkNode.BookmarkDatasource.FilterGroupName.Length > 0)
                {
                    sReturn = ListCalculator.GetGroupListValue(xmlBookMarkNode.BookmarkDatasource.ListType, dt, FiledName, xmlBookMarkNode.BookmarkDatasource.FilterGroupName);
                }
                else if (xmlBookMarkNode.BookmarkDatasource.Filters.FilterS.Count > 0)
                {
                    sReturn = ListCalculator.GetListValue(xmlBookMarkNode.BookmarkDatasource.ListType, dt, FiledName, xmlBookMarkNode.BookmarkDatasource.Filters.FilterS);
                }
                else
                {
                    switch (xmlBookMarkNode.BookmarkDatasource.ListType)
                    {
                        // Aggregates run over all rows of the table because no filter is set on
                        // the data source.
                        case ListType.Count: sReturn = dt.Rows.Count.ToString(); break;
                        case ListType.Sum: sReturn = dt.Compute("sum(" + FiledName + ")", "").ToString(); break;
                        case ListType.Average: sReturn = dt.Compute("avg(" + FiledName + ")", "").ToString(); break;
                        case ListType.Max: sReturn = dt.Compute("max(" + FiledName + ")", "").ToString(); break;
                        case ListType.Min: sReturn = dt.Compute("min(" + FiledName + ")", "").ToString(); break;
                        default:
                            foreach (DataRow dr in dt.Rows)
                            {
                                // Reads the same column as FiledName, taken straight from
                                // BookmarkDatasource.
                                sReturn = sReturn + dr[xmlBookMarkNode.BookmarkDatasource.FieldName] + GlobalValueS.Config.BookmarkSeparate.Split;
                            }
                            //去掉最后的默认分隔符
                            if (sReturn.Length > 0 && sReturn.Substring(sReturn.Length - 1, 1) == GlobalValueS.Config.BookmarkSeparate.Split)
                            {
                                sReturn = sReturn.Substring(0, sReturn.Length - 1);
                            }
                            break;
                    }
                }
            }
            return sReturn;
        }
        /// <summary>
        /// 获得表单数据
        /// </summary>
        /// <param name="com"></param>
        /// <returns></returns>
        public static string GetFieldValue(BookmarkComputing com)
        {
            // No NewLine prefix is applied here, and in the plain-value case at most one row is
            // allowed.
            string sReturn = string.Empty;
            DataTable dt = new DataTable();
            DataSource.List().TryGetValue(com.ComputingDataSource.SourceName, out dt);
            if (dt == null)
            {
                throw new Exception(GlobalValueS.Config.ErrorInfo.ErrorValueSource + com.ComputingDataSource.SourceName);
            }
            // Read only after the null check, so a missing source fails with the source name
            // before the field is touched.
            string FieldName = com.ComputingDataSource.FieldName;
            if (dt.Rows.Count > 0)
            {
                if (com.ComputingDataSource.FilterGroupName.Length > 0)
                {
                    sReturn = ListCalculator.GetGroupListValue(com.ComputingDataSource.ListType, dt, FieldName, com.ComputingDataSource.FilterGroupName);
                }
                else if (com.ComputingDataSource.Filters.FilterS.Count > 0)
                {
                    sReturn = ListCalculator.GetListValue(com.ComputingDataSource.ListType, dt, FieldName, com.ComputingDataSource.Filters.FilterS);
                }
                else
                {
                    switch (com.ComputingDataSource.ListType)
                    {
                        case ListType.Count: sReturn = dt.Rows.Count.ToString(); break;
                        case ListType.Sum: sReturn = dt.Compute("sum(" + FieldName + ")", "").ToString(); break;
                        case ListType.Average: sReturn = dt.Compute("avg(" + FieldName + ")", "").ToString(); break;
                        case ListType.Max: sReturn = dt.Compute("max(" + FieldName + ")", "").ToString(); break;
                        case ListType.Min: sReturn = dt.Compute("min(" + FieldName + ")", "").ToString(); break;
                        default:
                            // For a plain value, more than one row throws with
                            // valueNodeShowMutiData, so the result is the single cell of a one-row
                            // table; the loop then runs once and strips the trailing separator.
                            if (dt.Rows.Count > 1)
                            {
                                throw new Exception(GlobalValueS.Config.ErrorInfo.valueNodeShowMutiData);
                            }
                            else
                            {
                                foreach (DataRow dr in dt.Rows)
                                {
                                    sReturn = sReturn + dr[com.ComputingDataSource.FieldName] + GlobalValueS.Config.BookmarkSeparate.Split;
                                }
                                if (sReturn.Length > 0 && sReturn.Substring(sReturn.Length - 1, 1) == GlobalValueS.Config.BookmarkSeparate.Split)
                                {
                                    sReturn = sReturn.Substring(0, sReturn.Length - 1);
                                }
                            }
                            break;
                    }
                }
            }
            // An empty table, an empty cell, or an empty ListCalculator or Compute result all
            // become DefaultTextComputingMsg.
            if (string.IsNullOrEmpty(sReturn))
            {
                sReturn = GlobalValueS.Config.XValue.DefaultTextComputingMsg;
            }
            return sReturn;
        }
        /// <summary>
        /// 获得表单数据
        /// </summary>
        /// <param name="com"></param>
        /// <returns></returns>
        public static string GetFieldValue(ConditionComputing com)
        {
            // Mirrors the BookmarkComputing overload step for step, reading ComputingDataSource
            // from a ConditionComputing instead.
            string sReturn = string.Empty;
            DataTable dt = new DataTable();
            DataSource.List().TryGetValue(com.ComputingDataSource.SourceName, out dt);
            if (dt == null)
            {
                throw new Exception(GlobalValueS.Config.ErrorInfo.ErrorValueSource + com.ComputingDataSource.SourceName);
            }
            string FieldName = com.ComputingDataSource.FieldName;
            if (dt.Rows.Count > 0)
            {
                // Filter group first, then the filter list, then the plain cases, as in the other
                // overloads.
                if (com.ComputingDataSource.FilterGroupName.Length > 0)
                {
                    sReturn = ListCalculator.GetGroupListValue(com.ComputingDataSource.ListType, dt, FieldName, com.ComputingDataSource.FilterGroupName);
                }
                else if (com.ComputingDataSource.Filters.FilterS.Count > 0)
                {
                    sReturn = ListCalculator.GetListValue(com.ComputingDataSource.ListType, dt, FieldName, com.ComputingDataSource.Filters.FilterS);
                }
                else
                {
                    switch (com.ComputingDataSource.ListType)
                    {
                        case ListType.Count: sReturn = dt.Rows.Count.ToString(); break;
                        case ListType.Sum: sReturn = dt.Compute("sum(" + FieldName + ")", "").ToString(); break;
                        case ListType.Average: sReturn = dt.Compute("avg(" + FieldName + ")", "").ToString(); break;
                        case ListType.Max: sReturn = dt.Compute("max(" + FieldName + ")", "").ToString(); break;
                        case ListType.Min: sReturn = dt.Compute("min(" + FieldName + ")", "").ToString(); break;
                        default:
                            // The same single-row rule: two or more rows in the plain-value case
                            // throw rather than being joined.
                            if (dt.Rows.Count > 1)
                            {
                                throw new Exception(GlobalValueS.Config.ErrorInfo.valueNodeShowMutiData);
                            }
                            else
                            {
                                foreach (DataRow dr in dt.Rows)
                                {
                                    sReturn = sReturn + dr[com.ComputingDataSource.FieldName] + GlobalValueS.Config.BookmarkSeparate.Split;
                                }

                                //去掉最后的默认分隔符
                                if (sReturn.Length > 0 && sReturn.Substring(sReturn.Length - 1, 1) == GlobalValueS.Config.BookmarkSeparate.Split)
                                {
                                    sReturn = sReturn.Substring(0, sReturn.Length - 1);
                                }
                            }
                            break;
                    }
                }
            }
            // Empty results fall back to the same DefaultTextComputingMsg as bookmark computings.
            if (string.IsNullOrEmpty(sReturn))
            {
                sReturn = GlobalValueS.Config.XValue.DefaultTextComputingMsg;
            }
            return sReturn;
        }
        /// <summary>
        /// 获得集合或单个值
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static string GetFieldValue(Filter filter)
        {
            // Reads the filter's own FilterDatasource, which may itself name a filter group or
            // filters; those cases are passed to ListCalculator.
            string sReturn = string.Empty;
            DataTable dt = new DataTable();
            DataSource.List().TryGetValue(filter.FilterDatasource.SourceName, out dt);
            if (dt == null)
            {
                throw new Exception(GlobalValueS.Config.ErrorInfo.ErrorValueSource + filter.FilterDatasource.SourceName);
            }
            string FieldName = filter.FilterDatasource.FieldName;
            // An empty table skips every branch and ends at the default message below.
            if (dt.Rows.Count > 0)
            {
                if (filter.FilterDatasource.FilterGroupName.Length > 0)
                {
                    sReturn = ListCalculator.GetGroupListValue(filter.FilterDatasource.ListType, dt, FieldName, filter.FilterDatasource.FilterGroupName);
                }
                else if (filter.FilterDatasource.Filters.FilterS.Count > 0)
                {
                    sReturn = ListCalculator.GetListValue(filter.FilterDatasource.ListType, dt, FieldName, filter.FilterDatasource.Filters.FilterS);
                }
                else
                {
                    switch (filter.FilterDatasource.ListType)
                    {
                        case ListType.Count: sReturn = dt.Rows.Count.ToString(); break;
                        case ListType.Sum: sReturn = dt.Compute("sum(" + FieldName + ")", "").ToString(); break;
                        case ListType.Average: sReturn = dt.Compute("avg(" + FieldName + ")", "").ToString(); break;
                        case ListType.Max: sReturn = dt.Compute("max(" + FieldName + ")", "").ToString(); break;
                        case ListType.Min: sReturn = dt.Compute("min(" + FieldName + ")", "").ToString(); break;
                        default:
                            // Unlike the computing overloads, any number of rows is allowed here
                            // and their values are joined with Split, so the filter can get a list
                            // of values.
                            foreach (DataRow dr in dt.Rows)
                            {
                                sReturn = sReturn + dr[filter.FilterDatasource.FieldName] + GlobalValueS.Config.BookmarkSeparate.Split;
                            }
                            //去掉最后的默认分隔符
                            if (sReturn.Length > 0 && sReturn.Substring(sReturn.Length - 1, 1) == GlobalValueS.Config.BookmarkSeparate.Split)
                            {
                                sReturn = sReturn.Substring(0, sReturn.Length - 1);
                            }
                            break;
                    }
                }
            }
            // Empty results fall back to DefaultFilterListMsg, not the computing message.
            if (string.IsNullOrEmpty(sReturn))
            {
                sReturn = GlobalValueS.Config.XValue.DefaultFilterListMsg;
            }
            return sReturn;
        }

    }
}
