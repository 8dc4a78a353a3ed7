namespace QuataRen.TemplateXml
{
    using System;
    using System.Xml;

    /// <summary>
    /// Clase que representa el objeto Global.
    /// </summary>
    public class GlobalValue
    {
        /// <summary>
        /// Nombre del Global.
        /// </summary>
        private string name;

        /// <summary>
        /// Tipo de objeto del Global.
        /// </summary>
        private GlobalValueType valueType;

        /// <summary>
        /// Especifica si el valor del global es de un plugin de usuario.
        /// </summary>
        private bool isUserPlugin;

        /// <summary>
        /// Nombre del Plugin.
        /// </summary>
        private string pluginName;

        /// <summary>
        /// Name of the Condition Group assigned to this global. Condition Groups allow you
        /// to assign different Conditions to this Global depending on the report section it is 
        /// inserted in. Condition groups are a way to change the overall Report style for
        /// different blocks in a simple manner.
        /// </summary>
        private string conditionGroup = string.Empty;

        /// <summary>
        /// Bookmark computings object.
        /// </summary>
        private BookmarkComputings bookmarkComputings = new BookmarkComputings();
        /// <summary>
        /// Bookmark parameter object.
        /// </summary>
        private BookmarkParameter bookmarkParameter = new BookmarkParameter();
        /// <summary>
        /// Bookmark datasource object.
        /// </summary>
        private BookmarkDatasource bookmarkDatasource = new BookmarkDatasource();
        /// <summary>
        /// Conditional atts object.
        /// </summary>
        private ConditionAtts conditionAtts = new ConditionAtts();
        /// <summary>
        /// Bookmark dataformat object.
        /// </summary>
        private BookmarkDataformat dataformat = new BookmarkDataformat();
        /// <summary>
        /// Bookmark text object.
        /// </summary>
        private BookmarkText bookmarkText = new BookmarkText();

        /// <summary>
        /// Gets or sets Nombre del Global.
        /// </summary>
        public string Name
        {
            get { return this.name; }

            set { this.name = value; }
        }

        /// <summary>
        /// Gets or sets Tipo de objeto del Global.
        /// </summary>
        public GlobalValueType ValueType
        {
            get { return this.valueType; }

            set { this.valueType = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether especifica si el valor del global es de un plugin de usuario.
        /// </summary>
        public bool IsUserPlugin
        {
            get { return this.isUserPlugin; }

            set { this.isUserPlugin = value; }
        }

        /// <summary>
        /// Gets or sets nombre del Plugin.
        /// </summary>
        public string PluginName
        {
            get { return this.pluginName; }

            set { this.pluginName = value; }
        }

        /// <summary>
        /// Gets or sets name of the Condition Group assigned to this global. Condition Groups allow you
        /// to assign different Conditions to this Global depending on the report section it is 
        /// inserted in. Condition groups are a way to change the overall Report style for
        /// different blocks in a simple manner.
        /// </summary>
        public string ConditionGroup
        {
            get { return this.conditionGroup; }

            set { this.conditionGroup = value; }
        }
 
        /// <summary>
        /// Gets or sets bookmark computings object.
        /// </summary>
        public BookmarkComputings BookmarkComputings
        {
            get { return this.bookmarkComputings; }

            set { this.bookmarkComputings = value; }
        }

        /// <summary>
        /// Gets or sets bookmark parameter object.
        /// </summary>
        public BookmarkParameter BookmarkParameter
        {
            get { return this.bookmarkParameter; }

            set { this.bookmarkParameter = value; }
        }

        /// <summary>
        /// Gets or sets bookmark datasource object.
        /// </summary>
        public BookmarkDatasource BookmarkDatasource
        {
            get { return this.bookmarkDatasource; }

            set { this.bookmarkDatasource = value; }
        }
        
        /// <summary>
        /// Gets or sets conditional atts object.
        /// </summary>
        public ConditionAtts ConditionAtts
        {
            get { return this.conditionAtts; }

            set { this.conditionAtts = value; }
        }

        /// <summary>
        /// Gets or sets bookmark dataformat object.
        /// </summary>
        public BookmarkDataformat Dataformat
        {
            get { return this.dataformat; }

            set { this.dataformat = value; }
        }

        /// <summary>
        /// Gets or sets bookmark text object.
        /// </summary>
        public BookmarkText BookmarkText
        {
            get { return this.bookmarkText; }

            set { this.bookmarkText = value; }
        }

        /// <summary>
        /// XmlNode Mapping to object.
        /// </summary>
        /// <param name="node">xml node object.</param>
        /// <returns>GlobalValue object.</returns>
        public static GlobalValue MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                GlobalValue result = new GlobalValue();

                // Any exception while reading attributes or child sections turns into a null
                // return. The partly filled object is thrown away, so callers must handle null for
                // bad input as well as for a null node.
                try
                {
                    string strNodeAttr = string.Empty;

                    // Nombre del Global.
                    strNodeAttr = Common.GetNodeAttributes(node, "name");
                    result.Name = strNodeAttr;
                    // Tipo de objeto del Global.
                    strNodeAttr = Common.GetNodeAttributes(node, "type");
                    // A missing or non-numeric type attribute makes Convert.ToInt16 throw. The
                    // catch below then discards the whole global and returns null, so the type
                    // attribute is effectively required on read.
                    result.ValueType = (GlobalValueType)Convert.ToInt16(strNodeAttr);
                    strNodeAttr = Common.GetNodeAttributes(node, "isUserPlugin");
                    // Only the text "true" in any letter case sets the flag, so any other value,
                    // such as "1" or "yes", reads as false. ToLower is called on the attribute
                    // value, so the attribute reader must hand back a string rather than null.
                    result.IsUserPlugin = strNodeAttr.ToLower() == "true" ? true : false;
                    strNodeAttr = Common.GetNodeAttributes(node, "pluginName");
                    result.PluginName = strNodeAttr;
                    strNodeAttr = Common.GetNodeAttributes(node, "conditionGroup");
                    result.ConditionGroup = strNodeAttr;
                    XmlNode node_BookmarkText = node.SelectSingleNode("BookmarkText");
                    // The reader takes every section that is present, whatever the type says. A
                    // missing or unreadable section keeps the empty instance created in the field
                    // initializer, so these properties stay non-null after a read.
                    if (node_BookmarkText != null)
                    {
                        BookmarkText bookmarkText = BookmarkText.MappingFromNode(node_BookmarkText);
                        if (bookmarkText != null)
                        {
                            result.BookmarkText = bookmarkText;
                        }
                    }

                    XmlNode node_BookmarkParameter = node.SelectSingleNode("BookmarkParameter");
                    if (node_BookmarkParameter != null)
                    {
                        BookmarkParameter bookmarkParameter = BookmarkParameter.MappingFromNode(node_BookmarkParameter);
                        if (bookmarkParameter != null)
                        {
                            result.BookmarkParameter = bookmarkParameter;
                        }
                    }

                    XmlNode node_BookmarkDatasource = node.SelectSingleNode("BookmarkDatasource");
                    if (node_BookmarkDatasource != null)
                    {
                        BookmarkDatasource bookmarkDatasource = BookmarkDatasource.MappingFromNode(node_BookmarkDatasource);
                        if (bookmarkDatasource != null)
                        {
                            result.BookmarkDatasource = bookmarkDatasource;
                        }
                    }

                    XmlNode node_BookmarkComputings = node.SelectSingleNode("BookmarkComputings");
                    if (node_BookmarkComputings != null)
                    {
                        BookmarkComputings bookmarkComputings = BookmarkComputings.MappingFromNode(node_BookmarkComputings);
                        if (bookmarkComputings != null)
                        {
                            result.BookmarkComputings = bookmarkComputings;
                        }
                    }

                    XmlNode node_ConditionAtts = node.SelectSingleNode("ConditionAtts");
                    if (node_ConditionAtts != null)
                    {
                        ConditionAtts conditionAtts = ConditionAtts.MappingFromNode(node_ConditionAtts);
                        if (conditionAtts != null)
                        {
                            result.ConditionAtts = conditionAtts;
                        }
                    }

                    XmlNode node_Dataformat = node.SelectSingleNode("BookmarkDataformat");
                    if (node_Dataformat != null)
                    {
                        BookmarkDataformat bookmarkDataformat = BookmarkDataformat.MappingFromNode(node_Dataformat);
                        if (bookmarkDataformat != null)
                        {
                            result.Dataformat = bookmarkDataformat;
                        }
                    }
                }
                catch (Exception)
                {
                    return null;
                }

                return result;
            }

            return null;
        }

        /// <summary>
        /// object mapping to xml node.
        /// </summary>
        /// <param name="xmlDoc">xml object.</param>
        /// <returns>xml node.</returns>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode globalValueNode = xmlDoc.CreateElement("GlobalValue");

                // Any exception while building attributes or children makes this method return
                // null instead of a partial node. Callers that append the result must check for
                // null.
                try
                {
                    // Nombre del Global.
                    XmlAttribute attr = xmlDoc.CreateAttribute("name");
                    // A null name is written as an empty attribute, so after a reload Name is
                    // empty rather than null.
                    attr.Value = this.Name == null ? string.Empty : Convert.ToString(this.Name);
                    globalValueNode.Attributes.Append(attr);

                    // Tipo de objeto del Global.
                    XmlAttribute valueType = xmlDoc.CreateAttribute("type");
                    // The enum is written as its number, matching the Convert.ToInt16 read in
                    // MappingFromNode. An underlying value outside the Int16 range would throw
                    // here and end in the catch below.
                    valueType.Value = Convert.ToInt16(this.ValueType).ToString();
                    globalValueNode.Attributes.Append(valueType);

                    // Especifica si el valor del global es de un plugin de usuario.
                    XmlAttribute isUserPlugin = xmlDoc.CreateAttribute("isUserPlugin");
                    isUserPlugin.Value = this.IsUserPlugin.ToString();
                    // isUserPlugin and pluginName are written only when the flag is true. On read,
                    // a missing isUserPlugin gives false, so the pair survives a save and reload.
                    // A plugin name set while the flag is false is not saved.
                    if (this.IsUserPlugin)
                    {
                        globalValueNode.Attributes.Append(isUserPlugin);

                        // Nombre del Plugin.
                        XmlAttribute pluginName = xmlDoc.CreateAttribute("pluginName");
                        pluginName.Value = this.PluginName == null ? string.Empty : this.PluginName;
                        globalValueNode.Attributes.Append(pluginName);
                    }

                    // conditionGroup is left out of the node when it is empty. The field starts as
                    // an empty string, so an unset group writes nothing.
                    XmlAttribute conditionGroup = xmlDoc.CreateAttribute("conditionGroup");
                    conditionGroup.Value = this.ConditionGroup;
                    if (conditionGroup.Value.Length > 0)
                    {
                        globalValueNode.Attributes.Append(conditionGroup);
                    }

                    // Only the section that matches ValueType is written, so the other value
                    // objects are dropped when the global is saved and reloaded. A value type
                    // outside these four cases writes no value section at all.
                    switch (this.ValueType)
                    {
                        case GlobalValueType.Text:
                            XmlElement BookmarkText = xmlDoc.CreateElement("BookmarkText");

                            // The element created on the line above is replaced by the node the
                            // child object builds, so the name passed to CreateElement has no
                            // effect on the output. The tag that is appended is whatever the
                            // child's MappingToNode produces.
                            BookmarkText = (XmlElement)this.BookmarkText.MappingToNode(xmlDoc);
                            globalValueNode.AppendChild(BookmarkText);

                            break;
                        case GlobalValueType.Parameter:
                            XmlElement BookmarkParameter = xmlDoc.CreateElement("BookmarkParameter");

                            BookmarkParameter = (XmlElement)this.BookmarkParameter.MappingToNode(xmlDoc);
                            globalValueNode.AppendChild(BookmarkParameter);
                            break;
                        case GlobalValueType.Datasource:
                            XmlElement BookmarkDatasource = xmlDoc.CreateElement("BookmarkDatasource");

                            BookmarkDatasource = (XmlElement)this.BookmarkDatasource.MappingToNode(xmlDoc);
                            globalValueNode.AppendChild(BookmarkDatasource);

                            break;
                        case GlobalValueType.Computing:
                            XmlElement BookmarkComputings = xmlDoc.CreateElement("BookmarkComputings");

                            BookmarkComputings = (XmlElement)this.BookmarkComputings.MappingToNode(xmlDoc);
                            globalValueNode.AppendChild(BookmarkComputings);

                            break; 
                    }

                    // ConditionAtts is written only when it holds at least one entry. On read, an
                    // absent section leaves the empty default, so an empty list round-trips the
                    // same way.
                    if (this.ConditionAtts.ConditionAttS.Count > 0)
                    {
                        XmlElement ConditionAtts = xmlDoc.CreateElement("ConditionAtts");

                        ConditionAtts = (XmlElement)this.ConditionAtts.MappingToNode(xmlDoc);
                        globalValueNode.AppendChild(ConditionAtts);
                    }

                    // The format section is written only when FormatString is non-null. A format
                    // object whose string is null is therefore not saved, and reading back gives a
                    // fresh default.
                    if (this.Dataformat.FormatString != null)
                    {
                        XmlElement Dataformat = xmlDoc.CreateElement("Dataformat");

                        Dataformat = (XmlElement)this.Dataformat.MappingToNode(xmlDoc);
                        globalValueNode.AppendChild(Dataformat);
                    }
                }
                catch (Exception)
                {
                    return null;
                }

                return globalValueNode;
            }

            return null;
        }
    }
}

namespace QuataRen.TemplateXml
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Coleccion generica del Objeto GlobalValue.
    /// </summary>
    public class GlobalValueCollection : Collection<GlobalValue>
    {
        /// <summary>
        /// Gets get element value.
        /// </summary>
        /// <param name="indexName">nombre del bookmarkplugin.</param>
        /// <returns>globalValue object.</returns>
        public GlobalValue this[string indexName]
        {
            get
            {
                // Lookup is a linear scan with exact, case-sensitive string equality and returns
                // the first match. It returns null when no entry has that name, and a null
                // indexName matches an entry whose Name is null.
                for (int i = 0; i < this.List.Count; i++)
                {
                    GlobalValue info = (GlobalValue)this.List[i];

                    if (info.Name == indexName)
                    {
                        return info;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Method remove localvalue from collection.
        /// </summary>
        /// <param name="bmName">bookmarkplugin name.</param>
        public void Remove(string bmName)
        {
            // Entries are compared by exact, case-sensitive name, the same test the indexer uses.
            for (int i = this.List.Count - 1; i >= 0; i--)
            {
                GlobalValue info = (GlobalValue)this.List[i];

                if (info.Name == bmName)
                {
                    this.List.RemoveAt(i);
                }
            }
        }
    }
}

namespace QuataRen.TemplateXml
{
    using System;
    using System.Xml;

    /// <summary>
    /// To represent information of filter node.
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// Name of the source node.
        /// </summary>
        private string sourceName;

        /// <summary>
        /// name of the field to be compared.
        /// </summary>
        private string fieldName;

        /// <summary>
        /// Comparison type Equal or not Equal.
        /// </summary>
        private string comparison;

        /// <summary>
        /// Comparison object type(Text or Bookmark).
        /// </summary>
        private ComparisonObjectValueType comparisonObjectType;

        /// <summary>
        /// Logic symbol AND, OR, NOT.
        /// </summary>
        private string logicSymbol;

        /// <summary>
        /// string currency or other char to print before value based in region.
        /// </summary>
        private string beforeSign = string.Empty;

        /// <summary>
        /// string currency or other char to print after value based in region.
        /// </summary>
        private string afterSign = string.Empty;

        /// <summary>
        /// Gets filter text object.
        /// </summary>
        private FilterText filterText = new FilterText();

        /// <summary>
        /// Gets filter parameter object.
        /// </summary>
        private FilterParameter filterParameter = new FilterParameter();

        /// <summary>
        /// Gets filter datasource object.
        /// </summary>
        private FilterDatasource filterDatasource = new FilterDatasource();

        /// <summary>
        /// Gets filter bookmark object.
        /// </summary>
        private FilterBookmark filterBookmark = new FilterBookmark();

        /// <summary>
        /// Gets or sets name of the source node.
        /// </summary>
        public string SourceName
        {
            get { return this.sourceName; }

            set { this.sourceName = value; }
        }

        /// <summary>
        /// Gets or sets name of the field to be compared.
        /// </summary>
        public string FieldName
        {
            get { return this.fieldName; }

            set { this.fieldName = value; }
        }

        /// <summary>
        /// Gets or sets comparison type Equal or not Equal.
        /// </summary>
        public string Comparison
        {
            get { return this.comparison; }

            set { this.comparison = value; }
        }

        /// <summary>
        /// Gets or sets comparison object type(Text or Bookmark).
        /// </summary>
        public ComparisonObjectValueType ComparisonObjectType
        {
            get { return this.comparisonObjectType; }

            set { this.comparisonObjectType = value; }
        }

        /// <summary>
        /// Gets or sets logic symbol AND, OR, NOT.
        /// </summary>
        public string LogicSymbol
        {
            get { return this.logicSymbol; }

            set { this.logicSymbol = value; }
        }

        /// <summary>
        /// Gets or sets string currency or other char to print before value based in region.
        /// </summary>
        public string BeforeSign
        {
            get { return this.beforeSign; }

            set { this.beforeSign = value; }
        }

        /// <summary>
        /// Gets or sets string currency or other char to print after value based in region.
        /// </summary>
        public string AfterSign
        {
            get { return this.afterSign; }

            set { this.afterSign = value; }
        }

        /// <summary>
        /// Gets or sets filter text object.
        /// </summary>
        public FilterText FilterText
        {
            get { return this.filterText; }

            set { this.filterText = value; }
        }

        /// <summary>
        /// Gets or sets filter parameter object.
        /// </summary>
        public FilterParameter FilterParameter
        {
            get { return this.filterParameter; }

            set { this.filterParameter = value; }
        }

        /// <summary>
        /// Gets or sets filter datasource object.
        /// </summary>
        public FilterDatasource FilterDatasource
        {
            get { return this.filterDatasource; }

            set { this.filterDatasource = value; }
        }

        /// <summary>
        /// Gets or sets filter bookmark object.
        /// </summary>
        public FilterBookmark FilterBookmark
        {
            get { return this.filterBookmark; }

            set { this.filterBookmark = value; }
        }

        /// <summary>
        /// XmlNode Mapping to object.
        /// </summary>
        /// <param name="node">xml node object.</param>
        /// <returns>Filter object.</returns>
        public static Filter MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                // Each read starts from a new Filter, so sections absent from the node keep their
                // empty default objects rather than null.
                Filter filter = new Filter();
                try
                {
                    XmlNode valueText = node.SelectSingleNode("Text");
                    if (valueText != null)
                    {
                        FilterText filterText = TemplateXml.FilterText.MappingFromNode(valueText);
                        if (filterText != null)
                        {
                            filter.FilterText = filterText;
                        }
                    }

                    XmlNode valueParameter = node.SelectSingleNode("FilterParameter");
                    if (valueParameter != null)
                    {
                        FilterParameter filterParameter = TemplateXml.FilterParameter.MappingFromNode(valueParameter);
                        if (filterParameter != null)
                        {
                            filter.FilterParameter = filterParameter;
                        }
                    }

                    XmlNode valueDatasource = node.SelectSingleNode("Datasource");
                    if (valueDatasource != null)
                    {
                        FilterDatasource filterDatasource = TemplateXml.FilterDatasource.MappingFromNode(valueDatasource);
                        if (filterDatasource != null)
                        {
                            filter.FilterDatasource = filterDatasource;
                        }
                    }

                    XmlNode valueBookmark = node.SelectSingleNode("FilterBookmark");
                    if (valueBookmark != null)
                    {
                        FilterBookmark filterBookmark = TemplateXml.FilterBookmark.MappingFromNode(valueBookmark);
                        if (filterBookmark != null)
                        {
                            filter.FilterBookmark = filterBookmark;
                        }
                    }

                    // The attributes are read after the child sections, but the child sections do
                    // not depend on them, so the order carries no meaning. All string attributes
                    // are stored exactly as read, with no check against the expected comparison or
                    // logic symbols.
                    string strNodeAttr = string.Empty;
                    strNodeAttr = Common.GetNodeAttributes(node, "sourceName");
                    filter.SourceName = strNodeAttr;
                    strNodeAttr = Common.GetNodeAttributes(node, "fieldName");
                    filter.FieldName = strNodeAttr;
                    strNodeAttr = Common.GetNodeAttributes(node, "comparison");
                    filter.Comparison = strNodeAttr;
                    strNodeAttr = Common.GetNodeAttributes(node, "comparisonObjectType");
                    // A missing or empty comparisonObjectType is read as 0, so older filters
                    // without the attribute still load instead of throwing. A present but
                    // non-numeric value still throws and the whole filter comes back null.
                    if (strNodeAttr == string.Empty)
                    {
                        strNodeAttr = "0";
                    }

                    filter.ComparisonObjectType = (ComparisonObjectValueType)Convert.ToInt16(strNodeAttr);
                    strNodeAttr = Common.GetNodeAttributes(node, "logic");
                    filter.LogicSymbol = strNodeAttr;
                    strNodeAttr = Common.GetNodeAttributes(node, "beforeSign");
                    filter.BeforeSign = strNodeAttr;
                    strNodeAttr = Common.GetNodeAttributes(node, "afterSign");
                    filter.AfterSign = strNodeAttr;
                }
                catch (Exception)
                {
                    return null;
                }

                return filter;
            }

            return null;
        }

        /// <summary>
        /// object mapping to xml node.
        /// </summary>
        /// <param name="xmlDoc">xml object.</param>
        /// <returns>xml node.</returns>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("Filter");

                try
                {
                    // Only the comparison section that matches ComparisonObjectType is saved.
                    // Sections for the other types are dropped on a round trip, even though
                    // MappingFromNode reads all that are present.
                    switch (this.ComparisonObjectType)
                    {
                        case ComparisonObjectValueType.Text:
                            XmlElement FilterText = xmlDoc.CreateElement("FilterText");

                            // The element created above is discarded and replaced by the node
                            // built by FilterText. The same pattern is used in each case below.
                            FilterText = (XmlElement)this.FilterText.MappingToNode(xmlDoc);
                            node.AppendChild(FilterText);

                            break;
                        case ComparisonObjectValueType.Parameter:
                            XmlElement FilterParameter = xmlDoc.CreateElement("FilterParameter");

                            FilterParameter = (XmlElement)this.FilterParameter.MappingToNode(xmlDoc);
                            node.AppendChild(FilterParameter);
                            break;
                        case ComparisonObjectValueType.Datasource:
                            XmlElement FilterDatasource = xmlDoc.CreateElement("FilterDatasource");

                            FilterDatasource = (XmlElement)this.FilterDatasource.MappingToNode(xmlDoc);
                            node.AppendChild(FilterDatasource);

                            break;
                        case ComparisonObjectValueType.Bookmark:
                            XmlElement filterBookmark = xmlDoc.CreateElement("FilterBookmark");

                            filterBookmark = (XmlElement)this.FilterBookmark.MappingToNode(xmlDoc);
                            node.AppendChild(filterBookmark);

                            break;
                    }

                    // sourceName, fieldName, logic, comparison and comparisonObjectType are always
                    // written, with null turned into an empty string. After a reload these
                    // properties are empty, never null.
                    XmlAttribute attrSourceName = xmlDoc.CreateAttribute("sourceName");
                    attrSourceName.Value = this.SourceName == null ? string.Empty : Convert.ToString(this.SourceName);
                    node.Attributes.Append(attrSourceName);

                    XmlAttribute attrFieldName = xmlDoc.CreateAttribute("fieldName");
                    attrFieldName.Value = this.FieldName == null ? string.Empty : Convert.ToString(this.FieldName);
                    node.Attributes.Append(attrFieldName);

                    // The property is LogicSymbol, but the attribute name is "logic".
                    // MappingFromNode reads the same name, and both sides must change together.
                    XmlAttribute attrLogic = xmlDoc.CreateAttribute("logic");
                    attrLogic.Value = this.LogicSymbol == null ? string.Empty : Convert.ToString(this.LogicSymbol);
                    node.Attributes.Append(attrLogic);

                    XmlAttribute attrComparison = xmlDoc.CreateAttribute("comparison");
                    attrComparison.Value = this.Comparison == null ? string.Empty : Convert.ToString(this.Comparison);
                    node.Attributes.Append(attrComparison);

                    XmlAttribute valueType = xmlDoc.CreateAttribute("comparisonObjectType");
                    // The type is written as its number so that MappingFromNode can parse it back
                    // with Convert.ToInt16.
                    valueType.Value = Convert.ToInt16(this.ComparisonObjectType).ToString();
                    node.Attributes.Append(valueType);

                    XmlAttribute beforeSign = xmlDoc.CreateAttribute("beforeSign");
                    beforeSign.Value = this.BeforeSign == null ? string.Empty : Convert.ToString(this.BeforeSign);
                    // The sign attributes are omitted when empty. On read, their absence gives the
                    // same empty value that the field initializers use.
                    if (beforeSign.Value.Length > 0)
                    {
                        node.Attributes.Append(beforeSign);
                    }

                    XmlAttribute afterSign = xmlDoc.CreateAttribute("afterSign");
                    afterSign.Value = this.AfterSign == null ? string.Empty : Convert.ToString(this.AfterSign);
                    if (afterSign.Value.Length > 0)
                    {
                        node.Attributes.Append(afterSign);
                    }
                }
                catch (Exception)
                {
                    return null;
                }

                return node;
            }

            return null;
        }
    }
}

namespace QuataRen.TemplateXml
{
    using System.Collections.Generic;

    /// <summary>
    /// Generic collection of type Filter.
    /// </summary>
    public class FilterCollection : Collection<Filter>
    {
    }
}
