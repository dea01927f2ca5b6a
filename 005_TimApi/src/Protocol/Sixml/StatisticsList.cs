/*
 * Defines StatisticsList, an ordered collection of Statistic entries, and Statistic, a text value
 * with an optional StatisticType attribute. The list parses each matching child through
 * Statistic's node constructor and writes each entry back as a child in list order. Copying the
 * list copies every Statistic. Statistic keeps its value as a plain string, so no numeric
 * conversion happens here.
 */
using System;
using System.Collections.Generic;

 

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    #region StatisticsList
    public class StatisticsList : SixmlContainer
    {
        private List<Statistic> m_Statistic = new List<Statistic>();
        
        public StatisticsList()
        {
        }
        public StatisticsList(StatisticsList value)
            : base(value)
        {
            foreach (Statistic Statistic in value.m_Statistic)
            {
                // Each Statistic is copied, so the new list holds its own entries.
                m_Statistic.Add(new Statistic(Statistic));
            }
        }
        public StatisticsList(XmlNode node)
        {
            foreach (XmlNode childNode in xmlGetChildren(node, @"sixml:Statistic"))
            {
               m_Statistic.Add(new Statistic(childNode));
            }
        }
        
        /// <summary>
        /// The live list is returned with no setter; callers edit entries through it, and it is
        /// created with the object, so it is not null.
        /// </summary>
        public List<Statistic> Statistic
        {
            get { return m_Statistic; }
        }
        /// <summary>
        /// Conversion for structure "StatisticsList".
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode(@"sixml:StatisticsList");
            foreach (Statistic Statistic in m_Statistic)
            {
               xmlAddChild(node, "sixml:Statistic", Statistic);
            }
            return node;
        }
    }
    #endregion
    #region Statistic
    public class Statistic : SixmlContainer
    {
        /// <summary>
        /// Starts as an empty string, so a default Statistic still writes text.
        /// </summary>
        private String m_value = "";
        private String m_StatisticType = null;
        
        public Statistic()
        {
        }
        public Statistic(Statistic value)
            : base(value)
        {
            m_value = value.m_value;
            m_StatisticType = value.m_StatisticType;
        }
        public Statistic(XmlNode node)
        {
            // The value is stored as text with no conversion, whether it holds words or a number
            // such as "12.50".
            m_value = node.getTextContent();
            if (xmlHasAttribute(node, "StatisticType"))
            {
               m_StatisticType = xmlGetAttribute(node, "StatisticType");
            }
        }
        
        /// <summary>
        /// (*Pattern*: ([^\r\n]{1,1900}){1,1}+)) (might be string or decimal, depending on type)
        /// </summary>
        public String Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        /// <summary>
        /// (*Pattern*: (totalamount|totaldiscount){1,1}+))
        /// </summary>
        public String StatisticType
        {
            get { return m_StatisticType; }
            set { m_StatisticType = value; }
        }
        /// <summary>
        /// Conversion for structure "Statistic".
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode(@"sixml:Statistic");
            node.setTextContent(m_value);
            // A null StatisticType omits the attribute, while an empty string is still written.
            if (m_StatisticType != null)
            {
                xmlSetAttribute(node, "StatisticType", m_StatisticType);
            }
            return node;
        }
    }
    #endregion
}
