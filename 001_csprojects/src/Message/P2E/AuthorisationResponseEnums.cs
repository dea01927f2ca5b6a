/*
 * Names the numeric codes carried in authorisation response fields: transaction type, result flag,
 * card data source, authorisation status and authorisation source. Each enum fixes its underlying
 * type, ushort except the byte-backed card data source, so raw field values can be cast to them
 * directly.
 */
namespace ECR_API.Message.P2E
{
    public enum TransactionTypeField : ushort
    {
        Authorisation = 1,
        Authorisation_cvv = 2,
        GetSubscription = 3,
        CancelSubscription = 4,
        Refund = 5,
        Reconciliation = 6,
        Token = 7,
        CardAdministrationRequest = 8
    }

    public enum TransactionFlagField : ushort
    {
        Successfully = 1,
        Rejected = 2,
        LinkError = 3,
        UnableToCompleteTransaction = 4,
        ApprovedManual = 5
    }

    public enum CardDataSourceResponseFiled : byte
    {
        MSR = 1,
        ICC = 2,
        BarcodeReader = 3,
        Manual = 4,
        PayPass_MappingService = 5,
        PayWave_MappingService = 6,
        ISO2_or_MSD_Only = 7,
        Unknown_MDS = 8,
        PayPass_MediaRaw =9,
        PayWave_MediaRaw = 10
    }

    public enum AuthStatusField : ushort
    {
        /// <summary>
        /// The codes are sparse, so casting 1, 3, 4 or 5 gives an unnamed value rather than
        /// failing.
        /// </summary>
        Unknown = 0,
        ARQC = 2,
        TC = 6,
        Simple_or_DDA_or_CDA_applied = 7,
        AAC = 8
    }

    public enum AuthorisationSourceCodeField : ushort
    {
        Offline = 40,
        Online = 41
    }
}
