/*
 * Collects the parameter names written as [NAME] tokens in a loaded template configuration and
 * stores each one, upper-cased, with its value in one process-wide dictionary. SaveRefValue walks
 * the configuration's data source SQL, parameter bookmarks, data-source filters and condition
 * attributes. It passes each text to RegParas to pull out names, then registers each new name
 * through Add, taking its value from the reference map or using an empty string. Because the
 * dictionary is static and Add never replaces a key, the first value stored for a name stays, and
 * List returns the live dictionary rather than a copy.
 */
using System;
using System.Collections.Generic;
using QuataRen.TemplateXml;
using System.Text.RegularExpressions;

namespace QuataRen.Data
{
    /// <summary>
    /// 参数
    /// </summary>
    public static class Paras
    {
        /// <summary>
        /// Shared by every caller in the process; keys are stored upper-cased, so lookups elsewhere
        /// must upper-case too.
        /// </summary>
        private static Dictionary<string, string> parameters = new Dictionary<string, string>();
        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static Dictionary<string, string> Add(string Key, string Value)
        {
            try
            {
                // A key already present is left as it is, so a later Add for the same name in any
                // case is ignored; e.g. Add("id","1") then Add("ID","2") keeps "1".
                if (!parameters.ContainsKey(Key.ToUpper()))
                    parameters.Add(Key.ToUpper(), Value);
            }
            catch (Exception err)
            {
                // A null Key makes ToUpper throw and ends up here; the new Exception carries only
                // the original message plus the key, not the original exception object.
                throw new Exception(err.Message + "   " + Key);
            }

            return parameters;
        }
        /// <summary>
        /// 参数列表
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> List()
        {
            return parameters;
        }
        /// <summary>
        /// 参数抽取
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static List<string> RegParas(string text)
        {
            // Empty text gives an empty list; a null text makes Regex.Matches throw.
            List<string> result = new List<string>();
            // Matches [NAME] where NAME has no brackets, quotes, angle brackets, pipe, slashes,
            // colon, semicolon, asterisk, question mark, backtick or braces; the "[global]" of a
            // $[[global]NAME]] token is not a parameter.
            Regex re = new Regex("(?<!\\$\\[)\\[([^\\[\\]\"<>|/\\\\:;*?`{}]+)\\]");  //正则表达式
            MatchCollection mc = re.Matches(text);

            for (int i = 0; i < mc.Count; i++)
            {
                // Group 0 (the whole match) and group 1 (the inner name) both end up as the same
                // name once brackets are stripped, so each name is listed twice; e.g. "[a]" gives
                // ["A","A"]. The ContainsKey checks in callers absorb the duplicate.
                for (int j = 0; j < mc[i].Groups.Count; j++)
                {
                    result.Add(mc[i].Groups[j].Value.Replace("[", "").Replace("]", "").ToUpper());
                }
            }

            return result;
        }

        /// <summary>
        /// 抽取配置中的参数并保存其引用值
        /// </summary>
        /// <param name="xmlConfig"></param>
        /// <param name="Refs"></param>
        public static void SaveRefValue(Config xmlConfig,Dictionary<string,string> Refs)
        {
            //-1 遍历数据源sql
            for (int i = 0; i < xmlConfig.DataSources.DataSourceS.Count; i++)
            {
                string text = xmlConfig.DataSources.DataSourceS[i].Sql.Text;
                List<string> paralist = RegParas(text);

                foreach (string para in paralist)
                {
                    if (!Paras.List().ContainsKey(para))
                    {
                        // RegParas has already upper-cased the name, so Refs is only ever searched
                        // by upper-case key: a Refs entry keyed "Id" is never found for [Id],
                        // which then gets an empty string.
                        Paras.Add(para, Refs.ContainsKey(para.ToUpper())?Refs[para.ToUpper()]:string.Empty);
                    }
                }
            }

            //-2 遍历书签中的条件集合表达式 条件集合表达式中的条件附加属性 数据源筛选器

            for (int i = 0; i < xmlConfig.Bookmarks.BookmarkS.Count; i++)
            {


                // Only bookmarks whose value type is Parameter have their parameter text scanned;
                // Bookmarks and each bookmark's ConditionAtts are used without null checks, so
                // both must be present.
                if (xmlConfig.Bookmarks.BookmarkS[i].ValueType == BookmarkValueType.Parameter)
                {
                    string text = xmlConfig.Bookmarks.BookmarkS[i].BookmarkParameter.Text;
                    List<string> paralist = RegParas(text);

                    foreach (string para in paralist)
                    {
                        if (!Paras.List().ContainsKey(para))
                        {
                            Paras.Add(para, Refs.ContainsKey(para.ToUpper()) ? Refs[para.ToUpper()] : string.Empty);
                        }
                    }
                }
                //2、书签值数据源遍历
                if (xmlConfig.Bookmarks.BookmarkS[i].ValueType == BookmarkValueType.Datasource)
                {
                    BookmarkDatasource datasource = xmlConfig.Bookmarks.BookmarkS[i].BookmarkDatasource;

                    // A Datasource bookmark must carry a BookmarkDatasource with a non-null
                    // Filters list; only filters that compare against a parameter contribute
                    // names.
                    foreach (Filter filter in datasource.Filters.FilterS)
                    {
                        if (filter.ComparisonObjectType == ComparisonObjectValueType.Parameter)
                        {
                            string text = filter.FilterParameter.Text;
                            List<string> paralist = RegParas(text);

                            foreach (string para in paralist)
                            {
                                if (!Paras.List().ContainsKey(para))
                                {
                                    Paras.Add(para, Refs.ContainsKey(para.ToUpper()) ? Refs[para.ToUpper()] : string.Empty);
                                }
                            }
                        }
                    }
                }

                // Condition attributes are scanned for every bookmark whatever its value type, and
                // within them only conditions whose comparison object is a parameter.
                ConditionAtts att = xmlConfig.Bookmarks.BookmarkS[i].ConditionAtts;
                for (int ia = 0; ia < att.ConditionAttS.Count; ia++)
                {
                    for (int ic = 0; ic < att.ConditionAttS[ia].ConditionS.Count; ic++)
                    {
                        if (att.ConditionAttS[ia].ConditionS[ic].ComparisonObjectType==ComparisonObjectValueType.Parameter)
                        {
                            string text = att.ConditionAttS[ia].ConditionS[ic].ConditionParameter.Text;
                            List<string> paralist = RegParas(text);

                            foreach (string para in paralist)
                            {
                                if (!Paras.List().ContainsKey(para))
                                {
                                    Paras.Add(para, Refs.ContainsKey(para.ToUpper()) ? Refs[para.ToUpper()] : string.Empty);
                                }
                            }
                        }
                    }
                }
            }
        }

    }
}
