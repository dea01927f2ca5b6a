/*
 * Maps a Partial node with mandatory Type and OrderPartId strings to properties and back; the node
 * constructor reads both without presence checks and toJsonNode always writes both.
 */
using System;

using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class Partial : SaferpayContainer
	{
		// Attributes

		private string m_Type = null;

		private string m_OrderPartId = null;



		// Constructors

		public Partial()
		{
		}

		/// <summary>
		/// Plain field copy; both members are immutable strings.
		/// </summary>
		public Partial(Partial value)
		{
			m_Type = value.m_Type;
			m_OrderPartId = value.m_OrderPartId;
		}

		public Partial(JsonNode node)
		{
			// Without a jsonHasChild test, each key is expected to exist in the node.
			m_Type = (string) this.jsonGetChild(node,"Type").getValue();
			m_OrderPartId = (string) this.jsonGetChild(node,"OrderPartId").getValue();
		}

		// Properties

		public string Type {
			get {
				return m_Type;
			}
			set {
				m_Type = value;
			}
		}

		public string OrderPartId {
			get {
				return m_OrderPartId;
			}
			set {
				m_OrderPartId = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Partial");
			// Added in the same order as parsed, even when null.
			this.jsonAddChild(node,"Type",m_Type);
			this.jsonAddChild(node,"OrderPartId",m_OrderPartId);
			return node;
		}
	}
}
