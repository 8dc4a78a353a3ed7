/*
 * Definded is a named setting with a string Value and an Enable flag, and it converts to and from
 * a "Definded" XML element whose Name, Value and Enable are attributes. MappingFromNode reads the
 * three attributes through Common.GetNodeAttributes. MappingToNode builds the element again. Both
 * methods return null rather than a partly built result when the input is null or any step throws.
 */
using System.Xml;

namespace QuataRen.TemplateXml
{
    public class Definded
    {
        string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Stays false unless the node or caller sets it, so a missing flag means disabled.
        /// </summary>
        bool enable =false;
        public bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }
        string val;
        public string Value
        {
            get { return val; }
            set { val = value; }
        }
        /// <summary>
        /// 从原创建
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static Definded MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                Definded definded = new Definded();
                try
                {
                    string att = "";
                    att = Common.GetNodeAttributes(node, "Name");
                    definded.Name = att;
                    att = Common.GetNodeAttributes(node, "Value");
                    definded.Value = att;
                    att = Common.GetNodeAttributes(node, "Enable");
                    // The text is compared after ToLower, so "True" or "TRUE" give true and
                    // anything else, such as "yes" or "1", gives false.
                    definded.Enable = (att.ToLower() == "true");
                }
                catch (System.Exception e)
                {
                    // Any exception while reading the attributes, including one from ToLower,
                    // discards the half-filled object and returns null.
                    return null;
                }
                return definded;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 转换到XmlNode
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("Definded");
                try
                {
                    XmlAttribute att = xmlDoc.CreateAttribute("Name");
                    // A null Name is written as an empty attribute, so the attribute is always
                    // present.
                    att.Value = Name == null ? "" : System.Convert.ToString(Name);
                    node.Attributes.Append(att);

                    att = xmlDoc.CreateAttribute("Value");
                    att.Value = Value == null ? "" : System.Convert.ToString(Value);
                    node.Attributes.Append(att);

                    att = xmlDoc.CreateAttribute("Enable");
                    // bool.ToString writes "True" or "False", which MappingFromNode reads back
                    // through its lower-case comparison.
                    att.Value = this.Enable.ToString ();
                    node.Attributes.Append(att);

                }
                catch (System.Exception e)
                {
                    return null;
                }
                return node;
            }
            else
            {
                return null;
            }
        }
    }
}
