/*
 * Maps an "Att" element to a named rule that holds a list of conditions and a replacement value,
 * and maps it back. MappingFromNode builds each Condition with the new item as its owner, then
 * reads the Name attribute and the optional NewValue child. MappingToNode writes the conditions
 * first, then NewValue, then Name. ConditionAttCollection looks up, removes and locates items by
 * Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace QuataRen.TemplateXml
{
    public class ConditionAtt
    {

        /// <summary>
        /// Starts as an empty value, so an element without a NewValue child still gives a usable
        /// object, and serializing writes a NewValue child unless this was set to null.
        /// </summary>
        private ConditionAttNewValue _NewValue = new ConditionAttNewValue();
        public ConditionAttNewValue NewValue
        {
            get { return _NewValue; }
            set { _NewValue = value; }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Back-reference to the owning group; it is set from the atts argument when read from XML
        /// and is not copied by Clone.
        /// </summary>
        private ConditionAtts _ConditionAtts;
        public ConditionAtts ConditionAtts
        {
            get { return _ConditionAtts; }
            set { _ConditionAtts = value; }
        }

        private ConditionCollection _ConditionS = new ConditionCollection();
        public ConditionCollection ConditionS
        {
            get { return _ConditionS; }
            set { _ConditionS = value; }
        }

        /// <summary>
        /// Returns null for a null node or when any step throws, and then drops the partly built
        /// item. Conditions that map to null are skipped, and a NewValue child that maps to null
        /// leaves the default value in place.
        /// </summary>
        public static ConditionAtt MappingFromNode(XmlNode node, ConditionAtts atts)
        {
            if (node != null)
            {
                ConditionAtt item = new ConditionAtt();
                try
                {
                    item.ConditionAtts = atts;
                    XmlNodeList conditionNodeList = node.SelectNodes("Condition");
                    if (conditionNodeList != null)
                    {
                        for (int i = 0; i < conditionNodeList.Count; i++)
                        {
                            Condition condition = Condition.MappingFromNode(conditionNodeList[i], item);
                            if (condition != null)
                            {
                                item.ConditionS.Add(condition);
                            }

                        }
                    }

                    string attName = "";
                    attName = Common.GetNodeAttributes(node, "Name");
                    item.Name = attName;

                    XmlNode newValueNode = node.SelectSingleNode("NewValue");
                    if (newValueNode != null)
                    {
                        ConditionAttNewValue condNewValue = ConditionAttNewValue.MappingFromNode(newValueNode);
                        if (condNewValue != null)
                        {
                            item.NewValue = condNewValue;
                        }
                    }


                }
                catch (Exception)
                {
                    return null;
                }
                return item;
            }
            return null;
        }

        /// <summary>
        /// An exception from any child mapping makes the whole result null; a null Name is written
        /// as an empty Name attribute rather than being omitted.
        /// </summary>
        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode item = xmlDoc.CreateElement("Att");
                try
                {
                    for (int i = 0; i < this.ConditionS.Count; i++)
                    {
                        item.AppendChild(this.ConditionS[i].MappingToNode(xmlDoc));
                    }

                    if (this.NewValue != null)
                    {
                        XmlElement newValueNode = xmlDoc.CreateElement("NewValue");
                        newValueNode = (XmlElement)this.NewValue.MappingToNode(xmlDoc);
                        item.AppendChild(newValueNode);
                    }

                    XmlAttribute att = xmlDoc.CreateAttribute("Name");
                    att.Value = this.Name == null ? "" : Convert.ToString(this.Name);
                    item.Attributes.Append(att);

                }
                catch (Exception)
                {
                    return null;
                }
                return item;
            }
            return null;
        }

        /// <summary>
        /// Shallow copy: the clone shares the same NewValue and ConditionS instances, so adding a
        /// condition to either object affects both; ConditionAtts is left null.
        /// </summary>
        public ConditionAtt Clone()
        {
            return new ConditionAtt() { Name = this.Name, NewValue = this.NewValue, ConditionS = this.ConditionS };
        }
    }

    public class ConditionAttCollection : Collection<ConditionAtt>
    {
        /// <summary>
        /// Linear search that returns the first item whose Name equals indexName, or null; it hides
        /// the base indexer.
        /// </summary>
        public new ConditionAtt this[String indexName]
        {
            get
            {
                for (int i = 0; i < base.List.Count; ++i)
                    if (((ConditionAtt)(base.List[i])).Name == indexName)
                        return (ConditionAtt)(base.List[i]);
                return null;
            }
        }
        /// <summary>
        /// Removes only the first item with the same Name as att, which need not be the same
        /// instance; it does nothing when no name matches, and a null att throws once the list is
        /// non-empty.
        /// </summary>
        public void Remove(ConditionAtt att)
        {
            for (int i = 0; i < base.List.Count; ++i)
                if (((ConditionAtt)(base.List[i])).Name == att.Name)
                {
                    RemoveAt(i);
                    return;
                }
        }

        /// <summary>
        /// Position of the first item with att's Name, or -1 when no item matches.
        /// </summary>
        public int Index(ConditionAtt att)
        {
            for (int i = 0; i < base.List.Count; ++i)
                if (((ConditionAtt)(base.List[i])).Name == att.Name)
                {
                    return i;
                }
            return -1;
        }
    }
}
