/*
 * Holds one track of card data as element text plus an optional TrackNum attribute, mapped to and
 * from sixml:CardTrackData.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	using System;
	public class CardTrackData  : SixmlContainer
	{
		/// <summary>
		/// Defaults to the empty string, so toXmlNode on a new instance writes empty text rather
		/// than null.
		/// </summary>
		private string m_value = "";
		private long? m_TrackNum = null;
		
		
		public CardTrackData(){
		}
		
		public CardTrackData(CardTrackData value) :
			base(value)
		{
			this.m_value = value.m_value;
			this.m_TrackNum = value.m_TrackNum;
		}
		
		public CardTrackData(XmlNode node)
		{
			this.m_value = node.getTextContent();
			if (xmlHasAttribute(node, "TrackNum")) {
				// An empty TrackNum attribute becomes 0. A missing one leaves the value null, so
				// no attribute is written back.
				this.m_TrackNum = (xmlGetAttribute(node, "TrackNum").Length > 0? System.Convert.ToInt64(xmlGetAttribute(node, "TrackNum")) : 0);
			}
		}
		
		public string Value {
			get {
				return m_value;
			}
			set {
				m_value = value;
			}
		}
		
		public long? TrackNum {
			get {
				return m_TrackNum;
			}
			set {
				m_TrackNum = value;
			}
		}
		
		public override XmlNode toXmlNode()  {
			XmlNode node = new XmlNode("sixml:CardTrackData");
			node.setTextContent(this.m_value);
			if (this.m_TrackNum != null) {
				xmlSetAttribute(node, "TrackNum", this.m_TrackNum.Value.ToString());
			}
			return node;
		}
	}
}
