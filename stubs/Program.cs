// Stand-ins for what can't be had here (devices, outside servers): one command per stand-in.
//   mono stubs/bin/Debug/net48/Stubs.exe COMMAND [ARGS]
using System;
using System.Linq;

namespace Stubs
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : "";
            string[] rest = args.Length > 0 ? args.Skip(1).ToArray() : args;
            switch (command)
            {
                case "nfc": NfcListener.Run(rest); return 0;
                case "ped": PedStandIn.Run(rest); return 0;
                case "evoucher": EVoucherService.Run(rest); return 0;
                case "saferpay": SaferpayGateway.Run(rest); return 0;
                case "terminal": SixmlTerminal.Run(rest); return 0;
                default:
                    Console.Error.WriteLine("usage: Stubs.exe nfc [PORT] | ped PORT | evoucher [PORT] | saferpay [PORT] [--credentials USER:PASSWORD] [--terminal ID] [--customer ID] [--decline-above AMOUNT] [--alias ID]... | terminal [PORT] [--limit=AMOUNT] [--busy=SECONDS | --busy-until=TIME] [--terminal-id=ID] [--without=Function,...]");
                    return 2;
            }
        }
    }
}
