/*
 * Converts a list of Definded entries between XML and an object wrapping a DefindedCollection,
 * delegating each entry to Definded. Reading is relative to a parent node, while writing produces
 * a Defindeds element directly. Null input yields null in both directions.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 自定义从业单位类
    /// </summary>
    public class Defindeds
    {
        private DefindedCollection _defindedCollection;

        public DefindedCollection DefindedS
        {
            get { return _defindedCollection; }
            set { _defindedCollection = value; }
        }

        public Defindeds()
        {
            // Starts with an empty collection so callers can add entries or serialize without a
            // null check.
            _defindedCollection = new DefindedCollection();
        }

        #region XML节点转换

        public static Defindeds MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                Defindeds defindeds = new Defindeds();
                try
                {
                    // The path is relative to the node passed in, so this reads Definded elements
                    // inside a Defindeds child of that node, not children of the node itself.
                    XmlNodeList DefindedListS = node.SelectNodes("Defindeds/Definded");
                    if (DefindedListS != null)
                    {
                        for (int i = 0; i < DefindedListS.Count; i++)
                        {
                            TemplateXml.Definded DefindedItem = TemplateXml.Definded.MappingFromNode(DefindedListS[i]);
                            // Entries that Definded cannot map are dropped without error.
                            if (DefindedItem != null)
                            { defindeds.DefindedS.Add(DefindedItem); }
                        }

                    }
                }
                catch (Exception)
                {
                    // Unlike the write path, a read failure returns the entries gathered so far
                    // instead of null.
                    return defindeds;
                }
                return defindeds;
            }

            return null;
        }

        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("Defindeds");
                try
                {
                    for (int i = 0; i < DefindedS.Count; i++)
                    {
                        node.AppendChild(DefindedS[i].MappingToNode(xmlDoc));
                    }
                }
                catch (Exception)
                {
                    // Any failure while serializing an entry returns null instead of a partial
                    // element.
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
