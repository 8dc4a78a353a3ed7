/*
 * Holds one computed data source reference (source, field, list type, filter group and filters)
 * and converts it to and from a ComputingDataSource XML element. MappingFromNode reads the element
 * and MappingToNode writes it. Both return null on a null argument or on any exception while
 * mapping. MappingToNode writes the same attribute names that MappingFromNode reads.
 */
using System;
using System.Xml;


namespace QuataRen.TemplateXml
{
  /// <summary>
  /// 计算数据源类
  /// </summary>
  public  class ComputingDataSource
  {
      /// <summary>
      /// 数据源名称
      /// </summary>
      public  string  SourceName { get; set; }
      /// <summary>
      /// 字段名称
      /// </summary>
      public  string  FieldName { get; set; }
      /// <summary>
      /// 列表类型 1:条，2：表头，3：表尾
      /// </summary>
      public ListType ListType { get; set; }
      /// <summary>
      /// 分组名称
      /// </summary>
      public string FilterGroupName { get; set; }
      /// <summary>
      /// 过滤条件
      /// </summary>
      public Filters Filters { get; set; }



      /// <summary>
      /// Filters starts as an empty object, so MappingToNode can read Filters.FilterS on a freshly
      /// built instance.
      /// </summary>
      public ComputingDataSource()
      {
          FilterGroupName = string.Empty;
          Filters = new Filters();
      }



      /// <summary>
      /// 映象到XML节点
      /// </summary>
      /// <returns></returns>
      public  static ComputingDataSource MappingFromNode(XmlNode node)
      {
          if (node != null)
          {

              ComputingDataSource objectInfo = new ComputingDataSource();
              try
              {
                  // A missing Filters child, or one that maps to null, leaves the empty Filters
                  // from the constructor in place.
                  XmlNode nodeFilters = node.SelectSingleNode("Filters");
                  if (nodeFilters != null)
                  {
                      Filters filters = Filters.MappingFromNode(nodeFilters);
                      if (filters != null)
                      {
                          objectInfo.Filters = filters;
                      }
                  }
                  string value = "";

                  value = Common.GetNodeAttributes(node, "SourceName");
                  objectInfo.SourceName = value;

                  value = Common.GetNodeAttributes(node, "FieldName");
                  objectInfo.FieldName = value;

                  value = Common.GetNodeAttributes(node, "FilterGroupName");
                  objectInfo.FilterGroupName = value;

                  value = Common.GetNodeAttributes(node, "ListType");
                  // Only the exact strings "1" to "6" are cast to ListType. Anything else, such as
                  // "7", "01" or an empty value, becomes ListType.UnKown.
                  if (!string.IsNullOrEmpty(value) && (value=="1" || value=="2" || value=="3" || value=="4" || value=="5" || value=="6"))
                  {
                      objectInfo.ListType = (ListType)Convert.ToInt16(value);
                  }
                  else
                  {
                      objectInfo.ListType = ListType.UnKown;
                  }
              }
              catch (Exception)
              {
                  // Any failure while mapping, including inside Filters.MappingFromNode, discards
                  // the partly filled object.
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
              XmlNode xmlNode = xmlDoc.CreateElement("ComputingDataSource");
              try
              {

                  //  添加元素节点
                  if (this.Filters.FilterS.Count > 0)
                  {
                      // The Filters child is written only when it holds at least one filter. On
                      // reading, its absence leaves an empty Filters, so the round trip agrees.
                      XmlElement filtersElement;
                      filtersElement = xmlDoc.CreateElement("Filters");
                      filtersElement = (XmlElement)this.Filters.MappingToNode(xmlDoc);
                      xmlNode.AppendChild(filtersElement);
                  }

                  //  添加属性节点
                  XmlAttribute attributSourceName = xmlDoc.CreateAttribute("SourceName");
                  // SourceName and FieldName are always written, as empty strings when null.
                  attributSourceName.Value = SourceName == null ? "" : Convert.ToString(SourceName);
                  xmlNode.Attributes.Append(attributSourceName);

                  XmlAttribute attributFieldName = xmlDoc.CreateAttribute("FieldName");
                  attributFieldName.Value = FieldName == null ? "" : Convert.ToString(FieldName);
                  xmlNode.Attributes.Append(attributFieldName);

                  XmlAttribute attributFilterGroupName = xmlDoc.CreateAttribute("FilterGroupName");
                  attributFilterGroupName.Value = FilterGroupName == null ? "" : Convert.ToString(FilterGroupName);
                  // FilterGroupName is left out when null or empty.
                  if (attributFilterGroupName.Value.Length > 0)
                  {
                      xmlNode.Attributes.Append(attributFilterGroupName);
                  }

                  
                  XmlAttribute attributListType = xmlDoc.CreateAttribute("ListType");
                  // ListType is written as its number, the form MappingFromNode parses back.
                  attributListType.Value = Convert.ToInt16(ListType).ToString();
                  xmlNode.Attributes.Append(attributListType);
              }
              catch (Exception)
              {
                  // A null Filters or any other exception yields null rather than a partial
                  // element.
                  return null;
              }
              return xmlNode;
          }
          return null;
      }
  }

}
