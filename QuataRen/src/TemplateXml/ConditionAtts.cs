using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
	/// <summary>
	/// 条件属性列表: the "Att" children of a bookmark's or a global value's conditions
	/// </summary>
	public class ConditionAtts
	{
		private ConditionAttCollection _conditionAtts;

		public ConditionAttCollection ConditionAttS
		{
			get { return _conditionAtts; }
			set { _conditionAtts = value; }
		}

		public static ConditionAtts MappingFromNode(XmlNode node)
		{
			return MappingFromNode(node, null);
		}

		public static ConditionAtts MappingFromNode(XmlNode node, Bookmark bookmark)
		{
			if (node != null)
			{
				ConditionAtts result = new ConditionAtts();
				try
				{
					XmlNodeList attNodeL = node.SelectNodes("Att");
					if (attNodeL != null)
					{
						for (int i = 0; i < attNodeL.Count; i++)
						{
							// The list being built is passed in as the parent of each Att.
							ConditionAtt conditionAtt = ConditionAtt.MappingFromNode(attNodeL[i], result);
							if (conditionAtt != null)
							{
								// An Att that reads as null is skipped, so one bad child drops
								// only itself.
								result.ConditionAttS.Add(conditionAtt);
							}
						}
					}
				}
				catch
				{
					// Any exception throws away the partly read list and returns null.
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
				XmlNode attsNode = xmlDoc.CreateElement("ConditionAtts");
				try
				{
					for (int i = 0; i < ConditionAttS.Count; i++)
					{
						attsNode.AppendChild(ConditionAttS[i].MappingToNode(xmlDoc));
					}
				}
				catch
				{
					// One child that fails to write makes the whole node null.
					return null;
				}
				return attsNode;
			}
			else
			{
				return null;
			}
		}

		public ConditionAtts()
		{
			_conditionAtts = new ConditionAttCollection();
		}
	}
}
