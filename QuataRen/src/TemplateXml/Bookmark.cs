/*
 * Converts a template bookmark to and from XML. MappingFromNode reads the attributes of a Bookmark
 * element, then its child elements, into a new Bookmark. MappingToNode writes that bookmark back
 * to an element, choosing which child parts to emit from ShowType, ValueType and several emptiness
 * checks. The constructor fills every part with an empty instance, so both directions can rely on
 * parts the XML never mentioned. Either mapping returns null when its argument is null or any step
 * throws. BookmarkCollection adds lookup and removal by bookmark name.
 */
using System;
using System.Xml;
using QuataRen.TemplateXml;
namespace QuataRen.TemplateXml
{
    /// <summary>
    /// One bookmark: scalar settings that are stored as attributes, plus one object per kind of
    /// content, stored as child elements.
    /// </summary>
    public class Bookmark
    {
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private BookmarkValueType _valueType;

        public BookmarkValueType ValueType
        {
            get { return _valueType; }
            set { _valueType = value; }
        }
        private BookmarkShowType _showType;

        public BookmarkShowType ShowType
        {
            get { return _showType; }
            set { _showType = value; }
        }
        private ScriptCode _scriptCode;

        public ScriptCode ScriptCode
        {
            get { return _scriptCode; }
            set { _scriptCode = value; }
        }
        private bool _isComputing;

        public bool IsComputing
        {
            get { return _isComputing; }
            set { _isComputing = value; }
        }
        /// <summary>
        /// Back-reference to the owning Bookmarks, taken from MappingFromNode's second argument;
        /// MappingToNode does not write it.
        /// </summary>
        private Bookmarks _bookmarks;

        public Bookmarks Bookmarks
        {
            get { return _bookmarks; }
            set { _bookmarks = value; }
        }

        private bool _isUserPlugin;

        public bool IsUserPlugin
        {
            get { return _isUserPlugin; }
            set { _isUserPlugin = value; }
        }
        private string _pluginName;

        public string PluginName
        {
            get { return _pluginName; }
            set { _pluginName = value; }
        }
        /// <summary>
        /// Starts as an empty string from the constructor, and MappingToNode writes it only when it
        /// is non-empty.
        /// </summary>
        private string _conditionGroup;

        public string ConditionGroup
        {
            get { return _conditionGroup; }
            set { _conditionGroup = value; }
        }
        /// <summary>
        /// Returns null when node is null or when any read or child mapping throws, so a caller
        /// cannot tell a missing node from bad data. All attributes are read first, then each
        /// optional child element in turn.
        /// </summary>
        public static Bookmark MappingFromNode(XmlNode node, Bookmarks _book)
        {
            if (node != null)
            {
                Bookmark bookmark = new Bookmark();
                try
                {
                    string value = "";
                    value = Common.GetNodeAttributes(node, "Name");
                    bookmark.Name = value;
                    value = Common.GetNodeAttributes(node, "ValueType");
                    // The attribute text is parsed as a 16-bit number and cast without a range
                    // check, so "7" becomes (BookmarkValueType)7 even if no member has that value.
                    // Text Convert.ToInt16 cannot parse, such as "abc", throws and makes the whole
                    // method return null.
                    bookmark.ValueType = (BookmarkValueType)Convert.ToInt16(value);
                    value = Common.GetNodeAttributes(node, "ShowType");
                    bookmark.ShowType = (BookmarkShowType)Convert.ToInt16(value);
                    value = Common.GetNodeAttributes(node, "IsComputing");
                    // The comparison ignores case, so the "True" that MappingToNode writes reads
                    // back as true; any other text gives false.
                    bookmark.IsComputing = value.ToLower() == "true" ? true : false;
                    value = Common.GetNodeAttributes(node, "IsUserPlugin");
                    bookmark.IsUserPlugin = value.ToLower() == "true" ? true : false;
                    value = Common.GetNodeAttributes(node, "PluginName");
                    bookmark.PluginName = value;
                    value = Common.GetNodeAttributes(node, "ConditionGroup");
                    bookmark.ConditionGroup = value;
                    // The owner is only recorded here; the bookmark is not added to that
                    // collection.
                    bookmark.Bookmarks = _book;
                    #region Bookmark节点
                    // The "./" path matches only direct children, and SelectSingleNode gives the
                    // first such child or null.
                    XmlNode bookmarkText = node.SelectSingleNode("./BookmarkText");
                    BookmarkText bText;
                    if (bookmarkText != null)
                    {
                        bText = BookmarkText.MappingFromNode(bookmarkText);
                        // When the child mapping returns null, the empty BookmarkText from the
                        // constructor stays in place; the same holds for every part below.
                        if (bText != null)
                        {
                            bookmark.BookmarkText = bText;
                        }
                    }
                    XmlNode parameterNode = node.SelectSingleNode("./BookmarkParameter");
                    BookmarkParameter bParameter;
                    if (parameterNode != null)
                    {
                        bParameter = BookmarkParameter.MappingFromNode(parameterNode);
                        if (bParameter != null)
                        {
                            bookmark.BookmarkParameter = bParameter;
                        }
                    }
                    XmlNode datasourceNode = node.SelectSingleNode("./BookmarkDatasource");
                    BookmarkDatasource bDatasource;
                    if (datasourceNode != null)
                    {
                        bDatasource = BookmarkDatasource.MappingFromNode(datasourceNode);
                        if (bDatasource != null)
                        {
                            bookmark.BookmarkDatasource = bDatasource;
                        }
                    }
                    XmlNode bookmarkBookmarkNode = node.SelectSingleNode("./BookmarkBookmark");
                    BookmarkBookmark bBookmark;
                    if (bookmarkBookmarkNode != null)
                    {
                        bBookmark = BookmarkBookmark.MappingFromNode(bookmarkBookmarkNode);
                        if (bBookmark != null)
                        {
                            bookmark.BookmarkBookmark = bBookmark;
                        }
                    }
                    XmlNode computingNode = node.SelectSingleNode("./BookmarkComputing");
                    BookmarkComputing bComputing;
                    if (computingNode != null)
                    {
                        bComputing = BookmarkComputing.MappingFromNode(computingNode);
                        if (bComputing != null)
                        {
                            bookmark.BookmarkComputing = bComputing;
                        }
                    }
                    XmlNode computingsNode = node.SelectSingleNode("./BookmarkComputings");
                    BookmarkComputings bComputings;
                    if (computingsNode != null)
                    {
                        bComputings = BookmarkComputings.MappingFromNode(computingsNode);
                        if (bComputings != null)
                        {
                            bookmark.BookmarkComputings = bComputings;
                        }
                    }

                    //Condition Attribute
                    XmlNode conditionAttsNode = node.SelectSingleNode("./ConditionAtts");
                    ConditionAtts conditionAtts;
                    if (conditionAttsNode != null)
                    {
                        // The half-built bookmark is passed as owner. Its attributes and the parts
                        // above are already filled at this point, but data format, chart, word
                        // table, global value and script are still constructor defaults.
                        conditionAtts = ConditionAtts.MappingFromNode(conditionAttsNode, bookmark);
                        if (conditionAtts != null)
                        {
                            bookmark.ConditionAtts = conditionAtts;
                        }
                    }
                    XmlNode dataformatNode = node.SelectSingleNode("./BookmarkDataformat");
                    BookmarkDataformat bDataformat;
                    if (dataformatNode != null)
                    {
                        bDataformat = BookmarkDataformat.MappingFromNode(dataformatNode);
                        if (bDataformat != null)
                        {
                            bookmark.BookmarkDataformat = bDataformat;
                        }
                    }

                    //Chart
                    XmlNode chartNode;
                    BookmarkChart bChart;
                    // The chart is read only for the Chart show type, and any BookmarkChart
                    // element under another show type is ignored. Unlike the other parts, the node
                    // is not checked here before it is mapped.
                    if (bookmark.ShowType == BookmarkShowType.Chart)
                    {
                        chartNode = node.SelectSingleNode("./BookmarkChart");
                        bChart = BookmarkChart.MappingFromNode(chartNode);
                        if (bChart != null)
                        {
                            bookmark.BookmarkChart = bChart;
                        }
                    }
                    //WordTable
                    XmlNode wordTableNode;
                    BookmarkWordTable bWordTable;
                    // Same rule as the chart: the word table is read only when ShowType is
                    // WordTable.
                    if (bookmark.ShowType == BookmarkShowType.WordTable)
                    {
                        wordTableNode = node.SelectSingleNode("./BookmarkWordTable");
                        bWordTable = BookmarkWordTable.MappingFromNode(wordTableNode);
                        if (bWordTable != null)
                        {
                            bookmark.BookmarkWordTable = bWordTable;
                        }
                    }
                    //GlobalValue
                    XmlNode globalValueNode = node.SelectSingleNode("./BookmarkGlobalValue");
                    BookmarkGlobalValue bGlobalValue;
                    if (globalValueNode != null)
                    {
                        bGlobalValue = BookmarkGlobalValue.MappingFromNode(globalValueNode);
                        if (bGlobalValue != null)
                        {
                            bookmark.BookmarkGlobalValue = bGlobalValue;
                        }
                    }

                    XmlNode scriptCodeNode = node.SelectSingleNode("./ScriptCode");
                    if (scriptCodeNode != null)
                    {
                        ScriptCode scriptCode = ScriptCode.MappingFromNode(scriptCodeNode);
                        if (scriptCode != null)
                        {
                            bookmark.ScriptCode = scriptCode;
                        }
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Any exception discards the partly filled bookmark.
                    return null;
                }
                return bookmark;
            }
            return null;
        }
        /// <summary>
        /// Builds a detached Bookmark element owned by xmlDoc; the caller must insert it into the
        /// document. A part set to null, for example ConditionAtts, throws on access and makes the
        /// method return null.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                // CreateElement only creates the node; it is not yet part of the tree.
                XmlNode node = xmlDoc.CreateElement("Bookmark");
                try
                {
                    XmlAttribute pro_name = xmlDoc.CreateAttribute("Name");
                    // A null Name is written as an empty attribute rather than left out.
                    pro_name.Value = this.Name == null ? "" : Convert.ToString(this.Name);
                    node.Attributes.Append(pro_name);

                    XmlAttribute pro_valueType = xmlDoc.CreateAttribute("ValueType");
                    // Enums are written as their numeric value, for example an underlying value of
                    // 3 as "3", which MappingFromNode converts back. A value outside the Int16
                    // range throws OverflowException and the method returns null.
                    pro_valueType.Value = Convert.ToInt16(this.ValueType).ToString();
                    node.Attributes.Append(pro_valueType);

                    XmlAttribute pro_showType = xmlDoc.CreateAttribute("ShowType");
                    pro_showType.Value = Convert.ToInt16(this.ShowType).ToString();
                    node.Attributes.Append(pro_showType);

                    XmlAttribute pro_isComputing = xmlDoc.CreateAttribute("IsComputing");
                    pro_isComputing.Value = this.IsComputing.ToString();
                    // bool.ToString gives "True" or "False", but the attribute is appended only
                    // when true, so false is expressed by leaving it out.
                    if (this.IsComputing)
                    {
                        node.Attributes.Append(pro_isComputing);
                    }

                    XmlAttribute pro_isPlugin = xmlDoc.CreateAttribute("IsUserPlugin");
                    pro_isPlugin.Value = this.IsUserPlugin.ToString();
                    // PluginName is written only together with IsUserPlugin = true, so a name on a
                    // non-plugin bookmark is dropped.
                    if (this.IsUserPlugin)
                    {
                        node.Attributes.Append(pro_isPlugin);
                        XmlAttribute pro_pluginName = xmlDoc.CreateAttribute("PluginName");
                        pro_pluginName.Value = this.PluginName == null ? "" : this.PluginName;
                        node.Attributes.Append(pro_pluginName);
                    }
                    XmlAttribute pro_conditionGroup = xmlDoc.CreateAttribute("ConditionGroup");
                    pro_conditionGroup.Value = this.ConditionGroup;
                    // The empty string the constructor sets leaves the attribute out.
                    if (pro_conditionGroup.Value.Length > 0)
                    {
                        node.Attributes.Append(pro_conditionGroup);
                    }
                    // The value part and the computing part are written only for the Text and
                    // WordTable show types. A Chart bookmark, for example, emits none of them even
                    // if they hold data.
                    if (this.ShowType == BookmarkShowType.Text || this.ShowType == BookmarkShowType.WordTable)
                    {
                        // Exactly one value part is chosen by ValueType. A value with no case
                        // below writes no value part, although the other parts loaded by
                        // MappingFromNode are still held in memory.
                        switch (this.ValueType)
                        {
                            case BookmarkValueType.Text:
                                // The element created here is replaced by the part's own
                                // MappingToNode result, so the child's name and content come from
                                // the part. A result that is not an XmlElement fails the cast and
                                // the method returns null.
                                XmlElement textEle = xmlDoc.CreateElement("BookmarkText");
                                textEle = (XmlElement)this.BookmarkText.MappingToNode(xmlDoc);
                                node.AppendChild(textEle);
                                break;
                            case BookmarkValueType.Parameter:
                                XmlElement paraEle = xmlDoc.CreateElement("BookmarkParameter");
                                paraEle = (XmlElement)this.BookmarkParameter.MappingToNode(xmlDoc);
                                node.AppendChild(paraEle);
                                break;
                            case BookmarkValueType.Bookmark:
                                XmlElement bookmarkEle = xmlDoc.CreateElement("BookmarkBookmark");
                                bookmarkEle = (XmlElement)this.BookmarkBookmark.MappingToNode(xmlDoc);
                                node.AppendChild(bookmarkEle);
                                break;
                            case BookmarkValueType.Datasource:
                                XmlElement datasourceEle = xmlDoc.CreateElement("BookmarkDatasource");
                                datasourceEle = (XmlElement)this.BookmarkDatasource.MappingToNode(xmlDoc);
                                node.AppendChild(datasourceEle);
                                break;
                            case BookmarkValueType.Computing:
                                XmlElement computingsEle = xmlDoc.CreateElement("BookmarkComputings");
                                computingsEle = (XmlElement)this.BookmarkComputings.MappingToNode(xmlDoc);
                                node.AppendChild(computingsEle);
                                break;
                            case BookmarkValueType.GlobalValue:
                                XmlElement GlobalValueEle = xmlDoc.CreateElement("BookmarkGlobalValue");
                                GlobalValueEle = (XmlElement)this.BookmarkGlobalValue.MappingToNode(xmlDoc);
                                node.AppendChild(GlobalValueEle);
                                break;
                        }
                        // When IsComputing is set, BookmarkComputing is written in addition to the
                        // value part. For example, ValueType Computing with IsComputing true emits
                        // both BookmarkComputings and BookmarkComputing.
                        if (this.IsComputing)
                        {
                            XmlElement computingEle = xmlDoc.CreateElement("BookmarkComputing");
                            computingEle = (XmlElement)this.BookmarkComputing.MappingToNode(xmlDoc);
                            node.AppendChild(computingEle);
                        }
                    }
                    // Condition attributes are written only when the list has entries. The element
                    // created next is discarded and its name is not the one used.
                    if (this.ConditionAtts.ConditionAttS.Count > 0)
                    {
                        XmlElement conEle = xmlDoc.CreateElement("ConditionAttS");
                        conEle = (XmlElement)this.ConditionAtts.MappingToNode(xmlDoc);
                        node.AppendChild(conEle);
                    }
                    // The data format is written only when a format string has been set; the
                    // constructor default leaves it out.
                    if (this.BookmarkDataformat.FormatString != null)
                    {
                        XmlElement dfEle = xmlDoc.CreateElement("BookmarkDataformat");
                        dfEle = (XmlElement)this.BookmarkDataformat.MappingToNode(xmlDoc);
                        node.AppendChild(dfEle);
                    }
                    // Mirrors the read side: the chart is written only for the Chart show type and
                    // the word table only for WordTable.
                    if (this.ShowType == BookmarkShowType.Chart)
                    {
                        XmlElement chartEle = xmlDoc.CreateElement("BookmarkChart");
                        chartEle = (XmlElement)this.BookmarkChart.MappingToNode(xmlDoc);
                        node.AppendChild(chartEle);
                    }
                    if (this.ShowType == BookmarkShowType.WordTable)
                    {
                        XmlElement worTableEle = xmlDoc.CreateElement("BookmarkWordTable");
                        worTableEle = (XmlElement)this.BookmarkWordTable.MappingToNode(xmlDoc);
                        node.AppendChild(worTableEle);
                    }

                    // The script is written only when its text is non-empty.
                    if (this.ScriptCode.Text.Length > 0)
                    {
                        XmlElement scriptEle = xmlDoc.CreateElement("ScriptCode");
                        scriptEle = (XmlElement)this.ScriptCode.MappingToNode(xmlDoc);
                        node.AppendChild(scriptEle);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception discards the partly built element, and null is returned in
                    // place of a half-written node.
                    return null;
                }
                return node;
            }
            return null;
        }

        /// <summary>
        /// Gives every part an empty instance and ConditionGroup an empty string, so MappingToNode
        /// can check, for example, ConditionAtts.ConditionAttS.Count without the caller creating
        /// each part first. Name and PluginName stay null.
        /// </summary>
        public Bookmark()
        {
            _scriptCode = new ScriptCode();
            _conditionGroup = string.Empty;
            _bookmarkComputing = new BookmarkComputing();
            _bookmarkComputings = new BookmarkComputings();
            _bookmarkParameter = new BookmarkParameter();
            _bookmarkDatasource = new BookmarkDatasource();
            _conditionAtts = new ConditionAtts();
            _bookmarkDataformat = new BookmarkDataformat();
            _bookmarkBookmark = new BookmarkBookmark();
            _textItem = new BookmarkText();
            _bookmarkChart = new BookmarkChart();
            _bookmarkWordTable = new BookmarkWordTable();
            _bookmarkGlobalValue = new BookmarkGlobalValue();
        }
        private BookmarkComputing _bookmarkComputing;
        public BookmarkComputing BookmarkComputing
        {
            get
            {
                return _bookmarkComputing;
            }
            set { _bookmarkComputing = value; }
        }
        private BookmarkComputings _bookmarkComputings;
        public BookmarkComputings BookmarkComputings
        {
            get
            {
                return _bookmarkComputings;
            }
            set { _bookmarkComputings = value; }
        }
        private BookmarkParameter _bookmarkParameter;
        public BookmarkParameter BookmarkParameter
        {
            get
            {
                return _bookmarkParameter;
            }
            set { _bookmarkParameter = value; }
        }
        private BookmarkDatasource _bookmarkDatasource;
        public BookmarkDatasource BookmarkDatasource
        {
            get
            {
                return _bookmarkDatasource;
            }
            set { _bookmarkDatasource = value; }
        }
        private ConditionAtts _conditionAtts;
        public ConditionAtts ConditionAtts
        {
            get
            {
                return _conditionAtts;
            }
            set { _conditionAtts = value; }
        }
        private BookmarkDataformat _bookmarkDataformat;
        public BookmarkDataformat BookmarkDataformat
        {
            get
            {
                return _bookmarkDataformat;
            }
            set { _bookmarkDataformat = value; }
        }
        private BookmarkBookmark _bookmarkBookmark;
        public BookmarkBookmark BookmarkBookmark
        {
            get
            {
                return _bookmarkBookmark;
            }
            set { _bookmarkBookmark = value; }
        }
        /// <summary>
        /// Backs the BookmarkText property.
        /// </summary>
        private BookmarkText _textItem;
        public BookmarkText BookmarkText
        {
            get
            {
                return _textItem;
            }
            set { _textItem = value; }
        }
        private BookmarkChart _bookmarkChart;
        public BookmarkChart BookmarkChart
        {
            get
            {
                return _bookmarkChart;
            }
            set { _bookmarkChart = value; }
        }
        private BookmarkWordTable _bookmarkWordTable;
        public BookmarkWordTable BookmarkWordTable
        {
            get
            {
                return _bookmarkWordTable;
            }
            set { _bookmarkWordTable = value; }
        }
        private BookmarkGlobalValue _bookmarkGlobalValue;
        public BookmarkGlobalValue BookmarkGlobalValue
        {
            get
            {
                return _bookmarkGlobalValue;
            }
            set { _bookmarkGlobalValue = value; }
        }
    }
    /// <summary>
    /// Bookmarks held in list order, with access and removal by bookmark name.
    /// </summary>
    public class BookmarkCollection : Collection<Bookmark>
    {
        /// <summary>
        /// A linear search returns the first bookmark whose Name equals indexName exactly, with a
        /// case-sensitive string comparison, or null when none matches. Later bookmarks with the
        /// same name cannot be reached through this indexer.
        /// </summary>
        public Bookmark this[string indexName]
        {
            get
            {
                for (int i = 0; i < this.List.Count; i++)
                {
                    if (((Bookmark)this.List[i]).Name == indexName)
                    {
                        return (Bookmark)this.List[i];
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// 删除指定书签
        /// </summary>
        public void Remove(string bmName)
        {
            // The loop runs backwards so RemoveAt does not shift entries that are still to be
            // visited, and every bookmark with a matching name is removed. For names [a, b, a],
            // removing "a" leaves [b]; a name with no match changes nothing.
            for (int i = this.List.Count - 1; i >= 0; i--)
            {
                if (((Bookmark)this.List[i]).Name == bmName)
                {
                    this.List.RemoveAt(i);
                }
            }
        }
    }
}
