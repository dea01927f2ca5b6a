/*
 * Holds a payment brand name and an optional payment method, read from and written to a JsonNode
 * named "Brand".
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
/*=== IMPLEMENTATION =========================================================*/

public class Brand : SaferpayContainer {
	private String m_PaymentMethod = null;
	private String m_Name = null;

	public Brand () {
	}

	/// <summary>
	/// Both fields are strings, so a field-by-field copy is independent of the source.
	/// </summary>
	public Brand (Brand value) {
		m_PaymentMethod = value.m_PaymentMethod;
		m_Name = value.m_Name;
	}

	/// <summary>
	/// PaymentMethod is optional and stays null when absent; Name is read without a presence check.
	/// </summary>
	public Brand (JsonNode node) {
		if (jsonHasChild(node, "PaymentMethod")) {
			m_PaymentMethod = (String)jsonGetChild(node, "PaymentMethod").getValue();
		}
		m_Name = (String)jsonGetChild(node, "Name").getValue();

	}

	public String PaymentMethod {
		get {
			return m_PaymentMethod;
		}
		set {
			m_PaymentMethod = value;
		}
	}

	public String Name {
		get {
			return m_Name;
		}
		set {
			m_Name = value;
		}
	}

	public override JsonNode toJsonNode () {
		JsonNode json = new JsonNode("Brand");
		if (this.m_PaymentMethod != null) {
			jsonAddChild(json, "PaymentMethod", this.m_PaymentMethod);
		}
		// Name goes to jsonAddChild without a null check, unlike PaymentMethod above.
		jsonAddChild(json, "Name", this.m_Name);

		return json;
	}
} // end class Brand


} // end namespace SIX.TimApi.Protocol.Saferpay
