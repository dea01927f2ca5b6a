namespace ECR_API.Message
{
    /// <summary>
    /// The type is int-backed with no member for 0, so an unassigned value matches no source.
    /// </summary>
    public enum CardDataSourceField
    {
        /// <summary>
        /// Manual keyboard entry of PAN and expirtion date
        /// </summary>
        Keyboard = 75,
        /// <summary>
        /// By reading the magnetic stripe of the card
        /// </summary>
        MagneticStripe = 77,
        /// <summary>
        /// From the SmartCard/ICC of the card
        /// </summary>
        SmartCard = 83,
    }
}
