/*
 * Holds the error reply to a subsequent payment: an error id, a list of Errors entries and an
 * optional PaymentResult, read from and written back to a JsonNode tree. Each field is optional
 * when parsed and skipped on output when null, except the error list, which always exists and so
 * is always written, even when empty.
 */
using System.Collections.Generic;
using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Ogone
{
	/// <summary>
	///  Response_Error_SubsequentPayment
	/// </summary>
	public class Response_Error_SubsequentPayment : OgoneMessage
	{
		private string m_ErrorId = null;
		/// <summary>
		/// Starts as an empty list and has no setter, so callers add entries through the Errors
		/// getter, and nothing in this class sets the field to null.
		/// </summary>
		private List<Errors> m_Errors = new List<Errors>();
		private PaymentResult m_PaymentResult = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Response_Error_SubsequentPayment()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Response_Error_SubsequentPayment(Response_Error_SubsequentPayment value)
		{
			m_ErrorId = value.m_ErrorId;
			// Each entry is cloned through its copy constructor, and null entries stay null, so
			// the copy keeps the same count and order as the source.
			foreach (Errors listItem in value.m_Errors)
			{
				m_Errors.Add(listItem != null ? new Errors(listItem) : null);
			}
			m_PaymentResult = value.m_PaymentResult != null ? new PaymentResult(value.m_PaymentResult) : null;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Response_Error_SubsequentPayment(JsonNode node)
		{
			if (jsonHasChild(node, "errorId"))
			{
				m_ErrorId = (string)jsonGetChild(node, "errorId").getValue();
			}
			if (jsonHasChild(node, "errors"))
			{
				// The list is replaced only when the key exists; otherwise the empty list from the
				// field initializer remains.
				m_Errors = new List<Errors>();
				foreach (JsonNode child in jsonGetChild(node, "errors").getChildren())
				{
					m_Errors.Add(new Errors(child));
				}
			}
			if (jsonHasChild(node, "paymentResult"))
			{
				m_PaymentResult = new PaymentResult(jsonGetChild(node, "paymentResult"));
			}
		}

		/// <summary>
		///  ErrorId property getter and setter.
		/// </summary>
		public string ErrorId
		{
			get { return m_ErrorId; }
			set { m_ErrorId = value; }
		}

		/// <summary>
		///  Errors property getter.
		/// </summary>
		public List<Errors> Errors
		{
			get { return m_Errors; }
		}

		/// <summary>
		///  PaymentResult property getter and setter.
		/// </summary>
		public PaymentResult PaymentResult
		{
			get { return m_PaymentResult; }
			set { m_PaymentResult = value; }
		}

		/// <summary>
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Response");
			if (m_ErrorId != null)
			{
				jsonAddChild(node, "errorId", m_ErrorId);
			}
			if (m_Errors != null)
			{
				JsonNode newChild_Errors = new JsonNode("errors");
				// Marks this node as a list, so entries are added without names through
				// jsonAddListChild and keep their list order.
				newChild_Errors.setIsDictionary(false);
				foreach (Errors listItem in m_Errors)
				{
					jsonAddListChild(newChild_Errors, (OgoneContainer)listItem);
				}
				node.getChildren().Add(newChild_Errors);
			}
			if (m_PaymentResult != null)
			{
				jsonAddChild(node, "paymentResult", (OgoneContainer)m_PaymentResult);
			}
			return node;
		}
	}
}
