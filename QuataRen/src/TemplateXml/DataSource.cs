/*
 * Models a data source (name, table name, SQL, output fields and parameters) and maps it to and
 * from XML. ParameterParameter is a single text-valued parameter item and
 * ParameterParameterCollection is its typed list. Each MappingFromNode returns null for a null
 * node or on any exception, and keeps its defaults when a child element is absent. Each
 * MappingToNode returns null for a null document. DataSource hands its Sql, Fields and Parameters
 * children to those types' own mappers.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
  public class ParameterParameter
  {
    public string Text;


    /// <summary>
    /// Text starts empty rather than null, so MappingToNode writes an empty element for a fresh
    /// instance.
    /// </summary>
    public ParameterParameter()
    {
      Text = string.Empty;
    }


    public  static ParameterParameter MappingFromNode(XmlNode node)
    {
        if (node != null)
        {

            ParameterParameter objectInfo = new ParameterParameter();
            try
            {
                // InnerText joins the text of all descendants, so any markup inside the node is
                // flattened into Text.
                objectInfo.Text = node.InnerText;
            }
            catch (Exception)
            {
                return null;
            }
            return objectInfo;
        }
        return null;
    }

    /// <summary>
    /// Writes Text as the inner text of a ParameterParameter element, where MappingFromNode reads
    /// it.
    /// </summary>
    public  XmlNode MappingToNode(XmlDocument xmlDoc)
    {
        if (xmlDoc != null)
        {
            XmlNode xmlNode = xmlDoc.CreateElement("ParameterParameter");
            xmlNode.InnerText = Text;
            return xmlNode;
        }
        return null;
    }
  }



  public class ParameterParameterCollection : Collection<ParameterParameter>
  {
  }


  /// <summary>
  /// 数据源信息的情况
  /// </summary>
  public class DataSource
  {
      /// <summary>
      /// 数据源名称
      /// </summary>
      public  string  Name{ get; set; }
      /// <summary>
      /// 表名称
      /// </summary>
      public  string  SourceName{ get; set; }
      /// <summary>
      /// SQL语句
      /// </summary>
      public  Sql Sql{ get; set; }
      /// <summary>
      /// 输出字段
      /// </summary>
      public  Fields Fields{ get; set; }
      /// <summary>
      /// 参数
      /// </summary>
      public Parameters Parameters{ get; set; }



      /// <summary>
      /// The children start as empty objects, so MappingToNode can call their mappers on a fresh
      /// instance.
      /// </summary>
      public DataSource()
      {
          Sql = new Sql();
          Fields = new Fields();
          Parameters = new Parameters();
      }



      /// <summary>
      /// 映象到XML节点
      /// </summary>
      /// <returns></returns>
      public static DataSource MappingFromNode(XmlNode node)
      {
          if (node != null)
          {
              DataSource objectInfo = new DataSource();
              try
              {
                  // An absent child, or a child mapper returning null, leaves the constructor's
                  // empty object in place.
                  XmlNode sqlNode = node.SelectSingleNode("Sql");
                  if (sqlNode != null)
                  {
                      Sql sql = Sql.MappingFromNode(sqlNode);
                      if (sql != null)
                      {
                          objectInfo.Sql = sql;
                      }
                  }

                  XmlNode fieldsNode = node.SelectSingleNode("Fields");
                  if (fieldsNode != null)
                  {
                      Fields fields = Fields.MappingFromNode(fieldsNode);
                      if (fields != null)
                      {
                          objectInfo.Fields = fields;
                      }
                  }

                  XmlNode parametersNode = node.SelectSingleNode("Parameters");
                  if (parametersNode != null)
                  {
                      Parameters parameters = Parameters.MappingFromNode(node);
                      if (parameters != null)
                      {
                          objectInfo.Parameters = parameters;
                      }
                  }

                  string value = "";

                  // Name is the key DataSourceCollection uses for lookup and removal.
                  value = Common.GetNodeAttributes(node, "Name");
                  objectInfo.Name = value;

                  value = Common.GetNodeAttributes(node, "SourceName");
                  objectInfo.SourceName = value;
              }
              catch (Exception)
              {
                  // Any exception, including one from a child mapper, discards the whole object.
                  return null;
              }
              return objectInfo;
          }
          return null;
      }

      /// <summary>
      /// 映像到XML节点
      /// </summary>
      public XmlNode MappingToNode(XmlDocument xmlDoc)
      {
          if (xmlDoc != null)
          {
              XmlNode xmlNode = xmlDoc.CreateElement("DataSource");
              try
              {

                  //  添加元素节点
                  XmlElement element;

                  // The children are always written, even when empty, in the order Sql, Fields,
                  // Parameters, each built by its own mapper.
                  element = xmlDoc.CreateElement("Sql");
                  element = (XmlElement)this.Sql.MappingToNode(xmlDoc);
                  xmlNode.AppendChild(element);

                  element = xmlDoc.CreateElement("Fields");
                  element = (XmlElement)this.Fields.MappingToNode(xmlDoc);
                  xmlNode.AppendChild(element);

                  element = xmlDoc.CreateElement("Parameters");
                  element = (XmlElement)this.Parameters.MappingToNode(xmlDoc);
                  xmlNode.AppendChild(element);


                  //  添加属性节点
                  XmlAttribute attributName = xmlDoc.CreateAttribute("Name");
                  // Name and SourceName are written as empty strings when null, so both attributes
                  // are always present.
                  attributName.Value = Name == null ? "" : Convert.ToString(Name);
                  xmlNode.Attributes.Append(attributName);

                  XmlAttribute attributSourceName = xmlDoc.CreateAttribute("SourceName");
                  attributSourceName.Value = SourceName == null ? "" : Convert.ToString(SourceName);
                  xmlNode.Attributes.Append(attributSourceName);
              }
              catch (Exception)
              {
                  // A failing child mapper, or any other exception, makes the whole mapping return
                  // null.
                  return null;
              }
              return xmlNode;
          }
          return null;
      }
  }
}
