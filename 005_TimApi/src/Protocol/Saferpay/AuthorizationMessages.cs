using System;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Saferpay
{
 /// <summary>
 /// Both fields are optional. Each is read only when its key is present and written only when
 /// non-null, so an instance with neither set serializes to an empty PendingNotification node.
 /// </summary>
 public class PendingNotification : SaferpayContainer
 {
 /// <summary>
 /// Returns a copy of {@link  PendingNotification}
 /// </summary>
 /// <param name="value"><see cref="PendingNotification"/></param>
 public PendingNotification(PendingNotification value)
 {
 // Plain assignment is enough here because both members are immutable strings. Passing null as
 // value throws NullReferenceException.
 m_MerchantEmail = value.m_MerchantEmail;
 m_NotifyUrl = value.m_NotifyUrl;
 }
 /// <summary>
 /// Returns a new instances of {@link  PendingNotification}
 /// </summary>
 public PendingNotification()
 {
 }
 /// <summary>
 /// Returns a new instance of {@link  PendingNotification}
 /// </summary>
 /// <param name="node"><see cref="JsonNode"/></param>
 public PendingNotification(JsonNode node)
 {
 // When MerchantEmail is absent, the field keeps its null default.
 if (jsonHasChild(node, "MerchantEmail")) {
 m_MerchantEmail = (string)jsonGetChild(node, "MerchantEmail").getValue();
 }
 if (jsonHasChild(node, "NotifyUrl")) {
 m_NotifyUrl = (string)jsonGetChild(node, "NotifyUrl").getValue();
 }
 }
        #region: declaration of the members

        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_MerchantEmail = null;
        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_NotifyUrl = null;
        #endregion


        #region getter and setter

        /// <summary>
        /// Returns the value of member {@link #m_MerchantEmail}
        /// </summary>
        public string MerchantEmail
        {
            get { return m_MerchantEmail; }
            set { m_MerchantEmail = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_NotifyUrl}
        /// </summary>
        public string NotifyUrl
        {
            get { return m_NotifyUrl; }
            set { m_NotifyUrl = value; }
        }
        #endregion


        /// <summary>
        /// Method that returns all members of {@link  PendingNotification} as a JSON node
        /// </summary>
        public override JsonNode toJsonNode()
        {
            // The root node takes the class name, unlike the message classes in this file, which
            // use Request, Response or Message.
            JsonNode node = new JsonNode("PendingNotification");
            // The (object) cast makes this a reference comparison. For a string the result is the
            // same as the string != operator.
            if ((object)m_MerchantEmail!=null) {
                jsonAddChild(node, "MerchantEmail", (object)m_MerchantEmail);
            }
            if ((object)m_NotifyUrl!=null) {
                jsonAddChild(node, "NotifyUrl", (object)m_NotifyUrl);
            }
            return node;
        }
    }
 /// <summary>
 /// Fields read without a presence check and written without a null check are required:
 /// ResponseHeader, Behavior, ErrorName and ErrorMessage. TransactionId, the three Processor fields
 /// and ErrorDetail are optional. Optional fields stay null, or empty for the list, when their key
 /// is absent.
 /// </summary>
 public class Response_Error : SaferpayMessage
 {
 /// <summary>
 /// Returns a copy of {@link  Response_Error}
 /// </summary>
 /// <param name="value"><see cref="Response_Error"/></param>
 public Response_Error(Response_Error value)
 {
 // Nested containers are copied through their own copy constructors, while strings are assigned
 // directly. A null nested member stays null. Passing null as value throws NullReferenceException.
 m_ResponseHeader = value.m_ResponseHeader != null ? new ResponseHeader(value.m_ResponseHeader) : null;
 m_Behavior = value.m_Behavior;
 m_ErrorName = value.m_ErrorName;
 m_ErrorMessage = value.m_ErrorMessage;
 m_TransactionId = value.m_TransactionId;
 // The field initializer has already created an empty m_ErrorDetail when this body runs. The items
 // go into that fresh list owned by the copy, so the source list is not shared. Copying the string
 // references is enough because strings are immutable.
 foreach(string itemErrorDetail in value.m_ErrorDetail ) {
 m_ErrorDetail.Add(itemErrorDetail);
 }
 m_ProcessorName = value.m_ProcessorName;
 m_ProcessorResult = value.m_ProcessorResult;
 m_ProcessorMessage = value.m_ProcessorMessage;
 }
 /// <summary>
 /// Returns a new instances of {@link  Response_Error}
 /// </summary>
 public Response_Error()
 {
 }
 /// <summary>
 /// Returns a new instance of {@link  Response_Error}
 /// </summary>
 /// <param name="node"><see cref="JsonNode"/></param>
 public Response_Error(JsonNode node)
 {
 // The first four reads have no presence check, so those keys must exist. Everything after them is
 // read only when present and otherwise keeps its default.
 m_ResponseHeader = new ResponseHeader(jsonGetChild(node, "ResponseHeader"));
 m_Behavior = (string)jsonGetChild(node, "Behavior").getValue();
 m_ErrorName = (string)jsonGetChild(node, "ErrorName").getValue();
 m_ErrorMessage = (string)jsonGetChild(node, "ErrorMessage").getValue();
 if (jsonHasChild(node, "TransactionId")) {
 m_TransactionId = (string)jsonGetChild(node, "TransactionId").getValue();
 }
 if (jsonHasChild(node, "ErrorDetail")) {
 // This replaces the empty list from the field initializer. When the key is absent, that empty
 // list remains, so ErrorDetail is never null. Each child is cast to string, so a non-string item
 // throws InvalidCastException.
 m_ErrorDetail = new List<string>();
    foreach (JsonNode childNode in jsonGetChild(node, "ErrorDetail").getChildren())
    {
 m_ErrorDetail.Add((string)childNode.getValue());
    }
 }
 if (jsonHasChild(node, "ProcessorName")) {
 m_ProcessorName = (string)jsonGetChild(node, "ProcessorName").getValue();
 }
 if (jsonHasChild(node, "ProcessorResult")) {
 m_ProcessorResult = (string)jsonGetChild(node, "ProcessorResult").getValue();
 }
 if (jsonHasChild(node, "ProcessorMessage")) {
 m_ProcessorMessage = (string)jsonGetChild(node, "ProcessorMessage").getValue();
 }
 }
        #region: declaration of the members

        /// <summary>
        /// A member of type {@link ResponseHeader}{@code }
        /// </summary>
        private ResponseHeader m_ResponseHeader = null;
        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_Behavior = null;
        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_ErrorName = null;
        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_ErrorMessage = null;
        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_TransactionId = null;
        /// <summary>
        /// A list possibly containing zero or more instances of type {@link System#String}{@code }
        /// </summary>
        private List<string> m_ErrorDetail = new List<string>();
        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_ProcessorName = null;
        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_ProcessorResult = null;
        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_ProcessorMessage = null;
        #endregion


        #region getter and setter

        /// <summary>
        /// Returns the value of member {@link #m_ResponseHeader}
        /// </summary>
        public ResponseHeader ResponseHeader
        {
            get { return m_ResponseHeader; }
            set { m_ResponseHeader = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Behavior}
        /// </summary>
        public string Behavior
        {
            get { return m_Behavior; }
            set { m_Behavior = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_ErrorName}
        /// </summary>
        public string ErrorName
        {
            get { return m_ErrorName; }
            set { m_ErrorName = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_ErrorMessage}
        /// </summary>
        public string ErrorMessage
        {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_TransactionId}
        /// </summary>
        public string TransactionId
        {
            get { return m_TransactionId; }
            set { m_TransactionId = value; }
        }
        /// <summary>
        /// Returns the list {@link #m_ErrorDetail}
        /// </summary>
        public List<string> ErrorDetail
        {
            // The property has no setter. Callers change the list in place through the returned
            // reference, and only the node constructor ever swaps the list itself.
            get { return m_ErrorDetail; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_ProcessorName}
        /// </summary>
        public string ProcessorName
        {
            get { return m_ProcessorName; }
            set { m_ProcessorName = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_ProcessorResult}
        /// </summary>
        public string ProcessorResult
        {
            get { return m_ProcessorResult; }
            set { m_ProcessorResult = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_ProcessorMessage}
        /// </summary>
        public string ProcessorMessage
        {
            get { return m_ProcessorMessage; }
            set { m_ProcessorMessage = value; }
        }
        #endregion


        /// <summary>
        /// Method that returns all members of {@link  Response_Error} as a JSON node
        /// </summary>
        public override JsonNode toJsonNode()
        {
            // This root node is named Message, unlike the Response root used by the other response
            // classes in this file.
            JsonNode node = new JsonNode("Message");
            // Required fields are written without null checks, mirroring the unconditional reads
            // in the node constructor. The explicit casts fix the static type passed to
            // jsonAddChild, which decides the overload bound at compile time. Keep them when field
            // types change.
            jsonAddChild(node, "ResponseHeader", (SaferpayContainer)m_ResponseHeader);
            jsonAddChild(node, "Behavior", (object)m_Behavior);
            jsonAddChild(node, "ErrorName", (object)m_ErrorName);
            jsonAddChild(node, "ErrorMessage", (object)m_ErrorMessage);
            if ((object)m_TransactionId!=null) {
                jsonAddChild(node, "TransactionId", (object)m_TransactionId);
            }
            // m_ErrorDetail starts as an empty list and is only ever replaced by another list, so
            // this check always passes. The ErrorDetail group is therefore written even when
            // empty, including when the parsed input had no ErrorDetail key.
            if (null!=m_ErrorDetail) {
                // The group node is built here and appended straight to the children instead of
                // going through jsonAddChild. Items keep list order, and duplicates are kept.
                JsonNode groupNode = new JsonNode("ErrorDetail");
                groupNode.setIsDictionary(false);
                foreach (string  itemErrorDetail in m_ErrorDetail) {
                    jsonAddListChild(groupNode, itemErrorDetail);
                }
                node.getChildren().Add(groupNode);
            }
            if ((object)m_ProcessorName!=null) {
                jsonAddChild(node, "ProcessorName", (object)m_ProcessorName);
            }
            if ((object)m_ProcessorResult!=null) {
                jsonAddChild(node, "ProcessorResult", (object)m_ProcessorResult);
            }
            if ((object)m_ProcessorMessage!=null) {
                jsonAddChild(node, "ProcessorMessage", (object)m_ProcessorMessage);
            }
            return node;
        }
    }
 /// <summary>
 /// Required fields are ResponseHeader, Token, Expiration and RedirectRequired. LiabilityShift and
 /// Redirect are optional. The optional ones are read only when present and written only when set,
 /// so an absent key stays absent on a round trip.
 /// </summary>
 public class Response_Initialize : SaferpayMessage
 {
 /// <summary>
 /// Returns a copy of {@link  Response_Initialize}
 /// </summary>
 /// <param name="value"><see cref="Response_Initialize"/></param>
 public Response_Initialize(Response_Initialize value)
 {
 // The header and Redirect are copied through their copy constructors. Token is an immutable
 // string, and the nullable DateTime and bools are value types, so plain assignment gives an
 // independent copy.
 m_ResponseHeader = value.m_ResponseHeader != null ? new ResponseHeader(value.m_ResponseHeader) : null;
 m_Token = value.m_Token;
 m_Expiration = value.m_Expiration;
 m_LiabilityShift = value.m_LiabilityShift;
 m_RedirectRequired = value.m_RedirectRequired;
 m_Redirect = value.m_Redirect != null ? new Redirect(value.m_Redirect) : null;
 }
 /// <summary>
 /// Returns a new instances of {@link  Response_Initialize}
 /// </summary>
 public Response_Initialize()
 {
 }
 /// <summary>
 /// Returns a new instance of {@link  Response_Initialize}
 /// </summary>
 /// <param name="node"><see cref="JsonNode"/></param>
 public Response_Initialize(JsonNode node)
 {
 m_ResponseHeader = new ResponseHeader(jsonGetChild(node, "ResponseHeader"));
 m_Token = (string)jsonGetChild(node, "Token").getValue();
 // Expiration is read without a presence check, so it is required here. Its pattern string must
 // stay identical to the one in toJsonNode, or a written value would no longer parse back.
 m_Expiration = (DateTime?) GetDTfromString("yyyy-MM-dd'T'HH:mm:ss.SSSXXX", (string)jsonGetChild(node, "Expiration").getValue());
 if (jsonHasChild(node, "LiabilityShift")) {
 // Read only when present, so LiabilityShift stays null for an absent key and toJsonNode then
 // leaves it out again. The (bool) unbox follows the same exact-type rule as RedirectRequired
 // below.
 m_LiabilityShift = (bool?)(bool)jsonGetChild(node, "LiabilityShift").getValue();
 }
 // The inner (bool) cast unboxes the raw value before it is widened to bool?. It throws
 // InvalidCastException when the node holds anything but a boxed bool, and NullReferenceException
 // when it holds null. RedirectRequired has no presence check, unlike LiabilityShift above.
 m_RedirectRequired = (bool?)(bool)jsonGetChild(node, "RedirectRequired").getValue();
 if (jsonHasChild(node, "Redirect")) {
 m_Redirect = new Redirect(jsonGetChild(node, "Redirect"));
 }
 }
        #region: declaration of the members

        /// <summary>
        /// A member of type {@link ResponseHeader}{@code }
        /// </summary>
        private ResponseHeader m_ResponseHeader = null;
        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_Token = null;
        /// <summary>
        /// A member of type {@link System#DateTime}{@code }
        /// </summary>
        private DateTime? m_Expiration = null;
        /// <summary>
        /// A member of type {@link System#Boolean}{@code }
        /// </summary>
        private bool? m_LiabilityShift = null;
        /// <summary>
        /// A member of type {@link System#Boolean}{@code }
        /// </summary>
        private bool? m_RedirectRequired = null;
        /// <summary>
        /// A member of type {@link Redirect}{@code }
        /// </summary>
        private Redirect m_Redirect = null;
        #endregion


        #region getter and setter

        /// <summary>
        /// Returns the value of member {@link #m_ResponseHeader}
        /// </summary>
        public ResponseHeader ResponseHeader
        {
            get { return m_ResponseHeader; }
            set { m_ResponseHeader = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Token}
        /// </summary>
        public string Token
        {
            get { return m_Token; }
            set { m_Token = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Expiration}
        /// </summary>
        public DateTime? Expiration
        {
            get { return m_Expiration; }
            set { m_Expiration = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_LiabilityShift}
        /// </summary>
        public bool? LiabilityShift
        {
            get { return m_LiabilityShift; }
            set { m_LiabilityShift = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_RedirectRequired}
        /// </summary>
        public bool? RedirectRequired
        {
            get { return m_RedirectRequired; }
            set { m_RedirectRequired = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Redirect}
        /// </summary>
        public Redirect Redirect
        {
            get { return m_Redirect; }
            set { m_Redirect = value; }
        }
        #endregion


        /// <summary>
        /// Method that returns all members of {@link  Response_Initialize} as a JSON node
        /// </summary>
        public override JsonNode toJsonNode()
        {
            // The root node is named Response, and required fields follow without null checks.
            JsonNode node = new JsonNode("Response");
            jsonAddChild(node, "ResponseHeader", (SaferpayContainer)m_ResponseHeader);
            jsonAddChild(node, "Token", (object)m_Token);
            // Expiration must hold a value before this is called. .Value on an empty DateTime?
            // throws InvalidOperationException, so a default-constructed instance cannot be
            // serialized until Expiration is set. The pattern string matches the one in the node
            // constructor, so a written value reads back with the same layout.
            jsonAddChild(node, "Expiration", (object)SetStringfromDT("yyyy-MM-dd'T'HH:mm:ss.SSSXXX", m_Expiration.Value));
            // LiabilityShift is written only when it has a value, so an unset flag is omitted
            // rather than written as null. Boxing then gives a plain bool.
            if (m_LiabilityShift.HasValue) {
                jsonAddChild(node, "LiabilityShift", (object)m_LiabilityShift);
            }
            // RedirectRequired is written unconditionally. Boxing the bool? gives a boxed bool, or
            // null when it was never set.
            jsonAddChild(node, "RedirectRequired", (object)m_RedirectRequired);
            if (m_Redirect!=null) {
                jsonAddChild(node, "Redirect", (SaferpayContainer)m_Redirect);
            }
            return node;
        }
    }
 /// <summary>
 /// Required fields are RequestHeader and Token. Condition, VerificationCode and RegisterAlias are
 /// optional. Optional ones stay null when absent and are left out of the node when null.
 /// </summary>
 public class Request_Authorize : SaferpayMessage
 {
 /// <summary>
 /// Returns a copy of {@link  Request_Authorize}
 /// </summary>
 /// <param name="value"><see cref="Request_Authorize"/></param>
 public Request_Authorize(Request_Authorize value)
 {
 // The header and RegisterAlias are copied through their copy constructors, and null members stay
 // null. Strings are assigned directly because they are immutable.
 m_RequestHeader = value.m_RequestHeader != null ? new RequestHeader(value.m_RequestHeader) : null;
 m_Token = value.m_Token;
 m_Condition = value.m_Condition;
 m_VerificationCode = value.m_VerificationCode;
 m_RegisterAlias = value.m_RegisterAlias != null ? new RegisterAlias(value.m_RegisterAlias) : null;
 }
 /// <summary>
 /// Returns a new instances of {@link  Request_Authorize}
 /// </summary>
 public Request_Authorize()
 {
 }
 /// <summary>
 /// Returns a new instance of {@link  Request_Authorize}
 /// </summary>
 /// <param name="node"><see cref="JsonNode"/></param>
 public Request_Authorize(JsonNode node)
 {
 m_RequestHeader = new RequestHeader(jsonGetChild(node, "RequestHeader"));
 m_Token = (string)jsonGetChild(node, "Token").getValue();
 if (jsonHasChild(node, "Condition")) {
 m_Condition = (string)jsonGetChild(node, "Condition").getValue();
 }
 if (jsonHasChild(node, "VerificationCode")) {
 m_VerificationCode = (string)jsonGetChild(node, "VerificationCode").getValue();
 }
 if (jsonHasChild(node, "RegisterAlias")) {
 m_RegisterAlias = new RegisterAlias(jsonGetChild(node, "RegisterAlias"));
 }
 }
        #region: declaration of the members

        /// <summary>
        /// A member of type {@link RequestHeader}{@code }
        /// </summary>
        private RequestHeader m_RequestHeader = null;
        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_Token = null;
        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_Condition = null;
        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_VerificationCode = null;
        /// <summary>
        /// A member of type {@link RegisterAlias}{@code }
        /// </summary>
        private RegisterAlias m_RegisterAlias = null;
        #endregion


        #region getter and setter

        /// <summary>
        /// Returns the value of member {@link #m_RequestHeader}
        /// </summary>
        public RequestHeader RequestHeader
        {
            get { return m_RequestHeader; }
            set { m_RequestHeader = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Token}
        /// </summary>
        public string Token
        {
            get { return m_Token; }
            set { m_Token = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Condition}
        /// </summary>
        public string Condition
        {
            get { return m_Condition; }
            set { m_Condition = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_VerificationCode}
        /// </summary>
        public string VerificationCode
        {
            get { return m_VerificationCode; }
            set { m_VerificationCode = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_RegisterAlias}
        /// </summary>
        public RegisterAlias RegisterAlias
        {
            get { return m_RegisterAlias; }
            set { m_RegisterAlias = value; }
        }
        #endregion


        /// <summary>
        /// Method that returns all members of {@link  Request_Authorize} as a JSON node
        /// </summary>
        public override JsonNode toJsonNode()
        {
            // The root node is named Request. RequestHeader and Token are required and written
            // even when null.
            JsonNode node = new JsonNode("Request");
            jsonAddChild(node, "RequestHeader", (SaferpayContainer)m_RequestHeader);
            jsonAddChild(node, "Token", (object)m_Token);
            if ((object)m_Condition!=null) {
                jsonAddChild(node, "Condition", (object)m_Condition);
            }
            if ((object)m_VerificationCode!=null) {
                jsonAddChild(node, "VerificationCode", (object)m_VerificationCode);
            }
            if (m_RegisterAlias!=null) {
                jsonAddChild(node, "RegisterAlias", (SaferpayContainer)m_RegisterAlias);
            }
            return node;
        }
    }
 /// <summary>
 /// Required fields are RequestHeader, TerminalId, Payment and ReturnUrls. ConfigSet, PaymentMeans,
 /// Payer, Styling and Wallet are optional and stay null when absent. PaymentMethods is an optional
 /// list that is empty, never null, when absent.
 /// </summary>
 public class Request_Initialize : SaferpayMessage
 {
 /// <summary>
 /// Returns a copy of {@link  Request_Initialize}
 /// </summary>
 /// <param name="value"><see cref="Request_Initialize"/></param>
 public Request_Initialize(Request_Initialize value)
 {
 // Each nested container is copied through its own copy constructor, and a null member stays null.
 // ConfigSet and the long? TerminalId are assigned directly.
 m_RequestHeader = value.m_RequestHeader != null ? new RequestHeader(value.m_RequestHeader) : null;
 m_ConfigSet = value.m_ConfigSet;
 m_TerminalId = value.m_TerminalId;
 m_Payment = value.m_Payment != null ? new Payment(value.m_Payment) : null;
 m_PaymentMeans = value.m_PaymentMeans != null ? new PaymentMeans(value.m_PaymentMeans) : null;
 m_Payer = value.m_Payer != null ? new Payer(value.m_Payer) : null;
 m_ReturnUrls = value.m_ReturnUrls != null ? new ReturnUrls(value.m_ReturnUrls) : null;
 m_Styling = value.m_Styling != null ? new Styling(value.m_Styling) : null;
 m_Wallet = value.m_Wallet != null ? new Wallet(value.m_Wallet) : null;
 // The field initializer has already created an empty m_PaymentMethods when this body runs. The
 // copy therefore owns its own list, and the source list is not shared. String items are
 // immutable, so copying the references is enough.
 foreach(string itemPaymentMethods in value.m_PaymentMethods ) {
 m_PaymentMethods.Add(itemPaymentMethods);
 }
 }
 /// <summary>
 /// Returns a new instances of {@link  Request_Initialize}
 /// </summary>
 public Request_Initialize()
 {
 }
 /// <summary>
 /// Returns a new instance of {@link  Request_Initialize}
 /// </summary>
 /// <param name="node"><see cref="JsonNode"/></param>
 public Request_Initialize(JsonNode node)
 {
 // Reads without jsonHasChild mark required keys: RequestHeader, TerminalId, Payment and
 // ReturnUrls. The rest are optional.
 m_RequestHeader = new RequestHeader(jsonGetChild(node, "RequestHeader"));
 if (jsonHasChild(node, "ConfigSet")) {
 m_ConfigSet = (string)jsonGetChild(node, "ConfigSet").getValue();
 }
 // Unboxing to long accepts only a boxed long. A boxed int or double throws InvalidCastException
 // even when the number would fit, so the parser must deliver integers as long. TerminalId is
 // required.
 m_TerminalId = (long?)(long)jsonGetChild(node, "TerminalId").getValue();
 m_Payment = new Payment(jsonGetChild(node, "Payment"));
 if (jsonHasChild(node, "PaymentMeans")) {
 m_PaymentMeans = new PaymentMeans(jsonGetChild(node, "PaymentMeans"));
 }
 if (jsonHasChild(node, "Payer")) {
 m_Payer = new Payer(jsonGetChild(node, "Payer"));
 }
 m_ReturnUrls = new ReturnUrls(jsonGetChild(node, "ReturnUrls"));
 if (jsonHasChild(node, "Styling")) {
 m_Styling = new Styling(jsonGetChild(node, "Styling"));
 }
 if (jsonHasChild(node, "Wallet")) {
 m_Wallet = new Wallet(jsonGetChild(node, "Wallet"));
 }
 if (jsonHasChild(node, "PaymentMethods")) {
 // This replaces the empty list from the field initializer. When the key is absent, the empty list
 // remains, so PaymentMethods is never null. Each child value is cast to string, so a non-string
 // item throws InvalidCastException.
 m_PaymentMethods = new List<string>();
    foreach (JsonNode childNode in jsonGetChild(node, "PaymentMethods").getChildren())
    {
 m_PaymentMethods.Add((string)childNode.getValue());
    }
 }
 }
        #region: declaration of the members

        /// <summary>
        /// A member of type {@link RequestHeader}{@code }
        /// </summary>
        private RequestHeader m_RequestHeader = null;
        /// <summary>
        /// A member of type {@link System#String}{@code }
        /// </summary>
        private string m_ConfigSet = null;
        /// <summary>
        /// A member of type {@link System#Long}{@code }
        /// </summary>
        private long? m_TerminalId = null;
        /// <summary>
        /// A member of type {@link Payment}{@code }
        /// </summary>
        private Payment m_Payment = null;
        /// <summary>
        /// A member of type {@link PaymentMeans}{@code }
        /// </summary>
        private PaymentMeans m_PaymentMeans = null;
        /// <summary>
        /// A member of type {@link Payer}{@code }
        /// </summary>
        private Payer m_Payer = null;
        /// <summary>
        /// A member of type {@link ReturnUrls}{@code }
        /// </summary>
        private ReturnUrls m_ReturnUrls = null;
        /// <summary>
        /// A member of type {@link Styling}{@code }
        /// </summary>
        private Styling m_Styling = null;
        /// <summary>
        /// A member of type {@link Wallet}{@code }
        /// </summary>
        private Wallet m_Wallet = null;
        /// <summary>
        /// A list possibly containing zero or more instances of type {@link System#String}{@code }
        /// </summary>
        private List<string> m_PaymentMethods = new List<string>();
        #endregion


        #region getter and setter

        /// <summary>
        /// Returns the value of member {@link #m_RequestHeader}
        /// </summary>
        public RequestHeader RequestHeader
        {
            get { return m_RequestHeader; }
            set { m_RequestHeader = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_ConfigSet}
        /// </summary>
        public string ConfigSet
        {
            get { return m_ConfigSet; }
            set { m_ConfigSet = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_TerminalId}
        /// </summary>
        public long? TerminalId
        {
            get { return m_TerminalId; }
            set { m_TerminalId = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Payment}
        /// </summary>
        public Payment Payment
        {
            get { return m_Payment; }
            set { m_Payment = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_PaymentMeans}
        /// </summary>
        public PaymentMeans PaymentMeans
        {
            get { return m_PaymentMeans; }
            set { m_PaymentMeans = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Payer}
        /// </summary>
        public Payer Payer
        {
            get { return m_Payer; }
            set { m_Payer = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_ReturnUrls}
        /// </summary>
        public ReturnUrls ReturnUrls
        {
            get { return m_ReturnUrls; }
            set { m_ReturnUrls = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Styling}
        /// </summary>
        public Styling Styling
        {
            get { return m_Styling; }
            set { m_Styling = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Wallet}
        /// </summary>
        public Wallet Wallet
        {
            get { return m_Wallet; }
            set { m_Wallet = value; }
        }
        /// <summary>
        /// Returns the list {@link #m_PaymentMethods}
        /// </summary>
        public List<string> PaymentMethods
        {
            // The property has no setter. Callers change the list in place through the returned
            // reference, and only the node constructor ever swaps the list itself.
            get { return m_PaymentMethods; }
        }
        #endregion


        /// <summary>
        /// Method that returns all members of {@link  Request_Initialize} as a JSON node
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node = new JsonNode("Request");
            // Required containers are written without null checks, in step with the required reads
            // in the node constructor. Optional ones are added only when non-null.
            jsonAddChild(node, "RequestHeader", (SaferpayContainer)m_RequestHeader);
            if ((object)m_ConfigSet!=null) {
                jsonAddChild(node, "ConfigSet", (object)m_ConfigSet);
            }
            // Casting a long? to object yields either a boxed long or null, never a boxed
            // Nullable. jsonAddChild therefore receives a plain number. TerminalId is written even
            // when null, because it is required.
            jsonAddChild(node, "TerminalId", (object)m_TerminalId);
            jsonAddChild(node, "Payment", (SaferpayContainer)m_Payment);
            if (m_PaymentMeans!=null) {
                jsonAddChild(node, "PaymentMeans", (SaferpayContainer)m_PaymentMeans);
            }
            if (m_Payer!=null) {
                jsonAddChild(node, "Payer", (SaferpayContainer)m_Payer);
            }
            jsonAddChild(node, "ReturnUrls", (SaferpayContainer)m_ReturnUrls);
            if (m_Styling!=null) {
                jsonAddChild(node, "Styling", (SaferpayContainer)m_Styling);
            }
            if (m_Wallet!=null) {
                jsonAddChild(node, "Wallet", (SaferpayContainer)m_Wallet);
            }
            // m_PaymentMethods starts as an empty list and is only ever replaced by another list,
            // so this check always passes. The PaymentMethods group is written even when empty,
            // including when the input had no such key.
            if (null!=m_PaymentMethods) {
                // The group node is built here and appended straight to the children. Items keep
                // list order, and duplicates are kept.
                JsonNode groupNode = new JsonNode("PaymentMethods");
                groupNode.setIsDictionary(false);
                foreach (string  itemPaymentMethods in m_PaymentMethods) {
                    jsonAddListChild(groupNode, itemPaymentMethods);
                }
                node.getChildren().Add(groupNode);
            }
            return node;
        }
    }
 /// <summary>
 /// Required fields are ResponseHeader, Transaction and PaymentMeans. Payer, RegistrationResult,
 /// ThreeDs and Dcc are optional, stay null when absent, and are omitted from the node when null.
 /// </summary>
 public class Response_Authorize : SaferpayMessage
 {
 /// <summary>
 /// Returns a copy of {@link  Response_Authorize}
 /// </summary>
 /// <param name="value"><see cref="Response_Authorize"/></param>
 public Response_Authorize(Response_Authorize value)
 {
 // Every member is a nested container copied through its own copy constructor, so the copy shares
 // no container with the source. Null members stay null.
 m_ResponseHeader = value.m_ResponseHeader != null ? new ResponseHeader(value.m_ResponseHeader) : null;
 m_Transaction = value.m_Transaction != null ? new Transaction(value.m_Transaction) : null;
 m_PaymentMeans = value.m_PaymentMeans != null ? new PaymentMeans(value.m_PaymentMeans) : null;
 m_Payer = value.m_Payer != null ? new Payer(value.m_Payer) : null;
 m_RegistrationResult = value.m_RegistrationResult != null ? new RegistrationResult(value.m_RegistrationResult) : null;
 m_ThreeDs = value.m_ThreeDs != null ? new ThreeDs(value.m_ThreeDs) : null;
 m_Dcc = value.m_Dcc != null ? new Dcc(value.m_Dcc) : null;
 }
 /// <summary>
 /// Returns a new instances of {@link  Response_Authorize}
 /// </summary>
 public Response_Authorize()
 {
 }
 /// <summary>
 /// Returns a new instance of {@link  Response_Authorize}
 /// </summary>
 /// <param name="node"><see cref="JsonNode"/></param>
 public Response_Authorize(JsonNode node)
 {
 // ResponseHeader, Transaction and PaymentMeans are read without a presence check, so they are
 // required. The others are read only when present.
 m_ResponseHeader = new ResponseHeader(jsonGetChild(node, "ResponseHeader"));
 m_Transaction = new Transaction(jsonGetChild(node, "Transaction"));
 m_PaymentMeans = new PaymentMeans(jsonGetChild(node, "PaymentMeans"));
 if (jsonHasChild(node, "Payer")) {
 m_Payer = new Payer(jsonGetChild(node, "Payer"));
 }
 if (jsonHasChild(node, "RegistrationResult")) {
 m_RegistrationResult = new RegistrationResult(jsonGetChild(node, "RegistrationResult"));
 }
 if (jsonHasChild(node, "ThreeDs")) {
 m_ThreeDs = new ThreeDs(jsonGetChild(node, "ThreeDs"));
 }
 if (jsonHasChild(node, "Dcc")) {
 m_Dcc = new Dcc(jsonGetChild(node, "Dcc"));
 }
 }
        #region: declaration of the members

        /// <summary>
        /// A member of type {@link ResponseHeader}{@code }
        /// </summary>
        private ResponseHeader m_ResponseHeader = null;
        /// <summary>
        /// A member of type {@link Transaction}{@code }
        /// </summary>
        private Transaction m_Transaction = null;
        /// <summary>
        /// A member of type {@link PaymentMeans}{@code }
        /// </summary>
        private PaymentMeans m_PaymentMeans = null;
        /// <summary>
        /// A member of type {@link Payer}{@code }
        /// </summary>
        private Payer m_Payer = null;
        /// <summary>
        /// A member of type {@link RegistrationResult}{@code }
        /// </summary>
        private RegistrationResult m_RegistrationResult = null;
        /// <summary>
        /// A member of type {@link ThreeDs}{@code }
        /// </summary>
        private ThreeDs m_ThreeDs = null;
        /// <summary>
        /// A member of type {@link Dcc}{@code }
        /// </summary>
        private Dcc m_Dcc = null;
        #endregion


        #region getter and setter

        /// <summary>
        /// Returns the value of member {@link #m_ResponseHeader}
        /// </summary>
        public ResponseHeader ResponseHeader
        {
            get { return m_ResponseHeader; }
            set { m_ResponseHeader = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Transaction}
        /// </summary>
        public Transaction Transaction
        {
            get { return m_Transaction; }
            set { m_Transaction = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_PaymentMeans}
        /// </summary>
        public PaymentMeans PaymentMeans
        {
            get { return m_PaymentMeans; }
            set { m_PaymentMeans = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Payer}
        /// </summary>
        public Payer Payer
        {
            get { return m_Payer; }
            set { m_Payer = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_RegistrationResult}
        /// </summary>
        public RegistrationResult RegistrationResult
        {
            get { return m_RegistrationResult; }
            set { m_RegistrationResult = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_ThreeDs}
        /// </summary>
        public ThreeDs ThreeDs
        {
            get { return m_ThreeDs; }
            set { m_ThreeDs = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Dcc}
        /// </summary>
        public Dcc Dcc
        {
            get { return m_Dcc; }
            set { m_Dcc = value; }
        }
        #endregion


        /// <summary>
        /// Method that returns all members of {@link  Response_Authorize} as a JSON node
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node = new JsonNode("Response");
            jsonAddChild(node, "ResponseHeader", (SaferpayContainer)m_ResponseHeader);
            jsonAddChild(node, "Transaction", (SaferpayContainer)m_Transaction);
            jsonAddChild(node, "PaymentMeans", (SaferpayContainer)m_PaymentMeans);
            if (m_Payer!=null) {
                jsonAddChild(node, "Payer", (SaferpayContainer)m_Payer);
            }
            if (m_RegistrationResult!=null) {
                jsonAddChild(node, "RegistrationResult", (SaferpayContainer)m_RegistrationResult);
            }
            if (m_ThreeDs!=null) {
                jsonAddChild(node, "ThreeDs", (SaferpayContainer)m_ThreeDs);
            }
            if (m_Dcc!=null) {
                jsonAddChild(node, "Dcc", (SaferpayContainer)m_Dcc);
            }
            return node;
        }
    }
 /// <summary>
 /// This has the same layout as Response_Authorize without ThreeDs and Dcc. Required fields are
 /// ResponseHeader, Transaction and PaymentMeans. Payer and RegistrationResult are optional.
 /// </summary>
 public class Response_AuthorizeDirect : SaferpayMessage
 {
 /// <summary>
 /// Returns a copy of {@link  Response_AuthorizeDirect}
 /// </summary>
 /// <param name="value"><see cref="Response_AuthorizeDirect"/></param>
 public Response_AuthorizeDirect(Response_AuthorizeDirect value)
 {
 // Every member is copied through its own copy constructor, and null members stay null. Only the
 // five fields of this class are copied.
 m_ResponseHeader = value.m_ResponseHeader != null ? new ResponseHeader(value.m_ResponseHeader) : null;
 m_Transaction = value.m_Transaction != null ? new Transaction(value.m_Transaction) : null;
 m_PaymentMeans = value.m_PaymentMeans != null ? new PaymentMeans(value.m_PaymentMeans) : null;
 m_Payer = value.m_Payer != null ? new Payer(value.m_Payer) : null;
 m_RegistrationResult = value.m_RegistrationResult != null ? new RegistrationResult(value.m_RegistrationResult) : null;
 }
 /// <summary>
 /// Returns a new instances of {@link  Response_AuthorizeDirect}
 /// </summary>
 public Response_AuthorizeDirect()
 {
 }
 /// <summary>
 /// Returns a new instance of {@link  Response_AuthorizeDirect}
 /// </summary>
 /// <param name="node"><see cref="JsonNode"/></param>
 public Response_AuthorizeDirect(JsonNode node)
 {
 m_ResponseHeader = new ResponseHeader(jsonGetChild(node, "ResponseHeader"));
 m_Transaction = new Transaction(jsonGetChild(node, "Transaction"));
 m_PaymentMeans = new PaymentMeans(jsonGetChild(node, "PaymentMeans"));
 if (jsonHasChild(node, "Payer")) {
 m_Payer = new Payer(jsonGetChild(node, "Payer"));
 }
 if (jsonHasChild(node, "RegistrationResult")) {
 m_RegistrationResult = new RegistrationResult(jsonGetChild(node, "RegistrationResult"));
 }
 }
        #region: declaration of the members

        /// <summary>
        /// A member of type {@link ResponseHeader}{@code }
        /// </summary>
        private ResponseHeader m_ResponseHeader = null;
        /// <summary>
        /// A member of type {@link Transaction}{@code }
        /// </summary>
        private Transaction m_Transaction = null;
        /// <summary>
        /// A member of type {@link PaymentMeans}{@code }
        /// </summary>
        private PaymentMeans m_PaymentMeans = null;
        /// <summary>
        /// A member of type {@link Payer}{@code }
        /// </summary>
        private Payer m_Payer = null;
        /// <summary>
        /// A member of type {@link RegistrationResult}{@code }
        /// </summary>
        private RegistrationResult m_RegistrationResult = null;
        #endregion


        #region getter and setter

        /// <summary>
        /// Returns the value of member {@link #m_ResponseHeader}
        /// </summary>
        public ResponseHeader ResponseHeader
        {
            get { return m_ResponseHeader; }
            set { m_ResponseHeader = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Transaction}
        /// </summary>
        public Transaction Transaction
        {
            get { return m_Transaction; }
            set { m_Transaction = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_PaymentMeans}
        /// </summary>
        public PaymentMeans PaymentMeans
        {
            get { return m_PaymentMeans; }
            set { m_PaymentMeans = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Payer}
        /// </summary>
        public Payer Payer
        {
            get { return m_Payer; }
            set { m_Payer = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_RegistrationResult}
        /// </summary>
        public RegistrationResult RegistrationResult
        {
            get { return m_RegistrationResult; }
            set { m_RegistrationResult = value; }
        }
        #endregion


        /// <summary>
        /// Method that returns all members of {@link  Response_AuthorizeDirect} as a JSON node
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node = new JsonNode("Response");
            jsonAddChild(node, "ResponseHeader", (SaferpayContainer)m_ResponseHeader);
            jsonAddChild(node, "Transaction", (SaferpayContainer)m_Transaction);
            jsonAddChild(node, "PaymentMeans", (SaferpayContainer)m_PaymentMeans);
            if (m_Payer!=null) {
                jsonAddChild(node, "Payer", (SaferpayContainer)m_Payer);
            }
            if (m_RegistrationResult!=null) {
                jsonAddChild(node, "RegistrationResult", (SaferpayContainer)m_RegistrationResult);
            }
            return node;
        }
    }
 /// <summary>
 /// Required fields are RequestHeader, TerminalId, Payment and TransactionReference. SuppressDcc is
 /// the only optional field. It stays null when absent and is omitted when unset.
 /// </summary>
 public class Request_AuthorizeReferenced : SaferpayMessage
 {
 /// <summary>
 /// Returns a copy of {@link  Request_AuthorizeReferenced}
 /// </summary>
 /// <param name="value"><see cref="Request_AuthorizeReferenced"/></param>
 public Request_AuthorizeReferenced(Request_AuthorizeReferenced value)
 {
 // Containers are copied through their copy constructors, and null members stay null. The long?
 // and bool? are value types, so assignment copies them.
 m_RequestHeader = value.m_RequestHeader != null ? new RequestHeader(value.m_RequestHeader) : null;
 m_TerminalId = value.m_TerminalId;
 m_Payment = value.m_Payment != null ? new Payment(value.m_Payment) : null;
 m_TransactionReference = value.m_TransactionReference != null ? new TransactionReference(value.m_TransactionReference) : null;
 m_SuppressDcc = value.m_SuppressDcc;
 }
 /// <summary>
 /// Returns a new instances of {@link  Request_AuthorizeReferenced}
 /// </summary>
 public Request_AuthorizeReferenced()
 {
 }
 /// <summary>
 /// Returns a new instance of {@link  Request_AuthorizeReferenced}
 /// </summary>
 /// <param name="node"><see cref="JsonNode"/></param>
 public Request_AuthorizeReferenced(JsonNode node)
 {
 m_RequestHeader = new RequestHeader(jsonGetChild(node, "RequestHeader"));
 // The same exact-type rule applies: only a boxed long unboxes here. TerminalId has no presence
 // check, so it is required.
 m_TerminalId = (long?)(long)jsonGetChild(node, "TerminalId").getValue();
 m_Payment = new Payment(jsonGetChild(node, "Payment"));
 m_TransactionReference = new TransactionReference(jsonGetChild(node, "TransactionReference"));
 if (jsonHasChild(node, "SuppressDcc")) {
 // SuppressDcc is optional and stays null when the key is absent. The (bool) unbox throws for any
 // value that is not a boxed bool.
 m_SuppressDcc = (bool?)(bool)jsonGetChild(node, "SuppressDcc").getValue();
 }
 }
        #region: declaration of the members

        /// <summary>
        /// A member of type {@link RequestHeader}{@code }
        /// </summary>
        private RequestHeader m_RequestHeader = null;
        /// <summary>
        /// A member of type {@link System#Long}{@code }
        /// </summary>
        private long? m_TerminalId = null;
        /// <summary>
        /// A member of type {@link Payment}{@code }
        /// </summary>
        private Payment m_Payment = null;
        /// <summary>
        /// A member of type {@link TransactionReference}{@code }
        /// </summary>
        private TransactionReference m_TransactionReference = null;
        /// <summary>
        /// A member of type {@link System#Boolean}{@code }
        /// </summary>
        private bool? m_SuppressDcc = null;
        #endregion


        #region getter and setter

        /// <summary>
        /// Returns the value of member {@link #m_RequestHeader}
        /// </summary>
        public RequestHeader RequestHeader
        {
            get { return m_RequestHeader; }
            set { m_RequestHeader = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_TerminalId}
        /// </summary>
        public long? TerminalId
        {
            get { return m_TerminalId; }
            set { m_TerminalId = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Payment}
        /// </summary>
        public Payment Payment
        {
            get { return m_Payment; }
            set { m_Payment = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_TransactionReference}
        /// </summary>
        public TransactionReference TransactionReference
        {
            get { return m_TransactionReference; }
            set { m_TransactionReference = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_SuppressDcc}
        /// </summary>
        public bool? SuppressDcc
        {
            get { return m_SuppressDcc; }
            set { m_SuppressDcc = value; }
        }
        #endregion


        /// <summary>
        /// Method that returns all members of {@link  Request_AuthorizeReferenced} as a JSON node
        /// </summary>
        public override JsonNode toJsonNode()
        {
            JsonNode node = new JsonNode("Request");
            jsonAddChild(node, "RequestHeader", (SaferpayContainer)m_RequestHeader);
            // Boxing the long? gives a boxed long, or null when unset. It is written
            // unconditionally as a required field.
            jsonAddChild(node, "TerminalId", (object)m_TerminalId);
            jsonAddChild(node, "Payment", (SaferpayContainer)m_Payment);
            jsonAddChild(node, "TransactionReference", (SaferpayContainer)m_TransactionReference);
            // SuppressDcc is written only when it has a value, so an unset flag is omitted rather
            // than written as null. Boxing then gives a plain bool.
            if (m_SuppressDcc.HasValue) {
                jsonAddChild(node, "SuppressDcc", (object)m_SuppressDcc);
            }
            return node;
        }
    }
 /// <summary>
 /// Required fields are RequestHeader, TerminalId, Payment and PaymentMeans. RegisterAlias and
 /// Payer are optional, stay null when absent, and are left out when null.
 /// </summary>
 public class Request_AuthorizeDirect : SaferpayMessage
 {
 /// <summary>
 /// Returns a copy of {@link  Request_AuthorizeDirect}
 /// </summary>
 /// <param name="value"><see cref="Request_AuthorizeDirect"/></param>
 public Request_AuthorizeDirect(Request_AuthorizeDirect value)
 {
 // Containers are copied through their copy constructors, and null members stay null. TerminalId
 // is a value type and is assigned directly.
 m_RequestHeader = value.m_RequestHeader != null ? new RequestHeader(value.m_RequestHeader) : null;
 m_TerminalId = value.m_TerminalId;
 m_Payment = value.m_Payment != null ? new Payment(value.m_Payment) : null;
 m_PaymentMeans = value.m_PaymentMeans != null ? new PaymentMeans(value.m_PaymentMeans) : null;
 m_RegisterAlias = value.m_RegisterAlias != null ? new RegisterAlias(value.m_RegisterAlias) : null;
 m_Payer = value.m_Payer != null ? new Payer(value.m_Payer) : null;
 }
 /// <summary>
 /// Returns a new instances of {@link  Request_AuthorizeDirect}
 /// </summary>
 public Request_AuthorizeDirect()
 {
 }
 /// <summary>
 /// Returns a new instance of {@link  Request_AuthorizeDirect}
 /// </summary>
 /// <param name="node"><see cref="JsonNode"/></param>
 public Request_AuthorizeDirect(JsonNode node)
 {
 m_RequestHeader = new RequestHeader(jsonGetChild(node, "RequestHeader"));
 // The same exact-type rule applies: only a boxed long unboxes here. TerminalId has no presence
 // check, so it is required.
 m_TerminalId = (long?)(long)jsonGetChild(node, "TerminalId").getValue();
 m_Payment = new Payment(jsonGetChild(node, "Payment"));
 m_PaymentMeans = new PaymentMeans(jsonGetChild(node, "PaymentMeans"));
 if (jsonHasChild(node, "RegisterAlias")) {
 m_RegisterAlias = new RegisterAlias(jsonGetChild(node, "RegisterAlias"));
 }
 if (jsonHasChild(node, "Payer")) {
 m_Payer = new Payer(jsonGetChild(node, "Payer"));
 }
 }
        #region: declaration of the members

        /// <summary>
        /// A member of type {@link RequestHeader}{@code }
        /// </summary>
        private RequestHeader m_RequestHeader = null;
        /// <summary>
        /// A member of type {@link System#Long}{@code }
        /// </summary>
        private long? m_TerminalId = null;
        /// <summary>
        /// A member of type {@link Payment}{@code }
        /// </summary>
        private Payment m_Payment = null;
        /// <summary>
        /// A member of type {@link PaymentMeans}{@code }
        /// </summary>
        private PaymentMeans m_PaymentMeans = null;
        /// <summary>
        /// A member of type {@link RegisterAlias}{@code }
        /// </summary>
        private RegisterAlias m_RegisterAlias = null;
        /// <summary>
        /// A member of type {@link Payer}{@code }
        /// </summary>
        private Payer m_Payer = null;
        #endregion


        #region getter and setter

        /// <summary>
        /// Returns the value of member {@link #m_RequestHeader}
        /// </summary>
        public RequestHeader RequestHeader
        {
            get { return m_RequestHeader; }
            set { m_RequestHeader = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_TerminalId}
        /// </summary>
        public long? TerminalId
        {
            get { return m_TerminalId; }
            set { m_TerminalId = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Payment}
        /// </summary>
        public Payment Payment
        {
            get { return m_Payment; }
            set { m_Payment = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_PaymentMeans}
        /// </summary>
        public PaymentMeans PaymentMeans
        {
            get { return m_PaymentMeans; }
            set { m_PaymentMeans = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_RegisterAlias}
        /// </summary>
        public RegisterAlias RegisterAlias
        {
            get { return m_RegisterAlias; }
            set { m_RegisterAlias = value; }
        }
        /// <summary>
        /// Returns the value of member {@link #m_Payer}
        /// </summary>
        public Payer Payer
        {
            get { return m_Payer; }
            set { m_Payer = value; }
        }
        #endregion


        /// <summary>
        /// Method that returns all members of {@link  Request_AuthorizeDirect} as a JSON node
        /// </summary>
        public override JsonNode toJsonNode()
        {
            // The root node is named Request. The four required fields are written without null
            // checks, and the optional ones only when non-null.
            JsonNode node = new JsonNode("Request");
            jsonAddChild(node, "RequestHeader", (SaferpayContainer)m_RequestHeader);
            // Boxing the long? gives a boxed long, or null when unset. It is written
            // unconditionally as a required field.
            jsonAddChild(node, "TerminalId", (object)m_TerminalId);
            jsonAddChild(node, "Payment", (SaferpayContainer)m_Payment);
            jsonAddChild(node, "PaymentMeans", (SaferpayContainer)m_PaymentMeans);
            if (m_RegisterAlias!=null) {
                jsonAddChild(node, "RegisterAlias", (SaferpayContainer)m_RegisterAlias);
            }
            if (m_Payer!=null) {
                jsonAddChild(node, "Payer", (SaferpayContainer)m_Payer);
            }
            return node;
        }
    }
}
