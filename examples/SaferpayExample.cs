// The integrator's part for SOLVEFEN.TimApi with Saferpay: a Terminal with ConnectionMode NONE and the Saferpay
// settings (SaferpayBaseUrl pointing at the gateway), a purchase with a Saferpay alias (the authorization), then
// Commit (the capture); prints the result and the cardholder receipt.
using System;
using System.IO;
using System.Text;
using SOLVEFEN.TimApi;
using Constants = SOLVEFEN.TimApi.Constants;

namespace Examples
{
    public static class SaferpayExample
    {
        public static void Run(string[] args)
        {
            TerminalSettings settings = new TerminalSettings
            {
                ConnectionMode = Constants.ConnectionMode.NONE, SaferpayBaseUrl = args[0],
                SaferpayTerminalId = "17757531", SaferpayCustomerId = "401860",
                SaferpayCredentials = Convert.ToBase64String(Encoding.UTF8.GetBytes("user:password")), // sent as "Basic " + this
                AutoCommit = false, LogDir = Path.GetTempPath(),
            };
            Terminal terminal = new Terminal(settings);
            try
            {
                terminal.TransactionData = new TransactionData { SaferpayAlias = args[1] };
                long amount = args.Length > 2 ? long.Parse(args[2]) : 360;
                TransactionResponse response = terminal.Transaction(Constants.TransactionType.Purchase, new Amount(amount, "EUR"));
                Console.WriteLine("authorized: " + response.Amount + ", card " + response.CardData.CardNumberPrintable
                                  + ", reference " + response.TransactionInformation.SixTrxRefNum);
                terminal.Commit();
                Console.WriteLine("committed (captured)");
                Console.Write(response.PrintData.CardholderReceipt);
            }
            catch (TimException e)
            {
                Console.WriteLine("failed: " + e.ResultCode + " " + e.ErrorMessage);
            }
            finally
            {
                terminal.Dispose();
            }
        }
    }
}
