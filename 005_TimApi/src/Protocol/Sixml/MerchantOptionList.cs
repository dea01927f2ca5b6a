using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    public class MerchantOptionList : SixmlContainer
    {
        /// <summary>
        /// Never null after any constructor. The read-only property hands out this same list, so
        /// callers add or remove options on it directly.
        /// </summary>
        private List<MerchantOption> m_MerchantOption = new List<MerchantOption>();

        public MerchantOptionList()
        {
        }

        /// <summary>
        /// Copy constructor (clone).
        /// </summary>
        /// <param name="value">the original object of type MerchantOptionList</param>
        public MerchantOptionList(MerchantOptionList value)
            : base(value)
        {
            // Each item is cloned, so edits to the copy's options don't reach the original.
            foreach (MerchantOption item in value.m_MerchantOption)
                this.m_MerchantOption.Add(new MerchantOption(item));
        }

        /// <summary>
        /// Deserializes from XML into a proper object.
        /// </summary>
        /// <param name="node">The XmlNode to parse</param>
        public MerchantOptionList(XmlNode node)
        {
            // Only sixml:MerchantOption children are read, in document order. With none present
            // the list stays empty.
            foreach (XmlNode item in xmlGetChildren(node, "sixml:MerchantOption"))
            {
                m_MerchantOption.Add(new MerchantOption(item));
            }
        }
        public List<MerchantOption> MerchantOption
        {
            get { return this.m_MerchantOption; }
        }
        public override XmlNode toXmlNode()
        {
            // Create XML node of class type MerchantOptionList
            XmlNode node = new XmlNode("sixml:MerchantOptionList");

            // Serialize element MerchantOption
            foreach (MerchantOption item in m_MerchantOption)
            {
                xmlAddChild(node, "sixml:MerchantOption", item);
            }
            return node;
        }

    }
}
