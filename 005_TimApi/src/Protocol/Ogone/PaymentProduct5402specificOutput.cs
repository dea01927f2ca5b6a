namespace SOLVEFEN.TimApi.Protocol.Ogone {
	/// <summary>
	/// Wraps a single optional Brand string. A null brand yields a node with no children.
	/// </summary>
	public class PaymentProduct5402specificOutput : OgoneContainer {
		private string m_Brand = null;
		/*
		 * \brief
		 * Brand
		 */
		public string Brand {
			get { return m_Brand; }
			set { m_Brand = value; }
		}


		/*!
		 * \brief
		 * Default constructor.
		 */
		public PaymentProduct5402specificOutput() {}
		/*!
		 * \brief
		 * Duplicates another object.
		 *
		 * \param   value
		 *          The object to be duplicated.
		 */
		public PaymentProduct5402specificOutput(PaymentProduct5402specificOutput value) {
			m_Brand = value.m_Brand;
		}
		/*!
		 * \brief
		 * Constructor from JSON
		 *
		 * \param   node
		 *          a JSON node
		 */
		public PaymentProduct5402specificOutput(JsonNode node) {
			if (jsonHasChild(node, "brand"))
				m_Brand = (string)(jsonGetChild(node, "brand").getValue());
		}


		/*!
		 * \brief
		 * Converts this object to a JSON node.
		 *
		 * \return  a JSON node.
		 */
		public override JsonNode toJsonNode() {
			// The node name spells "Specific" with a capital S, unlike the class name. It must be
			// kept exactly as shown.
			JsonNode node = new JsonNode("paymentProduct5402SpecificOutput");
			if (m_Brand != null)
				jsonAddChild(node, "brand", m_Brand);
			return node;
		}
	}
} // SIX::TimApi::Protocol::Ogone
