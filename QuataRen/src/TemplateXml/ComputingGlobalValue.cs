/*
 * Maps a ComputingGlobalValue element to and from an object holding just its inner text.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// The text of a "ComputingGlobalValue" element, read from and written back as the element's inner text.
    /// </summary>
    public class ComputingGlobalValue
    {
        private string _Text;
        public string Text
        {
            set { this._Text = value; }
            get { return this._Text; }
        }

        /// <summary>
        /// Returns null for a null node or if reading InnerText throws; otherwise Text is the
        /// node's full text, including the text of any child elements.
        /// </summary>
        public static ComputingGlobalValue MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                ComputingGlobalValue item = new ComputingGlobalValue();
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
        /// Builds a detached element owned by xmlDoc that the caller must append; a null xmlDoc or
        /// a failure while setting the text yields null.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode item = xmlDoc.CreateElement("ComputingGlobalValue");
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
}
