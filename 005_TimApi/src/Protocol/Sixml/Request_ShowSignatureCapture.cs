/*
 * Models the dialog request that shows signature capture, carrying optional signature data and a
 * brand bar, and maps it to and from a sixml Request XML element. The parameterless constructor
 * presets the Dialog group and the ShowSignatureCapture function. The node constructor reads the
 * header attributes and passes each nested child element to that type's own node constructor.
 * toXmlNode reverses this and adds a child only for fields that are non-null.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Request_ShowSignatureCapture : SixmlMessage
	{
		private string m_FunctionGroup = null;
		private string m_Function = null;
		private long? m_SequenceNumber = null;
		private SignatureData m_SignatureData = null;
		private BrandBar m_BrandBar = null;

		public Request_ShowSignatureCapture()
		: base()
		{
			this.FunctionGroup = "Dialog";
			this.Function = "ShowSignatureCapture";
		}

		/// <summary>
		/// Strings and the nullable number are assigned directly. SignatureData and BrandBar go
		/// through their copy constructors, so the copy holds new nested objects and does not share
		/// references with the source.
		/// </summary>
		public Request_ShowSignatureCapture(Request_ShowSignatureCapture value)
		: base(value)
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_SignatureData = new SignatureData(value.m_SignatureData);
			m_BrandBar = new BrandBar(value.m_BrandBar);
		}

		/// <summary>
		/// This uses base() and not the defaulting constructor, so missing header attributes leave
		/// the fields null.
		/// </summary>
		public Request_ShowSignatureCapture(XmlNode node) : base()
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
				// Empty attribute text becomes 0. Otherwise the text must be a valid 64-bit
				// integer, or Convert.ToInt64 throws.
				m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0L;
			}
			if (xmlHasChild(node, "sixml:SignatureData"))
			{
				// SignatureData parses the nested element itself.
				m_SignatureData = new SignatureData(xmlGetChild(node, "sixml:SignatureData"));
			}
			if (xmlHasChild(node, "sixml:BrandBar"))
			{
				// BrandBar parses its element the same way. A message without this child keeps
				// BrandBar null, and toXmlNode then omits it.
				m_BrandBar = new BrandBar(xmlGetChild(node, "sixml:BrandBar"));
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

		public SignatureData SignatureData
		{
			get { return m_SignatureData; }
			set { m_SignatureData = value; }
		}

		public BrandBar BrandBar
		{
			get { return m_BrandBar; }
			set { m_BrandBar = value; }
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
			// The root is always named sixml:Request and always carries the sixml namespace
			// declaration, whatever fields are set.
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
			if (m_SignatureData != null)
			{
				xmlAddChild(node, "sixml:SignatureData", m_SignatureData);
			}
			if (m_BrandBar != null)
			{
				xmlAddChild(node, "sixml:BrandBar", m_BrandBar);
			}

			return node;
		}

	}
}
