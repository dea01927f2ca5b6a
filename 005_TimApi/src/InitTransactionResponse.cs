using System;
using System.Text;
using SOLVEFEN.TimApi.Constants;


namespace SOLVEFEN.TimApi {


	/// <summary>
	/// Response structure returned from #initTransaction<br/>
    /// Only successful if Reason == {<see cref="SIX.TimApi.Constants.Reason.CARD_ALREADY_PRESENT"/>, <see cref="SIX.TimApi.Constants.Reason.CARD_INSERTED"/>, or <see cref="SIX.TimApi.Constants.Reason.MANUAL_CARD_NUMBER_INPUT"/>}, and in this cases CardInformation is set.<br/>
    /// Otherwise, Reason explains why init transaction failed (e.g. card read error or cancellation).<br/>
    /// In case the init transaction is not initiated from PMA (Check-In-Cards), for now this method returns an empty structure and reports a result via ShowError or TransactionFinished.
    /// </summary>
    public class InitTransactionResponse {


        /// <summary>
        /// Nothing checks that CardData fits Reason. A response that is not successful may carry
        /// whatever card data the caller passed in.
        /// </summary>
        public InitTransactionResponse(Reason reason, CardData cardData) {
            this.Reason = reason;
            this.CardData = cardData;
        }




        /// <summary>
        /// Get a string representation of the response.
        /// </summary>
        /// <returns>String representation of response.</returns>
        public override String ToString() {
			// StringBuilder.Append of a null object appends nothing, so a missing CardData prints
			// as " cardData=" with an empty value.
			StringBuilder sb = new StringBuilder();
			sb.Append("InitTransactionResponse(");
			sb.Append("reason=").Append(this.Reason);
			sb.Append(" cardData=").Append(this.CardData);
			sb.Append(")");
			return sb.ToString();
		}


        /// <summary>
        /// Get field reason.<br/>
        /// Only successful <see cref="Reason.OK"/> if <code>Reason</code> is <see cref="Reason.CARD_READ"/>, <see cref="Reason.CARD_ALREADY_PRESENT"/>, <see cref="Reason.CARD_INSERTED"/> or <see cref="Reason.MANUAL_CARD_NUMBER_INPUT"/>.
        /// </summary>
        public Reason Reason { get;  }


        /// <summary>
        /// Get field cardData.<br/>
        /// Get CardInformationStructure, can only be used if <code>Reason</code> is <see cref="Reason.CARD_READ"/>, <see cref="Reason.CARD_ALREADY_PRESENT"/>, <see cref="Reason.CARD_INSERTED"/> or <see cref="Reason.MANUAL_CARD_NUMBER_INPUT"/>.
        /// </summary>
		public CardData CardData { get;  }
	} // InitTransactionResponse
} // SIX.TimApi
