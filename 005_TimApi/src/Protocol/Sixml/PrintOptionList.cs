using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Options for printing the receipt. Can be used to specify which receipt shall be used and / or used in
    /// addition and where it shall be printed.
    /// </summary>
    public class PrintOptionList : SixmlContainer
    {
        /// <summary>
        /// Never null. The getter hands out this live list, so callers add options to it directly.
        /// </summary>
        private List<PrintOptions> m_PrintOptions = new List<PrintOptions>();

        public PrintOptionList()
        {
        }

        /// <summary>
        /// Copy constructor (clone).
        /// </summary>
        /// <param name="value">the original object of type PrintOptionList</param>
        public PrintOptionList(PrintOptionList value)
            : base(value)
        {
            // Deep copy: each option is cloned rather than shared.
            foreach (PrintOptions item in value.m_PrintOptions)
                this.m_PrintOptions.Add(new PrintOptions(item));
        }

        /// <summary>
        /// Deserializes from XML into a proper object.
        /// </summary>
        /// <param name="node">The XmlNode to parse</param>
        public PrintOptionList(XmlNode node)
        {
            // Takes zero or more PrintOptions children and keeps them in document order.
            foreach (XmlNode item in xmlGetChildren(node, "sixml:PrintOptions"))
            {
                m_PrintOptions.Add(new PrintOptions(item));
            }
        }
        public List<PrintOptions> PrintOptions
        {
            get { return this.m_PrintOptions; }
        }
        /// <summary>
        /// An empty list still yields an empty PrintOptionList element.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            // Create XML node of class type PrintOptionList
            XmlNode node = new XmlNode("sixml:PrintOptionList");

            // Serialize element PrintOptions
            foreach (PrintOptions item in m_PrintOptions)
            {
                xmlAddChild(node, "sixml:PrintOptions", item);
            }
            return node;
        }

    }
}
