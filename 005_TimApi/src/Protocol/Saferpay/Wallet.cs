/*
 * Describes a wallet block: a mandatory Type, a list of payment method strings and two optional
 * flags. The list is written as a non-dictionary JsonNode filled item by item through
 * jsonAddListChild, and parsed back by walking that node's children. PaymentMethods has no setter,
 * so callers change the list in place through the getter.
 */
using System;
using System.Collections.Generic;

using SOLVEFEN.TimApi.Protocol;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
	public class Wallet : SaferpayContainer
	{
		// Attributes

		private string m_Type = null;

		/// <summary>
		/// Initialized here so the default and copy constructors start with an empty list rather
		/// than null.
		/// </summary>
		private List<string> m_PaymentMethods = new List<string>();

		private bool? m_RequestDeliveryAddress = null;

		private bool? m_EnableAmountAdjustment = null;



		// Constructors

		public Wallet()
		{
		}

		public Wallet(Wallet value)
		{
			m_Type = value.m_Type;
			// Elements are copied into this instance's own list, so the copy and source lists can
			// change independently.
			foreach (string childValue in value.m_PaymentMethods) {
					m_PaymentMethods.Add(childValue);
			}
			m_RequestDeliveryAddress = value.m_RequestDeliveryAddress;
			m_EnableAmountAdjustment = value.m_EnableAmountAdjustment;
		}

		public Wallet(JsonNode node)
		{
			m_Type = (string) this.jsonGetChild(node,"Type").getValue();
			if (this.jsonHasChild(node, "PaymentMethods")) {
				// When the key is present the list is replaced by a fresh one filled from the
				// child nodes; when absent it stays empty.
				m_PaymentMethods = new List<string>();
				JsonNode listNode = this.jsonGetChild(node, "PaymentMethods");
				foreach (JsonNode childNode in listNode.getChildren()) {
					m_PaymentMethods.Add((string) childNode.getValue());
				}
			}
			if (this.jsonHasChild(node, "RequestDeliveryAddress")) {
				m_RequestDeliveryAddress = (bool) this.jsonGetChild(node, "RequestDeliveryAddress").getValue();
			}
			if (this.jsonHasChild(node, "EnableAmountAdjustment")) {
				m_EnableAmountAdjustment = (bool) this.jsonGetChild(node, "EnableAmountAdjustment").getValue();
			}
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

		public List<string> PaymentMethods {
			get {
				return m_PaymentMethods;
			}
		}

		public bool? RequestDeliveryAddress {
			get {
				return m_RequestDeliveryAddress;
			}
			set {
				m_RequestDeliveryAddress = value;
			}
		}

		public bool? EnableAmountAdjustment {
			get {
				return m_EnableAmountAdjustment;
			}
			set {
				m_EnableAmountAdjustment = value;
			}
		}

		//-----------------------------------------------------------------------
		// Implementation
		//-----------------------------------------------------------------------

		public override JsonNode toJsonNode()
		{
			JsonNode node = new JsonNode("Wallet");
			this.jsonAddChild(node,"Type",m_Type);
			// Every constructor leaves the list non-null, so this block always runs and an empty
			// list is still written as an empty PaymentMethods node.
			if (m_PaymentMethods != null) {
				JsonNode listNode = new JsonNode("PaymentMethods");
				listNode.setIsDictionary(false);
				foreach (string childValue in m_PaymentMethods) {
					this.jsonAddListChild(listNode, childValue);
				}
				node.getChildren().Add(listNode);
			}
			if ( m_RequestDeliveryAddress != null) {
				this.jsonAddChild(node,"RequestDeliveryAddress",m_RequestDeliveryAddress);
			}
			if ( m_EnableAmountAdjustment != null) {
				this.jsonAddChild(node,"EnableAmountAdjustment",m_EnableAmountAdjustment);
			}
			return node;
		}
	}
}
