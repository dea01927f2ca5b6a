// One short example per library, doing the caller's or COM host's part:
//   mono examples/bin/Debug/net48/Examples.exe nfc AMOUNT
//   mono examples/bin/Debug/net48/Examples.exe ecr PORT [AMOUNT]
//   mono examples/bin/Debug/net48/Examples.exe voucher [SERVICE AMOUNT]   (config in the working directory)
//   mono examples/bin/Debug/net48/Examples.exe saferpay BASEURL ALIAS [AMOUNT]
using System;
using System.Linq;

namespace Examples
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : "";
            string[] rest = args.Skip(1).ToArray();
            switch (command)
            {
                case "nfc": NfcExample.Run(rest); return 0;
                case "ecr": EcrExample.Run(rest); return 0;
                case "voucher": VoucherExample.Run(rest); return 0;
                case "saferpay": SaferpayExample.Run(rest); return 0;
                default:
                    Console.Error.WriteLine("usage: Examples.exe nfc AMOUNT | ecr PORT [AMOUNT] | voucher [SERVICE AMOUNT] | saferpay BASEURL ALIAS [AMOUNT]");
                    return 2;
            }
        }
    }
}
