/*
 * Parses the body of an authorisation (payment) response into typed properties. FillBody walks the
 * byte array once with a running index. Each private parse method reads one field at that index,
 * stores what it read and returns the number of bytes it consumed, which FillBody adds before
 * reading the separator that follows. The calls run in the field order of the message, so every
 * parser depends on all earlier ones returning exact byte counts. Each parser turns a
 * FormatException from the shared helpers (for date and time, also an ArgumentOutOfRangeException)
 * into an ECRMessageArgumentException naming its field, so the first bad field stops the whole
 * parse; apart from DisplayMessage, every property has a private setter and can only be set here.
 */
using System;
using ECR_API.Exceptions;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ECR_API.Message.P2E
{
    /// <summary>
    /// Paymente Response Message.
    /// </summary>
    ///
    public class AuthorisationResponse : P2EMessage, MessageDisplayable
    {
        /// <summary>
        /// Transaction type.
        /// </summary>
        public TransactionTypeField TransactionType
        {
            private set;
            get;
        }

        /// <summary>
        /// Transaction flag.
        /// </summary>
        public TransactionFlagField TransactionFlag
        {
            private set;
            get;
        }

        /// <summary>
        /// Transaction number.
        /// </summary>
        public UInt32 TransactionNumber
        {
            private set;
            get;
        }

        /// <summary>
        /// Batch number.
        /// </summary>
        public UInt16 BatchNumber
        {
            private set;
            get;
        }

        /// <summary>
        /// Local Transaction time.
        /// </summary>
        public Nullable<DateTime> TransactionDateTime
        {
            private set;
            get;
        }

        /// <summary>
        /// For merchant transactions, this field
        /// indicates whether PIN is entered on
        /// the P2PE device. This field has no meaning
        /// for P2PE transactions and will always be
        /// set to 0.
        /// </summary>
        public Nullable<Boolean> PINEntryStatus
        {
            private set;
            get;
        }

        /// <summary>
        /// Amount 1.
        /// </summary>
        public Nullable<UInt64> Amount1
        {
            private set;
            get;
        }

        /// <summary>
        /// Amount 2.
        /// </summary>
        public Nullable<UInt64> Amount2
        {
            private set;
            get;
        }

        /// <summary>
        /// Amount exponent, the number of decimal
        /// positions of amounts.
        /// </summary>
        public Nullable<Int16>  AmountExponent
        {
            private set;
            get;
        }

        /// <summary>
        /// Amount currency.
        /// </summary>
        public Nullable<UInt16> AmountCurrency
        {
            private set;
            get;
        }

        /// <summary>
        /// Card data source.
        /// </summary>
        public Nullable<CardDataSourceResponseFiled> CardDataSource
        {
            private set;
            get;
        }

        /// <summary>
        /// Card number. Account number embossed on the card.
        /// </summary>
        public string CardNumber
        {
            private set;
            get;
        }

        /// <summary>
        /// Expiration date.     
        /// </summary>
        public string ExpirationDate
        {
            private set;
            get;
        }

        /// <summary>
        /// ISO2 card data.
        /// </summary>
        public string ISO2CardData
        {
            private set;
            get;
        }

        /// <summary>
        /// ISO1/ISO3 card data.
        /// </summary>
        public string ISO1ISO3CardData
        {
            private set;
            get;
        }

        /// <summary>
        /// Authorisation Source Code.
        /// </summary>
        public Nullable<AuthorisationSourceCodeField> AuthorisationSourceCode
        {
            private set;
            get;
        }

        /// <summary>
        /// Authorization code.
        /// </summary>
        public string AuthorizationCode
        {
            private set;
            get;
        }

        /// <summary>
        /// Authorization information.
        /// </summary>
        public string AuthorisationInformation
        {
            private set;
            get;
        }

        /// <summary>
        /// TID.
        /// </summary>
        public string TID
        {
            private set;
            get;
        }

        /// <summary>
        /// UID.
        /// </summary>
        public string UID
        {
            private set;
            get;
        }

        /// <summary>
        /// Company name.
        /// </summary>
        public string CompanyName
        {
            private set;
            get;
        }

        /// <summary>
        /// Transaction name.
        /// </summary>
        public string TransactionName
        {
            private set;
            get;
        }

        /// <summary>
        /// Currency symbol.
        /// </summary>
        public string CurrencySymbol
        {
            private set;
            get;
        }

        /// <summary>
        /// Merchant name.
        /// </summary>
        public string MerchantName
        {
            private set;
            get;
        }

        /// <summary>
        /// Merchant address.
        /// </summary>
        public string MerchantAddress
        {
            private set;
            get;
        }

        /// <summary>
        /// Debit/Credit card message.
        /// </summary>
        public string DebitCreditCardMessage
        {
            private set;
            get;
        }

        /// <summary>
        /// Footer.
        /// </summary>
        public string Footer
        {
            private set;
            get;
        }

        /// <summary>
        /// parseDisplayMessage fills this backing field directly through an out argument rather
        /// than through the property; it starts as null.
        /// </summary>
        private string displayMessage =null;
        /// <summary>
        /// Display message, advert.
        /// </summary>
        public string DisplayMessage
        {
            // Unlike every other property in this class, this one pairs its getter with a public
            // setter, so callers can replace the parsed advert text after construction.
            get
            {
                return displayMessage;
            }
            set
            {
                displayMessage = value;
            }
        }

        /// <summary>
        /// Hotlist number.
        /// </summary> 
        public Nullable<UInt16> HotListNumber
        {
            private set;
            get;
        }

        /// <summary>
        /// Visa ticket/ISO response code.
        /// </summary> 
        public string VisaTicketISOResponse
        {
            private set;
            get;
        }

        /// <summary>
        /// Terminal Verification Result(TVR).
        /// </summary>
        public string TVR
        {
            private set;
            get;
        }

        /// <summary>
        /// Transaction Status Indicator (TSI).
        /// </summary>
        public string TSI
        {
            private set;
            get;
        }

        /// <summary>
        /// ARPC.
        /// </summary>
        public string ARPC
        {
            private set;
            get;
        }

        /// <summary>
        /// Number of scripts.
        /// </summary>
        public Nullable<UInt16> NoOfScripts
        {
            private set;
            get;
        }

        /// <summary>
        /// Auth Status.
        /// </summary>
        public Nullable<AuthStatusField> AuthStatus
        {
            private set;
            get;
        }

        /// <summary>
        /// AID.
        /// </summary>
        public string AID
        {
            private set;
            get;
        }

        /// <summary>
        /// Application label.
        /// </summary>
        public string ApplicationLabel
        {
            private set;
            get;
        }

        /// <summary>
        /// Signature required.
        /// </summary>
        public Nullable<Boolean> SignatureRequired
        {
            private set;
            get;
        }

        /// <summary>
        /// CVM result. 
        /// </summary>
        public string CVMResult
        {
            private set;
            get;
        }

        /// <summary>
        /// ATC.
        /// </summary>
        public string ATC
        {
            private set;
            get;
        }

        /// <summary>
        /// Vehicle code.
        /// </summary>
        public Nullable<UInt16> VehicleCode
        {
            private set;
            get;
        }

        /// <summary>
        /// Mileage.
        /// </summary>
        public Nullable<UInt32> Mileage
        {
            private set;
            get;
        }

        /// <summary>
        /// Additional information.
        /// </summary>
        public string AdditionalInformation
        {
            private set;
            get;
        }

        /// <summary>
        /// Status code.
        /// </summary>
        public Nullable<UInt32> StatusCode
        {
            private set;
            get;
        }

        /// <summary>
        /// Acquirer.
        /// </summary>
        public string Acquirer
        {
            private set;
            get;
        }

        /// <summary>
        /// TopUp data.
        /// </summary>
        public string TopUpData
        {
            private set;
            get;
        }

        /// <summary>
        /// Transaction Identifier
        /// </summary>
        public string TransactionIdentifier
        {
            private set;
            get;
        }

        /// <summary>
        /// Subscription data.
        /// </summary>
        public string SubscriptionData
        {
            private set;
            get;
        }

        /// <summary>
        /// The constructor only passes the raw body bytes to the base class; the field values
        /// themselves are assigned by FillBody and the parse methods it calls.
        /// </summary>
        public AuthorisationResponse(Byte[] body) : base(body)
        {
        }

        /// <summary>
        /// index always points at the next unread byte, and each call's return value is added to it
        /// before the next call. A parser that reports even one byte too many or too few therefore
        /// shifts every later field. For example, if the type and flag parsers each return 2, the
        /// transaction number is read starting at index 4.
        /// </summary>
        protected override void FillBody(Byte[] body)
        {
            int index = 0;
            // The type, flag, number, batch, date and time fields follow each other with no
            // separator between them; the first separator is consumed only after the time.
            index += parseTransactionType(body, index);
            index += parseTransactionFlag(body, index);
            index += parseTransactionNumber(body, index);
            index += parseBatchNumber(body, index);
            index += parseTransactionDate(body, index);
            index += parseTransactionTime(body, index);
            index += parseFieldSeparator(body, index);

            // From here on, each field is followed by a separator. A parser that finds its field
            // empty reports 0 bytes (parseAmountExponent returns 0 explicitly), so in that case
            // two separators are read back to back.
            index += parsePINEntryStatus(body, index);
            index += parseFieldSeparator(body, index);

            index += parseTransactionAmount1(body, index);
            index += parseFieldSeparator(body, index);

            index += parseTransactionAmount2(body, index);
            index += parseFieldSeparator(body, index);

            index += parseAmountExponent(body, index);
            index += parseFieldSeparator(body, index);

            index += parseAmountCurrency(body, index);
            index += parseFieldSeparator(body, index);

            index += parseCardDataSource(body, index);
            index += parseFieldSeparator(body, index);

            index += parseCardNumber(body, index);
            index += parseFieldSeparator(body, index);

            index += parseExpirationDate(body, index);
            index += parseFieldSeparator(body, index);

            index += parseISO2CardData(body, index);
            index += parseFieldSeparator(body, index);

            index += parseISO1ISO3CardData(body, index);
            index += parseFieldSeparator(body, index);

            index += parseAuthorisationSourceCode(body, index);
            index += parseFieldSeparator(body, index);

            index += parseAuthorizationCode(body, index);
            index += parseFieldSeparator(body, index);

            index += parseAuthorisationInformation(body, index);
            index += parseFieldSeparator(body, index);

            // From TID onward the separators go through parseOptionalFieldSeparator, while every
            // field up to the authorisation information is closed by the strict
            // parseFieldSeparator.
            index += parseTID(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseUID(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseCompanyName(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseTransactionName(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseCurrencySymbol(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseMerchantName(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseMerchantAddress(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseDebitCreditCardMessage(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseFooter(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseDisplayMessage(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseHotListNumber(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseVisaTicketISOResponse(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseTVR(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseTSI(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseARPC(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseNoOfScripts(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseAuthStatus(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseAID(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseApplicationLabel(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseSignatureRequired(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseCVMResults(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseATC(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseVehicleCode(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseMileage(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseAdditionalInformation(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseStatusCode(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseAcquirer(body, index);
            index += parseOptionalFieldSeparator(body, index);

            index += parseTopUpData(body, index);
            index += parseOptionalFieldSeparator(body, index);
            // TransactionIdentifier and SubscriptionData continue the same
            // field-then-optional-separator pattern after TopUpData.
            index += parseTransactionIdentifier(body, index);
            index += parseOptionalFieldSeparator(body, index);
            // SubscriptionData is the last field read, and no separator is consumed after it. The
            // final index is not used or compared with body.Length.
            index += parseSubscriptionData(body, index);
        }

        /// <summary>
        /// Reads the type with parseInt2 and accepts it only when it matches a defined
        /// TransactionTypeField member. An undefined number is thrown as a FormatException inside
        /// the try, so it is reported through the same ECRMessageArgumentException as a malformed
        /// one.
        /// </summary>
        private int parseTransactionType(Byte[] body, int index)
        {
            UInt16 type;
            int result;
            try
            {
                result = parseInt2(body, index, out type);
                if (Enum.IsDefined(typeof(TransactionTypeField), type))
                {
                    this.TransactionType = (TransactionTypeField)Enum.ToObject(typeof(TransactionTypeField), type);
                }
                else
                {
                    // This exception is caught just below and replaced, so its own message never
                    // reaches the caller.
                    throw new FormatException("Nonexisting enum value.");
                }
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Transaction type.");
            }
            return result;
        }

        /// <summary>
        /// Same pattern as the transaction type: parseInt2 reads the value, Enum.IsDefined checks
        /// it against TransactionFlagField, and a malformed or an undefined value both end as one
        /// ECRMessageArgumentException.
        /// </summary>
        private int parseTransactionFlag(Byte[] body, int index)
        {
            UInt16 flag;
            int result;
            try
            {
                result = parseInt2(body, index, out flag);
                if (Enum.IsDefined(typeof(TransactionFlagField), flag))
                {
                    this.TransactionFlag = (TransactionFlagField)Enum.ToObject(typeof(TransactionFlagField), flag);
                }
                else
                {
                    throw new FormatException();
                }
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Transaction flag.");
            }
            return result;
        }

        /// <summary>
        /// Reads the transaction number with parseInt6 into a UInt32. The property is assigned only
        /// after a successful parse, so on failure it keeps its default of 0 while the exception
        /// leaves FillBody.
        /// </summary>
        private int parseTransactionNumber(Byte[] body, int index)
        {
            UInt32 number;
            int result;
            try
            {
                result = parseInt6(body, index, out number);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Transaction number.");
            }
            this.TransactionNumber = number;
            return result;
        }

        /// <summary>
        /// Reads the batch number with parseInt4 into a UInt16. Like the transaction number it is
        /// mandatory and has no null state, and it is assigned only after the parse succeeds.
        /// </summary>
        private int parseBatchNumber(Byte[] body, int index)
        {
            UInt16 number;
            int result;
            try
            {
                result = parseInt4(body, index, out number);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Batch number.");
            }
            this.BatchNumber = number;
            return result;
        }

        /// <summary>
        /// Reads the date part of the timestamp. parseDate yields a nullable DateTime, so
        /// TransactionDateTime can end up null. The value must be stored before
        /// parseTransactionTime runs, because that method merges the time into it.
        /// </summary>
        private int parseTransactionDate(Byte[] body, int index)
        {
            Nullable<DateTime> date;
            int result;
            try
            {
                result = parseDate(body, index, out date);
            }
            catch (Exception ex)
            {
                // Only FormatException and ArgumentOutOfRangeException count as bad field content.
                // Any other exception is rethrown with a bare throw, which keeps its original
                // stack trace.
                if (ex is FormatException || ex is ArgumentOutOfRangeException)
                {
                    throw new ECRMessageArgumentException("Wrong format of Transaction date.");
                }
                else
                {
                    throw;
                }
            }
            this.TransactionDateTime = date;

            return result;
        }

        /// <summary>
        /// Reads the time part and merges it into the value stored by parseTransactionDate, so
        /// these two calls must stay in this order.
        /// </summary>
        private int parseTransactionTime(Byte[] body, int index)
        {
            DateTime time;
            int result;
            try
            {
                result = parseTime(body, index, out time);
            }
            catch (Exception ex)
            {
                // Same filtering as in parseTransactionDate: only format and range errors are
                // reported as a bad transaction time.
                if (ex is FormatException || ex is ArgumentOutOfRangeException)
                {
                    throw new ECRMessageArgumentException("Wrong format of Transaction time.");
                }
                else
                {
                    throw;
                }
            }

            // When the date came back null, the time is still parsed and its bytes are counted,
            // but it is discarded and TransactionDateTime stays null.
            if (this.TransactionDateTime.HasValue == true)
            {
                // Builds a new value from the stored year, month and day plus the parsed hour,
                // minute and second, so milliseconds become 0. For example, a stored date at
                // 00:00:00 combined with a parsed time of 14:05:30 gives the same day at 14:05:30.
                this.TransactionDateTime = new DateTime(this.TransactionDateTime.Value.Year,
                                                      this.TransactionDateTime.Value.Month,
                                                      this.TransactionDateTime.Value.Day,
                                                      time.Hour,
                                                      time.Minute,
                                                      time.Second);
            }
            return result;
        }

        private int parsePINEntryStatus(Byte[] body, int index)
        {
            // This local shadows the property of the same name, which is why the assignment below
            // needs the this qualifier.
            Nullable<Boolean> PINEntryStatus;
            int result;
            try
            {
                // parseBoolean and every variable-length helper call in this class pass false as
                // the trailing argument. The property is assigned only when the parse succeeds.
                result = parseBoolean(body, index, out PINEntryStatus, false);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of PIN Entry Field required.");
            }
            this.PINEntryStatus = PINEntryStatus;
            return result;
        }

        /// <summary>
        /// Reads amount 1 through parseVariableInt with 12 as its length argument. A null result
        /// stays null in the property. The number is stored as read; AmountExponent is kept
        /// separately and is not applied to it here.
        /// </summary>
        private int parseTransactionAmount1(Byte[] body, int index)
        {
            Nullable<UInt64> amount;
            int result;
            try
            {
                result = parseVariableInt(body, index, out amount, false, 12);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Transaction amount 1.");
            }
            this.Amount1 = amount;
            return result;
        }

        /// <summary>
        /// Identical to amount 1 apart from the target property and the error text; both amounts
        /// use the same length argument of 12.
        /// </summary>
        private int parseTransactionAmount2(Byte[] body, int index)
        {
            Nullable<UInt64> amount;
            int result;
            try
            {
                result = parseVariableInt(body, index, out amount, false, 12);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Transaction amount 2.");
            }
            this.Amount2 = amount;
            return result;
        }

        /// <summary>
        /// Reads the exponent as extended text and validates it here. The helper's byte count is
        /// ignored: an empty field stores null and returns 0, and a valid field always returns 2,
        /// the only length the pattern below allows.
        /// </summary>
        private int parseAmountExponent(Byte[] body, int index)
        {
            try
            {
                string exponent;
                parseVariableAlphaNumExtended(body, index, out exponent, false, 2);
                if (exponent == null)
                {
                    this.AmountExponent = null;
                    return 0;
                }
                // The text must be a plus sign followed by exactly one digit, so only 0 to 9 can
                // be stored; a bare digit or a minus sign fails. For example, "+2" passes, and
                // AllowLeadingSign lets Int16.Parse accept the plus and store 2.
                if (!Regex.IsMatch(exponent, @"\A\+\d{1}\Z"))
                {
                    throw new FormatException("Exponent format wrong");
                }
                this.AmountExponent = Int16.Parse(exponent, NumberStyles.AllowLeadingSign);
                // Safe to hard-code because the pattern above admits exactly two characters.
                return 2;

            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Amount exponent.");
            }
        }

        /// <summary>
        /// Reads the currency as plain alphanumeric text and then requires exactly three digits. An
        /// empty field stores null and returns 0; a valid one returns 3 regardless of what the
        /// helper reported.
        /// </summary>
        private int parseAmountCurrency(Byte[] body, int index)
        {
            try
            {
                string currency;
                parseVariableAlphaNum(body, index, out currency, false, 3);
                if (currency == null)
                {
                    this.AmountCurrency = null;
                    return 0;
                }
                if (!Regex.IsMatch(currency, @"\A\d{3}\Z"))
                {
                    throw new FormatException("Currency format wrong");
                }
                // NumberStyles.None allows digits only, which the pattern already guarantees.
                // Leading zeros vanish in the number, so "012" is stored as 12.
                this.AmountCurrency = UInt16.Parse(currency, NumberStyles.None);
                return 3;

            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Amount currency.");
            }
        }

        /// <summary>
        /// Reads one character only to learn whether the field is present or empty, then classifies
        /// it from the raw byte.
        /// </summary>
        private int parseCardDataSource(Byte[] body, int index)
        {
            try
            {
                string source;
                parseVariableAlphaNum(body, index, out source, false, 1);
                if (source == null)
                {
                    this.CardDataSource = null;
                    return 0;
                }
                // The enum check uses body[index], the byte itself, not the string returned by the
                // helper. A member therefore matches when its numeric value equals that byte's
                // code.
                Byte value = body[index];
                if (Enum.IsDefined(typeof(CardDataSourceResponseFiled), value))
                {
                    this.CardDataSource = (CardDataSourceResponseFiled)Enum.ToObject(typeof(CardDataSourceResponseFiled), value);
                    return 1;
                }
                // Reached when the byte is not a defined member; the catch below reports it as a
                // Card data source error.
                throw new FormatException("Card data source format wrong");

            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Card data source.");
            }
        }

        /// <summary>
        /// Reads up to 19 characters of extended text; no digit or length check is done here beyond
        /// whatever the helper enforces, and a null result is stored as null.
        /// </summary>
        private int parseCardNumber(Byte[] body, int index)
        {
            string number;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out number, false, 19);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Card number.");
            }
            this.CardNumber = number;
            return result;
        }

        /// <summary>
        /// Unlike the other text fields, the expiration date is checked for content here after the
        /// helper reads it.
        /// </summary>
        private int parseExpirationDate(Byte[] body, int index)
        {
            int result;
            string localExpirationDate;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out localExpirationDate, false, 4);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Expiration date.");
            }

            // A zero-byte result means the field was empty, so the property is set to null without
            // the pattern check.
            if (result != 0)
            {
                // Accepts exactly four digits or exactly four asterisks, such as "1234" or "****";
                // three characters such as "123" fail. This exception is thrown outside the try,
                // so it goes straight to the caller.
                if (!Regex.IsMatch(localExpirationDate, @"\A(\d{4}|\*{4})\Z"))
                {
                    throw new ECRMessageArgumentException("Wrong format of Expiration date.");
                }

                this.ExpirationDate = localExpirationDate;
            }
            else
            {
                this.ExpirationDate = null;
            }
            return result;

        }

        /// <summary>
        /// Reads up to 37 characters of ISO2 data and stores them as they are, or null when the
        /// field is empty.
        /// </summary>
        private int parseISO2CardData(Byte[] body, int index)
        {
            string data;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out data, false, 37);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of ISO2 card data.");
            }
            this.ISO2CardData = data;
            return result;
        }

        /// <summary>
        /// Same as the ISO2 field but with a limit argument of 108. The text is stored without
        /// further checks.
        /// </summary>
        private int parseISO1ISO3CardData(Byte[] body, int index)
        {
            string data;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out data, false, 108);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of ISO1/ISO3 card data.");
            }
            this.ISO1ISO3CardData = data;
            return result;
        }

        /// <summary>
        /// Reads a two-digit number and maps it to AuthorisationSourceCodeField. An empty field
        /// returns early without touching the property, so it keeps its current value. A present
        /// value must use both digits: "05" maps to member 5 if it is defined, while a lone "5"
        /// fails the length check.
        /// </summary>
        private int parseAuthorisationSourceCode(Byte[] body, int index)
        {
            try
            {
                Nullable<UInt64> authSourse;
                int result = parseVariableInt(body, index, out authSourse, false, 2);
                if (authSourse == null)
                {
                    return result;
                }
                if (result != 2)
                {
                    throw new FormatException();
                }
                // The UInt64 is narrowed with Convert.ToUInt16 for the definition check. With two
                // digits the value is at most 99, so the narrowing cannot overflow.
                if (Enum.IsDefined(typeof(AuthorisationSourceCodeField), Convert.ToUInt16(authSourse)))
                {
                    this.AuthorisationSourceCode = (AuthorisationSourceCodeField)Enum.ToObject(typeof(AuthorisationSourceCodeField), authSourse);
                }
                else
                {
                    throw new FormatException();
                }
                return result;
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Authorisation source code.");
            }
        }

        /// <summary>
        /// Uses parseVariableAlphaNum, the non-extended variant, with a limit argument of 6. The
        /// text or null is stored as returned.
        /// </summary>
        private int parseAuthorizationCode(Byte[] body, int index)
        {
            string code;
            int result;
            try
            {
                result = parseVariableAlphaNum(body, index, out code, false, 6);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Authorization code.");
            }
            this.AuthorizationCode = code;
            return result;
        }

        /// <summary>
        /// Same plain alphanumeric reader with a limit argument of 9; no further checks are made on
        /// the content.
        /// </summary>
        private int parseAuthorisationInformation(Byte[] body, int index)
        {
            string information;
            int result;
            try
            {
                result = parseVariableAlphaNum(body, index, out information, false, 9);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Authorization information.");
            }
            this.AuthorisationInformation = information;
            return result;
        }

        /// <summary>
        /// Plain alphanumeric read with a limit argument of 8, stored as returned. From here on
        /// each field is followed by an optional separator in FillBody.
        /// </summary>
        private int parseTID(Byte[] body, int index)
        {
            string tid;
            int result;
            try
            {
                result = parseVariableAlphaNum(body, index, out tid, false, 8);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of TID.");
            }
            this.TID = tid;
            return result;
        }

        /// <summary>
        /// Plain alphanumeric read with a limit argument of 15, stored without further checks.
        /// </summary>
        private int parseUID(Byte[] body, int index)
        {
            string uid;
            int result;
            try
            {
                result = parseVariableAlphaNum(body, index, out uid, false, 15);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of UID.");
            }
            this.UID = uid;
            return result;
        }

        /// <summary>
        /// The name fields from here on use parseVariableAlphaNumExtended rather than the plain
        /// variant; this one passes 16.
        /// </summary>
        private int parseCompanyName(Byte[] body, int index)
        {
            string name;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out name, false, 16);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Company name.");
            }
            this.CompanyName = name;
            return result;
        }

        /// <summary>
        /// Extended text with a limit argument of 25, the same value used by the merchant name,
        /// card message, footer, display message and application label.
        /// </summary>
        private int parseTransactionName(Byte[] body, int index)
        {
            string name;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out name, false, 25);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Transaction name.");
            }
            this.TransactionName = name;
            return result;
        }

        /// <summary>
        /// Extended text with a limit argument of 3, stored as returned.
        /// </summary>
        private int parseCurrencySymbol(Byte[] body, int index)
        {
            string symbol;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out symbol, false, 3);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Currency symbol.");
            }
            this.CurrencySymbol = symbol;
            return result;
        }

        /// <summary>
        /// Extended text with a limit argument of 25; null when the field is empty.
        /// </summary>
        private int parseMerchantName(Byte[] body, int index)
        {
            string name;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out name, false, 25);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Merchant name.");
            }
            this.MerchantName = name;
            return result;
        }

        /// <summary>
        /// Extended text with a limit argument of 64, the longest of the receipt text fields.
        /// </summary>
        private int parseMerchantAddress(Byte[] body, int index)
        {
            string address;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out address, false, 64);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Merchant address.");
            }
            this.MerchantAddress = address;
            return result;
        }

        /// <summary>
        /// Extended text with a limit argument of 25, stored without further checks.
        /// </summary>
        private int parseDebitCreditCardMessage(Byte[] body, int index)
        {
            string message;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out message, false, 25);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Debit/Credit message.");
            }
            this.DebitCreditCardMessage = message;
            return result;
        }

        /// <summary>
        /// Extended text with a limit argument of 25, stored as returned.
        /// </summary>
        private int parseFooter(Byte[] body, int index)
        {
            string footer;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out footer, false, 25);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Footer.");
            }
            this.Footer = footer;
            return result;
        }

        /// <summary>
        /// Has no local variable, because the helper's out argument is the backing field itself.
        /// DisplayMessage therefore gets its value as soon as the helper returns, not in a separate
        /// assignment step.
        /// </summary>
        private int parseDisplayMessage(Byte[] body, int index)
        {
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out this.displayMessage, false, 25);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Display message.");
            }
            return result;
        }

        /// <summary>
        /// Reads up to four digits. A present value must fill all four, so "0042" gives 42 while
        /// "42" is rejected as too small. An empty field leaves HotListNumber null.
        /// </summary>
        private int parseHotListNumber(Byte[] body, int index)
        {
            Nullable<UInt64> number;
            int result;
            try
            {
                result = parseVariableInt(body, index, out number, false, 4);

                if (number.HasValue == true && result < 4)
                {
                    throw new FormatException("Field too small");
                }
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Hot list number.");
            }

            // The explicit cast narrows UInt64 to UInt16. Four digits are at most 9999, so the
            // value always fits.
            this.HotListNumber = (number.HasValue == true) ?
                                  (Nullable<UInt16>)number.Value : null;
            return result;
        }

        /// <summary>
        /// Plain alphanumeric read with a limit argument of 2, stored as text; no numeric
        /// conversion is done.
        /// </summary>
        private int parseVisaTicketISOResponse(Byte[] body, int index)
        {
            string response;
            int result;
            try
            {
                result = parseVariableAlphaNum(body, index, out response, false, 2);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Visa ticket/ISO response code.");
            }
            this.VisaTicketISOResponse = response;
            return result;
        }

        /// <summary>
        /// Reads hex text with parseHex and a length argument of 10. A present value shorter than
        /// 10 is rejected; an empty one leaves TVR null.
        /// </summary>
        private int parseTVR(Byte[] body, int index)
        {
            string tvr;
            int result;
            try
            {
                result = parseHex(body, index, out tvr, false, 10);
                if (tvr != null && result < 10)
                {
                    throw new FormatException("Field too small");
                }
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of TVR.");
            }
            this.TVR = tvr;
            return result;
        }

        /// <summary>
        /// Also uses parseHex, with 4, but unlike TVR it adds no length check of its own here.
        /// </summary>
        private int parseTSI(Byte[] body, int index)
        {
            string tsi;
            int result;
            try
            {
                result = parseHex(body, index, out tsi, false, 4);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of TSI.");
            }
            this.TSI = tsi;
            return result;
        }

        /// <summary>
        /// Uses the variable hex reader with a limit argument of 32 and stores the text or null
        /// without a length check.
        /// </summary>
        private int parseARPC(Byte[] body, int index)
        {
            string arpc;
            int result;
            try
            {
                result = parseVariableHex(body, index, out arpc, false, 32);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of ARPC.");
            }
            this.ARPC = arpc;
            return result;
        }

        /// <summary>
        /// Reads the script count as exactly two digits when present, so "03" is accepted and "3"
        /// is rejected.
        /// </summary>
        private int parseNoOfScripts(Byte[] body, int index)
        {
            Nullable<UInt64> scripts;
            int result;
            try
            {
                result = parseVariableInt(body, index, out scripts, false, 2);
                if (scripts.HasValue == true && result != 2)
                {
                    throw new FormatException("Not enough space in buffer.");
                }
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of No. of scripts.");
            }
            // At most 99 after the two-digit check, so the cast to UInt16 fits.
            this.NoOfScripts = (scripts.HasValue == true) ?
                                (Nullable<UInt16>)scripts.Value : null;
            return result;
        }

        /// <summary>
        /// Reads a single digit and maps it to AuthStatusField; the one-character length rule
        /// applies only when a value is present.
        /// </summary>
        private int parseAuthStatus(Byte[] body, int index)
        {
            Nullable<UInt64> status;
            int result;
            try
            {
                result = parseVariableInt(body, index, out status, false, 1);
                if (status.HasValue == true && result != 1)
                {
                    throw new FormatException("Not enough space in buffer.");
                }

                // An empty field returns here without assigning AuthStatus, so the property keeps
                // its current value.
                if (status.HasValue == false)
                {
                    return result;
                }
                // A single digit is 0 to 9, so Convert.ToUInt16 cannot overflow; a digit that is
                // not a defined member is reported as a bad Auth status.
                if (Enum.IsDefined(typeof(AuthStatusField), Convert.ToUInt16(status)))
                {
                    this.AuthStatus = (AuthStatusField)Enum.ToObject(typeof(AuthStatusField), Convert.ToUInt16(status));
                }
                else
                {
                    throw new FormatException("Wrong format.");
                }
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Auth status.");
            }
            return result;
        }

        /// <summary>
        /// Plain alphanumeric read with a limit argument of 25, stored as text.
        /// </summary>
        private int parseAID(Byte[] body, int index)
        {
            string aid;
            int result;
            try
            {
                result = parseVariableAlphaNum(body, index, out aid, false, 25);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of AID.");
            }
            this.AID = aid;
            return result;
        }

        /// <summary>
        /// Extended text with a limit argument of 25, stored as returned.
        /// </summary>
        private int parseApplicationLabel(Byte[] body, int index)
        {
            string label;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out label, false, 25);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Application label.");
            }
            this.ApplicationLabel = label;
            return result;
        }

        /// <summary>
        /// Same Boolean reader as the PIN entry status; a null result is kept as null rather than
        /// turned into false.
        /// </summary>
        private int parseSignatureRequired(Byte[] body, int index)
        {
            Nullable<Boolean> signRequired;
            int result;
            try
            {
                result = parseBoolean(body, index, out signRequired, false);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Signature required.");
            }
            this.SignatureRequired = signRequired;
            return result;
        }

        /// <summary>
        /// Variable hex read with a limit argument of 10. Unlike TVR, which uses the same number,
        /// no exact-length check is applied.
        /// </summary>
        private int parseCVMResults(Byte[] body, int index)
        {
            string cvmResult;
            int result;
            try
            {
                result = parseVariableHex(body, index, out cvmResult, false, 10);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of CVM results.");
            }
            this.CVMResult = cvmResult;
            return result;
        }

        /// <summary>
        /// Fixed hex reader with 4, as used for TSI, with no additional length check here.
        /// </summary>
        private int parseATC(Byte[] body, int index)
        {
            string atc;
            int result;
            try
            {
                result = parseHex(body, index, out atc, false, 4);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of ATC.");
            }
            this.ATC = atc;
            return result;
        }

        /// <summary>
        /// Reads the vehicle code as exactly four digits when present; at most 9999, so the cast
        /// below to UInt16 fits.
        /// </summary>
        private int parseVehicleCode(Byte[] body, int index)
        {
            Nullable<UInt64> vCode;
            int result;
            try
            {
                result = parseVariableInt(body, index, out vCode, false, 4);
                if (vCode.HasValue == true && result != 4)
                {
                    throw new FormatException("Not enough space in buffer.");
                }
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Vehicle code.");
            }
            this.VehicleCode = (vCode.HasValue == true) ?
                                (Nullable<UInt16>)vCode.Value : null;
            return result;
        }

        /// <summary>
        /// Reads the mileage as exactly six digits when present, so "001250" gives 1250. The value
        /// is at most 999999, which fits the UInt32 cast below.
        /// </summary>
        private int parseMileage(Byte[] body, int index)
        {
            Nullable<UInt64> km;
            int result;
            try
            {
                result = parseVariableInt(body, index, out km, false, 6);
                if (km.HasValue == true && result != 6)
                {
                    throw new FormatException("Not enough space in buffer.");
                }
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Mileage.");
            }
            this.Mileage = (km.HasValue == true) ?
                            (Nullable<UInt32>)km.Value : null;
            return result;
        }

        /// <summary>
        /// Plain alphanumeric read with a limit argument of 18, stored as text.
        /// </summary>
        private int parseAdditionalInformation(Byte[] body, int index)
        {
            string information;
            int result;
            try
            {
                result = parseVariableAlphaNum(body, index, out information, false, 18);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Additional information.");
            }
            this.AdditionalInformation = information;
            return result;
        }

        /// <summary>
        /// Same six-digit rule as mileage: a present value must fill all six digits, and the
        /// result, at most 999999, is narrowed to UInt32.
        /// </summary>
        private int parseStatusCode(Byte[] body, int index)
        {
            Nullable<UInt64> code;
            int result;
            try
            {
                result = parseVariableInt(body, index, out code, false, 6);
                if (code.HasValue == true && result != 6)
                {
                    throw new FormatException("Not enough space in buffer.");
                }
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Status code.");
            }
            this.StatusCode = (code.HasValue == true) ?
                                (Nullable<UInt32>)code.Value : null;
            return result;
        }

        /// <summary>
        /// Extended text with a limit argument of 16, stored as returned.
        /// </summary>
        private int parseAcquirer(Byte[] body, int index)
        {
            string acquirer;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out acquirer, false, 16);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Acquirer.");
            }
            this.Acquirer = acquirer;
            return result;
        }

        /// <summary>
        /// Extended text with 2048, by far the largest limit in this message, stored without
        /// further checks.
        /// </summary>
        private int parseTopUpData(Byte[] body, int index)
        {
            string data;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out data, false, 2048);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of TopUp data.");
            }
            this.TopUpData = data;
            return result;
        }

        /// <summary>
        /// Extended text with a limit argument of 48, stored as returned.
        /// </summary>
        private int parseTransactionIdentifier(Byte[] body, int index)
        {
            string identifier;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out identifier, false, 48);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Transaction Identifier.");
            }
            this.TransactionIdentifier = identifier;
            return result;
        }

        /// <summary>
        /// The last field in the body, extended text with a limit argument of 350. Its byte count
        /// is returned like the others, but FillBody does nothing further with the resulting index.
        /// </summary>
        private int parseSubscriptionData(Byte[] body, int index)
        {
            string data;
            int result;
            try
            {
                result = parseVariableAlphaNumExtended(body, index, out data, false, 350);
            }
            catch (FormatException)
            {
                throw new ECRMessageArgumentException("Wrong format of Subscription data.");
            }
            this.SubscriptionData = data;
            return result;
        }
    }
}
