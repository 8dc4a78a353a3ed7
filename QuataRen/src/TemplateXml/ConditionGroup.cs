/*
 * Models named groups of condition attributes and a set of condition computations, each mapped to
 * and from XML. ConditionGroup reads its Att children into a ConditionAttCollection along with a
 * name attribute. ConditionGroupCollection finds and removes groups by that name.
 * ConditionComputings holds an operator string, a show-only-computing flag and its
 * ConditionComputing children. Every mapping method returns null for null input or on any
 * exception, and while reading, children whose own mapping returns null are skipped.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;

namespace QuataRen.TemplateXml
{
	public class ConditionGroup
	{
		private string _name;

		/// <summary>
		/// Created by the constructor. MappingToNode iterates it, so it is expected to be non-null.
		/// </summary>
		private ConditionAttCollection _conditionAtts;

		
		
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		
		public ConditionAttCollection ConditionAttS
		{
			get { return _conditionAtts; }
			set { _conditionAtts = value; }
		}

		
		public static ConditionGroup MappingFromNode(XmlNode node)
		{
			if (node != null)
			{
				ConditionGroup result = new ConditionGroup();
				try
				{
					//conditionAtt 节点
					XmlNodeList conditionAttNodeL = node.SelectNodes("Att");
					if (conditionAttNodeL != null)
					{
						for (int i = 0; i < conditionAttNodeL.Count; i++)
						{
							// A null second argument is passed as-is. Att nodes whose mapping
							// yields null are dropped, so the collection can end up with fewer
							// items than the node has Att children.
							ConditionAtt conditionAtt = ConditionAtt.MappingFromNode(conditionAttNodeL[i], null);
							if (conditionAtt != null)
							{
								result.ConditionAttS.Add(conditionAtt);
							}
						}
					}

					string val = "";

					val = Common.GetNodeAttributes(node, "name");
					result.Name = val;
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

		/// <summary>
		/// Writes one child per attribute in collection order, then the name attribute, with a null
		/// Name written as "".
		/// </summary>
		public XmlNode MappingToNode(XmlDocument xmlDoc)
		{
			if (xmlDoc != null)
			{
				XmlNode conditionGroupNode = xmlDoc.CreateElement("ConditionGroup");
				try
				{
					//conditionAtt 节点
					for (int i = 0; i < ConditionAttS.Count; i++)
					{
						conditionGroupNode.AppendChild(ConditionAttS[i].MappingToNode(xmlDoc));
					}

					XmlAttribute nameAttr = xmlDoc.CreateAttribute("name");
					nameAttr.Value = Name == null ? "" : Convert.ToString(Name);
					conditionGroupNode.Attributes.Append(nameAttr);
				}
				catch
				{
					return null;
				}
				return conditionGroupNode;
			}
			else
			{
				return null;
			}
		}

		
		public ConditionGroup()
		{
			_conditionAtts = new ConditionAttCollection();
		}
	}

	
	public class ConditionGroupCollection : Collection<ConditionGroup>
	{
		/// <summary>
		/// Returns the first group whose Name equals indexName, using ordinal, case-sensitive
		/// string ==. If several groups share a name, only the first can be reached. Returns null
		/// when nothing matches.
		/// </summary>
		public ConditionGroup this[string indexName]
		{
			get
			{
				for (int i = 0; i < List.Count; i++)
				{
					if (((ConditionGroup)List[i]).Name == indexName)
					{
						return ((ConditionGroup)List[i]);
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Matches by Name rather than by reference, so it removes the first group with the same
		/// name even if that is a different object. cg must be non-null whenever the list is
		/// non-empty.
		/// </summary>
		public void Remove(ConditionGroup cg)
		{
			for (int i = 0; i < List.Count; i++)
			{
				if (((ConditionGroup)List[i]).Name == cg.Name)
				{
					RemoveAt(i);
					// Returning here limits the call to a single removal and avoids continuing the
					// loop over shifted indices.
					return;
				}
			}
		}
	}

	
	public class ConditionComputings
	{
		private string _operatorString;//操作符
		private bool _onlyShowComputings;//只显示计算，不显示比较
		private ConditionComputingCollection _condComps;

		
		public string OperatorString
		{
			get { return _operatorString; }
			set { _operatorString = value; }
		}

		
		public bool OnlyShowComputing
		{
			get { return _onlyShowComputings; }
			set { _onlyShowComputings = value; }
		}

		
		public ConditionComputingCollection ConditionComputingS
		{
			get { return _condComps; }
			set { _condComps = value; }
		}

		/// <summary>
		/// The operator attribute is kept exactly as read. An empty onlyShowComputing gives false;
		/// otherwise Convert.ToBoolean accepts true or false in any letter case, and any other text
		/// throws, making the method return null.
		/// </summary>
		public static ConditionComputings MappingFromNode(XmlNode node)
		{
			if (node != null)
			{
				ConditionComputings result = new ConditionComputings();
				try
				{
					XmlNodeList computingNodes = node.SelectNodes("ConditionComputing");
					for (int i = 0; i < computingNodes.Count; i++)
					{
						ConditionComputing conditionComputing = ConditionComputing.MappingFromNode(computingNodes[i]);
						if (conditionComputing != null)
						{
							result.ConditionComputingS.Add(conditionComputing);
						}
					}

					string val = "";

					val = Common.GetNodeAttributes(node, "operator");
					result.OperatorString = val;
					val = Common.GetNodeAttributes(node, "onlyShowComputing");
					result.OnlyShowComputing = !string.IsNullOrEmpty(val) && Convert.ToBoolean(val);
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
				XmlNode computingsNode = xmlDoc.CreateElement("ConditionComputings");
				try
				{
					XmlAttribute operatorAttr = xmlDoc.CreateAttribute("operator");
					operatorAttr.Value = OperatorString == null ? "" : Convert.ToString(OperatorString);
					computingsNode.Attributes.Append(operatorAttr);

					XmlAttribute onlyShowComputingAttr = xmlDoc.CreateAttribute("onlyShowComputing");
					onlyShowComputingAttr.Value = Convert.ToString(OnlyShowComputing);
					// The flag is written only when it is true, because the reader already treats
					// a missing value as false.
					if (OnlyShowComputing)
					{
						computingsNode.Attributes.Append(onlyShowComputingAttr);
					}

					for (int i = 0; i < ConditionComputingS.Count; i++)
					{
						computingsNode.AppendChild(ConditionComputingS[i].MappingToNode(xmlDoc));
					}
				}
				catch
				{
					return null;
				}
				return computingsNode;
			}
			else
			{
				return null;
			}
		}

		
		/// <summary>
		/// Ensures ConditionComputingS is non-null before MappingFromNode adds to it.
		/// </summary>
		public ConditionComputings()
		{
			_condComps = new ConditionComputingCollection();
		}
	}
}
