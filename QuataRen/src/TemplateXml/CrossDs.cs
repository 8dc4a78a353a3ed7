using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 交叉数据源: the same sourcename and fieldname attributes as LongitudinalDs, on a CrossDs
    /// element
    /// </summary>
    public class CrossDs
    {
        /// <summary>
        /// 数据源名称
        /// </summary>
        public String SourceName
        {
            get;
            set;
        }

        /// <summary>
        /// 字段名称
        /// </summary>
        public String FieldName
        {
            get;
            set;
        }

        /// <summary>
        /// Read as LongitudinalDs reads its node; null for a null node or on any failure.
        /// </summary>
        public static CrossDs MappingFromNode(XmlNode node)
        {
            LongitudinalDs ds = LongitudinalDs.MappingFromNode(node);
            if (ds == null)
            {
                return null;
            }
            return new CrossDs() { SourceName = ds.SourceName, FieldName = ds.FieldName };
        }

        /// <summary>
        /// Written as LongitudinalDs writes itself, under the element name CrossDs.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            XmlNode ds = new LongitudinalDs() { SourceName = SourceName, FieldName = FieldName }.MappingToNode(xmlDoc);
            if (ds == null)
            {
                return null;
            }
            XmlNode node = xmlDoc.CreateElement("CrossDs");
            foreach (XmlAttribute attribute in ds.Attributes)
            {
                node.Attributes.Append((XmlAttribute)attribute.Clone());
            }
            return node;
        }
    }
}
