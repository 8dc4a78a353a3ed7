/*
 * Holds the parameter name used by a parameter calculation and maps it to and from a
 * `ComputingParameter` element as inner text. `BookmarkComputing` reads this element when it is
 * present and writes it only when its value type is `Parameter`. A null node or document, or any
 * exception, gives null.
 */
using System;
using System.Xml;

namespace QuataRen.TemplateXml
{
    /// <summary>
    /// 参数计算
    /// </summary>
    public class ComputingParameter
    {
        /// <summary>
        /// 参数名称
        /// </summary>
        public String Text { get; set; }


        public static ComputingParameter MappingFromNode(XmlNode node)
        {
            if (node != null)
            {
                ComputingParameter computing_param = new ComputingParameter();
                try
                {
                    //参数名称
                    computing_param.Text = node.InnerText;

                }
                catch (Exception ex)
                {

                    return null;
                }
                return computing_param;
            }
            return null;

        }

        public XmlNode MappingToNode(XmlDocument xmlDoc)
        {
            if (xmlDoc != null)
            {
                XmlNode node = xmlDoc.CreateElement("ComputingParameter");
                try
                {
                    //文本内容
                    node.InnerText = Text;
                }
                catch (Exception ex)
                {

                    return null;
                }
                return node;
            }
            return null;
        }


    }

    /// <summary>
    /// 参数计算集合
    /// </summary>
    public class ComputingParameterCollection : Collection<ComputingParameter>
    {

    }
}
