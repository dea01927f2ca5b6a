namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// HW or fw infos
    /// </summary>
    public class Hardware : SixmlContainer
    {
        /// <summary>
        /// Hardware identification of the device (DVC)
        /// Product description from the manufacturer
        /// </summary>
        private string m_HardwareType = null;
        /// <summary>
        /// Serial-Number of the device (DVC)
        /// </summary>
        private string m_SerialNumber = null;
        /// <summary>
        /// End of production period
        /// </summary>
        private System.DateTime? m_ProductionDate = null;
        /// <summary>
        /// Product version
        /// </summary>
        private string m_ProductVersion = null;
        /// <summary>
        /// Firmware version
        /// </summary>
        private string m_FirmwareVersion = null;
        /// <summary>
        /// Security Certificate of the device
        /// </summary>
        private string m_SecurityStatus = null;
        /// <summary>
        /// Date of the last cleaning from out SS device cleaning, e.g. to clean a printer
        /// </summary>
        private System.DateTime? m_LastCleaningDate = null;
        /// <summary>
        /// IMEI (e.g. GSM/GPRS modems)
        /// </summary>
        private string m_Imei = null;
        /// <summary>
        /// SIM card (e.g. GSM/GPRS modems)
        /// </summary>
        private string m_Imsi = null;
        /// <summary>
        /// Integrated Circuit Card Identification number (SIM card)
        /// </summary>
        private string m_Iccid = null;
        /// <summary>
        /// HardwareAddress as hexstring
        /// </summary>
        private string m_HardwareAddress = null;
        /// <summary>
        /// Description or personalization of the inserted connection medium, e.g. with the name of the network
        /// operator.
        /// </summary>
        private string m_HardwareDescription = null;

        /// <summary>
        /// Every field starts null, so a new instance serializes to a bare sixml:Hardware element
        /// with no attributes.
        /// </summary>
        public Hardware()
        {
        }

        /// <summary>
        /// Copy constructor (clone).
        /// </summary>
        /// <param name="value">the original object of type HW</param>
        public Hardware(Hardware value)
            : base(value)
        {
            // Every field is a string or a nullable DateTime, and both are immutable. Copying the
            // fields therefore gives a clone that shares no mutable state with the source.
            this.m_HardwareType = value.m_HardwareType;
            this.m_SerialNumber = value.m_SerialNumber;
            this.m_ProductionDate = value.m_ProductionDate;
            this.m_ProductVersion = value.m_ProductVersion;
            this.m_FirmwareVersion = value.m_FirmwareVersion;
            this.m_SecurityStatus = value.m_SecurityStatus;
            this.m_LastCleaningDate = value.m_LastCleaningDate;
            this.m_Imei = value.m_Imei;
            this.m_Imsi = value.m_Imsi;
            this.m_Iccid = value.m_Iccid;
            this.m_HardwareAddress = value.m_HardwareAddress;
            this.m_HardwareDescription = value.m_HardwareDescription;
        }

        /// <summary>
        /// Deserializes from XML into a proper object.
        /// </summary>
        /// <param name="node">The XmlNode to parse</param>
        public Hardware(XmlNode node)
        {
            // Handling of field m_HardwareType
            if (xmlHasAttribute(node, "HardwareType"))
            {
                // Each attribute is read only when present. A missing attribute leaves its field
                // null, and toXmlNode skips null fields, so absent attributes stay absent across a
                // read and write.
                m_HardwareType = xmlGetAttribute(node, "HardwareType");
            }
            
            // Handling of field m_SerialNumber
            if (xmlHasAttribute(node, "SerialNumber"))
            {
                m_SerialNumber = xmlGetAttribute(node, "SerialNumber");
            }
            
            // Handling of field m_ProductionDate
            if (xmlHasAttribute(node, "ProductionDate"))
            {
                // Parsed with the pattern yyyyMMdd: eight digits, four for the year, then two for
                // the month and two for the day. toXmlNode writes with the same pattern, so a
                // change to the pattern has to be made in both places or the value will not read
                // back.
                m_ProductionDate = (System.DateTime?)GetDTfromString("yyyyMMdd", xmlGetAttribute(node, "ProductionDate"));
            }
            
            // Handling of field m_ProductVersion
            if (xmlHasAttribute(node, "ProductVersion"))
            {
                m_ProductVersion = xmlGetAttribute(node, "ProductVersion");
            }
            
            // Handling of field m_FirmwareVersion
            if (xmlHasAttribute(node, "FirmwareVersion"))
            {
                m_FirmwareVersion = xmlGetAttribute(node, "FirmwareVersion");
            }
            
            // Handling of field m_SecurityStatus
            if (xmlHasAttribute(node, "SecurityStatus"))
            {
                m_SecurityStatus = xmlGetAttribute(node, "SecurityStatus");
            }
            
            // Handling of field m_LastCleaningDate
            if (xmlHasAttribute(node, "LastCleaningDate"))
            {
                // Uses the same yyyyMMdd pattern as ProductionDate, and the same pattern is used
                // again when writing. Keep the two in step.
                m_LastCleaningDate = (System.DateTime?)GetDTfromString("yyyyMMdd", xmlGetAttribute(node, "LastCleaningDate"));
            }
            
            // Handling of field m_Imei
            if (xmlHasAttribute(node, "Imei"))
            {
                // Kept as the raw attribute text. No length or digit check is made on Imei, Imsi
                // or Iccid here.
                m_Imei = xmlGetAttribute(node, "Imei");
            }
            
            // Handling of field m_Imsi
            if (xmlHasAttribute(node, "Imsi"))
            {
                m_Imsi = xmlGetAttribute(node, "Imsi");
            }
            
            // Handling of field m_Iccid
            if (xmlHasAttribute(node, "Iccid"))
            {
                m_Iccid = xmlGetAttribute(node, "Iccid");
            }
            
            // Handling of field m_HardwareAddress
            if (xmlHasAttribute(node, "HardwareAddress"))
            {
                // Stored as the hex string it arrives as. It is neither checked nor turned into
                // bytes, unlike the byte array fields of other containers.
                m_HardwareAddress = xmlGetAttribute(node, "HardwareAddress");
            }
            
            // Handling of field m_HardwareDescription
            if (xmlHasAttribute(node, "HardwareDescription"))
            {
                m_HardwareDescription = xmlGetAttribute(node, "HardwareDescription");
            }
        }
        /// <summary>
        /// Hardware identification of the device (DVC)
        /// Product description from the manufacturer
        /// </summary>
        public string HardwareType
        {
            // Setting any of these properties to null removes the matching attribute from the next
            // serialization. An empty string is not null and is written as an empty attribute.
            get { return this.m_HardwareType; }
            set { this.m_HardwareType = value; }
        }

        /// <summary>
        /// Serial-Number of the device (DVC)
        /// </summary>
        public string SerialNumber
        {
            get { return this.m_SerialNumber; }
            set { this.m_SerialNumber = value; }
        }

        /// <summary>
        /// End of production period
        /// </summary>
        public System.DateTime? ProductionDate
        {
            get { return this.m_ProductionDate; }
            set { this.m_ProductionDate = value; }
        }

        /// <summary>
        /// Product version
        /// </summary>
        public string ProductVersion
        {
            get { return this.m_ProductVersion; }
            set { this.m_ProductVersion = value; }
        }

        /// <summary>
        /// Firmware version
        /// </summary>
        public string FirmwareVersion
        {
            get { return this.m_FirmwareVersion; }
            set { this.m_FirmwareVersion = value; }
        }

        /// <summary>
        /// Security Certificate of the device
        /// </summary>
        public string SecurityStatus
        {
            get { return this.m_SecurityStatus; }
            set { this.m_SecurityStatus = value; }
        }

        /// <summary>
        /// Date of the last cleaning from out SS device cleaning, e.g. to clean a printer
        /// </summary>
        public System.DateTime? LastCleaningDate
        {
            get { return this.m_LastCleaningDate; }
            set { this.m_LastCleaningDate = value; }
        }

        /// <summary>
        /// IMEI (e.g. GSM/GPRS modems)
        /// </summary>
        public string Imei
        {
            get { return this.m_Imei; }
            set { this.m_Imei = value; }
        }

        /// <summary>
        /// SIM card (e.g. GSM/GPRS modems)
        /// </summary>
        public string Imsi
        {
            get { return this.m_Imsi; }
            set { this.m_Imsi = value; }
        }

        /// <summary>
        /// Integrated Circuit Card Identification number (SIM card)
        /// </summary>
        public string Iccid
        {
            get { return this.m_Iccid; }
            set { this.m_Iccid = value; }
        }

        /// <summary>
        /// HardwareAddress as hexstring
        /// </summary>
        public string HardwareAddress
        {
            get { return this.m_HardwareAddress; }
            set { this.m_HardwareAddress = value; }
        }

        /// <summary>
        /// Description or personalization of the inserted connection medium, e.g. with the name of the network
        /// operator.
        /// </summary>
        public string HardwareDescription
        {
            get { return this.m_HardwareDescription; }
            set { this.m_HardwareDescription = value; }
        }

        /// <summary>
        /// Writes only the attributes that are set. String fields are tested against null and date
        /// fields with HasValue, so an unset date never reaches SetStringfromDT.
        /// </summary>
        public override XmlNode toXmlNode()
        {
            // Create XML node of class type HW
            XmlNode node = new XmlNode("sixml:Hardware");


            // Serialize attribute HardwareType
            if (m_HardwareType != null)
            {
                xmlSetAttribute(node, "HardwareType", m_HardwareType);
            }

            // Serialize attribute SerialNumber
            if (m_SerialNumber != null)
            {
                xmlSetAttribute(node, "SerialNumber", m_SerialNumber);
            }

            // Serialize attribute ProductionDate
            if (m_ProductionDate.HasValue)
            {
                // Must use the same pattern the XML constructor parses with. Otherwise a
                // serialized date cannot be read back into ProductionDate.
                xmlSetAttribute(node, "ProductionDate", SetStringfromDT("yyyyMMdd", m_ProductionDate.Value));
            }

            // Serialize attribute ProductVersion
            if (m_ProductVersion != null)
            {
                xmlSetAttribute(node, "ProductVersion", m_ProductVersion);
            }

            // Serialize attribute FirmwareVersion
            if (m_FirmwareVersion != null)
            {
                xmlSetAttribute(node, "FirmwareVersion", m_FirmwareVersion);
            }

            // Serialize attribute SecurityStatus
            if (m_SecurityStatus != null)
            {
                xmlSetAttribute(node, "SecurityStatus", m_SecurityStatus);
            }

            // Serialize attribute LastCleaningDate
            if (m_LastCleaningDate.HasValue)
            {
                // Uses the same yyyyMMdd pattern as the constructor's LastCleaningDate parse.
                xmlSetAttribute(node, "LastCleaningDate", SetStringfromDT("yyyyMMdd", m_LastCleaningDate.Value));
            }

            // Serialize attribute Imei
            if (m_Imei != null)
            {
                xmlSetAttribute(node, "Imei", m_Imei);
            }

            // Serialize attribute Imsi
            if (m_Imsi != null)
            {
                xmlSetAttribute(node, "Imsi", m_Imsi);
            }

            // Serialize attribute Iccid
            if (m_Iccid != null)
            {
                xmlSetAttribute(node, "Iccid", m_Iccid);
            }

            // Serialize attribute HardwareAddress
            if (m_HardwareAddress != null)
            {
                xmlSetAttribute(node, "HardwareAddress", m_HardwareAddress);
            }

            // Serialize attribute HardwareDescription
            if (m_HardwareDescription != null)
            {
                xmlSetAttribute(node, "HardwareDescription", m_HardwareDescription);
            }


            return node;
        }

    }
}
