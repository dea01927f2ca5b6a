/*
 * Holds the options for registering an alias (an ID generator name, an explicit ID and a
 * lifetime), all optional, and maps them to and from a JsonNode named "RegisterAlias".
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
/*=== IMPLEMENTATION =========================================================*/

public class RegisterAlias : SaferpayContainer {
	private String m_IdGenerator = null;
	private String m_Id = null;
	/// <summary>
	/// Nullable so an unset lifetime can be left out of the JSON instead of being written as zero.
	/// </summary>
	private Int64? m_Lifetime = null;

	public RegisterAlias () {
	}

	public RegisterAlias (RegisterAlias value) {
		m_IdGenerator = value.m_IdGenerator;
		m_Id = value.m_Id;
		m_Lifetime = value.m_Lifetime;
	}

	public RegisterAlias (JsonNode node) {
		if (jsonHasChild(node, "IdGenerator")) {
			m_IdGenerator = (String)jsonGetChild(node, "IdGenerator").getValue();
		}
		if (jsonHasChild(node, "Id")) {
			m_Id = (String)jsonGetChild(node, "Id").getValue();
		}
		if (jsonHasChild(node, "Lifetime")) {
			// Unboxing to Int64 requires the stored value to be exactly a boxed Int64; a boxed
			// Int32 would raise InvalidCastException.
			m_Lifetime = (Int64)jsonGetChild(node, "Lifetime").getValue();
		}

	}

	public String IdGenerator {
		get {
			return m_IdGenerator;
		}
		set {
			m_IdGenerator = value;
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

	public Int64? Lifetime {
		get {
			return m_Lifetime;
		}
		set {
			m_Lifetime = value;
		}
	}

	public override JsonNode toJsonNode () {
		JsonNode json = new JsonNode("RegisterAlias");
		if (this.m_IdGenerator != null) {
			jsonAddChild(json, "IdGenerator", this.m_IdGenerator);
		}
		if (this.m_Id != null) {
			jsonAddChild(json, "Id", this.m_Id);
		}
		if (this.m_Lifetime != null) {
			// The nullable is passed as is; being non-null here, it boxes to its Int64 value.
			jsonAddChild(json, "Lifetime", this.m_Lifetime);
		}

		return json;
	}
} // end class RegisterAlias


} // end namespace SIX.TimApi.Protocol.Saferpay
