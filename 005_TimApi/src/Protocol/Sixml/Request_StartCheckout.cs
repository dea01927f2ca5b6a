/*
 * Holds a StartCheckout request as nullable fields and converts it to and from an XML element. The
 * parameterless constructor presets the non-financial function group and the StartCheckout
 * function name. The XmlNode constructor fills only what the element actually carries. toXmlNode
 * writes back only the fields that are not null, so an element that is parsed and then serialized
 * again keeps the same attributes and children. The three get overrides give the SixmlMessage base
 * the same fields that the properties expose.
 */
using System;
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    public class Request_StartCheckout : SixmlMessage
    {
        private String m_FunctionGroup = null;
        private String m_Function = null;
        private long? m_SequenceNumber = null;
        private String m_Language = null;
        /// <summary>
        /// Nested object that becomes the AccessibilityOptionList child; while it is null, no such
        /// child is written.
        /// </summary>
        private AccessibilityOptionList m_AccessibilityOptionList = null; 
        public Request_StartCheckout()
        {
            // Assigned through the properties. A request built this way already names its
            // function, but one parsed from XML does not receive these defaults.
            this.FunctionGroup = "NonFinTransaction";
            this.Function = "StartCheckout";
        }

        public Request_StartCheckout(Request_StartCheckout value)
        :
        base(value)
        {
            this.m_FunctionGroup = value.m_FunctionGroup ;
            this.m_Function = value.m_Function ;
            this.m_SequenceNumber = value.m_SequenceNumber ;
            this.m_Language = value.m_Language ;
            // The list is copied through its own copy constructor, so the copy does not hold the
            // same reference as the source. The explicit check keeps a null list null.
            this.m_AccessibilityOptionList = (value.m_AccessibilityOptionList != null) ? new AccessibilityOptionList(value.m_AccessibilityOptionList) : null ;
        }

        /// <summary>
        /// Every field stays null unless its attribute or child is present, including FunctionGroup
        /// and Function, because this constructor does not apply the defaults.
        /// </summary>
        public Request_StartCheckout(XmlNode node)
        {
            if (xmlHasAttribute(node, "FunctionGroup"))
            {
                this.m_FunctionGroup = ((String)(xmlGetAttribute(node,"FunctionGroup")));
            }

            if (xmlHasAttribute(node, "Function"))
            {
                this.m_Function = ((String)(xmlGetAttribute(node,"Function")));
            }

            if (xmlHasAttribute(node, "SequenceNumber"))
            {
                // An empty attribute yields 0 instead of null; "12" yields 12. Text that is not a
                // whole number, or lies outside the long range, makes Convert.ToInt64 throw.
                this.m_SequenceNumber = ((long)((xmlGetAttribute(node,"SequenceNumber").Length > 0) ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : (long)0));
            }

            if (xmlHasChild(node, "sixml:Language"))
            {
                // Language is carried as the text content of a child element, not as an attribute.
                // toXmlNode writes it back the same way.
                this.m_Language = ((String)(xmlGetChild(node,"sixml:Language").getTextContent()));
            }

            if (xmlHasChild(node, "sixml:AccessibilityOptionList"))
            {
                this.m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
            }
        }

        public String FunctionGroup
        {
            get { return m_FunctionGroup; }
            set { this.m_FunctionGroup = value; }
        }

        public String Function
        {
            get { return m_Function; }
            set { this.m_Function = value; }
        }

        public long? SequenceNumber
        {
            get { return m_SequenceNumber; }
            set { this.m_SequenceNumber = value; }
        }

        public String Language
        {
            get { return m_Language; }
            set { this.m_Language = value; }
        }

        public AccessibilityOptionList AccessibilityOptionList
        {
            get { return m_AccessibilityOptionList; }
            set { this.m_AccessibilityOptionList = value; }
        }

        /// <summary>
        /// Returns the same field as the FunctionGroup property, so a value set through the
        /// property is what the base class reads here.
        /// </summary>
        public override String getFunctionGroup()
        {
            return this.m_FunctionGroup;
        }

        public override String getFunction()
        {
            return this.m_Function;
        }

        public override long? getSequenceNumber()
        {
            return this.m_SequenceNumber;

        }

        public override XmlNode toXmlNode()
        {
            // The element and its namespace declaration are always created. The attributes and
            // children follow in a fixed order, and each is written only when its field is set.
            XmlNode node = new XmlNode("sixml:Request");
            xmlSetAttribute(node, "xmlns:sixml", "http://www.vendor.example/");
            if (this.m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", this.m_FunctionGroup);
            }

            if (this.m_Function != null)
            {
                xmlSetAttribute(node, "Function", this.m_Function);
            }

            if (this.m_SequenceNumber != null)
            {
                // A SequenceNumber that came from an empty attribute is 0 by now, so it is written
                // back as "0" rather than left empty.
                xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
            }

            if (this.m_Language != null)
            {
                xmlAddChild(node, "sixml:Language", m_Language);
            }

            if (this.m_AccessibilityOptionList != null)
            {
                xmlAddChild(node, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
            }

            return node;

        }
    }
}
