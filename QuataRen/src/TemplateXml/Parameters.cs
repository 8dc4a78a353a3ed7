/*
 * Converts a list of Parameter entries between XML and an object wrapping a ParameterCollection,
 * delegating each entry to Parameter. Reading looks below a parent node, while writing produces a
 * Parameters element directly. Null input or any exception yields null.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 参数类
    /// </summary>
    public class Parameters
    {
        private ParameterCollection _parameterCollection;

        public ParameterCollection ParameterS
        {
            get { return _parameterCollection; }
            set { _parameterCollection = value; }
        }

        public Parameters()
        {
            // Begins with an empty collection so an object with no parameters can still be
            // serialized.
            _parameterCollection = new ParameterCollection();
        }

        #region XML节点转换

        public static Parameters MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                Parameters parameters = new Parameters();
                try
                {
                    // The path is relative to the node passed in, so it reads Parameter elements
                    // inside a Parameters child of that node.
                    XmlNodeList ParameterListS = node.SelectNodes("Parameters/Parameter");
                    if (ParameterListS != null)
                    {
                        for (int i = 0; i < ParameterListS.Count; i++)
                        {
                            TemplateXml.Parameter parameterItem = TemplateXml.Parameter.MappingFromNode(ParameterListS[i]);
                            // Entries whose mapping returns null are skipped, so the count can be
                            // less than the number of Parameter elements.
                            if (parameterItem != null)
                            { parameters.ParameterS.Add(parameterItem); }
                        }

                    }
                }
                catch (Exception)
                {
                    // Unlike Defindeds, a read failure discards everything gathered and returns
                    // null.
                    return null;
                }
                return parameters;
            }
            else
            {
                return null;
            }

        }

        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("Parameters");
                try
                {
                    // Parameters are written in collection order, and a failure in any entry's
                    // MappingToNode makes the whole result null.
                    for (int i = 0; i < ParameterS.Count; i++)
                    {
                        node.AppendChild(ParameterS[i].MappingToNode(xmlDoc));
                    }
                }
                catch (Exception)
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

        #endregion

    }
}
