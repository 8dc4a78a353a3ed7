/*
 * Maps a bookmark's data-source settings to and from a BookmarkDatasource XML element. The element
 * holds the datasourceName, fieldName, filterGroupName and listtype attributes, plus an optional
 * Filters child. Both mapping directions return null for null input, and also when any exception
 * is thrown while reading or building. listtype is stored as the enum's numeric value and defaults
 * to Complete when it is empty.
 */
using System;
using System.Xml;
using System.Linq;

namespace QuataRen.TemplateXml
{
	public class BookmarkDatasource
	{
		private string _sourceName;
		private string _fieldName;
		private string _filterGroupName;
		private ListType _listType;
		/// <summary>
		/// The constructor creates this object. MappingToNode reads Filters.FilterS.Count, so if
		/// Filters is set to null that method will end in its catch and return null.
		/// </summary>
		private Filters _filters;

		
		
		public string SourceName
		{
			get { return _sourceName; }
			set { _sourceName = value; }
		}

		
		
		public string FieldName
		{
			get { return _fieldName; }
			set { _fieldName = value; }
		}

		
		
		public string FilterGroupName
		{
			get { return _filterGroupName; }
			set { _filterGroupName = value; }
		}

		
		
		public ListType ListType
		{
			get { return _listType; }
			set { _listType = value; }
		}

		
		public Filters Filters
		{
			get { return _filters; }
			set { _filters = value; }
		}

		
		public static BookmarkDatasource MappingFromNode(XmlNode node)
		{
			if (node != null)
			{
				BookmarkDatasource result = new BookmarkDatasource();
				try
				{
					//datasource 节点
					//Filter节点
					XmlNode filterNode = node.SelectSingleNode("Filters");
					if (filterNode != null)
					{
						// A Filters child replaces the constructor's empty Filters only when its
						// own mapping returns non-null.
						Filters filters = Filters.MappingFromNode(filterNode);
						if (filters != null)
						{
							result.Filters = filters;
						}
					}

					string val = "";

					val = Common.GetNodeAttributes(node, "datasourceName");
					result.SourceName = val;
					val = Common.GetNodeAttributes(node, "fieldName");
					result.FieldName = val;
					val = Common.GetNodeAttributes(node, "filterGroupName");
					result.FilterGroupName = val;
					val = Common.GetNodeAttributes(node, "listtype");
					// A non-empty value is parsed with Convert.ToInt16 and cast, so "2" becomes
					// (ListType)2. A non-numeric value throws, which makes the whole method return
					// null.
					result.ListType = !(string.IsNullOrEmpty(val) || val == "") ? (ListType)Convert.ToInt16(val) : ListType.Complete;
				}
				catch
				{
					return null;
				}
				return result;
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
				XmlNode bookmarkNode = xmlDoc.CreateElement("BookmarkDatasource");
				try
				{
					//datasource 节点
					//Filter节点
					if (Filters.FilterS.Count > 0)
					{
						XmlElement filterNode = xmlDoc.CreateElement("Filters");
						// The node appended to the bookmark is whatever Filters.MappingToNode
						// returns. The Filters child is written only when at least one filter
						// exists.
						filterNode = (XmlElement)Filters.MappingToNode(xmlDoc);
						bookmarkNode.AppendChild(filterNode);
					}

					XmlAttribute sourceNameAttr = xmlDoc.CreateAttribute("datasourceName");
					sourceNameAttr.Value = SourceName == null ? "" : Convert.ToString(SourceName);
					bookmarkNode.Attributes.Append(sourceNameAttr);

					XmlAttribute fieldNameAttr = xmlDoc.CreateAttribute("fieldName");
					fieldNameAttr.Value = FieldName == null ? "" : Convert.ToString(FieldName);
					bookmarkNode.Attributes.Append(fieldNameAttr);

					XmlAttribute filterGroupNameAttr = xmlDoc.CreateAttribute("filterGroupName");
					filterGroupNameAttr.Value = FilterGroupName == null ? "" : Convert.ToString(FilterGroupName);
					//空节点不需要
					if (filterGroupNameAttr.Value.Length > 0)
					{
						// filterGroupName is written only when the value is non-empty. The other
						// string attributes are always written, with null written as an empty
						// string.
						bookmarkNode.Attributes.Append(filterGroupNameAttr);
					}

					XmlAttribute listTypeAttr = xmlDoc.CreateAttribute("listtype");
					// The enum is written as numeric text, which mirrors the Convert.ToInt16 parse
					// on read.
					listTypeAttr.Value = Convert.ToInt16(ListType).ToString();
					bookmarkNode.Attributes.Append(listTypeAttr);
				}
				catch
				{
					return null;
				}
				return bookmarkNode;
			}
			else
			{
				return null;
			}
		}

		
		/// <summary>
		/// Guarantees that a new instance starts with a non-null, empty Filters.
		/// </summary>
		public BookmarkDatasource()
		{
			_filters = new Filters();
		}
	}

	
	public class BookmarkDatasourceCollection : Collection<BookmarkDatasource>
	{
	}
}
