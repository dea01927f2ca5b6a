/*
 * Models the cancel notification message. An instance can be built with preset FunctionGroup and
 * Function values, copied from another instance, or read from an XML node, and toXmlNode writes it
 * back out as a sixml:Notification element. Each field starts as null, and null means the matching
 * attribute or child element was absent on input and is left out on output. The two boolean flags
 * travel as child elements whose text is "1" or "0".
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Represents SIXML.
    /// </summary>
    public class Notification_Cancel : SixmlMessage
    {
        /// <summary>
        /// Set by the default constructor, by the setter, or from the FunctionGroup attribute; the
        /// XmlNode constructor leaves it null when the attribute is missing.
        /// </summary>
        private string m_FunctionGroup = null;
        private string m_Function = null;
        private AccessibilityOptionList m_AccessibilityOptionList = null;
        /// <summary>
        /// Has three states: null when the element is absent, true when its text was exactly "1",
        /// and false for any other text.
        /// </summary>
        private System.Nullable<bool> m_RetainCardFlag = null;
        private System.Nullable<bool> m_SilentFlag = null;

        /// <summary>
        /// SIXML - Constructor: Notification_Cancel
        /// </summary>
        public Notification_Cancel()
        {
            // Assigned through the properties, and toXmlNode writes them as attributes. The
            // XmlNode constructor does not apply these defaults, so a parsed message keeps only
            // what the source node carried.
            FunctionGroup = "NonFinTransaction";
            Function = "Cancel";
        }

        /// <summary>
        /// SIXML - Constructor(Notification_Cancel): Notification_Cancel
        /// </summary>
        public Notification_Cancel(Notification_Cancel value) : base(value)
        {
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            // The option list is cloned through its own copy constructor, so the copy and the
            // source do not share that child object. Strings and nullable flags are copied by
            // assignment, which is enough because strings are immutable and nullables are value
            // types.
            m_AccessibilityOptionList = (value.m_AccessibilityOptionList != null ? new AccessibilityOptionList(value.m_AccessibilityOptionList) : null);
            m_RetainCardFlag = value.m_RetainCardFlag;
            m_SilentFlag = value.m_SilentFlag;
        }

        /// <summary>
        /// SIXML - Constructor(XmlNode): Notification_Cancel
        /// </summary>
        public Notification_Cancel(XmlNode node)
        {
            if (xmlHasAttribute(node, "FunctionGroup"))
            {
                m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }
            if (xmlHasAttribute(node, "Function"))
            {
                m_Function = xmlGetAttribute(node, "Function");
            }
            if (xmlHasChild(node, "sixml:AccessibilityOptionList"))
            {
                m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
            }
            if (xmlHasChild(node, "sixml:RetainCardFlag"))
            {
                // Only the exact text "1" gives true. Text such as "true" or " 1" reads as false
                // and is written back as "0".
                m_RetainCardFlag = (xmlGetChild(node, "sixml:RetainCardFlag").getTextContent() == "1" ? true : false);
            }
            if (xmlHasChild(node, "sixml:SilentFlag"))
            {
                m_SilentFlag = (xmlGetChild(node, "sixml:SilentFlag").getTextContent() == "1" ? true : false);
            }
        }

        ///<summary>SIXML - Property: FunctionGroup</summary>
        public string FunctionGroup
        {
            get { return m_FunctionGroup; }
            set { m_FunctionGroup = value; }
        }

        ///<summary>SIXML - Property: Function</summary>
        public string Function
        {
            get { return m_Function; }
            set { m_Function = value; }
        }

        ///<summary>SIXML - Property: AccessibilityOptionList</summary>
        public AccessibilityOptionList AccessibilityOptionList
        {
            get { return m_AccessibilityOptionList; }
            set { m_AccessibilityOptionList = value; }
        }

        ///<summary>SIXML - Property: RetainCardFlag</summary>
        public System.Nullable<bool> RetainCardFlag
        {
            get { return m_RetainCardFlag; }
            set { m_RetainCardFlag = value; }
        }

        ///<summary>SIXML - Property: SilentFlag</summary>
        public System.Nullable<bool> SilentFlag
        {
            get { return m_SilentFlag; }
            set { m_SilentFlag = value; }
        }

        ///<summary>SIXML - Function: getFunctionGroup</summary>
        public override string getFunctionGroup()
        {
            return m_FunctionGroup;
        }

        ///<summary>SIXML - Function: getFunction</summary>
        public override string getFunction()
        {
            return m_Function;
        }

        ///<summary>SIXML - Function: toXmlNode</summary>
        public override XmlNode toXmlNode()
        {
            // Attributes are written first, then child elements in the fixed order
            // AccessibilityOptionList, RetainCardFlag, SilentFlag; each null field is skipped.
            XmlNode node = new XmlNode("sixml:Notification");
            // The sixml prefix is declared on this element itself, so its prefixed names resolve
            // without an enclosing element.
            xmlSetAttribute(node, "xmlns:sixml", "http://www.terminal-vendor.example/");
            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
            }
            if (m_Function != null)
            {
                xmlSetAttribute(node, "Function", m_Function);
            }
            if (m_AccessibilityOptionList != null)
            {
                xmlAddChild(node, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
            }
            if (m_RetainCardFlag != null)
            {
                // true becomes "1" and false becomes "0", the same encoding the XmlNode
                // constructor reads.
                xmlAddChild(node, "sixml:RetainCardFlag", (m_RetainCardFlag.Value ? "1" : "0"));
            }
            if (m_SilentFlag != null)
            {
                xmlAddChild(node, "sixml:SilentFlag", (m_SilentFlag.Value ? "1" : "0"));
            }
            return node;
        }

    }
}
