/*
 * Models an Admin-group login request that carries a point-of-sale id, an integrator id, protocol
 * and print option lists and a numeric manufacturer flags value, alongside the routing attributes
 * and sequence number. The default constructor presets the routing values, and the parsing
 * constructor reads only the attributes and children that are present. toXmlNode writes back only
 * non-null fields, so unset fields are omitted rather than sent empty. The two option lists are
 * parsed from and added as child nodes through their own types.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml {
	public class Request_Login : SixmlMessage {
		#region instance data
		private System.String m_FunctionGroup = null;
		private System.String m_Function = null;
		private System.Nullable<System.Int64> m_SequenceNumber = null;
		private System.String m_PosId = null;
		private System.String m_IntegratorId = null;
		private ProtocolOptionList m_ProtocolOptionList = null;
		private PrintOptionList m_PrintOptionList = null;
		private System.Nullable<System.Int64> m_ManufacturerFlags = null;
		#endregion

		#region copy constructor
		/// <summary>
		/// Presets Admin and Login; every other field stays null until assigned and is left out of
		/// the XML while null.
		/// </summary>
		public Request_Login() {
			this.FunctionGroup="Admin";
			this.Function="Login";
		}
		/// <summary>
		/// Strings and nullable numbers are assigned directly. The two option lists are rebuilt
		/// with their copy constructors only when present, so a source without lists yields a copy
		/// with null lists.
		/// </summary>
		public Request_Login(Request_Login value) : base((SixmlMessage)(value)) {
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
			m_PosId = value.m_PosId;
			m_IntegratorId = value.m_IntegratorId;
			m_ProtocolOptionList = (value.m_ProtocolOptionList!=null)? new ProtocolOptionList(value.m_ProtocolOptionList) : null;
			m_PrintOptionList = (value.m_PrintOptionList!=null)? new PrintOptionList(value.m_PrintOptionList) : null;
			m_ManufacturerFlags = value.m_ManufacturerFlags;
		}
		#endregion

		#region parsing constructor
		/// <summary>
		/// Missing attributes or children leave their fields null, and the Admin/Login defaults are
		/// not applied here.
		/// </summary>
		public Request_Login(XmlNode node) {
			if(xmlHasAttribute(node,"FunctionGroup")) {
				m_FunctionGroup = xmlGetAttribute(node,"FunctionGroup");
			}
			if(xmlHasAttribute(node,"Function")) {
				m_Function = xmlGetAttribute(node,"Function");
			}
			if(xmlHasAttribute(node,"SequenceNumber")) {
				// A present but empty attribute becomes 0 rather than null; non-numeric text makes
				// Convert.ToInt64 throw.
				m_SequenceNumber = (Int64)((xmlGetAttribute(node,"SequenceNumber").Length>0)? System.Convert.ToInt64(xmlGetAttribute(node,"SequenceNumber")):0);
			}
			if(xmlHasChild(node,"sixml:PosId")) {
				// PosId and IntegratorId are taken as the raw text of their elements, without
				// trimming or checks.
				m_PosId = xmlGetChild(node,"sixml:PosId").getTextContent();
			}
			if(xmlHasChild(node,"sixml:IntegratorId")) {
				m_IntegratorId = xmlGetChild(node,"sixml:IntegratorId").getTextContent();
			}
			if(xmlHasChild(node,"sixml:ProtocolOptionList")) {
				m_ProtocolOptionList = new ProtocolOptionList(xmlGetChild(node,"sixml:ProtocolOptionList"));
			}
			if(xmlHasChild(node,"sixml:PrintOptionList")) {
				m_PrintOptionList = new PrintOptionList(xmlGetChild(node,"sixml:PrintOptionList"));
			}
			if(xmlHasChild(node,"sixml:ManufacturerFlags")) {
				// ManufacturerFlags follows the SequenceNumber rule: an empty element yields 0,
				// text such as "3" yields 3, and text Convert.ToInt64 cannot parse throws.
				m_ManufacturerFlags = (Int64)((xmlGetChild(node,"sixml:ManufacturerFlags").getTextContent().Length>0)? System.Convert.ToInt64(xmlGetChild(node,"sixml:ManufacturerFlags").getTextContent()):0);
			}
		}
		#endregion

		#region properties
		public System.String FunctionGroup {
			get { return m_FunctionGroup; }
			set { m_FunctionGroup=value; }
		}
		public System.String Function {
			get { return m_Function; }
			set { m_Function=value; }
		}
		public System.Nullable<System.Int64> SequenceNumber {
			get { return m_SequenceNumber; }
			set { m_SequenceNumber=value; }
		}
		public System.String PosId {
			get { return m_PosId; }
			set { m_PosId=value; }
		}
		public System.String IntegratorId {
			get { return m_IntegratorId; }
			set { m_IntegratorId=value; }
		}
		public ProtocolOptionList ProtocolOptionList {
			get { return m_ProtocolOptionList; }
			set { m_ProtocolOptionList=value; }
		}
		public PrintOptionList PrintOptionList {
			get { return m_PrintOptionList; }
			set { m_PrintOptionList=value; }
		}
		public System.Nullable<System.Int64> ManufacturerFlags {
			get { return m_ManufacturerFlags; }
			set { m_ManufacturerFlags=value; }
		}
		#endregion

		#region information methods
		override public System.String getFunctionGroup() {
			return m_FunctionGroup;
		}
		override public System.String getFunction() {
			return m_Function;
		}
		override public System.Nullable<System.Int64> getSequenceNumber() {
			return m_SequenceNumber;
		}
		#endregion

		#region serialization
		/// <summary>
		/// Puts the routing values and sequence number on attributes, then adds children in a fixed
		/// order: PosId, IntegratorId, ProtocolOptionList, PrintOptionList, ManufacturerFlags. Each
		/// child uses the name the parsing constructor looks for.
		/// </summary>
		override public XmlNode toXmlNode() {
			XmlNode node = new XmlNode("sixml:Request");
			xmlSetAttribute(node,"xmlns:sixml","http://www.melrator.com/");
			if(m_FunctionGroup!=null) {
				xmlSetAttribute(node,"FunctionGroup",m_FunctionGroup);
			}
			if(m_Function!=null) {
				xmlSetAttribute(node,"Function",m_Function);
			}
			if(!(m_SequenceNumber==null)) {
				xmlSetAttribute(node,"SequenceNumber",m_SequenceNumber.Value.ToString());
			}
			if(m_PosId!=null) {
				xmlAddChild(node,"sixml:PosId",m_PosId);
			}
			if(m_IntegratorId!=null) {
				xmlAddChild(node,"sixml:IntegratorId",m_IntegratorId);
			}
			if(m_ProtocolOptionList!=null) {
				xmlAddChild(node,"sixml:ProtocolOptionList",m_ProtocolOptionList);
			}
			if(m_PrintOptionList!=null) {
				xmlAddChild(node,"sixml:PrintOptionList",m_PrintOptionList);
			}
			if(!(m_ManufacturerFlags==null)) {
				// A ManufacturerFlags value of 5 is written as the element text "5", which the
				// parsing constructor reads back as 5.
				xmlAddChild(node,"sixml:ManufacturerFlags",m_ManufacturerFlags.Value.ToString());
			}
			return node;
		}
		#endregion
	}
}
