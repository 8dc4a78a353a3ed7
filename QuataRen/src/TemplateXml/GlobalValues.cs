/*
 * Converts a list of global values to and from XML, building each item through GlobalValue's own
 * MappingFromNode and MappingToNode. Both methods return null on null input or on any exception,
 * never a partial result.
 */
namespace QuataRen.TemplateXml {
    using System;
    using System.Xml;

    /// <summary>
    /// Container serializing global values as "GlobalValue" children of a "GlobalValues" element.
    /// </summary>
    public class GlobalValues {
        private GlobalValueCollection item;
        
        public GlobalValueCollection GlobalValueS {
            get {
                return this.item;
            }
            // A null here makes MappingToNode fail on Count inside its try block, so it returns
            // null.
            set {
                this.item = value;
            }
        }
        
        /// <summary>
        /// Starting with an empty collection lets MappingFromNode add to it directly.
        /// </summary>
        public GlobalValues() {
            this.item = new GlobalValueCollection();
        }
        
        public static GlobalValues MappingFromNode(XmlNode node) {
            if (node != null) {
                GlobalValues result = new GlobalValues();
                try {
                    // The relative path matches only direct children named GlobalValue, so a node
                    // with three GlobalValue children and one other child yields three candidates.
                    XmlNodeList list = node.SelectNodes("GlobalValue");
                    if (list != null) {
                        for (int i = 0; (i < list.Count); i = (i + 1)) {
                            GlobalValue globalValue = GlobalValue.MappingFromNode(list[i]);
                            // Global values that fail to map are dropped silently.
                            if (globalValue != null) {
                                result.GlobalValueS.Add(globalValue);
                            }
                        }
                    }
                } catch (Exception) {
                    // An exception from any child discards all values mapped so far.
                    return null;
                }
                return result;
            }
            return null;
        }
        
        public XmlNode MappingToNode(XmlDocument xmlDoc) {
            if (xmlDoc != null) {
                XmlNode xmlNode = xmlDoc.CreateElement("GlobalValues");
                try {
                    for (int i = 0; (i < this.GlobalValueS.Count); i = (i + 1)) {
                        // Any failing child discards the whole element, and the method returns
                        // null.
                        xmlNode.AppendChild(this.GlobalValueS[i].MappingToNode(xmlDoc));
                    }
                } catch (Exception) {
                    return null;
                }
                return xmlNode;
            }
            return null;
        }
    }
}
