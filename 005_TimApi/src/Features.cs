using System.Collections.Generic;
using System.Text;


namespace SOLVEFEN.TimApi
{

    /// <summary>
    /// Terminal features of used terminal
    /// </summary>
    public class Features
    {
        // constructor
        public Features(FeaturesHardware hardware, FeaturesPayment payment, FeaturesSixml sixml, string terminalId)
        {
            // All parts are stored as given, without checks, so any of them may be null.
            Hardware = hardware;
            Payment = payment;
            Sixml = sixml;
            TerminalId = terminalId;
        }

        /// <summary>
        /// Terminal features of used terminal regarding hardware
        /// </summary>
        public FeaturesHardware Hardware { get; }

        /// <summary>
        /// Terminal features of used terminal regarding payment
        /// </summary>
        public FeaturesPayment Payment { get; }

        /// <summary>
        /// Terminal features of used terminal regarding SIXML protocol
        /// </summary>
        public FeaturesSixml Sixml { get; }
        /// <summary>
        /// Terminal ID of used terminal
        /// </summary>

        public string TerminalId { get; }


        /// <summary>
        /// Each part is printed with its own ToString. A null part prints as nothing after its
        /// label, e.g. "payment= sixml=".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Features");

            sb.Append("(");

            sb.Append("hardware=").Append(Hardware);
            sb.Append(" payment=").Append(Payment);
            sb.Append(" sixml=").Append(Sixml);
            sb.Append(" terminalId=").Append(TerminalId);
            sb.Append(")");

            return sb.ToString();
        }


    }

    /// <summary>
    /// Terminal features of used device regarding hardware
    /// </summary>
    public class FeaturesHardware
    {
        /// <summary>
        /// The seven capability flags are private and are read through the has/can methods. Only
        /// PowerManagement and SupportedLanguages are exposed as properties.
        /// </summary>
        private bool cardholderDisplay;
        private bool merchantDisplay;
        private bool printer;
        private bool displayBrightness;
        private bool displayContrast;
        private bool alertTones;
        private bool keypadTones;

        // constructor
        public FeaturesHardware(bool cardholderDisplay, bool merchantDisplay, bool printer, bool displayBrightness,
            bool displayContrast, bool alertTones,
            bool keypadTones, bool powerManagement, List<string> supportedLanguages)
        {
            this.cardholderDisplay = cardholderDisplay;
            this.merchantDisplay = merchantDisplay;
            this.printer = printer;
            this.displayBrightness = displayBrightness;
            this.displayContrast = displayContrast;
            this.alertTones = alertTones;
            this.keypadTones = keypadTones;

            this.PowerManagement = powerManagement;
            // The languages list is kept by reference, not copied, so later changes by the caller
            // show through this property.
            this.SupportedLanguages = supportedLanguages;
        }

        /// <summary>
        /// Defines if a cardholder display is available
        /// </summary>
        /// <returns> true: cardholder display available, false: cardholder display not available</returns>
        public bool hasCardholderDisplay()
        {
            return this.cardholderDisplay;
        }

        /// <summary>
        /// Defines if a merchant display is available
        /// </summary>
        /// <returns> true: merchant display available, false: merchant display not available</returns>
        public bool hasMerchantDisplay()
        {
            return this.merchantDisplay;
        }

        /// <summary>
        /// Defines if a printer is available
        /// </summary>
        /// <returns> true: printer available, false: printer not available</returns>
        public bool hasPrinter()
        {
            return this.printer;
        }

        /// <summary>
        /// Defines if display brightness is available
        /// </summary>
        /// <returns> true: display brightness available, false: display brightness not available</returns>
        public bool canSetDisplayBrightness()
        {
            return this.displayBrightness;
        }

        /// <summary>
        /// Defines if display contrast is available
        /// </summary>
        /// <returns> true: display contrast available, false: display contrast not available</returns>
        public bool canSetDisplayContrast()
        {
            return this.displayContrast;
        }

        /// <summary>
        /// Defines if alert tones are available
        /// </summary>
        /// <returns> true: alert tones available, false: alert tones not available</returns>
        public bool canSetAlertTones()
        {
            return this.alertTones;
        }

        /// <summary>
        /// Defines if keypad tones are available
        /// </summary>
        /// <returns> true: keypad tones available, false: keypad tones not available</returns>
        public bool canSetKeypadTones()
        {
            return this.keypadTones;
        }

        /// <summary>
        /// Get-only: fixed by the constructor for the life of the object.
        /// </summary>
        public bool PowerManagement { get; }

        public List<string> SupportedLanguages { get; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("FeaturesHardware");

            sb.Append("(");


            sb.Append("cardholderDisplay=");
            // Booleans are appended as "True" or "False".
            sb.Append(cardholderDisplay);
            sb.Append(" merchantDisplay=");
            sb.Append(merchantDisplay);
            sb.Append(" printer=");
            sb.Append(printer);
            sb.Append(" displayBrightness=");
            sb.Append(displayBrightness);
            sb.Append(" displayContrast=");
            sb.Append(displayContrast);
            sb.Append(" alertTones=");
            sb.Append(alertTones);
            sb.Append(" keypadTones=");
            sb.Append(keypadTones);
            sb.Append(" powerManagement=");
            sb.Append(PowerManagement);
            sb.Append(" supportedLanguages=");
            sb.Append(SupportedLanguages);

            sb.Append(")");

            return sb.ToString();
        }
    }
}
