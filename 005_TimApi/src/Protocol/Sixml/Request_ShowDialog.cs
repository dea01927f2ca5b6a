/*
 * Converts a Dialog/ShowDialog request to and from a sixml:Request node. Besides the shared
 * identifiers and sequence number, it carries three nested parts: a ResourceParameterList, a
 * ResourceData and a BrandBar. Each part parses itself from its own child element and is handed
 * whole to xmlAddChild when serialising. Any part may be null, and a null part is simply absent
 * from the XML. A message flows either from properties to toXmlNode when sending, or from a
 * received node through the XmlNode constructor.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	/// <summary>
	/// Class Request_ShowDialog.
	/// </summary>
	public class Request_ShowDialog : SixmlMessage
	{
		/// <summary>
		/// Member variables
		/// </summary>
		private string					m_FunctionGroup				=	null;
		private string					m_Function					=	null;
		private long?					m_SequenceNumber			=	null;
		/// <summary>
		/// These three nested parts are independent; any subset may be present, and each is stored
		/// as a typed object rather than text.
		/// </summary>
		private ResourceParameterList	m_ResourceParameterList		=	null;
		private ResourceData			m_ResourceData				=	null;
		private BrandBar				m_BrandBar					=	null;

		//-------------------------------------------------------------------------
		public Request_ShowDialog()
		{
			// The default constructor is the only path that presets "Dialog" and "ShowDialog"; a
			// parsed or copied message keeps the values of its source.
			FunctionGroup = "Dialog";
			Function = "ShowDialog";
		}
			
		//-------------------------------------------------------------------------
		public Request_ShowDialog(Request_ShowDialog value) : base(value)
		{
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			// Each nested part is rebuilt through its own type's copy constructor, so the new
			// message does not hold the source's instances.
			m_ResourceParameterList = new ResourceParameterList(value.m_ResourceParameterList);
			m_ResourceData = new ResourceData(value.m_ResourceData);
			m_BrandBar = new BrandBar(value.m_BrandBar);
		}

		//-------------------------------------------------------------------------
		public Request_ShowDialog(XmlNode node)
		{
			if (xmlHasAttribute(node, "FunctionGroup")) 		m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
			if (xmlHasAttribute(node, "Function")) 		m_Function = xmlGetAttribute(node, "Function");
			// Parsing keeps three cases apart: no attribute leaves null, an empty attribute gives
			// 0, and digits such as "3" give 3.
			if (xmlHasAttribute(node, "SequenceNumber")) 		m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
			// Each child is parsed only if present, so the constructor accepts a node carrying any
			// combination of the three parts.
			if (xmlHasChild(node, "sixml:ResourceParameterList")) m_ResourceParameterList = new ResourceParameterList(xmlGetChild(node, "sixml:ResourceParameterList"));
			if (xmlHasChild(node, "sixml:ResourceData")) m_ResourceData = new ResourceData(xmlGetChild(node, "sixml:ResourceData"));
			// The BrandBar child is looked up by its sixml:-prefixed name, the same name toXmlNode
			// uses when writing it.
			if (xmlHasChild(node, "sixml:BrandBar")) m_BrandBar = new BrandBar(xmlGetChild(node, "sixml:BrandBar"));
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
		public ResourceParameterList ResourceParameterList
		{
			get { return m_ResourceParameterList; }
			set { m_ResourceParameterList = value; }
		}
    
		//-------------------------------------------------------------------------
		public ResourceData ResourceData
		{
			get { return m_ResourceData; }
			set { m_ResourceData = value; }
		}
    
		//-------------------------------------------------------------------------
		public BrandBar BrandBar
		{
			get { return m_BrandBar; }
			set { m_BrandBar = value; }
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
			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
			if (m_FunctionGroup != null) xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
			if (m_Function != null) xmlSetAttribute(node, "Function", m_Function);
			// The sequence number is written with long.ToString, so a value of 0 parsed from an
			// empty attribute comes back out as "0".
			if (m_SequenceNumber != null) xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
			// The children are appended in the order resource parameters, resource data, brand
			// bar, skipping whichever are null.
			if (m_ResourceParameterList != null) xmlAddChild(node, "sixml:ResourceParameterList", m_ResourceParameterList);
			if (m_ResourceData != null) xmlAddChild(node, "sixml:ResourceData", m_ResourceData);
			if (m_BrandBar != null) xmlAddChild(node, "sixml:BrandBar", m_BrandBar);
			return node;
		}
	}
}
