/*
 * Turns the last SIXml transaction answer received from the terminal into the API-level
 * TransactionResponse kept in timResponseTransaction, as one partial of the StateMachine class.
 * actionProcessResponseTransaction reads the Function attribute of lastReceivedMessage and wraps
 * the message in the matching Response_ class. It then feeds that class's fields one by one
 * through the ConvertSIXml2TimApi helpers into the fifteen-argument TransactionResponse
 * constructor. The configured guides decide whether a tip is taken over, and the backend's
 * terminal and terminal id go to the print-data and transaction-information converters. Any
 * failure while mapping fails the backend's running request with ApiInvalidAnswer, and the
 * exception is then passed on to the caller.
 */
namespace SOLVEFEN.TimApi.StateMachine.Sixml
{
    using System;
    using System.Collections.Generic;

    using Sixml;
    
    using Constants;
    using Protocol;
    using Protocol.Sixml;
    using Protocol.Constants;
    using Backends;
    using Utility;
    using Amount = SOLVEFEN.TimApi.Amount;

    public partial class StateMachine : AbstractContext
    {
        /// <summary>
        /// State-machine action that runs once a transaction answer has arrived.
        /// lastReceivedMessage must already hold that answer, because every case reads it. On
        /// success, the only field this method writes is timResponseTransaction. If the function is
        /// not listed below, or any conversion or constructor throws, the assignment never happens,
        /// so the field keeps whatever it held before. Control then passes through the catch block.
        /// </summary>
        public override void actionProcessResponseTransaction()
        {
            // Paired with the exiting call at the end. That call runs only on the success path,
            // because the catch block rethrows.
            logger.entering(CLASS_NAME, "actionProcessResponseTransaction");
            
			// Read before the try, so an exception raised while reading the guides does not reach
			// the catch below and does not fail the running request. Only three cases consult this
			// list, the ones that can carry a tip: Purchase, PurchaseReservation and
			// PurchaseReservationPhoneAuthorized.
			List<Guides> guides = backend.Settings.Guides;
			
			// Everything from the function lookup to building the response sits inside this try.
			// An unlisted Function value, a failure while building a Response_ wrapper and a
			// throwing converter therefore all end in the same ApiInvalidAnswer handling.
			try {
                // The Function attribute of the received answer picks the case. Function.convert
                // turns the attribute text into the enum, and that value also becomes the
                // transaction type in almost every case. For example, an answer whose Function
                // converts to Enum.Reversal builds a Response_Reversal and a response of type
                // Reversal. A value without a case here falls to the default and throws.
                switch (Protocol.Constants.Sixml.Function.convert(lastReceivedMessage.Attributes["Function"]))
				{
                    // Besides choosing this case, the function value is passed to
                    // addSignatureReceiptItems together with the transaction information and print
                    // data, before convertPrintDataOrNull runs with backend.Terminal. Only
                    // Purchase, Credit, CashAdvance, PurchaseWithCashback and
                    // PurchasePhoneAuthorized route their print data through that step. Every
                    // other case converts response.PrintData directly.
                    case (Protocol.Constants.Sixml.Function.Enum.Purchase): {
                        // Each case builds its typed view from the same lastReceivedMessage. The
                        // Response_ class decides which fields can be read, so AmountTip,
                        // AmountOther, LoyaltyCashbackAmount and AmountSurcharge are only touched
                        // in the cases whose classes are used with them here.
                        Response_Purchase response = new Response_Purchase (lastReceivedMessage);
						// The tip stays null unless the Gastro guide is configured, so any tip in
						// the answer is dropped otherwise. Example: with guides holding Gastro,
						// response.AmountTip goes through convertAmountTipOrNull and lands in the
						// eleventh constructor argument; with a list lacking Gastro, that argument
						// is null and the rest of the response is unchanged.
						Amount timAmountTip = null;
	                    if (guides.Contains(Guides.Gastro)) {
		                    timAmountTip = ConvertSIXml2TimApi.convertAmountTipOrNull (response.AmountTip);
	                    }
                        // Argument order in every case: type, amount, second amount, amount due,
                        // DCC amount, saldo, transaction information, DCC disclaimer, card data,
                        // print data, tip, additional info, basket, loyalty cashback amount,
                        // surcharge. Purchase fills every position except the second amount and is
                        // the only case passing LoyaltyCashbackAmount. Its Amount goes through
                        // convertAmount rather than the OrNull variant. So do Giro, Combined,
                        // AuthorizeCredit, AuthorizeDeposit, LoadVoucher, CollectPoints,
                        // PurchaseReservation, PurchaseReservationPhoneAuthorized, DebtRecovery,
                        // Unload, Funding and ActivateCard.
                        timResponseTransaction = new TransactionResponse(TransactionType.Purchase, ConvertSIXml2TimApi.convertAmount(response.Amount),
	                        null,
	                        ConvertSIXml2TimApi.convertAmountOrNull(response.AmountDue),
	                        ConvertSIXml2TimApi.convertAmountDccOrNull(response.AmountDcc),
	                        ConvertSIXml2TimApi.convertAmountOrNull(response.AmountSaldo),
	                        ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
	                        response.DccDisclaimer,                       
	                        ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
	                        ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, ConvertSIXml2TimApi.addSignatureReceiptItems(Protocol.Constants.Sixml.Function.Enum.Purchase, response.TransactionInformation, response.PrintData)),
	                        timAmountTip,
	                        ConvertSIXml2TimApi.convertAdditionalInfoOrEmpty(response.AdditionalInfoList),
	                        ConvertSIXml2TimApi.convertBasketOrNull(response.Basket),
	                        ConvertSIXml2TimApi.convertAmountOrNull(response.LoyaltyCashbackAmount),
	                        ConvertSIXml2TimApi.convertAmountSurchargeOrNull(response.AmountSurcharge));
                        break;
                    }
				 
                    // Credit keeps Purchase's signature-receipt print handling and its basket. It
                    // passes no amount due, tip, additional info, loyalty cashback or surcharge,
                    // and reads Amount with convertAmountOrNull.
                    case (Protocol.Constants.Sixml.Function.Enum.Credit): {
                        Response_Credit response = new Response_Credit(lastReceivedMessage);
                        // The transaction information is converted with the card data and the true
                        // flag, like most cases, so the same CardData object feeds both the
                        // seventh and the ninth arguments.
                        timResponseTransaction = new TransactionResponse(TransactionType.Credit,
	                        ConvertSIXml2TimApi.convertAmountOrNull(response.Amount),
	                        null,
	                        null,
	                        ConvertSIXml2TimApi.convertAmountDccOrNull(response.AmountDcc),
	                        ConvertSIXml2TimApi.convertAmountOrNull(response.AmountSaldo),
	                        ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
	                        response.DccDisclaimer,
	                        ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
	                        ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, ConvertSIXml2TimApi.addSignatureReceiptItems(Protocol.Constants.Sixml.Function.Enum.Credit, response.TransactionInformation, response.PrintData)),
	                        null,
	                        null,
	                        ConvertSIXml2TimApi.convertBasketOrNull(response.Basket),
	                        null,
	                        null);
                        break;
                    }

                    // Reversal carries no card data. Null goes both to the transaction-information
                    // converter and into the card-data position. Its print data is converted
                    // directly, without signature receipt items.
                    case (Protocol.Constants.Sixml.Function.Enum.Reversal): {
                        Response_Reversal response = new Response_Reversal(lastReceivedMessage);
                        // The other cases that pass null card data to
                        // convertTransactionInformationOrNull are FinalizePurchase and
                        // CancelReservation. Basket, tip and additional info are not taken over
                        // here either.
                        timResponseTransaction = new TransactionResponse(TransactionType.Reversal,
	                        ConvertSIXml2TimApi.convertAmountOrNull(response.Amount),
	                        null,
	                        null,
	                        ConvertSIXml2TimApi.convertAmountDccOrNull(response.AmountDcc),
	                        ConvertSIXml2TimApi.convertAmountOrNull(response.AmountSaldo),
	                        ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, null),
	                        response.DccDisclaimer,
	                        null,
	                        ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
	                        null,
	                        null,
	                        null,
	                        null,
	                        null);
                        break;
                    }

	                // PreAuthorization is, besides Purchase, the only case that takes over
	                // AdditionalInfoList, through convertAdditionalInfoOrEmpty. It has no amount
	                // due or tip, and its print data skips the signature step.
	                case (Protocol.Constants.Sixml.Function.Enum.PreAuthorization): {
		                Response_PreAuthorization response = new Response_PreAuthorization (lastReceivedMessage);
		                timResponseTransaction = new TransactionResponse (TransactionType.PreAuthorization,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.Amount),
			                null,
			                null,
			                ConvertSIXml2TimApi.convertAmountDccOrNull (response.AmountDcc),
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountSaldo),
			                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
			                response.DccDisclaimer,
			                ConvertSIXml2TimApi.convertCardDataOrNull (response.CardData),
			                ConvertSIXml2TimApi.convertPrintDataOrNull (backend.Terminal, response.PrintData),
			                null,
			                ConvertSIXml2TimApi.convertAdditionalInfoOrEmpty (response.AdditionalInfoList),
			                ConvertSIXml2TimApi.convertBasketOrNull (response.Basket),
			                null,
			                null);
		                break;
	                }

	                // FinalizePurchase fills only amount, transaction information, print data and
	                // basket. DCC amount, saldo, disclaimer and card data are all null, and as in
	                // Reversal the transaction-information converter receives null instead of card
	                // data.
	                case (Protocol.Constants.Sixml.Function.Enum.FinalizePurchase): {
		                Response_FinalizePurchase response = new Response_FinalizePurchase (lastReceivedMessage);
		                timResponseTransaction = new TransactionResponse (TransactionType.FinalizePurchase,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.Amount),
			                null,
			                null,
			                null,
			                null,
			                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, null),
			                null,
			                null,
			                ConvertSIXml2TimApi.convertPrintDataOrNull (backend.Terminal, response.PrintData),
			                null,
			                null,
			                ConvertSIXml2TimApi.convertBasketOrNull (response.Basket),
			                null,
			                null);
		                break;
	                }

	                // PurchaseForcedAcceptance, PurchasePhoneOrdered and PurchaseMailOrdered fill
	                // the same positions. Those are amount, amount due, DCC amount, saldo,
	                // transaction information with card data, disclaimer, card data, print data
	                // and basket. The print data is converted without signature receipt items.
	                case (Protocol.Constants.Sixml.Function.Enum.PurchaseForcedAcceptance): {
		                Response_PurchaseForcedAcceptance response = new Response_PurchaseForcedAcceptance (lastReceivedMessage);
		                timResponseTransaction = new TransactionResponse (TransactionType.PurchaseForcedAcceptance,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.Amount),
			                null,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountDue),
			                ConvertSIXml2TimApi.convertAmountDccOrNull (response.AmountDcc),
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountSaldo),
			                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
			                response.DccDisclaimer,
			                ConvertSIXml2TimApi.convertCardDataOrNull (response.CardData),
			                ConvertSIXml2TimApi.convertPrintDataOrNull (backend.Terminal, response.PrintData),
			                null,
			                null,
			                ConvertSIXml2TimApi.convertBasketOrNull (response.Basket),
			                null,
			                null);
		                break;
	                }

	                // CashAdvance fills the same positions as PurchasePhoneAuthorized, and both
	                // add signature receipt items to the print data before conversion.
	                case (Protocol.Constants.Sixml.Function.Enum.CashAdvance): {
		                Response_CashAdvance response = new Response_CashAdvance (lastReceivedMessage);
		                timResponseTransaction = new TransactionResponse (TransactionType.CashAdvance,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.Amount),
			                null,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountDue),
			                ConvertSIXml2TimApi.convertAmountDccOrNull (response.AmountDcc),
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountSaldo),
			                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
			                response.DccDisclaimer,
			                ConvertSIXml2TimApi.convertCardDataOrNull (response.CardData),
			                ConvertSIXml2TimApi.convertPrintDataOrNull (backend.Terminal, ConvertSIXml2TimApi.addSignatureReceiptItems(Protocol.Constants.Sixml.Function.Enum.CashAdvance, response.TransactionInformation, response.PrintData)),
			                null,
			                null,
			                ConvertSIXml2TimApi.convertBasketOrNull (response.Basket),
			                null,
			                null);
		                break;
	                }

	                // This is the only case that fills the second amount position, with
	                // AmountOther. It is one of the two cases, with Purchase, that take over
	                // AmountSurcharge. Its print data also goes through addSignatureReceiptItems.
	                case (Protocol.Constants.Sixml.Function.Enum.PurchaseWithCashback): {
		                Response_PurchaseWithCashback response = new Response_PurchaseWithCashback (lastReceivedMessage);
		                // Example of the position rule: here the third argument is the converted
		                // AmountOther, while in every other case that position is null.
		                timResponseTransaction = new TransactionResponse (TransactionType.PurchaseWithCashback,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.Amount),
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountOther),
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountDue),
			                ConvertSIXml2TimApi.convertAmountDccOrNull (response.AmountDcc),
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountSaldo),
			                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
			                response.DccDisclaimer,
			                ConvertSIXml2TimApi.convertCardDataOrNull (response.CardData),
			                ConvertSIXml2TimApi.convertPrintDataOrNull (backend.Terminal, ConvertSIXml2TimApi.addSignatureReceiptItems(Protocol.Constants.Sixml.Function.Enum.PurchaseWithCashback, response.TransactionInformation, response.PrintData)),
			                null,
			                null,
			                ConvertSIXml2TimApi.convertBasketOrNull (response.Basket),
			                null,
			                ConvertSIXml2TimApi.convertAmountSurchargeOrNull(response.AmountSurcharge));
		                break;
	                }

	                // Differs from PurchasePhoneOrdered below only in passing the print data
	                // through addSignatureReceiptItems first.
	                case (Protocol.Constants.Sixml.Function.Enum.PurchasePhoneAuthorized): {
		                Response_PurchasePhoneAuthorized response = new Response_PurchasePhoneAuthorized (lastReceivedMessage);
		                timResponseTransaction = new TransactionResponse (TransactionType.PurchasePhoneAuthorized,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.Amount),
			                null,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountDue),
			                ConvertSIXml2TimApi.convertAmountDccOrNull (response.AmountDcc),
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountSaldo),
			                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
			                response.DccDisclaimer,
			                ConvertSIXml2TimApi.convertCardDataOrNull (response.CardData),
			                ConvertSIXml2TimApi.convertPrintDataOrNull (backend.Terminal, ConvertSIXml2TimApi.addSignatureReceiptItems(Protocol.Constants.Sixml.Function.Enum.PurchasePhoneAuthorized, response.TransactionInformation, response.PrintData)),
			                null,
			                null,
			                ConvertSIXml2TimApi.convertBasketOrNull (response.Basket),
			                null,
			                null);
		                break;
	                }

	                // PurchasePhoneOrdered and PurchaseMailOrdered differ only in the Response_
	                // class and the transaction type.
	                case (Protocol.Constants.Sixml.Function.Enum.PurchasePhoneOrdered): {
		                Response_PurchasePhoneOrdered response = new Response_PurchasePhoneOrdered (lastReceivedMessage);
		                timResponseTransaction = new TransactionResponse (TransactionType.PurchasePhoneOrdered,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.Amount),
			                null,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountDue),
			                ConvertSIXml2TimApi.convertAmountDccOrNull (response.AmountDcc),
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountSaldo),
			                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
			                response.DccDisclaimer,                       
			                ConvertSIXml2TimApi.convertCardDataOrNull (response.CardData),
			                ConvertSIXml2TimApi.convertPrintDataOrNull (backend.Terminal, response.PrintData),
			                null,
			                null,
			                ConvertSIXml2TimApi.convertBasketOrNull (response.Basket),
			                null,
			                null);
		                break;
	                }

	                case (Protocol.Constants.Sixml.Function.Enum.PurchaseMailOrdered): {
		                Response_PurchaseMailOrdered response = new Response_PurchaseMailOrdered(lastReceivedMessage);
		                timResponseTransaction = new TransactionResponse (TransactionType.PurchaseMailOrdered,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.Amount),
			                null,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountDue),
			                ConvertSIXml2TimApi.convertAmountDccOrNull (response.AmountDcc),
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountSaldo),
			                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
			                response.DccDisclaimer,                       
			                ConvertSIXml2TimApi.convertCardDataOrNull (response.CardData),
			                ConvertSIXml2TimApi.convertPrintDataOrNull (backend.Terminal, response.PrintData),
			                null,
			                null,
			                ConvertSIXml2TimApi.convertBasketOrNull (response.Basket),
			                null,
			                null);
		                break;
	                }

                    // Giro, Combined, AuthorizeCredit and AuthorizeDeposit share one shape: amount
                    // through convertAmount, saldo, transaction information, card data and print
                    // data, with no DCC fields and no amount due.
                    case (Protocol.Constants.Sixml.Function.Enum.Giro): {
                        Response_Giro response = new Response_Giro(lastReceivedMessage);
                        // Giro, Combined, AuthorizeCredit, AuthorizeDeposit, LoadVoucher and
                        // CollectPoints read the terminal id from backend.TerminalId. All other
                        // cases read it from backend.Features.TerminalId.
                        timResponseTransaction = new TransactionResponse(
                            TransactionType.Giro,
                            ConvertSIXml2TimApi.convertAmount(response.Amount),
                            null,
                            null,
                            null,
	                        ConvertSIXml2TimApi.convertAmountOrNull(response.AmountSaldo),
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.TerminalId, response.TransactionInformation, true, response.CardData),
                            null,
                            ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                            ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
                            null,
                            null,
                            null,
                            null,
                            null);
                        break;
                    }

                    // Same argument list as Giro; only the wrapper class and transaction type
                    // change.
                    case (Protocol.Constants.Sixml.Function.Enum.Combined): {
                        Response_Combined response = new Response_Combined(lastReceivedMessage);
                        timResponseTransaction = new TransactionResponse(
                            TransactionType.Combined,
                            ConvertSIXml2TimApi.convertAmount(response.Amount),
                            null,
                            null,
                            null,
	                        ConvertSIXml2TimApi.convertAmountOrNull(response.AmountSaldo),
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.TerminalId, response.TransactionInformation, true, response.CardData),
                            null,
                            ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                            ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
                            null,
                            null,
                            null,
                            null,
                            null);
                        break;
                    }

                    // AuthorizeCredit and the AuthorizeDeposit case after it also follow the Giro
                    // shape, including the terminal id taken from backend.TerminalId.
                    case (Protocol.Constants.Sixml.Function.Enum.AuthorizeCredit): {
                        Response_AuthorizeCredit response = new Response_AuthorizeCredit(lastReceivedMessage);
                        timResponseTransaction = new TransactionResponse(
                            TransactionType.AuthorizeCredit,
                            ConvertSIXml2TimApi.convertAmount(response.Amount),
                            null,
                            null,
                            null,
                            ConvertSIXml2TimApi.convertAmountOrNull(response.AmountSaldo), 
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.TerminalId, response.TransactionInformation, true, response.CardData),
                            null,
                            ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                            ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
                            null,
                            null,
                            null,
                            null,
                            null);
                        break;
                    }

                    case (Protocol.Constants.Sixml.Function.Enum.AuthorizeDeposit): {
                        Response_AuthorizeDeposit response = new Response_AuthorizeDeposit(lastReceivedMessage);
                        timResponseTransaction = new TransactionResponse(
                            TransactionType.AuthorizeDeposit,
                            ConvertSIXml2TimApi.convertAmount(response.Amount),
                            null,
                            null,
                            null,
                            ConvertSIXml2TimApi.convertAmountOrNull(response.AmountSaldo),
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.TerminalId, response.TransactionInformation, true, response.CardData),
                            null,
                            ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                            ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
                            null,
                            null,
                            null,
                            null,
                            null);

                        break;
                    }

                    // LoadVoucher and CollectPoints are the only cases that convert AmountSaldo
                    // with convertAmount instead of convertAmountOrNull. They also use
                    // convertAmount for the amount itself.
                    case (Protocol.Constants.Sixml.Function.Enum.LoadVoucher): {
                        Response_LoadVoucher response = new Response_LoadVoucher(lastReceivedMessage);
                        timResponseTransaction = new TransactionResponse(
                            TransactionType.LoadVoucher,
                            ConvertSIXml2TimApi.convertAmount(response.Amount),
                            null,
                            null,
                            null,                            
                            ConvertSIXml2TimApi.convertAmount(response.AmountSaldo),
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.TerminalId, response.TransactionInformation, true, response.CardData),
                            null,
                            ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                            ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
                            null,
                            null,
                            null,
                            null,
                            null);
                        break;
                    }

                    // Same argument list as LoadVoucher; only the wrapper class and transaction
                    // type differ.
                    case (Protocol.Constants.Sixml.Function.Enum.CollectPoints): {
                        Response_CollectPoints response = new Response_CollectPoints(lastReceivedMessage);
                        timResponseTransaction = new TransactionResponse(
                            TransactionType.CollectPoints,
                            ConvertSIXml2TimApi.convertAmount(response.Amount),
                            null,
                            null,
                            null,
                            ConvertSIXml2TimApi.convertAmount(response.AmountSaldo),
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.TerminalId, response.TransactionInformation, true, response.CardData),
                            null,
                            ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                            ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
                            null,
                            null,
                            null,
                            null,
                            null);
                        break;
                    }

	                // No case in the reservation group (Reservation, AdjustReservation,
	                // CancelReservation, PurchaseReservation, PurchaseReservationPhoneAuthorized)
	                // passes a saldo. Reservation and AdjustReservation fill the same positions:
	                // amount, amount due, DCC amount, transaction information with card data,
	                // disclaimer, card data and print data.
	                case (Protocol.Constants.Sixml.Function.Enum.Reservation): {
		                Response_Reservation response = new Response_Reservation (lastReceivedMessage);
		                timResponseTransaction = new TransactionResponse (TransactionType.Reservation,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.Amount),
			                null,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountDue),
			                ConvertSIXml2TimApi.convertAmountDccOrNull (response.AmountDcc),
			                null,
			                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
			                response.DccDisclaimer,
			                ConvertSIXml2TimApi.convertCardDataOrNull (response.CardData),
			                ConvertSIXml2TimApi.convertPrintDataOrNull (backend.Terminal, response.PrintData),
			                null,
			                null,
			                null,
			                null,
			                null);
		                break;
	                }

	                // Same argument list as Reservation above.
	                case (Protocol.Constants.Sixml.Function.Enum.AdjustReservation): {
		                Response_AdjustReservation response = new Response_AdjustReservation (lastReceivedMessage);
		                timResponseTransaction = new TransactionResponse (TransactionType.AdjustReservation,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.Amount),
			                null,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountDue),
			                ConvertSIXml2TimApi.convertAmountDccOrNull (response.AmountDcc),
			                null,
			                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
			                response.DccDisclaimer,                       
			                ConvertSIXml2TimApi.convertCardDataOrNull (response.CardData),
			                ConvertSIXml2TimApi.convertPrintDataOrNull (backend.Terminal, response.PrintData),
			                null,
			                null,
			                null,
			                null,
			                null);
		                break;
	                }

	                // CancelReservation keeps only the amount, the transaction information
	                // (converted without card data) and the print data.
	                case (Protocol.Constants.Sixml.Function.Enum.CancelReservation): {
		                Response_CancelReservation response = new Response_CancelReservation (lastReceivedMessage);
		                timResponseTransaction = new TransactionResponse (TransactionType.CancelReservation,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.Amount),
			                null,
			                null,
			                null,
			                null,
			                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, null),
			                null,
			                null,
			                ConvertSIXml2TimApi.convertPrintDataOrNull (backend.Terminal, response.PrintData),
			                null,
			                null,
			                null,
			                null,
			                null);
		                break;
	                }

	                // Like Purchase, this case takes over a tip only under the Gastro guide.
	                // Unlike Purchase, it passes no saldo, basket, additional info or surcharge,
	                // and its print data skips the signature step.
	                case (Protocol.Constants.Sixml.Function.Enum.PurchaseReservation): {
		                Response_PurchaseReservation response = new Response_PurchaseReservation (lastReceivedMessage);
		                Amount timAmountTip = null;
						if (guides.Contains(Guides.Gastro)) {
							timAmountTip = ConvertSIXml2TimApi.convertAmountTipOrNull (response.AmountTip);
						}
		                timResponseTransaction = new TransactionResponse (TransactionType.PurchaseReservation,
			                ConvertSIXml2TimApi.convertAmount (response.Amount),
			                null,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountDue),
			                ConvertSIXml2TimApi.convertAmountDccOrNull (response.AmountDcc),
			                null,
			                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
			                response.DccDisclaimer,
			                ConvertSIXml2TimApi.convertCardDataOrNull (response.CardData),
			                ConvertSIXml2TimApi.convertPrintDataOrNull (backend.Terminal, response.PrintData),
			                timAmountTip,
			                null,
			                null,
			                null,
			                null);
		                break;
	                }

	                // Same argument list as PurchaseReservation, including the tip that depends on
	                // the Gastro guide.
	                case (Protocol.Constants.Sixml.Function.Enum.PurchaseReservationPhoneAuthorized): {
		                Response_PurchaseReservationPhoneAuthorized response = new Response_PurchaseReservationPhoneAuthorized (lastReceivedMessage);
		                Amount timAmountTip = null;
						if (guides.Contains(Guides.Gastro)) {
							timAmountTip = ConvertSIXml2TimApi.convertAmountTipOrNull (response.AmountTip);
						}
		                timResponseTransaction = new TransactionResponse (TransactionType.PurchaseReservationPhoneAuthorized,
			                ConvertSIXml2TimApi.convertAmount (response.Amount),
			                null,
			                ConvertSIXml2TimApi.convertAmountOrNull (response.AmountDue),
			                ConvertSIXml2TimApi.convertAmountDccOrNull (response.AmountDcc),
			                null,
			                ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
			                response.DccDisclaimer,                       
			                ConvertSIXml2TimApi.convertCardDataOrNull (response.CardData),
			                ConvertSIXml2TimApi.convertPrintDataOrNull (backend.Terminal, response.PrintData),
			                timAmountTip,
			                null,
			                null,
			                null,
			                null);
		                break;
	                }

	                // DebtRecovery has no transaction type of its own in this mapping. Its
	                // response is built with TransactionType.Purchase, so it is reported the same
	                // way as a purchase.
	                case (Protocol.Constants.Sixml.Function.Enum.DebtRecovery):
                    {
	                    Response_DebtRecovery response = new Response_DebtRecovery(lastReceivedMessage);
                        // Fills amount, amount due, saldo, transaction information, card data and
                        // print data. DCC amount and disclaimer stay null.
                        timResponseTransaction = new TransactionResponse(
                            TransactionType.Purchase,
                            ConvertSIXml2TimApi.convertAmount(response.Amount),
                            null,
                            ConvertSIXml2TimApi.convertAmountOrNull(response.AmountDue),
                            null,
                            ConvertSIXml2TimApi.convertAmountOrNull(response.AmountSaldo),
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
                            null,
                            ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                            ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
                            null,
                            null,
                            null,
                            null,
                            null);
                        break;
                    }

	                // No amounts are mapped for AccountVerification: all five amount positions are
	                // null. Only transaction information, card data and print data are taken over.
	                case (Protocol.Constants.Sixml.Function.Enum.AccountVerification):
                    {
	                    Response_AccountVerification response = new Response_AccountVerification(lastReceivedMessage);
                        timResponseTransaction = new TransactionResponse(
                            TransactionType.AccountVerification,
                            null,
                            null,
                            null,
                            null,
                            null,
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
                            null,
                            ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                            ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
                            null,
                            null,
                            null,
                            null,
                            null);
                        break;
                    }                    

	                // Load and Refunding fill amount, DCC amount with its disclaimer, saldo,
	                // transaction information, card data and print data. They read the amount with
	                // the OrNull converter and pass no amount due.
	                case (Protocol.Constants.Sixml.Function.Enum.Load):
                    {
	                    Response_Load response = new Response_Load(lastReceivedMessage);
                        timResponseTransaction = new TransactionResponse(
                            TransactionType.Load,
                            ConvertSIXml2TimApi.convertAmountOrNull(response.Amount),
                            null,
                            null,
                            ConvertSIXml2TimApi.convertAmountDccOrNull(response.AmountDcc),
                            ConvertSIXml2TimApi.convertAmountOrNull(response.AmountSaldo),
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
                            response.DccDisclaimer,
                            ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                            ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
                            null,
                            null,
                            null,
                            null,
                            null);
                        break;
                    }

	                // Same argument list as Load.
	                case (Protocol.Constants.Sixml.Function.Enum.Refunding):
                    {
	                    Response_Refunding response = new Response_Refunding(lastReceivedMessage);
                        timResponseTransaction = new TransactionResponse(
                            TransactionType.Refunding,
                            ConvertSIXml2TimApi.convertAmountOrNull(response.Amount),
                            null,
                            null,
                            ConvertSIXml2TimApi.convertAmountDccOrNull(response.AmountDcc),
                            ConvertSIXml2TimApi.convertAmountOrNull(response.AmountSaldo),
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
                            response.DccDisclaimer,
                            ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                            ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
                            null,
                            null,
                            null,
                            null,
                            null);
                        break;
                    }

	                // Unload, Funding and ActivateCard share one shape: amount through
	                // convertAmount, amount due, DCC amount with disclaimer, saldo, transaction
	                // information with card data, card data and print data.
	                case (Protocol.Constants.Sixml.Function.Enum.Unload):
                    {
	                    Response_Unload response = new Response_Unload(lastReceivedMessage);
                        timResponseTransaction = new TransactionResponse(
                            TransactionType.Unload,
                            ConvertSIXml2TimApi.convertAmount(response.Amount),
                            null,
                            ConvertSIXml2TimApi.convertAmountOrNull(response.AmountDue),
                            ConvertSIXml2TimApi.convertAmountDccOrNull(response.AmountDcc),
                            ConvertSIXml2TimApi.convertAmountOrNull(response.AmountSaldo),
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
                            response.DccDisclaimer,
                            ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                            ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
                            null,
                            null,
                            null,
                            null,
                            null);
                        break;
                    }

                    // Same argument list as Unload.
                    case (Protocol.Constants.Sixml.Function.Enum.Funding):
                    {
                        Response_Funding response = new Response_Funding(lastReceivedMessage);
                        timResponseTransaction = new TransactionResponse(
                            TransactionType.Funding,
                            ConvertSIXml2TimApi.convertAmount(response.Amount),
                            null,
                            ConvertSIXml2TimApi.convertAmountOrNull(response.AmountDue),
                            ConvertSIXml2TimApi.convertAmountDccOrNull(response.AmountDcc),
                            ConvertSIXml2TimApi.convertAmountOrNull(response.AmountSaldo),
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
                            response.DccDisclaimer,
                            ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                            ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
                            null,
                            null,
                            null,
                            null,
                            null);
                        break;
                    }

	                // Same argument list as Unload and Funding.
	                case (Protocol.Constants.Sixml.Function.Enum.ActivateCard):
                    {
	                    Response_ActivateCard response = new Response_ActivateCard(lastReceivedMessage);
                        timResponseTransaction = new TransactionResponse(
                            TransactionType.ActivateCard,
                            ConvertSIXml2TimApi.convertAmount(response.Amount),
                            null,
                            ConvertSIXml2TimApi.convertAmountOrNull(response.AmountDue),
                            ConvertSIXml2TimApi.convertAmountDccOrNull(response.AmountDcc),
                            ConvertSIXml2TimApi.convertAmountOrNull(response.AmountSaldo),
                            ConvertSIXml2TimApi.convertTransactionInformationOrNull(backend.Features.TerminalId, response.TransactionInformation, true, response.CardData),
                            response.DccDisclaimer,
                            ConvertSIXml2TimApi.convertCardDataOrNull(response.CardData),
                            ConvertSIXml2TimApi.convertPrintDataOrNull(backend.Terminal, response.PrintData),
                            null,
                            null,
                            null,
                            null,
                            null);
                        break;
                    }

					// Reached for any function value without a case above. The ArgumentException
					// is caught by the handler below, so the running request is failed before the
					// exception leaves this method.
					default: {
						throw new ArgumentException();
                    }
				}	
            }
	        catch (Exception exception)
	        {
	            // Reports ApiInvalidAnswer through the backend, whatever the exception was. An
	            // unlisted function and an answer that fails to convert therefore look the same to
	            // the running request.
	            backend.failRunningRequest(new TimException(ResultCode.ApiInvalidAnswer));
				// The caught exception is logged as a warning together with its details before it
				// is rethrown.
				logger.log(Utility.Logger.Level.WARNING, "actionProcessResponseTransaction: exception", exception);
				// Rethrown so the state machine's caller also sees the failure. Because of this,
				// the exiting log below is skipped on error.
				throw exception;
			}
            
			// Reached only after a case has finished and timResponseTransaction holds the newly
			// built response.
			logger.exiting(CLASS_NAME, "actionProcessResponseTransaction");
        }
    }
}
