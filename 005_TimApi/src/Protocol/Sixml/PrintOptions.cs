namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Options for printing the receipt. Can be used to specify which receipt shall be used and / or used in
    /// addition and where it shall be printed.
    /// </summary>
    public class PrintOptions : SixmlContainer
    {
        /// <summary>
        /// Who should receive the receipt. 0 = card holder, 1 = Merchant.
        /// </summary>
        private string m_Recipient = null;
        /// <summary>
        /// 0 = Xml Version, 1 = Html Version.
        /// </summary>
        private string m_PrintFormat = null;
        /// <summary>
        /// Sets the width of the receipt and is used to some optimizations and allows the
        /// terminal to select the right receipt format.
        /// </summary>
        private long? m_PrintWidth = null;
        /// <summary>
        /// Sets preferred settings for the receipt printing, can be combined by using the
        /// following bits:
        /// 0x01 If this bit is set, a receipt should be printed. 
        /// 0x02 If this bit is set, a second copy of the receipt should be generated.
        /// </summary>
        private long? m_PrintFlags = null;
        /// <summary>
        /// Specifies the version of the WAPLCLASS4 that should be used to print the receipt
        /// Only used, if fall back is necessary
        /// </summary>
        private long? m_ReceiptItemsVersion = null;

        /// <summary>
        /// Every field stays null until it is set. A null field is left out of the XML, so "unset"
        /// and "0" stay distinguishable.
        /// </summary>
        public PrintOptions()
        {
        }

        /// <summary>
        /// Copy constructor (clone).
        /// </summary>
        /// <param name="value">the original object of type PrintOptions</param>
        public PrintOptions(PrintOptions value)
            : base(value)
        {
            // All fields are strings or nullable longs, so a field-by-field copy shares nothing
            // mutable with the source.
            this.m_Recipient = value.m_Recipient;
            this.m_PrintFormat = value.m_PrintFormat;
            this.m_PrintWidth = value.m_PrintWidth;
            this.m_PrintFlags = value.m_PrintFlags;
            this.m_ReceiptItemsVersion = value.m_ReceiptItemsVersion;
        }

        /// <summary>
        /// Deserializes from XML into a proper object.
        /// </summary>
        /// <param name="node">The XmlNode to parse</param>
        public PrintOptions(XmlNode node)
        {
            // Handling of field m_Recipient
            if (xmlHasAttribute(node, "Recipient"))
            {
                // Recipient and PrintFormat are kept as raw strings and are not checked against
                // the documented 0/1 values.
                m_Recipient = xmlGetAttribute(node, "Recipient");
            }
            
            // Handling of field m_PrintFormat
            if (xmlHasAttribute(node, "PrintFormat"))
            {
                m_PrintFormat = xmlGetAttribute(node, "PrintFormat");
            }
            
            // Handling of field m_PrintWidth
            if (xmlHasAttribute(node, "PrintWidth"))
            {
                // A present but empty attribute reads as 0, not null, so PrintWidth="" comes back
                // out as PrintWidth="0". Non-numeric text makes Convert.ToInt64 throw
                // FormatException, and text beyond the long range throws OverflowException.
                m_PrintWidth = (xmlGetAttribute(node, "PrintWidth").Length > 0) ? System.Convert.ToInt64(xmlGetAttribute(node, "PrintWidth")) : 0;
            }
            
            // Handling of field m_PrintFlags
            if (xmlHasAttribute(node, "PrintFlags"))
            {
                // PrintFlags is a bit mask. A value of 3 (0x01 | 0x02) asks for a receipt plus a
                // second copy, and 0 sets neither bit. An empty attribute gives 0 here too.
                m_PrintFlags = (xmlGetAttribute(node, "PrintFlags").Length > 0) ? System.Convert.ToInt64(xmlGetAttribute(node, "PrintFlags")) : 0;
            }
            
            // Handling of field m_ReceiptItemsVersion
            if (xmlHasAttribute(node, "ReceiptItemsVersion"))
            {
                // Same parsing rule: empty gives 0, and malformed text throws.
                m_ReceiptItemsVersion = (xmlGetAttribute(node, "ReceiptItemsVersion").Length > 0) ? System.Convert.ToInt64(xmlGetAttribute(node, "ReceiptItemsVersion")) : 0;
            }
        }
        /// <summary>
        /// Who should receive the receipt. 0 = card holder, 1 = Merchant.
        /// </summary>
        public string Recipient
        {
            get { return this.m_Recipient; }
            set { this.m_Recipient = value; }
        }

        /// <summary>
        /// 0 = Xml Version, 1 = Html Version.
        /// </summary>
        public string PrintFormat
        {
            get { return this.m_PrintFormat; }
            set { this.m_PrintFormat = value; }
        }

        /// <summary>
        /// Sets the width of the receipt and is used to some optimizations and allows the
        /// terminal to select the right receipt format.
        /// </summary>
        public long? PrintWidth
        {
            get { return this.m_PrintWidth; }
            set { this.m_PrintWidth = value; }
        }

        /// <summary>
        /// Sets preferred settings for the receipt printing, can be combined by using the
        /// following bits:
        /// 0x01 If this bit is set, a receipt should be printed. 
        /// 0x02 If this bit is set, a second copy of the receipt should be generated.
        /// </summary>
        public long? PrintFlags
        {
            get { return this.m_PrintFlags; }
            set { this.m_PrintFlags = value; }
        }

        /// <summary>
        /// Specifies the version of the WAPLCLASS4 that should be used to print the receipt
        /// Only used, if fall back is necessary
        /// </summary>
        public long? ReceiptItemsVersion
        {
            get { return this.m_ReceiptItemsVersion; }
            set { this.m_ReceiptItemsVersion = value; }
        }

        /// <summary>
        /// Each attribute is emitted only for a field that is set.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            // Create XML node of class type PrintOptions
            XmlNode node = new XmlNode("sixml:PrintOptions");

            // Serialize attribute Recipient
            if (m_Recipient != null)
            {
                xmlSetAttribute(node, "Recipient", m_Recipient);
            }

            // Serialize attribute PrintFormat
            if (m_PrintFormat != null)
            {
                xmlSetAttribute(node, "PrintFormat", m_PrintFormat);
            }

            // Serialize attribute PrintWidth
            if (m_PrintWidth.HasValue)
            {
                // HasValue separates unset from zero, so a width of 0 is still written.
                xmlSetAttribute(node, "PrintWidth", m_PrintWidth.Value.ToString());
            }

            // Serialize attribute PrintFlags
            if (m_PrintFlags.HasValue)
            {
                xmlSetAttribute(node, "PrintFlags", m_PrintFlags.Value.ToString());
            }

            // Serialize attribute ReceiptItemsVersion
            if (m_ReceiptItemsVersion.HasValue)
            {
                xmlSetAttribute(node, "ReceiptItemsVersion", m_ReceiptItemsVersion.Value.ToString());
            }


            return node;
        }

    }
}
