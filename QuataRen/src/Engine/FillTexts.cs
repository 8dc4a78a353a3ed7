/*
 * Builds the text for one template bookmark from its configured value type: literal text, a
 * parameter expression, another bookmark, a data-source field or data plugin, a computation, or a
 * global value. newValue then applies conditions, an optional arithmetic step, number or date
 * formatting and an optional format plugin or script, and caches the first result per bookmark
 * name in Registry.NameRegistry. GetBookmarkValue serves references between bookmarks: it reads
 * that cache or computes the bookmark through newValue, and uses ResolvingBookmarks to stop
 * reference loops. TemplateConfig must be set before conditions or references are resolved. Most
 * failures do not throw; they put a message into the returned text and set IsFillSuccess to false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;

namespace QuataRen.Engine
{
    /// <summary>
    /// 根据模板书签配置生成填充文本
    /// </summary>
    public static class FillTexts
    {
        /// <summary>
        /// Read by newValue for the global condition switch and named condition groups, and by
        /// GetBookmarkValue to find bookmarks by name. With conditions on, newValue reads it
        /// without a null check, so it must be set first.
        /// </summary>
        internal static TemplateXml.Config TemplateConfig;
        /// <summary>
        /// This code only ever sets the flag to false. A failure leaves a message in the text
        /// instead of throwing, and this flag is how the failure shows.
        /// </summary>
        internal static bool IsFillSuccess = false;
        /// <summary>
        /// Bookmarks that GetBookmarkValue is computing now; one met again refers back to itself.
        /// </summary>
        private static readonly HashSet<string> ResolvingBookmarks = new HashSet<string>();

        /// <summary>
        /// 根据书签生成文本结果
        /// </summary>
        /// <param name="xmlBookMarkNode">xml中来自template.xml中的书签节点</param>
        /// <param name="IsApplyCondition">是否应用条件</param>
        /// <returns>文本结果</returns>
        public static string newValue(TemplateXml.Bookmark xmlBookMarkNode, bool IsApplyCondition)
        {
            // Cleared only for Computing bookmarks marked OnlyShowComputing. It skips formatting
            // and the format plugin, but not the arithmetic step or caching.
            bool IsApplyComputing = true;
            // A value type not matched below leaves this empty string to go through conditions and
            // formatting.
            string text = string.Empty;
            switch (xmlBookMarkNode.ValueType)
            {
                case TemplateXml.BookmarkValueType.Text:
                    text = xmlBookMarkNode.BookmarkText.Text;
                    break;

                case TemplateXml.BookmarkValueType.Parameter:
                    {
                        string strParasValue;
                        string strParameter = xmlBookMarkNode.BookmarkParameter.Text;
                        // The unsubstituted text is kept because the later check for whether to
                        // evaluate looks at the original, not the substituted, expression.
                        string parameter = strParameter;
                        // Parameter names are written in the text as [name]. A name with no value
                        // is replaced by an empty string rather than left in place.
                        List<string> parasList = Data.Paras.RegParas(strParameter);
                        foreach (string strParaName in parasList)
                        {

                            bool bHasParameter = Data.Paras.List().TryGetValue(strParaName, out strParasValue);
                            if (!bHasParameter)
                            {
                                strParasValue = "";
                            }
                            // The name is escaped to match literally and case-insensitively. "$"
                            // in the value is doubled because Regex.Replace reads "$" as a group
                            // reference. For example, "[Qty]*2" with Qty = "5" becomes "5*2".
                            strParameter = Regex.Replace(strParameter, Regex.Escape("[" + strParaName + "]"), strParasValue.Replace("$", "$$"), RegexOptions.IgnoreCase);
                        }

                        // Global values are substituted after parameters. Any $[[global]name]] that a
                        // parameter value brings into the text is expanded as well.
                        List<string> gvariableList = Data.GlobalValues.RegValues(strParameter);
                        foreach (string valueName in gvariableList)
                        {
                            bool bHasVariable = Data.GlobalValues.List().TryGetValue(valueName, out strParasValue);
                            if (!bHasVariable) strParasValue = "";
                            // Unlike the parameter step, this is a plain, case-sensitive string
                            // replace.
                            strParameter = strParameter.Replace("$[[global]" + valueName + "]]", strParasValue);
                        }

                        // If the original text is a format string, the substituted text is
                        // evaluated as an expression. An evaluation error becomes the text, and
                        // the fill is flagged as failed.
                        if (Format.IsFormatString(parameter))
                        {
                            try
                            {
                                text = Evaluator.Eval(strParameter).ToString();
                            }
                            catch (Exception ex)
                            {
                                IsFillSuccess = false;
                                text = ex.Message;
                            }
                        }
                        else
                        {
                            text = strParameter;
                        }

                        break;
                    }
                case TemplateXml.BookmarkValueType.Bookmark:
                    // A direct self-reference is rejected here. The referenced bookmark is
                    // resolved through GetBookmarkValue, which may compute it now and rejects a
                    // longer loop of references.
                    if (xmlBookMarkNode.BookmarkBookmark.Text == "" || xmlBookMarkNode.BookmarkBookmark.Text == xmlBookMarkNode.Name)
                    {
                        throw new Exception("书签:" + xmlBookMarkNode.Name + " 标记错误，不能引用自己，请检查配置");
                    }
                    text = GetBookmarkValue(xmlBookMarkNode.BookmarkBookmark.Text);
                    break;

                case TemplateXml.BookmarkValueType.Datasource:
                    {
                        // A plain data-source bookmark needs both a source name and a field name,
                        // and throws otherwise. Plugin data sources are handled below.
                        if (!xmlBookMarkNode.IsUserPlugin)
                        {
                            if (string.IsNullOrEmpty(xmlBookMarkNode.BookmarkDatasource.SourceName) || string.IsNullOrEmpty(xmlBookMarkNode.BookmarkDatasource.FieldName))
                            {
                                throw new Exception("书签:" + xmlBookMarkNode.Name + "，数据源名称或字段名称不能为空");
                            }
                            text = DataSourceValue.GetFieldValue(xmlBookMarkNode);
                        }

                        else if (!UserConfig.Reg.IsRegSucess)
                        {
                            // Plugin data sources need a registered user. Otherwise a message is
                            // returned as the text, not thrown.
                            IsFillSuccess = false;
                            text = "未注册用户，您不能使用插件功能";
                        }
                        else
                        {
                            object objUserPlugin;
                            // Data plugins come from Data.Plugins.DataList, while format plugins
                            // later come from Data.Plugins.List.
                            Data.Plugins.DataList().TryGetValue(
                                    xmlBookMarkNode.PluginName, out objUserPlugin);

                            if (objUserPlugin == null)
                            {
                                text = "插件名[" + xmlBookMarkNode.PluginName + "]不存在";
                                IsFillSuccess = false;
                            }
                            else
                            {
                                try
                                {
                                    DataTable pluginSource = new DataTable();
                                    // TryGetValue overwrites the new table and sets it to null
                                    // when the name is missing, which the next check catches.
                                    Data.DataSource.List().TryGetValue(xmlBookMarkNode.BookmarkDatasource.SourceName, out pluginSource);

                                    if (pluginSource == null)
                                    {
                                        throw new Exception("数据源：" + xmlBookMarkNode.BookmarkDatasource.SourceName +
                                                            "不存在，请检查数据源名称中是否有空格，或数据源名称引用是否正确");
                                    }
                                    Type pluginType = objUserPlugin.GetType();
                                    // GetValue is found by name through reflection. It gets all
                                    // data sources, the chosen table, the bookmark name and the
                                    // parameter list, and must return a Hashtable whose key 0
                                    // holds a success flag and key 1 the value or error message.
                                    MethodInfo methodGetPluginValue = pluginType.GetMethod("GetValue");

                                    object[] Para = new object[4];
                                    Para[0] = Data.DataSource.List();
                                    Para[1] = pluginSource;
                                    Para[2] = xmlBookMarkNode.Name;
                                    Para[3] = Data.Paras.List();

                                    Hashtable returnHashtable;
                                    returnHashtable = (Hashtable)methodGetPluginValue.Invoke(objUserPlugin, Para);
                                    methodGetPluginValue = null;
                                    // The Hashtable keys are the boxed integers 0 and 1, not
                                    // positions.
                                    if (Convert.ToBoolean(returnHashtable[0]))
                                    {
                                        text = returnHashtable[1].ToString();
                                    }
                                    else
                                    {
                                        text = "插件运行失败，错误信息：" + returnHashtable[1].ToString();
                                        IsFillSuccess = false;
                                    }
                                }
                                catch (Exception exception)
                                {
                                    // Any failure in this block ends here: a missing source, a
                                    // missing GetValue, a wrong return type, or an exception from
                                    // the plugin. An exception thrown inside the plugin reaches
                                    // here wrapped by Invoke, so its message is the wrapper's.
                                    text =
                                        "插件运行失败,插件名：" + xmlBookMarkNode.PluginName +
                                        "；错误信息：" + exception.Message + "；请检查插件的XML配置文件";
                                    IsFillSuccess = false;
                                }
                            }

                        }

                        break;
                    }

                case TemplateXml.BookmarkValueType.Computing:
                    // A Computing bookmark needs an operator string and throws without one.
                    if (xmlBookMarkNode.BookmarkComputings == null || string.IsNullOrEmpty(xmlBookMarkNode.BookmarkComputings.OperatorString))
                    {
                        throw new Exception("书签:" + xmlBookMarkNode.Name + "，计算节点不能为空");
                    }
                    text = AnalyCalValue.CalValue(xmlBookMarkNode.BookmarkComputings);
                    // A result that still holds "<cal" is logged as a faulty formula but still
                    // used as the text.
                    if (text.IndexOf("<cal") != -1)
                    {
                        TaltaNix.Logger.WriteLog(xmlBookMarkNode.Name + " 计算公式有误：" + text, "FillTexts错误");
                    }
                    if (xmlBookMarkNode.BookmarkComputings.OnlyShowComputing)
                    {
                        IsApplyComputing = false; //计算结果不再进行数值格式的操作
                    }
                    break;

                case TemplateXml.BookmarkValueType.GlobalValue:
                    if (string.IsNullOrEmpty(xmlBookMarkNode.BookmarkGlobalValue.Text))
                    {
                        throw new Exception("书签:" + xmlBookMarkNode.Name + "，全局变量不能为空");
                    }
                    // When the name is missing, TryGetValue sets text to null. Later steps that
                    // test IsNullOrEmpty treat that as empty.
                    Data.GlobalValues.List().TryGetValue(xmlBookMarkNode.BookmarkGlobalValue.Text, out text);
                    break;
            }

            // GetBookmarkValue passes false, so referenced bookmarks are computed without
            // conditions. The template can also turn conditions off for every bookmark.
            if (IsApplyCondition && !TemplateConfig.Defindeds.DefindedS.NotUseCondition.Enable)
            {
                // A named condition group, looked up in TemplateConfig, takes the place of the
                // bookmark's own conditions. In both branches the first condition that matches
                // wins, and its replacement is read from BookmarkConditionJudge.ModifiedValue.
                if (xmlBookMarkNode.ConditionGroup.Length > 0)
                {
                    TemplateXml.ConditionGroup conditionGroup = TemplateConfig.ConditionGroups.ConditionGroupS[
                        xmlBookMarkNode.ConditionGroup];
                    foreach (TemplateXml.ConditionAtt conditionAtt in conditionGroup.ConditionAttS)
                    {
                        bool isNumber = IsInputNumber(text);
                        if (BookmarkConditionJudge.JudgeCondition(text, conditionAtt, isNumber))
                        {
                            text = BookmarkConditionJudge.ModifiedValue;
                            break;
                        }
                    }
                }
                else
                {
                    foreach (TemplateXml.ConditionAtt conditionAtt in xmlBookMarkNode.ConditionAtts.ConditionAttS)
                    {
                        bool isNumber = IsInputNumber(text);
                        if (BookmarkConditionJudge.JudgeCondition(text, conditionAtt, isNumber))
                        {
                            text = BookmarkConditionJudge.ModifiedValue;
                            break;
                        }
                    }
                }
            }


            {
                // Plugin data-source bookmarks skip everything below, including caching, so
                // GetBookmarkValue recomputes them on every reference.
                if (!xmlBookMarkNode.IsUserPlugin)
                {
                    // This arithmetic step is separate from the Computing value type and applies
                    // to any non-plugin bookmark that has IsComputing set.
                    if (xmlBookMarkNode.IsComputing)
                    {
                        // An empty operand and an empty text both count as 0. For example, text
                        // "12", operator "*" and operand "3" give "12*3", which evaluates to 36.
                        if (string.IsNullOrEmpty(xmlBookMarkNode.BookmarkComputing.Operator))
                        {
                            // A missing operator throws instead of being reported in the text.
                            throw new Exception("书签:" + xmlBookMarkNode.Name + "，运算符不能为空");
                        }
                        var operand = AnalyCalValue.GetOperandValue(xmlBookMarkNode.BookmarkComputing);
                        if (string.IsNullOrEmpty(operand))
                        {
                            operand = "0";
                        }
                        if (string.IsNullOrEmpty(text))
                        {
                            text = "0";
                        }

                        if (Convert.ToDouble(operand) == 0 &&
                            xmlBookMarkNode.BookmarkComputing.Operator == "/")
                        {
                            text = "除零结果";
                        }
                        else
                        {
                            var expString = text + xmlBookMarkNode.BookmarkComputing.Operator + operand;
                            text = Evaluator.Eval(expString).ToString();
                        }
                    }

                    // A text equal to the marker tested here is left unformatted, as are
                    // OnlyShowComputing results.
                    if (IsApplyComputing && text != "已过滤")
                    {
                        // Formatting runs first, so a format plugin or script receives the already
                        // formatted text.
                        text = GetFormatValue(xmlBookMarkNode, text);
                        if (xmlBookMarkNode.BookmarkDataformat.IsUserPlug)
                        {
                            if (!UserConfig.Reg.IsRegSucess)
                            {
                                IsFillSuccess = false;
                                text = "未注册用户，您不能使用插件功能";
                            }
                            else
                            {
                                string strPluginName = xmlBookMarkNode.BookmarkDataformat.PlugName.Text;
                                // A plugin name takes precedence. The script runs only when no
                                // plugin name is set.
                                if (strPluginName.Length > 0)
                                {
                                    object objUserPlugin;
                                    Data.Plugins.List().TryGetValue(strPluginName, out objUserPlugin);

                                    if (objUserPlugin == null)
                                    {
                                        text = "插件名[" + strPluginName + "]不存在";
                                        IsFillSuccess = false;
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // The format plugin turns the formatted text into the
                                            // final text. Any exception becomes a message that
                                            // includes the unconverted text.
                                            text = PluginValue.GetResult(objUserPlugin, text);
                                        }
                                        catch (Exception exception)
                                        {
                                            text =
                                                "插件运行失败,插件名：" + xmlBookMarkNode.BookmarkDataformat.PlugName.Text +
                                                "；错误信息：" + exception.Message + "；结果转换失败：" + text + "请检查插件的XML配置文件";
                                            IsFillSuccess = false;
                                        }
                                    }
                                }
                                else
                                {
                                    if (xmlBookMarkNode.BookmarkDataformat.ScriptCode.Text.Length > 0)
                                    {
                                        #region 执行脚本

                                        var codeString = xmlBookMarkNode.BookmarkDataformat.ScriptCode.Text;

                                        try
                                        {
                                            // The script code is wrapped by
                                            // JavascriptValue.GetJscript and run with the current
                                            // text as input. Any failure is replaced by a fixed
                                            // message.
                                            var jsProgram = new EvaluatorResult(
                                                JavascriptValue.GetJscript(codeString));
                                            text = jsProgram.EvalResult(text).ToString();
                                        }
                                        catch (Exception)
                                        {
                                            text = "脚本代码配置格式有误，请参考101页格式范例！";
                                            IsFillSuccess = false;
                                        }

                                        #endregion
                                    }
                                }
                            }
                        }
                    }

                    // Only the first value registered for a name is kept. A value first cached
                    // with conditions off stays cached when the bookmark is later computed with
                    // conditions on, though this call still returns the new text.
                    if (!Registry.NameRegistry.GetEntries().ContainsKey(xmlBookMarkNode.Name))
                    {
                        Registry.NameRegistry.Register(xmlBookMarkNode.Name, text);
                    }
                }
            }
            return text;
        }

        /// <summary>
        /// Number and Percentage texts are parsed and formatted with the configured format string,
        /// and Date texts likewise. Other types, and texts that fail to parse, come back unchanged.
        /// </summary>
        private static string GetFormatValue(TemplateXml.Bookmark xmlNode, string text)
        {
            switch (xmlNode.BookmarkDataformat.DataFormatType)
            {
                case TemplateXml.DataFormatType.Number:
                case TemplateXml.DataFormatType.Percentage:
                    if (string.IsNullOrEmpty(text))
                    {
                        // An empty number becomes "0", so it is formatted as zero, not left blank.
                        text = "0";
                    }
                    try
                    {
                        // double.MinValue marks a failed parse, which leaves the text as it was.
                        // For example, "1234.5" with format "0.00" gives "1234.50".
                        double number = double.MinValue;
                        try
                        {
                            number = Convert.ToDouble(text);
                        }
                        catch (Exception)
                        {
                        }

                        if (number != double.MinValue)
                        {
                            text = number.ToString(xmlNode.BookmarkDataformat.FormatString.Text);
                        }
                    }
                    catch
                    {
                    }

                    break;

                case TemplateXml.DataFormatType.Date:
                    {
                        try
                        {
                            DateTime date = Convert.ToDateTime(text);
                            // Dates before 1902, such as a default DateTime of year 1, are blanked
                            // instead of printed.
                            if (date.Year < 1902)
                            {
                                text = "";
                            }
                            else
                            {
                                text = date.ToString(xmlNode.BookmarkDataformat.FormatString.Text);
                            }
                        }
                        catch (Exception)
                        {
                        }

                        break;
                    }
            }

            return text;
        }

        private static bool IsInputNumber(string inputStr)
        {
            bool result = false;
            try
            {
                Convert.ToDouble(inputStr);
                result = true;
            }
            catch
            {
            }
            return result;
        }


        /// <summary>
        /// A cached value is returned first. Otherwise the bookmark is computed from the template
        /// with conditions off, and that computation caches the result when the bookmark is not a
        /// plugin. The result is an empty string when the key is not cached and no template
        /// configuration is set. A bookmark whose computation comes back to itself throws.
        /// </summary>
        internal static string GetBookmarkValue(string key)
        {
            string value = string.Empty;
            if (!Registry.NameRegistry.GetEntries()
                .ContainsKey(key))
            {
                if (TemplateConfig != null)
                {
                    // The bookmark is found by name in the template's bookmark collection.
                    TemplateXml.Bookmark template =
                        TemplateConfig.Bookmarks.BookmarkS[key];
                    if (template != null)
                    {
                        // Add fails when the key is already being computed. For example, if A
                        // refers to B and B refers to A, resolving A adds A, then B, then meets A
                        // again and throws.
                        if (!ResolvingBookmarks.Add(key))
                        {
                            throw new Exception("书签:" + key + " 标记错误，引用形成循环，请检查配置");
                        }
                        try
                        {
                            // Conditions are off for referenced bookmarks. The cache entry, if
                            // any, is written inside newValue.
                            return newValue(template, false);
                        }
                        finally
                        {
                            // Removing the key even when an exception occurs keeps the set empty
                            // for later fills.
                            ResolvingBookmarks.Remove(key);
                        }
                    }
                }
            }
            else
            {
                // A cached value is returned without recomputing, whichever call cached it first.
                Registry.NameRegistry.GetEntries()
                    .TryGetValue(key, out value);
            }
            return value;
        }
    }
}
