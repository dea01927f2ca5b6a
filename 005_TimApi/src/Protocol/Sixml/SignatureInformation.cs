/*
 * Holds a signature image as raw bytes, together with optional format, width, height and reason
 * attributes, on a sixml:SignatureInformation node. The node text is Base64:
 * ConversionHelper.base64StringToByte decodes it when parsing, and byteToBase64String encodes the
 * bytes when writing, so Value holds decoded bytes. Width and height are numeric attributes; the
 * others are strings.
 */
using System;
using System.Xml;
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public class SignatureInformation : SixmlContainer
	{
        /// <summary>
        /// Starts as a zero-length array, so a fresh object holds an image of no bytes rather than
        /// null.
        /// </summary>
        private Byte[] m_value=new byte[0];
        private String m_ImageFileFormat = null;
        private Int64? m_ImageWidth = null;
        private Int64? m_ImageHeight = null;
        private String m_Reason = null;
        
        public SignatureInformation()
        {
        }
        
		public SignatureInformation(SignatureInformation value) : base(value) { 
			// Only the array reference is copied, so the copy and the source share one byte
			// buffer. Writing into the bytes through either object shows in both, but assigning a
			// new array to one does not affect the other.
			m_value=value.m_value;
			m_ImageFileFormat=value.m_ImageFileFormat;
			m_ImageWidth=value.m_ImageWidth;
			m_ImageHeight=value.m_ImageHeight;
			m_Reason=value.m_Reason;
		}
		
        public SignatureInformation(XmlNode node)
        {
     		m_value=ConversionHelper.base64StringToByte(node.getTextContent());
			if (xmlHasAttribute(node,"ImageFileFormat")) {
				m_ImageFileFormat=xmlGetAttribute(node,"ImageFileFormat");
			}
			if (xmlHasAttribute(node,"ImageWidth")) {
				// An empty ImageWidth or ImageHeight becomes 0. Other text must parse as Int64:
				// "200" gives 200, while "200px" makes Convert.ToInt64 throw.
				m_ImageWidth=(xmlGetAttribute(node,"ImageWidth").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node,"ImageWidth")) : 0);
			}
			if (xmlHasAttribute(node,"ImageHeight")) {
				m_ImageHeight=(xmlGetAttribute(node,"ImageHeight").Length>0 ? System.Convert.ToInt64(xmlGetAttribute(node,"ImageHeight")) : 0);
			}
			if (xmlHasAttribute(node,"Reason")) {
				m_Reason=xmlGetAttribute(node,"Reason");
			}
      }
        public Byte[] Value
        {
        get { return this.m_value; }
        set { this.m_value = value; }
        }
        
        public String ImageFileFormat
        {
        get { return this.m_ImageFileFormat; }
        set { this.m_ImageFileFormat = value; }
        }
        
        public Int64? ImageWidth
        {
        get { return this.m_ImageWidth; }
        set { this.m_ImageWidth = value; }
        }
        
        public Int64? ImageHeight
        {
        get { return this.m_ImageHeight; }
        set { this.m_ImageHeight = value; }
        }
        
        public String Reason
        {
        get { return this.m_Reason; }
        set { this.m_Reason = value; }
        }
        
        
        
		public override XmlNode toXmlNode()
		{
			XmlNode node=new XmlNode("sixml:SignatureInformation");
			node.setTextContent(ConversionHelper.byteToBase64String(m_value));
			if (m_ImageFileFormat!=null) {
				xmlSetAttribute(node,"ImageFileFormat",m_ImageFileFormat);
			}
			if (m_ImageWidth!=null) {
				xmlSetAttribute(node,"ImageWidth",m_ImageWidth.Value.ToString());
			}
			if (m_ImageHeight!=null) {
				xmlSetAttribute(node,"ImageHeight",m_ImageHeight.Value.ToString());
			}
			if (m_Reason!=null) {
				xmlSetAttribute(node,"Reason",m_Reason);
			}
			return node;
		}
        
    }
}
