/*
 * Converts a data-source entry between an XML element and an object holding a name, a type string
 * and a ConnectionString. MappingFromNode reads a ConnectionString child element and two
 * attributes, and MappingToNode writes the same pieces back into a new DataSource element. Both
 * methods return null when given null or when any exception is thrown while mapping, so a caller
 * gets either a complete result or none.
 */
using System;
using System.Linq;
using System.Xml;

namespace QuataRen.DataSourceConfig
{
    public class DataSource
    {
        private string _dataSourceName;
        public string DataSourceName
        {
            get { return _dataSourceName; }
            set { _dataSourceName = value; }
        }
        private string _dataSourceType;
        public string DataSourceType
        {
            get { return _dataSourceType; }
            set { _dataSourceType = value; }
        }

        private ConnectionString _connectionString;
        public ConnectionString ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }
        /// <summary>
        /// The constructor always creates a ConnectionString, so an object read from XML without a
        /// ConnectionString child still has one for MappingToNode to serialize.
        /// </summary>
        public DataSource()
        {
            _connectionString = new ConnectionString();
        }

        public static DataSource MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                DataSource dataSource = new DataSource();
                try
                {
                    // A bare name in SelectSingleNode matches only direct child elements, and the
                    // first match is used when several exist.
                    XmlNode connectionStringNode = node.SelectSingleNode("ConnectionString");
                    if (connectionStringNode != null)
                    {
                        ConnectionString connectionString = ConnectionString.MappingFromNode(connectionStringNode);
                        // A null result from ConnectionString.MappingFromNode keeps the default
                        // ConnectionString made by the constructor instead of clearing it.
                        if (connectionString != null)
                        {
                            dataSource.ConnectionString = connectionString;
                        }
                    }
                    string value = "";
                    // The name is stored exactly as GetNodeAttributes returns it, with no empty
                    // check, unlike the type below.
                    value = Common.GetNodeAttributes(node, "DataSourceName");
                    dataSource.DataSourceName = value;
                    value = Common.GetNodeAttributes(node, "DataSourceType");
                    // An empty type attribute leaves DataSourceType at its current value, which is
                    // null for a newly constructed object.
                    if (value != "")
                    {
                        try
                        {
                            dataSource.DataSourceType = value;
                        }
                        catch
                        { }
                    }

                }
                catch (Exception)
                {
                    // Any failure while reading discards the partly filled object, so no
                    // half-mapped DataSource escapes.
                    return null;
                }
                return dataSource;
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
                XmlNode node = xmlDoc.CreateElement("DataSource");
                try
                {
                    XmlElement connectionStringNode = xmlDoc.CreateElement("ConnectionString");
                    connectionStringNode = (XmlElement)ConnectionString.MappingToNode(xmlDoc);
                    node.AppendChild(connectionStringNode);
                    XmlAttribute dataSourceNameAttr;
                    // The name attribute is written only for a non-empty name, so an empty or null
                    // name comes back from a round trip as a missing attribute.
                    if (DataSourceName != null && DataSourceName != "")
                    {
                        dataSourceNameAttr = xmlDoc.CreateAttribute("DataSourceName");
                        dataSourceNameAttr.Value = DataSourceName == null ? "" : Convert.ToString(DataSourceName);
                        node.Attributes.Append(dataSourceNameAttr);
                    }
                    // The type attribute is written unconditionally, even when DataSourceType was
                    // never set.
                    XmlAttribute DataSourceTypeAttr = xmlDoc.CreateAttribute("DataSourceType");
                    DataSourceTypeAttr.Value =Convert.ToString(this.DataSourceType); 
                    node.Attributes.Append(DataSourceTypeAttr);
                }
                catch (Exception)
                {
                    // A failure in the connection-string mapping or in attribute creation yields
                    // null rather than a partial element.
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
