/*
 * Carries an Admin-group DccRates request made only of the routing values and an optional sequence
 * number, with no payload. It can be created with defaults, copied, parsed from an XML node or
 * serialized back to one.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml {
	public class Request_DccRates : SixmlMessage {
		#region instance data
		private System.String m_FunctionGroup = null;
		private System.String m_Function = null;
		private System.Nullable<System.Int64> m_SequenceNumber = null;
		#endregion

		#region copy constructor
		/// <summary>
		/// Sets the function group and function that identify this request; the sequence number
		/// stays null until it is assigned.
		/// </summary>
		public Request_DccRates() {
			this.FunctionGroup="Admin";
			this.Function="DccRates";
		}
		public Request_DccRates(Request_DccRates value) : base((SixmlMessage)(value)) {
			m_FunctionGroup = value.m_FunctionGroup;
			m_Function = value.m_Function;
			m_SequenceNumber = value.m_SequenceNumber;
		}
		#endregion

		#region parsing constructor
		/// <summary>
		/// Reads only the three attributes, and any that are missing stay null. An empty
		/// SequenceNumber becomes 0, while non-numeric text makes Convert.ToInt64 throw.
		/// </summary>
		public Request_DccRates(XmlNode node) {
			if(xmlHasAttribute(node,"FunctionGroup")) {
				m_FunctionGroup = xmlGetAttribute(node,"FunctionGroup");
			}
			if(xmlHasAttribute(node,"Function")) {
				m_Function = xmlGetAttribute(node,"Function");
			}
			if(xmlHasAttribute(node,"SequenceNumber")) {
				m_SequenceNumber = (Int64)((xmlGetAttribute(node,"SequenceNumber").Length>0)? System.Convert.ToInt64(xmlGetAttribute(node,"SequenceNumber")):0);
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
		/// Produces a sixml:Request element with no children, writing an attribute only for a
		/// non-null field, so a request without a sequence number has no SequenceNumber attribute.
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
			return node;
		}
		#endregion
	}
}
