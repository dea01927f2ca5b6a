/*
 * Represents one PurchaseReservationPhoneAuthorized response of the FinTransaction group, and
 * converts it from and to a sixml:Response XML node. Its members match those of the plain purchase
 * reservation response: common attributes, Amount, AmountDcc, AmountTip, AmountDue,
 * TransactionInformation, CardData, PrintData and two disclaimer strings. When reading, each
 * member is filled only if its attribute or child element exists. Numbers go through
 * Convert.ToInt64 and the timestamp through GetDTfromString. toXmlNode emits the set members in
 * the same order, and the copy constructor builds new nested objects through their copy
 * constructors.
 */
using System;
using System.Xml;
namespace SOLVEFEN.TimApi.Protocol.Sixml{
    public class Response_PurchaseReservationPhoneAuthorized :SixmlMessage{
		  private string m_FunctionGroup = null;
		  private string m_Function = null;
		  /// <summary>
		  /// Null when the attribute was missing, 0 when it was present but empty.
		  /// </summary>
		  private System.Nullable<long> m_SequenceNumber = (System.Nullable<long>) null;
		  /// <summary>
		  /// Same null-versus-zero convention as the sequence number.
		  /// </summary>
		  private System.Nullable<long> m_ResultCode = (System.Nullable<long>) null;
		  /// <summary>
		  /// Written only when it has a value.
		  /// </summary>
		  private System.Nullable<System.DateTime> m_TimeStamp = (System.Nullable<System.DateTime>) null;
		  /// <summary>
		  /// Nested elements, each left null unless the node had the matching sixml child or a
		  /// caller assigned one.
		  /// </summary>
		  private Amount m_Amount = null;
		  private AmountDcc m_AmountDcc = null;
		  /// <summary>
		  /// Tip amount, read and written between the DCC amount and the amount due.
		  /// </summary>
		  private AmountTip m_AmountTip = null;
		  private AmountDue m_AmountDue = null;
		  private TransactionInformation m_TransactionInformation = null;
		  /// <summary>
		  /// Disclaimer texts kept as strings from the elements' text content.
		  /// </summary>
		  private string m_DccDisclaimer = null;
		  private string m_Disclaimer = null;
		  private CardData m_CardData = null;
		  private PrintData m_PrintData = null;
		  /// <summary>
		  /// The Function default names this phone-authorized variant. The XML constructor does not
		  /// apply these defaults.
		  /// </summary>
		  public Response_PurchaseReservationPhoneAuthorized() {
			this.FunctionGroup = "FinTransaction";
			this.Function = "PurchaseReservationPhoneAuthorized";
		  }
		  /// <summary>
		  /// Scalars and strings are assigned directly. Each nested member is passed to its type's
		  /// copy constructor, so the copy has its own instances.
		  /// </summary>
		  public Response_PurchaseReservationPhoneAuthorized(Response_PurchaseReservationPhoneAuthorized value) : base(value) {
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
			this.m_ResultCode = value.m_ResultCode;
			this.m_TimeStamp = value.m_TimeStamp;
			this.m_Amount = new Amount(value.m_Amount);
			this.m_AmountDcc = new AmountDcc(value.m_AmountDcc);
			this.m_AmountTip = new AmountTip(value.m_AmountTip);
			this.m_AmountDue = new AmountDue(value.m_AmountDue);
			this.m_TransactionInformation = new TransactionInformation(value.m_TransactionInformation);
			this.m_DccDisclaimer = value.m_DccDisclaimer;
			this.m_Disclaimer = value.m_Disclaimer;
			this.m_CardData = new CardData(value.m_CardData);
			this.m_PrintData = new PrintData(value.m_PrintData);
		  }
		  /// <summary>
		  /// Parses a sixml:Response node. Every part is optional, and absent parts, FunctionGroup
		  /// and Function included, stay null.
		  /// </summary>
		  public Response_PurchaseReservationPhoneAuthorized(XmlNode node) {
			if (this.xmlHasAttribute(node, "FunctionGroup")) {
			  this.m_FunctionGroup = this.xmlGetAttribute(node, "FunctionGroup");
			}
			if (this.xmlHasAttribute(node, "Function")) {
			  this.m_Function = this.xmlGetAttribute(node, "Function");
			}
			if (this.xmlHasAttribute(node, "SequenceNumber")) {
			  // For example, "99" gives 99 and an empty value gives 0. Text that is not a whole
			  // number, or one too large for a long, makes Convert.ToInt64 throw and ends
			  // construction.
			  this.m_SequenceNumber = (System.Nullable<long>) (this.xmlGetAttribute(node, "SequenceNumber").Length > 0 ? System.Convert.ToInt64(this.xmlGetAttribute(node, "SequenceNumber")) : 0L);
			}
			if (this.xmlHasAttribute(node, "ResultCode")) {
			  // Parsed like the sequence number.
			  this.m_ResultCode = (System.Nullable<long>) (this.xmlGetAttribute(node, "ResultCode").Length > 0 ? System.Convert.ToInt64(this.xmlGetAttribute(node, "ResultCode")) : 0L);
			}
			if (this.xmlHasAttribute(node, "TimeStamp")) {
			  // Uses the pattern string that toXmlNode also uses, so both sides share one layout.
			  this.m_TimeStamp = (System.Nullable<System.DateTime>) this.GetDTfromString("yyyyMMdd'T'HHmmssZ", this.xmlGetAttribute(node, "TimeStamp"));
			}
			if (this.xmlHasChild(node, "sixml:Amount")) {
			  // Each child node is read by the constructor of its own type.
			  this.m_Amount = new Amount(this.xmlGetChild(node, "sixml:Amount"));
			}
			if (this.xmlHasChild(node, "sixml:AmountDcc")) {
			  this.m_AmountDcc = new AmountDcc(this.xmlGetChild(node, "sixml:AmountDcc"));
			}
			if (this.xmlHasChild(node, "sixml:AmountTip")) {
			  this.m_AmountTip = new AmountTip(this.xmlGetChild(node, "sixml:AmountTip"));
			}
			if (this.xmlHasChild(node, "sixml:AmountDue")) {
			  this.m_AmountDue = new AmountDue(this.xmlGetChild(node, "sixml:AmountDue"));
			}
			if (this.xmlHasChild(node, "sixml:TransactionInformation")) {
			  this.m_TransactionInformation = new TransactionInformation(this.xmlGetChild(node, "sixml:TransactionInformation"));
			}
			if (this.xmlHasChild(node, "sixml:DccDisclaimer")) {
			  // Keeps only the element's text content.
			  this.m_DccDisclaimer = this.xmlGetChild(node, "sixml:DccDisclaimer").getTextContent();
			}
			if (this.xmlHasChild(node, "sixml:Disclaimer")) {
			  this.m_Disclaimer = this.xmlGetChild(node, "sixml:Disclaimer").getTextContent();
			}
			if (this.xmlHasChild(node, "sixml:CardData")) {
			  this.m_CardData = new CardData(this.xmlGetChild(node, "sixml:CardData"));
			}
			if (this.xmlHasChild(node, "sixml:PrintData")) {
			  this.m_PrintData = new PrintData(this.xmlGetChild(node, "sixml:PrintData"));
			}
		  }
		  /// <summary>
		  /// Setters store any value unchecked. Null removes the attribute or element from later
		  /// output.
		  /// </summary>
		  public string FunctionGroup {
			get {
			  return this.m_FunctionGroup;
			}
			set {
			  this.m_FunctionGroup = value;
			}
		  }
		  public string Function {
			get {
			  return this.m_Function;
			}
			set {
			  this.m_Function = value;
			}
		  }
		  public System.Nullable<long> SequenceNumber {
			get {
			  return this.m_SequenceNumber;
			}
			set {
			  this.m_SequenceNumber = value;
			}
		  }
		  public System.Nullable<long> ResultCode {
			get {
			  return this.m_ResultCode;
			}
			set {
			  this.m_ResultCode = value;
			}
		  }
		  public System.Nullable<System.DateTime> TimeStamp {
			get {
			  return this.m_TimeStamp;
			}
			set {
			  this.m_TimeStamp = value;
			}
		  }
		  public Amount Amount {
			get {
			  return this.m_Amount;
			}
			set {
			  this.m_Amount = value;
			}
		  }
		  public AmountDcc AmountDcc {
			get {
			  return this.m_AmountDcc;
			}
			set {
			  this.m_AmountDcc = value;
			}
		  }
		  public AmountTip AmountTip {
			get {
			  return this.m_AmountTip;
			}
			set {
			  this.m_AmountTip = value;
			}
		  }
		  public AmountDue AmountDue {
			get {
			  return this.m_AmountDue;
			}
			set {
			  this.m_AmountDue = value;
			}
		  }
		  public TransactionInformation TransactionInformation {
			get {
			  return this.m_TransactionInformation;
			}
			set {
			  this.m_TransactionInformation = value;
			}
		  }
		  public string DccDisclaimer {
			get {
			  return this.m_DccDisclaimer;
			}
			set {
			  this.m_DccDisclaimer = value;
			}
		  }
		  public string Disclaimer {
			get {
			  return this.m_Disclaimer;
			}
			set {
			  this.m_Disclaimer = value;
			}
		  }
		  public CardData CardData {
			get {
			  return this.m_CardData;
			}
			set {
			  this.m_CardData = value;
			}
		  }
		  public PrintData PrintData {
			get {
			  return this.m_PrintData;
			}
			set {
			  this.m_PrintData = value;
			}
		  }
		  /// <summary>
		  /// Return the stored properties to code that handles this object as a SixmlMessage; the
		  /// result is null for a parsed node without these attributes.
		  /// </summary>
		  public override string getFunctionGroup() {
			return this.FunctionGroup;
		  }
		  public override string getFunction() {
			return this.Function;
		  }
		  public override System.Nullable<long> getSequenceNumber(){
			return this.SequenceNumber;
		  }
    /// <summary>
    /// Builds a new node each time: namespace declaration, then attributes, then children in read
    /// order, with null or valueless members left out.
    /// </summary>
    public override XmlNode toXmlNode(){
			XmlNode n = new XmlNode("sixml:Response");
			this.xmlSetAttribute(n, "xmlns:sixml", "http://www.terminal-protocol.example/");
			if (this.FunctionGroup != null) {
			  this.xmlSetAttribute(n, "FunctionGroup", this.FunctionGroup);
			}
			if (this.Function != null) {
			  this.xmlSetAttribute(n, "Function", this.Function);
			}
			if (this.SequenceNumber.HasValue) {
			  // Only a missing value is skipped; 0 is written as "0".
			  this.xmlSetAttribute(n, "SequenceNumber", this.SequenceNumber.Value.ToString());
			}
			if (this.ResultCode.HasValue) {
			  this.xmlSetAttribute(n, "ResultCode", this.ResultCode.Value.ToString());
			}
			if (this.TimeStamp.HasValue) {
			  // The same pattern the XML constructor parses.
			  this.xmlSetAttribute(n, "TimeStamp", this.SetStringfromDT("yyyyMMdd'T'HHmmssZ", this.TimeStamp.Value));
			}
			if (this.Amount != null) {
			  this.xmlAddChild(n, "sixml:Amount", this.Amount);
			}
			if (this.AmountDcc != null) {
			  this.xmlAddChild(n, "sixml:AmountDcc", this.AmountDcc);
			}
			if (this.AmountTip != null) {
			  // Placed between AmountDcc and AmountDue, the same position it has when read.
			  this.xmlAddChild(n, "sixml:AmountTip", this.AmountTip);
			}
			if (this.AmountDue != null) {
			  this.xmlAddChild(n, "sixml:AmountDue", this.AmountDue);
			}
			if (this.TransactionInformation != null) {
			  this.xmlAddChild(n, "sixml:TransactionInformation", this.TransactionInformation);
			}
			if (this.DccDisclaimer != null) {
			  // Only null is checked, so an empty string is still passed on.
			  this.xmlAddChild(n, "sixml:DccDisclaimer", this.DccDisclaimer);
			}
			if (this.Disclaimer != null) {
			  this.xmlAddChild(n, "sixml:Disclaimer", this.Disclaimer);
			}
			if (this.CardData != null) {
			  this.xmlAddChild(n, "sixml:CardData", this.CardData);
			}
			if (this.PrintData != null) {
			  // Print data is the final child before the node is returned.
			  this.xmlAddChild(n, "sixml:PrintData", this.PrintData);
			}
			return n;
		  }
    }
}
