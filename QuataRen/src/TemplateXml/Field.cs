using System.Xml;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Web;

namespace QuataRen.TemplateXml
{
	public class Field
	{
		public string Text;

		
		public static Field MappingFromNode(XmlNode node)
		{
			if (node != null)
			{
				Field result = new Field();
				try
				{
					result.Text = node.InnerText;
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
				XmlNode bookmarkNode = xmlDoc.CreateElement("Field");
				try
				{
					bookmarkNode.InnerText = Text;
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

		
		public Field()
		{
			Text = string.Empty;
		}
	}

	
	public class FieldCollection : Collection<Field>
	{
	}
}
