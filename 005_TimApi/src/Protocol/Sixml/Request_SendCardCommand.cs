/*
 * Carries a Dialog/SendCardCommand request: an optional language text and an optional
 * CommandRequestList, plus the function identifiers and sequence number. The XmlNode constructor
 * fills a field only when its attribute or child is present. The copy constructor duplicates a
 * message, and toXmlNode rebuilds a sixml:Request node from the non-null fields. The command list
 * is parsed and written through its own CommandRequestList type, so this class only decides
 * whether that child appears.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	/// <summary>
	/// Class Request_SendCardCommand.
	/// </summary>
	public class Request_SendCardCommand : SixmlMessage
	{
		/// <summary>
		/// Member variables
		/// </summary>
		private string					m_FunctionGroup				=	null;
		private string					m_Function					=	null;
		private long?					m_SequenceNumber			=	null;
		private string					m_Language					=	null;
		/// <summary>
		/// Stays null until assigned or read from XML; while null, no CommandRequestList child is
		/// written.
		/// </summary>
		private CommandRequestList		m_CommandRequestList		=	null;

		//-------------------------------------------------------------------------
		public Request_SendCardCommand()
		{
			// Assigned through the properties so a freshly built request already names its
			// function group and function; every other field starts null.
			FunctionGroup = "Dialog";
			Function = "SendCardCommand";
		}
			
		//-------------------------------------------------------------------------
		public Request_SendCardCommand(Request_SendCardCommand value) : base(value)
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_Language = value.m_Language;
			// The list is rebuilt through CommandRequestList's own constructor instead of sharing
			// the source's reference, while the string and nullable fields above are assigned
			// directly.
			m_CommandRequestList = new CommandRequestList(value.m_CommandRequestList);
		}

		//-------------------------------------------------------------------------
		public Request_SendCardCommand(XmlNode node)
		{
			if (xmlHasAttribute(node, "FunctionGroup")) 		m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
			if (xmlHasAttribute(node, "Function")) 		m_Function = xmlGetAttribute(node, "Function");
			// An attribute of "5" yields 5 and an empty one yields 0. A missing attribute leaves
			// the field null, and non-numeric text throws from Convert.ToInt64.
			if (xmlHasAttribute(node, "SequenceNumber")) 		m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
			if (xmlHasChild(node, "sixml:Language")) m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
			// The child name carries the sixml: prefix, matching what toXmlNode writes, so a node
			// produced there can be read back here.
			if (xmlHasChild(node, "sixml:CommandRequestList")) m_CommandRequestList = new CommandRequestList(xmlGetChild(node, "sixml:CommandRequestList"));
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
		public string Language
		{
			get { return m_Language; }
			set { m_Language = value; }
		}
    
		//-------------------------------------------------------------------------
		public CommandRequestList CommandRequestList
		{
			get { return m_CommandRequestList; }
			set { m_CommandRequestList = value; }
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
			// The namespace declaration is set on every node this method builds, whichever fields
			// are null.
			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
			if (m_FunctionGroup != null) xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
			if (m_Function != null) xmlSetAttribute(node, "Function", m_Function);
			if (m_SequenceNumber != null) xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
			// The language child is appended before the command list, giving the output a fixed
			// child order.
			if (m_Language != null) xmlAddChild(node, "sixml:Language", m_Language);
			if (m_CommandRequestList != null) xmlAddChild(node, "sixml:CommandRequestList", m_CommandRequestList);
			return node;
		}
	}
}
