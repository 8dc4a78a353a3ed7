/*
 * Holds one "assign a new value" setting of a template condition: where the value comes from
 * (text, parameter or data source, optionally through a named plugin), a format for reading the
 * current value, and a collection of conditions. MappingFromNode builds an instance from an XML
 * element's attributes and optional child nodes, and MappingToNode writes one back. Both return
 * null instead of throwing. Neither mapping reads or writes ConditionS.
 */
using System;
using System.Linq;
using System.Xml;

namespace QuataRen
{
  namespace TemplateXml
  {
    /// <summary>
    /// 条件语句赋新值
    /// </summary>
    public class ConditionAttNewValue
    {
      private BookmarkValueType mValueType;       //取值方式，与BookmarkDatasource一致      
      private BookmarkText mText;                        //文本方式取值(ValueType=Text时有效)
      private bool mIsPlugin;                            //插件方式取值(ValueType=Datasource时有效)
      private bool mIsRawPlugin;                         //如果为True，将不处理插件返回值，如果为false，进入填值引擎填值
      private string mCurValueFormat;                     //当前值按此格式解析
      private string mPluginName;                       //自定义插件方式时，插件名字 (ValueType=Datasource,IsPlugin=true时有效)
      private BookmarkParameter mParameter;          //参数取值方式(ValueType=Parameter 时有效)
      private BookmarkDatasource mDatasource;         //数据源取值方式(ValueType=Datasource时有效)

      /// <summary>
      /// ConditionS starts as an empty collection from the constructor and can only be replaced
      /// through its setter.
      /// </summary>
      private ConditionCollection mConditionCollection;   //非filter相关的Condition集合，不参与填值引擎处理，只有满足条件才赋新值      

      public BookmarkValueType ValueType
      {
        get { return mValueType; }
        set { mValueType = value; }
      }
      public BookmarkText Text
      {
        get { return mText; }
        set { mText = value; }
      }
      public bool IsUserPlugin
      {
        get { return mIsPlugin; }
        set { mIsPlugin = value; }
      }
      /// <summary>
      /// IsFillCurValue reads and writes mIsRawPlugin; in the XML it decides whether CurValueFormat
      /// is written.
      /// </summary>
      public bool IsFillCurValue
      {
        get { return mIsRawPlugin; }
        set { mIsRawPlugin = value; }
      }
      public string CurValueFormat
      {
        get { return mCurValueFormat; }
        set { mCurValueFormat = value; }
      }
      public string PluginName
      {
        get { return mPluginName; }
        set { mPluginName = value; }
      }
      public BookmarkParameter Parameter
      {
        get { return mParameter; }
        set { mParameter = value; }
      }
      public BookmarkDatasource Datasource
      {
        get { return mDatasource; }
        set { mDatasource = value; }
      }
      public ConditionCollection ConditionS
      {
        get { return mConditionCollection; }
        set { mConditionCollection = value; }
      }
      /// <summary>
      /// Creating every sub-object here lets MappingToNode call Text, Parameter or Datasource
      /// without null checks. A parsed node that lacks a child keeps these defaults.
      /// </summary>
      public ConditionAttNewValue()
      {
        mText = new BookmarkText();
        mParameter = new BookmarkParameter();
        mDatasource = new BookmarkDatasource();
        mConditionCollection = new ConditionCollection();
      }

      #region 解析/拼装模板
      /// <summary>
      /// Returns null for a null node and for any exception while parsing, for example a ValueType
      /// attribute that is not a number.
      /// </summary>
      public static ConditionAttNewValue MappingFromNode(XmlNode node)
      {
        if (node != null)
        {
          ConditionAttNewValue result = new ConditionAttNewValue();
          try
          {
            String value = "";
            value = Common.GetNodeAttributes(node, HiddenStrings.Get(9286));
            // ValueType is stored as a short integer, matching what MappingToNode writes. The cast
            // is not checked against the enum's defined members, so any short value is accepted.
            result.ValueType = (BookmarkValueType)Convert.ToInt16(value);

            value = Common.GetNodeAttributes(node, HiddenStrings.Get(9308));

            // The flag is true only when the lowercased attribute equals a fixed string; any other
            // text gives false. MappingToNode writes bool.ToString(), which is compared here in
            // lower case.
            result.IsUserPlugin = ((value.ToLower() == HiddenStrings.Get(9336)) ? true : false);

            value = Common.GetNodeAttributes(node, HiddenStrings.Get(9348));

            result.IsFillCurValue = ((value.ToLower() == HiddenStrings.Get(9380)) ? true : false);

            value = Common.GetNodeAttributes(node, HiddenStrings.Get(9392));
            result.PluginName = value;

            value = Common.GetNodeAttributes(node, HiddenStrings.Get(9416));
            result.CurValueFormat = value;

            XmlNode tempNode;
            // The three children are read whatever ValueType says, and a missing or unparsable
            // child keeps the constructor's default.
            tempNode = node.SelectSingleNode(HiddenStrings.Get(9448));
            if (tempNode != null)
            {
              BookmarkText text = BookmarkText.MappingFromNode(tempNode);
              if (text != null)
                result.Text = text;
            }

            tempNode = node.SelectSingleNode(HiddenStrings.Get(9474));
            if (tempNode != null)
            {
              BookmarkParameter parameter = BookmarkParameter.MappingFromNode(tempNode);
              if (parameter != null)
                result.Parameter = parameter;
            }

            tempNode = node.SelectSingleNode(HiddenStrings.Get(9510));
            if (tempNode != null)
            {
              BookmarkDatasource datasource = BookmarkDatasource.MappingFromNode(tempNode);
              if (datasource != null)
                result.Datasource = datasource;
            }

          }
          catch (Exception erc)
          {
            return null;
          }
          return result;
        }
        return null;
      }

      /// <summary>
      /// Returns null when xmlDoc is null or when building fails. ValueType is always written,
      /// while the plugin and format attributes appear only when their flags are true.
      /// </summary>
      public XmlNode MappingToNode(XmlDocument xmlDoc)
      {
        if (xmlDoc != null)
        {
          XmlNode node = xmlDoc.CreateElement(HiddenStrings.Get(9548));
          try
          {
            XmlAttribute att;
            att = xmlDoc.CreateAttribute(HiddenStrings.Get(9568));
            att.Value = Convert.ToInt16(this.ValueType).ToString();
            node.Attributes.Append(att);
            // The attribute is created either way but appended only when IsUserPlugin is true, so
            // a false flag leaves no attribute.
            att = xmlDoc.CreateAttribute(HiddenStrings.Get(9590));
            att.Value = this.IsUserPlugin.ToString();
            if (IsUserPlugin == true)
            {
              node.Attributes.Append(att);

              att = xmlDoc.CreateAttribute(HiddenStrings.Get(9618));
              att.Value = this.PluginName == null ? "" : this.PluginName;
              node.Attributes.Append(att);
            }
            att = xmlDoc.CreateAttribute(HiddenStrings.Get(9642));
            att.Value = this.IsFillCurValue.ToString();
            if (IsFillCurValue == true)
            {
              node.Attributes.Append(att);

              att = xmlDoc.CreateAttribute(HiddenStrings.Get(9674));
              // A null CurValueFormat is written as an empty string so the attribute always has a
              // value.
              att.Value = this.CurValueFormat == null ? "" : this.CurValueFormat;
              node.Attributes.Append(att);
            }

            XmlElement nodeChild;
            // Only the child that matches ValueType is written. The element from CreateElement is
            // replaced at once by the sub-object's own MappingToNode result, and a result that is
            // not an XmlElement fails the cast.
            switch (this.ValueType)
            {
              case BookmarkValueType.Text: // value from text
                nodeChild = xmlDoc.CreateElement(HiddenStrings.Get(9706));
                nodeChild = (XmlElement)this.Text.MappingToNode(xmlDoc);
                node.AppendChild(nodeChild);
                break;
              case BookmarkValueType.Parameter:
                nodeChild = xmlDoc.CreateElement(HiddenStrings.Get(9718));
                nodeChild = (XmlElement)this.Parameter.MappingToNode(xmlDoc);
                node.AppendChild(nodeChild);
                break;
              case BookmarkValueType.Datasource:  // value from datasource
                nodeChild = xmlDoc.CreateElement(HiddenStrings.Get(9740));
                nodeChild = (XmlElement)this.Datasource.MappingToNode(xmlDoc);
                node.AppendChild(nodeChild);
                break;
            }
          }
          catch (Exception erc)
          {
            // Any exception in building makes the method return null rather than a partial node.
            return null;
          }
          return node;
        }
        return null;
      }
      #endregion
    }
  }
}
