using SOLVEFEN.TimApi.Backends;
using SOLVEFEN.TimApi.Constants;
using SOLVEFEN.TimApi.Implementation;
using SOLVEFEN.TimApi.Protocol.Sixml;

namespace SOLVEFEN.TimApi.Settings
{
    internal static class RequestChangeSettingsHelper
    {
        /// <summary>
        ///  Performs a few basic sanity checks to see if the ChangeSettings call can be executed.
        /// Currently this includes checking if the ownrisk2 setting can be changed in the current configuration.
        /// </summary>
		public static bool CheckRequestCanBeExecuted(Request_ChangeSettings requestChangeSettings, Backend backend)
        {
            // only relevant for ownrisk2 for now, ignore otherwise
            var ownrisk2ActivationSetting = requestChangeSettings.SettingsList.GetProtocolSettingWithTimApiSettingType(SettingType.OwnRisk2activation);
            // Requests without the ownrisk2 setting pass unchecked.
            if (ownrisk2ActivationSetting == null)
            {
                // is not ownrisk2 setting
                return true;
            }
            if (!backend.Features.Payment.canEp2OwnRisk2())
            {
                var timException = new TimException(ResultCode.ApiDisabledFeature);
                // On every false return the completion has already been reported to the backend,
                // so the caller needs no further notification.
                backend.notifyChangeSettingsCompleted(timException);
                return false;
            }
            // Asking for the state already active ("1" while active, "0" while inactive) is
            // refused; any other value passes this check.
            if ((backend.TerminalStatus.OwnRisk2ActivationStatus && ownrisk2ActivationSetting.Value == "1") ||
                (!backend.TerminalStatus.OwnRisk2ActivationStatus && ownrisk2ActivationSetting.Value == "0"))
            {
                var timException = new TimException(ResultCode.ApiFunctionDisallowed);
                backend.notifyChangeSettingsCompleted(timException);
                return false;
            }

            return true;
        }
    }
}
