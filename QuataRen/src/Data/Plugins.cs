using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;
using TaltaNix;

namespace QuataRen.Data
{
    /// <summary>
    /// 插件: the format plugins (IPlugin) and data plugins (IDataPlugin) found in the *.dll files of
    /// the plugin folder, keyed by the full name of their type, as the designer lists them.
    /// </summary>
    public static class Plugins
    {
        private static Dictionary<string, object> plugins = new Dictionary<string, object>();
        private static Dictionary<string, object> dataPlugins = new Dictionary<string, object>();

        /// <summary>
        /// 格式插件
        /// </summary>
        public static Dictionary<string, object> List()
        {
            return plugins;
        }

        /// <summary>
        /// 数据插件
        /// </summary>
        public static Dictionary<string, object> DataList()
        {
            return dataPlugins;
        }

        /// <summary>
        /// Loads every plugin of the "plugin" folder beside DataSource.xml. Types are matched by
        /// interface name only; a DLL that fails to load is logged and skipped.
        /// </summary>
        public static void LoadAllPlugs()
        {
            string path;
            if (HttpContext.Current == null)
            {
                path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "plugin";
            }
            else
            {
                path = HttpContext.Current.Server.MapPath("~/plugin");
            }
            if (!Directory.Exists(path))
            {
                return;
            }
            foreach (string fileName in Directory.GetFiles(path))
            {
                if (fileName.ToUpper().EndsWith(".DLL"))
                {
                    try
                    {
                        Assembly asmb = Assembly.LoadFile(fileName);
                        foreach (Type t in asmb.GetTypes())
                        {
                            if (t.GetInterface("IPlugin") != null && !plugins.ContainsKey(t.FullName))
                            {
                                plugins.Add(t.FullName, asmb.CreateInstance(t.FullName));
                            }
                            if (t.GetInterface("IDataPlugin") != null && !dataPlugins.ContainsKey(t.FullName))
                            {
                                dataPlugins.Add(t.FullName, asmb.CreateInstance(t.FullName));
                            }
                        }
                    }
                    catch (Exception ee)
                    {
                        Logger.WriteLog(fileName + ":" + ee.Message, "QuataRen插件");
                    }
                }
            }
        }
    }
}
