/*
 * Converts a set of condition groups between a ConditionGroups XML element and an object holding a
 * ConditionGroupCollection. Reading and writing each group is left to ConditionGroup, and this
 * class only loops over children. Both directions return null on null input or on any exception.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 条件组
    /// </summary>
    public class ConditionGroups
    {
        private ConditionGroupCollection _conditionGroupS;
        /// <summary>
        /// 条件组集合
        /// </summary>
        public ConditionGroupCollection ConditionGroupS
        {
            get { return _conditionGroupS; }
            set { _conditionGroupS = value; }
        }
        public ConditionGroups()
        {
            // The constructor creates an empty collection, so a groups element with no children
            // maps to an empty set rather than null.
            _conditionGroupS = new ConditionGroupCollection();
        }
        #region XML节点转换

        public static ConditionGroups MappingFromNode(XmlNode node)
        {

            if (node != null)
            {
                ConditionGroups conditionGroups = new ConditionGroups();
                try
                {
                    // Only direct ConditionGroup children of the given node are read; deeper
                    // descendants are ignored.
                    XmlNodeList conditionGrpNodeS = node.SelectNodes("ConditionGroup");
                    if (conditionGrpNodeS != null)
                    {
                        for (int i = 0; i < conditionGrpNodeS.Count; i++)
                        {
                            ConditionGroup conditionGrp = ConditionGroup.MappingFromNode(conditionGrpNodeS[i]);
                            // Children that ConditionGroup cannot map (null result) are skipped
                            // silently, so the collection can hold fewer items than the XML.
                            if (conditionGrp != null) { conditionGroups.ConditionGroupS.Add(conditionGrp); }
                        }
                    }

                }
                catch (Exception)
                {
                    // An exception while mapping any child discards the groups already collected.
                    return null;
                }
                return conditionGroups;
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
                
                XmlNode node = xmlDoc.CreateElement("ConditionGroups");
                try
                {
                    // Groups are written in collection order, so a read-write round trip keeps
                    // their sequence.
                    for (int i = 0; i < this.ConditionGroupS.Count; i++)
                    {
                        node.AppendChild(this.ConditionGroupS[i].MappingToNode(xmlDoc));
                    }
                    
                }
                catch (Exception)
                {
                    // A failure in any group's MappingToNode makes the whole element null.
                    return null;
                }
                return node;
            }
            else
            {
                return null;
            }
        }
        

        #endregion
    }
}
