namespace SOLVEFEN.TimApi.Constants {
    public enum SettingType {
        Unknown                       = 0, //!< Used when no setting type was not read/written yet

        /// <summary>
        /// The enum only names which setting is meant. Ranges like 0 to 10 describe that setting's
        /// value, not this member.
        /// </summary>
        DisplayBrightness             = 1, //!< Display brightness from 0 (bright lowest value) to 10
        DisplayContrast               = 2, //!< Display contrast from 0 (lowest value) to 10
        KeypadTones                   = 3, //!< Button tones (keypad, cancel and enter keys) Enabled/Disabled
        AlertTones                    = 4, //!< Alert tones (warning, finished notification, request to action from user) Enabled/Disabled
        Language                      = 5, //!< Display language code according to ISO 639 (DE, EN, ...)
        /// <summary>
        /// The numbers 0, 1 and 2 in the deprecated form are an older value encoding of this
        /// setting, not SettingType members.
        /// </summary>
        PowerManagementMode           = 6, //!< Set the power management mode for the terminal: On, Off, Automatic, DEPRECATED: 0 (Off), 1 (Automatic), 2 (On)

        OwnRisk2activation            = 7, //!< More than 20.00 CHF. The TWINT acceptance mark can be activated if the issuer checks are consistent. Default for TWINT: False
    }
}
