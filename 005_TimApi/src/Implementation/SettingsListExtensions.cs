using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.Implementation
{
    internal static class SettingsListExtensions
    {
        /// <summary>
        /// Returns the protocol setting of the given TimApi setting type, or null if the list has none.
        /// </summary>
        public static Protocol.Sixml.Setting GetProtocolSettingWithTimApiSettingType(this SettingsList settingsList, SettingType settingType)
        {
            // The enum is mapped to its protocol name first, and the comparison is an exact string
            // match. If the list has duplicates, the first match wins.
            string protocolSettingType = Protocol.Constants.Sixml.SettingType.convert(settingType);
            foreach (Protocol.Sixml.Setting setting in settingsList.Setting)
            {
                if (setting.SettingType == protocolSettingType)
                {
                    return setting;
                }
            }
            return null;
        }
    }
}
