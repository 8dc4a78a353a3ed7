/*
 * Holds one condition's text and maps it to and from the inner text of a Condition element. Text
 * starts empty, and both mapping methods return null for null input or on an exception.
 */
using System.Xml;
using System.CodeDom.Compiler;
using System.Data.SqlClient;

namespace QuataRen.TemplateXml
{
	public class ConditionBookmark
	{
		public string Text;

		
		public static ConditionBookmark MappingFromNode(XmlNode node)
		{
			if (node != null)
			{
				ConditionBookmark result = new ConditionBookmark();
				try
				{
					// InnerText joins the text of all descendant nodes, so any child markup under
					// the node is flattened into one string.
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
				XmlNode bookmarkNode = xmlDoc.CreateElement("Condition");
				try
				{
					// Setting InnerText replaces any existing children with a single text node.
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

		
		public ConditionBookmark()
		{
			Text = string.Empty;
		}
	}

	
	public class ConditionBookmarkCollection : Collection<ConditionBookmark>
	{
	}
}
