/*
 * Builds JScript source for EvaluatorResult by making the given expression the return value of a
 * static RuningScript method on a ScriptEvaluator class.
 */
using System;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace QuataRen.Engine
{
    public static class JavascriptValue
    {
        private const string ScriptPlaceholder = "{0}";

        public static string GetJscript(string scriptText)
        {
            string strTemplate = "class ScriptEvaluator{public static object RuningScript(statement){label=3;return " + ScriptPlaceholder + ";}}";
            // Example: "1+2" becomes "class ScriptEvaluator{public static object
            // RuningScript(statement){label=3;return 1+2;}}".
            return strTemplate.Replace(ScriptPlaceholder, scriptText);
        }
    }
}
