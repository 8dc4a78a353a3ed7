/*
 * Expands parameter and global-variable tokens in a string, and evaluates the result as an
 * expression when the original is a format string.
 */
using System;
using System.Collections.Generic;
using QuataRen.Engine;
using QuataRen.Data;
using System.Text.RegularExpressions;

namespace QuataRen.Utils
{
    class ToolCommon
    {
        /// <summary>
        /// Parameters are replaced before global variables, so a parameter value containing a
        /// "$[[global]name]]" token is itself expanded. Unknown names become empty strings.
        /// </summary>
        internal static string AnalysisValue(string strValue)
        {
            //先对参数解析
            string old = strValue;
            string strResult = string.Empty;
            List<string> parasList = Paras.RegParas(strValue);
            foreach (string name in parasList)
            {
                if (!Paras.List().TryGetValue(name, out strResult))
                {
                    // TryGetValue sets the out value to null on a miss, so it is reset to an empty
                    // string before Replace is called on it.
                    strResult = "";
                }
                // Doubling "$" stops the value being read as a substitution pattern: a value "$0"
                // would otherwise reinsert the matched "[name]", while "$$0" inserts "$0"
                // literally.
                strValue = Regex.Replace(strValue, Regex.Escape("[" + name + "]"), strResult.Replace("$", "$$"), RegexOptions.IgnoreCase);
            }
            //再对全局变量解析
            List<string> varList = GlobalValues.RegValues(strValue);
            foreach (string name in varList)
            {
                if (!GlobalValues.List().TryGetValue(name, out strResult))
                {
                    strResult = "";
                }
                strValue = strValue.Replace("$[[global]" + name + "]]", strResult);
            }
            // The check uses the unexpanded input, so expansion cannot turn a plain string into an
            // evaluated one.
            if (Format.IsFormatString(old))
            {
                try
                {
                    strResult = Evaluator.Eval(strValue).ToString();
                }
                catch (Exception ex)
                {
                    strResult = ex.Message;
                }
            }
            else
            {
                strResult = strValue;
            }
            return strResult;
        }
    }
}
