/*
 * Represents the Admin/OpenDialogMode response and maps it to and from a sixml:Response node.
 * Apart from the function identifiers and sequence number, it carries only a result code and a
 * timestamp, both as attributes. The XmlNode constructor reads an attribute only if present, and
 * toXmlNode writes only the non-null fields. A parsed response therefore serialises back with the
 * same attributes, except that empty numeric attributes come back as "0".
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	/// <summary>
	/// Class Response_OpenDialogMode.
	/// </summary>
	public class Response_OpenDialogMode : SixmlMessage
	{
		/// <summary>
		/// Member variables
		/// </summary>
		private string					m_FunctionGroup				=	null;
		private string					m_Function					=	null;
		private long?					m_SequenceNumber			=	null;
		/// <summary>
		/// Nullable so an absent ResultCode attribute can be told apart from a code of 0.
		/// </summary>
		private long?					m_ResultCode				=	null;
		/// <summary>
		/// Held as DateTime; converted with the same pattern string in both directions.
		/// </summary>
		private DateTime?				m_TimeStamp					=	null;

		//-------------------------------------------------------------------------
		public Response_OpenDialogMode()
		{
			// Presets the "Admin" group and "OpenDialogMode" function for a response built in
			// code; result code and timestamp stay null.
			FunctionGroup = "Admin";
			Function = "OpenDialogMode";
		}
			
		//-------------------------------------------------------------------------
		public Response_OpenDialogMode(Response_OpenDialogMode value) : base(value)
		{
			// Every field here is a string or nullable value, so plain assignment gives the copy
			// its own values.
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_ResultCode = value.m_ResultCode;
			m_TimeStamp = value.m_TimeStamp;
		}

		//-------------------------------------------------------------------------
		public Response_OpenDialogMode(XmlNode node)
		{
			if (xmlHasAttribute(node, "FunctionGroup")) 		m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
			if (xmlHasAttribute(node, "Function")) 		m_Function = xmlGetAttribute(node, "Function");
			if (xmlHasAttribute(node, "SequenceNumber")) 		m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
			// "0" and an empty attribute both yield 0, a missing attribute leaves null, and
			// non-numeric text makes Convert.ToInt64 throw.
			if (xmlHasAttribute(node, "ResultCode")) 		m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0;
			// The text must fit eight date digits, a literal T, six time digits and a trailing Z
			// for GetDTfromString to read it with this pattern.
			if (xmlHasAttribute(node, "TimeStamp")) 		m_TimeStamp = GetDTfromString(@"yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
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
		public long? ResultCode
		{
			get { return m_ResultCode; }
			set { m_ResultCode = value; }
		}
    
		//-------------------------------------------------------------------------
		public DateTime? TimeStamp
		{
			get { return m_TimeStamp; }
			set { m_TimeStamp = value; }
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
			// Named sixml:Response; the namespace declaration is added before any data attribute.
			XmlNode node = new XmlNode("sixml:Response");
			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
			if (m_FunctionGroup != null) xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
			if (m_Function != null) xmlSetAttribute(node, "Function", m_Function);
			if (m_SequenceNumber != null) xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
			// A result code of 0 is still written, because only null is skipped.
			if (m_ResultCode != null) xmlSetAttribute(node, "ResultCode", m_ResultCode.Value.ToString());
			// Written with the same pattern the XmlNode constructor reads, so a parsed timestamp
			// round-trips in the same layout.
			if (m_TimeStamp != null) xmlSetAttribute(node, "TimeStamp", SetStringfromDT(@"yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
			return node;
		}
	}
}
