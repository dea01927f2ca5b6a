/*
 * Models the admin request that closes dialog mode and converts it to and from a sixml Request XML
 * element. A new instance comes preset with the Admin function group and the CloseDialogMode
 * function. The node constructor reads only the attributes that are present and leaves the others
 * null. toXmlNode writes back only the fields that are non-null, so a parsed request keeps the
 * same set of attributes.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Request_CloseDialogMode : SixmlMessage
	{
		private string m_FunctionGroup = null;
		private string m_Function = null;
		private long? m_SequenceNumber = null;

		public Request_CloseDialogMode()
		: base()
		{
			this.FunctionGroup = "Admin";
			this.Function = "CloseDialogMode";
		}

		public Request_CloseDialogMode(Request_CloseDialogMode value)
		: base(value)
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
		}

		/// <summary>
		/// This chains to base() and not to the defaulting constructor, so an element without
		/// FunctionGroup or Function leaves those fields null instead of taking the Admin defaults.
		/// </summary>
		public Request_CloseDialogMode(XmlNode node) : base()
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
				// An empty attribute gives 0 and "42" gives 42. Non-numeric or out-of-range text
				// makes Convert.ToInt64 throw.
				m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0L;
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

			return node;
		}

	}
}
