/*
 * Carries page styling options (a CSS URL, a content security flag and a theme), all optional, and
 * maps them to and from a JsonNode named "Styling".
 */
using System;

namespace SOLVEFEN.TimApi.Protocol.Saferpay {
/*=== IMPLEMENTATION =========================================================*/

public class Styling : SaferpayContainer {
	private String m_CssUrl = null;
	/// <summary>
	/// Three states: null leaves the flag out of the JSON, while true and false are both written.
	/// </summary>
	private Boolean? m_ContentSecurityEnabled = null;
	private String m_Theme = null;

	public Styling () {
	}

	public Styling (Styling value) {
		m_CssUrl = value.m_CssUrl;
		m_ContentSecurityEnabled = value.m_ContentSecurityEnabled;
		m_Theme = value.m_Theme;
	}

	public Styling (JsonNode node) {
		if (jsonHasChild(node, "CssUrl")) {
			m_CssUrl = (String)jsonGetChild(node, "CssUrl").getValue();
		}
		if (jsonHasChild(node, "ContentSecurityEnabled")) {
			// The stored value must be a boxed Boolean for this unboxing cast to succeed.
			m_ContentSecurityEnabled = (Boolean)jsonGetChild(node, "ContentSecurityEnabled").getValue();
		}
		if (jsonHasChild(node, "Theme")) {
			m_Theme = (String)jsonGetChild(node, "Theme").getValue();
		}

	}

	public String CssUrl {
		get {
			return m_CssUrl;
		}
		set {
			m_CssUrl = value;
		}
	}

	public Boolean? ContentSecurityEnabled {
		get {
			return m_ContentSecurityEnabled;
		}
		set {
			m_ContentSecurityEnabled = value;
		}
	}

	public String Theme {
		get {
			return m_Theme;
		}
		set {
			m_Theme = value;
		}
	}

	public override JsonNode toJsonNode () {
		JsonNode json = new JsonNode("Styling");
		if (this.m_CssUrl != null) {
			jsonAddChild(json, "CssUrl", this.m_CssUrl);
		}
		if (this.m_ContentSecurityEnabled != null) {
			// Passed as the nullable; being non-null here, it boxes to a plain Boolean.
			jsonAddChild(json, "ContentSecurityEnabled", this.m_ContentSecurityEnabled);
		}
		if (this.m_Theme != null) {
			jsonAddChild(json, "Theme", this.m_Theme);
		}

		return json;
	}
} // end class Styling


} // end namespace SIX.TimApi.Protocol.Saferpay
