/*
 * Wraps a list of MobileTopupValue entries as the sixml:MobileTopupValue children of a
 * sixml:MobileTopupValueList element, which has no attributes of its own. Each child is parsed
 * into a MobileTopupValue, and toXmlNode adds each entry back as a child.
 */
using System.Xml;


using System.Collections.Generic;



namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class MobileTopupValueList : SixmlContainer
    {
    	#region private fields
        private List<MobileTopupValue> m_MobileTopupValue = new List<MobileTopupValue>();

		#endregion

        #region constructors
        public MobileTopupValueList(): base() {}
        public MobileTopupValueList(MobileTopupValueList value): base(value)
        {
            // Each entry is rebuilt through the MobileTopupValue copy constructor, which also
            // copies that entry's Amount list.
            foreach(MobileTopupValue vm_MobileTopupValue in value.m_MobileTopupValue)
            {
                m_MobileTopupValue.Add(new MobileTopupValue(vm_MobileTopupValue));
            }
        }
        public MobileTopupValueList(XmlNode node)
        {
		    foreach (XmlNode item in xmlGetChildren(node, "sixml:MobileTopupValue"))
		    {
		    	m_MobileTopupValue.Add(new MobileTopupValue(item));
		    }
        }
        #endregion

        #region public properties
        public List<MobileTopupValue> MobileTopupValue
        {
            get
            {
                return m_MobileTopupValue ;
            }
        }
        #endregion

        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:MobileTopupValueList");

		    // An empty list produces a bare element with no children.
		    foreach(MobileTopupValue unit in m_MobileTopupValue)
		    {
		    	xmlAddChild(cur, "sixml:MobileTopupValue", unit);
		    }



			return cur;
        }
        #endregion
	}
}
