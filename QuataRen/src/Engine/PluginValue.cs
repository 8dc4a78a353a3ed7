namespace QuataRen.Engine {
    using System;
    using System.Reflection;

    public static class PluginValue {
        /// <summary>
        /// Calls a public method named GetResult on the plugin by reflection, passing it the
        /// bookmark's text.
        /// </summary>
        public static string GetResult(object plugin, string configText) {
            Type objType = plugin.GetType();
            // Throws if GetResult is missing or overloaded ambiguously, and also when the plugin
            // returns null, because ToString is then called on null.
            MethodInfo method = objType.GetMethod("GetResult");
            object[] methodArgs = new object[1];
            methodArgs[0] = configText;
            return method.Invoke(plugin, methodArgs).ToString();
        }
    }
}
