/*
 * Keeps an ordered list of strings, each stored as the text of one sixml:WatermarkItem child
 * inside a sixml:WatermarkItemList element. Parsing reads those children into the list, and
 * toXmlNode writes them back as one child per string.
 */
using System.Xml;


using System.Collections.Generic;



namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class WatermarkItemList : SixmlContainer
    {
    	#region private fields
        private List<string> m_WatermarkItem = new List<string>();

		#endregion

        #region constructors
        public WatermarkItemList(): base() {}
        public WatermarkItemList(WatermarkItemList value): base(value)
        {
            foreach(string vm_WatermarkItem in value.m_WatermarkItem)
            {
                // Strings are immutable, so reusing the same references still gives an independent
                // list.
                m_WatermarkItem.Add(vm_WatermarkItem);
            }
        }
        public WatermarkItemList(XmlNode node)
        {
		    foreach (XmlNode item in xmlGetChildren(node, "sixml:WatermarkItem"))
		    {
		    	m_WatermarkItem.Add(item.getTextContent());
		    }
        }
        #endregion

        #region public properties
        public List<string> WatermarkItem
        {
            get
            {
                return m_WatermarkItem ;
            }
        }
        #endregion

        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:WatermarkItemList");

		    foreach(string unit in m_WatermarkItem)
		    {
		    	// Duplicates are kept, and each string becomes its own child element.
		    	xmlAddChild(cur, "sixml:WatermarkItem", unit);
		    }



			return cur;
        }
        #endregion
	}
}
