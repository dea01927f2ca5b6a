/*
 * Groups three optional notification targets, a merchant email, a payer email and a notify URL,
 * and maps them to and from a JsonNode named "Notification". Each key is read only when present
 * and written only when non-null. A node with none of the keys and a default-constructed instance
 * therefore correspond.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
/*=== IMPLEMENTATION =========================================================*/

public class Notification : SaferpayContainer {
	private String m_MerchantEmail = null;
	private String m_PayerEmail = null;
	private String m_NotifyUrl = null;

	public Notification () {
	}

	public Notification (Notification value) {
		m_MerchantEmail = value.m_MerchantEmail;
		m_PayerEmail = value.m_PayerEmail;
		m_NotifyUrl = value.m_NotifyUrl;
	}

	/// <summary>
	/// Missing keys leave fields null; no format check is made on the email or URL text.
	/// </summary>
	public Notification (JsonNode node) {
		if (jsonHasChild(node, "MerchantEmail")) {
			m_MerchantEmail = (String)jsonGetChild(node, "MerchantEmail").getValue();
		}
		if (jsonHasChild(node, "PayerEmail")) {
			m_PayerEmail = (String)jsonGetChild(node, "PayerEmail").getValue();
		}
		if (jsonHasChild(node, "NotifyUrl")) {
			m_NotifyUrl = (String)jsonGetChild(node, "NotifyUrl").getValue();
		}

	}

	public String MerchantEmail {
		get {
			return m_MerchantEmail;
		}
		set {
			m_MerchantEmail = value;
		}
	}

	public String PayerEmail {
		get {
			return m_PayerEmail;
		}
		set {
			m_PayerEmail = value;
		}
	}

	public String NotifyUrl {
		get {
			return m_NotifyUrl;
		}
		set {
			m_NotifyUrl = value;
		}
	}

	/// <summary>
	/// Keys come out in a fixed order: MerchantEmail, PayerEmail, NotifyUrl, each only if set.
	/// </summary>
	public override JsonNode toJsonNode () {
		JsonNode json = new JsonNode("Notification");
		if (this.m_MerchantEmail != null) {
			jsonAddChild(json, "MerchantEmail", this.m_MerchantEmail);
		}
		if (this.m_PayerEmail != null) {
			jsonAddChild(json, "PayerEmail", this.m_PayerEmail);
		}
		if (this.m_NotifyUrl != null) {
			jsonAddChild(json, "NotifyUrl", this.m_NotifyUrl);
		}

		return json;
	}
} // end class Notification


} // end namespace SIX.TimApi.Protocol.Saferpay
