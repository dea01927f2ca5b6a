/*
 * Holds the reply to a ProvideVasResult request in the NonFinTransaction group and maps it to and
 * from an XmlNode tree rooted at sixml:Response. It carries the header attributes plus a result
 * code and time stamp. It also holds a list of VasInformationList entries, written as one child
 * element each. The default constructor presets the names, and the copy constructor rebuilds each
 * list entry. toXmlNode writes the set attributes first and then the list.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;
	using System.Collections.Generic;
	
	public class Response_ProvideVasResult : SixmlMessage
	{
		private string m_FunctionGroup = null;
		private string m_Function = null;
		private Nullable<long> m_SequenceNumber = null;
		private Nullable<long> m_ResultCode = null;
		private Nullable<DateTime> m_TimeStamp = null;
		/// <summary>
		/// Only assigned here, so the property never returns null; an empty list means no entries
		/// were parsed or added.
		/// </summary>
		private List<VasInformationList> m_VasInformationList = new List<VasInformationList>();
		
		public Response_ProvideVasResult()
		{
			FunctionGroup = "NonFinTransaction";
			Function = "ProvideVasResult";
		}
		
		public Response_ProvideVasResult(Response_ProvideVasResult value)
      :base(value)
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_ResultCode = value.m_ResultCode;
			m_TimeStamp = value.m_TimeStamp;
			// The copy's own list starts empty from the field initializer; each source entry is
			// rebuilt and appended in the same order.
			foreach (var valLoop in value.m_VasInformationList)
			{
				m_VasInformationList.Add(new VasInformationList(valLoop));
			}
		}
		
		public Response_ProvideVasResult(XmlNode node)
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
				m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > (0) ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
			}
			if (xmlHasAttribute(node, "ResultCode"))
			{
				// An empty ResultCode reads as 0, the same as "0"; non-numeric text throws
				// FormatException.
				m_ResultCode = (xmlGetAttribute(node, "ResultCode").Length > (0) ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0);
			}
			if (xmlHasAttribute(node, "TimeStamp"))
			{
				// Parsed with the same pattern that toXmlNode passes to SetStringfromDT.
				m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
			}
			// Collects every matching child in document order, so repeated entries are all kept.
			foreach (XmlNode childLoop in xmlGetChildren(node, "sixml:VasInformationList"))
			{
				m_VasInformationList.Add(new VasInformationList(childLoop));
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
		
		public Nullable<long> SequenceNumber
		{
			get { return m_SequenceNumber; }
			set { m_SequenceNumber = value; }
		}
		
		public Nullable<long> ResultCode
		{
			get { return m_ResultCode; }
			set { m_ResultCode = value; }
		}
		
		public Nullable<DateTime> TimeStamp
		{
			get { return m_TimeStamp; }
			set { m_TimeStamp = value; }
		}
		
		/// <summary>
		/// There is no setter, so entries are changed through the returned list.
		/// </summary>
		public List<VasInformationList> VasInformationList
		{
			get { return m_VasInformationList; }
		}
		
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
			XmlNode node = new XmlNode("sixml:Response");
			xmlSetAttribute(node, "xmlns:sixml", "http://www.vendor.example/");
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
			// Entries are written after all attributes, one element per list item in list order;
			// an empty list adds nothing.
			foreach (VasInformationList valLoop2 in m_VasInformationList)
			{
				xmlAddChild(node, "sixml:VasInformationList", valLoop2);
			}
			return node;
		}
	}
}
