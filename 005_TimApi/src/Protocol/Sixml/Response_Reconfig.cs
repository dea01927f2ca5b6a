/*
 * Models the admin reconfiguration response: the common header values plus optional print data.
 * Instances come from the default constructor, which presets the Admin group and Reconfig
 * function, from another instance, or from an XML node. The XML constructor reads only the
 * attributes and children present. toXmlNode writes a sixml:Response node back from the same
 * fields, adding the header values as attributes and the print data as a child element whenever
 * they are non-null.
 */
using System;
using System.Xml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{

    public class Response_Reconfig : SixmlMessage
    {
        //Attributes
        private string m_FunctionGroup = null;
        private string m_Function = null;
        /// <summary>
        /// Null if absent; an empty attribute is stored as 0.
        /// </summary>
        private long? m_SequenceNumber = null;
        private long? m_ResultCode = null;
        private System.DateTime? m_TimeStamp = null;
        /// <summary>
        /// Nested structure read from and written to a sixml:PrintData child.
        /// </summary>
        private PrintData m_PrintData = null;
        //Default Constructor
        public Response_Reconfig()
        {
            // Applied only on default construction; the XML constructor leaves the names null if
            // the node omits them.
            this.FunctionGroup = "Admin";
            this.Function = "Reconfig";
        }
        //Cloning Constructor
        public Response_Reconfig(Response_Reconfig value) :base(value)
        {
            // Header fields are strings or nullable value types, so plain assignment gives an
            // independent copy of each.
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_SequenceNumber = value.m_SequenceNumber;
            m_ResultCode = value.m_ResultCode;
            m_TimeStamp = value.m_TimeStamp;
            m_PrintData = new PrintData(value.m_PrintData);
        }
        //Xml Constructor
        public Response_Reconfig(XmlNode node)
        {
            if (xmlHasAttribute(node, "FunctionGroup")){
                m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }
            if (xmlHasAttribute(node, "Function"))
            {
                m_Function = xmlGetAttribute(node, "Function");
            }
            if (xmlHasAttribute(node, "SequenceNumber"))
            {
                // SequenceNumber="9" gives 9, an empty attribute gives 0, and a missing one leaves
                // null; non-numeric text makes Convert.ToInt64 throw.
                m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length>0?Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")):0;
            }
            if (xmlHasAttribute(node, "ResultCode"))
            {
                m_ResultCode = xmlGetAttribute(node, "ResultCode").Length>0?Convert.ToInt64(xmlGetAttribute(node, "ResultCode")):0;
            }
            if (xmlHasAttribute(node, "TimeStamp"))
            {
                // Uses the same pattern as toXmlNode, so read and written timestamps agree.
                m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
            }
            if (xmlHasChild(node, "sixml:PrintData"))
            {
                // Print data is built from the child node by its own constructor; without the
                // child the field stays null.
                m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
            }
        }
        //Property FunctionGroup
        public string FunctionGroup
        {
            get { return m_FunctionGroup; }
            set { m_FunctionGroup = value; }
        }
        //Property Function
        public string Function
        {
            get { return m_Function; }
            set { m_Function = value; }
        }
        //Property SequenceNumber
        public long? SequenceNumber
        {
            get { return m_SequenceNumber; }
            set { m_SequenceNumber = value; }
        }
        //Property ResultCode
        public long? ResultCode
        {
            get { return m_ResultCode; }
            set { m_ResultCode = value; }
        }
        //Property TimeStamp
        public System.DateTime? TimeStamp
        {
            get { return m_TimeStamp; }
            set { m_TimeStamp = value; }
        }
        //Property PrintData
        public PrintData PrintData
        {
            get { return m_PrintData; }
            set { m_PrintData = value; }
        }
        //SixmlMessage.getFunctionGroup
        override public string getFunctionGroup()
        {
            return m_FunctionGroup;
        }
        //SixmlMessage.getFunction
        override public string getFunction()
        {
            return m_Function;
        }
        //SixmlMessage.getSequenceNumber
        override public long? getSequenceNumber()
        {
            // Backed by the SequenceNumber property's field, so the base class sees the same
            // value.
            return m_SequenceNumber;
        }
        //SixmlMessage.toXmlNode
        override public XmlNode toXmlNode()
        {
            XmlNode node = new XmlNode("sixml:Response");
            // The namespace declaration is written on every call.
            xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(node, "FunctionGroup", m_FunctionGroup.ToString());
            }
            if (m_Function != null)
            {
                xmlSetAttribute(node, "Function", m_Function.ToString());
            }
            if (m_SequenceNumber != null)
            {
                xmlSetAttribute(node, "SequenceNumber", m_SequenceNumber.Value.ToString());
            }
            if (m_ResultCode != null)
            {
                xmlSetAttribute(node, "ResultCode", m_ResultCode.Value.ToString());
            }
            if (m_TimeStamp != null)
            {
                xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
            }
            if (m_PrintData != null)
            {
                // Passed as SixmlContainer so the print data is added as a nested child element
                // after all attributes.
                xmlAddChild(node, "sixml:PrintData", (SixmlContainer) m_PrintData);
            }
            return node;
        }
    }
}
