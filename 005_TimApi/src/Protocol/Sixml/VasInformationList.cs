/*
 * Groups VasInformation entries under a sixml:VasInformationList element that has an optional
 * VasInfoListType attribute. Parsing turns each sixml:VasInformation child into an object, and
 * serializing adds each one back as a child after the attribute.
 */
using System.Xml;


using System.Collections.Generic;



namespace SOLVEFEN.TimApi.Protocol.Sixml
{
	public  class VasInformationList : SixmlContainer
    {
    	#region private fields
        private string m_VasInfoListType = null;
        /// <summary>
        /// Created empty and never reassigned in this class. The VasInformation property returns
        /// this same list, so callers add entries by changing it directly.
        /// </summary>
        private List<VasInformation> m_VasInformation = new List<VasInformation>();

		#endregion

        #region constructors
        public VasInformationList(): base() {}
        public VasInformationList(VasInformationList value): base(value)
        {
            m_VasInfoListType = value.m_VasInfoListType;
            // Each entry is rebuilt via its copy constructor, giving the copy its own
            // VasInformation objects.
            foreach(VasInformation vm_VasInformation in value.m_VasInformation)
            {
                m_VasInformation.Add(new VasInformation(vm_VasInformation));
            }
        }
        public VasInformationList(XmlNode node)
        {
		    if (xmlHasAttribute(node, "VasInfoListType"))
		    {
		    	m_VasInfoListType = xmlGetAttribute(node, "VasInfoListType") ;
		    }

		    // With no matching children the list stays empty, and toXmlNode then writes only the
		    // attribute, if it is set.
		    foreach (XmlNode item in xmlGetChildren(node, "sixml:VasInformation"))
		    {
		    	m_VasInformation.Add(new VasInformation(item));
		    }
        }
        #endregion

        #region public properties
        public string VasInfoListType
        {
            get
            {
                return m_VasInfoListType ;
            }
            set
            {
                m_VasInfoListType = value ;
            }
        }

        public List<VasInformation> VasInformation
        {
            get
            {
                return m_VasInformation ;
            }
        }
        #endregion

        #region public methods

        public override XmlNode toXmlNode()
        {
		    XmlNode cur = new XmlNode("sixml:VasInformationList");

		    if ( m_VasInfoListType != null  )
		    {
		    	xmlSetAttribute(cur, "VasInfoListType", m_VasInfoListType);
		    }

		    foreach(VasInformation unit in m_VasInformation)
		    {
		    	xmlAddChild(cur, "sixml:VasInformation", unit);
		    }



			return cur;
        }
        #endregion
	}
}
