/*
 * Models one card brand: a name, a DCC flag, a protocol, an acquirer id and a last init date, plus
 * repeated Application children and an optional CurrencyList. It maps this to and from a
 * sixml:Brand element. Parsing reads each attribute only when it is present, so absent ones stay
 * null and toXmlNode leaves them out again. The copy constructor builds a new object for each
 * nested Application and for the CurrencyList, so the copy holds no child objects of the source.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;
	using System.Collections.Generic;
	public class Brand  : SixmlContainer
	{
		private string m_BrandName = null;
		private bool? m_DccAvailable = null;
		private string m_PaymentProtocol = null;
		private long? m_AcqId = null;
		private DateTime? m_LastInitDate = null;
		/// <summary>
		/// Created here and exposed without a setter, so it is never null and callers add or remove
		/// Applications in place.
		/// </summary>
		private List<Sixml.Application> m_Application = new List<Sixml.Application>();
		private CurrencyList m_CurrencyList = null;
		
		
		public Brand(){
		}
		
		public Brand(Brand value) :
			base(value)
		{
			this.m_BrandName = value.m_BrandName;
			this.m_DccAvailable = value.m_DccAvailable;
			this.m_PaymentProtocol = value.m_PaymentProtocol;
			this.m_AcqId = value.m_AcqId;
			this.m_LastInitDate = value.m_LastInitDate;
			foreach (Application val in value.m_Application) {
				this.m_Application.Add(new Application(val));
			}
			this.m_CurrencyList = (value.m_CurrencyList != null ? new CurrencyList(value.m_CurrencyList) : null);
		}
		
		public Brand(XmlNode node)
		{
			if (xmlHasAttribute(node, "BrandName")) {
				this.m_BrandName = xmlGetAttribute(node, "BrandName");
			}
			if (xmlHasAttribute(node, "DccAvailable")) {
				// Only the exact string "1" gives true; "0", "true" or an empty value all give
				// false.
				this.m_DccAvailable = (xmlGetAttribute(node, "DccAvailable") == "1");
			}
			if (xmlHasAttribute(node, "PaymentProtocol")) {
				this.m_PaymentProtocol = xmlGetAttribute(node, "PaymentProtocol");
			}
			if (xmlHasAttribute(node, "AcqId")) {
				// An empty AcqId is stored as 0, not null, so it comes back out as "0"; "42" gives
				// 42.
				this.m_AcqId = (xmlGetAttribute(node, "AcqId").Length > 0? System.Convert.ToInt64(xmlGetAttribute(node, "AcqId")) : 0);
			}
			if (xmlHasAttribute(node, "LastInitDate")) {
				// The same format pattern is passed in toXmlNode, so parsed dates and written
				// dates use one layout.
				this.m_LastInitDate = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "LastInitDate"));
			}
			foreach(XmlNode _node in xmlGetChildren(node, "sixml:Application")){
				this.m_Application.Add(new Application(_node));
			}
			if (xmlHasChild(node, "sixml:CurrencyList")) {
				this.m_CurrencyList = new CurrencyList(xmlGetChild(node, "sixml:CurrencyList"));
			}
		}
		
		public string BrandName {
			get {
				return m_BrandName;
			}
			set {
				m_BrandName = value;
			}
		}
		
		public bool? DccAvailable {
			get {
				return m_DccAvailable;
			}
			set {
				m_DccAvailable = value;
			}
		}
		
		public string PaymentProtocol {
			get {
				return m_PaymentProtocol;
			}
			set {
				m_PaymentProtocol = value;
			}
		}
		
		public long? AcqId {
			get {
				return m_AcqId;
			}
			set {
				m_AcqId = value;
			}
		}
		
		public DateTime? LastInitDate {
			get {
				return m_LastInitDate;
			}
			set {
				m_LastInitDate = value;
			}
		}
		
		public List<Sixml.Application> Application {
			get {
				return m_Application;
			}
		}
		
		public CurrencyList CurrencyList {
			get {
				return m_CurrencyList;
			}
			set {
				m_CurrencyList = value;
			}
		}
		
		public override XmlNode toXmlNode()  {
			XmlNode node = new XmlNode("sixml:Brand");
			if (this.m_BrandName != null) {
				xmlSetAttribute(node, "BrandName", this.m_BrandName);
			}
			if (this.m_DccAvailable != null) {
				// Written back as "1" or "0", which matches the rule used when parsing.
				xmlSetAttribute(node, "DccAvailable", (this.m_DccAvailable.Value ? "1" : "0"));
			}
			if (this.m_PaymentProtocol != null) {
				xmlSetAttribute(node, "PaymentProtocol", this.m_PaymentProtocol);
			}
			if (this.m_AcqId != null) {
				xmlSetAttribute(node, "AcqId", this.m_AcqId.Value.ToString());
			}
			if (this.m_LastInitDate != null) {
				xmlSetAttribute(node, "LastInitDate", SetStringfromDT("yyyyMMdd'T'HHmmssZ", this.m_LastInitDate.Value));
			}
			// Applications are written before the CurrencyList, so the child order is fixed
			// whatever order the fields were set in.
			foreach(Application val in this.m_Application) {
				xmlAddChild(node, "sixml:Application", val);
			}
			if (this.m_CurrencyList != null) {
				xmlAddChild(node, "sixml:CurrencyList", this.m_CurrencyList);
			}
			return node;
		}
	}
}
