/*
 * Carries the reply to an acquire request as three parts, a header, a transaction and payment
 * means, and converts them to and from a JsonNode named "Response". The node constructor builds
 * each part from the child of the same name. toJsonNode adds all three back without null checks,
 * so unlike the request this message has no optional children.
 */
namespace SOLVEFEN.TimApi.Protocol.Saferpay;

/// <summary>
/// Acquire Transaction.
/// This response is routed back to the client after a request for acquiring an authorized transaction reference.
/// </summary>
public class Response_AcquireTransaction: SaferpayMessage {
	/*****************************************************************************
	* Members
	*****************************************************************************/
	private ResponseHeader m_ResponseHeader = null;
	private Transaction m_Transaction = null;
	private PaymentMeans m_PaymentMeans = null;
	/*****************************************************************************
	* Construction
	*****************************************************************************/
	public Response_AcquireTransaction() : base() {
		// nothing to do.
	}
	/// <summary>
	/// Each part is copied through its own copy constructor, so the new response owns separate
	/// objects. A part that is null in the source stays null in the copy; it is not replaced by an
	/// empty object.
	/// </summary>
	public Response_AcquireTransaction( Response_AcquireTransaction value ) {
		m_ResponseHeader = null != value.m_ResponseHeader ? new ResponseHeader( value.m_ResponseHeader ) : null;
		m_Transaction = null != value.m_Transaction ? new Transaction( value.m_Transaction ) : null;
		m_PaymentMeans = null != value.m_PaymentMeans ? new PaymentMeans( value.m_PaymentMeans ) : null;
	}
	/// <summary>
	/// All three children are read without a presence check, so the incoming node is expected to
	/// contain ResponseHeader, Transaction and PaymentMeans.
	/// </summary>
	public Response_AcquireTransaction( JsonNode node ) {
		m_ResponseHeader = new ResponseHeader( jsonGetChild( node, "ResponseHeader" ) );
		m_Transaction = new Transaction( jsonGetChild( node, "Transaction" ) );
		m_PaymentMeans = new PaymentMeans( jsonGetChild( node, "PaymentMeans" ) );
	}

	/*****************************************************************************
	* Accessors and Mutators
	*****************************************************************************/
	public ResponseHeader ResponseHeader { set { m_ResponseHeader = value; } get { return m_ResponseHeader; } }
	public Transaction Transaction { set { m_Transaction = value; } get { return m_Transaction; } }
	public PaymentMeans PaymentMeans { set { m_PaymentMeans = value; } get { return m_PaymentMeans; } }
	/*****************************************************************************
	* toJsonNode
	*****************************************************************************/
	public override JsonNode toJsonNode() {
		// Children are added in the same order that the node constructor reads them.
		JsonNode jsonNodeReturn = new JsonNode( "Response" );
		jsonAddChild( jsonNodeReturn, "ResponseHeader",
						            m_ResponseHeader );
		jsonAddChild( jsonNodeReturn, "Transaction",
						            m_Transaction );
		jsonAddChild( jsonNodeReturn, "PaymentMeans",
						            m_PaymentMeans );
		return ( jsonNodeReturn );
	}
}
