// The cash register's part for ECR_API: a TCPECRMaster connects to the PED, sends an authorisation,
// answers the PED's questions (first EMV application, track 2 accepted), prints the events and the response, disconnects.
using System;
using System.Net;
using System.Threading;
using ECR_API.Communication;
using ECR_API.Master;
using ECR_API.Message;
using ECR_API.Message.Composer;
using ECR_API.Message.Decomposer;
using ECR_API.Message.E2P;

namespace Examples
{
    public static class EcrExample
    {
        /// <summary>
        /// The port comes from args[0] and is required; a missing or non-numeric value throws. The
        /// amount is optional, defaults to 360 and, with AmountExponent 2 below, means 3.60.
        /// </summary>
        public static void Run(string[] args)
        {
            int port = int.Parse(args[0]);
            ulong amount = args.Length > 1 ? ulong.Parse(args[1]) : 360;
            // The event is set by the error, receive-error and authorisation-response handlers,
            // and whichever fires first releases the wait below.
            ManualResetEvent done = new ManualResetEvent(false);
            TCPECRMaster master = new TCPECRMaster(new TCPMessageComposer(), new TCPMessageDecomposer(),
                                                   new TCPCommunicationInterface(IPAddress.Loopback, port));
            master.CardInsertMessageHandler += e => Console.WriteLine("card inserted: " + e.CardStatus);
            // The PED's application list is answered from inside the handler by sending an
            // EMVApplicationSelectionResponse on the same master; the console text labels the
            // choice as 0.
            master.EMVApplicationEventMessageHandler += e =>
            {
                Console.WriteLine("EMV applications: " + string.Join(", ", e.EMVApplications) + " -> choosing 0");
                master.Send(new EMVApplicationSelectionResponse(1, 1, 0, 0));
            };
            master.CheckTrack2EventMessageHandler += e =>
            {
                Console.WriteLine("check track 2: " + e.ISOTrack2 + " -> accepted");
                master.Send(new CheckTrack2Response(1, 1, 0, true));
            };
            master.PINEntryEventMessageHandler += e => Console.WriteLine("PIN entry: " + e.PINEntryStatus + " " + e.PINEntryEcho);
            master.ErrorMessageHandler += e => { Console.WriteLine("error: " + e.DisplayMessage); done.Set(); };
            master.ReceiveErrorHandler += error => { Console.WriteLine("receive error: " + error); done.Set(); };
            master.AuthorisationResponseMessageHandler += r =>
            {
                Console.WriteLine("authorisation response: " + r.TransactionType + " " + r.TransactionFlag + ", amount " + r.Amount1
                                  + " currency " + r.AmountCurrency + ", transaction " + r.TransactionNumber + " batch " + r.BatchNumber
                                  + ", card " + r.CardNumber + " (" + r.CardDataSource + ", " + r.ApplicationLabel + "), code " + r.AuthorizationCode
                                  + ", TID " + r.TID + ", " + r.DisplayMessage);
                done.Set();
            };
            // All handlers are attached before Connect and Send, so events the PED sends in reply
            // to the request can reach them.
            master.Connect();
            master.Send(new AuthorisationRequest(1, 1, 0, TransactionTypeField.Sale, PrinterFlagField.NoRecipientPrinted)
            {
                TransactionAmount1 = amount,
                AmountExponent = 2,
                AmountCurrency = 978
            });
            // The wait lasts at most 10 seconds; on timeout only "no response" is printed, and
            // Disconnect runs either way.
            if (!done.WaitOne(10000)) Console.WriteLine("no response");
            master.Disconnect();
        }
    }
}
