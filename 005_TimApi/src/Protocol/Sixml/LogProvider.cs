/*
 * Carries a log provider's settings: a type attribute, a URL, a certificate fingerprint, trace
 * setup text, and an optional trace start and end time. The XML constructor reads each value only
 * when its attribute or child element is present and leaves the rest null. toXmlNode emits only
 * the non-null values, so a parsed node written back keeps the same set of elements. The two times
 * pass through GetDTfromString on the way in and SetStringfromDT on the way out, and both calls
 * use one shared pattern string.
 */
using System;
using System.Xml;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class LogProvider : SixmlContainer
	{
        private String m_LogProviderType = null;
        private String m_LogProviderUrl = null;
        private String m_LogProviderCertificateFingerprint = null;
        private String m_TraceLogActSetup = null;
        /// <summary>
        /// These are nullable so that an absent TraceStart element stays distinct from any real
        /// time; the same holds for m_TraceEnd.
        /// </summary>
        private DateTime? m_TraceStart = null;
        private DateTime? m_TraceEnd = null;
        
        public LogProvider()
        {
        }
        
		/// <summary>
		/// Every field is a string or a nullable DateTime, so plain assignment gives a copy that
		/// shares nothing mutable with the source.
		/// </summary>
		public LogProvider(LogProvider value) : base(value) { 
			m_LogProviderType=value.m_LogProviderType;
			m_LogProviderUrl=value.m_LogProviderUrl;
			m_LogProviderCertificateFingerprint=value.m_LogProviderCertificateFingerprint;
			m_TraceLogActSetup=value.m_TraceLogActSetup;
			m_TraceStart=value.m_TraceStart;
			m_TraceEnd=value.m_TraceEnd;
		}
		
        public LogProvider(XmlNode node)
        {
			// LogProviderType is read as an attribute of the node itself, while the other five
			// values come from the text of child elements.
			if (xmlHasAttribute(node,"LogProviderType")) {
				m_LogProviderType=xmlGetAttribute(node,"LogProviderType");
			}
			if (xmlHasChild(node,"sixml:LogProviderUrl")) {
				m_LogProviderUrl=xmlGetChild(node,"sixml:LogProviderUrl").getTextContent();
			}
			if (xmlHasChild(node,"sixml:LogProviderCertificateFingerprint")) {
				m_LogProviderCertificateFingerprint=xmlGetChild(node,"sixml:LogProviderCertificateFingerprint").getTextContent();
			}
			if (xmlHasChild(node,"sixml:TraceLogActSetup")) {
				m_TraceLogActSetup=xmlGetChild(node,"sixml:TraceLogActSetup").getTextContent();
			}
			if (xmlHasChild(node,"sixml:TraceStart")) {
				// This pattern string must stay identical to the one used in toXmlNode; if it does
				// not, a TraceStart or TraceEnd that was written out would not read back as the
				// same value.
				m_TraceStart=GetDTfromString("yyyyMMdd'T'HHmmssZ",xmlGetChild(node,"sixml:TraceStart").getTextContent());
			}
			if (xmlHasChild(node,"sixml:TraceEnd")) {
				m_TraceEnd=GetDTfromString("yyyyMMdd'T'HHmmssZ",xmlGetChild(node,"sixml:TraceEnd").getTextContent());
			}
      }
        public String LogProviderType
        {
        get { return this.m_LogProviderType; }
        set { this.m_LogProviderType = value; }
        }
        
        public String LogProviderUrl
        {
        get { return this.m_LogProviderUrl; }
        set { this.m_LogProviderUrl = value; }
        }
        
        public String LogProviderCertificateFingerprint
        {
        get { return this.m_LogProviderCertificateFingerprint; }
        set { this.m_LogProviderCertificateFingerprint = value; }
        }
        
        public String TraceLogActSetup
        {
        get { return this.m_TraceLogActSetup; }
        set { this.m_TraceLogActSetup = value; }
        }
        
        public DateTime? TraceStart
        {
        get { return this.m_TraceStart; }
        set { this.m_TraceStart = value; }
        }
        
        public DateTime? TraceEnd
        {
        get { return this.m_TraceEnd; }
        set { this.m_TraceEnd = value; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:LogProvider");
			// Null means not set, and a null field produces no attribute or element. An empty
			// string is not null, so it is still written.
			if (m_LogProviderType!=null) {
				xmlSetAttribute(node,"LogProviderType",m_LogProviderType);
			}
			if (m_LogProviderUrl!=null) {
				xmlAddChild(node,"sixml:LogProviderUrl",m_LogProviderUrl);
			}
			if (m_LogProviderCertificateFingerprint!=null) {
				xmlAddChild(node,"sixml:LogProviderCertificateFingerprint",m_LogProviderCertificateFingerprint);
			}
			if (m_TraceLogActSetup!=null) {
				xmlAddChild(node,"sixml:TraceLogActSetup",m_TraceLogActSetup);
			}
			if (m_TraceStart!=null) {
				xmlAddChild(node,"sixml:TraceStart",SetStringfromDT("yyyyMMdd'T'HHmmssZ",m_TraceStart.Value));
			}
			if (m_TraceEnd!=null) {
				xmlAddChild(node,"sixml:TraceEnd",SetStringfromDT("yyyyMMdd'T'HHmmssZ",m_TraceEnd.Value));
			}
			return node;
		}
        
    }
}
