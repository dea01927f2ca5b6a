/*
 * Message classes that convert individual sixml requests and responses to and from an XmlNode
 * tree. Each class keeps its values in fields that start as null, exposes them through get/set
 * properties, and passes FunctionGroup, Function and SequenceNumber to SixmlMessage through the
 * getFunctionGroup, getFunction and getSequenceNumber overrides. A class is built in one of three
 * ways: a default constructor that fills in its fixed function group and function, a copy
 * constructor, or a constructor that reads a parsed node. toXmlNode writes the fields back out and
 * skips any that are null, so a message read from a node and written again has the same attributes
 * and children as before.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Sixml
{
		/// <summary>
		/// The one request class among these messages. It holds only the three header values and is
		/// written as a sixml:Request element, while every other class here is written as
		/// sixml:Response.
		/// </summary>
		public class Request_TerminalStatus : SixmlMessage
		{
			/// <summary>
			/// A null field here means the value is absent, and toXmlNode leaves the matching
			/// attribute out.
			/// </summary>
			private string m_FunctionGroup = null;
			private string m_Function = null;
			/// <summary>
			/// Nullable so that a SequenceNumber attribute that was never present can be told apart
			/// from one that holds zero.
			/// </summary>
			private long? m_SequenceNumber = null;

		/// <summary>
		/// Sets the values through the properties, so a new instance writes FunctionGroup="Status"
		/// and Function="TerminalStatus". SequenceNumber stays null, and the attribute is left out
		/// until a caller sets it.
		/// </summary>
		public Request_TerminalStatus()
		{
			this.FunctionGroup = "Status";
			this.Function = "TerminalStatus";
		}

		/// <summary>
		/// Passes value to the base copy constructor, then copies the three fields. They are
		/// strings and nullable longs, so plain assignment gives the copy values that later changes
		/// to the source cannot affect.
		/// </summary>
		public Request_TerminalStatus(Request_TerminalStatus value)
			: base(value)
		{
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
		}

		/// <summary>
		/// Does not chain to the default constructor. If the node lacks a FunctionGroup or Function
		/// attribute, that field stays null and is not replaced by "Status" or "TerminalStatus".
		/// Each field is set only when its attribute exists.
		/// </summary>
		public Request_TerminalStatus(XmlNode node)
		{
			// Check the attributes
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
				// An empty attribute becomes 0, not null. Other text is parsed by Convert.ToInt64,
				// so "17" gives 17. Non-numeric text throws FormatException and values outside the
				// long range throw OverflowException, which aborts construction.
				m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
			}
				
		}

		public string FunctionGroup { get { return this.m_FunctionGroup; } set { this.m_FunctionGroup = value; } }

		public string Function { get { return this.m_Function; } set { this.m_Function = value; } }

		public long? SequenceNumber { get { return this.m_SequenceNumber; } set { this.m_SequenceNumber = value; } }


		/// <summary>
		/// Returns the property, so the base class sees whatever was last assigned through either
		/// the property or the node constructor.
		/// </summary>
		public override string getFunctionGroup()
		{
			return (FunctionGroup);
		}


		public override string getFunction()
		{
			return (Function);
		}


		public override long? getSequenceNumber()
		{
			return (SequenceNumber);
		}

		/// <summary>
		/// Builds a new node on every call, so changes made to the returned node do not reach this
		/// object. The namespace declaration is added first, then one attribute for each field that
		/// is not null.
		/// </summary>
		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode("sixml:Request");
				
			// Set the XMLNS
			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
				
			// Set the attributes
			if (m_FunctionGroup != null)
			{
				xmlSetAttribute(node, "FunctionGroup", this.m_FunctionGroup);
			}
				
			if (m_Function != null)
			{
				xmlSetAttribute(node, "Function", this.m_Function);
			}
				
			if (m_SequenceNumber != null)
			{
				// The number is written as plain decimal text, the same form that Convert.ToInt64
				// reads back in the node constructor.
				xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
			}
				
			return node;
		}

		}
		/// <summary>
		/// Response to an Admin/Activate exchange. It adds ResultCode, TimeStamp, an optional
		/// PrintData child and an ActSeqCounter value to the header fields.
		/// </summary>
		public class Response_Activate : SixmlMessage
		{
			private string m_FunctionGroup = null;
			private string m_Function = null;
			private long? m_SequenceNumber = null;
			private long? m_ResultCode = null;
			/// <summary>
			/// A nullable DateTime, so a missing TimeStamp attribute stays null and is not written
			/// back.
			/// </summary>
			private DateTime? m_TimeStamp = null;
			private PrintData m_PrintData = null;
			/// <summary>
			/// Unlike the other numbers in this class, this value is stored as the text of a child
			/// element, not as an attribute.
			/// </summary>
			private long? m_ActSeqCounter = null;

		public Response_Activate()
		{
			this.FunctionGroup = "Admin";
			this.Function = "Activate";
		}

		public Response_Activate(Response_Activate value)
			: base(value)
		{
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
			this.m_ResultCode = value.m_ResultCode;
			this.m_TimeStamp = value.m_TimeStamp;
			// Builds a new PrintData through its copy constructor, so the copy does not hold the
			// same PrintData reference as the source. A null source stays null.
			this.m_PrintData = value.m_PrintData != null ? new PrintData(value.m_PrintData) : null;
			this.m_ActSeqCounter = value.m_ActSeqCounter;
		}

		/// <summary>
		/// Reads the attributes first, then the child elements. Any item that is absent leaves its
		/// field null.
		/// </summary>
		public Response_Activate(XmlNode node)
		{
			// Check the attributes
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
				m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
			}
				
			if (xmlHasAttribute(node, "ResultCode"))
			{
				// Follows the same rule as SequenceNumber: an empty ResultCode reads as 0, so it
				// cannot be told apart from a literal "0".
				m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0;
			}
				
			if (xmlHasAttribute(node, "TimeStamp"))
			{
				// Parses with the same format string that toXmlNode uses to write, which keeps
				// reading and writing symmetric. How malformed text is handled is up to
				// GetDTfromString.
				m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
			}
				
			if (xmlHasChild(node, "sixml:PrintData"))
			{
				// The child is looked up by its prefixed name and handed whole to PrintData's node
				// constructor, which reads its contents.
				m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
			}
				
			if (xmlHasChild(node, "sixml:ActSeqCounter"))
			{
				// Reads the element's text content. An empty element gives 0, and
				// <sixml:ActSeqCounter>5</sixml:ActSeqCounter> gives 5. Non-numeric text throws,
				// just as it does for the attributes.
				m_ActSeqCounter = xmlGetChild(node, "sixml:ActSeqCounter").getTextContent().Length > 0 ? Convert.ToInt64(xmlGetChild(node, "sixml:ActSeqCounter").getTextContent()) : 0;
			}
				
		}

		public string FunctionGroup { get { return this.m_FunctionGroup; } set { this.m_FunctionGroup = value; } }

		public string Function { get { return this.m_Function; } set { this.m_Function = value; } }

		public long? SequenceNumber { get { return this.m_SequenceNumber; } set { this.m_SequenceNumber = value; } }

		public long? ResultCode { get { return this.m_ResultCode; } set { this.m_ResultCode = value; } }

		public DateTime? TimeStamp { get { return this.m_TimeStamp; } set { this.m_TimeStamp = value; } }

		public PrintData PrintData { get { return this.m_PrintData; } set { this.m_PrintData = value; } }

		public long? ActSeqCounter { get { return this.m_ActSeqCounter; } set { this.m_ActSeqCounter = value; } }


		public override string getFunctionGroup()
		{
			return (FunctionGroup);
		}


		public override string getFunction()
		{
			return (Function);
		}


		public override long? getSequenceNumber()
		{
			return (SequenceNumber);
		}

		public override XmlNode toXmlNode()
		{
			// Written as sixml:Response with the same namespace declaration as the request.
			XmlNode node = new XmlNode("sixml:Response");
				
			// Set the XMLNS
			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
				
			// Set the attributes
			if (m_FunctionGroup != null)
			{
				xmlSetAttribute(node, "FunctionGroup", this.m_FunctionGroup);
			}
				
			if (m_Function != null)
			{
				xmlSetAttribute(node, "Function", this.m_Function);
			}
				
			if (m_SequenceNumber != null)
			{
				xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
			}
				
			if (m_ResultCode != null)
			{
				xmlSetAttribute(node, "ResultCode", this.m_ResultCode.Value.ToString());
			}
				
			if (m_TimeStamp != null)
			{
				// The format string is the same one the node constructor passes to
				// GetDTfromString, so a written timestamp can be read back.
				xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
			}
				
			// Add children
			if (m_PrintData != null)
			{
				// Children are appended after all the attributes. In the output, PrintData comes
				// before ActSeqCounter.
				xmlAddChild(node, "sixml:PrintData", m_PrintData);
			}
				
			if (m_ActSeqCounter != null)
			{
				// Written as decimal text inside a child element, mirroring how the node
				// constructor reads it.
				xmlAddChild(node, "sixml:ActSeqCounter", m_ActSeqCounter.Value.ToString());
			}
				
			return node;
		}

		}
		/// <summary>
		/// Response to a Status/ApplicationInformation exchange. Its only child is an optional
		/// BrandList.
		/// </summary>
		public class Response_ApplicationInformation : SixmlMessage
		{
			private string m_FunctionGroup = null;
			private string m_Function = null;
			private long? m_SequenceNumber = null;
			private long? m_ResultCode = null;
			private DateTime? m_TimeStamp = null;
			/// <summary>
			/// Stays null unless a sixml:BrandList child was read or the property was set.
			/// toXmlNode writes the child only when this is not null.
			/// </summary>
			private BrandList m_BrandList = null;

		public Response_ApplicationInformation()
		{
			this.FunctionGroup = "Status";
			this.Function = "ApplicationInformation";
		}

		public Response_ApplicationInformation(Response_ApplicationInformation value)
			: base(value)
		{
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
			this.m_ResultCode = value.m_ResultCode;
			this.m_TimeStamp = value.m_TimeStamp;
			// Builds a separate BrandList through its copy constructor, so the two messages do not
			// share one list object.
			this.m_BrandList = value.m_BrandList != null ? new BrandList(value.m_BrandList) : null;
		}

		public Response_ApplicationInformation(XmlNode node)
		{
			// Check the attributes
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
				// An empty SequenceNumber reads as 0. A missing one stays null and is not written
				// back.
				m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
			}
				
			if (xmlHasAttribute(node, "ResultCode"))
			{
				m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0;
			}
				
			if (xmlHasAttribute(node, "TimeStamp"))
			{
				m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
			}
				
			if (xmlHasChild(node, "sixml:BrandList"))
			{
				// The child node is passed to BrandList's node constructor, which reads the list
				// entries.
				m_BrandList = new BrandList(xmlGetChild(node, "sixml:BrandList"));
			}
				
		}

		public string FunctionGroup { get { return this.m_FunctionGroup; } set { this.m_FunctionGroup = value; } }

		public string Function { get { return this.m_Function; } set { this.m_Function = value; } }

		public long? SequenceNumber { get { return this.m_SequenceNumber; } set { this.m_SequenceNumber = value; } }

		public long? ResultCode { get { return this.m_ResultCode; } set { this.m_ResultCode = value; } }

		public DateTime? TimeStamp { get { return this.m_TimeStamp; } set { this.m_TimeStamp = value; } }

		public BrandList BrandList { get { return this.m_BrandList; } set { this.m_BrandList = value; } }


		public override string getFunctionGroup()
		{
			return (FunctionGroup);
		}


		public override string getFunction()
		{
			return (Function);
		}


		public override long? getSequenceNumber()
		{
			return (SequenceNumber);
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode("sixml:Response");
				
			// Set the XMLNS
			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
				
			// Set the attributes
			if (m_FunctionGroup != null)
			{
				xmlSetAttribute(node, "FunctionGroup", this.m_FunctionGroup);
			}
				
			if (m_Function != null)
			{
				xmlSetAttribute(node, "Function", this.m_Function);
			}
				
			if (m_SequenceNumber != null)
			{
				xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
			}
				
			if (m_ResultCode != null)
			{
				xmlSetAttribute(node, "ResultCode", this.m_ResultCode.Value.ToString());
			}
				
			if (m_TimeStamp != null)
			{
				xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
			}
				
			// Add children
			if (m_BrandList != null)
			{
				// The only child this class writes. It follows the five possible attributes.
				xmlAddChild(node, "sixml:BrandList", m_BrandList);
			}
				
			return node;
		}

		}
		/// <summary>
		/// Response to an Admin/Balance exchange, carrying optional PrintData and Counters
		/// children.
		/// </summary>
		public class Response_Balance : SixmlMessage
		{
			private string m_FunctionGroup = null;
			private string m_Function = null;
			private long? m_SequenceNumber = null;
			private long? m_ResultCode = null;
			private DateTime? m_TimeStamp = null;
			private PrintData m_PrintData = null;
			/// <summary>
			/// Null until a sixml:Counters child is read or the property is set.
			/// </summary>
			private Counters m_Counters = null;

		public Response_Balance()
		{
			this.FunctionGroup = "Admin";
			this.Function = "Balance";
		}

		public Response_Balance(Response_Balance value)
			: base(value)
		{
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
			this.m_ResultCode = value.m_ResultCode;
			this.m_TimeStamp = value.m_TimeStamp;
			this.m_PrintData = value.m_PrintData != null ? new PrintData(value.m_PrintData) : null;
			// Both nested objects get their own copies through their copy constructors, and each
			// null source stays null.
			this.m_Counters = value.m_Counters != null ? new Counters(value.m_Counters) : null;
		}

		public Response_Balance(XmlNode node)
		{
			// Check the attributes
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
				m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
			}
				
			if (xmlHasAttribute(node, "ResultCode"))
			{
				m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0;
			}
				
			if (xmlHasAttribute(node, "TimeStamp"))
			{
				// Uses the same timestamp format as toXmlNode.
				m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
			}
				
			if (xmlHasChild(node, "sixml:PrintData"))
			{
				m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
			}
				
			if (xmlHasChild(node, "sixml:Counters"))
			{
				// Counters is read after PrintData. The two children are independent, so the order
				// in which they appear in the node does not change the result.
				m_Counters = new Counters(xmlGetChild(node, "sixml:Counters"));
			}
				
		}

		public string FunctionGroup { get { return this.m_FunctionGroup; } set { this.m_FunctionGroup = value; } }

		public string Function { get { return this.m_Function; } set { this.m_Function = value; } }

		public long? SequenceNumber { get { return this.m_SequenceNumber; } set { this.m_SequenceNumber = value; } }

		public long? ResultCode { get { return this.m_ResultCode; } set { this.m_ResultCode = value; } }

		public DateTime? TimeStamp { get { return this.m_TimeStamp; } set { this.m_TimeStamp = value; } }

		public PrintData PrintData { get { return this.m_PrintData; } set { this.m_PrintData = value; } }

		public Counters Counters { get { return this.m_Counters; } set { this.m_Counters = value; } }


		public override string getFunctionGroup()
		{
			return (FunctionGroup);
		}


		public override string getFunction()
		{
			return (Function);
		}


		public override long? getSequenceNumber()
		{
			return (SequenceNumber);
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode("sixml:Response");
				
			// Set the XMLNS
			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
				
			// Set the attributes
			if (m_FunctionGroup != null)
			{
				xmlSetAttribute(node, "FunctionGroup", this.m_FunctionGroup);
			}
				
			if (m_Function != null)
			{
				xmlSetAttribute(node, "Function", this.m_Function);
			}
				
			if (m_SequenceNumber != null)
			{
				xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
			}
				
			if (m_ResultCode != null)
			{
				xmlSetAttribute(node, "ResultCode", this.m_ResultCode.Value.ToString());
			}
				
			if (m_TimeStamp != null)
			{
				xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
			}
				
			// Add children
			if (m_PrintData != null)
			{
				// Writes PrintData before Counters. Response_CounterRequest writes these two
				// children in the opposite order.
				xmlAddChild(node, "sixml:PrintData", m_PrintData);
			}
				
			if (m_Counters != null)
			{
				xmlAddChild(node, "sixml:Counters", m_Counters);
			}
				
			return node;
		}

		}
		/// <summary>
		/// Response to an Admin/ChangeSettings exchange. It has no children: only header values,
		/// ResultCode and TimeStamp.
		/// </summary>
		public class Response_ChangeSettings : SixmlMessage
		{
			private string m_FunctionGroup = null;
			private string m_Function = null;
			private long? m_SequenceNumber = null;
			private long? m_ResultCode = null;
			private DateTime? m_TimeStamp = null;

		public Response_ChangeSettings()
		{
			this.FunctionGroup = "Admin";
			this.Function = "ChangeSettings";
		}

		public Response_ChangeSettings(Response_ChangeSettings value)
			: base(value)
		{
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
			this.m_ResultCode = value.m_ResultCode;
			// Every field is a string or a nullable value type, so assignment alone makes an
			// independent copy and no nested copy constructor is needed.
			this.m_TimeStamp = value.m_TimeStamp;
		}

		public Response_ChangeSettings(XmlNode node)
		{
			// Check the attributes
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
				m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
			}
				
			if (xmlHasAttribute(node, "ResultCode"))
			{
				// An empty ResultCode attribute becomes 0, which reads the same as an explicit
				// "0".
				m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0;
			}
				
			if (xmlHasAttribute(node, "TimeStamp"))
			{
				// The timestamp format matches the one toXmlNode writes with.
				m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
			}
				
		}

		public string FunctionGroup { get { return this.m_FunctionGroup; } set { this.m_FunctionGroup = value; } }

		public string Function { get { return this.m_Function; } set { this.m_Function = value; } }

		public long? SequenceNumber { get { return this.m_SequenceNumber; } set { this.m_SequenceNumber = value; } }

		public long? ResultCode { get { return this.m_ResultCode; } set { this.m_ResultCode = value; } }

		public DateTime? TimeStamp { get { return this.m_TimeStamp; } set { this.m_TimeStamp = value; } }


		public override string getFunctionGroup()
		{
			return (FunctionGroup);
		}


		public override string getFunction()
		{
			return (Function);
		}


		public override long? getSequenceNumber()
		{
			return (SequenceNumber);
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode("sixml:Response");
				
			// Set the XMLNS
			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
				
			// Set the attributes
			if (m_FunctionGroup != null)
			{
				xmlSetAttribute(node, "FunctionGroup", this.m_FunctionGroup);
			}
				
			if (m_Function != null)
			{
				xmlSetAttribute(node, "Function", this.m_Function);
			}
				
			if (m_SequenceNumber != null)
			{
				xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
			}
				
			if (m_ResultCode != null)
			{
				xmlSetAttribute(node, "ResultCode", this.m_ResultCode.Value.ToString());
			}
				
			if (m_TimeStamp != null)
			{
				xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
			}
				
			// The node has attributes only, since this class has no child objects.
			return node;
		}

		}
		/// <summary>
		/// Response to an Admin/CounterRequest exchange, carrying optional Counters and PrintData
		/// children.
		/// </summary>
		public class Response_CounterRequest : SixmlMessage
		{
			private string m_FunctionGroup = null;
			private string m_Function = null;
			private long? m_SequenceNumber = null;
			private long? m_ResultCode = null;
			private DateTime? m_TimeStamp = null;
			private Counters m_Counters = null;
			/// <summary>
			/// Declared after Counters. toXmlNode writes the children in that same order.
			/// </summary>
			private PrintData m_PrintData = null;

		public Response_CounterRequest()
		{
			this.FunctionGroup = "Admin";
			this.Function = "CounterRequest";
		}

		public Response_CounterRequest(Response_CounterRequest value)
			: base(value)
		{
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
			this.m_ResultCode = value.m_ResultCode;
			this.m_TimeStamp = value.m_TimeStamp;
			// Counters and PrintData are each copied into new instances, and nulls stay null.
			this.m_Counters = value.m_Counters != null ? new Counters(value.m_Counters) : null;
			this.m_PrintData = value.m_PrintData != null ? new PrintData(value.m_PrintData) : null;
		}

		public Response_CounterRequest(XmlNode node)
		{
			// Check the attributes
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
				m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
			}
				
			if (xmlHasAttribute(node, "ResultCode"))
			{
				m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0;
			}
				
			if (xmlHasAttribute(node, "TimeStamp"))
			{
				m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
			}
				
			if (xmlHasChild(node, "sixml:Counters"))
			{
				// The sixml:Counters child is passed to the Counters node constructor.
				m_Counters = new Counters(xmlGetChild(node, "sixml:Counters"));
			}
				
			if (xmlHasChild(node, "sixml:PrintData"))
			{
				// Read independently of Counters, so a response may have either child, both or
				// neither.
				m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
			}
				
		}

		public string FunctionGroup { get { return this.m_FunctionGroup; } set { this.m_FunctionGroup = value; } }

		public string Function { get { return this.m_Function; } set { this.m_Function = value; } }

		public long? SequenceNumber { get { return this.m_SequenceNumber; } set { this.m_SequenceNumber = value; } }

		public long? ResultCode { get { return this.m_ResultCode; } set { this.m_ResultCode = value; } }

		public DateTime? TimeStamp { get { return this.m_TimeStamp; } set { this.m_TimeStamp = value; } }

		public Counters Counters { get { return this.m_Counters; } set { this.m_Counters = value; } }

		public PrintData PrintData { get { return this.m_PrintData; } set { this.m_PrintData = value; } }


		public override string getFunctionGroup()
		{
			return (FunctionGroup);
		}


		public override string getFunction()
		{
			return (Function);
		}


		public override long? getSequenceNumber()
		{
			return (SequenceNumber);
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode("sixml:Response");
				
			// Set the XMLNS
			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
				
			// Set the attributes
			if (m_FunctionGroup != null)
			{
				xmlSetAttribute(node, "FunctionGroup", this.m_FunctionGroup);
			}
				
			if (m_Function != null)
			{
				xmlSetAttribute(node, "Function", this.m_Function);
			}
				
			if (m_SequenceNumber != null)
			{
				xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
			}
				
			if (m_ResultCode != null)
			{
				xmlSetAttribute(node, "ResultCode", this.m_ResultCode.Value.ToString());
			}
				
			if (m_TimeStamp != null)
			{
				xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
			}
				
			// Add children
			if (m_Counters != null)
			{
				// Counters is written before PrintData, the reverse of Response_Balance.
				xmlAddChild(node, "sixml:Counters", m_Counters);
			}
				
			if (m_PrintData != null)
			{
				xmlAddChild(node, "sixml:PrintData", m_PrintData);
			}
				
			return node;
		}

		}
		/// <summary>
		/// Response to a FinTransaction/Commit exchange. It adds a numeric Repeat attribute and an
		/// optional PrintData child.
		/// </summary>
		public class Response_Commit : SixmlMessage
		{
			private string m_FunctionGroup = null;
			private string m_Function = null;
			private long? m_SequenceNumber = null;
			private long? m_ResultCode = null;
			private DateTime? m_TimeStamp = null;
			/// <summary>
			/// Stored as a nullable long. An absent Repeat attribute stays null and is left out of
			/// the output.
			/// </summary>
			private long? m_Repeat = null;
			private PrintData m_PrintData = null;

		public Response_Commit()
		{
			this.FunctionGroup = "FinTransaction";
			this.Function = "Commit";
		}

		public Response_Commit(Response_Commit value)
			: base(value)
		{
			this.m_FunctionGroup = value.m_FunctionGroup;
			this.m_Function = value.m_Function;
			this.m_SequenceNumber = value.m_SequenceNumber;
			this.m_ResultCode = value.m_ResultCode;
			this.m_TimeStamp = value.m_TimeStamp;
			this.m_Repeat = value.m_Repeat;
			// PrintData is copied into a new instance. The other fields are copied by assignment.
			this.m_PrintData = value.m_PrintData != null ? new PrintData(value.m_PrintData) : null;
		}

		public Response_Commit(XmlNode node)
		{
			// Check the attributes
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
				m_SequenceNumber = xmlGetAttribute(node, "SequenceNumber").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "SequenceNumber")) : 0;
			}
				
			if (xmlHasAttribute(node, "ResultCode"))
			{
				m_ResultCode = xmlGetAttribute(node, "ResultCode").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "ResultCode")) : 0;
			}
				
			if (xmlHasAttribute(node, "TimeStamp"))
			{
				m_TimeStamp = GetDTfromString("yyyyMMdd'T'HHmmssZ", xmlGetAttribute(node, "TimeStamp"));
			}
				
			if (xmlHasAttribute(node, "Repeat"))
			{
				// An empty Repeat attribute becomes 0. Otherwise the text is parsed as a long, so
				// "1" gives 1, and non-numeric text throws.
				m_Repeat = xmlGetAttribute(node, "Repeat").Length > 0 ? Convert.ToInt64(xmlGetAttribute(node, "Repeat")) : 0;
			}
				
			if (xmlHasChild(node, "sixml:PrintData"))
			{
				// The PrintData child is read after all the attributes.
				m_PrintData = new PrintData(xmlGetChild(node, "sixml:PrintData"));
			}
				
		}

		public string FunctionGroup { get { return this.m_FunctionGroup; } set { this.m_FunctionGroup = value; } }

		public string Function { get { return this.m_Function; } set { this.m_Function = value; } }

		public long? SequenceNumber { get { return this.m_SequenceNumber; } set { this.m_SequenceNumber = value; } }

		public long? ResultCode { get { return this.m_ResultCode; } set { this.m_ResultCode = value; } }

		public DateTime? TimeStamp { get { return this.m_TimeStamp; } set { this.m_TimeStamp = value; } }

		public long? Repeat { get { return this.m_Repeat; } set { this.m_Repeat = value; } }

		public PrintData PrintData { get { return this.m_PrintData; } set { this.m_PrintData = value; } }


		public override string getFunctionGroup()
		{
			return (FunctionGroup);
		}


		public override string getFunction()
		{
			return (Function);
		}


		public override long? getSequenceNumber()
		{
			return (SequenceNumber);
		}

		public override XmlNode toXmlNode()
		{
			XmlNode node = new XmlNode("sixml:Response");
				
			// Set the XMLNS
			xmlSetAttribute(node, "xmlns:sixml", "http://www.melrator.com/");
				
			// Set the attributes
			if (m_FunctionGroup != null)
			{
				xmlSetAttribute(node, "FunctionGroup", this.m_FunctionGroup);
			}
				
			if (m_Function != null)
			{
				xmlSetAttribute(node, "Function", this.m_Function);
			}
				
			if (m_SequenceNumber != null)
			{
				xmlSetAttribute(node, "SequenceNumber", this.m_SequenceNumber.Value.ToString());
			}
				
			if (m_ResultCode != null)
			{
				xmlSetAttribute(node, "ResultCode", this.m_ResultCode.Value.ToString());
			}
				
			if (m_TimeStamp != null)
			{
				xmlSetAttribute(node, "TimeStamp", SetStringfromDT("yyyyMMdd'T'HHmmssZ", m_TimeStamp.Value));
			}
				
			if (m_Repeat != null)
			{
				// Repeat is written as the last attribute, after TimeStamp.
				xmlSetAttribute(node, "Repeat", this.m_Repeat.Value.ToString());
			}
				
			// Add children
			if (m_PrintData != null)
			{
				// PrintData is the only child of this response and is appended after every
				// attribute.
				xmlAddChild(node, "sixml:PrintData", m_PrintData);
			}
				
			return node;
		}

		}
}
