/*
 * Holds the card details of one SIXML CardData element and converts them between object form and
 * XML. The XmlNode constructor reads each attribute or child element that is present, and the copy
 * constructor duplicates another instance. toXmlNode writes back each member that is set, so a
 * null member or an empty list means the item is absent in both directions. Numbers travel as
 * decimal text, byte arrays as hex strings and the expiry date through the MMyy pattern. Nested
 * lists go through their own classes; Language and AdditionalCardData are child-element text, and
 * the other single values are attributes.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Sixml {
/// <summary>
/// --- Documentation <see cref='CardData'/> ---
/// </summary>
public class CardData : SixmlContainer {

        // Members
        private System.Nullable<int> m_PosEntryMode = null;
        /// <summary>
        /// Reference-type members start as null, and toXmlNode treats null as "leave out"; an empty
        /// string is not null, so it is still written as an empty attribute.
        /// </summary>
        private string m_Aid = null;
        private string m_Acc = null;
        /// <summary>
        /// Byte-array members hold decoded bytes; in the XML they appear as hex text, converted by
        /// ConversionHelper in both directions.
        /// </summary>
        private byte[] m_Asrpd = null;
        private string m_Cardholder = null;
        private string m_CardNumber = null;
        private string m_CardNumberPrintable = null;
        private string m_CardNumberPrintableCardholder = null;
        private byte[] m_CardNumberEnc = null;
        /// <summary>
        /// For nullable numbers, null means the attribute is absent, while an attribute that is
        /// present but empty is read as 0, not null.
        /// </summary>
        private System.Nullable<long> m_CardNumberEncKeyIndex = null;
        /// <summary>
        /// Kept as a full DateTime, but read and written only through the MMyy pattern.
        /// </summary>
        private DateTime? m_CardExpiryDate = null;
        private string m_CardProductType = null;
        private string m_BrandName = null;
        private string m_TenderName = null;
        private string m_CardRef = null;
        private System.Nullable<long> m_CardCountryCode = null;
        private System.Nullable<long> m_TerminalCountryCode = null;
        private string m_Uid = null;
        /// <summary>
        /// Created here and never reassigned, and the property has no setter, so callers fill or
        /// clear this same list, which is never null.
        /// </summary>
        private List<CardTrackData> m_CardTrackData = new List<CardTrackData>();
        /// <summary>
        /// Nested element; it stays null when the input has no LoyaltyInformationList child and is
        /// then omitted from the output.
        /// </summary>
        private LoyaltyInformationList m_LoyaltyInformationList = null;
        private string m_AccountType = null;
        private string m_EmvPar = null;
        private string m_TokenPan = null;
        private string m_TokenPanType = null;
        /// <summary>
        /// Carried as the text of a sixml:Language child element rather than as an attribute.
        /// </summary>
        private string m_Language = null;
        private byte[] m_SurrogatePanSecondary = null;
        private string m_ProcessingDisposition = null;
        private System.Nullable<long> m_CardType = null;
        /// <summary>
        /// Carried as the text of a sixml:AdditionalCardData child element, like Language.
        /// </summary>
        private string m_AdditionalCardData = null;
        private CertificatonDataList m_CertificatonDataList = null;

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the default constructor, all members are initialized to null
        /// </summary>
        public CardData() {
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This is the copy-constructor, it creates a deep copy of the passed instance
        /// </summary>
        /// <param name="value">The instance of <c>CardData</c> to initialize from</param>
        public CardData(CardData value) : base(value) {
            // Nullable values and strings are assigned directly; strings are immutable, so sharing
            // them leaves the two instances independent.
            m_PosEntryMode = value.m_PosEntryMode;
            m_Aid = value.m_Aid;
            m_Acc = value.m_Acc;
            // Arrays are assigned by reference, so this instance and value share the same Asrpd
            // bytes, and writing an element through either one is seen by the other. CardNumberEnc
            // and SurrogatePanSecondary are handled the same way.
            m_Asrpd = value.m_Asrpd;
            m_Cardholder = value.m_Cardholder;
            m_CardNumber = value.m_CardNumber;
            m_CardNumberPrintable = value.m_CardNumberPrintable;
            m_CardNumberPrintableCardholder = value.m_CardNumberPrintableCardholder;
            m_CardNumberEnc = value.m_CardNumberEnc;
            m_CardNumberEncKeyIndex = value.m_CardNumberEncKeyIndex;
            m_CardExpiryDate = value.m_CardExpiryDate;
            m_CardProductType = value.m_CardProductType;
            m_BrandName = value.m_BrandName;
            m_TenderName = value.m_TenderName;
            m_CardRef = value.m_CardRef;
            m_CardCountryCode = value.m_CardCountryCode;
            m_TerminalCountryCode = value.m_TerminalCountryCode;
            m_Uid = value.m_Uid;
            // Each track entry is rebuilt through its own copy constructor, so the new list holds
            // separate CardTrackData objects in the same order; an empty source list leaves this
            // list empty.
            foreach(CardTrackData e in value.m_CardTrackData) {
                 m_CardTrackData.Add(new CardTrackData(e));
            }
            // Copied only when present, so a missing list stays null in the copy and stays out of
            // that copy's XML.
            m_LoyaltyInformationList = (value.m_LoyaltyInformationList != null) ? new LoyaltyInformationList(value.m_LoyaltyInformationList) : null;
            m_AccountType = value.m_AccountType;
            m_EmvPar = value.m_EmvPar;
            m_TokenPan = value.m_TokenPan;
            m_TokenPanType = value.m_TokenPanType;
            m_Language = value.m_Language;
            m_SurrogatePanSecondary = value.m_SurrogatePanSecondary;
            m_ProcessingDisposition = value.m_ProcessingDisposition;
            m_CardType = value.m_CardType;
            m_AdditionalCardData = value.m_AdditionalCardData;
            // Same null-preserving copy as for LoyaltyInformationList.
            m_CertificatonDataList = (value.m_CertificatonDataList != null) ? new CertificatonDataList(value.m_CertificatonDataList) : null;
        }

        /// <summary>
        /// --- Documentation Constructor ---
        /// This constructor initializes members according to SIXML file contents in the specified xml-node
        /// </summary>
        /// <param name="node">The xml node containing the "CardData" to initialize from</param>
        public CardData(XmlNode node) {
            // Every member is optional, and a missing attribute leaves its field at the initial
            // null. This constructor does not pass node to a base constructor, so the base part is
            // built by the parameterless one.
            if(xmlHasAttribute(node,"PosEntryMode")) {
                // An empty attribute becomes 0 rather than null; any other text is parsed as a
                // 32-bit integer. Convert.ToInt32 throws FormatException for non-numeric text and
                // OverflowException outside the int range. Example: PosEntryMode="" gives 0, which
                // toXmlNode later writes as "0".
                m_PosEntryMode = (((xmlGetAttribute(node,"PosEntryMode").Length>0)) ? Convert.ToInt32(xmlGetAttribute(node,"PosEntryMode")) : 0);
            }
            if(xmlHasAttribute(node,"Aid")) {
                m_Aid = xmlGetAttribute(node,"Aid");
            }
            if(xmlHasAttribute(node,"Acc")) {
                m_Acc = xmlGetAttribute(node,"Acc");
            }
            if(xmlHasAttribute(node,"Asrpd")) {
                // The hex text is decoded into bytes here; toXmlNode encodes them back with
                // byteToHexString.
                m_Asrpd = ConversionHelper.hexStringToByte(xmlGetAttribute(node,"Asrpd"));
            }
            if(xmlHasAttribute(node,"Cardholder")) {
                m_Cardholder = xmlGetAttribute(node,"Cardholder");
            }
            if(xmlHasAttribute(node,"CardNumber")) {
                m_CardNumber = xmlGetAttribute(node,"CardNumber");
            }
            if(xmlHasAttribute(node,"CardNumberPrintable")) {
                m_CardNumberPrintable = xmlGetAttribute(node,"CardNumberPrintable");
            }
            if(xmlHasAttribute(node,"CardNumberPrintableCardholder")) {
                m_CardNumberPrintableCardholder = xmlGetAttribute(node,"CardNumberPrintableCardholder");
            }
            if(xmlHasAttribute(node,"CardNumberEnc")) {
                m_CardNumberEnc = ConversionHelper.hexStringToByte(xmlGetAttribute(node,"CardNumberEnc"));
            }
            if(xmlHasAttribute(node,"CardNumberEncKeyIndex")) {
                // Parsed as a 64-bit value, with the same empty-means-0 rule; CardCountryCode,
                // TerminalCountryCode and CardType below follow it too.
                m_CardNumberEncKeyIndex = (((xmlGetAttribute(node,"CardNumberEncKeyIndex").Length>0)) ? Convert.ToInt64(xmlGetAttribute(node,"CardNumberEncKeyIndex")) : 0);
            }
            if(xmlHasAttribute(node,"CardExpiryDate")) {
                // The text is interpreted with the MMyy pattern, so the attribute carries only a
                // month and a two-digit year.
                m_CardExpiryDate = GetDTfromString("MMyy", xmlGetAttribute(node,"CardExpiryDate"));
            }
            if(xmlHasAttribute(node,"CardProductType")) {
                m_CardProductType = xmlGetAttribute(node,"CardProductType");
            }
            if(xmlHasAttribute(node,"BrandName")) {
                m_BrandName = xmlGetAttribute(node,"BrandName");
            }
            if(xmlHasAttribute(node,"TenderName")) {
                m_TenderName = xmlGetAttribute(node,"TenderName");
            }
            if(xmlHasAttribute(node,"CardRef")) {
                m_CardRef = xmlGetAttribute(node,"CardRef");
            }
            if(xmlHasAttribute(node,"CardCountryCode")) {
                m_CardCountryCode = (((xmlGetAttribute(node,"CardCountryCode").Length>0)) ? Convert.ToInt64(xmlGetAttribute(node,"CardCountryCode")) : 0);
            }
            if(xmlHasAttribute(node,"TerminalCountryCode")) {
                m_TerminalCountryCode = (((xmlGetAttribute(node,"TerminalCountryCode").Length>0)) ? Convert.ToInt64(xmlGetAttribute(node,"TerminalCountryCode")) : 0);
            }
            if(xmlHasAttribute(node,"Uid")) {
                m_Uid = xmlGetAttribute(node,"Uid");
            }
            // Each sixml:CardTrackData child is parsed and appended in the order xmlGetChildren
            // returns them; with none, the list stays empty.
            foreach(XmlNode e in xmlGetChildren(node,"sixml:CardTrackData")) {
                m_CardTrackData.Add(new CardTrackData(e));
            }
            // Checked first so the nested constructor is handed an existing child node.
            if(xmlHasChild(node,"sixml:LoyaltyInformationList")) {
                m_LoyaltyInformationList = new LoyaltyInformationList(xmlGetChild(node,"sixml:LoyaltyInformationList"));
            }
            if(xmlHasAttribute(node,"AccountType")) {
                m_AccountType = xmlGetAttribute(node,"AccountType");
            }
            if(xmlHasAttribute(node,"EmvPar")) {
                m_EmvPar = xmlGetAttribute(node,"EmvPar");
            }
            if(xmlHasAttribute(node,"TokenPan")) {
                m_TokenPan = xmlGetAttribute(node,"TokenPan");
            }
            if(xmlHasAttribute(node,"TokenPanType")) {
                m_TokenPanType = xmlGetAttribute(node,"TokenPanType");
            }
            if(xmlHasChild(node,"sixml:Language")) {
                // Language comes from the text content of its own child element, not from an
                // attribute of this node.
                m_Language = xmlGetChild(node,"sixml:Language").getTextContent();
            }
            if(xmlHasAttribute(node,"SurrogatePanSecondary")) {
                // Same hex decoding as for Asrpd and CardNumberEnc.
                m_SurrogatePanSecondary = ConversionHelper.hexStringToByte(xmlGetAttribute(node,"SurrogatePanSecondary"));
            }
            if(xmlHasAttribute(node,"ProcessingDisposition")) {
                m_ProcessingDisposition = xmlGetAttribute(node,"ProcessingDisposition");
            }
            if(xmlHasAttribute(node,"CardType")) {
                m_CardType = (((xmlGetAttribute(node,"CardType").Length>0)) ? Convert.ToInt64(xmlGetAttribute(node,"CardType")) : 0);
            }
            if(xmlHasChild(node,"sixml:AdditionalCardData")) {
                // Read from child-element text, matching how toXmlNode writes it.
                m_AdditionalCardData = xmlGetChild(node,"sixml:AdditionalCardData").getTextContent();
            }
            if(xmlHasChild(node,"sixml:CertificatonDataList")) {
                m_CertificatonDataList = new CertificatonDataList(xmlGetChild(node,"sixml:CertificatonDataList"));
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>PosEntryMode</c> member
        /// </summary>
        public System.Nullable<int> PosEntryMode {
            get {
                return m_PosEntryMode;
            }
            // The setter stores any value without range checks, and toXmlNode writes it unchanged
            // as decimal text.
            set {
                m_PosEntryMode = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>Aid</c> member
        /// </summary>
        public string Aid {
            get {
                return m_Aid;
            }
            set {
                m_Aid = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>Acc</c> member
        /// </summary>
        public string Acc {
            get {
                return m_Acc;
            }
            set {
                m_Acc = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>Asrpd</c> member
        /// </summary>
        public byte[] Asrpd {
            // Returns the stored array itself, not a copy, so edits to its elements change this
            // instance and whatever it later serializes.
            get {
                return m_Asrpd;
            }
            set {
                m_Asrpd = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>Cardholder</c> member
        /// </summary>
        public string Cardholder {
            get {
                return m_Cardholder;
            }
            set {
                m_Cardholder = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>CardNumber</c> member
        /// </summary>
        public string CardNumber {
            get {
                return m_CardNumber;
            }
            set {
                m_CardNumber = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>CardNumberPrintable</c> member
        /// </summary>
        public string CardNumberPrintable {
            get {
                return m_CardNumberPrintable;
            }
            set {
                m_CardNumberPrintable = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>CardNumberPrintableCardholder</c> member
        /// </summary>
        public string CardNumberPrintableCardholder {
            get {
                return m_CardNumberPrintableCardholder;
            }
            set {
                m_CardNumberPrintableCardholder = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>CardNumberEnc</c> member
        /// </summary>
        public byte[] CardNumberEnc {
            get {
                return m_CardNumberEnc;
            }
            set {
                m_CardNumberEnc = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>CardNumberEncKeyIndex</c> member
        /// </summary>
        public System.Nullable<long> CardNumberEncKeyIndex {
            get {
                return m_CardNumberEncKeyIndex;
            }
            set {
                m_CardNumberEncKeyIndex = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>CardExpiryDate</c> member
        /// </summary>
        public DateTime? CardExpiryDate {
            get {
                return m_CardExpiryDate;
            }
            // Any DateTime is accepted, but only the parts kept by the MMyy pattern reach the XML.
            set {
                m_CardExpiryDate = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>CardProductType</c> member
        /// </summary>
        public string CardProductType {
            get {
                return m_CardProductType;
            }
            set {
                m_CardProductType = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>BrandName</c> member
        /// </summary>
        public string BrandName {
            get {
                return m_BrandName;
            }
            set {
                m_BrandName = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>TenderName</c> member
        /// </summary>
        public string TenderName {
            get {
                return m_TenderName;
            }
            set {
                m_TenderName = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>CardRef</c> member
        /// </summary>
        public string CardRef {
            get {
                return m_CardRef;
            }
            set {
                m_CardRef = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>CardCountryCode</c> member
        /// </summary>
        public System.Nullable<long> CardCountryCode {
            get {
                return m_CardCountryCode;
            }
            set {
                m_CardCountryCode = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>TerminalCountryCode</c> member
        /// </summary>
        public System.Nullable<long> TerminalCountryCode {
            get {
                return m_TerminalCountryCode;
            }
            set {
                m_TerminalCountryCode = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>Uid</c> member
        /// </summary>
        public string Uid {
            get {
                return m_Uid;
            }
            set {
                m_Uid = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>CardTrackData</c> member
        /// </summary>
        public List<CardTrackData> CardTrackData {
            // Returns the live list; adding or removing entries here changes what toXmlNode
            // writes.
            get {
                return m_CardTrackData;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>LoyaltyInformationList</c> member
        /// </summary>
        public LoyaltyInformationList LoyaltyInformationList {
            get {
                return m_LoyaltyInformationList;
            }
            set {
                // Setting null removes the LoyaltyInformationList element from the output.
                m_LoyaltyInformationList = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>AccountType</c> member
        /// </summary>
        public string AccountType {
            get {
                return m_AccountType;
            }
            set {
                m_AccountType = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>EmvPar</c> member
        /// </summary>
        public string EmvPar {
            get {
                return m_EmvPar;
            }
            set {
                m_EmvPar = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>TokenPan</c> member
        /// </summary>
        public string TokenPan {
            get {
                return m_TokenPan;
            }
            set {
                m_TokenPan = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>TokenPanType</c> member
        /// </summary>
        public string TokenPanType {
            get {
                return m_TokenPanType;
            }
            set {
                m_TokenPanType = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>Language</c> member
        /// </summary>
        public string Language {
            get {
                return m_Language;
            }
            set {
                // Setting null drops the Language child from the output; an empty string still
                // produces the child.
                m_Language = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>SurrogatePanSecondary</c> member
        /// </summary>
        public byte[] SurrogatePanSecondary {
            get {
                return m_SurrogatePanSecondary;
            }
            set {
                m_SurrogatePanSecondary = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>ProcessingDisposition</c> member
        /// </summary>
        public string ProcessingDisposition {
            get {
                return m_ProcessingDisposition;
            }
            set {
                m_ProcessingDisposition = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>CardType</c> member
        /// </summary>
        public System.Nullable<long> CardType {
            get {
                return m_CardType;
            }
            set {
                m_CardType = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>AdditionalCardData</c> member
        /// </summary>
        public string AdditionalCardData {
            get {
                return m_AdditionalCardData;
            }
            set {
                m_AdditionalCardData = value;
            }
        }

        /// <summary>
        /// --- Documentation Property ---
        /// The value of the <c>CertificatonDataList</c> member
        /// </summary>
        public CertificatonDataList CertificatonDataList {
            get {
                return m_CertificatonDataList;
            }
            set {
                m_CertificatonDataList = value;
            }
        }

        /// <summary>
        /// --- Documentation Method ---
        /// Converts the class' member to a new SIXML XML-Node
        /// </summary>
        /// <returns>A new SIXML container</returns>
        public override XmlNode toXmlNode() {
            // Builds a new root node on each call and fills it from the current member values.
            XmlNode node = new XmlNode("sixml:CardData");
            // Each member is written only when it is set: HasValue is checked for numbers and the
            // date, and non-null for strings and arrays.
            if(m_PosEntryMode.HasValue) {
                xmlSetAttribute(node, "PosEntryMode", Convert.ToString(m_PosEntryMode.Value));
            }
            if(m_Aid != null) {
                xmlSetAttribute(node, "Aid", m_Aid);
            }
            if(m_Acc != null) {
                xmlSetAttribute(node, "Acc", m_Acc);
            }
            if(m_Asrpd != null) {
                // Hex-encodes the bytes, the reverse of hexStringToByte in the XmlNode
                // constructor.
                xmlSetAttribute(node, "Asrpd", ConversionHelper.byteToHexString(m_Asrpd));
            }
            if(m_Cardholder != null) {
                xmlSetAttribute(node, "Cardholder", m_Cardholder);
            }
            if(m_CardNumber != null) {
                xmlSetAttribute(node, "CardNumber", m_CardNumber);
            }
            if(m_CardNumberPrintable != null) {
                xmlSetAttribute(node, "CardNumberPrintable", m_CardNumberPrintable);
            }
            if(m_CardNumberPrintableCardholder != null) {
                xmlSetAttribute(node, "CardNumberPrintableCardholder", m_CardNumberPrintableCardholder);
            }
            if(m_CardNumberEnc != null) {
                xmlSetAttribute(node, "CardNumberEnc", ConversionHelper.byteToHexString(m_CardNumberEnc));
            }
            if(m_CardNumberEncKeyIndex.HasValue) {
                // Numbers are written with Convert.ToString, the counterpart of the Convert
                // parsing on input; a 0 that came from an empty attribute is written as "0".
                xmlSetAttribute(node, "CardNumberEncKeyIndex", Convert.ToString(m_CardNumberEncKeyIndex.Value));
            }
            if(m_CardExpiryDate.HasValue) {
                // Written with the same MMyy pattern used when parsing, so a read-then-write pass
                // keeps the attribute in the same form.
                xmlSetAttribute(node, "CardExpiryDate", SetStringfromDT("MMyy", m_CardExpiryDate.Value));
            }
            if(m_CardProductType != null) {
                xmlSetAttribute(node, "CardProductType", m_CardProductType);
            }
            if(m_BrandName != null) {
                xmlSetAttribute(node, "BrandName", m_BrandName);
            }
            if(m_TenderName != null) {
                xmlSetAttribute(node, "TenderName", m_TenderName);
            }
            if(m_CardRef != null) {
                xmlSetAttribute(node, "CardRef", m_CardRef);
            }
            if(m_CardCountryCode.HasValue) {
                xmlSetAttribute(node, "CardCountryCode", Convert.ToString(m_CardCountryCode.Value));
            }
            if(m_TerminalCountryCode.HasValue) {
                xmlSetAttribute(node, "TerminalCountryCode", Convert.ToString(m_TerminalCountryCode.Value));
            }
            if(m_Uid != null) {
                xmlSetAttribute(node, "Uid", m_Uid);
            }
            // Adds one sixml:CardTrackData child per list entry, in list order; an empty list adds
            // none.
            foreach (CardTrackData e in m_CardTrackData) {
                xmlAddChild(node, "sixml:CardTrackData", e);
            }
            if (m_LoyaltyInformationList != null) {
                // Uses the same element name that the XmlNode constructor looks up, so the output
                // reads back into the same member.
                xmlAddChild(node, "sixml:LoyaltyInformationList", m_LoyaltyInformationList);
            }
            if(m_AccountType != null) {
                xmlSetAttribute(node, "AccountType", m_AccountType);
            }
            if(m_EmvPar != null) {
                xmlSetAttribute(node, "EmvPar", m_EmvPar);
            }
            if(m_TokenPan != null) {
                xmlSetAttribute(node, "TokenPan", m_TokenPan);
            }
            if(m_TokenPanType != null) {
                xmlSetAttribute(node, "TokenPanType", m_TokenPanType);
            }
            if (m_Language != null) {
                // Language is written as a child element carrying the string, matching how the
                // XmlNode constructor reads it from child text.
                xmlAddChild(node, "sixml:Language", m_Language);
            }
            if(m_SurrogatePanSecondary != null) {
                xmlSetAttribute(node, "SurrogatePanSecondary", ConversionHelper.byteToHexString(m_SurrogatePanSecondary));
            }
            if(m_ProcessingDisposition != null) {
                xmlSetAttribute(node, "ProcessingDisposition", m_ProcessingDisposition);
            }
            if(m_CardType.HasValue) {
                xmlSetAttribute(node, "CardType", Convert.ToString(m_CardType.Value));
            }
            if (m_AdditionalCardData != null) {
                // Same child-element form as Language, so the text reads back through
                // getTextContent.
                xmlAddChild(node, "sixml:AdditionalCardData", m_AdditionalCardData);
            }
            if (m_CertificatonDataList != null) {
                // Added last; like the other nested members, it is written only when not null.
                xmlAddChild(node, "sixml:CertificatonDataList", m_CertificatonDataList);
            }

            return node;
        } 
}
}
