// The COM host's part for VoucherImageDll: in a working directory holding the configuration under the name
// C:\GaltevexDSDS\VoucherImageDll.config, create VoucherImageClient, sell a lotto ticket, print it, cancel it.
using System;
using System.IO;
using VoucherImageDll;
using VoucherImageDll.Domain;

namespace Examples
{
    public static class VoucherExample
    {
        /// <summary>
        /// Service and amount default to L645 and 300 and are passed as strings; the same service
        /// is used for both purchase and cancel.
        /// </summary>
        public static void Run(string[] args)
        {
            string service = args.Length > 0 ? args[0] : "L645", amount = args.Length > 1 ? args[1] : "300";
            VoucherImageClient client = new VoucherImageClient();

            ResponseLoto sold = client.LotoImagePurchase("ivana", service, amount);
            Console.WriteLine("LotoImagePurchase -> ResponseCode=" + sold.ResponseCode + " TransactionId=" + sold.TransactionId
                + " ProductBarcode=" + sold.ProductBarcode + " SerialNumber=" + sold.SerialNumber + " Amount=" + sold.Amount);

            // A null TransactionId from the sale is passed to printing as 0.
            bool printed = client.PrintLotoImage(sold.Ticket, sold.TransactionId ?? 0);
            // The printer is a file under this machine's VoucherPrinter share, and its contents
            // are echoed only if that file exists.
            string printer = @"\\" + Environment.MachineName + @"\VoucherPrinter";
            Console.WriteLine("PrintLotoImage -> " + printed + "; the printer (file " + printer + ") got:");
            if (File.Exists(printer)) Console.Write(File.ReadAllText(printer));

            // The sale is cancelled by its ProductBarcode, not by its TransactionId.
            ResponseLoto cancelled = client.LotoImageCancel("ivana", service, sold.ProductBarcode);
            Console.WriteLine("LotoImageCancel -> ResponseCode=" + cancelled.ResponseCode + " TransactionId=" + cancelled.TransactionId
                + " SerialNumber=" + cancelled.SerialNumber + " Amount=" + cancelled.Amount);
        }
    }
}
