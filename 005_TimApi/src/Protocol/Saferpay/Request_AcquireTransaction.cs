/*
 * Holds the fields of a Saferpay acquire request and converts them to and from a JsonNode tree
 * named "Request". The node constructor always reads RequestHeader, TerminalId and
 * SixTransactionReference, and reads OrderId only when that child exists. toJsonNode writes the
 * same children back and leaves out OrderId when it is null, so a parsed request comes back with
 * the same set of children.
 */
namespace SOLVEFEN.TimApi.Protocol.Saferpay;

/// <summary>
/// Acquire Transaction.
/// This request is used to collect funds from the cardholder account.
/// </summary>
public class Request_AcquireTransaction: SaferpayMessage {
	/*****************************************************************************
	* Members
	*****************************************************************************/
	private RequestHeader m_RequestHeader = null;
	/// <summary>
	/// Nullable, so an object made by the default constructor can tell an unset terminal from zero;
	/// toJsonNode passes it to jsonAddChild even when it is null.
	/// </summary>
	private long? m_TerminalId = null;
	private string m_SixTransactionReference = null;
	private string m_OrderId = null;
	/*****************************************************************************
	* Construction
	*****************************************************************************/
	public Request_AcquireTransaction() : base() {
		// nothing to do.
	}
	/// <summary>
	/// The header is deep-copied through its own copy constructor, so later changes to the copy's
	/// header do not reach the source. The number and the strings are simply assigned, which is
	/// enough because long? is a value type and strings are immutable.
	/// </summary>
	public Request_AcquireTransaction( Request_AcquireTransaction value ) {
		m_RequestHeader = null != value.m_RequestHeader ? new RequestHeader( value.m_RequestHeader ) : null;
		m_TerminalId = value.m_TerminalId;
		m_SixTransactionReference = value.m_SixTransactionReference;
		m_OrderId = value.m_OrderId;
	}
	public Request_AcquireTransaction( JsonNode node ) {
		m_RequestHeader = new RequestHeader( jsonGetChild( node, "RequestHeader" ) );
		m_TerminalId = (long)jsonGetChild( node, "TerminalId" ).getValue();
		m_SixTransactionReference = (string)jsonGetChild( node, "SixTransactionReference" ).getValue();
		// OrderId is optional: when the child is absent the field stays null, and that keeps it
		// out of the output of toJsonNode.
		if ( jsonHasChild( node, "OrderId" ) ) {
			m_OrderId = (string)jsonGetChild( node, "OrderId" ).getValue();
		}
	}

	/*****************************************************************************
	* Accessors and Mutators
	*****************************************************************************/
	public RequestHeader RequestHeader { set { m_RequestHeader = value; } get { return m_RequestHeader; } }
	public long? TerminalId { set { m_TerminalId = value; } get { return m_TerminalId; } }
	public string SixTransactionReference { set { m_SixTransactionReference = value; } get { return m_SixTransactionReference; } }
	public string OrderId { set { m_OrderId = value; } get { return m_OrderId; } }
	/*****************************************************************************
	* toJsonNode
	*****************************************************************************/
	public override JsonNode toJsonNode() {
		JsonNode jsonNodeReturn = new JsonNode( "Request" );
		jsonAddChild( jsonNodeReturn, "RequestHeader",
						            m_RequestHeader );
		jsonAddChild( jsonNodeReturn, "TerminalId",
						            m_TerminalId );
		jsonAddChild( jsonNodeReturn, "SixTransactionReference",
						            m_SixTransactionReference );
		// This null check mirrors the optional read in the node constructor; every other child is
		// added unconditionally.
		if ( null != m_OrderId ) {
			jsonAddChild( jsonNodeReturn, "OrderId",
							            m_OrderId );
		}
		return ( jsonNodeReturn );
	}
}
