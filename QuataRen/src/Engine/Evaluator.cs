/*
 * Evaluates expression strings at run time by compiling a small JScript class in memory and
 * calling its Eval method through late binding. The compile happens once, in the static
 * constructor, and the resulting type and instance are shared by every caller. Any exception
 * raised during a call is replaced by a plain Exception whose message includes the statement text.
 */
using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Data.SqlClient;
using System.Web;

namespace QuataRen.Engine
{
    public static class Evaluator
    {
        private static object _evaluator = null;

        private static Type _evaluatorType = null;

        private static readonly string jscriptEvaluatorText =
            "class ScriptEvaluator{" +
            "public static object Eval(statement){label=3;return eval(statement);}" +
            "}";

        /// <summary>
        /// Runs once, before the first use of Eval. GetType looks the class up by the name declared
        /// in jscriptEvaluatorText, so the two names must stay identical.
        /// </summary>
        static Evaluator()
        {
            //动态编译一个后期绑定支持类，
            var cp = new Microsoft.JScript.JScriptCodeProvider();

            var cpar = new System.CodeDom.Compiler.CompilerParameters();
            cpar.GenerateInMemory = true;
            var cr = cp.CompileAssemblyFromSource(cpar, jscriptEvaluatorText);
            var evaluatorAssembly = cr.CompiledAssembly;


            _evaluatorType = evaluatorAssembly.GetType("ScriptEvaluator");
            _evaluator = Activator.CreateInstance(_evaluatorType);
        }

        
        public static object Eval(string statement)
        {
            try
            {
                BindingFlags bf = BindingFlags.InvokeMethod;
                // The member name "Eval" must match the method in jscriptEvaluatorText. The
                // statement is passed as its only argument, and the result comes back as an
                // untyped object.
                return _evaluatorType.InvokeMember("Eval", bf, null, _evaluator, new object[] { statement });
            }
            catch (Exception)
            {
                // No inner exception is attached, so callers see only this message with the
                // failing statement embedded in it.
                throw new Exception("公式:" + statement + " 解析出错,或解析语句类型不匹配 \n" + "(只能解析String,Int,Float,Bool类型)支持转换函数如:friendlyPrice(2000)-分析模板使用的元素：");
            }
        }
    }
}
