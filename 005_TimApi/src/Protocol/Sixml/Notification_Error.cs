/*
 * Converts the status error notification between an object and a sixml:Notification XML element,
 * in both directions. The default constructor sets the "Status"/"Error" pair that the
 * getFunctionGroup and getFunction overrides return. The XmlNode constructor fills a field only
 * when the node carries the matching attribute or child. toXmlNode writes a field only when it is
 * non-null, so absent data stays null both when reading and when writing. FunctionGroup, Function
 * and ResultCode travel as attributes on the root element; every other field travels as a child
 * element. Every element is optional, and nothing here requires any field to be set.
 */
using System;
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
    /*
        'Notification_Error' components:

        1. No mandatory element.

        2. Optional element(s):
           - AdditionalErrorInfoList
           - PpInfo
           - PrintData
           - ErrorMessage
           - NativeError

    */
    public class Notification_Error : SixmlMessage
    {
        /// <summary>
        /// All fields start null, meaning "not present". A fresh instance therefore serialises with
        /// only the FunctionGroup and Function attributes that the default constructor sets.
        /// </summary>
        private string m_FunctionGroup = null;
        private string m_Function = null;
        /// <summary>
        /// Nullable so that a missing ResultCode attribute (null) can be told apart from a present
        /// one, which parses to a number. An empty attribute also parses to 0 rather than null.
        /// </summary>
        private long? m_ResultCode = null;
        private AdditionalErrorInfoList m_AdditionalErrorInfoList = null;
        private PpInfo m_PpInfo = null;
        private PrintData m_PrintData = null;
        private string m_ErrorMessage = null;
        private NativeError m_NativeError = null;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Notification_Error()
        {
            // These are set through the properties, which only store the value. An instance built
            // from XML gets these two values only if the node has the matching attributes;
            // otherwise they stay null.
            FunctionGroup = "Status";
            Function = "Error";
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="value">The 'Notification_Error' instance to copy from</param>
        public Notification_Error(Notification_Error value)
            : base(value)
        {
            // Strings and the nullable long are assigned directly. .NET strings are immutable and
            // long? is a value type, so later changes to either instance never show up in the
            // other.
            m_FunctionGroup = value.m_FunctionGroup;
            m_Function = value.m_Function;
            m_ResultCode = value.m_ResultCode;
            // Each nested object is rebuilt through its own constructor that takes an instance of
            // the same type, so the copy does not hold the source's reference. A null in the
            // source stays null.
            m_AdditionalErrorInfoList = value.m_AdditionalErrorInfoList != null ? new AdditionalErrorInfoList(value.m_AdditionalErrorInfoList) : null;
            m_PpInfo = value.m_PpInfo != null ? new PpInfo(value.m_PpInfo) : null;
            m_PrintData = value.m_PrintData != null ? new PrintData(value.m_PrintData) : null;
            m_ErrorMessage = value.m_ErrorMessage;
            m_NativeError = value.m_NativeError != null ? new NativeError(value.m_NativeError) : null;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="node">The 'Notification_Error' XML node</param>
        public Notification_Error(XmlNode node)
        {
            // The name of node itself is not checked; attributes and children are read from
            // whatever node is passed in. A field whose attribute or child is missing keeps its
            // null initialiser.
            if (xmlHasAttribute(node, "FunctionGroup"))
            {
                m_FunctionGroup = xmlGetAttribute(node, "FunctionGroup");
            }

            if (xmlHasAttribute(node, "Function"))
            {
                m_Function = xmlGetAttribute(node, "Function");
            }

            if (xmlHasAttribute(node, "ResultCode"))
            {
                // An empty attribute yields 0, so ResultCode="" and ResultCode="0" both end up as
                // 0. "42" gives 42. Non-numeric text such as "abc" makes Convert.ToInt64 throw
                // FormatException, and a value outside the long range throws OverflowException,
                // which aborts the whole constructor.
                m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0;
            }

            if (xmlHasChild(node, "sixml:AdditionalErrorInfoList"))
            {
                // Children are looked up by the same sixml-prefixed names that toXmlNode writes. A
                // node produced by toXmlNode therefore parses back into the same fields.
                m_AdditionalErrorInfoList = new AdditionalErrorInfoList(xmlGetChild(node, "sixml:AdditionalErrorInfoList"));
            }

            if (xmlHasChild(node, "sixml:PpInfo"))
            {
                m_PpInfo = new PpInfo(xmlGetChild(node, "sixml:PpInfo"));
            }

            if (xmlHasChild(node, "sixml:PrintData"))
            {
                m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
            }

            if (xmlHasChild(node, "sixml:ErrorMessage"))
            {
                // The error message is kept as the child's text content, not as a nested object.
                // toXmlNode writes it back as a child element built from that string.
                m_ErrorMessage = xmlGetChild(node, "sixml:ErrorMessage").getTextContent();
            }

            if (xmlHasChild(node, "sixml:NativeError"))
            {
                m_NativeError = new NativeError(xmlGetChild(node, "sixml:NativeError"));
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
        /// Get/set 'ResultCode' field
        /// </summary>
        public long? ResultCode
        {
            get { return m_ResultCode; }
            set { m_ResultCode = value; }
        }


        /// <summary>
        /// Get/set 'AdditionalErrorInfoList' field
        /// </summary>
        public AdditionalErrorInfoList AdditionalErrorInfoList
        {
            get { return m_AdditionalErrorInfoList; }
            set { m_AdditionalErrorInfoList = value; }
        }


        /// <summary>
        /// Get/set 'PpInfo' field
        /// </summary>
        public PpInfo PpInfo
        {
            get { return m_PpInfo; }
            set { m_PpInfo = value; }
        }


        /// <summary>
        /// Get/set 'PrintData' field
        /// </summary>
        public PrintData PrintData
        {
            get { return m_PrintData; }
            set { m_PrintData = value; }
        }


        /// <summary>
        /// Get/set 'ErrorMessage' field
        /// </summary>
        public string ErrorMessage
        {
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }


        /// <summary>
        /// Get/set 'NativeError' field
        /// </summary>
        public NativeError NativeError
        {
            get { return m_NativeError; }
            set { m_NativeError = value; }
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
        /// Convert this 'Notification_Error' object instance to XML node 
        /// </summary>
        /// <returns>The output XML node</returns>
        public override XmlNode toXmlNode()
        {
            // The root is the generic sixml:Notification element. Which notification it is shows
            // only in the FunctionGroup and Function attributes below, so setting either property
            // to null drops that attribute from the output.
            XmlNode root_0 = new XmlNode("sixml:Notification");
            // The namespace declaration is written on every call, so the sixml: prefix used in the
            // root and child names is always declared on the returned node.
            xmlSetAttribute(root_0, "xmlns:sixml", "http://www.melrator.com/");

            if (m_FunctionGroup != null)
            {
                xmlSetAttribute(root_0, "FunctionGroup", m_FunctionGroup);
            }

            if (m_Function != null)
            {
                xmlSetAttribute(root_0, "Function", m_Function);
            }

            if (m_ResultCode != null)
            {
                // long.ToString writes decimal digits, e.g. 42 becomes "42". The XmlNode
                // constructor reads this back with Convert.ToInt64.
                xmlSetAttribute(root_0, "ResultCode", m_ResultCode.Value.ToString());
            }

            if (m_AdditionalErrorInfoList != null)
            {
                // Children are appended in a fixed order: AdditionalErrorInfoList, PpInfo,
                // PrintData, ErrorMessage, NativeError. Moving one of these blocks changes the
                // element order of the output.
                xmlAddChild(root_0, "sixml:AdditionalErrorInfoList", m_AdditionalErrorInfoList);
            }

            if (m_PpInfo != null)
            {
                xmlAddChild(root_0, "sixml:PpInfo", m_PpInfo);
            }

            if (m_PrintData != null)
            {
                xmlAddChild(root_0, "sixml:PrintData", m_PrintData);
            }

            if (m_ErrorMessage != null)
            {
                xmlAddChild(root_0, "sixml:ErrorMessage", m_ErrorMessage);
            }

            if (m_NativeError != null)
            {
                xmlAddChild(root_0, "sixml:NativeError", m_NativeError);
            }

            return root_0;
        }
    }
}
