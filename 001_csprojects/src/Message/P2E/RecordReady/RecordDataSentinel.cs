/*
 * Parses the record data of a start or end indicator in a record-ready event. That data holds two
 * ';'-separated values, which are stored as TID and BID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ECR_API.Exceptions;

namespace ECR_API.Message.P2E.RecordReady
{
    /// <summary>
    ///====================================================================
    /// <para>RecordDataSentinel message class. Contains specific message fields parsing methods.</para>
    ///====================================================================
    /// </summary>
    public class RecordDataSentinel : RecordReadyEvent
    {
        public String TID { get; private set; }
        public String BID { get; private set; }

        public RecordDataSentinel(byte[] body) : base(body) { }

        protected override void FillBodySubelements(byte[] body)
        {
            // An empty remainder is rejected before it is decoded.
            if (body.Count() < 1)
                throw new ECRMessageArgumentException("Record data filed too short");
            var bodyAsString = ECRMessage.MessageEncoding.GetString(body);
            // One trailing ';' is dropped, and Split is limited to two parts. So "T1;B2;" gives
            // TID "T1" and BID "B2", while "T1;B2;X" keeps "B2;X" as BID. Text with no ';' gives
            // one element and is rejected.
            if(bodyAsString.EndsWith(";"))
                bodyAsString = bodyAsString.Remove(bodyAsString.Length - 1);
            var elements = bodyAsString.Split(new char[] {';'}, 2);
            if (elements.Count() != 2)
                throw new ECRMessageArgumentException("Missing elements in record data filed");
            TID = elements[0];
            BID = elements[1];
        }

    }
}
