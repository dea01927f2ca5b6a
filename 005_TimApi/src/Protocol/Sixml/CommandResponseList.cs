/*
 * Holds the CommandResponse entries of a CommandResponseList element. Each matching child node
 * becomes a CommandResponse, and on output one child is emitted per entry, in list order.
 */
using System.Collections.Generic;

 

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    #region CommandResponseList
    public class CommandResponseList : SixmlContainer
    {
        private List<CommandResponse> m_CommandResponse = new List<CommandResponse>();
        
        public CommandResponseList()
        {
        }
        public CommandResponseList(CommandResponseList value)
            : base(value)
        {
            foreach (CommandResponse CommandResponse in value.m_CommandResponse)
            {
                // Copies entry by entry through the CommandResponse copy constructor rather than
                // sharing the source's objects.
                m_CommandResponse.Add(new CommandResponse(CommandResponse));
            }
        }
        public CommandResponseList(XmlNode node)
        {
            // Each node yielded for the CommandResponse name becomes one entry, in the order
            // yielded. No matches leave the list empty rather than null, and toXmlNode then adds
            // no children.
            foreach (XmlNode childNode in xmlGetChildren(node, @"sixml:CommandResponse"))
            {
               m_CommandResponse.Add(new CommandResponse(childNode));
            }
        }
        
        public List<CommandResponse> CommandResponse
        {
            get { return m_CommandResponse; }
        }
        /// <summary>
        /// Conversion for structure "CommandResponseList".
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode(@"sixml:CommandResponseList");
            foreach (CommandResponse CommandResponse in m_CommandResponse)
            {
               xmlAddChild(node, "sixml:CommandResponse", CommandResponse);
            }
            return node;
        }
    }
    #endregion
}
