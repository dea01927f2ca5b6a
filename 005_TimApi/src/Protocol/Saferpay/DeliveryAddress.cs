/*
 * Models a delivery address with fourteen optional fields and converts it to and from a JsonNode
 * named "DeliveryAddress", using the same keys as BillingAddress. No field is required. The JSON
 * constructor assigns a field only when its key exists, and toJsonNode writes a key only for a
 * non-null field, so a missing key and a null field are treated alike. The date of birth is held
 * as a nullable DateTime and exchanged as "yyyy-MM-dd" text via GetDTfromString and
 * SetStringfromDT.
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
/*=== IMPLEMENTATION =========================================================*/

public class DeliveryAddress : SaferpayContainer {
	private String m_FirstName = null;
	private String m_LastName = null;
	/// <summary>
	/// Nullable DateTime, so having no date means there is no DateOfBirth key, rather than a
	/// default date being sent.
	/// </summary>
	private DateTime? m_DateOfBirth = null;
	private String m_Company = null;
	private String m_Gender = null;
	private String m_LegalForm = null;
	private String m_Street = null;
	private String m_Street2 = null;
	private String m_Zip = null;
	private String m_City = null;
	private String m_CountrySubdivisionCode = null;
	private String m_CountryCode = null;
	private String m_Phone = null;
	private String m_Email = null;

	public DeliveryAddress () {
	}

	/// <summary>
	/// Copies each field directly; string references and the DateTime? value carry no shared
	/// mutable state, so later changes to either object stay local.
	/// </summary>
	public DeliveryAddress (DeliveryAddress value) {
		m_FirstName = value.m_FirstName;
		m_LastName = value.m_LastName;
		m_DateOfBirth = value.m_DateOfBirth;
		m_Company = value.m_Company;
		m_Gender = value.m_Gender;
		m_LegalForm = value.m_LegalForm;
		m_Street = value.m_Street;
		m_Street2 = value.m_Street2;
		m_Zip = value.m_Zip;
		m_City = value.m_City;
		m_CountrySubdivisionCode = value.m_CountrySubdivisionCode;
		m_CountryCode = value.m_CountryCode;
		m_Phone = value.m_Phone;
		m_Email = value.m_Email;
	}

	/// <summary>
	/// Each key is checked before reading, so a node with only some keys yields an object with the
	/// rest left null.
	/// </summary>
	public DeliveryAddress (JsonNode node) {
		if (jsonHasChild(node, "FirstName")) {
			m_FirstName = (String)jsonGetChild(node, "FirstName").getValue();
		}
		if (jsonHasChild(node, "LastName")) {
			m_LastName = (String)jsonGetChild(node, "LastName").getValue();
		}
		if (jsonHasChild(node, "DateOfBirth")) {
			// Parsed with the "yyyy-MM-dd" pattern, so "2001-12-31" means 31 December 2001.
			m_DateOfBirth = GetDTfromString("yyyy-MM-dd", (String)jsonGetChild(node, "DateOfBirth").getValue());
		}
		if (jsonHasChild(node, "Company")) {
			m_Company = (String)jsonGetChild(node, "Company").getValue();
		}
		if (jsonHasChild(node, "Gender")) {
			m_Gender = (String)jsonGetChild(node, "Gender").getValue();
		}
		if (jsonHasChild(node, "LegalForm")) {
			m_LegalForm = (String)jsonGetChild(node, "LegalForm").getValue();
		}
		if (jsonHasChild(node, "Street")) {
			m_Street = (String)jsonGetChild(node, "Street").getValue();
		}
		if (jsonHasChild(node, "Street2")) {
			m_Street2 = (String)jsonGetChild(node, "Street2").getValue();
		}
		if (jsonHasChild(node, "Zip")) {
			m_Zip = (String)jsonGetChild(node, "Zip").getValue();
		}
		if (jsonHasChild(node, "City")) {
			m_City = (String)jsonGetChild(node, "City").getValue();
		}
		if (jsonHasChild(node, "CountrySubdivisionCode")) {
			m_CountrySubdivisionCode = (String)jsonGetChild(node, "CountrySubdivisionCode").getValue();
		}
		if (jsonHasChild(node, "CountryCode")) {
			m_CountryCode = (String)jsonGetChild(node, "CountryCode").getValue();
		}
		if (jsonHasChild(node, "Phone")) {
			m_Phone = (String)jsonGetChild(node, "Phone").getValue();
		}
		if (jsonHasChild(node, "Email")) {
			m_Email = (String)jsonGetChild(node, "Email").getValue();
		}

	}

	/// <summary>
	/// Accessors store and return values unchanged, with no validation of length or format.
	/// </summary>
	public String FirstName {
		get {
			return m_FirstName;
		}
		set {
			m_FirstName = value;
		}
	}

	public String LastName {
		get {
			return m_LastName;
		}
		set {
			m_LastName = value;
		}
	}

	/// <summary>
	/// Assigning null drops DateOfBirth from the next toJsonNode call.
	/// </summary>
	public DateTime? DateOfBirth {
		get {
			return m_DateOfBirth;
		}
		set {
			m_DateOfBirth = value;
		}
	}

	public String Company {
		get {
			return m_Company;
		}
		set {
			m_Company = value;
		}
	}

	public String Gender {
		get {
			return m_Gender;
		}
		set {
			m_Gender = value;
		}
	}

	public String LegalForm {
		get {
			return m_LegalForm;
		}
		set {
			m_LegalForm = value;
		}
	}

	public String Street {
		get {
			return m_Street;
		}
		set {
			m_Street = value;
		}
	}

	public String Street2 {
		get {
			return m_Street2;
		}
		set {
			m_Street2 = value;
		}
	}

	public String Zip {
		get {
			return m_Zip;
		}
		set {
			m_Zip = value;
		}
	}

	public String City {
		get {
			return m_City;
		}
		set {
			m_City = value;
		}
	}

	public String CountrySubdivisionCode {
		get {
			return m_CountrySubdivisionCode;
		}
		set {
			m_CountrySubdivisionCode = value;
		}
	}

	public String CountryCode {
		get {
			return m_CountryCode;
		}
		set {
			m_CountryCode = value;
		}
	}

	public String Phone {
		get {
			return m_Phone;
		}
		set {
			m_Phone = value;
		}
	}

	public String Email {
		get {
			return m_Email;
		}
		set {
			m_Email = value;
		}
	}

	/// <summary>
	/// Creates a new node on each call and emits keys in the order the fields are declared.
	/// </summary>
	public override JsonNode toJsonNode () {
		JsonNode json = new JsonNode("DeliveryAddress");
		// A null field produces no key at all, since jsonAddChild is skipped for it.
		if (this.m_FirstName != null) {
			jsonAddChild(json, "FirstName", this.m_FirstName);
		}
		if (this.m_LastName != null) {
			jsonAddChild(json, "LastName", this.m_LastName);
		}
		if (this.m_DateOfBirth != null) {
			// The cast to DateTime unwraps the nullable, which the null check above makes valid;
			// 31 December 2001 goes out as "2001-12-31".
			jsonAddChild(json, "DateOfBirth", SetStringfromDT("yyyy-MM-dd", (DateTime)m_DateOfBirth));
		}
		if (this.m_Company != null) {
			jsonAddChild(json, "Company", this.m_Company);
		}
		if (this.m_Gender != null) {
			jsonAddChild(json, "Gender", this.m_Gender);
		}
		if (this.m_LegalForm != null) {
			jsonAddChild(json, "LegalForm", this.m_LegalForm);
		}
		if (this.m_Street != null) {
			jsonAddChild(json, "Street", this.m_Street);
		}
		if (this.m_Street2 != null) {
			jsonAddChild(json, "Street2", this.m_Street2);
		}
		if (this.m_Zip != null) {
			jsonAddChild(json, "Zip", this.m_Zip);
		}
		if (this.m_City != null) {
			jsonAddChild(json, "City", this.m_City);
		}
		if (this.m_CountrySubdivisionCode != null) {
			jsonAddChild(json, "CountrySubdivisionCode", this.m_CountrySubdivisionCode);
		}
		if (this.m_CountryCode != null) {
			jsonAddChild(json, "CountryCode", this.m_CountryCode);
		}
		if (this.m_Phone != null) {
			jsonAddChild(json, "Phone", this.m_Phone);
		}
		if (this.m_Email != null) {
			jsonAddChild(json, "Email", this.m_Email);
		}

		return json;
	}
} // end class DeliveryAddress


} // end namespace SIX.TimApi.Protocol.Saferpay
