/*
 * Wraps a list of CertificatonData entries as a sixml:CertificatonDataList element: the XmlNode
 * constructor reads every sixml:CertificatonData child in turn, and toXmlNode writes one child per
 * entry in list order.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System.Collections.Generic;

	public class CertificatonDataList : SixmlContainer
	{
		public CertificatonDataList()
		{
		}

		public CertificatonDataList( CertificatonDataList value ) : base( value )
		{
			// Each entry is cloned through its copy constructor, so the two lists hold separate
			// objects.
			foreach ( CertificatonData element in value.m_CertificatonData )
			{
				m_CertificatonData.Add(  new CertificatonData( element ) );
			}
		}

		public CertificatonDataList( XmlNode node )
		{
			foreach ( XmlNode childNode in xmlGetChildren( node, "sixml:CertificatonData" ) )
			{
				m_CertificatonData.Add(  new CertificatonData( childNode ) );
			}
		}

		private List<CertificatonData> m_CertificatonData = new List<CertificatonData>();
		public List<CertificatonData> CertificatonData
		{
			get { return m_CertificatonData; }
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode( "sixml:CertificatonDataList" );
			foreach ( CertificatonData element in m_CertificatonData )
			{
				xmlAddChild( node, "sixml:CertificatonData", element );
			}

			return node;
		}
	}
}
