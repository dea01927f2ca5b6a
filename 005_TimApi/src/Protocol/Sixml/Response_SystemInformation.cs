/*
 * Represents the reply to a system-information request in the status function group as a
 * SixmlMessage. Besides the common header attributes it carries configuration data and network
 * information, each read from and written to its own sixml child element through its type.
 * Instances are built empty with preset header values, copied with nested parts rebuilt when
 * present, or read from an XmlNode. Only non-null fields are written by toXmlNode, so absent parts
 * stay absent on a round trip.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    using System;

    public class Response_SystemInformation :
        SixmlMessage
    {
        private String m_FunctionGroup           		 = null;
        private String m_Function                		 = null;
        private Nullable<long> m_SequenceNumber    		 = null;
        private Nullable<long> m_ResultCode        		 = null;
        private Nullable<DateTime> m_TimeStamp           = null;
        /// <summary>
        /// Nested parts; null means the matching child element is absent.
        /// </summary>
        private ConfigData m_ConfigData          		 = null;
        private NetworkInformation m_NetworkInformation  = null;

        /// <summary>
        /// Sets only the identifying header values; all other fields stay null.
        /// </summary>
        public Response_SystemInformation()
        {
            // preset function-group and function
            this.FunctionGroup = "Status";
            this.Function      = "SystemInformation";
        }

        /// <summary>
        /// The base constructor receives value first, then this class's fields are taken over.
        /// </summary>
        public Response_SystemInformation(Response_SystemInformation value)
            : base(value)
        {
               this.m_FunctionGroup	 = value.m_FunctionGroup;
               this.m_Function	     = value.m_Function;
               this.m_SequenceNumber = value.m_SequenceNumber;
               this.m_ResultCode	 = value.m_ResultCode;
               this.m_TimeStamp	     = value.m_TimeStamp;
               // Rebuilt only when the source has one, so a null part stays null in the copy.
               this.m_ConfigData	 = value.m_ConfigData != null ? new ConfigData(value.m_ConfigData) : null;
               this.m_NetworkInformation = value.m_NetworkInformation != null ? new NetworkInformation(value.m_NetworkInformation) : null;
        }

        /// <summary>
        /// Stores only what the node contains; FunctionGroup and Function are not preset and stay
        /// null if missing.
        /// </summary>
        public Response_SystemInformation(XmlNode node)
        {
        if (xmlHasAttribute(node, "FunctionGroup"))
        {
            this.m_FunctionGroup			    = xmlGetAttribute(node, "FunctionGroup");
        }
        if (xmlHasAttribute(node, "Function"))
        {
            this.m_Function					    = xmlGetAttribute(node, "Function");
        }
        if (xmlHasAttribute(node, "SequenceNumber"))
        {
            // Empty text gives 0, not null; otherwise Convert.ToInt64 parses it, e.g. "3" gives 3,
            // and non-integer text throws.
            this.m_SequenceNumber			    = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : (long)0;
        }
        if (xmlHasAttribute(node, "ResultCode"))
        {
            // An empty ResultCode attribute and "0" both become 0 here.
            this.m_ResultCode				    = xmlGetAttribute(node, "ResultCode").Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : (long)0;
        }
        if (xmlHasAttribute(node, "TimeStamp"))
        {
            // Uses the same format string as toXmlNode, keeping parsed and written timestamps in
            // one layout.
            this.m_TimeStamp				    = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
        }
        if (xmlHasChild(node, "sixml:ConfigData"))
        {
            // Each nested part is built from its own child node by its type's constructor.
            this.m_ConfigData				    = new ConfigData(xmlGetChild(node, "sixml:ConfigData"));
        }
        if (xmlHasChild(node, "sixml:NetworkInformation"))
        {
            this.m_NetworkInformation			= new NetworkInformation(xmlGetChild(node, "sixml:NetworkInformation"));
        }
        }

	#region Set/get Header-Element "FunctionGroup"
	public String FunctionGroup
	{
		set
		{
			m_FunctionGroup = value;
		}
		get
		{
			return m_FunctionGroup;
		}
	}
	#endregion
		
	#region Set/get Header-Element "Function"
	public String Function
	{
		set
		{
			m_Function = value;
		}
		get
		{
			return m_Function;
		}
	}
	#endregion
		
	#region Set/get Header-Element "SequenceNumber"
	public Nullable<long> SequenceNumber
	{
		set
		{
			m_SequenceNumber = value;
		}
		get
		{
			return m_SequenceNumber;
		}
	}
	#endregion
	
	#region Set/get Header-Element "ResultCode"
	public Nullable<long> ResultCode
	{
		set
		{
			m_ResultCode = value;
		}
		get
		{
			return m_ResultCode;
		}
	}
	#endregion
	
	#region Set/get Element "TimeStamp"
	public Nullable<DateTime> TimeStamp
	{
		set
		{
			m_TimeStamp = value;
		}
		get
		{
			return m_TimeStamp;
		}
	}
	#endregion
		
	#region Set/get Element "ConfigData"
	/// <summary>
	/// The setter stores the caller's object itself, so later changes to it show up in the output.
	/// </summary>
	public ConfigData ConfigData
	{
		set
		{
			m_ConfigData = value;
		}
		get
		{
			return m_ConfigData;
		}
	}
	#endregion
		
	#region Set/get Element "NetworkInformation"
	/// <summary>
	/// Null omits the NetworkInformation element from toXmlNode's result.
	/// </summary>
	public NetworkInformation NetworkInformation
	{
		set
		{
			m_NetworkInformation = value;
		}
		get
		{
			return m_NetworkInformation;
		}
	}
	#endregion

	/// <summary> 
        /// (inherit from base: returns the value of "FunctionGroup" for this message type)
	/// </summary>
        public override String getFunctionGroup()
        {
		return m_FunctionGroup;
	}

	/// <summary> 
        /// (inherit from base: returns the value of "Function" for this message type)
	/// </summary>
        public override String getFunction()
        {
		return m_Function;
	}

	/// <summary>
	/// (inherit from base: returns the value of "SequenceNumber" for this message type)
	/// </summary>
        public override Nullable<long> getSequenceNumber()
        {
            // Reflects the last assigned or parsed value, which may be null.
            return m_SequenceNumber;
        }

	/// <summary> 
        /// (inherit from base: creates and returns the XML-representation of this message)
	/// </summary>
        public override XmlNode toXmlNode()
        {
            // Builds a fresh sixml:Response root and declares the sixml prefix on it.
            XmlNode node = new XmlNode("sixml:Response");
            xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
            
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
            // Written as the ToString text of the value; a value of 0 is still written.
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
            
            // Children are appended in this fixed order regardless of their order in parsed input.
            if (m_ConfigData != null)
            {
            xmlAddChild(node, "sixml:ConfigData", m_ConfigData);
            }
            
            if (m_NetworkInformation != null)
            {
            xmlAddChild(node, "sixml:NetworkInformation", m_NetworkInformation);
            }
        // The node is built anew on each call from the current fields.
        return node;
        }
    }
}
