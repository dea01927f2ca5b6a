namespace ECR_API.Message
{
    /// <summary>
    /// Represents the status of the transaction
    /// </summary>
    public enum TransactionFlagField : ushort
    {
        /// <summary>
        /// Request Message field error
        /// </summary>
        ErrorInRequestFormat = 0,
        /// <summary>
        /// Transaction successfully performed. In this case MID and TID are in the respons.
        /// <para>This response is send by the terminal only if the limits for the offline transaction are not exceeded. Otherwise the terminal would forse the transaction to go On-Line.</para>
        /// </summary>
        TransactionAcceptedWithoutAuthorisation = 1,
        /// <summary>
        /// Transaction authorization was made via Teminal Agent (the bank system)
        /// </summary>
        TransactionAcceptedWithAuthorisation = 2,
        /// <summary>
        /// Transaction needs voice authorization
        /// </summary>
        NeedsVoiceReferal = 3,
        /// <summary>
        /// Teminal refused to perfom the transaction
        /// </summary>
        TransactionRefused = 4,
        /// <summary>
        /// ECR must request from the operator manual card data entry
        /// <para>On such response, ECR send a new Start of Transaction request with manual data entry by filling the fields with the respective card data.</para>
        /// </summary>
        NeedsManualCardDataEntry = 5,
        /// <summary>
        /// Terminal was not able to connect with Terminal Agent
        /// </summary>
        AuthorisationCallFailure = 6,
        /// <summary>
        /// Card is on the black list
        /// </summary>
        CardIsOnTheBlackList = 7,
        /// <summary>
        /// Card is not supported
        /// </summary>
        CardIsNotSupported = 8,
        /// <summary>
        /// Card has expired
        /// </summary>
        CardIsExpired = 9,
        /// <summary>
        /// PAN is incorrect
        /// </summary>
        IncorrectPAN = 10,
        /// <summary>
        /// Card is not yet activated
        /// </summary>
        CardIsNotYetActivated = 11,
        /// <summary>
        /// Card is blocked
        /// </summary>
        CardIsBlocked = 12,
        /// <summary>
        /// No paper for printing
        /// </summary>
        NoPaperForPrinting = 13,
        /// <summary>
        /// Needs to be forced on-line
        /// </summary>
        NeedsToBeForcedOnLine = 14,
        /// <summary>
        /// Could not get a response on a communication with the host
        /// </summary>
        TerminalHostCommunicationError = 15,
        /// <summary>
        /// Transaction is not allowed
        /// </summary>
        TransactionIsNotAllowed = 16,
        /// <summary>
        /// Ammount is incorrect
        /// </summary>
        IncorrectAmmount = 17,
        /// <summary>
        /// No such transaction
        /// </summary>
        NoSuchTransaction = 18,
        /// <summary>
        /// Supervisor permission is needed to process this transaction
        /// </summary>
        SupervisorPermissionNeeded = 19,
        /// <summary>
        /// Key not loaded
        /// </summary>
        KeyNotLoaded = 20,
        /// <summary>
        /// Old black list version
        /// </summary>
        OldBlackList = 21,
        /// <summary>
        /// Canceled by the user
        /// </summary>
        CanceledByUser = 50,
        /// <summary>
        /// ECR submitted transaction but during the transaction Logon was not made
        /// </summary>
        LogonNeeded = 60,
        /// <summary>
        /// Close batch required
        /// </summary>
        CloseBatchRequired = 61,
        /// <summary>
        /// Transaction accepted without authorization. It should be uploaded ot the host automatically during Sales processing procedure
        /// </summary>
        TransactionAcceptedWithoutAuthorisationBatchUpload = 99,
    }
}
