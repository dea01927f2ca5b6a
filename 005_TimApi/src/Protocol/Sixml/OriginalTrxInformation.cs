/*
 * Holds details about an earlier transaction as six optional attributes on a
 * sixml:OriginalTrxInformation node: five strings and a numeric CardCountryCode. Parsing sets a
 * field only when its attribute exists. toXmlNode writes back only the fields that are non-null,
 * so missing attributes stay missing after a round trip.
 */
using System;
using System.Xml;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class OriginalTrxInformation : SixmlContainer
	{
        private String m_Aid = null;
        private String m_CardNumberPrintable = null;
        private String m_BrandName = null;
        private String m_AcqTransRef = null;
        private String m_TenderName = null;
        /// <summary>
        /// This is nullable so that an absent attribute (null) can be told apart from a parsed
        /// number.
        /// </summary>
        private Int64? m_CardCountryCode = null;
        
        public OriginalTrxInformation()
        {
        }
        
		/// <summary>
		/// The strings and the nullable Int64 are copied by assignment, and none of them can be
		/// changed through the source afterwards.
		/// </summary>
		public OriginalTrxInformation(OriginalTrxInformation value) : base(value) { 
			m_Aid=value.m_Aid;
			m_CardNumberPrintable=value.m_CardNumberPrintable;
			m_BrandName=value.m_BrandName;
			m_AcqTransRef=value.m_AcqTransRef;
			m_TenderName=value.m_TenderName;
			m_CardCountryCode=value.m_CardCountryCode;
		}
		
        public OriginalTrxInformation(XmlNode node)
        {
			if (xmlHasAttribute(node,"Aid")) {
				m_Aid=xmlGetAttribute(node,"Aid");
			}
			if (xmlHasAttribute(node,"CardNumberPrintable")) {
				m_CardNumberPrintable=xmlGetAttribute(node,"CardNumberPrintable");
			}
			if (xmlHasAttribute(node,"BrandName")) {
				m_BrandName=xmlGetAttribute(node,"BrandName");
			}
			if (xmlHasAttribute(node,"AcqTransRef")) {
				m_AcqTransRef=xmlGetAttribute(node,"AcqTransRef");
			}
			if (xmlHasAttribute(node,"TenderName")) {
				m_TenderName=xmlGetAttribute(node,"TenderName");
			}
			if (xmlHasAttribute(node,"CardCountryCode")) {
				// An attribute that is present but empty becomes 0 rather than null, so
				// CardCountryCode="" is written back as "0". Any other text goes to
				// Convert.ToInt64. "42" gives 42, while non-digits such as "12a" throw
				// FormatException and values beyond the Int64 range throw OverflowException.
				m_CardCountryCode=(xmlGetAttribute(node,"CardCountryCode").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node,"CardCountryCode")) : 0);
			}
      }
        public String Aid
        {
        get { return this.m_Aid; }
        set { this.m_Aid = value; }
        }
        
        public String CardNumberPrintable
        {
        get { return this.m_CardNumberPrintable; }
        set { this.m_CardNumberPrintable = value; }
        }
        
        public String BrandName
        {
        get { return this.m_BrandName; }
        set { this.m_BrandName = value; }
        }
        
        public String AcqTransRef
        {
        get { return this.m_AcqTransRef; }
        set { this.m_AcqTransRef = value; }
        }
        
        public String TenderName
        {
        get { return this.m_TenderName; }
        set { this.m_TenderName = value; }
        }
        
        public Int64? CardCountryCode
        {
        get { return this.m_CardCountryCode; }
        set { this.m_CardCountryCode = value; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:OriginalTrxInformation");
			if (m_Aid!=null) {
				xmlSetAttribute(node,"Aid",m_Aid);
			}
			if (m_CardNumberPrintable!=null) {
				xmlSetAttribute(node,"CardNumberPrintable",m_CardNumberPrintable);
			}
			if (m_BrandName!=null) {
				xmlSetAttribute(node,"BrandName",m_BrandName);
			}
			if (m_AcqTransRef!=null) {
				xmlSetAttribute(node,"AcqTransRef",m_AcqTransRef);
			}
			if (m_TenderName!=null) {
				xmlSetAttribute(node,"TenderName",m_TenderName);
			}
			if (m_CardCountryCode!=null) {
				// The value is written as decimal digits, the same form that Convert.ToInt64 reads
				// back in the constructor.
				xmlSetAttribute(node,"CardCountryCode",m_CardCountryCode.Value.ToString());
			}
			return node;
		}
        
    }
}
