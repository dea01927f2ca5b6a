/*
 * Describes the payer as an IP address, a language code and optional delivery and billing
 * addresses, with conversion to and from a JsonNode named "Payer". Nested addresses are parsed by
 * handing their child node to the DeliveryAddress and BillingAddress JSON constructors. They are
 * serialized by passing the address objects themselves to jsonAddChild. The copy constructor
 * clones both addresses, so copies can be edited independently.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
/*=== IMPLEMENTATION =========================================================*/

public class Payer : SaferpayContainer {
	private String m_IpAddress = null;
	private String m_LanguageCode = null;
	private DeliveryAddress m_DeliveryAddress = null;
	private BillingAddress m_BillingAddress = null;

	public Payer () {
	}

	public Payer (Payer value) {
		m_IpAddress = value.m_IpAddress;
		m_LanguageCode = value.m_LanguageCode;
		// Deep copy: each non-null address goes through its own copy constructor, so editing the
		// copy's address leaves the source untouched; a null address stays null.
		m_DeliveryAddress = value.m_DeliveryAddress != null ? new DeliveryAddress(value.m_DeliveryAddress) : null;
		m_BillingAddress = value.m_BillingAddress != null ? new BillingAddress(value.m_BillingAddress) : null;
	}

	public Payer (JsonNode node) {
		if (jsonHasChild(node, "IpAddress")) {
			m_IpAddress = (String)jsonGetChild(node, "IpAddress").getValue();
		}
		if (jsonHasChild(node, "LanguageCode")) {
			m_LanguageCode = (String)jsonGetChild(node, "LanguageCode").getValue();
		}
		if (jsonHasChild(node, "DeliveryAddress")) {
			m_DeliveryAddress = new DeliveryAddress(jsonGetChild(node, "DeliveryAddress"));
		}
		if (jsonHasChild(node, "BillingAddress")) {
			m_BillingAddress = new BillingAddress(jsonGetChild(node, "BillingAddress"));
		}

	}

	public String IpAddress {
		get {
			return m_IpAddress;
		}
		set {
			m_IpAddress = value;
		}
	}

	public String LanguageCode {
		get {
			return m_LanguageCode;
		}
		set {
			m_LanguageCode = value;
		}
	}

	/// <summary>
	/// The setter stores the given reference without copying, so the caller and this Payer share
	/// the address object.
	/// </summary>
	public DeliveryAddress DeliveryAddress {
		get {
			return m_DeliveryAddress;
		}
		set {
			m_DeliveryAddress = value;
		}
	}

	public BillingAddress BillingAddress {
		get {
			return m_BillingAddress;
		}
		set {
			m_BillingAddress = value;
		}
	}

	public override JsonNode toJsonNode () {
		JsonNode json = new JsonNode("Payer");
		if (this.m_IpAddress != null) {
			jsonAddChild(json, "IpAddress", this.m_IpAddress);
		}
		if (this.m_LanguageCode != null) {
			jsonAddChild(json, "LanguageCode", this.m_LanguageCode);
		}
		if (this.m_DeliveryAddress != null) {
			jsonAddChild(json, "DeliveryAddress", this.m_DeliveryAddress);
		}
		if (this.m_BillingAddress != null) {
			jsonAddChild(json, "BillingAddress", this.m_BillingAddress);
		}

		return json;
	}
} // end class Payer


} // end namespace SIX.TimApi.Protocol.Saferpay
