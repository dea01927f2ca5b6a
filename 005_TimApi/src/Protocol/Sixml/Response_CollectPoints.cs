/*
 * Represents the response to the CollectPoints financial function. It holds a result code, a
 * timestamp, transaction details, amount and saldo, a disclaimer text, card data and print data,
 * and all of them may be null. An instance can be built empty with the function group and name
 * preset, copied from another instance, or parsed from an XML element. toXmlNode turns it back
 * into a sixml:Response element. Parsing and writing use the same attribute names, child names and
 * timestamp pattern, so a field survives a round trip as long as it is not null.
 */
using System;
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    public class Response_CollectPoints : SixmlMessage
    {
        private String m_FunctionGroup = null;
        private String m_Function = null;
        private long? m_SequenceNumber = null;
        /// <summary>
        /// Read from the ResultCode attribute and written back as plain digits; null means the
        /// attribute is absent.
        /// </summary>
        private long? m_ResultCode = null;
        /// <summary>
        /// Parsed and written with the same pattern string, through GetDTfromString and
        /// SetStringfromDT. If the pattern changes in one place, it must change in the other, or
        /// round trips stop matching.
        /// </summary>
        private DateTime? m_TimeStamp = null;
        /// <summary>
        /// Each of these nested objects maps to one child element of the same name and is parsed by
        /// that type's own XmlNode constructor.
        /// </summary>
        private TransactionInformation m_TransactionInformation = null; 
        private Amount m_Amount = null; 
        private AmountSaldo m_AmountSaldo = null; 
        private String m_Disclaimer = null;
        private CardData m_CardData = null; 
        private PrintData m_PrintData = null; 
        public Response_CollectPoints()
        {
            // Only this constructor presets the function group and name. The copy constructor
            // takes them from the source, and the XML constructor takes them from the element.
            this.FunctionGroup = "FinTransaction";
            this.Function = "CollectPoints";
        }

        public Response_CollectPoints(Response_CollectPoints value)
        :
        base(value)
        {
            this.m_FunctionGroup = value.m_FunctionGroup ;
            this.m_Function = value.m_Function ;
            this.m_SequenceNumber = value.m_SequenceNumber ;
            this.m_ResultCode = value.m_ResultCode ;
            // DateTime? is a value type, so assigning it copies the timestamp.
            this.m_TimeStamp = value.m_TimeStamp ;
            // Each nested object gets a new instance through its type's copy constructor. Unlike
            // the Request_StartCheckout copy, no null check is made here before that constructor
            // is called.
            this.m_TransactionInformation = new TransactionInformation(value.m_TransactionInformation) ;
            this.m_Amount = new Amount(value.m_Amount) ;
            this.m_AmountSaldo = new AmountSaldo(value.m_AmountSaldo) ;
            // Strings are immutable, so sharing the reference between the two instances is
            // harmless.
            this.m_Disclaimer = value.m_Disclaimer ;
            this.m_CardData = new CardData(value.m_CardData) ;
            this.m_PrintData = new PrintData(value.m_PrintData) ;
        }

        /// <summary>
        /// Parses a response element; any attribute or child that is missing leaves its field null.
        /// </summary>
        public Response_CollectPoints(XmlNode node)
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
                // An empty attribute yields 0 rather than null; non-numeric or out-of-range text
                // makes Convert.ToInt64 throw.
                this.m_SequenceNumber = ((long)((xmlGetAttribute(node,"SequenceNumber").Length > 0) ? System.Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : (long)0));
            }

            if (xmlHasAttribute(node, "ResultCode"))
            {
                // The same rule as SequenceNumber: ResultCode="" gives 0, and ResultCode="7" gives
                // 7. A response with an empty code therefore cannot be told apart from one that
                // carries an explicit 0.
                this.m_ResultCode = ((long)((xmlGetAttribute(node,"ResultCode").Length > 0) ? System.Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : (long)0));
            }

            if (xmlHasAttribute(node, "TimeStamp"))
            {
                // The attribute text is parsed with the same pattern that toXmlNode uses to write
                // it. When the attribute is absent, TimeStamp stays null.
                this.m_TimeStamp = ((DateTime)(GetDTfromString("yyyyMMdd'T'HHmmssZ",xmlGetAttribute(node,"TimeStamp"))));
            }

            if (xmlHasChild(node, "sixml:TransactionInformation"))
            {
                this.m_TransactionInformation = new TransactionInformation(xmlGetChild(node, "sixml:TransactionInformation"));
            }

            if (xmlHasChild(node, "sixml:Amount"))
            {
                this.m_Amount = new Amount(xmlGetChild(node, "sixml:Amount"));
            }

            if (xmlHasChild(node, "sixml:AmountSaldo"))
            {
                this.m_AmountSaldo = new AmountSaldo(xmlGetChild(node, "sixml:AmountSaldo"));
            }

            if (xmlHasChild(node, "sixml:Disclaimer"))
            {
                // Disclaimer is read as the child's text content and stored as a plain string, not
                // wrapped in a nested type.
                this.m_Disclaimer = ((String)(xmlGetChild(node,"sixml:Disclaimer").getTextContent()));
            }

            if (xmlHasChild(node, "sixml:CardData"))
            {
                this.m_CardData = new CardData(xmlGetChild(node, "sixml:CardData"));
            }

            if (xmlHasChild(node, "sixml:PrintData"))
            {
                this.m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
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

        public long? ResultCode
        {
            get { return m_ResultCode; }
            set { this.m_ResultCode = value; }
        }

        public DateTime? TimeStamp
        {
            get { return m_TimeStamp; }
            set { this.m_TimeStamp = value; }
        }

        public TransactionInformation TransactionInformation
        {
            get { return m_TransactionInformation; }
            set { this.m_TransactionInformation = value; }
        }

        public Amount Amount
        {
            get { return m_Amount; }
            set { this.m_Amount = value; }
        }

        public AmountSaldo AmountSaldo
        {
            get { return m_AmountSaldo; }
            set { this.m_AmountSaldo = value; }
        }

        public String Disclaimer
        {
            get { return m_Disclaimer; }
            set { this.m_Disclaimer = value; }
        }

        public CardData CardData
        {
            get { return m_CardData; }
            set { this.m_CardData = value; }
        }

        public PrintData PrintData
        {
            get { return m_PrintData; }
            set { this.m_PrintData = value; }
        }

        /// <summary>
        /// The base-class accessors read the same fields as the public properties, so the two views
        /// cannot disagree.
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
            // The root element is named sixml:Response, unlike sixml:Request on the request side.
            XmlNode node = new XmlNode("sixml:Response");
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
                xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
            }

            if (this.m_ResultCode != null)
            {
                xmlSetAttribute(node, "ResultCode", this.m_ResultCode.Value.ToString());
            }

            if (this.m_TimeStamp != null)
            {
                // Formats the timestamp with the pattern used for parsing, so reading this element
                // back restores the value.
                xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", this.m_TimeStamp.Value));
            }

            if (this.m_TransactionInformation != null)
            {
                // The children are appended in declaration order. A reader that depends on child
                // order sees TransactionInformation, Amount, AmountSaldo, Disclaimer, CardData and
                // then PrintData.
                xmlAddChild(node, "sixml:TransactionInformation", m_TransactionInformation);
            }

            if (this.m_Amount != null)
            {
                xmlAddChild(node, "sixml:Amount", m_Amount);
            }

            if (this.m_AmountSaldo != null)
            {
                xmlAddChild(node, "sixml:AmountSaldo", m_AmountSaldo);
            }

            if (this.m_Disclaimer != null)
            {
                // Passed as a plain string. This is the counterpart of reading the disclaimer back
                // with getTextContent in the parsing constructor.
                xmlAddChild(node, "sixml:Disclaimer", m_Disclaimer);
            }

            if (this.m_CardData != null)
            {
                xmlAddChild(node, "sixml:CardData", m_CardData);
            }

            if (this.m_PrintData != null)
            {
                xmlAddChild(node, "sixml:PrintData", m_PrintData);
            }

            return node;

        }
    }
}
