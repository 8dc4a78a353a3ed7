/*
 * Compiles caller-supplied JScript source into an in-memory assembly, once per instance, and runs
 * its RuningScript method through late binding. The source must declare a class named
 * ScriptEvaluator with a RuningScript method, which is the shape JavascriptValue.GetJscript
 * produces. Each EvalResult call passes one string to that method and returns the result as an
 * object.
 */
using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Data.SqlClient;
using System.Web;

namespace QuataRen.Engine
{
    public class EvaluatorResult
    {
        private object _evaluator = null;
        private Type _evaluatorType = null;

        /// <summary>
        /// All compilation cost is paid here, so one instance can be reused for repeated EvalResult
        /// calls against the same script.
        /// </summary>
        public EvaluatorResult(string strJavascript)
        {
            //动态编译一个后期绑定支持类，
            var cp = new Microsoft.JScript.JScriptCodeProvider();

            var cpar = new System.CodeDom.Compiler.CompilerParameters();
            cpar.GenerateInMemory = true;
            var cr = cp.CompileAssemblyFromSource(cpar, strJavascript);
            var evaluatorAssembly = cr.CompiledAssembly;


            _evaluatorType = evaluatorAssembly.GetType("ScriptEvaluator");
            _evaluator = Activator.CreateInstance(_evaluatorType);
        }

        
        public object EvalResult(string statement)
        {
            try
            {
                BindingFlags bf = BindingFlags.InvokeMethod;
                // Any exception raised by the invoked method is caught and rethrown below with the
                // statement in the message.
                return _evaluatorType.InvokeMember("RuningScript", bf, null, _evaluator, new object[] { statement });
            }
            catch (Exception)
            {
                throw new Exception("公式:" + statement + " 解析出错,或解析语句类型不匹配 \n" + "(只能解析String,Int,Float,Bool类型)支持转换函数如:friendlyPrice(2000)-分析模板使用的元素：");
            }
        }
    }
}
