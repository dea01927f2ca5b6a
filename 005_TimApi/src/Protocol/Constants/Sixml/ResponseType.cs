/*
 * Translates between the library's ResponseType enum and the text tokens used on the protocol
 * side, in both directions, through two dictionaries filled once by the static constructor.
 * convert throws on anything not listed, while convertIfValid maps null or unlisted text to
 * Unknown.
 */
using SOLVEFEN.TimApi.Constants;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	public static class ResponseType
	{
		/// <summary>
		/// Both maps must list the same four pairs; a value added to one but not the other converts
		/// in only one direction.
		/// </summary>
		private static Dictionary<SOLVEFEN.TimApi.Constants.ResponseType, string> timApi2Protocol;
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.ResponseType> protocol2TimApi;

		static ResponseType()
		{
			timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.ResponseType,string>();
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResponseType.Positive, "Positive");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResponseType.Negative, "Negative");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResponseType.CardRemoval, "CardRemoval");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.ResponseType.Timeout, "Timeout");

			protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.ResponseType>();
			protocol2TimApi.Add("Positive", SOLVEFEN.TimApi.Constants.ResponseType.Positive);
			protocol2TimApi.Add("Negative", SOLVEFEN.TimApi.Constants.ResponseType.Negative);
			protocol2TimApi.Add("CardRemoval", SOLVEFEN.TimApi.Constants.ResponseType.CardRemoval);
			protocol2TimApi.Add("Timeout", SOLVEFEN.TimApi.Constants.ResponseType.Timeout);
		}

		public static string convert(SOLVEFEN.TimApi.Constants.ResponseType value)
		{
			// Unknown has no entry here, so convert(Unknown) throws KeyNotFoundException.
			return timApi2Protocol[value];
		}

		public static SOLVEFEN.TimApi.Constants.ResponseType convert(string value)
		{
			return protocol2TimApi[value];
		}

		public static SOLVEFEN.TimApi.Constants.ResponseType convertIfValid(string value)
		{
			// The null check runs first because ContainsKey throws ArgumentNullException on a null
			// key.
			if (value == null || !protocol2TimApi.ContainsKey(value))
			{
				return SOLVEFEN.TimApi.Constants.ResponseType.Unknown;
			}
			else
			{
				return protocol2TimApi[value];
			}
		}
	}
}
