/*
 * Describes one total: currency, exponent, count and amount sums as attributes of a sixml:Total
 * node, plus a list of TrxDetail children. The XML constructor reads each attribute only if it is
 * present and turns every sixml:TrxDetail child into a TrxDetail. toXmlNode reverses this and
 * skips null values. The numbers are stored exactly as parsed; nothing here scales an amount by
 * Exponent or checks Count against the detail list.
 */
using System;
using System.Xml;
using System.Collections.Generic;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class Total : SixmlContainer
	{
        private String m_Currency = null;
        private Int64? m_Exponent = null;
        private Int64? m_Count = null;
        private Int64? m_AmountSum = null;
        /// <summary>
        /// Exposed only through a getter, so entries are added to this list in place; they are
        /// serialized in list order.
        /// </summary>
        private List<TrxDetail> m_TrxDetail=new List<TrxDetail>();
        private Int64? m_AmountSumOther = null;
        private Int64? m_AmountSumTip = null;
        
        public Total()
        {
        }
        
		/// <summary>
		/// The scalar fields are copied by value, while each TrxDetail is rebuilt through its copy
		/// constructor, so the two Totals hold separate detail objects.
		/// </summary>
		public Total(Total value) : base(value) { 
			m_Currency=value.m_Currency;
			m_Exponent=value.m_Exponent;
			m_Count=value.m_Count;
			m_AmountSum=value.m_AmountSum;
			foreach (TrxDetail item in value.m_TrxDetail) {
				m_TrxDetail.Add(new TrxDetail(item));
			}
			m_AmountSumOther=value.m_AmountSumOther;
			m_AmountSumTip=value.m_AmountSumTip;
		}
		
        public Total(XmlNode node)
        {
			if (xmlHasAttribute(node,"Currency")) {
				m_Currency=xmlGetAttribute(node,"Currency");
			}
			if (xmlHasAttribute(node,"Exponent")) {
				// Every numeric attribute follows one rule: missing stays null, empty becomes 0,
				// and any other text is parsed by Convert.ToInt64. Count="5" gives 5 and Count=""
				// gives 0, while Count="five" throws FormatException and no Total is built.
				m_Exponent=(xmlGetAttribute(node,"Exponent").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node,"Exponent")) : 0);
			}
			if (xmlHasAttribute(node,"Count")) {
				m_Count=(xmlGetAttribute(node,"Count").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node,"Count")) : 0);
			}
			if (xmlHasAttribute(node,"AmountSum")) {
				m_AmountSum=(xmlGetAttribute(node,"AmountSum").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node,"AmountSum")) : 0);
			}
			// The TrxDetail children are read between attribute reads, but each step looks up a
			// different name, so where this loop sits does not change the result.
			foreach (XmlNode child in xmlGetChildren(node,"sixml:TrxDetail")) {
				m_TrxDetail.Add(new TrxDetail(child));
			}
			if (xmlHasAttribute(node,"AmountSumOther")) {
				m_AmountSumOther=(xmlGetAttribute(node,"AmountSumOther").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node,"AmountSumOther")) : 0);
			}
			if (xmlHasAttribute(node,"AmountSumTip")) {
				m_AmountSumTip=(xmlGetAttribute(node,"AmountSumTip").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node,"AmountSumTip")) : 0);
			}
      }
        public String Currency
        {
        get { return this.m_Currency; }
        set { this.m_Currency = value; }
        }
        
        public Int64? Exponent
        {
        get { return this.m_Exponent; }
        set { this.m_Exponent = value; }
        }
        
        public Int64? Count
        {
        get { return this.m_Count; }
        set { this.m_Count = value; }
        }
        
        public Int64? AmountSum
        {
        get { return this.m_AmountSum; }
        set { this.m_AmountSum = value; }
        }
        
        public List<TrxDetail> TrxDetail
        {
        get { return this.m_TrxDetail; }
        }
        
        public Int64? AmountSumOther
        {
        get { return this.m_AmountSumOther; }
        set { this.m_AmountSumOther = value; }
        }
        
        public Int64? AmountSumTip
        {
        get { return this.m_AmountSumTip; }
        set { this.m_AmountSumTip = value; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:Total");
			if (m_Currency!=null) {
				xmlSetAttribute(node,"Currency",m_Currency);
			}
			if (m_Exponent!=null) {
				xmlSetAttribute(node,"Exponent",m_Exponent.Value.ToString());
			}
			if (m_Count!=null) {
				xmlSetAttribute(node,"Count",m_Count.Value.ToString());
			}
			// A sum of 0 is still written, because only null is skipped.
			if (m_AmountSum!=null) {
				xmlSetAttribute(node,"AmountSum",m_AmountSum.Value.ToString());
			}
			foreach (TrxDetail item in m_TrxDetail) {
				xmlAddChild(node,"sixml:TrxDetail",item);
			}
			if (m_AmountSumOther!=null) {
				xmlSetAttribute(node,"AmountSumOther",m_AmountSumOther.Value.ToString());
			}
			if (m_AmountSumTip!=null) {
				xmlSetAttribute(node,"AmountSumTip",m_AmountSumTip.Value.ToString());
			}
			return node;
		}
        
    }
}
