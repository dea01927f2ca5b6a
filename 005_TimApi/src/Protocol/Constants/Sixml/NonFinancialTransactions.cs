/*
 * This Sixml constant class provides methods to convert Sixml protocol values to 
 * concrete TimApi client constants and vice versa. This table is built at class
 * loading and maintained internally.
 */

using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	/// <summary>
	/// Converts between a list of NonFinancialTransactions members and one integer bit mask, in
	/// which each member owns a single power-of-two bit. Unlike the single-value converter classes,
	/// this one has no convertIfValid. Decoding simply skips bits that have no table entry, and
	/// encoding throws for members that have none.
	/// </summary>
	public static class NonFinancialTransactions
	{
		/// <summary>
		/// Each code is a distinct power of two, so OR-ing codes never mixes two members. A new
		/// entry must take an unused bit.
		/// </summary>
		private static Dictionary<SOLVEFEN.TimApi.Constants.NonFinancialTransactions, int> timApi2Protocol;
		private static Dictionary<int, SOLVEFEN.TimApi.Constants.NonFinancialTransactions> protocol2TimApi;

		static NonFinancialTransactions()
		{
			timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.NonFinancialTransactions, int>();
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.Cancel, 1);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.BalanceInquiry, 2);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.ClientIdentification, 4);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.InitTransaction, 8);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.HoldCommit, 16);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.Reservation, 32);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.AdjustReservation, 64);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.CancelReservation, 128);
			// Bit 256 has no entry, so a mask that has it set decodes without any member for it.
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.LoyaltyData, 512);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.StartCheckout, 1024);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.FinishCheckout, 2048);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.ProvideLoyaltyBasket, 4096);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.ProvideVasResult, 8192);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.AccountVerification, 16384);
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.ThirdPartyAppData, 32768);
            // 65536 is bit 16, which still fits well inside a signed 32-bit int.
            timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.NonFinancialTransactions.AgeCheck, 65536);

			// Walked in full by the decoder, so every entry here is tested against the incoming
			// mask.
			protocol2TimApi = new Dictionary<int, SOLVEFEN.TimApi.Constants.NonFinancialTransactions>();
			protocol2TimApi.Add(1, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.Cancel);
			protocol2TimApi.Add(2, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.BalanceInquiry);
			protocol2TimApi.Add(4, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.ClientIdentification);
			protocol2TimApi.Add(8, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.InitTransaction);
			protocol2TimApi.Add(16, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.HoldCommit);
			protocol2TimApi.Add(32, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.Reservation);
			protocol2TimApi.Add(64, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.AdjustReservation);
			protocol2TimApi.Add(128, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.CancelReservation);
			protocol2TimApi.Add(512, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.LoyaltyData);
			protocol2TimApi.Add(1024, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.StartCheckout);
			protocol2TimApi.Add(2048, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.FinishCheckout);
			protocol2TimApi.Add(4096, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.ProvideLoyaltyBasket);
			protocol2TimApi.Add(8192, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.ProvideVasResult);
			protocol2TimApi.Add(16384, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.AccountVerification);
			protocol2TimApi.Add(32768, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.ThirdPartyAppData);
            protocol2TimApi.Add(65536, SOLVEFEN.TimApi.Constants.NonFinancialTransactions.AgeCheck);
        }

		/// <summary>
		/// ORs together the bit of each listed member. For example, [Cancel, HoldCommit] gives 1 |
		/// 16 = 17. An empty list gives 0, and a repeated member has no extra effect because OR-ing
		/// the same bit again changes nothing. A null list fails in the foreach, and a member
		/// without an entry throws KeyNotFoundException.
		/// </summary>
		public static int convert(List<SOLVEFEN.TimApi.Constants.NonFinancialTransactions> value)
		{
			int result = 0;
			foreach (SOLVEFEN.TimApi.Constants.NonFinancialTransactions item in value)
			{
				result |= timApi2Protocol[item];
			}
			return result;
		}

		/// <summary>
		/// Tests every known bit against the mask. For example, 17 gives [Cancel, HoldCommit], and
		/// 0 gives an empty list. A negative mask such as -1 has every bit set and returns all 16
		/// members.
		/// </summary>
		public static List<SOLVEFEN.TimApi.Constants.NonFinancialTransactions> convert(int value)
		{
			List<SOLVEFEN.TimApi.Constants.NonFinancialTransactions> result = new List<SOLVEFEN.TimApi.Constants.NonFinancialTransactions>();
			foreach (KeyValuePair<int, SOLVEFEN.TimApi.Constants.NonFinancialTransactions> item in protocol2TimApi)
			{
				// Bits not present in the table, such as 256, or anything above 65536, are ignored
				// without error.
				if ((value & item.Key) != 0) result.Add(item.Value);
			}
			return result;
		}
	}
}
