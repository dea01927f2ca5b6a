/*
 * Models the admin request that opens dialog mode, with an optional silent flag, and maps it to
 * and from a sixml Request XML element. The parameterless constructor presets the Admin group and
 * the OpenDialogMode function. The node constructor fills only the fields whose attribute or child
 * element exists. toXmlNode writes the three header values as attributes and the flag as a child
 * element, and skips anything null.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Request_OpenDialogMode : SixmlMessage
	{
		private string m_FunctionGroup = null;
		private string m_Function = null;
		private long? m_SequenceNumber = null;
		/// <summary>
		/// Null leaves the flag out of the XML entirely, which is not the same as false.
		/// </summary>
		private bool? m_SilentFlag = null;

		public Request_OpenDialogMode()
		: base()
		{
			this.FunctionGroup = "Admin";
			this.Function = "OpenDialogMode";
		}

		public Request_OpenDialogMode(Request_OpenDialogMode value)
		: base(value)
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_SilentFlag = value.m_SilentFlag;
		}

		/// <summary>
		/// This starts from base(), not from the defaulting constructor, so header attributes that
		/// are absent stay null.
		/// </summary>
		public Request_OpenDialogMode(XmlNode node) : base()
		{
			if (xmlHasAttribute(node, "FunctionGroup"))
			{
				m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
			}
			if (xmlHasAttribute(node, "Function"))
			{
				m_Function = xmlGetAttribute(node, "Function");
			}
			if (xmlHasAttribute(node, "SequenceNumber"))
			{
				// Empty text maps to 0. Any other text must parse as a 64-bit integer, or
				// Convert.ToInt64 throws.
				m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0L;
			}
			if (xmlHasChild(node, "sixml:SilentFlag"))
			{
				// Only the exact text "1" gives true. "0", "true" or an empty element all give
				// false.
				m_SilentFlag = (xmlGetChild(node, "sixml:SilentFlag").getTextContent() == "1");
			}
		}

		public string FunctionGroup
		{
			get { return m_FunctionGroup; }
			set { m_FunctionGroup = value; }
		}

		public string Function
		{
			get { return m_Function; }
			set { m_Function = value; }
		}

		public long? SequenceNumber
		{
			get { return m_SequenceNumber; }
			set { m_SequenceNumber = value; }
		}

		public bool? SilentFlag
		{
			get { return m_SilentFlag; }
			set { m_SilentFlag = value; }
		}

		public override string getFunctionGroup()
		{
			return m_FunctionGroup;
		}
		public override string getFunction()
		{
			return m_Function;
		}
		public override long? getSequenceNumber()
		{
			return m_SequenceNumber;
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode("sixml:Request");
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
				xmlSetAttribute(node, "SequenceNumber", System.Convert.ToString(m_SequenceNumber));
			}
			if (m_SilentFlag != null)
			{
				// The flag is written as "1" or "0", which matches the parse in the node
				// constructor, so a set value survives a round trip.
				xmlAddChild(node, "sixml:SilentFlag", m_SilentFlag.Value ? "1" : "0");
			}

			return node;
		}

	}
}
