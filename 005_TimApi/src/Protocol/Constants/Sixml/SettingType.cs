/*
 * Converts SettingType enum values to the setting names written in protocol messages and back, via
 * two dictionaries set up by the static constructor. Most names match the enum member, but two
 * differ, so neither direction can be derived from the enum's own name. convertIfValid returns
 * Unknown instead of throwing for null or unlisted names.
 */
using SOLVEFEN.TimApi.Constants;
using System.Collections.Generic;

namespace SOLVEFEN.TimApi.Protocol.Constants.Sixml
{
	public static class SettingType
	{
		private static Dictionary<SOLVEFEN.TimApi.Constants.SettingType, string> timApi2Protocol;
		private static Dictionary<string, SOLVEFEN.TimApi.Constants.SettingType> protocol2TimApi;

		static SettingType()
		{
			timApi2Protocol = new Dictionary<SOLVEFEN.TimApi.Constants.SettingType, string>();
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.SettingType.DisplayBrightness, "DisplayBrightness");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.SettingType.DisplayContrast, "DisplayContrast");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.SettingType.KeypadTones, "KeypadTones");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.SettingType.AlertTones, "AlertTones");
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.SettingType.Language, "Language");
			// The protocol name is "PowerMode", not the member name PowerManagementMode, so
			// ToString() on the enum would not give the text used here.
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.SettingType.PowerManagementMode, "PowerMode");
			// The protocol text capitalises Activation while the enum member does not; the reverse
			// entry below must use the same spelling.
			timApi2Protocol.Add(SOLVEFEN.TimApi.Constants.SettingType.OwnRisk2activation, "OwnRisk2Activation");

			protocol2TimApi = new Dictionary<string, SOLVEFEN.TimApi.Constants.SettingType>();
			protocol2TimApi.Add("DisplayBrightness", SOLVEFEN.TimApi.Constants.SettingType.DisplayBrightness);
			protocol2TimApi.Add("DisplayContrast", SOLVEFEN.TimApi.Constants.SettingType.DisplayContrast);
			protocol2TimApi.Add("KeypadTones", SOLVEFEN.TimApi.Constants.SettingType.KeypadTones);
			protocol2TimApi.Add("AlertTones", SOLVEFEN.TimApi.Constants.SettingType.AlertTones);
			protocol2TimApi.Add("Language", SOLVEFEN.TimApi.Constants.SettingType.Language);
			protocol2TimApi.Add("PowerMode", SOLVEFEN.TimApi.Constants.SettingType.PowerManagementMode);
			protocol2TimApi.Add("OwnRisk2Activation", SOLVEFEN.TimApi.Constants.SettingType.OwnRisk2activation);
		}

		public static string convert(SOLVEFEN.TimApi.Constants.SettingType value)
		{
			return timApi2Protocol[value];
		}

		public static SOLVEFEN.TimApi.Constants.SettingType convert(string value)
		{
			// Throws KeyNotFoundException for an unlisted name and ArgumentNullException for null.
			return protocol2TimApi[value];
		}

		public static SOLVEFEN.TimApi.Constants.SettingType convertIfValid(string value)
		{
			if (value != null && protocol2TimApi.ContainsKey(value))
			{
				return protocol2TimApi[value];
			}
			else
			{
				return SOLVEFEN.TimApi.Constants.SettingType.Unknown;
			}
		}
	}
}
