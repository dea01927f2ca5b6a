/*
 * Holds a notification that carries a third-party application payload and an accessibility option
 * list, and converts it to and from an XML node. An instance is made in one of three ways: by the
 * default constructor, which presets the function group and function names; by copying another
 * instance; or by reading a received node. toXmlNode turns it back into a node. getFunctionGroup
 * and getFunction pass the two stored names to the SixmlMessage base type through overrides.
 */
namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    public class Notification_ThirdPartyAppData : SixmlMessage
    {
        private string m_FunctionGroup = null;
        private string m_Function = null;
        /// <summary>
        /// Null until set or parsed; while null, toXmlNode writes no ThirdPartyAppPayload child.
        /// </summary>
        private ThirdPartyAppPayload m_ThirdPartyAppPayload = null;
        private AccessibilityOptionList m_AccessibilityOptionList = null;

        /// <summary>
        /// Presets the two names that identify this message kind. Payload and option list stay
        /// null, so a fresh instance serializes with attributes only.
        /// </summary>
        public Notification_ThirdPartyAppData()
        {
            this.FunctionGroup = "NonFinTransaction";
            this.Function = "ThirdPartyAppData";
        }
        /// <summary>
        /// Strings are shared, which does no harm because they are immutable. The payload and
        /// option list are rebuilt through their own copy constructors instead of reusing the
        /// source's references.
        /// </summary>
        public Notification_ThirdPartyAppData(Notification_ThirdPartyAppData value)
            : base(value)
        {
                this.m_FunctionGroup = value.m_FunctionGroup;
                this.m_Function = value.m_Function;
                this.m_ThirdPartyAppPayload = new ThirdPartyAppPayload(value.m_ThirdPartyAppPayload);
                this.m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
        }

        /// <summary>
        /// Each field is set only when its attribute or child is present, and anything missing
        /// stays null. Unlike the default constructor, this one presets no names, so a node without
        /// FunctionGroup leaves getFunctionGroup returning null.
        /// </summary>
        public Notification_ThirdPartyAppData(XmlNode node)
        {
            if (xmlHasAttribute(node, "FunctionGroup"))
            {
                this.m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }
            if (xmlHasAttribute(node, "Function"))
            {
                this.m_Function = xmlGetAttribute(node, "Function");
            }
            if (xmlHasChild(node, "sixml:ThirdPartyAppPayload"))
            {
                // The child node is handed to the nested type's node constructor, which parses
                // that element's own contents.
                this.m_ThirdPartyAppPayload = new ThirdPartyAppPayload (xmlGetChild(node, "sixml:ThirdPartyAppPayload"));
            }
            if (xmlHasChild(node, "sixml:AccessibilityOptionList"))
            {
                this.m_AccessibilityOptionList = new AccessibilityOptionList (xmlGetChild(node, "sixml:AccessibilityOptionList"));
            }
        }

        public string FunctionGroup
        {
            get { return m_FunctionGroup; }
            set { m_FunctionGroup = value; }
        }

        public string Function
        {
            get { return m_Function; }
            set { m_Function = value; }
        }

        public ThirdPartyAppPayload ThirdPartyAppPayload
        {
            get { return m_ThirdPartyAppPayload; }
            set { m_ThirdPartyAppPayload = value; }
        }

        public AccessibilityOptionList AccessibilityOptionList
        {
            get { return m_AccessibilityOptionList; }
            set { m_AccessibilityOptionList = value; }
        }

        /// <summary>
        /// Returns whatever is stored, which may be null after parsing a node that lacks the
        /// attribute.
        /// </summary>
        public override string getFunctionGroup()
        {
            return m_FunctionGroup;
        }

        public override string getFunction()
        {
            return m_Function;
        }

        /// <summary>
        /// Every null field is skipped, so reading the result back through the node constructor
        /// yields null for those same fields.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode("sixml:Notification");
            // Declared on the element itself so that the sixml prefix used by the element and
            // child names is bound.
            xmlSetAttribute(node, "xmlns:sixml", "http://www.payterminal.example/");
            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
            }
            if (m_Function != null)
            {
                xmlSetAttribute(node, "Function", m_Function);
            }
            if (m_ThirdPartyAppPayload != null)
            {
                xmlAddChild(node, "sixml:ThirdPartyAppPayload", m_ThirdPartyAppPayload);
            }
            if (m_AccessibilityOptionList != null)
            {
                xmlAddChild(node, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
            }
            return node;
        }
    }

}
