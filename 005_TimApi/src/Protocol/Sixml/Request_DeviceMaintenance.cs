/*
 * Represents a DeviceMaintenance request in the Remote function group and converts it between an
 * object and a sixml:Request XML node. It can be created with the function pair preset, copied
 * field by field, or read from a parsed node. toXmlNode writes it back. The only payload beyond
 * the function pair and sequence number is MaintenanceType, carried as the text of a child
 * element. Every part is optional: it is read only when present and written only when non-null.
 */
using System;
using System.Xml;

namespace  SOLVEFEN.TimApi.Protocol.Sixml
{
    /// <summary>
    /// Request DeviceMaintenance
    /// </summary>
    public class Request_DeviceMaintenance : SixmlMessage
    {
        private string m_FunctionGroup = null; 
        private string m_Function = null; 
        /// <summary>
        /// Nullable so that an absent SequenceNumber can be left out on output; an empty attribute
        /// value reads as 0 instead.
        /// </summary>
        private long? m_SequenceNumber = null; 
        /// <summary>
        /// Stored as plain text, so any string read from the node is kept and written back
        /// unchanged.
        /// </summary>
        private string m_MaintenanceType = null; 

        /// <summary>
        /// Assigns via the property setters so a fresh request is already addressed as
        /// Remote/DeviceMaintenance.
        /// </summary>
        public Request_DeviceMaintenance()
        {
            FunctionGroup = "Remote";
            Function = "DeviceMaintenance";
        }

        /// <summary>
        /// All fields are strings or a nullable number, so copying values is enough and no nested
        /// object needs rebuilding.
        /// </summary>
        public Request_DeviceMaintenance(Request_DeviceMaintenance value) :
            base(value)
        {
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_SequenceNumber = value.m_SequenceNumber;
            m_MaintenanceType = value.m_MaintenanceType;
        }

        /// <summary>
        /// Applies no defaults; a node lacking Function or FunctionGroup leaves those fields null.
        /// </summary>
        public Request_DeviceMaintenance(XmlNode node)
        {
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
                // Example: SequenceNumber="5" gives 5, an empty value gives 0, and no attribute
                // leaves null. Non-numeric or out-of-range text makes Convert.ToInt64 throw.
                m_SequenceNumber = (xmlGetAttribute(node, "SequenceNumber").Length > 0) ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber"))  : 0;
            }
            if (xmlHasChild(node, "sixml:MaintenanceType"))
            {
                // Keeps only the text content of the child element.
                m_MaintenanceType = xmlGetChild(node, "sixml:MaintenanceType").getTextContent();
            }
        }
        public string FunctionGroup
        {
            get
            {
                return this.m_FunctionGroup;
            }
            set
            {
                this.m_FunctionGroup = value;
            }
        }
        public string Function
        {
            get
            {
                return this.m_Function;
            }
            set
            {
                this.m_Function = value;
            }
        }
        public long? SequenceNumber
        {
            get
            {
                return this.m_SequenceNumber;
            }
            set
            {
                this.m_SequenceNumber = value;
            }
        }
        public string MaintenanceType
        {
            get
            {
                return this.m_MaintenanceType;
            }
            set
            {
                this.m_MaintenanceType = value;
            }
        }
        
        public override string getFunctionGroup()
        {
            return this.m_FunctionGroup;
        }
        
        public override string getFunction()
        {
            return this.m_Function;
        }
        /// <summary>
        /// Hands the base class the same nullable value the SequenceNumber property holds.
        /// </summary>
        public override long? getSequenceNumber()
        {
            return this.m_SequenceNumber;
        }
        public override XmlNode toXmlNode()
        {   
            // Root element name is fixed to sixml:Request, independent of the function pair.
            XmlNode node = new XmlNode("sixml:Request");
            xmlSetAttribute(node, "xmlns:sixml", "http://www.paymentvendor.example/");
            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup);
            }
            if (m_Function != null)
            {
                xmlSetAttribute(node, "Function", m_Function);
            }
            // Omitted when null, so a request without a sequence number round-trips without the
            // attribute.
            if (m_SequenceNumber  != null)
            {
                xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString() );
            }
            if (m_MaintenanceType != null)
            {
                // Written back as a child element carrying the string, the same shape the reading
                // constructor expects.
                xmlAddChild(node, "sixml:MaintenanceType", m_MaintenanceType);
            }
            return node;
        }
    }
}
