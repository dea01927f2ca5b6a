// The COM host's part for NFCDll: create GaltevexNFCPayment, pay an amount, print the reply.
using System;
using NFCDll;

namespace Examples
{
    public static class NfcExample
    {
        public static void Run(string[] args)
        {
            int amount = args.Length > 0 ? int.Parse(args[0]) : 360;
            GaltevexNFCPayment payment = new GaltevexNFCPayment();
            Console.WriteLine("pay(" + amount + ") -> " + payment.pay(amount));
        }
    }
}
