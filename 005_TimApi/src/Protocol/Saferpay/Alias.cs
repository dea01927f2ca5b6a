/*
 * Holds an alias identifier and an optional verification code, and converts them to and from a
 * JsonNode named "Alias". The JSON constructor and toJsonNode use the same two keys, so a round
 * trip keeps both values.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
/*=== IMPLEMENTATION =========================================================*/

public class Alias : SaferpayContainer {
	private String m_Id = null;
	private String m_VerificationCode = null;

	public Alias () {
	}

	public Alias (Alias value) {
		m_Id = value.m_Id;
		m_VerificationCode = value.m_VerificationCode;
	}

	/// <summary>
	/// Id is read without a presence check; VerificationCode stays null when its key is absent.
	/// </summary>
	public Alias (JsonNode node) {
		m_Id = (String)jsonGetChild(node, "Id").getValue();
		if (jsonHasChild(node, "VerificationCode")) {
			m_VerificationCode = (String)jsonGetChild(node, "VerificationCode").getValue();
		}

	}

	public String Id {
		get {
			return m_Id;
		}
		set {
			m_Id = value;
		}
	}

	public String VerificationCode {
		get {
			return m_VerificationCode;
		}
		set {
			m_VerificationCode = value;
		}
	}

	public override JsonNode toJsonNode () {
		JsonNode json = new JsonNode("Alias");
		// Id is passed to jsonAddChild with no null check, unlike VerificationCode below.
		jsonAddChild(json, "Id", this.m_Id);
		if (this.m_VerificationCode != null) {
			jsonAddChild(json, "VerificationCode", this.m_VerificationCode);
		}

		return json;
	}
} // end class Alias


} // end namespace SIX.TimApi.Protocol.Saferpay
