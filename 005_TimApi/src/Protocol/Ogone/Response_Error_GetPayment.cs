using System.Collections.Generic;
using SOLVEFEN.TimApi.Protocol;


namespace SOLVEFEN.TimApi.Protocol.Ogone
{
	/// <summary>
	///  Response_Error_GetPayment
	/// </summary>
	public class Response_Error_GetPayment : OgoneMessage
	{
		private string m_ErrorId = null;
		/// <summary>
		/// The list starts empty and Errors has no setter, so callers fill it through the getter.
		/// </summary>
		private List<Errors> m_Errors = new List<Errors>();

		/// <summary>
		///  Default constructor.
		/// </summary>
		public Response_Error_GetPayment()
		{
		}

		/// <summary>
		///  Copy constructor.
		/// </summary>
		public Response_Error_GetPayment(Response_Error_GetPayment value)
		{
			m_ErrorId = value.m_ErrorId;
			foreach (Errors listItem in value.m_Errors)
			{
				// Null entries are kept as null, so the copy has the same count and order as the
				// source.
				m_Errors.Add(listItem != null ? new Errors(listItem) : null);
			}
		}
		
		/// <summary>
		///  Constructor that takes a node struct.
		/// </summary>
		public Response_Error_GetPayment(JsonNode node)
		{
			// Both errorId and errors are read without a presence check; this error response must
			// carry both.
			m_ErrorId = (string)jsonGetChild(node, "errorId").getValue();
			m_Errors = new List<Errors>();
			// Entries are appended in node order, so indexes match the received array.
			foreach (JsonNode child in jsonGetChild(node, "errors").getChildren())
			{
				m_Errors.Add(new Errors(child));
			}
		}


		/// <summary>
		///  Mandatory property getter and setter.
		/// </summary>
		public string ErrorId
		{
			get { return m_ErrorId; }
			set { m_ErrorId = value; }
		}

		/// <summary>
		///  Mandatory property getter.
		/// </summary>
		public List<Errors> Errors
		{
			get { return m_Errors; }
		}

		/// <summary>
		///  Generate a node struct for the class.
		/// </summary>
		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Request");
			jsonAddChild(node, "errorId", m_ErrorId);
			JsonNode newChild_Errors = new JsonNode("errors");
			// Marks errors as a list rather than a dictionary, so each item is appended through
			// jsonAddListChild.
			newChild_Errors.setIsDictionary(false);
			foreach (Errors listItem in m_Errors)
			{
				jsonAddListChild(newChild_Errors, (OgoneContainer)listItem);
			}
			node.getChildren().Add(newChild_Errors);
			return node;
		}
	}
}
