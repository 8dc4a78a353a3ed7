using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 模版配置: the whole template XML of one report, a Config element holding the data sets,
    /// bookmarks, global values, filter groups, condition groups and Defindeds.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// 数据源
        /// </summary>
        public DataSources DataSources { get; set; }

        /// <summary>
        /// 书签列表
        /// </summary>
        public Bookmarks Bookmarks { get; set; }

        /// <summary>
        /// 全局值
        /// </summary>
        public GlobalValues GlobalValues { get; set; }

        /// <summary>
        /// 过滤器分组
        /// </summary>
        public FilterGroups FilterGroups { get; set; }

        /// <summary>
        /// 条件分组
        /// </summary>
        public ConditionGroups ConditionGroups { get; set; }

        /// <summary>
        /// 自定义设置
        /// </summary>
        public Defindeds Defindeds { get; set; }

        /// <summary>
        /// Every part starts empty, so a new template can be filled and saved without null checks.
        /// </summary>
        public Config()
        {
            DataSources = new DataSources();
            Bookmarks = new Bookmarks();
            GlobalValues = new GlobalValues();
            FilterGroups = new FilterGroups();
            ConditionGroups = new ConditionGroups();
            Defindeds = new Defindeds();
        }

        /// <summary>
        /// Reads a template XML file; null when the file cannot be read or has no Config root.
        /// </summary>
        public static Config MappingFromFileName(string fileName)
        {
            return MappingFromNode(XmlUtility.LoadNode(fileName, "Config"));
        }

        /// <summary>
        /// Reads the Config element. A part that is missing or maps to null keeps its empty
        /// default. Defindeds reads from the Config element itself, the others from their own.
        /// </summary>
        public static Config MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                Config config = new Config();
                try
                {
                    DataSources dataSources = DataSources.MappingFromNode(node.SelectSingleNode("DataSources"));
                    if (dataSources != null)
                    {
                        config.DataSources = dataSources;
                    }
                    Bookmarks bookmarks = Bookmarks.MappingFromNode(node.SelectSingleNode("Bookmarks"), config);
                    if (bookmarks != null)
                    {
                        config.Bookmarks = bookmarks;
                    }
                    GlobalValues globalValues = GlobalValues.MappingFromNode(node.SelectSingleNode("GlobalValues"));
                    if (globalValues != null)
                    {
                        config.GlobalValues = globalValues;
                    }
                    FilterGroups filterGroups = FilterGroups.MappingFromNode(node.SelectSingleNode("FilterGroups"));
                    if (filterGroups != null)
                    {
                        config.FilterGroups = filterGroups;
                    }
                    ConditionGroups conditionGroups = ConditionGroups.MappingFromNode(node.SelectSingleNode("ConditionGroups"));
                    if (conditionGroups != null)
                    {
                        config.ConditionGroups = conditionGroups;
                    }
                    Defindeds defindeds = Defindeds.MappingFromNode(node);
                    if (defindeds != null)
                    {
                        config.Defindeds = defindeds;
                    }
                }
                catch (Exception)
                {
                    return null;
                }
                return config;
            }
            return null;
        }

        /// <summary>
        /// Writes the Config element with all six parts; null when any part fails to write.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("Config");
                try
                {
                    node.AppendChild(DataSources.MappingToNode(xmlDoc));
                    node.AppendChild(Bookmarks.MappingToNode(xmlDoc));
                    node.AppendChild(GlobalValues.MappingToNode(xmlDoc));
                    node.AppendChild(FilterGroups.MappingToNode(xmlDoc));
                    node.AppendChild(ConditionGroups.MappingToNode(xmlDoc));
                    node.AppendChild(Defindeds.MappingToNode(xmlDoc));
                }
                catch (Exception)
                {
                    return null;
                }
                return node;
            }
            return null;
        }

        /// <summary>
        /// Writes the template XML to the file, replacing it; false when a part fails to write or
        /// the file cannot be written.
        /// </summary>
        public bool Save(string fileName)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
                xmlDoc.AppendChild(MappingToNode(xmlDoc));
                xmlDoc.Save(fileName);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
