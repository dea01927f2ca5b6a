using System.Xml;
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Sixml {
/// <summary>
/// --- Documentation <see cref='EcrInfo'/> ---
/// </summary>
public class EcrInfo : SixmlContainer {

        // Members
        private string m_EcrInfoType = null;
        /// <summary>
        /// All members are strings, and null means absent. The XML constructor sets a member only
        /// when its attribute exists, and toXmlNode writes only non-null members, so an absent
        /// attribute stays absent after a read and write.
        /// </summary>
        private string m_EcrInfoName = null;
        private string m_EcrInfoManufacturerName = null;
        private string m_EcrInfoVers = null;
        private string m_EcrInfoSerialNumber = null;
        private string m_EcrInfoArchitecture = null;
        private string m_RemoteIp = null;
        private string m_IntegratorSolution = null;
        private string m_EcrInfoConfiguration = null;

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the default constructor, all members are initialized to null
        /// </summary>
        public EcrInfo() {
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the copy-constructor, it creates a deep copy of the passed instance
        /// </summary>
        /// <param name="value">The instance of <c>EcrInfo</c> to initialize from</param>
        public EcrInfo(EcrInfo value) : base(value) {
            // Strings are immutable, so copying the references gives a copy that cannot be altered
            // through the source instance.
            m_EcrInfoType = value.m_EcrInfoType;
            m_EcrInfoName = value.m_EcrInfoName;
            m_EcrInfoManufacturerName = value.m_EcrInfoManufacturerName;
            m_EcrInfoVers = value.m_EcrInfoVers;
            m_EcrInfoSerialNumber = value.m_EcrInfoSerialNumber;
            m_EcrInfoArchitecture = value.m_EcrInfoArchitecture;
            m_RemoteIp = value.m_RemoteIp;
            m_IntegratorSolution = value.m_IntegratorSolution;
            m_EcrInfoConfiguration = value.m_EcrInfoConfiguration;
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This constructor initializes members according to SIXML file contents in the specified xml-node
        /// </summary>
        /// <param name="node">The xml node containing the "EcrInfo" to initialize from</param>
        public EcrInfo(XmlNode node) {
            // An attribute that is present but empty is stored as "", not null, and is written
            // back as an empty attribute; only a missing attribute stays null. No value is parsed
            // or checked, so RemoteIp, the version and the serial number are kept exactly as the
            // text received, and no input here can make the constructor throw a format error.
            if(xmlHasAttribute(node,"EcrInfoType")) {
                m_EcrInfoType = xmlGetAttribute(node,"EcrInfoType");
            }
            if(xmlHasAttribute(node,"EcrInfoName")) {
                m_EcrInfoName = xmlGetAttribute(node,"EcrInfoName");
            }
            if(xmlHasAttribute(node,"EcrInfoManufacturerName")) {
                m_EcrInfoManufacturerName = xmlGetAttribute(node,"EcrInfoManufacturerName");
            }
            if(xmlHasAttribute(node,"EcrInfoVers")) {
                m_EcrInfoVers = xmlGetAttribute(node,"EcrInfoVers");
            }
            if(xmlHasAttribute(node,"EcrInfoSerialNumber")) {
                m_EcrInfoSerialNumber = xmlGetAttribute(node,"EcrInfoSerialNumber");
            }
            if(xmlHasAttribute(node,"EcrInfoArchitecture")) {
                m_EcrInfoArchitecture = xmlGetAttribute(node,"EcrInfoArchitecture");
            }
            if(xmlHasAttribute(node,"RemoteIp")) {
                m_RemoteIp = xmlGetAttribute(node,"RemoteIp");
            }
            if(xmlHasAttribute(node,"IntegratorSolution")) {
                m_IntegratorSolution = xmlGetAttribute(node,"IntegratorSolution");
            }
            if(xmlHasAttribute(node,"EcrInfoConfiguration")) {
                m_EcrInfoConfiguration = xmlGetAttribute(node,"EcrInfoConfiguration");
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>EcrInfoType</c> member
        /// </summary>
        public string EcrInfoType {
            // Setting any of these properties to null removes the matching attribute from the next
            // toXmlNode output. Setting "" keeps it as an empty attribute.
            get {
                return m_EcrInfoType;
            }
            set {
                m_EcrInfoType = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>EcrInfoName</c> member
        /// </summary>
        public string EcrInfoName {
            get {
                return m_EcrInfoName;
            }
            set {
                m_EcrInfoName = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>EcrInfoManufacturerName</c> member
        /// </summary>
        public string EcrInfoManufacturerName {
            get {
                return m_EcrInfoManufacturerName;
            }
            set {
                m_EcrInfoManufacturerName = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>EcrInfoVers</c> member
        /// </summary>
        public string EcrInfoVers {
            get {
                return m_EcrInfoVers;
            }
            set {
                m_EcrInfoVers = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>EcrInfoSerialNumber</c> member
        /// </summary>
        public string EcrInfoSerialNumber {
            get {
                return m_EcrInfoSerialNumber;
            }
            set {
                m_EcrInfoSerialNumber = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>EcrInfoArchitecture</c> member
        /// </summary>
        public string EcrInfoArchitecture {
            get {
                return m_EcrInfoArchitecture;
            }
            set {
                m_EcrInfoArchitecture = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>RemoteIp</c> member
        /// </summary>
        public string RemoteIp {
            get {
                return m_RemoteIp;
            }
            set {
                m_RemoteIp = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>IntegratorSolution</c> member
        /// </summary>
        public string IntegratorSolution {
            get {
                return m_IntegratorSolution;
            }
            set {
                m_IntegratorSolution = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>EcrInfoConfiguration</c> member
        /// </summary>
        public string EcrInfoConfiguration {
            get {
                return m_EcrInfoConfiguration;
            }
            set {
                m_EcrInfoConfiguration = value;
            }
        }

        /// <summary>
        /// --- Documentation Method ---
        /// Converts the class' member to a new SIXML XML-Node
        /// </summary>
        /// <returns>A new SIXML container</returns>
        public override XmlNode toXmlNode() {
            // Attributes are set in the same order as they are read. XML gives attribute order no
            // meaning, so only the null checks decide what appears. For example, an instance with
            // only EcrInfoName set produces an EcrInfo element with that single attribute.
            XmlNode node = new XmlNode("sixml:EcrInfo");
            if(m_EcrInfoType != null) {
                xmlSetAttribute(node, "EcrInfoType", m_EcrInfoType);
            }
            if(m_EcrInfoName != null) {
                xmlSetAttribute(node, "EcrInfoName", m_EcrInfoName);
            }
            if(m_EcrInfoManufacturerName != null) {
                xmlSetAttribute(node, "EcrInfoManufacturerName", m_EcrInfoManufacturerName);
            }
            if(m_EcrInfoVers != null) {
                xmlSetAttribute(node, "EcrInfoVers", m_EcrInfoVers);
            }
            if(m_EcrInfoSerialNumber != null) {
                xmlSetAttribute(node, "EcrInfoSerialNumber", m_EcrInfoSerialNumber);
            }
            if(m_EcrInfoArchitecture != null) {
                xmlSetAttribute(node, "EcrInfoArchitecture", m_EcrInfoArchitecture);
            }
            if(m_RemoteIp != null) {
                xmlSetAttribute(node, "RemoteIp", m_RemoteIp);
            }
            if(m_IntegratorSolution != null) {
                xmlSetAttribute(node, "IntegratorSolution", m_IntegratorSolution);
            }
            if(m_EcrInfoConfiguration != null) {
                xmlSetAttribute(node, "EcrInfoConfiguration", m_EcrInfoConfiguration);
            }

            return node;
        } 
}
}
