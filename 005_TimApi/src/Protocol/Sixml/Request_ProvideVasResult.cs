/*
 * Represents a ProvideVasResult request in the NonFinTransaction group and maps it to and from an
 * XmlNode tree. Besides the three header attributes, it carries an optional accessibility option
 * list and any number of VasInformationList child elements, held in a list. Instances come from
 * the default constructor, a copy or a parsed node, and toXmlNode writes them back out.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;
	using System.Collections.Generic;
	
	public class Request_ProvideVasResult : SixmlMessage
	{
		private string m_FunctionGroup = null;
		private string m_Function = null;
		private Nullable<long> m_SequenceNumber = null;
		private AccessibilityOptionList m_AccessibilityOptionList = null;
		/// <summary>
		/// Created empty here and never reassigned, so it is never null. With no entries, toXmlNode
		/// writes no VasInformationList element.
		/// </summary>
		private List<VasInformationList> m_VasInformationList = new List<VasInformationList>();
		
		public Request_ProvideVasResult()
		{
			FunctionGroup = "NonFinTransaction";
			Function = "ProvideVasResult";
		}
		
		public Request_ProvideVasResult(Request_ProvideVasResult value)
      :base(value)
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
			// Each entry is rebuilt through the VasInformationList copy-constructor and appended
			// to the copy's own list, which starts empty. The two lists therefore hold different
			// element objects.
			foreach (var valLoop in value.m_VasInformationList)
			{
				m_VasInformationList.Add(new VasInformationList(valLoop));
			}
		}
		
		public Request_ProvideVasResult(XmlNode node)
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
				// An empty attribute becomes 0, not null; a non-numeric value throws
				// FormatException from Convert.ToInt64.
				m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > (0) ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0);
			}
			if (xmlHasChild(node, "sixml:AccessibilityOptionList"))
			{
				m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
			}
			// Every child with this name is appended in document order, so repeated entries are
			// all kept; with none, the list stays empty.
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
		
		public AccessibilityOptionList AccessibilityOptionList
		{
			get { return m_AccessibilityOptionList; }
			set { m_AccessibilityOptionList = value; }
		}
		
		/// <summary>
		/// Read-only property. Callers add or remove entries on the returned list itself, and those
		/// changes show up in the next toXmlNode call.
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
			XmlNode node = new XmlNode("sixml:Request");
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
			if (m_AccessibilityOptionList != null)
			{
				xmlAddChild(node, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
			}
			// Writes one child element per list entry, in list order, after the accessibility
			// list.
			foreach (VasInformationList valLoop2 in m_VasInformationList)
			{
				xmlAddChild(node, "sixml:VasInformationList", valLoop2);
			}
			return node;
		}
	}
}
