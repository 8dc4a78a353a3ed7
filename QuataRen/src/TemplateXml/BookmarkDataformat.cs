/*
 * Holds how one bookmark value is formatted (a format type, an optional format string, a plug-in
 * name, a script and barcode settings) and maps it to and from a BookmarkDataformat XML element.
 * MappingToNode always writes DataFormatType but writes the other values only when they carry
 * something: child elements for non-empty Text, boolean flags when true, and barcode details when
 * IsBarCode is set. MappingFromNode reverses this and fills each omitted value with its default of
 * false, 0, an empty string or the constructor's empty objects. Either direction returns null for
 * null input or when any step throws.
 */
using System;
using System.Xml;


namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 数据格式类
    /// </summary>
    public class BookmarkDataformat
    {
        #region 成员变量
        /// <summary>
        /// Stored in XML as the enum's Int16 number and cast back from that number on reading.
        /// </summary>
        private DataFormatType mDataFormatType;
        private FormatString mFormatString;
        private bool mIsUserPlug;
        private bool mIsBarCode;
        /// <summary>
        /// Width and height are written only when IsBarCode is true, so with the flag off they read
        /// back as 0.
        /// </summary>
        private float mBarCodeWidth;
        private float mBarCodeHeight;
        private bool mIsShowBarCodeText;
        /// <summary>
        /// Written only when IsBarCode is true; a missing attribute reads back as an empty string.
        /// </summary>
        private string mBarCodeType;
        private PlugName mPlugName;
        private ScriptCode mScriptCode;
        #endregion
        #region 属性
        public DataFormatType DataFormatType
        {
            get { return mDataFormatType; }
            set { mDataFormatType = value; }
        }
        public FormatString FormatString
        {
            get { return mFormatString; }
            set { mFormatString = value; }
        }
        public bool IsUserPlug
        {
            get { return mIsUserPlug; }
            set { mIsUserPlug = value; }
        }
        public bool IsBarCode
        {
            get { return mIsBarCode; }
            set { mIsBarCode = value; }
        }
        public float BarCodeWidth
        {
            get { return mBarCodeWidth; }
            set { mBarCodeWidth = value; }
        }
        public float BarCodeHeight
        {
            get { return mBarCodeHeight; }
            set { mBarCodeHeight = value; }
        }
        public bool IsShowBarCodeText
        {
            get { return mIsShowBarCodeText; }
            set { mIsShowBarCodeText = value; }
        }
        public string BarCodeType
        {
            get { return mBarCodeType; }
            set { mBarCodeType = value; }
        }
        public PlugName PlugName
        {
            get { return mPlugName; }
            set { mPlugName = value; }
        }
        public ScriptCode ScriptCode
        {
            get { return mScriptCode; }
            set { mScriptCode = value; }
        }
        #endregion
        /// <summary>
        /// MappingToNode reads the Text of these three objects, and MappingFromNode keeps these
        /// empty defaults when the matching child element is absent or fails to map.
        /// </summary>
        public BookmarkDataformat()
        {
            this.mFormatString = new FormatString();
            this.mPlugName = new PlugName();
            this.mScriptCode = new ScriptCode();
        }
        /// <summary>
        /// 序列化方法
        /// </summary>
        /// <param name="xmlDoc">Xml文档对象</param>
        /// <returns></returns>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            // A null document yields null without building anything.
            if (xmlDoc != null)
            {
                XmlNode dataformatNode = xmlDoc.CreateElement("BookmarkDataformat");
                try
                {
                    #region 格式对象
                    // The FormatString child appears only when its text is non-empty; on reading,
                    // its absence leaves the empty default.
                    if (this.FormatString != null && this.FormatString.Text.Length > 0)
                    {
                        XmlElement tmFormatString = xmlDoc.CreateElement("FormatString");
                        tmFormatString = (XmlElement)this.FormatString.MappingToNode(xmlDoc);
                        dataformatNode.AppendChild(tmFormatString);
                    }
                    #endregion

                    if (this.PlugName != null && this.PlugName.Text.Length > 0)
                    {
                        XmlElement tmPlugName = xmlDoc.CreateElement("PlugName");
                        tmPlugName = (XmlElement)this.PlugName.MappingToNode(xmlDoc);
                        dataformatNode.AppendChild(tmPlugName);
                    }

                    // Always written, for example an enum member with value 2 becomes "2";
                    // MappingFromNode needs this attribute to be numeric.
                    XmlAttribute DataFormatTypeAttribute = xmlDoc.CreateAttribute("DataFormatType");
                    DataFormatTypeAttribute.Value = Convert.ToInt16(this.DataFormatType).ToString();
                    dataformatNode.Attributes.Append(DataFormatTypeAttribute);

                    XmlAttribute IsUserPlugAttribute = xmlDoc.CreateAttribute("IsUserPlug");
                    // The attribute is prepared here but appended further down only when
                    // IsUserPlug is true.
                    IsUserPlugAttribute.Value = this.IsUserPlug.ToString();




                    //属性：IsBarCode 
                    XmlAttribute IsBarCodeAttribute = xmlDoc.CreateAttribute("IsBarCode");
                    IsBarCodeAttribute.Value = this.IsBarCode.ToString();

                    XmlAttribute BarCodeWidthAttribute = xmlDoc.CreateAttribute("BarCodeWidth");
                    BarCodeWidthAttribute.Value = this.BarCodeWidth.ToString();

                    XmlAttribute BarCodeHeightAttribute = xmlDoc.CreateAttribute("BarCodeHeight");
                    BarCodeHeightAttribute.Value = this.BarCodeHeight.ToString();


                    // Flags are written only when true, so a false flag leaves no attribute and
                    // reads back as false.
                    if (this.IsUserPlug)
                        dataformatNode.Attributes.Append(IsUserPlugAttribute);

                    // All barcode attributes are grouped under IsBarCode, and with it off none of
                    // them is written.
                    if (this.IsBarCode)
                    {
                        dataformatNode.Attributes.Append(IsBarCodeAttribute);
                        dataformatNode.Attributes.Append(BarCodeWidthAttribute);
                        dataformatNode.Attributes.Append(BarCodeHeightAttribute);

                        XmlAttribute BarCodeTypeAttribute = xmlDoc.CreateAttribute("BarCodeType");
                        BarCodeTypeAttribute.Value = this.BarCodeType;
                        dataformatNode.Attributes.Append(BarCodeTypeAttribute);

                        XmlAttribute IsShowBarCodeTextAttribute = xmlDoc.CreateAttribute("IsShowBarCodeText");
                        IsShowBarCodeTextAttribute.Value = this.IsShowBarCodeText.ToString();
                        // IsShowBarCodeText is written only when both it and IsBarCode are true.
                        if (this.IsShowBarCodeText)
                            dataformatNode.Attributes.Append(IsShowBarCodeTextAttribute);
                    }

                    #region 计算脚本
                    // The script is written as a child only when its text is non-empty.
                    if (this.ScriptCode.Text.Length > 0)
                    {
                        XmlElement tmScriptCode = xmlDoc.CreateElement("ScriptCode");
                        tmScriptCode = (XmlElement)this.ScriptCode.MappingToNode(xmlDoc);
                        dataformatNode.AppendChild(tmScriptCode);
                    }
                    #endregion
                }
                catch (Exception)
                {
                    // Any exception discards the half-built node and the caller gets null.
                    return null;
                }

                return dataformatNode;
            }

            return null;
        }
        /// <summary>
        /// 反序列化方法
        /// </summary>
        /// <param name="node">Xml节点对象</param>
        /// <returns></returns>
        public static BookmarkDataformat MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                // The result starts from the constructor's defaults, which stand wherever the XML
                // gives nothing.
                BookmarkDataformat result = new BookmarkDataformat();
                try
                {
                    #region 格式对象
                    XmlNode tmFormatStringNode = node.SelectSingleNode("FormatString");
                    // A missing FormatString child, or one that maps to null, leaves the default
                    // object in place.
                    if (tmFormatStringNode != null)
                    {
                        FormatString tmFormatString = FormatString.MappingFromNode(tmFormatStringNode);
                        if (tmFormatString != null)
                            result.FormatString = tmFormatString;
                    }
                    #endregion

                    #region 插件对象
                    XmlNode tmPlugNameNode = node.SelectSingleNode("PlugName");
                    if (tmPlugNameNode != null)
                    {
                        PlugName tmPlugName = PlugName.MappingFromNode(tmPlugNameNode);
                        if (tmPlugName != null)
                            result.PlugName = tmPlugName;
                    }
                    #endregion

                    string data = "";
                    data = Common.GetNodeAttributes(node, "DataFormatType");
                    // This attribute is required: a value that Convert.ToInt16 cannot read throws,
                    // and the method then returns null.
                    result.DataFormatType = (DataFormatType)Convert.ToInt16(data);

                    #region 是否为用户自定义插件属性
                    data = Common.GetNodeAttributes(node, "IsUserPlug");
                    // Each boolean follows the same rule: missing or empty gives false, while
                    // "True" or "false" in any letter case is parsed, and other text throws.
                    if (data != null && data.Length > 0)
                        result.IsUserPlug = Convert.ToBoolean(data);
                    else
                        result.IsUserPlug = false;

                    #endregion

                    #region 条码属性
                    data = Common.GetNodeAttributes(node, "IsBarCode");
                    if (data != null && data.Length > 0)
                        result.IsBarCode = Convert.ToBoolean(data);
                    else
                        result.IsBarCode = false;

                    data = Common.GetNodeAttributes(node, "BarCodeType");
                    if (data != null && data.Length > 0)
                        result.BarCodeType = data;
                    else
                        result.BarCodeType = "";

                    data = Common.GetNodeAttributes(node, "IsShowBarCodeText");
                    if (data != null && data.Length > 0)
                        result.IsShowBarCodeText = Convert.ToBoolean(data);
                    else
                        result.IsShowBarCodeText = false;

                    data = Common.GetNodeAttributes(node, "BarCodeWidth");
                    // float.Parse reads under the current culture, as float.ToString writes it, so
                    // "12.5" becomes 12.5f where the culture uses a dot.
                    if (data != null && data.Length > 0)
                        result.BarCodeWidth = float.Parse(data);
                    else
                        result.BarCodeWidth = 0;

                    data = Common.GetNodeAttributes(node, "BarCodeHeight");
                    if (data != null && data.Length > 0)
                        result.BarCodeHeight = float.Parse(data);
                    else
                        result.BarCodeHeight = 0;
                    #endregion


                    #region 计算表达式
                    XmlNode tmScriptCodeNode = node.SelectSingleNode("ScriptCode");
                    if (tmScriptCodeNode != null)
                    {
                        ScriptCode tmScriptCode = ScriptCode.MappingFromNode(tmScriptCodeNode);
                        if (tmScriptCode != null)
                            result.ScriptCode = tmScriptCode;
                    }
                    #endregion

                }
                catch (Exception)
                {
                    // A failure in any attribute or child discards the whole result.
                    return null;
                }

                return result;
            }

            return null;
        }
    }
}
