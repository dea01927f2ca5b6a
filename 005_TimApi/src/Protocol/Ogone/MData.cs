/*
 * Defines data containers that convert between objects and JsonNode trees: refund outputs and
 * results, payment status, payment lookup requests, device, customer, fraud, card, token and
 * payment data. Each class extends OgoneContainer and has three constructors: an empty one, a copy
 * constructor that rebuilds nested containers and shares immutable values, and one that reads
 * fields from a JsonNode through the inherited jsonHasChild and jsonGetChild helpers. Nested
 * containers are read recursively by passing a child node to the nested type's JsonNode
 * constructor. toJsonNode does the reverse and returns a new named node. Optional fields are read
 * only when their key is present and written only when non-null; required fields are read and
 * written without those checks.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography.X509Certificates;
using SOLVEFEN.TimApi.Protocol.Ogone;
namespace SOLVEFEN.TimApi.Protocol.Ogone {
//////////////////////////////////////
public class RefundOutput : OgoneContainer
{
/// <summary>
/// Required field: the JSON constructor reads it without a presence check, and toJsonNode always
/// writes it, even when it is null.
/// </summary>
private AmountOfMoney m_AmountOfMoney = null;
private String m_MerchantParameters = null;
private References m_References = null;
/// <summary>
/// Nullable so that "absent" differs from a real amount of 0; null means the key was missing or
/// never set, and toJsonNode then leaves it out.
/// </summary>
private long? m_AmountPaid = null;
private CardRefundMethodSpecificOutput m_CardRefundMethodSpecificOutput = null;
private RedirectRefundMethodSpecificOutput m_RedirectRefundMethodSpecificOutput = null;
private EWalletRefundMethodSpecificOutput m_EWalletRefundMethodSpecificOutput = null;
private String m_PaymentMethod = null;
public RefundOutput ()
{
}
/// <summary>
/// Builds an independent copy. Each nested container is rebuilt through its own copy constructor,
/// so changing the copy's AmountOfMoney, References or method-specific outputs does not affect the
/// source.
/// </summary>
public RefundOutput (RefundOutput value)
{
// The null check is needed because the nested copy constructors read fields of their argument and
// would fail on null; a missing part stays null in the copy.
if (value.m_AmountOfMoney != null) {
m_AmountOfMoney = new AmountOfMoney(value.m_AmountOfMoney);
} else {
m_AmountOfMoney = null;
}
// Strings are immutable, so sharing the reference gives the same result as a copy.
m_MerchantParameters = value.m_MerchantParameters;
if (value.m_References != null) {
m_References = new References(value.m_References);
} else {
m_References = null;
}
// long? is a value type, so this assignment copies the value, including the null state.
m_AmountPaid = value.m_AmountPaid;
if (value.m_CardRefundMethodSpecificOutput != null) {
m_CardRefundMethodSpecificOutput = new CardRefundMethodSpecificOutput(value.m_CardRefundMethodSpecificOutput);
} else {
m_CardRefundMethodSpecificOutput = null;
}
if (value.m_RedirectRefundMethodSpecificOutput != null) {
m_RedirectRefundMethodSpecificOutput = new RedirectRefundMethodSpecificOutput(value.m_RedirectRefundMethodSpecificOutput);
} else {
m_RedirectRefundMethodSpecificOutput = null;
}
if (value.m_EWalletRefundMethodSpecificOutput != null) {
m_EWalletRefundMethodSpecificOutput = new EWalletRefundMethodSpecificOutput(value.m_EWalletRefundMethodSpecificOutput);
} else {
m_EWalletRefundMethodSpecificOutput = null;
}
m_PaymentMethod = value.m_PaymentMethod;
}
/// <summary>
/// Reads amountOfMoney unconditionally and every other field only when its key exists. Keys that
/// are absent leave the field at its null initializer. For example, a node with only amountOfMoney
/// and paymentMethod leaves References, AmountPaid and all three method-specific outputs null.
/// </summary>
public RefundOutput (JsonNode node)
{
// No jsonHasChild guard here, so the input node is expected to contain amountOfMoney; what happens
// when it is missing depends on jsonGetChild and the AmountOfMoney constructor.
m_AmountOfMoney = new AmountOfMoney(jsonGetChild(node, "amountOfMoney"));
if (jsonHasChild(node, "merchantParameters") == true) {
m_MerchantParameters = (String)jsonGetChild(node, "merchantParameters").getValue();
} 
if (jsonHasChild(node, "references") == true) {
m_References = new References(jsonGetChild(node, "references"));
} 
if (jsonHasChild(node, "amountPaid") == true) {
// This cast unboxes getValue's object, and C# unboxing needs the exact boxed type. The value must
// be a boxed long, because a boxed int would throw InvalidCastException. The result is then
// widened to long?.
m_AmountPaid = (long)jsonGetChild(node, "amountPaid").getValue();
} 
if (jsonHasChild(node, "cardRefundMethodSpecificOutput") == true) {
m_CardRefundMethodSpecificOutput = new CardRefundMethodSpecificOutput(jsonGetChild(node, "cardRefundMethodSpecificOutput"));
} 
if (jsonHasChild(node, "redirectRefundMethodSpecificOutput") == true) {
m_RedirectRefundMethodSpecificOutput = new RedirectRefundMethodSpecificOutput(jsonGetChild(node, "redirectRefundMethodSpecificOutput"));
} 
if (jsonHasChild(node, "eWalletRefundMethodSpecificOutput") == true) {
m_EWalletRefundMethodSpecificOutput = new EWalletRefundMethodSpecificOutput(jsonGetChild(node, "eWalletRefundMethodSpecificOutput"));
} 
if (jsonHasChild(node, "paymentMethod") == true) {
m_PaymentMethod = (String)jsonGetChild(node, "paymentMethod").getValue();
} 
}
//////////////////////////////////////
// AmountOfMoney
//////////////////////////////////////
public AmountOfMoney AmountOfMoney
{
get
{
return (m_AmountOfMoney);
}
set
{
// Stores the caller's reference and makes no copy, so later changes to that AmountOfMoney object
// show through in this instance.
m_AmountOfMoney = value;
}
}
//////////////////////////////////////
// MerchantParameters
//////////////////////////////////////
public String MerchantParameters
{
get
{
return (m_MerchantParameters);
}
set
{
m_MerchantParameters = value;
}
}
//////////////////////////////////////
// References
//////////////////////////////////////
public References References
{
get
{
return (m_References);
}
set
{
m_References = value;
}
}
//////////////////////////////////////
// AmountPaid
//////////////////////////////////////
public long? AmountPaid
{
get
{
return (m_AmountPaid);
}
set
{
m_AmountPaid = value;
}
}
//////////////////////////////////////
// CardRefundMethodSpecificOutput
//////////////////////////////////////
public CardRefundMethodSpecificOutput CardRefundMethodSpecificOutput
{
get
{
return (m_CardRefundMethodSpecificOutput);
}
set
{
m_CardRefundMethodSpecificOutput = value;
}
}
//////////////////////////////////////
// RedirectRefundMethodSpecificOutput
//////////////////////////////////////
public RedirectRefundMethodSpecificOutput RedirectRefundMethodSpecificOutput
{
get
{
return (m_RedirectRefundMethodSpecificOutput);
}
set
{
m_RedirectRefundMethodSpecificOutput = value;
}
}
//////////////////////////////////////
// EWalletRefundMethodSpecificOutput
//////////////////////////////////////
public EWalletRefundMethodSpecificOutput EWalletRefundMethodSpecificOutput
{
get
{
return (m_EWalletRefundMethodSpecificOutput);
}
set
{
m_EWalletRefundMethodSpecificOutput = value;
}
}
//////////////////////////////////////
// PaymentMethod
//////////////////////////////////////
public String PaymentMethod
{
get
{
return (m_PaymentMethod);
}
set
{
m_PaymentMethod = value;
}
}
//////////////////////////////////////
override public JsonNode toJsonNode()
{
// Each optional child is appended only when set. For example, with amountOfMoney set, AmountPaid =
// 500 and everything else null, the node gets two children: amountOfMoney and amountPaid.
JsonNode node = new JsonNode("refundOutput");
// Written without a null check to match the required read in the JSON constructor; a null amount
// is passed on to jsonAddChild as it is.
jsonAddChild(node, "amountOfMoney", m_AmountOfMoney);
if (m_MerchantParameters != null) {
jsonAddChild(node, "merchantParameters", m_MerchantParameters);
}
if (m_References != null) {
jsonAddChild(node, "references", m_References);
}
if (m_AmountPaid != null) {
jsonAddChild(node, "amountPaid", m_AmountPaid);
}
if (m_CardRefundMethodSpecificOutput != null) {
jsonAddChild(node, "cardRefundMethodSpecificOutput", m_CardRefundMethodSpecificOutput);
}
if (m_RedirectRefundMethodSpecificOutput != null) {
jsonAddChild(node, "redirectRefundMethodSpecificOutput", m_RedirectRefundMethodSpecificOutput);
}
if (m_EWalletRefundMethodSpecificOutput != null) {
jsonAddChild(node, "eWalletRefundMethodSpecificOutput", m_EWalletRefundMethodSpecificOutput);
}
if (m_PaymentMethod != null) {
jsonAddChild(node, "paymentMethod", m_PaymentMethod);
}
return (node);
}
}
//////////////////////////////////////
public class AdditionalInfoForRequest : OgoneContainer
{
/// <summary>
/// Both identifiers are required: the JSON constructor reads them without presence checks, and
/// toJsonNode always writes them.
/// </summary>
private String m_MerchantId = null;
private String m_PaymentId = null;
public AdditionalInfoForRequest ()
{
}
public AdditionalInfoForRequest (AdditionalInfoForRequest value)
{
m_MerchantId = value.m_MerchantId;
m_PaymentId = value.m_PaymentId;
}
public AdditionalInfoForRequest (JsonNode node)
{
// jsonGetChild results are used directly, so both keys must be present in the input node; the
// string cast also needs the values to be strings.
m_MerchantId = (String)jsonGetChild(node, "merchantId").getValue();
m_PaymentId = (String)jsonGetChild(node, "paymentId").getValue();
}
//////////////////////////////////////
// MerchantId
//////////////////////////////////////
public String MerchantId
{
get
{
return (m_MerchantId);
}
set
{
m_MerchantId = value;
}
}
//////////////////////////////////////
// PaymentId
//////////////////////////////////////
public String PaymentId
{
get
{
return (m_PaymentId);
}
set
{
m_PaymentId = value;
}
}
//////////////////////////////////////
override public JsonNode toJsonNode()
{
// The root node name starts with a capital letter, unlike the lower-camel names of the other
// containers here. Code that looks the node up by name must use it exactly as written.
JsonNode node = new JsonNode("AdditionalInfoForRequest");
jsonAddChild(node, "merchantId", m_MerchantId);
jsonAddChild(node, "paymentId", m_PaymentId);
return (node);
}
}
//////////////////////////////////////
public class StatusOutput : OgoneContainer
{
/// <summary>
/// Starts as an empty list and has no setter, so the field is never null for an instance built by
/// the empty or copy constructor.
/// </summary>
private List<Errors> m_Errors = new List<Errors>();
private bool? m_IsCancellable = null;
private String m_StatusCategory = null;
private long? m_StatusCode = null;
private String m_StatusCodeChangeDateTime = null;
private bool? m_IsAuthorized = null;
private bool? m_IsRefundable = null;
public StatusOutput ()
{
}
public StatusOutput (StatusOutput value)
{
// Copies element by element and keeps order and count. Null entries are carried over as nulls and
// are not skipped, so a source list of [e1, null] gives [copy of e1, null].
foreach (Errors item in value.m_Errors) {
if (item != null) {
m_Errors.Add(new Errors(item));
} else {
m_Errors.Add(null);
}
}
m_IsCancellable = value.m_IsCancellable;
m_StatusCategory = value.m_StatusCategory;
m_StatusCode = value.m_StatusCode;
m_StatusCodeChangeDateTime = value.m_StatusCodeChangeDateTime;
m_IsAuthorized = value.m_IsAuthorized;
m_IsRefundable = value.m_IsRefundable;
}
public StatusOutput (JsonNode node)
{
// When the key is present, the initial empty list is replaced by a fresh one. When it is absent,
// the field keeps its empty initializer and never becomes null.
if (jsonHasChild(node, "errors") == true) {
m_Errors = new List<Errors>();
// Each child of the errors node becomes one Errors object, in child order; an errors array with
// two entries yields a list of two.
foreach (JsonNode childNode in jsonGetChild(node, "errors").getChildren()) {
m_Errors.Add(new Errors(childNode));
}
} 
if (jsonHasChild(node, "isCancellable") == true) {
// Unboxing cast: the stored value must be a boxed bool, otherwise the cast throws
// InvalidCastException.
m_IsCancellable = (bool)jsonGetChild(node, "isCancellable").getValue();
} 
if (jsonHasChild(node, "statusCategory") == true) {
m_StatusCategory = (String)jsonGetChild(node, "statusCategory").getValue();
} 
if (jsonHasChild(node, "statusCode") == true) {
m_StatusCode = (long)jsonGetChild(node, "statusCode").getValue();
} 
if (jsonHasChild(node, "statusCodeChangeDateTime") == true) {
m_StatusCodeChangeDateTime = (String)jsonGetChild(node, "statusCodeChangeDateTime").getValue();
} 
if (jsonHasChild(node, "isAuthorized") == true) {
m_IsAuthorized = (bool)jsonGetChild(node, "isAuthorized").getValue();
} 
if (jsonHasChild(node, "isRefundable") == true) {
m_IsRefundable = (bool)jsonGetChild(node, "isRefundable").getValue();
} 
}
//////////////////////////////////////
// Errors
//////////////////////////////////////
public List<Errors> Errors
{
get
{
// Returns the live list with no copy, so callers add or remove errors directly on this instance,
// and those changes appear in toJsonNode output.
return (m_Errors);
}
}
//////////////////////////////////////
// IsCancellable
//////////////////////////////////////
public bool? IsCancellable
{
get
{
return (m_IsCancellable);
}
set
{
m_IsCancellable = value;
}
}
//////////////////////////////////////
// StatusCategory
//////////////////////////////////////
public String StatusCategory
{
get
{
return (m_StatusCategory);
}
set
{
m_StatusCategory = value;
}
}
//////////////////////////////////////
// StatusCode
//////////////////////////////////////
public long? StatusCode
{
get
{
return (m_StatusCode);
}
set
{
m_StatusCode = value;
}
}
//////////////////////////////////////
// StatusCodeChangeDateTime
//////////////////////////////////////
public String StatusCodeChangeDateTime
{
get
{
return (m_StatusCodeChangeDateTime);
}
set
{
m_StatusCodeChangeDateTime = value;
}
}
//////////////////////////////////////
// IsAuthorized
//////////////////////////////////////
public bool? IsAuthorized
{
get
{
return (m_IsAuthorized);
}
set
{
m_IsAuthorized = value;
}
}
//////////////////////////////////////
// IsRefundable
//////////////////////////////////////
public bool? IsRefundable
{
get
{
return (m_IsRefundable);
}
set
{
m_IsRefundable = value;
}
}
//////////////////////////////////////
override public JsonNode toJsonNode()
{
JsonNode node = new JsonNode("statusOutput");
// The field starts as a list and has no setter, so this check always passes in the shown code, and
// an errors array is written every time, even when it is empty.
if (m_Errors != null) {
JsonNode arrayNode = new JsonNode("errors");
// Marks the errors node as not a dictionary, so the children added below form a list and not named
// members.
arrayNode.setIsDictionary(false);
foreach (Errors item in m_Errors) {
// Items are appended in list order, so the order of errors in the output follows the order of
// m_Errors.
jsonAddListChild(arrayNode, item);
}
node.getChildren().Add(arrayNode);
}
if (m_IsCancellable != null) {
jsonAddChild(node, "isCancellable", m_IsCancellable);
}
if (m_StatusCategory != null) {
jsonAddChild(node, "statusCategory", m_StatusCategory);
}
if (m_StatusCode != null) {
jsonAddChild(node, "statusCode", m_StatusCode);
}
if (m_StatusCodeChangeDateTime != null) {
jsonAddChild(node, "statusCodeChangeDateTime", m_StatusCodeChangeDateTime);
}
if (m_IsAuthorized != null) {
jsonAddChild(node, "isAuthorized", m_IsAuthorized);
}
if (m_IsRefundable != null) {
jsonAddChild(node, "isRefundable", m_IsRefundable);
}
return (node);
}
}
//////////////////////////////////////
public class RefundResponse : OgoneContainer
{
/// <summary>
/// Same four fields as RefundResult; the two classes differ only in the root name that toJsonNode
/// writes.
/// </summary>
private RefundOutput m_RefundOutput = null;
private String m_Status = null;
private StatusOutput m_StatusOutput = null;
private String m_Id = null;
public RefundResponse ()
{
}
public RefundResponse (RefundResponse value)
{
if (value.m_RefundOutput != null) {
m_RefundOutput = new RefundOutput(value.m_RefundOutput);
} else {
m_RefundOutput = null;
}
m_Status = value.m_Status;
if (value.m_StatusOutput != null) {
m_StatusOutput = new StatusOutput(value.m_StatusOutput);
} else {
m_StatusOutput = null;
}
m_Id = value.m_Id;
}
/// <summary>
/// Every field is optional: each key is read only when present, so an empty node gives an instance
/// with all four fields null.
/// </summary>
public RefundResponse (JsonNode node)
{
if (jsonHasChild(node, "refundOutput") == true) {
m_RefundOutput = new RefundOutput(jsonGetChild(node, "refundOutput"));
} 
if (jsonHasChild(node, "status") == true) {
m_Status = (String)jsonGetChild(node, "status").getValue();
} 
if (jsonHasChild(node, "statusOutput") == true) {
m_StatusOutput = new StatusOutput(jsonGetChild(node, "statusOutput"));
} 
if (jsonHasChild(node, "id") == true) {
m_Id = (String)jsonGetChild(node, "id").getValue();
} 
}
//////////////////////////////////////
// RefundOutput
//////////////////////////////////////
public RefundOutput RefundOutput
{
get
{
return (m_RefundOutput);
}
set
{
m_RefundOutput = value;
}
}
//////////////////////////////////////
// Status
//////////////////////////////////////
public String Status
{
get
{
return (m_Status);
}
set
{
m_Status = value;
}
}
//////////////////////////////////////
// StatusOutput
//////////////////////////////////////
public StatusOutput StatusOutput
{
get
{
return (m_StatusOutput);
}
set
{
m_StatusOutput = value;
}
}
//////////////////////////////////////
// Id
//////////////////////////////////////
public String Id
{
get
{
return (m_Id);
}
set
{
m_Id = value;
}
}
//////////////////////////////////////
override public JsonNode toJsonNode()
{
// Only non-null fields are written, so an instance built from an empty node serializes to a bare
// refundResponse node with no children.
JsonNode node = new JsonNode("refundResponse");
if (m_RefundOutput != null) {
jsonAddChild(node, "refundOutput", m_RefundOutput);
}
if (m_Status != null) {
jsonAddChild(node, "status", m_Status);
}
if (m_StatusOutput != null) {
jsonAddChild(node, "statusOutput", m_StatusOutput);
}
if (m_Id != null) {
jsonAddChild(node, "id", m_Id);
}
return (node);
}
}
//////////////////////////////////////
public class RefundResult : OgoneContainer
{
/// <summary>
/// Same layout and copy, read and write rules as RefundResponse; only the root node name differs.
/// </summary>
private RefundOutput m_RefundOutput = null;
private String m_Status = null;
private StatusOutput m_StatusOutput = null;
private String m_Id = null;
public RefundResult ()
{
}
public RefundResult (RefundResult value)
{
if (value.m_RefundOutput != null) {
m_RefundOutput = new RefundOutput(value.m_RefundOutput);
} else {
m_RefundOutput = null;
}
m_Status = value.m_Status;
if (value.m_StatusOutput != null) {
m_StatusOutput = new StatusOutput(value.m_StatusOutput);
} else {
m_StatusOutput = null;
}
m_Id = value.m_Id;
}
/// <summary>
/// All keys optional; nested refundOutput and statusOutput are parsed through their own JsonNode
/// constructors, which apply their own required/optional rules.
/// </summary>
public RefundResult (JsonNode node)
{
if (jsonHasChild(node, "refundOutput") == true) {
m_RefundOutput = new RefundOutput(jsonGetChild(node, "refundOutput"));
} 
if (jsonHasChild(node, "status") == true) {
m_Status = (String)jsonGetChild(node, "status").getValue();
} 
if (jsonHasChild(node, "statusOutput") == true) {
m_StatusOutput = new StatusOutput(jsonGetChild(node, "statusOutput"));
} 
if (jsonHasChild(node, "id") == true) {
m_Id = (String)jsonGetChild(node, "id").getValue();
} 
}
//////////////////////////////////////
// RefundOutput
//////////////////////////////////////
public RefundOutput RefundOutput
{
get
{
return (m_RefundOutput);
}
set
{
m_RefundOutput = value;
}
}
//////////////////////////////////////
// Status
//////////////////////////////////////
public String Status
{
get
{
return (m_Status);
}
set
{
m_Status = value;
}
}
//////////////////////////////////////
// StatusOutput
//////////////////////////////////////
public StatusOutput StatusOutput
{
get
{
return (m_StatusOutput);
}
set
{
m_StatusOutput = value;
}
}
//////////////////////////////////////
// Id
//////////////////////////////////////
public String Id
{
get
{
return (m_Id);
}
set
{
m_Id = value;
}
}
//////////////////////////////////////
override public JsonNode toJsonNode()
{
// Root node named refundResult; the children and null checks match RefundResponse.
JsonNode node = new JsonNode("refundResult");
if (m_RefundOutput != null) {
jsonAddChild(node, "refundOutput", m_RefundOutput);
}
if (m_Status != null) {
jsonAddChild(node, "status", m_Status);
}
if (m_StatusOutput != null) {
jsonAddChild(node, "statusOutput", m_StatusOutput);
}
if (m_Id != null) {
jsonAddChild(node, "id", m_Id);
}
return (node);
}
}
//////////////////////////////////////
public class GetPaymentRequest : OgoneContainer
{
/// <summary>
/// Same two fields as AdditionalInfoForRequest, with the same required reading; only the root name
/// differs.
/// </summary>
private String m_MerchantId = null;
private String m_PaymentId = null;
public GetPaymentRequest ()
{
}
public GetPaymentRequest (GetPaymentRequest value)
{
m_MerchantId = value.m_MerchantId;
m_PaymentId = value.m_PaymentId;
}
/// <summary>
/// Both keys are read without presence checks, so the input node must contain merchantId and
/// paymentId.
/// </summary>
public GetPaymentRequest (JsonNode node)
{
m_MerchantId = (String)jsonGetChild(node, "merchantId").getValue();
m_PaymentId = (String)jsonGetChild(node, "paymentId").getValue();
}
//////////////////////////////////////
// MerchantId
//////////////////////////////////////
public String MerchantId
{
get
{
return (m_MerchantId);
}
set
{
m_MerchantId = value;
}
}
//////////////////////////////////////
// PaymentId
//////////////////////////////////////
public String PaymentId
{
get
{
return (m_PaymentId);
}
set
{
m_PaymentId = value;
}
}
//////////////////////////////////////
override public JsonNode toJsonNode()
{
// Both ids are always written, null or not, because there is no null check before either
// jsonAddChild call.
JsonNode node = new JsonNode("getPaymentRequest");
jsonAddChild(node, "merchantId", m_MerchantId);
jsonAddChild(node, "paymentId", m_PaymentId);
return (node);
}
}
//////////////////////////////////////
public class Device : OgoneContainer
{
/// <summary>
/// Single required field; the JSON constructor reads it unguarded and toJsonNode always writes it.
/// </summary>
private String m_IpAddressCountryCode = null;
public Device ()
{
}
public Device (Device value)
{
m_IpAddressCountryCode = value.m_IpAddressCountryCode;
}
public Device (JsonNode node)
{
// No jsonHasChild check, so ipAddressCountryCode must be present and hold a string.
m_IpAddressCountryCode = (String)jsonGetChild(node, "ipAddressCountryCode").getValue();
}
//////////////////////////////////////
// IpAddressCountryCode
//////////////////////////////////////
public String IpAddressCountryCode
{
get
{
return (m_IpAddressCountryCode);
}
set
{
m_IpAddressCountryCode = value;
}
}
//////////////////////////////////////
override public JsonNode toJsonNode()
{
JsonNode node = new JsonNode("device");
jsonAddChild(node, "ipAddressCountryCode", m_IpAddressCountryCode);
return (node);
}
}
//////////////////////////////////////
public class HoustedCheckoutSpecificOutput : OgoneContainer
{
/// <summary>
/// Both fields required: they are read without presence checks and always written.
/// </summary>
private String m_HostedCheckoutId = null;
private String m_Variant = null;
public HoustedCheckoutSpecificOutput ()
{
}
public HoustedCheckoutSpecificOutput (HoustedCheckoutSpecificOutput value)
{
m_HostedCheckoutId = value.m_HostedCheckoutId;
m_Variant = value.m_Variant;
}
public HoustedCheckoutSpecificOutput (JsonNode node)
{
// Reads hostedCheckoutId and variant unguarded, so a node missing either key does not go through
// the optional-field path.
m_HostedCheckoutId = (String)jsonGetChild(node, "hostedCheckoutId").getValue();
m_Variant = (String)jsonGetChild(node, "variant").getValue();
}
//////////////////////////////////////
// HostedCheckoutId
//////////////////////////////////////
public String HostedCheckoutId
{
get
{
return (m_HostedCheckoutId);
}
set
{
m_HostedCheckoutId = value;
}
}
//////////////////////////////////////
// Variant
//////////////////////////////////////
public String Variant
{
get
{
return (m_Variant);
}
set
{
m_Variant = value;
}
}
//////////////////////////////////////
override public JsonNode toJsonNode()
{
// The root node name is used exactly as spelled, so readers matching on it must use the same
// spelling.
JsonNode node = new JsonNode("houstedCheckoutSpecificOutput");
jsonAddChild(node, "hostedCheckoutId", m_HostedCheckoutId);
jsonAddChild(node, "variant", m_Variant);
return (node);
}
}
//////////////////////////////////////
public class Customer : OgoneContainer
{
/// <summary>
/// Wraps one Device. The JSON constructor needs a device child, and the copy constructor rebuilds
/// it when it is non-null.
/// </summary>
private Device m_Device = null;
public Customer ()
{
}
public Customer (Customer value)
{
if (value.m_Device != null) {
m_Device = new Device(value.m_Device);
} else {
m_Device = null;
}
}
public Customer (JsonNode node)
{
// The device child is passed straight to the Device constructor, which in turn needs
// ipAddressCountryCode. A customer node therefore has to contain both levels.
m_Device = new Device(jsonGetChild(node, "device"));
}
//////////////////////////////////////
// Device
//////////////////////////////////////
public Device Device
{
get
{
return (m_Device);
}
set
{
m_Device = value;
}
}
//////////////////////////////////////
override public JsonNode toJsonNode()
{
JsonNode node = new JsonNode("customer");
// Always added, even when m_Device is null, matching the required read above.
jsonAddChild(node, "device", m_Device);
return (node);
}
}
//////////////////////////////////////
public class FraudResults : OgoneContainer
{
/// <summary>
/// All three results are optional strings: each is read only when its key exists and written only
/// when non-null.
/// </summary>
private String m_FraudServiceResult = null;
private String m_AvsResult = null;
private String m_CvvResult = null;
public FraudResults ()
{
}
public FraudResults (FraudResults value)
{
m_FraudServiceResult = value.m_FraudServiceResult;
m_AvsResult = value.m_AvsResult;
m_CvvResult = value.m_CvvResult;
}
public FraudResults (JsonNode node)
{
if (jsonHasChild(node, "fraudServiceResult") == true) {
m_FraudServiceResult = (String)jsonGetChild(node, "fraudServiceResult").getValue();
} 
if (jsonHasChild(node, "avsResult") == true) {
m_AvsResult = (String)jsonGetChild(node, "avsResult").getValue();
} 
if (jsonHasChild(node, "cvvResult") == true) {
m_CvvResult = (String)jsonGetChild(node, "cvvResult").getValue();
} 
}
//////////////////////////////////////
// FraudServiceResult
//////////////////////////////////////
public String FraudServiceResult
{
get
{
return (m_FraudServiceResult);
}
set
{
m_FraudServiceResult = value;
}
}
//////////////////////////////////////
// AvsResult
//////////////////////////////////////
public String AvsResult
{
get
{
return (m_AvsResult);
}
set
{
m_AvsResult = value;
}
}
//////////////////////////////////////
// CvvResult
//////////////////////////////////////
public String CvvResult
{
get
{
return (m_CvvResult);
}
set
{
m_CvvResult = value;
}
}
//////////////////////////////////////
override public JsonNode toJsonNode()
{
// A FraudResults holding only cvvResult serializes to a fraudResults node with that single child.
JsonNode node = new JsonNode("fraudResults");
if (m_FraudServiceResult != null) {
jsonAddChild(node, "fraudServiceResult", m_FraudServiceResult);
}
if (m_AvsResult != null) {
jsonAddChild(node, "avsResult", m_AvsResult);
}
if (m_CvvResult != null) {
jsonAddChild(node, "cvvResult", m_CvvResult);
}
return (node);
}
}
//////////////////////////////////////
public class Card : OgoneContainer
{
/// <summary>
/// All four card fields are optional and handled independently, so any subset can be present in
/// input or output.
/// </summary>
private String m_CardNumber = null;
private String m_ExpiryDate = null;
private String m_Bin = null;
private String m_CountryCode = null;
public Card ()
{
}
public Card (Card value)
{
m_CardNumber = value.m_CardNumber;
m_ExpiryDate = value.m_ExpiryDate;
m_Bin = value.m_Bin;
m_CountryCode = value.m_CountryCode;
}
/// <summary>
/// Each key is checked before reading, so a node with only bin and countryCode leaves CardNumber
/// and ExpiryDate null.
/// </summary>
public Card (JsonNode node)
{
if (jsonHasChild(node, "cardNumber") == true) {
m_CardNumber = (String)jsonGetChild(node, "cardNumber").getValue();
} 
if (jsonHasChild(node, "expiryDate") == true) {
m_ExpiryDate = (String)jsonGetChild(node, "expiryDate").getValue();
} 
if (jsonHasChild(node, "bin") == true) {
m_Bin = (String)jsonGetChild(node, "bin").getValue();
} 
if (jsonHasChild(node, "countryCode") == true) {
m_CountryCode = (String)jsonGetChild(node, "countryCode").getValue();
} 
}
//////////////////////////////////////
// CardNumber
//////////////////////////////////////
public String CardNumber
{
get
{
return (m_CardNumber);
}
set
{
m_CardNumber = value;
}
}
//////////////////////////////////////
// ExpiryDate
//////////////////////////////////////
public String ExpiryDate
{
get
{
return (m_ExpiryDate);
}
set
{
m_ExpiryDate = value;
}
}
//////////////////////////////////////
// Bin
//////////////////////////////////////
public String Bin
{
get
{
return (m_Bin);
}
set
{
m_Bin = value;
}
}
//////////////////////////////////////
// CountryCode
//////////////////////////////////////
public String CountryCode
{
get
{
return (m_CountryCode);
}
set
{
m_CountryCode = value;
}
}
//////////////////////////////////////
override public JsonNode toJsonNode()
{
// Children are added in the fixed order cardNumber, expiryDate, bin, countryCode, skipping any
// that are null.
JsonNode node = new JsonNode("card");
if (m_CardNumber != null) {
jsonAddChild(node, "cardNumber", m_CardNumber);
}
if (m_ExpiryDate != null) {
jsonAddChild(node, "expiryDate", m_ExpiryDate);
}
if (m_Bin != null) {
jsonAddChild(node, "bin", m_Bin);
}
if (m_CountryCode != null) {
jsonAddChild(node, "countryCode", m_CountryCode);
}
return (node);
}
}
//////////////////////////////////////
public class ExternalTokenLinked : OgoneContainer
{
/// <summary>
/// The JSON keys for these fields start with capital letters ("ComputedToken", "GeneratedToken"),
/// and both reading and writing use those exact spellings.
/// </summary>
private String m_ComputedToken = null;
private String m_GeneratedToken = null;
public ExternalTokenLinked ()
{
}
public ExternalTokenLinked (ExternalTokenLinked value)
{
m_ComputedToken = value.m_ComputedToken;
m_GeneratedToken = value.m_GeneratedToken;
}
public ExternalTokenLinked (JsonNode node)
{
// The presence check uses the same capitalized key as the read, so a lower-case key in the input
// would not be picked up.
if (jsonHasChild(node, "ComputedToken") == true) {
m_ComputedToken = (String)jsonGetChild(node, "ComputedToken").getValue();
} 
if (jsonHasChild(node, "GeneratedToken") == true) {
m_GeneratedToken = (String)jsonGetChild(node, "GeneratedToken").getValue();
} 
}
//////////////////////////////////////
// ComputedToken
//////////////////////////////////////
public String ComputedToken
{
get
{
return (m_ComputedToken);
}
set
{
m_ComputedToken = value;
}
}
//////////////////////////////////////
// GeneratedToken
//////////////////////////////////////
public String GeneratedToken
{
get
{
return (m_GeneratedToken);
}
set
{
m_GeneratedToken = value;
}
}
//////////////////////////////////////
override public JsonNode toJsonNode()
{
// Writes the same capitalized keys it reads, so an instance survives a toJsonNode and
// JsonNode-constructor round trip unchanged.
JsonNode node = new JsonNode("externalTokenLinked");
if (m_ComputedToken != null) {
jsonAddChild(node, "ComputedToken", m_ComputedToken);
}
if (m_GeneratedToken != null) {
jsonAddChild(node, "GeneratedToken", m_GeneratedToken);
}
return (node);
}
}
//////////////////////////////////////
public class PaymentData : OgoneContainer
{
/// <summary>
/// Both fields are required: read without presence checks and always written.
/// </summary>
private String m_Dpan = null;
private String m_ExpiryDate = null;
public PaymentData ()
{
}
public PaymentData (PaymentData value)
{
m_Dpan = value.m_Dpan;
m_ExpiryDate = value.m_ExpiryDate;
}
public PaymentData (JsonNode node)
{
// Reads dpan and expiryDate directly; the input node must carry both keys with string values.
m_Dpan = (String)jsonGetChild(node, "dpan").getValue();
m_ExpiryDate = (String)jsonGetChild(node, "expiryDate").getValue();
}
//////////////////////////////////////
// Dpan
//////////////////////////////////////
public String Dpan
{
get
{
return (m_Dpan);
}
set
{
m_Dpan = value;
}
}
//////////////////////////////////////
// ExpiryDate
//////////////////////////////////////
public String ExpiryDate
{
get
{
return (m_ExpiryDate);
}
set
{
m_ExpiryDate = value;
}
}
//////////////////////////////////////
override public JsonNode toJsonNode()
{
JsonNode node = new JsonNode("paymentData");
// Written without null checks, so an instance built by the empty constructor still emits both
// keys, with whatever jsonAddChild produces for null.
jsonAddChild(node, "dpan", m_Dpan);
jsonAddChild(node, "expiryDate", m_ExpiryDate);
return (node);
}
}
//////////////////////////////////////
}
