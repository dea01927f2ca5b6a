/*
 * Carries bank account data and moves it between fields and a JsonNode named "BankAccount". The
 * JSON constructor reads the IBAN unconditionally, and reads the holder name, BIC and bank name
 * only when their keys are present. toJsonNode writes the same keys back and skips null optional
 * fields, so a parsed account serializes with the same set of keys.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
/*=== IMPLEMENTATION =========================================================*/

public class BankAccount : SaferpayContainer {
	private String m_Iban = null;
	private String m_HolderName = null;
	private String m_Bic = null;
	private String m_BankName = null;

	public BankAccount () {
	}

	/// <summary>
	/// Copies field by field; strings are immutable, so sharing the references does not tie the two
	/// objects together.
	/// </summary>
	public BankAccount (BankAccount value) {
		m_Iban = value.m_Iban;
		m_HolderName = value.m_HolderName;
		m_Bic = value.m_Bic;
		m_BankName = value.m_BankName;
	}

	public BankAccount (JsonNode node) {
		m_Iban = (String)jsonGetChild(node, "IBAN").getValue();
		if (jsonHasChild(node, "HolderName")) {
			m_HolderName = (String)jsonGetChild(node, "HolderName").getValue();
		}
		if (jsonHasChild(node, "BIC")) {
			m_Bic = (String)jsonGetChild(node, "BIC").getValue();
		}
		if (jsonHasChild(node, "BankName")) {
			m_BankName = (String)jsonGetChild(node, "BankName").getValue();
		}

	}

	public String Iban {
		get {
			return m_Iban;
		}
		set {
			m_Iban = value;
		}
	}

	public String HolderName {
		get {
			return m_HolderName;
		}
		set {
			m_HolderName = value;
		}
	}

	public String Bic {
		get {
			return m_Bic;
		}
		set {
			m_Bic = value;
		}
	}

	public String BankName {
		get {
			return m_BankName;
		}
		set {
			m_BankName = value;
		}
	}

	public override JsonNode toJsonNode () {
		JsonNode json = new JsonNode("BankAccount");
		// IBAN is added with no null check, unlike the three optional keys below.
		jsonAddChild(json, "IBAN", this.m_Iban);
		if (this.m_HolderName != null) {
			jsonAddChild(json, "HolderName", this.m_HolderName);
		}
		if (this.m_Bic != null) {
			jsonAddChild(json, "BIC", this.m_Bic);
		}
		if (this.m_BankName != null) {
			jsonAddChild(json, "BankName", this.m_BankName);
		}

		return json;
	}
} // end class BankAccount


} // end namespace SIX.TimApi.Protocol.Saferpay
