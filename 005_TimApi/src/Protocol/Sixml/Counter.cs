/*
 * Describes one counter entry and maps it to and from a sixml:Counter element. The entry is keyed
 * by brand name, payment protocol, acquirer id and card product type, and carries three counts and
 * a list of Total children. Each attribute is parsed only when present, with numeric ones going
 * through Convert.ToInt64. toXmlNode writes back only the non-null fields, followed by the Total
 * children. The copy constructor builds a new Total for each entry, so the copy's list does not
 * depend on the source's.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;
	using System.Collections.Generic;
	public class Counter  : SixmlContainer
	{
		private string m_BrandName = null;
		private string m_PaymentProtocol = null;
		/// <summary>
		/// All numeric fields start as null, meaning the attribute is absent, which is different
		/// from 0.
		/// </summary>
		private long? m_AcqId = null;
		private long? m_Count = null;
		private long? m_CountDcc = null;
		private long? m_CountForeign = null;
		private string m_CardProductType = null;
		/// <summary>
		/// Exposed through a getter only, so the list is never null and callers change it in place.
		/// </summary>
		private List<Total> m_Total = new List<Total>();
		
		
		public Counter(){
		}
		
		public Counter(Counter value) :
			base(value)
		{
			this.m_BrandName = value.m_BrandName;
			this.m_PaymentProtocol = value.m_PaymentProtocol;
			this.m_AcqId = value.m_AcqId;
			this.m_Count = value.m_Count;
			this.m_CountDcc = value.m_CountDcc;
			this.m_CountForeign = value.m_CountForeign;
			this.m_CardProductType = value.m_CardProductType;
			foreach (Total val in value.m_Total) {
				this.m_Total.Add(new Total(val));
			}
		}
		
		public Counter(XmlNode node)
		{
			if (xmlHasAttribute(node, "BrandName")) {
				this.m_BrandName = xmlGetAttribute(node, "BrandName");
			}
			if (xmlHasAttribute(node, "PaymentProtocol")) {
				this.m_PaymentProtocol = xmlGetAttribute(node, "PaymentProtocol");
			}
			if (xmlHasAttribute(node, "AcqId")) {
				// Empty attribute text maps to 0 rather than null, and "7" parses to 7. Text that
				// is not an integer makes Convert.ToInt64 throw a FormatException.
				this.m_AcqId = (xmlGetAttribute(node, "AcqId").Length > 0? System.Convert.ToInt64(xmlGetAttribute(node, "AcqId")) : 0);
			}
			if (xmlHasAttribute(node, "Count")) {
				// Count, CountDcc and CountForeign follow the same rule: an absent attribute stays
				// null and an empty one becomes 0.
				this.m_Count = (xmlGetAttribute(node, "Count").Length > 0? System.Convert.ToInt64(xmlGetAttribute(node, "Count")) : 0);
			}
			if (xmlHasAttribute(node, "CountDcc")) {
				this.m_CountDcc = (xmlGetAttribute(node, "CountDcc").Length > 0? System.Convert.ToInt64(xmlGetAttribute(node, "CountDcc")) : 0);
			}
			if (xmlHasAttribute(node, "CountForeign")) {
				this.m_CountForeign = (xmlGetAttribute(node, "CountForeign").Length > 0? System.Convert.ToInt64(xmlGetAttribute(node, "CountForeign")) : 0);
			}
			if (xmlHasAttribute(node, "CardProductType")) {
				this.m_CardProductType = xmlGetAttribute(node, "CardProductType");
			}
			// Totals are added in document order, and toXmlNode writes them back in that same
			// order.
			foreach(XmlNode _node in xmlGetChildren(node, "sixml:Total")){
				this.m_Total.Add(new Total(_node));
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
		
		public long? Count {
			get {
				return m_Count;
			}
			set {
				m_Count = value;
			}
		}
		
		public long? CountDcc {
			get {
				return m_CountDcc;
			}
			set {
				m_CountDcc = value;
			}
		}
		
		public long? CountForeign {
			get {
				return m_CountForeign;
			}
			set {
				m_CountForeign = value;
			}
		}
		
		public string CardProductType {
			get {
				return m_CardProductType;
			}
			set {
				m_CardProductType = value;
			}
		}
		
		public List<Total> Total {
			get {
				return m_Total;
			}
		}
		
		public override XmlNode toXmlNode()  {
			XmlNode node = new XmlNode("sixml:Counter");
			if (this.m_BrandName != null) {
				xmlSetAttribute(node, "BrandName", this.m_BrandName);
			}
			if (this.m_PaymentProtocol != null) {
				xmlSetAttribute(node, "PaymentProtocol", this.m_PaymentProtocol);
			}
			if (this.m_AcqId != null) {
				xmlSetAttribute(node, "AcqId", this.m_AcqId.Value.ToString());
			}
			// A Count of 0 is still written as "0", because only null suppresses the attribute.
			if (this.m_Count != null) {
				xmlSetAttribute(node, "Count", this.m_Count.Value.ToString());
			}
			if (this.m_CountDcc != null) {
				xmlSetAttribute(node, "CountDcc", this.m_CountDcc.Value.ToString());
			}
			if (this.m_CountForeign != null) {
				xmlSetAttribute(node, "CountForeign", this.m_CountForeign.Value.ToString());
			}
			if (this.m_CardProductType != null) {
				xmlSetAttribute(node, "CardProductType", this.m_CardProductType);
			}
			foreach(Total val in this.m_Total) {
				xmlAddChild(node, "sixml:Total", val);
			}
			return node;
		}
	}
}
