/*
 * Holds a byte payload with an optional CertificatonDataType attribute and maps it to and from a
 * sixml:CertificatonData element, carrying the bytes as hex text content. The XmlNode constructor
 * parses the element, toXmlNode writes it back, and the copy constructor duplicates both fields.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{

	public class CertificatonData : SixmlContainer
	{
		public CertificatonData()
		{
		}

		public CertificatonData( CertificatonData value ) : base( value )
		{
			m_value = value.m_value;
			m_CertificatonDataType = value.m_CertificatonDataType;
		}

		public CertificatonData( XmlNode node )
		{
			m_value = ConversionHelper.hexStringToByte( node.getTextContent() );

			if ( xmlHasAttribute( node, "CertificatonDataType" ) )
			{
				m_CertificatonDataType = xmlGetAttribute( node, "CertificatonDataType" );
			}
		}

		private byte[] m_value = new byte[ 0 ];
		public byte[] Value
		{
			set { m_value = value;  }
			get { return m_value; }
		}

		private string m_CertificatonDataType = null;
		public string CertificatonDataType
		{
			set { m_CertificatonDataType = value; }
			get { return m_CertificatonDataType; }
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:CertificatonData" );
			node.setTextContent( ConversionHelper.byteToHexString( m_value ) );
			// A null type omits the attribute, so a node read without it is written back without
			// it.
			if ( m_CertificatonDataType != null )
			{
				xmlSetAttribute( node, "CertificatonDataType", m_CertificatonDataType );
			}

			return node;
		}
	}
}
