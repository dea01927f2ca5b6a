/*
 * This Sixml constant class provides methods to convert Sixml protocol values to 
 * concrete TimApi client constants and vice versa. This table is built at class
 * loading and maintained internally.
 */

using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	/// <summary>
	/// Maps the 18 merchant option types to their Sixml names and back. Most wire names match the
	/// member names exactly, but three members differ only in letter case, so the wire name cannot
	/// be produced from the enum's ToString(). Only these tables define the spelling. Any new
	/// option needs a matching line in both dictionaries.
	/// </summary>
	public static class MerchantOptionType
	{
		/// <summary>
		/// Encodes options for outgoing data; each member maps to exactly one wire string.
		/// </summary>
		private static Dictionary<SOLVEFEN.TimApi.Constants.MerchantOptionType, string> timApi2Protocol;
		/// <summary>
		/// Decodes incoming names; keys are compared case-sensitively, exactly as spelled below.
		/// </summary>
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.MerchantOptionType> protocol2TimApi;

		static MerchantOptionType()
		{
			timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.MerchantOptionType, string>();
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.AdditionalMerchantData, "AdditionalMerchantData");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.MultiAccountIndex, "MultiAccountIndex");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.MultiContractIndex, "MultiContractIndex");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.MerchantTid, "MerchantTid");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.ClerkIdentifier, "ClerkIdentifier");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.FuelDispenserNumber, "FuelDispenserNumber");
			// The member is written Posdnumber, but the wire form is upper-case "POSDNumber";
			// Posdnumber.ToString() would give the wrong text.
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.Posdnumber, "POSDNumber");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.ReceiptNumber, "ReceiptNumber");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.ShiftNumber, "ShiftNumber");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.AccountingDepartment, "AccountingDepartment");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.AccountingPeriod, "AccountingPeriod");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.DeviceType, "DeviceType");
			// The same case mismatch applies here: the member Ktucode is sent as "KTUCode".
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.Ktucode, "KTUCode");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.StationCode, "StationCode");
			// The member Wsnumber is sent as "WSNumber", again with different capitals.
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.Wsnumber, "WSNumber");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.VoucherId, "VoucherId");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.DspMsgSuppressFlag, "DspMsgSuppressFlag");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.MerchantOptionType.OrderId, "OrderId");

			protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.MerchantOptionType>();
			protocol2TimApi.Add("AdditionalMerchantData", SOLVEFEN.TimApi.Constants.MerchantOptionType.AdditionalMerchantData);
			protocol2TimApi.Add("MultiAccountIndex", SOLVEFEN.TimApi.Constants.MerchantOptionType.MultiAccountIndex);
			protocol2TimApi.Add("MultiContractIndex", SOLVEFEN.TimApi.Constants.MerchantOptionType.MultiContractIndex);
			protocol2TimApi.Add("MerchantTid", SOLVEFEN.TimApi.Constants.MerchantOptionType.MerchantTid);
			protocol2TimApi.Add("ClerkIdentifier", SOLVEFEN.TimApi.Constants.MerchantOptionType.ClerkIdentifier);
			protocol2TimApi.Add("FuelDispenserNumber", SOLVEFEN.TimApi.Constants.MerchantOptionType.FuelDispenserNumber);
			// Only the exact text "POSDNumber" decodes to Posdnumber; "Posdnumber" as received
			// text would not match.
			protocol2TimApi.Add("POSDNumber", SOLVEFEN.TimApi.Constants.MerchantOptionType.Posdnumber);
			protocol2TimApi.Add("ReceiptNumber", SOLVEFEN.TimApi.Constants.MerchantOptionType.ReceiptNumber);
			protocol2TimApi.Add("ShiftNumber", SOLVEFEN.TimApi.Constants.MerchantOptionType.ShiftNumber);
			protocol2TimApi.Add("AccountingDepartment", SOLVEFEN.TimApi.Constants.MerchantOptionType.AccountingDepartment);
			protocol2TimApi.Add("AccountingPeriod", SOLVEFEN.TimApi.Constants.MerchantOptionType.AccountingPeriod);
			protocol2TimApi.Add("DeviceType", SOLVEFEN.TimApi.Constants.MerchantOptionType.DeviceType);
			// Only "KTUCode" is accepted here, so the member's own spelling, "Ktucode", would not
			// decode.
			protocol2TimApi.Add("KTUCode", SOLVEFEN.TimApi.Constants.MerchantOptionType.Ktucode);
			protocol2TimApi.Add("StationCode", SOLVEFEN.TimApi.Constants.MerchantOptionType.StationCode);
			protocol2TimApi.Add("WSNumber", SOLVEFEN.TimApi.Constants.MerchantOptionType.Wsnumber);
			protocol2TimApi.Add("VoucherId", SOLVEFEN.TimApi.Constants.MerchantOptionType.VoucherId);
			protocol2TimApi.Add("DspMsgSuppressFlag", SOLVEFEN.TimApi.Constants.MerchantOptionType.DspMsgSuppressFlag);
			protocol2TimApi.Add("OrderId", SOLVEFEN.TimApi.Constants.MerchantOptionType.OrderId);
		}

		/// <summary>
		/// Throws KeyNotFoundException for Unknown, because it has no wire name.
		/// </summary>
		public static string convert(SOLVEFEN.TimApi.Constants.MerchantOptionType value)
		{
			return timApi2Protocol[value];
		}

		public static SOLVEFEN.TimApi.Constants.MerchantOptionType convert(string value)
		{
			// Throws for unmatched or null input. For example, "posdnumber" throws because
			// matching is case-sensitive.
			return protocol2TimApi[value];
		}

		public static SOLVEFEN.TimApi.Constants.MerchantOptionType convertIfValid(string value)
		{
			// Falls back to Unknown for null or for any spelling not listed, so "WsNumber" returns
			// Unknown and does not throw.
			return (value != null && protocol2TimApi.ContainsKey(value)) ? protocol2TimApi[value] : SOLVEFEN.TimApi.Constants.MerchantOptionType.Unknown;
		}
	}
}
