namespace ECR_API.Message
{
    /// <summary>
    /// The values are grouped in tens: 0–2, 10–12 and 20–22. Each group runs start indicator, end
    /// indicator, then totals. The values between groups have no member, so a new record type
    /// should keep to this layout.
    /// </summary>
    public enum RecordReadyEventRecordField : ushort
    {
        /// <summary>
        /// Sales Total Report Start Indicator
        /// </summary>
        SalesTotalReportStartIndicator = 0,
        /// <summary>
        /// Sales Total Report End Indicator
        /// </summary>
        SalesTotalReportEndIndicator = 1,
        /// <summary>
        /// Sales Total Report Card Totals
        /// </summary>
        SalesTotalReportCardTotals = 2,
        /// <summary>
        /// Sales Total For TID Start Indicator
        /// </summary>
        SalesTotalsForTIDStarIndicator = 10,
        /// <summary>
        /// Sales Total For TID End Indicator
        /// </summary>
        SalesTotalsForTIDEndIndicator = 11,
        /// <summary>
        /// Sales Total For TID Transaction Totals
        /// </summary>
        SalesTotalsForTIDTransactionTotals = 12,
        /// <summary>
        /// Top-Up Sales Totals Start Indicator
        /// </summary>
        TopUpSalesTotalsStartIndicator = 20,
        /// <summary>
        /// Top-Up Sales Totals End Indicator
        /// </summary>
        TopUpSalesTotalsEndIndicator = 21,
        /// <summary>
        /// Top-Up Sales Totals Product Totals
        /// </summary>
        TopUpSalesTotalsProductTotals = 22
    }
}
