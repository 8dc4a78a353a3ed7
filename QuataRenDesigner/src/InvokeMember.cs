using System;
using System.Reflection;

namespace QuataRen.Designer
{
    /// <summary>
    /// Late-bound member access via Type.InvokeMember; the runtime type of Obj is used, so members
    /// missing from the static type can still be reached. A null Obj throws before any lookup.
    /// </summary>
    public static class InvokeMember
    {

        /// <summary>
        /// 获取含有参数的属性的值
        /// 例如： obj.readonly[3] 就可以先反射为读取Readonly属性，然后再Invoke该属性的Get
        /// </summary>
        /// <param name="Obj">反射对象</param>
        /// <param name="member">成员名称</param>
        /// <param name="Params">参数</param>
        /// <returns>获得的值</returns>
        public static object GetObjPeopertyWithParam(object Obj, string member, object Params)
        {
            System.Type type = Obj.GetType();
            // The single index goes in a one-element array, so only properties with exactly one
            // index parameter match, as in obj.Readonly[3].
            return type.InvokeMember(member, BindingFlags.GetProperty, null, Obj, new object[] { Params });
        }
        /// <summary>
        /// 获取属性的值
        /// </summary>
        /// <param name="Obj">反射对象</param>
        /// <param name="member">成员名称</param>
        /// <returns>获得的值</returns>
        public static object GetObjPeoperty(object Obj, string member)
        {
            System.Type type = Obj.GetType();
            // An empty argument array selects the parameterless property; an indexed property of
            // that name will not match.
            return type.InvokeMember(member, BindingFlags.GetProperty, null, Obj, new object[0]);

        }

        /// <summary>
        /// 设置带有参数的属性的值
        /// </summary>
        /// <param name="Obj">反射对象</param>
        /// <param name="member">属性名称</param>
        /// <param name="Params">参数</param>
        /// <param name="Values">参数的值</param>
        /// <returns>方法的结果</returns>
        public static object SetObjPeopertyWithParam(object Obj, string member, object Params, object Values)
        {
            System.Type type = Obj.GetType();
            // Order matters: the index comes first and the new value last, as the reflection
            // binder expects for indexed setters.
            return type.InvokeMember(member, BindingFlags.SetProperty, null, Obj, new object[] { Params, Values });
        }

        /// <summary>
        /// 设置属性的值
        /// </summary>
        /// <param name="Obj">反射对象</param>
        /// <param name="member">属性名称</param>
        /// <param name="Values">属性的值</param>
        /// <returns>方法的结果</returns>
        public static object SetObjPeoperty(object Obj, string member, object Values)
        {
            System.Type type = Obj.GetType();
            return type.InvokeMember(member, BindingFlags.SetProperty, null, Obj, new object[] { Values });
        }

        /// <summary>
        /// 调用反射对象内置方法
        /// </summary>
        /// <param name="Obj">反射对象</param>
        /// <param name="member">方法名称</param>
        /// <param name="Params">参数</param>
        /// <returns>方法结果</returns>
        public static object CallObjMethod(object Obj, string member, object[] Params)
        {
            System.Type type = Obj.GetType();
            // Params is passed through as the argument list; its length and types choose the
            // overload, and a missing match throws MissingMethodException.
            return type.InvokeMember(member, BindingFlags.InvokeMethod, null, Obj, Params);
        }
    }
}
