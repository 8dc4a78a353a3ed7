/*
 * Holds a field's text and maps it to and from the inner text of a Field element. Text defaults to
 * empty, and both mapping methods return null for null input or on an exception.
 */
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
					// InnerText joins the text of all descendant nodes into one string.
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
				XmlNode fieldNode = xmlDoc.CreateElement("Field");
				try
				{
					// Setting InnerText replaces any existing children with a single text node.
					fieldNode.InnerText = Text;
				}
				catch
				{
					return null;
				}
				return fieldNode;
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
