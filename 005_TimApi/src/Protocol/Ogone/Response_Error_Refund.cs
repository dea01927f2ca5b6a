using System.Collections.Generic;
using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Ogone
{
	/// <summary>
	///  Response_Error_Refund
	/// </summary>
	public class Response_Error_Refund : OgoneMessage
	{
		private string m_ErrorId = null;
		/// <summary>
		/// The list starts empty and Errors has no setter, so it is filled only by parsing, copying
		/// or through the getter.
		/// </summary>
		private List<Errors> m_Errors = new List<Errors>();
		private RefundResult m_RefundResult = null;

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Response_Error_Refund()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Response_Error_Refund(Response_Error_Refund value)
		{
			m_ErrorId = value.m_ErrorId;
			foreach (Errors listItem in value.m_Errors)
			{
				// Null entries are carried over as null to keep the same count and order.
				m_Errors.Add(listItem != null ? new Errors(listItem) : null);
			}
			m_RefundResult = value.m_RefundResult != null ? new RefundResult(value.m_RefundResult) : null;
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Response_Error_Refund(JsonNode node)
		{
			if (jsonHasChild(node, "errorId"))
			{
				m_ErrorId = (string)jsonGetChild(node, "errorId").getValue();
			}
			// When "errors" is absent the empty initial list stays, so Errors is not null after
			// parsing.
			if (jsonHasChild(node, "errors"))
			{
				// A fresh list replaces the initial one and is filled in node order.
				m_Errors = new List<Errors>();
				foreach (JsonNode child in jsonGetChild(node, "errors").getChildren())
				{
					m_Errors.Add(new Errors(child));
				}
			}
			if (jsonHasChild(node, "refundResult"))
			{
				m_RefundResult = new RefundResult(jsonGetChild(node, "refundResult"));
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
		///  RefundResult property getter and setter.
		/// </summary>
		public RefundResult RefundResult
		{
			get { return m_RefundResult; }
			set { m_RefundResult = value; }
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
				// Because the list is initialised and has no setter, an errors node is written
				// even when it holds no entries.
				JsonNode newChild_Errors = new JsonNode("errors");
				// The errors node is a list, not a dictionary, so entries carry no keys.
				newChild_Errors.setIsDictionary(false);
				foreach (Errors listItem in m_Errors)
				{
					jsonAddListChild(newChild_Errors, (OgoneContainer)listItem);
				}
				node.getChildren().Add(newChild_Errors);
			}
			if (m_RefundResult != null)
			{
				jsonAddChild(node, "refundResult", (OgoneContainer)m_RefundResult);
			}
			return node;
		}
	}
}
