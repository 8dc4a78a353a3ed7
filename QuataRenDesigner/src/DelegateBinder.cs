using System;
using System.Reflection;

namespace QuataRen.Designer {
    /// <summary>
    /// Fills static delegate fields of a type by resolving metadata tokens in this assembly's
    /// manifest module.
    /// </summary>
    class DelegateBinder {
        internal static Module manifestModule;
        internal delegate void ObjectHandler(Object o);
        static DelegateBinder() {
            manifestModule = typeof(DelegateBinder).Assembly.ManifestModule;
        }

        internal static void BindDelegates(Int32 typeToken) {
            // The number added is the ECMA-335 TypeDef table tag (0x02000000); typeToken is the
            // row number only.
            Type type = manifestModule.ResolveType(33554432 + typeToken);
            foreach (FieldInfo info in type.GetFields()) {
                // Each field's own token plus a fixed offset gives the method token bound to it.
                // The field order must match the method rows.
                MethodInfo methodInfo = (MethodInfo)manifestModule.ResolveMethod(info.MetadataToken + 100663296);
                info.SetValue(null, (MulticastDelegate)Delegate.CreateDelegate(type, methodInfo));
            }
        }
    }
}
