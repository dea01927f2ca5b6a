/*
 * Represents a CancelReservation request and converts it between an object and a sixml:Request XML
 * node. It can be created with the NonFinTransaction/CancelReservation pair preset, deep-copied
 * from another request, or read from a parsed node. toXmlNode writes it back. Scalar values travel
 * as attributes. TransactionData, MerchantOptionList and AccessibilityOptionList are nested
 * objects, and Language is the text of a child element. Every part is optional: it is read only
 * when present and written only when non-null. The get* overrides give the SixmlMessage base the
 * same fields the properties expose.
 */
using System;
using System.Xml;

namespace  SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Request CancelReservation
    /// </summary>
    public class Request_CancelReservation : SixmlMessage
    {
        private string m_FunctionGroup = null; 
        private string m_Function = null; 
        /// <summary>
        /// Nullable so that an absent SequenceNumber attribute stays distinct from a present one;
        /// an empty attribute value still reads as 0, not null.
        /// </summary>
        private long? m_SequenceNumber = null; 
        /// <summary>
        /// Nested transaction payload, serialized as a sixml:TransactionData child when set.
        /// </summary>
        private TransactionData m_TransactionData = null; 
        private MerchantOptionList m_MerchantOptionList = null; 
        /// <summary>
        /// Plain string carried as the text content of a sixml:Language child element, not as an
        /// attribute.
        /// </summary>
        private string m_Language = null; 
        private AccessibilityOptionList m_AccessibilityOptionList = null; 

        public Request_CancelReservation()
        {
            // Set through the properties, so a fresh request already carries the function pair
            // toXmlNode needs for routing.
            FunctionGroup = "NonFinTransaction";
            Function = "CancelReservation";
        }

        /// <summary>
        /// Copies every field after the base part is copied; strings and the nullable number are
        /// shared as values, while nested objects are rebuilt.
        /// </summary>
        public Request_CancelReservation(Request_CancelReservation value) :
            base(value)
        {
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_SequenceNumber = value.m_SequenceNumber;
            // Each nested object is built anew through its copying constructor only when the
            // source has one, so null stays null and the copy never shares the source's reference.
            m_TransactionData = (value.m_TransactionData != null) ? new TransactionData(value.m_TransactionData) : null;
            m_MerchantOptionList = (value.m_MerchantOptionList != null) ? new MerchantOptionList(value.m_MerchantOptionList) : null;
            m_Language = value.m_Language;
            m_AccessibilityOptionList = (value.m_AccessibilityOptionList != null) ? new AccessibilityOptionList(value.m_AccessibilityOptionList) : null;
        }

        /// <summary>
        /// Reads only what the node contains; with no defaults applied, a node without Function or
        /// FunctionGroup leaves those null.
        /// </summary>
        public Request_CancelReservation(XmlNode node)
        {
                        if (xmlHasAttribute(node, "FunctionGroup"))
            {
                m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }
            if (xmlHasAttribute(node, "Function"))
            {
                m_Function = xmlGetAttribute(node, "Function");
            }
            if (xmlHasAttribute(node, "SequenceNumber"))
            {
                // Example: SequenceNumber="17" gives 17, SequenceNumber="" gives 0, and a missing
                // attribute leaves null. Text that is not a whole number within long range makes
                // Convert.ToInt64 throw, and the exception leaves the constructor.
                m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber"))  : 0;
            }
            if (xmlHasChild(node, "sixml:TransactionData"))
            {
                m_TransactionData = new TransactionData(xmlGetChild(node, "sixml:TransactionData"));
            }
            if (xmlHasChild(node, "sixml:MerchantOptionList"))
            {
                m_MerchantOptionList = new MerchantOptionList(xmlGetChild(node, "sixml:MerchantOptionList"));
            }
            if (xmlHasChild(node, "sixml:Language"))
            {
                // Only the child's text is kept, so any markup inside sixml:Language is not
                // preserved.
                m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
            }
            if (xmlHasChild(node, "sixml:AccessibilityOptionList"))
            {
                // The accessibility list is parsed by its own node-reading constructor, like the
                // other nested objects above.
                m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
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
        public long? SequenceNumber
        {
            get
            {
                return this.m_SequenceNumber;
            }
            set
            {
                this.m_SequenceNumber = value;
            }
        }
        public TransactionData TransactionData
        {
            get
            {
                return this.m_TransactionData;
            }
            set
            {
                this.m_TransactionData = value;
            }
        }
        public MerchantOptionList MerchantOptionList
        {
            get
            {
                return this.m_MerchantOptionList;
            }
            set
            {
                this.m_MerchantOptionList = value;
            }
        }
        public string Language
        {
            get
            {
                return this.m_Language;
            }
            set
            {
                this.m_Language = value;
            }
        }
        public AccessibilityOptionList AccessibilityOptionList
        {
            get
            {
                return this.m_AccessibilityOptionList;
            }
            set
            {
                this.m_AccessibilityOptionList = value;
            }
        }
        
        public override string getFunctionGroup()
        {
            return this.m_FunctionGroup;
        }
        
        public override string getFunction()
        {
            return this.m_Function;
        }
        /// <summary>
        /// Exposes the optional sequence number to the base class; null when the request was built
        /// without one.
        /// </summary>
        public override long? getSequenceNumber()
        {
            return this.m_SequenceNumber;
        }
        public override XmlNode toXmlNode()
        {   
            // The root is always sixml:Request, matching what the node-reading constructor expects
            // to receive.
            XmlNode node = new XmlNode("sixml:Request");
            xmlSetAttribute(node, "xmlns:sixml", "http://www.paymentvendor.example/");
            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
            }
            if (m_Function != null)
            {
                xmlSetAttribute(node, "Function", m_Function);
            }
            // Written only when a value exists; for example, 17 becomes the attribute text "17",
            // which the node-reading constructor turns back into 17.
            if (m_SequenceNumber  != null)
            {
                xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString() );
            }
            if (m_TransactionData != null)
            {
                xmlAddChild(node, "sixml:TransactionData", m_TransactionData);
            }
            if (m_MerchantOptionList != null)
            {
                xmlAddChild(node, "sixml:MerchantOptionList", m_MerchantOptionList);
            }
            // Serialized as a child element holding the string, mirroring how the constructor
            // reads it with getTextContent.
            if (m_Language != null)
            {
                xmlAddChild(node, "sixml:Language", m_Language);
            }
            if (m_AccessibilityOptionList != null)
            {
                xmlAddChild(node, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
            }
            return node;
        }
    }
}
