/*
 * Decides whether a bookmark's current value satisfies a set of conditions and works out the value
 * that should replace it. JudgeCondition fetches each condition's comparison operand from text, a
 * parameter, a data source, another bookmark or a computation. It builds an expression from the
 * old value, evaluates it with Evaluator, and then joins the per-condition booleans with their
 * logic symbols into a second expression. The replacement value comes from GelModifyValueS, which
 * calls GetDSValue for data-source values, and is left in the static ModifiedValue for the caller
 * to read after the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuataRen.Data;
using QuataRen.TemplateXml;
using DataSource = QuataRen.Data.DataSource;

namespace QuataRen.Engine
{
    static class BookmarkConditionJudge
    {
        #region 书签更新或删除判断

        /// <summary>
        /// Holds the replacement value computed by the most recent JudgeCondition call; as shared
        /// static state, each call overwrites it.
        /// </summary>
        public static string ModifiedValue = string.Empty;


        /// <summary>
        /// Precondition: conditionAtt must hold at least one condition, because compareValues[0] is
        /// read unconditionally after the loop and throws on an empty set.
        /// </summary>
        public static bool JudgeCondition(string oldValue, ConditionAtt conditionAtt, bool isNumber)
        {
            // The three arrays are parallel and indexed by j, so entry k in each belongs to the
            // k-th condition.
            bool[] isComparisonResults = new bool[conditionAtt.ConditionS.Count];//存放各个条件的比较结果
            string[] strComparisonResults = new string[conditionAtt.ConditionS.Count];//存放各个条件之间的逻辑运算符

            string[] compareValues = new string[conditionAtt.ConditionS.Count];//临时对象数组
            int j = 0;
            foreach (Condition condition in conditionAtt.ConditionS)
            {
                bool isResult = false;
                string compareValue = string.Empty;
                switch (condition.ComparisonObjectType)
                {
                    case ComparisonObjectValueType.Text:
                        compareValue = condition.ConditionText.Text;
                        break;
                    case ComparisonObjectValueType.Parameter:
                        compareValue = Utils.ToolCommon.AnalysisValue(condition.ConditionParameter.Text);
                        break;
                    case ComparisonObjectValueType.Datasource:
                        compareValue = DataSourceValue.GetFieldValue(condition.ConditionDatasource);
                        break;
                    case ComparisonObjectValueType.Bookmark:
                        // A bookmark-type operand with no bookmark name throws instead of
                        // comparing against an empty value.
                        if (string.IsNullOrEmpty(condition.ConditionBookmark.Text))
                        {
                            throw new Exception(I18n.GetText("YeRRi"));
                        }
                        compareValue = FillTexts.GetBookmarkValue(condition.ConditionBookmark.Text);
                        break;
                    case ComparisonObjectValueType.Computing:
                        compareValue = ComputingCalculator.FillComputingResult(condition.ConditionComputings);
                        break;
                }
                string expression = string.Empty;
                // An empty operand is replaced with fixed I18n text, so the built expression
                // always has a right-hand side.
                if (string.IsNullOrEmpty(compareValue))
                {
                    compareValue = I18n.GetText("dmi0JQ65");
                }
                // Only compareValues[0] is read later, where it is substituted into ModifiedValue.
                compareValues[j] = compareValue;
                // When isNumber is false the operands are wrapped in extra text from I18n before
                // evaluation instead of being joined directly.
                if (isNumber)
                {
                    // Plain concatenation: oldValue "5", Comparison ">" and operand "3" give the
                    // expression "5>3".
                    expression = oldValue + condition.Comparison + compareValue;
                }
                else
                {
                    expression = I18n.GetText("2POTmr0UKghW") + oldValue + I18n.GetText("a3Li5cnJvCjW") + condition.Comparison + I18n.GetText("53REQPPGKKtH") + compareValue + I18n.GetText("3W0eK8KEiO");
                }
                object result = Evaluator.Eval(expression);
                // Without HaveResult and with isNumber false, isResult stays false. With isNumber, the
                // numeric result counts as true only inside ResultMin..ResultMax inclusive, for
                // example 5 with range 1..10.
                if (condition.HaveResult)
                {
                    // Exceptions from Eval or from this conversion are not caught here and
                    // propagate to the caller, unlike the combination step below.
                    isResult = Convert.ToBoolean(result);
                }
                else if (isNumber)
                {
                    double number = Convert.ToDouble(result);
                    if (number >= condition.ResultMin && number <= condition.ResultMax)
                    {
                        isResult = true;
                    }
                    else
                    {
                        isResult = false;
                    }
                }

                isComparisonResults[j] = isResult;
                // The logic symbol of condition k joins result k to the result before it, so the
                // first condition's symbol is never read.
                strComparisonResults[j] = condition.LogicSymbol;
                j++;
            }
            bool isMatch = false;
            int i, loopTo;
            string logicExpression;
            if (isComparisonResults.Length == 1)
            {
                // A single condition is taken directly, without a second evaluation.
                isMatch = isComparisonResults[0];
            }
            else
            {
                logicExpression = string.Empty;
                loopTo = isComparisonResults.Length - 1;
                for (i = 0; i <= loopTo; i++)
                {
                    if (i > 0)
                    {
                        // A lowercased symbol equal to the I18n text selects one connector, and
                        // any other symbol selects the other. Three results true, false, true
                        // produce "true", connector, "false", connector, "true".
                        if (strComparisonResults[i].ToLower() == I18n.GetText("2lUKwee2WVtyPHGwP"))
                        {
                            logicExpression += I18n.GetText("C2Zu796JTg");
                        }
                        else
                        {
                            logicExpression += I18n.GetText("1a7Q8LddKV");
                        }
                    }
                    logicExpression += isComparisonResults[i].ToString().ToLower();
                }
                if (!string.IsNullOrEmpty(logicExpression))
                {
                    try
                    {
                        // If the combined expression fails to evaluate or convert, isMatch stays
                        // false.
                        isMatch = Convert.ToBoolean(Evaluator.Eval(logicExpression));
                    }
                    catch
                    {
                    }
                }
            }
            // ModifiedValue is built whether or not the conditions matched, so callers must check
            // the return value before using it.
            ModifiedValue = GelModifyValueS(conditionAtt, oldValue);
            ModifiedValue = ModifiedValue.Replace(I18n.GetText("Gs60m801Q6"), compareValues[0]);
            if (conditionAtt.NewValue.ValueType == BookmarkValueType.Parameter)
            {
                if (ModifiedValue.IndexOf(I18n.GetText("50ING5yQtGTt")) != -1)//判断是否包含参数值
                {
                    ModifiedValue = ModifiedValue.Replace(I18n.GetText("c3uo408W7OJo"), oldValue);
                }
                ModifiedValue = Utils.ToolCommon.AnalysisValue(ModifiedValue);
                // With IsFillCurValue true and a Parameter type, GelModifyValueS returns the
                // analyzed string passed in, so this call leaves ModifiedValue unchanged.
                ModifiedValue = GelModifyValueS(conditionAtt, ModifiedValue, true);
            }
            else if (conditionAtt.NewValue.ValueType == BookmarkValueType.Text)
            {
                if (ModifiedValue.IndexOf(I18n.GetText("KEx10X7p9L4ZiX")) != -1)
                {
                    // When a non-empty current-value format is set, the old value is first placed
                    // into that format and analyzed. Only the local copy used for the replacement
                    // below changes.
                    if (conditionAtt.NewValue.IsFillCurValue && conditionAtt.NewValue.CurValueFormat.Length > 0)//如果被更新书签值中填充当前值
                    {
                        oldValue = Utils.ToolCommon.AnalysisValue(conditionAtt.NewValue.CurValueFormat.Replace(I18n.GetText("66ipmh8SIM8AAB"), oldValue));
                    }
                    ModifiedValue = ModifiedValue.Replace(I18n.GetText("fof63251NkKy"), oldValue);
                }
            }
            return isMatch;
        }


        /// <summary>
        /// Picks the raw new value by type: the literal text, the parameter text (or the passed-in
        /// value when IsFillCurValue is true), or a data-source value. The result is an empty
        /// string when NewValue is null or its type matches no case.
        /// </summary>
        private static string GelModifyValueS(ConditionAtt conditionAtt, string oldValue, bool IsFillCurValue = false)
        {
            string newValue = string.Empty;
            if (conditionAtt.NewValue != null)
            {
                switch (conditionAtt.NewValue.ValueType)
                {
                    case BookmarkValueType.Text:
                        {
                            newValue = conditionAtt.NewValue.Text.Text;
                            break;
                        }

                    case BookmarkValueType.Parameter:
                        {
                            if (IsFillCurValue)
                            {
                                newValue = oldValue;
                            }
                            else
                            {
                                newValue = conditionAtt.NewValue.Parameter.Text;
                            }
                            break;
                        }

                    case BookmarkValueType.Datasource:
                        {
                            newValue = GetDSValue(conditionAtt.NewValue.Datasource);
                            break;
                        }
                }
            }
            return newValue;
        }
        #endregion

        #region 获取数据源的值
        /// <summary>
        /// 获取数据源的值
        /// </summary>
        /// <param name="DatasourceValue">数据源</param>
        /// <returns></returns>
        private static string GetDSValue(BookmarkDatasource DatasourceValue)
        {
            string value = string.Empty;
            DataTable DSTable = new DataTable();
            // A miss in TryGetValue overwrites DSTable with null, replacing the empty table
            // created above and triggering the exception on the next line.
            DataSource.List().TryGetValue(DatasourceValue.SourceName, out DSTable);

            if (DSTable == null) { throw new Exception(I18n.GetText("BFg85CiA8T") + DatasourceValue.SourceName); }//检查是否含有指定的数据源
            if (DSTable.Rows.Count > 0)
            {
                // Order of precedence: a named filter group first, then an explicit filter list,
                // and only then the unfiltered table.
                if (DatasourceValue.FilterGroupName.Length > 0)
                {//使用过滤组
                    value = ListCalculator.GetGroupListValue(ListType.Value, DSTable, DatasourceValue.FieldName, DatasourceValue.FilterGroupName);
                }
                else if (DatasourceValue.Filters.FilterS.Count > 0)
                {//使用过滤器
                    value = ListCalculator.GetListValue(ListType.Value, DSTable, DatasourceValue.FieldName, DatasourceValue.Filters.FilterS);
                }
                else
                {
                    // Without filters the table must have exactly one row; more rows throw, so the
                    // loop below runs at most once.
                    if (DSTable.Rows.Count > 1) { throw new Exception(I18n.GetText("3gNJ6rR8k3bErlk1Bk")); }
                    foreach (DataRow drItem in DSTable.Rows)
                    {
                        value += drItem[DatasourceValue.FieldName].ToString() + I18n.GetText("2mh2Zt7n4oNo");
                    }
                    // The text appended after the field is removed again when the last character
                    // equals the I18n text compared here.
                    if (value.Length > 0 && value.Substring(value.Length - 1, 1) == I18n.GetText("RiNp7858ndVu"))
                    {
                        value = value.Substring(0, value.Length - 1);
                    }
                }
            }
            if (string.IsNullOrEmpty(value))
            {
                // No rows or an empty field value both fall back to fixed I18n text, so the result
                // is never empty.
                value = I18n.GetText("PiOnNE34");
            }
            return value;
        }

        #endregion

    }
}
