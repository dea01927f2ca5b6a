/*
 * Holds the reply to a Status FeatureRequest: the shared header attributes, a Features block, the
 * terminal id text and a LogProviders block. The XmlNode constructor, the copy constructor and
 * toXmlNode all handle the same names. toXmlNode writes Features, TerminalId and LogProviders in
 * that order and drops any that are null.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{ 
    public class Response_FeatureRequest : SixmlMessage
    {
    // Fields
        private string m_FunctionGroup = null;
        private string m_Function = null;
        private Nullable<long> m_SequenceNumber = null;
        private Nullable<long> m_ResultCode = null;
        private Nullable<DateTime> m_TimeStamp = null;
        private Features m_Features = null;
        /// <summary>
        /// A plain string taken from the element's text content rather than from a nested object.
        /// </summary>
        private string m_TerminalId = null;
        private LogProviders m_LogProviders = null;

    // Constructors
        public Response_FeatureRequest() : base()
	    {
	 		// Marks a FeatureRequest reply. A reply parsed from XML gets these values only from
	 		// its attributes, because that constructor does not run this one.
	 		FunctionGroup = "Status";
	 		Function = "FeatureRequest";

	    }
        /// <summary>
        /// The strings and nullable header values are copied by assignment. Features and
        /// LogProviders are created through their copy constructors, so the copy does not hold the
        /// same instances as value.
        /// </summary>
        public Response_FeatureRequest(Response_FeatureRequest value) : base(value)
	    {
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_ResultCode = value.m_ResultCode;
			m_TimeStamp = value.m_TimeStamp;
			m_Features = new Features(value.m_Features);
			m_TerminalId = value.m_TerminalId;
			m_LogProviders = new LogProviders(value.m_LogProviders);

	    }
		/// <summary>
		/// Starts from the base constructor, so FunctionGroup and Function are null unless the node
		/// supplies them.
		/// </summary>
		public Response_FeatureRequest(XmlNode node) : base()
		{
				if (xmlHasAttribute(node, "FunctionGroup")) { m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
} 
				if (xmlHasAttribute(node, "Function")) { m_Function = xmlGetAttribute(node, "Function");
} 
				// An attribute with empty text becomes 0. Otherwise Convert.ToInt64 parses it, so
				// "3" gives 3, and non-numeric text or a value beyond the long range throws.
				if (xmlHasAttribute(node, "SequenceNumber")) { m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
} 
				// Uses the same rule, so 0 covers both "0" and empty text.
				if (xmlHasAttribute(node, "ResultCode")) { m_ResultCode = (xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0);
} 
				// Uses the pattern string that toXmlNode writes with, so the format stays the same
				// when the reply is re-serialised.
				if (xmlHasAttribute(node, "TimeStamp")) { m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
} 
				if (xmlHasChild(node, "sixml:Features")) { m_Features = new Features(xmlGetChild(node, "sixml:Features"));
} 
				// Taken as the child element's text, and written back by toXmlNode as a text child
				// with the same name.
				if (xmlHasChild(node, "sixml:TerminalId")) { m_TerminalId = xmlGetChild(node, "sixml:TerminalId").getTextContent();
} 
				if (xmlHasChild(node, "sixml:LogProviders")) { m_LogProviders = new LogProviders(xmlGetChild(node, "sixml:LogProviders"));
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
        public Features Features
        {
        	get { 
                return m_Features;
        	}
        	set { 
                m_Features = value;
        	} 
        }
        public string TerminalId
        {
        	get { 
                return m_TerminalId;
        	}
        	set { 
                m_TerminalId = value;
        	} 
        }
        public LogProviders LogProviders
        {
        	get { 
                return m_LogProviders;
        	}
        	set { 
                m_LogProviders = value;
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
	        // Null when neither the parsed node nor a setter supplied a sequence number.
	        return m_SequenceNumber;
	    }
		public override XmlNode toXmlNode()
		{
			// The root element is named sixml:Response for every reply type; the attributes that
			// follow identify which reply this is.
			XmlNode node = new XmlNode("sixml:Response");
			
			// Written first and without any condition, so the sixml prefix is declared for
			// whichever child elements follow.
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
			if (m_Features != null)
			{
				xmlAddChild(node, "sixml:Features", m_Features);
			}
			// TerminalId is added through the same call as the nested blocks, but as text.
			if (m_TerminalId != null)
			{
				xmlAddChild(node, "sixml:TerminalId", m_TerminalId);
			}
			if (m_LogProviders != null)
			{
				xmlAddChild(node, "sixml:LogProviders", m_LogProviders);
			}
			return node;

		}
    }
}
