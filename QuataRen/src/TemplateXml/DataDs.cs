namespace QuataRen.TemplateXml {
    using System;
    using System.Xml;

    /// <summary>
    /// One data set of a chart's DataList, written as a "Ds" element with a nested "Filters" child.
    /// </summary>
    public class DataDs {
        private string sourceName;
        private string fieldName;
        private string filterGroupName;
        private bool isColumnToRow;
        private Filters filters;
        
        public string SourceName {
            get {
                return this.sourceName;
            }
            set {
                this.sourceName = value;
            }
        }
        
        public string FieldName {
            get {
                return this.fieldName;
            }
            set {
                this.fieldName = value;
            }
        }
        
        public string FilterGroupName {
            get {
                return this.filterGroupName;
            }
            set {
                this.filterGroupName = value;
            }
        }
        
        /// <summary>
        /// When true the chart reads the first row's columns as the categories.
        /// </summary>
        public bool IsColumnToRow {
            get {
                return this.isColumnToRow;
            }
            set {
                this.isColumnToRow = value;
            }
        }
        
        public Filters Filters {
            get {
                return this.filters;
            }
            set {
                this.filters = value;
            }
        }
        
        /// <summary>
        /// Filters must never be null: MappingToNode reads Filters.FilterS.Count without a check.
        /// </summary>
        public DataDs() {
            this.filterGroupName = string.Empty;
            this.filters = new Filters();
        }
        
        /// <summary>
        /// Returns null when the node is null or when any step throws.
        /// </summary>
        public static DataDs MappingFromNode(XmlNode node) {
            if (node != null) {
                DataDs result = new DataDs();
                try {
                    XmlNode node1 = node.SelectSingleNode("Filters");
                    // A missing or unreadable Filters child keeps the empty Filters from the
                    // constructor.
                    if (node1 != null) {
                        Filters filters = Filters.MappingFromNode(node1);
                        if (filters != null) {
                            result.Filters = filters;
                        }
                    }
                    string data = "";
                    data = Common.GetNodeAttributes(node, "SourceName");
                    result.SourceName = data;
                    data = Common.GetNodeAttributes(node, "FieldName");
                    result.FieldName = data;
                    data = Common.GetNodeAttributes(node, "FilterGroupName");
                    result.FilterGroupName = data;
                    data = Common.GetNodeAttributes(node, "IsColumnToRow");
                    // The match ignores case, so "True", as written by Convert.ToString(true),
                    // reads back as true; any other text gives false.
                    result.IsColumnToRow = data.ToLower() == "true";
                } catch (Exception) {
                    // Any exception drops the whole data set, not just the failing attribute.
                    return null;
                }
                return result;
            }
            return null;
        }
        
        /// <summary>
        /// Leaves out the Filters child when empty, FilterGroupName when empty and IsColumnToRow
        /// when false; reading gives the same defaults back.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc) {
            if (xmlDoc != null) {
                XmlNode xmlNode = xmlDoc.CreateElement("Ds");
                XmlAttribute xmlAttribute;
                try {
                    // An empty filter list is not written; reading then keeps the constructor's
                    // empty Filters, so the round trip gives the same result.
                    if (this.Filters.FilterS.Count > 0) {
                        xmlNode.AppendChild(this.Filters.MappingToNode(xmlDoc));
                    }
                    xmlAttribute = xmlDoc.CreateAttribute("SourceName");
                    // A null name is written as an empty attribute, so it does not come back as
                    // null.
                    xmlAttribute.Value = SourceName == null ? "" : Convert.ToString(SourceName);
                    xmlNode.Attributes.Append(xmlAttribute);
                    xmlAttribute = xmlDoc.CreateAttribute("FieldName");
                    xmlAttribute.Value = FieldName == null ? "" : Convert.ToString(FieldName);
                    xmlNode.Attributes.Append(xmlAttribute);
                    xmlAttribute = xmlDoc.CreateAttribute("FilterGroupName");
                    xmlAttribute.Value = FilterGroupName == null ? "" : Convert.ToString(FilterGroupName);
                    // FilterGroupName is written only when non-empty; the constructor's empty
                    // default stands in for it when the attribute is missing.
                    if (xmlAttribute.Value.Length > 0) {
                        xmlNode.Attributes.Append(xmlAttribute);
                    }
                    // Only true is written, and Convert.ToString gives "True"; a missing attribute
                    // reads back as false.
                    if (this.IsColumnToRow) {
                        xmlAttribute = xmlDoc.CreateAttribute("IsColumnToRow");
                        xmlAttribute.Value = Convert.ToString(this.IsColumnToRow);
                        xmlNode.Attributes.Append(xmlAttribute);
                    }
                } catch (Exception) {
                    // A failure leaves no partial "Ds" node; the caller gets null.
                    return null;
                }
                return xmlNode;
            }
            return null;
        }
    }
    
    /// <summary>
    /// The data sets of a DataList.
    /// </summary>
    public class DataDsCollection : Collection<DataDs> {
    }
}
