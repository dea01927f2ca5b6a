/*
 * Maps an opaque byte payload with an optional ThirdPartyAppId attribute to and from a
 * sixml:ThirdPartyAppPayload element, encoding the bytes as hex text content in the same way as
 * CertificatonData.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{

	public class ThirdPartyAppPayload : SixmlContainer
	{
		public ThirdPartyAppPayload()
		{
		}

		public ThirdPartyAppPayload( ThirdPartyAppPayload value ) : base( value )
		{
			m_value = value.m_value;
			m_ThirdPartyAppId = value.m_ThirdPartyAppId;
		}

		public ThirdPartyAppPayload( XmlNode node )
		{
			m_value = ConversionHelper.hexStringToByte( node.getTextContent() );

			if ( xmlHasAttribute( node, "ThirdPartyAppId" ) )
			{
				m_ThirdPartyAppId = xmlGetAttribute( node, "ThirdPartyAppId" );
			}
		}

		private byte[] m_value = new byte[ 0 ];
		public byte[] Value
		{
			set { m_value = value;  }
			get { return m_value; }
		}

		private string m_ThirdPartyAppId = null;
		public string ThirdPartyAppId
		{
			set { m_ThirdPartyAppId = value; }
			get { return m_ThirdPartyAppId; }
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:ThirdPartyAppPayload" );
			// Text content is always written, even for the default empty array; the id attribute
			// appears only when non-null.
			node.setTextContent( ConversionHelper.byteToHexString( m_value ) );
			if ( m_ThirdPartyAppId != null )
			{
				xmlSetAttribute( node, "ThirdPartyAppId", m_ThirdPartyAppId );
			}

			return node;
		}
	}
}
