/*
 * Gathers the means of payment (brand, display text, wallet, card, bank account and alias) and
 * converts them to and from a JsonNode named "PaymentMeans". Every member is optional. The JSON
 * constructor builds each nested object from its child node only when the key exists, and
 * toJsonNode adds each one only when non-null. String members are copied as references, while
 * nested objects are cloned through their copy constructors.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
/*=== IMPLEMENTATION =========================================================*/

public class PaymentMeans : SaferpayContainer {
	private Brand m_Brand = null;
	private String m_DisplayText = null;
	private String m_Wallet = null;
	private Card m_Card = null;
	private BankAccount m_BankAccount = null;
	private Alias m_Alias = null;

	public PaymentMeans () {
	}

	public PaymentMeans (PaymentMeans value) {
		// Brand, BankAccount and Alias get fresh copies from their copy constructors, so the new
		// PaymentMeans does not share them with value; nulls stay null.
		m_Brand = value.m_Brand != null ? new Brand(value.m_Brand) : null;
		m_DisplayText = value.m_DisplayText;
		m_Wallet = value.m_Wallet;
		// Card is cloned the same way, through Card's copy constructor.
		m_Card = value.m_Card != null ? new Card(value.m_Card) : null;
		m_BankAccount = value.m_BankAccount != null ? new BankAccount(value.m_BankAccount) : null;
		m_Alias = value.m_Alias != null ? new Alias(value.m_Alias) : null;
	}

	public PaymentMeans (JsonNode node) {
		if (jsonHasChild(node, "Brand")) {
			m_Brand = new Brand(jsonGetChild(node, "Brand"));
		}
		if (jsonHasChild(node, "DisplayText")) {
			m_DisplayText = (String)jsonGetChild(node, "DisplayText").getValue();
		}
		if (jsonHasChild(node, "Wallet")) {
			m_Wallet = (String)jsonGetChild(node, "Wallet").getValue();
		}
		if (jsonHasChild(node, "Card")) {
			m_Card = new Card(jsonGetChild(node, "Card"));
		}
		if (jsonHasChild(node, "BankAccount")) {
			m_BankAccount = new BankAccount(jsonGetChild(node, "BankAccount"));
		}
		if (jsonHasChild(node, "Alias")) {
			m_Alias = new Alias(jsonGetChild(node, "Alias"));
		}

	}

	public Brand Brand {
		get {
			return m_Brand;
		}
		set {
			m_Brand = value;
		}
	}

	public String DisplayText {
		get {
			return m_DisplayText;
		}
		set {
			m_DisplayText = value;
		}
	}

	public String Wallet {
		get {
			return m_Wallet;
		}
		set {
			m_Wallet = value;
		}
	}

	public Card Card {
		get {
			return m_Card;
		}
		set {
			m_Card = value;
		}
	}

	public BankAccount BankAccount {
		get {
			return m_BankAccount;
		}
		set {
			m_BankAccount = value;
		}
	}

	/// <summary>
	/// Setters store references as given; unlike the copy constructor, they do not clone.
	/// </summary>
	public Alias Alias {
		get {
			return m_Alias;
		}
		set {
			m_Alias = value;
		}
	}

	public override JsonNode toJsonNode () {
		JsonNode json = new JsonNode("PaymentMeans");
		// Nested containers are handed to jsonAddChild as objects, not converted here.
		if (this.m_Brand != null) {
			jsonAddChild(json, "Brand", this.m_Brand);
		}
		if (this.m_DisplayText != null) {
			jsonAddChild(json, "DisplayText", this.m_DisplayText);
		}
		if (this.m_Wallet != null) {
			jsonAddChild(json, "Wallet", this.m_Wallet);
		}
		if (this.m_Card != null) {
			jsonAddChild(json, "Card", this.m_Card);
		}
		if (this.m_BankAccount != null) {
			jsonAddChild(json, "BankAccount", this.m_BankAccount);
		}
		if (this.m_Alias != null) {
			jsonAddChild(json, "Alias", this.m_Alias);
		}

		return json;
	}
} // end class PaymentMeans


} // end namespace SIX.TimApi.Protocol.Saferpay
