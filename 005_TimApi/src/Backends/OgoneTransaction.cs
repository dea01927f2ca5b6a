/*
 * Holds one response object for each of four operations: refund, get payment, capture and
 * subsequent payment. Each setter replaces only its own property, so the others stay null until
 * set.
 */
using SOLVEFEN.TimApi.Protocol.Ogone;

namespace SOLVEFEN.TimApi.Backends
{
	class OgoneTransaction
	{

		public OgoneTransaction()
		{


		}

		/// <summary>
		/// Setters are private, so outside code can change these values only through the Set
		/// methods below.
		/// </summary>
		public Response_Refund responseRefund { get; private set; }
		public Response_GetPayment responseGetPayment { get; private set; }
		public Response_CapturePayment responseCapture { get; private set; }
		public Response_SubsequentPayment responseSubsequent { get; private set; }


		public void SetResponseRefund(Response_Refund response)
		{
			this.responseRefund = response;
		}

		public void SetResponseGetPayment(Response_GetPayment response)
		{
			this.responseGetPayment = response;
		}

		public void SetResponseCapture(Response_CapturePayment response)
		{
			this.responseCapture = response;
		}

		public void SetResponseSubsequent(Response_SubsequentPayment response)
		{
			this.responseSubsequent = response;
		}
	} // end class
} // end namespace
