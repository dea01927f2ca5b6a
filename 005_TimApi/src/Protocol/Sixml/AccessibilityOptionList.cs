using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// AccessibilityOptionList
    /// </summary>
    public class AccessibilityOptionList : SixmlContainer
    {
        /// <summary>
        /// Control mode
        /// </summary>
        private long? m_AccessibilityMode = null;
        /// <summary>
        /// Starts empty and has no setter. Callers add options to the returned list in place.
        /// </summary>
        private List<AccessibilityOption> m_AccessibilityOption = new List<AccessibilityOption>();

        public AccessibilityOptionList()
        {
        }

        /// <summary>
        /// Copy constructor (clone).
        /// </summary>
        /// <param name="value">the original object of type AccessibilityOptionList</param>
        public AccessibilityOptionList(AccessibilityOptionList value)
            : base(value)
        {
            // Options are copied one by one, so the copy holds its own AccessibilityOption
            // instances.
            this.m_AccessibilityMode = value.m_AccessibilityMode;
            foreach (AccessibilityOption item in value.m_AccessibilityOption)
                this.m_AccessibilityOption.Add(new AccessibilityOption(item));
        }

        /// <summary>
        /// Deserializes from XML into a proper object.
        /// </summary>
        /// <param name="node">The XmlNode to parse</param>
        public AccessibilityOptionList(XmlNode node)
        {
            // Handling of field m_AccessibilityMode
            if (xmlHasAttribute(node, "AccessibilityMode"))
            {
                // An empty attribute is read as 0. Any other value must be a valid Int64,
                // otherwise Convert.ToInt64 throws FormatException or OverflowException. When the
                // attribute is absent, the mode stays null.
                m_AccessibilityMode = (xmlGetAttribute(node, "AccessibilityMode").Length > 0) ? System.Convert.ToInt64(xmlGetAttribute(node, "AccessibilityMode")) : 0;
            }
            
            // Only children named sixml:AccessibilityOption are taken, in document order.
            foreach (XmlNode item in xmlGetChildren(node, "sixml:AccessibilityOption"))
            {
                m_AccessibilityOption.Add(new AccessibilityOption(item));
            }
        }
        /// <summary>
        /// Control mode
        /// </summary>
        public long? AccessibilityMode
        {
            get { return this.m_AccessibilityMode; }
            set { this.m_AccessibilityMode = value; }
        }

        public List<AccessibilityOption> AccessibilityOption
        {
            get { return this.m_AccessibilityOption; }
        }
        public override XmlNode toXmlNode()
        {
            // Create XML node of class type AccessibilityOptionList
            XmlNode node = new XmlNode("sixml:AccessibilityOptionList");

            // Serialize attribute AccessibilityMode
            if (m_AccessibilityMode.HasValue)
            {
                // A null mode writes no attribute. A parsed empty attribute comes back as "0".
                xmlSetAttribute(node, "AccessibilityMode", m_AccessibilityMode.Value.ToString());
            }

            // Serialize element AccessibilityOption
            foreach (AccessibilityOption item in m_AccessibilityOption)
            {
                xmlAddChild(node, "sixml:AccessibilityOption", item);
            }
            return node;
        }

    }
}
