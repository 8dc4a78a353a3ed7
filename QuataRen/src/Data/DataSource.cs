/*
 * Collects the name of every data source that a template's bookmarks, filter groups and global
 * values refer to. It runs each source's SQL against its configured connection and keeps the
 * resulting tables in a process-wide dictionary keyed by source name. InsertDictionary first
 * builds a de-duplicated list of names. It then reads the connection configuration and, for each
 * name, puts parameters and global values into the SQL through ReplaceRef before filling a
 * DataSet. List hands out the same dictionary that InsertDictionary fills, so callers see tables
 * added by earlier calls; nothing here removes entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelmevelDataProvider;
using TaltaNix;
using QuataRen.TemplateXml;
using QuataRen.DataSourceConfig;
using System.Text.RegularExpressions;


namespace QuataRen.Data
{
    public static class DataSource
    {
        /// <summary>
        /// Shared by every caller in the process; once a name is loaded it is not reloaded, because
        /// InsertDictionary skips names already present.
        /// </summary>
        private static Dictionary<string, DataTable> DataTableList = new Dictionary<string, DataTable>();
        /// <summary>
        /// Returns the live dictionary rather than a copy, so a caller's changes affect every later
        /// lookup.
        /// </summary>
        public static Dictionary<string, DataTable> List()
        {
            return DataTableList;
        }
        /// <summary>
        /// IsUserDataSourceGlobalValue decides whether a source whose SQL still contains
        /// "%List_Value" after substitution is run anyway (true) or left unrun (false).
        /// </summary>
        public static void InsertDictionary(Config xmlConfig, bool IsUserDataSourceGlobalValue)
        {
            // Keeps names in order of first appearance; every Add is guarded by a Contains check,
            // so each name appears once.
            List<string> sourceNames = new List<string>();
            int bmCount = xmlConfig.Bookmarks.BookmarkS.Count;
            for (int i = 0; i < bmCount; i++)
            {
                Bookmark bk = xmlConfig.Bookmarks.BookmarkS[i];
                if (bk.ValueType == BookmarkValueType.Datasource)
                {
                    string DatasourceName = bk.BookmarkDatasource.SourceName;
                    if (!sourceNames.Contains(DatasourceName))
                    {
                        sourceNames.Add(DatasourceName);
                    }
                }
                // Filters are scanned for every bookmark whatever its value type, so
                // bk.BookmarkDatasource and its Filters are dereferenced for each bookmark.
                AddFilterDatasources(sourceNames, bk.BookmarkDatasource.Filters.FilterS);
                // This pass collects only condition comparison sources; the later pass over the
                // same conditions also adds replacement values and condition computings, and the
                // Contains checks absorb the overlap.
                ConditionAtts conditionAtts = bk.ConditionAtts;
                for (int j = 0; j < conditionAtts.ConditionAttS.Count; j++)
                {
                    for (int k = 0; k < conditionAtts.ConditionAttS[j].ConditionS.Count; k++)
                    {
                        if (conditionAtts.ConditionAttS[j].ConditionS[k].ComparisonObjectType == ComparisonObjectValueType.Datasource)
                        {
                            string DatasourceName = conditionAtts.ConditionAttS[j].ConditionS[k].ConditionDatasource.SourceName;
                            if (!sourceNames.Contains(DatasourceName))
                            {
                                sourceNames.Add(DatasourceName);
                            }
                        }
                    }
                }

                BookmarkChart chart = bk.BookmarkChart;
                // The chart's longitudinal and cross sources are added only when present and
                // named; the cross source also needs IsHaveCrossDs.
                if (chart.LongitudinalDs != null
                    && !string.IsNullOrEmpty(chart.LongitudinalDs.SourceName)
                    && !sourceNames.Contains(chart.LongitudinalDs.SourceName))
                {
                    sourceNames.Add(chart.LongitudinalDs.SourceName);
                }
                if (chart.IsHaveCrossDs
                    && chart.CrossDs != null
                    && !string.IsNullOrEmpty(chart.CrossDs.SourceName)
                    && !sourceNames.Contains(chart.CrossDs.SourceName))
                {
                    sourceNames.Add(chart.CrossDs.SourceName);
                }
                // Chart data-list sources are added by name as given, with no empty-name check.
                if (chart.DataList != null && chart.DataList.DataDsS.Count > 0)
                {
                    foreach (DataDs ds in chart.DataList.DataDsS)
                    {
                        if (!sourceNames.Contains(ds.SourceName))
                        {
                            sourceNames.Add(ds.SourceName);
                        }
                    }
                }

                BookmarkComputings computings = bk.BookmarkComputings;
                if (computings != null && computings.BookmarkComputingS.Count > 0)
                {
                    foreach (BookmarkComputing computing in computings.BookmarkComputingS)
                    {
                        if (computing.ComputingValueType == ComputingValueType.Datasource)
                        {
                            if (!sourceNames.Contains(computing.ComputingDataSource.SourceName))
                            {
                                sourceNames.Add(computing.ComputingDataSource.SourceName);
                            }
                        }
                    }
                }

                //从公式中插入数据源
                //in formulas
                ConditionAtts condAtts = bk.ConditionAtts;
                // The second pass picks up sources from a condition's NewValue and from the
                // computings nested inside each condition.
                if (condAtts != null && condAtts.ConditionAttS.Count > 0)
                {
                    foreach (ConditionAtt condAtt in condAtts.ConditionAttS)
                    {
                        if (condAtt.NewValue != null && condAtt.NewValue.ValueType == BookmarkValueType.Datasource)
                        {
                            if (!sourceNames.Contains(condAtt.NewValue.Datasource.SourceName))
                            {
                                sourceNames.Add(condAtt.NewValue.Datasource.SourceName);
                            }
                        }
                        ConditionCollection coll_conds = condAtt.ConditionS;
                        foreach (Condition cond in coll_conds)
                        {
                            if (cond.ComparisonObjectType == ComparisonObjectValueType.Datasource)
                            {
                                if (!sourceNames.Contains(cond.ConditionDatasource.SourceName))
                                {
                                    sourceNames.Add(cond.ConditionDatasource.SourceName);
                                }
                            }
                            ConditionComputingCollection coll_cond_comp =
                                cond.ConditionComputings.ConditionComputingS;
                            foreach (ConditionComputing cond_comp in coll_cond_comp)
                            {
                                if (cond_comp.ComputingValueType == ComputingValueType.Datasource)
                                {
                                    if (!sourceNames.Contains(cond_comp.ComputingDataSource.SourceName))
                                    {
                                        sourceNames.Add(cond_comp.ComputingDataSource.SourceName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Template-level filter groups and global values are scanned after all bookmarks, so
            // their sources join the same list.
            foreach (FilterGroup group in xmlConfig.FilterGroups.FilterGroupS)
            {
                AddFilterDatasources(sourceNames, group.FilterS);
            }
            GlobalValueCollection gvc = xmlConfig.GlobalValues.GlobalValueS;
            foreach (GlobalValue gv in gvc)
            {
                // A global's filters are scanned whatever its value type, before its own source or
                // computings.
                AddFilterDatasources(sourceNames, gv.BookmarkDatasource.Filters.FilterS);
                if (gv.ValueType == GlobalValueType.Datasource)
                {
                    string DatasourceName = gv.BookmarkDatasource.SourceName;
                    if (!sourceNames.Contains(DatasourceName))
                    {
                        sourceNames.Add(DatasourceName);
                    }
                }
                if (gv.ValueType == GlobalValueType.Computing)
                {
                    foreach (BookmarkComputing bc in gv.BookmarkComputings.BookmarkComputingS)
                    {
                        if (bc.ComputingValueType == ComputingValueType.Datasource)
                        {
                            string DatasourceName = bc.ComputingDataSource.SourceName;
                            if (!sourceNames.Contains(DatasourceName))
                            {
                                sourceNames.Add(DatasourceName);
                            }
                        }
                    }
                }
            }

            // ReadDataSource.Read runs only when some name was found; GetDataSource below is
            // called either way.
            if (sourceNames.Count > 0)
            {
                ReadDataSource.Read();
            }

            //取得所有数据源
            DataSourceConfig.DataSources dataSources = ReadDataSource.GetDataSource();

            Logger.WriteLog("获取数据源", "1.QuataRen数据源");

            for (int i = 0; i < sourceNames.Count; i++)
            {
                // The name is first resolved among the template's own source definitions, and a
                // null result is skipped without error.
                TemplateXml.DataSource dataSource = xmlConfig.DataSources.DataSourceS[sourceNames[i]];
                if (dataSource != null)
                {
                    string dsName = dataSource.SourceName;

                    // The template source's SourceName selects the connection; a missing
                    // connection throws, and no later sources are loaded.
                    DataSourceConfig.DataSource ds = dataSources.DataSourceS[dsName];
                    if (ds == null)
                    {
                        throw new Exception("请检查是否定义了数据源:" + dsName);
                    }

                    string sql = dataSource.Sql.Text;
                    sql = ReplaceRef(sql);

                    //替换完毕后语句一致的时候才能输出(输出替换后语句)
                    if ((!IsUserDataSourceGlobalValue && sql.IndexOf("%List_Value") == -1) || IsUserDataSourceGlobalValue)
                    {
                        Logger.WriteLog(dsName + " ds===> " + dataSource.Name + " ===>" + sql, "2.QuataRen数据源", false);
                        DataSet ds_set = new DataSet();
                        // The requested table is named after the source name so the filled table
                        // carries it.
                        string[] tableNames = new string[] { sourceNames[i] };
                        PelmevelDataSource pelmevelDs = DataSourceFactory.CreateInstance(ds.ConnectionString.Text, ds.DataSourceType);
                        try
                        {
                            pelmevelDs.FillDataset(sql, ds_set, tableNames);

                            // Only the first returned table is kept; a query that yields no table
                            // throws, and the catch below rewraps that too.
                            if (ds_set.Tables.Count > 0)
                            {
                                // A name that is already loaded keeps its earlier table, and this
                                // result is dropped.
                                if (!DataTableList.ContainsKey(sourceNames[i]))
                                {
                                    Add(sourceNames[i], ds_set.Tables[0]);
                                }
                            }
                            else
                            {
                                throw new Exception("数据源:" + sourceNames[i] + " 没有查询出数据 该数据源sql: \r\n【" + sql + "】");
                            }
                        }
                        catch (Exception e)
                        {
                            // Any failure of the fill is logged, then rethrown with the source
                            // name, the SQL and the inner message; the original exception and
                            // stack are replaced.
                            Logger.WriteLog(e.Message, "3.QuataRen数据源异常");
                            throw new Exception("数据源:" + sourceNames[i] + " sql错误: \r\n" + sql + " \r\n 信息:" + e.Message);
                        }
                        finally
                        {
                            // Runs whether the fill succeeded or threw, so the connection is
                            // closed and disposed in both cases.
                            pelmevelDs.Close();
                            pelmevelDs.Dispose();
                        }
                    }
                    
                }
            }
        }
        /// <summary>
        /// Adds, once per name, the source of each filter whose comparison object is a data source.
        /// </summary>
        static void AddFilterDatasources(List<string> sourceNames, FilterCollection filters)
        {
            foreach (Filter filter in filters)
            {
                if (filter.ComparisonObjectType == ComparisonObjectValueType.Datasource
                    && !sourceNames.Contains(filter.FilterDatasource.SourceName))
                {
                    sourceNames.Add(filter.FilterDatasource.SourceName);
                }
            }
        }
        /// <summary>
        /// 替换掉最终语句中的动态全局变量
        /// </summary>
        /// <param name="str"></param>
        public static string ReplaceRef(string str)
        {
            // Parameters are applied before global values, so a "%Name" that a parameter value
            // brings into the text is then replaced by the matching global.
            Dictionary<string, string> Vars = Paras.List();
            foreach (KeyValuePair<string, string> pair in Vars)
            {
                // Regex.Escape makes the brackets and key literal, and doubling "$" stops
                // Regex.Replace from reading "$1" in a value as a group reference. For example,
                // with Dept = "A1", both "[dept]" and "[DEPT]" become A1.
                str = Regex.Replace(str, Regex.Escape("[" + pair.Key + "]"), pair.Value.Replace("$", "$$"), RegexOptions.IgnoreCase);
            }
            Vars = GlobalValues.List();
            foreach (KeyValuePair<string, string> pair in Vars)
            {
                // The lookahead replaces "%Key" only when no word character follows. With a global
                // named Rate, "%Rate" is replaced but "%Rates" is left alone.
                str = Regex.Replace(str, "%" + Regex.Escape(pair.Key) + "(?!\\w)", pair.Value.Replace("$", "$$"), RegexOptions.IgnoreCase);
            }
            return str;
        }
        /// <summary>
        /// Wraps Dictionary.Add so that a duplicate name throws with the name appended;
        /// InsertDictionary checks ContainsKey first, so its duplicates never get here.
        /// </summary>
        static void Add(string key, DataTable dataTable)
        {
            try
            {
                DataTableList.Add(key, dataTable);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message + " 数据源的Name属性已经有此名称" + key);
            }
        }
    }
}
