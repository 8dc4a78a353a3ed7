// Stands in for Microsoft.JScript.JScriptCodeProvider (JScript .NET, the "jscript" CodeDom language of
// the Windows .NET Framework), which Mono does not have. CompileAssemblyFromSource reads the classes of a
// JScript source, e.g. "class C{public static object Eval(statement){label=3;return eval(statement);}}",
// and emits an in-memory assembly with the same type and method names; each method runs its JavaScript
// body through Jint.
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using Jint;

namespace Microsoft.JScript
{
    public class JScriptCodeProvider : CodeDomProvider
    {
        private const string ScriptFunctionName = "__jscriptMethod";

        private static int assemblyCount = 0;

        [Obsolete]
        public override ICodeGenerator CreateGenerator()
        {
            // The .NET Framework class returns a working code generator here, whereas this stub
            // always throws.
            throw new NotSupportedException("JScriptCodeProvider only compiles from source.");
        }

        [Obsolete]
        public override ICodeCompiler CreateCompiler()
        {
            throw new NotSupportedException("JScriptCodeProvider only compiles from source.");
        }

        public override CompilerResults CompileAssemblyFromSource(CompilerParameters options, params string[] sources)
        {
            // Only TempFiles of the options is used. The assembly is always built in memory and
            // never written to OutputAssembly, unlike the .NET Framework compiler.
            CompilerResults results = new CompilerResults(options.TempFiles);
            string name = "JScriptAssembly" + Interlocked.Increment(ref assemblyCount);
            AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Run);
            ModuleBuilder module = assembly.DefineDynamicModule(name);
            Dictionary<TypeBuilder, List<Action<Type>>> classes = new Dictionary<TypeBuilder, List<Action<Type>>>();

            foreach (string source in sources)
            {
                try
                {
                    int pos = 0;
                    SkipSpace(source, ref pos);
                    while (pos < source.Length)
                    {
                        List<Action<Type>> bindings = new List<Action<Type>>();
                        classes.Add(ReadClass(source, ref pos, module, bindings), bindings);
                        SkipSpace(source, ref pos);
                    }
                }
                catch (Exception e)
                {
                    // Errors carry no file, line or column, and always the code JS1002, unlike the
                    // real compiler's located diagnostics.
                    results.Errors.Add(new CompilerError(string.Empty, 0, 0, "JS1002", e.Message));
                }
            }
            if (results.Errors.HasErrors)
            {
                return results;
            }

            foreach (KeyValuePair<TypeBuilder, List<Action<Type>>> pair in classes)
            {
                Type created = pair.Key.CreateType();
                foreach (Action<Type> bind in pair.Value)
                {
                    bind(created);
                }
            }
            results.CompiledAssembly = assembly;
            return results;
        }

        // class NAME { members } ; each member: modifiers [function] [returnType] NAME(params) [: Type] { body }
        private static TypeBuilder ReadClass(string source, ref int pos, ModuleBuilder module, List<Action<Type>> bindings)
        {
            string header = ReadUntil(source, ref pos, '{');
            string[] words = header.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int classAt = Array.IndexOf(words, "class");
            if (classAt < 0 || classAt + 1 >= words.Length)
            {
                throw new Exception("Class definition expected: " + header);
            }
            TypeBuilder type = module.DefineType(words[classAt + 1], TypeAttributes.Public | TypeAttributes.Class);
            type.DefineDefaultConstructor(MethodAttributes.Public);
            pos++;

            SkipSpace(source, ref pos);
            while (pos < source.Length && source[pos] != '}')
            {
                string memberHeader = ReadUntil(source, ref pos, '(');
                string[] memberWords = memberHeader.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (memberWords.Length == 0)
                {
                    throw new Exception("Method name expected in class " + type.Name);
                }
                string methodName = memberWords[memberWords.Length - 1];
                pos++;
                string paramText = ReadUntil(source, ref pos, ')');
                pos++;
                ReadUntil(source, ref pos, '{');
                int bodyStart = pos + 1;
                SkipBlock(source, ref pos);
                string body = source.Substring(bodyStart, pos - 1 - bodyStart);

                List<string> paramNames = new List<string>();
                foreach (string param in paramText.Split(','))
                {
                    // Type annotations are dropped: every parameter and return value is object
                    // here, whereas JScript .NET compiles the declared types.
                    string declared = param.Split(':')[0].Trim();
                    if (declared.Length > 0)
                    {
                        string[] parts = declared.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        paramNames.Add(parts[parts.Length - 1]);
                    }
                }
                bindings.Add(DefineMethod(type, methodName, paramNames.ToArray(), body));
                SkipSpace(source, ref pos);
            }
            if (pos >= source.Length)
            {
                throw new Exception("'}' expected at the end of class " + type.Name);
            }
            pos++;
            return type;
        }

        // The method hands its arguments to a delegate held in a static field of the type; the delegate
        // calls the JavaScript function in a Jint engine made (and so syntax-checked) here.
        private static Action<Type> DefineMethod(TypeBuilder type, string methodName, string[] paramNames, string body)
        {
            Engine engine = new Engine();
            engine.Execute("function " + ScriptFunctionName + "(" + string.Join(",", paramNames) + "){" + body + "\n}");
            Func<object[], object> run = delegate (object[] args)
            {
                lock (engine)
                {
                    return ToClrValue(engine.Invoke(ScriptFunctionName, args).ToObject());
                }
            };

            string fieldName = "<script>" + methodName;
            FieldBuilder field = type.DefineField(fieldName, typeof(Func<object[], object>), FieldAttributes.Private | FieldAttributes.Static);
            Type[] paramTypes = new Type[paramNames.Length];
            for (int i = 0; i < paramTypes.Length; i++)
            {
                paramTypes[i] = typeof(object);
            }
            MethodBuilder method = type.DefineMethod(methodName, MethodAttributes.Public | MethodAttributes.Static, typeof(object), paramTypes);
            for (int i = 0; i < paramNames.Length; i++)
            {
                method.DefineParameter(i + 1, ParameterAttributes.None, paramNames[i]);
            }
            ILGenerator il = method.GetILGenerator();
            il.Emit(OpCodes.Ldsfld, field);
            il.Emit(OpCodes.Ldc_I4, paramNames.Length);
            il.Emit(OpCodes.Newarr, typeof(object));
            for (int i = 0; i < paramNames.Length; i++)
            {
                il.Emit(OpCodes.Dup);
                il.Emit(OpCodes.Ldc_I4, i);
                il.Emit(OpCodes.Ldarg, i);
                il.Emit(OpCodes.Stelem_Ref);
            }
            il.Emit(OpCodes.Callvirt, typeof(Func<object[], object>).GetMethod("Invoke"));
            il.Emit(OpCodes.Ret);

            return delegate (Type created)
            {
                created.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, run);
            };
        }

        // JScript .NET gives whole numbers as int; Jint gives every number as double.
        private static object ToClrValue(object value)
        {
            if (value is double)
            {
                double number = (double)value;
                if (number == Math.Floor(number) && number >= int.MinValue && number <= int.MaxValue)
                {
                    return (int)number;
                }
            }
            return value;
        }

        private static void SkipSpace(string source, ref int pos)
        {
            while (pos < source.Length && (char.IsWhiteSpace(source[pos]) || source[pos] == ';'))
            {
                pos++;
            }
        }

        private static string ReadUntil(string source, ref int pos, char stop)
        {
            int start = pos;
            while (pos < source.Length && source[pos] != stop)
            {
                pos++;
            }
            if (pos >= source.Length)
            {
                throw new Exception("'" + stop + "' expected");
            }
            return source.Substring(start, pos - start);
        }

        // From the '{' at pos to just past its matching '}', passing over string literals and comments.
        private static void SkipBlock(string source, ref int pos)
        {
            int depth = 0;
            while (pos < source.Length)
            {
                char c = source[pos];
                if (c == '"' || c == '\'')
                {
                    pos++;
                    while (pos < source.Length && source[pos] != c)
                    {
                        pos += source[pos] == '\\' ? 2 : 1;
                    }
                }
                else if (c == '/' && pos + 1 < source.Length && source[pos + 1] == '/')
                {
                    while (pos < source.Length && source[pos] != '\n')
                    {
                        pos++;
                    }
                }
                else if (c == '/' && pos + 1 < source.Length && source[pos + 1] == '*')
                {
                    int end = source.IndexOf("*/", pos + 2);
                    pos = end < 0 ? source.Length : end + 1;
                }
                else if (c == '{')
                {
                    depth++;
                }
                else if (c == '}')
                {
                    depth--;
                    if (depth == 0)
                    {
                        pos++;
                        return;
                    }
                }
                pos++;
            }
            throw new Exception("'}' expected at the end of a method");
        }
    }
}
