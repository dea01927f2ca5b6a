/*
 * Converts a Dialog/PrintOnTerminal request between object form and a sixml:Request XML node. A
 * message can be built with the default constructor and properties, copied with the copy
 * constructor, or read from a node by the XmlNode constructor. The XmlNode constructor looks for
 * the same attribute and child names that toXmlNode writes. Because null fields are left out of
 * the XML, a value absent on input stays absent on output.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	/// <summary>
	/// Class Request_PrintOnTerminal.
	/// </summary>
	public class Request_PrintOnTerminal : SixmlMessage
	{
		/// <summary>
		/// Member variables
		/// </summary>
		private string					m_FunctionGroup				=	null;
		private string					m_Function					=	null;
		/// <summary>
		/// Nullable so an unset sequence number can be told apart from zero; toXmlNode writes the
		/// attribute only when this has a value.
		/// </summary>
		private long?					m_SequenceNumber			=	null;
		private string					m_TicketData				=	null;

		//-------------------------------------------------------------------------
		public Request_PrintOnTerminal()
		{
			// Only this constructor fills in the function identifiers. The copy and XML
			// constructors take whatever the source holds, so a node without these attributes
			// yields null for both.
			FunctionGroup = "Dialog";
			Function = "PrintOnTerminal";
		}
			
		//-------------------------------------------------------------------------
		public Request_PrintOnTerminal(Request_PrintOnTerminal value) : base(value)
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_TicketData = value.m_TicketData;
		}

		//-------------------------------------------------------------------------
		public Request_PrintOnTerminal(XmlNode node)
		{
			if (xmlHasAttribute(node, "FunctionGroup")) 		m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
			if (xmlHasAttribute(node, "Function")) 		m_Function = xmlGetAttribute(node, "Function");
			// An empty attribute becomes 0 rather than null, and text that is not an integer makes
			// Convert.ToInt64 throw. For example, "17" gives 17 and "" gives 0, which toXmlNode
			// later writes back as "0".
			if (xmlHasAttribute(node, "SequenceNumber")) 		m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
			// The ticket is kept as the child element's plain text content, not as a nested
			// object.
			if (xmlHasChild(node, "sixml:TicketData")) m_TicketData = xmlGetChild(node, "sixml:TicketData").getTextContent();
		}
	
	
		//-------------------------------------------------------------------------
		// Public members
		//-------------------------------------------------------------------------
    
		//-------------------------------------------------------------------------
		public string FunctionGroup
		{
			get { return m_FunctionGroup; }
			set { m_FunctionGroup = value; }
		}
    
		//-------------------------------------------------------------------------
		public string Function
		{
			get { return m_Function; }
			set { m_Function = value; }
		}
    
		//-------------------------------------------------------------------------
		public long? SequenceNumber
		{
			get { return m_SequenceNumber; }
			set { m_SequenceNumber = value; }
		}
    
		//-------------------------------------------------------------------------
		public string TicketData
		{
			get { return m_TicketData; }
			set { m_TicketData = value; }
		}

		//-------------------------------------------------------------------------
		public override string getFunctionGroup()
		{
			return m_FunctionGroup;
		}
		
		//-------------------------------------------------------------------------
		public override string getFunction()
		{
			return m_Function;
		}
		
		//-------------------------------------------------------------------------
		public override long? getSequenceNumber()
		{
			return m_SequenceNumber;
		}

		//-------------------------------------------------------------------------
		// XML conversion
		//-------------------------------------------------------------------------
				
		//-------------------------------------------------------------------------
		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode("sixml:Request");
			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
			if (m_FunctionGroup != null) xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
			if (m_Function != null) xmlSetAttribute(node, "Function", m_Function);
			if (m_SequenceNumber != null) xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
			// Only null is skipped, so an empty ticket string still produces an empty TicketData
			// child.
			if (m_TicketData != null) xmlAddChild(node, "sixml:TicketData", m_TicketData);
			return node;
		}
	}
}
