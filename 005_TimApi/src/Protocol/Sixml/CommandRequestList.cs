/*
 * Wraps an ordered list of CommandRequest entries for the CommandRequestList element. Each
 * matching child node is parsed into a CommandRequest, and toXmlNode writes the entries back in
 * list order.
 */
using System.Collections.Generic;

 

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    #region CommandRequestList
    public class CommandRequestList : SixmlContainer
    {
        private List<CommandRequest> m_CommandRequest = new List<CommandRequest>();
        
        public CommandRequestList()
        {
        }
        public CommandRequestList(CommandRequestList value)
            : base(value)
        {
            foreach (CommandRequest CommandRequest in value.m_CommandRequest)
            {
                // Each entry is deep-copied, so edits to the copy's requests leave the source list
                // unchanged.
                m_CommandRequest.Add(new CommandRequest(CommandRequest));
            }
        }
        public CommandRequestList(XmlNode node)
        {
            foreach (XmlNode childNode in xmlGetChildren(node, @"sixml:CommandRequest"))
            {
               m_CommandRequest.Add(new CommandRequest(childNode));
            }
        }
        
        /// <summary>
        /// Returns the live list, so callers add or remove requests through it. There is no setter,
        /// and the list is created with the object, so it is not null.
        /// </summary>
        public List<CommandRequest> CommandRequest
        {
            get { return m_CommandRequest; }
        }
        /// <summary>
        /// Conversion for structure "CommandRequestList".
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode(@"sixml:CommandRequestList");
            foreach (CommandRequest CommandRequest in m_CommandRequest)
            {
               xmlAddChild(node, "sixml:CommandRequest", CommandRequest);
            }
            return node;
        }
    }
    #endregion
}
