/*
 * Models the status-group hardware information response as a message object that can be built
 * empty, copied, or read from an XML node, and written back as a sixml:Response node. The
 * constructors and properties all write the same private fields, and toXmlNode reads them back, so
 * whatever was parsed or set is what gets serialized. Header values travel as attributes on the
 * response node. The error code and the five nested structures travel as child elements. A field
 * left null is skipped on output, so a parsed message without some part serializes without it too.
 */
using System;
using System.Xml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{

    public class Response_HardwareInformation : SixmlMessage
    {
        //Attributes
        private string m_FunctionGroup = null;
        private string m_Function = null;
        /// <summary>
        /// Stays null when the SequenceNumber attribute is absent, while a present but empty
        /// attribute gives 0, so only null tells a maintainer the value was never sent.
        /// </summary>
        private long? m_SequenceNumber = null;
        private long? m_ResultCode = null;
        private System.DateTime? m_TimeStamp = null;
        /// <summary>
        /// Unlike the other numbers, the error code is read from and written to a child element,
        /// not an attribute.
        /// </summary>
        private long? m_ErrorCode = null;
        /// <summary>
        /// The container fields from here down hold nested sixml structures, each parsed from a
        /// child node by its own XmlNode constructor and written back through xmlAddChild.
        /// </summary>
        private HardwareList m_HardwareList = null;
        private KernelVersionList m_KernelVersionList = null;
        private SettingsList m_SettingsList = null;
        private BatteryInformation m_BatteryInformation = null;
        private StatisticsList m_StatisticsList = null;
        //Default Constructor
        public Response_HardwareInformation()
        {
            // Only this constructor fills in the group and function names; the XML constructor
            // does not run it, so a node lacking those attributes leaves both null.
            this.FunctionGroup = "Status";
            this.Function = "HardwareInformation";
        }
        //Cloning Constructor
        public Response_HardwareInformation(Response_HardwareInformation value) :base(value)
        {
            // Strings, nullable numbers and the nullable timestamp are copied by plain assignment;
            // strings are immutable and the rest are value types, so the copy cannot change the
            // source through them.
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_SequenceNumber = value.m_SequenceNumber;
            m_ResultCode = value.m_ResultCode;
            m_TimeStamp = value.m_TimeStamp;
            m_ErrorCode = value.m_ErrorCode;
            m_HardwareList = new HardwareList(value.m_HardwareList);
            m_KernelVersionList = new KernelVersionList(value.m_KernelVersionList);
            m_SettingsList = new SettingsList(value.m_SettingsList);
            m_BatteryInformation = new BatteryInformation(value.m_BatteryInformation);
            m_StatisticsList = new StatisticsList(value.m_StatisticsList);
        }
        //Xml Constructor
        public Response_HardwareInformation(XmlNode node)
        {
            // Every attribute and child below is read only if present, so anything missing keeps
            // its null initializer rather than a default.
            if (xmlHasAttribute(node, "FunctionGroup")){
                m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }
            if (xmlHasAttribute(node, "Function"))
            {
                m_Function = xmlGetAttribute(node, "Function");
            }
            if (xmlHasAttribute(node, "SequenceNumber"))
            {
                // SequenceNumber="42" gives 42, SequenceNumber="" gives 0, and no attribute leaves
                // null. Text that is not an integer makes Convert.ToInt64 throw FormatException,
                // and a value beyond the long range throws OverflowException, so construction
                // fails instead of skipping the value.
                m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length>0?Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")):0;
            }
            if (xmlHasAttribute(node, "ResultCode"))
            {
                m_ResultCode = xmlGetAttribute(node, "ResultCode").Length>0?Convert.ToInt64(xmlGetAttribute(node, "ResultCode")):0;
            }
            if (xmlHasAttribute(node, "TimeStamp"))
            {
                // Parsed with the same pattern toXmlNode uses for output, so a timestamp read here
                // is written back in the same layout.
                m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
            }
            if (xmlHasChild(node, "sixml:ErrorCode"))
            {
                // Applies the same empty-means-zero rule to the text of the ErrorCode child; the
                // child is looked up twice, once for the length test and once for the conversion.
                m_ErrorCode = xmlGetChild(node, "sixml:ErrorCode").getTextContent().Length>0?Convert.ToInt64(xmlGetChild(node, "sixml:ErrorCode").getTextContent()):0;
            }
            // Which containers end up non-null depends only on which children the node carries;
            // each is parsed independently, so their order in the XML does not matter here.
            if (xmlHasChild(node, "sixml:HardwareList"))
            {
                m_HardwareList = new HardwareList(xmlGetChild(node, "sixml:HardwareList"));
            }
            if (xmlHasChild(node, "sixml:KernelVersionList"))
            {
                m_KernelVersionList = new KernelVersionList(xmlGetChild(node, "sixml:KernelVersionList"));
            }
            if (xmlHasChild(node, "sixml:SettingsList"))
            {
                m_SettingsList = new SettingsList(xmlGetChild(node, "sixml:SettingsList"));
            }
            if (xmlHasChild(node, "sixml:BatteryInformation"))
            {
                m_BatteryInformation = new BatteryInformation(xmlGetChild(node, "sixml:BatteryInformation"));
            }
            if (xmlHasChild(node, "sixml:StatisticsList"))
            {
                m_StatisticsList = new StatisticsList(xmlGetChild(node, "sixml:StatisticsList"));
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
        //Property ErrorCode
        public long? ErrorCode
        {
            get { return m_ErrorCode; }
            set { m_ErrorCode = value; }
        }
        //Property HardwareList
        public HardwareList HardwareList
        {
            get { return m_HardwareList; }
            set { m_HardwareList = value; }
        }
        //Property KernelVersionList
        public KernelVersionList KernelVersionList
        {
            get { return m_KernelVersionList; }
            set { m_KernelVersionList = value; }
        }
        //Property SettingsList
        public SettingsList SettingsList
        {
            get { return m_SettingsList; }
            set { m_SettingsList = value; }
        }
        //Property BatteryInformation
        public BatteryInformation BatteryInformation
        {
            get { return m_BatteryInformation; }
            set { m_BatteryInformation = value; }
        }
        //Property StatisticsList
        public StatisticsList StatisticsList
        {
            get { return m_StatisticsList; }
            set { m_StatisticsList = value; }
        }
        //SixmlMessage.getFunctionGroup
        override public string getFunctionGroup()
        {
            // The SixmlMessage accessors return the same fields as the properties, so a value set
            // through FunctionGroup, Function or SequenceNumber is what the base class reads.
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
            return m_SequenceNumber;
        }
        //SixmlMessage.toXmlNode
        override public XmlNode toXmlNode()
        {
            // A new node is built on each call and nothing is cached, so changes made through the
            // properties after one call show up in the next.
            XmlNode node = new XmlNode("sixml:Response");
            // The namespace declaration for the sixml prefix is written on every call, whatever
            // the other fields hold.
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
                // Nullable numbers are read through .Value only after the null check above, so a
                // message with SequenceNumber 42 gets the attribute "42" and one without it gets
                // no attribute.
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
            if (m_ErrorCode != null)
            {
                // Written as a child element whose text is the number, matching how the XML
                // constructor reads it back.
                xmlAddChild(node, "sixml:ErrorCode", m_ErrorCode.Value.ToString());
            }
            if (m_HardwareList != null)
            {
                // Each container is passed as SixmlContainer, and children are appended in the
                // order of these checks, so output always lists them in this sequence.
                xmlAddChild(node, "sixml:HardwareList", (SixmlContainer) m_HardwareList);
            }
            if (m_KernelVersionList != null)
            {
                xmlAddChild(node, "sixml:KernelVersionList", (SixmlContainer) m_KernelVersionList);
            }
            if (m_SettingsList != null)
            {
                xmlAddChild(node, "sixml:SettingsList", (SixmlContainer) m_SettingsList);
            }
            if (m_BatteryInformation != null)
            {
                xmlAddChild(node, "sixml:BatteryInformation", (SixmlContainer) m_BatteryInformation);
            }
            if (m_StatisticsList != null)
            {
                xmlAddChild(node, "sixml:StatisticsList", (SixmlContainer) m_StatisticsList);
            }
            return node;
        }
    }
}
