/*
 * Stores a data-source name and a field name and maps them to and from the `sourcename` and
 * `fieldname` attributes of a `LongitudinalDs` element. Reading copies whatever
 * `Common.GetNodeAttributes` returns for each attribute. Writing always emits both attributes and
 * replaces null with an empty string. Null input or any exception gives null.
 */
using System;
using System.Linq;
using System.Xml;
using System.Dynamic;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// Long数据源
    /// </summary>
    public class LongitudinalDs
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
        /// Each attribute is read independently. A missing one does not stop the other from being
        /// read; it gets whatever `GetNodeAttributes` returns for that case.
        /// </summary>
        public static LongitudinalDs MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                LongitudinalDs object_info = new LongitudinalDs();
                try
                {
                    // The same variable is reused for each attribute value in turn.
                    String attributes_text = "";

                    /// 源名称
                    attributes_text = Common.GetNodeAttributes(node, "sourcename");
                    object_info.SourceName = attributes_text;

                    /// 字段名称
                    attributes_text = Common.GetNodeAttributes(node, "fieldname");
                    object_info.FieldName = attributes_text;

                    
                }
                catch (Exception ex)
                {

                    return null;
                }
                return object_info;
            }
            return null;

        }


        /// <summary>
        /// Both attributes are appended even when empty, so the written element always has the same
        /// shape.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("LongitudinalDs");
                try
                {
                    XmlAttribute attribute = xmlDoc.CreateAttribute("sourcename");
                    // For example, a null `SourceName` becomes `sourcename=""`. Reading that back
                    // then gives an empty string rather than null.
                    attribute.Value = (SourceName == null) ? "" : Convert.ToString(SourceName);
                    node.Attributes.Append(attribute);


                    attribute = xmlDoc.CreateAttribute("fieldname");
                    attribute.Value = (FieldName == null) ? "" : Convert.ToString(FieldName);
                    node.Attributes.Append(attribute);

                }
                catch (Exception ex)
                {

                    return null;
                }
                return node;
            }
            return null;
        }
    }

}
