/*
 * Holds the success, fail and optional abort URLs and maps them to and from a JsonNode named
 * "ReturnUrls".
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
/*=== IMPLEMENTATION =========================================================*/

public class ReturnUrls : SaferpayContainer {
	private String m_Success = null;
	private String m_Fail = null;
	private String m_Abort = null;

	public ReturnUrls () {
	}

	/// <summary>
	/// Copies the three string references, which is enough since strings are immutable.
	/// </summary>
	public ReturnUrls (ReturnUrls value) {
		m_Success = value.m_Success;
		m_Fail = value.m_Fail;
		m_Abort = value.m_Abort;
	}

	public ReturnUrls (JsonNode node) {
		// Success and Fail are read with no presence check, so node is expected to carry both;
		// Abort is optional and stays null when missing.
		m_Success = (String)jsonGetChild(node, "Success").getValue();
		m_Fail = (String)jsonGetChild(node, "Fail").getValue();
		if (jsonHasChild(node, "Abort")) {
			m_Abort = (String)jsonGetChild(node, "Abort").getValue();
		}

	}

	public String Success {
		get {
			return m_Success;
		}
		set {
			m_Success = value;
		}
	}

	public String Fail {
		get {
			return m_Fail;
		}
		set {
			m_Fail = value;
		}
	}

	public String Abort {
		get {
			return m_Abort;
		}
		set {
			m_Abort = value;
		}
	}

	public override JsonNode toJsonNode () {
		JsonNode json = new JsonNode("ReturnUrls");
		// Success and Fail are added without null checks; Abort is added only when set.
		jsonAddChild(json, "Success", this.m_Success);
		jsonAddChild(json, "Fail", this.m_Fail);
		if (this.m_Abort != null) {
			jsonAddChild(json, "Abort", this.m_Abort);
		}

		return json;
	}
} // end class ReturnUrls


} // end namespace SIX.TimApi.Protocol.Saferpay
