/*
 * Maps parameter elements to objects and back. Parameter carries the element text, a Name
 * attribute and an IsGlobal flag, and ParameterCollection finds a parameter by Name.
 * ConditionParameter keeps only the text of a Parameter element, and ConditionParameterCollection
 * is its list type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace QuataRen.TemplateXml
{
    public class Parameter
    {
        private string _Text;
        public string Text
        {
            set { this._Text = value; }
            get { return this._Text; }
        }

        private string _Name;
        public string Name
        {
            set { this._Name = value; }
            get { return this._Name; }
        }

        private bool _IsGlobal;
        public bool IsGlobal
        {
            set { this._IsGlobal = value; }
            get { return this._IsGlobal; }
        }

        /// <summary>
        /// Returns null for a null node or when any step throws. IsGlobal is true only when the
        /// attribute is non-empty and parses as boolean true. A value such as "yes" makes
        /// Convert.ToBoolean throw, so the whole parameter maps to null.
        /// </summary>
        public static Parameter MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                Parameter item = new Parameter();
                try
                {
                    item.Text = node.InnerText;

                    string attName = "";
                    attName = Common.GetNodeAttributes(node, "Name");
                    item.Name = attName;

                    attName = Common.GetNodeAttributes(node, "IsGlobal");
                    item.IsGlobal = !string.IsNullOrEmpty(attName) && Convert.ToBoolean(attName);


                }
                catch (Exception)
                {
                    return null;
                }
                return item;
            }
            return null;
        }

        /// <summary>
        /// Writes the text first, then a Name attribute only when Name is set, then IsGlobal only
        /// when it is true, so false is expressed by leaving that attribute out.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode item = xmlDoc.CreateElement("Parameter");
                try
                {
                    item.InnerText = this.Text;
                    if (this.Name != null)
                    {
                        XmlAttribute att = xmlDoc.CreateAttribute("Name");
                        att.Value = this.Name == null ? "" : Convert.ToString(this.Name);
                        item.Attributes.Append(att);
                    }

                    if (true)
                    {
                        XmlAttribute att = xmlDoc.CreateAttribute("IsGlobal");
                        att.Value = Convert.ToString(this.IsGlobal);
                        if (this.IsGlobal)
                        {
                            item.Attributes.Append(att);
                        }
                    }
                    


                }
                catch (Exception)
                {
                    return null;
                }
                return item;
            }
            return null;
        }
    }

    public class ParameterCollection : Collection<Parameter>
    {
        /// <summary>
        /// Returns the first item whose Name equals indexName under case-sensitive string
        /// comparison, or null when none matches.
        /// </summary>
        public new Parameter this[String indexName]
        {
            get
            {
                for (int i = 0; i < base.List.Count; ++i)
                    if (((Parameter)(base.List[i])).Name == indexName)
                        return (Parameter)(base.List[i]);
                return null;
            }
        }
    }

    /// <summary>
    /// 条件参数,针对IfElseIfElse
    /// </summary>
    public class ConditionParameter
    {
        /// <summary>
        /// Defaults to an empty string rather than null, so serializing a new item writes empty
        /// text.
        /// </summary>
        public string Text = string.Empty;


        /// <summary>
        /// Same null-on-failure contract as Parameter.MappingFromNode, but only the inner text is
        /// read and any attributes are ignored.
        /// </summary>
        public static ConditionParameter MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                ConditionParameter item = new ConditionParameter();
                try
                {
                    item.Text = node.InnerText;
                }
                catch (Exception)
                {
                    return null;
                }
                return item;
            }
            return null;
        }

        /// <summary>
        /// Produces an element with the same name that Parameter.MappingToNode uses, but it carries
        /// only the text and no attributes.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode item = xmlDoc.CreateElement("Parameter");
                try
                {
                    item.InnerText = this.Text;
                }
                catch (Exception)
                {
                    return null;
                }
                return item;
            }
            return null;
        }
    }

    public class ConditionParameterCollection : Collection<ConditionParameter>
    {

    }
}
