/*
 * Base class for record-ready events, each of which carries one record of a sales or top-up totals
 * report. ProcessMessage picks the concrete class from a two-digit record code followed by ';' and
 * constructs it. FillBody then stores that code as RecordReadyEventType and passes the bytes after
 * it to the subclass's FillBodySubelements. Start and end indicators share RecordDataSentinel,
 * while each of the three totals codes has its own class.
 */
using System;
using System.Linq;
using System.Text;
using ECR_API.Exceptions;
using ECR_API.Message.P2E.RecordReady;

namespace ECR_API.Message.P2E
{
    /// <summary>
    ///====================================================================
    /// <para>RecordReadyEvent message class. Contains specific message fields parsing methods.</para>
    ///====================================================================
    /// </summary>
    public abstract class RecordReadyEvent : P2EMessage
    {
        public RecordReadyEventRecordField RecordReadyEventType { get; private set; }

        /// <summary>
        /// The constructor is internal, so code outside the assembly gets instances only through
        /// ProcessMessage.
        /// </summary>
        internal RecordReadyEvent(byte[] body) : base(body) { }

        public static RecordReadyEvent ProcessMessage(byte[] body)
        {
            // The code is read at offset 8 of the given bytes, so at least 14 bytes are required
            // before that read.
            if (body.Count() < 14)
                throw new ECRMessageArgumentException("RecordReadyEvent too short");
            var type = ECRMessage.MessageEncoding.GetString(body, 8, 3);
            // Codes ending in 0 or 1 are start or end indicators, and codes ending in 2 are totals
            // records. For example, "12;" builds SalesTotalsForTIDTransactionTotals, while an
            // unknown code such as "03;" throws.
            switch (type)
            {
                case "00;":
                case "01;":
                case "10;":
                case "11;":
                case "20;":
                case "21;":
                    return new RecordDataSentinel(body);
                case "02;":
                    return new SalesTotalsCardTotals(body);
                case "12;":
                    return new SalesTotalsForTIDTransactionTotals(body);
                case "22;":
                    return new TopUpSalesTotalsProductTotals(body);
                default:
                    throw new ECRMessageArgumentException("Invalid RecordReadyEvent record type");
            }
        }

        protected override void FillBody(Byte[] body)
        {
            var currentIndex = 0;
            currentIndex += parseRecordReadyEventType(body, currentIndex);
            // The three code bytes are skipped, so subclasses see only the ';'-separated record
            // data that follows.
            var subBody = body.Skip(currentIndex).ToArray();
            FillBodySubelements(subBody);
        }

        protected abstract void FillBodySubelements(byte[] body);

        /// <summary>
        /// Maps each of the nine codes accepted by ProcessMessage to its enum member and always
        /// reports three consumed bytes. Any other code throws ECRMessageArgumentException.
        /// </summary>
        private int parseRecordReadyEventType(byte[] body, int index)
        {
            var type = ECRMessage.MessageEncoding.GetString(body, index, 3);

            switch (type)
            {
                case "00;":
                    RecordReadyEventType = RecordReadyEventRecordField.SalesTotalReportStartIndicator;
                    break;
                case "01;":
                    RecordReadyEventType = RecordReadyEventRecordField.SalesTotalReportEndIndicator;
                    break;
                case "02;":
                    RecordReadyEventType = RecordReadyEventRecordField.SalesTotalReportCardTotals;
                    break;
                case "10;":
                    RecordReadyEventType = RecordReadyEventRecordField.SalesTotalsForTIDStarIndicator;
                    break;
                case "11;":
                    RecordReadyEventType = RecordReadyEventRecordField.SalesTotalsForTIDEndIndicator;
                    break;
                case "12;":
                    RecordReadyEventType = RecordReadyEventRecordField.SalesTotalsForTIDTransactionTotals;
                    break;
                case "20;":
                    RecordReadyEventType = RecordReadyEventRecordField.TopUpSalesTotalsStartIndicator;
                    break;
                case "21;":
                    RecordReadyEventType = RecordReadyEventRecordField.TopUpSalesTotalsEndIndicator;
                    break;
                case "22;":
                    RecordReadyEventType = RecordReadyEventRecordField.TopUpSalesTotalsProductTotals;
                    break;
                default:
                    throw new ECRMessageArgumentException("Invalid RecordReadyEvent record type");
            }
            return 3;
        }

    }
}
