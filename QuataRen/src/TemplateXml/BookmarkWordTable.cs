/*
 * Maps a Word-table bookmark's extension direction to and from the "extension" attribute of a
 * BookmarkWordTable element. When reading, an empty value gives Default and anything else is
 * parsed as the enum's number. When writing, only Up and Right are stored as numbers. Null input,
 * or any exception, yields null.
 */
using System;
using System.Xml;
using System.CodeDom.Compiler;

using System.Linq;



namespace QuataRen.TemplateXml
{
	public class BookmarkWordTable
	{
		private ExtensionDirection _extension;//扩展方向

		
		public ExtensionDirection Extension
		{
			get { return _extension; }
			set { _extension = value; }
		}

		
		public static BookmarkWordTable MappingFromNode(XmlNode node)
		{
			if (node != null)
			{
				BookmarkWordTable result = new BookmarkWordTable();
				try
				{
					string val = "";
					//扩展方向
					val = Common.GetNodeAttributes(node, "extension");
					// A non-numeric value makes Convert.ToInt16 throw, so the method returns null.
					result.Extension = !string.IsNullOrEmpty(val) && val != "" ? (ExtensionDirection)Convert.ToInt16(val) : ExtensionDirection.Default;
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
				XmlNode bookmarkNode = xmlDoc.CreateElement("BookmarkWordTable");
				try
				{
					XmlAttribute extensionAttr = xmlDoc.CreateAttribute("extension");
					// Up and Right are written as numeric text. Any other value, such as Default,
					// is written as "", which MappingFromNode reads back as Default.
					extensionAttr.Value = Extension != ExtensionDirection.Up && Extension != ExtensionDirection.Right ? "" : Convert.ToInt16(Extension).ToString();
					bookmarkNode.Attributes.Append(extensionAttr);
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
	}
}
