using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Holds the receipts and receipt items of a print job. Both lists start empty and are never
    /// replaced, so the getters never return null.
    /// </summary>
    public class PrintData : SixmlContainer
    {
        private List<Receipt> m_Receipt = new List<Receipt>();
        private List<ReceiptItems> m_ReceiptItems = new List<ReceiptItems>();

        public PrintData()
        {
        }

        /// <summary>
        /// Copy constructor (clone).
        /// </summary>
        /// <param name="value">the original object of type PrintData</param>
        public PrintData(PrintData value)
            : base(value)
        {
            // Each entry is cloned, so the copy shares no Receipt or ReceiptItems object with the
            // source.
            foreach (Receipt item in value.m_Receipt)
                this.m_Receipt.Add(new Receipt(item));
            foreach (ReceiptItems item in value.m_ReceiptItems)
                this.m_ReceiptItems.Add(new ReceiptItems(item));
        }

        /// <summary>
        /// Deserializes from XML into a proper object.
        /// </summary>
        /// <param name="node">The XmlNode to parse</param>
        public PrintData(XmlNode node)
        {
            // Every matching child is read in document order. A node with no such children leaves
            // the list empty.
            foreach (XmlNode item in xmlGetChildren(node, "sixml:Receipt"))
            {
                m_Receipt.Add(new Receipt(item));
            }
            
            foreach (XmlNode item in xmlGetChildren(node, "sixml:ReceiptItems"))
            {
                m_ReceiptItems.Add(new ReceiptItems(item));
            }
        }
        public List<Receipt> Receipt
        {
            get { return this.m_Receipt; }
        }

        public List<ReceiptItems> ReceiptItems
        {
            get { return this.m_ReceiptItems; }
        }

        /// <summary>
        /// Receipts are always written before receipt items, whatever order they had in the parsed
        /// XML. An empty list adds no child.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            // Create XML node of class type PrintData
            XmlNode node = new XmlNode("sixml:PrintData");

            // Serialize element Receipt
            foreach (Receipt item in m_Receipt)
            {
                xmlAddChild(node, "sixml:Receipt", item);
            }

            // Serialize element ReceiptItems
            foreach (ReceiptItems item in m_ReceiptItems)
            {
                xmlAddChild(node, "sixml:ReceiptItems", item);
            }
            return node;
        }

    }
}
