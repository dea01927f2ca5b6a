/*
 * Holds the text of each PositiveAnswer child of a PositiveAnswerList element as a list of strings
 * in the order read, and writes one PositiveAnswer child per string back out.
 */
using System;
using System.Collections.Generic;

 

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    #region PositiveAnswerList
    public class PositiveAnswerList : SixmlContainer
    {
        private List<String> m_PositiveAnswer = new List<String>();
        
        public PositiveAnswerList()
        {
        }
        public PositiveAnswerList(PositiveAnswerList value)
            : base(value)
        {
            foreach (String PositiveAnswer in value.m_PositiveAnswer)
            {
                // Strings are added directly since their contents cannot change; the new list
                // itself is still separate from the source's list.
                m_PositiveAnswer.Add(PositiveAnswer);
            }
        }
        public PositiveAnswerList(XmlNode node)
        {
            foreach (XmlNode childNode in xmlGetChildren(node, @"sixml:PositiveAnswer"))
            {
               // Only the child's text is kept, and an empty child adds an empty string rather
               // than being skipped.
               m_PositiveAnswer.Add(childNode.getTextContent());
            }
        }
        
        /// <summary>
        /// (*Pattern*: ([0-9a-f]{0,100}){0,1}+))
        /// </summary>
        public List<String> PositiveAnswer
        {
            get { return m_PositiveAnswer; }
        }
        /// <summary>
        /// Conversion for structure "PositiveAnswerList".
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode(@"sixml:PositiveAnswerList");
            foreach (String PositiveAnswer in m_PositiveAnswer)
            {
               xmlAddChild(node, "sixml:PositiveAnswer", PositiveAnswer);
            }
            return node;
        }
    }
    #endregion
}
