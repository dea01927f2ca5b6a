/*
 * Models one request with FunctionGroup "FinTransaction" and Function "ActivateCard", holding an
 * optional sequence number, transaction data, merchant and accessibility option lists, and a
 * language. An instance is created in one of three ways: empty with those two header defaults, as
 * a copy of another request, or by reading an XmlNode. When reading an XmlNode, only the
 * attributes and child elements that exist are filled in. toXmlNode turns the fields back into a
 * "sixml:Request" element and writes each field only when it is non-null. The get* overrides give
 * the SixmlMessage base the header values.
 */
using System;
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    public class Request_ActivateCard : SixmlMessage {
        /// <summary>
        /// Every field starts null, and toXmlNode skips any field that is null.
        /// </summary>
        private string m_FunctionGroup = null;
        private string m_Function = null;
        private Nullable<long> m_SequenceNumber = null;
        private TransactionData m_TransactionData = null;
        private MerchantOptionList m_MerchantOptionList = null;
        private AccessibilityOptionList m_AccessibilityOptionList = null;
        private string m_Language = null;

        /// <summary>
        /// Sets the header through the properties, so FunctionGroup and Function are the only
        /// non-null fields of a fresh request.
        /// </summary>
        public Request_ActivateCard()
        {
            FunctionGroup = "FinTransaction";
            Function = "ActivateCard";
        }

        /// <summary>
        /// Strings and the nullable sequence number are assigned directly. Each nested object that
        /// the source has is rebuilt through its own copy constructor, and each one it lacks stays
        /// null.
        /// </summary>
        public Request_ActivateCard(Request_ActivateCard value) : base(value)
        {
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_SequenceNumber = value.m_SequenceNumber;
            m_TransactionData = value.m_TransactionData != null ? new TransactionData(value.m_TransactionData) : null;
            m_MerchantOptionList = value.m_MerchantOptionList != null ? new MerchantOptionList(value.m_MerchantOptionList) : null;
            m_AccessibilityOptionList = value.m_AccessibilityOptionList != null ? new AccessibilityOptionList(value.m_AccessibilityOptionList) : null;
            m_Language = value.m_Language;
        }        

        /// <summary>
        /// This path gives FunctionGroup and Function no defaults, so a node without those
        /// attributes leaves them null, just like every other missing part.
        /// </summary>
        public Request_ActivateCard(XmlNode node)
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
                // An attribute that is present but empty becomes 0, so "" gives 0 and "42" gives
                // 42. Text that is not a number, or is out of the long range, makes
                // Convert.ToInt64 throw. A missing attribute leaves the value null.
                m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0L);
            }
            if (xmlHasChild(node, "sixml:TransactionData"))
            {
                m_TransactionData = new TransactionData(xmlGetChild(node, "sixml:TransactionData"));
            }
            if (xmlHasChild(node, "sixml:MerchantOptionList"))
            {
                m_MerchantOptionList = new MerchantOptionList(xmlGetChild(node, "sixml:MerchantOptionList"));
            }
            if (xmlHasChild(node, "sixml:AccessibilityOptionList"))
            {
                m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
            }
            if (xmlHasChild(node, "sixml:Language"))
            {
                // Language is stored as the plain text of its child element, not as a nested
                // object.
                m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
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

        public Nullable<long> SequenceNumber
        {
            get { return m_SequenceNumber; }
            set { m_SequenceNumber = value; }
        }

        public TransactionData TransactionData 
        {
            get { return m_TransactionData; }
            set { m_TransactionData = value; }
        }

        public MerchantOptionList MerchantOptionList 
        {
            get { return m_MerchantOptionList; }
            set { m_MerchantOptionList = value; }
        }

        public AccessibilityOptionList AccessibilityOptionList 
        {
            get { return m_AccessibilityOptionList; }
            set { m_AccessibilityOptionList = value; }
        }

        public string Language 
        {
            get { return m_Language; }
            set { m_Language = value; }
        }

        /// <summary>
        /// Returns the same field as the FunctionGroup property, so base-class code can read the
        /// header without knowing the concrete request type.
        /// </summary>
        public override string getFunctionGroup()
        {
            return m_FunctionGroup;
        }

        public override string getFunction()
        {
            return m_Function;
        }

        public override Nullable<long> getSequenceNumber()
        {
            return m_SequenceNumber;
        }

        public override XmlNode toXmlNode()
        {
            // Builds a new element on each call. The namespace-prefix declaration is set first,
            // then the header attributes, then the children in a fixed order.
            XmlNode node = new XmlNode("sixml:Request");
            xmlSetAttribute(node, "xmlns:sixml", "http://www.worldline.com/");
            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
            }
            if (m_Function != null)
            {
                xmlSetAttribute(node, "Function", m_Function);
            }
            // A null sequence number writes no attribute, but 0 is written as "0", so an empty
            // attribute that was parsed comes back out as "0".
            if (m_SequenceNumber != null)
            {
                xmlSetAttribute(node, "SequenceNumber", Convert.ToString(m_SequenceNumber));
            }
            if (m_TransactionData != null)
            {
                xmlAddChild(node, "sixml:TransactionData", m_TransactionData);
            }
            if (m_MerchantOptionList != null)
            {
                xmlAddChild(node, "sixml:MerchantOptionList", m_MerchantOptionList);
            }
            if (m_AccessibilityOptionList != null)
            {
                xmlAddChild(node, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
            }
            if (m_Language != null)
            {
                // The language is written as a child element, matching the way the XmlNode
                // constructor reads it.
                xmlAddChild(node, "sixml:Language", m_Language);
            }
            return node;
        }

    }
}
