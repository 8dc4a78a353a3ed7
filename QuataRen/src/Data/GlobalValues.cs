/*
 * Keeps one process-wide dictionary of global values keyed by the template's GlobalValue name. Add
 * stores single entries and List hands out the live dictionary. SaveInital fills it in bulk from
 * the GlobalValue nodes of a Config that match one value type, storing for each node the text that
 * FillTexts.newValue produces from a temporary bookmark. RegValues pulls the names referenced with
 * the $[[global]...]] marker out of a text, so callers can look them up in List.
 */
using QuataRen.Engine;
using QuataRen.TemplateXml;
using TaltaNix;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace QuataRen.Data
{
    /// <summary>
    /// 公共变量设置
    /// </summary>
    public static class GlobalValues
    {
        /// <summary>
        /// Static and shared by every caller for the life of the process; Add, List and SaveInital
        /// all read or write this same instance.
        /// </summary>
        static Dictionary<string, string> gDic = new Dictionary<string, string>();
        /// <summary>
        /// 检查存储已经存在并返回
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        /// <exception cref="System.Exception">键已存在,检查名称是否唯一</exception>
        public static Dictionary<string, string> Add(string Key, string Value)
        {
            // Dictionary.Add throws on a duplicate or null key; the rethrow keeps that message and
            // appends the GlobalValue name, so the template node at fault can be found.
            try
            {
                gDic.Add(Key, Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + ",模板节点<GlobalValue>下的name属性值:" + Key);
            }
            // Returns the stored dictionary itself, not a copy, so later changes through it are
            // visible to every caller.
            return gDic;
        }
        /// <summary>
        /// 返回内容集合
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> List()
        {
            // The live shared dictionary, including entries added later by Add or SaveInital.
            return gDic;
        }
        /// <summary>
        /// 设置可以显示在全局值节点的文字
        /// 对于预先识别the first batch of Global values 是global value
        /// </summary>
        /// <param name="xmlConfig"></param>
        /// <param name="vt"></param>
        public static void SaveInital(Config xmlConfig, GlobalValueType vt)
        {
            string value;
            // Only nodes whose ValueType equals vt are stored, so the dictionary can be filled in
            // stages with a separate call for each value type.
            foreach (GlobalValue item in xmlConfig.GlobalValues.GlobalValueS)
            {
                if (item.ValueType == vt)
                {
                    // The numeric value of GlobalValueType is cast through Int16 to
                    // BookmarkValueType, so the two enums must keep matching numbers.
                    Bookmark bm = new Bookmark()
                    {
                        Name = "InitalGlobal",
                        ValueType = (BookmarkValueType)Convert.ToInt16(item.ValueType),
                        ShowType = BookmarkShowType.Text,
                        BookmarkText = item.BookmarkText,
                        BookmarkParameter = item.BookmarkParameter,
                        BookmarkDatasource = item.BookmarkDatasource,
                        BookmarkComputings = item.BookmarkComputings,
                        BookmarkDataformat = item.Dataformat,
                        ConditionAtts = item.ConditionAtts,
                        ConditionGroup = item.ConditionGroup,
                        IsUserPlugin = item.IsUserPlugin,
                        PluginName = item.PluginName
                    };
                    value = FillTexts.newValue(bm, true);
                    // A name that is already stored is skipped without error, unlike Add, so the
                    // first value saved for a name is kept.
                    if (!GlobalValues.gDic.ContainsKey(item.Name))
                    {
                        GlobalValues.gDic.Add(item.Name, value);
                        Logger.WriteLog("保存全局变量:" + item.Name + "为" + value, "GlobalValues.SaveInital");
                    }
                }
            }
        }
        /// <summary>
        /// 检查并返回globalvalue的节点的内容
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static List<string> RegValues(string text)
        {
            List<string> lst = new List<string>();
            // The lazy pattern stops at the first "]" after "global" and then at the next "]]";
            // for "Total $[[global]Year]]" the match is "$[[global]Year]]", which the replaces
            // below reduce to "Year".
            Regex r = new Regex(@"\$\[\[global.*?\].+?\]\]");
            MatchCollection ms = r.Matches(text);
            for (int i = 0; i < ms.Count; i++)
            {
                // With no capture groups in the pattern, Groups holds only group 0, so this adds
                // the whole match with only the "$[[global]" and "]]" markers removed.
                for (int j = 0; j < ms[i].Groups.Count; j++)
                {
                    lst.Add(ms[i].Groups[j].Value.Replace("$[[global]", "").Replace("]]", ""));
                }
            }
            return lst;
        }
    }
}
