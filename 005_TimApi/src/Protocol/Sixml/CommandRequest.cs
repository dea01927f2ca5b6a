/*
 * Models a CommandRequest element in which OrderNumber and CardReader travel as attributes,
 * CardCommand as a text child, and PositiveAnswerList and CommandResources as nested container
 * children. Every member is optional, and null means absent both when parsing and when writing.
 * Parsing reads each part only if the node has it and hands nested children to their own node
 * constructors, and toXmlNode writes back only the non-null members. The copy constructor
 * deep-copies the two nested containers so the copy can be edited without touching the source.
 */
using System;

 

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    #region CommandRequest
    public class CommandRequest : SixmlContainer
    {
        private long? m_OrderNumber = null;
        private String m_CardReader = null;
        private String m_CardCommand = null;
        private PositiveAnswerList m_PositiveAnswerList = null;
        private CommandResources m_CommandResources = null;
        
        public CommandRequest()
        {
        }
        public CommandRequest(CommandRequest value)
            : base(value)
        {
            m_OrderNumber = value.m_OrderNumber;
            m_CardReader = value.m_CardReader;
            m_CardCommand = value.m_CardCommand;
            // Nested containers are rebuilt through their copy constructors, and a null stays
            // null; the strings and the nullable number above are assigned directly.
            m_PositiveAnswerList = value.m_PositiveAnswerList != null ? new PositiveAnswerList(value.m_PositiveAnswerList) : null;
            m_CommandResources = value.m_CommandResources != null ? new CommandResources(value.m_CommandResources) : null;
        }
        public CommandRequest(XmlNode node)
        {
            if (xmlHasAttribute(node, "OrderNumber"))
            {
               // A present but empty attribute gives 0, an absent one leaves null, and "42" gives
               // 42.
               m_OrderNumber = xmlGetAttribute(node, "OrderNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "OrderNumber")) : 0;
            }
            if (xmlHasAttribute(node, "CardReader"))
            {
               m_CardReader = xmlGetAttribute(node, "CardReader");
            }
            if (xmlHasChild(node, @"sixml:CardCommand"))
            {
               // Only the text of the CardCommand child is kept, not the child node itself.
               m_CardCommand = xmlGetChild(node, @"sixml:CardCommand").getTextContent();
            }
            if (xmlHasChild(node, @"sixml:PositiveAnswerList"))
            {
               // The child node is parsed by PositiveAnswerList itself, which collects the text of
               // each of its PositiveAnswer children.
               m_PositiveAnswerList = new PositiveAnswerList(xmlGetChild(node, @"sixml:PositiveAnswerList"));
            }
            if (xmlHasChild(node, @"sixml:CommandResources"))
            {
               m_CommandResources = new CommandResources(xmlGetChild(node, @"sixml:CommandResources"));
            }
        }
        
        /// <summary>
        /// (*Pattern*: ([0-9]{0,3}){0,1}+))
        /// </summary>
        public long? OrderNumber
        {
            get { return m_OrderNumber; }
            set { m_OrderNumber = value; }
        }
        /// <summary>
        /// (*Pattern*: (CARD_1|PINPAD|CARD_2|CARD_3|CARD_4|CARD_5){1,1}+))
        /// </summary>
        public String CardReader
        {
            get { return m_CardReader; }
            set { m_CardReader = value; }
        }
        /// <summary>
        /// (*Pattern*: ([0-9a-f]{0,500}){1,1}+))
        /// </summary>
        public String CardCommand
        {
            get { return m_CardCommand; }
            set { m_CardCommand = value; }
        }
        /// <summary>
        /// Children-Classes: {PositiveAnswerList}
        /// </summary>
        public PositiveAnswerList PositiveAnswerList
        {
            get { return m_PositiveAnswerList; }
            set { m_PositiveAnswerList = value; }
        }
        /// <summary>
        /// Children-Classes: {CommandResources}
        /// </summary>
        public CommandResources CommandResources
        {
            get { return m_CommandResources; }
            set { m_CommandResources = value; }
        }
        /// <summary>
        /// Conversion for structure "CommandRequest".
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode(@"sixml:CommandRequest");
            // OrderNumber is written only when set, so a parsed empty attribute comes back out as
            // "0".
            if (m_OrderNumber != null)
            {
                xmlSetAttribute(node, "OrderNumber", m_OrderNumber.Value.ToString());
            }
            if (m_CardReader != null)
            {
                xmlSetAttribute(node, "CardReader", m_CardReader);
            }
            if (m_CardCommand != null)
            {
                // CardCommand is written as a child element holding the string, not as an
                // attribute, which matches how the node constructor reads it.
                xmlAddChild(node, "sixml:CardCommand", m_CardCommand);
            }
            if (m_PositiveAnswerList != null)
            {
                xmlAddChild(node, "sixml:PositiveAnswerList", m_PositiveAnswerList);
            }
            if (m_CommandResources != null)
            {
                xmlAddChild(node, "sixml:CommandResources", m_CommandResources);
            }
            return node;
        }
    }
    #endregion
}
