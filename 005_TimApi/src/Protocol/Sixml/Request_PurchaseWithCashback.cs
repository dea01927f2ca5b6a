/*
 * Holds one purchase-with-cashback request and maps it to and from a sixml XML tree. It carries an
 * AmountOther element alongside Amount. A caller either uses the default constructor, which
 * presets the function group and function, and then sets properties, or parses a received node
 * with the XmlNode constructor. toXmlNode emits a sixml:Request root with attributes first and
 * child elements after. All fields are optional: missing input leaves null, and null is never
 * written. The copy constructor creates new nested objects via their copy constructors.
 */
using System;
using System.Xml;
using System.Security.Cryptography.X509Certificates;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    public class Request_PurchaseWithCashback : SixmlMessage
    {
        #region members
        // attributes
        private string                 m_FunctionGroup = null;
        private string                 m_Function = null;
        /// <summary>
        /// Nullable so that "not set" differs from 0; an empty attribute is read in as 0.
        /// </summary>
        private Nullable<long>         m_SequenceNumber = null;

        // elements
        private Nullable<long>         m_UsrId = null;
        private Amount                 m_Amount = null;
        /// <summary>
        /// Serialised as the sixml:AmountOther child, directly after Amount in toXmlNode.
        /// </summary>
        private AmountOther            m_AmountOther = null;
        private TransactionData        m_TransactionData = null;
        private MerchantOptionList     m_MerchantOptionList = null;
        private AccessibilityOptionList m_AccessibilityOptionList = null;
        private CustomerData           m_CustomerData = null;
        private string                 m_Language = null;
        private Basket                 m_Basket = null;
        #endregion

        #region constructor
        /// <summary>
        /// Sets only the two identifying names; every other field stays null until assigned.
        /// </summary>
        public Request_PurchaseWithCashback() 
        {
            // The setters only store values, so this matches writing the fields directly.
            FunctionGroup = "FinTransaction";
            Function = "PurchaseWithCashback";
        }

        /// <summary>
        /// Scalars and strings are assigned directly. AmountOther and the other nested elements
        /// each get a new instance from their type's copy constructor, built from the source's
        /// field.
        /// </summary>
        public Request_PurchaseWithCashback(Request_PurchaseWithCashback value):
             base(value)
        {
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_SequenceNumber = value.m_SequenceNumber;
            m_UsrId = value.m_UsrId;
            m_Amount = new Amount(value.m_Amount);
            m_AmountOther = new AmountOther(value.m_AmountOther);
            m_TransactionData = new TransactionData(value.m_TransactionData);
            m_MerchantOptionList = new MerchantOptionList(value.m_MerchantOptionList);
            m_AccessibilityOptionList = new AccessibilityOptionList(value.m_AccessibilityOptionList);
            m_CustomerData = new CustomerData(value.m_CustomerData);
            m_Language = value.m_Language;
            m_Basket = new Basket(value.m_Basket);
        }

        /// <summary>
        /// Presets nothing, so a node without FunctionGroup or Function attributes leaves them
        /// null, and they are then left out when the request is serialised again.
        /// </summary>
        public Request_PurchaseWithCashback(XmlNode node)
        {
            //attributes
            if ( xmlHasAttribute(node,"FunctionGroup") ) { m_FunctionGroup = xmlGetAttribute(node,"FunctionGroup"); } 
            if ( xmlHasAttribute(node,"Function") ) { m_Function = xmlGetAttribute(node,"Function"); } 
            // "" becomes 0 rather than null, and other text is parsed by Convert.ToInt64, which
            // throws on non-numeric or out-of-range input. For example "15" gives 15, and an
            // absent attribute stays null.
            if ( xmlHasAttribute(node,"SequenceNumber") ) { m_SequenceNumber = (xmlGetAttribute(node,"SequenceNumber")).Length > 0 ? Convert.ToInt64(xmlGetAttribute(node,"SequenceNumber")) : 0; }

            // elements
            if ( xmlHasChild(node,"sixml:UsrId") ) { m_UsrId = (xmlGetChild(node,"sixml:UsrId").getTextContent()).Length > 0 ? Convert.ToInt64(xmlGetChild(node,"sixml:UsrId").getTextContent()) : 0; }
            if ( xmlHasChild(node,"sixml:Amount") ) { m_Amount = new Amount(xmlGetChild(node,"sixml:Amount")); } 
            // The nested type reads its own subtree from the child node it receives.
            if ( xmlHasChild(node,"sixml:AmountOther") ) { m_AmountOther = new AmountOther(xmlGetChild(node,"sixml:AmountOther")); } 
            if ( xmlHasChild(node,"sixml:TransactionData") ) { m_TransactionData = new TransactionData(xmlGetChild(node,"sixml:TransactionData")); } 
            if ( xmlHasChild(node,"sixml:MerchantOptionList") ) { m_MerchantOptionList = new MerchantOptionList(xmlGetChild(node,"sixml:MerchantOptionList")); } 
            if ( xmlHasChild(node,"sixml:AccessibilityOptionList") ) { m_AccessibilityOptionList = new AccessibilityOptionList(xmlGetChild(node,"sixml:AccessibilityOptionList")); } 
            if ( xmlHasChild(node,"sixml:CustomerData") ) { m_CustomerData = new CustomerData(xmlGetChild(node,"sixml:CustomerData")); } 
            // Kept as raw text without validation.
            if ( xmlHasChild(node,"sixml:Language") ) { m_Language = xmlGetChild(node,"sixml:Language").getTextContent(); } 
            if ( xmlHasChild(node,"sixml:Basket") ) { m_Basket = new Basket(xmlGetChild(node,"sixml:Basket")); } 
        }
        #endregion

        #region access methods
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
        public Nullable<long> UsrId
        {
            get { return m_UsrId; }
            set { m_UsrId = value; }
        }
        public Amount Amount
        {
            get { return m_Amount; }
            set { m_Amount = value; }
        }
        public AmountOther AmountOther
        {
            get { return m_AmountOther; }
            set { m_AmountOther = value; }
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
        public CustomerData CustomerData
        {
            get { return m_CustomerData; }
            set { m_CustomerData = value; }
        }
        public string Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }
        public Basket Basket
        {
            get { return m_Basket; }
            set { m_Basket = value; }
        }

        #endregion

        #region abstract methods
        /// <summary>
        /// Return the same fields the properties write, so both views always agree.
        /// </summary>
        public override string getFunctionGroup() { return m_FunctionGroup; }
        public override string getFunction() { return m_Function; }
        public override Nullable<long> getSequenceNumber() { return m_SequenceNumber; }

        /// <summary>
        /// Builds a new node each call, in a fixed order of attributes and then children. A null
        /// field produces nothing, not an empty attribute or element.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode result = new XmlNode("sixml:Request");
            // Declares the sixml prefix on the root so that the prefixed children belong to that
            // namespace.
            xmlSetAttribute(result , "xmlns:sixml" , "http://www.melrator.com/");
            if ( m_FunctionGroup != null ) { xmlSetAttribute(result,"FunctionGroup",m_FunctionGroup); }
            if ( m_Function != null ) { xmlSetAttribute(result,"Function",m_Function); }
            // An empty SequenceNumber that was read as 0 comes out here as "0".
            if ( m_SequenceNumber != null ) { xmlSetAttribute(result,"SequenceNumber",m_SequenceNumber.Value.ToString()); }
            // Decimal text, which is the form the XML constructor's Convert.ToInt64 reads back.
            if ( m_UsrId != null ) { xmlAddChild(result,"sixml:UsrId",m_UsrId.Value.ToString()); }
            if ( m_Amount != null ) { xmlAddChild(result,"sixml:Amount",m_Amount); }
            if ( m_AmountOther != null ) { xmlAddChild(result,"sixml:AmountOther",m_AmountOther); }
            if ( m_TransactionData != null ) { xmlAddChild(result,"sixml:TransactionData",m_TransactionData); }
            if ( m_MerchantOptionList != null ) { xmlAddChild(result,"sixml:MerchantOptionList",m_MerchantOptionList); }
            if ( m_AccessibilityOptionList != null ) { xmlAddChild(result,"sixml:AccessibilityOptionList",m_AccessibilityOptionList); }
            if ( m_CustomerData != null ) { xmlAddChild(result,"sixml:CustomerData",m_CustomerData); }
            if ( m_Language != null ) { xmlAddChild(result,"sixml:Language",m_Language); }
            if ( m_Basket != null ) { xmlAddChild(result,"sixml:Basket",m_Basket); }

            return result;
        }
        #endregion
    }
}
