/*
 * Holds one balance-inquiry response and maps it between an object and a sixml XML tree. Beyond
 * the usual identifying attributes it carries a numeric ResultCode and a TimeStamp. Its elements
 * include the saldo amount, print and card data, and a disclaimer text. A received message is read
 * with the XmlNode constructor, while a locally built one starts from the default constructor.
 * toXmlNode writes either form under a sixml:Response root, skipping null fields. The copy
 * constructor rebuilds non-null nested objects and keeps nulls as null.
 */
using System;
using System.Xml;
using System.Security.Cryptography.X509Certificates;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    public class Response_BalanceInquiry : SixmlMessage
    {
        #region members
        // attributes
        private string                 m_FunctionGroup = null;
        private string                 m_Function = null;
        private Nullable<long>         m_SequenceNumber = null;
        /// <summary>
        /// Nullable, so an absent code stays null; an empty ResultCode attribute is read as 0,
        /// which cannot then be told apart from a real 0.
        /// </summary>
        private Nullable<long>         m_ResultCode = null;
        /// <summary>
        /// Parsed and written with the same pattern string, so a value read in comes back out in
        /// the same layout.
        /// </summary>
        private Nullable<DateTime>     m_TimeStamp = null;

        // elements
        private AmountSaldo            m_AmountSaldo = null;
        private TransactionInformation m_TransactionInformation = null;
        private string                 m_Disclaimer = null;
        private PrintData              m_PrintData = null;
        private CardData               m_CardData = null;
        private CustomerData           m_CustomerData = null;
        private string                 m_Language = null;
        #endregion

        #region constructor
        /// <summary>
        /// Presets only the names that identify this response kind; the result code, timestamp and
        /// every element stay null.
        /// </summary>
        public Response_BalanceInquiry() 
        {
            // The setters only store the value, so this is the same as assigning the fields.
            FunctionGroup = "NonFinTransaction";
            Function = "BalanceInquiry";
        }
		
        /// <summary>
        /// ResultCode and TimeStamp are value types and the strings are immutable, so assigning
        /// them is enough. Each non-null nested object is rebuilt by its own copy constructor, and
        /// null ones stay null.
        /// </summary>
        public Response_BalanceInquiry(Response_BalanceInquiry value):
             base(value)
        {
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_SequenceNumber = value.m_SequenceNumber;
            m_ResultCode = value.m_ResultCode;
            m_TimeStamp = value.m_TimeStamp;
            m_AmountSaldo = value.m_AmountSaldo != null ? new AmountSaldo(value.m_AmountSaldo) : null;
            m_TransactionInformation = value.m_TransactionInformation != null ? new TransactionInformation(value.m_TransactionInformation) : null;
            m_Disclaimer = value.m_Disclaimer;
            m_PrintData = value.m_PrintData != null ? new PrintData(value.m_PrintData) : null;
            m_CardData = value.m_CardData != null ? new CardData(value.m_CardData) : null;
            m_CustomerData = value.m_CustomerData != null ? new CustomerData(value.m_CustomerData) : null;
            m_Language = value.m_Language;
        }

        /// <summary>
        /// Presets nothing, so a node missing FunctionGroup or Function leaves them null, and
        /// toXmlNode then omits them.
        /// </summary>
        public Response_BalanceInquiry(XmlNode node)
        {
            //attributes
            if ( xmlHasAttribute(node,"FunctionGroup") ) { m_FunctionGroup = xmlGetAttribute(node,"FunctionGroup"); } 
            if ( xmlHasAttribute(node,"Function") ) { m_Function = xmlGetAttribute(node,"Function"); } 
            // Empty text gives 0; other text is parsed by Convert.ToInt64, which throws on
            // non-numeric or out-of-range input. For example "3" gives 3, and a missing attribute
            // stays null.
            if ( xmlHasAttribute(node,"SequenceNumber") ) { m_SequenceNumber = (xmlGetAttribute(node,"SequenceNumber")).Length > 0 ? Convert.ToInt64(xmlGetAttribute(node,"SequenceNumber")) : 0; }
            if ( xmlHasAttribute(node,"ResultCode") ) { m_ResultCode = (xmlGetAttribute(node,"ResultCode")).Length > 0 ? Convert.ToInt64(xmlGetAttribute(node,"ResultCode")) : 0; }
            // The text is passed to GetDTfromString with the same pattern that toXmlNode uses to
            // write it.
            if ( xmlHasAttribute(node,"TimeStamp") ) { m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ",xmlGetAttribute(node,"TimeStamp")); } 

            // elements
            if ( xmlHasChild(node,"sixml:AmountSaldo") ) { m_AmountSaldo = new AmountSaldo(xmlGetChild(node,"sixml:AmountSaldo")); } 
            if ( xmlHasChild(node,"sixml:TransactionInformation") ) { m_TransactionInformation = new TransactionInformation(xmlGetChild(node,"sixml:TransactionInformation")); } 
            // Disclaimer is kept as the child's raw text.
            if ( xmlHasChild(node,"sixml:Disclaimer") ) { m_Disclaimer = xmlGetChild(node,"sixml:Disclaimer").getTextContent(); } 
            if ( xmlHasChild(node,"sixml:PrintData") ) { m_PrintData = new PrintData(xmlGetChild(node,"sixml:PrintData")); } 
            if ( xmlHasChild(node,"sixml:CardData") ) { m_CardData = new CardData(xmlGetChild(node,"sixml:CardData")); } 
            if ( xmlHasChild(node,"sixml:CustomerData") ) { m_CustomerData = new CustomerData(xmlGetChild(node,"sixml:CustomerData")); } 
            // Language is stored as raw text with no checks.
            if ( xmlHasChild(node,"sixml:Language") ) { m_Language = xmlGetChild(node,"sixml:Language").getTextContent(); } 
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
        public Nullable<long> ResultCode
        {
            get { return m_ResultCode; }
            set { m_ResultCode = value; }
        }
        public Nullable<DateTime> TimeStamp
        {
            get { return m_TimeStamp; }
            set { m_TimeStamp = value; }
        }
        public AmountSaldo AmountSaldo
        {
            get { return m_AmountSaldo; }
            set { m_AmountSaldo = value; }
        }
        public TransactionInformation TransactionInformation
        {
            get { return m_TransactionInformation; }
            set { m_TransactionInformation = value; }
        }
        public string Disclaimer
        {
            get { return m_Disclaimer; }
            set { m_Disclaimer = value; }
        }
        public PrintData PrintData
        {
            get { return m_PrintData; }
            set { m_PrintData = value; }
        }
        public CardData CardData
        {
            get { return m_CardData; }
            set { m_CardData = value; }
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

        #endregion

        #region abstract methods
        /// <summary>
        /// These return the same fields the properties use, so a property change is visible here at
        /// once.
        /// </summary>
        public override string getFunctionGroup() { return m_FunctionGroup; }
        public override string getFunction() { return m_Function; }
        public override Nullable<long> getSequenceNumber() { return m_SequenceNumber; }

        /// <summary>
        /// Creates a new tree each call: the root, the namespace declaration, the five attributes,
        /// then the children in this fixed order. Null fields are skipped rather than written
        /// empty.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode result = new XmlNode("sixml:Response");
            // Declares the sixml prefix on the root so that the prefixed child names belong to
            // that namespace.
            xmlSetAttribute(result , "xmlns:sixml" , "http://www.melrator.com/");
            if ( m_FunctionGroup != null ) { xmlSetAttribute(result,"FunctionGroup",m_FunctionGroup); }
            if ( m_Function != null ) { xmlSetAttribute(result,"Function",m_Function); }
            if ( m_SequenceNumber != null ) { xmlSetAttribute(result,"SequenceNumber",m_SequenceNumber.Value.ToString()); }
            // A ResultCode read from an empty attribute is 0 here and is written as "0".
            if ( m_ResultCode != null ) { xmlSetAttribute(result,"ResultCode",m_ResultCode.Value.ToString()); }
            // Formatted with SetStringfromDT using the same pattern that the XML constructor
            // parses with, so the attribute round-trips in one layout.
            if ( m_TimeStamp != null ) { xmlSetAttribute(result,"TimeStamp",SetStringfromDT("yyyyMMdd'T'HHmmssZ",m_TimeStamp.Value)); }
            if ( m_AmountSaldo != null ) { xmlAddChild(result,"sixml:AmountSaldo",m_AmountSaldo); }
            if ( m_TransactionInformation != null ) { xmlAddChild(result,"sixml:TransactionInformation",m_TransactionInformation); }
            if ( m_Disclaimer != null ) { xmlAddChild(result,"sixml:Disclaimer",m_Disclaimer); }
            if ( m_PrintData != null ) { xmlAddChild(result,"sixml:PrintData",m_PrintData); }
            if ( m_CardData != null ) { xmlAddChild(result,"sixml:CardData",m_CardData); }
            if ( m_CustomerData != null ) { xmlAddChild(result,"sixml:CustomerData",m_CustomerData); }
            if ( m_Language != null ) { xmlAddChild(result,"sixml:Language",m_Language); }

            return result;
        }
        #endregion
    }
}
