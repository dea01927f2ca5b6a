/*
 * Defines SubTransactionList, an ordered list of SubTransaction entries, and SubTransaction, which
 * carries a Function attribute, an optional nested Amount, and optional Rate and RateExponent
 * attributes. The list's node constructor turns each SubTransaction child into an entry, and
 * toXmlNode writes them back in list order. SubTransaction parses and writes each part only when
 * present, with null meaning absent. Its copy constructor deep-copies the Amount.
 */
using System;
using System.Collections.Generic;

 

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    #region SubTransactionList
    public class SubTransactionList : SixmlContainer
    {
        private List<SubTransaction> m_SubTransaction = new List<SubTransaction>();
        
        public SubTransactionList()
        {
        }
        public SubTransactionList(SubTransactionList value)
            : base(value)
        {
            foreach (SubTransaction SubTransaction in value.m_SubTransaction)
            {
                // Each entry is rebuilt through the SubTransaction copy constructor, which in turn
                // copies its Amount.
                m_SubTransaction.Add(new SubTransaction(SubTransaction));
            }
        }
        public SubTransactionList(XmlNode node)
        {
            // Each node yielded for the SubTransaction name becomes one entry, in the order
            // yielded.
            foreach (XmlNode childNode in xmlGetChildren(node, @"sixml:SubTransaction"))
            {
               m_SubTransaction.Add(new SubTransaction(childNode));
            }
        }
        
        public List<SubTransaction> SubTransaction
        {
            get { return m_SubTransaction; }
        }
        /// <summary>
        /// Conversion for structure "SubTransactionList".
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode(@"sixml:SubTransactionList");
            foreach (SubTransaction SubTransaction in m_SubTransaction)
            {
               xmlAddChild(node, "sixml:SubTransaction", SubTransaction);
            }
            return node;
        }
    }
    #endregion
    #region SubTransaction
    public class SubTransaction : SixmlContainer
    {
        /// <summary>
        /// Every member starts null, so a default SubTransaction writes a bare element.
        /// </summary>
        private String m_Function = null;
        private Amount m_Amount = null;
        private long? m_Rate = null;
        private long? m_RateExponent = null;
        
        public SubTransaction()
        {
        }
        public SubTransaction(SubTransaction value)
            : base(value)
        {
            m_Function = value.m_Function;
            // The Amount is copied, so changing it on the copy leaves the source untouched; the
            // other members are strings or nullable values and are assigned directly.
            m_Amount = value.m_Amount != null ? new Amount(value.m_Amount) : null;
            m_Rate = value.m_Rate;
            m_RateExponent = value.m_RateExponent;
        }
        public SubTransaction(XmlNode node)
        {
            if (xmlHasAttribute(node, "Function"))
            {
               m_Function = xmlGetAttribute(node, "Function");
            }
            if (xmlHasChild(node, @"sixml:Amount"))
            {
               // The nested Amount is parsed by its own node constructor only when the child
               // exists.
               m_Amount = new Amount(xmlGetChild(node, @"sixml:Amount"));
            }
            if (xmlHasAttribute(node, "Rate"))
            {
               // Rate and RateExponent are parsed as separate integers: "5" gives 5, an empty
               // attribute gives 0, and an absent one stays null.
               m_Rate = xmlGetAttribute(node, "Rate").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "Rate")) : 0;
            }
            if (xmlHasAttribute(node, "RateExponent"))
            {
               m_RateExponent = xmlGetAttribute(node, "RateExponent").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "RateExponent")) : 0;
            }
        }
        
        /// <summary>
        /// (*Pattern*: (discount|amount|cashback|priceadjustmentdiscount|merchantdiscount|productdiscount|additional
        ///        service fee|entryfee|highwayfee|certificatefee|toll){1,1}+))
        /// </summary>
        public String Function
        {
            get { return m_Function; }
            set { m_Function = value; }
        }
        /// <summary>
        /// Children-Classes: {Amount}
        /// </summary>
        public Amount Amount
        {
            get { return m_Amount; }
            set { m_Amount = value; }
        }
        /// <summary>
        /// (*Pattern*: (([1-9]{0,1}){1,1}+))
        /// </summary>
        public long? Rate
        {
            get { return m_Rate; }
            set { m_Rate = value; }
        }
        /// <summary>
        /// (*Pattern*: (([1-9]{0,1}){1,1}+))
        /// </summary>
        public long? RateExponent
        {
            get { return m_RateExponent; }
            set { m_RateExponent = value; }
        }
        /// <summary>
        /// Conversion for structure "SubTransaction".
        /// </summary>
        public override XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode(@"sixml:SubTransaction");
            if (m_Function != null)
            {
                // Function is written as given; nothing here checks it against the values listed
                // in its summary.
                xmlSetAttribute(node, "Function", m_Function);
            }
            if (m_Amount != null)
            {
                // The Amount sits between the attributes in the code, but it is added as a child
                // element, not as an attribute.
                xmlAddChild(node, "sixml:Amount", m_Amount);
            }
            if (m_Rate != null)
            {
                // A parsed empty Rate comes back out as "0", not as an empty attribute.
                xmlSetAttribute(node, "Rate", m_Rate.Value.ToString());
            }
            if (m_RateExponent != null)
            {
                xmlSetAttribute(node, "RateExponent", m_RateExponent.Value.ToString());
            }
            return node;
        }
    }
    #endregion
}
