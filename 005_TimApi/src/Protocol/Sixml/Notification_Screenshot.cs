/*
 * Represents a screenshot notification as a sixml:Notification element and converts it in both
 * directions between an object and an XML node. An instance is created fresh with the
 * Remote/Screenshot pair preset, copied from another instance, or read from a parsed node.
 * toXmlNode then turns the fields back into a node. Attributes and children are read only when
 * present and written only when their field is non-null, so unset parts stay null through a round
 * trip. The getFunctionGroup and getFunction overrides hand the same fields to the SixmlMessage
 * base that the properties expose.
 */
using System.Xml;

namespace  SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Notification Screenshot
    /// </summary>
    public class Notification_Screenshot : SixmlMessage
    {
        /// <summary>
        /// FunctionGroup attribute value; a null here means toXmlNode leaves the attribute out.
        /// </summary>
        private string m_FunctionGroup = null; 
        private string m_Function = null; 
        /// <summary>
        /// Nested payload; stays null when the node being read has no sixml:ScreenshotInformation
        /// child.
        /// </summary>
        private ScreenshotInformation m_ScreenshotInformation = null; 

        /// <summary>
        /// Assigns through the property setters, so every instance made this way serializes as
        /// Remote/Screenshot unless changed later.
        /// </summary>
        public Notification_Screenshot()
        {
            FunctionGroup = "Remote";
            Function = "Screenshot";
        }

        /// <summary>
        /// Copies the function pair and the nested payload from another notification after the base
        /// part has been copied.
        /// </summary>
        public Notification_Screenshot(Notification_Screenshot value) :
            base(value)
        {
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            // The nested object is rebuilt through its own copying constructor, so the copy does
            // not hold the source's reference; a null source value leaves the copy's field null.
            if (value.m_ScreenshotInformation != null)
            {
                m_ScreenshotInformation = new ScreenshotInformation(value.m_ScreenshotInformation);
            }
        }

        /// <summary>
        /// Unlike the parameterless constructor, this presets nothing, so a node lacking
        /// FunctionGroup or Function leaves that field null rather than Remote or Screenshot.
        /// </summary>
        public Notification_Screenshot(XmlNode node)
        {
                        if (xmlHasAttribute(node, "FunctionGroup"))
            {
                m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }
            if (xmlHasAttribute(node, "Function"))
            {
                m_Function = xmlGetAttribute(node, "Function");
            }
            if (xmlHasChild(node, "sixml:ScreenshotInformation"))
            {
                m_ScreenshotInformation = new ScreenshotInformation(xmlGetChild(node, "sixml:ScreenshotInformation"));
            }
        }
        public string FunctionGroup
        {
            get
            {
                return this.m_FunctionGroup;
            }
            set
            {
                this.m_FunctionGroup = value;
            }
        }
        public string Function
        {
            get
            {
                return this.m_Function;
            }
            set
            {
                this.m_Function = value;
            }
        }
        public ScreenshotInformation ScreenshotInformation
        {
            get
            {
                return this.m_ScreenshotInformation;
            }
            set
            {
                this.m_ScreenshotInformation = value;
            }
        }
        
        /// <summary>
        /// Returns the same field the FunctionGroup property writes, so a value set through the
        /// property is what the base class sees.
        /// </summary>
        public override string getFunctionGroup()
        {
            return this.m_FunctionGroup;
        }
        
        public override string getFunction()
        {
            return this.m_Function;
        }
        public override XmlNode toXmlNode()
        {   
            // The element name is fixed to sixml:Notification whatever FunctionGroup and Function
            // hold.
            XmlNode node = new XmlNode("sixml:Notification");
            // The sixml namespace declaration is written unconditionally and before the optional
            // attributes, so the prefixed child names below resolve.
            xmlSetAttribute(node, "xmlns:sixml", "http://www.paymentvendor.example/");
            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
            }
            if (m_Function != null)
            {
                xmlSetAttribute(node, "Function", m_Function);
            }
            // The nested object becomes a sixml:ScreenshotInformation child only when it is set.
            if (m_ScreenshotInformation != null)
            {
                xmlAddChild(node, "sixml:ScreenshotInformation", m_ScreenshotInformation);
            }
            return node;
        }
    }
}
