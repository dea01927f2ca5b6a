/*
 * Maps image data and display attributes for a product to and from a sixml:DisplayProductInfo
 * element. The image bytes travel as Base64 text content, unlike the hex encoding used by
 * CertificatonData. Width and height are optional numbers, and the format, name and colour are
 * optional strings. Reading sets only the fields whose attributes exist and writing emits only the
 * non-null ones, so absent attributes stay absent across a round trip.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;

	public class DisplayProductInfo : SixmlContainer
	{
		public DisplayProductInfo()
		{
		}

		public DisplayProductInfo( DisplayProductInfo value ) : base( value )
		{
			m_value = value.m_value;
			m_ImageFileFormat = value.m_ImageFileFormat;
			m_ImageWidth = value.m_ImageWidth;
			m_ImageHeight = value.m_ImageHeight;
			m_ProductDisplayName = value.m_ProductDisplayName;
			m_BackgroundColor = value.m_BackgroundColor;
		}

		public DisplayProductInfo( XmlNode node )
		{
			m_value = ConversionHelper.base64StringToByte( node.getTextContent() );

			if ( xmlHasAttribute( node, "ImageFileFormat" ) )
			{
				m_ImageFileFormat = xmlGetAttribute( node, "ImageFileFormat" );
			}

			if ( xmlHasAttribute( node, "ImageWidth" ) )
			{
				// An empty attribute yields 0 rather than null, so ImageWidth="" comes back out as
				// ImageWidth="0"; "640" becomes 640, and text Convert.ToInt64 cannot parse, such
				// as "12px", throws a FormatException.
				m_ImageWidth = xmlGetAttribute( node, "ImageWidth" ).Length > 0 ? Convert.ToInt64( xmlGetAttribute( node, "ImageWidth" ) ) : (long?)0L;
			}

			if ( xmlHasAttribute( node, "ImageHeight" ) )
			{
				m_ImageHeight = xmlGetAttribute( node, "ImageHeight" ).Length > 0 ? Convert.ToInt64( xmlGetAttribute( node, "ImageHeight" ) ) : (long?)0L;
			}

			if ( xmlHasAttribute( node, "ProductDisplayName" ) )
			{
				m_ProductDisplayName = xmlGetAttribute( node, "ProductDisplayName" );
			}

			if ( xmlHasAttribute( node, "BackgroundColor" ) )
			{
				m_BackgroundColor = xmlGetAttribute( node, "BackgroundColor" );
			}
		}

		private byte[] m_value = new byte[ 0 ];
		public byte[] Value
		{
			set { m_value = value;  }
			get { return m_value; }
		}

		private string m_ImageFileFormat = null;
		public string ImageFileFormat
		{
			set { m_ImageFileFormat = value; }
			get { return m_ImageFileFormat; }
		}

		/// <summary>
		/// Null means the attribute was absent; toXmlNode writes only a non-null width.
		/// </summary>
		private long? m_ImageWidth = null;
		public long? ImageWidth
		{
			set { m_ImageWidth = value; }
			get { return m_ImageWidth; }
		}

		private long? m_ImageHeight = null;
		public long? ImageHeight
		{
			set { m_ImageHeight = value; }
			get { return m_ImageHeight; }
		}

		private string m_ProductDisplayName = null;
		public string ProductDisplayName
		{
			set { m_ProductDisplayName = value; }
			get { return m_ProductDisplayName; }
		}

		private string m_BackgroundColor = null;
		public string BackgroundColor
		{
			set { m_BackgroundColor = value; }
			get { return m_BackgroundColor; }
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:DisplayProductInfo" );
			node.setTextContent( ConversionHelper.byteToBase64String( m_value ) );
			// The text content is always written, even for the default empty byte array; each
			// attribute is added only when set.
			if ( m_ImageFileFormat != null )
			{
				xmlSetAttribute( node, "ImageFileFormat", m_ImageFileFormat );
			}

			// Width and height are written with ToString, so 480 becomes "480".
			if ( m_ImageWidth != null )
			{
				xmlSetAttribute( node, "ImageWidth", m_ImageWidth.Value.ToString() );
			}

			if ( m_ImageHeight != null )
			{
				xmlSetAttribute( node, "ImageHeight", m_ImageHeight.Value.ToString() );
			}

			if ( m_ProductDisplayName != null )
			{
				xmlSetAttribute( node, "ProductDisplayName", m_ProductDisplayName );
			}

			if ( m_BackgroundColor != null )
			{
				xmlSetAttribute( node, "BackgroundColor", m_BackgroundColor );
			}

			return node;
		}
	}
}
