/*
 * Carries the terminal status notification. It holds display content, five status strings (card
 * reader, transaction, connection, management and sleep mode), three yes/no flags, and optional
 * card data, terminal id and final amount. The default constructor sets "Status"/"TerminalStatus".
 * The XmlNode constructor reads FunctionGroup and Function from attributes and every other field
 * from a sixml: child of the same name. toXmlNode writes the fields back in the same order under a
 * sixml:Notification root. Null means absent on both sides: parsing leaves missing children null,
 * and serialising skips null fields. The six elements listed as mandatory are not checked, so any
 * of them can come out null.
 */
using System;
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /*
        'Notification_TerminalStatus' components:

        1. Mandatory element(s): 
           - DisplayContent
           - CardReaderStatus
           - TransactionStatus
           - ConnectionStatus
           - ManagementStatus
           - SleepModeStatus

        2. Optional element(s):
           - ReceiptInformation
           - CardData
           - SwUpdateAvailable
           - OwnRisk2ActivationStatus
           - TerminalId
           - FinalAmount

    */
    public class Notification_TerminalStatus : SixmlMessage
    {
        /// <summary>
        /// Every field starts null, so an instance parsed from XML shows exactly which attributes
        /// and children were present.
        /// </summary>
        private string m_FunctionGroup = null;
        private string m_Function = null;
        private DisplayContent m_DisplayContent = null;
        /// <summary>
        /// The five status values are kept as raw strings, and no list of allowed values is checked
        /// here. Whatever text arrives is stored and later written back unchanged.
        /// </summary>
        private string m_CardReaderStatus = null;
        private string m_TransactionStatus = null;
        private string m_ConnectionStatus = null;
        private string m_ManagementStatus = null;
        private string m_SleepModeStatus = null;
        /// <summary>
        /// Each of the three bool? flags has three states. null means the child was absent, true
        /// means its text was exactly "1", and false means any other text.
        /// </summary>
        private bool? m_ReceiptInformation = null;
        private CardData m_CardData = null;
        private bool? m_SwUpdateAvailable = null;
        private bool? m_OwnRisk2ActivationStatus = null;
        /// <summary>
        /// TerminalId is held as a string rather than a number, so its text is kept exactly as
        /// received.
        /// </summary>
        private string m_TerminalId = null;
        /// <summary>
        /// FinalAmount is a nested object, parsed from and written to its own sixml:FinalAmount
        /// child by its own class.
        /// </summary>
        private FinalAmount m_FinalAmount = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Notification_TerminalStatus()
        {
            // Only this constructor sets the group and function. The copy constructor takes them
            // from the source, and the XmlNode constructor from the node's attributes, leaving
            // them null if those attributes are missing.
            FunctionGroup = "Status";
            Function = "TerminalStatus";
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="value">The 'Notification_TerminalStatus' instance to copy from</param>
        public Notification_TerminalStatus(Notification_TerminalStatus value)
            : base(value)
        {
            // Strings and bool? values are assigned directly. Strings are immutable and bool? is a
            // value type, so the copy cannot be changed through the source.
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            // DisplayContent, CardData and FinalAmount are rebuilt through their own copy-style
            // constructors, so the new instance does not share these nested objects with the
            // source. A null stays null.
            m_DisplayContent = value.m_DisplayContent != null ? new DisplayContent(value.m_DisplayContent) : null;
            m_CardReaderStatus = value.m_CardReaderStatus;
            m_TransactionStatus = value.m_TransactionStatus;
            m_ConnectionStatus = value.m_ConnectionStatus;
            m_ManagementStatus = value.m_ManagementStatus;
            m_SleepModeStatus = value.m_SleepModeStatus;
            m_ReceiptInformation = value.m_ReceiptInformation;
            m_CardData = value.m_CardData != null ? new CardData(value.m_CardData) : null;
            m_SwUpdateAvailable = value.m_SwUpdateAvailable;
            m_OwnRisk2ActivationStatus = value.m_OwnRisk2ActivationStatus;
            m_TerminalId = value.m_TerminalId;
            m_FinalAmount = value.m_FinalAmount != null ? new FinalAmount(value.m_FinalAmount) : null;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="node">The 'Notification_TerminalStatus' XML node</param>
        public Notification_TerminalStatus(XmlNode node)
        {
            // The name of node itself is not checked; attributes and children are read from
            // whatever node is passed in.
            if (xmlHasAttribute(node, "FunctionGroup"))
            {
                m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }

            if (xmlHasAttribute(node, "Function"))
            {
                m_Function = xmlGetAttribute(node, "Function");
            }

            if (xmlHasChild(node, "sixml:DisplayContent"))
            {
                // DisplayContent is handed to its own class to parse from the child node. Its
                // internal layout is not examined here.
                m_DisplayContent = new DisplayContent(xmlGetChild(node, "sixml:DisplayContent"));
            }

            if (xmlHasChild(node, "sixml:CardReaderStatus"))
            {
                // The child's text is stored as is, with no validation here. Only a missing child
                // leaves the field null.
                m_CardReaderStatus = xmlGetChild(node, "sixml:CardReaderStatus").getTextContent();
            }

            if (xmlHasChild(node, "sixml:TransactionStatus"))
            {
                m_TransactionStatus = xmlGetChild(node, "sixml:TransactionStatus").getTextContent();
            }

            if (xmlHasChild(node, "sixml:ConnectionStatus"))
            {
                m_ConnectionStatus = xmlGetChild(node, "sixml:ConnectionStatus").getTextContent();
            }

            if (xmlHasChild(node, "sixml:ManagementStatus"))
            {
                m_ManagementStatus = xmlGetChild(node, "sixml:ManagementStatus").getTextContent();
            }

            if (xmlHasChild(node, "sixml:SleepModeStatus"))
            {
                m_SleepModeStatus = xmlGetChild(node, "sixml:SleepModeStatus").getTextContent();
            }

            if (xmlHasChild(node, "sixml:ReceiptInformation"))
            {
                // Exactly "1" counts as true. "0", an empty element, "true" or " 1" all give
                // false, and a missing child keeps null. So text "true" is stored as false, and
                // toXmlNode later writes it out as "0".
                m_ReceiptInformation = (xmlGetChild(node, "sixml:ReceiptInformation").getTextContent() == "1");
            }

            if (xmlHasChild(node, "sixml:CardData"))
            {
                // CardData is parsed by its own class from the child node, like DisplayContent and
                // FinalAmount.
                m_CardData = new CardData(xmlGetChild(node, "sixml:CardData"));
            }

            if (xmlHasChild(node, "sixml:SwUpdateAvailable"))
            {
                // Same "1"-only rule as ReceiptInformation above.
                m_SwUpdateAvailable = (xmlGetChild(node, "sixml:SwUpdateAvailable").getTextContent() == "1");
            }

            if (xmlHasChild(node, "sixml:OwnRisk2ActivationStatus"))
            {
                // Same "1"-only rule as ReceiptInformation above.
                m_OwnRisk2ActivationStatus = (xmlGetChild(node, "sixml:OwnRisk2ActivationStatus").getTextContent() == "1");
            }

            if (xmlHasChild(node, "sixml:TerminalId"))
            {
                // Stored as text with no numeric conversion, so no parse exception can arise for
                // this field.
                m_TerminalId = xmlGetChild(node, "sixml:TerminalId").getTextContent();
            }

            if (xmlHasChild(node, "sixml:FinalAmount"))
            {
                m_FinalAmount = new FinalAmount(xmlGetChild(node, "sixml:FinalAmount"));
            }
        }


        /// <summary>
        /// Get/set 'FunctionGroup' field
        /// </summary>
        public string FunctionGroup
        {
            get { return m_FunctionGroup; }
            set { m_FunctionGroup = value; }
        }


        /// <summary>
        /// Get/set 'Function' field
        /// </summary>
        public string Function
        {
            get { return m_Function; }
            set { m_Function = value; }
        }


        /// <summary>
        /// Get/set 'DisplayContent' field
        /// </summary>
        public DisplayContent DisplayContent
        {
            get { return m_DisplayContent; }
            set { m_DisplayContent = value; }
        }


        /// <summary>
        /// Get/set 'CardReaderStatus' field
        /// </summary>
        public string CardReaderStatus
        {
            get { return m_CardReaderStatus; }
            set { m_CardReaderStatus = value; }
        }


        /// <summary>
        /// Get/set 'TransactionStatus' field
        /// </summary>
        public string TransactionStatus
        {
            get { return m_TransactionStatus; }
            set { m_TransactionStatus = value; }
        }


        /// <summary>
        /// Get/set 'ConnectionStatus' field
        /// </summary>
        public string ConnectionStatus
        {
            get { return m_ConnectionStatus; }
            set { m_ConnectionStatus = value; }
        }


        /// <summary>
        /// Get/set 'ManagementStatus' field
        /// </summary>
        public string ManagementStatus
        {
            get { return m_ManagementStatus; }
            set { m_ManagementStatus = value; }
        }


        /// <summary>
        /// Get/set 'SleepModeStatus' field
        /// </summary>
        public string SleepModeStatus
        {
            get { return m_SleepModeStatus; }
            set { m_SleepModeStatus = value; }
        }


        /// <summary>
        /// Get/set 'ReceiptInformation' field
        /// </summary>
        public bool? ReceiptInformation
        {
            get { return m_ReceiptInformation; }
            set { m_ReceiptInformation = value; }
        }


        /// <summary>
        /// Get/set 'CardData' field
        /// </summary>
        public CardData CardData
        {
            get { return m_CardData; }
            set { m_CardData = value; }
        }


        /// <summary>
        /// Get/set 'SwUpdateAvailable' field
        /// </summary>
        public bool? SwUpdateAvailable
        {
            get { return m_SwUpdateAvailable; }
            set { m_SwUpdateAvailable = value; }
        }


        /// <summary>
        /// Get/set 'OwnRisk2ActivationStatus' field
        /// </summary>
        public bool? OwnRisk2ActivationStatus
        {
            get { return m_OwnRisk2ActivationStatus; }
            set { m_OwnRisk2ActivationStatus = value; }
        }


        /// <summary>
        /// Get/set 'TerminalId' field
        /// </summary>
        public string TerminalId
        {
            get { return m_TerminalId; }
            set { m_TerminalId = value; }
        }


        /// <summary>
        /// Get/set 'FinalAmount' field
        /// </summary>
        public FinalAmount FinalAmount
        {
            get { return m_FinalAmount; }
            set { m_FinalAmount = value; }
        }


        /// <summary>
        /// Get the 'FunctionGroup' field value
        /// </summary>
        /// <returns>The 'FunctionGroup' field value</returns>
        public override string getFunctionGroup()
        {
            return m_FunctionGroup;
        }


        /// <summary>
        /// Get the 'Function' field value
        /// </summary>
        /// <returns>The 'Function' field value</returns>
        public override string getFunction()
        {
            return m_Function;
        }


        /// <summary>
        /// Convert this 'Notification_TerminalStatus' object instance to XML node 
        /// </summary>
        /// <returns>The output XML node</returns>
        public override XmlNode toXmlNode()
        {
            // The root is the generic sixml:Notification element. The kind of notification is
            // carried only by the FunctionGroup and Function attributes below.
            XmlNode root_0 = new XmlNode("sixml:Notification");
            // The namespace declaration is written on every call, so the sixml: prefix in the
            // element names is always declared on the returned node.
            xmlSetAttribute(root_0, "xmlns:sixml", "http://www.melrator.com/");

            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(root_0, "FunctionGroup", m_FunctionGroup);
            }

            if (m_Function != null)
            {
                xmlSetAttribute(root_0, "Function", m_Function);
            }

            if (m_DisplayContent != null)
            {
                // Children are emitted in the order of the field declarations, which is also the
                // order the XmlNode constructor reads them. Moving a block changes the child order
                // in the output.
                xmlAddChild(root_0, "sixml:DisplayContent", m_DisplayContent);
            }

            if (m_CardReaderStatus != null)
            {
                // Each status string becomes a child element holding that text. A null status is
                // left out rather than written as an empty element.
                xmlAddChild(root_0, "sixml:CardReaderStatus", m_CardReaderStatus);
            }

            if (m_TransactionStatus != null)
            {
                xmlAddChild(root_0, "sixml:TransactionStatus", m_TransactionStatus);
            }

            if (m_ConnectionStatus != null)
            {
                xmlAddChild(root_0, "sixml:ConnectionStatus", m_ConnectionStatus);
            }

            if (m_ManagementStatus != null)
            {
                xmlAddChild(root_0, "sixml:ManagementStatus", m_ManagementStatus);
            }

            if (m_SleepModeStatus != null)
            {
                xmlAddChild(root_0, "sixml:SleepModeStatus", m_SleepModeStatus);
            }

            if (m_ReceiptInformation != null)
            {
                // Flags are written as "1" or "0". The XmlNode constructor turns these back into
                // true and false, so a written node parses back to the same values.
                xmlAddChild(root_0, "sixml:ReceiptInformation", m_ReceiptInformation.Value ? "1" : "0");
            }

            if (m_CardData != null)
            {
                xmlAddChild(root_0, "sixml:CardData", m_CardData);
            }

            if (m_SwUpdateAvailable != null)
            {
                xmlAddChild(root_0, "sixml:SwUpdateAvailable", m_SwUpdateAvailable.Value ? "1" : "0");
            }

            if (m_OwnRisk2ActivationStatus != null)
            {
                xmlAddChild(root_0, "sixml:OwnRisk2ActivationStatus", m_OwnRisk2ActivationStatus.Value ? "1" : "0");
            }

            if (m_TerminalId != null)
            {
                // TerminalId goes out exactly as stored, since it was never converted to a number.
                xmlAddChild(root_0, "sixml:TerminalId", m_TerminalId);
            }

            if (m_FinalAmount != null)
            {
                xmlAddChild(root_0, "sixml:FinalAmount", m_FinalAmount);
            }

            // The returned root carries only the attributes and children whose fields were
            // non-null.
            return root_0;
        }
    }
}
