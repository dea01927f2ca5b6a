/*
 * Builds and reads the pre-authorization request of the FinTransaction group as a sixml:Request
 * element. FunctionGroup, Function and SequenceNumber are attributes. The amount, basket, option
 * lists, customer data, transaction data, language, retain-card flag and a UsrId are child
 * elements. Besides getFunctionGroup and getFunction, the class overrides getSequenceNumber, so
 * code that holds it as a SixmlMessage also gets the sequence number. The XmlNode constructor and
 * toXmlNode mirror each other: each field maps to one attribute or child name, is read only when
 * present, and is written only when non-null. Amount is listed as mandatory, but nothing here
 * requires it.
 */
using System;
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /*
        'Request_PreAuthorization' components:

        1. Mandatory element(s): 
           - Amount

        2. Optional element(s):
           - SequenceNumber
           - Basket
           - MerchantOptionList
           - AccessibilityOptionList
           - CustomerData
           - TransactionData
           - Language
           - RetainCardFlag

    */
    public class Request_PreAuthorization : SixmlMessage
    {
        /// <summary>
        /// All fields start null, meaning absent. toXmlNode omits every null field.
        /// </summary>
        private string m_FunctionGroup = null;
        private string m_Function = null;
        /// <summary>
        /// SequenceNumber travels as an attribute on the root element, and getSequenceNumber
        /// returns it.
        /// </summary>
        private long? m_SequenceNumber = null;
        /// <summary>
        /// UsrId travels as a sixml:UsrId child holding decimal text, unlike SequenceNumber, which
        /// is an attribute.
        /// </summary>
        private long? m_UsrId = null;
        private Amount m_Amount = null;
        private Basket m_Basket = null;
        private MerchantOptionList m_MerchantOptionList = null;
        private AccessibilityOptionList m_AccessibilityOptionList = null;
        private CustomerData m_CustomerData = null;
        private TransactionData m_TransactionData = null;
        private string m_Language = null;
        /// <summary>
        /// Three states: null when absent, true for child text exactly "1", false for any other
        /// text.
        /// </summary>
        private bool? m_RetainCardFlag = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Request_PreAuthorization()
        {
            // The default constructor sets "FinTransaction"/"PreAuthorization". An instance parsed
            // from XML without these attributes keeps null for both.
            FunctionGroup = "FinTransaction";
            Function = "PreAuthorization";
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="value">The 'Request_PreAuthorization' instance to copy from</param>
        public Request_PreAuthorization(Request_PreAuthorization value)
            : base(value)
        {
            // Strings and nullable values are assigned directly. Strings are immutable and
            // long?/bool? are value types, so the copy and the source cannot affect each other
            // through these fields.
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_SequenceNumber = value.m_SequenceNumber;
            m_UsrId = value.m_UsrId;
            // Amount, Basket, both option lists, CustomerData and TransactionData are each rebuilt
            // through their own copy-style constructor. The copy therefore does not share these
            // nested objects with the source, and a null stays null.
            m_Amount = value.m_Amount != null ? new Amount(value.m_Amount) : null;
            m_Basket = value.m_Basket != null ? new Basket(value.m_Basket) : null;
            m_MerchantOptionList = value.m_MerchantOptionList != null ? new MerchantOptionList(value.m_MerchantOptionList) : null;
            m_AccessibilityOptionList = value.m_AccessibilityOptionList != null ? new AccessibilityOptionList(value.m_AccessibilityOptionList) : null;
            m_CustomerData = value.m_CustomerData != null ? new CustomerData(value.m_CustomerData) : null;
            m_TransactionData = value.m_TransactionData != null ? new TransactionData(value.m_TransactionData) : null;
            m_Language = value.m_Language;
            m_RetainCardFlag = value.m_RetainCardFlag;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="node">The 'Request_PreAuthorization' XML node</param>
        public Request_PreAuthorization(XmlNode node)
        {
            // The name of node itself is not checked; attributes and children are read from
            // whatever node is passed in.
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
                // An empty SequenceNumber attribute yields 0, not null. "15" gives 15. Non-numeric
                // text makes Convert.ToInt64 throw FormatException, and an out-of-range value
                // throws OverflowException, which aborts the constructor.
                m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
            }

            if (xmlHasChild(node, "sixml:UsrId"))
            {
                // Same rule as SequenceNumber, but applied to the child's text rather than an
                // attribute. "7" gives 7, an empty element gives 0, and non-numeric text throws
                // FormatException.
                m_UsrId = xmlGetChild(node, "sixml:UsrId").getTextContent().Length > 0 ? Convert.ToInt64(xmlGetChild(node, "sixml:UsrId").getTextContent()) : 0;
            }

            if (xmlHasChild(node, "sixml:Amount"))
            {
                // Amount is parsed by its own class from the child node. A missing Amount child
                // leaves the field null without any error.
                m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
            }

            if (xmlHasChild(node, "sixml:Basket"))
            {
                m_Basket = new Basket(xmlGetChild(node, "sixml:Basket"));
            }

            if (xmlHasChild(node, "sixml:MerchantOptionList"))
            {
                m_MerchantOptionList = new MerchantOptionList(xmlGetChild(node, "sixml:MerchantOptionList"));
            }

            if (xmlHasChild(node, "sixml:AccessibilityOptionList"))
            {
                m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node, "sixml:AccessibilityOptionList"));
            }

            if (xmlHasChild(node, "sixml:CustomerData"))
            {
                m_CustomerData = new CustomerData(xmlGetChild(node, "sixml:CustomerData"));
            }

            if (xmlHasChild(node, "sixml:TransactionData"))
            {
                m_TransactionData = new TransactionData(xmlGetChild(node, "sixml:TransactionData"));
            }

            if (xmlHasChild(node, "sixml:Language"))
            {
                // Language is kept as the child's raw text, without conversion or validation.
                m_Language = xmlGetChild(node, "sixml:Language").getTextContent();
            }

            if (xmlHasChild(node, "sixml:RetainCardFlag"))
            {
                // Exactly "1" sets the flag true. "0", "true" or an empty element give false, and
                // a missing child keeps null.
                m_RetainCardFlag = (xmlGetChild(node, "sixml:RetainCardFlag").getTextContent() == "1");
            }
        }


        /// <summary>
        /// Get/set 'FunctionGroup' field
        /// </summary>
        public string FunctionGroup
        {
            get { return m_FunctionGroup; }
            set { m_FunctionGroup = value; }
        }


        /// <summary>
        /// Get/set 'Function' field
        /// </summary>
        public string Function
        {
            get { return m_Function; }
            set { m_Function = value; }
        }


        /// <summary>
        /// Get/set 'SequenceNumber' field
        /// </summary>
        public long? SequenceNumber
        {
            get { return m_SequenceNumber; }
            set { m_SequenceNumber = value; }
        }


        /// <summary>
        /// Get/set 'UsrId' field
        /// </summary>
        public long? UsrId
        {
            get { return m_UsrId; }
            set { m_UsrId = value; }
        }


        /// <summary>
        /// Get/set 'Amount' field
        /// </summary>
        public Amount Amount
        {
            get { return m_Amount; }
            set { m_Amount = value; }
        }


        /// <summary>
        /// Get/set 'Basket' field
        /// </summary>
        public Basket Basket
        {
            get { return m_Basket; }
            set { m_Basket = value; }
        }


        /// <summary>
        /// Get/set 'MerchantOptionList' field
        /// </summary>
        public MerchantOptionList MerchantOptionList
        {
            get { return m_MerchantOptionList; }
            set { m_MerchantOptionList = value; }
        }


        /// <summary>
        /// Get/set 'AccessibilityOptionList' field
        /// </summary>
        public AccessibilityOptionList AccessibilityOptionList
        {
            get { return m_AccessibilityOptionList; }
            set { m_AccessibilityOptionList = value; }
        }


        /// <summary>
        /// Get/set 'CustomerData' field
        /// </summary>
        public CustomerData CustomerData
        {
            get { return m_CustomerData; }
            set { m_CustomerData = value; }
        }


        /// <summary>
        /// Get/set 'TransactionData' field
        /// </summary>
        public TransactionData TransactionData
        {
            get { return m_TransactionData; }
            set { m_TransactionData = value; }
        }


        /// <summary>
        /// Get/set 'Language' field
        /// </summary>
        public string Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }


        /// <summary>
        /// Get/set 'RetainCardFlag' field
        /// </summary>
        public bool? RetainCardFlag
        {
            get { return m_RetainCardFlag; }
            set { m_RetainCardFlag = value; }
        }


        /// <summary>
        /// Get the 'FunctionGroup' field value
        /// </summary>
        /// <returns>The 'FunctionGroup' field value</returns>
        public override string getFunctionGroup()
        {
            return m_FunctionGroup;
        }


        /// <summary>
        /// Get the 'Function' field value
        /// </summary>
        /// <returns>The 'Function' field value</returns>
        public override string getFunction()
        {
            return m_Function;
        }


        /// <summary>
        /// Get the 'SequenceNumber' field value
        /// </summary>
        /// <returns>The 'SequenceNumber' field value</returns>
        public override long? getSequenceNumber()
        {
            // Returns null when SequenceNumber was never set and the parsed node had no such
            // attribute.
            return m_SequenceNumber;
        }


        /// <summary>
        /// Convert this 'Request_PreAuthorization' object instance to XML node 
        /// </summary>
        /// <returns>The output XML node</returns>
        public override XmlNode toXmlNode()
        {
            // The root is the generic sixml:Request element. The request kind is carried by the
            // FunctionGroup and Function attributes below.
            XmlNode root_0 = new XmlNode("sixml:Request");
            // The namespace declaration is written on every call, so the sixml: prefix in the
            // element names is always declared on the returned node.
            xmlSetAttribute(root_0, "xmlns:sixml", "http://www.melrator.com/");

            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(root_0, "FunctionGroup", m_FunctionGroup);
            }

            if (m_Function != null)
            {
                xmlSetAttribute(root_0, "Function", m_Function);
            }

            if (m_SequenceNumber != null)
            {
                // long.ToString writes decimal digits, e.g. 15 becomes "15", which the XmlNode
                // constructor reads back with Convert.ToInt64.
                xmlSetAttribute(root_0, "SequenceNumber", m_SequenceNumber.Value.ToString());
            }

            if (m_UsrId != null)
            {
                // UsrId goes out as child text rather than an attribute, matching how the XmlNode
                // constructor reads it.
                xmlAddChild(root_0, "sixml:UsrId", m_UsrId.Value.ToString());
            }

            if (m_Amount != null)
            {
                // Children are emitted in field declaration order, starting after UsrId. Moving a
                // block changes the element order of the output.
                xmlAddChild(root_0, "sixml:Amount", m_Amount);
            }

            if (m_Basket != null)
            {
                xmlAddChild(root_0, "sixml:Basket", m_Basket);
            }

            if (m_MerchantOptionList != null)
            {
                xmlAddChild(root_0, "sixml:MerchantOptionList", m_MerchantOptionList);
            }

            if (m_AccessibilityOptionList != null)
            {
                xmlAddChild(root_0, "sixml:AccessibilityOptionList", m_AccessibilityOptionList);
            }

            if (m_CustomerData != null)
            {
                xmlAddChild(root_0, "sixml:CustomerData", m_CustomerData);
            }

            if (m_TransactionData != null)
            {
                xmlAddChild(root_0, "sixml:TransactionData", m_TransactionData);
            }

            if (m_Language != null)
            {
                xmlAddChild(root_0, "sixml:Language", m_Language);
            }

            if (m_RetainCardFlag != null)
            {
                // The flag is written as "1" or "0", the two texts the XmlNode constructor turns
                // back into true and false.
                xmlAddChild(root_0, "sixml:RetainCardFlag", m_RetainCardFlag.Value ? "1" : "0");
            }

            return root_0;
        }
    }
}
