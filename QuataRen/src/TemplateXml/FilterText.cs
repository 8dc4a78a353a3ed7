/*
 * Maps a single text value to and from the inner text of an XML element, returning null on null
 * input or failure.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 文本信息
    /// </summary>
    public class FilterText
    {
        #region   文本信息
       
        private string _text;
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
            }
        } 
        #endregion

        public FilterText()
        {
            
        }

        #region XML节点转换
        public static FilterText MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                FilterText filterText = new FilterText();
                try
                {                    
                    // InnerText joins all descendant text, so child markup inside the node is
                    // flattened into one string.
                    filterText.Text = node.InnerText;
                }
                catch (Exception)
                {
                    return null;
                }
                return filterText;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Always writes an element named Text, whatever name the node it was read from had.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("Text");
                try
                {
                    // A null Text gives an element with no text content.
                    node.InnerText = this.Text;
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
