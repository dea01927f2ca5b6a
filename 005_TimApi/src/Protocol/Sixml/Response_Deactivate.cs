/*
 * Holds the reply to an Admin Deactivate request: the shared header attributes plus optional
 * PrintData and Counters child elements. The XmlNode constructor fills the fields from a parsed
 * reply, and the copy constructor duplicates one. toXmlNode rebuilds a sixml:Response element from
 * the non-null fields, writing PrintData before Counters.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{ 
    public class Response_Deactivate : SixmlMessage
    {
    // Fields
        private string m_FunctionGroup = null;
        private string m_Function = null;
        private Nullable<long> m_SequenceNumber = null;
        private Nullable<long> m_ResultCode = null;
        private Nullable<DateTime> m_TimeStamp = null;
        private PrintData m_PrintData = null;
        /// <summary>
        /// Read from and written to a sixml:Counters child element; it is null when that element is
        /// absent.
        /// </summary>
        private Counters m_Counters = null;

    // Constructors
        public Response_Deactivate() : base()
	    {
	 		// Default header for a Deactivate reply. The XmlNode constructor skips this and takes
	 		// the names only from attributes.
	 		FunctionGroup = "Admin";
	 		Function = "Deactivate";

	    }
        /// <summary>
        /// Header values are copied by assignment, while PrintData and Counters are built anew
        /// through their copy constructors rather than shared with value.
        /// </summary>
        public Response_Deactivate(Response_Deactivate value) : base(value)
	    {
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_ResultCode = value.m_ResultCode;
			m_TimeStamp = value.m_TimeStamp;
			m_PrintData = new PrintData(value.m_PrintData);
			m_Counters = new Counters(value.m_Counters);

	    }
		/// <summary>
		/// Chains to the base constructor, so every field that has no matching attribute or child
		/// stays null.
		/// </summary>
		public Response_Deactivate(XmlNode node) : base()
		{
				if (xmlHasAttribute(node, "FunctionGroup")) { m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
} 
				if (xmlHasAttribute(node, "Function")) { m_Function = xmlGetAttribute(node, "Function");
} 
				// An attribute with empty text yields 0; otherwise the text must parse as a long,
				// so "12" gives 12 and "x" throws.
				if (xmlHasAttribute(node, "SequenceNumber")) { m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
} 
				// Uses the same empty-means-zero rule, so 0 here does not show whether the
				// attribute held "0" or nothing.
				if (xmlHasAttribute(node, "ResultCode")) { m_ResultCode = (xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0);
} 
				// Parsed with the pattern that toXmlNode also uses for writing.
				if (xmlHasAttribute(node, "TimeStamp")) { m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
} 
				if (xmlHasChild(node, "sixml:PrintData")) { m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
} 
				// A missing element leaves Counters null, and toXmlNode then omits it.
				if (xmlHasChild(node, "sixml:Counters")) { m_Counters = new Counters(xmlGetChild(node, "sixml:Counters"));
} 
		}

    // Properties
        public string FunctionGroup
        {
        	get { 
                return m_FunctionGroup;
        	}
        	set { 
                m_FunctionGroup = value;
        	} 
        }
        public string Function
        {
        	get { 
                return m_Function;
        	}
        	set { 
                m_Function = value;
        	} 
        }
        public Nullable<long> SequenceNumber
        {
        	get { 
                return m_SequenceNumber;
        	}
        	set { 
                m_SequenceNumber = value;
        	} 
        }
        public Nullable<long> ResultCode
        {
        	get { 
                return m_ResultCode;
        	}
        	set { 
                m_ResultCode = value;
        	} 
        }
        public Nullable<DateTime> TimeStamp
        {
        	get { 
                return m_TimeStamp;
        	}
        	set { 
                m_TimeStamp = value;
        	} 
        }
        public PrintData PrintData
        {
        	get { 
                return m_PrintData;
        	}
        	set { 
                m_PrintData = value;
        	} 
        }
        public Counters Counters
        {
        	get { 
                return m_Counters;
        	}
        	set { 
                m_Counters = value;
        	} 
        }

    // Functions
	    public override string getFunctionGroup()
	    {
	        return m_FunctionGroup;
	    }
		public override string getFunction()
	    {
	        return m_Function;
	    }
		public override Nullable<long> getSequenceNumber()
	    {
	        return m_SequenceNumber;
	    }
		public override XmlNode toXmlNode()
		{
			// The element name does not depend on the reply type; the FunctionGroup and Function
			// attributes carry that information.
			XmlNode node = new XmlNode("sixml:Response");
			
			// Declared without any condition, so the sixml prefix is bound for both child
			// elements.
			xmlSetAttribute(node, "xmlns:sixml", "http://www.terminal-vendor.example/");
			if (m_FunctionGroup != null)
			{
				xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
			}
			if (m_Function != null)
			{
				xmlSetAttribute(node, "Function", m_Function);
			}
			if (m_SequenceNumber != null)
			{
				xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
			}
			if (m_ResultCode != null)
			{
				xmlSetAttribute(node, "ResultCode", m_ResultCode.Value.ToString());
			}
			if (m_TimeStamp != null)
			{
				xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
			}
			// PrintData is appended before Counters, which matches the order in which the XmlNode
			// constructor reads them.
			if (m_PrintData != null)
			{
				xmlAddChild(node, "sixml:PrintData", m_PrintData);
			}
			if (m_Counters != null)
			{
				xmlAddChild(node, "sixml:Counters", m_Counters);
			}
			return node;

		}
    }
}
